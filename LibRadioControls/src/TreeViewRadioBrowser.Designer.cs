namespace LibRadioControls
{
    partial class TreeViewRadioBrowser
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                DisposeResources();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeViewRadioBrowser));
            this.m_TreeList = new DevExpress.XtraTreeList.TreeList();
            this.m_EnableObjectsColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_RepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_BarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.m_ManuBar = new DevExpress.XtraBars.Bar();
            this.m_MenuButton_Query = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_Add = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.m_MenuButton_RemoveHighlighted = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_RemoveSelected = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_RemoveAll = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.m_btnExportToExcel = new DevExpress.XtraBars.BarButtonItem();
            this.m_StatusBar = new DevExpress.XtraBars.Bar();
            this.m_StatusBarMessage = new DevExpress.XtraBars.BarStaticItem();
            this.m_ProgressBar = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar2 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.m_CancelProgressButton = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.m_ProgressTimer = new System.Windows.Forms.Timer(this.components);
            this.m_PopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_TreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RepositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PopupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // m_TreeList
            // 
            this.m_TreeList.AllowDrop = true;
            this.m_TreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.m_EnableObjectsColumn});
            this.m_TreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TreeList.Location = new System.Drawing.Point(0, 26);
            this.m_TreeList.Name = "m_TreeList";
            this.m_TreeList.OptionsBehavior.AutoPopulateColumns = false;
            this.m_TreeList.OptionsBehavior.ResizeNodes = false;
            this.m_TreeList.OptionsBehavior.UseTabKey = true;
            this.m_TreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_TreeList.OptionsSelection.MultiSelect = true;
            this.m_TreeList.OptionsSelection.UseIndicatorForSelection = true;
            this.m_TreeList.OptionsView.AutoWidth = false;
            this.m_TreeList.OptionsView.ShowFocusedFrame = false;
            this.m_TreeList.OptionsView.ShowIndicator = false;
            this.m_TreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_RepositoryItemCheckEdit});
            this.m_TreeList.Size = new System.Drawing.Size(627, 535);
            this.m_TreeList.StateImageList = this.m_ImageList;
            this.m_TreeList.TabIndex = 4;
            this.m_TreeList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.m_TreeList.EndSorting += new System.EventHandler(this.OnSortingDone);
            this.m_TreeList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_TreeList_MouseUp);
            this.m_TreeList.SelectionChanged += new System.EventHandler(this.OnSelectionChanged);
            this.m_TreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnTreeListFocusedNodeChanged);
            this.m_TreeList.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.OnGetStateImage);
            this.m_TreeList.Enter += new System.EventHandler(this.OnEnterTreeList);
            this.m_TreeList.DoubleClick += new System.EventHandler(this.OnDoubleClick);
            this.m_TreeList.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_TreeList_DragDrop);
            this.m_TreeList.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_TreeList_DragEnter);
            // 
            // m_EnableObjectsColumn
            // 
            this.m_EnableObjectsColumn.AllowIncrementalSearch = false;
            this.m_EnableObjectsColumn.AppearanceCell.Options.UseTextOptions = true;
            this.m_EnableObjectsColumn.Caption = "            √";
            this.m_EnableObjectsColumn.ColumnEdit = this.m_RepositoryItemCheckEdit;
            this.m_EnableObjectsColumn.FieldName = "Enabled";
            this.m_EnableObjectsColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            this.m_EnableObjectsColumn.MinWidth = 27;
            this.m_EnableObjectsColumn.Name = "m_EnableObjectsColumn";
            this.m_EnableObjectsColumn.OptionsColumn.AllowMove = false;
            this.m_EnableObjectsColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.m_EnableObjectsColumn.OptionsColumn.AllowSize = false;
            this.m_EnableObjectsColumn.OptionsColumn.AllowSort = false;
            this.m_EnableObjectsColumn.OptionsColumn.FixedWidth = true;
            this.m_EnableObjectsColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.m_EnableObjectsColumn.Visible = true;
            this.m_EnableObjectsColumn.VisibleIndex = 0;
            this.m_EnableObjectsColumn.Width = 96;
            // 
            // m_RepositoryItemCheckEdit
            // 
            this.m_RepositoryItemCheckEdit.AllowFocused = false;
            this.m_RepositoryItemCheckEdit.AutoHeight = false;
            this.m_RepositoryItemCheckEdit.Caption = "";
            this.m_RepositoryItemCheckEdit.Name = "m_RepositoryItemCheckEdit";
            this.m_RepositoryItemCheckEdit.PictureGrayed = global::LibRadioControls.Properties.Resources.Blank2x2;
            // 
            // m_ImageList
            // 
            this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
            this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ImageList.Images.SetKeyName(0, "ComStudyTower.png");
            this.m_ImageList.Images.SetKeyName(1, "SingleRadioPropagation16x16.png");
            this.m_ImageList.Images.SetKeyName(2, "GreenInterference16x16.png");
            this.m_ImageList.Images.SetKeyName(3, "Contour16x16F.png");
            // 
            // m_BarManager
            // 
            this.m_BarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.m_ManuBar,
            this.m_StatusBar});
            this.m_BarManager.DockControls.Add(this.barDockControlTop);
            this.m_BarManager.DockControls.Add(this.barDockControlBottom);
            this.m_BarManager.DockControls.Add(this.barDockControlLeft);
            this.m_BarManager.DockControls.Add(this.barDockControlRight);
            this.m_BarManager.Form = this;
            this.m_BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.m_MenuButton_Query,
            this.m_MenuButton_Add,
            this.barSubItem2,
            this.m_MenuButton_RemoveHighlighted,
            this.m_MenuButton_RemoveSelected,
            this.m_MenuButton_RemoveAll,
            this.m_StatusBarMessage,
            this.m_ProgressBar,
            this.m_CancelProgressButton,
            this.m_btnExportToExcel});
            this.m_BarManager.MaxItemId = 19;
            this.m_BarManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar1,
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemProgressBar2,
            this.repositoryItemTextEdit3});
            this.m_BarManager.StatusBar = this.m_StatusBar;
            // 
            // m_ManuBar
            // 
            this.m_ManuBar.BarName = "Custom 2";
            this.m_ManuBar.DockCol = 0;
            this.m_ManuBar.DockRow = 0;
            this.m_ManuBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.m_ManuBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_Query),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_Add),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem2, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.m_ManuBar.OptionsBar.AllowQuickCustomization = false;
            this.m_ManuBar.OptionsBar.DrawDragBorder = false;
            this.m_ManuBar.OptionsBar.UseWholeRow = true;
            this.m_ManuBar.Text = "Custom 2";
            // 
            // m_MenuButton_Query
            // 
            this.m_MenuButton_Query.Caption = "Query";
            this.m_MenuButton_Query.Glyph = global::LibRadioControls.Properties.Resources.Find16x16;
            this.m_MenuButton_Query.Id = 1;
            this.m_MenuButton_Query.Name = "m_MenuButton_Query";
            this.m_MenuButton_Query.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Query_ItemClick);
            // 
            // m_MenuButton_Add
            // 
            this.m_MenuButton_Add.Caption = "Add";
            this.m_MenuButton_Add.Glyph = global::LibRadioControls.Properties.Resources.Plus16x16;
            this.m_MenuButton_Add.Id = 3;
            this.m_MenuButton_Add.Name = "m_MenuButton_Add";
            this.m_MenuButton_Add.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_NewRadio_ItemClick);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Glyph = global::LibRadioControls.Properties.Resources.Minus16x16;
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_RemoveHighlighted),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_RemoveSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_RemoveAll)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // m_MenuButton_RemoveHighlighted
            // 
            this.m_MenuButton_RemoveHighlighted.Caption = "Remove Highlighted";
            this.m_MenuButton_RemoveHighlighted.Id = 5;
            this.m_MenuButton_RemoveHighlighted.Name = "m_MenuButton_RemoveHighlighted";
            this.m_MenuButton_RemoveHighlighted.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_RemoveHighlighted_ItemClick);
            // 
            // m_MenuButton_RemoveSelected
            // 
            this.m_MenuButton_RemoveSelected.Caption = "Remove Selected";
            this.m_MenuButton_RemoveSelected.Id = 6;
            this.m_MenuButton_RemoveSelected.Name = "m_MenuButton_RemoveSelected";
            this.m_MenuButton_RemoveSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_RemoveSelected_ItemClick);
            // 
            // m_MenuButton_RemoveAll
            // 
            this.m_MenuButton_RemoveAll.Caption = "Remove All";
            this.m_MenuButton_RemoveAll.Id = 7;
            this.m_MenuButton_RemoveAll.Name = "m_MenuButton_RemoveAll";
            this.m_MenuButton_RemoveAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_RemoveAll_ItemClick);
            // 
            // barSubItem2
            // 
            this.barSubItem2.Glyph = global::LibRadioControls.Properties.Resources.FileAndClipboardMenu16x16;
            this.barSubItem2.Id = 4;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_btnExportToExcel)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // m_btnExportToExcel
            // 
            this.m_btnExportToExcel.Caption = "Export To Excel";
            this.m_btnExportToExcel.Id = 18;
            this.m_btnExportToExcel.Name = "m_btnExportToExcel";
            this.m_btnExportToExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_btnExportToExcel_ItemClick);
            // 
            // m_StatusBar
            // 
            this.m_StatusBar.BarName = "StatusBar";
            this.m_StatusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.m_StatusBar.DockCol = 0;
            this.m_StatusBar.DockRow = 0;
            this.m_StatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.m_StatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_StatusBarMessage),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_ProgressBar),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_CancelProgressButton)});
            this.m_StatusBar.OptionsBar.AllowQuickCustomization = false;
            this.m_StatusBar.OptionsBar.DrawDragBorder = false;
            this.m_StatusBar.OptionsBar.UseWholeRow = true;
            this.m_StatusBar.Text = "Custom 4";
            this.m_StatusBar.Visible = false;
            // 
            // m_StatusBarMessage
            // 
            this.m_StatusBarMessage.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.m_StatusBarMessage.Id = 12;
            this.m_StatusBarMessage.Name = "m_StatusBarMessage";
            this.m_StatusBarMessage.TextAlignment = System.Drawing.StringAlignment.Near;
            this.m_StatusBarMessage.Width = 32;
            // 
            // m_ProgressBar
            // 
            this.m_ProgressBar.Caption = "ProgressBar";
            this.m_ProgressBar.Edit = this.repositoryItemProgressBar2;
            this.m_ProgressBar.Id = 15;
            this.m_ProgressBar.Name = "m_ProgressBar";
            // 
            // repositoryItemProgressBar2
            // 
            this.repositoryItemProgressBar2.Name = "repositoryItemProgressBar2";
            // 
            // m_CancelProgressButton
            // 
            this.m_CancelProgressButton.Caption = "X";
            this.m_CancelProgressButton.Id = 16;
            this.m_CancelProgressButton.Name = "m_CancelProgressButton";
            this.m_CancelProgressButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_CancelProgressButton_ItemClick);
            // 
            // barDockControlTop
            // 
            this.toolTipController1.SetSuperTip(this.barDockControlTop, null);
            // 
            // barDockControlBottom
            // 
            this.toolTipController1.SetSuperTip(this.barDockControlBottom, null);
            // 
            // barDockControlLeft
            // 
            this.toolTipController1.SetSuperTip(this.barDockControlLeft, null);
            // 
            // barDockControlRight
            // 
            this.toolTipController1.SetSuperTip(this.barDockControlRight, null);
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // m_ProgressTimer
            // 
            this.m_ProgressTimer.Interval = 50;
            this.m_ProgressTimer.Tick += new System.EventHandler(this.OnProgressTimer);
            // 
            // m_PopupMenu
            // 
            this.m_PopupMenu.Manager = this.m_BarManager;
            this.m_PopupMenu.Name = "m_PopupMenu";
            // 
            // toolTipController1
            // 
            this.toolTipController1.AutoPopDelay = 500;
            // 
            // TreeViewRadioBrowser
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_TreeList);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "TreeViewRadioBrowser";
            this.Size = new System.Drawing.Size(627, 584);
            this.toolTipController1.SetSuperTip(this, null);
            ((System.ComponentModel.ISupportInitialize)(this.m_TreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RepositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PopupMenu)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        protected DevExpress.XtraTreeList.TreeList m_TreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_EnableObjectsColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit m_RepositoryItemCheckEdit;
        private DevExpress.XtraBars.BarManager m_BarManager;
        private DevExpress.XtraBars.Bar m_ManuBar;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.Bar m_StatusBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Query;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Add;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_RemoveHighlighted;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_RemoveSelected;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_RemoveAll;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraBars.BarStaticItem m_StatusBarMessage;
        private DevExpress.XtraBars.BarEditItem m_ProgressBar;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraBars.BarButtonItem m_CancelProgressButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private System.Windows.Forms.Timer m_ProgressTimer;
        private DevExpress.XtraBars.PopupMenu m_PopupMenu;
        private System.Windows.Forms.ImageList m_ImageList;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraBars.BarButtonItem m_btnExportToExcel;
    }
}
