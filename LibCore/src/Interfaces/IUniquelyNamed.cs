/*
 * Declares a name-change handler signature and an interface pairing a settable unique name with
 * its NameChanged event.
 */
namespace LibCore.Interfaces
{
	public delegate void NameChangedEventHandler ( object a_Sender, NameChangedEventArgs a_EventArgs );
	public interface IUniquelyNamed
	{
		string UniqueName { set; get; }
		event NameChangedEventHandler NameChanged;
	}
}
