/*
 * Holds everything needed to compute one propagation matrix for a radio: the area extent, terrain,
 * matrix settings, model properties, filter and field-strength colour table, plus a name, type and
 * enabled flag. SetupDefaults fills a fresh descriptor from the DefaultPropagationObjectsManager
 * singleton and, for a contour extent, from the contour translation table keyed by country and
 * band. There are two copy paths: the typed Clone and the copy constructor clone each
 * sub-descriptor, while ICloneable.Clone deep-copies the whole object. The Radio setter
 * re-attaches this descriptor to the area extent, which is how the extent learns about radio
 * changes. Most properties carry property-grid attributes, and blank separator rows order the
 * Descriptors category.
 */
using System;
using System.ComponentModel;

using LibCore;
using LibCore.Data;
using LibCore.Helpers;
using LibRadioDatabases;
using LibRadioEngineering;
using LibRadioEngineering.Interfaces;
using LibCore.Geo;
using LibPointCollections.CoordinateSystems;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;



namespace LibPropagation
{
  /// <summary>
  /// Each sub-descriptor field may be null; a descriptor made with the default constructor has none
  /// until SetupDefaults or the setters supply them.
  /// </summary>
  [Serializable]
  [TypeConverter(typeof(PropertyGridSorter))]
  public class PropagationMatrixDescriptor : ICloneable, IPropagationDescriptor
  {
    /// <summary>
    /// Names used by SetNameBasedOnPropagationDescriptorType for the field-strength descriptor
    /// types.
    /// </summary>
    public const string c_FieldStrength = "Field Strength";
    public const string c_FieldStrength_ReceivingIx = "Field Strength (Receiving Ix)";
    public const string c_FieldStrength_CausingIx = "Field Strength (Causing Ix)";

    #region Variables

    string m_Name = string.Empty;
    object m_Tag = null;
    bool m_Enabled = true;
    /// <summary>
    /// Set only by SetupDefaults in this class and read there for the contour and chart-band
    /// lookups; the copy constructor does not copy it, so a typed Clone starts with a null band.
    /// </summary>
    public Band m_Band = null;

    LibRadioEngineering.Interfaces.IRadio m_Radio = null; 
    /// <summary>
    /// Type of Field Strength Desriptor
    /// </summary>
    PropagationDescriptorTypeEnum m_PropagationDescriptorType;
    /// <summary>
    /// Replacing the extent through AreaExtent does not point it back at this descriptor; only
    /// assigning Radio does that.
    /// </summary>
    IPropagationAreaExtent m_AreaExtent = null;
    PropagationTerrainDescriptor m_PropagationTerrainDescriptor = null;
    PropagationMatrixSettings m_PropagationMatrixSettings = null;
    IPropagationModelProperties m_PropagationModelProperties = null;

    IPropagationFilter m_PropagationFilter = null;

    /// <summary>
    /// Null means FSColorTable builds a table from the radio colour on each read.
    /// </summary>
    ColorTable m_FSColorTable = null;
    bool m_UseRadioColor = false;

    #endregion // Variables
    /// <summary>
    /// Like m_Band, this is written only by SetupDefaults and is not carried over by the copy
    /// constructor.
    /// </summary>
    public string m_Country;

    #region Constructor

    /// <summary>
    /// Leaves Name empty, Enabled true and every sub-descriptor and the radio null.
    /// </summary>
    public PropagationMatrixDescriptor()
    { }

    /// <summary>
    /// Copies the area extent, terrain, settings, model properties and filter as clones. The radio,
    /// tag and colour table stay shared with rhs.
    /// </summary>
    public PropagationMatrixDescriptor(PropagationMatrixDescriptor rhs)
    {
      // Name, tag, enabled flag, radio and descriptor type are copied as they are; only the
      // descriptor objects below are cloned.
      m_Name = rhs.m_Name;
      m_Tag = rhs.m_Tag;
      m_Enabled = rhs.m_Enabled;
      m_Radio = rhs.m_Radio;
      m_PropagationDescriptorType = rhs.m_PropagationDescriptorType;


      // Each block copies the reference first and then replaces it with a clone, so a null source
      // stays null; if a Clone result is not of the expected type, the as-cast stores null.
      m_AreaExtent = rhs.m_AreaExtent;
      if (m_AreaExtent != null)
        m_AreaExtent = m_AreaExtent.Clone() as IPropagationAreaExtent;

      m_PropagationTerrainDescriptor = rhs.m_PropagationTerrainDescriptor;
      if (m_PropagationTerrainDescriptor != null)
        m_PropagationTerrainDescriptor = m_PropagationTerrainDescriptor.Clone() as PropagationTerrainDescriptor;

      m_PropagationMatrixSettings = rhs.m_PropagationMatrixSettings;
      if (m_PropagationMatrixSettings != null)
        m_PropagationMatrixSettings = m_PropagationMatrixSettings.Clone() as PropagationMatrixSettings;  

      m_PropagationModelProperties = rhs.m_PropagationModelProperties;
      // The model properties are cloned through an explicit ICloneable cast, so an implementation
      // that is not ICloneable throws here.
      if (m_PropagationModelProperties != null)
        m_PropagationModelProperties = ((ICloneable)m_PropagationModelProperties).Clone() as IPropagationModelProperties;  

      m_PropagationFilter = rhs.m_PropagationFilter;
      if (m_PropagationFilter != null)
        m_PropagationFilter = m_PropagationFilter.Clone() as IPropagationFilter;


      m_FSColorTable = rhs.m_FSColorTable;
      m_UseRadioColor = rhs.m_UseRadioColor;
    }

    /// <summary>
    /// Through ICloneable this uses a deep copy of the whole object, unlike the typed Clone below,
    /// which shares the radio, tag and colour table.
    /// </summary>
    object ICloneable.Clone()
    {
      return ObjectHelper.DeepCopyClone(this);
    }

    /// <summary>
    /// Goes through the copy constructor, so it shares the radio, tag and colour table with this
    /// instance.
    /// </summary>
    public PropagationMatrixDescriptor Clone()
    { return new PropagationMatrixDescriptor(this); }
    


    #endregion // Constructor

    #region Properties

    [Description("Name of the Propagation Matrix Descriptor")]
    [DisplayName("1. Name")]
    [Browsable(false)]
    [TypeConverter(typeof(PropertyGridSorter))]
    [Category("1. Info")]
    public string Name
    {
      get { return m_Name; }
      set { m_Name = value; }
    }

    [Description("Enabled/Disable this Propagation Matrix Descriptor")]
    [DisplayName("1. Enabled")]
    [Browsable(false)]
    [TypeConverter(typeof(PropertyGridSorter))]
    [Category("1. Info")]
    public bool Enabled
    {
      get { return m_Enabled; }
      set { m_Enabled = value; }
    }


    [Browsable(false)]
    public IRadio Radio
    {
      get 
      {        
        return m_Radio; 
      }
      // Re-attaching this descriptor lets the area extent pick up the new radio.
      set 
      { 
        m_Radio = value;
        // With no extent attached, only the radio reference is stored.
        if (m_AreaExtent != null)
          m_AreaExtent.PropagationDescriptor = this;        
      }
    }

    [Description("PropagationDescriptorType")]
    [TypeConverter(typeof(PropertyGridSorter))]
    [DisplayName("1. Propagation Descriptor Type")]
    [Browsable(false)]
    [Category("1. Info")]
    public PropagationDescriptorTypeEnum PropagationDescriptorType
    {
      get { return m_PropagationDescriptorType; }
      set { m_PropagationDescriptorType = value; }
    }

    [Browsable(false)]
    public object Tag
    {
      get { return m_Tag; }
      set { m_Tag = value; }
    }



    #region Descriptors 

    /// <summary>
    /// The EmptyRow properties are read-only blank rows used as visual separators in the property
    /// grid. PropertyGridOrder places them.
    /// </summary>
    [DisplayName("———————————")]
    [PropertyGridOrder(1)]
    [Browsable(false)]
    [Category("Descriptors")]
    [ReadOnly(true)]
    public string EmptyRowBefore_AreaExtent { get { return string.Empty; } }


    [Description("Area Extent of the Matrix")]
    [DisplayName("Area Extent")]
    [PropertyGridOrder(2)]  
    [UIEditor("LibRadioControls.AreaExtentEditor", "Matrix Area Extent", true)]
    [NotifyParentProperty(true)]
    [Browsable(true)]
    [Category("Descriptors")]
    [Editor(typeof(LibControls.UIModalEditor), typeof(UITypeEditor))] 
    public IPropagationAreaExtent AreaExtent
    {
      get { return m_AreaExtent; }
      set { m_AreaExtent = value; }
    }

    [DisplayName("———————————")]
    [PropertyGridOrder(3)]
    [Browsable(true)]
    [Category("Descriptors")]
    [ReadOnly(true)]
    public string EmptyRowAfter_AreaExtent { get { return string.Empty; } }





    [Description("Terrain Descriptor")]
    [DisplayName("Terrain")]
    [PropertyGridOrder(3)]
    [Browsable(true)]
    [Category("Descriptors")]
    public PropagationTerrainDescriptor PropagationTerrainDescriptor
    {
      get { return m_PropagationTerrainDescriptor; }
      set { m_PropagationTerrainDescriptor = value; }
    }

    [DisplayName("———————————")]
    [PropertyGridOrder(4)]
    [Browsable(true)]
    [Category("Descriptors")]
    [ReadOnly(true)]
    public string EmptyRowAfter_PropagationTerrainDescriptor { get { return string.Empty; } }



    [Description("Matrix Settings")]
    [DisplayName("Matrix Settings")]
    [PropertyGridOrder(5)]
    [Browsable(true)]
    [Category("Descriptors")]
    public PropagationMatrixSettings PropagationMatrixSettings
    {
      get { return m_PropagationMatrixSettings; }
      set { m_PropagationMatrixSettings = value; }
    }

    [DisplayName("———————————")]
    [PropertyGridOrder(6)]
    [Browsable(true)]
    [Category("Descriptors")]
    [ReadOnly(true)]
    public string EmptyRowAfter_PropagationMatrixResolution { get { return string.Empty; } }

    [Browsable(false)]
    public string ResolutionString
    {
      // Returns null when the settings or their resolution are missing. The setter then ignores
      // the value.
      get 
      {         
        if (m_PropagationMatrixSettings != null && m_PropagationMatrixSettings.PropagationMatrixResolution != null)
          return m_PropagationMatrixSettings.PropagationMatrixResolution.ResolutionString;
        return null;
      }

      set 
      { 
        if(m_PropagationMatrixSettings != null && m_PropagationMatrixSettings.PropagationMatrixResolution != null)
          m_PropagationMatrixSettings.PropagationMatrixResolution.ResolutionString = value; 
      }
    }

    [Browsable(false)]
    public LibCore.Units.Second ResolutionInSeconds
    {
      // With an area extent, the resolution is derived by the extent from ResolutionString.
      get 
      {
        // The extent owns the conversion, so the same ResolutionString can give different seconds
        // depending on which extent is attached.
        if (m_AreaExtent != null)
          return m_AreaExtent.CalculateMatrixResolution(ResolutionString);

        // This is logged on every read made without an extent, before the fallback parse below.
        LibCore.Log.Exception("Cannot calculate ResolutionInSeconds without having valid AreaExtent");

        // Without an extent, the string is parsed directly. Values outside 3–360 seconds, or
        // unparsable ones, fall back to 60.
        LibCore.Units.Second ret;
        try
        {
          ret = LibCore.Units.Second.Parse(ResolutionString);
          // For example, a parsed 90 seconds is kept, while 2 or 400 seconds are replaced with 60;
          // a null ResolutionString also reaches the catch and gives 60.
          if (ret < (LibCore.Units.Second)3.0 || ret > (LibCore.Units.Second)360.0)
            ret = (LibCore.Units.Second)60.0;
        }
        catch
        { ret = (LibCore.Units.Second)60.0; }

        return ret;
      }
      set 
      { 
        // Stored as whole seconds with a seconds mark, so 30 becomes 30".
        ResolutionString = value.ToString("#") + "\""; 
      }
    }

    [Description("Propagation Model Properties")]
    [DisplayName("Propagation Model")]
    [PropertyGridOrder(7)]
    [UIEditor("LibRadioControls.Editors.PropagationPropertiesEditor", "Propagation Matrix Properties", true)]
    [Editor(typeof(LibControls.UIModalEditor), typeof(UITypeEditor))] 
    [Browsable(true)]
    [Category("Descriptors")]
    public IPropagationModelProperties PropagationModelProperties
    {
      get { return m_PropagationModelProperties; }

      set { m_PropagationModelProperties = value; }
    }

    [DisplayName("———————————")]
    [PropertyGridOrder(8)]
    [Browsable(true)]
    [Category("Descriptors")]
    [ReadOnly(true)]
    public string EmptyRowAfter_PropagationModelProperties { get { return string.Empty; } }



    [Description("Propagation Matrix Filter")]
    [DisplayName("Propagation Matrix Filter")]
    [PropertyGridOrder(9)]
    [Browsable(true)]
    [NotifyParentProperty(true)]
    [Category("Descriptors")]
    public IPropagationFilter PropagationFilter
    {
      get { return m_PropagationFilter; }
      set { m_PropagationFilter = value; }
    }

    [DisplayName("———————————")]
    [PropertyGridOrder(10)]
    [Browsable(true)]
    [Category("Descriptors")]
    [ReadOnly(true)]
    public string EmptyRowAfter_PropagationFilter { get { return string.Empty; } }



    [Description("FS Color Table")]
    [DisplayName("FS Color Table")]
    [PropertyGridOrder(11)]
    [NotifyParentProperty(true)]    
    [Browsable(true)]
    [UIEditor("LibControls.Editors.ColorTableEditor")]
    [Category("Descriptors")]
    [Editor(typeof(LibControls.UIModalEditor), typeof(UITypeEditor))] 
    public ColorTable FSColorTable
    {
      // With no table set, a White-to-radio-colour table over -255..255 is built on each read and
      // not stored.
      get 
      {
        if (m_FSColorTable != null)
          return m_FSColorTable;

        if (m_Radio != null)
          return ColorTable.CreateColorTable(-255.0f, Color.White, 255.0f, m_Radio.Color);

        return null; 
      }
      set 
      { m_FSColorTable = value; }
    }

    #endregion Descriptors

    #endregion // Properties

    #region Methods

    /// <summary>
    /// Only the name changes; m_PropagationDescriptorType is left as it was, so callers that want
    /// both must set the type too, as SetupDefaults does. Only FS, FS_IxReceived and FS_IxCaused
    /// have names.
    /// </summary>
    public void SetNameBasedOnPropagationDescriptorType(PropagationDescriptorTypeEnum a_PropagationDescriptorType)
    {
      // Unknown types give an empty name.
      switch (a_PropagationDescriptorType)
      {
        case PropagationDescriptorTypeEnum.FS: 
          m_Name = PropagationMatrixDescriptor.c_FieldStrength;
          break;

        case PropagationDescriptorTypeEnum.FS_IxReceived: 
          m_Name = PropagationMatrixDescriptor.c_FieldStrength_ReceivingIx;
          break;

        case PropagationDescriptorTypeEnum.FS_IxCaused: 
          m_Name = PropagationMatrixDescriptor.c_FieldStrength_CausingIx; 
          break;

        default: 
          m_Name = string.Empty;
          break;
      }
    }

    /// <summary>
    /// Band, country and type are stored before the area extent defaults, because the contour
    /// lookup reads m_Country and m_Band.
    /// </summary>
    public void SetupDefaults(PropagationDescriptorTypeEnum a_PropagationDescriptorType, string a_Country, Band a_Band)
    {
      m_Band = a_Band;
      m_Country = a_Country;
      m_PropagationDescriptorType = a_PropagationDescriptorType;
      SetNameBasedOnPropagationDescriptorType(a_PropagationDescriptorType);
      // Every call replaces the current extent, terrain, settings, model properties and colour
      // table with fresh defaults, so earlier edits to them are discarded.
      m_AreaExtent = DefaultPropagationObjectsManager.Instance.GetDefaultAreaExtent(true);
      try
      {
        // For a contour extent, the level and chart group come from the country/band translation
        // when one exists. Lookup failures keep the extent defaults.
        if (m_AreaExtent is ContourAreaExtent)
        {
          // A null band throws here and is caught, but SetChartBandDefaults below is still called
          // with it.
          ContourTranslation cont = ContourTranslationTable.GetContourTranslation(m_Country, m_Band.BandIndex);
          // When the country and band have no translation, the extent keeps the level and chart
          // group it was created with.
          if (cont !=null)
          {          
            ((ContourAreaExtent)m_AreaExtent).ContourLevel = (LibCore.Units.dBµ)(double)cont.LevelDbu;
            ((ContourAreaExtent)m_AreaExtent).PropagationChartsGroup = cont.ContourChartsGroup;  
          }
        }
      }
      catch { }

      m_PropagationTerrainDescriptor = DefaultPropagationObjectsManager.Instance.GetDefaultPropagationTerrainDescriptor(true);
      m_PropagationMatrixSettings = DefaultPropagationObjectsManager.Instance.GetDefaultPropagationMatrixSettings(true);  
      // The model properties returned here must be non-null, because their Name is read straight
      // away outside the try block.
      m_PropagationModelProperties = DefaultPropagationObjectsManager.Instance.GetDefaultPropagationModelProperties(true);

      // The model is matched by its Name string. The cast yields null if the name matches but the
      // type does not.
      if (m_PropagationModelProperties.Name == "ChartBasedPropagationProperties")
      {
        ChartBasedPropagationProperties cbProps = m_PropagationModelProperties as ChartBasedPropagationProperties;
        // Sets the chart-based model's band defaults from the same band used for the contour
        // lookup, so the contour and the charts match.
        cbProps.SetChartBandDefaults(a_Band);
      }

      // The table is stored in m_FSColorTable, so from now on FSColorTable returns it instead of
      // building a White-to-radio-colour table.
      m_FSColorTable = DefaultPropagationColorTables.GetColorTable("ColorTablesCategory_FS",
                                              "TempCompositeMatrixColorTable_FS", true);
    }


    /// <summary>
    /// Always returns an empty string whatever Name holds, unlike ContourAreaExtent.ToString, which
    /// includes its contour level.
    /// </summary>
    public override string ToString()
    {
      return string.Empty;
    }


    #endregion // Methods
  }
}
