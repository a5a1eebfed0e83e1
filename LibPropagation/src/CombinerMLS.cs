/*
 * Turns the values of several propagation matrices at one point into the index of the radio whose
 * matrix is strongest there. The constructor binds Combine to the base-class delegate
 * m_CombineMatrixValuesMethod, so callers going through the delegate reach this override. The
 * result is that radio's RadioMLSIndex cast to float, or NaN when no matrix gives a usable value.
 */
using System; 
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Units;
using LibPointCollections.Geo;
using LibControls;
using LibRadioDatabases;

namespace LibPropagation
{
    [Serializable]
    [AdditionalClassInformationAttribute("Most Likely Server", 2, false)]
    [TypeConverter(typeof(PropertyGridSorter))]
    public class CombinerMLS : Combiner
    {
        #region Constructor
        /// <summary>
        /// Sets the display name and combiner type, and binds Combine into the base delegate used
        /// to combine matrix values.
        /// </summary>
        public CombinerMLS()
            : base()
        {
            m_Name = "Most Likely Server";
            m_CombinerType = CombinerTypeEnum.MLS;
            m_CombinerCode = null;
            m_CombineMatrixValuesMethod = new CombineMatrixValuesMethodType(Combine);
            
        }
        #endregion

        /// <summary>
        /// Reads each matrix at the point's Lon/Lat and keeps the index of the largest value. For
        /// example, values 40, 55 and 55 from matrices with RadioMLSIndex 0, 1 and 2 give 1.0.
        /// </summary>
        public override float Combine(LatLon a_LatLonPoint, List<PropagationMatrix> a_PropagationMatricesList)
        {


            GeoMatrixF l_GeoMatrix;
            float l_Value;
            float l_Max = float.NaN;

            int l_Count = -1;
            foreach (PropagationMatrix l_EPropagationMatrix in a_PropagationMatricesList)
            {
                l_GeoMatrix = l_EPropagationMatrix.Matrix;
                if (l_GeoMatrix != null)
                {
                    l_Value = l_GeoMatrix.GetValue(a_LatLonPoint.Lon, a_LatLonPoint.Lat);
                    if (!float.IsNaN(l_Value) && l_Value != c_ErrorCode)
                    {
                        // Only a strictly greater value replaces the current one, so on a tie the
                        // first matrix in the list wins. Missing matrices, NaN values and the error
                        // code are skipped.
                        if ((float.IsNaN(l_Max)) || (l_Value > l_Max))
                        {
                            l_Max = l_Value;
                            l_Count = l_EPropagationMatrix.RadioMLSIndex;
                        }
                    }
                }
            }

            // l_Count starts at -1, so NaN comes back when no matrix contributed. It is also NaN
            // when the winning matrix carries a negative RadioMLSIndex.
            if (l_Count < 0)
                return float.NaN;
            return (float)l_Count;
        }

    }
}
