/*
 * Shows one tree-list row of interference figures for each radio propagation and forwards the
 * selected matrix and its color table to an InterferenceAnalyzerControl for display. Assigning
 * that control builds one of two eight-column layouts, chosen by whether its study is an 800
 * vacated spectrum study. GetTreeNodeColumnData then returns each row's values in the same order
 * as those columns, with a check state at position 0. Two clearance columns are added on demand
 * the first time a row carries a clearance distance. The selection overrides and ClearAll call the
 * analyzer control without a null check, so it must be assigned before any of them run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

using LibCore;
using LibCore.Units;
using LibPointCollections.Geo;
using LibPropagation;
using LibRadioEngineering.Interfaces;

namespace LibRadioControls
{
    public class InterferingRadioBrowser : TreeViewRadioBrowser
    {
        #region Members

        /// <summary>
        /// Each constant serves as caption, field name and column name of a clearance column, so
        /// the ColumnByName lookup in GetTreeNodeColumnData finds a column added by
        /// AddContourClearanceColumns.
        /// </summary>
        const string c_Clearance_Caused = "Clr Caused";
        const string c_Clearance_Received = "Clr Received";

        /// <summary>
        /// Null until assigned through the property. It supplies the study that picks the column
        /// layout and receives every matrix shown on selection.
        /// </summary>
        private InterferenceAnalyzerControl m_InterferenceAnalyzerControl = null;

        private System.ComponentModel.IContainer components;

        #endregion //Members

        #region Properties

        public InterferenceAnalyzerControl InterferenceAnalyzerControl
        {
            get { return m_InterferenceAnalyzerControl; }
            // Assigning a non-null control rebuilds all custom columns. Assigning null stores null
            // and leaves the columns as they are. In this class, this setter is the only caller of
            // InitializeColumns, so the layout reflects the study type at the moment of
            // assignment.
            set 
            {
                m_InterferenceAnalyzerControl = value;
                if (m_InterferenceAnalyzerControl != null)
                {
                    InitializeColumns();
                }
            }
        }

        public bool Is800VacatedSpectrumStudy
        {
            get
            {
                // The chain stops at the first null and yields false, so a browser with no control
                // or no study uses the standard row order in GetTreeNodeColumnData.
                return (m_InterferenceAnalyzerControl != null) &&
                        (m_InterferenceAnalyzerControl.MacroPropagationStudy != null) &&
                        (m_InterferenceAnalyzerControl.MacroPropagationStudy.Is800VacatedSpectrumStudy);
            }
        }

        #endregion //Properties

        #region Constructors

        public InterferingRadioBrowser()
        {
            InitializeComponent();
        }

        #endregion //Constructors

        #region Methods

        /// <summary>
        /// Both layouts add eight columns at visible indices 1 through 8 after the kept column 0.
        /// As a result, row arrays from GetTreeNodeColumnData hold nine values in either case.
        /// </summary>
        private void InitializeColumns()
        {
            if (Is800VacatedSpectrumStudy)
            {
                InitializeColumnsDHAAT();
                return;
            }
            InitializeColumnsStandard();
        }

        private void InitializeColumnsStandard()
        {
            // Hidden while the columns are rebuilt. PopulateTreeList shows it again once a
            // propagation study is present.
            MenuBarVisibility = false;

            // Removes the previous layout, including any clearance columns added earlier, but
            // keeps column 0, which receives the check state at position 0 of each row array.
            ClearCustomColumns();

            {
                // The first four custom columns use FixedStyle.Left, so they stay pinned at the
                // left while the remaining columns scroll horizontally.
                DevExpress.XtraTreeList.Columns.TreeListColumn column = m_TreeList.Columns.Add();
                column.Caption = "Callsign";
                column.FieldName = "Callsign";
                column.Name = "m_Callsign";
                column.OptionsColumn.AllowEdit = false;
                column.OptionsColumn.AllowMove = false;
                column.OptionsColumn.AllowMoveToCustomizationForm = false;
                column.OptionsColumn.AllowSize = true;
                column.OptionsColumn.ReadOnly = true;
                column.OptionsColumn.ShowInCustomizationForm = false;
                column.Fixed = FixedStyle.Left;
                column.VisibleIndex = 1;
                column.Width = 64;
            }

            {
                DevExpress.XtraTreeList.Columns.TreeListColumn column = m_TreeList.Columns.Add();
                column.Caption = "Frequency";
                column.FieldName = "Frequency";
                column.Name = "m_Frequency";
                // "0.####" shows at most four decimals and drops trailing zeros. For example,
                // 851.0125 shows as 851.0125 and 851.5 shows as 851.5.
                column.Format.FormatType = FormatType.Numeric;
                column.Format.FormatString = "0.####";
                column.OptionsColumn.AllowEdit = false;
                column.OptionsColumn.AllowMove = false;
                column.OptionsColumn.AllowMoveToCustomizationForm = false;
                column.OptionsColumn.AllowSize = true;
                column.OptionsColumn.ReadOnly = true;
                column.OptionsColumn.ShowInCustomizationForm = false;
                column.Fixed = FixedStyle.Left;
                column.VisibleIndex = 2;
                column.Width = 72;
            }

            {
                DevExpress.XtraTreeList.Columns.TreeListColumn column = m_TreeList.Columns.Add();
                column.Caption = "Class";
                column.FieldName = "Class";
                column.Name = "m_Class";
                column.OptionsColumn.AllowEdit = false;
                column.OptionsColumn.AllowMove = false;
                column.OptionsColumn.AllowMoveToCustomizationForm = false;
                column.OptionsColumn.AllowSize = true;
                column.OptionsColumn.ReadOnly = true;
                column.OptionsColumn.ShowInCustomizationForm = false;
                column.Fixed = FixedStyle.Left;
                column.VisibleIndex = 3;
                column.Width = 40;
            }

            {
                DevExpress.XtraTreeList.Columns.TreeListColumn column = m_TreeList.Columns.Add();
                column.Caption = "Ix Rank";
                column.FieldName = "IxRank";
                column.Name = "m_IxRank";
                column.Format.FormatType = FormatType.Numeric;
                // "0.#" rounds to one decimal, so 3.46 is shown as 3.5 and 4.0 as 4.
                column.Format.FormatString = "0.#";
            	column.OptionsColumn.AllowMove = false;
            	column.OptionsColumn.AllowMoveToCustomizationForm = false;
            	column.OptionsColumn.AllowSize = true;
                // With AllowSort false and SortOrder Descending, rows stay ordered by Ix Rank with
                // the highest first. Users cannot change the sort through this column.
                column.OptionsColumn.AllowSort = false;
            	column.OptionsColumn.ReadOnly = true;
                column.SortOrder = SortOrder.Descending;
            	column.OptionsColumn.ShowInCustomizationForm = false;
                column.Fixed = FixedStyle.Left;
                column.VisibleIndex = 4;
                column.Width = 64;
            }

            {
                DevExpress.XtraTreeList.Columns.TreeListColumn column = m_TreeList.Columns.Add();
                // The values come unconverted from GetHeteroData with the "DeltaFrequency" key.
                // The format applies only if that object is numeric.
                column.Caption = "δF [kHz]";
                column.FieldName = "DeltaFrequency";
                column.Name = "m_DeltaFrequency";
                column.Format.FormatType = FormatType.Numeric;
                column.Format.FormatString = "0.###";
            	column.OptionsColumn.AllowEdit = false;
            	column.OptionsColumn.AllowMove = false;
            	column.OptionsColumn.AllowMoveToCustomizationForm = false;
            	column.OptionsColumn.AllowSize = true;
            	column.OptionsColumn.ReadOnly = true;
            	column.OptionsColumn.ShowInCustomizationForm = false;
                column.VisibleIndex = 5;
                column.Width = 58;
            }

            {
                DevExpress.XtraTreeList.Columns.TreeListColumn column = m_TreeList.Columns.Add();
                column.Caption = "Dist. [km]";
                column.FieldName = "Distance";
                column.Name = "m_Distance";
                column.Format.FormatType = FormatType.Numeric;
                column.Format.FormatString = "0.##";
            	column.OptionsColumn.AllowEdit = false;
            	column.OptionsColumn.AllowMove = false;
            	column.OptionsColumn.AllowMoveToCustomizationForm = false;
            	column.OptionsColumn.AllowSize = true;
            	column.OptionsColumn.ReadOnly = true;
            	column.OptionsColumn.ShowInCustomizationForm = false;
                column.VisibleIndex = 6;
                column.Width = 60;
            }

            {
                DevExpress.XtraTreeList.Columns.TreeListColumn column = m_TreeList.Columns.Add();
                // Row values reach columns by their position in the array from
                // GetTreeNodeColumnData. Position 7 holds the percentage from
                // GetInterferenceMatrix_ToOne, and position 8, under Ix Received, holds the one
                // from GetInterferenceMatrix_FromOne.
                column.Caption = "Ix Caused";
                column.FieldName = "Caused";
                column.Name = "m_CausedIx";
                column.Format.FormatType = FormatType.Numeric;
                column.Format.FormatString = "0.##";
            	column.OptionsColumn.AllowEdit = false;
            	column.OptionsColumn.AllowMove = false;
            	column.OptionsColumn.AllowMoveToCustomizationForm = false;
            	column.OptionsColumn.AllowSize = true;
            	column.OptionsColumn.ReadOnly = true;
            	column.OptionsColumn.ShowInCustomizationForm = false;
                column.VisibleIndex = 7;
                column.Width = 60;
            }

            {
                DevExpress.XtraTreeList.Columns.TreeListColumn column = m_TreeList.Columns.Add();
                column.Caption = "Ix Received";
                column.FieldName = "Received";
                column.Name = "m_ReceivedIx";
                column.Format.FormatType = FormatType.Numeric;
                column.Format.FormatString = "0.##";
            	column.OptionsColumn.AllowEdit = false;
            	column.OptionsColumn.AllowMove = false;
            	column.OptionsColumn.AllowMoveToCustomizationForm = false;
            	column.OptionsColumn.AllowSize = true;
            	column.OptionsColumn.ReadOnly = true;
            	column.OptionsColumn.ShowInCustomizationForm = false;
                column.VisibleIndex = 8;
                column.Width = 60;
            }
        }

        /// <summary>
        /// Appends two columns after all existing ones. VisibleIndex is read from Count after each
        /// Add. In the standard layout Count becomes 10, so Clr Caused gets visible index 9; it
        /// then becomes 11, so Clr Received gets 10.
        /// </summary>
        private void AddContourClearanceColumns()
        {
            {
                DevExpress.XtraTreeList.Columns.TreeListColumn column = m_TreeList.Columns.Add();
                column.Caption = c_Clearance_Caused;
                column.FieldName = c_Clearance_Caused;
                column.Name = c_Clearance_Caused;
                column.Format.FormatType = FormatType.Numeric;
                column.Format.FormatString = "0.##";
            	column.OptionsColumn.AllowEdit = false;
            	column.OptionsColumn.AllowMove = false;
            	column.OptionsColumn.AllowMoveToCustomizationForm = false;
            	column.OptionsColumn.AllowSize = true;
            	column.OptionsColumn.ReadOnly = true;
            	column.OptionsColumn.ShowInCustomizationForm = false;
                column.VisibleIndex = m_TreeList.Columns.Count - 1;
                column.Width = 70;
            }

            {
                DevExpress.XtraTreeList.Columns.TreeListColumn column = m_TreeList.Columns.Add();
                column.Caption = c_Clearance_Received;
                column.FieldName = c_Clearance_Received;
                column.Name = c_Clearance_Received;
                column.Format.FormatType = FormatType.Numeric;
                column.Format.FormatString = "0.##";
            	column.OptionsColumn.AllowEdit = false;
            	column.OptionsColumn.AllowMove = false;
            	column.OptionsColumn.AllowMoveToCustomizationForm = false;
            	column.OptionsColumn.AllowSize = true;
            	column.OptionsColumn.ReadOnly = true;
            	column.OptionsColumn.ShowInCustomizationForm = false;
                // Count is now one higher than for Clr Caused, so this column lands immediately to
                // its right.
                column.VisibleIndex = m_TreeList.Columns.Count - 1;
                column.Width = 70;
            }

        }

        /// <summary>
        /// Keeps the column at index 0 and removes every column from index 1 up. The loop
        /// walks backward so each RemoveAt leaves the indices still to visit unchanged: with 5
        /// columns it removes 4, 3, 2, then 1.
        /// </summary>
        private void ClearCustomColumns()
        {
            int count = m_TreeList.Columns.Count;
            if (count < 2)
            {
                return;
            }
            for (int col_ix = count - 1; col_ix > 0; col_ix--)
            {
                m_TreeList.Columns.RemoveAt(col_ix);
            }
        }


        /// <summary>
        /// Keeps the first three columns of the standard layout. Clearance takes Ix Rank's place
        /// and the two DHAAT columns take the two Ix columns' places, so row arrays keep the same
        /// nine positions.
        /// </summary>
        private void InitializeColumnsDHAAT()
        {
            MenuBarVisibility = false;

            ClearCustomColumns();

            {
                DevExpress.XtraTreeList.Columns.TreeListColumn column = m_TreeList.Columns.Add();
                column.Caption = "Callsign";
                column.FieldName = "Callsign";
                column.Name = "m_Callsign";
                column.OptionsColumn.AllowEdit = false;
                column.OptionsColumn.AllowMove = false;
                column.OptionsColumn.AllowMoveToCustomizationForm = false;
                column.OptionsColumn.AllowSize = true;
                column.OptionsColumn.ReadOnly = true;
                column.OptionsColumn.ShowInCustomizationForm = false;
                column.Fixed = FixedStyle.Left;
                column.VisibleIndex = 1;
                column.Width = 64;
            }

            {
                DevExpress.XtraTreeList.Columns.TreeListColumn column = m_TreeList.Columns.Add();
                column.Caption = "Frequency";
                column.FieldName = "Frequency";
                column.Name = "m_Frequency";
                column.Format.FormatType = FormatType.Numeric;
                column.Format.FormatString = "0.####";
                column.OptionsColumn.AllowEdit = false;
                column.OptionsColumn.AllowMove = false;
                column.OptionsColumn.AllowMoveToCustomizationForm = false;
                column.OptionsColumn.AllowSize = true;
                column.OptionsColumn.ReadOnly = true;
                column.OptionsColumn.ShowInCustomizationForm = false;
                column.Fixed = FixedStyle.Left;
                column.VisibleIndex = 2;
                column.Width = 72;
            }

            {
                DevExpress.XtraTreeList.Columns.TreeListColumn column = m_TreeList.Columns.Add();
                column.Caption = "Class";
                column.FieldName = "Class";
                column.Name = "m_Class";
                column.OptionsColumn.AllowEdit = false;
                column.OptionsColumn.AllowMove = false;
                column.OptionsColumn.AllowMoveToCustomizationForm = false;
                column.OptionsColumn.AllowSize = true;
                column.OptionsColumn.ReadOnly = true;
                column.OptionsColumn.ShowInCustomizationForm = false;
                column.Fixed = FixedStyle.Left;
                column.VisibleIndex = 3;
                column.Width = 40;
            }

            {
                DevExpress.XtraTreeList.Columns.TreeListColumn column = m_TreeList.Columns.Add();
                column.Caption = "Clearance";
                column.FieldName = "Clearance";
                column.Name = "m_Clearance";
                column.Format.FormatType = FormatType.Numeric;
                column.Format.FormatString = "0.#";
                column.OptionsColumn.AllowMove = false;
                column.OptionsColumn.AllowMoveToCustomizationForm = false;
                column.OptionsColumn.AllowSize = true;
                // The sort order is fixed at Ascending, so the smallest clearance is listed first.
                // Users cannot re-sort through this column.
                column.OptionsColumn.AllowSort = false;
                column.OptionsColumn.ReadOnly = true;
                column.SortOrder = SortOrder.Ascending;
                column.OptionsColumn.ShowInCustomizationForm = false;
                column.Fixed = FixedStyle.Left;
                column.VisibleIndex = 4;
                column.Width = 96;
            }

            {
                DevExpress.XtraTreeList.Columns.TreeListColumn column = m_TreeList.Columns.Add();
                column.Caption = "δF [kHz]";
                column.FieldName = "DeltaFrequency";
                column.Name = "m_DeltaFrequency";
                column.Format.FormatType = FormatType.Numeric;
                column.Format.FormatString = "0.###";
                column.OptionsColumn.AllowEdit = false;
                column.OptionsColumn.AllowMove = false;
                column.OptionsColumn.AllowMoveToCustomizationForm = false;
                column.OptionsColumn.AllowSize = true;
                column.OptionsColumn.ReadOnly = true;
                column.OptionsColumn.ShowInCustomizationForm = false;
                column.VisibleIndex = 5;
                column.Width = 58;
            }

            {
                DevExpress.XtraTreeList.Columns.TreeListColumn column = m_TreeList.Columns.Add();
                column.Caption = "Dist. [km]";
                column.FieldName = "Distance";
                column.Name = "m_Distance";
                column.Format.FormatType = FormatType.Numeric;
                column.Format.FormatString = "0.##";
                column.OptionsColumn.AllowEdit = false;
                column.OptionsColumn.AllowMove = false;
                column.OptionsColumn.AllowMoveToCustomizationForm = false;
                column.OptionsColumn.AllowSize = true;
                column.OptionsColumn.ReadOnly = true;
                column.OptionsColumn.ShowInCustomizationForm = false;
                column.VisibleIndex = 6;
                column.Width = 60;
            }

            {
                DevExpress.XtraTreeList.Columns.TreeListColumn column = m_TreeList.Columns.Add();
                // Position 7 of a DHAAT row holds DHAATExistingToProposed and position 8, under
                // DHAAT From, holds DHAATProposedToExisting.
                column.Caption = "DHAAT To";
                column.FieldName = "DHAATTo";
                column.Name = "m_DHAATTo";
                column.Format.FormatType = FormatType.Numeric;
                column.Format.FormatString = "0.##";
                column.OptionsColumn.AllowEdit = false;
                column.OptionsColumn.AllowMove = false;
                column.OptionsColumn.AllowMoveToCustomizationForm = false;
                column.OptionsColumn.AllowSize = true;
                column.OptionsColumn.ReadOnly = true;
                column.OptionsColumn.ShowInCustomizationForm = false;
                column.VisibleIndex = 7;
                column.Width = 64;
            }

            {
                DevExpress.XtraTreeList.Columns.TreeListColumn column = m_TreeList.Columns.Add();
                column.Caption = "DHAAT From";
                column.FieldName = "DHAATFrom";
                column.Name = "m_DHAATFrom";
                column.Format.FormatType = FormatType.Numeric;
                column.Format.FormatString = "0.##";
                column.OptionsColumn.AllowEdit = false;
                column.OptionsColumn.AllowMove = false;
                column.OptionsColumn.AllowMoveToCustomizationForm = false;
                column.OptionsColumn.AllowSize = true;
                column.OptionsColumn.ReadOnly = true;
                column.OptionsColumn.ShowInCustomizationForm = false;
                column.VisibleIndex = 8;
                column.Width = 72;
            }
        }

        /// <summary>
        /// The base class fills the rows first. The menu bar is then shown only when a propagation
        /// study is loaded, undoing the hiding done while the columns were built.
        /// </summary>
        protected override void PopulateTreeList()
        {
            base.PopulateTreeList();
            MenuBarVisibility = (m_PropagationStudy != null);
        }

        /// <summary>
        /// Returns null for a null propagation. If the interfering study or radio is missing, it
        /// logs an error and returns the base class row instead. Otherwise it returns nine values
        /// in column order, plus two clearance distances when those are known.
        /// </summary>
        protected override object[] GetTreeNodeColumnData(SingleRadioPropagation a_SingleRadioPropagation)
        {
            if (a_SingleRadioPropagation == null)
            {
                return null;
            }

            InterferingStudy interferingStudy = a_SingleRadioPropagation.InterferingStudy;
            if (interferingStudy == null)
            {
                Log.Error("No InterferingStudy is associated with SingleRadioPropagation");
                return base.GetTreeNodeColumnData(a_SingleRadioPropagation);
            }

            IRadio radio = a_SingleRadioPropagation.Radio;
            if (radio == null)
            {
                Log.Error("Missing a valid Radio");
                return base.GetTreeNodeColumnData(a_SingleRadioPropagation);
            }

            // Starts as NaN so that, when the radio has no from-one matrix, the cell shows NaN
            // rather than a value that could pass for a real percentage.
            Percent pctIx = (Percent)Double.NaN;
            InterferenceMatrix fromInterferenceMatrix = a_SingleRadioPropagation.GetInterferenceMatrix_FromOne();
            if (fromInterferenceMatrix != null)
            {
                pctIx = fromInterferenceMatrix.PercentInterference;
            }

            Percent pctIxToOne = (Percent)Double.NaN;
            InterferenceMatrix toInterferenceMatrix = a_SingleRadioPropagation.GetInterferenceMatrix_ToOne();
            if (toInterferenceMatrix != null)
            {
                pctIxToOne = toInterferenceMatrix.PercentInterference;
            }

            // Goes to position 0, the column kept by ClearCustomColumns.
            bool checkState = interferingStudy.GetCheckState(a_SingleRadioPropagation.Radio);
            // Both values are passed through as plain objects without conversion or a null check.
            object deltaFrequency = interferingStudy.GetHeteroData(radio, "DeltaFrequency");
            object distance = interferingStudy.GetHeteroData(radio, "Distance");
            List<object> items = new List<object>();

            // Uses the same test as InitializeColumns. Rows therefore match the columns as long as
            // the study type has not changed since the control was assigned.
            if (Is800VacatedSpectrumStudy)
            {
                Meter dhaatExistingToProposed = a_SingleRadioPropagation.DHAATExistingToProposed;
                Meter dhaatProposedToExisting = a_SingleRadioPropagation.DHAATProposedToExisting;
                Kilometer dhaatClearance = a_SingleRadioPropagation.DHAATClearance;

                items.Add(checkState);
                items.Add(a_SingleRadioPropagation.Radio.CallSign);
                items.Add(a_SingleRadioPropagation.Radio.Frequency);
                items.Add(a_SingleRadioPropagation.Radio.StationClassCode);
                items.Add(dhaatClearance);
                items.Add(deltaFrequency);
                items.Add(distance);
                items.Add(dhaatExistingToProposed);
                items.Add(dhaatProposedToExisting);
            }
            else
            {
                items.Add(checkState);
                items.Add(a_SingleRadioPropagation.Radio.CallSign);
                items.Add(a_SingleRadioPropagation.Radio.Frequency);
                items.Add(a_SingleRadioPropagation.Radio.StationClassCode);
                items.Add(a_SingleRadioPropagation.IxRank);
                items.Add(deltaFrequency);
                items.Add(distance);
                items.Add(pctIxToOne);
                items.Add(pctIx);
            }

            // Clearance distances are appended only when DistanceExistingCausingToProposed is a
            // number. The first such row creates both columns; later rows find Clr Caused by name
            // and skip creation. Rows where that distance is NaN supply nothing for these two
            // columns.
            if (!a_SingleRadioPropagation.DistanceExistingCausingToProposed.IsNaN())
            {
                DevExpress.XtraTreeList.Columns.TreeListColumn clearanceCausedColumn = m_TreeList.Columns.ColumnByName(c_Clearance_Caused);
                if (clearanceCausedColumn == null)
                {
                    AddContourClearanceColumns();
                }

                // The order matters. DistanceProposedCausingToExisting lands under Clr Caused, and
                // DistanceExistingCausingToProposed lands under Clr Received.
                items.Add(a_SingleRadioPropagation.DistanceProposedCausingToExisting);
                items.Add(a_SingleRadioPropagation.DistanceExistingCausingToProposed);
            }
            return items.ToArray();
        }

        protected override void OnActiveRadioSelected(SingleRadioPropagation a_AnalyzedSingleRadioPropagation)
        {
            // The base class handles the selection first; then the to-one interference matrix and
            // contours are shown for the same propagation, which may be null.
            base.OnActiveRadioSelected(a_AnalyzedSingleRadioPropagation);

            DisplayInterferenceReceivedFromProposed(a_AnalyzedSingleRadioPropagation);
        }

        protected override void OnActiveMatrixSelected(PropagationMatrix a_PropagationMatrix)
        {
            // A null selection returns without touching the display, unlike
            // DisplayInterferenceReceivedFromProposed, which passes nulls on.
            if(a_PropagationMatrix == null)
            {
                return;
            }
            // Propagation matrices use the descriptor's FSColorTable, while interference matrices
            // use IxColorTable from their settings.
            ColorTable colorTable = a_PropagationMatrix.PropagationMatrixDescriptor.FSColorTable;
            m_InterferenceAnalyzerControl.DisplaySingleMatrix(a_PropagationMatrix.Matrix, colorTable, true);
        }

        protected override void OnActiveInterferenceMatrixSelected(InterferenceMatrix a_InterferenceMatrix)
        {
            if(a_InterferenceMatrix == null)
            {
                return;
            }
            ColorTable colorTable;
            {
                colorTable = a_InterferenceMatrix.InterferenceSettings.IxColorTable;
            }
            m_InterferenceAnalyzerControl.DisplaySingleMatrix(a_InterferenceMatrix.Matrix, colorTable, true);
        }

        /// <summary>
        /// If the input is null or has no to-one matrix, geoMatrix and colorTable stay null and
        /// those nulls are passed to DisplaySingleMatrix. ClearAll relies on this path.
        /// </summary>
        private void DisplayInterferenceReceivedFromProposed(SingleRadioPropagation a_SingleRadioPropagation)
        {
            InterferenceMatrix toInterferenceMatrix = null;
            GeoMatrixF geoMatrix = null;
            ColorTable colorTable = null;

            if(a_SingleRadioPropagation != null)
            {
                toInterferenceMatrix = a_SingleRadioPropagation.GetInterferenceMatrix_ToOne();
                if (toInterferenceMatrix != null)
                {
                    geoMatrix = toInterferenceMatrix.Matrix;
                    colorTable = colorTable = toInterferenceMatrix.InterferenceSettings.IxColorTable;
                }
            }

            // The contour setup and map centering receive the propagation even when it is null, so
            // the control must accept null there.
            m_InterferenceAnalyzerControl.DisplaySingleMatrix(geoMatrix, colorTable, true);
            m_InterferenceAnalyzerControl.SetupContoursForActiveExistingRadio(a_SingleRadioPropagation);
            // DoEvents processes queued window messages between the two contour setup calls, so
            // the second call runs after those messages are handled. The last DoEvents does the
            // same after centering the map.
            Application.DoEvents();
            m_InterferenceAnalyzerControl.SetupContoursForActiveExistingRadio(a_SingleRadioPropagation);
            m_InterferenceAnalyzerControl.CenterMapOnRadio(a_SingleRadioPropagation, true);
            Application.DoEvents();
        }
    
        public override void ClearAll()
        {
            // The base class clears first. The null path of
            // DisplayInterferenceReceivedFromProposed then sends null matrix and color table to
            // the analyzer control.
            base.ClearAll();
            DisplayInterferenceReceivedFromProposed(null);
        }

        #endregion //Methods

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose(), not from a
            // finalizer. The base class then releases the control itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
