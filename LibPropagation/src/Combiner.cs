using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.IO;

using LibCore;
using LibCore.Geo;
using LibRadioDatabases;
using LibRasterEngine;

using LibPointCollections.Geo;


namespace LibPropagation
{
  [Serializable]
  [AdditionalClassInformation("Combiner", -1, false)]
  [TypeConverter(typeof(PropertyGridSorter))]
  public class Combiner : ICombiner
  {
    /// <summary>
    /// Value used to mark a point where no combined value could be produced.
    /// </summary>
    public const float c_ErrorCode = -999.0f;

    #region CombineMethodType

    /// <summary>
    /// Method used to combine multiple individual values into a single output value
    /// </summary>
    /// <param name="a_IndividualValues">The array of individual values to combine </param>
    /// <param name="a_NumIndividualValues">the length of the array a_IndividualValues</param>
    /// <returns>a single value which is the combinatio of all the individual values</returns>
    public delegate float CombineMethodType(float[] a_IndividualValues, int a_NumIndividualValues);

    #endregion // CombineMethodType

    #region CombineMatrixValuesMethodType

    /// <summary>
    /// Method used to combine multiple individual values into a single output value
    /// </summary>
    /// <returns>a single value which is the combinatio of all the individual values</returns>
    public delegate float CombineMatrixValuesMethodType(
                            LatLon a_LatLonPoint, 
                            List<PropagationMatrix> a_PropagationMatricesList); 

    #endregion // CombineMatrixValuesMethodType


    protected string m_Name;
    protected CombinerTypeEnum m_CombinerType;
    protected CombinerCode m_CombinerCode;
    protected CombineMethodType m_CombineMethod;
    protected CombineMatrixValuesMethodType m_CombineMatrixValuesMethod;

    // do not save
    [NonSerialized]
    protected bool m_Modified = false;


    #region Event CombinerModifiedEvent

    [IODescription("Occurs when the combiner is Modified")]
    public event GenericEventHandler<Object, object> CombinerModifiedEvent;

    /// <summary>
    /// Raised on every Modified assignment, including setting it to false and setting the same
    /// value again.
    /// </summary>
    protected void FireEvent_Modified()
    {
      if (CombinerModifiedEvent != null)
        CombinerModifiedEvent(this, null); 
    }

    #endregion // Event CombinerModifiedEvent

    #region Properties

    public string Name
    {
      get { return m_Name; }
      set { m_Name = value; }
    }

    public CombinerTypeEnum CombinerType
    {
      get { return m_CombinerType; }
      // Any change of type marks the combiner as unsaved.
      set
      {
        m_CombinerType = value;
        Modified = true;
      }
    }

    public CombinerCode CombinerCode
    {
      get { return m_CombinerCode; }
      set { m_CombinerCode = value;}
    }


    public CombineMethodType CombineMethod
    {
      get { return m_CombineMethod; }
    }

    public CombineMatrixValuesMethodType CombineMatrixValuesMethod
    {
      get { return m_CombineMatrixValuesMethod; }
    }
    protected bool m_IsTalkOut = true;
    public bool IsTalkOut
    {
      get { return m_IsTalkOut; }
      set
      {
        m_IsTalkOut = value;
        Modified = true;
      }
    }
   
    /// <summary>
    /// Has the combiner been modified since saved to Database
    /// </summary>
    public bool Modified
    {
      get { return m_Modified; }
      // m_Modified is not serialized, so a deserialized combiner starts as unmodified until a
      // setter runs.
      set
      {
        m_Modified = value;
        FireEvent_Modified();
      }
    }

    #endregion // Properties



    public Combiner()
    { }


    /// <summary>
    /// The base combiner always returns 0. Subclasses override this and bind their delegate to it.
    /// </summary>
    public virtual float Combine(LatLon a_LatLonPoint, List<PropagationMatrix> a_PropagationMatricesList)
    { return 0.0f; }


  }


  [Serializable]
  [TypeConverter(typeof(PropertyGridSorter))]
  [AdditionalClassInformation("Difference Max-Min", 3, false)]
  public class CombinerDiff : Combiner
  {
    /// <summary>
    /// The delegate is bound to Combine, so calls through CombineMatrixValuesMethod reach this
    /// override.
    /// </summary>
    public CombinerDiff()
    {
      m_Name = "Difference Max-Min";
      m_CombinerType = CombinerTypeEnum.DiffMaxMin;
      m_CombinerCode = null;
      m_CombineMatrixValuesMethod = new CombineMatrixValuesMethodType(Combine);
    }

    public override float Combine(LatLon a_LatLonPoint, List<PropagationMatrix> a_PropagationMatricesList)
    {
      GeoMatrixF geoMatrix;

      float matrixValue;
      float maxValue = float.NaN;
      float minValue = float.NaN;
      
      int i = 0;
      // i counts every list entry, including those with a null Matrix. Only the value of entry 0
      // is stored as minValue, and later entries feed maxValue.
      foreach (PropagationMatrix propMatrix in a_PropagationMatricesList)
      {
        geoMatrix = propMatrix.Matrix;
        if (geoMatrix != null)
        {
          matrixValue = geoMatrix.GetValue(a_LatLonPoint.Lon, a_LatLonPoint.Lat);
          // The error code counts as no value, as NaN does.
          if (matrixValue == c_ErrorCode)
            matrixValue = float.NaN;
          if (i == 0)
          {
            minValue = matrixValue;
          }
          else
          {
            if (float.IsNaN(maxValue))
              maxValue = matrixValue;
            else
              if (matrixValue > maxValue)
                maxValue = matrixValue;
          }
          
        }
        i++;
      }

      // NaN is returned unless entry 0 has a matrix and at least one later entry has one. NaN
      // values read from the matrices also pass through.
      if (!float.IsNaN(minValue) && !float.IsNaN(maxValue))
        return maxValue - minValue;


      return float.NaN;
    }
  }
}
