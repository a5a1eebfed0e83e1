/*
 * Combines several propagation matrices at one point into the sample standard deviation of their
 * values. Each matrix is read at the point. Null matrices, NaN values and the error code are
 * skipped, and the remaining values are buffered in a static array shared by all instances for a
 * second pass.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

using LibCore;
using LibCore.Geo;
using LibPointCollections.Geo;

namespace LibPropagation
{
    [Serializable]
    [AdditionalClassInformation("Standard Deviation σ", 5, false)]
    [TypeConverter(typeof(PropertyGridSorter))]
    public class CombinerSigma : Combiner
    {
        /// <summary>
        /// A temporary holding float array for matrix values
        /// </summary>
        private static float[] m_CacheValues;

        /// <summary>
        /// No combiner code is set; combining goes through the Combine method delegate.
        /// </summary>
        public CombinerSigma()
        {
            m_Name = "Standard Deviation σ";
            m_CombinerType = CombinerTypeEnum.Sigma;

            m_CombinerCode = null;
            m_CombineMatrixValuesMethod = Combine;
        }

        /// <summary>
        /// Example: values 10 and 14 give a mean of 12 and squared differences of 4 + 4 = 8.
        /// Divided by n − 1 = 1, that is 8, and the result is √8 ≈ 2.83.
        /// </summary>
        public override float Combine(LatLon a_LatLonPoint, List<PropagationMatrix> a_PropagationMatricesList)
        {
            double accumulatedValue = 0;
            GeoMatrixF matrix;
            float v;
            int cacheValuesCount = 0;

            // The buffer grows to the largest list seen and is never shrunk.
            if (m_CacheValues == null || m_CacheValues.Length < a_PropagationMatricesList.Count)
                m_CacheValues = new float[a_PropagationMatricesList.Count];

            foreach (PropagationMatrix pm in a_PropagationMatricesList)
            {
                matrix = pm.Matrix;
                if (matrix == null) continue;

                v = matrix.GetValue(a_LatLonPoint.Lon, a_LatLonPoint.Lat);
                if (float.IsNaN(v) || v == c_ErrorCode) continue;

                accumulatedValue += v;
                m_CacheValues[cacheValuesCount++] = v;
            }

            // One usable value has zero spread, and no usable values yield NaN. This also keeps
            // the n − 1 divisor from being zero.
            if (cacheValuesCount == 1) return 0;

            if (cacheValuesCount == 0)
                return float.NaN;

            float averageValue = (float)(accumulatedValue / cacheValuesCount);
            accumulatedValue = 0;
            float diff;
            for (int cvc = 0; cvc < cacheValuesCount; cvc++)
            {
                diff = m_CacheValues[cvc] - averageValue;
                accumulatedValue += diff * diff;
            }

            return (float)Math.Sqrt(accumulatedValue / (cacheValuesCount - 1));
        }
    }
}
