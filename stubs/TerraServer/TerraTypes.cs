// Stands in for the data types of the retired TerraServer-USA web-service proxy (LonLatPt, TileId, TileMeta,
// AreaBoundingBox, Scale, the Get*CompletedEventArgs). Theme, ProjectionType, PlaceType and the handlers stay in LibTerraMap.
using System;
using System.ComponentModel;

namespace LibTerraMap.com.terraserver_usa
{
    public class LonLatPt
    {
        public double Lon;
        public double Lat;
    }

    /// <summary>
    /// Carries LibTerraMap's Theme enum (declared in that assembly, which references this one) in TileId and requests.
    /// </summary>
    public struct ThemeValue
    {
        private readonly int m_Value;

        private ThemeValue(int a_Value)
        {
            m_Value = a_Value;
        }

        public static implicit operator ThemeValue(Enum a_Theme)
        {
            return new ThemeValue(Convert.ToInt32(a_Theme));
        }

        public static explicit operator byte(ThemeValue a_Theme)
        {
            return (byte)a_Theme.m_Value;
        }
    }

    /// <summary>
    /// Pixel size of a tile; the values are TerraServer's scale numbers (10 = 1 m per pixel, each step doubles).
    /// </summary>
    public enum Scale
    {
        Scale1m = 10,
        Scale2m = 11,
        Scale4m = 12,
        Scale8m = 13,
        Scale16m = 14,
        Scale32m = 15,
        Scale64m = 16,
        Scale128m = 17,
        Scale256m = 18,
        Scale512m = 19
    }

    /// <summary>
    /// A 200 x 200 pixel tile: Scene is the UTM zone, X and Y the easting and northing divided by the tile's ground size.
    /// </summary>
    public class TileId
    {
        public ThemeValue Theme;
        public Scale Scale;
        public int Scene;
        public int X;
        public int Y;
    }

    public class TileMeta
    {
        public TileId Id;
        /// <summary>
        /// Not known without the service; left at its default.
        /// </summary>
        public DateTime Capture;
        public LonLatPt NorthWest;
        public LonLatPt SouthEast;
    }

    public class AreaCoordinate
    {
        public TileMeta TileMeta;
    }

    public class AreaBoundingBox
    {
        public AreaCoordinate NorthWest;
        public AreaCoordinate SouthEast;
    }

    public abstract class TerraServiceCompletedEventArgs : AsyncCompletedEventArgs
    {
        protected TerraServiceCompletedEventArgs() : base(null, false, null) { }
    }

    public class GetTileCompletedEventArgs : TerraServiceCompletedEventArgs { }
    public class GetThemeCompletedEventArgs : TerraServiceCompletedEventArgs { }
    public class GetTileMetaFromLonLatPtCompletedEventArgs : TerraServiceCompletedEventArgs { }
    public class GetTileMetaFromTileIdCompletedEventArgs : TerraServiceCompletedEventArgs { }
    public class ConvertPlaceToLonLatPtCompletedEventArgs : TerraServiceCompletedEventArgs { }
    public class ConvertLonLatPtToNearestPlaceCompletedEventArgs : TerraServiceCompletedEventArgs { }
    public class ConvertUtmPtToLonLatPtCompletedEventArgs : TerraServiceCompletedEventArgs { }
    public class ConvertLonLatPtToUtmPtCompletedEventArgs : TerraServiceCompletedEventArgs { }
    public class GetPlaceFactsCompletedEventArgs : TerraServiceCompletedEventArgs { }
    public class GetPlaceListCompletedEventArgs : TerraServiceCompletedEventArgs { }
    public class GetPlaceListInRectCompletedEventArgs : TerraServiceCompletedEventArgs { }
    public class CountPlacesInRectCompletedEventArgs : TerraServiceCompletedEventArgs { }
    public class GetAreaFromTileIdCompletedEventArgs : TerraServiceCompletedEventArgs { }
    public class GetAreaFromPtCompletedEventArgs : TerraServiceCompletedEventArgs { }
    public class GetAreaFromRectCompletedEventArgs : TerraServiceCompletedEventArgs { }
    public class GetLatLonMetricsCompletedEventArgs : TerraServiceCompletedEventArgs { }
}
