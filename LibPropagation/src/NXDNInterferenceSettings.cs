/*
 * Holds the NXDN interference settings that are edited in a property grid. These are the
 * interference method, the target audio quality (DAQ), the field-strength thresholds and the
 * field-strength and interference color tables. Both constructors load the default color tables,
 * so a new instance never starts with null tables. The interference calculation itself is handed
 * to NXDNInterferenceCalculator, which receives this object along with the matrices.
 * IsNativeModulation decides whether a modulation name belongs to NXDN.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Units;
using LibControls;
using LibRadioDatabases;
using LibPointCollections.Geo;

namespace LibPropagation
{
    [Serializable]
    [TypeConverter(typeof(PropertyGridSorter))]
    [AdditionalClassInformationAttribute("NXDN Interference", 1, false)]
    public class NXDNInterferenceSettings : IInterferenceSettings
    {
        #region Fields

        /// <summary>
        /// Selects how interference between models is computed; a new instance starts with
        /// EquivalentInterference.
        /// </summary>
        public enum InterferenceMethodEnum
        {
            None = 0x0,
            EquivalentInterference = 0x1,
            MonteCarlo = 0x2,
        }

        /// <summary>
        /// Each member is a distinct bit value, with None as zero.
        /// </summary>
        public enum TargetReceiverTypeEnum
        {
            None = 0x0,
            AnalogNarrow = 0x1,
            AnalogWide = 0x2,
            NXDN = 0x4
        }

        private string m_Name;
        private string m_ModulationGroupName;

        /// <summary>
        /// Choose the method of calculating interference between models.
        /// </summary>
        private InterferenceMethodEnum m_InterferenceMethod = InterferenceMethodEnum.EquivalentInterference;

        /// <summary>
        /// Delivered Audio Quality (DAQ)
        /// 1    Unusable, speech present but unreadable.
        /// 2    Understandable with considerable effort.
        /// 3    Speech understandable with slight effort.
        /// 3.4  Speech understandable with minor moise.
        /// 4    Speech easily understood with occasional noise.
        /// 4.5  Speech easily understood with infrequent noise.
        /// 5    Speech easily understood.
        /// </summary>
        private double m_DAQ = 3.4;

        /// <summary>
        /// Starts off, and MinFSConsidered defaults to 20 dBµ.
        /// </summary>
        private bool m_UseMinFSConsideredAsFilter = false;
        /// <summary>
        /// Min. Field Strength Considered
        /// </summary>
        private dBµ m_MinFSConsidered = (dBµ)20.0;

        /// <summary>
        /// Service Field Strength Considered
        /// </summary>
        private dBµ m_ServiceFSConsidered = (dBµ)40.0;

        /// <summary>
        /// Filled by the constructors from the "ColorTablesCategory_FS" default category; the
        /// property grid can replace it through ColorTableEditor.
        /// </summary>
        private ColorTable m_FSColorTable;

        /// <summary>
        /// Filled from the "ColorTablesCategory_Ix" default category and exposed as IxColorTable.
        /// </summary>
        private ColorTable m_InterferenceColorTable;


        #endregion

        #region Constructor

        /// <summary>
        /// Goes through the same default color table setup as the parameterless constructor.
        /// </summary>
        public NXDNInterferenceSettings(Band a_Band)
        {
            SetDefaultColorTables();
        }

        public NXDNInterferenceSettings()
        {
            SetDefaultColorTables();
        }

        #endregion

        /// <summary>
        /// Loads both tables from DefaultPropagationColorTables by category name. Any table
        /// assigned earlier is replaced.
        /// </summary>
        private void SetDefaultColorTables()
        {
            m_FSColorTable = DefaultPropagationColorTables.GetDefaultColorTable("ColorTablesCategory_FS", true);
            m_InterferenceColorTable = DefaultPropagationColorTables.GetDefaultColorTable("ColorTablesCategory_Ix", true);

        }

        /// <summary>
        /// Takes the field-strength table registered under "keyFieldStrength" in the shared
        /// ColorTablesManager instance instead of the category default.
        /// </summary>
        private void GrabDefaultFSColorTable()
        {
            m_FSColorTable = ColorTablesManager.Instance.GetColorTable("keyFieldStrength");
        }
        /// <summary>
        /// Same as GrabDefaultFSColorTable, but for the interference table under "keyInterference".
        /// </summary>
        private void GrabDefaultInterferenceColorTable()
        {
            m_InterferenceColorTable = ColorTablesManager.Instance.GetColorTable("keyInterference");
        }

        /// <summary>
        /// Fixed text, so every instance shows the same label wherever the object is converted to a
        /// string.
        /// </summary>
        public override string ToString()
        {
            return "NXDN Settings";
        }

        #region Common Properties


        /// <summary>
        /// Hidden from the property grid, together with ModulationGroupName.
        /// </summary>
        [Browsable(false)]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        [Browsable(false)]
        public string ModulationGroupName
        {
            get { return m_ModulationGroupName; }
            set { m_ModulationGroupName = value; }
        }

        #endregion

        #region Interference Properties

        /// <summary>
        /// Hidden from the grid, so the method can only be changed from code.
        /// </summary>
        [DisplayName("1. Interference Method")]
        [Browsable(false)]
        [Category("1. Interference")]
        public InterferenceMethodEnum InterferenceMethod
        {
            get { return m_InterferenceMethod; }
            set { m_InterferenceMethod = value; }
        }

        /// <summary>
        /// Hidden from the grid; it defaults to 3.4 on the scale listed in the field's summary.
        /// </summary>
        [DisplayName("2. DAQ")]
        [Browsable(false)]
        [Category("1. Interference")]
        [Description("Delivered Audio Quality:\r\n1    Unusable, speech present but unreadable.\r2    Understandable with considerable effort.\r3    Speech understandable with slight effort.\r3.4 Speech understandable with minor moise.\r4    Speech easily understood with occasional noise.\r4.5 Speech easily understood with infrequent noise.\r5    Speech easily understood.")]
        public double DAQ
        {
            get { return m_DAQ; }
            set { m_DAQ = value; }
        }

        [DisplayName("1. Min FS Considered")]
        [Browsable(false)]
        [Category("1. Interference Filters")]
        [Description("Minimum Field Strength Considered")]
        public dBµ MinFSConsidered
        {
            get { return m_MinFSConsidered; }
            set { m_MinFSConsidered = value; }
        }

        /// <summary>
        /// Hidden from the grid, like MinFSConsidered, so this filter switch is set only from code.
        /// </summary>
        [DisplayName("2. Use Min. FS Considered Filter")]
        [Browsable(false)]
        [Category("1. Interference Filters")]
        [Description("Use 'Min. Field Strength Considered' to filter the points from the receiving FS matrix which will not participate in the intererence calculations because their FS is below the threshold specified.")]
        public bool UseMinFSConsideredAsFilter
        {
            get { return m_UseMinFSConsideredAsFilter; }
            set { m_UseMinFSConsideredAsFilter = value; }
        }

        /// <summary>
        /// The only threshold shown in the grid; it defaults to 40 dBµ.
        /// </summary>
        [DisplayName("3. Service FS Considered")]
        [Browsable(true)]
        [Category("1. Interference Filters")]
        [Description("Minimum Field Strength Considered")]
        public dBµ ServiceFSConsidered
        {
            get { return m_ServiceFSConsidered; }
            set { m_ServiceFSConsidered = value; }
        }
        #endregion

        #region Visualization
        /// <summary>
        /// Edited through the modal ColorTableEditor named in UIEditorAttribute.
        /// </summary>
        [DisplayName("1. FS Color Table")]
        [Editor(typeof(UIModalEditor), typeof(UITypeEditor))]
        [UIEditorAttribute("LibControls.Editors.ColorTableEditor")]
        [Browsable(true)]
        [Category("2. Visualization")]
        [Description("Field Strength Color Table")]
        public ColorTable FSColorTable
        {
            get { return m_FSColorTable; }
            set { m_FSColorTable = value; }
        }

        /// <summary>
        /// Shown as "Interference Color Table" but backed by m_InterferenceColorTable; it uses the
        /// same modal editor.
        /// </summary>
        [DisplayName("2. Interference Color Table")]
        [Editor(typeof(UIModalEditor), typeof(UITypeEditor))]
        [UIEditorAttribute("LibControls.Editors.ColorTableEditor")]
        [Browsable(true)]
        [Category("2. Visualization")]
        [Description("Interference Color Table")]
        public ColorTable IxColorTable
        {
            get { return m_InterferenceColorTable; }
            set { m_InterferenceColorTable = value; }
        }





        #endregion

        #region Interference Calculation

        /// <summary>
        /// Passes the receiving matrix, the list of interfering matrices and this settings object
        /// to NXDNInterferenceCalculator, and returns its matrix unchanged.
        /// </summary>
        public GeoMatrixF CalculateInterferenceMatrix(PropagationMatrix a_PropagationMatrixReceivingIx, List<PropagationMatrix> a_PropagationMatricesCausingIx)
        {
            GeoMatrixF l_NXDNIxMatrix = NXDNInterferenceCalculator.CalculateInterferenceMatrix(a_PropagationMatrixReceivingIx, a_PropagationMatricesCausingIx, this);

            return l_NXDNIxMatrix;
        }

        /// <summary>
        /// Null or empty input gives false. Otherwise the check is a case-insensitive prefix test,
        /// so "nxdn 6.25" matches and "P25" does not.
        /// </summary>
        public bool IsNativeModulation(string a_Modulation)
        {
            if (string.IsNullOrEmpty(a_Modulation))
                return false;

            return a_Modulation.StartsWith("NXDN", StringComparison.OrdinalIgnoreCase);
        }

        #endregion Interference Calculation


    }
}
