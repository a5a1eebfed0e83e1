/*
 * Picks a TerraServer scale index, a meter-per-pixel resolution and a resolution range for a
 * coordinate system's area. SetArea divides the area's width and height by the pixel counts, takes
 * the smaller size per pixel and matches it against a 25-entry table. The three properties report
 * what SetArea stored. The parameterless constructor leaves every field at its default until
 * SetArea is called.
 */
using System;

namespace LibTerraMap
{
    using LibPointCollections.CoordinateSystems;
    using LibCore.Geo;
    using LibCore.Units;
    using LibTerraMap.com.terraserver_usa;

    /// <summary>
    /// Summary description for TiledArea.
    /// </summary>
    public class TiledArea
    {
        // Slightly larger than a simple tileset( 1000000/767 = 1303.7566753585398826597131681877 ),
        // which is used to avoid poor precesion(66.xxx) of millimiter in CoordinateSystem class.
        private static readonly int[] m_TerraScaleInMillimiters =
            new int[25] {
                1, 2, 4, 8, 16, 32, 63, 125, 250, 500, 1000, 2000, 4000, 8000, 16000,
                32000, 64000, 128000, 256000, 512000, 1000000, 2000000, 4000000, 8000000, 16000000 };

        /// <summary>
        /// Table indexes 10 to 19 bound the meter range, and sizes outside it clamp to these ends.
        /// </summary>
        private static readonly int m_TerraScaleMeterRangeStartIndex = 10; // m_TerraScaleInMillimiters[10] = 1
        private static readonly int m_TerraScaleMeterRangeEndIndex = 19; // m_TerraScaleInMillimiters[19] = 512;

        private LibPointCollections.CoordinateSystems.CoordinateSystem m_CoordinateSystem;
        private int m_TerraServerScaleIndex;
        private Meter m_ResolutionMeterPerPixel;
        private ResolutionRangeEnum m_ResolutionRange;

        public TiledArea()
        {
            // do not have CoordinateSystem.
        }

        public TiledArea(CoordinateSystem a_CoordinateSystem)
        {
            this.SetArea(a_CoordinateSystem);
        }

        /// <summary>
        /// The stored index is cast straight to the service's Scale enum, so index values and enum
        /// values must line up.
        /// </summary>
        public LibTerraMap.com.terraserver_usa.Scale MapPointScaleFactor //Scale
        {
            get
            {
                return (LibTerraMap.com.terraserver_usa.Scale)m_TerraServerScaleIndex;
            }
        }

        public Meter ResolutionMeterPerPixel
        {
            get
            {
                return m_ResolutionMeterPerPixel;
            }
        }

        /// <summary>
        /// This is true only after SetArea found the size within table entries 10 to 19.
        /// </summary>
        public bool IsAvaialbleResolution
        {
            get
            {
                return m_ResolutionRange == ResolutionRangeEnum.Meter;
            }
        }

        /// <summary>
        /// Each call stores the coordinate system and replaces all three results.
        /// </summary>
        public void SetArea(CoordinateSystem a_CoordinateSystem)
        {
            LatLonBoundingBox boundingBox = (LatLonBoundingBox)(a_CoordinateSystem.AsBoundingBox);
            Millimeter mapWidthInMillimiter = (Millimeter)(boundingBox.WidthInKm);
            Millimeter mapHeightInMillimiter = (Millimeter)(boundingBox.HeightInKm);

            double resolutionX = (double)mapWidthInMillimiter / a_CoordinateSystem.NumXPoints;
            double resolutionY = (double)mapHeightInMillimiter / a_CoordinateSystem.NumYPoints;
            // The cast to int truncates, and taking the smaller size keeps the finer of the two
            // axes.
            int pixelSizeInMillimeter = (int)Math.Min(resolutionX, resolutionY);
            int scaleInMeter;
            // Sizes below entry 10 are marked as the millimeter range and sizes above entry 19 as
            // the kilometer range. Only the middle branch sets the meter range.
            if (pixelSizeInMillimeter < m_TerraScaleInMillimiters[m_TerraScaleMeterRangeStartIndex])
            {
                scaleInMeter = m_TerraScaleMeterRangeStartIndex;
                m_ResolutionRange = ResolutionRangeEnum.Millimiter;
            }
            else if (pixelSizeInMillimeter > m_TerraScaleInMillimiters[m_TerraScaleMeterRangeEndIndex])
            {
                scaleInMeter = m_TerraScaleMeterRangeEndIndex;
                m_ResolutionRange = ResolutionRangeEnum.Kilometer;
            }
            else
            {
                // For example, a size of 5000 is not in the table: ~ gives 13 (8000), and the
                // decrement gives 12 (4000).
                scaleInMeter = Array.BinarySearch(m_TerraScaleInMillimiters, pixelSizeInMillimeter);
                if (scaleInMeter < 0)
                {
                    scaleInMeter = ~scaleInMeter;
                    if (scaleInMeter > 0)
                    {
                        scaleInMeter--;
                    }
                }
                m_ResolutionMeterPerPixel = (Meter)((Millimeter)m_TerraScaleInMillimiters[scaleInMeter]);
                // Integer log2 of the meter size: resolutions 2 and 4 m take the 1 m scale, and 16,
                // 64 and 256 m move one step finer. ResolutionMeterPerPixel is set again from the
                // final index below.
                switch ((int)Math.Log(m_ResolutionMeterPerPixel.Value, 2))
                {
                    case 1: case 2:     scaleInMeter = m_TerraScaleMeterRangeStartIndex;        break;
                    case 4: case 6: case 8:    scaleInMeter--;      break;
                }
                // The meter range is set here whichever index the switch leaves.
                m_ResolutionRange = ResolutionRangeEnum.Meter;
            }

            // CoordinateSystem
            m_CoordinateSystem = a_CoordinateSystem;
            // TerraScale
            m_TerraServerScaleIndex = scaleInMeter;
            // TerraResolutionInMeter
            m_ResolutionMeterPerPixel = (Meter)((Millimeter)m_TerraScaleInMillimiters[(int)scaleInMeter]);
        }
    }
}
