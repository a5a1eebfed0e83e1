/*
 * Contract exposing web and WinForms interface descriptions as jagged string arrays.
 */
namespace LibCore.Interfaces
{
	public interface IUserInterface
	{
		string[][] WebUserInterface { get; }
		string[][] WinFormsUserInterface { get; }
	}
}
