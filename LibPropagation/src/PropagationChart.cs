using System;
using System.Runtime.Serialization;

using LibCore;
using LibCore.Data;
using LibCore.Geo;

namespace LibPropagation
{
  /// <summary>
  /// Defines a propagation chart.
  /// </summary>
  [Serializable]
  public class PropagationChart : CalculationalChart3D
  {
    /// <summary>
    /// Default Constructor.
    /// </summary>
    public PropagationChart()
    {
    }
    /// <summary>
    /// Copy Constructor
    /// </summary>
    /// <param name="a_ExternalObject"></param>
    public PropagationChart(PropagationChart a_ExternalObject)
      : base(a_ExternalObject)
    {
    }
    /// <summary>
    /// Constructor used to deserialize the class.
    /// This Constructor is required because we are implementing the ISerializable interface.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    protected PropagationChart(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }
    /// <summary>
    /// Used to create a copy of this object.
    /// </summary>
    /// <returns></returns>
    public override object Duplicate()
    {
      return new PropagationChart(this);
    }
    /// <summary>
    /// Calculation version for GetValue that assumes Lambert Conformal Conic coordinate system    
    /// </summary>
    /// <param name="l_x">The LCC x-coordinate</param>
    /// <param name="l_y">The LCC y-coordinate</param>
    /// <returns></returns>
    public double GetValue(double l_x, double l_y)
    {
      // Always returns 0 whatever the coordinates.
      return 0;
    }

    public double CalculateFieldStrength(
      double a_RadiatedFS, 
      double a_FrequencyInMHz, 
      double a_DirectionalDistance,
      double a_DirectionalHAAT)
    {
      // Offset taken off the chart value, built from 20*log10(MHz) plus fixed constants. At 100
      // MHz it is 40 + 105.07 + 30 = 175.07.
      double l_Factor = ((double)20 * Math.Log10(a_FrequencyInMHz) + 105.07 + 30);
      RangeContainsValueEnum l_ClosestRangeDistance = default(RangeContainsValueEnum);
      RangeContainsValueEnum l_ClosestRangeHAAT = default(RangeContainsValueEnum);
      // GetData returns NaN outside the chart and reports through the ref arguments which side of
      // each axis range the point fell on.
      double l_Data = 
        GetData(
        a_DirectionalDistance, 
        a_DirectionalHAAT, 
        ref l_ClosestRangeDistance, 
        ref l_ClosestRangeHAAT);
      if (!double.IsNaN(l_Data))
      {
        return a_RadiatedFS + l_Data - l_Factor;
      }
      else
      {
        // Only a distance below the chart's first distance is extrapolated, with the closed-form
        // expression below. Points past the far end or outside the HAAT range give NaN.
        if (l_ClosestRangeDistance == RangeContainsValueEnum.BeforeStart)
        {
          // The log term needs a positive distance; zero gives +infinity and a negative gives NaN.
          return (a_RadiatedFS - l_Factor + 106.92 - 20.0 * Math.Log10(a_DirectionalDistance * 3.0) - 4.3);
        }
        else
        {
          // This could be because of something underwater or a range of terrain we don't have...
          return double.NaN;
        }
      }
    }
  }
}
