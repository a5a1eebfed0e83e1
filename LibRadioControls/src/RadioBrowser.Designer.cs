namespace LibRadioControls {

public partial class RadioBrowser : System.Windows.Forms.UserControl {
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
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
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
        DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
        DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RadioBrowser));
        DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
        DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
        DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
        DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
        DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
        DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
        this.m_RadioBrowserGrid = new DevExpress.XtraGrid.GridControl();
        this.m_MainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.m_ProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
        this.m_CheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
        this.m_RadioColor = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
        this.m_PopupGridMenu = new DevExpress.XtraBars.PopupMenu(this.components);
        this.bbiCalculate = new DevExpress.XtraBars.BarButtonItem();
        this.bbiAbort = new DevExpress.XtraBars.BarButtonItem();
        this.bbiPause = new DevExpress.XtraBars.BarButtonItem();
        this.bbiResume = new DevExpress.XtraBars.BarButtonItem();
        this.bbiMakePriority = new DevExpress.XtraBars.BarButtonItem();
        this.bbiCauseAndRecieve = new DevExpress.XtraBars.BarButtonItem();
        this.m_pmenuCopy = new DevExpress.XtraBars.BarButtonItem();
        this.m_pmenuPaste = new DevExpress.XtraBars.BarButtonItem();
        this.m_BarManager = new DevExpress.XtraBars.BarManager(this.components);
        this.m_ToolBar = new DevExpress.XtraBars.Bar();
        this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
        this.bbiLoadResults = new DevExpress.XtraBars.BarButtonItem();
        this.bbiSaveResults = new DevExpress.XtraBars.BarButtonItem();
        this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
        this.bbiExportToHTML = new DevExpress.XtraBars.BarButtonItem();
        this.bbiExportToExcel = new DevExpress.XtraBars.BarButtonItem();
        this.barSubItem6 = new DevExpress.XtraBars.BarSubItem();
        this.m_MenuButton_ImportFromExcel = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
        this.barSubItem7 = new DevExpress.XtraBars.BarSubItem();
        this.barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
        this.bbiLayout = new DevExpress.XtraBars.BarButtonItem();
        this.m_btnTest = new DevExpress.XtraBars.BarButtonItem();
        this.bbiAddRadio = new DevExpress.XtraBars.BarButtonItem();
        this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
        this.bbiRemove = new DevExpress.XtraBars.BarButtonItem();
        this.m_btnRemoveAllRadios = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
        this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
        this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
        this.m_MenuItem_Print = new DevExpress.XtraBars.BarButtonItem();
        this.m_GridColumnLayoutButton = new DevExpress.XtraBars.BarButtonItem();
        this.m_StatusBar = new DevExpress.XtraBars.Bar();
        this.bbiVisible = new DevExpress.XtraBars.BarStaticItem();
        this.bbiTotal = new DevExpress.XtraBars.BarStaticItem();
        this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
        this.bbiQuery = new DevExpress.XtraBars.BarButtonItem();
        this.bbiQueryButton = new DevExpress.XtraBars.BarButtonItem();
        this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
        this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
        this.m_MenuItem_ClearMarked = new DevExpress.XtraBars.BarButtonItem();
        this.m_MenuItem_ClearNonMarked = new DevExpress.XtraBars.BarButtonItem();
        this.m_MenuItem_CheckAll = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
        this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        this.m_GridBlending = new DevExpress.XtraGrid.Blending.XtraGridBlending();
        this.m_ProgressUpdateTimer = new System.Windows.Forms.Timer(this.components);
        this.m_PrintingSystem = new DevExpress.XtraPrinting.PrintingSystem(this.components);
        this.m_ControlHelpersControl = new LibSharedHelpers.ControlHelpersControl();
        ((System.ComponentModel.ISupportInitialize)(this.m_RadioBrowserGrid)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_MainGridView)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_ProgressBar)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_CheckEdit)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_RadioColor)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_PopupGridMenu)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_PrintingSystem)).BeginInit();
        this.SuspendLayout();
        // 
        // m_RadioBrowserGrid
        // 
        this.m_RadioBrowserGrid.AccessibleDescription = "";
        this.m_RadioBrowserGrid.AllowDrop = true;
        this.m_RadioBrowserGrid.BackgroundImage = global::LibRadioControls.Properties.Resources.Blank2x2;
        this.m_RadioBrowserGrid.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.m_RadioBrowserGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_RadioBrowserGrid.EmbeddedNavigator.Name = "";
        this.m_RadioBrowserGrid.Location = new System.Drawing.Point(0, 26);
        this.m_RadioBrowserGrid.MainView = this.m_MainGridView;
        this.m_RadioBrowserGrid.Name = "m_RadioBrowserGrid";
        this.m_RadioBrowserGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_ProgressBar,
            this.m_CheckEdit,
            this.m_RadioColor});
        this.m_RadioBrowserGrid.Size = new System.Drawing.Size(667, 361);
        this.m_RadioBrowserGrid.TabIndex = 0;
        this.m_RadioBrowserGrid.TabStop = false;
        this.m_RadioBrowserGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_MainGridView});
        this.m_RadioBrowserGrid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.browserGrid_MouseClick);
        this.m_RadioBrowserGrid.Leave += new System.EventHandler(this.m_RadioBrowserGrid_Leave);
        this.m_RadioBrowserGrid.Enter += new System.EventHandler(this.browserGrid_Enter);
        this.m_RadioBrowserGrid.DragDrop += new System.Windows.Forms.DragEventHandler(this.browserGrid_DragDrop);
        this.m_RadioBrowserGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.viewBrowser_MouseMove);
        this.m_RadioBrowserGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.viewBrowser_MouseDown);
        this.m_RadioBrowserGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.browserGrid_DragEnter);
        // 
        // m_MainGridView
        // 
        this.m_MainGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
        this.m_MainGridView.GridControl = this.m_RadioBrowserGrid;
        this.m_MainGridView.IndicatorWidth = 72;
        this.m_MainGridView.Name = "m_MainGridView";
        this.m_MainGridView.OptionsBehavior.AutoPopulateColumns = false;
        this.m_MainGridView.OptionsBehavior.AutoUpdateTotalSummary = false;
        this.m_MainGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
        this.m_MainGridView.OptionsCustomization.AllowColumnMoving = false;
        this.m_MainGridView.OptionsNavigation.AutoFocusNewRow = true;
        this.m_MainGridView.OptionsNavigation.EnterMoveNextColumn = true;
        this.m_MainGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.m_MainGridView.OptionsSelection.MultiSelect = true;
        this.m_MainGridView.OptionsView.ColumnAutoWidth = false;
        this.m_MainGridView.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office2003;
        this.m_MainGridView.OptionsView.ShowGroupPanel = false;
        this.m_MainGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.OnCustomUnboundColumnData);
        this.m_MainGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnSelectionChanged);
        this.m_MainGridView.DoubleClick += new System.EventHandler(this.OnDoubleClick);
        this.m_MainGridView.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.OnCustomDrawRowIndicator);
        this.m_MainGridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.viewBrowser_MouseMove);
        this.m_MainGridView.ShownEditor += new System.EventHandler(this.OnShownEditor);
        this.m_MainGridView.RowCountChanged += new System.EventHandler(this.viewBrowser_RowCountChanged);
        this.m_MainGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.viewBrowser_MouseDown);
        // 
        // m_ProgressBar
        // 
        this.m_ProgressBar.AllowFocused = false;
        this.m_ProgressBar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.m_ProgressBar.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.m_ProgressBar.Name = "m_ProgressBar";
        this.m_ProgressBar.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
        this.m_ProgressBar.ShowTitle = true;
        // 
        // m_CheckEdit
        // 
        this.m_CheckEdit.AutoHeight = false;
        this.m_CheckEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
        this.m_CheckEdit.Caption = "√";
        this.m_CheckEdit.Name = "m_CheckEdit";
        this.m_CheckEdit.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
        this.m_CheckEdit.ValueChecked = 1;
        this.m_CheckEdit.ValueUnchecked = 0;
        // 
        // m_RadioColor
        // 
        this.m_RadioColor.AutoHeight = false;
        this.m_RadioColor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.m_RadioColor.Name = "m_RadioColor";
        // 
        // m_PopupGridMenu
        // 
        this.m_PopupGridMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCalculate),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAbort),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPause),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiResume),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiMakePriority),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCauseAndRecieve),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_pmenuCopy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_pmenuPaste)});
        this.m_PopupGridMenu.Manager = this.m_BarManager;
        this.m_PopupGridMenu.Name = "m_PopupGridMenu";
        // 
        // bbiCalculate
        // 
        this.bbiCalculate.Caption = "(Re)calcutate";
        this.bbiCalculate.Id = 15;
        this.bbiCalculate.Name = "bbiCalculate";
        this.bbiCalculate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCalculate_ItemClick);
        // 
        // bbiAbort
        // 
        this.bbiAbort.Caption = "Abort Calcuate";
        this.bbiAbort.Id = 16;
        this.bbiAbort.Name = "bbiAbort";
        this.bbiAbort.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAbort_ItemClick);
        // 
        // bbiPause
        // 
        this.bbiPause.Caption = "Pause";
        this.bbiPause.Id = 17;
        this.bbiPause.Name = "bbiPause";
        this.bbiPause.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPause_ItemClick);
        // 
        // bbiResume
        // 
        this.bbiResume.Caption = "Resume";
        this.bbiResume.Id = 18;
        this.bbiResume.Name = "bbiResume";
        this.bbiResume.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiResume_ItemClick);
        // 
        // bbiMakePriority
        // 
        this.bbiMakePriority.Caption = "Increase Priority";
        this.bbiMakePriority.Id = 19;
        this.bbiMakePriority.Name = "bbiMakePriority";
        this.bbiMakePriority.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiMakePriority_ItemClick);
        // 
        // bbiCauseAndRecieve
        // 
        this.bbiCauseAndRecieve.Caption = "Cause && Recieve";
        this.bbiCauseAndRecieve.Id = 20;
        this.bbiCauseAndRecieve.Name = "bbiCauseAndRecieve";
        // 
        // m_pmenuCopy
        // 
        this.m_pmenuCopy.Caption = "Copy";
        this.m_pmenuCopy.Id = 37;
        this.m_pmenuCopy.Name = "m_pmenuCopy";
        this.m_pmenuCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPopupMenuCopy);
        // 
        // m_pmenuPaste
        // 
        this.m_pmenuPaste.Caption = "Paste";
        this.m_pmenuPaste.Id = 38;
        this.m_pmenuPaste.Name = "m_pmenuPaste";
        this.m_pmenuPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPopupMenuPaste);
        // 
        // m_BarManager
        // 
        this.m_BarManager.AllowCustomization = false;
        this.m_BarManager.AllowMoveBarOnToolbar = false;
        this.m_BarManager.AllowQuickCustomization = false;
        this.m_BarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.m_ToolBar,
            this.m_StatusBar});
        this.m_BarManager.DockControls.Add(this.barDockControlTop);
        this.m_BarManager.DockControls.Add(this.barDockControlBottom);
        this.m_BarManager.DockControls.Add(this.barDockControlLeft);
        this.m_BarManager.DockControls.Add(this.barDockControlRight);
        this.m_BarManager.Form = this;
        this.m_BarManager.Images = this.m_ImageList;
        this.m_BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbiQuery,
            this.bbiQueryButton,
            this.bbiAddRadio,
            this.bbiSaveResults,
            this.bbiLoadResults,
            this.bbiRemove,
            this.bbiLayout,
            this.barSubItem1,
            this.bbiExportToHTML,
            this.bbiExportToExcel,
            this.bbiVisible,
            this.bbiTotal,
            this.bbiCalculate,
            this.bbiAbort,
            this.bbiPause,
            this.bbiResume,
            this.bbiMakePriority,
            this.bbiCauseAndRecieve,
            this.barSubItem2,
            this.barSubItem3,
            this.barButtonItem1,
            this.barSubItem4,
            this.m_MenuItem_ClearMarked,
            this.m_MenuItem_ClearNonMarked,
            this.m_MenuItem_CheckAll,
            this.m_GridColumnLayoutButton,
            this.barSubItem5,
            this.barButtonItem2,
            this.barButtonItem3,
            this.barButtonItem4,
            this.barButtonItem5,
            this.m_MenuItem_Print,
            this.m_btnRemoveAllRadios,
            this.m_btnTest,
            this.m_pmenuCopy,
            this.m_pmenuPaste,
            this.barButtonItem6,
            this.barSubItem6,
            this.barButtonItem7,
            this.barButtonItem8,
            this.m_MenuButton_ImportFromExcel,
            this.barSubItem7,
            this.barButtonItem10,
            this.barButtonItem11,
            this.barButtonItem12});
        this.m_BarManager.MaxItemId = 49;
        this.m_BarManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1});
        this.m_BarManager.ShowFullMenus = true;
        this.m_BarManager.StatusBar = this.m_StatusBar;
        // 
        // m_ToolBar
        // 
        this.m_ToolBar.Appearance.ForeColor = System.Drawing.Color.Navy;
        this.m_ToolBar.Appearance.Options.UseForeColor = true;
        this.m_ToolBar.BarName = "Custom 2";
        this.m_ToolBar.DockCol = 0;
        this.m_ToolBar.DockRow = 0;
        this.m_ToolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
        this.m_ToolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem2, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_btnTest, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bbiAddRadio, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem5, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem4, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_MenuItem_Print, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_GridColumnLayoutButton, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
        this.m_ToolBar.OptionsBar.AllowQuickCustomization = false;
        this.m_ToolBar.OptionsBar.DrawDragBorder = false;
        this.m_ToolBar.OptionsBar.MultiLine = true;
        this.m_ToolBar.OptionsBar.RotateWhenVertical = false;
        this.m_ToolBar.OptionsBar.UseWholeRow = true;
        this.m_ToolBar.Text = "Command Bar RB";
        // 
        // barSubItem2
        // 
        this.barSubItem2.Caption = "File";
        this.barSubItem2.Hint = "Save or Retrieve RadioTransmitter Project";
        this.barSubItem2.Id = 21;
        this.barSubItem2.ImageIndex = 12;
        this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiLoadResults),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSaveResults),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem6, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem7),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiLayout, true)});
        this.barSubItem2.Name = "barSubItem2";
        // 
        // bbiLoadResults
        // 
        this.bbiLoadResults.Caption = "Open...";
        this.bbiLoadResults.Hint = "Open Saved Radio List";
        this.bbiLoadResults.Id = 4;
        this.bbiLoadResults.ImageIndex = 4;
        this.bbiLoadResults.Name = "bbiLoadResults";
        this.bbiLoadResults.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiLoadResults_ItemClick);
        // 
        // bbiSaveResults
        // 
        this.bbiSaveResults.Caption = "Save &As...";
        this.bbiSaveResults.Hint = "Save Radio List";
        this.bbiSaveResults.Id = 3;
        this.bbiSaveResults.ImageIndex = 3;
        this.bbiSaveResults.Name = "bbiSaveResults";
        this.bbiSaveResults.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSaveResults_ItemClick);
        // 
        // barSubItem1
        // 
        this.barSubItem1.Caption = "Export Grid Data";
        this.barSubItem1.Hint = "Export Radios";
        this.barSubItem1.Id = 10;
        this.barSubItem1.ImageIndex = 6;
        this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExportToHTML),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExportToExcel)});
        this.barSubItem1.Name = "barSubItem1";
        // 
        // bbiExportToHTML
        // 
        this.bbiExportToHTML.Caption = "To HTML...";
        this.bbiExportToHTML.Hint = "Save Radio List as HTML File";
        this.bbiExportToHTML.Id = 11;
        this.bbiExportToHTML.Name = "bbiExportToHTML";
        this.bbiExportToHTML.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiExportToHTML_ItemClick);
        // 
        // bbiExportToExcel
        // 
        this.bbiExportToExcel.Caption = "To Excel...";
        this.bbiExportToExcel.Hint = "Save Radio List as Spread Sheet";
        this.bbiExportToExcel.Id = 12;
        this.bbiExportToExcel.Name = "bbiExportToExcel";
        this.bbiExportToExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiExportToExcel_ItemClick);
        // 
        // barSubItem6
        // 
        this.barSubItem6.Caption = "Import Radio Data";
        this.barSubItem6.Id = 40;
        this.barSubItem6.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_ImportFromExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem8),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem7)});
        this.barSubItem6.Name = "barSubItem6";
        // 
        // m_MenuButton_ImportFromExcel
        // 
        this.m_MenuButton_ImportFromExcel.Caption = "From Excel";
        this.m_MenuButton_ImportFromExcel.Id = 43;
        this.m_MenuButton_ImportFromExcel.Name = "m_MenuButton_ImportFromExcel";
        this.m_MenuButton_ImportFromExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnImportFromExcel);
        // 
        // barButtonItem8
        // 
        this.barButtonItem8.Caption = "From XML ";
        this.barButtonItem8.Id = 42;
        this.barButtonItem8.Name = "barButtonItem8";
        // 
        // barButtonItem7
        // 
        this.barButtonItem7.Caption = "From Pipe Delimited Text";
        this.barButtonItem7.Id = 41;
        this.barButtonItem7.Name = "barButtonItem7";
        // 
        // barSubItem7
        // 
        this.barSubItem7.Caption = "Export Radio Data";
        this.barSubItem7.Id = 45;
        this.barSubItem7.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem12),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem11),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem10)});
        this.barSubItem7.Name = "barSubItem7";
        // 
        // barButtonItem12
        // 
        this.barButtonItem12.Caption = "To Excel";
        this.barButtonItem12.Id = 48;
        this.barButtonItem12.Name = "barButtonItem12";
        this.barButtonItem12.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem12_ItemClick);
        // 
        // barButtonItem11
        // 
        this.barButtonItem11.Caption = "To XML ";
        this.barButtonItem11.Id = 47;
        this.barButtonItem11.Name = "barButtonItem11";
        // 
        // barButtonItem10
        // 
        this.barButtonItem10.Caption = "To Pipe Delimited Text";
        this.barButtonItem10.Id = 46;
        this.barButtonItem10.Name = "barButtonItem10";
        // 
        // bbiLayout
        // 
        this.bbiLayout.Caption = "Save Column Layout";
        this.bbiLayout.Hint = "Save the current Layout as Default";
        this.bbiLayout.Id = 8;
        this.bbiLayout.ImageIndex = 7;
        this.bbiLayout.Name = "bbiLayout";
        this.bbiLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiLayout_ItemClick);
        // 
        // m_btnTest
        // 
        this.m_btnTest.Caption = "Query";
        this.m_btnTest.Id = 36;
        this.m_btnTest.ImageIndex = 8;
        this.m_btnTest.Name = "m_btnTest";
        this.m_btnTest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_btnTest_ItemClick);
        // 
        // bbiAddRadio
        // 
        this.bbiAddRadio.Caption = "Create";
        this.bbiAddRadio.Hint = "Create Radio Transmitter and Add to List";
        this.bbiAddRadio.Id = 2;
        this.bbiAddRadio.ImageIndex = 1;
        this.bbiAddRadio.Name = "bbiAddRadio";
        this.bbiAddRadio.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddRadio_ItemClick);
        // 
        // barSubItem5
        // 
        this.barSubItem5.Caption = "Remove";
        this.barSubItem5.Description = "Remove Selected or Unselected Transmitters";
        this.barSubItem5.Hint = "Remove Selected or Unselected Transmitters";
        this.barSubItem5.Id = 29;
        this.barSubItem5.ImageIndex = 2;
        this.barSubItem5.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bbiRemove, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_btnRemoveAllRadios),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3)});
        this.barSubItem5.Name = "barSubItem5";
        // 
        // bbiRemove
        // 
        this.bbiRemove.Caption = "Remove Selected Transmitters";
        this.bbiRemove.Hint = "Remove the highlighted Radio Transmitter";
        this.bbiRemove.Id = 6;
        this.bbiRemove.Name = "bbiRemove";
        this.bbiRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiRemove_ItemClick);
        // 
        // m_btnRemoveAllRadios
        // 
        this.m_btnRemoveAllRadios.Caption = "Remove All Transmitters";
        this.m_btnRemoveAllRadios.Id = 35;
        this.m_btnRemoveAllRadios.Name = "m_btnRemoveAllRadios";
        this.m_btnRemoveAllRadios.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_btnRemoveAllRadios_ItemClick);
        // 
        // barButtonItem3
        // 
        this.barButtonItem3.Caption = "Keep Only Selected Transmitters";
        this.barButtonItem3.Id = 31;
        this.barButtonItem3.Name = "barButtonItem3";
        this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
        // 
        // barSubItem4
        // 
        this.barSubItem4.Caption = "Choose";
        this.barSubItem4.Hint = "Choose From Listed Radio Transmitters for Calculations";
        this.barSubItem4.Id = 24;
        this.barSubItem4.ImageIndex = 16;
        this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5)});
        this.barSubItem4.Name = "barSubItem4";
        toolTipTitleItem3.Text = "Remove";
        toolTipItem3.LeftIndent = 6;
        toolTipItem3.Text = "Remove Radio Transmitter(l_Saturation) from Radio Browser";
        superToolTip3.Items.Add(toolTipTitleItem3);
        superToolTip3.Items.Add(toolTipItem3);
        this.barSubItem4.SuperTip = superToolTip3;
        // 
        // barButtonItem4
        // 
        this.barButtonItem4.Caption = "Check All";
        this.barButtonItem4.Hint = "Include All Transmitters For Calculations";
        this.barButtonItem4.Id = 32;
        this.barButtonItem4.Name = "barButtonItem4";
        this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuItem_CheckAll_ItemClick);
        // 
        // barButtonItem5
        // 
        this.barButtonItem5.Caption = "Uncheck All";
        this.barButtonItem5.Hint = "Clear Transmitter Selections for Calculation";
        this.barButtonItem5.Id = 33;
        this.barButtonItem5.Name = "barButtonItem5";
        this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuItem_ClearALL_ItemClick);
        // 
        // m_MenuItem_Print
        // 
        this.m_MenuItem_Print.Caption = "Print";
        this.m_MenuItem_Print.Id = 34;
        this.m_MenuItem_Print.ImageIndex = 17;
        this.m_MenuItem_Print.Name = "m_MenuItem_Print";
        this.m_MenuItem_Print.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuItem_Print_ItemClick);
        // 
        // m_GridColumnLayoutButton
        // 
        this.m_GridColumnLayoutButton.Caption = "Columns";
        this.m_GridColumnLayoutButton.Description = "GridColumnLayout";
        this.m_GridColumnLayoutButton.Hint = "Customize Radio Transmitter List layout";
        this.m_GridColumnLayoutButton.Id = 28;
        this.m_GridColumnLayoutButton.ImageIndex = 13;
        this.m_GridColumnLayoutButton.Name = "m_GridColumnLayoutButton";
        this.m_GridColumnLayoutButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_GridColumnLayoutButton_ItemClick);
        // 
        // m_StatusBar
        // 
        this.m_StatusBar.BarName = "Status Bar";
        this.m_StatusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
        this.m_StatusBar.DockCol = 0;
        this.m_StatusBar.DockRow = 0;
        this.m_StatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
        this.m_StatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.bbiVisible, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiTotal)});
        this.m_StatusBar.OptionsBar.AllowQuickCustomization = false;
        this.m_StatusBar.OptionsBar.DrawDragBorder = false;
        this.m_StatusBar.OptionsBar.UseWholeRow = true;
        this.m_StatusBar.Text = "Statusbar";
        // 
        // bbiVisible
        // 
        this.bbiVisible.Caption = "Visible Records:";
        this.bbiVisible.Id = 13;
        this.bbiVisible.Name = "bbiVisible";
        this.bbiVisible.TextAlignment = System.Drawing.StringAlignment.Near;
        // 
        // bbiTotal
        // 
        this.bbiTotal.Caption = "Total Records:";
        this.bbiTotal.Id = 14;
        this.bbiTotal.Name = "bbiTotal";
        this.bbiTotal.TextAlignment = System.Drawing.StringAlignment.Near;
        // 
        // m_ImageList
        // 
        this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
        this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
        this.m_ImageList.Images.SetKeyName(0, "QueryRadio16x16_5.png");
        this.m_ImageList.Images.SetKeyName(1, "Plus16x16.png");
        this.m_ImageList.Images.SetKeyName(2, "Minus16x16.png");
        this.m_ImageList.Images.SetKeyName(3, "Save16x16.png");
        this.m_ImageList.Images.SetKeyName(4, "Open16x16.png");
        this.m_ImageList.Images.SetKeyName(5, "Clear16x16.png");
        this.m_ImageList.Images.SetKeyName(6, "Export16x16.png");
        this.m_ImageList.Images.SetKeyName(7, "SaveDefaultLayout16x16.png");
        this.m_ImageList.Images.SetKeyName(8, "Find16x16.png");
        this.m_ImageList.Images.SetKeyName(9, "File16x16.png");
        this.m_ImageList.Images.SetKeyName(10, "BlueCross16x16A.png");
        this.m_ImageList.Images.SetKeyName(11, "Filemenu16x16.png");
        this.m_ImageList.Images.SetKeyName(12, "FileAndClipboardMenu16x16.png");
        this.m_ImageList.Images.SetKeyName(13, "GridColumnLayout16x16.png");
        this.m_ImageList.Images.SetKeyName(14, "");
        this.m_ImageList.Images.SetKeyName(15, "BlueCheckMark16x16B.png");
        this.m_ImageList.Images.SetKeyName(16, "CheckBox.PNG");
        this.m_ImageList.Images.SetKeyName(17, "Print16x16.png");
        // 
        // bbiQuery
        // 
        this.bbiQuery.Caption = "Query FCC";
        this.bbiQuery.Id = 0;
        this.bbiQuery.Name = "bbiQuery";
        this.bbiQuery.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiQuery_ItemClick);
        // 
        // bbiQueryButton
        // 
        this.bbiQueryButton.Caption = "Query";
        this.bbiQueryButton.Hint = "List Existing Radio Transmitters Based Upon Custom Criteria";
        this.bbiQueryButton.Id = 1;
        this.bbiQueryButton.ImageIndex = 8;
        this.bbiQueryButton.Name = "bbiQueryButton";
        this.bbiQueryButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.bbiQueryButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiQuery_ItemClick);
        // 
        // barSubItem3
        // 
        this.barSubItem3.Caption = "Test";
        this.barSubItem3.Id = 22;
        this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
        this.barSubItem3.Name = "barSubItem3";
        // 
        // barButtonItem1
        // 
        this.barButtonItem1.Caption = "barButtonItem1";
        this.barButtonItem1.Id = 23;
        this.barButtonItem1.Name = "barButtonItem1";
        // 
        // m_MenuItem_ClearMarked
        // 
        this.m_MenuItem_ClearMarked.Caption = "Uncheck All";
        this.m_MenuItem_ClearMarked.Hint = "ChooseTransmitters to be Included in Calculation";
        this.m_MenuItem_ClearMarked.Id = 25;
        this.m_MenuItem_ClearMarked.Name = "m_MenuItem_ClearMarked";
        toolTipTitleItem4.Text = "Remove";
        toolTipItem4.LeftIndent = 6;
        toolTipItem4.Text = "Remove Checkedv  Radio Tramsnitters";
        superToolTip4.Items.Add(toolTipTitleItem4);
        superToolTip4.Items.Add(toolTipItem4);
        this.m_MenuItem_ClearMarked.SuperTip = superToolTip4;
        // 
        // m_MenuItem_ClearNonMarked
        // 
        this.m_MenuItem_ClearNonMarked.Caption = "Clear Unchecked";
        this.m_MenuItem_ClearNonMarked.Description = "Remove all Unchecked v Radio Tramsnitters";
        this.m_MenuItem_ClearNonMarked.Id = 26;
        this.m_MenuItem_ClearNonMarked.Name = "m_MenuItem_ClearNonMarked";
        toolTipTitleItem5.Text = "Remove";
        toolTipItem5.LeftIndent = 6;
        toolTipItem5.Text = "Remove all Unchecked? Radio Tramsnitters";
        superToolTip5.Items.Add(toolTipTitleItem5);
        superToolTip5.Items.Add(toolTipItem5);
        this.m_MenuItem_ClearNonMarked.SuperTip = superToolTip5;
        // 
        // m_MenuItem_CheckAll
        // 
        this.m_MenuItem_CheckAll.Caption = "Check All";
        this.m_MenuItem_CheckAll.Description = "Include All Transmitters in Calculations";
        this.m_MenuItem_CheckAll.Id = 27;
        this.m_MenuItem_CheckAll.Name = "m_MenuItem_CheckAll";
        // 
        // barButtonItem2
        // 
        this.barButtonItem2.Caption = "Remove Selected Transmitters";
        this.barButtonItem2.Id = 30;
        this.barButtonItem2.Name = "barButtonItem2";
        // 
        // barButtonItem6
        // 
        this.barButtonItem6.Caption = "barButtonItem6";
        this.barButtonItem6.Id = 39;
        this.barButtonItem6.Name = "barButtonItem6";
        // 
        // repositoryItemButtonEdit1
        // 
        this.repositoryItemButtonEdit1.AutoHeight = false;
        this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
        // 
        // m_GridBlending
        // 
        this.m_GridBlending.AlphaStyles.AddReplace("OddRow", 0);
        this.m_GridBlending.AlphaStyles.AddReplace("EvenRow", 225);
        this.m_GridBlending.AlphaStyles.AddReplace("Empty", 172);
        // 
        // m_GridBlending.GridControl
        // 
        this.m_GridBlending.GridControl = this.m_RadioBrowserGrid;
        // 
        // m_ProgressUpdateTimer
        // 
        this.m_ProgressUpdateTimer.Interval = 500;
        this.m_ProgressUpdateTimer.Tick += new System.EventHandler(this.m_ProgressUpdateTimer_Tick);
        // 
        // m_PrintingSystem
        // 
        this.m_PrintingSystem.ContinuousPageNumbering = true;
        // 
        // m_ControlHelpersControl
        // 
        this.m_ControlHelpersControl.Enabled = false;
        this.m_ControlHelpersControl.Location = new System.Drawing.Point(12, 342);
        this.m_ControlHelpersControl.Name = "m_ControlHelpersControl";
        this.m_ControlHelpersControl.Size = new System.Drawing.Size(212, 26);
        this.m_ControlHelpersControl.TabIndex = 4;
        this.m_ControlHelpersControl.Visible = false;
        // 
        // RadioBrowser
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.m_ControlHelpersControl);
        this.Controls.Add(this.m_RadioBrowserGrid);
        this.Controls.Add(this.barDockControlLeft);
        this.Controls.Add(this.barDockControlRight);
        this.Controls.Add(this.barDockControlBottom);
        this.Controls.Add(this.barDockControlTop);
        this.Name = "RadioBrowser";
        this.Size = new System.Drawing.Size(667, 410);
        ((System.ComponentModel.ISupportInitialize)(this.m_RadioBrowserGrid)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_MainGridView)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_ProgressBar)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_CheckEdit)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_RadioColor)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_PopupGridMenu)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_PrintingSystem)).EndInit();
        this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraGrid.GridControl m_RadioBrowserGrid;
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraGrid.Views.Grid.GridView m_MainGridView;
    private DevExpress.XtraBars.PopupMenu m_PopupGridMenu;
    private DevExpress.XtraBars.BarManager m_BarManager;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
    private DevExpress.XtraBars.BarButtonItem bbiQuery;
    private DevExpress.XtraBars.BarButtonItem bbiQueryButton;
    private DevExpress.XtraBars.BarButtonItem bbiAddRadio;
    private DevExpress.XtraBars.Bar m_ToolBar;
    private DevExpress.XtraBars.BarButtonItem bbiLoadResults;
    private DevExpress.XtraBars.BarButtonItem bbiSaveResults;
    private DevExpress.XtraBars.BarButtonItem bbiRemove;
    private DevExpress.XtraBars.BarButtonItem bbiLayout;
    private DevExpress.XtraBars.BarSubItem barSubItem1;
    private DevExpress.XtraBars.BarButtonItem bbiExportToHTML;
    private DevExpress.XtraBars.BarButtonItem bbiExportToExcel;
    private DevExpress.XtraBars.Bar m_StatusBar;
    private DevExpress.XtraBars.BarStaticItem bbiVisible;
    private DevExpress.XtraBars.BarStaticItem bbiTotal;
    private System.Windows.Forms.ImageList m_ImageList;
    private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar m_ProgressBar;
    private DevExpress.XtraBars.BarButtonItem bbiCalculate;
    private DevExpress.XtraBars.BarButtonItem bbiAbort;
    private DevExpress.XtraBars.BarButtonItem bbiPause;
    private DevExpress.XtraBars.BarButtonItem bbiResume;
    private DevExpress.XtraBars.BarButtonItem bbiMakePriority;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit m_CheckEdit;
    private DevExpress.XtraBars.BarButtonItem bbiCauseAndRecieve;
    private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit m_RadioColor;
    private DevExpress.XtraBars.BarSubItem barSubItem2;
    private DevExpress.XtraBars.BarSubItem barSubItem3;
    private DevExpress.XtraBars.BarButtonItem barButtonItem1;
    private DevExpress.XtraGrid.Blending.XtraGridBlending m_GridBlending;
    private System.Windows.Forms.Timer m_ProgressUpdateTimer;
    private DevExpress.XtraBars.BarSubItem barSubItem4;
    private DevExpress.XtraBars.BarButtonItem m_MenuItem_ClearMarked;
    private DevExpress.XtraBars.BarButtonItem m_MenuItem_ClearNonMarked;
    private DevExpress.XtraBars.BarButtonItem m_MenuItem_CheckAll;
    private DevExpress.XtraBars.BarButtonItem m_GridColumnLayoutButton;
    private DevExpress.XtraBars.BarSubItem barSubItem5;
    private DevExpress.XtraBars.BarButtonItem barButtonItem2;
    private DevExpress.XtraBars.BarButtonItem barButtonItem3;
    private DevExpress.XtraBars.BarButtonItem barButtonItem4;
    private DevExpress.XtraBars.BarButtonItem barButtonItem5;
    private DevExpress.XtraBars.BarButtonItem m_MenuItem_Print;
    private DevExpress.XtraPrinting.PrintingSystem m_PrintingSystem;
    private DevExpress.XtraBars.BarButtonItem m_btnRemoveAllRadios;
    private DevExpress.XtraBars.BarButtonItem m_btnTest;
    private DevExpress.XtraBars.BarButtonItem m_pmenuCopy;
    private DevExpress.XtraBars.BarButtonItem m_pmenuPaste;
    private DevExpress.XtraBars.BarSubItem barSubItem6;
    private DevExpress.XtraBars.BarButtonItem barButtonItem7;
    private DevExpress.XtraBars.BarButtonItem barButtonItem8;
    private DevExpress.XtraBars.BarButtonItem m_MenuButton_ImportFromExcel;
    private DevExpress.XtraBars.BarButtonItem barButtonItem6;
    private DevExpress.XtraBars.BarSubItem barSubItem7;
    private DevExpress.XtraBars.BarButtonItem barButtonItem12;
    private DevExpress.XtraBars.BarButtonItem barButtonItem11;
    private DevExpress.XtraBars.BarButtonItem barButtonItem10;
    private LibSharedHelpers.ControlHelpersControl m_ControlHelpersControl;
}

}
