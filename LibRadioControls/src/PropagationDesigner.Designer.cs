namespace LibRadioControls
{
    partial class PropagationDesigner
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            DisposeResources();
            base.Dispose(disposing);
            System.GC.Collect();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropagationDesigner));
            this.m_SplitContainerControl_H1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.m_NavBarControl_Left = new DevExpress.XtraNavBar.NavBarControl();
            this.m_NavBarGroup_Analyzed = new DevExpress.XtraNavBar.NavBarGroup();
            this.m_NavBarGrouplContainer_Analized = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.m_PanelRadioBrowserHolder_Analyzed = new DevExpress.XtraEditors.PanelControl();
            this.m_NavBarGrouplContainer_NewProposed = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.m_PanelRadioBrowserHolder_NewProposed = new DevExpress.XtraEditors.PanelControl();
            this.m_PanelControl_AddNewPropesedToInterfering = new DevExpress.XtraEditors.PanelControl();
            this.m_Label_ToInterferingRadios = new DevExpress.XtraEditors.LabelControl();
            this.m_ComboBox_WhatToAddToInterfering = new DevExpress.XtraEditors.ComboBoxEdit();
            this.m_CheckBox_NewProposedRadio_AddToInterfering = new DevExpress.XtraEditors.CheckEdit();
            this.m_PanelControl_AddNewPropesedToAnalyzed = new DevExpress.XtraEditors.PanelControl();
            this.m_Label_ToAnalyzedRadios = new DevExpress.XtraEditors.LabelControl();
            this.m_ComboBox_WhatToAddToAnalyzed = new DevExpress.XtraEditors.ComboBoxEdit();
            this.m_CheckBox_NewProposedRadio_AddToAnalyzed = new DevExpress.XtraEditors.CheckEdit();
            this.m_NavBarGrouplContainer_Interfering = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.m_PanelRadioBrowserHolder_Interferors = new DevExpress.XtraEditors.PanelControl();
            this.m_NavBarGroup_NewProposed = new DevExpress.XtraNavBar.NavBarGroup();
            this.m_NavBarGroup_Interferors = new DevExpress.XtraNavBar.NavBarGroup();
            this.m_SplitContainerControl_V1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.m_TabControl_Inspectors = new DevExpress.XtraTab.XtraTabControl();
            this.m_TabPage_Inspectors_ObjectProperties = new DevExpress.XtraTab.XtraTabPage();
            this.m_PropertiesContentPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.m_TabPage_Inspectors_TerrainMap = new DevExpress.XtraTab.XtraTabPage();
            this.m_TabPage_Inspectrs_FSMap = new DevExpress.XtraTab.XtraTabPage();
            this.m_TabPage_Inspectors_CompositeMap = new DevExpress.XtraTab.XtraTabPage();
            this.m_TabPage_Inspectors_InterferenceMaps = new DevExpress.XtraTab.XtraTabPage();
            this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_BarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.m_ToolBar = new DevExpress.XtraBars.Bar();
            this.m_BarButton_NewPropagationStudy = new DevExpress.XtraBars.BarButtonItem();
            this.m_BarButton_OpenPropagationStudy = new DevExpress.XtraBars.BarButtonItem();
            this.m_BarButton_SavePropagationStudy = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuBar = new DevExpress.XtraBars.Bar();
            this.m_StatusBar = new DevExpress.XtraBars.Bar();
            this.m_StatusBarMessageLabel = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.navBarGroup2 = new DevExpress.XtraNavBar.NavBarGroup();
            this.m_BarButton_Calculate = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.m_SplitContainerControl_H1)).BeginInit();
            this.m_SplitContainerControl_H1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_NavBarControl_Left)).BeginInit();
            this.m_NavBarControl_Left.SuspendLayout();
            this.m_NavBarGrouplContainer_Analized.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PanelRadioBrowserHolder_Analyzed)).BeginInit();
            this.m_NavBarGrouplContainer_NewProposed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PanelRadioBrowserHolder_NewProposed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PanelControl_AddNewPropesedToInterfering)).BeginInit();
            this.m_PanelControl_AddNewPropesedToInterfering.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ComboBox_WhatToAddToInterfering.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_CheckBox_NewProposedRadio_AddToInterfering.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PanelControl_AddNewPropesedToAnalyzed)).BeginInit();
            this.m_PanelControl_AddNewPropesedToAnalyzed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ComboBox_WhatToAddToAnalyzed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_CheckBox_NewProposedRadio_AddToAnalyzed.Properties)).BeginInit();
            this.m_NavBarGrouplContainer_Interfering.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PanelRadioBrowserHolder_Interferors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_SplitContainerControl_V1)).BeginInit();
            this.m_SplitContainerControl_V1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_TabControl_Inspectors)).BeginInit();
            this.m_TabControl_Inspectors.SuspendLayout();
            this.m_TabPage_Inspectors_ObjectProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PropertiesContentPanelControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).BeginInit();
            this.SuspendLayout();
            // 
            // m_SplitContainerControl_H1
            // 
            this.m_SplitContainerControl_H1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_SplitContainerControl_H1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.m_SplitContainerControl_H1.Location = new System.Drawing.Point(0, 53);
            this.m_SplitContainerControl_H1.Name = "m_SplitContainerControl_H1";
            this.m_SplitContainerControl_H1.Panel1.Controls.Add(this.m_NavBarControl_Left);
            this.m_SplitContainerControl_H1.Panel1.Text = "m_SplitContainerControl_H1_LeftPanel";
            this.m_SplitContainerControl_H1.Panel2.Controls.Add(this.m_SplitContainerControl_V1);
            this.m_SplitContainerControl_H1.Panel2.Text = "m_SplitContainerControl_H1_RightPanel";
            this.m_SplitContainerControl_H1.Size = new System.Drawing.Size(800, 664);
            this.m_SplitContainerControl_H1.SplitterPosition = 417;
            this.m_SplitContainerControl_H1.TabIndex = 1;
            this.m_SplitContainerControl_H1.Text = "splitContainerControl1";
            // 
            // m_NavBarControl_Left
            // 
            this.m_NavBarControl_Left.ActiveGroup = this.m_NavBarGroup_Analyzed;
            this.m_NavBarControl_Left.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.m_NavBarControl_Left.Controls.Add(this.m_NavBarGrouplContainer_Analized);
            this.m_NavBarControl_Left.Controls.Add(this.m_NavBarGrouplContainer_NewProposed);
            this.m_NavBarControl_Left.Controls.Add(this.m_NavBarGrouplContainer_Interfering);
            this.m_NavBarControl_Left.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_NavBarControl_Left.ExplorerBarGroupInterval = 12;
            this.m_NavBarControl_Left.ExplorerBarGroupOuterIndent = 12;
            this.m_NavBarControl_Left.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.m_NavBarGroup_NewProposed,
            this.m_NavBarGroup_Analyzed,
            this.m_NavBarGroup_Interferors});
            this.m_NavBarControl_Left.Location = new System.Drawing.Point(0, 0);
            this.m_NavBarControl_Left.Name = "m_NavBarControl_Left";
            this.m_NavBarControl_Left.Padding = new System.Windows.Forms.Padding(12);
            this.m_NavBarControl_Left.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.ExplorerBar;
            this.m_NavBarControl_Left.Size = new System.Drawing.Size(373, 660);
            this.m_NavBarControl_Left.TabIndex = 0;
            this.m_NavBarControl_Left.View = new DevExpress.XtraNavBar.ViewInfo.SkinExplorerBarViewInfoRegistrator();
            this.m_NavBarControl_Left.ClientSizeChanged += new System.EventHandler(this.m_NavBarControl_Left_ClientSizeChanged);
            // 
            // m_NavBarGroup_Analyzed
            // 
            this.m_NavBarGroup_Analyzed.Appearance.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.m_NavBarGroup_Analyzed.Appearance.BackColor2 = System.Drawing.Color.White;
            this.m_NavBarGroup_Analyzed.Appearance.ForeColor = System.Drawing.Color.DarkBlue;
            this.m_NavBarGroup_Analyzed.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.m_NavBarGroup_Analyzed.Appearance.Options.UseBackColor = true;
            this.m_NavBarGroup_Analyzed.Appearance.Options.UseForeColor = true;
            this.m_NavBarGroup_Analyzed.Caption = "Analyzed Radio(l_Saturation) ●";
            this.m_NavBarGroup_Analyzed.ControlContainer = this.m_NavBarGrouplContainer_Analized;
            this.m_NavBarGroup_Analyzed.Expanded = true;
            this.m_NavBarGroup_Analyzed.GroupClientHeight = 170;
            this.m_NavBarGroup_Analyzed.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.m_NavBarGroup_Analyzed.Name = "m_NavBarGroup_Analyzed";
            // 
            // m_NavBarGrouplContainer_Analized
            // 
            this.m_NavBarGrouplContainer_Analized.Controls.Add(this.m_PanelRadioBrowserHolder_Analyzed);
            this.m_NavBarGrouplContainer_Analized.Name = "m_NavBarGrouplContainer_Analized";
            this.m_NavBarGrouplContainer_Analized.Size = new System.Drawing.Size(370, 166);
            this.m_NavBarGrouplContainer_Analized.TabIndex = 0;
            // 
            // m_PanelRadioBrowserHolder_Analyzed
            // 
            this.m_PanelRadioBrowserHolder_Analyzed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_PanelRadioBrowserHolder_Analyzed.Location = new System.Drawing.Point(0, 0);
            this.m_PanelRadioBrowserHolder_Analyzed.Name = "m_PanelRadioBrowserHolder_Analyzed";
            this.m_PanelRadioBrowserHolder_Analyzed.Size = new System.Drawing.Size(370, 166);
            this.m_PanelRadioBrowserHolder_Analyzed.TabIndex = 2;
            this.m_PanelRadioBrowserHolder_Analyzed.Text = "panelControl1";
            // 
            // m_NavBarGrouplContainer_NewProposed
            // 
            this.m_NavBarGrouplContainer_NewProposed.Controls.Add(this.m_PanelRadioBrowserHolder_NewProposed);
            this.m_NavBarGrouplContainer_NewProposed.Controls.Add(this.m_PanelControl_AddNewPropesedToInterfering);
            this.m_NavBarGrouplContainer_NewProposed.Controls.Add(this.m_PanelControl_AddNewPropesedToAnalyzed);
            this.m_NavBarGrouplContainer_NewProposed.Name = "m_NavBarGrouplContainer_NewProposed";
            this.m_NavBarGrouplContainer_NewProposed.Size = new System.Drawing.Size(370, 206);
            this.m_NavBarGrouplContainer_NewProposed.TabIndex = 1;
            // 
            // m_PanelRadioBrowserHolder_NewProposed
            // 
            this.m_PanelRadioBrowserHolder_NewProposed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_PanelRadioBrowserHolder_NewProposed.Location = new System.Drawing.Point(0, 64);
            this.m_PanelRadioBrowserHolder_NewProposed.Name = "m_PanelRadioBrowserHolder_NewProposed";
            this.m_PanelRadioBrowserHolder_NewProposed.Size = new System.Drawing.Size(370, 142);
            this.m_PanelRadioBrowserHolder_NewProposed.TabIndex = 6;
            this.m_PanelRadioBrowserHolder_NewProposed.Text = "panelControl1";
            // 
            // m_PanelControl_AddNewPropesedToInterfering
            // 
            this.m_PanelControl_AddNewPropesedToInterfering.Controls.Add(this.m_Label_ToInterferingRadios);
            this.m_PanelControl_AddNewPropesedToInterfering.Controls.Add(this.m_ComboBox_WhatToAddToInterfering);
            this.m_PanelControl_AddNewPropesedToInterfering.Controls.Add(this.m_CheckBox_NewProposedRadio_AddToInterfering);
            this.m_PanelControl_AddNewPropesedToInterfering.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_PanelControl_AddNewPropesedToInterfering.Location = new System.Drawing.Point(0, 32);
            this.m_PanelControl_AddNewPropesedToInterfering.Name = "m_PanelControl_AddNewPropesedToInterfering";
            this.m_PanelControl_AddNewPropesedToInterfering.Size = new System.Drawing.Size(370, 32);
            this.m_PanelControl_AddNewPropesedToInterfering.TabIndex = 5;
            this.m_PanelControl_AddNewPropesedToInterfering.Text = "panelControl1";
            // 
            // m_Label_ToInterferingRadios
            // 
            this.m_Label_ToInterferingRadios.Location = new System.Drawing.Point(205, 10);
            this.m_Label_ToInterferingRadios.Name = "m_Label_ToInterferingRadios";
            this.m_Label_ToInterferingRadios.Size = new System.Drawing.Size(119, 13);
            this.m_Label_ToInterferingRadios.TabIndex = 11;
            this.m_Label_ToInterferingRadios.Text = "to Interfering Radio(l_Saturation) ◊";
            // 
            // m_ComboBox_WhatToAddToInterfering
            // 
            this.m_ComboBox_WhatToAddToInterfering.Location = new System.Drawing.Point(48, 5);
            this.m_ComboBox_WhatToAddToInterfering.Name = "m_ComboBox_WhatToAddToInterfering";
            this.m_ComboBox_WhatToAddToInterfering.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(247, 245, 241);
            this.m_ComboBox_WhatToAddToInterfering.Properties.Appearance.Options.UseBackColor = true;
            this.m_ComboBox_WhatToAddToInterfering.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.m_ComboBox_WhatToAddToInterfering.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_ComboBox_WhatToAddToInterfering.Properties.Items.AddRange(new object[] {
            "Highlighted",
            "Checked",
            "All"});
            this.m_ComboBox_WhatToAddToInterfering.Size = new System.Drawing.Size(147, 22);
            this.m_ComboBox_WhatToAddToInterfering.TabIndex = 10;
            // 
            // m_CheckBox_NewProposedRadio_AddToInterfering
            // 
            this.m_CheckBox_NewProposedRadio_AddToInterfering.Location = new System.Drawing.Point(5, 7);
            this.m_CheckBox_NewProposedRadio_AddToInterfering.Name = "m_CheckBox_NewProposedRadio_AddToInterfering";
            this.m_CheckBox_NewProposedRadio_AddToInterfering.Properties.Caption = "Add";
            this.m_CheckBox_NewProposedRadio_AddToInterfering.Size = new System.Drawing.Size(136, 19);
            this.m_CheckBox_NewProposedRadio_AddToInterfering.TabIndex = 5;
            // 
            // m_PanelControl_AddNewPropesedToAnalyzed
            // 
            this.m_PanelControl_AddNewPropesedToAnalyzed.Controls.Add(this.m_Label_ToAnalyzedRadios);
            this.m_PanelControl_AddNewPropesedToAnalyzed.Controls.Add(this.m_ComboBox_WhatToAddToAnalyzed);
            this.m_PanelControl_AddNewPropesedToAnalyzed.Controls.Add(this.m_CheckBox_NewProposedRadio_AddToAnalyzed);
            this.m_PanelControl_AddNewPropesedToAnalyzed.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_PanelControl_AddNewPropesedToAnalyzed.Location = new System.Drawing.Point(0, 0);
            this.m_PanelControl_AddNewPropesedToAnalyzed.Name = "m_PanelControl_AddNewPropesedToAnalyzed";
            this.m_PanelControl_AddNewPropesedToAnalyzed.Size = new System.Drawing.Size(370, 32);
            this.m_PanelControl_AddNewPropesedToAnalyzed.TabIndex = 4;
            this.m_PanelControl_AddNewPropesedToAnalyzed.Text = "panelControl1";
            // 
            // m_Label_ToAnalyzedRadios
            // 
            this.m_Label_ToAnalyzedRadios.Location = new System.Drawing.Point(205, 11);
            this.m_Label_ToAnalyzedRadios.Name = "m_Label_ToAnalyzedRadios";
            this.m_Label_ToAnalyzedRadios.Size = new System.Drawing.Size(110, 13);
            this.m_Label_ToAnalyzedRadios.TabIndex = 9;
            this.m_Label_ToAnalyzedRadios.Text = "to Analyzed Radio(l_Saturation) ●";
            // 
            // m_ComboBox_WhatToAddToAnalyzed
            // 
            this.m_ComboBox_WhatToAddToAnalyzed.Location = new System.Drawing.Point(48, 5);
            this.m_ComboBox_WhatToAddToAnalyzed.Name = "m_ComboBox_WhatToAddToAnalyzed";
            this.m_ComboBox_WhatToAddToAnalyzed.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(247, 245, 241);
            this.m_ComboBox_WhatToAddToAnalyzed.Properties.Appearance.Options.UseBackColor = true;
            this.m_ComboBox_WhatToAddToAnalyzed.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.m_ComboBox_WhatToAddToAnalyzed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_ComboBox_WhatToAddToAnalyzed.Properties.Items.AddRange(new object[] {
            "Highlighted",
            "Checked",
            "All"});
            this.m_ComboBox_WhatToAddToAnalyzed.Size = new System.Drawing.Size(147, 22);
            this.m_ComboBox_WhatToAddToAnalyzed.TabIndex = 7;
            // 
            // m_CheckBox_NewProposedRadio_AddToAnalyzed
            // 
            this.m_CheckBox_NewProposedRadio_AddToAnalyzed.Location = new System.Drawing.Point(5, 8);
            this.m_CheckBox_NewProposedRadio_AddToAnalyzed.Name = "m_CheckBox_NewProposedRadio_AddToAnalyzed";
            this.m_CheckBox_NewProposedRadio_AddToAnalyzed.Properties.Caption = "Add";
            this.m_CheckBox_NewProposedRadio_AddToAnalyzed.Size = new System.Drawing.Size(133, 19);
            this.m_CheckBox_NewProposedRadio_AddToAnalyzed.TabIndex = 4;
            this.m_CheckBox_NewProposedRadio_AddToAnalyzed.CheckedChanged += new System.EventHandler(this.m_CheckBox_NewProposedRadio_AddToAnalyzed_CheckedChanged);
            // 
            // m_NavBarGrouplContainer_Interfering
            // 
            this.m_NavBarGrouplContainer_Interfering.Controls.Add(this.m_PanelRadioBrowserHolder_Interferors);
            this.m_NavBarGrouplContainer_Interfering.Name = "m_NavBarGrouplContainer_Interfering";
            this.m_NavBarGrouplContainer_Interfering.Size = new System.Drawing.Size(370, 105);
            this.m_NavBarGrouplContainer_Interfering.TabIndex = 2;
            // 
            // m_PanelRadioBrowserHolder_Interferors
            // 
            this.m_PanelRadioBrowserHolder_Interferors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_PanelRadioBrowserHolder_Interferors.Location = new System.Drawing.Point(0, 0);
            this.m_PanelRadioBrowserHolder_Interferors.Name = "m_PanelRadioBrowserHolder_Interferors";
            this.m_PanelRadioBrowserHolder_Interferors.Size = new System.Drawing.Size(370, 105);
            this.m_PanelRadioBrowserHolder_Interferors.TabIndex = 6;
            this.m_PanelRadioBrowserHolder_Interferors.Text = "panelControl1";
            // 
            // m_NavBarGroup_NewProposed
            // 
            this.m_NavBarGroup_NewProposed.Caption = "Proposed Radio";
            this.m_NavBarGroup_NewProposed.ControlContainer = this.m_NavBarGrouplContainer_NewProposed;
            this.m_NavBarGroup_NewProposed.Expanded = true;
            this.m_NavBarGroup_NewProposed.GroupClientHeight = 210;
            this.m_NavBarGroup_NewProposed.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.m_NavBarGroup_NewProposed.Name = "m_NavBarGroup_NewProposed";
            // 
            // m_NavBarGroup_Interferors
            // 
            this.m_NavBarGroup_Interferors.Caption = "Interfering Radio(l_Saturation) ◊";
            this.m_NavBarGroup_Interferors.ControlContainer = this.m_NavBarGrouplContainer_Interfering;
            this.m_NavBarGroup_Interferors.Expanded = true;
            this.m_NavBarGroup_Interferors.GroupClientHeight = 109;
            this.m_NavBarGroup_Interferors.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.m_NavBarGroup_Interferors.Name = "m_NavBarGroup_Interferors";
            // 
            // m_SplitContainerControl_V1
            // 
            this.m_SplitContainerControl_V1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_SplitContainerControl_V1.Horizontal = false;
            this.m_SplitContainerControl_V1.Location = new System.Drawing.Point(0, 0);
            this.m_SplitContainerControl_V1.Name = "m_SplitContainerControl_V1";
            this.m_SplitContainerControl_V1.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_SplitContainerControl_V1.Panel1.Text = "m_SplitContainerControl_V1_TopPane";
            this.m_SplitContainerControl_V1.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_SplitContainerControl_V1.Panel2.Controls.Add(this.m_TabControl_Inspectors);
            this.m_SplitContainerControl_V1.Panel2.Text = "m_SplitContainerControl_V1_BottomPanel";
            this.m_SplitContainerControl_V1.Size = new System.Drawing.Size(413, 660);
            this.m_SplitContainerControl_V1.SplitterPosition = 202;
            this.m_SplitContainerControl_V1.TabIndex = 0;
            this.m_SplitContainerControl_V1.Text = "splitContainerControl1";
            // 
            // m_TabControl_Inspectors
            // 
            this.m_TabControl_Inspectors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TabControl_Inspectors.Location = new System.Drawing.Point(0, 0);
            this.m_TabControl_Inspectors.Name = "m_TabControl_Inspectors";
            this.m_TabControl_Inspectors.SelectedTabPage = this.m_TabPage_Inspectors_ObjectProperties;
            this.m_TabControl_Inspectors.Size = new System.Drawing.Size(413, 452);
            this.m_TabControl_Inspectors.TabIndex = 0;
            this.m_TabControl_Inspectors.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.m_TabPage_Inspectors_ObjectProperties,
            this.m_TabPage_Inspectors_TerrainMap,
            this.m_TabPage_Inspectrs_FSMap,
            this.m_TabPage_Inspectors_CompositeMap,
            this.m_TabPage_Inspectors_InterferenceMaps});
            this.m_TabControl_Inspectors.Text = "m_TabControl_Inspectors";
            this.m_TabControl_Inspectors.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.m_TabControl_Inspectors_SelectedPageChanged);
            // 
            // m_TabPage_Inspectors_ObjectProperties
            // 
            this.m_TabPage_Inspectors_ObjectProperties.Controls.Add(this.m_PropertiesContentPanelControl);
            this.m_TabPage_Inspectors_ObjectProperties.Name = "m_TabPage_Inspectors_ObjectProperties";
            this.m_TabPage_Inspectors_ObjectProperties.Size = new System.Drawing.Size(404, 422);
            this.m_TabPage_Inspectors_ObjectProperties.Text = "Properties";
            // 
            // m_PropertiesContentPanelControl
            // 
            this.m_PropertiesContentPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_PropertiesContentPanelControl.Location = new System.Drawing.Point(0, 0);
            this.m_PropertiesContentPanelControl.Name = "m_PropertiesContentPanelControl";
            this.m_PropertiesContentPanelControl.Size = new System.Drawing.Size(404, 422);
            this.m_PropertiesContentPanelControl.TabIndex = 1;
            this.m_PropertiesContentPanelControl.Text = "panelControl2";
            // 
            // m_TabPage_Inspectors_TerrainMap
            // 
            this.m_TabPage_Inspectors_TerrainMap.Name = "m_TabPage_Inspectors_TerrainMap";
            this.m_TabPage_Inspectors_TerrainMap.Size = new System.Drawing.Size(404, 420);
            this.m_TabPage_Inspectors_TerrainMap.Text = "Terrain Map";
            // 
            // m_TabPage_Inspectrs_FSMap
            // 
            this.m_TabPage_Inspectrs_FSMap.Name = "m_TabPage_Inspectrs_FSMap";
            this.m_TabPage_Inspectrs_FSMap.Size = new System.Drawing.Size(404, 420);
            this.m_TabPage_Inspectrs_FSMap.Text = "FS Map";
            // 
            // m_TabPage_Inspectors_CompositeMap
            // 
            this.m_TabPage_Inspectors_CompositeMap.Name = "m_TabPage_Inspectors_CompositeMap";
            this.m_TabPage_Inspectors_CompositeMap.Size = new System.Drawing.Size(404, 420);
            this.m_TabPage_Inspectors_CompositeMap.Text = "Composite Map";
            // 
            // m_TabPage_Inspectors_InterferenceMaps
            // 
            this.m_TabPage_Inspectors_InterferenceMaps.Name = "m_TabPage_Inspectors_InterferenceMaps";
            this.m_TabPage_Inspectors_InterferenceMaps.Size = new System.Drawing.Size(404, 420);
            this.m_TabPage_Inspectors_InterferenceMaps.Text = "Interference Maps";
            // 
            // m_ImageList
            // 
            this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
            this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ImageList.Images.SetKeyName(0, "");
            this.m_ImageList.Images.SetKeyName(1, "");
            this.m_ImageList.Images.SetKeyName(2, "");
            this.m_ImageList.Images.SetKeyName(3, "");
            this.m_ImageList.Images.SetKeyName(4, "");
            this.m_ImageList.Images.SetKeyName(5, "");
            this.m_ImageList.Images.SetKeyName(6, "");
            this.m_ImageList.Images.SetKeyName(7, "");
            this.m_ImageList.Images.SetKeyName(8, "");
            this.m_ImageList.Images.SetKeyName(9, "");
            this.m_ImageList.Images.SetKeyName(10, "");
            this.m_ImageList.Images.SetKeyName(11, "");
            this.m_ImageList.Images.SetKeyName(12, "");
            this.m_ImageList.Images.SetKeyName(13, "");
            this.m_ImageList.Images.SetKeyName(14, "");
            this.m_ImageList.Images.SetKeyName(15, "");
            this.m_ImageList.Images.SetKeyName(16, "");
            this.m_ImageList.Images.SetKeyName(17, "");
            this.m_ImageList.Images.SetKeyName(18, "");
            this.m_ImageList.Images.SetKeyName(19, "");
            this.m_ImageList.Images.SetKeyName(20, "");
            this.m_ImageList.Images.SetKeyName(21, "");
            this.m_ImageList.Images.SetKeyName(22, "");
            this.m_ImageList.Images.SetKeyName(23, "");
            this.m_ImageList.Images.SetKeyName(24, "");
            this.m_ImageList.Images.SetKeyName(25, "SingleRadioPropagation16x16.png");
            // 
            // m_BarManager
            // 
            this.m_BarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.m_ToolBar,
            this.m_MenuBar,
            this.m_StatusBar});
            this.m_BarManager.DockControls.Add(this.barDockControlTop);
            this.m_BarManager.DockControls.Add(this.barDockControlBottom);
            this.m_BarManager.DockControls.Add(this.barDockControlLeft);
            this.m_BarManager.DockControls.Add(this.barDockControlRight);
            this.m_BarManager.Form = this;
            this.m_BarManager.Images = this.m_ImageList;
            this.m_BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_BarButton_NewPropagationStudy,
            this.m_BarButton_OpenPropagationStudy,
            this.m_BarButton_SavePropagationStudy,
            this.m_StatusBarMessageLabel,
            this.m_BarButton_Calculate});
            this.m_BarManager.MainMenu = this.m_MenuBar;
            this.m_BarManager.MaxItemId = 15;
            this.m_BarManager.StatusBar = this.m_StatusBar;
            // 
            // m_ToolBar
            // 
            this.m_ToolBar.BarName = "Custom 2";
            this.m_ToolBar.DockCol = 0;
            this.m_ToolBar.DockRow = 1;
            this.m_ToolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.m_ToolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_BarButton_NewPropagationStudy),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_BarButton_OpenPropagationStudy),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_BarButton_SavePropagationStudy),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_BarButton_Calculate, true)});
            this.m_ToolBar.OptionsBar.AllowQuickCustomization = false;
            this.m_ToolBar.OptionsBar.DrawDragBorder = false;
            this.m_ToolBar.OptionsBar.RotateWhenVertical = false;
            this.m_ToolBar.Text = "Custom 2";
            // 
            // m_BarButton_NewPropagationStudy
            // 
            this.m_BarButton_NewPropagationStudy.ActAsDropDown = true;
            this.m_BarButton_NewPropagationStudy.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.m_BarButton_NewPropagationStudy.Caption = "New";
            this.m_BarButton_NewPropagationStudy.Hint = "Create new  Interference study";
            this.m_BarButton_NewPropagationStudy.Id = 0;
            this.m_BarButton_NewPropagationStudy.ImageIndex = 9;
            this.m_BarButton_NewPropagationStudy.Name = "m_BarButton_NewPropagationStudy";
            // 
            // m_BarButton_OpenPropagationStudy
            // 
            this.m_BarButton_OpenPropagationStudy.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.m_BarButton_OpenPropagationStudy.Caption = "Open";
            this.m_BarButton_OpenPropagationStudy.Hint = "Open interference study from file";
            this.m_BarButton_OpenPropagationStudy.Id = 1;
            this.m_BarButton_OpenPropagationStudy.ImageIndex = 4;
            this.m_BarButton_OpenPropagationStudy.Name = "m_BarButton_OpenPropagationStudy";
            // 
            // m_BarButton_SavePropagationStudy
            // 
            this.m_BarButton_SavePropagationStudy.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.m_BarButton_SavePropagationStudy.Caption = "Save";
            this.m_BarButton_SavePropagationStudy.Hint = "Save the interference study";
            this.m_BarButton_SavePropagationStudy.Id = 2;
            this.m_BarButton_SavePropagationStudy.ImageIndex = 3;
            this.m_BarButton_SavePropagationStudy.Name = "m_BarButton_SavePropagationStudy";
            // 
            // m_MenuBar
            // 
            this.m_MenuBar.BarName = "Custom 3";
            this.m_MenuBar.DockCol = 0;
            this.m_MenuBar.DockRow = 0;
            this.m_MenuBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.m_MenuBar.OptionsBar.MultiLine = true;
            this.m_MenuBar.OptionsBar.UseWholeRow = true;
            this.m_MenuBar.Text = "Custom 3";
            this.m_MenuBar.Visible = false;
            // 
            // m_StatusBar
            // 
            this.m_StatusBar.BarName = "Custom 4";
            this.m_StatusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.m_StatusBar.DockCol = 0;
            this.m_StatusBar.DockRow = 0;
            this.m_StatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.m_StatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_StatusBarMessageLabel, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.m_StatusBar.OptionsBar.AllowQuickCustomization = false;
            this.m_StatusBar.OptionsBar.DrawDragBorder = false;
            this.m_StatusBar.OptionsBar.UseWholeRow = true;
            this.m_StatusBar.Text = "Custom 4";
            // 
            // m_StatusBarMessageLabel
            // 
            this.m_StatusBarMessageLabel.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.m_StatusBarMessageLabel.Id = 9;
            this.m_StatusBarMessageLabel.Name = "m_StatusBarMessageLabel";
            this.m_StatusBarMessageLabel.TextAlignment = System.Drawing.StringAlignment.Near;
            this.m_StatusBarMessageLabel.Width = 32;
            // 
            // navBarGroup2
            // 
            this.navBarGroup2.Appearance.BackColor = System.Drawing.Color.Red;
            this.navBarGroup2.Caption = "Mail";
            this.navBarGroup2.Expanded = true;
            this.navBarGroup2.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Large;
            this.navBarGroup2.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.navBarGroup2.LargeImageIndex = 4;
            this.navBarGroup2.Name = "navBarGroup2";
            this.navBarGroup2.SmallImageIndex = 4;
            // 
            // m_BarButton_Calculate
            // 
            this.m_BarButton_Calculate.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.m_BarButton_Calculate.Caption = "Calculate";
            this.m_BarButton_Calculate.Id = 14;
            this.m_BarButton_Calculate.ImageIndex = 8;
            this.m_BarButton_Calculate.Name = "m_BarButton_Calculate";
            this.m_BarButton_Calculate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_BarButton_Calculate_ItemClick);
            // 
            // PropagationDesigner
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.Controls.Add(this.m_SplitContainerControl_H1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PropagationDesigner";
            this.Size = new System.Drawing.Size(800, 740);
            ((System.ComponentModel.ISupportInitialize)(this.m_SplitContainerControl_H1)).EndInit();
            this.m_SplitContainerControl_H1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_NavBarControl_Left)).EndInit();
            this.m_NavBarControl_Left.ResumeLayout(false);
            this.m_NavBarGrouplContainer_Analized.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_PanelRadioBrowserHolder_Analyzed)).EndInit();
            this.m_NavBarGrouplContainer_NewProposed.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_PanelRadioBrowserHolder_NewProposed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PanelControl_AddNewPropesedToInterfering)).EndInit();
            this.m_PanelControl_AddNewPropesedToInterfering.ResumeLayout(false);
            this.m_PanelControl_AddNewPropesedToInterfering.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ComboBox_WhatToAddToInterfering.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_CheckBox_NewProposedRadio_AddToInterfering.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PanelControl_AddNewPropesedToAnalyzed)).EndInit();
            this.m_PanelControl_AddNewPropesedToAnalyzed.ResumeLayout(false);
            this.m_PanelControl_AddNewPropesedToAnalyzed.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ComboBox_WhatToAddToAnalyzed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_CheckBox_NewProposedRadio_AddToAnalyzed.Properties)).EndInit();
            this.m_NavBarGrouplContainer_Interfering.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_PanelRadioBrowserHolder_Interferors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_SplitContainerControl_V1)).EndInit();
            this.m_SplitContainerControl_V1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_TabControl_Inspectors)).EndInit();
            this.m_TabControl_Inspectors.ResumeLayout(false);
            this.m_TabPage_Inspectors_ObjectProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_PropertiesContentPanelControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SplitContainerControl m_SplitContainerControl_H1;
        private DevExpress.XtraNavBar.NavBarControl m_NavBarControl_Left;
        private DevExpress.XtraNavBar.NavBarGroup m_NavBarGroup_Analyzed;
        private DevExpress.XtraNavBar.NavBarGroup m_NavBarGroup_NewProposed;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer m_NavBarGrouplContainer_Analized;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer m_NavBarGrouplContainer_NewProposed;
        private DevExpress.XtraEditors.PanelControl m_PanelRadioBrowserHolder_Analyzed;
        private DevExpress.XtraBars.BarManager m_BarManager;
        private DevExpress.XtraBars.Bar m_ToolBar;
        private DevExpress.XtraBars.BarButtonItem m_BarButton_NewPropagationStudy;
        private DevExpress.XtraBars.BarButtonItem m_BarButton_OpenPropagationStudy;
        private DevExpress.XtraBars.BarButtonItem m_BarButton_SavePropagationStudy;
        private DevExpress.XtraBars.Bar m_MenuBar;
        private DevExpress.XtraBars.Bar m_StatusBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.ImageList m_ImageList;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup2;
        private DevExpress.XtraEditors.PanelControl m_PanelControl_AddNewPropesedToAnalyzed;
        private DevExpress.XtraEditors.CheckEdit m_CheckBox_NewProposedRadio_AddToAnalyzed;
        private DevExpress.XtraBars.BarStaticItem m_StatusBarMessageLabel;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer m_NavBarGrouplContainer_Interfering;
        private DevExpress.XtraEditors.PanelControl m_PanelRadioBrowserHolder_Interferors;
        private DevExpress.XtraNavBar.NavBarGroup m_NavBarGroup_Interferors;
        private DevExpress.XtraEditors.ComboBoxEdit m_ComboBox_WhatToAddToAnalyzed;
        private DevExpress.XtraEditors.SplitContainerControl m_SplitContainerControl_V1;
        private DevExpress.XtraEditors.LabelControl m_Label_ToAnalyzedRadios;
        private DevExpress.XtraEditors.PanelControl m_PanelRadioBrowserHolder_NewProposed;
        private DevExpress.XtraEditors.PanelControl m_PanelControl_AddNewPropesedToInterfering;
        private DevExpress.XtraEditors.LabelControl m_Label_ToInterferingRadios;
        private DevExpress.XtraEditors.ComboBoxEdit m_ComboBox_WhatToAddToInterfering;
        private DevExpress.XtraEditors.CheckEdit m_CheckBox_NewProposedRadio_AddToInterfering;
        private DevExpress.XtraTab.XtraTabControl m_TabControl_Inspectors;
        private DevExpress.XtraTab.XtraTabPage m_TabPage_Inspectors_ObjectProperties;
        private DevExpress.XtraTab.XtraTabPage m_TabPage_Inspectors_TerrainMap;
        private DevExpress.XtraTab.XtraTabPage m_TabPage_Inspectrs_FSMap;
        private DevExpress.XtraTab.XtraTabPage m_TabPage_Inspectors_CompositeMap;
        private DevExpress.XtraTab.XtraTabPage m_TabPage_Inspectors_InterferenceMaps;
        private DevExpress.XtraEditors.PanelControl m_PropertiesContentPanelControl;
        private DevExpress.XtraBars.BarButtonItem m_BarButton_Calculate;
    }
}
