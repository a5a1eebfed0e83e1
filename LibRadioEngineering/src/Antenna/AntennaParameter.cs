/*
 * Defines antenna pattern orientations and a set of antenna parameter flags.
 */
using System;

namespace LibRadioEngineering.Antenna
{
  public enum AntennaPatternType
  {
    None = 0x00,
    Horizantal = 0x01,
    Vertical = 0x02,
  }

  /// <summary>
  /// Each member is a distinct bit, so members combine with bitwise OR.
  /// </summary>
  [Flags]
  public enum AntennaParameterEnum
  {
    None = 0x00,
    Name = 0x01,
    HeightAGL = 0x02,
    Tilt = 0x04,
    Polarization = 0x08,
    BeamWidth = 0x10,
    Azimuth = 0x20,
    AntennaMake = 0x40,
    AntennaModel = 0x80,
    Gain = 0x100,
    HAAT = 0x400,
    PositionLatLon = 0x800,
    PositionAMSL = 0x1000,
  }
}
