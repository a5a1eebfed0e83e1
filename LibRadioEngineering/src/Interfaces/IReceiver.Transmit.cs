/*
 * Adds height, transmit power and transmit gain members to the partial IReceiver interface.
 */
using LibCore.Units;

namespace LibRadioEngineering.Interfaces
{
  public partial interface IReceiver
  {
    Meter Height { get; set; }
    Watt ReceiverTXPower { get; set; }
    dB ReceiverTXGain { get; set; }
  }
}
