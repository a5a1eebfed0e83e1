namespace LibRadioControls.Editors
{
    partial class NewProposedFrequenciesEditor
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
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.m_AddFrequenciesFromPool = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddFromTableFile = new DevExpress.XtraEditors.SimpleButton();
            this.m_btnValidate = new DevExpress.XtraEditors.SimpleButton();
            this.m_ClearSelectedFrequenciesButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_ClearAllFrequenciesButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_AddFrequencyRangeButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_ImportFromFile = new DevExpress.XtraEditors.SimpleButton();
            this.m_FrequencyGrid = new DevExpress.XtraGrid.GridControl();
            this.m_GridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_FrequencyGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_FrequencyText = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_FrequencyGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_GridView)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 0;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.Text = "Tools";
            this.bar1.Visible = false;
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            this.bar3.Visible = false;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.m_AddFrequenciesFromPool);
            this.panelControl1.Controls.Add(this.btnAddFromTableFile);
            this.panelControl1.Controls.Add(this.m_btnValidate);
            this.panelControl1.Controls.Add(this.m_ClearSelectedFrequenciesButton);
            this.panelControl1.Controls.Add(this.m_ClearAllFrequenciesButton);
            this.panelControl1.Controls.Add(this.m_AddFrequencyRangeButton);
            this.panelControl1.Controls.Add(this.m_ImportFromFile);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 24);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(281, 223);
            this.panelControl1.TabIndex = 4;
            // 
            // m_AddFrequenciesFromPool
            // 
            this.m_AddFrequenciesFromPool.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_AddFrequenciesFromPool.Image = global::LibRadioControls.Properties.Resources.Plus16x16;
            this.m_AddFrequenciesFromPool.Location = new System.Drawing.Point(10, 11);
            this.m_AddFrequenciesFromPool.Name = "m_AddFrequenciesFromPool";
            this.m_AddFrequenciesFromPool.Size = new System.Drawing.Size(261, 23);
            this.m_AddFrequenciesFromPool.TabIndex = 6;
            this.m_AddFrequenciesFromPool.Text = "Add Frequencies From Pool";
            this.m_AddFrequenciesFromPool.Click += new System.EventHandler(this.m_AddFrequenciesFromPool_Click);
            // 
            // btnAddFromTableFile
            // 
            this.btnAddFromTableFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddFromTableFile.Image = global::LibRadioControls.Properties.Resources.Open16x16;
            this.btnAddFromTableFile.Location = new System.Drawing.Point(10, 73);
            this.btnAddFromTableFile.Name = "btnAddFromTableFile";
            this.btnAddFromTableFile.Size = new System.Drawing.Size(261, 23);
            this.btnAddFromTableFile.TabIndex = 5;
            this.btnAddFromTableFile.Text = "Add Frequencies From Table file";
            this.btnAddFromTableFile.Click += new System.EventHandler(this.btnAddFromTableFile_Click);
            // 
            // m_btnValidate
            // 
            this.m_btnValidate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnValidate.Image = global::LibRadioControls.Properties.Resources.GreenOKMark16x16;
            this.m_btnValidate.Location = new System.Drawing.Point(10, 185);
            this.m_btnValidate.Name = "m_btnValidate";
            this.m_btnValidate.Size = new System.Drawing.Size(261, 23);
            this.m_btnValidate.TabIndex = 4;
            this.m_btnValidate.Text = "Validate Frequency List";
            this.m_btnValidate.Click += new System.EventHandler(this.m_btnValidate_Click);
            // 
            // m_ClearSelectedFrequenciesButton
            // 
            this.m_ClearSelectedFrequenciesButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ClearSelectedFrequenciesButton.Image = global::LibRadioControls.Properties.Resources.VerySmallRedCross16x16;
            this.m_ClearSelectedFrequenciesButton.Location = new System.Drawing.Point(10, 127);
            this.m_ClearSelectedFrequenciesButton.Name = "m_ClearSelectedFrequenciesButton";
            this.m_ClearSelectedFrequenciesButton.Size = new System.Drawing.Size(261, 23);
            this.m_ClearSelectedFrequenciesButton.TabIndex = 2;
            this.m_ClearSelectedFrequenciesButton.Text = "Remove Selected Frequencies";
            this.m_ClearSelectedFrequenciesButton.Click += new System.EventHandler(this.m_ClearSelectedFrequenciesButton_Click);
            // 
            // m_ClearAllFrequenciesButton
            // 
            this.m_ClearAllFrequenciesButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ClearAllFrequenciesButton.Image = global::LibRadioControls.Properties.Resources.VerySmallRedCross16x16;
            this.m_ClearAllFrequenciesButton.Location = new System.Drawing.Point(10, 156);
            this.m_ClearAllFrequenciesButton.Name = "m_ClearAllFrequenciesButton";
            this.m_ClearAllFrequenciesButton.Size = new System.Drawing.Size(261, 23);
            this.m_ClearAllFrequenciesButton.TabIndex = 3;
            this.m_ClearAllFrequenciesButton.Text = "Remove All Frequencies";
            this.m_ClearAllFrequenciesButton.Click += new System.EventHandler(this.m_ClearAllFrequenciesButton_Click);
            // 
            // m_AddFrequencyRangeButton
            // 
            this.m_AddFrequencyRangeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_AddFrequencyRangeButton.Image = global::LibRadioControls.Properties.Resources.Plus16x16;
            this.m_AddFrequencyRangeButton.Location = new System.Drawing.Point(10, 100);
            this.m_AddFrequencyRangeButton.Name = "m_AddFrequencyRangeButton";
            this.m_AddFrequencyRangeButton.Size = new System.Drawing.Size(261, 23);
            this.m_AddFrequencyRangeButton.TabIndex = 1;
            this.m_AddFrequencyRangeButton.Text = "Add Frequency Range";
            this.m_AddFrequencyRangeButton.Click += new System.EventHandler(this.m_AddFrequencyRangeButton_Click);
            // 
            // m_ImportFromFile
            // 
            this.m_ImportFromFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ImportFromFile.Image = global::LibRadioControls.Properties.Resources.Open16x16;
            this.m_ImportFromFile.Location = new System.Drawing.Point(10, 47);
            this.m_ImportFromFile.Name = "m_ImportFromFile";
            this.m_ImportFromFile.Size = new System.Drawing.Size(261, 23);
            this.m_ImportFromFile.TabIndex = 0;
            this.m_ImportFromFile.Text = "Add Frequencies From Excel file";
            this.m_ImportFromFile.Click += new System.EventHandler(this.m_ImportFromFile_Click);
            // 
            // m_FrequencyGrid
            // 
            this.m_FrequencyGrid.EmbeddedNavigator.Name = "";
            this.m_FrequencyGrid.Location = new System.Drawing.Point(285, 231);
            this.m_FrequencyGrid.MainView = this.m_GridView;
            this.m_FrequencyGrid.Name = "m_FrequencyGrid";
            this.m_FrequencyGrid.Size = new System.Drawing.Size(291, 118);
            this.m_FrequencyGrid.TabIndex = 5;
            this.m_FrequencyGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_GridView});
            // 
            // m_GridView
            // 
            this.m_GridView.GridControl = this.m_FrequencyGrid;
            this.m_GridView.IndicatorWidth = 32;
            this.m_GridView.Name = "m_GridView";
            this.m_GridView.NewItemRowText = "Enter new Frequency here";
            this.m_GridView.OptionsCustomization.AllowColumnMoving = false;
            this.m_GridView.OptionsCustomization.AllowColumnResizing = false;
            this.m_GridView.OptionsSelection.MultiSelect = true;
            this.m_GridView.OptionsView.EnableAppearanceEvenRow = true;
            this.m_GridView.OptionsView.EnableAppearanceOddRow = true;
            this.m_GridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.m_GridView.OptionsView.ShowGroupPanel = false;
            // 
            // m_FrequencyGridColumn
            // 
            this.m_FrequencyGridColumn.Caption = "Frequency";
            this.m_FrequencyGridColumn.FieldName = "Frequency";
            this.m_FrequencyGridColumn.Name = "m_FrequencyGridColumn";
            this.m_FrequencyGridColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.m_FrequencyGridColumn.Visible = true;
            this.m_FrequencyGridColumn.VisibleIndex = 0;
            // 
            // m_FrequencyText
            // 
            this.m_FrequencyText.AcceptsReturn = true;
            this.m_FrequencyText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_FrequencyText.Location = new System.Drawing.Point(0, 247);
            this.m_FrequencyText.Multiline = true;
            this.m_FrequencyText.Name = "m_FrequencyText";
            this.m_FrequencyText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_FrequencyText.Size = new System.Drawing.Size(281, 212);
            this.m_FrequencyText.TabIndex = 6;
            this.m_FrequencyText.WordWrap = false;
            // 
            // NewProposedFrequenciesEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_FrequencyText);
            this.Controls.Add(this.m_FrequencyGrid);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "NewProposedFrequenciesEditor";
            this.Size = new System.Drawing.Size(281, 481);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_FrequencyGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_GridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton m_ClearSelectedFrequenciesButton;
        private DevExpress.XtraEditors.SimpleButton m_ClearAllFrequenciesButton;
        private DevExpress.XtraEditors.SimpleButton m_AddFrequencyRangeButton;
        private DevExpress.XtraEditors.SimpleButton m_ImportFromFile;
        private DevExpress.XtraGrid.GridControl m_FrequencyGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView m_GridView;
        private DevExpress.XtraGrid.Columns.GridColumn m_FrequencyGridColumn;
        private System.Windows.Forms.TextBox m_FrequencyText;
        private DevExpress.XtraEditors.SimpleButton m_btnValidate;
        private DevExpress.XtraEditors.SimpleButton btnAddFromTableFile;
        private DevExpress.XtraEditors.SimpleButton m_AddFrequenciesFromPool;
    }
}
