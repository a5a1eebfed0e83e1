/*
 * Carries a rename's old and new names, set in the constructor and exposed through getters only.
 */
using System;

namespace LibInterfaces
{
	/// <summary>
	/// Arguments for the NameChanged event.
	/// </summary>
	public class NameChangedEventArgs : EventArgs
	{
		public string OldName
		{
			get {return m_OldName;}
		}

		public string NewName
		{
			get {return m_NewName;}
		}
		
		/// <summary>
		/// The constructor always overwrites these defaults, even with null.
		/// </summary>
		protected string m_OldName = string.Empty;
		protected string m_NewName = string.Empty;

		public NameChangedEventArgs(string a_OldName, string a_NewName)
		{
			m_OldName = a_OldName;
			m_NewName = a_NewName;
		}
	}
}
