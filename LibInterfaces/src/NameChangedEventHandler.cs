using System;
using System.Windows.Forms;

namespace LibInterfaces
{
	/// <summary>
	/// Delegate for the NameChanged event
	/// </summary>
	public delegate void NameChangedEventHandler(object a_Sender, NameChangedEventArgs a_EventArgs);
}
