/*
 * Declares a receiver's frequency and polarization as read-only, and its radiation center height
 * and receive power budget as settable.
 */
using LibCore;
using LibCore.Units;
using LibRadioEngineering.Antenna;
using LibRadioEngineering.Link;

namespace LibRadioEngineering.Interfaces
{
    public partial interface IReceiver
    {
        Megahertz Frequency { get;}
        Meter RadiationCenterAMSL { get; set; }
        AntennaPolarizationEnum AntennaPolarization { get; }
        RxPowerBudget PowerBudget { get; set; }
    }
}
