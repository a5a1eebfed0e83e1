using System;
using System.Collections.Generic;
using System.ComponentModel;

using LibCore;
using LibCore.Geo;
using LibCore.Interfaces;

using LibPointCollections.Geo;

namespace LibPropagation {
    /// <summary>
    /// Creates a Combiner that contains the maximum value of the matricies
    /// </summary>
    /// 
    [Serializable]
    [AdditionalClassInformation("Maximum", 0, true)]    
    [TypeConverter(typeof(PropertyGridSorter))]
    public class CombinerMax : Combiner {

        /// <summary>
        /// Constructor
        /// </summary>
        public CombinerMax()
            : base() {

            m_Name = "Maximum";

            m_CombinerType = CombinerTypeEnum.Max;
            m_CombinerCode = null;

            // Binds the base class's combine hook to the maximum rule below.
            m_CombineMatrixValuesMethod = new CombineMatrixValuesMethodType(this.Combine);
        }

        /// <summary>
        ///  This function combines matricies using a maximum method. Basically it will use
        ///  the max value.
        /// </summary>
        /// <param name="a_LatLonPoint">The Location to retrieve values from</param>
        /// <param name="a_PropagationMatricesList">The list of PropagationMatices to obtain data from and combine</param>
        override public float Combine(LatLon a_LatLonPoint, List<PropagationMatrix> a_PropagationMatricesList) {
            GeoMatrixF l_GeoMatrix;
            float l_FloatValue;
            // NaN marks "no value yet". If no matrix yields a usable value, or the list is empty,
            // NaN is returned.
            float l_MaxValue = float.NaN;

            foreach (PropagationMatrix l_PropagationMatrix in a_PropagationMatricesList) {
                l_GeoMatrix = l_PropagationMatrix.Matrix;
                // Matrices that have not been calculated are skipped rather than treated as zero.
                if (l_GeoMatrix != null) {
                    l_FloatValue = l_GeoMatrix.GetValue(a_LatLonPoint.Lon, a_LatLonPoint.Lat);
                    // NaN and the error code are both ignored, so a missing cell never wins the
                    // maximum.
                    if (!float.IsNaN(l_FloatValue) && l_FloatValue != c_ErrorCode) {
                        // The first usable value seeds the maximum, and later values replace it
                        // only when strictly larger.
                        if (float.IsNaN(l_MaxValue) || l_FloatValue > l_MaxValue) {
                            l_MaxValue = l_FloatValue;
                        }
                    }
                }
            }
            return l_MaxValue;
        }
    }
}
