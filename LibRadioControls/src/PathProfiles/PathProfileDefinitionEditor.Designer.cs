namespace LibRadioControls.PathProfiles
{
    partial class PathProfileDefinitionEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_PathProfileNamePanel = new DevExpress.XtraEditors.PanelControl();
            this.m_Refresh_Button1 = new DevExpress.XtraEditors.SimpleButton();
            this.m_PathProfileName = new DevExpress.XtraEditors.TextEdit();
            this.m_PathProfileBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.m_AntennaHeightTypeComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.m_SplitContainer1 = new System.Windows.Forms.SplitContainer();
            this.m_StartLocationGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.m_QueryRadioButton_Start = new DevExpress.XtraEditors.SimpleButton();
            this.m_AntennaHeight_Start = new DevExpress.XtraEditors.TextEdit();
            this.m_Longitude_Start = new DevExpress.XtraEditors.TextEdit();
            this.m_Latitude_Start = new DevExpress.XtraEditors.TextEdit();
            this.m_LocationName_Start = new DevExpress.XtraEditors.TextEdit();
            this.m_EndLocationGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.m_QueryRadioButton_End = new DevExpress.XtraEditors.SimpleButton();
            this.m_AntennaHeight_End = new DevExpress.XtraEditors.TextEdit();
            this.m_Longitude_End = new DevExpress.XtraEditors.TextEdit();
            this.m_Latitude_End = new DevExpress.XtraEditors.TextEdit();
            this.m_LocationName_End = new DevExpress.XtraEditors.TextEdit();
            this.m_LocationPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_ProfilePropertiesPanel = new DevExpress.XtraEditors.PanelControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.m_PathProfilePropertiesGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.m_FresnelZoneNumber = new DevExpress.XtraEditors.SpinEdit();
            this.m_TerrainDataSourcePullDownList = new DevExpress.XtraEditors.ComboBoxEdit();
            this.m_FresnelClearance = new DevExpress.XtraEditors.TextEdit();
            this.m_Frequency = new DevExpress.XtraEditors.TextEdit();
            this.m_kFactor = new DevExpress.XtraEditors.TextEdit();
            this.m_PointSpacing = new DevExpress.XtraEditors.TextEdit();
            this.m_PathBearing = new DevExpress.XtraEditors.TextEdit();
            this.m_PathLength = new DevExpress.XtraEditors.TextEdit();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.bevelLine3 = new LibControls.BevelLine();
            this.bevelLine4 = new LibControls.BevelLine();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.m_MenuBarBottom = new DevExpress.XtraBars.Bar();
            this.m_MessageStaticText = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemProgressBar2 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_ProgresBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_PathProfileNamePanel)).BeginInit();
            this.m_PathProfileNamePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PathProfileName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PathProfileBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_AntennaHeightTypeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            this.m_SplitContainer1.Panel1.SuspendLayout();
            this.m_SplitContainer1.Panel2.SuspendLayout();
            this.m_SplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_StartLocationGroupControl)).BeginInit();
            this.m_StartLocationGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_AntennaHeight_Start.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_Longitude_Start.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_Latitude_Start.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_LocationName_Start.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_EndLocationGroupControl)).BeginInit();
            this.m_EndLocationGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_AntennaHeight_End.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_Longitude_End.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_Latitude_End.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_LocationName_End.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_LocationPanel)).BeginInit();
            this.m_LocationPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ProfilePropertiesPanel)).BeginInit();
            this.m_ProfilePropertiesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PathProfilePropertiesGroupControl)).BeginInit();
            this.m_PathProfilePropertiesGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_FresnelZoneNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_TerrainDataSourcePullDownList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_FresnelClearance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_Frequency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_kFactor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PointSpacing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PathBearing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PathLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ProgresBarControl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_PathProfileNamePanel
            // 
            this.m_PathProfileNamePanel.Controls.Add(this.m_Refresh_Button1);
            this.m_PathProfileNamePanel.Controls.Add(this.m_PathProfileName);
            this.m_PathProfileNamePanel.Controls.Add(this.labelControl1);
            this.m_PathProfileNamePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_PathProfileNamePanel.Location = new System.Drawing.Point(0, 0);
            this.m_PathProfileNamePanel.Name = "m_PathProfileNamePanel";
            this.m_PathProfileNamePanel.Size = new System.Drawing.Size(314, 31);
            this.m_PathProfileNamePanel.TabIndex = 0;
            // 
            // m_Refresh_Button1
            // 
            this.m_Refresh_Button1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Refresh_Button1.Location = new System.Drawing.Point(256, 4);
            this.m_Refresh_Button1.Name = "m_Refresh_Button1";
            this.m_Refresh_Button1.Size = new System.Drawing.Size(49, 23);
            this.m_Refresh_Button1.TabIndex = 21;
            this.m_Refresh_Button1.Text = "Refresh";
            this.m_Refresh_Button1.Click += new System.EventHandler(this.m_Refresh_Button1_Click);
            // 
            // m_PathProfileName
            // 
            this.m_PathProfileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_PathProfileName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.m_PathProfileBindingSource, "Name", true));
            this.m_PathProfileName.Location = new System.Drawing.Point(116, 5);
            this.m_PathProfileName.Name = "m_PathProfileName";
            this.m_PathProfileName.Size = new System.Drawing.Size(134, 20);
            this.m_PathProfileName.TabIndex = 20;
            // 
            // m_PathProfileBindingSource
            // 
            this.m_PathProfileBindingSource.DataSource = typeof(LibPropagation.PathProfile);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(9, 8);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(85, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Path Profile Name";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.m_AntennaHeightTypeComboBox);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(114, 147);
            this.groupControl1.TabIndex = 0;
            // 
            // m_AntennaHeightTypeComboBox
            // 
            this.m_AntennaHeightTypeComboBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.m_PathProfileBindingSource, "AntennaHeightTypeString", true));
            this.m_AntennaHeightTypeComboBox.Location = new System.Drawing.Point(2, 123);
            this.m_AntennaHeightTypeComboBox.Name = "m_AntennaHeightTypeComboBox";
            this.m_AntennaHeightTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_AntennaHeightTypeComboBox.Properties.Items.AddRange(new object[] {
            "Antenna AGL",
            "Antenna RC-AMSL"});
            this.m_AntennaHeightTypeComboBox.Size = new System.Drawing.Size(110, 20);
            this.m_AntennaHeightTypeComboBox.TabIndex = 19;
            this.m_AntennaHeightTypeComboBox.EditValueChanged += new System.EventHandler(this.OnAntennaHeightTypeComboBoxEditValueChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(9, 31);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(27, 13);
            this.labelControl6.TabIndex = 6;
            this.labelControl6.Text = "Radio";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(8, 125);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(75, 13);
            this.labelControl5.TabIndex = 4;
            this.labelControl5.Text = "Antenna Height";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(8, 104);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(47, 13);
            this.labelControl4.TabIndex = 3;
            this.labelControl4.Text = "Longitude";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(8, 83);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(39, 13);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "Latitude";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(8, 62);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(70, 13);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Location Name";
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.m_SplitContainer1);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(114, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(200, 147);
            this.panelControl3.TabIndex = 1;
            // 
            // m_SplitContainer1
            // 
            this.m_SplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_SplitContainer1.IsSplitterFixed = true;
            this.m_SplitContainer1.Location = new System.Drawing.Point(2, 2);
            this.m_SplitContainer1.Name = "m_SplitContainer1";
            // 
            // m_SplitContainer1.Panel1
            // 
            this.m_SplitContainer1.Panel1.Controls.Add(this.m_StartLocationGroupControl);
            // 
            // m_SplitContainer1.Panel2
            // 
            this.m_SplitContainer1.Panel2.Controls.Add(this.m_EndLocationGroupControl);
            this.m_SplitContainer1.Size = new System.Drawing.Size(196, 143);
            this.m_SplitContainer1.SplitterDistance = 98;
            this.m_SplitContainer1.TabIndex = 3;
            // 
            // m_StartLocationGroupControl
            // 
            this.m_StartLocationGroupControl.AllowDrop = true;
            this.m_StartLocationGroupControl.Appearance.ForeColor = System.Drawing.Color.Black;
            this.m_StartLocationGroupControl.Appearance.Options.UseForeColor = true;
            this.m_StartLocationGroupControl.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_StartLocationGroupControl.AppearanceCaption.ForeColor = System.Drawing.Color.Black;
            this.m_StartLocationGroupControl.AppearanceCaption.Options.UseFont = true;
            this.m_StartLocationGroupControl.AppearanceCaption.Options.UseForeColor = true;
            this.m_StartLocationGroupControl.Controls.Add(this.m_QueryRadioButton_Start);
            this.m_StartLocationGroupControl.Controls.Add(this.m_AntennaHeight_Start);
            this.m_StartLocationGroupControl.Controls.Add(this.m_Longitude_Start);
            this.m_StartLocationGroupControl.Controls.Add(this.m_Latitude_Start);
            this.m_StartLocationGroupControl.Controls.Add(this.m_LocationName_Start);
            this.m_StartLocationGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_StartLocationGroupControl.Location = new System.Drawing.Point(0, 0);
            this.m_StartLocationGroupControl.Name = "m_StartLocationGroupControl";
            this.m_StartLocationGroupControl.Size = new System.Drawing.Size(98, 143);
            this.m_StartLocationGroupControl.TabIndex = 1;
            this.m_StartLocationGroupControl.Text = " Start Location";
            // 
            // m_QueryRadioButton_Start
            // 
            this.m_QueryRadioButton_Start.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_QueryRadioButton_Start.Location = new System.Drawing.Point(4, 25);
            this.m_QueryRadioButton_Start.Name = "m_QueryRadioButton_Start";
            this.m_QueryRadioButton_Start.Size = new System.Drawing.Size(87, 23);
            this.m_QueryRadioButton_Start.TabIndex = 9;
            this.m_QueryRadioButton_Start.Text = "Add / Query";
            this.m_QueryRadioButton_Start.Click += new System.EventHandler(this.m_QueryRadioButton_Start_Click);
            // 
            // m_AntennaHeight_Start
            // 
            this.m_AntennaHeight_Start.AllowDrop = true;
            this.m_AntennaHeight_Start.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_AntennaHeight_Start.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.m_PathProfileBindingSource, "StartAntennaHeightOfSelectedType", true));
            this.m_AntennaHeight_Start.Location = new System.Drawing.Point(0, 120);
            this.m_AntennaHeight_Start.Name = "m_AntennaHeight_Start";
            this.m_AntennaHeight_Start.Size = new System.Drawing.Size(98, 20);
            this.m_AntennaHeight_Start.TabIndex = 4;
            this.m_AntennaHeight_Start.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.m_AntennaHeight__FormatEditValue);
            this.m_AntennaHeight_Start.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_Latitude_Start_DragDrop);
            this.m_AntennaHeight_Start.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_Latitude_Start_DragEnter);
            // 
            // m_Longitude_Start
            // 
            this.m_Longitude_Start.AllowDrop = true;
            this.m_Longitude_Start.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Longitude_Start.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.m_PathProfileBindingSource, "StartLocationLongitude", true));
            this.m_Longitude_Start.Location = new System.Drawing.Point(0, 99);
            this.m_Longitude_Start.Name = "m_Longitude_Start";
            this.m_Longitude_Start.Size = new System.Drawing.Size(98, 20);
            this.m_Longitude_Start.TabIndex = 3;
            this.m_Longitude_Start.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_Latitude_Start_DragDrop);
            this.m_Longitude_Start.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_Latitude_Start_DragEnter);
            // 
            // m_Latitude_Start
            // 
            this.m_Latitude_Start.AllowDrop = true;
            this.m_Latitude_Start.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Latitude_Start.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.m_PathProfileBindingSource, "StartLocationLatitude", true));
            this.m_Latitude_Start.Location = new System.Drawing.Point(0, 78);
            this.m_Latitude_Start.Name = "m_Latitude_Start";
            this.m_Latitude_Start.Size = new System.Drawing.Size(98, 20);
            this.m_Latitude_Start.TabIndex = 2;
            this.m_Latitude_Start.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_Latitude_Start_DragDrop);
            this.m_Latitude_Start.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_Latitude_Start_DragEnter);
            // 
            // m_LocationName_Start
            // 
            this.m_LocationName_Start.AllowDrop = true;
            this.m_LocationName_Start.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_LocationName_Start.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.m_PathProfileBindingSource, "StartLocationName", true));
            this.m_LocationName_Start.Location = new System.Drawing.Point(0, 58);
            this.m_LocationName_Start.Name = "m_LocationName_Start";
            this.m_LocationName_Start.Size = new System.Drawing.Size(98, 20);
            this.m_LocationName_Start.TabIndex = 1;
            this.m_LocationName_Start.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_Latitude_Start_DragDrop);
            this.m_LocationName_Start.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_Latitude_Start_DragEnter);
            // 
            // m_EndLocationGroupControl
            // 
            this.m_EndLocationGroupControl.AllowDrop = true;
            this.m_EndLocationGroupControl.Appearance.ForeColor = System.Drawing.Color.Black;
            this.m_EndLocationGroupControl.Appearance.Options.UseForeColor = true;
            this.m_EndLocationGroupControl.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_EndLocationGroupControl.AppearanceCaption.ForeColor = System.Drawing.Color.Black;
            this.m_EndLocationGroupControl.AppearanceCaption.Options.UseFont = true;
            this.m_EndLocationGroupControl.AppearanceCaption.Options.UseForeColor = true;
            this.m_EndLocationGroupControl.Controls.Add(this.m_QueryRadioButton_End);
            this.m_EndLocationGroupControl.Controls.Add(this.m_AntennaHeight_End);
            this.m_EndLocationGroupControl.Controls.Add(this.m_Longitude_End);
            this.m_EndLocationGroupControl.Controls.Add(this.m_Latitude_End);
            this.m_EndLocationGroupControl.Controls.Add(this.m_LocationName_End);
            this.m_EndLocationGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_EndLocationGroupControl.Location = new System.Drawing.Point(0, 0);
            this.m_EndLocationGroupControl.Name = "m_EndLocationGroupControl";
            this.m_EndLocationGroupControl.Size = new System.Drawing.Size(94, 143);
            this.m_EndLocationGroupControl.TabIndex = 2;
            this.m_EndLocationGroupControl.Text = " End Location";
            // 
            // m_QueryRadioButton_End
            // 
            this.m_QueryRadioButton_End.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_QueryRadioButton_End.Location = new System.Drawing.Point(2, 25);
            this.m_QueryRadioButton_End.Name = "m_QueryRadioButton_End";
            this.m_QueryRadioButton_End.Size = new System.Drawing.Size(87, 23);
            this.m_QueryRadioButton_End.TabIndex = 10;
            this.m_QueryRadioButton_End.Text = "Add / Query";
            this.m_QueryRadioButton_End.Click += new System.EventHandler(this.m_QueryRadioButton_End_Click);
            // 
            // m_AntennaHeight_End
            // 
            this.m_AntennaHeight_End.AllowDrop = true;
            this.m_AntennaHeight_End.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_AntennaHeight_End.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.m_PathProfileBindingSource, "EndAntennaHeightOfSelectedType", true));
            this.m_AntennaHeight_End.Location = new System.Drawing.Point(0, 120);
            this.m_AntennaHeight_End.Name = "m_AntennaHeight_End";
            this.m_AntennaHeight_End.Size = new System.Drawing.Size(98, 20);
            this.m_AntennaHeight_End.TabIndex = 8;
            this.m_AntennaHeight_End.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.m_AntennaHeight__FormatEditValue);
            this.m_AntennaHeight_End.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_Longitude_End_DragDrop);
            this.m_AntennaHeight_End.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_Latitude_End_DragEnter);
            // 
            // m_Longitude_End
            // 
            this.m_Longitude_End.AllowDrop = true;
            this.m_Longitude_End.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Longitude_End.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.m_PathProfileBindingSource, "EndLocationLongitude", true));
            this.m_Longitude_End.Location = new System.Drawing.Point(0, 99);
            this.m_Longitude_End.Name = "m_Longitude_End";
            this.m_Longitude_End.Size = new System.Drawing.Size(98, 20);
            this.m_Longitude_End.TabIndex = 7;
            this.m_Longitude_End.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_Longitude_End_DragDrop);
            this.m_Longitude_End.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_Latitude_End_DragEnter);
            // 
            // m_Latitude_End
            // 
            this.m_Latitude_End.AllowDrop = true;
            this.m_Latitude_End.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Latitude_End.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.m_PathProfileBindingSource, "EndLocationLatitude", true));
            this.m_Latitude_End.Location = new System.Drawing.Point(0, 78);
            this.m_Latitude_End.Name = "m_Latitude_End";
            this.m_Latitude_End.Size = new System.Drawing.Size(98, 20);
            this.m_Latitude_End.TabIndex = 6;
            this.m_Latitude_End.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_Longitude_End_DragDrop);
            this.m_Latitude_End.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_Latitude_End_DragEnter);
            // 
            // m_LocationName_End
            // 
            this.m_LocationName_End.AllowDrop = true;
            this.m_LocationName_End.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_LocationName_End.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.m_PathProfileBindingSource, "EndLocationName", true));
            this.m_LocationName_End.Location = new System.Drawing.Point(0, 57);
            this.m_LocationName_End.Name = "m_LocationName_End";
            this.m_LocationName_End.Size = new System.Drawing.Size(98, 20);
            this.m_LocationName_End.TabIndex = 5;
            this.m_LocationName_End.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_Longitude_End_DragDrop);
            this.m_LocationName_End.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_Latitude_End_DragEnter);
            // 
            // m_LocationPanel
            // 
            this.m_LocationPanel.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.m_LocationPanel.Appearance.Options.UseBorderColor = true;
            this.m_LocationPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_LocationPanel.Controls.Add(this.panelControl3);
            this.m_LocationPanel.Controls.Add(this.groupControl1);
            this.m_LocationPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_LocationPanel.Location = new System.Drawing.Point(0, 31);
            this.m_LocationPanel.Name = "m_LocationPanel";
            this.m_LocationPanel.Size = new System.Drawing.Size(314, 147);
            this.m_LocationPanel.TabIndex = 1;
            // 
            // m_ProfilePropertiesPanel
            // 
            this.m_ProfilePropertiesPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_ProfilePropertiesPanel.Controls.Add(this.panelControl5);
            this.m_ProfilePropertiesPanel.Controls.Add(this.groupControl4);
            this.m_ProfilePropertiesPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_ProfilePropertiesPanel.Location = new System.Drawing.Point(0, 178);
            this.m_ProfilePropertiesPanel.Name = "m_ProfilePropertiesPanel";
            this.m_ProfilePropertiesPanel.Size = new System.Drawing.Size(314, 196);
            this.m_ProfilePropertiesPanel.TabIndex = 12;
            // 
            // panelControl5
            // 
            this.panelControl5.Controls.Add(this.m_PathProfilePropertiesGroupControl);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl5.Location = new System.Drawing.Point(114, 0);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(200, 196);
            this.panelControl5.TabIndex = 2;
            // 
            // m_PathProfilePropertiesGroupControl
            // 
            this.m_PathProfilePropertiesGroupControl.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_PathProfilePropertiesGroupControl.AppearanceCaption.ForeColor = System.Drawing.Color.Black;
            this.m_PathProfilePropertiesGroupControl.AppearanceCaption.Options.UseFont = true;
            this.m_PathProfilePropertiesGroupControl.AppearanceCaption.Options.UseForeColor = true;
            this.m_PathProfilePropertiesGroupControl.Controls.Add(this.m_FresnelZoneNumber);
            this.m_PathProfilePropertiesGroupControl.Controls.Add(this.m_TerrainDataSourcePullDownList);
            this.m_PathProfilePropertiesGroupControl.Controls.Add(this.m_FresnelClearance);
            this.m_PathProfilePropertiesGroupControl.Controls.Add(this.m_Frequency);
            this.m_PathProfilePropertiesGroupControl.Controls.Add(this.m_kFactor);
            this.m_PathProfilePropertiesGroupControl.Controls.Add(this.m_PointSpacing);
            this.m_PathProfilePropertiesGroupControl.Controls.Add(this.m_PathBearing);
            this.m_PathProfilePropertiesGroupControl.Controls.Add(this.m_PathLength);
            this.m_PathProfilePropertiesGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_PathProfilePropertiesGroupControl.Location = new System.Drawing.Point(2, 2);
            this.m_PathProfilePropertiesGroupControl.Name = "m_PathProfilePropertiesGroupControl";
            this.m_PathProfilePropertiesGroupControl.Size = new System.Drawing.Size(196, 192);
            this.m_PathProfilePropertiesGroupControl.TabIndex = 2;
            this.m_PathProfilePropertiesGroupControl.Text = " Path Profile Properties";
            // 
            // m_FresnelZoneNumber
            // 
            this.m_FresnelZoneNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_FresnelZoneNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.m_PathProfileBindingSource, "FresnelZoneNumber", true));
            this.m_FresnelZoneNumber.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_FresnelZoneNumber.Location = new System.Drawing.Point(0, 149);
            this.m_FresnelZoneNumber.Name = "m_FresnelZoneNumber";
            this.m_FresnelZoneNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_FresnelZoneNumber.Properties.IsFloatValue = false;
            this.m_FresnelZoneNumber.Properties.Mask.EditMask = "N00";
            this.m_FresnelZoneNumber.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_FresnelZoneNumber.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_FresnelZoneNumber.Size = new System.Drawing.Size(196, 20);
            this.m_FresnelZoneNumber.TabIndex = 18;
            // 
            // m_TerrainDataSourcePullDownList
            // 
            this.m_TerrainDataSourcePullDownList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_TerrainDataSourcePullDownList.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.m_PathProfileBindingSource, "TerrainDataSource", true));
            this.m_TerrainDataSourcePullDownList.Location = new System.Drawing.Point(0, 107);
            this.m_TerrainDataSourcePullDownList.Name = "m_TerrainDataSourcePullDownList";
            this.m_TerrainDataSourcePullDownList.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_TerrainDataSourcePullDownList.Size = new System.Drawing.Size(196, 20);
            this.m_TerrainDataSourcePullDownList.TabIndex = 17;
            // 
            // m_FresnelClearance
            // 
            this.m_FresnelClearance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_FresnelClearance.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.m_PathProfileBindingSource, "FresnelClearanceRatio", true));
            this.m_FresnelClearance.Location = new System.Drawing.Point(0, 170);
            this.m_FresnelClearance.Name = "m_FresnelClearance";
            this.m_FresnelClearance.Size = new System.Drawing.Size(196, 20);
            this.m_FresnelClearance.TabIndex = 16;
            // 
            // m_Frequency
            // 
            this.m_Frequency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Frequency.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.m_PathProfileBindingSource, "Frequency", true));
            this.m_Frequency.Location = new System.Drawing.Point(0, 128);
            this.m_Frequency.Name = "m_Frequency";
            this.m_Frequency.Size = new System.Drawing.Size(196, 20);
            this.m_Frequency.TabIndex = 15;
            // 
            // m_kFactor
            // 
            this.m_kFactor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_kFactor.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.m_PathProfileBindingSource, "kFactor", true));
            this.m_kFactor.Location = new System.Drawing.Point(0, 86);
            this.m_kFactor.Name = "m_kFactor";
            this.m_kFactor.Size = new System.Drawing.Size(196, 20);
            this.m_kFactor.TabIndex = 14;
            // 
            // m_PointSpacing
            // 
            this.m_PointSpacing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_PointSpacing.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.m_PathProfileBindingSource, "PointSpacing", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "#. m"));
            this.m_PointSpacing.Location = new System.Drawing.Point(0, 65);
            this.m_PointSpacing.Name = "m_PointSpacing";
            this.m_PointSpacing.Size = new System.Drawing.Size(196, 20);
            this.m_PointSpacing.TabIndex = 13;
            this.m_PointSpacing.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.m_PointSpacing_FormatEditValue);
            // 
            // m_PathBearing
            // 
            this.m_PathBearing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_PathBearing.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.m_PathProfileBindingSource, "Bearing", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N2"));
            this.m_PathBearing.Location = new System.Drawing.Point(0, 44);
            this.m_PathBearing.Name = "m_PathBearing";
            this.m_PathBearing.Properties.AppearanceReadOnly.Image = global::LibRadioControls.Properties.Resources.AddMapToWorkspace16x16I;
            this.m_PathBearing.Properties.AppearanceReadOnly.Options.UseImage = true;
            this.m_PathBearing.Properties.ReadOnly = true;
            this.m_PathBearing.Size = new System.Drawing.Size(196, 20);
            this.m_PathBearing.TabIndex = 12;
            this.m_PathBearing.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.m_PathBearing_FormatEditValue);
            // 
            // m_PathLength
            // 
            this.m_PathLength.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_PathLength.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.m_PathProfileBindingSource, "Length", true));
            this.m_PathLength.Location = new System.Drawing.Point(0, 22);
            this.m_PathLength.Name = "m_PathLength";
            this.m_PathLength.Properties.ReadOnly = true;
            this.m_PathLength.Size = new System.Drawing.Size(196, 20);
            this.m_PathLength.TabIndex = 11;
            this.m_PathLength.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.m_PathLength_FormatEditValue);
            // 
            // groupControl4
            // 
            this.groupControl4.Controls.Add(this.labelControl14);
            this.groupControl4.Controls.Add(this.labelControl13);
            this.groupControl4.Controls.Add(this.labelControl12);
            this.groupControl4.Controls.Add(this.labelControl7);
            this.groupControl4.Controls.Add(this.labelControl8);
            this.groupControl4.Controls.Add(this.labelControl9);
            this.groupControl4.Controls.Add(this.labelControl10);
            this.groupControl4.Controls.Add(this.labelControl11);
            this.groupControl4.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupControl4.Location = new System.Drawing.Point(0, 0);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.Size = new System.Drawing.Size(114, 196);
            this.groupControl4.TabIndex = 1;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(9, 176);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(86, 13);
            this.labelControl14.TabIndex = 19;
            this.labelControl14.Text = "Fresnel Clearance";
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(8, 154);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(102, 13);
            this.labelControl13.TabIndex = 7;
            this.labelControl13.Text = "Fresnel Zone Number";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(8, 132);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(51, 13);
            this.labelControl12.TabIndex = 6;
            this.labelControl12.Text = "Frequency";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(8, 112);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(70, 13);
            this.labelControl7.TabIndex = 5;
            this.labelControl7.Text = "Terrain Source";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(8, 91);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(40, 13);
            this.labelControl8.TabIndex = 4;
            this.labelControl8.Text = "k-Factor";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(8, 70);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(64, 13);
            this.labelControl9.TabIndex = 3;
            this.labelControl9.Text = "Point Spacing";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(8, 49);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(61, 13);
            this.labelControl10.TabIndex = 2;
            this.labelControl10.Text = "Path Bearing";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(8, 28);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(58, 13);
            this.labelControl11.TabIndex = 1;
            this.labelControl11.Text = "Path Length";
            // 
            // bevelLine3
            // 
            this.bevelLine3.Angle = 90;
            this.bevelLine3.Location = new System.Drawing.Point(0, 153);
            this.bevelLine3.Name = "bevelLine3";
            this.bevelLine3.Size = new System.Drawing.Size(113, 2);
            this.bevelLine3.TabIndex = 8;
            // 
            // bevelLine4
            // 
            this.bevelLine4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine4.Angle = 90;
            this.bevelLine4.Location = new System.Drawing.Point(-1, 87);
            this.bevelLine4.Name = "bevelLine4";
            this.bevelLine4.Size = new System.Drawing.Size(331, 2);
            this.bevelLine4.TabIndex = 9;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.m_MenuBarBottom});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_MessageStaticText,
            this.barEditItem1});
            this.barManager1.MaxItemId = 3;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar1,
            this.repositoryItemProgressBar2});
            this.barManager1.StatusBar = this.m_MenuBarBottom;
            // 
            // m_MenuBarBottom
            // 
            this.m_MenuBarBottom.BarName = "Statusbar";
            this.m_MenuBarBottom.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.m_MenuBarBottom.DockCol = 0;
            this.m_MenuBarBottom.DockRow = 0;
            this.m_MenuBarBottom.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.m_MenuBarBottom.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_MessageStaticText, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.m_MenuBarBottom.OptionsBar.AllowQuickCustomization = false;
            this.m_MenuBarBottom.OptionsBar.DrawDragBorder = false;
            this.m_MenuBarBottom.OptionsBar.MultiLine = true;
            this.m_MenuBarBottom.OptionsBar.UseWholeRow = true;
            this.m_MenuBarBottom.Text = "Statusbar";
            this.m_MenuBarBottom.Visible = false;
            // 
            // m_MessageStaticText
            // 
            this.m_MessageStaticText.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_MessageStaticText.Glyph = global::LibRadioControls.Properties.Resources.RedCrossInRedCircle16x16;
            this.m_MessageStaticText.Id = 0;
            this.m_MessageStaticText.Name = "m_MessageStaticText";
            this.m_MessageStaticText.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "barEditItem1";
            this.barEditItem1.Edit = this.repositoryItemProgressBar1;
            this.barEditItem1.Id = 1;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // repositoryItemProgressBar2
            // 
            this.repositoryItemProgressBar2.Name = "repositoryItemProgressBar2";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.m_ProgresBarControl);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 374);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(314, 33);
            this.panel1.TabIndex = 13;
            // 
            // m_ProgresBarControl
            // 
            this.m_ProgresBarControl.Location = new System.Drawing.Point(9, 7);
            this.m_ProgresBarControl.Name = "m_ProgresBarControl";
            this.m_ProgresBarControl.Size = new System.Drawing.Size(296, 18);
            this.m_ProgresBarControl.TabIndex = 0;
            // 
            // PathProfileDefinitionEditor
            // 
            this.AutoScroll = true;
            this.AutoSize = true;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.m_ProfilePropertiesPanel);
            this.Controls.Add(this.bevelLine3);
            this.Controls.Add(this.bevelLine4);
            this.Controls.Add(this.m_LocationPanel);
            this.Controls.Add(this.m_PathProfileNamePanel);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PathProfileDefinitionEditor";
            this.Size = new System.Drawing.Size(314, 430);
            this.Leave += new System.EventHandler(this.PathProfileDefinitionEditor_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.m_PathProfileNamePanel)).EndInit();
            this.m_PathProfileNamePanel.ResumeLayout(false);
            this.m_PathProfileNamePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PathProfileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PathProfileBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_AntennaHeightTypeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.m_SplitContainer1.Panel1.ResumeLayout(false);
            this.m_SplitContainer1.Panel2.ResumeLayout(false);
            this.m_SplitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_StartLocationGroupControl)).EndInit();
            this.m_StartLocationGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_AntennaHeight_Start.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_Longitude_Start.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_Latitude_Start.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_LocationName_Start.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_EndLocationGroupControl)).EndInit();
            this.m_EndLocationGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_AntennaHeight_End.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_Longitude_End.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_Latitude_End.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_LocationName_End.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_LocationPanel)).EndInit();
            this.m_LocationPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ProfilePropertiesPanel)).EndInit();
            this.m_ProfilePropertiesPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_PathProfilePropertiesGroupControl)).EndInit();
            this.m_PathProfilePropertiesGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_FresnelZoneNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_TerrainDataSourcePullDownList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_FresnelClearance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_Frequency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_kFactor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PointSpacing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PathBearing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PathLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            this.groupControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ProgresBarControl.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl m_PathProfileNamePanel;
        private DevExpress.XtraEditors.TextEdit m_PathProfileName;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private System.Windows.Forms.SplitContainer m_SplitContainer1;
        private DevExpress.XtraEditors.GroupControl m_StartLocationGroupControl;
        private DevExpress.XtraEditors.TextEdit m_AntennaHeight_Start;
        private DevExpress.XtraEditors.TextEdit m_Longitude_Start;
        private DevExpress.XtraEditors.TextEdit m_Latitude_Start;
        private DevExpress.XtraEditors.TextEdit m_LocationName_Start;
        private DevExpress.XtraEditors.GroupControl m_EndLocationGroupControl;
        private DevExpress.XtraEditors.TextEdit m_AntennaHeight_End;
        private DevExpress.XtraEditors.TextEdit m_Longitude_End;
        private DevExpress.XtraEditors.TextEdit m_Latitude_End;
        private DevExpress.XtraEditors.TextEdit m_LocationName_End;
        private DevExpress.XtraEditors.PanelControl m_LocationPanel;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SimpleButton m_QueryRadioButton_Start;
        private DevExpress.XtraEditors.SimpleButton m_QueryRadioButton_End;
        private LibControls.BevelLine bevelLine3;
        private LibControls.BevelLine bevelLine4;
        private DevExpress.XtraEditors.PanelControl m_ProfilePropertiesPanel;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private System.Windows.Forms.BindingSource m_PathProfileBindingSource;
        private DevExpress.XtraEditors.GroupControl m_PathProfilePropertiesGroupControl;
        private DevExpress.XtraEditors.TextEdit m_FresnelClearance;
        private DevExpress.XtraEditors.TextEdit m_Frequency;
        private DevExpress.XtraEditors.TextEdit m_kFactor;
        private DevExpress.XtraEditors.TextEdit m_PointSpacing;
        private DevExpress.XtraEditors.TextEdit m_PathBearing;
        private DevExpress.XtraEditors.TextEdit m_PathLength;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.ComboBoxEdit m_TerrainDataSourcePullDownList;
        private DevExpress.XtraEditors.ComboBoxEdit m_AntennaHeightTypeComboBox;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.SpinEdit m_FresnelZoneNumber;
        private DevExpress.XtraEditors.SimpleButton m_Refresh_Button1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar m_MenuBarBottom;
        private DevExpress.XtraBars.BarStaticItem m_MessageStaticText;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar2;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.ProgressBarControl m_ProgresBarControl;
    }
}
