namespace LibControls.Editors {
  partial class GeoMatrixEditor {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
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
      this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
      this.bar2 = new DevExpress.XtraBars.Bar();
      this.m_MenuBar_Save_Text = new DevExpress.XtraBars.BarSubItem();
      this.m_SaveMatrixData_MenuItem = new DevExpress.XtraBars.BarButtonItem();
      this.bar3 = new DevExpress.XtraBars.Bar();
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
      this.SuspendLayout();
      // barManager1
      this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar3});
      this.barManager1.DockControls.Add(this.barDockControlTop);
      this.barManager1.DockControls.Add(this.barDockControlBottom);
      this.barManager1.DockControls.Add(this.barDockControlLeft);
      this.barManager1.DockControls.Add(this.barDockControlRight);
      this.barManager1.Form = this;
      this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_MenuBar_Save_Text,
            this.m_SaveMatrixData_MenuItem});
      this.barManager1.MainMenu = this.bar2;
      this.barManager1.MaxItemId = 2;
      this.barManager1.StatusBar = this.bar3;
      // bar2
      this.bar2.BarName = "Main menu";
      this.bar2.DockCol = 0;
      this.bar2.DockRow = 0;
      this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
      this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_MenuBar_Save_Text, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
      this.bar2.OptionsBar.AllowQuickCustomization = false;
      this.bar2.OptionsBar.DrawDragBorder = false;
      this.bar2.OptionsBar.MultiLine = true;
      this.bar2.OptionsBar.UseWholeRow = true;
      this.bar2.Text = "Main menu";
      // m_MenuBar_Save_Text
      this.m_MenuBar_Save_Text.Caption = "Save";
      this.m_MenuBar_Save_Text.Glyph = global::LibControls.Properties.Resources.FileAndClipboardMenu16x16;
      this.m_MenuBar_Save_Text.Id = 0;
      this.m_MenuBar_Save_Text.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_SaveMatrixData_MenuItem)});
      this.m_MenuBar_Save_Text.Name = "m_MenuBar_Save_Text";
      // m_SaveMatrixData_MenuItem
      this.m_SaveMatrixData_MenuItem.Caption = "Export Matrix Data as Text...";
      this.m_SaveMatrixData_MenuItem.Id = 1;
      this.m_SaveMatrixData_MenuItem.Name = "m_SaveMatrixData_MenuItem";
      this.m_SaveMatrixData_MenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_SaveMatrixData_MenuItem_ItemClick);
      // bar3
      this.bar3.BarName = "Status bar";
      this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
      this.bar3.DockCol = 0;
      this.bar3.DockRow = 0;
      this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
      this.bar3.OptionsBar.AllowQuickCustomization = false;
      this.bar3.OptionsBar.DrawDragBorder = false;
      this.bar3.OptionsBar.UseWholeRow = true;
      this.bar3.Text = "Status bar";
      // barSubItem1
      this.barSubItem1.Caption = "File";
      this.barSubItem1.Id = 2;
      this.barSubItem1.Name = "barSubItem1";
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "GeoMatrixEditor";
      this.Size = new System.Drawing.Size(583, 465);
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
      this.ResumeLayout(false);

    }

    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.Bar bar2;
    private DevExpress.XtraBars.Bar bar3;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarSubItem barSubItem1;
    private DevExpress.XtraBars.BarSubItem m_MenuBar_Save_Text;
    private DevExpress.XtraBars.BarButtonItem m_SaveMatrixData_MenuItem;

    #endregion
  }
}
