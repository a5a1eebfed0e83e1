/*
 * Holds the general settings that propagation tools show in a property grid: terrain data source,
 * matrix resolution, whether to compute talk-out and talk-back matrices, and the contour level.
 * The attributes set each property's category, order, converter or editor. Resolution and contour
 * level each pair a hidden typed property with a browsable string property that converts to and
 * from the same stored value. Every constructor loads the default field strength color table.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing.Design;

using LibCore;
using LibCore.Data;
using LibCore.Helpers;
using LibCore.Units;


using LibControls;

namespace LibPropagation.Settings {
    /// <summary>
    /// This class encapsulates COnfiguration Settings used by Propagation Tools
    /// </summary>
    [Serializable]
    [AdditionalClassInformation("Propagation General Settings", 0, true)]    
    [TypeConverter(typeof(PropertyGridSorter))]
    public class PropagationGeneralSettings : IPropagationGeneralSettings {

        #region PropertyGridProperties

        /// <summary>
        /// Hidden from the grid and not initialized, so it is null until assigned.
        /// </summary>
        string m_Name;
        [Browsable(false)]
        public string Name {
            get {
                return m_Name;
            }
            set {
                m_Name = value;
            }
        }

        [TypeConverter(typeof(TerrainDataSourcesPullDownList))]
        [Browsable(true)]
        [Category("Terrain Properties")]
        [DisplayName("Terrain Data Source")]
        [PropertyGridOrder(0)]
        [Description("Terrain Data Source")]
        public string TerrainDataSourceName {
            // A null or empty value is replaced by "3 sec" and stored on the first read, so the
            // getter never returns empty even though the setter stores whatever it is given.
            get {
                if(string.IsNullOrEmpty(m_TerrainDataSourceName))
                    m_TerrainDataSourceName = "3 sec";
                
                return m_TerrainDataSourceName;
            }
            set {
                m_TerrainDataSourceName = value;
            }
        }
        /// <summary>
        /// Matches the getter's fallback so a new instance starts at "3 sec".
        /// </summary>
        private string m_TerrainDataSourceName = "3 sec";

        /// <summary>
        /// Hidden from the grid. The browsable PropagationMatrixResolutionString below edits this
        /// same object through its ResolutionString.
        /// </summary>
        [Description("Matrix Resolution")]
        [PropertyGridOrder(1)]
        [UIEditor("LibRadioControls.ResolutionEditor", "Propagation Matrix Resolution Editor", true)]
        [Editor(typeof(UIModalEditor), typeof(UITypeEditor))]
        [Browsable(false)]
        [Category("Matrix Properties")]
        [DisplayName("Matrix Resolution")]
        public PropagationMatrixResolution PropagationMatrixResolution {
            get {
                return m_PropagationMatrixResolution;
            }
            // The string property dereferences this object without a null check, so it expects a
            // non-null value.
            set {
                m_PropagationMatrixResolution = value;
            }
        }
        /// <summary>
        /// Starts with a fresh default resolution object, so the string property can be used on a
        /// new instance.
        /// </summary>
        private PropagationMatrixResolution m_PropagationMatrixResolution = new PropagationMatrixResolution();

        [DisplayName("Matrix Resolution")]
        [TypeConverter(typeof(RasterResolutionsPullDownList))]
        [Browsable(true)]
        [Category("Matrix Properties")]
        [Description("Matrix Resolution")]
        [PropertyGridOrder(1)]
        public string PropagationMatrixResolutionString {
            get {
                return m_PropagationMatrixResolution.ResolutionString;
            }
            // Writes into the existing resolution object instead of replacing it; ResolutionString
            // does the parsing.
            set {
                m_PropagationMatrixResolution.ResolutionString = value;
            }
        }

        [DisplayName("Talk Out Matrix")]
        [Browsable(true)]
        [PropertyGridOrder(2)]
        [Description("Calculate Talk Out Matrix")]
        [Category("Matrix Properties")]
        public bool TalkOutMatrix {
            get {
                return m_TalkOutMatrix;
            }
            set {
                m_TalkOutMatrix = value;
            }
        }
        /// <summary>
        /// Talk-out defaults to on.
        /// </summary>
        private bool m_TalkOutMatrix = true;

        [Browsable(true)]
        [DisplayName("Talk Back Matrix")]
        [PropertyGridOrder(3)]
        [Description("Calculate Talk Back Matrix")]
        [Category("Matrix Properties")]
        public bool TalkBackMatrix {
            get {
                return m_TalkBackMatrix;
            }
            set {
                m_TalkBackMatrix = value;
            }
        }
        /// <summary>
        /// No initializer, so talk-back defaults to false.
        /// </summary>
        bool m_TalkBackMatrix;

        [Description("The propagation area is limited by the Field strength of the signal around the radio")]
        [DefaultValue(54)]
        [Browsable(false)]
        [Category("Contour Properties")]
        [DisplayName("Contour Level")]
        [PropertyGridOrder(3)]
        public dBµ ContourLevel {
            get {
                return m_ContourLevel;
            }
            set {
                m_ContourLevel = value;
            }
        }
        /// <summary>
        /// Starts at 31 dBµ.
        /// </summary>
        private dBµ m_ContourLevel = (dBµ)31.0;

        [DisplayName("Contour Level")]
        [DefaultValue(54)]
        [Description("The propagation area is limited by the Field strength of the signal around the radio")]
        [Category("Contour Properties")]
        [Browsable(true)]
        [PropertyGridOrder(3)]
        public string ContourLevelString {
            // The string is formatted by DefaultUnits.Convert. The setter parses back through
            // DefaultUnits.ConvertTodBu, so the stored field always stays in dBµ whatever unit the
            // text uses.
            get {
                return DefaultUnits.Convert(ContourLevel);
            }
            set {
                ContourLevel = (dBµ)DefaultUnits.ConvertTodBu(value);
            }
        }

        /// <summary>
        /// Field strength color table, filled in by every constructor through
        /// SetDefaultColorTables.
        /// </summary>
        private ColorTable m_FSColorTable;
        #endregion


        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public PropagationGeneralSettings() {
            SetDefaultColorTables();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PropagationGeneralSettings(
            MacroPropagationStudy a_MacroPropagationStudy
            ) {

            SetDefaultColorTables();
        }

        /// <summary>
        /// The default objects manager makes its copies for a band.
        /// </summary>
        public PropagationGeneralSettings(LibCore.Data.Band a_Band) : this() {
        }

        /// <summary>
        /// Takes the default table of the field strength category from
        /// DefaultPropagationColorTables.
        /// </summary>
        private void SetDefaultColorTables() {
            m_FSColorTable = LibPropagation.DefaultPropagationColorTables.GetDefaultColorTable("ColorTablesCategory_FS", true);
        }

        /// <summary>
        /// Replaces the table with the one held under "keyFieldStrength" by the shared
        /// ColorTablesManager, instead of the category default.
        /// </summary>
        private void GrabDefaultFSColorTable() {
            m_FSColorTable = LibCore.ColorTablesManager.Instance.GetColorTable("keyFieldStrength");
        }

        #endregion

        #region Object Overrides

        /// <summary>
        /// toString()
        /// </summary>
        /// <returns>"Propagation General Settings"</returns>
        public override string ToString() {
            // Returns a fixed label whatever Name holds.
            return "Propagation General Settings";
        }
        #endregion
    }
}
