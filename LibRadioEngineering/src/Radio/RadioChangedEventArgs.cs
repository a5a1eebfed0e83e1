/*
 * Event arguments reporting which radio parameter changed; the old and new values are passed to
 * the base class.
 */
using LibCore;
using LibCore.EventArguments;
using LibRadioEngineering;

namespace LibRadioEngineering.Radio
{
  public class RadioChangedEventArgs : ValueChangedEventArgs
  {
    private RadioParameterEnum m_RadioParameterChanged;

    public RadioParameterEnum PropertyChanged
    {
      get { return (m_RadioParameterChanged); }
    }

    /// <summary>
    /// Shorthand for when old and new values are not supplied; both are passed as null.
    /// </summary>
    public RadioChangedEventArgs(RadioParameterEnum a_RadioParameterEnum)
      : this(a_RadioParameterEnum, null, null)
    {
    }

    public RadioChangedEventArgs(RadioParameterEnum a_RadioParameterEnum, object a_OldValue, object a_NewValue)
      : base(a_OldValue, a_NewValue)
    {
      m_RadioParameterChanged = a_RadioParameterEnum;
    }
  }
}
