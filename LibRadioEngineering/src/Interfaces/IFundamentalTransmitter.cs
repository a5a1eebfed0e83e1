/*
 * Describes minimal transmitter values: frequency, band, ERP, antenna height above ground and
 * radiation center height.
 */
using LibCore.Data;
using LibCore.Units;

namespace LibRadioEngineering.Interfaces
{
  public interface IFundamentalTransmitter
  {
    Megahertz Frequency { get; set; }
    Band Band { get; set; }
    Watt ERP { get; set; }
    Meter AntennaHeightAGL { get; set; }
    Meter RadiationCenterAMSL { get; set; }
  }
}
