/*
 * Limits a radio's propagation area to the distance at which free-space loss brings its field
 * strength down to FieldStrengthThreshold, capped by MaximumRadius. Recalculate computes that
 * distance into LimitingRadius from the radio's ERP. IsWithinPropagationExtent and GetBoundingBox
 * then measure from the radio's location against it. Recalculate must therefore run before those
 * two calls.
 */
using System;
using LibCore;
using LibCore.Units;
using LibCore.Geo;
using LibRadioEngineering.Interfaces;
using LibPointCollections.CoordinateSystems;

namespace LibPropagation
{
  [Serializable]
  [AdditionalClassInformation("Free Space Loss Area Extent", 2, false, false)]
  [System.ComponentModel.TypeConverter(typeof(PropertyGridSorter))]
  public class FreeSpaceLossAreaExtent : BaseAreaExtent
  {
    /// <summary>
    /// The threshold Recalculate passes with the radio's ERP to get the limiting distance.
    /// </summary>
    private dBµ m_FieldStrengthThreshold = (dBµ)50;
    /// <summary>
    /// Stays NaN until Recalculate runs.
    /// </summary>
    private Kilometer m_LimitingRadius = (Kilometer)double.NaN;
    private Kilometer m_MaximumRadius = (Kilometer)250;
    private AreaTypeEnum m_AreaType = AreaTypeEnum.Circular;

    #region Properties
    private IRadio m_RadioObject;

    [System.ComponentModel.Browsable(false)]
    public IRadio RadioObject
    {
      get { return m_RadioObject; }
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DisplayName("Field Strength Limit")]
    [System.ComponentModel.Category("Area constraints")]
    [System.ComponentModel.DefaultValue(0)]
    [System.ComponentModel.Description("The propagation area is limited by the Field strength of the signal around " +
      "the radio with Free space loss applied")]
    public dBµ FieldStrengthThreshold
    {
      get { return m_FieldStrengthThreshold; }
      set { m_FieldStrengthThreshold = value; }
    }

    [System.ComponentModel.Browsable(false)]
    public Kilometer LimitingRadius
    {
      get { return m_LimitingRadius; }
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DisplayName("Maximum Radius")]
    [System.ComponentModel.Category("Area constraints")]
    [System.ComponentModel.DefaultValue(0)]
    [System.ComponentModel.Description("The MaximumRadius is used if the FreeSpaceLossDistance > Maximum Radius")]
    public Kilometer MaximumRadius
    {
      get { return m_MaximumRadius; }
      set
      {
        // Clamps to 1 to 500 km: 0.5 is stored as 1, 600 as 500, and 250 unchanged.
        if (value < (Kilometer)1) 
          m_MaximumRadius = (Kilometer)1;
        else if (value > (Kilometer)500) 
          m_MaximumRadius = (Kilometer)500;
        else m_MaximumRadius = value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DisplayName("Area Type")]
    [System.ComponentModel.Category("Area constraints")]
    [System.ComponentModel.DefaultValue(AreaTypeEnum.Circular)]
    [System.ComponentModel.Description("Choose between rectangular or Circular area type")]
    public AreaTypeEnum AreaType
    {
      get { return m_AreaType; }
      set { m_AreaType = value; }
    }
    #endregion

    #region Methods
    /// <summary>
    /// With no radio, the limit falls back to the maximum radius; otherwise it is the free-space
    /// distance to the threshold.
    /// </summary>
    public override void Recalculate()
    {
      IRadio radio = this.Radio;
      if(radio != null)
      {
        m_LimitingRadius = PropagationHelper.DistanceToFieldStrengthWithFreeSpaceLoss(radio.ERP, m_FieldStrengthThreshold);
      }
      else
      {
        // The radio has not been initialized
        m_LimitingRadius = m_MaximumRadius;
      }
      // Caps the result, e.g. a computed 320 km with a 250 km maximum becomes 250.
      if(m_LimitingRadius > m_MaximumRadius) 
        m_LimitingRadius = m_MaximumRadius;
    }

    public override bool IsWithinPropagationExtent (LatLon a_TestPoint)
    {
      // Rectangular areas skip the distance test, so every point is accepted here.
      if(m_AreaType == AreaTypeEnum.Rectangular)
        return true;

      // Uses the same Radio as Recalculate; it must be set before this is called.
      Kilometer dist = this.Radio.LocationLatLon - a_TestPoint;
      // The test is strict, so a point exactly at the limiting radius counts as outside.
      return (dist < m_LimitingRadius);
    }

    public override LatLonBoundingBox GetBoundingBox()
    {
      // The box is built from the limiting radius whatever AreaType is set.
      LatLonBoundingBox boundingbox = new LatLonBoundingBox(this.Radio.LocationLatLon, m_LimitingRadius);
      return boundingbox;
    }


    public override string ToString()
    {
      return "Free Space Loss Area Extent";
    }

    #endregion
  }
}
