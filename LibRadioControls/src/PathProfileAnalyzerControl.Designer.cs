using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository; 

namespace LibRadioControls
{
    partial class PathProfileAnalyzerControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager m_BarManager;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private PathProfileTreeViewControl m_PathProfileTreeViewControl;
        private DevExpress.XtraEditors.PanelControl m_RightPanel;
        private DevExpress.XtraEditors.PanelControl m_PathProfileBrowserPanel;
        private DevExpress.XtraEditors.PanelControl m_PathProfilePanel;
        private LibControls.Misc.CollapsibleSplitter m_HCollapsibleSplitter;
        private DevExpress.XtraEditors.PanelControl m_MapPanel;
        private LibControls.Misc.CollapsibleSplitter m_VCollapsibleSplitter;
        private DevExpress.XtraBars.BarSubItem m_MenuItem_OpenProfile;
        private DevExpress.XtraBars.BarButtonItem m_MenuItem_Open;
        private DevExpress.XtraBars.BarButtonItem m_MenuItem_SaveProfile;
        private DevExpress.XtraBars.BarButtonItem m_MenuItem_ClearAll;
        private DevExpress.XtraBars.BarButtonItem m_MenuItem_AddProfile;
        private DevExpress.XtraBars.BarButtonItem m_MenuItem_RemoveProfile;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.m_PathProfileTreeViewControl = new LibRadioControls.PathProfileTreeViewControl();
			this.m_BarManager = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.m_MenuItem_OpenProfile = new DevExpress.XtraBars.BarSubItem();
			this.m_MenuItem_Open = new DevExpress.XtraBars.BarButtonItem();
			this.m_MenuItem_SaveProfile = new DevExpress.XtraBars.BarButtonItem();
			this.m_MenuItem_ClearAll = new DevExpress.XtraBars.BarButtonItem();
			this.m_MenuItem_AddProfile = new DevExpress.XtraBars.BarButtonItem();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
			this.bar3 = new DevExpress.XtraBars.Bar();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.m_MenuItem_RemoveProfile = new DevExpress.XtraBars.BarButtonItem();
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.m_RightPanel = new DevExpress.XtraEditors.PanelControl();
			this.m_PathProfileBrowserPanel = new DevExpress.XtraEditors.PanelControl();
			this.m_PathProfilePanel = new DevExpress.XtraEditors.PanelControl();
			this.m_HCollapsibleSplitter = new LibControls.Misc.CollapsibleSplitter();
			this.m_VCollapsibleSplitter = new LibControls.Misc.CollapsibleSplitter();
			this.m_MapPanel = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_RightPanel)).BeginInit();
			this.m_RightPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_PathProfileBrowserPanel)).BeginInit();
			this.m_PathProfileBrowserPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_PathProfilePanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_MapPanel)).BeginInit();
			this.SuspendLayout();
			// 
			// m_PathProfileTreeViewControl
			// 
			this.m_PathProfileTreeViewControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_PathProfileTreeViewControl.Location = new System.Drawing.Point(2, 2);
			this.m_PathProfileTreeViewControl.Name = "m_PathProfileTreeViewControl";
			this.m_PathProfileTreeViewControl.PathProfileStudy = null;
			this.m_PathProfileTreeViewControl.Size = new System.Drawing.Size(694, 125);
			this.m_PathProfileTreeViewControl.TabIndex = 0;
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
            this.m_MenuItem_OpenProfile,
            this.m_MenuItem_AddProfile,
            this.m_MenuItem_RemoveProfile,
            this.m_MenuItem_Open,
            this.m_MenuItem_SaveProfile,
            this.m_MenuItem_ClearAll,
            this.barSubItem1,
            this.barButtonItem1,
            this.barButtonItem2});
			this.m_BarManager.MaxItemId = 15;
			this.m_BarManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
			this.m_BarManager.StatusBar = this.bar3;
			// 
			// bar1
			// 
			this.bar1.BarName = "Custom 2";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_MenuItem_OpenProfile, "", false, true, false, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_MenuItem_AddProfile, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "Custom 2";
			// 
			// m_MenuItem_OpenProfile
			// 
			this.m_MenuItem_OpenProfile.Caption = "File";
			this.m_MenuItem_OpenProfile.Glyph = global::LibRadioControls.Properties.Resources.FileAndClipboardMenu16x16;
			this.m_MenuItem_OpenProfile.Id = 5;
			this.m_MenuItem_OpenProfile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuItem_Open),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuItem_SaveProfile),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuItem_ClearAll)});
			this.m_MenuItem_OpenProfile.Name = "m_MenuItem_OpenProfile";
			this.m_MenuItem_OpenProfile.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// m_MenuItem_Open
			// 
			this.m_MenuItem_Open.Caption = "Open Profile";
			this.m_MenuItem_Open.Glyph = global::LibRadioControls.Properties.Resources.Open16x16;
			this.m_MenuItem_Open.Id = 8;
			this.m_MenuItem_Open.Name = "m_MenuItem_Open";
			this.m_MenuItem_Open.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuItem_Open_ItemClick);
			// 
			// m_MenuItem_SaveProfile
			// 
			this.m_MenuItem_SaveProfile.Caption = "Save Current Profile";
			this.m_MenuItem_SaveProfile.Glyph = global::LibRadioControls.Properties.Resources.Save16x16;
			this.m_MenuItem_SaveProfile.Id = 9;
			this.m_MenuItem_SaveProfile.Name = "m_MenuItem_SaveProfile";
			this.m_MenuItem_SaveProfile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuItem_SaveProfile_ItemClick);
			// 
			// m_MenuItem_ClearAll
			// 
			this.m_MenuItem_ClearAll.Caption = "Clear All";
			this.m_MenuItem_ClearAll.Glyph = global::LibRadioControls.Properties.Resources.Clear16x16;
			this.m_MenuItem_ClearAll.Id = 11;
			this.m_MenuItem_ClearAll.Name = "m_MenuItem_ClearAll";
			this.m_MenuItem_ClearAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuItem_ClearAll_ItemClick);
			// 
			// m_MenuItem_AddProfile
			// 
			this.m_MenuItem_AddProfile.Caption = "Add Profile";
			this.m_MenuItem_AddProfile.Glyph = global::LibRadioControls.Properties.Resources.Plus16x16;
			this.m_MenuItem_AddProfile.Id = 6;
			this.m_MenuItem_AddProfile.Name = "m_MenuItem_AddProfile";
			this.m_MenuItem_AddProfile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuItem_AddProfile_ItemClick);
			// 
			// barSubItem1
			// 
			this.barSubItem1.Caption = "Remove Profile";
			this.barSubItem1.Glyph = global::LibRadioControls.Properties.Resources.Minus16x16;
			this.barSubItem1.Id = 12;
			this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2)});
			this.barSubItem1.Name = "barSubItem1";
			// 
			// barButtonItem1
			// 
			this.barButtonItem1.Caption = "Remove Selected Profile Study";
			this.barButtonItem1.Id = 13;
			this.barButtonItem1.Name = "barButtonItem1";
			this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
			// 
			// barButtonItem2
			// 
			this.barButtonItem2.Caption = "Remove All Profile Studies";
			this.barButtonItem2.Id = 14;
			this.barButtonItem2.Name = "barButtonItem2";
			this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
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
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Size = new System.Drawing.Size(702, 26);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 605);
			this.barDockControlBottom.Size = new System.Drawing.Size(702, 22);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 26);
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 579);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(702, 26);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 579);
			// 
			// m_MenuItem_RemoveProfile
			// 
			this.m_MenuItem_RemoveProfile.Caption = "Remove Profile";
			this.m_MenuItem_RemoveProfile.Glyph = global::LibRadioControls.Properties.Resources.Minus16x16;
			this.m_MenuItem_RemoveProfile.Id = 7;
			this.m_MenuItem_RemoveProfile.Name = "m_MenuItem_RemoveProfile";
			this.m_MenuItem_RemoveProfile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuItem_RemoveProfile_ItemClick);
			// 
			// repositoryItemTextEdit1
			// 
			this.repositoryItemTextEdit1.AutoHeight = false;
			this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			// 
			// m_RightPanel
			// 
			this.m_RightPanel.Controls.Add(this.m_PathProfileBrowserPanel);
			this.m_RightPanel.Controls.Add(this.m_VCollapsibleSplitter);
			this.m_RightPanel.Controls.Add(this.m_MapPanel);
			this.m_RightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_RightPanel.Location = new System.Drawing.Point(0, 26);
			this.m_RightPanel.Name = "m_RightPanel";
			this.m_RightPanel.Size = new System.Drawing.Size(702, 579);
			this.m_RightPanel.TabIndex = 4;
			// 
			// m_PathProfileBrowserPanel
			// 
			this.m_PathProfileBrowserPanel.Controls.Add(this.m_PathProfilePanel);
			this.m_PathProfileBrowserPanel.Controls.Add(this.m_HCollapsibleSplitter);
			this.m_PathProfileBrowserPanel.Controls.Add(this.m_PathProfileTreeViewControl);
			this.m_PathProfileBrowserPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_PathProfileBrowserPanel.Location = new System.Drawing.Point(2, 2);
			this.m_PathProfileBrowserPanel.Name = "m_PathProfileBrowserPanel";
			this.m_PathProfileBrowserPanel.Size = new System.Drawing.Size(698, 434);
			this.m_PathProfileBrowserPanel.TabIndex = 10;
			// 
			// m_PathProfilePanel
			// 
			this.m_PathProfilePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_PathProfilePanel.Location = new System.Drawing.Point(2, 135);
			this.m_PathProfilePanel.Name = "m_PathProfilePanel";
			this.m_PathProfilePanel.Size = new System.Drawing.Size(694, 297);
			this.m_PathProfilePanel.TabIndex = 12;
			// 
			// m_HCollapsibleSplitter
			// 
			this.m_HCollapsibleSplitter.AnimationDelay = 20;
			this.m_HCollapsibleSplitter.AnimationStep = 20;
			this.m_HCollapsibleSplitter.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
			this.m_HCollapsibleSplitter.ControlToHide = this.m_PathProfileTreeViewControl;
			this.m_HCollapsibleSplitter.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_HCollapsibleSplitter.ExpandParentForm = false;
			this.m_HCollapsibleSplitter.Location = new System.Drawing.Point(2, 127);
			this.m_HCollapsibleSplitter.Name = "m_CollapsibleSplitter";
			this.m_HCollapsibleSplitter.TabIndex = 10;
			this.m_HCollapsibleSplitter.TabStop = false;
			this.m_HCollapsibleSplitter.UseAnimations = false;
			this.m_HCollapsibleSplitter.VisualStyle = LibControls.Misc.VisualStyles.Mozilla;
			// 
			// m_VCollapsibleSplitter
			// 
			this.m_VCollapsibleSplitter.AnimationDelay = 20;
			this.m_VCollapsibleSplitter.AnimationStep = 20;
			this.m_VCollapsibleSplitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
			this.m_VCollapsibleSplitter.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
			this.m_VCollapsibleSplitter.ControlToHide = this.m_MapPanel;
			this.m_VCollapsibleSplitter.Cursor = System.Windows.Forms.Cursors.HSplit;
			this.m_VCollapsibleSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_VCollapsibleSplitter.ExpandParentForm = false;
			this.m_VCollapsibleSplitter.Location = new System.Drawing.Point(2, 428);
			this.m_VCollapsibleSplitter.Name = "m_CollapsibleSplitter";
			this.m_VCollapsibleSplitter.TabIndex = 13;
			this.m_VCollapsibleSplitter.TabStop = false;
			this.m_VCollapsibleSplitter.UseAnimations = false;
			this.m_VCollapsibleSplitter.Visible = false;
			this.m_VCollapsibleSplitter.VisualStyle = LibControls.Misc.VisualStyles.Mozilla;
			// 
			// m_MapPanel
			// 
			this.m_MapPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_MapPanel.Location = new System.Drawing.Point(2, 436);
			this.m_MapPanel.Name = "m_MapPanel";
			this.m_MapPanel.Size = new System.Drawing.Size(698, 141);
			this.m_MapPanel.TabIndex = 11;
			this.m_MapPanel.Visible = false;
			// 
			// PathProfileAnalyzerControl
			// 
			this.Controls.Add(this.m_RightPanel);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "PathProfileAnalyzerControl";
			this.Size = new System.Drawing.Size(702, 627);
			((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_RightPanel)).EndInit();
			this.m_RightPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_PathProfileBrowserPanel)).EndInit();
			this.m_PathProfileBrowserPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_PathProfilePanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_MapPanel)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion

        #region <> protected LibPropagation.PathProfileStudy PathProfileStudy

        protected LibPropagation.PathProfileStudy PathProfileStudy
        {
            get { return m_MacroPropagationStudy.PathProfileStudy; }
            set { m_MacroPropagationStudy.PathProfileStudy = value; }
        }
        #endregion
    }
}
