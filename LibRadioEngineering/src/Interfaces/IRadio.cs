/*
 * Describes a cloneable radio record that combines identity, display style, licensee, location,
 * heights, antenna settings, frequency and licensing values with optional mobile and fixed
 * receiver details. Several heights come in pairs of a Meter value and a string form. A record can
 * be compared with another record or filled from a delimited string.
 */
using System;
using System.Drawing;

using LibCore.Geo;
using LibCore.Data;
using LibCore.Units;
using LibRadioEngineering.Antenna;

namespace LibRadioEngineering.Interfaces
{
  public interface IRadio : ICloneable
  {
    #region Properties

    /// <summary>
    /// Identity values are getter only and cannot be set through this interface.
    /// </summary>
    Guid RadioGUID { get; }
    string RadioUserID { get; }

    string DatabaseName { get; set; }
    string RadioStatus { get; set; }
    string CallSign { get; set; }

    /// <summary>
    /// Font and Color are System.Drawing types.
    /// </summary>
    Font Font { get; set; }
    string Name { get; set; }
    Color Color { get; set; }

    string Licensee { get; set; }

    LatLon LocationLatLon { get; set; }
    string Latitude { get; set; }
    string Longitude { get; set; }
    string City { get; set; }
    string County { get; set; }
    string State { get; set; }
    string Country { get; set; }

    Meter GroundElevation { get; set; }
    /// <summary>
    /// Each Meter height has a string property beside it.
    /// </summary>
    string GroundElevationString { get; set; }
    Meter RadiationCenterAMSL { get; set; }
    string RadiationCenterAMSLString { get; set; }
    Meter HeightAboveAvgTerrain { get; set; }
    string HeightAboveAvgTerrainString { get; set; }

    Meter AntennaHeightAGL { get; set; }
    string AntennaHeightAGLString { get; set; }
    Degree AntennaAzimuth { get; set; }
    Degree AntennaTilt { get; set; }
    AntennaPolarizationEnum AntennaPolarization { get; set; }
    Degree AntennaBeamWidth { get; set; }
    dBd AntennaGain { get; set; }
    string AntennaMake { get; set; }
    string AntennaModel { get; set; }
    Antenna.AntennaPattern AntennaPattern { get; set; }

    Megahertz Frequency { get; set; }
    Band Band { get; set; }
    Watt ERP { get; set; }
    Watt Power { get; set; }
    string StationClassCode { get; set; }
    string Emissions { get; set; }
    string Modulation { get; set; }
    string Channel { get; set; }
    string DateExpiration { get; set; }
    string DateAccepted { get; set; }

    int ContourID { get; set; }
    string LocationXref { get; set; }
    string LocationMarket { get; set; }

    /// <summary>
    /// Mobile and fixed receiver details hang off the radio as separate objects.
    /// </summary>
    MobileRadio MobileRadio { get; set; }

    FixedRadioRX FixedRadioRX { get; set; }

    string ShortExceptions { get; set; }
    string Exceptions { get; set; }

    string ExternalID { get; set; }
    #endregion

    bool IsIdentical(IRadio a_OtherRadio);
    bool ParseFromString(string a_DelimitedString);
  }
}
