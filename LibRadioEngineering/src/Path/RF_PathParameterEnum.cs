/*
 * Flags naming the transmitter end or the receiver end of a path.
 */
using System;

namespace LibRadioEngineering.Path
{
  [Flags]
  public enum RF_PathParameterEnum
  {
    None = 0x00,
    Transmitter = 0x01,
    Receiver = 0x02,
  }
}
