using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
namespace LibRadioControls.Editors
{
    partial class AntennaPatternEditor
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
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AntennaPatternEditor));
          this.m_TopPanel = new DevExpress.XtraEditors.PanelControl();
          this.m_ComboBox_Model = new DevExpress.XtraEditors.ComboBoxEdit();
          this.m_ComboBox_Make = new DevExpress.XtraEditors.ComboBoxEdit();
          this.m_ModelLabel = new DevExpress.XtraEditors.LabelControl();
          this.m_MakeLabel = new DevExpress.XtraEditors.LabelControl();
          this.m_BottomPanel = new DevExpress.XtraEditors.PanelControl();
          this.m_ElevationGroup = new DevExpress.XtraEditors.GroupControl();
          this.m_Text_MechanicalDowntilt = new DevExpress.XtraEditors.TextEdit();
          this.m_AntennaPatternEditorBindingSource = new System.Windows.Forms.BindingSource(this.components);
          this.m_Text_ElectricalDowntilt = new DevExpress.XtraEditors.TextEdit();
          this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
          this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
          this.m_TrackBar_MechanicalDowntilt = new DevExpress.XtraEditors.TrackBarControl();
          this.m_AzimuthalGroup = new DevExpress.XtraEditors.GroupControl();
          this.m_Text_Azimuth = new DevExpress.XtraEditors.TextEdit();
          this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
          this.m_TrackBar_Azimuth = new DevExpress.XtraEditors.TrackBarControl();
          this.m_MidPanel = new DevExpress.XtraEditors.PanelControl();
          this.m_TabControl = new DevExpress.XtraTab.XtraTabControl();
          this.m_PreviewPage = new DevExpress.XtraTab.XtraTabPage();
          this.m_VPreviewGraphPanel = new DevExpress.XtraEditors.PanelControl();
          this.m_HPreviewGraphPanel = new DevExpress.XtraEditors.PanelControl();
          this.m_AntennaInfoRichText = new System.Windows.Forms.RichTextBox();
          this.m_HPatternGraphTabPage = new DevExpress.XtraTab.XtraTabPage();
          this.m_HPatternGraph = new LibRadioControls.Editors.AntennaPatternGraph();
          this.m_VPatternGraphTabPage = new DevExpress.XtraTab.XtraTabPage();
          this.m_VPatternGraph = new LibRadioControls.Editors.AntennaPatternGraph();
          this.m_BarManager = new DevExpress.XtraBars.BarManager(this.components);
          this.bar2 = new DevExpress.XtraBars.Bar();
          this.mnuButtonNew = new DevExpress.XtraBars.BarButtonItem();
          this.mnuButtonOpen = new DevExpress.XtraBars.BarButtonItem();
          this.mnuButtonSave = new DevExpress.XtraBars.BarButtonItem();
          this.mnuButtonPrint = new DevExpress.XtraBars.BarButtonItem();
          this.mnuButtonCopy = new DevExpress.XtraBars.BarButtonItem();
          this.mnuButtonPaste = new DevExpress.XtraBars.BarButtonItem();
          this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
          this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
          this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
          this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
          this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
          ((System.ComponentModel.ISupportInitialize)(this.m_TopPanel)).BeginInit();
          this.m_TopPanel.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.m_ComboBox_Model.Properties)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.m_ComboBox_Make.Properties)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.m_BottomPanel)).BeginInit();
          this.m_BottomPanel.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.m_ElevationGroup)).BeginInit();
          this.m_ElevationGroup.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.m_Text_MechanicalDowntilt.Properties)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.m_AntennaPatternEditorBindingSource)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.m_Text_ElectricalDowntilt.Properties)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.m_TrackBar_MechanicalDowntilt.Properties)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.m_AzimuthalGroup)).BeginInit();
          this.m_AzimuthalGroup.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.m_Text_Azimuth.Properties)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.m_TrackBar_Azimuth.Properties)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.m_MidPanel)).BeginInit();
          this.m_MidPanel.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.m_TabControl)).BeginInit();
          this.m_TabControl.SuspendLayout();
          this.m_PreviewPage.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.m_VPreviewGraphPanel)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.m_HPreviewGraphPanel)).BeginInit();
          this.m_HPatternGraphTabPage.SuspendLayout();
          this.m_VPatternGraphTabPage.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).BeginInit();
          this.SuspendLayout();
          // 
          // m_TopPanel
          // 
          this.m_TopPanel.Controls.Add(this.m_ComboBox_Model);
          this.m_TopPanel.Controls.Add(this.m_ComboBox_Make);
          this.m_TopPanel.Controls.Add(this.m_ModelLabel);
          this.m_TopPanel.Controls.Add(this.m_MakeLabel);
          this.m_TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
          this.m_TopPanel.Location = new System.Drawing.Point(0, 30);
          this.m_TopPanel.Name = "m_TopPanel";
          this.m_TopPanel.Size = new System.Drawing.Size(468, 37);
          this.m_TopPanel.TabIndex = 0;
          // 
          // m_ComboBox_Model
          // 
          this.m_ComboBox_Model.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.m_ComboBox_Model.Location = new System.Drawing.Point(253, 7);
          this.m_ComboBox_Model.Name = "m_ComboBox_Model";
          this.m_ComboBox_Model.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
          this.m_ComboBox_Model.Properties.DropDownRows = 12;
          this.m_ComboBox_Model.Size = new System.Drawing.Size(204, 20);
          this.m_ComboBox_Model.TabIndex = 7;
          this.m_ComboBox_Model.TextChanged += new System.EventHandler(this.m_ComboBox_Model_TextChanged);
          // 
          // m_ComboBox_Make
          // 
          this.m_ComboBox_Make.Location = new System.Drawing.Point(41, 7);
          this.m_ComboBox_Make.Name = "m_ComboBox_Make";
          this.m_ComboBox_Make.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
          this.m_ComboBox_Make.Properties.DropDownRows = 12;
          this.m_ComboBox_Make.Size = new System.Drawing.Size(143, 20);
          this.m_ComboBox_Make.TabIndex = 5;
          this.m_ComboBox_Make.TextChanged += new System.EventHandler(this.m_ComboBox_Make_TextChanged);
          // 
          // m_ModelLabel
          // 
          this.m_ModelLabel.Location = new System.Drawing.Point(219, 11);
          this.m_ModelLabel.Name = "m_ModelLabel";
          this.m_ModelLabel.Size = new System.Drawing.Size(28, 13);
          this.m_ModelLabel.TabIndex = 6;
          this.m_ModelLabel.Text = "Model";
          // 
          // m_MakeLabel
          // 
          this.m_MakeLabel.Location = new System.Drawing.Point(10, 11);
          this.m_MakeLabel.Name = "m_MakeLabel";
          this.m_MakeLabel.Size = new System.Drawing.Size(25, 13);
          this.m_MakeLabel.TabIndex = 4;
          this.m_MakeLabel.Text = "Make";
          // 
          // m_BottomPanel
          // 
          this.m_BottomPanel.Controls.Add(this.m_ElevationGroup);
          this.m_BottomPanel.Controls.Add(this.m_AzimuthalGroup);
          this.m_BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
          this.m_BottomPanel.Location = new System.Drawing.Point(0, 374);
          this.m_BottomPanel.Name = "m_BottomPanel";
          this.m_BottomPanel.Size = new System.Drawing.Size(468, 108);
          this.m_BottomPanel.TabIndex = 2;
          // 
          // m_ElevationGroup
          // 
          this.m_ElevationGroup.Controls.Add(this.m_Text_MechanicalDowntilt);
          this.m_ElevationGroup.Controls.Add(this.m_Text_ElectricalDowntilt);
          this.m_ElevationGroup.Controls.Add(this.labelControl3);
          this.m_ElevationGroup.Controls.Add(this.labelControl4);
          this.m_ElevationGroup.Controls.Add(this.m_TrackBar_MechanicalDowntilt);
          this.m_ElevationGroup.Location = new System.Drawing.Point(229, 6);
          this.m_ElevationGroup.Name = "m_ElevationGroup";
          this.m_ElevationGroup.Size = new System.Drawing.Size(234, 84);
          this.m_ElevationGroup.TabIndex = 1;
          this.m_ElevationGroup.Text = "Vertical Orientation";
          // 
          // m_Text_MechanicalDowntilt
          // 
          this.m_Text_MechanicalDowntilt.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.m_AntennaPatternEditorBindingSource, "MechanicalDowntilt", true));
          this.m_Text_MechanicalDowntilt.Location = new System.Drawing.Point(108, 52);
          this.m_Text_MechanicalDowntilt.Name = "m_Text_MechanicalDowntilt";
          this.m_Text_MechanicalDowntilt.Size = new System.Drawing.Size(36, 20);
          this.m_Text_MechanicalDowntilt.TabIndex = 4;
          // 
          // m_AntennaPatternEditorBindingSource
          // 
          this.m_AntennaPatternEditorBindingSource.DataSource = typeof(LibRadioControls.Editors.AntennaPatternEditor);
          this.m_AntennaPatternEditorBindingSource.CurrentChanged += new System.EventHandler(this.m_AntennaPatternEditorBindingSource_CurrentChanged);
          // 
          // m_Text_ElectricalDowntilt
          // 
          this.m_Text_ElectricalDowntilt.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.m_AntennaPatternEditorBindingSource, "ElectricalDowntilt", true));
          this.m_Text_ElectricalDowntilt.Location = new System.Drawing.Point(108, 28);
          this.m_Text_ElectricalDowntilt.Name = "m_Text_ElectricalDowntilt";
          this.m_Text_ElectricalDowntilt.Size = new System.Drawing.Size(36, 20);
          this.m_Text_ElectricalDowntilt.TabIndex = 3;
          // 
          // labelControl3
          // 
          this.labelControl3.Appearance.Options.UseTextOptions = true;
          this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
          this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
          this.labelControl3.Location = new System.Drawing.Point(6, 32);
          this.labelControl3.Name = "labelControl3";
          this.labelControl3.Size = new System.Drawing.Size(96, 13);
          this.labelControl3.TabIndex = 2;
          this.labelControl3.Text = "Electrical Downtilt";
          // 
          // labelControl4
          // 
          this.labelControl4.Appearance.Options.UseTextOptions = true;
          this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
          this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
          this.labelControl4.Location = new System.Drawing.Point(6, 56);
          this.labelControl4.Name = "labelControl4";
          this.labelControl4.Size = new System.Drawing.Size(96, 13);
          this.labelControl4.TabIndex = 1;
          this.labelControl4.Text = "Mechanical Downtilt";
          // 
          // m_TrackBar_MechanicalDowntilt
          // 
          this.m_TrackBar_MechanicalDowntilt.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.m_AntennaPatternEditorBindingSource, "MechanicalDowntilt", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
          this.m_TrackBar_MechanicalDowntilt.EditValue = null;
          this.m_TrackBar_MechanicalDowntilt.Location = new System.Drawing.Point(144, 51);
          this.m_TrackBar_MechanicalDowntilt.Margin = new System.Windows.Forms.Padding(0);
          this.m_TrackBar_MechanicalDowntilt.Name = "m_TrackBar_MechanicalDowntilt";
          this.m_TrackBar_MechanicalDowntilt.Properties.AutoSize = false;
          this.m_TrackBar_MechanicalDowntilt.Properties.Maximum = 90;
          this.m_TrackBar_MechanicalDowntilt.Properties.TickFrequency = 10;
          this.m_TrackBar_MechanicalDowntilt.Size = new System.Drawing.Size(90, 45);
          this.m_TrackBar_MechanicalDowntilt.TabIndex = 0;
          // 
          // m_AzimuthalGroup
          // 
          this.m_AzimuthalGroup.Controls.Add(this.m_Text_Azimuth);
          this.m_AzimuthalGroup.Controls.Add(this.labelControl1);
          this.m_AzimuthalGroup.Controls.Add(this.m_TrackBar_Azimuth);
          this.m_AzimuthalGroup.Location = new System.Drawing.Point(10, 6);
          this.m_AzimuthalGroup.Name = "m_AzimuthalGroup";
          this.m_AzimuthalGroup.Size = new System.Drawing.Size(213, 84);
          this.m_AzimuthalGroup.TabIndex = 0;
          this.m_AzimuthalGroup.Text = "Horizontal Orientation";
          // 
          // m_Text_Azimuth
          // 
          this.m_Text_Azimuth.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.m_AntennaPatternEditorBindingSource, "Azimuth", true));
          this.m_Text_Azimuth.EditValue = 0;
          this.m_Text_Azimuth.Location = new System.Drawing.Point(60, 29);
          this.m_Text_Azimuth.Name = "m_Text_Azimuth";
          this.m_Text_Azimuth.Size = new System.Drawing.Size(36, 20);
          this.m_Text_Azimuth.TabIndex = 4;
          // 
          // labelControl1
          // 
          this.labelControl1.Appearance.Options.UseTextOptions = true;
          this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
          this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
          this.labelControl1.Location = new System.Drawing.Point(5, 33);
          this.labelControl1.Name = "labelControl1";
          this.labelControl1.Size = new System.Drawing.Size(49, 13);
          this.labelControl1.TabIndex = 1;
          this.labelControl1.Text = "Azimuth";
          // 
          // m_TrackBar_Azimuth
          // 
          this.m_TrackBar_Azimuth.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.m_AntennaPatternEditorBindingSource, "Azimuth", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
          this.m_TrackBar_Azimuth.EditValue = null;
          this.m_TrackBar_Azimuth.Location = new System.Drawing.Point(99, 23);
          this.m_TrackBar_Azimuth.Margin = new System.Windows.Forms.Padding(0);
          this.m_TrackBar_Azimuth.Name = "m_TrackBar_Azimuth";
          this.m_TrackBar_Azimuth.Properties.AutoSize = false;
          this.m_TrackBar_Azimuth.Properties.Maximum = 360;
          this.m_TrackBar_Azimuth.Properties.NullText = "0";
          this.m_TrackBar_Azimuth.Properties.TickFrequency = 30;
          this.m_TrackBar_Azimuth.Size = new System.Drawing.Size(112, 45);
          this.m_TrackBar_Azimuth.TabIndex = 0;
          this.m_TrackBar_Azimuth.EditValueChanged += new System.EventHandler(this.m_TrackBar_Azimuth_EditValueChanged);
          // 
          // m_MidPanel
          // 
          this.m_MidPanel.Controls.Add(this.m_TabControl);
          this.m_MidPanel.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_MidPanel.Location = new System.Drawing.Point(0, 67);
          this.m_MidPanel.Name = "m_MidPanel";
          this.m_MidPanel.Size = new System.Drawing.Size(468, 307);
          this.m_MidPanel.TabIndex = 3;
          // 
          // m_TabControl
          // 
          this.m_TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_TabControl.Location = new System.Drawing.Point(2, 2);
          this.m_TabControl.MultiLine = DevExpress.Utils.DefaultBoolean.False;
          this.m_TabControl.Name = "m_TabControl";
          this.m_TabControl.SelectedTabPage = this.m_PreviewPage;
          this.m_TabControl.Size = new System.Drawing.Size(464, 303);
          this.m_TabControl.TabIndex = 0;
          this.m_TabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.m_PreviewPage,
            this.m_HPatternGraphTabPage,
            this.m_VPatternGraphTabPage});
          this.m_TabControl.Tag = "";
          this.m_TabControl.Text = "m_TabControl";
          this.m_TabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.m_TabControl_SelectedPageChanged);
          // 
          // m_PreviewPage
          // 
          this.m_PreviewPage.Controls.Add(this.m_VPreviewGraphPanel);
          this.m_PreviewPage.Controls.Add(this.m_HPreviewGraphPanel);
          this.m_PreviewPage.Controls.Add(this.m_AntennaInfoRichText);
          this.m_PreviewPage.Name = "m_PreviewPage";
          this.m_PreviewPage.Size = new System.Drawing.Size(455, 272);
          this.m_PreviewPage.Tag = "";
          this.m_PreviewPage.Text = "Preview";
          // 
          // m_VPreviewGraphPanel
          // 
          this.m_VPreviewGraphPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.m_VPreviewGraphPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
          this.m_VPreviewGraphPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
          this.m_VPreviewGraphPanel.Location = new System.Drawing.Point(3, 139);
          this.m_VPreviewGraphPanel.Name = "m_VPreviewGraphPanel";
          this.m_VPreviewGraphPanel.Size = new System.Drawing.Size(268, 128);
          this.m_VPreviewGraphPanel.TabIndex = 5;
          // 
          // m_HPreviewGraphPanel
          // 
          this.m_HPreviewGraphPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.m_HPreviewGraphPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
          this.m_HPreviewGraphPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
          this.m_HPreviewGraphPanel.Location = new System.Drawing.Point(3, 3);
          this.m_HPreviewGraphPanel.Name = "m_HPreviewGraphPanel";
          this.m_HPreviewGraphPanel.Size = new System.Drawing.Size(268, 128);
          this.m_HPreviewGraphPanel.TabIndex = 4;
          // 
          // m_AntennaInfoRichText
          // 
          this.m_AntennaInfoRichText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.m_AntennaInfoRichText.Location = new System.Drawing.Point(279, 3);
          this.m_AntennaInfoRichText.Name = "m_AntennaInfoRichText";
          this.m_AntennaInfoRichText.Size = new System.Drawing.Size(173, 264);
          this.m_AntennaInfoRichText.TabIndex = 3;
          this.m_AntennaInfoRichText.Text = "";
          // 
          // m_HPatternGraphTabPage
          // 
          this.m_HPatternGraphTabPage.Controls.Add(this.m_HPatternGraph);
          this.m_HPatternGraphTabPage.Name = "m_HPatternGraphTabPage";
          this.m_HPatternGraphTabPage.Size = new System.Drawing.Size(455, 272);
          this.m_HPatternGraphTabPage.Text = "Horizontal Plane";
          // 
          // m_HPatternGraph
          // 
          this.m_HPatternGraph.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_HPatternGraph.Location = new System.Drawing.Point(0, 0);
          this.m_HPatternGraph.Name = "m_HPatternGraph";
          this.m_HPatternGraph.Size = new System.Drawing.Size(455, 272);
          this.m_HPatternGraph.TabIndex = 0;
          // 
          // m_VPatternGraphTabPage
          // 
          this.m_VPatternGraphTabPage.Controls.Add(this.m_VPatternGraph);
          this.m_VPatternGraphTabPage.Name = "m_VPatternGraphTabPage";
          this.m_VPatternGraphTabPage.Size = new System.Drawing.Size(455, 272);
          this.m_VPatternGraphTabPage.Text = "Vertical Plane";
          // 
          // m_VPatternGraph
          // 
          this.m_VPatternGraph.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_VPatternGraph.Location = new System.Drawing.Point(0, 0);
          this.m_VPatternGraph.Name = "m_VPatternGraph";
          this.m_VPatternGraph.Size = new System.Drawing.Size(455, 272);
          this.m_VPatternGraph.TabIndex = 0;
          // 
          // m_BarManager
          // 
          this.m_BarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
          this.m_BarManager.DockControls.Add(this.barDockControlTop);
          this.m_BarManager.DockControls.Add(this.barDockControlBottom);
          this.m_BarManager.DockControls.Add(this.barDockControlLeft);
          this.m_BarManager.DockControls.Add(this.barDockControlRight);
          this.m_BarManager.Form = this;
          this.m_BarManager.Images = this.m_ImageList;
          this.m_BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mnuButtonNew,
            this.mnuButtonOpen,
            this.mnuButtonSave,
            this.mnuButtonPrint,
            this.mnuButtonCopy,
            this.mnuButtonPaste});
          this.m_BarManager.MainMenu = this.bar2;
          this.m_BarManager.MaxItemId = 8;
          // 
          // bar2
          // 
          this.bar2.BarName = "Custom 3";
          this.bar2.DockCol = 0;
          this.bar2.DockRow = 0;
          this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
          this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuButtonNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuButtonOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuButtonSave),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.mnuButtonPrint, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.mnuButtonCopy, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.mnuButtonPaste, false)});
          this.bar2.OptionsBar.AllowQuickCustomization = false;
          this.bar2.OptionsBar.DrawDragBorder = false;
          this.bar2.OptionsBar.UseWholeRow = true;
          this.bar2.Text = "Custom 3";
          // 
          // mnuButtonNew
          // 
          this.mnuButtonNew.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
          this.mnuButtonNew.Caption = "New";
          this.mnuButtonNew.Id = 0;
          this.mnuButtonNew.ImageIndex = 1;
          this.mnuButtonNew.Name = "mnuButtonNew";
          this.mnuButtonNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuButtonNew_ItemClick);
          // 
          // mnuButtonOpen
          // 
          this.mnuButtonOpen.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
          this.mnuButtonOpen.Caption = "Open";
          this.mnuButtonOpen.Id = 1;
          this.mnuButtonOpen.ImageIndex = 2;
          this.mnuButtonOpen.Name = "mnuButtonOpen";
          this.mnuButtonOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuButtonOpen_ItemClick);
          // 
          // mnuButtonSave
          // 
          this.mnuButtonSave.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
          this.mnuButtonSave.Caption = "Save";
          this.mnuButtonSave.Id = 2;
          this.mnuButtonSave.ImageIndex = 0;
          this.mnuButtonSave.Name = "mnuButtonSave";
          this.mnuButtonSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuButtonSave_ItemClick);
          // 
          // mnuButtonPrint
          // 
          this.mnuButtonPrint.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
          this.mnuButtonPrint.Caption = "Print";
          this.mnuButtonPrint.Id = 3;
          this.mnuButtonPrint.ImageIndex = 3;
          this.mnuButtonPrint.Name = "mnuButtonPrint";
          // 
          // mnuButtonCopy
          // 
          this.mnuButtonCopy.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
          this.mnuButtonCopy.Caption = "Copy";
          this.mnuButtonCopy.Id = 4;
          this.mnuButtonCopy.ImageIndex = 6;
          this.mnuButtonCopy.Name = "mnuButtonCopy";
          this.mnuButtonCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuButtonCopy_ItemClick);
          // 
          // mnuButtonPaste
          // 
          this.mnuButtonPaste.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
          this.mnuButtonPaste.Caption = "Paste";
          this.mnuButtonPaste.Id = 5;
          this.mnuButtonPaste.ImageIndex = 5;
          this.mnuButtonPaste.Name = "mnuButtonPaste";
          // 
          // barDockControlTop
          // 
          this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
          this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
          this.barDockControlTop.Manager = this.m_BarManager;
          this.barDockControlTop.Size = new System.Drawing.Size(468, 30);
          // 
          // barDockControlBottom
          // 
          this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
          this.barDockControlBottom.Location = new System.Drawing.Point(0, 482);
          this.barDockControlBottom.Manager = this.m_BarManager;
          this.barDockControlBottom.Size = new System.Drawing.Size(468, 0);
          // 
          // barDockControlLeft
          // 
          this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
          this.barDockControlLeft.Location = new System.Drawing.Point(0, 30);
          this.barDockControlLeft.Manager = this.m_BarManager;
          this.barDockControlLeft.Size = new System.Drawing.Size(0, 452);
          // 
          // barDockControlRight
          // 
          this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
          this.barDockControlRight.Location = new System.Drawing.Point(468, 30);
          this.barDockControlRight.Manager = this.m_BarManager;
          this.barDockControlRight.Size = new System.Drawing.Size(0, 452);
          // 
          // m_ImageList
          // 
          this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
          this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
          this.m_ImageList.Images.SetKeyName(0, "Save16x16.png");
          this.m_ImageList.Images.SetKeyName(1, "New16x16.png");
          this.m_ImageList.Images.SetKeyName(2, "Open16x16.png");
          this.m_ImageList.Images.SetKeyName(3, "Print16x16.png");
          this.m_ImageList.Images.SetKeyName(4, "Design16x16.png");
          this.m_ImageList.Images.SetKeyName(5, "Paste16x16.png");
          this.m_ImageList.Images.SetKeyName(6, "Copy16x16.png");
          // 
          // AntennaPatternEditor
          // 
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
          this.Controls.Add(this.m_MidPanel);
          this.Controls.Add(this.m_BottomPanel);
          this.Controls.Add(this.m_TopPanel);
          this.Controls.Add(this.barDockControlLeft);
          this.Controls.Add(this.barDockControlRight);
          this.Controls.Add(this.barDockControlBottom);
          this.Controls.Add(this.barDockControlTop);
          this.DoubleBuffered = true;
          this.Name = "AntennaPatternEditor";
          this.Size = new System.Drawing.Size(468, 482);
          ((System.ComponentModel.ISupportInitialize)(this.m_TopPanel)).EndInit();
          this.m_TopPanel.ResumeLayout(false);
          this.m_TopPanel.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.m_ComboBox_Model.Properties)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.m_ComboBox_Make.Properties)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.m_BottomPanel)).EndInit();
          this.m_BottomPanel.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.m_ElevationGroup)).EndInit();
          this.m_ElevationGroup.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.m_Text_MechanicalDowntilt.Properties)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.m_AntennaPatternEditorBindingSource)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.m_Text_ElectricalDowntilt.Properties)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.m_TrackBar_MechanicalDowntilt.Properties)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.m_AzimuthalGroup)).EndInit();
          this.m_AzimuthalGroup.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.m_Text_Azimuth.Properties)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.m_TrackBar_Azimuth.Properties)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.m_MidPanel)).EndInit();
          this.m_MidPanel.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.m_TabControl)).EndInit();
          this.m_TabControl.ResumeLayout(false);
          this.m_PreviewPage.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.m_VPreviewGraphPanel)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.m_HPreviewGraphPanel)).EndInit();
          this.m_HPatternGraphTabPage.ResumeLayout(false);
          this.m_VPatternGraphTabPage.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).EndInit();
          this.ResumeLayout(false);

        }

      #endregion

      private PanelControl m_TopPanel;
      private PanelControl m_BottomPanel;
      private PanelControl m_MidPanel;
      private XtraTabControl m_TabControl;
      private XtraTabPage m_HPatternGraphTabPage;
      private XtraTabPage m_VPatternGraphTabPage;
      private AntennaPatternGraph m_HPatternGraph;
      private AntennaPatternGraph m_VPatternGraph;
      private ComboBoxEdit m_ComboBox_Model;
      private ComboBoxEdit m_ComboBox_Make;
      private LabelControl m_ModelLabel;
      private LabelControl m_MakeLabel;
      private DevExpress.XtraBars.BarManager m_BarManager;
      private DevExpress.XtraBars.Bar bar2;
      private DevExpress.XtraBars.BarButtonItem mnuButtonNew;
      private DevExpress.XtraBars.BarButtonItem mnuButtonOpen;
      private DevExpress.XtraBars.BarButtonItem mnuButtonSave;
      private DevExpress.XtraBars.BarButtonItem mnuButtonPrint;
      private DevExpress.XtraBars.BarButtonItem mnuButtonCopy;
      private DevExpress.XtraBars.BarButtonItem mnuButtonPaste;
      private DevExpress.XtraBars.BarDockControl barDockControlTop;
      private DevExpress.XtraBars.BarDockControl barDockControlBottom;
      private DevExpress.XtraBars.BarDockControl barDockControlLeft;
      private DevExpress.XtraBars.BarDockControl barDockControlRight;
      private ImageList m_ImageList;
      private GroupControl m_AzimuthalGroup;
      private DevExpress.XtraEditors.TrackBarControl m_TrackBar_Azimuth;
      private DevExpress.XtraEditors.LabelControl labelControl1;
      private DevExpress.XtraEditors.TextEdit m_Text_Azimuth;
      private GroupControl m_ElevationGroup;
      private DevExpress.XtraEditors.TextEdit m_Text_MechanicalDowntilt;
      private DevExpress.XtraEditors.TextEdit m_Text_ElectricalDowntilt;
      private DevExpress.XtraEditors.LabelControl labelControl3;
      private DevExpress.XtraEditors.LabelControl labelControl4;
      private DevExpress.XtraEditors.TrackBarControl m_TrackBar_MechanicalDowntilt;
      private XtraTabPage m_PreviewPage;
      private RichTextBox m_AntennaInfoRichText;
      private PanelControl m_VPreviewGraphPanel;
      private PanelControl m_HPreviewGraphPanel;
      private System.Windows.Forms.BindingSource m_AntennaPatternEditorBindingSource;
    }
}
