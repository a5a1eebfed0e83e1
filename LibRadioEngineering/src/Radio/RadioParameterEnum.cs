/*
 * Flags naming radio parameters; each member is a distinct bit, so members combine.
 */
using System;

namespace LibRadioEngineering.Radio
{
  [Flags]
  public enum RadioParameterEnum
  {
    None = 0x00,
    Name = 0x01,
    Frequency = 0x02,
    RadioMake = 0x04,
    RadioModel = 0x08,
    Gain = 0x10,
    Loss = 0x20,
  }
}
