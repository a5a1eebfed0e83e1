/*
 * Holds the user-editable settings for the Longley Rice 1.22 propagation model and shows them in a
 * property grid: each setting lives in a private field whose initializer gives its default. Grid
 * attributes set each property's display name, category, order and default. Power, gain and loss
 * values are stored as unit types (Watt, dB) but exposed as strings, formatted on read and parsed
 * on write. Cloning, the copy constructor and CopyFrom/CopyTo all hand the whole object to
 * ObjectHelper's deep-copy routines rather than copying fields one by one.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;

using LibCore;
using LibCore.Helpers;
using LibCore.Units;
using LibCore.Interfaces;

namespace LibPropagation
{
    [Serializable]
    [TypeConverter(typeof(PropertyGridSorter))]
    [PropagationModel("LongleyRice122", "Longley Rice", "1.22", "LibPropagation.LongleyRice122", 0)]
    public class LongleyRiceProperties : IPropagationModelProperties, ICopy, ICloneable
    {
        /// <summary>
        /// Reached only through Name, which is hidden from the grid; ToString does not use it.
        /// </summary>
        private string m_Name;
        /// <summary>
        /// The three percentages start at 50, matching their DefaultValue(50) attributes, so the
        /// grid shows untouched values as defaults.
        /// </summary>
        private double        m_TimeVariabilityPercent = 50;
        private double        m_LocationVariabilityPercent = 50;
        private double        m_ConfidencePercent = 50;
        /// <summary>
        /// Hidden from the grid, so only code changes it; it starts as point-to-point.
        /// </summary>
        private LongleyRice122.VariabilityModeEnum m_VariabilityMode = LongleyRice122.VariabilityModeEnum.PointToPoint;
        private double        m_Conductivity = 0.005;
        private double        m_DielectricConstant = 15;
        private double        m_Refractivity = 310;
        private LongleyRice122.PolarizationEnum m_Polarization = LongleyRice122.PolarizationEnum.Vertical;
        private LongleyRice122.ClimateTypeEnum m_ClimateType = LongleyRice122.ClimateTypeEnum.ContinentalTemperate;
        private bool m_UseErrorCode3 = false;
   
        /// <summary>
        /// Every loss starts at 0 dB and is exposed only as a hidden string property that parses
        /// back into dB.
        /// </summary>
        private dB m_FoliageLosses = 0;
        private dB m_BuildingLosses = 0;
        private dB m_AutoLosses = 0;
        private dB m_NoiseDegradationLosses = 0;
        private dB m_RuralUrbanNoiseLosses = 0;
        private dB m_SNRatioLosses = 0;
        private dB m_MultipleFadingLosses = 0;
        private dB m_MiscLosses = 0;

        /// <summary>
        /// Assigned from plain numeric literals, so Meter and Watt must convert implicitly from
        /// numbers; here 2 meters and 10 watts.
        /// </summary>
        private Meter m_ReceiverHeight = 2;
        private Watt m_MobileTXPower = 10;
        private dB m_MobileTXGain = 0;

        #region Public Properties - Variability Percent

        /// <summary>
        /// Only this percentage has a pull-down converter, so the grid offers a list here while the
        /// other two take free input; no setter clamps to 0–100.
        /// </summary>
        [DisplayName("Time Variability Percent")]
        [Description("Time variability of the signal")]
        [TypeConverter(typeof(TimeVariabilityPullDownList))]
        [Browsable(true)]
        [Category("Variability Percent")]
        [DefaultValue(50)]
        [PropertyGridOrderAttribute(0)]
        public double TimeVariability
        {
            get { return m_TimeVariabilityPercent; }
            set { m_TimeVariabilityPercent = value; }
        }

        [DisplayName("Location Variability Percent")]
        [Description("Location variability of the signal")]
        [Browsable(true)]
        [Category("Variability Percent")]
        [DefaultValue(50)]
        [PropertyGridOrderAttribute(1)]
        public double LocationVariability
        {
            get { return m_LocationVariabilityPercent; }
            set { m_LocationVariabilityPercent = value ; }
        }

        [DisplayName("Confidence Percent")]
        [Description("Confidence")]
        [Browsable(true)]
        [Category("Variability Percent")]
        [DefaultValue(50)]
        [PropertyGridOrderAttribute(2)]
        public double  Confidence
        {
            get { return m_ConfidencePercent; }
            set { m_ConfidencePercent = value; }
        }

        
        /// <summary>
        /// Not browsable, so it is absent from the grid and carries no order or default attribute.
        /// </summary>
        [Browsable(false)]
        public LongleyRice122.VariabilityModeEnum VariabilityMode
        {
            get { return m_VariabilityMode; }
            set { m_VariabilityMode = value; }
        }

        #endregion

        #region Public Properties - Physic Proverties 

        /// <summary>
        /// DefaultValue matches the 0.005 field initializer. The property grid compares
        /// against the attribute to decide reset and bold display.
        /// </summary>
        [DisplayName("Conductivity")]
        [Browsable(true)]
        [Category("Physical properties")]
        [Description("Conductivity")]
        [DefaultValue(0.005)]
        [PropertyGridOrderAttribute(3)]
        public double Conductivity
        {
            get { return m_Conductivity; }
            set { m_Conductivity = value; }
        }

        /// <summary>
        /// The DefaultValue literals are written as doubles (15.0, 310.0) so the attribute compares
        /// equal to the double fields.
        /// </summary>
        [DisplayName("Dielectric Constant")]
        [Browsable(true)]
        [Category("Physical properties")]
        [Description("Dielectric Constant")]
        [DefaultValue(15.0)]
        [PropertyGridOrderAttribute(4)]
        public double DielectricConstant
        {
            get { return m_DielectricConstant; }
            set { m_DielectricConstant = value; }
        }

        [DisplayName("Refractivity")]
        [Browsable(true)]
        [Category("Physical properties")]
        [Description("Refractivity")]
        [DefaultValue(310.0)]
        [PropertyGridOrderAttribute(5)]
        public double Refractivity
        {
            get { return m_Refractivity; }
            set { m_Refractivity = value; }
        }

        #endregion

        #region Public Properties - Misc

        /// <summary>
        /// The DefaultValue here is the enum value matching the field initializer.
        /// </summary>
        [DisplayName("Polarization")]
        [Browsable(true)]
        [Category("Misc")]
        [DefaultValue(LongleyRice122.PolarizationEnum.Vertical)]
        [PropertyGridOrderAttribute(6)]
        [Description("Polarization")]
        public LongleyRice122.PolarizationEnum Polarization
        {
            get { return m_Polarization;  }
            set { m_Polarization = value; }
        }

        /// <summary>
        /// The enum DefaultValue must stay equal to the field initializer, or the grid will mark
        /// the starting value as changed.
        /// </summary>
        [DisplayName("Climate Type")]
        [Browsable(true)]
        [Category("Misc")]
        [DefaultValue(LongleyRice122.ClimateTypeEnum.ContinentalTemperate)]
        [PropertyGridOrderAttribute(7)]
        [Description("ClimateType")]
        public LongleyRice122.ClimateTypeEnum ClimateType
        {
            get { return m_ClimateType;  }
            set { m_ClimateType = value; }
        }

        [DisplayName("Use Error Code #3")]
        [Browsable(true)]
        [Category("Misc")]
        [DefaultValue(false)]
        [PropertyGridOrderAttribute(8)]
        [Description("Use Error Code #3")]
        public bool UseErrorCode3
        {
            get { return m_UseErrorCode3; }
            set { m_UseErrorCode3 = value; }
        }

        #endregion

        #region Public Properties - Receiver
        /// <summary>
        /// Unlike the power and gain below, the height is exposed as its unit type rather than as a
        /// string.
        /// </summary>
        [DisplayName("Receiver Height")]
        [Browsable(true)]
        [Category("Receiver")]
        [DefaultValue("2")]
        [PropertyGridOrderAttribute(9)]
        [Description("Receiver Height")]
        public Meter ReceiverHeight
        {
            get { return m_ReceiverHeight; }
            set { m_ReceiverHeight = value; }
        }

        [DisplayName("Mobile TX Power")]
        [Browsable(true)]
        [Category("Receiver")]
        [DefaultValue("10")]
        [PropertyGridOrderAttribute(10)]
        [Description("Mobile TX Power")]
        public String MobileTXPower
        {
            // Reads format the Watt value as text and writes parse text back, so a grid edit
            // round-trips through Watt.Parse; with the initial 10 W the grid shows whatever
            // Watt.ToString prints for it.
            get { return m_MobileTXPower.ToString(); }
            set { m_MobileTXPower = Watt.Parse(value); }
        }

        [DisplayName("Mobile TX Gain")]
        [Browsable(true)]
        [Category("Receiver")]
        [DefaultValue("0")]
        [PropertyGridOrderAttribute(11)]
        [Description("Mobile TX Gain")]
        public String MobileTXGain
        {
            // Same string round trip as the power, through dB.ToString and dB.Parse.
            get { return m_MobileTXGain.ToString(); }
            set { m_MobileTXGain = dB.Parse(value); }
        }

        #endregion

        #region Public Properties - Losses

        /// <summary>
        /// Each loss is hidden from the grid yet still public, so code can set it as text such as
        /// "3" and it is stored as 3 dB.
        /// </summary>
        [DisplayName("Foliage Losses")]
        [Browsable(false)]
        [Category("6. Losses")]
        [DefaultValue("0")]
        [Description("Foliage Losses")]
        public String FoliageLosses
        {
            get { return m_FoliageLosses.ToString(); }
            set { m_FoliageLosses = dB.Parse(value); }
        }

        [DisplayName("Building Losses")]
        [Browsable(false)]
        [Category("6. Losses")]
        [DefaultValue("0")]
        [Description("Building Losses")]
        public String BuildingLosses
        {
            get { return m_BuildingLosses.ToString(); }
            set { m_BuildingLosses = dB.Parse(value); }
        }

        [DisplayName("Auto Losses")]
        [Browsable(false)]
        [Category("6. Losses")]
        [DefaultValue("0")]
        [Description("Auto Losses")]
        public String AutoLosses
        {
            get { return m_AutoLosses.ToString(); }
            set { m_AutoLosses = dB.Parse(value); }
        }

        [DisplayName("Noise Degradation Losses")]
        [Browsable(false)]
        [Category("6. Losses")]
        [DefaultValue("0")]
        [Description("Noise Degradation Losses")]
        public String NoiseDegradationLosses
        {
            get { return m_NoiseDegradationLosses.ToString(); }
            set { m_NoiseDegradationLosses = dB.Parse(value); }
        }

        [DisplayName("Rural Urban Noise Losses")]
        [Browsable(false)]
        [Category("6. Losses")]
        [DefaultValue("0")]
        [Description("Rural/Urban Noise Losses")]
        public String RuralUrbanNoiseLosses
        {
            get { return m_RuralUrbanNoiseLosses.ToString(); }
            set { m_RuralUrbanNoiseLosses = dB.Parse(value); }
        }

        [DisplayName("Signal / Noise Ratio Losses")]
        [Browsable(false)]
        [Category("6. Losses")]
        [DefaultValue("0")]
        [Description("S/N Ratio Losses")]
        public String SNRatioLosses
        {
            get { return m_SNRatioLosses.ToString(); }
            set { m_SNRatioLosses = dB.Parse(value); }
        }

        [DisplayName("MultipleFadingLosses")]
        [Browsable(false)]
        [Category("6. Losses")]
        [DefaultValue("0")]
        [Description("MultipleFadingLosses")]
        public String MultipleFadingLosses
        {
            get { return m_MultipleFadingLosses.ToString(); }
            set { m_MultipleFadingLosses = dB.Parse(value); }
        }

        [DisplayName("Misceleneous Losses")]
        [Browsable(false)]
        [Category("6. Losses")]
        [DefaultValue("0")]
        [Description("Misceleneous Losses")]
        public String MiscLosses
        {
            get { return m_MiscLosses.ToString(); }
            set { m_MiscLosses = dB.Parse(value); }
        }

        #endregion




        /// <summary>
        /// Explicit implementation, so callers must cast to ICloneable; the result is an object
        /// built by ObjectHelper.DeepCopyClone from this instance.
        /// </summary>
        object ICloneable.Clone()
        {
            return ObjectHelper.DeepCopyClone(this);
        }

        /// <summary>
        /// Typed counterpart of the interface clone; the as-cast yields null if the copy is not a
        /// LongleyRiceProperties.
        /// </summary>
        private LongleyRiceProperties Clone()
        {
            return ObjectHelper.DeepCopyClone(this) as LongleyRiceProperties;
        }

        /// <summary>
        /// Leaves every field at its initializer, so a new instance equals the grid defaults.
        /// </summary>
        public LongleyRiceProperties()
        {
        }

        /// <summary>
        /// Field initializers run first, then DeepCopy overwrites them from rhs, using the same
        /// argument order as CopyFrom, with the receiving object first.
        /// </summary>
        public LongleyRiceProperties(LongleyRiceProperties rhs)
        {
            ObjectHelper.DeepCopy(this, rhs);
        }

        #region IPropagationModelProperties Members

        [Browsable(false)]
        public String Name
        {
            set { m_Name = value; }
            get { return m_Name; }
        }

        [Browsable(false)]
        public TerrainProfileTypeEnum TerrainProfileType
        {
            // Fixed answer with no setter: this model always asks for the full terrain profile.
            get { return TerrainProfileTypeEnum.Full; }
        }

        /// <summary>
        /// Intentionally empty; the parameter is ignored and no state changes.
        /// </summary>
        public void Initialize(Object a_Parameter)
        {

        }

        #endregion

        #region ICopy Members

        /// <summary>
        /// The receiver is the first argument, so values flow from the external object into this
        /// one.
        /// </summary>
        public void CopyFrom(object a_ExternalObject)
        {
            LibCore.Helpers.ObjectHelper.DeepCopy(this, a_ExternalObject);
        }

        /// <summary>
        /// Arguments are reversed relative to CopyFrom, so this object's values flow into the
        /// external one.
        /// </summary>
        public void CopyTo(object a_ExternalObject)
        {
            LibCore.Helpers.ObjectHelper.DeepCopy(a_ExternalObject, this);
        }

        #endregion

        /// <summary>
        /// Returns a fixed label regardless of Name or any setting, so every instance displays the
        /// same text.
        /// </summary>
        public override string ToString()
        {
            return "Longley Rice 1.22";
        }

    }
}
