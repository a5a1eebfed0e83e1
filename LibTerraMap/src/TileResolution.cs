using System;


namespace LibTerraMap
{
    using LibPointCollections.CoordinateSystems;
    using LibCore.Units;
    using LibTerraMap.com.terraserver_usa;

    /// <summary>
    /// Converts between TerraScale enum values and whole meters per pixel. Only values 10..19
    /// (1..512 m) are supported; anything else maps to 0.
    /// </summary>
    public class TileResolution
    {
        // Every 200 pixel is a group(block) and is covered to UTM Easting by a which SizeInMeter of (200 * PixelSizeInMeters).
        private static readonly int m_TerraScaleMeterRangeStartIndex = 10; // m_TerraScaleInMillimiters[10] = 1
        private static readonly int m_TerraScaleMeterRangeEndIndex = 19; // m_TerraScaleInMillimiters[19] = 512;

        // Slightly larger than a simple tileset( 1000000/767 = 1303.7566753585398826597131681877 ),
        // which is used to avoid poor precesion(66.xxx) of millimiter in CoordinateSystem class.
        private static readonly int[]
            m_TerraScaleInMillimiters =
                    new int[25] { 1, 2, 4, 8, 16, 32, 63, 125, 250, 500, 1000, 2000, 4000, 8000, 16000,
                                  32000, 64000, 128000, 256000, 512000, 1000000, 2000000, 4000000, 8000000, 16000000 };

        public static int SclaleToMeters(int a_ScaleEnum)
        {
            if ((a_ScaleEnum < m_TerraScaleMeterRangeStartIndex) ||
                (a_ScaleEnum > m_TerraScaleMeterRangeEndIndex))
            {
                return 0;
            }

            // A power of two for each step: enum 10 is 1 m, 13 is 8 m, 19 is 512 m.
            return (1 << (a_ScaleEnum - m_TerraScaleMeterRangeStartIndex));
        }

        public static int MetersToScale(int a_ResolutionInMeters)
        {
            if ((a_ResolutionInMeters < 1) || (a_ResolutionInMeters > 512))
            {
                return 0;
            }

            // Rounds to the nearest power of two, so 3 maps to 12 (4 m) and 5 maps to 12 too,
            // since log2 5 is about 2.32.
            int exponentIdx = (int)Math.Round(Math.Log(a_ResolutionInMeters, 2.0));
            return (m_TerraScaleMeterRangeStartIndex + exponentIdx);
        }
    }
}
