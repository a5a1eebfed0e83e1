// Stands in for Microsoft MapPoint's type library (Interop.MapPoint): a map view in Mercator projection over a
// spherical earth, answering positions, distances and coordinate lookups from its input; no street data.
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace MapPoint
{
    /// <summary>
    /// Map keeps a centre latitude and longitude plus an altitude, read as the km shown across its
    /// control's width, and turns pixels into Location values and back through RadiansPerPixel and
    /// MercatorY, which clamps latitude to ±85 degrees; Draw and CopyMap paint only a degree
    /// graticule from those same conversions, and Location, FindResults, Toolbars and the enums
    /// carry values between the map and its callers.
    /// </summary>
    public enum GeoMapRegion { geoMapNAmerica = 1, geoMapEurope = 2 }

    /// <summary>
    /// Numbered from 0 in the order of LibMapPoint's MapStyleEnum, which is cast to this.
    /// </summary>
    public enum GeoMapStyle { geoMapStyleRoad = 0, geoMapStyleRoadData, geoMapStyleData, geoMapStyleTerrain, geoMapStylePoliticalData }

    public enum GeoMapFont { geoMapFontMedium }

    public enum GeoMapProjection { geoMapProjectionMercator }

    public enum GeoUnits { geoKm }

    public enum GeoPaneState { geoPaneToolbars }

    public enum GeoMapBorderStyle { geoBorderNone }

    public enum GeoFindResultsQuality { geoFirstResultGood, geoNoResults }

    public class StreetAddress
    {
        public string Street;
        public string City;
        public string Region;
        public string PostalCode;
        public string Country;
    }

    public class Location
    {
        private const double EarthRadiusKm = 6371.0;

        internal readonly double m_Lat;
        internal readonly double m_Lon;

        internal Location(double a_Lat, double a_Lon)
        {
            m_Lat = a_Lat;
            m_Lon = a_Lon;
        }

        /// <summary>
        /// No street data is held, so no address is known.
        /// </summary>
        public StreetAddress StreetAddress
        {
            get { return null; }
        }

        /// <summary>
        /// Great-circle distance in km.
        /// </summary>
        public double DistanceTo(Location a_Other)
        {
            double lat1 = m_Lat * Math.PI / 180, lat2 = a_Other.m_Lat * Math.PI / 180;
            double dLat = lat2 - lat1, dLon = (a_Other.m_Lon - m_Lon) * Math.PI / 180;
            double h = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return 2 * EarthRadiusKm * Math.Asin(Math.Min(1, Math.Sqrt(h)));
        }
    }

    public class FindResults : IEnumerable
    {
        private readonly ArrayList m_Results = new ArrayList();

        internal FindResults(Location a_Found)
        {
            if (a_Found != null)
            {
                m_Results.Add(a_Found);
            }
        }

        public int Count
        {
            get { return m_Results.Count; }
        }

        public GeoFindResultsQuality ResultsQuality
        {
            get { return m_Results.Count > 0 ? GeoFindResultsQuality.geoFirstResultGood : GeoFindResultsQuality.geoNoResults; }
        }

        public IEnumerator GetEnumerator()
        {
            return m_Results.GetEnumerator();
        }
    }

    public class Toolbar
    {
        public string Name;
        public bool Visible;
    }

    /// <summary>
    /// The stand-in shows no toolbars, so the collection is empty.
    /// </summary>
    public class Toolbars : IEnumerable
    {
        public IEnumerator GetEnumerator()
        {
            return new Toolbar[0].GetEnumerator();
        }
    }

    /// <summary>
    /// A map view: centre, altitude (the shown width in km) and the pixel size of its control.
    /// </summary>
    public class Map
    {
        private readonly Control m_Control;
        private double m_CenterLat;
        private double m_CenterLon;

        public GeoMapStyle MapStyle;
        public GeoMapFont MapFont;
        public GeoMapProjection Projection;
        public bool Saved = true;

        internal Map(Control a_Control, GeoMapRegion a_Region)
        {
            m_Control = a_Control;
            if (a_Region == GeoMapRegion.geoMapEurope)
            {
                GoToLatLong(50, 10, 3000);
            }
            else
            {
                GoToLatLong(39.5, -98.5, 5000);
            }
        }

        public double Altitude { get; private set; }

        public int Width
        {
            get { return Math.Max(1, m_Control.ClientSize.Width); }
        }

        public int Height
        {
            get { return Math.Max(1, m_Control.ClientSize.Height); }
        }

        public void GoToLatLong(double a_Lat, double a_Lon, double a_Altitude)
        {
            m_CenterLat = a_Lat;
            m_CenterLon = a_Lon;
            Altitude = a_Altitude;
            m_Control.Invalidate();
        }

        public Location GetLocation(double a_Lat, double a_Lon, double a_Altitude)
        {
            return new Location(a_Lat, a_Lon);
        }

        /// <summary>
        /// Always km here, whatever GeoUnits the control holds; MapPoint gives distances in the
        /// units its application is set to.
        /// </summary>
        public double Distance(Location a_From, Location a_To)
        {
            return a_From.DistanceTo(a_To);
        }

        public Location XYToLocation(int a_X, int a_Y)
        {
            double lon = m_CenterLon + (a_X - Width / 2.0) * RadiansPerPixel * 180 / Math.PI;
            double y = MercatorY(m_CenterLat) - (a_Y - Height / 2.0) * RadiansPerPixel;
            return new Location(Math.Atan(Math.Sinh(y)) * 180 / Math.PI, lon);
        }

        public int LocationToX(Location a_Location)
        {
            return (int)Math.Round(Width / 2.0 + (a_Location.m_Lon - m_CenterLon) * Math.PI / 180 / RadiansPerPixel);
        }

        public int LocationToY(Location a_Location)
        {
            return (int)Math.Round(Height / 2.0 - (MercatorY(a_Location.m_Lat) - MercatorY(m_CenterLat)) / RadiansPerPixel);
        }

        /// <summary>
        /// Finds a place given as "latitude, longitude" in decimal degrees; other text finds nothing.
        /// </summary>
        public FindResults FindResults(string a_Text)
        {
            string[] parts = (a_Text ?? "").Split(new char[] { ',', ';', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            double lat, lon;
            if (parts.Length == 2
                && double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
                && double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out lon)
                && Math.Abs(lat) <= 90 && Math.Abs(lon) <= 180)
            {
                return new FindResults(new Location(lat, lon));
            }
            return new FindResults(null);
        }

        /// <summary>
        /// Puts a picture of the shown area on the clipboard.
        /// </summary>
        public void CopyMap()
        {
            // Not disposed: the clipboard keeps the picture.
            Bitmap bitmap = new Bitmap(Width, Height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                Draw(graphics);
            }
            Clipboard.SetImage(bitmap);
        }

        /// <summary>
        /// Plain land colour with a graticule of round degree steps.
        /// </summary>
        internal void Draw(Graphics a_Graphics)
        {
            a_Graphics.Clear(Color.FromArgb(242, 236, 223));
            Location topLeft = XYToLocation(0, 0), bottomRight = XYToLocation(Width, Height);
            double span = Math.Max(bottomRight.m_Lon - topLeft.m_Lon, topLeft.m_Lat - bottomRight.m_Lat);
            double step = Math.Pow(10, Math.Floor(Math.Log10(Math.Max(1e-6, span))));
            using (Pen pen = new Pen(Color.Gray))
            {
                for (double lon = Math.Ceiling(topLeft.m_Lon / step) * step; lon <= bottomRight.m_Lon; lon += step)
                {
                    int x = LocationToX(new Location(0, lon));
                    a_Graphics.DrawLine(pen, x, 0, x, Height);
                }
                for (double lat = Math.Ceiling(bottomRight.m_Lat / step) * step; lat <= topLeft.m_Lat; lat += step)
                {
                    int y = LocationToY(new Location(lat, 0));
                    a_Graphics.DrawLine(pen, 0, y, Width, y);
                }
            }
        }

        private double RadiansPerPixel
        {
            // Altitude km across the width, measured at the centre's latitude.
            get { return Altitude / Width / (6371.0 * Math.Max(0.01, Math.Cos(m_CenterLat * Math.PI / 180))); }
        }

        private static double MercatorY(double a_Lat)
        {
            double lat = Math.Max(-85, Math.Min(85, a_Lat)) * Math.PI / 180;
            return Math.Log(Math.Tan(Math.PI / 4 + lat / 2));
        }
    }
}
