/*
 * Describes an editable site with coordinates, height above mean sea level, source, address
 * fields, a list of fixed antennas and a change event.
 */
using System.Collections;
using System.ComponentModel;
using LibCore.Geo;
using LibCore.Units;

namespace LibRadioEngineering.Interfaces
{
  public interface ISite : IEditableObject
  {
    string Name { get; set; }
    LatLon SiteLatLon { get; set; }
    Meter SiteAMSL { get; set; }
    LibRadioEngineering.Site.SiteSourceEnum SiteSource { get; set; }
    string Address { get; set; }
    string City { get; set; }
    string County { get; set; }
    string State { get; set; }
    event ISiteChangedEventHandler ISiteChanged;
    IList FixedAntennas { get; }
  }

  /// <summary>
  /// Event signature for ISiteChanged; handlers receive SiteChangedEventArgs.
  /// </summary>
  public delegate void ISiteChangedEventHandler(object a_Sender, LibRadioEngineering.Site.SiteChangedEventArgs a_EventArgs);
}
