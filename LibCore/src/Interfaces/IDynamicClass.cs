/*
 * Internal interface, visible only inside this assembly, that exposes web and WinForms interface
 * descriptions as jagged string arrays.
 */
namespace LibCore.Interfaces
{
	interface IDynamicClass
	{
		string[][] WebUserInterface { get; }
		string[][] WinFormsUserInterface { get; }
	}
}
