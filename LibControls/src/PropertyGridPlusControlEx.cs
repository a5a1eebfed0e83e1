/*
 * Hosts a property grid under a coloured heading label, with a toolbar above it and a status bar
 * below that holds a message box and a progress bar. A caller passes an object to IntroduceObject.
 * That method shows the object in the grid and reveals the run button and the file/clipboard menu
 * only when the object implements the matching interfaces. It then sizes the heading to fit beside
 * the visible buttons. The run button starts a named task group through the TaskManager. Progress,
 * completion and cancel callbacks can arrive on another thread and are moved to the UI thread with
 * Invoke before they touch the bars.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using System.Resources;
using System.Xml.Serialization;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using LibInterfaces;
using LibPointCollections;
using LibSharedHelpers;
using LibCore;

#endregion

namespace LibControls
{
    /// <summary>
    /// This Control is the "same" as the PropertyGridPusControl.
    /// It exists to have a property grid control whose color-scheme
    /// can be freely chosen at design time.
    /// More precisely:
    /// The color-scheme of the included property grid can be chosen at
    /// design-time.
    /// Preferably this control is placed inside a panel.
    /// </summary>
    public class PropertyGridPlusControlEx
        :
        XtraUserControl
    {
        /// <summary>
        /// Heading above the grid. IntroduceObject sets its text, gradient and image, Clear resets
        /// them, and its width is recomputed from the buttons currently shown on the toolbar.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl m_PropertyGridDescriptionLabel;
        /// <summary>
        /// Owns both bars and all bar items. It is built with the components container, so Dispose
        /// releases it.
        /// </summary>
        private DevExpress.XtraBars.BarManager m_BarManager;
        private DevExpress.XtraBars.Bar m_PropertyGridToolBar;
        private DevExpress.XtraBars.BarStaticItem m_ToolbarPseudoLabel;
        /// <summary>
        /// Run button. It is visible only while the introduced object implements ICalculate, and
        /// its click starts the task group.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem m_BarButton_Calculate;
        /// <summary>
        /// File and clipboard submenu. It is visible only while the introduced object implements
        /// IObjectLoadSaveClipboard.
        /// </summary>
        private DevExpress.XtraBars.BarSubItem m_BarButton_MenuFileEtc;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.Bar m_StatusBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// Inner grid that SelectedObject reads and writes directly.
        /// </summary>
        private PropertyGridPlus m_PropertyGrid;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        /// <summary>
        /// Shown and hidden together with the progress bar by ProgressBarVisibility.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem m_BarButton_Cancel;
        /// <summary>
        /// The one toolbar item HideAllTollbarItems leaves alone. Its Width is also the unit that
        /// both label-width calculations subtract per button.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem m_BarButton_Help;
        /// <summary>
        /// Progress bar on the status bar. Its EditValue holds the position and is reset to 0
        /// whenever it is shown or hidden.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem m_Progress_BarEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar m_RepositoryItemProgressBar;
        private DevExpress.XtraBars.BarStaticItem m_BarStaticItem;
        /// <summary>
        /// Status-bar text item. The progress handler writes into its EditValue.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem m_Message_BarEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit m_RepositoryItemTextEdit;

        /// <summary>
        /// Backing field for Instance. Every constructor call overwrites it.
        /// </summary>
        private static PropertyGridPlusControlEx m_PropertyGridPlusControl;

        private TaskItem m_TaskItem;
        private TaskGroup m_TaskGroup;

        /// <summary>
        /// This name is the key used to look up and execute the task group in the TaskManager.
        /// </summary>
        private string m_TaskGroupName = "Propagation Calculations";

        /// <summary>
        /// Created first in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns the bar manager and its repository items, so disposing
            // it releases them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_PropertyGridDescriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.m_BarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.m_PropertyGridToolBar = new DevExpress.XtraBars.Bar();
            this.m_ToolbarPseudoLabel = new DevExpress.XtraBars.BarStaticItem();
            this.m_BarButton_Calculate = new DevExpress.XtraBars.BarButtonItem();
            this.m_BarButton_MenuFileEtc = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.m_BarButton_Cancel = new DevExpress.XtraBars.BarButtonItem();
            this.m_BarButton_Help = new DevExpress.XtraBars.BarButtonItem();
            this.m_StatusBar = new DevExpress.XtraBars.Bar();
            this.m_Message_BarEditItem = new DevExpress.XtraBars.BarEditItem();
            this.m_RepositoryItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.m_Progress_BarEditItem = new DevExpress.XtraBars.BarEditItem();
            this.m_RepositoryItemProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.m_BarStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.m_PropertyGrid = new LibControls.PropertyGridPlus();
            ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RepositoryItemTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RepositoryItemProgressBar)).BeginInit();
            this.SuspendLayout();
            // 
            // m_PropertyGridDescriptionLabel
            // 
            this.m_PropertyGridDescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_PropertyGridDescriptionLabel.Appearance.BackColor2 = System.Drawing.Color.White;
            this.m_PropertyGridDescriptionLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_PropertyGridDescriptionLabel.Appearance.ForeColor = System.Drawing.Color.MidnightBlue;
            this.m_PropertyGridDescriptionLabel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.m_PropertyGridDescriptionLabel.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_PropertyGridDescriptionLabel.Appearance.Options.UseFont = true;
            this.m_PropertyGridDescriptionLabel.Appearance.Options.UseForeColor = true;
            this.m_PropertyGridDescriptionLabel.Appearance.Options.UseTextOptions = true;
            this.m_PropertyGridDescriptionLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_PropertyGridDescriptionLabel.AutoEllipsis = true;
            this.m_PropertyGridDescriptionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_PropertyGridDescriptionLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.m_PropertyGridDescriptionLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.m_PropertyGridDescriptionLabel.Location = new System.Drawing.Point(3, 3);
            this.m_PropertyGridDescriptionLabel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.m_PropertyGridDescriptionLabel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 4);
            this.m_PropertyGridDescriptionLabel.Name = "m_PropertyGridDescriptionLabel";
            this.m_PropertyGridDescriptionLabel.Padding = new System.Windows.Forms.Padding(8);
            this.m_PropertyGridDescriptionLabel.Size = new System.Drawing.Size(282, 22);
            this.m_PropertyGridDescriptionLabel.TabIndex = 0;
            // 
            // m_BarManager
            // 
            this.m_BarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.m_PropertyGridToolBar,
            this.m_StatusBar});
            this.m_BarManager.DockControls.Add(this.barDockControlTop);
            this.m_BarManager.DockControls.Add(this.barDockControlBottom);
            this.m_BarManager.DockControls.Add(this.barDockControlLeft);
            this.m_BarManager.DockControls.Add(this.barDockControlRight);
            this.m_BarManager.Form = this;
            this.m_BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_BarButton_Calculate,
            this.m_BarButton_MenuFileEtc,
            this.barButtonItem2,
            this.m_ToolbarPseudoLabel,
            this.barButtonItem1,
            this.barButtonItem3,
            this.barButtonItem4,
            this.barButtonItem5,
            this.m_BarButton_Cancel,
            this.m_BarButton_Help,
            this.m_Progress_BarEditItem,
            this.m_BarStaticItem,
            this.m_Message_BarEditItem});
            this.m_BarManager.MainMenu = this.m_PropertyGridToolBar;
            this.m_BarManager.MaxItemId = 16;
            this.m_BarManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_RepositoryItemProgressBar,
            this.m_RepositoryItemTextEdit});
            this.m_BarManager.ShowFullMenus = true;
            this.m_BarManager.StatusBar = this.m_StatusBar;
            // 
            // m_PropertyGridToolBar
            // 
            this.m_PropertyGridToolBar.BarName = "Custom 3";
            this.m_PropertyGridToolBar.DockCol = 0;
            this.m_PropertyGridToolBar.DockRow = 0;
            this.m_PropertyGridToolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.m_PropertyGridToolBar.FloatLocation = new System.Drawing.Point(550, 131);
            this.m_PropertyGridToolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_ToolbarPseudoLabel),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_BarButton_Calculate),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_BarButton_MenuFileEtc, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_BarButton_Cancel),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_BarButton_Help)});
            this.m_PropertyGridToolBar.OptionsBar.AllowQuickCustomization = false;
            this.m_PropertyGridToolBar.OptionsBar.DrawDragBorder = false;
            this.m_PropertyGridToolBar.OptionsBar.RotateWhenVertical = false;
            this.m_PropertyGridToolBar.OptionsBar.UseWholeRow = true;
            this.m_PropertyGridToolBar.Text = "Custom 3";
            // 
            // m_ToolbarPseudoLabel
            // 
            this.m_ToolbarPseudoLabel.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.m_ToolbarPseudoLabel.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_ToolbarPseudoLabel.Id = 3;
            this.m_ToolbarPseudoLabel.Name = "m_ToolbarPseudoLabel";
            this.m_ToolbarPseudoLabel.TextAlignment = System.Drawing.StringAlignment.Near;
            this.m_ToolbarPseudoLabel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.m_ToolbarPseudoLabel.Width = 120;
            // 
            // m_BarButton_Calculate
            // 
            this.m_BarButton_Calculate.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.m_BarButton_Calculate.Caption = "Go";
            this.m_BarButton_Calculate.Glyph = global::LibControls.Properties.Resources.Start16x16;
            this.m_BarButton_Calculate.Id = 0;
            this.m_BarButton_Calculate.Name = "m_BarButton_Calculate";
            this.m_BarButton_Calculate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.m_BarButton_Calculate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_BarButton_Calculate_ItemClick);
            // 
            // m_BarButton_MenuFileEtc
            // 
            this.m_BarButton_MenuFileEtc.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.m_BarButton_MenuFileEtc.Glyph = global::LibControls.Properties.Resources.FileAndClipboardMenu16x16;
            this.m_BarButton_MenuFileEtc.Id = 1;
            this.m_BarButton_MenuFileEtc.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5)});
            this.m_BarButton_MenuFileEtc.Name = "m_BarButton_MenuFileEtc";
            this.m_BarButton_MenuFileEtc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Open";
            this.barButtonItem2.Glyph = global::LibControls.Properties.Resources.Open16x16;
            this.barButtonItem2.Id = 2;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Save";
            this.barButtonItem1.Glyph = global::LibControls.Properties.Resources.SaveAs16x16;
            this.barButtonItem1.Id = 4;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Delete";
            this.barButtonItem3.Glyph = global::LibControls.Properties.Resources.Cancel16x16;
            this.barButtonItem3.Id = 5;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Copy";
            this.barButtonItem4.Glyph = global::LibControls.Properties.Resources.Copy16x16;
            this.barButtonItem4.Id = 6;
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "Paste";
            this.barButtonItem5.Glyph = global::LibControls.Properties.Resources.Paste16x16;
            this.barButtonItem5.Id = 7;
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // m_BarButton_Cancel
            // 
            this.m_BarButton_Cancel.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.m_BarButton_Cancel.Caption = "?";
            this.m_BarButton_Cancel.Glyph = global::LibControls.Properties.Resources.RedCross16x16;
            this.m_BarButton_Cancel.Id = 8;
            this.m_BarButton_Cancel.Name = "m_BarButton_Cancel";
            this.m_BarButton_Cancel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.m_BarButton_Cancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_BarButton_Cancel_ItemClick);
            // 
            // m_BarButton_Help
            // 
            this.m_BarButton_Help.Caption = "?";
            this.m_BarButton_Help.Glyph = global::LibControls.Properties.Resources.QuestionMark16x16A;
            this.m_BarButton_Help.Id = 11;
            this.m_BarButton_Help.Name = "m_BarButton_Help";
            this.m_BarButton_Help.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // m_StatusBar
            // 
            this.m_StatusBar.BarName = "Custom 4";
            this.m_StatusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.m_StatusBar.DockCol = 0;
            this.m_StatusBar.DockRow = 0;
            this.m_StatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.m_StatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.m_Message_BarEditItem, "", false, true, false, 227),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.m_Progress_BarEditItem, "", false, true, true, 178)});
            this.m_StatusBar.OptionsBar.AllowQuickCustomization = false;
            this.m_StatusBar.OptionsBar.DrawDragBorder = false;
            this.m_StatusBar.OptionsBar.UseWholeRow = true;
            this.m_StatusBar.Text = "Custom 4";
            // 
            // m_Message_BarEditItem
            // 
            this.m_Message_BarEditItem.Edit = this.m_RepositoryItemTextEdit;
            this.m_Message_BarEditItem.Id = 15;
            this.m_Message_BarEditItem.Name = "m_Message_BarEditItem";
            this.m_Message_BarEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // m_RepositoryItemTextEdit
            // 
            this.m_RepositoryItemTextEdit.AutoHeight = false;
            this.m_RepositoryItemTextEdit.Name = "m_RepositoryItemTextEdit";
            // 
            // m_Progress_BarEditItem
            // 
            this.m_Progress_BarEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.m_Progress_BarEditItem.Caption = "barEditItem1";
            this.m_Progress_BarEditItem.Edit = this.m_RepositoryItemProgressBar;
            this.m_Progress_BarEditItem.Id = 12;
            this.m_Progress_BarEditItem.Name = "m_Progress_BarEditItem";
            // 
            // m_RepositoryItemProgressBar
            // 
            this.m_RepositoryItemProgressBar.Name = "m_RepositoryItemProgressBar";
            // 
            // m_BarStaticItem
            // 
            this.m_BarStaticItem.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.m_BarStaticItem.Caption = "barStaticItem1";
            this.m_BarStaticItem.Id = 14;
            this.m_BarStaticItem.Name = "m_BarStaticItem";
            this.m_BarStaticItem.TextAlignment = System.Drawing.StringAlignment.Near;
            this.m_BarStaticItem.Width = 32;
            // 
            // m_PropertyGrid
            // 
            this.m_PropertyGrid.CategoryForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(116)))), ((int)(((byte)(100)))));
            this.m_PropertyGrid.DocCommentDescription.AutoEllipsis = true;
            this.m_PropertyGrid.DocCommentDescription.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_PropertyGrid.DocCommentDescription.Location = new System.Drawing.Point(3, 20);
            this.m_PropertyGrid.DocCommentDescription.Name = "";
            this.m_PropertyGrid.DocCommentDescription.Size = new System.Drawing.Size(459, 35);
            this.m_PropertyGrid.DocCommentDescription.TabIndex = 1;
            this.m_PropertyGrid.DocCommentImage = null;
            this.m_PropertyGrid.DocCommentTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_PropertyGrid.DocCommentTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_PropertyGrid.DocCommentTitle.Location = new System.Drawing.Point(3, 3);
            this.m_PropertyGrid.DocCommentTitle.Name = "";
            this.m_PropertyGrid.DocCommentTitle.Size = new System.Drawing.Size(459, 17);
            this.m_PropertyGrid.DocCommentTitle.TabIndex = 0;
            this.m_PropertyGrid.DocCommentTitle.UseMnemonic = false;
            this.m_PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_PropertyGrid.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_PropertyGrid.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.m_PropertyGrid.Location = new System.Drawing.Point(0, 28);
            this.m_PropertyGrid.Name = "m_PropertyGrid";
            this.m_PropertyGrid.Size = new System.Drawing.Size(465, 248);
            this.m_PropertyGrid.TabIndex = 8;
            this.m_PropertyGrid.ToolbarVisible = false;
            // 
            // 
            // 
            this.m_PropertyGrid.ToolStrip.AccessibleName = "ToolBar";
            this.m_PropertyGrid.ToolStrip.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.m_PropertyGrid.ToolStrip.AllowMerge = false;
            this.m_PropertyGrid.ToolStrip.AutoSize = false;
            this.m_PropertyGrid.ToolStrip.CanOverflow = false;
            this.m_PropertyGrid.ToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.m_PropertyGrid.ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_PropertyGrid.ToolStrip.Location = new System.Drawing.Point(0, 1);
            this.m_PropertyGrid.ToolStrip.Name = "";
            this.m_PropertyGrid.ToolStrip.Padding = new System.Windows.Forms.Padding(2, 0, 1, 0);
            this.m_PropertyGrid.ToolStrip.Size = new System.Drawing.Size(294, 25);
            this.m_PropertyGrid.ToolStrip.TabIndex = 1;
            this.m_PropertyGrid.ToolStrip.TabStop = true;
            this.m_PropertyGrid.ToolStrip.Text = "PropertyGridToolBar";
            this.m_PropertyGrid.ToolStrip.Visible = false;
            this.m_PropertyGrid.ViewBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(252)))), ((int)(((byte)(251)))));
            // 
            // PropertyGridPlusControlEx
            // 
            this.Controls.Add(this.m_PropertyGrid);
            this.Controls.Add(this.m_PropertyGridDescriptionLabel);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PropertyGridPlusControlEx";
            this.Size = new System.Drawing.Size(465, 300);
            ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RepositoryItemTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RepositoryItemProgressBar)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties

        /// <summary>
        /// Get the only instance of this class.
        /// </summary>
        public static PropertyGridPlusControlEx Instance
        {
            // Returns the most recently constructed control, or null before any has been
            // constructed.
            get { return m_PropertyGridPlusControl; }
        }

        /// <summary>
        /// Passes straight through to the inner property grid. Setting it does not change the
        /// heading or the toolbar buttons.
        /// </summary>
        public object SelectedObject
        {
            get { return m_PropertyGrid.SelectedObject; }
            // Only the grid content changes. The heading text, colours and toolbar buttons keep
            // their current state.
            set { m_PropertyGrid.SelectedObject = value; }
        }

        #endregion

        #region Construction & Destruction

        public PropertyGridPlusControlEx()
        {
            // Must run before HideAllTollbarItems, which walks the toolbar links and reads widths
            // that only exist after the designer code has built them.
            InitializeComponent();
            m_PropertyGridPlusControl = this;
            // Toolbar items start hidden. IntroduceObject later shows the ones the chosen object
            // supports.
            HideAllTollbarItems();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Set the content of the panel to null and remove the Image from the Description-Label.
        /// </summary>
        public void Clear()
        {
            // Clearing the selection empties the grid. Resetting the colours to Color.Empty and
            // ImageIndex to -1 leaves the heading with no gradient and no image.
            m_PropertyGrid.SelectedObject = null;
            m_PropertyGridDescriptionLabel.Appearance.BackColor = Color.Empty;
            m_PropertyGridDescriptionLabel.Appearance.BackColor2 = Color.Empty;
            m_PropertyGridDescriptionLabel.Appearance.ImageIndex = -1;
            // A null text leaves the heading blank until the next IntroduceObject call.
            m_PropertyGridDescriptionLabel.Text = null;
        }

        private void HideAllTollbarItems()
        {
            // Visibility is set on each link's Item, so the change applies to the item itself and
            // not just to this one link.
            foreach (BarItemLink L_BarItemLink in m_PropertyGridToolBar.ItemLinks)
            {
                // The help link is the one toolbar entry that is never hidden here, so the label
                // width below can always subtract its width.
                if (L_BarItemLink.Item != m_BarButton_Help)
                {
                    // This also hides the cancel button, which sits on the toolbar.
                    L_BarItemLink.Item.Visibility = BarItemVisibility.Never;
                }
            }

            // Only the help button stays on the toolbar, so the label leaves room for that one
            // button plus an 8 pixel margin.
            m_PropertyGridDescriptionLabel.Width = Width - m_BarButton_Help.Width - 8;
            // The progress bar sits on the status bar, so the toolbar loop above does not reach it
            // and it is hidden here.
            m_Progress_BarEditItem.Visibility = BarItemVisibility.Never;
        }

        /// <summary>
        /// Shows a_Object in the grid under a coloured heading. a_BackColor1 and a_BackColor2 form
        /// the heading's vertical gradient, and a_ImageIndex selects the heading image.
        /// </summary>
        public void IntroduceObject(
            object a_Object,
            string a_ObjectDescription,
            int a_ImageIndex,
            Color a_BackColor1,
            Color a_BackColor2,
            string a_HelpRef)
        {
            m_PropertyGridDescriptionLabel.Text = a_ObjectDescription;
            // Setting a null object leaves the grid empty, and the interface checks below then
            // hide both optional buttons.
            m_PropertyGrid.SelectedObject = a_Object;
            m_PropertyGridDescriptionLabel.Appearance.BackColor = a_BackColor1;
            m_PropertyGridDescriptionLabel.Appearance.BackColor2 = a_BackColor2;
            m_PropertyGridDescriptionLabel.Appearance.ImageIndex = a_ImageIndex;

            // Counts only the optional buttons made visible below, which is 0, 1 or 2.
            int L_BarButtonsDisplayed = 0;

            // The run button appears only for objects implementing ICalculate. It is hidden again
            // when the next object does not implement it, so toolbar state never carries over from
            // the previous object.
            if (!(a_Object is LibCore.Interfaces.ICalculate))
            {
                m_BarButton_Calculate.Visibility = BarItemVisibility.Never;
            }
            else
            {
                m_BarButton_Calculate.Visibility = BarItemVisibility.Always;
                L_BarButtonsDisplayed++;
            }

            // The file and clipboard menu follows the same rule for IObjectLoadSaveClipboard.
            if (!(a_Object is LibCore.Interfaces.IObjectLoadSaveClipboard))
            {
                m_BarButton_MenuFileEtc.Visibility = BarItemVisibility.Never;
            }
            else
            {
                m_BarButton_MenuFileEtc.Visibility = BarItemVisibility.Always;
                L_BarButtonsDisplayed++;
            }

            // The label takes the width left after the toolbar buttons. The help button is always
            // counted (the +1), and each optional button adds one more help-button width. For
            // example, with a client width of 465, both optional buttons shown and a help button
            // 24 wide: 465 - 3 * 24 - 8 = 385.
            m_PropertyGridDescriptionLabel.Width = 
                this.ClientRectangle.Width - (L_BarButtonsDisplayed + 1) * m_BarButton_Help.Width - 8;
        }

        /// <summary>
        /// Shows the cancel button and an empty progress bar before the group starts, so early
        /// progress callbacks have a visible bar to update.
        /// </summary>
        private void m_BarButton_Calculate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            m_BarButton_Cancel.Visibility = BarItemVisibility.Always;
            ProgressBarVisibility(BarItemVisibility.Always);

            // These handlers are the only route by which the task group reports back to this
            // control.
            TaskGroupEventHandler onCompleted = new TaskGroupEventHandler(OnTaskGroupCompletedEvent);
            TaskGroupEventHandler onProgress = new TaskGroupEventHandler(OnTaskGroupProgressEvent);
            TaskGroupEventHandler onCancelled = new TaskGroupEventHandler(OnTaskGroupCancelledEvent);

            // The group is looked up by name. It runs only when a group of that name is registered
            // with the TaskManager. The three handlers are passed so that completion, progress and
            // cancellation come back to this control.
            if (TaskManager.Instance.GetTaskGroup(m_TaskGroupName) != null)
            {
                TaskManager.Instance.ExecuteGroup(
                    m_TaskGroupName,
                    onCompleted,
                    onProgress,
                    onCancelled);
            }
        }

        /// <summary>
        /// Runs on every progress report. A null sender is ignored, and off the UI thread the
        /// handler re-invokes itself there and returns.
        /// </summary>
        private void OnTaskGroupProgressEvent(LibCore.TaskGroup sender, System.EventArgs a_Args)
        {
            if (sender == null)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                TaskGroupEventHandler d = new TaskGroupEventHandler(OnTaskGroupProgressEvent);
                // Invoke blocks the reporting thread until the UI thread has run the handler.
                this.Invoke(d, new object[] { sender, a_Args });
                return;
            }

            // This call already runs on the UI thread, so SetProgressBar sets the value directly.
            // The (int) cast drops any fractional part of ProgressPercent.
            SetProgressBar((int)sender.ProgressPercent);
            // Shows in the status-bar text item whatever GetTaskItem returns for the group name.
            m_Message_BarEditItem.EditValue = sender.GetTaskItem(m_TaskGroupName);
        }

        /// <summary>
        /// Ends a run by hiding the progress bar and cancel button once the call is on the UI
        /// thread.
        /// </summary>
        private void OnTaskGroupCompletedEvent(LibCore.TaskGroup sender, System.EventArgs a_Args)
        {
            if (sender == null)
            {
                return;
            }

            // TaskManager events may arrive on a worker thread. The handler re-enters itself on
            // the UI thread through Invoke. Any exception raised by Invoke is discarded, so a call
            // arriving while the control is going away ends without effect.
            if (this.InvokeRequired)
            {
                try
                {
                    TaskGroupEventHandler d = new TaskGroupEventHandler(OnTaskGroupCompletedEvent);
                    this.Invoke(d, new object[] { sender, a_Args });
                }
                catch (System.Exception)
                {
                }
                return;
            }

            // Also resets the progress value to 0, so the next run starts from an empty bar.
            ProgressBarVisibility(BarItemVisibility.Never);
        }

        /// <summary>
        /// Handles the group's cancel notification in the same way as completion, but without the
        /// exception guard around Invoke.
        /// </summary>
        private void OnTaskGroupCancelledEvent(LibCore.TaskGroup sender, System.EventArgs a_Args)
        {
            if (sender == null)
            {
                return;
            }

            // The handler is marshalled to the UI thread before the progress display is hidden.
            // The return keeps the worker-thread call from touching the bars.
            if (this.InvokeRequired)
            {
                TaskGroupEventHandler d = new TaskGroupEventHandler(OnTaskGroupCancelledEvent);
                this.Invoke(d, new object[] { sender, a_Args });
                return;
            }

            // Same end state as completion: the bar and cancel button are hidden and the value is
            // 0.
            ProgressBarVisibility(BarItemVisibility.Never);
        }

        /// <summary>
        /// Toolbar cancel click. This handler makes no call to the TaskManager, and only the
        /// progress display is affected.
        /// </summary>
        private void m_BarButton_Cancel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Hides the progress bar and cancel button and resets the bar to 0.
            ProgressBarVisibility(BarItemVisibility.Never);
        }

        /// <summary>
        /// Showing or hiding always resets the progress value to 0. The cancel button is shown and
        /// hidden together with the progress bar.
        /// </summary>
        private void ProgressBarVisibility(BarItemVisibility l_BarItemVisibility)
        {
            // Keeping the cancel button tied to the bar means it is visible exactly while a run is
            // being displayed.
            m_BarButton_Cancel.Visibility = l_BarItemVisibility;
            m_Progress_BarEditItem.Visibility = l_BarItemVisibility;
            // The reset applies on both show and hide, so a bar that is shown again never displays
            // a stale position from the previous run.
            m_Progress_BarEditItem.EditValue = 0;
        }

        /// <summary>
        /// Signature used to marshal SetProgressBar onto the UI thread.
        /// </summary>
        public delegate void SetProgressBarMethod(int a_Position);

        /// <summary>
        /// May be called from any thread. Off the UI thread it re-invokes itself on the UI thread,
        /// and only the UI-thread call sets the value.
        /// </summary>
        public void SetProgressBar(int a_Position)
        {
            // Control.Invoke is synchronous, so a worker-thread caller waits until the UI thread
            // has stored the value.
            if (this.InvokeRequired)
            {
                SetProgressBarMethod p = new SetProgressBarMethod(SetProgressBar);
                this.Invoke(p, new object[] { a_Position });
                return;
            }

            // The position is stored as given, and this method does no clamping or validation.
            m_Progress_BarEditItem.EditValue = a_Position;
        }

        #endregion
    }
}
