namespace LibRadioControls
{
    partial class PathProfileControl
    {
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.PanelControl m_LeftPanel;
        private LibControls.Misc.CollapsibleSplitter m_CollapsibleSplitter;
        private DevExpress.XtraEditors.PanelControl m_BottomLeftPanel;
        private DevExpress.XtraEditors.PanelControl m_RightPanel;
        private ZedGraph.ZedGraphControl m_GraphControl;
        private DevExpress.XtraNavBar.NavBarControl navBarControl1;
        private DevExpress.XtraNavBar.NavBarGroup m_PathProfileDefinitionGroup;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
        private LibRadioControls.PathProfiles.PathProfileDefinitionEditor m_PathProfileDefinitionEditor;
        private DevExpress.XtraNavBar.NavBarGroup m_PathProfilePropagationGroup;
        private DevExpress.XtraBars.BarManager m_BarManager;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem m_MenuItem_Load;
        private DevExpress.XtraBars.BarButtonItem m_MenuItem_SaveAs;
        private DevExpress.XtraBars.BarButtonItem m_MenuItem_Clear;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraEditors.PanelControl m_TopLeftPanel;
        private LibControls.Misc.CollapsibleSplitter m_VerticalSplitter;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem12;
        private DevExpress.XtraBars.BarButtonItem barButtonItem13;
        private DevExpress.XtraBars.BarButtonItem barButtonItem14;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PathProfileControl));
            this.m_LeftPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_VerticalSplitter = new LibControls.Misc.CollapsibleSplitter();
            this.m_TopLeftPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_BottomLeftPanel = new DevExpress.XtraEditors.PanelControl();
            this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
            this.m_PathProfileDefinitionGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.m_PathProfileDefinitionEditor = new LibRadioControls.PathProfiles.PathProfileDefinitionEditor();
            this.m_PathProfilePropagationGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.m_CollapsibleSplitter = new LibControls.Misc.CollapsibleSplitter();
            this.m_RightPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_GraphControl = new ZedGraph.ZedGraphControl();
            this.m_BarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.m_MenuItem_Load = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuItem_SaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuItem_Clear = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem13 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem14 = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.m_LeftPanel)).BeginInit();
            this.m_LeftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_TopLeftPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BottomLeftPanel)).BeginInit();
            this.m_BottomLeftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
            this.navBarControl1.SuspendLayout();
            this.navBarGroupControlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_RightPanel)).BeginInit();
            this.m_RightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).BeginInit();
            this.SuspendLayout();
            // 
            // m_LeftPanel
            // 
            this.m_LeftPanel.Controls.Add(this.m_VerticalSplitter);
            this.m_LeftPanel.Controls.Add(this.m_BottomLeftPanel);
            this.m_LeftPanel.Controls.Add(this.m_TopLeftPanel);
            this.m_LeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_LeftPanel.Location = new System.Drawing.Point(0, 26);
            this.m_LeftPanel.Name = "m_LeftPanel";
            this.m_LeftPanel.Size = new System.Drawing.Size(327, 489);
            this.m_LeftPanel.TabIndex = 0;
            // 
            // m_VerticalSplitter
            // 
            this.m_VerticalSplitter.AnimationDelay = 20;
            this.m_VerticalSplitter.AnimationStep = 20;
            this.m_VerticalSplitter.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
            this.m_VerticalSplitter.ControlToHide = this.m_TopLeftPanel;
            this.m_VerticalSplitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_VerticalSplitter.ExpandParentForm = false;
            this.m_VerticalSplitter.Location = new System.Drawing.Point(2, 102);
            this.m_VerticalSplitter.Name = "m_VerticalSplitter";
            this.m_VerticalSplitter.TabIndex = 3;
            this.m_VerticalSplitter.TabStop = false;
            this.m_VerticalSplitter.UseAnimations = false;
            this.m_VerticalSplitter.Visible = false;
            this.m_VerticalSplitter.VisualStyle = LibControls.Misc.VisualStyles.Mozilla;
            // 
            // m_TopLeftPanel
            // 
            this.m_TopLeftPanel.Location = new System.Drawing.Point(2, 2);
            this.m_TopLeftPanel.Name = "m_TopLeftPanel";
            this.m_TopLeftPanel.Size = new System.Drawing.Size(323, 100);
            this.m_TopLeftPanel.TabIndex = 2;
            this.m_TopLeftPanel.Visible = false;
            // 
            // m_BottomLeftPanel
            // 
            this.m_BottomLeftPanel.Controls.Add(this.navBarControl1);
            this.m_BottomLeftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_BottomLeftPanel.Location = new System.Drawing.Point(2, 2);
            this.m_BottomLeftPanel.Name = "m_BottomLeftPanel";
            this.m_BottomLeftPanel.Size = new System.Drawing.Size(323, 485);
            this.m_BottomLeftPanel.TabIndex = 1;
            // 
            // navBarControl1
            // 
            this.navBarControl1.ActiveGroup = this.m_PathProfileDefinitionGroup;
            this.navBarControl1.Controls.Add(this.navBarGroupControlContainer1);
            this.navBarControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.m_PathProfileDefinitionGroup,
            this.m_PathProfilePropagationGroup});
            this.navBarControl1.Location = new System.Drawing.Point(2, 2);
            this.navBarControl1.Name = "navBarControl1";
            this.navBarControl1.OptionsNavPane.ExpandedWidth = 319;
            this.navBarControl1.OptionsNavPane.ShowExpandButton = false;
            this.navBarControl1.Size = new System.Drawing.Size(319, 481);
            this.navBarControl1.TabIndex = 0;
            this.navBarControl1.Text = "navBarControl1";
            this.navBarControl1.View = new DevExpress.XtraNavBar.ViewInfo.StandardSkinExplorerBarViewInfoRegistrator("Caramel");
            // 
            // m_PathProfileDefinitionGroup
            // 
            this.m_PathProfileDefinitionGroup.Caption = "Path Profile Definition";
            this.m_PathProfileDefinitionGroup.ControlContainer = this.navBarGroupControlContainer1;
            this.m_PathProfileDefinitionGroup.Expanded = true;
            this.m_PathProfileDefinitionGroup.GroupClientHeight = 408;
            this.m_PathProfileDefinitionGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.m_PathProfileDefinitionGroup.Name = "m_PathProfileDefinitionGroup";
            this.m_PathProfileDefinitionGroup.SmallImage = global::LibRadioControls.Properties.Resources.SinglePathProfile16x16A;
            // 
            // navBarGroupControlContainer1
            // 
            this.navBarGroupControlContainer1.Controls.Add(this.m_PathProfileDefinitionEditor);
            this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            this.navBarGroupControlContainer1.Size = new System.Drawing.Size(316, 404);
            this.navBarGroupControlContainer1.TabIndex = 0;
            // 
            // m_PathProfileDefinitionEditor
            // 
            this.m_PathProfileDefinitionEditor.AutoScroll = true;
            this.m_PathProfileDefinitionEditor.AutoSize = true;
            this.m_PathProfileDefinitionEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_PathProfileDefinitionEditor.Location = new System.Drawing.Point(0, 0);
            this.m_PathProfileDefinitionEditor.Name = "m_PathProfileDefinitionEditor";
            this.m_PathProfileDefinitionEditor.Size = new System.Drawing.Size(316, 404);
            this.m_PathProfileDefinitionEditor.TabIndex = 1;
            // 
            // m_PathProfilePropagationGroup
            // 
            this.m_PathProfilePropagationGroup.Caption = "Path Profile Propagation";
            this.m_PathProfilePropagationGroup.Name = "m_PathProfilePropagationGroup";
            this.m_PathProfilePropagationGroup.Visible = false;
            // 
            // m_CollapsibleSplitter
            // 
            this.m_CollapsibleSplitter.AnimationDelay = 20;
            this.m_CollapsibleSplitter.AnimationStep = 20;
            this.m_CollapsibleSplitter.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
            this.m_CollapsibleSplitter.ControlToHide = this.m_LeftPanel;
            this.m_CollapsibleSplitter.ExpandParentForm = false;
            this.m_CollapsibleSplitter.Location = new System.Drawing.Point(327, 26);
            this.m_CollapsibleSplitter.Name = "m_CollapsibleSplitter";
            this.m_CollapsibleSplitter.TabIndex = 2;
            this.m_CollapsibleSplitter.TabStop = false;
            this.m_CollapsibleSplitter.UseAnimations = false;
            this.m_CollapsibleSplitter.VisualStyle = LibControls.Misc.VisualStyles.Mozilla;
            // 
            // m_RightPanel
            // 
            this.m_RightPanel.Controls.Add(this.m_GraphControl);
            this.m_RightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_RightPanel.Location = new System.Drawing.Point(335, 26);
            this.m_RightPanel.Name = "m_RightPanel";
            this.m_RightPanel.Size = new System.Drawing.Size(371, 489);
            this.m_RightPanel.TabIndex = 3;
            // 
            // m_GraphControl
            // 
            this.m_GraphControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_GraphControl.EditButtons = System.Windows.Forms.MouseButtons.Left;
            this.m_GraphControl.EditModifierKeys = System.Windows.Forms.Keys.Alt;
            this.m_GraphControl.IsAutoScrollRange = false;
            this.m_GraphControl.IsEnableHEdit = true;
            this.m_GraphControl.IsEnableHPan = false;
            this.m_GraphControl.IsEnableHZoom = false;
            this.m_GraphControl.IsEnableVEdit = true;
            this.m_GraphControl.IsEnableVPan = false;
            this.m_GraphControl.IsEnableVZoom = false;
            this.m_GraphControl.IsPrintFillPage = false;
            this.m_GraphControl.IsPrintKeepAspectRatio = true;
            this.m_GraphControl.IsScrollY2 = false;
            this.m_GraphControl.IsShowContextMenu = false;
            this.m_GraphControl.IsShowCopyMessage = false;
            this.m_GraphControl.IsShowCursorValues = false;
            this.m_GraphControl.IsShowHScrollBar = false;
            this.m_GraphControl.IsShowPointValues = false;
            this.m_GraphControl.IsShowVScrollBar = false;
            this.m_GraphControl.IsSynchronizeXAxes = false;
            this.m_GraphControl.IsSynchronizeYAxes = false;
            this.m_GraphControl.IsZoomOnMouseCenter = false;
            this.m_GraphControl.LinkButtons = System.Windows.Forms.MouseButtons.Left;
            this.m_GraphControl.LinkModifierKeys = System.Windows.Forms.Keys.Alt;
            this.m_GraphControl.Location = new System.Drawing.Point(2, 2);
            this.m_GraphControl.Name = "m_GraphControl";
            this.m_GraphControl.PanButtons = System.Windows.Forms.MouseButtons.Left;
            this.m_GraphControl.PanButtons2 = System.Windows.Forms.MouseButtons.Middle;
            this.m_GraphControl.GraphPane.Title.Text = ((string)(resources.GetObject("m_GraphControl.PaneTitle")));
            this.m_GraphControl.PanModifierKeys = System.Windows.Forms.Keys.Shift;
            this.m_GraphControl.PanModifierKeys2 = System.Windows.Forms.Keys.None;
            this.m_GraphControl.PointDateFormat = "g";
            this.m_GraphControl.PointValueFormat = "G";
            this.m_GraphControl.ScrollMaxX = 0;
            this.m_GraphControl.ScrollMaxY = 0;
            this.m_GraphControl.ScrollMaxY2 = 0;
            this.m_GraphControl.ScrollMinX = 0;
            this.m_GraphControl.ScrollMinY = 0;
            this.m_GraphControl.ScrollMinY2 = 0;
            this.m_GraphControl.Size = new System.Drawing.Size(367, 485);
            this.m_GraphControl.TabIndex = 2;
            this.m_GraphControl.ZoomButtons = System.Windows.Forms.MouseButtons.Left;
            this.m_GraphControl.ZoomButtons2 = System.Windows.Forms.MouseButtons.None;
            this.m_GraphControl.ZoomModifierKeys = System.Windows.Forms.Keys.None;
            this.m_GraphControl.ZoomModifierKeys2 = System.Windows.Forms.Keys.None;
            this.m_GraphControl.ZoomStepFraction = 0.1D;
            // 
            // m_BarManager
            // 
            this.m_BarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar3});
            this.m_BarManager.DockControls.Add(this.barDockControlTop);
            this.m_BarManager.DockControls.Add(this.barDockControlBottom);
            this.m_BarManager.DockControls.Add(this.barDockControlLeft);
            this.m_BarManager.DockControls.Add(this.barDockControlRight);
            this.m_BarManager.Form = this;
            this.m_BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.m_MenuItem_Load,
            this.m_MenuItem_SaveAs,
            this.m_MenuItem_Clear,
            this.barButtonItem4,
            this.barButtonItem5,
            this.barSubItem2,
            this.barButtonItem6,
            this.barButtonItem7,
            this.barButtonItem8,
            this.barButtonItem9,
            this.barSubItem3,
            this.barButtonItem10,
            this.barButtonItem11,
            this.barButtonItem1,
            this.barSubItem4,
            this.barButtonItem2,
            this.barButtonItem3,
            this.barButtonItem12,
            this.barButtonItem13,
            this.barButtonItem14});
            this.m_BarManager.MaxItemId = 26;
            this.m_BarManager.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Custom 2";
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "File";
            this.barSubItem1.Glyph = global::LibRadioControls.Properties.Resources.FileAndClipboardMenu16x16;
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuItem_Load),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuItem_SaveAs),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuItem_Clear),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem13),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // m_MenuItem_Load
            // 
            this.m_MenuItem_Load.Caption = "Open Path Profile Study...";
            this.m_MenuItem_Load.Glyph = global::LibRadioControls.Properties.Resources.Open16x16;
            this.m_MenuItem_Load.Id = 1;
            this.m_MenuItem_Load.Name = "m_MenuItem_Load";
            this.m_MenuItem_Load.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuItem_Load_ItemClick);
            // 
            // m_MenuItem_SaveAs
            // 
            this.m_MenuItem_SaveAs.Caption = "Save Path Profile Study &As...";
            this.m_MenuItem_SaveAs.Glyph = global::LibRadioControls.Properties.Resources.SaveAs16x16;
            this.m_MenuItem_SaveAs.Id = 2;
            this.m_MenuItem_SaveAs.Name = "m_MenuItem_SaveAs";
            this.m_MenuItem_SaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuItem_SaveAs_ItemClick);
            // 
            // m_MenuItem_Clear
            // 
            this.m_MenuItem_Clear.Caption = "Clear Current Study";
            this.m_MenuItem_Clear.Glyph = global::LibRadioControls.Properties.Resources.Clear16x16;
            this.m_MenuItem_Clear.Id = 3;
            this.m_MenuItem_Clear.Name = "m_MenuItem_Clear";
            this.m_MenuItem_Clear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuItem_Clear_ItemClick);
            // 
            // barButtonItem13
            // 
            this.barButtonItem13.Caption = "Print Current Path Profile";
            this.barButtonItem13.Glyph = global::LibRadioControls.Properties.Resources.Print16x16;
            this.barButtonItem13.Id = 20;
            this.barButtonItem13.Name = "barButtonItem13";
            this.barButtonItem13.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem13_ItemClick);
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "Import";
            this.barSubItem2.Id = 6;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem6),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem7)});
            this.barSubItem2.Name = "barSubItem2";
            this.barSubItem2.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "Import from Text";
            this.barButtonItem6.Id = 7;
            this.barButtonItem6.Name = "barButtonItem6";
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = "Import from Excel";
            this.barButtonItem7.Id = 8;
            this.barButtonItem7.Name = "barButtonItem7";
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "Export";
            this.barSubItem3.Id = 11;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem10),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem11)});
            this.barSubItem3.Name = "barSubItem3";
            this.barSubItem3.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            // 
            // barButtonItem10
            // 
            this.barButtonItem10.Caption = "Export to Text";
            this.barButtonItem10.Id = 12;
            this.barButtonItem10.Name = "barButtonItem10";
            // 
            // barButtonItem11
            // 
            this.barButtonItem11.Caption = "Export to Excel";
            this.barButtonItem11.Id = 13;
            this.barButtonItem11.Name = "barButtonItem11";
            // 
            // bar3
            // 
            this.bar3.BarName = "Custom 4";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Custom 4";
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Import";
            this.barButtonItem4.Id = 4;
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "Export";
            this.barButtonItem5.Id = 5;
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = "Export";
            this.barButtonItem8.Id = 9;
            this.barButtonItem8.Name = "barButtonItem8";
            // 
            // barButtonItem9
            // 
            this.barButtonItem9.Caption = "Ex";
            this.barButtonItem9.Id = 10;
            this.barButtonItem9.Name = "barButtonItem9";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Id = 19;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barSubItem4
            // 
            this.barSubItem4.Caption = "Print Current Profile";
            this.barSubItem4.Glyph = global::LibRadioControls.Properties.Resources.Print16x16;
            this.barSubItem4.Id = 15;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem12)});
            this.barSubItem4.Name = "barSubItem4";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Id = 21;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Id = 22;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // barButtonItem12
            // 
            this.barButtonItem12.Id = 23;
            this.barButtonItem12.Name = "barButtonItem12";
            // 
            // barButtonItem14
            // 
            this.barButtonItem14.Id = 25;
            this.barButtonItem14.Name = "barButtonItem14";
            // 
            // PathProfileControl
            // 
            this.Controls.Add(this.m_RightPanel);
            this.Controls.Add(this.m_CollapsibleSplitter);
            this.Controls.Add(this.m_LeftPanel);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PathProfileControl";
            this.Size = new System.Drawing.Size(706, 537);
            ((System.ComponentModel.ISupportInitialize)(this.m_LeftPanel)).EndInit();
            this.m_LeftPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_TopLeftPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BottomLeftPanel)).EndInit();
            this.m_BottomLeftPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
            this.navBarControl1.ResumeLayout(false);
            this.navBarGroupControlContainer1.ResumeLayout(false);
            this.navBarGroupControlContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_RightPanel)).EndInit();
            this.m_RightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
