/*
 * Flags naming location parameters; each member is a distinct bit.
 */
using System;

namespace LibRadioEngineering.Location
{
  [Flags]
  public enum LocationParameterEnum
  {
    None = 0x00,
    Name = 0x01,
    LocationLatLon = 0x02,
    AMSL = 0x04,
    Address = 0x10,
    City = 0x20,
    County = 0x40,
    State = 0x80,
  }
}
