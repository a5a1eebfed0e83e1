/*
 * Flags naming RF system parameters, including its sites, paths and radios.
 */
using System;

namespace LibRadioEngineering.RfSystem
{
  [Flags]
  public enum RF_SystemParameterEnum
  {
    None = 0x00,
    Name = 0x01,
    CallSign = 0x02,
    Licensee = 0x04,
    Comments = 0x08,
    Site = 0x10,
    Path = 0x20,
    Radio = 0x40,
  }
}
