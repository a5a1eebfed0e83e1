namespace LibControls
{
  partial class TaskInspector
  {
    private System.ComponentModel.IContainer components;

    private DevExpress.XtraBars.BarManager m_BarManager;
    private DevExpress.XtraBars.Bar bar2;
    private DevExpress.XtraBars.Bar bar3;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraTreeList.TreeList m_TaskBrowserTreeList;
    private DevExpress.XtraTreeList.Columns.TreeListColumn m_TreeListColumn_Name;
    private DevExpress.XtraTreeList.Columns.TreeListColumn m_TreeListColumn_Status;
    private DevExpress.XtraTreeList.Columns.TreeListColumn m_TreeListColumn_Progress;
    private DevExpress.XtraTreeList.Columns.TreeListColumn m_TreeListColumn_Cancel;
    private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar m_RepositoryItemProgressBar;
    private DevExpress.XtraTreeList.Columns.TreeListColumn m_TreeListColumn_ID;
    private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit m_RepositoryItemCancelButton;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.m_BarManager = new DevExpress.XtraBars.BarManager(this.components);
      this.bar2 = new DevExpress.XtraBars.Bar();
      this.bar3 = new DevExpress.XtraBars.Bar();
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.m_TaskBrowserTreeList = new DevExpress.XtraTreeList.TreeList();
      this.m_TreeListColumn_ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.m_TreeListColumn_Name = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.m_TreeListColumn_Status = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.m_TreeListColumn_Progress = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.m_RepositoryItemProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
      this.m_TreeListColumn_Cancel = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.m_RepositoryItemCancelButton = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
      ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_TaskBrowserTreeList)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_RepositoryItemProgressBar)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_RepositoryItemCancelButton)).BeginInit();
      this.SuspendLayout();
      //
      // m_BarManager
      //
      this.m_BarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar3});
      this.m_BarManager.DockControls.Add(this.barDockControlTop);
      this.m_BarManager.DockControls.Add(this.barDockControlBottom);
      this.m_BarManager.DockControls.Add(this.barDockControlLeft);
      this.m_BarManager.DockControls.Add(this.barDockControlRight);
      this.m_BarManager.Form = this;
      this.m_BarManager.MainMenu = this.bar2;
      this.m_BarManager.MaxItemId = 0;
      this.m_BarManager.StatusBar = this.bar3;
      //
      // bar2
      //
      this.bar2.BarName = "Custom 3";
      this.bar2.DockCol = 0;
      this.bar2.DockRow = 0;
      this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
      this.bar2.OptionsBar.MultiLine = true;
      this.bar2.OptionsBar.UseWholeRow = true;
      this.bar2.Text = "Custom 3";
      this.bar2.Visible = false;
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
      this.bar3.Visible = false;
      //
      // m_TaskBrowserTreeList
      //
      this.m_TaskBrowserTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.m_TreeListColumn_ID,
            this.m_TreeListColumn_Name,
            this.m_TreeListColumn_Status,
            this.m_TreeListColumn_Progress,
            this.m_TreeListColumn_Cancel});
      this.m_TaskBrowserTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_TaskBrowserTreeList.Location = new System.Drawing.Point(4, 28);
      this.m_TaskBrowserTreeList.Name = "m_TaskBrowserTreeList";
      this.m_TaskBrowserTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.m_TaskBrowserTreeList.OptionsView.ShowFocusedFrame = false;
      this.m_TaskBrowserTreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_RepositoryItemProgressBar,
            this.m_RepositoryItemCancelButton});
      this.m_TaskBrowserTreeList.Size = new System.Drawing.Size(566, 136);
      this.m_TaskBrowserTreeList.TabIndex = 4;
      this.m_TaskBrowserTreeList.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Percent50;
      this.m_TaskBrowserTreeList.VirtualTreeGetChildNodes += new DevExpress.XtraTreeList.VirtualTreeGetChildNodesEventHandler(this.m_TaskBrowserTreeList_VirtualTreeGetChildNodes);
      this.m_TaskBrowserTreeList.VirtualTreeGetCellValue += new DevExpress.XtraTreeList.VirtualTreeGetCellValueEventHandler(this.m_TaskBrowserTreeList_VirtualTreeGetCellValue);
      //
      // m_TreeListColumn_ID
      //
      this.m_TreeListColumn_ID.Caption = "ID";
      this.m_TreeListColumn_ID.FieldName = "TaskID";
      this.m_TreeListColumn_ID.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.m_TreeListColumn_ID.Name = "m_TreeListColumn_ID";
      this.m_TreeListColumn_ID.OptionsColumn.AllowEdit = false;
      this.m_TreeListColumn_ID.OptionsColumn.AllowFocus = false;
      this.m_TreeListColumn_ID.OptionsColumn.AllowMove = false;
      this.m_TreeListColumn_ID.OptionsColumn.AllowMoveToCustomizationForm = false;
      this.m_TreeListColumn_ID.OptionsColumn.AllowSize = false;
      this.m_TreeListColumn_ID.OptionsColumn.AllowSort = false;
      this.m_TreeListColumn_ID.OptionsColumn.FixedWidth = true;
      this.m_TreeListColumn_ID.OptionsColumn.ReadOnly = true;
      this.m_TreeListColumn_ID.OptionsColumn.ShowInCustomizationForm = false;
      this.m_TreeListColumn_ID.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
      this.m_TreeListColumn_ID.VisibleIndex = 0;
      this.m_TreeListColumn_ID.Width = 80;
      //
      // m_TreeListColumn_Name
      //
      this.m_TreeListColumn_Name.Caption = "Name";
      this.m_TreeListColumn_Name.FieldName = "Name";
      this.m_TreeListColumn_Name.Name = "m_TreeListColumn_Name";
      this.m_TreeListColumn_Name.OptionsColumn.AllowEdit = false;
      this.m_TreeListColumn_Name.OptionsColumn.AllowMove = false;
      this.m_TreeListColumn_Name.OptionsColumn.AllowMoveToCustomizationForm = false;
      this.m_TreeListColumn_Name.OptionsColumn.AllowSize = false;
      this.m_TreeListColumn_Name.OptionsColumn.AllowSort = false;
      this.m_TreeListColumn_Name.OptionsColumn.ReadOnly = true;
      this.m_TreeListColumn_Name.OptionsColumn.ShowInCustomizationForm = false;
      this.m_TreeListColumn_Name.VisibleIndex = 1;
      this.m_TreeListColumn_Name.Width = 147;
      //
      // m_TreeListColumn_Status
      //
      this.m_TreeListColumn_Status.Caption = "Status";
      this.m_TreeListColumn_Status.FieldName = "Status";
      this.m_TreeListColumn_Status.Name = "m_TreeListColumn_Status";
      this.m_TreeListColumn_Status.OptionsColumn.AllowEdit = false;
      this.m_TreeListColumn_Status.OptionsColumn.AllowFocus = false;
      this.m_TreeListColumn_Status.OptionsColumn.AllowMove = false;
      this.m_TreeListColumn_Status.OptionsColumn.AllowMoveToCustomizationForm = false;
      this.m_TreeListColumn_Status.OptionsColumn.AllowSize = false;
      this.m_TreeListColumn_Status.OptionsColumn.AllowSort = false;
      this.m_TreeListColumn_Status.OptionsColumn.FixedWidth = true;
      this.m_TreeListColumn_Status.OptionsColumn.ReadOnly = true;
      this.m_TreeListColumn_Status.OptionsColumn.ShowInCustomizationForm = false;
      this.m_TreeListColumn_Status.VisibleIndex = 2;
      this.m_TreeListColumn_Status.Width = 60;
      //
      // m_TreeListColumn_Progress
      //
      this.m_TreeListColumn_Progress.Caption = "Progress";
      this.m_TreeListColumn_Progress.ColumnEdit = this.m_RepositoryItemProgressBar;
      this.m_TreeListColumn_Progress.FieldName = "ProgressValue";
      this.m_TreeListColumn_Progress.Name = "m_TreeListColumn_Progress";
      this.m_TreeListColumn_Progress.OptionsColumn.AllowEdit = false;
      this.m_TreeListColumn_Progress.OptionsColumn.AllowFocus = false;
      this.m_TreeListColumn_Progress.OptionsColumn.AllowMove = false;
      this.m_TreeListColumn_Progress.OptionsColumn.AllowMoveToCustomizationForm = false;
      this.m_TreeListColumn_Progress.OptionsColumn.AllowSize = false;
      this.m_TreeListColumn_Progress.OptionsColumn.AllowSort = false;
      this.m_TreeListColumn_Progress.OptionsColumn.FixedWidth = true;
      this.m_TreeListColumn_Progress.OptionsColumn.ReadOnly = true;
      this.m_TreeListColumn_Progress.OptionsColumn.ShowInCustomizationForm = false;
      this.m_TreeListColumn_Progress.VisibleIndex = 3;
      this.m_TreeListColumn_Progress.Width = 104;
      //
      // m_RepositoryItemProgressBar
      //
      this.m_RepositoryItemProgressBar.Minimum = -1;
      this.m_RepositoryItemProgressBar.Name = "m_RepositoryItemProgressBar";
      this.m_RepositoryItemProgressBar.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
      this.m_RepositoryItemProgressBar.ReadOnly = true;
      this.m_RepositoryItemProgressBar.ShowTitle = true;
      this.m_RepositoryItemProgressBar.Step = 1;
      //
      // m_TreeListColumn_Cancel
      //
      this.m_TreeListColumn_Cancel.Caption = "Cancel";
      this.m_TreeListColumn_Cancel.ColumnEdit = this.m_RepositoryItemCancelButton;
      this.m_TreeListColumn_Cancel.FieldName = "Cancel";
      this.m_TreeListColumn_Cancel.Name = "m_TreeListColumn_Cancel";
      this.m_TreeListColumn_Cancel.OptionsColumn.AllowMove = false;
      this.m_TreeListColumn_Cancel.OptionsColumn.AllowMoveToCustomizationForm = false;
      this.m_TreeListColumn_Cancel.OptionsColumn.AllowSize = false;
      this.m_TreeListColumn_Cancel.OptionsColumn.AllowSort = false;
      this.m_TreeListColumn_Cancel.OptionsColumn.FixedWidth = true;
      this.m_TreeListColumn_Cancel.OptionsColumn.ShowInCustomizationForm = false;
      this.m_TreeListColumn_Cancel.VisibleIndex = 4;
      this.m_TreeListColumn_Cancel.Width = 50;
      //
      // m_RepositoryItemCancelButton
      //
      this.m_RepositoryItemCancelButton.AutoHeight = false;
      this.m_RepositoryItemCancelButton.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right)});
      this.m_RepositoryItemCancelButton.Name = "m_RepositoryItemCancelButton";
      this.m_RepositoryItemCancelButton.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
      this.m_RepositoryItemCancelButton.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.m_RepositoryItemCancelButton_ButtonPressed);
      //
      // TaskInspector
      //
      this.Controls.Add(this.m_TaskBrowserTreeList);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "TaskInspector";
      this.Padding = new System.Windows.Forms.Padding(4);
      this.Size = new System.Drawing.Size(574, 190);
      ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_TaskBrowserTreeList)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_RepositoryItemProgressBar)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_RepositoryItemCancelButton)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
