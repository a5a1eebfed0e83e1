// Stands in for the TerraServer-USA web service (TerraService proxy). The service is retired: requests are answered
// locally from their own coordinates in TerraServer's UTM tiling (200 x 200 pixel tiles, NAD83 zones), tiles are blank.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace LibTerraMap.com.terraserver_usa
{
    /// <summary>
    /// Projects points with its own transverse Mercator code and makes no network call. A point
    /// becomes an easting and northing in one zone, is divided by the tile's ground size and
    /// floored to X and Y. The ground size is 200 pixels times the metres per pixel, which doubles
    /// with each scale step. A tile's corners come back from (X, Y+1) and (X+1, Y) times that size.
    /// GetAreaFromRect picks one zone from the mid-longitude, so both corner tiles share it.
    /// GetTile builds one white JPEG on first use and returns a copy on each call.
    /// </summary>
    public class TerraService
    {
        private const int TilePixels = 200;
        private static byte[] m_BlankTile = null;

        /// <summary>
        /// The tiles holding the rectangle's NW and SE corners, both in the UTM zone of the rectangle's centre.
        /// </summary>
        public AreaBoundingBox GetAreaFromRect(LonLatPt a_NorthWest, LonLatPt a_SouthEast, ThemeValue a_Theme, Scale a_Scale)
        {
            int zone = Utm.Zone((a_NorthWest.Lon + a_SouthEast.Lon) / 2);
            AreaBoundingBox area = new AreaBoundingBox();
            area.NorthWest = new AreaCoordinate();
            area.NorthWest.TileMeta = GetTileMetaFromTileId(TileAt(a_NorthWest, zone, a_Theme, a_Scale));
            area.SouthEast = new AreaCoordinate();
            area.SouthEast.TileMeta = GetTileMetaFromTileId(TileAt(a_SouthEast, zone, a_Theme, a_Scale));
            return area;
        }

        /// <summary>
        /// Corners of the tile computed from its zone, indices and scale.
        /// </summary>
        public TileMeta GetTileMetaFromTileId(TileId a_Id)
        {
            double size = TileSize(a_Id.Scale);
            TileMeta meta = new TileMeta();
            meta.Id = a_Id;
            meta.NorthWest = Utm.ToLonLat(a_Id.Scene, a_Id.X * size, (a_Id.Y + 1) * size);
            meta.SouthEast = Utm.ToLonLat(a_Id.Scene, (a_Id.X + 1) * size, a_Id.Y * size);
            return meta;
        }

        /// <summary>
        /// A blank 200 x 200 JPEG for every tile.
        /// </summary>
        public byte[] GetTile(TileId a_Id)
        {
            if (m_BlankTile == null)
            {
                using (Bitmap bitmap = new Bitmap(TilePixels, TilePixels))
                using (MemoryStream stream = new MemoryStream())
                {
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.Clear(Color.White);
                    }
                    bitmap.Save(stream, ImageFormat.Jpeg);
                    m_BlankTile = stream.ToArray();
                }
            }
            return (byte[])m_BlankTile.Clone();
        }

        private static double TileSize(Scale a_Scale)
        {
            // Scale 10 is 1 m per pixel, each step doubles.
            return TilePixels * Math.Pow(2, (int)a_Scale - (int)Scale.Scale1m);
        }

        private static TileId TileAt(LonLatPt a_Point, int a_Zone, ThemeValue a_Theme, Scale a_Scale)
        {
            double easting, northing;
            Utm.FromLonLat(a_Zone, a_Point.Lon, a_Point.Lat, out easting, out northing);
            double size = TileSize(a_Scale);
            TileId id = new TileId();
            id.Theme = a_Theme;
            id.Scale = a_Scale;
            id.Scene = a_Zone;
            id.X = (int)Math.Floor(easting / size);
            id.Y = (int)Math.Floor(northing / size);
            return id;
        }

        /// <summary>
        /// Transverse Mercator on the GRS80 ellipsoid (Snyder), northern hemisphere, no false northing.
        /// </summary>
        private static class Utm
        {
            private const double A = 6378137.0;
            private const double F = 1 / 298.257222101;
            private const double K0 = 0.9996;
            private const double FalseEasting = 500000.0;
            private static readonly double E2 = F * (2 - F);
            private static readonly double Ep2 = E2 / (1 - E2);

            public static int Zone(double a_Lon)
            {
                return Math.Max(1, Math.Min(60, (int)Math.Floor((a_Lon + 180) / 6) + 1));
            }

            private static double CentralMeridian(int a_Zone)
            {
                return ((a_Zone - 1) * 6 - 180 + 3) * Math.PI / 180;
            }

            private static double Meridian(double a_Phi)
            {
                double e4 = E2 * E2, e6 = e4 * E2;
                return A * ((1 - E2 / 4 - 3 * e4 / 64 - 5 * e6 / 256) * a_Phi
                    - (3 * E2 / 8 + 3 * e4 / 32 + 45 * e6 / 1024) * Math.Sin(2 * a_Phi)
                    + (15 * e4 / 256 + 45 * e6 / 1024) * Math.Sin(4 * a_Phi)
                    - (35 * e6 / 3072) * Math.Sin(6 * a_Phi));
            }

            public static void FromLonLat(int a_Zone, double a_Lon, double a_Lat, out double a_Easting, out double a_Northing)
            {
                double phi = a_Lat * Math.PI / 180;
                double sin = Math.Sin(phi), cos = Math.Cos(phi), tan = Math.Tan(phi);
                double n = A / Math.Sqrt(1 - E2 * sin * sin);
                double t = tan * tan;
                double c = Ep2 * cos * cos;
                double a = cos * (a_Lon * Math.PI / 180 - CentralMeridian(a_Zone));
                a_Easting = FalseEasting + K0 * n * (a + (1 - t + c) * Math.Pow(a, 3) / 6
                    + (5 - 18 * t + t * t + 72 * c - 58 * Ep2) * Math.Pow(a, 5) / 120);
                a_Northing = K0 * (Meridian(phi) + n * tan * (a * a / 2 + (5 - t + 9 * c + 4 * c * c) * Math.Pow(a, 4) / 24
                    + (61 - 58 * t + t * t + 600 * c - 330 * Ep2) * Math.Pow(a, 6) / 720));
            }

            public static LonLatPt ToLonLat(int a_Zone, double a_Easting, double a_Northing)
            {
                double e4 = E2 * E2, e6 = e4 * E2;
                double mu = a_Northing / K0 / (A * (1 - E2 / 4 - 3 * e4 / 64 - 5 * e6 / 256));
                double e1 = (1 - Math.Sqrt(1 - E2)) / (1 + Math.Sqrt(1 - E2));
                double phi1 = mu + (3 * e1 / 2 - 27 * Math.Pow(e1, 3) / 32) * Math.Sin(2 * mu)
                    + (21 * e1 * e1 / 16 - 55 * Math.Pow(e1, 4) / 32) * Math.Sin(4 * mu)
                    + (151 * Math.Pow(e1, 3) / 96) * Math.Sin(6 * mu)
                    + (1097 * Math.Pow(e1, 4) / 512) * Math.Sin(8 * mu);
                double sin = Math.Sin(phi1), cos = Math.Cos(phi1), tan = Math.Tan(phi1);
                double c = Ep2 * cos * cos;
                double t = tan * tan;
                double n = A / Math.Sqrt(1 - E2 * sin * sin);
                double r = A * (1 - E2) / Math.Pow(1 - E2 * sin * sin, 1.5);
                double d = (a_Easting - FalseEasting) / (n * K0);
                double phi = phi1 - (n * tan / r) * (d * d / 2
                    - (5 + 3 * t + 10 * c - 4 * c * c - 9 * Ep2) * Math.Pow(d, 4) / 24
                    + (61 + 90 * t + 298 * c + 45 * t * t - 252 * Ep2 - 3 * c * c) * Math.Pow(d, 6) / 720);
                double lambda = CentralMeridian(a_Zone) + (d - (1 + 2 * t + c) * Math.Pow(d, 3) / 6
                    + (5 - 2 * c + 28 * t - 3 * c * c + 8 * Ep2 + 24 * t * t) * Math.Pow(d, 5) / 120) / cos;
                LonLatPt point = new LonLatPt();
                point.Lat = phi * 180 / Math.PI;
                point.Lon = lambda * 180 / Math.PI;
                return point;
            }
        }
    }
}
