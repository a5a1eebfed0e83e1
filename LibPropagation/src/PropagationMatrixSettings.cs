using System;
using System.Text;
using System.Runtime.Serialization;
using System.ComponentModel;

using System.Windows.Forms.Design;
using System.Drawing.Design;

using LibCore;
using LibControls;

namespace LibPropagation 
{
  /// <summary>
  /// List of all available options that are to be used in generating a Propagation Matrix Coverage
  /// </summary>
  [Serializable]
  [TypeConverter(typeof(PropertyGridSorter))]
  public class PropagationMatrixSettings : ICloneable, ISerializable
  {
    /// <summary>
    /// serialization of this class
    ///   1:    Version 2007.3.12 ... 2007.10.22  // 6 members
    ///   2:    Version 2007.10.22 (Rev 3226) and later // 7 members
    ///   3:    Version 2008.3.27 (Rev 3241) and later // 8 members
    /// </summary>
    public const int c_ClassVersion = 3;

    /// <summary>
    /// Null or empty means Name falls back to the generated ToString text.
    /// </summary>
    private string m_Name;
    /// <summary>
    /// Name
    /// </summary>
    [Browsable(false)]
    public string Name
    {
      get
      {
        if (!string.IsNullOrEmpty(m_Name))
          return m_Name;

        return ToString();
      }
      set
      {
        m_Name = value;
      }
    }

    PropagationMatrixResolution m_PropagationMatrixResolution = new PropagationMatrixResolution();
    [Editor(typeof(LibControls.UIModalEditor), typeof(UITypeEditor))]
    [DisplayName("Matrix Resolution")]
    [UIEditor("LibRadioControls.ResolutionEditor", "Propagation Matrix Resolution Editor", true)]
    [Description("Matrix Resolution")]
    [Category("Matrix Properties")]
    [PropertyGridOrder(0)]
    [Browsable(false)]
    public PropagationMatrixResolution PropagationMatrixResolution
    {
      get { return m_PropagationMatrixResolution; }
      set { m_PropagationMatrixResolution = value; }
    }

    [Browsable(true)]
    [DisplayName("Matrix Resolution")]
    [Description("Matrix Resolution")]
    [Category("Matrix Properties")]
    [TypeConverter(typeof(RasterResolutionsPullDownList))]
    [PropertyGridOrder(0)]
    public string PropagationMatrixResolutionString
    {
      get { return m_PropagationMatrixResolution.ResolutionString; }
      // Writes into this object's own resolution; copies made by the copy constructor hold their own.
      set { m_PropagationMatrixResolution.ResolutionString = value; }
    }

    MatrixScanMethodEnum m_MatrixScanMethodEnum = MatrixScanMethodEnum.EveryPoint;
    /// <summary>
    /// How the matrix should be scanned
    /// </summary>
    [DisplayName("Matrix Scan Method")]
    [Description("Matrix Scan Method")]
    [Category("Matrix Properties")]
    [Browsable(false)]
    [PropertyGridOrder(1)]
    public MatrixScanMethodEnum MatrixScanMethodEnum
    {
      get
      {
        return m_MatrixScanMethodEnum;
      }
      set
      {
        m_MatrixScanMethodEnum = value;
      }
    }

    bool m_QuickCalculationMode = false;
    /// <summary>
    /// Gets or sets the boolean value when Quick Calculation Mode is enabled.
    /// This feature was implemented for performance enhancement.  It cuts down the number of 
    /// lookups on terrain because it will calculate the HAAT using a quick lookup method.
    /// The HAAT may not be as acurate with this method as using the standard lookup method.
    /// </summary>
    [DisplayName("Quick Calculation Mode")]
    [Description("Quick Calculation Mode")]
    [Category("Matrix Properties")]
    [Browsable(false)]
    [PropertyGridOrder(2)]
    public bool QuickCalculationMode
    {
      get
      {
        return m_QuickCalculationMode;
      }
      set
      {
        m_QuickCalculationMode = value;
      }
    }

    [DisplayName("Min FS Threshold")]
    [Description("Min FS Threshold")]
    [Category("Matrix Properties")]
    [Browsable(true)]
    [PropertyGridOrder(3)]
    public float MinFSThreshold
    {
      get { return m_MinFSThreshold; }
      set { m_MinFSThreshold = value; }
    }

    float m_MinFSThreshold;

    [DisplayName("Landuse Attenuation")]
    [Description("Landuse Attenuation")]
    [Category("Matrix Properties")]
    [Browsable(true)]
    [PropertyGridOrder(4)]
    public bool LanduseAttenuation
    {
      get { return m_LanduseAttenuation; }
      set { m_LanduseAttenuation = value; }
    }

    bool m_LanduseAttenuation = false;

    /// <summary>
    /// Gets or sets the boolean value when Talk Out Matrix Enabled is enabled.  
    /// </summary>
    [DisplayName("Talk Out Matrix")]
    [Description("Calculate Talk Out Matrix")]
    [Category("Matrix Properties")]
    [Browsable(true)]
    [PropertyGridOrder(5)]
    public bool TalkOutMatrix
    {
      get
      {
        return m_TalkOutMatrix;
      }
      set
      {
        m_TalkOutMatrix = value;
      }
    }
    bool m_TalkOutMatrix = true;

    [DisplayName("Talk Back Matrix")]
    [Description("Calculate Talk Back Matrix")]
    [Category("Matrix Properties")]
    [Browsable(true)]
    [PropertyGridOrder(6)]
    public bool TalkBackMatrix
    {
      get
      {
        return m_TalkBackMatrix;
      }
      set
      {
        m_TalkBackMatrix = value;
      }
    }
    bool m_TalkBackMatrix;

    #region "Conctructors"
    /// <summary>
    /// Default Constructor
    /// </summary>
    public PropagationMatrixSettings()
    {

    }

    /// <summary>
    /// Copy Constructor
    /// </summary>
    /// <param name="rhs"></param>
    public PropagationMatrixSettings(PropagationMatrixSettings rhs)
    {
      m_Name = rhs.m_Name;
      // The clone gets its own resolution object, so editing one does not change the other.
      m_PropagationMatrixResolution = rhs.m_PropagationMatrixResolution == null ? null : new PropagationMatrixResolution(rhs.m_PropagationMatrixResolution);
      m_MatrixScanMethodEnum = rhs.m_MatrixScanMethodEnum;
      m_QuickCalculationMode = rhs.m_QuickCalculationMode;
      m_MinFSThreshold = rhs.m_MinFSThreshold;
      m_LanduseAttenuation = rhs.m_LanduseAttenuation;
      m_TalkOutMatrix = rhs.m_TalkOutMatrix;
      m_TalkBackMatrix = rhs.m_TalkBackMatrix;
    }

    /// <summary>
    /// Used to create a Duplicate of this object.
    /// </summary>
    /// <returns></returns>
    public object Clone()
    {
      return new PropagationMatrixSettings(this);
    }
    #endregion

    #region "Serialization"
    /// <summary>
    /// Constructor used to deserialize the class.
    /// This constructor is requeried because we are are implementing the ISerialize interface.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public PropagationMatrixSettings(SerializationInfo info, StreamingContext context)
    {
      // Version 1 streams lack m_LanduseAttenuation and version 1 and 2 streams lack the Talk
      // flags. Those fields keep their initial values: false for both, except m_TalkOutMatrix
      // which stays true.
      int l_ClassVersion = info.GetInt32("c_ClassVersion");
      m_Name = info.GetString("m_Name");
      m_PropagationMatrixResolution = info.GetValue("m_PropagationMatrixResolution", 
        typeof(PropagationMatrixResolution)) as PropagationMatrixResolution;
      m_MatrixScanMethodEnum = (MatrixScanMethodEnum)info.GetValue("m_MatrixScanMethodEnum", 
        typeof(MatrixScanMethodEnum));
      m_QuickCalculationMode = info.GetBoolean("m_QuickCalculationMode");
      m_MinFSThreshold = info.GetSingle("m_MinFSThreshold");
      
      if (l_ClassVersion > 1)
        m_LanduseAttenuation = info.GetBoolean("m_LanduseAttenuation");

      if (l_ClassVersion > 2)
      {
        m_TalkOutMatrix = info.GetBoolean("m_TalkOutMatrix");
        m_TalkBackMatrix = info.GetBoolean("m_TalkBackMatrix");
      }
    }

    /// <summary>
    /// This method only used by the deserialization runtime implicitly to serialize this class.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // Keys must match the deserialization constructor. A new field needs c_ClassVersion raised
      // and a version check there so older streams still load.
      info.AddValue("c_ClassVersion", c_ClassVersion);
      info.AddValue("m_Name", m_Name);
      info.AddValue("m_PropagationMatrixResolution", m_PropagationMatrixResolution);
      info.AddValue("m_MatrixScanMethodEnum", m_MatrixScanMethodEnum);
      info.AddValue("m_QuickCalculationMode", m_QuickCalculationMode);
      info.AddValue("m_MinFSThreshold", m_MinFSThreshold);
      info.AddValue("m_LanduseAttenuation", m_LanduseAttenuation);
      info.AddValue("m_TalkOutMatrix", m_TalkOutMatrix);
      info.AddValue("m_TalkBackMatrix", m_TalkBackMatrix);
    }
    #endregion

    #region "ToString"
    /// <summary>
    /// ToString
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      // ToString backs Name, so ToString must not read Name or the two recurse forever.
      if (!string.IsNullOrEmpty(m_Name))
        return m_Name;

      StringBuilder l_SB = new StringBuilder();
      l_SB.Append("Res=");
      l_SB.Append(m_PropagationMatrixResolution.ResolutionString);
      l_SB.Append(",");
      l_SB.Append(m_MatrixScanMethodEnum.ToString());

      // Example: "Res=<resolution>,EveryPoint,QM". It dereferences the resolution, so a null
      // resolution throws here.
      if (this.m_QuickCalculationMode)
        l_SB.Append(",QM");

      return l_SB.ToString();
    }
    #endregion
  }
}
