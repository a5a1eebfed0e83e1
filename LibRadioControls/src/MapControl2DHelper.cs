/*
 * Builds a MapControl2D that fills its parent and is centred on a location read from AppSettings.
 * If that setting is absent, the text "42.0,-72.0" is parsed instead. The control is then given
 * terrain-surface and place-lookup delegates.
 */
using System.Windows.Forms;
using LibCore;
using LibCore.Geo;
using LibControls.Maps;

namespace LibRadioControls
{
  public static class MapControl2DHelper
  {
    public static MapControl2D CreateMapControl2D()
    {
      LibControls.Maps.MapControl2D l_MCTL = new MapControl2D();
      l_MCTL.BeginInit();

      l_MCTL.SuspendLayout();
      l_MCTL.Location = new System.Drawing.Point(100, 100);
      l_MCTL.Name = "MapControl2D";
      l_MCTL.Resizing = true;
      l_MCTL.Size = new System.Drawing.Size(600, 600);
      l_MCTL.TabIndex = 1;
      l_MCTL.Dock = System.Windows.Forms.DockStyle.Fill;

      // INITIALLY ZOOM IN ON THE CAPITAL IN CASE OF OFFLINE MAP
      LatLon l_MapCenter = new LatLon(AppSettings.Get("Map.DefaultCenterLocation", @"42.0,-72.0"));

      l_MCTL.MapCenter = l_MapCenter;

      // Processes pending window messages so the new centre is handled before layout resumes.
      Application.DoEvents();

      l_MCTL.ResumeLayout();

      // These delegates are attached after layout resumes, just before the control is returned.
      l_MCTL.Provide3DMapSurfaceMethod = new Provide3DMapSurfacePrototype(Map3DSurfaceProviders.Provide3DMapTerrainSurface);
      l_MCTL.LookupPlaceMethod = new LookupPlacePrototype(LibMapPoint.MapPointHelper.LocationLookup);

      Application.DoEvents();
      return l_MCTL;
    }
  }
}
