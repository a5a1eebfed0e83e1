namespace LibControls.Editors
{
    partial class ColorTableEditor
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTreeList.TreeList colorTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLevel;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riLevel;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcColor;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit riColor;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcGradient;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit riGradient;
        private DevExpress.XtraEditors.ComboBoxEdit cboLayer;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem bbiAdd;
        private DevExpress.XtraBars.BarButtonItem bbiDelete;
        private DevExpress.XtraBars.BarButtonItem bbiLoad;
        private DevExpress.XtraBars.BarButtonItem bbiSave;
        private DevExpress.XtraBars.BarManager m_Barmanager;
        private DevExpress.XtraBars.BarButtonItem bbiDefault;
        private System.Windows.Forms.ImageList m_ImageList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorTableEditor));
            this.colorTreeList = new DevExpress.XtraTreeList.TreeList();
            this.tlcLevel = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.riLevel = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.tlcColor = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.riColor = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.tlcGradient = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.riGradient = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.cboLayer = new DevExpress.XtraEditors.ComboBoxEdit();
            this.m_Barmanager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.bbiAdd = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDelete = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLoad = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSave = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDefault = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.colorTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riGradient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLayer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_Barmanager)).BeginInit();
            this.SuspendLayout();
            // 
            // colorTreeList
            // 
            this.colorTreeList.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(251, 244, 232);
            this.colorTreeList.Appearance.Empty.BackColor2 = System.Drawing.Color.White;
            this.colorTreeList.Appearance.Empty.Options.UseBackColor = true;
            this.colorTreeList.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(253, 248, 236);
            this.colorTreeList.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.colorTreeList.Appearance.EvenRow.Options.UseBackColor = true;
            this.colorTreeList.Appearance.EvenRow.Options.UseForeColor = true;
            this.colorTreeList.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.colorTreeList.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.colorTreeList.Appearance.FocusedCell.Options.UseBackColor = true;
            this.colorTreeList.Appearance.FocusedCell.Options.UseForeColor = true;
            this.colorTreeList.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(217, 154, 91);
            this.colorTreeList.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.colorTreeList.Appearance.FocusedRow.Options.UseBackColor = true;
            this.colorTreeList.Appearance.FocusedRow.Options.UseForeColor = true;
            this.colorTreeList.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(240, 177, 94);
            this.colorTreeList.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(240, 177, 94);
            this.colorTreeList.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.colorTreeList.Appearance.FooterPanel.Options.UseBackColor = true;
            this.colorTreeList.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.colorTreeList.Appearance.FooterPanel.Options.UseForeColor = true;
            this.colorTreeList.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(248, 204, 124);
            this.colorTreeList.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(248, 204, 124);
            this.colorTreeList.Appearance.GroupButton.Options.UseBackColor = true;
            this.colorTreeList.Appearance.GroupButton.Options.UseBorderColor = true;
            this.colorTreeList.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(248, 204, 124);
            this.colorTreeList.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(248, 204, 124);
            this.colorTreeList.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.colorTreeList.Appearance.GroupFooter.Options.UseBackColor = true;
            this.colorTreeList.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.colorTreeList.Appearance.GroupFooter.Options.UseForeColor = true;
            this.colorTreeList.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(248, 204, 124);
            this.colorTreeList.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(248, 204, 124);
            this.colorTreeList.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.colorTreeList.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.colorTreeList.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.colorTreeList.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.colorTreeList.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(225, 183, 125);
            this.colorTreeList.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(251, 244, 232);
            this.colorTreeList.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.colorTreeList.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.colorTreeList.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(240, 177, 94);
            this.colorTreeList.Appearance.HorzLine.Options.UseBackColor = true;
            this.colorTreeList.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(251, 236, 208);
            this.colorTreeList.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.colorTreeList.Appearance.OddRow.Options.UseBackColor = true;
            this.colorTreeList.Appearance.OddRow.Options.UseForeColor = true;
            this.colorTreeList.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(255, 254, 249);
            this.colorTreeList.Appearance.Preview.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.colorTreeList.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(186, 146, 78);
            this.colorTreeList.Appearance.Preview.Options.UseBackColor = true;
            this.colorTreeList.Appearance.Preview.Options.UseFont = true;
            this.colorTreeList.Appearance.Preview.Options.UseForeColor = true;
            this.colorTreeList.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(253, 248, 236);
            this.colorTreeList.Appearance.Row.BorderColor = System.Drawing.Color.FromArgb(253, 248, 236);
            this.colorTreeList.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.colorTreeList.Appearance.Row.Options.UseBackColor = true;
            this.colorTreeList.Appearance.Row.Options.UseBorderColor = true;
            this.colorTreeList.Appearance.Row.Options.UseForeColor = true;
            this.colorTreeList.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(231, 167, 103);
            this.colorTreeList.Appearance.SelectedRow.Options.UseBackColor = true;
            this.colorTreeList.Appearance.TreeLine.BackColor = System.Drawing.Color.FromArgb(218, 153, 73);
            this.colorTreeList.Appearance.TreeLine.Options.UseBackColor = true;
            this.colorTreeList.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(240, 177, 94);
            this.colorTreeList.Appearance.VertLine.Options.UseBackColor = true;
            this.colorTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcLevel,
            this.tlcColor,
            this.tlcGradient});
            this.colorTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorTreeList.Location = new System.Drawing.Point(0, 46);
            this.colorTreeList.Name = "colorTreeList";
            this.colorTreeList.OptionsView.EnableAppearanceEvenRow = true;
            this.colorTreeList.OptionsView.EnableAppearanceOddRow = true;
            this.colorTreeList.OptionsView.ShowRoot = false;
            this.colorTreeList.OptionsView.ShowVertLines = false;
            this.colorTreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riLevel,
            this.riColor,
            this.riGradient});
            this.colorTreeList.Size = new System.Drawing.Size(304, 226);
            this.colorTreeList.TabIndex = 1;
            this.colorTreeList.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.colorTreeList_CellValueChanged);
            // 
            // tlcLevel
            // 
            this.tlcLevel.Caption = "Level";
            this.tlcLevel.ColumnEdit = this.riLevel;
            this.tlcLevel.FieldName = "LevelString";
            this.tlcLevel.Name = "tlcLevel";
            this.tlcLevel.OptionsColumn.AllowMove = false;
            this.tlcLevel.OptionsColumn.AllowSort = false;
            this.tlcLevel.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.tlcLevel.Visible = true;
            this.tlcLevel.VisibleIndex = 0;
            // 
            // riLevel
            // 
            this.riLevel.AutoHeight = false;
            this.riLevel.Name = "riLevel";
            // 
            // tlcColor
            // 
            this.tlcColor.Caption = "Color";
            this.tlcColor.ColumnEdit = this.riColor;
            this.tlcColor.FieldName = "Color";
            this.tlcColor.Name = "tlcColor";
            this.tlcColor.OptionsColumn.AllowMove = false;
            this.tlcColor.OptionsColumn.AllowSize = false;
            this.tlcColor.OptionsColumn.AllowSort = false;
            this.tlcColor.OptionsColumn.FixedWidth = true;
            this.tlcColor.Visible = true;
            this.tlcColor.VisibleIndex = 1;
            this.tlcColor.Width = 48;
            // 
            // riColor
            // 
            this.riColor.AutoHeight = false;
            this.riColor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.riColor.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.riColor.Name = "riColor";
            // 
            // tlcGradient
            // 
            this.tlcGradient.Caption = "Gradient";
            this.tlcGradient.ColumnEdit = this.riGradient;
            this.tlcGradient.FieldName = "Gradient";
            this.tlcGradient.Name = "tlcGradient";
            this.tlcGradient.OptionsColumn.AllowMove = false;
            this.tlcGradient.OptionsColumn.AllowSize = false;
            this.tlcGradient.OptionsColumn.AllowSort = false;
            this.tlcGradient.OptionsColumn.FixedWidth = true;
            this.tlcGradient.Visible = true;
            this.tlcGradient.VisibleIndex = 2;
            this.tlcGradient.Width = 64;
            // 
            // riGradient
            // 
            this.riGradient.AutoHeight = false;
            this.riGradient.Name = "riGradient";
            // 
            // cboLayer
            // 
            this.cboLayer.Dock = System.Windows.Forms.DockStyle.Top;
            this.cboLayer.Location = new System.Drawing.Point(0, 26);
            this.cboLayer.Name = "cboLayer";
            this.cboLayer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboLayer.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboLayer.Size = new System.Drawing.Size(304, 20);
            this.cboLayer.TabIndex = 2;
            this.cboLayer.Visible = false;
            this.cboLayer.SelectedIndexChanged += new System.EventHandler(this.cboLayer_SelectedIndexChanged);
            // 
            // m_Barmanager
            // 
            this.m_Barmanager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.m_Barmanager.DockControls.Add(this.barDockControlTop);
            this.m_Barmanager.DockControls.Add(this.barDockControlBottom);
            this.m_Barmanager.DockControls.Add(this.barDockControlLeft);
            this.m_Barmanager.DockControls.Add(this.barDockControlRight);
            this.m_Barmanager.Form = this;
            this.m_Barmanager.Images = this.m_ImageList;
            this.m_Barmanager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbiAdd,
            this.bbiDelete,
            this.bbiLoad,
            this.bbiSave,
            this.bbiDefault});
            this.m_Barmanager.MainMenu = this.bar2;
            this.m_Barmanager.MaxItemId = 5;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 3";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bbiAdd, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bbiDelete, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiLoad),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDefault)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.Hidden = true;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Custom 3";
            // 
            // bbiAdd
            // 
            this.bbiAdd.Caption = "Add";
            this.bbiAdd.Hint = "Add Color Level";
            this.bbiAdd.Id = 0;
            this.bbiAdd.ImageIndex = 1;
            this.bbiAdd.Name = "bbiAdd";
            this.bbiAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAdd_ItemClick);
            // 
            // bbiDelete
            // 
            this.bbiDelete.Caption = "Remove";
            this.bbiDelete.Hint = "Remove Color Level";
            this.bbiDelete.Id = 1;
            this.bbiDelete.ImageIndex = 2;
            this.bbiDelete.Name = "bbiDelete";
            this.bbiDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDelete_ItemClick);
            // 
            // bbiLoad
            // 
            this.bbiLoad.Caption = "bbiLoad";
            this.bbiLoad.Id = 2;
            this.bbiLoad.ImageIndex = 4;
            this.bbiLoad.Name = "bbiLoad";
            this.bbiLoad.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbiLoad.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiLoad_ItemClick);
            // 
            // bbiSave
            // 
            this.bbiSave.Caption = "bbiSave";
            this.bbiSave.Id = 3;
            this.bbiSave.ImageIndex = 3;
            this.bbiSave.Name = "bbiSave";
            this.bbiSave.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbiSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSave_ItemClick);
            // 
            // bbiDefault
            // 
            this.bbiDefault.Caption = "bbiDefault";
            this.bbiDefault.Id = 4;
            this.bbiDefault.ImageIndex = 11;
            this.bbiDefault.Name = "bbiDefault";
            this.bbiDefault.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbiDefault.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDefault_ItemClick);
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
            // 
            // ColorTableEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.colorTreeList);
            this.Controls.Add(this.cboLayer);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ColorTableEditor";
            this.Size = new System.Drawing.Size(304, 272);
            ((System.ComponentModel.ISupportInitialize)(this.colorTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riGradient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLayer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_Barmanager)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
