/*
 * Flags naming site parameters; each member is a distinct bit.
 */
using System;

namespace LibRadioEngineering.Site
{
  [Flags]
  public enum SiteParameterEnum
  {
    None = 0x00,
    Name = 0x01,
    SiteLatLon = 0x02,
    SiteAMSL = 0x04,
    SiteSource = 0x08,
    Address = 0x10,
    City = 0x20,
    County = 0x40,
    State = 0x80,
  }
}
