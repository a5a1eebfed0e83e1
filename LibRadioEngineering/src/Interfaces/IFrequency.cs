/*
 * Describes an editable frequency assignment with assigned frequency, channel, power, radio
 * details, station class and an attached antenna.
 */
using System.ComponentModel;
using LibCore.Geo;
using LibCore.Units;
using LibRadioEngineering.Antenna;
using LibRadioEngineering.Radio;

namespace LibRadioEngineering.Interfaces
{
  public interface IFrequency : IEditableObject
  {
    #region Properties
    string Name { get; set; }
    Megahertz FrequencyAssigned { get; set; }
    string Channel { get; set; }
    Watt ERP { get; set; }
    Watt Power { get; set; }
    string RadioMake { get;set; }
    string RadioModel { get; set; }
    /// <summary>
    /// Getter only, unlike the other properties here.
    /// </summary>
    LatLon RadioLatLon { get; }
    string StationClassCode { get; set; }
    #endregion

    /// <summary>
    /// Typed by IFrequencyChangedEventHandler, whose arguments are RadioChangedEventArgs.
    /// </summary>
    event IFrequencyChangedEventHandler IRadioChanged;
    IAntenna Antenna { get; set; }
  }

  public delegate void IFrequencyChangedEventHandler(object a_Sender, RadioChangedEventArgs a_EventArgs);
}
