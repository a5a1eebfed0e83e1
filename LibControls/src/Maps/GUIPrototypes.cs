/*
 * Declares delegate types and a print flag for map GUI callbacks: inspector data changes,
 * address-to-coordinate lookup, 3D surface provision and color table retrieval.
 */
using System.Collections;
using LibControls.Maps;
using LibCore.Geo;
using LibOpenGL;


namespace LibControls.Maps {
    public delegate void InspectorDataChangedDelegate(object sender, ArrayList a_Data);


    public delegate LatLon LookupPlacePrototype(string a_Address);

    public enum PrintFlag { ReportDialog, NoDialog }

    public delegate bool Provide3DMapSurfacePrototype(MapControl2D a_MapControl2D, G3Surface a_MapSurface);

    public delegate LibCore.ColorTable GetColorTableToEditPrototype();
}
