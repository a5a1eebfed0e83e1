using LibCore.Units;

namespace LibRadioEngineering.Interfaces
{
  /// <summary>
  /// Receiver that can also transmit, with its height and transmit figures.
  /// </summary>
  public interface IReceiver
  {
    Meter Height { get; set; }
    Watt ReceiverTXPower { get; set; }
    dB ReceiverTXGain { get; set; }
  }
}
