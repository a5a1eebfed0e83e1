using System;
using System.Collections.Generic;
using System.ComponentModel;

using LibCore;
using LibCore.Geo;
using LibPointCollections.Geo;

namespace LibPropagation
{
  /// <summary>
  /// Difference of one power from the other.  Uses the FS values from two combiners and
  /// calculates their differences.  At this point, we will always use the one and only matrix.
  /// </summary>
  [Serializable]
  [TypeConverter(typeof(PropertyGridSorter))]
  [AdditionalClassInformation("Above Rest", 6, false)]
  public class CombinerAboveRest : Combiner
  {
    /// <summary>
    /// Default constructor.  It does nothing more than set the default values to the members that need it.
    /// </summary>
    public CombinerAboveRest()
    {
      m_Name = "Above Rest";
      m_CombinerType = CombinerTypeEnum.AboveRest;
      m_CombinerCode = null;
      // This delegate holds the combining logic; the base class calls it for each point.
      m_CombineMatrixValuesMethod = CombineAsAboveRest;
    }
    /// <summary>
    /// Combiner function for Above Rest. 
    /// 
    /// This one is written to make it really easy to understand how to write one of these.  
    /// It is in this pluggable framework so the calling code doesn't need to know anything
    /// about the types of combinations being used.
    /// 
    /// You see, this function can do just about anything you can think of with the matrix
    /// information passed to it.  It can also change how FS values are interpreted by the caller on output.
    /// </summary>
    /// <param name="a_LatLonPoint"></param>
    /// <param name="a_PropagationMatricesList"></param>
    /// <returns></returns>
    public static float CombineAsAboveRest(LatLon a_LatLonPoint, List<PropagationMatrix> a_PropagationMatricesList)
    {
      GeoMatrixF l_Matrix;
      float l_MatrixPointValue;

      float l_FirstValue = float.NaN;
      float l_SecondValue = float.NaN;

      foreach (PropagationMatrix l_PropMatrix in a_PropagationMatricesList)
      {
        l_Matrix = l_PropMatrix.Matrix;
        if (l_Matrix != null)
        {
          l_MatrixPointValue = l_Matrix.GetValue(a_LatLonPoint.Lon, a_LatLonPoint.Lat);
          // c_ErrorCode values are skipped like NaN, so bad cells never count as a valid reading.
          if (!(float.IsNaN(l_MatrixPointValue)) && l_MatrixPointValue != c_ErrorCode)
          {
            if (float.IsNaN(l_SecondValue))
            {
              // The first valid value fills both slots and later ones shift along, so the result
              // is last valid minus second-to-last. Values 40, 55, 70 give 70 - 55 = 15, and a
              // single valid value gives 0.
              l_FirstValue = l_SecondValue = l_MatrixPointValue;
            }
            else
            {
              l_FirstValue = l_SecondValue;
              l_SecondValue = l_MatrixPointValue;
            }
          }
        }
      }

      // NaN is returned only when no matrix has a valid value at this point.
      if (float.IsNaN(l_FirstValue) || float.IsNaN(l_SecondValue))
        return float.NaN;

      return l_SecondValue - l_FirstValue;
    }    
  }
}
