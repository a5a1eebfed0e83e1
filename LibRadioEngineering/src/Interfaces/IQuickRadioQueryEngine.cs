/*
 * Queries radios through a DevExpress XPO session, either by a list of IDs or by frequency range
 * within a northwest-to-southeast box.
 */
using System.Collections.Generic;

using DevExpress.Xpo;

using LibCore.Units;
using LibCore.Geo;
using LibRadioEngineering.Radio;

namespace LibRadioEngineering.Interfaces
{
  public interface IQuickRadioQueryEngine
  {
    List<IRadio> QueryRadiosByIDs(Session a_Session, List<string> a_IDList);
    List<QuickRadio> QueryQuickRadios(Session a_Session, Megahertz a_MinFrequency, Megahertz a_MaxFrequency, LatLon a_LatLonNW, LatLon a_LatLonSE, bool a_QueryFixed, bool a_QueryMobiles);
  }
}
