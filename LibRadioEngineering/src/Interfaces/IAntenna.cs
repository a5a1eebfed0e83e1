/*
 * Describes an editable antenna: its name, heights, pointing, polarization and gain values, the
 * location it sits at, and a change event. Transmitters, Receivers and Transceivers return lists
 * scoped to a given RF system.
 */
using System.Collections;
using System.ComponentModel;

using LibCore.Units;
using LibRadioEngineering.Antenna;

namespace LibRadioEngineering.Interfaces
{
  public interface IAntenna : IEditableObject
  {
    #region Properties
    string Name { get; set; }
    Meter HAAT { get; set; }
    Meter HeightAGL { get; set; }
    Meter RadiationCenterAMSL { get; set; }
    Degree Tilt { get; set; }
    AntennaPolarizationEnum Polarization { get; set; }
    Degree BeamWidth { get; set; }
    Degree Azimuth { get; set; }
    dBd Gain { get; set; }
    string AntennaMake { get; set; }
    string AntennaModel { get; set; }
    #endregion

    event IAntennaChangedEventHandler IAntennaChanged;
    ILocation Location { get; set; }
    IList Transmitters(IRF_System a_RfSystem);
    IList Receivers(IRF_System a_RfSystem);
    IList Transceivers(IRF_System a_RfSystem);
  }

  /// <summary>
  /// Signature for IAntennaChanged; handlers receive AntennaChangedEventArgs.
  /// </summary>
  public delegate void IAntennaChangedEventHandler(object a_Sender, AntennaChangedEventArgs a_EventArgs);
}
