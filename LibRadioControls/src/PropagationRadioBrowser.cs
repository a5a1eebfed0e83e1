/*
 * Adapts a tree-list radio browser to propagation studies by adding fixed numeric and location
 * columns for each radio, supplying each radio row's values in that same column order, and drawing
 * a selected propagation matrix on the 2D map. The constructor runs the designer setup and then
 * builds the columns. When the tree is filled, the menu bar is shown only if the study holds
 * entries. When a matrix is chosen in the tree, its field-strength color table goes to the map's
 * "Matrix Layer" along with the matrix, and the map may be recentered on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using LibCore;
using LibMapPoint;
using LibRadioEngineering;
using LibPropagation;
using LibPluginInterfaces.Layer;


namespace LibRadioControls
{
    public class PropagationRadioBrowser : TreeViewRadioBrowser
    {
        //==========================================================
        private LibPropagation.MacroPropagationStudy m_MacroPropagationStudy = null;
        /// <summary>
        /// Plain holder for a macro study reference. Nothing in this class reads it, so setting it
        /// changes neither the tree nor the map.
        /// </summary>
        public LibPropagation.MacroPropagationStudy MacroPropagationStudy
        {
            get { return m_MacroPropagationStudy; }
            set { m_MacroPropagationStudy = value; }
        }

        /// <summary>
        /// Designer container that Dispose releases. InitializeComponent creates it, so it is
        /// non-null once construction has finished.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        //==========================================================
        public PropagationRadioBrowser()
        {
            // Designer setup runs before the columns are added to the inherited tree list.
            InitializeComponent();
            InitializeColumns();
        }

        //==========================================================
        public void InitializeColumns()
        {
            //..................................
            MenuBarVisibility = true;

            //..................................
            DevExpress.XtraTreeList.Columns.TreeListColumn FreqColumn = m_TreeList.Columns.Add();
            // The eight columns added here take visible indices 1 to 8, in the same order as the
            // values that follow the check flag in GetTreeNodeColumnData. If a column is added or
            // moved, that array must change to match.
            FreqColumn.Caption = "Frequency";
            FreqColumn.FieldName = "Frequency";
            FreqColumn.Name = "m_Frequency";
            FreqColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            // The custom format shows up to four decimals and drops trailing zeros, so 98.1 is
            // shown as "98.1".
            FreqColumn.Format.FormatString = "#.####";
            FreqColumn.OptionsColumn.AllowEdit = false;
            FreqColumn.OptionsColumn.AllowMove = false;
            FreqColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            FreqColumn.OptionsColumn.AllowSize = true;
            FreqColumn.OptionsColumn.ReadOnly = true;
            FreqColumn.OptionsColumn.ShowInCustomizationForm = false;
            // Frequency, ERP and Class are pinned to the left edge, so they stay in view while the
            // unpinned columns scroll sideways.
            FreqColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            FreqColumn.VisibleIndex = 1;
            FreqColumn.Width = 64;

            DevExpress.XtraTreeList.Columns.TreeListColumn ERPColumn = m_TreeList.Columns.Add();
            ERPColumn.Caption = "ERP";
            ERPColumn.FieldName = "ERP";
            ERPColumn.Name = "m_ERP";
            ERPColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            ERPColumn.Format.FormatString = "#.##";
            ERPColumn.OptionsColumn.AllowEdit = false;
            ERPColumn.OptionsColumn.AllowMove = false;
            ERPColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            ERPColumn.OptionsColumn.AllowSize = true;
            ERPColumn.OptionsColumn.ReadOnly = true;
            ERPColumn.OptionsColumn.ShowInCustomizationForm = false;
            ERPColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            ERPColumn.VisibleIndex = 2;
            ERPColumn.Width = 38;

            DevExpress.XtraTreeList.Columns.TreeListColumn AntennaDATypeColumn = m_TreeList.Columns.Add();
            AntennaDATypeColumn.Caption = "Class";
            // The "Class" column is filled from the radio's StationClassCode. The field name is a
            // column key, not the name of the radio's property.
            AntennaDATypeColumn.FieldName = "Class";
            AntennaDATypeColumn.Name = "m_Class";
            AntennaDATypeColumn.OptionsColumn.AllowEdit = false;
            AntennaDATypeColumn.OptionsColumn.AllowMove = false;
            AntennaDATypeColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            AntennaDATypeColumn.OptionsColumn.AllowSize = true;
            AntennaDATypeColumn.OptionsColumn.ReadOnly = true;
            AntennaDATypeColumn.OptionsColumn.ShowInCustomizationForm = false;
            AntennaDATypeColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            AntennaDATypeColumn.VisibleIndex = 3;
            AntennaDATypeColumn.Width = 38;

            DevExpress.XtraTreeList.Columns.TreeListColumn AntennaHeightColumn = m_TreeList.Columns.Add();
            AntennaHeightColumn.Caption = "AGL";
            AntennaHeightColumn.FieldName = "AntennaHeightAGL";
            AntennaHeightColumn.Name = "m_AntennaHeight";
            AntennaHeightColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            AntennaHeightColumn.Format.FormatString = "#.##";
            AntennaHeightColumn.OptionsColumn.AllowEdit = false;
            AntennaHeightColumn.OptionsColumn.AllowMove = false;
            AntennaHeightColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            AntennaHeightColumn.OptionsColumn.AllowSize = true;
            AntennaHeightColumn.OptionsColumn.ReadOnly = true;
            AntennaHeightColumn.OptionsColumn.ShowInCustomizationForm = false;
            AntennaHeightColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.None;
            AntennaHeightColumn.VisibleIndex = 4;
            AntennaHeightColumn.Width = 38;

            DevExpress.XtraTreeList.Columns.TreeListColumn StateColumn = m_TreeList.Columns.Add();
            StateColumn.Caption = "State";
            StateColumn.FieldName = "State";
            StateColumn.Name = "m_State";
            StateColumn.OptionsColumn.AllowEdit = false;
            StateColumn.OptionsColumn.AllowMove = false;
            StateColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            StateColumn.OptionsColumn.AllowSize = true;
            StateColumn.OptionsColumn.ReadOnly = true;
            StateColumn.OptionsColumn.ShowInCustomizationForm = false;
            StateColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.None;
            StateColumn.VisibleIndex = 5;
            StateColumn.Width = 40;

            DevExpress.XtraTreeList.Columns.TreeListColumn CityColumn = m_TreeList.Columns.Add();
            CityColumn.Caption = "City";
            CityColumn.FieldName = "City";
            CityColumn.Name = "m_City";
            CityColumn.OptionsColumn.AllowEdit = false;
            CityColumn.OptionsColumn.AllowMove = false;
            CityColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            CityColumn.OptionsColumn.AllowSize = true;
            CityColumn.OptionsColumn.ReadOnly = true;
            CityColumn.OptionsColumn.ShowInCustomizationForm = false;
            CityColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.None;
            CityColumn.VisibleIndex = 6;
            CityColumn.Width = 72;

            DevExpress.XtraTreeList.Columns.TreeListColumn LatColumn = m_TreeList.Columns.Add();
            LatColumn.Caption = "Lat";
            LatColumn.FieldName = "Latitude";
            LatColumn.Name = "m_Lat";
            LatColumn.OptionsColumn.AllowEdit = false;
            LatColumn.OptionsColumn.AllowMove = false;
            LatColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            LatColumn.OptionsColumn.AllowSize = true;
            LatColumn.OptionsColumn.ReadOnly = true;
            LatColumn.OptionsColumn.ShowInCustomizationForm = false;
            LatColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.None;
            LatColumn.VisibleIndex = 7;
            LatColumn.Width = 72;

            DevExpress.XtraTreeList.Columns.TreeListColumn LonColumn = m_TreeList.Columns.Add();
            LonColumn.Caption = "Lon";
            LonColumn.FieldName = "Longitude";
            LonColumn.Name = "m_Lon";
            LonColumn.OptionsColumn.AllowEdit = false;
            LonColumn.OptionsColumn.AllowMove = false;
            LonColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            LonColumn.OptionsColumn.AllowSize = true;
            LonColumn.OptionsColumn.ReadOnly = true;
            LonColumn.OptionsColumn.ShowInCustomizationForm = false;
            LonColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.None;
            LonColumn.VisibleIndex = 8;
            LonColumn.Width = 72;
        }

        //==========================================================
        protected override void PopulateTreeList()
        {
            base.PopulateTreeList();
            // Overrides the true set in InitializeColumns after every fill. A null study or an
            // empty one hides the menu bar, and a study with at least one entry shows it.
            MenuBarVisibility = ((m_PropagationStudy != null) && (m_PropagationStudy.Count > 0));
        }

        //===================================================
        protected override void OnActiveRadioSelected(SingleRadioPropagation a_AnalyzedSingleRadioPropagation)
        {
        }

        //===================================================
        public void DisplaySingleMatrix(LibPointCollections.Geo.GeoMatrixF a_Matrix, ColorTable a_ColorTable, bool a_SetMapCenter)
        {
            // The layer is looked up by name. If the map has no "Matrix Layer", the call does
            // nothing: no data is handed over and the map is not recentered.
            ILayerPlugin l_backgroundLayer = m_MapControl2D.MainLayer["Matrix Layer"];
            if (l_backgroundLayer != null)
            {
                Dictionary<String, Object> l_Data = new Dictionary<string, object>();
                // The layer receives its inputs as a keyed dictionary, and these two key strings
                // are what the layer looks for. A null matrix is still passed on, because only the
                // recentering below checks for null.
                l_Data.Add("DataSourceMatrix", a_Matrix);
                l_Data.Add("ColorTable", a_ColorTable);
                l_backgroundLayer.SetupLayerData(l_Data);
 
                // Recentering is skipped when the caller opts out or when there is no matrix to
                // take a center from.
                if (a_SetMapCenter && a_Matrix != null)
                {
                    // The map moves only when the matrix center falls outside the current visible
                    // extent. A matrix that is already on screen leaves the view where the user
                    // put it.
                    if (m_MapControl2D.CoordinateSystem.Extent.Contains((LibCore.Geo.LatLon)a_Matrix.CoordinateSystem.CenterLocation) == false)
                    {
                        m_MapControl2D.MapCenter = (LibCore.Geo.LatLon)a_Matrix.CoordinateSystem.CenterLocation;
                    }
                }
            }
        }

        //===================================================
        protected override void OnActiveMatrixSelected(PropagationMatrix a_PropagationMatrix)
        {
            // Selecting a node with no matrix leaves the layer unchanged, instead of passing null
            // on to DisplaySingleMatrix.
            if (a_PropagationMatrix == null) return;

            // Matrices shown from the tree always use the field-strength color table taken from
            // their own descriptor.
            ColorTable l_ColorTable = a_PropagationMatrix.PropagationMatrixDescriptor.FSColorTable;

            // Passes true, so choosing a matrix brings it into view when its center is off screen.
            DisplaySingleMatrix(a_PropagationMatrix.Matrix, l_ColorTable, true);
        }
        
        //===================================================
        protected override object[] GetTreeNodeColumnData(SingleRadioPropagation a_SingleRadioPropagation)
        {
            // A null entry has no radio to read, so the base class supplies that row's data.
            if (a_SingleRadioPropagation == null)
            {
                return base.GetTreeNodeColumnData(a_SingleRadioPropagation);
            }

            // The first value is the radio's check state in the study and comes before the eight
            // column values. This line reads m_PropagationStudy, so it needs a study to be set
            // before rows are built.
            bool l_RadIsChecked = m_PropagationStudy.GetCheckState(a_SingleRadioPropagation.Radio);
            // The order here matches the visible indices 1 to 8 set in InitializeColumns:
            // frequency, ERP, class code, height above ground, state, city, latitude, longitude.
            return new object[]
                {
                    l_RadIsChecked,
                    a_SingleRadioPropagation.Radio.Frequency,
                    a_SingleRadioPropagation.Radio.ERP,
                    a_SingleRadioPropagation.Radio.StationClassCode,
                    a_SingleRadioPropagation.Radio.AntennaHeightAGL,
                    a_SingleRadioPropagation.Radio.State,
                    a_SingleRadioPropagation.Radio.City,
                    a_SingleRadioPropagation.Radio.Latitude,
                    a_SingleRadioPropagation.Radio.Longitude
                };
        }

        //....................................................
        public void SetActiveRadio(SingleRadioPropagation a_SingleRadioPropagation)
        {
            // A null radio is ignored, so the current active selection stays in place.
            if (a_SingleRadioPropagation == null) return;
            SetActiveSingleRadioPropagation(a_SingleRadioPropagation);
        }

        //............................................
        public override void ClearAll()
        {
            // Defers entirely to the base class. This override adds no clearing of its own, such
            // as the matrix layer or the macro study reference.
            base.ClearAll();
        }

        //............................................
        protected override void Dispose(bool disposing)
        {
            // Standard dispose pattern: the designer container is released only on an explicit
            // Dispose, never from the finalizer path, and the base class is always called
            // afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //............................................
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
