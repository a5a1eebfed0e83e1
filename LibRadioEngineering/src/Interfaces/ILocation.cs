/*
 * Describes an editable location with coordinates, height above mean sea level, address fields, a
 * header and a change event.
 */
using System.ComponentModel;
using System.Collections;
using LibCore.Geo;
using LibCore.Units;
using LibRadioEngineering.Location;

namespace LibRadioEngineering.Interfaces
{
  public interface ILocation : IEditableObject
  {
    #region Properties
    string Name { get; set; }
    LatLon LocationLatLon { get; set; }
    Meter AMSL { get; set; }
    string Address { get; set; }
    string City { get; set; }
    string County { get; set; }
    string State { get; set; }
    IHeader Header { get; set; }
    #endregion

    event ILocationChangedEventHandler ILocationChanged;
    /// <summary>
    /// Getter only, so callers work on the returned list rather than assigning a new one.
    /// </summary>
    IList FixedAntennas { get; }
  }

  public delegate void ILocationChangedEventHandler(object a_Sender, LocationChangedEventArgs a_EventArgs);
}
