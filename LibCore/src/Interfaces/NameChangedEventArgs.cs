/*
 * Event data for a rename, carrying the old and new names; both are read-only after construction.
 */
#region Imports
using System;
#endregion

namespace LibCore.Interfaces
{
  public class NameChangedEventArgs : EventArgs
  {
    protected String m_OldName = String.Empty;
    protected String m_NewName = String.Empty;

    public NameChangedEventArgs( String a_OldName, String a_NewName )
    {
      // The constructor replaces the empty-string defaults, so null arguments are stored as null.
      m_OldName = a_OldName;
      m_NewName = a_NewName;
    }

    public String OldName
    {
      get { return m_OldName; }
    }

    public String NewName
    {
      get { return m_NewName; }
    }
  }
}
