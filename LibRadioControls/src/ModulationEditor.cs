/*
 * Lists the ACPR calculators held by ACPRManager in a read-only grid and lets the user pick one by
 * its modulation name. EditObject is the selected modulation name as a string. Setting it focuses
 * the first grid row with that exact name. OnFocusedRowChanged keeps track of the focused row
 * handle, and a mouse-up on the grid reads the name from that row and writes it back through
 * EditObject. The m_EnableOnFocusedRowChnagedEvent flag keeps the handle correct while the
 * selection is being set from code.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using LibCore;
using LibControls;

using DevExpress.XtraEditors;

using LibPropagation.TSB88;
using LibPropagation;

namespace LibRadioControls
{
    public class ModulationEditor : DevExpress.XtraEditors.XtraUserControl, IObjectEditor
    {
        private object       m_DataSource;
        private string       m_ValueGetSetPropertyName;
        private string m_ModulationName;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl m_GridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_GridView;
        private DevExpress.XtraGrid.Columns.GridColumn m_ModulationNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn m_ModulationDescriptionColumn;

        public object DataSource
        {
            set { m_DataSource = value;}
            get { return m_DataSource;}
        }
        public string ValueGetSetPropertyName
        {
            set { m_ValueGetSetPropertyName = value;}
            get { return m_ValueGetSetPropertyName;}
        }
        /// <summary>
        /// Cleared while the selection is set from code; the row handle kept for mouse picks is then
        /// updated directly from the focused row.
        /// </summary>
        private bool m_EnableOnFocusedRowChnagedEvent = true;
        public ModulationEditor()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Binds the grid in the constructor, so a name assigned through EditObject right after
            // construction can already be matched against rows.
            PopulateUI();
        }

        private void PopulateUI()
        {
            m_GridControl.DataSource = ACPRManager.Instance.ACPRCalculatorsList;          
        }
        private void SetSelectedModulationName(string a_SelectedModulationName)
        {
            if (String.IsNullOrEmpty(a_SelectedModulationName))
            {
                return;
            }
            // Matching works only when the bound list is a List of ACPRCalculator; otherwise the
            // cast gives null and the focus stays unchanged.
            List<LibPropagation.TSB88.ACPRCalculator> l_ACPRCalculatorList = m_GridControl.DataSource as List<LibPropagation.TSB88.ACPRCalculator>;
            if (l_ACPRCalculatorList != null)
            {
                int l_RowIndex = 0;
                int l_SelectedRowIndex = -1;
                // Linear search using string ==, which is ordinal and case-sensitive; with
                // duplicate names the first one wins, and with no match the index stays -1.
                foreach (LibPropagation.TSB88.ACPRCalculator l_ACPRCalculator in l_ACPRCalculatorList)
                {
                    if (l_ACPRCalculator.ModulationName == a_SelectedModulationName)
                    {
                        l_SelectedRowIndex = l_RowIndex;        
                        break;
                    }
                    l_RowIndex++;
                }
                if (l_SelectedRowIndex >= 0)
                {
                    m_EnableOnFocusedRowChnagedEvent = false;
                    // GetRowHandle turns the list index into a grid row handle, since the two can
                    // differ once the view is sorted.
                    m_GridView.FocusedRowHandle = m_GridView.GetRowHandle(l_SelectedRowIndex);
                    m_SelectedRowHandle = m_GridView.FocusedRowHandle;
                    m_GridView.SelectRow(l_SelectedRowIndex);
                    m_EnableOnFocusedRowChnagedEvent = true;
                }
            }
        }

        /// <summary>
        /// Returns null when the handle does not resolve to an ACPRCalculator row, for example when
        /// no valid row is focused.
        /// </summary>
        private string GetSelectedModulationName(int a_GridRowHandle)
        {
            LibPropagation.TSB88.ACPRCalculator l_ACPRCalculator = m_GridView.GetRow(a_GridRowHandle) as LibPropagation.TSB88.ACPRCalculator;
            if (l_ACPRCalculator != null)
            {
                return l_ACPRCalculator.ModulationName;
            }
            return null;
        }

        public object EditObject
        {
            set 
            { 
                // A null value is ignored. A non-string value or an empty string becomes "FM
                // 2.5kHz"; for example, passing 42 fails the cast, gives null, and so falls back
                // to that default.
                if (value != null)
                {
                    m_ModulationName = value as string;
                    if (string.IsNullOrEmpty(m_ModulationName))
                    {
                        m_ModulationName = "FM 2.5kHz"; 
                    }
                    SetSelectedModulationName(m_ModulationName);
                }
            }
            get
            {
                return m_ModulationName;
            }
        }


        private void OnFocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (m_EnableOnFocusedRowChnagedEvent)
            {
                m_SelectedRowHandle = e.FocusedRowHandle;
            }
        }

        /// <summary>
        /// Starts at 0, the first row handle, until a focus change or a code-side selection updates
        /// it.
        /// </summary>
        private int m_SelectedRowHandle;
        private void m_GridView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A null name from an unresolved row is ignored by the setter, so the previous choice
            // is kept; a valid name refocuses its row through SetSelectedModulationName.
            EditObject = GetSelectedModulationName(m_SelectedRowHandle);           
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_GridControl = new DevExpress.XtraGrid.GridControl();
            this.m_GridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_ModulationNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_ModulationDescriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.m_GridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_GridView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_GridControl
            // 
            this.m_GridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_GridControl.EmbeddedNavigator.Name = "";
            this.m_GridControl.Location = new System.Drawing.Point(0, 0);
            this.m_GridControl.MainView = this.m_GridView;
            this.m_GridControl.Name = "m_GridControl";
            this.m_GridControl.Size = new System.Drawing.Size(479, 151);
            this.m_GridControl.TabIndex = 0;
            this.m_GridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_GridView});
            // 
            // m_GridView
            // 
            this.m_GridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_ModulationNameColumn,
            this.m_ModulationDescriptionColumn});
            this.m_GridView.GridControl = this.m_GridControl;
            this.m_GridView.Name = "m_GridView";
            this.m_GridView.OptionsBehavior.Editable = false;
            this.m_GridView.OptionsCustomization.AllowColumnMoving = false;
            this.m_GridView.OptionsCustomization.AllowColumnResizing = false;
            this.m_GridView.OptionsCustomization.AllowRowSizing = true;
            this.m_GridView.OptionsView.EnableAppearanceEvenRow = true;
            this.m_GridView.OptionsView.EnableAppearanceOddRow = true;
            this.m_GridView.OptionsView.ShowGroupPanel = false;
            this.m_GridView.OptionsView.ShowIndicator = false;
            this.m_GridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnFocusedRowChanged);
            this.m_GridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_GridView_MouseUp);
            // 
            // m_ModulationNameColumn
            // 
            this.m_ModulationNameColumn.Caption = "Name";
            this.m_ModulationNameColumn.FieldName = "ModulationName";
            this.m_ModulationNameColumn.MinWidth = 64;
            this.m_ModulationNameColumn.Name = "m_ModulationNameColumn";
            this.m_ModulationNameColumn.OptionsColumn.AllowEdit = false;
            this.m_ModulationNameColumn.OptionsColumn.AllowMove = false;
            this.m_ModulationNameColumn.OptionsColumn.AllowSize = false;
            this.m_ModulationNameColumn.OptionsColumn.ReadOnly = true;
            this.m_ModulationNameColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.m_ModulationNameColumn.Visible = true;
            this.m_ModulationNameColumn.VisibleIndex = 0;
            this.m_ModulationNameColumn.Width = 110;
            // 
            // m_ModulationDescriptionColumn
            // 
            this.m_ModulationDescriptionColumn.Caption = "Description";
            this.m_ModulationDescriptionColumn.FieldName = "Description";
            this.m_ModulationDescriptionColumn.Name = "m_ModulationDescriptionColumn";
            this.m_ModulationDescriptionColumn.OptionsColumn.AllowEdit = false;
            this.m_ModulationDescriptionColumn.OptionsColumn.AllowFocus = false;
            this.m_ModulationDescriptionColumn.OptionsColumn.AllowMove = false;
            this.m_ModulationDescriptionColumn.OptionsColumn.AllowSize = false;
            this.m_ModulationDescriptionColumn.OptionsColumn.ReadOnly = true;
            this.m_ModulationDescriptionColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.m_ModulationDescriptionColumn.OptionsFilter.AllowAutoFilter = false;
            this.m_ModulationDescriptionColumn.Visible = true;
            this.m_ModulationDescriptionColumn.VisibleIndex = 1;
            this.m_ModulationDescriptionColumn.Width = 365;
            // 
            // ModulationEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_GridControl);
            this.Name = "ModulationEditor";
            this.Size = new System.Drawing.Size(479, 151);
            ((System.ComponentModel.ISupportInitialize)(this.m_GridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_GridView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
