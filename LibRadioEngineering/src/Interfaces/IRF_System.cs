/*
 * Describes an editable RF system with name, call sign, licensee and comments, plus getter-only
 * lists of its locations, radios and paths, and a change event.
 */
using System.Collections;
using System.ComponentModel;

using LibRadioEngineering.RfSystem;

namespace LibRadioEngineering.Interfaces
{
  public interface IRF_System : IEditableObject
  {
    #region Properties
    string Name { get; set; }
    string CallSign { get; set; }
    string Licensee { get; set; }
    string Comments { get; set; }
    #endregion

    event IRF_SystemChangedEventHandler IRF_SystemChanged;
    IList ILocations { get; }
    IList IRadios { get; }
    IList IRF_Paths { get; }
  }

  public delegate void IRF_SystemChangedEventHandler(object a_Sender, RF_SystemChangedEventArgs a_EventArgs);
}
