/*
 * Shows an object in a property grid under a title label and a toolbar whose right-aligned buttons
 * depend on the interfaces the object implements. The constructor builds the controls, records
 * itself as the static Instance and hides every toolbar item except help. IntroduceObject sets the
 * grid object, the label text, colours and icon, then shows the Go button for ICalculate and the
 * file menu for IObjectLoadSaveClipboard and narrows the label to match. Clicking Go runs
 * Calculate on whatever object the grid holds at that moment.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using System.Collections.Generic;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Repository;
using System.Drawing;
using LibCore;
using DevExpress.XtraLayout.Utils;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraLayout;

using LibSharedHelpers;
using LibControls;
using LibInterfaces;
using System.Windows.Forms.Design;

namespace LibControls
{
	public class PropertyGridPlusControl : DevExpress.XtraEditors.XtraUserControl
	{
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.LabelControl m_PropertyGridDescriptionLabel;
		private DevExpress.XtraBars.BarManager m_BarManager;
		private DevExpress.XtraBars.Bar m_PropertyGridToolBar;
		private DevExpress.XtraBars.BarStaticItem m_ToolbarPseudoLabel;
		private DevExpress.XtraBars.BarButtonItem m_BarButton_Calculate;
		private DevExpress.XtraBars.BarSubItem m_BarButton_MenuFileEtc;
		private DevExpress.XtraBars.BarButtonItem barButtonItem2;
		private DevExpress.XtraBars.Bar m_StatusBar;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private PropertyGridPlus m_PropertyGrid;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem3;
		private DevExpress.XtraBars.BarButtonItem barButtonItem4;
		private DevExpress.XtraBars.BarButtonItem barButtonItem5;
		private DevExpress.XtraBars.BarButtonItem m_BarButton_Help;

		/// <summary>
		/// Every constructor call overwrites this, so Instance returns the most recently built
		/// control and null before the first one.
		/// </summary>
		private static PropertyGridPlusControl m_PropertyGridPlusControl;

		/// <summary>
		/// The bar manager was created with the components container, so disposing that container
		/// also disposes the bar manager.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Item Ids run from 0 to 8, which is why MaxItemId is 9; the Go button and file menu start
		/// hidden until IntroduceObject shows them.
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
			this.m_BarButton_Help = new DevExpress.XtraBars.BarButtonItem();
			this.m_StatusBar = new DevExpress.XtraBars.Bar();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.m_PropertyGrid = new PropertyGridPlus();
			((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).BeginInit();
			this.SuspendLayout();
			// 
			// m_PropertyGridDescriptionLabel
			// 
			this.m_PropertyGridDescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
			this.m_PropertyGridDescriptionLabel.Size = new System.Drawing.Size(182, 22);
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
				this.m_BarButton_Help});
			this.m_BarManager.MainMenu = this.m_PropertyGridToolBar;
			this.m_BarManager.MaxItemId = 9;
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
			// m_BarButton_Help
			// 
			this.m_BarButton_Help.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.m_BarButton_Help.Caption = "?";
			this.m_BarButton_Help.Glyph = global::LibControls.Properties.Resources.QuestionMark16x16A;
			this.m_BarButton_Help.Id = 8;
			this.m_BarButton_Help.Name = "m_BarButton_Help";
			// 
			// m_StatusBar
			// 
			this.m_StatusBar.BarName = "Custom 4";
			this.m_StatusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.m_StatusBar.DockCol = 0;
			this.m_StatusBar.DockRow = 0;
			this.m_StatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.m_StatusBar.OptionsBar.AllowQuickCustomization = false;
			this.m_StatusBar.OptionsBar.DrawDragBorder = false;
			this.m_StatusBar.OptionsBar.UseWholeRow = true;
			this.m_StatusBar.Text = "Custom 4";
			this.m_StatusBar.Visible = false;
			// 
			// m_PropertyGrid
			// 
			this.m_PropertyGrid.CategoryForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(116)))), ((int)(((byte)(100)))));
			this.m_PropertyGrid.DocCommentDescription.AutoEllipsis = true;
			this.m_PropertyGrid.DocCommentDescription.Cursor = System.Windows.Forms.Cursors.Default;
			this.m_PropertyGrid.DocCommentDescription.Location = new System.Drawing.Point(3, 20);
			this.m_PropertyGrid.DocCommentDescription.Name = "";
			this.m_PropertyGrid.DocCommentDescription.Size = new System.Drawing.Size(294, 35);
			this.m_PropertyGrid.DocCommentDescription.TabIndex = 1;
			this.m_PropertyGrid.DocCommentImage = null;
			this.m_PropertyGrid.DocCommentTitle.Cursor = System.Windows.Forms.Cursors.Default;
			this.m_PropertyGrid.DocCommentTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.m_PropertyGrid.DocCommentTitle.Location = new System.Drawing.Point(3, 3);
			this.m_PropertyGrid.DocCommentTitle.Name = "";
			this.m_PropertyGrid.DocCommentTitle.Size = new System.Drawing.Size(294, 17);
			this.m_PropertyGrid.DocCommentTitle.TabIndex = 0;
			this.m_PropertyGrid.DocCommentTitle.UseMnemonic = false;
			this.m_PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_PropertyGrid.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_PropertyGrid.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
			this.m_PropertyGrid.Location = new System.Drawing.Point(0, 28);
			this.m_PropertyGrid.Name = "m_PropertyGrid";
			this.m_PropertyGrid.Size = new System.Drawing.Size(300, 250);
			this.m_PropertyGrid.TabIndex = 8;
			this.m_PropertyGrid.ToolbarVisible = false;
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
			// PropertyGridPlusControl
			// 
			this.Controls.Add(this.m_PropertyGrid);
			this.Controls.Add(this.m_PropertyGridDescriptionLabel);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "PropertyGridPlusControl";
			this.Size = new System.Drawing.Size(300, 300);
			((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).EndInit();
			this.ResumeLayout(false);
		}

		public static PropertyGridPlusControl Instance
		{
			get { return m_PropertyGridPlusControl; }
		}

		/// <summary>
		/// Setting this changes only the grid, leaving the title label and button visibility as
		/// they were.
		/// </summary>
		public object SelectedObject
		{
			get { return m_PropertyGrid.SelectedObject; }
			set { m_PropertyGrid.SelectedObject = value; }
		}

		public PropertyGridPlusControl()
		{
			InitializeComponent();
			m_PropertyGridPlusControl = this;
			// Must run after InitializeComponent, because the toolbar links exist only from then
			// on.
			HideAllTollbarItems();
		}

		/// <summary>
		/// Button visibility is left as the last IntroduceObject set it.
		/// </summary>
		public void Clear()
		{
			m_PropertyGrid.SelectedObject = null;
			m_PropertyGridDescriptionLabel.Appearance.BackColor		= Color.Empty;
			m_PropertyGridDescriptionLabel.Appearance.BackColor2	= Color.Empty;
			// An index of -1 removes the title icon.
			m_PropertyGridDescriptionLabel.Appearance.ImageIndex	= -1;
			m_PropertyGridDescriptionLabel.Text						= null;
		}

		private void HideAllTollbarItems()
		{
			// Besides the Go button and file menu, this also hides the pseudo label, which is
			// linked on the same toolbar.
			foreach (DevExpress.XtraBars.BarItemLink L in m_PropertyGridToolBar.ItemLinks)
			{
				if (L.Item != m_BarButton_Help)
				{
					L.Item.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				}
			}
			// Only the help button stays visible, so the label leaves room for that one button and
			// an 8-pixel margin.
			m_PropertyGridDescriptionLabel.Width = this.Width - m_BarButton_Help.Width - 8;
		}

		/// <summary>
		/// Shows an object in the grid and the title band. The run and file buttons appear only
		/// when the object supports them.
		/// </summary>
		public void IntroduceObject(object a_Object, string a_ObjectDescription, int a_ImageIndex, Color a_BackColor1, Color a_BackColor2, string a_HelpRef)
		{
			m_PropertyGridDescriptionLabel.Text = a_ObjectDescription;
			m_PropertyGrid.SelectedObject       = a_Object;
			m_PropertyGridDescriptionLabel.Appearance.BackColor		= a_BackColor1;
			m_PropertyGridDescriptionLabel.Appearance.BackColor2	= a_BackColor2;
			m_PropertyGridDescriptionLabel.Appearance.ImageIndex	= a_ImageIndex;

			// Counts the optional buttons made visible, from 0 to 2.
			int ButtonCounter = 0;
			// A null object matches neither interface, so both optional buttons are hidden and the
			// counter stays 0.
			if (a_Object is LibCore.Interfaces.ICalculate)
			{
				m_BarButton_Calculate.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				ButtonCounter++;
			}
			else
			{
				m_BarButton_Calculate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			}
			if (a_Object is LibCore.Interfaces.IObjectLoadSaveClipboard)
			{
				m_BarButton_MenuFileEtc.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				ButtonCounter++;
			}
			else
			{
				m_BarButton_MenuFileEtc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			}


			// The label is narrowed by one help-button width for each visible right-aligned
			// button, plus one for the help button itself, which is always shown. For example,
			// width 300, button width 24 and both optional buttons shown gives 300 - 3 * 24 - 8 =
			// 220.
			m_PropertyGridDescriptionLabel.Width = this.ClientRectangle.Width - (ButtonCounter+1) * m_BarButton_Help.Width - 8;

		}

		/// <summary>
		/// Wired to the Go button in InitializeComponent; it reads the grid at click time, so an
		/// object set later through SelectedObject is the one calculated.
		/// </summary>
		private void m_BarButton_Calculate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The grid may hold null or an object that cannot calculate, so nothing runs in that
			// case.
			LibCore.Interfaces.ICalculate Calculate = m_PropertyGrid.SelectedObject as LibCore.Interfaces.ICalculate;
			if (Calculate != null)
			{
				Calculate.Calculate();
			}
		}

	}
}
