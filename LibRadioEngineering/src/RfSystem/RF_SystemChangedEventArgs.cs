/*
 * Event arguments reporting which RF system parameter changed; the old and new values are passed
 * to the base class.
 */
using LibCore;
using LibCore.EventArguments;
using LibRadioEngineering;

namespace LibRadioEngineering.RfSystem
{
  public class RF_SystemChangedEventArgs : ValueChangedEventArgs
  {
    private RF_SystemParameterEnum m_RfSystemParameterChanged;
    /// <summary>
    /// Returns the parameter given at construction; it cannot change afterward.
    /// </summary>
    public RF_SystemParameterEnum PropertyChanged
    {
      get
      {
        return (m_RfSystemParameterChanged);
      }
    }

    /// <summary>
    /// Passes null for both the old and the new value.
    /// </summary>
    public RF_SystemChangedEventArgs(RF_SystemParameterEnum a_RfSystemParameterEnum) : this(a_RfSystemParameterEnum, null, null)
    {
    }
    public RF_SystemChangedEventArgs(RF_SystemParameterEnum a_RfSystemParameterEnum, object a_OldValue, object a_NewValue)
          : base(a_OldValue, a_NewValue)
    {
      m_RfSystemParameterChanged = a_RfSystemParameterEnum;
    }
  }
}
