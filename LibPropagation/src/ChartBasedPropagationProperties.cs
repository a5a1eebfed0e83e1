/*
 * Holds the user-editable settings of a chart-based propagation model, shown in a property grid:
 * location and time variability percentages, a chart group name, an interpolation choice and a
 * display name. A constructor that takes a Band seeds the time variability from that band's
 * default. Copying and cloning go through ObjectHelper's deep-copy routines instead of
 * member-by-member code. The terrain profile type is fixed, and the chart lookup returns no chart.
 */
using System;
using System.ComponentModel;

using LibCore;
using LibCore.Data;
using LibCore.Helpers;
using LibCore.Interfaces;
using LibCore.Units;

namespace LibPropagation
{
    /// <summary>
    /// The PropagationModel attribute carries a key, a display name, a version string, a type name
    /// and a number for this model, and PropertyGridSorter orders the grid rows by the
    /// PropertyGridOrder values below.
    /// </summary>
    [Serializable]
    [PropagationModel("ChartBasedPropagation",
        "Chart Based", "1.0",
        "LibPropagation.ChartBasedPropagation", 1)]
    [TypeConverter(typeof(LibCore.PropertyGridSorter))]

    public class ChartBasedPropagationProperties : IPropagationModelProperties, ICopy, ICloneable
    {
        #region Enums

        public enum PropChartInterpolationTypeEnum { None, Linear, FCC, Akima84 }

        #endregion

        #region Fields

        /// <summary>
        /// Shared by all instances and bumped by the Band and parameterless constructors, so
        /// starting at -1 makes the first such instance bring it to 0; the copy constructor leaves
        /// it as is.
        /// </summary>
        [NonSerialized]
        private static int c_InstanceCounter = -1;

        private string m_Name = "FCC Loc|Time";

        /// <summary>
        /// Both percentages start at 50; the Band constructor then replaces the time value with the
        /// band default.
        /// </summary>
        private double m_LocationVariabilityPercent = 50.0;
        private double m_TimeVariabilityPercent = 50.0;

        private string m_PropagationChartsGroup = "FCC";

        /// <summary>
        /// Starts as Linear; it is copied along with the other fields by the deep-copy helpers.
        /// </summary>
        private PropChartInterpolationTypeEnum m_PropChartInterpolationTypeEnum = PropChartInterpolationTypeEnum.Linear;

        #endregion

        #region Construction

        /// <summary>
        /// Band defaults are applied before the instance is counted, so a failing band read leaves
        /// the counter unchanged.
        /// </summary>
        public ChartBasedPropagationProperties(Band a_Band)
        {
            SetChartBandDefaults(a_Band);
            c_InstanceCounter++;
        }

        public ChartBasedPropagationProperties()
        {
            c_InstanceCounter++;
        }

        /// <summary>
        /// DeepCopy takes the destination first and the source second, so this fills the new
        /// instance from rhs, just as CopyFrom does.
        /// </summary>
        public ChartBasedPropagationProperties(ChartBasedPropagationProperties rhs) // Copy Ctor
        {
            ObjectHelper.DeepCopy(this, rhs);
        }

        #endregion

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return ObjectHelper.DeepCopyClone(this);
        }

        public ChartBasedPropagationProperties Clone()
        {
            // The as-cast gives null instead of throwing if the deep copy returns an object of
            // another type.
            return ObjectHelper.DeepCopyClone(this) as ChartBasedPropagationProperties;
        }

        #endregion

        #region Properties

        [DisplayName("Location Variability %")]
        [Description("Location variability of the signal")]
        [Category("Variability Percent")]
        [DefaultValue(50)]
        [Browsable(true)]
        [PropertyGridOrder(0)]
        public double LocationVariability
        {
            get { return m_LocationVariabilityPercent; }
            set { m_LocationVariabilityPercent = value; }
        }

        /// <summary>
        /// The value is picked through the TimeVariabilityPullDownList converter, but the setter
        /// stores any double with no range check.
        /// </summary>
        [DisplayName("Time Variability %")]
        [Description("Time variability of the signal")]
        [Category("Variability Percent")]
        [DefaultValue(50)]
        [Browsable(true)]
        [TypeConverter(typeof(TimeVariabilityPullDownList))]
        [PropertyGridOrder(1)]
        public double TimeVariability
        {
            get { return m_TimeVariabilityPercent; }
            set { m_TimeVariabilityPercent = value; }
        }

        [DisplayName("Propagation Chart Group")]
        [Description("Group of propagation Charts used to calculate the Field strength of a Radio at given points of space")]
        [Category("Propagation")]
        [Browsable(true)]
        [TypeConverter(typeof(PropagationChartGroupsUIList))]
        [PropertyGridOrder(2)]
        public string PropagationChartsGroup
        {
            get { return m_PropagationChartsGroup; }
            set { m_PropagationChartsGroup = value; }
        }

        // >>>>>>> [BEGIN] IPropagationModel Implementation

        // Name
        [Browsable(false)]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        // TerrainProfileType
        [Browsable(false)]
        public TerrainProfileTypeEnum TerrainProfileType
        {
            // Read-only and always HAAT, whatever the other settings hold.
            get { return TerrainProfileTypeEnum.HAAT; }
        }

        // >>>>>>> [END] IPropagationModel Implementation

        #endregion

        #region Methods

        #region IPropagationModelProperties Methods

        public void Initialize(object a_Parameter)
        {
            // NOT USED
        }

        /// <summary>
        /// Returns null for every frequency, so a caller gets no chart object from this class.
        /// </summary>
        public PropagationChart GetPropagationChart(Megahertz a_Frequency)
        {
            return null;
        }

        #endregion IPropagationModelProperties Methods

        #region Copy Interface Methods

        public void CopyFrom(Object a_ExternalObject)
        {
            ObjectHelper.DeepCopy(this, a_ExternalObject);
        }

        public void CopyTo(Object a_ExternalObject)
        {
            // The arguments are reversed relative to CopyFrom: the external object is the
            // destination and this instance is the source.
            ObjectHelper.DeepCopy(a_ExternalObject, this);
        }

        #endregion Copy Interface Methods

        public void SetChartBandDefaults(Band a_Band)
        {
            // Only the time variability comes from the band; location variability keeps its
            // current value.
            m_TimeVariabilityPercent = a_Band.DefTV;
        }

        #endregion 

        #region ObjectEvents

        public override string ToString()
        {
            // A group of "FCC" displays as "FCC Charts".
            return PropagationChartsGroup + " Charts";
        }

        #endregion ObjectEvents
    }
}
