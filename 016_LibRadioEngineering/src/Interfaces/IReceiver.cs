using LibCore;
using LibCore.Units;
using LibRadioEngineering.Antenna;

namespace LibRadioEngineering.Interfaces
{
    /// <summary>
    /// Receiver side of a path; its power budget feeds the link budget.
    /// </summary>
    public interface IReceiver
    {
        Megahertz Frequency { get;}
        Meter RadiationCenterAMSL { get; set; }
        AntennaPolarizationEnum AntennaPolarization { get; }
        RxPowerBudget PowerBudget { get; set; }
    }
}
