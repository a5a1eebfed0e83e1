namespace LibRadioControls
{
    partial class PropagationContoursGrid
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.m_MainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_SelectColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_ContourNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_ContourFSLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_LimitColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_LocationVariabilityColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_TimeVariabilityColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_TimeVariabilityPullDownList = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.m_OuterColorColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_RepositoryItemColorEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.m_InnerColorColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.m_GridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_MainGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_TimeVariabilityPullDownList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RepositoryItemColorEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // m_GridControl
            // 
            this.m_GridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_GridControl.EmbeddedNavigator.Name = "";
            this.m_GridControl.Location = new System.Drawing.Point(0, 0);
            this.m_GridControl.MainView = this.m_MainGridView;
            this.m_GridControl.Name = "m_GridControl";
            this.m_GridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_RepositoryItemColorEdit,
            this.m_TimeVariabilityPullDownList});
            this.m_GridControl.Size = new System.Drawing.Size(456, 395);
            this.m_GridControl.TabIndex = 0;
            this.m_GridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_MainGridView});
            // 
            // m_MainGridView
            // 
            this.m_MainGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_SelectColumn,
            this.m_ContourNameColumn,
            this.m_ContourFSLevel,
            this.m_LimitColumn,
            this.m_LocationVariabilityColumn,
            this.m_TimeVariabilityColumn,
            this.m_OuterColorColumn,
            this.m_InnerColorColumn});
            this.m_MainGridView.GridControl = this.m_GridControl;
            this.m_MainGridView.Name = "m_MainGridView";
            this.m_MainGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.m_MainGridView.OptionsView.EnableAppearanceOddRow = true;
            this.m_MainGridView.OptionsView.ShowGroupPanel = false;
            this.m_MainGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.m_MainGridView_FocusedRowChanged);
            this.m_MainGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.m_MainGridView_SelectionChanged);
            this.m_MainGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.m_MainGridView_CellValueChanged);
            // 
            // m_SelectColumn
            // 
            this.m_SelectColumn.Caption = " √";
            this.m_SelectColumn.FieldName = "Enabled";
            this.m_SelectColumn.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.m_SelectColumn.Name = "m_SelectColumn";
            this.m_SelectColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.m_SelectColumn.OptionsColumn.AllowIncrementalSearch = false;
            this.m_SelectColumn.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.m_SelectColumn.OptionsColumn.AllowSize = false;
            this.m_SelectColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.m_SelectColumn.OptionsColumn.FixedWidth = true;
            this.m_SelectColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.m_SelectColumn.OptionsFilter.AllowAutoFilter = false;
            this.m_SelectColumn.OptionsFilter.AllowFilter = false;
            this.m_SelectColumn.Visible = true;
            this.m_SelectColumn.VisibleIndex = 0;
            this.m_SelectColumn.Width = 25;
            // 
            // m_ContourNameColumn
            // 
            this.m_ContourNameColumn.Caption = "Name";
            this.m_ContourNameColumn.FieldName = "Name";
            this.m_ContourNameColumn.Name = "m_ContourNameColumn";
            this.m_ContourNameColumn.OptionsColumn.FixedWidth = true;
            this.m_ContourNameColumn.Visible = true;
            this.m_ContourNameColumn.VisibleIndex = 1;
            this.m_ContourNameColumn.Width = 40;
            // 
            // m_ContourFSLevel
            // 
            this.m_ContourFSLevel.Caption = "FS Level";
            this.m_ContourFSLevel.FieldName = "CountourLevel";
            this.m_ContourFSLevel.Name = "m_ContourFSLevel";
            this.m_ContourFSLevel.OptionsColumn.FixedWidth = true;
            this.m_ContourFSLevel.Visible = true;
            this.m_ContourFSLevel.VisibleIndex = 2;
            this.m_ContourFSLevel.Width = 40;
            // 
            // m_LimitColumn
            // 
            this.m_LimitColumn.Caption = "Limit";
            this.m_LimitColumn.FieldName = "Limit";
            this.m_LimitColumn.Name = "m_LimitColumn";
            this.m_LimitColumn.OptionsColumn.FixedWidth = true;
            this.m_LimitColumn.Visible = true;
            this.m_LimitColumn.VisibleIndex = 3;
            this.m_LimitColumn.Width = 40;
            // 
            // m_LocationVariabilityColumn
            // 
            this.m_LocationVariabilityColumn.Caption = "Location Variability %";
            this.m_LocationVariabilityColumn.FieldName = "LocationVariability";
            this.m_LocationVariabilityColumn.MinWidth = 16;
            this.m_LocationVariabilityColumn.Name = "m_LocationVariabilityColumn";
            this.m_LocationVariabilityColumn.OptionsColumn.AllowMove = false;
            this.m_LocationVariabilityColumn.OptionsColumn.FixedWidth = true;
            this.m_LocationVariabilityColumn.Width = 56;
            // 
            // m_TimeVariabilityColumn
            // 
            this.m_TimeVariabilityColumn.Caption = "Time Variability %";
            this.m_TimeVariabilityColumn.ColumnEdit = this.m_TimeVariabilityPullDownList;
            this.m_TimeVariabilityColumn.FieldName = "TimeVariability";
            this.m_TimeVariabilityColumn.MinWidth = 12;
            this.m_TimeVariabilityColumn.Name = "m_TimeVariabilityColumn";
            this.m_TimeVariabilityColumn.OptionsColumn.AllowMove = false;
            this.m_TimeVariabilityColumn.OptionsColumn.FixedWidth = true;
            this.m_TimeVariabilityColumn.Visible = true;
            this.m_TimeVariabilityColumn.VisibleIndex = 4;
            this.m_TimeVariabilityColumn.Width = 56;
            // 
            // m_TimeVariabilityPullDownList
            // 
            this.m_TimeVariabilityPullDownList.AutoHeight = false;
            this.m_TimeVariabilityPullDownList.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_TimeVariabilityPullDownList.Name = "m_TimeVariabilityPullDownList";
            // 
            // m_OuterColorColumn
            // 
            this.m_OuterColorColumn.Caption = "Outer Color";
            this.m_OuterColorColumn.ColumnEdit = this.m_RepositoryItemColorEdit;
            this.m_OuterColorColumn.FieldName = "OuterColor";
            this.m_OuterColorColumn.Name = "m_OuterColorColumn";
            this.m_OuterColorColumn.OptionsColumn.AllowMove = false;
            this.m_OuterColorColumn.OptionsColumn.AllowSize = false;
            this.m_OuterColorColumn.OptionsColumn.FixedWidth = true;
            this.m_OuterColorColumn.Visible = true;
            this.m_OuterColorColumn.VisibleIndex = 5;
            this.m_OuterColorColumn.Width = 40;
            // 
            // m_RepositoryItemColorEdit
            // 
            this.m_RepositoryItemColorEdit.AutoHeight = false;
            this.m_RepositoryItemColorEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_RepositoryItemColorEdit.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_RepositoryItemColorEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.m_RepositoryItemColorEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.m_RepositoryItemColorEdit.Name = "m_RepositoryItemColorEdit";
            this.m_RepositoryItemColorEdit.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.m_RepositoryItemColorEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_RepositoryItemColorEdit_MouseDown);
            this.m_RepositoryItemColorEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.m_RepositoryItemColorEdit_QueryPopUp);
            this.m_RepositoryItemColorEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.m_RepositoryItemColorEdit_ButtonClick);
            // 
            // m_InnerColorColumn
            // 
            this.m_InnerColorColumn.Caption = "Inner Color";
            this.m_InnerColorColumn.ColumnEdit = this.m_RepositoryItemColorEdit;
            this.m_InnerColorColumn.FieldName = "InnerColor";
            this.m_InnerColorColumn.Name = "m_InnerColorColumn";
            this.m_InnerColorColumn.OptionsColumn.AllowMove = false;
            this.m_InnerColorColumn.OptionsColumn.AllowSize = false;
            this.m_InnerColorColumn.OptionsColumn.FixedWidth = true;
            this.m_InnerColorColumn.Visible = true;
            this.m_InnerColorColumn.VisibleIndex = 6;
            this.m_InnerColorColumn.Width = 40;
            // 
            // PropagationContoursGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_GridControl);
            this.Name = "PropagationContoursGrid";
            this.Size = new System.Drawing.Size(456, 395);
            ((System.ComponentModel.ISupportInitialize)(this.m_GridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_MainGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_TimeVariabilityPullDownList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RepositoryItemColorEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl m_GridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_MainGridView;
        private DevExpress.XtraGrid.Columns.GridColumn m_SelectColumn;
        private DevExpress.XtraGrid.Columns.GridColumn m_ContourNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn m_ContourFSLevel;
        private DevExpress.XtraGrid.Columns.GridColumn m_LimitColumn;
        private DevExpress.XtraGrid.Columns.GridColumn m_InnerColorColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit m_RepositoryItemColorEdit;
        private DevExpress.XtraGrid.Columns.GridColumn m_OuterColorColumn;
        private DevExpress.XtraGrid.Columns.GridColumn m_LocationVariabilityColumn;
        private DevExpress.XtraGrid.Columns.GridColumn m_TimeVariabilityColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox m_TimeVariabilityPullDownList;
    }
}
