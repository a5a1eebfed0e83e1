/*
 * Keeps two fixed column lists for the radio browser grid and turns either one into a new
 * GridViewLayout on demand. Each entry is a namespace-qualified BaseRadio property path.
 */
using System;
using DevExpress.XtraTreeList;
using LibControls;

namespace LibRadioControls
{
  public static class RadioBrowserSystemViewLayouts
  {
    /// <summary>
    /// Eleven columns for the compact view.
    /// </summary>
    private static String[] m_RadioBrowserViewFields_Standard =
    {
      "LibRadioDatabases.BaseRadio.Name",
      "LibRadioDatabases.BaseRadio.State",
      "LibRadioDatabases.BaseRadio.City",
      "LibRadioDatabases.BaseRadio.Latitude",
      "LibRadioDatabases.BaseRadio.Longitude",
      "LibRadioDatabases.BaseRadio.GroundElevationString",
      "LibRadioDatabases.BaseRadio.AntennaHeightAGLString",
      "LibRadioDatabases.BaseRadio.ERP",
      "LibRadioDatabases.BaseRadio.Frequency",
      "LibRadioDatabases.BaseRadio.StationClassCode",
      "LibRadioDatabases.BaseRadio.Modulation"
    };

    /// <summary>
    /// Fourteen columns: the standard set plus Licensee after Name, and DatabaseName and
    /// RadioStatus at the end.
    /// </summary>
    private static String[] m_RadioBrowserViewFields_Detailed =
    {
      "LibRadioDatabases.BaseRadio.Name",
      "LibRadioDatabases.BaseRadio.Licensee",
      "LibRadioDatabases.BaseRadio.State",
      "LibRadioDatabases.BaseRadio.City",
      "LibRadioDatabases.BaseRadio.Latitude",
      "LibRadioDatabases.BaseRadio.Longitude",
      "LibRadioDatabases.BaseRadio.GroundElevationString",
      "LibRadioDatabases.BaseRadio.AntennaHeightAGLString",
      "LibRadioDatabases.BaseRadio.ERP",
      "LibRadioDatabases.BaseRadio.Frequency",
      "LibRadioDatabases.BaseRadio.StationClassCode",
      "LibRadioDatabases.BaseRadio.Modulation",
      "LibRadioDatabases.BaseRadio.DatabaseName",
      "LibRadioDatabases.BaseRadio.RadioStatus"
    };

    public static GridViewLayout SetupRadioBrowserViewLayout_Standard()
    {
      // Each call builds a new layout over the same static array, passing true as the second
      // argument.
      return new GridViewLayout(m_RadioBrowserViewFields_Standard, true);
    }

    public static GridViewLayout SetupRadioBrowserViewLayout_Detailed()
    {
      return new GridViewLayout(m_RadioBrowserViewFields_Detailed, true);
    }

  }
}
