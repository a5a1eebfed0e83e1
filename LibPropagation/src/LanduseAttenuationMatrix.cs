using System;

using LibCore;
using LibCore.Geo;
using LibCore.Units;
using LibPointCollections.CoordinateSystems;
using LibPointCollections.Geo;
using LibRasterEngine;

namespace LibPropagation
{
    /// <summary>
    /// The extra loss caused by land use over a field strength grid. The "Landuse" raster is
    /// loaded on the grid's coordinate system; each land-use class (the class steps of the
    /// land-use layer's colour table) has a clutter loss, which grows with frequency above 100 MHz.
    /// </summary>
    public class LanduseAttenuationMatrix
    {
        public const string c_LanduseRasterName = "Landuse";

        // Class lower bounds and their clutter loss in dB at 100 MHz.
        private static readonly float[] c_ClassStarts = { 0f, 1f, 100f, 200f, 500f, 1000f, 2000f, 3000f };
        private static readonly double[] c_ClassLossDb = { 0, 2, 4, 6, 8, 10, 12, 14 };

        private GeoMatrixF m_LanduseMatrix;
        private double m_FrequencyFactor;

        public LanduseAttenuationMatrix(LatLonCoordinateSystem a_CoordinateSystem, Megahertz a_Frequency)
        {
            m_FrequencyFactor = (a_Frequency.Value > 100.0) ? 1.0 + Math.Log10(a_Frequency.Value / 100.0) : 1.0;
            try
            {
                m_LanduseMatrix = RasterCompatibilityHelper.LoadMatrix(c_LanduseRasterName, a_CoordinateSystem);
            }
            catch (Exception ex)
            {
                Log.Error("Cannot load the land use data; no land use attenuation is applied.", ex);
                m_LanduseMatrix = null;
            }
        }

        /// <summary>
        /// The loss in dB at the point; NaN where there is no land use data.
        /// </summary>
        public dB GetAttenuationAtPoint(LatLon a_Point)
        {
            if (m_LanduseMatrix == null)
            {
                return (dB)double.NaN;
            }
            float l_Class = m_LanduseMatrix.GetValue(a_Point);
            if (float.IsNaN(l_Class) || l_Class < 0)
            {
                return (dB)double.NaN;
            }
            int l_Index = 0;
            while (l_Index + 1 < c_ClassStarts.Length && l_Class >= c_ClassStarts[l_Index + 1])
            {
                l_Index++;
            }
            return (dB)(c_ClassLossDb[l_Index] * m_FrequencyFactor);
        }
    }
}
