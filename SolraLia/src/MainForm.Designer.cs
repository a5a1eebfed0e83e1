namespace SolraLia
{
    public partial class MainForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            this.m_SplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.m_MainDocumentView = new LibControls.DocumentView.DocumentView();
            this.objectInspector1 = new LibControls.ObjectInspector();
            this.m_MainDefaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.m_BarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.m_FileToolbar = new DevExpress.XtraBars.Bar();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.m_MainMenu_New = new DevExpress.XtraBars.BarButtonItem();
            this.m_MainMenu_OpenStudy = new DevExpress.XtraBars.BarButtonItem();
            this.m_MainMenu_SaveActiveStudy = new DevExpress.XtraBars.BarButtonItem();
            this.m_MainMenu_Configuration = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem18 = new DevExpress.XtraBars.BarSubItem();
            this.m_DefaultUnit_Metric = new DevExpress.XtraBars.BarCheckItem();
            this.m_DefaultUnit_English = new DevExpress.XtraBars.BarCheckItem();
            this.barSubItem19 = new DevExpress.XtraBars.BarSubItem();
            this.m_DefaultUnit_dBu = new DevExpress.XtraBars.BarCheckItem();
            this.m_DefaultUnit_dBm = new DevExpress.XtraBars.BarCheckItem();
            this.m_DefaultUnit_dBw = new DevExpress.XtraBars.BarCheckItem();
            this.m_DefaultUnit_uV = new DevExpress.XtraBars.BarCheckItem();
            this.m_DefaultUnit_uVm = new DevExpress.XtraBars.BarCheckItem();
            this.m_MainMenu_Exit = new DevExpress.XtraBars.BarButtonItem();
            this.m_MainFormStatusBar = new DevExpress.XtraBars.Bar();
            this.m_MainFormStatusMessage = new DevExpress.XtraBars.BarStaticItem();
            this.m_OpenMessageViewerButton = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.MainProgressBar = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.m_StudyToolbar = new DevExpress.XtraBars.Bar();
            this.m_PropagationStudiesToolbarMenu = new DevExpress.XtraBars.BarSubItem();
            this.m_MenuPropagationWizard = new DevExpress.XtraBars.BarSubItem();
            this.m_MenuButtonPropagationWizardFM = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButtonPropagationWizardTV = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButtonPropagationWizardVHFLo = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButtonPropagationWizardVHFHi = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButtonPropagationWizardUHF = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButtonPropagationWizard800 = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButtonPropagationWizardMW = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem17 = new DevExpress.XtraBars.BarSubItem();
            this.m_MenuButton_AdvancedPropagation_FM = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_AdvancedPropagation_TV = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_AdvancedPropagation_VHFLo = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_AdvancedPropagation_VHFHi = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_AdvancedPropagation_UHF = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_AdvancedPropagation_800 = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_AdvancedPropagation_MW = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuPropagationWizardButton = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuAddPropagationStudyAdvancedButton = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_AdvancedPropagation_All = new DevExpress.XtraBars.BarButtonItem();
            this.m_InterferenceStudiesToolbarMenu = new DevExpress.XtraBars.BarSubItem();
            this.m_MenuInterferenceWizardButton = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_Interference_AddInterferenceStudy = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_Interference_AddMobileIxStudy_Simple = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_Interference_Add800VacatedStudy = new DevExpress.XtraBars.BarButtonItem();
            this.m_PathProfilesToolbarMenu = new DevExpress.XtraBars.BarSubItem();
            this.m_MenuButton_Interference_AddPathProfileStudy = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem13 = new DevExpress.XtraBars.BarSubItem();
            this.m_MenuButton_Maps_Add2DMap = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_Maps_AddRoadMap_ItemClick = new DevExpress.XtraBars.BarButtonItem();
            this.m_MainMenu_RadioBrowser = new DevExpress.XtraBars.BarButtonItem();
            this.m_MainMenu_RadioBrowserAll = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_RadioWorkspace = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_Propagation_AddAntennaPattern = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_PopulationCounter = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_Tools_ScreenClipper = new DevExpress.XtraBars.BarButtonItem();
            this.m_AppearanceMenu = new DevExpress.XtraBars.BarSubItem();
            this.m_Appearance_FormSkin = new DevExpress.XtraBars.BarCheckItem();
            this.m_Appearance_Flat = new DevExpress.XtraBars.BarCheckItem();
            this.m_Appearance_UltraFlat = new DevExpress.XtraBars.BarCheckItem();
            this.m_Appearance_Style3D = new DevExpress.XtraBars.BarCheckItem();
            this.m_Appearance_Office2003 = new DevExpress.XtraBars.BarCheckItem();
            this.m_Appearance_XP = new DevExpress.XtraBars.BarCheckItem();
            this.m_AppearanceSubMenu_Skins = new DevExpress.XtraBars.BarSubItem();
            this.m_Appearance_Caramel = new DevExpress.XtraBars.BarCheckItem();
            this.m_Appearance_Lilac = new DevExpress.XtraBars.BarCheckItem();
            this.m_Appearance_Blue = new DevExpress.XtraBars.BarCheckItem();
            this.m_Appearance_AsphaltWorld = new DevExpress.XtraBars.BarCheckItem();
            this.m_Appearance_iMaginary = new DevExpress.XtraBars.BarCheckItem();
            this.m_Appearance_Black = new DevExpress.XtraBars.BarCheckItem();
            this.m_InspectorsToolbarMenu = new DevExpress.XtraBars.BarSubItem();
            this.m_MenuCheckButton_Inspectors_ObjectInspector = new DevExpress.XtraBars.BarCheckItem();
            this.m_MenuButton_Inspectors_MapInspector = new DevExpress.XtraBars.BarCheckItem();
            this.m_MenuButton_Inspectors_MessageViewer = new DevExpress.XtraBars.BarCheckItem();
            this.m_MenuButton_Inspectors_TaskViewer = new DevExpress.XtraBars.BarCheckItem();
            this.m_MenuButton_Inspectors_MatrixProfile = new DevExpress.XtraBars.BarCheckItem();
            this.m_MenuButton_Inspectors_Exception = new DevExpress.XtraBars.BarCheckItem();
            this.bbiWindowList = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem15 = new DevExpress.XtraBars.BarSubItem();
            this.m_MenuHelp_Contents = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuHelp_UserManual = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuHelp_HowTo = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuHelp_About = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_Test = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.m_MainFormlImageList = new System.Windows.Forms.ImageList(this.components);
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSiteManager = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem22 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem23 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem24 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem25 = new DevExpress.XtraBars.BarButtonItem();
            this.barMdiChildrenListItem1 = new DevExpress.XtraBars.BarMdiChildrenListItem();
            this.barButtonItem26 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiColorEditor = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPropMap = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExportToImage = new DevExpress.XtraBars.BarButtonItem();
            this.m_TestMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem20 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem27 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
            this.m_MenuButton_Study_Add2DMap = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_Study_AddRadioBrowser = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddPropagationStudy = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem21 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem28 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem30 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem6 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem7 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem8 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem9 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem31 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem32 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem10 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem33 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem11 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem34 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem35 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem36 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem37 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem38 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem39 = new DevExpress.XtraBars.BarButtonItem();
            this.m_RadioBrowserToolbarMenu = new DevExpress.XtraBars.BarSubItem();
            this.m_MenuButton_RadioBrowser_AddRadioBrowser = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem40 = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_Study_AddRoadMap = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_Propagation_AddPropagationWizardStudy = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_Propagation_AddPropagationStudy = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_Interference_AddEasyInterferenceStudy = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.m_EditToolbar_Cut = new DevExpress.XtraBars.BarButtonItem();
            this.m_EditToolbar_Copy = new DevExpress.XtraBars.BarButtonItem();
            this.m_EditToolbar_Paste = new DevExpress.XtraBars.BarButtonItem();
            this.m_EditToolbar_Delete = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_Propagation_AddSimplePropagationStudy = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_Insert_ScreenClippingSolraLia = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_Insert_ScreenClippingDesktop = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_Insert_TextRegion = new DevExpress.XtraBars.BarButtonItem();
            this.bbiWindows = new DevExpress.XtraBars.BarMdiChildrenListItem();
            this.bbiBlackAppearance = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_Inspectors_PropertyInspector = new DevExpress.XtraBars.BarCheckItem();
            this.barToolbarsListItem1 = new DevExpress.XtraBars.BarToolbarsListItem();
            this.m_MenuButton_Inspectors_MapProfile = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem12 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem14 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem14 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem16 = new DevExpress.XtraBars.BarSubItem();
            this.m_MainMenu_SaveWorkSpace = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_Inspectors_ObjectInspector = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuInterferenceWizard = new DevExpress.XtraBars.BarSubItem();
            this.m_MenuButtonInterferenceWizardFM = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButtonInterferenceWizardTV = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButtonInterferenceWizardVHFLo = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButtonInterferenceWizardVHFHi = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButtonInterferenceWizardUHF = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButtonInterferenceWizard800 = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButtonInterferenceWizardMW = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_Interference_AddInterferenceStudyButton = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemProgressBar2 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.m_MainDockingManager = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.layerManager = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.toolBox = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dockProperties = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer4 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.layoutProperty = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.pcSiteManager = new DevExpress.XtraBars.Docking.DockPanel();
            this.siteManager = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer2 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.siteGrid = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.consoleManager = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer3 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.consoleGrid = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_MainTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_SplitContainerControl)).BeginInit();
            this.m_SplitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_MainDockingManager)).BeginInit();
            this.layerManager.SuspendLayout();
            this.toolBox.SuspendLayout();
            this.dockProperties.SuspendLayout();
            this.controlContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutProperty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            this.pcSiteManager.SuspendLayout();
            this.siteManager.SuspendLayout();
            this.controlContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.siteGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.consoleManager.SuspendLayout();
            this.controlContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // m_SplitContainerControl
            // 
            resources.ApplyResources(this.m_SplitContainerControl, "m_SplitContainerControl");
            this.m_SplitContainerControl.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.m_SplitContainerControl.Name = "m_SplitContainerControl";
            this.m_SplitContainerControl.Panel1.Controls.Add(this.m_MainDocumentView);
            resources.ApplyResources(this.m_SplitContainerControl.Panel1, "m_SplitContainerControl.Panel1");
            this.m_SplitContainerControl.Panel2.Controls.Add(this.objectInspector1);
            resources.ApplyResources(this.m_SplitContainerControl.Panel2, "m_SplitContainerControl.Panel2");
            this.m_SplitContainerControl.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
            this.m_SplitContainerControl.SplitterPosition = 294;
            // 
            // m_MainDocumentView
            // 
            this.m_MainDocumentView.Appearance.BackColor = System.Drawing.Color.White;
            this.m_MainDocumentView.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.m_MainDocumentView, "m_MainDocumentView");
            this.m_MainDocumentView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_MainDocumentView.Name = "m_MainDocumentView";
            this.m_MainDocumentView.Load += new System.EventHandler(this.m_MainDocumentView_Load);
            // 
            // objectInspector1
            // 
            resources.ApplyResources(this.objectInspector1, "objectInspector1");
            this.objectInspector1.Name = "objectInspector1";
            // 
            // m_BarManager
            // 
            this.m_BarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.m_FileToolbar,
            this.m_MainFormStatusBar,
            this.m_StudyToolbar});
            this.m_BarManager.DockControls.Add(this.barDockControlTop);
            this.m_BarManager.DockControls.Add(this.barDockControlBottom);
            this.m_BarManager.DockControls.Add(this.barDockControlLeft);
            this.m_BarManager.DockControls.Add(this.barDockControlRight);
            this.m_BarManager.Form = this;
            this.m_BarManager.Images = this.m_MainFormlImageList;
            this.m_BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_MainMenu_New,
            this.barButtonItem2,
            this.barButtonItem3,
            this.barStaticItem1,
            this.m_MainMenu_Exit,
            this.barButtonItem7,
            this.m_MainFormStatusMessage,
            this.MainProgressBar,
            this.m_MenuHelp_UserManual,
            this.m_MenuHelp_About,
            this.bbiSiteManager,
            this.barButtonItem22,
            this.barButtonItem23,
            this.barButtonItem24,
            this.barButtonItem25,
            this.barMdiChildrenListItem1,
            this.barButtonItem26,
            this.bbiColorEditor,
            this.bbiRefresh,
            this.bbiPropMap,
            this.bbiExportToImage,
            this.m_TestMenuButton,
            this.barSubItem3,
            this.barSubItem4,
            this.barButtonItem20,
            this.barButtonItem27,
            this.barStaticItem3,
            this.m_MenuButton_Study_Add2DMap,
            this.m_MenuButton_Study_AddRadioBrowser,
            this.bbiAddPropagationStudy,
            this.barButtonItem21,
            this.barButtonItem28,
            this.barButtonItem30,
            this.barSubItem5,
            this.barSubItem6,
            this.barSubItem7,
            this.barSubItem8,
            this.barSubItem9,
            this.barButtonItem31,
            this.barButtonItem32,
            this.barSubItem10,
            this.barButtonItem33,
            this.barSubItem11,
            this.barButtonItem34,
            this.barButtonItem35,
            this.barButtonItem36,
            this.barButtonItem37,
            this.barButtonItem38,
            this.barButtonItem39,
            this.m_RadioBrowserToolbarMenu,
            this.barButtonItem40,
            this.m_PropagationStudiesToolbarMenu,
            this.m_InterferenceStudiesToolbarMenu,
            this.m_PathProfilesToolbarMenu,
            this.m_InspectorsToolbarMenu,
            this.m_MenuHelp_Contents,
            this.m_MenuHelp_HowTo,
            this.m_MenuButton_Study_AddRoadMap,
            this.m_MenuButton_Maps_Add2DMap,
            this.m_MenuButton_Maps_AddRoadMap_ItemClick,
            this.m_MenuButton_RadioBrowser_AddRadioBrowser,
            this.m_MenuButton_Inspectors_MapInspector,
            this.m_MenuButton_Inspectors_MessageViewer,
            this.m_MainMenu_Configuration,
            this.m_MenuButton_Propagation_AddPropagationWizardStudy,
            this.m_MenuButton_Propagation_AddPropagationStudy,
            this.m_MenuButton_Interference_AddEasyInterferenceStudy,
            this.m_MenuButton_Interference_AddInterferenceStudy,
            this.m_AppearanceMenu,
            this.m_Appearance_FormSkin,
            this.m_Appearance_Flat,
            this.m_Appearance_UltraFlat,
            this.m_Appearance_Style3D,
            this.m_Appearance_Office2003,
            this.m_Appearance_XP,
            this.m_AppearanceSubMenu_Skins,
            this.m_Appearance_Caramel,
            this.m_Appearance_Lilac,
            this.m_Appearance_Blue,
            this.m_Appearance_AsphaltWorld,
            this.m_Appearance_iMaginary,
            this.barSubItem1,
            this.barButtonItem1,
            this.barButtonItem4,
            this.barButtonItem5,
            this.m_EditToolbar_Cut,
            this.m_EditToolbar_Copy,
            this.m_EditToolbar_Paste,
            this.m_EditToolbar_Delete,
            this.m_MenuButton_Propagation_AddSimplePropagationStudy,
            this.m_MenuButton_Propagation_AddAntennaPattern,
            this.m_MenuButton_Insert_ScreenClippingSolraLia,
            this.m_MenuButton_Insert_ScreenClippingDesktop,
            this.m_MenuButton_Insert_TextRegion,
            this.m_MenuButton_Tools_ScreenClipper,
            this.bbiWindows,
            this.bbiWindowList,
            this.m_MenuButton_Inspectors_TaskViewer,
            this.bbiBlackAppearance,
            this.m_Appearance_Black,
            this.barButtonItem6,
            this.m_MenuButton_Inspectors_PropertyInspector,
            this.barSubItem2,
            this.m_MainMenu_OpenStudy,
            this.m_OpenMessageViewerButton,
            this.barToolbarsListItem1,
            this.barButtonItem9,
            this.barStaticItem2,
            this.m_MenuButton_Inspectors_MapProfile,
            this.m_MenuButton_Inspectors_MatrixProfile,
            this.barSubItem12,
            this.barButtonItem8,
            this.barButtonItem10,
            this.barButtonItem11,
            this.barButtonItem12,
            this.barSubItem13,
            this.barSubItem15,
            this.m_MainMenu_RadioBrowser,
            this.m_MenuButton_Interference_AddPathProfileStudy,
            this.barSubItem14,
            this.barButtonItem14,
            this.barSubItem16,
            this.m_MainMenu_SaveActiveStudy,
            this.m_MainMenu_SaveWorkSpace,
            this.m_MenuButton_Test,
            this.m_MenuButton_Inspectors_ObjectInspector,
            this.m_MenuCheckButton_Inspectors_ObjectInspector,
            this.m_MenuPropagationWizard,
            this.m_MenuButtonPropagationWizardFM,
            this.m_MenuButtonPropagationWizardTV,
            this.m_MenuButtonPropagationWizardVHFLo,
            this.m_MenuButtonPropagationWizardVHFHi,
            this.m_MenuButtonPropagationWizardUHF,
            this.m_MenuButtonPropagationWizard800,
            this.m_MenuButtonPropagationWizardMW,
            this.m_MenuInterferenceWizard,
            this.m_MenuButtonInterferenceWizardFM,
            this.m_MenuButtonInterferenceWizardTV,
            this.m_MenuButtonInterferenceWizardVHFLo,
            this.m_MenuButtonInterferenceWizardVHFHi,
            this.m_MenuButtonInterferenceWizardUHF,
            this.m_MenuButtonInterferenceWizard800,
            this.m_MenuButtonInterferenceWizardMW,
            this.m_MenuButton_Interference_AddMobileIxStudy_Simple,
            this.barSubItem17,
            this.m_MenuButton_AdvancedPropagation_FM,
            this.m_MenuButton_AdvancedPropagation_TV,
            this.m_MenuButton_AdvancedPropagation_VHFLo,
            this.m_MenuButton_AdvancedPropagation_VHFHi,
            this.m_MenuButton_AdvancedPropagation_UHF,
            this.m_MenuButton_AdvancedPropagation_800,
            this.m_MenuButton_AdvancedPropagation_MW,
            this.m_MenuButton_PopulationCounter,
            this.m_MenuButton_RadioWorkspace,
            this.m_MenuInterferenceWizardButton,
            this.m_MenuButton_Interference_AddInterferenceStudyButton,
            this.m_MenuPropagationWizardButton,
            this.m_MenuAddPropagationStudyAdvancedButton,
            this.m_MenuButton_AdvancedPropagation_All,
            this.m_MainMenu_RadioBrowserAll,
            this.barSubItem18,
            this.barSubItem19,
            this.m_DefaultUnit_Metric,
            this.m_DefaultUnit_English,
            this.m_DefaultUnit_dBu,
            this.m_DefaultUnit_dBm,
            this.m_DefaultUnit_dBw,
            this.m_DefaultUnit_uV,
            this.m_DefaultUnit_uVm,
            this.m_MenuButton_Inspectors_Exception,
            this.m_MenuButton_Interference_Add800VacatedStudy});
            this.m_BarManager.MaxItemId = 230;
            this.m_BarManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemProgressBar1,
            this.repositoryItemProgressBar2,
            this.repositoryItemTextEdit2,
            this.repositoryItemTextEdit3});
            this.m_BarManager.StatusBar = this.m_MainFormStatusBar;
            // 
            // m_FileToolbar
            // 
            this.m_FileToolbar.BarName = "Custom 2";
            this.m_FileToolbar.DockCol = 0;
            this.m_FileToolbar.DockRow = 0;
            this.m_FileToolbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.m_FileToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem2, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.m_FileToolbar.OptionsBar.AllowQuickCustomization = false;
            this.m_FileToolbar.OptionsBar.DrawDragBorder = false;
            this.m_FileToolbar.OptionsBar.RotateWhenVertical = false;
            resources.ApplyResources(this.m_FileToolbar, "m_FileToolbar");
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 146;
            this.barSubItem2.ImageIndex = 34;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_MainMenu_New, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MainMenu_OpenStudy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MainMenu_SaveActiveStudy),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MainMenu_Configuration, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem18, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem19),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MainMenu_Exit, true)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // m_MainMenu_New
            // 
            this.m_MainMenu_New.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            resources.ApplyResources(this.m_MainMenu_New, "m_MainMenu_New");
            this.m_MainMenu_New.Id = 5;
            this.m_MainMenu_New.ImageIndex = 6;
            this.m_MainMenu_New.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N));
            this.m_MainMenu_New.Name = "m_MainMenu_New";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.m_MainMenu_New.SuperTip = superToolTip1;
            this.m_MainMenu_New.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.m_MainMenu_New.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_FileToolbar_New_ItemClick);
            // 
            // m_MainMenu_OpenStudy
            // 
            resources.ApplyResources(this.m_MainMenu_OpenStudy, "m_MainMenu_OpenStudy");
            this.m_MainMenu_OpenStudy.Id = 148;
            this.m_MainMenu_OpenStudy.ImageIndex = 7;
            this.m_MainMenu_OpenStudy.Name = "m_MainMenu_OpenStudy";
            this.m_MainMenu_OpenStudy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_FileToolbar_OpenStudy_ItemClick);
            // 
            // m_MainMenu_SaveActiveStudy
            // 
            resources.ApplyResources(this.m_MainMenu_SaveActiveStudy, "m_MainMenu_SaveActiveStudy");
            this.m_MainMenu_SaveActiveStudy.Id = 174;
            this.m_MainMenu_SaveActiveStudy.ImageIndex = 5;
            this.m_MainMenu_SaveActiveStudy.Name = "m_MainMenu_SaveActiveStudy";
            this.m_MainMenu_SaveActiveStudy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MainMenu_SaveActiveStudy_ItemClick);
            // 
            // m_MainMenu_Configuration
            // 
            this.m_MainMenu_Configuration.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            resources.ApplyResources(this.m_MainMenu_Configuration, "m_MainMenu_Configuration");
            this.m_MainMenu_Configuration.Id = 97;
            this.m_MainMenu_Configuration.ImageIndex = 29;
            this.m_MainMenu_Configuration.Name = "m_MainMenu_Configuration";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.m_MainMenu_Configuration.SuperTip = superToolTip2;
            this.m_MainMenu_Configuration.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_FileToolbar_Settings_ItemClick);
            // 
            // barSubItem18
            // 
            resources.ApplyResources(this.barSubItem18, "barSubItem18");
            this.barSubItem18.Id = 218;
            this.barSubItem18.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_DefaultUnit_Metric),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_DefaultUnit_English)});
            this.barSubItem18.Name = "barSubItem18";
            // 
            // m_DefaultUnit_Metric
            // 
            resources.ApplyResources(this.m_DefaultUnit_Metric, "m_DefaultUnit_Metric");
            this.m_DefaultUnit_Metric.Id = 220;
            this.m_DefaultUnit_Metric.Name = "m_DefaultUnit_Metric";
            this.m_DefaultUnit_Metric.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnUnitChanged);
            // 
            // m_DefaultUnit_English
            // 
            resources.ApplyResources(this.m_DefaultUnit_English, "m_DefaultUnit_English");
            this.m_DefaultUnit_English.Id = 221;
            this.m_DefaultUnit_English.Name = "m_DefaultUnit_English";
            this.m_DefaultUnit_English.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnUnitChanged);
            // 
            // barSubItem19
            // 
            resources.ApplyResources(this.barSubItem19, "barSubItem19");
            this.barSubItem19.Id = 219;
            this.barSubItem19.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_DefaultUnit_dBu),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_DefaultUnit_dBm),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_DefaultUnit_dBw),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_DefaultUnit_uV),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_DefaultUnit_uVm)});
            this.barSubItem19.Name = "barSubItem19";
            // 
            // m_DefaultUnit_dBu
            // 
            resources.ApplyResources(this.m_DefaultUnit_dBu, "m_DefaultUnit_dBu");
            this.m_DefaultUnit_dBu.Id = 222;
            this.m_DefaultUnit_dBu.Name = "m_DefaultUnit_dBu";
            this.m_DefaultUnit_dBu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFieldUnitChanged);
            // 
            // m_DefaultUnit_dBm
            // 
            resources.ApplyResources(this.m_DefaultUnit_dBm, "m_DefaultUnit_dBm");
            this.m_DefaultUnit_dBm.Id = 223;
            this.m_DefaultUnit_dBm.Name = "m_DefaultUnit_dBm";
            this.m_DefaultUnit_dBm.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFieldUnitChanged);
            // 
            // m_DefaultUnit_dBw
            // 
            resources.ApplyResources(this.m_DefaultUnit_dBw, "m_DefaultUnit_dBw");
            this.m_DefaultUnit_dBw.Id = 224;
            this.m_DefaultUnit_dBw.Name = "m_DefaultUnit_dBw";
            this.m_DefaultUnit_dBw.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFieldUnitChanged);
            // 
            // m_DefaultUnit_uV
            // 
            resources.ApplyResources(this.m_DefaultUnit_uV, "m_DefaultUnit_uV");
            this.m_DefaultUnit_uV.Id = 225;
            this.m_DefaultUnit_uV.Name = "m_DefaultUnit_uV";
            this.m_DefaultUnit_uV.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFieldUnitChanged);
            // 
            // m_DefaultUnit_uVm
            // 
            resources.ApplyResources(this.m_DefaultUnit_uVm, "m_DefaultUnit_uVm");
            this.m_DefaultUnit_uVm.Id = 226;
            this.m_DefaultUnit_uVm.Name = "m_DefaultUnit_uVm";
            this.m_DefaultUnit_uVm.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFieldUnitChanged);
            // 
            // m_MainMenu_Exit
            // 
            resources.ApplyResources(this.m_MainMenu_Exit, "m_MainMenu_Exit");
            this.m_MainMenu_Exit.Id = 9;
            this.m_MainMenu_Exit.ImageIndex = 14;
            this.m_MainMenu_Exit.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4));
            this.m_MainMenu_Exit.Name = "m_MainMenu_Exit";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.m_MainMenu_Exit.SuperTip = superToolTip3;
            this.m_MainMenu_Exit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_FileMenu_Exit_ItemClick);
            // 
            // m_MainFormStatusBar
            // 
            this.m_MainFormStatusBar.BarName = "Custom 3";
            this.m_MainFormStatusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.m_MainFormStatusBar.DockCol = 0;
            this.m_MainFormStatusBar.DockRow = 0;
            this.m_MainFormStatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.m_MainFormStatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MainFormStatusMessage),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_OpenMessageViewerButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem2),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.MainProgressBar, "", false, true, false, 109),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.barButtonItem9, false)});
            this.m_MainFormStatusBar.OptionsBar.AllowQuickCustomization = false;
            this.m_MainFormStatusBar.OptionsBar.DrawDragBorder = false;
            this.m_MainFormStatusBar.OptionsBar.DrawSizeGrip = true;
            this.m_MainFormStatusBar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.m_MainFormStatusBar, "m_MainFormStatusBar");
            // 
            // m_MainFormStatusMessage
            // 
            this.m_MainFormStatusMessage.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.m_MainFormStatusMessage.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.m_MainFormStatusMessage.Id = 14;
            this.m_MainFormStatusMessage.Name = "m_MainFormStatusMessage";
            this.m_MainFormStatusMessage.TextAlignment = System.Drawing.StringAlignment.Near;
            this.m_MainFormStatusMessage.Width = 32;
            // 
            // m_OpenMessageViewerButton
            // 
            this.m_OpenMessageViewerButton.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            resources.ApplyResources(this.m_OpenMessageViewerButton, "m_OpenMessageViewerButton");
            this.m_OpenMessageViewerButton.Id = 149;
            this.m_OpenMessageViewerButton.Name = "m_OpenMessageViewerButton";
            toolTipTitleItem5.LeftIndent = 6;
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipSeparatorItem1);
            superToolTip4.Items.Add(toolTipTitleItem5);
            this.m_OpenMessageViewerButton.SuperTip = superToolTip4;
            this.m_OpenMessageViewerButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_OpenMessageViewerButton_ItemClick);
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.barStaticItem2, "barStaticItem2");
            this.barStaticItem2.Id = 152;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // MainProgressBar
            // 
            resources.ApplyResources(this.MainProgressBar, "MainProgressBar");
            this.MainProgressBar.Edit = this.repositoryItemProgressBar1;
            this.MainProgressBar.EditValue = 0;
            this.MainProgressBar.Id = 15;
            this.MainProgressBar.Name = "MainProgressBar";
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // barButtonItem9
            // 
            this.barButtonItem9.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            resources.ApplyResources(this.barButtonItem9, "barButtonItem9");
            this.barButtonItem9.Id = 151;
            this.barButtonItem9.Name = "barButtonItem9";
            // 
            // m_StudyToolbar
            // 
            this.m_StudyToolbar.BarName = "StudyToolBar";
            this.m_StudyToolbar.DockCol = 1;
            this.m_StudyToolbar.DockRow = 0;
            this.m_StudyToolbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.m_StudyToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_PropagationStudiesToolbarMenu, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_InterferenceStudiesToolbarMenu, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_PathProfilesToolbarMenu, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem13, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_InspectorsToolbarMenu, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bbiWindowList, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem15, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_Test)});
            this.m_StudyToolbar.OptionsBar.AllowQuickCustomization = false;
            this.m_StudyToolbar.OptionsBar.DisableClose = true;
            this.m_StudyToolbar.OptionsBar.DisableCustomization = true;
            this.m_StudyToolbar.OptionsBar.DrawDragBorder = false;
            this.m_StudyToolbar.OptionsBar.RotateWhenVertical = false;
            resources.ApplyResources(this.m_StudyToolbar, "m_StudyToolbar");
            // 
            // m_PropagationStudiesToolbarMenu
            // 
            this.m_PropagationStudiesToolbarMenu.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            resources.ApplyResources(this.m_PropagationStudiesToolbarMenu, "m_PropagationStudiesToolbarMenu");
            this.m_PropagationStudiesToolbarMenu.Id = 82;
            this.m_PropagationStudiesToolbarMenu.ImageIndex = 4;
            this.m_PropagationStudiesToolbarMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.m_MenuPropagationWizard, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem17),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuPropagationWizardButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuAddPropagationStudyAdvancedButton),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_MenuButton_AdvancedPropagation_All, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.m_PropagationStudiesToolbarMenu.Name = "m_PropagationStudiesToolbarMenu";
            superToolTip5.Items.Add(toolTipTitleItem6);
            this.m_PropagationStudiesToolbarMenu.SuperTip = superToolTip5;
            // 
            // m_MenuPropagationWizard
            // 
            resources.ApplyResources(this.m_MenuPropagationWizard, "m_MenuPropagationWizard");
            this.m_MenuPropagationWizard.Id = 182;
            this.m_MenuPropagationWizard.ImageIndex = 26;
            this.m_MenuPropagationWizard.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButtonPropagationWizardFM),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButtonPropagationWizardTV),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButtonPropagationWizardVHFLo),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButtonPropagationWizardVHFHi),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButtonPropagationWizardUHF),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButtonPropagationWizard800),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButtonPropagationWizardMW)});
            this.m_MenuPropagationWizard.Name = "m_MenuPropagationWizard";
            this.m_MenuPropagationWizard.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // m_MenuButtonPropagationWizardFM
            // 
            resources.ApplyResources(this.m_MenuButtonPropagationWizardFM, "m_MenuButtonPropagationWizardFM");
            this.m_MenuButtonPropagationWizardFM.Id = 183;
            this.m_MenuButtonPropagationWizardFM.Name = "m_MenuButtonPropagationWizardFM";
            this.m_MenuButtonPropagationWizardFM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButtonPropagationWizard_ItemClick);
            // 
            // m_MenuButtonPropagationWizardTV
            // 
            resources.ApplyResources(this.m_MenuButtonPropagationWizardTV, "m_MenuButtonPropagationWizardTV");
            this.m_MenuButtonPropagationWizardTV.Id = 184;
            this.m_MenuButtonPropagationWizardTV.Name = "m_MenuButtonPropagationWizardTV";
            this.m_MenuButtonPropagationWizardTV.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButtonPropagationWizard_ItemClick);
            // 
            // m_MenuButtonPropagationWizardVHFLo
            // 
            resources.ApplyResources(this.m_MenuButtonPropagationWizardVHFLo, "m_MenuButtonPropagationWizardVHFLo");
            this.m_MenuButtonPropagationWizardVHFLo.Id = 185;
            this.m_MenuButtonPropagationWizardVHFLo.Name = "m_MenuButtonPropagationWizardVHFLo";
            this.m_MenuButtonPropagationWizardVHFLo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButtonPropagationWizard_ItemClick);
            // 
            // m_MenuButtonPropagationWizardVHFHi
            // 
            resources.ApplyResources(this.m_MenuButtonPropagationWizardVHFHi, "m_MenuButtonPropagationWizardVHFHi");
            this.m_MenuButtonPropagationWizardVHFHi.Id = 186;
            this.m_MenuButtonPropagationWizardVHFHi.Name = "m_MenuButtonPropagationWizardVHFHi";
            this.m_MenuButtonPropagationWizardVHFHi.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButtonPropagationWizard_ItemClick);
            // 
            // m_MenuButtonPropagationWizardUHF
            // 
            resources.ApplyResources(this.m_MenuButtonPropagationWizardUHF, "m_MenuButtonPropagationWizardUHF");
            this.m_MenuButtonPropagationWizardUHF.Id = 187;
            this.m_MenuButtonPropagationWizardUHF.Name = "m_MenuButtonPropagationWizardUHF";
            this.m_MenuButtonPropagationWizardUHF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButtonPropagationWizard_ItemClick);
            // 
            // m_MenuButtonPropagationWizard800
            // 
            resources.ApplyResources(this.m_MenuButtonPropagationWizard800, "m_MenuButtonPropagationWizard800");
            this.m_MenuButtonPropagationWizard800.Id = 188;
            this.m_MenuButtonPropagationWizard800.Name = "m_MenuButtonPropagationWizard800";
            this.m_MenuButtonPropagationWizard800.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButtonPropagationWizard_ItemClick);
            // 
            // m_MenuButtonPropagationWizardMW
            // 
            resources.ApplyResources(this.m_MenuButtonPropagationWizardMW, "m_MenuButtonPropagationWizardMW");
            this.m_MenuButtonPropagationWizardMW.Id = 189;
            this.m_MenuButtonPropagationWizardMW.Name = "m_MenuButtonPropagationWizardMW";
            this.m_MenuButtonPropagationWizardMW.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButtonPropagationWizard_ItemClick);
            // 
            // barSubItem17
            // 
            resources.ApplyResources(this.barSubItem17, "barSubItem17");
            this.barSubItem17.Id = 200;
            this.barSubItem17.ImageIndex = 4;
            this.barSubItem17.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_AdvancedPropagation_FM),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_AdvancedPropagation_TV),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_AdvancedPropagation_VHFLo),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_AdvancedPropagation_VHFHi),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_AdvancedPropagation_UHF),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_AdvancedPropagation_800),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_AdvancedPropagation_MW)});
            this.barSubItem17.Name = "barSubItem17";
            this.barSubItem17.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // m_MenuButton_AdvancedPropagation_FM
            // 
            resources.ApplyResources(this.m_MenuButton_AdvancedPropagation_FM, "m_MenuButton_AdvancedPropagation_FM");
            this.m_MenuButton_AdvancedPropagation_FM.Id = 201;
            this.m_MenuButton_AdvancedPropagation_FM.Name = "m_MenuButton_AdvancedPropagation_FM";
            this.m_MenuButton_AdvancedPropagation_FM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddAdvancedPropagationAnalyzer);
            // 
            // m_MenuButton_AdvancedPropagation_TV
            // 
            resources.ApplyResources(this.m_MenuButton_AdvancedPropagation_TV, "m_MenuButton_AdvancedPropagation_TV");
            this.m_MenuButton_AdvancedPropagation_TV.Id = 202;
            this.m_MenuButton_AdvancedPropagation_TV.Name = "m_MenuButton_AdvancedPropagation_TV";
            this.m_MenuButton_AdvancedPropagation_TV.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddAdvancedPropagationAnalyzer);
            // 
            // m_MenuButton_AdvancedPropagation_VHFLo
            // 
            resources.ApplyResources(this.m_MenuButton_AdvancedPropagation_VHFLo, "m_MenuButton_AdvancedPropagation_VHFLo");
            this.m_MenuButton_AdvancedPropagation_VHFLo.Id = 203;
            this.m_MenuButton_AdvancedPropagation_VHFLo.Name = "m_MenuButton_AdvancedPropagation_VHFLo";
            this.m_MenuButton_AdvancedPropagation_VHFLo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddAdvancedPropagationAnalyzer);
            // 
            // m_MenuButton_AdvancedPropagation_VHFHi
            // 
            resources.ApplyResources(this.m_MenuButton_AdvancedPropagation_VHFHi, "m_MenuButton_AdvancedPropagation_VHFHi");
            this.m_MenuButton_AdvancedPropagation_VHFHi.Id = 205;
            this.m_MenuButton_AdvancedPropagation_VHFHi.Name = "m_MenuButton_AdvancedPropagation_VHFHi";
            this.m_MenuButton_AdvancedPropagation_VHFHi.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddAdvancedPropagationAnalyzer);
            // 
            // m_MenuButton_AdvancedPropagation_UHF
            // 
            resources.ApplyResources(this.m_MenuButton_AdvancedPropagation_UHF, "m_MenuButton_AdvancedPropagation_UHF");
            this.m_MenuButton_AdvancedPropagation_UHF.Id = 206;
            this.m_MenuButton_AdvancedPropagation_UHF.Name = "m_MenuButton_AdvancedPropagation_UHF";
            this.m_MenuButton_AdvancedPropagation_UHF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddAdvancedPropagationAnalyzer);
            // 
            // m_MenuButton_AdvancedPropagation_800
            // 
            resources.ApplyResources(this.m_MenuButton_AdvancedPropagation_800, "m_MenuButton_AdvancedPropagation_800");
            this.m_MenuButton_AdvancedPropagation_800.Id = 207;
            this.m_MenuButton_AdvancedPropagation_800.Name = "m_MenuButton_AdvancedPropagation_800";
            this.m_MenuButton_AdvancedPropagation_800.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddAdvancedPropagationAnalyzer);
            // 
            // m_MenuButton_AdvancedPropagation_MW
            // 
            resources.ApplyResources(this.m_MenuButton_AdvancedPropagation_MW, "m_MenuButton_AdvancedPropagation_MW");
            this.m_MenuButton_AdvancedPropagation_MW.Id = 208;
            this.m_MenuButton_AdvancedPropagation_MW.Name = "m_MenuButton_AdvancedPropagation_MW";
            this.m_MenuButton_AdvancedPropagation_MW.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddAdvancedPropagationAnalyzer);
            // 
            // m_MenuPropagationWizardButton
            // 
            resources.ApplyResources(this.m_MenuPropagationWizardButton, "m_MenuPropagationWizardButton");
            this.m_MenuPropagationWizardButton.Id = 213;
            this.m_MenuPropagationWizardButton.ImageIndex = 26;
            this.m_MenuPropagationWizardButton.Name = "m_MenuPropagationWizardButton";
            this.m_MenuPropagationWizardButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuItemAddPropagationStudyQuick_ItemClick);
            // 
            // m_MenuAddPropagationStudyAdvancedButton
            // 
            resources.ApplyResources(this.m_MenuAddPropagationStudyAdvancedButton, "m_MenuAddPropagationStudyAdvancedButton");
            this.m_MenuAddPropagationStudyAdvancedButton.Id = 214;
            this.m_MenuAddPropagationStudyAdvancedButton.ImageIndex = 4;
            this.m_MenuAddPropagationStudyAdvancedButton.Name = "m_MenuAddPropagationStudyAdvancedButton";
            this.m_MenuAddPropagationStudyAdvancedButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuItemAddPropagationStudyAdvanced_ItemClick);
            // 
            // m_MenuButton_AdvancedPropagation_All
            // 
            resources.ApplyResources(this.m_MenuButton_AdvancedPropagation_All, "m_MenuButton_AdvancedPropagation_All");
            this.m_MenuButton_AdvancedPropagation_All.Id = 215;
            this.m_MenuButton_AdvancedPropagation_All.ImageIndex = 4;
            this.m_MenuButton_AdvancedPropagation_All.Name = "m_MenuButton_AdvancedPropagation_All";
            this.m_MenuButton_AdvancedPropagation_All.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.m_MenuButton_AdvancedPropagation_All.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_AdvancedPropagation_All_ItemClick);
            // 
            // m_InterferenceStudiesToolbarMenu
            // 
            this.m_InterferenceStudiesToolbarMenu.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            resources.ApplyResources(this.m_InterferenceStudiesToolbarMenu, "m_InterferenceStudiesToolbarMenu");
            this.m_InterferenceStudiesToolbarMenu.Id = 83;
            this.m_InterferenceStudiesToolbarMenu.ImageIndex = 13;
            this.m_InterferenceStudiesToolbarMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuInterferenceWizardButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_Interference_AddInterferenceStudy),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_Interference_AddMobileIxStudy_Simple),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_Interference_Add800VacatedStudy)});
            this.m_InterferenceStudiesToolbarMenu.Name = "m_InterferenceStudiesToolbarMenu";
            superToolTip6.Items.Add(toolTipTitleItem7);
            this.m_InterferenceStudiesToolbarMenu.SuperTip = superToolTip6;
            // 
            // m_MenuInterferenceWizardButton
            // 
            resources.ApplyResources(this.m_MenuInterferenceWizardButton, "m_MenuInterferenceWizardButton");
            this.m_MenuInterferenceWizardButton.Id = 211;
            this.m_MenuInterferenceWizardButton.ImageIndex = 32;
            this.m_MenuInterferenceWizardButton.Name = "m_MenuInterferenceWizardButton";
            this.m_MenuInterferenceWizardButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButtonInterferenceWizard_ItemClick);
            // 
            // m_MenuButton_Interference_AddInterferenceStudy
            // 
            resources.ApplyResources(this.m_MenuButton_Interference_AddInterferenceStudy, "m_MenuButton_Interference_AddInterferenceStudy");
            this.m_MenuButton_Interference_AddInterferenceStudy.Id = 101;
            this.m_MenuButton_Interference_AddInterferenceStudy.ImageIndex = 13;
            this.m_MenuButton_Interference_AddInterferenceStudy.Name = "m_MenuButton_Interference_AddInterferenceStudy";
            this.m_MenuButton_Interference_AddInterferenceStudy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Interference_AddInterferenceStudy_ItemClick);
            // 
            // m_MenuButton_Interference_AddMobileIxStudy_Simple
            // 
            resources.ApplyResources(this.m_MenuButton_Interference_AddMobileIxStudy_Simple, "m_MenuButton_Interference_AddMobileIxStudy_Simple");
            this.m_MenuButton_Interference_AddMobileIxStudy_Simple.Id = 198;
            this.m_MenuButton_Interference_AddMobileIxStudy_Simple.ImageIndex = 13;
            this.m_MenuButton_Interference_AddMobileIxStudy_Simple.Name = "m_MenuButton_Interference_AddMobileIxStudy_Simple";
            this.m_MenuButton_Interference_AddMobileIxStudy_Simple.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Interference_AddMobileIxStudy_Simple_ItemClick);
            // 
            // m_MenuButton_Interference_Add800VacatedStudy
            // 
            resources.ApplyResources(this.m_MenuButton_Interference_Add800VacatedStudy, "m_MenuButton_Interference_Add800VacatedStudy");
            this.m_MenuButton_Interference_Add800VacatedStudy.Id = 229;
            this.m_MenuButton_Interference_Add800VacatedStudy.ImageIndex = 13;
            this.m_MenuButton_Interference_Add800VacatedStudy.Name = "m_MenuButton_Interference_Add800VacatedStudy";
            this.m_MenuButton_Interference_Add800VacatedStudy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Interference_Add800VacatedStudy_ItemClick);
            // 
            // m_PathProfilesToolbarMenu
            // 
            this.m_PathProfilesToolbarMenu.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            resources.ApplyResources(this.m_PathProfilesToolbarMenu, "m_PathProfilesToolbarMenu");
            this.m_PathProfilesToolbarMenu.Id = 84;
            this.m_PathProfilesToolbarMenu.ImageIndex = 21;
            this.m_PathProfilesToolbarMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_Interference_AddPathProfileStudy)});
            this.m_PathProfilesToolbarMenu.Name = "m_PathProfilesToolbarMenu";
            superToolTip7.Items.Add(toolTipTitleItem8);
            this.m_PathProfilesToolbarMenu.SuperTip = superToolTip7;
            // 
            // m_MenuButton_Interference_AddPathProfileStudy
            // 
            resources.ApplyResources(this.m_MenuButton_Interference_AddPathProfileStudy, "m_MenuButton_Interference_AddPathProfileStudy");
            this.m_MenuButton_Interference_AddPathProfileStudy.Id = 169;
            this.m_MenuButton_Interference_AddPathProfileStudy.ImageIndex = 21;
            this.m_MenuButton_Interference_AddPathProfileStudy.Name = "m_MenuButton_Interference_AddPathProfileStudy";
            this.m_MenuButton_Interference_AddPathProfileStudy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Interference_AddPathProfileStudy_ItemClick);
            // 
            // barSubItem13
            // 
            this.barSubItem13.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            resources.ApplyResources(this.barSubItem13, "barSubItem13");
            this.barSubItem13.Id = 162;
            this.barSubItem13.ImageIndex = 28;
            this.barSubItem13.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_Maps_Add2DMap),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_MenuButton_Maps_AddRoadMap_ItemClick, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MainMenu_RadioBrowser, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_MainMenu_RadioBrowserAll, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_MenuButton_RadioWorkspace, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_Propagation_AddAntennaPattern),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_PopulationCounter, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_Tools_ScreenClipper, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_AppearanceMenu, true)});
            this.barSubItem13.Name = "barSubItem13";
            superToolTip8.Items.Add(toolTipTitleItem9);
            this.barSubItem13.SuperTip = superToolTip8;
            // 
            // m_MenuButton_Maps_Add2DMap
            // 
            resources.ApplyResources(this.m_MenuButton_Maps_Add2DMap, "m_MenuButton_Maps_Add2DMap");
            this.m_MenuButton_Maps_Add2DMap.Id = 90;
            this.m_MenuButton_Maps_Add2DMap.ImageIndex = 2;
            this.m_MenuButton_Maps_Add2DMap.Name = "m_MenuButton_Maps_Add2DMap";
            this.m_MenuButton_Maps_Add2DMap.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.m_MenuButton_Maps_Add2DMap.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Maps_Add2DMap_ItemClick);
            // 
            // m_MenuButton_Maps_AddRoadMap_ItemClick
            // 
            resources.ApplyResources(this.m_MenuButton_Maps_AddRoadMap_ItemClick, "m_MenuButton_Maps_AddRoadMap_ItemClick");
            this.m_MenuButton_Maps_AddRoadMap_ItemClick.Id = 91;
            this.m_MenuButton_Maps_AddRoadMap_ItemClick.ImageIndex = 27;
            this.m_MenuButton_Maps_AddRoadMap_ItemClick.Name = "m_MenuButton_Maps_AddRoadMap_ItemClick";
            this.m_MenuButton_Maps_AddRoadMap_ItemClick.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.m_MenuButton_Maps_AddRoadMap_ItemClick.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Maps_AddRoadMap_ItemClick_ItemClick);
            // 
            // m_MainMenu_RadioBrowser
            // 
            resources.ApplyResources(this.m_MainMenu_RadioBrowser, "m_MainMenu_RadioBrowser");
            this.m_MainMenu_RadioBrowser.Id = 167;
            this.m_MainMenu_RadioBrowser.ImageIndex = 3;
            this.m_MainMenu_RadioBrowser.Name = "m_MainMenu_RadioBrowser";
            this.m_MainMenu_RadioBrowser.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.m_MainMenu_RadioBrowser.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MainMenu_RadioBrowser_ItemClick);
            // 
            // m_MainMenu_RadioBrowserAll
            // 
            resources.ApplyResources(this.m_MainMenu_RadioBrowserAll, "m_MainMenu_RadioBrowserAll");
            this.m_MainMenu_RadioBrowserAll.Id = 217;
            this.m_MainMenu_RadioBrowserAll.ImageIndex = 3;
            this.m_MainMenu_RadioBrowserAll.Name = "m_MainMenu_RadioBrowserAll";
            this.m_MainMenu_RadioBrowserAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MainMenu_RadioBrowserAll_ItemClick);
            // 
            // m_MenuButton_RadioWorkspace
            // 
            resources.ApplyResources(this.m_MenuButton_RadioWorkspace, "m_MenuButton_RadioWorkspace");
            this.m_MenuButton_RadioWorkspace.Id = 210;
            this.m_MenuButton_RadioWorkspace.ImageIndex = 8;
            this.m_MenuButton_RadioWorkspace.Name = "m_MenuButton_RadioWorkspace";
            this.m_MenuButton_RadioWorkspace.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_RadioWorkspace_ItemClick);
            // 
            // m_MenuButton_Propagation_AddAntennaPattern
            // 
            resources.ApplyResources(this.m_MenuButton_Propagation_AddAntennaPattern, "m_MenuButton_Propagation_AddAntennaPattern");
            this.m_MenuButton_Propagation_AddAntennaPattern.Id = 131;
            this.m_MenuButton_Propagation_AddAntennaPattern.ImageIndex = 30;
            this.m_MenuButton_Propagation_AddAntennaPattern.Name = "m_MenuButton_Propagation_AddAntennaPattern";
            this.m_MenuButton_Propagation_AddAntennaPattern.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Propagation_AddAntennaPattern_ItemClick);
            // 
            // m_MenuButton_PopulationCounter
            // 
            resources.ApplyResources(this.m_MenuButton_PopulationCounter, "m_MenuButton_PopulationCounter");
            this.m_MenuButton_PopulationCounter.Id = 209;
            this.m_MenuButton_PopulationCounter.ImageIndex = 36;
            this.m_MenuButton_PopulationCounter.Name = "m_MenuButton_PopulationCounter";
            this.m_MenuButton_PopulationCounter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_PopulationCounter_ItemClick);
            // 
            // m_MenuButton_Tools_ScreenClipper
            // 
            resources.ApplyResources(this.m_MenuButton_Tools_ScreenClipper, "m_MenuButton_Tools_ScreenClipper");
            this.m_MenuButton_Tools_ScreenClipper.Id = 137;
            this.m_MenuButton_Tools_ScreenClipper.ImageIndex = 19;
            this.m_MenuButton_Tools_ScreenClipper.Name = "m_MenuButton_Tools_ScreenClipper";
            this.m_MenuButton_Tools_ScreenClipper.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Tools_ScreenClipper_ItemClick);
            // 
            // m_AppearanceMenu
            // 
            resources.ApplyResources(this.m_AppearanceMenu, "m_AppearanceMenu");
            this.m_AppearanceMenu.Id = 103;
            this.m_AppearanceMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_Appearance_FormSkin),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_Appearance_Flat, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_Appearance_UltraFlat),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_Appearance_Style3D),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_Appearance_Office2003),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_Appearance_XP),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_AppearanceSubMenu_Skins, true)});
            this.m_AppearanceMenu.Name = "m_AppearanceMenu";
            // 
            // m_Appearance_FormSkin
            // 
            resources.ApplyResources(this.m_Appearance_FormSkin, "m_Appearance_FormSkin");
            this.m_Appearance_FormSkin.Id = 104;
            this.m_Appearance_FormSkin.Name = "m_Appearance_FormSkin";
            this.m_Appearance_FormSkin.Tag = "Forms with Skin";
            this.m_Appearance_FormSkin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAppearanceChangeClick);
            // 
            // m_Appearance_Flat
            // 
            this.m_Appearance_Flat.AllowAllUp = true;
            resources.ApplyResources(this.m_Appearance_Flat, "m_Appearance_Flat");
            this.m_Appearance_Flat.Id = 105;
            this.m_Appearance_Flat.Name = "m_Appearance_Flat";
            this.m_Appearance_Flat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAppearanceChangeClick);
            // 
            // m_Appearance_UltraFlat
            // 
            this.m_Appearance_UltraFlat.AllowAllUp = true;
            resources.ApplyResources(this.m_Appearance_UltraFlat, "m_Appearance_UltraFlat");
            this.m_Appearance_UltraFlat.Id = 106;
            this.m_Appearance_UltraFlat.Name = "m_Appearance_UltraFlat";
            this.m_Appearance_UltraFlat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAppearanceChangeClick);
            // 
            // m_Appearance_Style3D
            // 
            this.m_Appearance_Style3D.AllowAllUp = true;
            resources.ApplyResources(this.m_Appearance_Style3D, "m_Appearance_Style3D");
            this.m_Appearance_Style3D.Id = 107;
            this.m_Appearance_Style3D.Name = "m_Appearance_Style3D";
            this.m_Appearance_Style3D.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAppearanceChangeClick);
            // 
            // m_Appearance_Office2003
            // 
            this.m_Appearance_Office2003.AllowAllUp = true;
            resources.ApplyResources(this.m_Appearance_Office2003, "m_Appearance_Office2003");
            this.m_Appearance_Office2003.Id = 108;
            this.m_Appearance_Office2003.Name = "m_Appearance_Office2003";
            this.m_Appearance_Office2003.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAppearanceChangeClick);
            // 
            // m_Appearance_XP
            // 
            this.m_Appearance_XP.AllowAllUp = true;
            resources.ApplyResources(this.m_Appearance_XP, "m_Appearance_XP");
            this.m_Appearance_XP.Id = 109;
            this.m_Appearance_XP.Name = "m_Appearance_XP";
            this.m_Appearance_XP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAppearanceChangeClick);
            // 
            // m_AppearanceSubMenu_Skins
            // 
            resources.ApplyResources(this.m_AppearanceSubMenu_Skins, "m_AppearanceSubMenu_Skins");
            this.m_AppearanceSubMenu_Skins.Id = 111;
            this.m_AppearanceSubMenu_Skins.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_Appearance_Caramel, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_Appearance_Lilac),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_Appearance_Blue),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_Appearance_AsphaltWorld),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_Appearance_iMaginary),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_Appearance_Black)});
            this.m_AppearanceSubMenu_Skins.Name = "m_AppearanceSubMenu_Skins";
            // 
            // m_Appearance_Caramel
            // 
            this.m_Appearance_Caramel.AllowAllUp = true;
            resources.ApplyResources(this.m_Appearance_Caramel, "m_Appearance_Caramel");
            this.m_Appearance_Caramel.Id = 112;
            this.m_Appearance_Caramel.Name = "m_Appearance_Caramel";
            this.m_Appearance_Caramel.Tag = "Caramel";
            this.m_Appearance_Caramel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAppearanceChangeClick);
            // 
            // m_Appearance_Lilac
            // 
            this.m_Appearance_Lilac.AllowAllUp = true;
            resources.ApplyResources(this.m_Appearance_Lilac, "m_Appearance_Lilac");
            this.m_Appearance_Lilac.GroupIndex = 1;
            this.m_Appearance_Lilac.Id = 113;
            this.m_Appearance_Lilac.Name = "m_Appearance_Lilac";
            this.m_Appearance_Lilac.Tag = "Lilian";
            this.m_Appearance_Lilac.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAppearanceChangeClick);
            // 
            // m_Appearance_Blue
            // 
            this.m_Appearance_Blue.AllowAllUp = true;
            resources.ApplyResources(this.m_Appearance_Blue, "m_Appearance_Blue");
            this.m_Appearance_Blue.GroupIndex = 2;
            this.m_Appearance_Blue.Id = 114;
            this.m_Appearance_Blue.Name = "m_Appearance_Blue";
            this.m_Appearance_Blue.Tag = "Money Twins";
            this.m_Appearance_Blue.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAppearanceChangeClick);
            // 
            // m_Appearance_AsphaltWorld
            // 
            this.m_Appearance_AsphaltWorld.AllowAllUp = true;
            resources.ApplyResources(this.m_Appearance_AsphaltWorld, "m_Appearance_AsphaltWorld");
            this.m_Appearance_AsphaltWorld.GroupIndex = 3;
            this.m_Appearance_AsphaltWorld.Id = 117;
            this.m_Appearance_AsphaltWorld.Name = "m_Appearance_AsphaltWorld";
            this.m_Appearance_AsphaltWorld.Tag = "The Asphalt World";
            this.m_Appearance_AsphaltWorld.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAppearanceChangeClick);
            // 
            // m_Appearance_iMaginary
            // 
            this.m_Appearance_iMaginary.AllowAllUp = true;
            resources.ApplyResources(this.m_Appearance_iMaginary, "m_Appearance_iMaginary");
            this.m_Appearance_iMaginary.GroupIndex = 4;
            this.m_Appearance_iMaginary.Id = 118;
            this.m_Appearance_iMaginary.Name = "m_Appearance_iMaginary";
            this.m_Appearance_iMaginary.Tag = "iMaginary";
            this.m_Appearance_iMaginary.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAppearanceChangeClick);
            // 
            // m_Appearance_Black
            // 
            resources.ApplyResources(this.m_Appearance_Black, "m_Appearance_Black");
            this.m_Appearance_Black.Id = 143;
            this.m_Appearance_Black.Name = "m_Appearance_Black";
            this.m_Appearance_Black.Tag = "Black";
            this.m_Appearance_Black.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAppearanceChangeClick);
            // 
            // m_InspectorsToolbarMenu
            // 
            this.m_InspectorsToolbarMenu.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            resources.ApplyResources(this.m_InspectorsToolbarMenu, "m_InspectorsToolbarMenu");
            this.m_InspectorsToolbarMenu.Id = 86;
            this.m_InspectorsToolbarMenu.ImageIndex = 24;
            this.m_InspectorsToolbarMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuCheckButton_Inspectors_ObjectInspector),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_Inspectors_MapInspector),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_Inspectors_MessageViewer),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.m_MenuButton_Inspectors_TaskViewer, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_Inspectors_MatrixProfile),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_Inspectors_Exception)});
            this.m_InspectorsToolbarMenu.Name = "m_InspectorsToolbarMenu";
            superToolTip9.Items.Add(toolTipTitleItem10);
            this.m_InspectorsToolbarMenu.SuperTip = superToolTip9;
            // 
            // m_MenuCheckButton_Inspectors_ObjectInspector
            // 
            resources.ApplyResources(this.m_MenuCheckButton_Inspectors_ObjectInspector, "m_MenuCheckButton_Inspectors_ObjectInspector");
            this.m_MenuCheckButton_Inspectors_ObjectInspector.Id = 181;
            this.m_MenuCheckButton_Inspectors_ObjectInspector.ImageIndex = 35;
            this.m_MenuCheckButton_Inspectors_ObjectInspector.Name = "m_MenuCheckButton_Inspectors_ObjectInspector";
            this.m_MenuCheckButton_Inspectors_ObjectInspector.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMenuButtonClick_Inspectors_ObjectInspector);
            // 
            // m_MenuButton_Inspectors_MapInspector
            // 
            resources.ApplyResources(this.m_MenuButton_Inspectors_MapInspector, "m_MenuButton_Inspectors_MapInspector");
            this.m_MenuButton_Inspectors_MapInspector.Id = 94;
            this.m_MenuButton_Inspectors_MapInspector.ImageIndex = 24;
            this.m_MenuButton_Inspectors_MapInspector.Name = "m_MenuButton_Inspectors_MapInspector";
            this.m_MenuButton_Inspectors_MapInspector.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Inspectors_MapInspector_ItemClick);
            // 
            // m_MenuButton_Inspectors_MessageViewer
            // 
            resources.ApplyResources(this.m_MenuButton_Inspectors_MessageViewer, "m_MenuButton_Inspectors_MessageViewer");
            this.m_MenuButton_Inspectors_MessageViewer.Checked = true;
            this.m_MenuButton_Inspectors_MessageViewer.Id = 95;
            this.m_MenuButton_Inspectors_MessageViewer.ImageIndex = 31;
            this.m_MenuButton_Inspectors_MessageViewer.Name = "m_MenuButton_Inspectors_MessageViewer";
            this.m_MenuButton_Inspectors_MessageViewer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Inspectors_MessageViewer_ItemClick);
            // 
            // m_MenuButton_Inspectors_TaskViewer
            // 
            resources.ApplyResources(this.m_MenuButton_Inspectors_TaskViewer, "m_MenuButton_Inspectors_TaskViewer");
            this.m_MenuButton_Inspectors_TaskViewer.Checked = true;
            this.m_MenuButton_Inspectors_TaskViewer.Id = 141;
            this.m_MenuButton_Inspectors_TaskViewer.ImageIndex = 23;
            this.m_MenuButton_Inspectors_TaskViewer.Name = "m_MenuButton_Inspectors_TaskViewer";
            this.m_MenuButton_Inspectors_TaskViewer.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.m_MenuButton_Inspectors_TaskViewer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Inspectors_TaskViewer_ItemClick);
            // 
            // m_MenuButton_Inspectors_MatrixProfile
            // 
            resources.ApplyResources(this.m_MenuButton_Inspectors_MatrixProfile, "m_MenuButton_Inspectors_MatrixProfile");
            this.m_MenuButton_Inspectors_MatrixProfile.Id = 154;
            this.m_MenuButton_Inspectors_MatrixProfile.ImageIndex = 21;
            this.m_MenuButton_Inspectors_MatrixProfile.Name = "m_MenuButton_Inspectors_MatrixProfile";
            this.m_MenuButton_Inspectors_MatrixProfile.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.m_MenuButton_Inspectors_MatrixProfile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Inspectors_MapProfile_ItemClick);
            // 
            // m_MenuButton_Inspectors_Exception
            // 
            resources.ApplyResources(this.m_MenuButton_Inspectors_Exception, "m_MenuButton_Inspectors_Exception");
            this.m_MenuButton_Inspectors_Exception.Id = 228;
            this.m_MenuButton_Inspectors_Exception.Name = "m_MenuButton_Inspectors_Exception";
            // 
            // bbiWindowList
            // 
            this.bbiWindowList.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            resources.ApplyResources(this.bbiWindowList, "bbiWindowList");
            this.bbiWindowList.Id = 139;
            this.bbiWindowList.ImageIndex = 11;
            this.bbiWindowList.Name = "bbiWindowList";
            superToolTip10.Items.Add(toolTipTitleItem11);
            this.bbiWindowList.SuperTip = superToolTip10;
            this.bbiWindowList.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbiWindowList.ItemPress += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiWindowList_ItemPress);
            // 
            // barSubItem15
            // 
            this.barSubItem15.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            resources.ApplyResources(this.barSubItem15, "barSubItem15");
            this.barSubItem15.Id = 164;
            this.barSubItem15.ImageIndex = 10;
            this.barSubItem15.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuHelp_Contents),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuHelp_UserManual),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuHelp_HowTo, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuHelp_About, true)});
            this.barSubItem15.Name = "barSubItem15";
            superToolTip11.Items.Add(toolTipTitleItem12);
            this.barSubItem15.SuperTip = superToolTip11;
            // 
            // m_MenuHelp_Contents
            // 
            resources.ApplyResources(this.m_MenuHelp_Contents, "m_MenuHelp_Contents");
            this.m_MenuHelp_Contents.Id = 87;
            this.m_MenuHelp_Contents.ImageIndex = 10;
            this.m_MenuHelp_Contents.Name = "m_MenuHelp_Contents";
            this.m_MenuHelp_Contents.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuHelp_Contents_ItemClick);
            // 
            // m_MenuHelp_UserManual
            // 
            resources.ApplyResources(this.m_MenuHelp_UserManual, "m_MenuHelp_UserManual");
            this.m_MenuHelp_UserManual.Id = 17;
            this.m_MenuHelp_UserManual.Name = "m_MenuHelp_UserManual";
            this.m_MenuHelp_UserManual.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuHelp_UserManual_ItemClick);
            // 
            // m_MenuHelp_HowTo
            // 
            resources.ApplyResources(this.m_MenuHelp_HowTo, "m_MenuHelp_HowTo");
            this.m_MenuHelp_HowTo.Id = 88;
            this.m_MenuHelp_HowTo.Name = "m_MenuHelp_HowTo";
            // 
            // m_MenuHelp_About
            // 
            resources.ApplyResources(this.m_MenuHelp_About, "m_MenuHelp_About");
            this.m_MenuHelp_About.Id = 20;
            this.m_MenuHelp_About.Name = "m_MenuHelp_About";
            this.m_MenuHelp_About.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuHelp_About_ItemClick);
            // 
            // m_MenuButton_Test
            // 
            resources.ApplyResources(this.m_MenuButton_Test, "m_MenuButton_Test");
            this.m_MenuButton_Test.Id = 179;
            this.m_MenuButton_Test.Name = "m_MenuButton_Test";
            this.m_MenuButton_Test.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Test_ItemClick);
            // 
            // m_MainFormlImageList
            // 
            this.m_MainFormlImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_MainFormlImageList.ImageStream")));
            this.m_MainFormlImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_MainFormlImageList.Images.SetKeyName(0, "arrow_main.gif");
            this.m_MainFormlImageList.Images.SetKeyName(1, "icon_32x32_support.gif");
            this.m_MainFormlImageList.Images.SetKeyName(2, "Globe16.png");
            this.m_MainFormlImageList.Images.SetKeyName(3, "ComStudyTower.png");
            this.m_MainFormlImageList.Images.SetKeyName(4, "FSMap16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(5, "Save16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(6, "New16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(7, "Open16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(8, "DownArrow16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(9, "UpArrow16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(10, "Help16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(11, "Settings16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(12, "Interference16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(13, "Interference2_16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(14, "Exit16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(15, "Paste16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(16, "Copy16x16M.png");
            this.m_MainFormlImageList.Images.SetKeyName(17, "Cut16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(18, "SaveAs16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(19, "ScreenClipper16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(20, "Inspector16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(21, "PathProfile16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(22, "Keys16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(23, "TaskViewer16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(24, "Inspector16x16D.png");
            this.m_MainFormlImageList.Images.SetKeyName(25, "Terrain16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(26, "FSMapWizard16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(27, "Car16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(28, "Tools16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(29, "Configuration16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(30, "Receiver16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(31, "MessageViewer16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(32, "InterferenceWizard16x16B.png");
            this.m_MainFormlImageList.Images.SetKeyName(33, "DriveDisk16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(34, "FileAndClipboardMenu16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(35, "Object16x16.png");
            this.m_MainFormlImageList.Images.SetKeyName(36, "People.png");
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 6;
            this.barButtonItem2.ImageIndex = 7;
            this.barButtonItem2.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 7;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // barStaticItem1
            // 
            resources.ApplyResources(this.barStaticItem1, "barStaticItem1");
            this.barStaticItem1.Id = 8;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonItem7
            // 
            resources.ApplyResources(this.barButtonItem7, "barButtonItem7");
            this.barButtonItem7.Id = 12;
            this.barButtonItem7.Name = "barButtonItem7";
            // 
            // bbiSiteManager
            // 
            resources.ApplyResources(this.bbiSiteManager, "bbiSiteManager");
            this.bbiSiteManager.Id = 30;
            this.bbiSiteManager.Name = "bbiSiteManager";
            // 
            // barButtonItem22
            // 
            resources.ApplyResources(this.barButtonItem22, "barButtonItem22");
            this.barButtonItem22.Id = 36;
            this.barButtonItem22.Name = "barButtonItem22";
            // 
            // barButtonItem23
            // 
            resources.ApplyResources(this.barButtonItem23, "barButtonItem23");
            this.barButtonItem23.Id = 37;
            this.barButtonItem23.Name = "barButtonItem23";
            // 
            // barButtonItem24
            // 
            resources.ApplyResources(this.barButtonItem24, "barButtonItem24");
            this.barButtonItem24.Id = 38;
            this.barButtonItem24.Name = "barButtonItem24";
            // 
            // barButtonItem25
            // 
            resources.ApplyResources(this.barButtonItem25, "barButtonItem25");
            this.barButtonItem25.Id = 39;
            this.barButtonItem25.Name = "barButtonItem25";
            // 
            // barMdiChildrenListItem1
            // 
            resources.ApplyResources(this.barMdiChildrenListItem1, "barMdiChildrenListItem1");
            this.barMdiChildrenListItem1.Id = 40;
            this.barMdiChildrenListItem1.Name = "barMdiChildrenListItem1";
            // 
            // barButtonItem26
            // 
            resources.ApplyResources(this.barButtonItem26, "barButtonItem26");
            this.barButtonItem26.Id = 41;
            this.barButtonItem26.Name = "barButtonItem26";
            // 
            // bbiColorEditor
            // 
            resources.ApplyResources(this.bbiColorEditor, "bbiColorEditor");
            this.bbiColorEditor.Id = 42;
            this.bbiColorEditor.Name = "bbiColorEditor";
            // 
            // bbiRefresh
            // 
            resources.ApplyResources(this.bbiRefresh, "bbiRefresh");
            this.bbiRefresh.Id = 43;
            this.bbiRefresh.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
            this.bbiRefresh.Name = "bbiRefresh";
            // 
            // bbiPropMap
            // 
            resources.ApplyResources(this.bbiPropMap, "bbiPropMap");
            this.bbiPropMap.Id = 44;
            this.bbiPropMap.Name = "bbiPropMap";
            // 
            // bbiExportToImage
            // 
            resources.ApplyResources(this.bbiExportToImage, "bbiExportToImage");
            this.bbiExportToImage.Id = 45;
            this.bbiExportToImage.Name = "bbiExportToImage";
            // 
            // m_TestMenuButton
            // 
            this.m_TestMenuButton.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            resources.ApplyResources(this.m_TestMenuButton, "m_TestMenuButton");
            this.m_TestMenuButton.Id = 46;
            this.m_TestMenuButton.Name = "m_TestMenuButton";
            this.m_TestMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_Test_ItemClick);
            // 
            // barSubItem3
            // 
            resources.ApplyResources(this.barSubItem3, "barSubItem3");
            this.barSubItem3.Id = 47;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem20),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem27)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barButtonItem20
            // 
            resources.ApplyResources(this.barButtonItem20, "barButtonItem20");
            this.barButtonItem20.Id = 49;
            this.barButtonItem20.Name = "barButtonItem20";
            // 
            // barButtonItem27
            // 
            resources.ApplyResources(this.barButtonItem27, "barButtonItem27");
            this.barButtonItem27.Id = 50;
            this.barButtonItem27.Name = "barButtonItem27";
            // 
            // barSubItem4
            // 
            resources.ApplyResources(this.barSubItem4, "barSubItem4");
            this.barSubItem4.Id = 48;
            this.barSubItem4.Name = "barSubItem4";
            // 
            // barStaticItem3
            // 
            resources.ApplyResources(this.barStaticItem3, "barStaticItem3");
            this.barStaticItem3.Id = 51;
            this.barStaticItem3.Name = "barStaticItem3";
            this.barStaticItem3.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // m_MenuButton_Study_Add2DMap
            // 
            resources.ApplyResources(this.m_MenuButton_Study_Add2DMap, "m_MenuButton_Study_Add2DMap");
            this.m_MenuButton_Study_Add2DMap.Id = 54;
            this.m_MenuButton_Study_Add2DMap.ImageIndex = 4;
            this.m_MenuButton_Study_Add2DMap.Name = "m_MenuButton_Study_Add2DMap";
            this.m_MenuButton_Study_Add2DMap.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Study_Add2DMap_ItemClick);
            // 
            // m_MenuButton_Study_AddRadioBrowser
            // 
            resources.ApplyResources(this.m_MenuButton_Study_AddRadioBrowser, "m_MenuButton_Study_AddRadioBrowser");
            this.m_MenuButton_Study_AddRadioBrowser.Id = 55;
            this.m_MenuButton_Study_AddRadioBrowser.ImageIndex = 3;
            this.m_MenuButton_Study_AddRadioBrowser.Name = "m_MenuButton_Study_AddRadioBrowser";
            // 
            // bbiAddPropagationStudy
            // 
            resources.ApplyResources(this.bbiAddPropagationStudy, "bbiAddPropagationStudy");
            this.bbiAddPropagationStudy.Id = 56;
            this.bbiAddPropagationStudy.Name = "bbiAddPropagationStudy";
            this.bbiAddPropagationStudy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CreatePropagationStudy_ItemClick);
            // 
            // barButtonItem21
            // 
            resources.ApplyResources(this.barButtonItem21, "barButtonItem21");
            this.barButtonItem21.Id = 57;
            this.barButtonItem21.Name = "barButtonItem21";
            // 
            // barButtonItem28
            // 
            resources.ApplyResources(this.barButtonItem28, "barButtonItem28");
            this.barButtonItem28.Id = 58;
            this.barButtonItem28.Name = "barButtonItem28";
            // 
            // barButtonItem30
            // 
            resources.ApplyResources(this.barButtonItem30, "barButtonItem30");
            this.barButtonItem30.Id = 61;
            this.barButtonItem30.Name = "barButtonItem30";
            // 
            // barSubItem5
            // 
            resources.ApplyResources(this.barSubItem5, "barSubItem5");
            this.barSubItem5.Id = 62;
            this.barSubItem5.ImageIndex = 2;
            this.barSubItem5.Name = "barSubItem5";
            // 
            // barSubItem6
            // 
            resources.ApplyResources(this.barSubItem6, "barSubItem6");
            this.barSubItem6.Id = 63;
            this.barSubItem6.ImageIndex = 3;
            this.barSubItem6.Name = "barSubItem6";
            // 
            // barSubItem7
            // 
            resources.ApplyResources(this.barSubItem7, "barSubItem7");
            this.barSubItem7.Id = 64;
            this.barSubItem7.Name = "barSubItem7";
            // 
            // barSubItem8
            // 
            resources.ApplyResources(this.barSubItem8, "barSubItem8");
            this.barSubItem8.Id = 65;
            this.barSubItem8.Name = "barSubItem8";
            // 
            // barSubItem9
            // 
            resources.ApplyResources(this.barSubItem9, "barSubItem9");
            this.barSubItem9.Id = 66;
            this.barSubItem9.Name = "barSubItem9";
            // 
            // barButtonItem31
            // 
            resources.ApplyResources(this.barButtonItem31, "barButtonItem31");
            this.barButtonItem31.Id = 67;
            this.barButtonItem31.Name = "barButtonItem31";
            // 
            // barButtonItem32
            // 
            resources.ApplyResources(this.barButtonItem32, "barButtonItem32");
            this.barButtonItem32.Id = 68;
            this.barButtonItem32.Name = "barButtonItem32";
            // 
            // barSubItem10
            // 
            resources.ApplyResources(this.barSubItem10, "barSubItem10");
            this.barSubItem10.Id = 69;
            this.barSubItem10.Name = "barSubItem10";
            // 
            // barButtonItem33
            // 
            resources.ApplyResources(this.barButtonItem33, "barButtonItem33");
            this.barButtonItem33.Id = 70;
            this.barButtonItem33.Name = "barButtonItem33";
            // 
            // barSubItem11
            // 
            resources.ApplyResources(this.barSubItem11, "barSubItem11");
            this.barSubItem11.Id = 71;
            this.barSubItem11.Name = "barSubItem11";
            // 
            // barButtonItem34
            // 
            resources.ApplyResources(this.barButtonItem34, "barButtonItem34");
            this.barButtonItem34.Id = 72;
            this.barButtonItem34.ImageIndex = 18;
            this.barButtonItem34.Name = "barButtonItem34";
            // 
            // barButtonItem35
            // 
            resources.ApplyResources(this.barButtonItem35, "barButtonItem35");
            this.barButtonItem35.Id = 74;
            this.barButtonItem35.Name = "barButtonItem35";
            // 
            // barButtonItem36
            // 
            resources.ApplyResources(this.barButtonItem36, "barButtonItem36");
            this.barButtonItem36.Id = 75;
            this.barButtonItem36.Name = "barButtonItem36";
            // 
            // barButtonItem37
            // 
            resources.ApplyResources(this.barButtonItem37, "barButtonItem37");
            this.barButtonItem37.Id = 76;
            this.barButtonItem37.Name = "barButtonItem37";
            // 
            // barButtonItem38
            // 
            resources.ApplyResources(this.barButtonItem38, "barButtonItem38");
            this.barButtonItem38.Id = 77;
            this.barButtonItem38.Name = "barButtonItem38";
            // 
            // barButtonItem39
            // 
            resources.ApplyResources(this.barButtonItem39, "barButtonItem39");
            this.barButtonItem39.Id = 78;
            this.barButtonItem39.Name = "barButtonItem39";
            // 
            // m_RadioBrowserToolbarMenu
            // 
            this.m_RadioBrowserToolbarMenu.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            resources.ApplyResources(this.m_RadioBrowserToolbarMenu, "m_RadioBrowserToolbarMenu");
            this.m_RadioBrowserToolbarMenu.Id = 80;
            this.m_RadioBrowserToolbarMenu.ImageIndex = 3;
            this.m_RadioBrowserToolbarMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_RadioBrowser_AddRadioBrowser)});
            this.m_RadioBrowserToolbarMenu.Name = "m_RadioBrowserToolbarMenu";
            // 
            // m_MenuButton_RadioBrowser_AddRadioBrowser
            // 
            resources.ApplyResources(this.m_MenuButton_RadioBrowser_AddRadioBrowser, "m_MenuButton_RadioBrowser_AddRadioBrowser");
            this.m_MenuButton_RadioBrowser_AddRadioBrowser.Id = 92;
            this.m_MenuButton_RadioBrowser_AddRadioBrowser.ImageIndex = 3;
            this.m_MenuButton_RadioBrowser_AddRadioBrowser.Name = "m_MenuButton_RadioBrowser_AddRadioBrowser";
            this.m_MenuButton_RadioBrowser_AddRadioBrowser.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_RadioBrowser_AddRadioBrowser_ItemClick);
            // 
            // barButtonItem40
            // 
            resources.ApplyResources(this.barButtonItem40, "barButtonItem40");
            this.barButtonItem40.Id = 81;
            this.barButtonItem40.Name = "barButtonItem40";
            // 
            // m_MenuButton_Study_AddRoadMap
            // 
            resources.ApplyResources(this.m_MenuButton_Study_AddRoadMap, "m_MenuButton_Study_AddRoadMap");
            this.m_MenuButton_Study_AddRoadMap.Id = 89;
            this.m_MenuButton_Study_AddRoadMap.Name = "m_MenuButton_Study_AddRoadMap";
            this.m_MenuButton_Study_AddRoadMap.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Study_AddRoadMap_ItemClick);
            // 
            // m_MenuButton_Propagation_AddPropagationWizardStudy
            // 
            resources.ApplyResources(this.m_MenuButton_Propagation_AddPropagationWizardStudy, "m_MenuButton_Propagation_AddPropagationWizardStudy");
            this.m_MenuButton_Propagation_AddPropagationWizardStudy.Id = 99;
            this.m_MenuButton_Propagation_AddPropagationWizardStudy.ImageIndex = 26;
            this.m_MenuButton_Propagation_AddPropagationWizardStudy.Name = "m_MenuButton_Propagation_AddPropagationWizardStudy";
            this.m_MenuButton_Propagation_AddPropagationWizardStudy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Propagation_AddPropagationWizardStudy_ItemClick);
            // 
            // m_MenuButton_Propagation_AddPropagationStudy
            // 
            resources.ApplyResources(this.m_MenuButton_Propagation_AddPropagationStudy, "m_MenuButton_Propagation_AddPropagationStudy");
            this.m_MenuButton_Propagation_AddPropagationStudy.Id = 98;
            this.m_MenuButton_Propagation_AddPropagationStudy.ImageIndex = 4;
            this.m_MenuButton_Propagation_AddPropagationStudy.Name = "m_MenuButton_Propagation_AddPropagationStudy";
            this.m_MenuButton_Propagation_AddPropagationStudy.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.m_MenuButton_Propagation_AddPropagationStudy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Propagation_AddPropagationStudy_ItemClick);
            // 
            // m_MenuButton_Interference_AddEasyInterferenceStudy
            // 
            resources.ApplyResources(this.m_MenuButton_Interference_AddEasyInterferenceStudy, "m_MenuButton_Interference_AddEasyInterferenceStudy");
            this.m_MenuButton_Interference_AddEasyInterferenceStudy.Id = 100;
            this.m_MenuButton_Interference_AddEasyInterferenceStudy.ImageIndex = 32;
            this.m_MenuButton_Interference_AddEasyInterferenceStudy.Name = "m_MenuButton_Interference_AddEasyInterferenceStudy";
            this.m_MenuButton_Interference_AddEasyInterferenceStudy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Interference_AddEasyInterferenceStudy_ItemClick);
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 120;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 121;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem4
            // 
            resources.ApplyResources(this.barButtonItem4, "barButtonItem4");
            this.barButtonItem4.Id = 122;
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // barButtonItem5
            // 
            resources.ApplyResources(this.barButtonItem5, "barButtonItem5");
            this.barButtonItem5.Id = 123;
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // m_EditToolbar_Cut
            // 
            resources.ApplyResources(this.m_EditToolbar_Cut, "m_EditToolbar_Cut");
            this.m_EditToolbar_Cut.Id = 126;
            this.m_EditToolbar_Cut.ImageIndex = 17;
            this.m_EditToolbar_Cut.Name = "m_EditToolbar_Cut";
            // 
            // m_EditToolbar_Copy
            // 
            resources.ApplyResources(this.m_EditToolbar_Copy, "m_EditToolbar_Copy");
            this.m_EditToolbar_Copy.Id = 127;
            this.m_EditToolbar_Copy.ImageIndex = 16;
            this.m_EditToolbar_Copy.Name = "m_EditToolbar_Copy";
            // 
            // m_EditToolbar_Paste
            // 
            resources.ApplyResources(this.m_EditToolbar_Paste, "m_EditToolbar_Paste");
            this.m_EditToolbar_Paste.Id = 128;
            this.m_EditToolbar_Paste.ImageIndex = 15;
            this.m_EditToolbar_Paste.Name = "m_EditToolbar_Paste";
            this.m_EditToolbar_Paste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_EditToolbar_Paste_ItemClick);
            // 
            // m_EditToolbar_Delete
            // 
            resources.ApplyResources(this.m_EditToolbar_Delete, "m_EditToolbar_Delete");
            this.m_EditToolbar_Delete.Id = 129;
            this.m_EditToolbar_Delete.Name = "m_EditToolbar_Delete";
            // 
            // m_MenuButton_Propagation_AddSimplePropagationStudy
            // 
            resources.ApplyResources(this.m_MenuButton_Propagation_AddSimplePropagationStudy, "m_MenuButton_Propagation_AddSimplePropagationStudy");
            this.m_MenuButton_Propagation_AddSimplePropagationStudy.Id = 130;
            this.m_MenuButton_Propagation_AddSimplePropagationStudy.Name = "m_MenuButton_Propagation_AddSimplePropagationStudy";
            this.m_MenuButton_Propagation_AddSimplePropagationStudy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Propagation_AddSimplePropagationStudy_ItemClick);
            // 
            // m_MenuButton_Insert_ScreenClippingSolraLia
            // 
            resources.ApplyResources(this.m_MenuButton_Insert_ScreenClippingSolraLia, "m_MenuButton_Insert_ScreenClippingSolraLia");
            this.m_MenuButton_Insert_ScreenClippingSolraLia.Id = 133;
            this.m_MenuButton_Insert_ScreenClippingSolraLia.Name = "m_MenuButton_Insert_ScreenClippingSolraLia";
            this.m_MenuButton_Insert_ScreenClippingSolraLia.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Insert_ScreenClippingSolraLia_ItemClick);
            // 
            // m_MenuButton_Insert_ScreenClippingDesktop
            // 
            resources.ApplyResources(this.m_MenuButton_Insert_ScreenClippingDesktop, "m_MenuButton_Insert_ScreenClippingDesktop");
            this.m_MenuButton_Insert_ScreenClippingDesktop.Id = 134;
            this.m_MenuButton_Insert_ScreenClippingDesktop.Name = "m_MenuButton_Insert_ScreenClippingDesktop";
            // 
            // m_MenuButton_Insert_TextRegion
            // 
            resources.ApplyResources(this.m_MenuButton_Insert_TextRegion, "m_MenuButton_Insert_TextRegion");
            this.m_MenuButton_Insert_TextRegion.Id = 135;
            this.m_MenuButton_Insert_TextRegion.Name = "m_MenuButton_Insert_TextRegion";
            this.m_MenuButton_Insert_TextRegion.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Insert_TextRegion_ItemClick);
            // 
            // bbiWindows
            // 
            resources.ApplyResources(this.bbiWindows, "bbiWindows");
            this.bbiWindows.Id = 138;
            this.bbiWindows.Name = "bbiWindows";
            this.bbiWindows.GetItemData += new System.EventHandler(this.bbiWindows_GetItemData);
            // 
            // bbiBlackAppearance
            // 
            resources.ApplyResources(this.bbiBlackAppearance, "bbiBlackAppearance");
            this.bbiBlackAppearance.Id = 142;
            this.bbiBlackAppearance.Name = "bbiBlackAppearance";
            this.bbiBlackAppearance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAppearanceChangeClick);
            // 
            // barButtonItem6
            // 
            resources.ApplyResources(this.barButtonItem6, "barButtonItem6");
            this.barButtonItem6.Id = 144;
            this.barButtonItem6.Name = "barButtonItem6";
            // 
            // m_MenuButton_Inspectors_PropertyInspector
            // 
            resources.ApplyResources(this.m_MenuButton_Inspectors_PropertyInspector, "m_MenuButton_Inspectors_PropertyInspector");
            this.m_MenuButton_Inspectors_PropertyInspector.Id = 145;
            this.m_MenuButton_Inspectors_PropertyInspector.Name = "m_MenuButton_Inspectors_PropertyInspector";
            this.m_MenuButton_Inspectors_PropertyInspector.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Inspectors_PropertyInspector_ItemClick);
            // 
            // barToolbarsListItem1
            // 
            resources.ApplyResources(this.barToolbarsListItem1, "barToolbarsListItem1");
            this.barToolbarsListItem1.Id = 150;
            this.barToolbarsListItem1.Name = "barToolbarsListItem1";
            // 
            // m_MenuButton_Inspectors_MapProfile
            // 
            resources.ApplyResources(this.m_MenuButton_Inspectors_MapProfile, "m_MenuButton_Inspectors_MapProfile");
            this.m_MenuButton_Inspectors_MapProfile.Id = 153;
            this.m_MenuButton_Inspectors_MapProfile.Name = "m_MenuButton_Inspectors_MapProfile";
            // 
            // barSubItem12
            // 
            this.barSubItem12.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            resources.ApplyResources(this.barSubItem12, "barSubItem12");
            this.barSubItem12.Id = 156;
            this.barSubItem12.ImageIndex = 7;
            this.barSubItem12.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem10),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem11)});
            this.barSubItem12.Name = "barSubItem12";
            // 
            // barButtonItem10
            // 
            resources.ApplyResources(this.barButtonItem10, "barButtonItem10");
            this.barButtonItem10.Id = 158;
            this.barButtonItem10.ImageIndex = 7;
            this.barButtonItem10.Name = "barButtonItem10";
            // 
            // barButtonItem11
            // 
            resources.ApplyResources(this.barButtonItem11, "barButtonItem11");
            this.barButtonItem11.Id = 159;
            this.barButtonItem11.ImageIndex = 7;
            this.barButtonItem11.Name = "barButtonItem11";
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            resources.ApplyResources(this.barButtonItem8, "barButtonItem8");
            this.barButtonItem8.Id = 157;
            this.barButtonItem8.ImageIndex = 14;
            this.barButtonItem8.Name = "barButtonItem8";
            // 
            // barButtonItem12
            // 
            resources.ApplyResources(this.barButtonItem12, "barButtonItem12");
            this.barButtonItem12.Id = 160;
            this.barButtonItem12.Name = "barButtonItem12";
            // 
            // barSubItem14
            // 
            resources.ApplyResources(this.barSubItem14, "barSubItem14");
            this.barSubItem14.Id = 170;
            this.barSubItem14.ImageIndex = 5;
            this.barSubItem14.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem14)});
            this.barSubItem14.Name = "barSubItem14";
            // 
            // barButtonItem14
            // 
            resources.ApplyResources(this.barButtonItem14, "barButtonItem14");
            this.barButtonItem14.Id = 171;
            this.barButtonItem14.Name = "barButtonItem14";
            // 
            // barSubItem16
            // 
            resources.ApplyResources(this.barSubItem16, "barSubItem16");
            this.barSubItem16.Id = 173;
            this.barSubItem16.ImageIndex = 5;
            this.barSubItem16.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MainMenu_SaveWorkSpace)});
            this.barSubItem16.Name = "barSubItem16";
            superToolTip12.Items.Add(toolTipTitleItem13);
            this.barSubItem16.SuperTip = superToolTip12;
            this.barSubItem16.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // m_MainMenu_SaveWorkSpace
            // 
            resources.ApplyResources(this.m_MainMenu_SaveWorkSpace, "m_MainMenu_SaveWorkSpace");
            this.m_MainMenu_SaveWorkSpace.Id = 175;
            this.m_MainMenu_SaveWorkSpace.ImageIndex = 5;
            this.m_MainMenu_SaveWorkSpace.Name = "m_MainMenu_SaveWorkSpace";
            // 
            // m_MenuButton_Inspectors_ObjectInspector
            // 
            resources.ApplyResources(this.m_MenuButton_Inspectors_ObjectInspector, "m_MenuButton_Inspectors_ObjectInspector");
            this.m_MenuButton_Inspectors_ObjectInspector.Id = 180;
            this.m_MenuButton_Inspectors_ObjectInspector.Name = "m_MenuButton_Inspectors_ObjectInspector";
            this.m_MenuButton_Inspectors_ObjectInspector.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMenuButtonClick_Inspectors_ObjectInspector);
            // 
            // m_MenuInterferenceWizard
            // 
            resources.ApplyResources(this.m_MenuInterferenceWizard, "m_MenuInterferenceWizard");
            this.m_MenuInterferenceWizard.Id = 190;
            this.m_MenuInterferenceWizard.ImageIndex = 32;
            this.m_MenuInterferenceWizard.Name = "m_MenuInterferenceWizard";
            // 
            // m_MenuButtonInterferenceWizardFM
            // 
            resources.ApplyResources(this.m_MenuButtonInterferenceWizardFM, "m_MenuButtonInterferenceWizardFM");
            this.m_MenuButtonInterferenceWizardFM.Id = 191;
            this.m_MenuButtonInterferenceWizardFM.Name = "m_MenuButtonInterferenceWizardFM";
            this.m_MenuButtonInterferenceWizardFM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButtonInterferenceWizard_ItemClick);
            // 
            // m_MenuButtonInterferenceWizardTV
            // 
            resources.ApplyResources(this.m_MenuButtonInterferenceWizardTV, "m_MenuButtonInterferenceWizardTV");
            this.m_MenuButtonInterferenceWizardTV.Id = 192;
            this.m_MenuButtonInterferenceWizardTV.Name = "m_MenuButtonInterferenceWizardTV";
            this.m_MenuButtonInterferenceWizardTV.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButtonInterferenceWizard_ItemClick);
            // 
            // m_MenuButtonInterferenceWizardVHFLo
            // 
            resources.ApplyResources(this.m_MenuButtonInterferenceWizardVHFLo, "m_MenuButtonInterferenceWizardVHFLo");
            this.m_MenuButtonInterferenceWizardVHFLo.Id = 193;
            this.m_MenuButtonInterferenceWizardVHFLo.Name = "m_MenuButtonInterferenceWizardVHFLo";
            this.m_MenuButtonInterferenceWizardVHFLo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButtonInterferenceWizard_ItemClick);
            // 
            // m_MenuButtonInterferenceWizardVHFHi
            // 
            resources.ApplyResources(this.m_MenuButtonInterferenceWizardVHFHi, "m_MenuButtonInterferenceWizardVHFHi");
            this.m_MenuButtonInterferenceWizardVHFHi.Id = 194;
            this.m_MenuButtonInterferenceWizardVHFHi.Name = "m_MenuButtonInterferenceWizardVHFHi";
            this.m_MenuButtonInterferenceWizardVHFHi.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButtonInterferenceWizard_ItemClick);
            // 
            // m_MenuButtonInterferenceWizardUHF
            // 
            resources.ApplyResources(this.m_MenuButtonInterferenceWizardUHF, "m_MenuButtonInterferenceWizardUHF");
            this.m_MenuButtonInterferenceWizardUHF.Id = 195;
            this.m_MenuButtonInterferenceWizardUHF.Name = "m_MenuButtonInterferenceWizardUHF";
            this.m_MenuButtonInterferenceWizardUHF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButtonInterferenceWizard_ItemClick);
            // 
            // m_MenuButtonInterferenceWizard800
            // 
            resources.ApplyResources(this.m_MenuButtonInterferenceWizard800, "m_MenuButtonInterferenceWizard800");
            this.m_MenuButtonInterferenceWizard800.Id = 196;
            this.m_MenuButtonInterferenceWizard800.Name = "m_MenuButtonInterferenceWizard800";
            this.m_MenuButtonInterferenceWizard800.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButtonInterferenceWizard_ItemClick);
            // 
            // m_MenuButtonInterferenceWizardMW
            // 
            resources.ApplyResources(this.m_MenuButtonInterferenceWizardMW, "m_MenuButtonInterferenceWizardMW");
            this.m_MenuButtonInterferenceWizardMW.Id = 197;
            this.m_MenuButtonInterferenceWizardMW.Name = "m_MenuButtonInterferenceWizardMW";
            this.m_MenuButtonInterferenceWizardMW.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButtonInterferenceWizard_ItemClick);
            // 
            // m_MenuButton_Interference_AddInterferenceStudyButton
            // 
            this.m_MenuButton_Interference_AddInterferenceStudyButton.Id = 212;
            this.m_MenuButton_Interference_AddInterferenceStudyButton.ImageIndex = 13;
            this.m_MenuButton_Interference_AddInterferenceStudyButton.Name = "m_MenuButton_Interference_AddInterferenceStudyButton";
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Mask.EditMask = null;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemProgressBar2
            // 
            this.repositoryItemProgressBar2.Name = "repositoryItemProgressBar2";
            // 
            // repositoryItemTextEdit2
            // 
            resources.ApplyResources(this.repositoryItemTextEdit2, "repositoryItemTextEdit2");
            this.repositoryItemTextEdit2.Mask.EditMask = null;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // repositoryItemTextEdit3
            // 
            resources.ApplyResources(this.repositoryItemTextEdit3, "repositoryItemTextEdit3");
            this.repositoryItemTextEdit3.Mask.EditMask = null;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // m_MainDockingManager
            // 
            this.m_MainDockingManager.Form = this;
            this.m_MainDockingManager.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.layerManager,
            this.toolBox,
            this.dockProperties,
            this.pcSiteManager});
            this.m_MainDockingManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "System.Windows.Forms.StatusBar"});
            // 
            // layerManager
            // 
            this.layerManager.Controls.Add(this.controlContainer1);
            this.layerManager.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float;
            this.layerManager.FloatLocation = new System.Drawing.Point(976, 268);
            this.layerManager.FloatSize = new System.Drawing.Size(199, 200);
            this.layerManager.FloatVertical = true;
            this.layerManager.ID = new System.Guid("4bf78f37-595c-441b-a60c-594314452b4c");
            resources.ApplyResources(this.layerManager, "layerManager");
            this.layerManager.Name = "layerManager";
            this.layerManager.SavedIndex = 2;
            this.layerManager.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // controlContainer1
            // 
            resources.ApplyResources(this.controlContainer1, "controlContainer1");
            this.controlContainer1.Name = "controlContainer1";
            // 
            // toolBox
            // 
            this.toolBox.Controls.Add(this.dockPanel1_Container);
            this.toolBox.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.toolBox.ID = new System.Guid("74cf2077-4e73-40da-8c59-71a83b6f4a82");
            resources.ApplyResources(this.toolBox, "toolBox");
            this.toolBox.Name = "toolBox";
            this.toolBox.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.toolBox.SavedIndex = 2;
            this.toolBox.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // dockPanel1_Container
            // 
            resources.ApplyResources(this.dockPanel1_Container, "dockPanel1_Container");
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            // 
            // dockProperties
            // 
            this.dockProperties.Controls.Add(this.controlContainer4);
            this.dockProperties.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockProperties.ID = new System.Guid("d07c7b92-7088-4b2c-834b-d3ab146a2fc4");
            resources.ApplyResources(this.dockProperties, "dockProperties");
            this.dockProperties.Name = "dockProperties";
            this.dockProperties.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockProperties.SavedIndex = 0;
            this.dockProperties.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // controlContainer4
            // 
            this.controlContainer4.Controls.Add(this.layoutProperty);
            resources.ApplyResources(this.controlContainer4, "controlContainer4");
            this.controlContainer4.Name = "controlContainer4";
            // 
            // layoutProperty
            // 
            resources.ApplyResources(this.layoutProperty, "layoutProperty");
            this.layoutProperty.Name = "layoutProperty";
            this.layoutProperty.Root = this.layoutControlGroup1;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(188, 779);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // pcSiteManager
            // 
            this.pcSiteManager.ActiveChild = this.siteManager;
            this.pcSiteManager.Controls.Add(this.siteManager);
            this.pcSiteManager.Controls.Add(this.consoleManager);
            this.pcSiteManager.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float;
            this.pcSiteManager.FloatLocation = new System.Drawing.Point(1041, 282);
            this.pcSiteManager.FloatVertical = true;
            this.pcSiteManager.ID = new System.Guid("96d0e64a-e0e9-4f5d-b932-35954ba1a648");
            resources.ApplyResources(this.pcSiteManager, "pcSiteManager");
            this.pcSiteManager.Name = "pcSiteManager";
            this.pcSiteManager.SavedIndex = 0;
            this.pcSiteManager.Tabbed = true;
            this.pcSiteManager.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // siteManager
            // 
            this.siteManager.Controls.Add(this.controlContainer2);
            this.siteManager.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.siteManager.FloatVertical = true;
            this.siteManager.ID = new System.Guid("72becb0c-5717-48f3-879f-76c2684ed4bf");
            resources.ApplyResources(this.siteManager, "siteManager");
            this.siteManager.Name = "siteManager";
            // 
            // controlContainer2
            // 
            this.controlContainer2.Controls.Add(this.siteGrid);
            resources.ApplyResources(this.controlContainer2, "controlContainer2");
            this.controlContainer2.Name = "controlContainer2";
            // 
            // siteGrid
            // 
            resources.ApplyResources(this.siteGrid, "siteGrid");
            this.siteGrid.EmbeddedNavigator.Name = "";
            this.siteGrid.MainView = this.gridView1;
            this.siteGrid.Name = "siteGrid";
            this.siteGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.siteGrid;
            this.gridView1.Name = "gridView1";
            // 
            // consoleManager
            // 
            this.consoleManager.Controls.Add(this.controlContainer3);
            this.consoleManager.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.consoleManager.ID = new System.Guid("c7e4eea0-11f6-47f2-9a4d-c538fa741da9");
            resources.ApplyResources(this.consoleManager, "consoleManager");
            this.consoleManager.Name = "consoleManager";
            // 
            // controlContainer3
            // 
            this.controlContainer3.Controls.Add(this.consoleGrid);
            resources.ApplyResources(this.controlContainer3, "controlContainer3");
            this.controlContainer3.Name = "controlContainer3";
            // 
            // consoleGrid
            // 
            resources.ApplyResources(this.consoleGrid, "consoleGrid");
            this.consoleGrid.EmbeddedNavigator.Name = "";
            this.consoleGrid.MainView = this.gridView2;
            this.consoleGrid.Name = "consoleGrid";
            this.consoleGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.consoleGrid;
            this.gridView2.Name = "gridView2";
            // 
            // m_MainTimer
            // 
            this.m_MainTimer.Interval = 250;
            this.m_MainTimer.Tick += new System.EventHandler(this.OnMainTimerTick);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AllowDrop = true;
            this.Controls.Add(this.m_SplitContainerControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "MainForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Tag = "SolraLia";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.m_SplitContainerControl)).EndInit();
            this.m_SplitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_MainDockingManager)).EndInit();
            this.layerManager.ResumeLayout(false);
            this.toolBox.ResumeLayout(false);
            this.dockProperties.ResumeLayout(false);
            this.controlContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutProperty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            this.pcSiteManager.ResumeLayout(false);
            this.siteManager.ResumeLayout(false);
            this.controlContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.siteGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.consoleManager.ResumeLayout(false);
            this.controlContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.consoleGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
