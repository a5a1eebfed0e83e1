namespace LibRadioControls
{
    partial class PropagationContourDesigner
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropagationContourDesigner));
            this.m_SplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.m_PropagationContoursGrid = new LibRadioControls.PropagationContoursGrid();
            this.m_CalculatePanelControl = new DevExpress.XtraEditors.PanelControl();
            this.m_CancelCalculationsPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_CancelCalculationButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_CalculateContoursButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_ContourDescriptorEditor = new LibRadioControls.ContourDescriptorEditor();
            this.m_ControlHelpersControl = new LibSharedHelpers.ControlHelpersControl();
            this.m_BarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.Open_BarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.Save_BarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.m_AddContourButton = new DevExpress.XtraBars.BarButtonItem();
            this.m_RemoveSelectedContours = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuBarBottom = new DevExpress.XtraBars.Bar();
            this.m_MessageStaticText = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_CalculateContoursBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.m_ProgressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_SplitContainerControl)).BeginInit();
            this.m_SplitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_CalculatePanelControl)).BeginInit();
            this.m_CalculatePanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_CancelCalculationsPanel)).BeginInit();
            this.m_CancelCalculationsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ProgressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_SplitContainerControl
            // 
            this.m_SplitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_SplitContainerControl.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.m_SplitContainerControl.Location = new System.Drawing.Point(0, 26);
            this.m_SplitContainerControl.Name = "m_SplitContainerControl";
            this.m_SplitContainerControl.Panel1.Controls.Add(this.m_PropagationContoursGrid);
            this.m_SplitContainerControl.Panel1.Controls.Add(this.m_CalculatePanelControl);
            this.m_SplitContainerControl.Panel1.Text = "Panel1";
            this.m_SplitContainerControl.Panel2.Controls.Add(this.m_ContourDescriptorEditor);
            this.m_SplitContainerControl.Panel2.Controls.Add(this.m_ControlHelpersControl);
            this.m_SplitContainerControl.Panel2.Text = "Panel2";
            this.m_SplitContainerControl.Size = new System.Drawing.Size(727, 451);
            this.m_SplitContainerControl.SplitterPosition = 369;
            this.m_SplitContainerControl.TabIndex = 0;
            this.m_SplitContainerControl.Text = "splitContainerControl1";
            // 
            // m_PropagationContoursGrid
            // 
            this.m_PropagationContoursGrid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.m_PropagationContoursGrid.ContourDescriptorEditor = null;
            this.m_PropagationContoursGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_PropagationContoursGrid.Location = new System.Drawing.Point(0, 0);
            this.m_PropagationContoursGrid.Name = "m_PropagationContoursGrid";
            this.m_PropagationContoursGrid.Size = new System.Drawing.Size(365, 388);
            this.m_PropagationContoursGrid.TabIndex = 0;
            this.m_PropagationContoursGrid.Leave += new System.EventHandler(this.m_PropagationContoursGrid_Leave);
            // 
            // m_CalculatePanelControl
            // 
            this.m_CalculatePanelControl.Controls.Add(this.m_CancelCalculationsPanel);
            this.m_CalculatePanelControl.Controls.Add(this.m_CalculateContoursButton);
            this.m_CalculatePanelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_CalculatePanelControl.Location = new System.Drawing.Point(0, 388);
            this.m_CalculatePanelControl.Name = "m_CalculatePanelControl";
            this.m_CalculatePanelControl.Size = new System.Drawing.Size(365, 59);
            this.m_CalculatePanelControl.TabIndex = 1;
            this.m_CalculatePanelControl.Visible = false;
            this.m_CalculatePanelControl.Leave += new System.EventHandler(this.m_PropagationContoursGrid_Leave);
            // 
            // m_CancelCalculationsPanel
            // 
            this.m_CancelCalculationsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_CancelCalculationsPanel.Controls.Add(this.m_ProgressBar);
            this.m_CancelCalculationsPanel.Controls.Add(this.m_CancelCalculationButton);
            this.m_CancelCalculationsPanel.Location = new System.Drawing.Point(5, 4);
            this.m_CancelCalculationsPanel.Name = "m_CancelCalculationsPanel";
            this.m_CancelCalculationsPanel.Padding = new System.Windows.Forms.Padding(4);
            this.m_CancelCalculationsPanel.Size = new System.Drawing.Size(231, 55);
            this.m_CancelCalculationsPanel.TabIndex = 2;
            this.m_CancelCalculationsPanel.Visible = false;
            // 
            // m_CancelCalculationButton
            // 
            this.m_CancelCalculationButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CancelCalculationButton.Appearance.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_CancelCalculationButton.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.m_CancelCalculationButton.Appearance.Options.UseFont = true;
            this.m_CancelCalculationButton.Appearance.Options.UseForeColor = true;
            this.m_CancelCalculationButton.Image = global::LibRadioControls.Properties.Resources.VerySmallRedCross16x16;
            this.m_CancelCalculationButton.ImageIndex = 1;
            this.m_CancelCalculationButton.Location = new System.Drawing.Point(7, 10);
            this.m_CancelCalculationButton.Name = "m_CancelCalculationButton";
            this.m_CancelCalculationButton.Size = new System.Drawing.Size(79, 33);
            this.m_CancelCalculationButton.TabIndex = 1;
            this.m_CancelCalculationButton.Text = "Cancel";
            // 
            // m_CalculateContoursButton
            // 
            this.m_CalculateContoursButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CalculateContoursButton.Appearance.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_CalculateContoursButton.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.m_CalculateContoursButton.Appearance.Options.UseFont = true;
            this.m_CalculateContoursButton.Appearance.Options.UseForeColor = true;
            this.m_CalculateContoursButton.Image = global::LibRadioControls.Properties.Resources.Start16x16;
            this.m_CalculateContoursButton.ImageAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.m_CalculateContoursButton.Location = new System.Drawing.Point(252, 14);
            this.m_CalculateContoursButton.Name = "m_CalculateContoursButton";
            this.m_CalculateContoursButton.Size = new System.Drawing.Size(99, 33);
            this.m_CalculateContoursButton.TabIndex = 0;
            this.m_CalculateContoursButton.Text = "Calculate";
            this.m_CalculateContoursButton.Click += new System.EventHandler(this.m_CalculateContoursButton_Click);
            // 
            // m_ContourDescriptorEditor
            // 
            this.m_ContourDescriptorEditor.Appearance.BackColor = System.Drawing.Color.White;
            this.m_ContourDescriptorEditor.Appearance.Options.UseBackColor = true;
            this.m_ContourDescriptorEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ContourDescriptorEditor.EditObject = null;
            this.m_ContourDescriptorEditor.Location = new System.Drawing.Point(0, 0);
            this.m_ContourDescriptorEditor.Name = "m_ContourDescriptorEditor";
            this.m_ContourDescriptorEditor.Size = new System.Drawing.Size(348, 447);
            this.m_ContourDescriptorEditor.TabIndex = 0;
            // 
            // m_ControlHelpersControl
            // 
            this.m_ControlHelpersControl.Enabled = false;
            this.m_ControlHelpersControl.Location = new System.Drawing.Point(22, 17);
            this.m_ControlHelpersControl.Name = "m_ControlHelpersControl";
            this.m_ControlHelpersControl.Size = new System.Drawing.Size(317, 31);
            this.m_ControlHelpersControl.TabIndex = 1;
            this.m_ControlHelpersControl.Visible = false;
            // 
            // m_BarManager
            // 
            this.m_BarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.m_MenuBarBottom});
            this.m_BarManager.DockControls.Add(this.barDockControlTop);
            this.m_BarManager.DockControls.Add(this.barDockControlBottom);
            this.m_BarManager.DockControls.Add(this.barDockControlLeft);
            this.m_BarManager.DockControls.Add(this.barDockControlRight);
            this.m_BarManager.Form = this;
            this.m_BarManager.Images = this.m_ImageList;
            this.m_BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_AddContourButton,
            this.m_RemoveSelectedContours,
            this.barSubItem1,
            this.Open_BarButtonItem,
            this.Save_BarButtonItem,
            this.m_CalculateContoursBarButtonItem,
            this.m_MessageStaticText});
            this.m_BarManager.MaxItemId = 9;
            this.m_BarManager.StatusBar = this.m_MenuBarBottom;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_AddContourButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_RemoveSelectedContours, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Custom 2";
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "File";
            this.barSubItem1.Glyph = global::LibRadioControls.Properties.Resources.FileAndClipboardMenu16x16;
            this.barSubItem1.Id = 2;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.Open_BarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.Save_BarButtonItem)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // Open_BarButtonItem
            // 
            this.Open_BarButtonItem.Caption = "Open &Contours List...";
            this.Open_BarButtonItem.Id = 3;
            this.Open_BarButtonItem.Name = "Open_BarButtonItem";
            this.Open_BarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Open_BarButtonItem_ItemClick);
            // 
            // Save_BarButtonItem
            // 
            this.Save_BarButtonItem.Caption = "Save Contours List &As...";
            this.Save_BarButtonItem.Id = 4;
            this.Save_BarButtonItem.Name = "Save_BarButtonItem";
            this.Save_BarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Save_BarButtonItem_ItemClick);
            // 
            // m_AddContourButton
            // 
            this.m_AddContourButton.Caption = "Add Contour";
            this.m_AddContourButton.Id = 0;
            this.m_AddContourButton.ImageIndex = 1;
            this.m_AddContourButton.Name = "m_AddContourButton";
            this.m_AddContourButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_AddContourButton_ItemClick);
            // 
            // m_RemoveSelectedContours
            // 
            this.m_RemoveSelectedContours.Caption = "Remove Contour";
            this.m_RemoveSelectedContours.Id = 1;
            this.m_RemoveSelectedContours.ImageIndex = 0;
            this.m_RemoveSelectedContours.Name = "m_RemoveSelectedContours";
            this.m_RemoveSelectedContours.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_RemoveSelectedContours_ItemClick);
            // 
            // m_MenuBarBottom
            // 
            this.m_MenuBarBottom.BarName = "Custom 4";
            this.m_MenuBarBottom.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.m_MenuBarBottom.DockCol = 0;
            this.m_MenuBarBottom.DockRow = 0;
            this.m_MenuBarBottom.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.m_MenuBarBottom.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_MessageStaticText, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.m_MenuBarBottom.OptionsBar.AllowQuickCustomization = false;
            this.m_MenuBarBottom.OptionsBar.DrawDragBorder = false;
            this.m_MenuBarBottom.OptionsBar.UseWholeRow = true;
            this.m_MenuBarBottom.Text = "Custom 4";
            // 
            // m_MessageStaticText
            // 
            this.m_MessageStaticText.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_MessageStaticText.Glyph = global::LibRadioControls.Properties.Resources.RedCrossInRedCircle16x16;
            this.m_MessageStaticText.Id = 8;
            this.m_MessageStaticText.Name = "m_MessageStaticText";
            this.m_MessageStaticText.TextAlignment = System.Drawing.StringAlignment.Near;
            this.m_MessageStaticText.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // m_ImageList
            // 
            this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
            this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ImageList.Images.SetKeyName(0, "Minus16x16.png");
            this.m_ImageList.Images.SetKeyName(1, "Plus16x16.png");
            // 
            // m_CalculateContoursBarButtonItem
            // 
            this.m_CalculateContoursBarButtonItem.Id = 7;
            this.m_CalculateContoursBarButtonItem.Name = "m_CalculateContoursBarButtonItem";
            // 
            // m_ProgressBar
            // 
            this.m_ProgressBar.EditValue = 0;
            this.m_ProgressBar.Location = new System.Drawing.Point(92, 15);
            this.m_ProgressBar.Name = "m_ProgressBar";
            this.m_ProgressBar.Size = new System.Drawing.Size(132, 22);
            this.m_ProgressBar.TabIndex = 2;
            // 
            // PropagationContourDesigner
            // 
            this.Controls.Add(this.m_SplitContainerControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PropagationContourDesigner";
            this.Size = new System.Drawing.Size(727, 500);
            this.VisibleChanged += new System.EventHandler(this.PropagationContourDesigner_Enter);
            this.Enter += new System.EventHandler(this.PropagationContourDesigner_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.m_SplitContainerControl)).EndInit();
            this.m_SplitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_CalculatePanelControl)).EndInit();
            this.m_CalculatePanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_CancelCalculationsPanel)).EndInit();
            this.m_CancelCalculationsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ProgressBar.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.SplitContainerControl m_SplitContainerControl;
        private PropagationContoursGrid m_PropagationContoursGrid;
        private DevExpress.XtraBars.BarManager m_BarManager;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem m_AddContourButton;
        private DevExpress.XtraBars.BarButtonItem m_RemoveSelectedContours;
        private DevExpress.XtraBars.Bar m_MenuBarBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.ImageList m_ImageList;
        private ContourDescriptorEditor m_ContourDescriptorEditor;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem Open_BarButtonItem;
        private DevExpress.XtraBars.BarButtonItem Save_BarButtonItem;
        private DevExpress.XtraBars.BarButtonItem m_CalculateContoursBarButtonItem;
        private LibSharedHelpers.ControlHelpersControl m_ControlHelpersControl;
        private DevExpress.XtraEditors.PanelControl m_CalculatePanelControl;
        private DevExpress.XtraEditors.SimpleButton m_CalculateContoursButton;
        private DevExpress.XtraBars.BarStaticItem m_MessageStaticText;
        private DevExpress.XtraEditors.PanelControl m_CancelCalculationsPanel;
        private DevExpress.XtraEditors.SimpleButton m_CancelCalculationButton;
        private DevExpress.XtraEditors.MarqueeProgressBarControl m_ProgressBar;
    }
}
