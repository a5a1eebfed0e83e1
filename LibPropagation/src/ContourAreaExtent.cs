/*
 * Limits a radio's propagation area to the region inside a field-strength contour around it.
 * Setting the contour level or the maximum radius discards the cached PropagationContour and calls
 * Recalculate. Recalculate rebuilds the contour from the current settings when none is cached,
 * then calculates it. Until a contour exists, every point counts as inside the extent and the
 * bounding box is empty. The string properties convert between display units and the dBµ and
 * Kilometer values.
 */
using System;
using System.Text;
using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibRadioDatabases;
using LibRadioEngineering.Interfaces;
using System.ComponentModel;
using LibCore.Units;

namespace LibPropagation
{
  [Serializable]
  [TypeConverter(typeof(PropertyGridSorter))]
  [AdditionalClassInformation("Contour Area Extent", 0, true)]
  public class ContourAreaExtent : BaseAreaExtent
  {
    #region Variables

    /// <summary>
    /// Field strength threshold used for the contour unless a contour translation entry replaces it
    /// in Recalculate.
    /// </summary>
    dBµ m_ContourLevel = (dBµ)31.0;
    bool m_AutomaticContourLevelSelection;
    /// <summary>
    /// Starts as NaN and is passed on as the contour limit until the MaximumRadius setter stores a
    /// clamped value.
    /// </summary>
    Kilometer m_MaximumRadius = (Kilometer)double.NaN;

    /// <summary>
    /// Chart group name, which Recalculate may overwrite with the group from the contour
    /// translation table.
    /// </summary>
    string m_PropagationChartsGroup = "FCC";

    /// <summary>
    /// Cached contour; null means it is rebuilt on the next Recalculate, and until then no point is
    /// excluded from the extent.
    /// </summary>
    PropagationContour m_PropagationContour = null;

    #endregion // Variables

    #region Constructor

    public ContourAreaExtent() 
    {     
    }

    #endregion // Constructor

    #region Properties

    [Description("The propagation area is limited by the Field strength of the signal around the radio")]
    [DefaultValue(54)]
    [DisplayName("Contour Level")]
    [Browsable(false)]
    [Category("Contour Properties")]
    public dBµ ContourLevel
    {
      get { return m_ContourLevel; }

      set 
      { 
        m_ContourLevel = value;
        // A level set directly turns off automatic selection and invalidates the cached contour,
        // so the new level is used.
        m_AutomaticContourLevelSelection = false;
        m_PropagationContour = null;
        Recalculate();
      }
    }

    [DisplayName("Contour Level")]
    [Description("The propagation area is limited by the Field strength of the signal around the radio")] 
    [DefaultValue(54)]
    [Browsable(true)]
    [Category("Contour Properties")]
    public string ContourLevelString
    {
      get 
      {
        // When a radio is attached, its frequency is passed to the unit conversion; otherwise the
        // level is converted alone.
        if(Radio != null)
          return DefaultUnits.Convert(ContourLevel, Radio.Frequency);

        return DefaultUnits.Convert(ContourLevel);
      }
      set 
      {         
        // Parsing goes through the ContourLevel setter, so a typed value also resets the contour
        // and recalculates.
        if(Radio != null)
          ContourLevel = DefaultUnits.ConvertTodBu(value, Radio.Frequency);
        else
          ContourLevel = DefaultUnits.ConvertTodBu(value);
      }
    }


    [Description("Radius in Kilometers beyond which calculation will stop.  You may convert Miles automatically by typing in 123.4 Mi or Miles.")]
    [DefaultValue(500)]
    [DisplayName("Maximum Radius")]
    [Browsable(false)]
    [Category("Contour Properties")]
    public Kilometer MaximumRadius
    {
      get { return m_MaximumRadius; }

      set
      {
        // Clamps the radius to the range 1 to 1500 km; for example, 2000 becomes 1500 and 0.5
        // becomes 1.
        if (value < (Kilometer)1.0)
          m_MaximumRadius = (Kilometer)1.0;
        else if (value > (Kilometer)1500.0)
          m_MaximumRadius = (Kilometer)1500.0;
        else
          m_MaximumRadius = value;

        m_PropagationContour = null;
        Recalculate();
      }
    }

    [Description("Limiting radius")]
    [DefaultValue(500)]
    [DisplayName("Maximum Radius")]
    [Browsable(true)]
    [Category("Contour Properties")]
    public string MaximumRadiusString
    {
      get { return LibCore.DefaultUnits.Convert(m_MaximumRadius); }
      // Kilometer.Parse reads the text, and then the clamping setter applies.
      set { MaximumRadius = Kilometer.Parse(value); }
    }


    [DisplayName("Contour Charts Group")]
    [DefaultValue("FCC")]
    [TypeConverter(typeof(PropagationChartGroupsUIList))]
    [Browsable(true)]
    [Category("Contour Properties")]
    public string PropagationChartsGroup
    {
      get { return m_PropagationChartsGroup; }
      set { m_PropagationChartsGroup = value;}
    }


    #endregion Properties


    #region Methods

    public override void Initialize(IPropagationDescriptor a_PropagationDescriptor)
    { 
      // Drops any contour built for the previous descriptor before the base class initializes.
      m_PropagationContour = null;
      base.Initialize(a_PropagationDescriptor);
    }
    
    public override void Recalculate()
    {
      IRadio radio = Radio;
      
      if (radio != null)
      {
        // The contour is rebuilt only after it has been invalidated; otherwise the cached one is
        // calculated again below.
        if (m_PropagationContour == null)
        {
          double dbLevel = m_ContourLevel.Value;

          // set default
          string contourGroup = m_PropagationChartsGroup;

          // A positive ContourID with an enabled translation table replaces the level and the
          // chart group. Any exception in the lookup is caught and ignored, keeping the values
          // assigned up to that point.
          if (Radio.ContourID > 0)
          {
            // use different contour level if available (use Contour translation)
            try
            {
              if (ContourTranslationTable.Enabled)
              {
                int timePercentage = ContourTranslationTable.GetContourTimePercent(Radio.ContourID);
                dbLevel = (double)ContourTranslationTable.GetContourLevel(Radio.ContourID);
                contourGroup = ContourTranslationTable.GetContourChartsGroup(Radio.ContourID);
                // Stores the translated group so the PropagationChartsGroup property reflects it;
                // the contour level field is left unchanged.
                m_PropagationChartsGroup = contourGroup;
              }
            }
            catch { }
          }
        
          PropagationContourDescriptor propContourDescriptor =
            new PropagationContourDescriptor((dBµ)dbLevel, contourGroup);

          // The maximum radius becomes the contour's calculation limit.
          propContourDescriptor.Limit = m_MaximumRadius;
          m_PropagationContour = new PropagationContour(radio, propContourDescriptor);
        }
        // Runs on every call, whether the contour was just built or was cached.
        m_PropagationContour.Calculate(null);        
      }      
    }

    public void SetContourBandDefaults(Band a_Band)
    {
      // Goes through the setter, so the band default also clears the cache and recalculates.
      ContourLevel = a_Band.DefDB;
    }


    public override bool IsWithinPropagationExtent(LatLon a_TestPoint)
    {
      // With no contour, no point is excluded.
      if (m_PropagationContour == null)
        return true;

      return m_PropagationContour.IsPointWithinContour(a_TestPoint);
    }


    public override LibPointCollections.CoordinateSystems.LatLonBoundingBox GetBoundingBox()
    {
      // Returns an empty box when no contour has been built.
      if (m_PropagationContour == null)
        return LibPointCollections.CoordinateSystems.LatLonBoundingBox.Empty;

      return m_PropagationContour.GetBoundingBox();
    }

  

    public override string ToString()
    {
      return "Contour Area Extent " + m_ContourLevel.ToString();
    }


    #endregion // Methods
  }
}
