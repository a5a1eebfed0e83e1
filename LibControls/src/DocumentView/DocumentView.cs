/*
 * Hosts a tab control whose first page is a hidden workspace holding a scrolling surface, a 9x9
 * insertion cursor and a pair of rulers, and adds study documents either as new tab pages or as
 * panels placed at the cursor. The cursor's location is the shared insertion point: clicks move
 * it, and each docked panel is placed there before the cursor steps diagonally onward. The tab
 * header's right-click menu and Ctrl shortcuts pass method names such as "Save", "OnClosing" and
 * "OpenStudy" to ObjectHelper.ExecuteMethod, aimed either at the first child of a tab page or at
 * the first open form. Tab reordering needs three handlers in sequence: MouseDown records a drag
 * box, MouseMove starts the drag once the pointer leaves it, and DragOver moves the pages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars;

using LibInterfaces;
using LibControls.Misc;
using LibControls.Editors;
using LibCore.Helpers;
using Microsoft.Win32;
using LibPluginInterfaces;
using System.Xml.Serialization;
using System.IO;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;


namespace LibControls.DocumentView
{
	/// <summary>
	/// A user control whose tab control fills its whole client area, so tab-control coordinates and
	/// this control's coordinates coincide.
	/// </summary>
	[Serializable()]
	public class DocumentView : DevExpress.XtraEditors.XtraUserControl
	{
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Designer layout: the tab control fills this control, and the workspace page holds the
		/// scroll control (which contains the cursor), the unit button and the two rulers. The
		/// workspace page is created with PageVisible false and Tag "Workspace", and the
		/// tab-control event handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_DocumentTabsControl = new DevExpress.XtraTab.XtraTabControl();
			this.m_WorkspaceTabPage = new DevExpress.XtraTab.XtraTabPage();
			this.m_DocumentScrollControl = new LibControls.DocumentView.ScrollControl();
			this.m_Cursor = new LibControls.DocumentView.DocumentCursor();
			this.m_RullerUnit = new DevExpress.XtraEditors.SimpleButton();
			this.m_VRulerControl = new LibControls.Misc.RulerControl();
			this.m_HRulerControl = new LibControls.Misc.RulerControl();
			this.m_PopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_DocumentTabsControl)).BeginInit();
			this.m_DocumentTabsControl.SuspendLayout();
			this.m_WorkspaceTabPage.SuspendLayout();
			this.m_DocumentScrollControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_PopupMenu)).BeginInit();
			this.SuspendLayout();
			//
			// m_DocumentTabsControl
			//
			this.m_DocumentTabsControl.AllowDrop = true;
			this.m_DocumentTabsControl.Appearance.BackColor = Color.FromArgb(((System.Byte)(247)), ((System.Byte)(245)), ((System.Byte)(241)));
			this.m_DocumentTabsControl.Appearance.Options.UseBackColor = true;
			this.m_DocumentTabsControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.m_DocumentTabsControl.Dock = DockStyle.Fill;
			this.m_DocumentTabsControl.HeaderButtons = DevExpress.XtraTab.TabButtons.Prev;
			this.m_DocumentTabsControl.Location = new System.Drawing.Point(0, 0);
			this.m_DocumentTabsControl.Name = "m_DocumentTabsControl";
			this.m_DocumentTabsControl.SelectedTabPage = this.m_WorkspaceTabPage;
			this.m_DocumentTabsControl.Size = new System.Drawing.Size(437, 443);
			this.m_DocumentTabsControl.TabIndex = 0;
			this.m_DocumentTabsControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {this.m_WorkspaceTabPage});
			this.m_DocumentTabsControl.Text = "xtraTabControl1";
			this.m_DocumentTabsControl.DragOver += new System.Windows.Forms.DragEventHandler(this.OnDocumentTabsControl_DragOver);
			this.m_DocumentTabsControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.m_DocumentTabsControl_SelectedPageChanging);
			this.m_DocumentTabsControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_DocumentTabsControl_MouseMove);
			this.m_DocumentTabsControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.m_DocumentTabsControl_SelectedPageChanged);
			this.m_DocumentTabsControl.Click += new System.EventHandler(this.m_DocumentTabsControl_Click);
			this.m_DocumentTabsControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_DocumentTabsControl_MouseClick);
			this.m_DocumentTabsControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_DocumentTabsControl_MouseDown);
			this.m_DocumentTabsControl.TabIndexChanged += new System.EventHandler(this.OnTabIndexChanged);
			this.m_DocumentTabsControl.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.OnControlRemoved);
			this.m_DocumentTabsControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_DocumentTabsControl_KeyDown);
			//
			// m_WorkspaceTabPage
			//
			this.m_WorkspaceTabPage.Controls.Add(this.m_DocumentScrollControl);
			this.m_WorkspaceTabPage.Controls.Add(this.m_RullerUnit);
			this.m_WorkspaceTabPage.Controls.Add(this.m_VRulerControl);
			this.m_WorkspaceTabPage.Controls.Add(this.m_HRulerControl);
			this.m_WorkspaceTabPage.Margin = new System.Windows.Forms.Padding(1);
			this.m_WorkspaceTabPage.Name = "m_WorkspaceTabPage";
			this.m_WorkspaceTabPage.Size = new System.Drawing.Size(426, 410);
			this.m_WorkspaceTabPage.Padding = new System.Windows.Forms.Padding(1);
			this.m_WorkspaceTabPage.RightToLeft = RightToLeft.No;
			this.m_WorkspaceTabPage.Tag = "Workspace";
			this.m_WorkspaceTabPage.Text = "Workspace";
			this.m_WorkspaceTabPage.PageVisible = false;
			//
			// m_DocumentScrollControl
			//
			this.m_DocumentScrollControl.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
			this.m_DocumentScrollControl.Controls.Add(this.m_Cursor);
			this.m_DocumentScrollControl.Location = new System.Drawing.Point(25, 26);
			this.m_DocumentScrollControl.Name = "m_DocumentScrollControl";
			this.m_DocumentScrollControl.Size = new System.Drawing.Size(401, 388);
			this.m_DocumentScrollControl.TabIndex = 11;
			this.m_DocumentScrollControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DocumentView_MouseClick);
			//
			// m_Cursor
			//
			this.m_Cursor.BackColor = System.Drawing.Color.Transparent;
			this.m_Cursor.CausesValidation = false;
			this.m_Cursor.Location = new System.Drawing.Point(9, 11);
			this.m_Cursor.Margin = new System.Windows.Forms.Padding(0);
			this.m_Cursor.Name = "m_Cursor";
			this.m_Cursor.Size = new System.Drawing.Size(9, 9);
			this.m_Cursor.TabIndex = 7;
			//
			// m_RullerUnit
			//
			this.m_RullerUnit.Location = new System.Drawing.Point(4, 3);
			this.m_RullerUnit.Name = "m_RullerUnit";
			this.m_RullerUnit.Size = new System.Drawing.Size(20, 21);
			this.m_RullerUnit.TabIndex = 10;
			this.m_RullerUnit.Text = "in";
			//
			// m_VRulerControl
			//
			this.m_VRulerControl.ActualSize = true;
			this.m_VRulerControl.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left);
			this.m_VRulerControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(242)), ((System.Byte)(235)));
			this.m_VRulerControl.DivisionMarkFactor = 5;
			this.m_VRulerControl.Divisions = 10;
			this.m_VRulerControl.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(140)), ((System.Byte)(116)), ((System.Byte)(100)));
			this.m_VRulerControl.Location = new System.Drawing.Point(1, 22);
			this.m_VRulerControl.MajorInterval = 1;
			this.m_VRulerControl.MiddleMarkFactor = 3;
			this.m_VRulerControl.MouseTrackingOn = false;
			this.m_VRulerControl.Name = "m_VRulerControl";
			this.m_VRulerControl.Orientation = LibControls.Misc.RulerOrientationEnum.Vertical;
			this.m_VRulerControl.RulerAlignment = LibControls.Misc.RulerAlignmentEnum.BottomOrRight;
			this.m_VRulerControl.ScaleMode = LibControls.Misc.RulerScaleModeEnum.Inches;
			this.m_VRulerControl.Size = new System.Drawing.Size(22, 393);
			this.m_VRulerControl.StartValue = 0;
			this.m_VRulerControl.TabIndex = 9;
			this.m_VRulerControl.VerticalNumbers = false;
			this.m_VRulerControl.ZoomFactor = 1;
			//
			// m_HRulerControl
			//
			this.m_HRulerControl.ActualSize = true;
			this.m_HRulerControl.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
			this.m_HRulerControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(242)), ((System.Byte)(235)));
			this.m_HRulerControl.DivisionMarkFactor = 5;
			this.m_HRulerControl.Divisions = 10;
			this.m_HRulerControl.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(140)), ((System.Byte)(116)), ((System.Byte)(100)));
			this.m_HRulerControl.Location = new System.Drawing.Point(22, 1);
			this.m_HRulerControl.MajorInterval = 1;
			this.m_HRulerControl.MiddleMarkFactor = 3;
			this.m_HRulerControl.MouseTrackingOn = false;
			this.m_HRulerControl.Name = "m_HRulerControl";
			this.m_HRulerControl.Orientation = LibControls.Misc.RulerOrientationEnum.Horizontal;
			this.m_HRulerControl.RulerAlignment = LibControls.Misc.RulerAlignmentEnum.BottomOrRight;
			this.m_HRulerControl.ScaleMode = LibControls.Misc.RulerScaleModeEnum.Inches;
			this.m_HRulerControl.Size = new System.Drawing.Size(412, 22);
			this.m_HRulerControl.StartValue = 0;
			this.m_HRulerControl.TabIndex = 8;
			this.m_HRulerControl.VerticalNumbers = false;
			this.m_HRulerControl.ZoomFactor = 1.12;
			//
			// m_PopupMenu
			//
			this.m_PopupMenu.Name = "m_PopupMenu";
			//
			// DocumentView
			//
			this.Appearance.BackColor = System.Drawing.Color.White;
			this.Appearance.Options.UseBackColor = true;
			AutoScroll = true;
			AutoScrollMargin = new System.Drawing.Size(10, 10);
			AutoScrollMinSize = new System.Drawing.Size(50, 50);
			this.Controls.Add(this.m_DocumentTabsControl);
			this.Name = "DocumentView";
			this.Size = new System.Drawing.Size(437, 443);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(DocumentView_MouseClick);
			this.KeyDown += new KeyEventHandler(DocumentView_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.m_DocumentTabsControl)).EndInit();
			this.m_DocumentTabsControl.ResumeLayout(false);
			this.m_WorkspaceTabPage.ResumeLayout(false);
			this.m_DocumentScrollControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_PopupMenu)).EndInit();
			this.ResumeLayout(false);
		}
		public DocumentView()
		{
			// Double buffering is turned off and transparent back colours are allowed, and
			// UpdateStyles applies both before the child controls are created.
			SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, false);
			SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
			this.UpdateStyles();

			// Initialize must run after InitializeComponent because it subscribes to
			// m_DocumentTabsControl, which does not exist until the designer code creates it.
			InitializeComponent();
			Initialize();
		}
		private void Initialize()
		{
			// Replaces the designer's AutoScroll true and 50x50 minimum size, so this control does
			// not scroll by itself.
			this.AutoScroll = false;
			this.AutoScrollMinSize = new Size(1, 1);
			this.m_DocumentTabsControl.CloseButtonClick += new EventHandler(OnCloseButtonClick);
		}
		#region User Interface
		private IContainer components;
		private XtraTabControl m_DocumentTabsControl;
		private XtraTabPage m_WorkspaceTabPage;
		private ScrollControl m_DocumentScrollControl;
		/// <summary>
		/// Insertion point for docked panels; CreateDocumentPanel reads and advances its Location.
		/// </summary>
		private DocumentCursor m_Cursor;
		private DevExpress.XtraEditors.SimpleButton m_RullerUnit;
		private RulerControl m_VRulerControl;
		private RulerControl m_HRulerControl;
		private PopupMenu m_PopupMenu;
		/// <summary>
		/// Stays Rectangle.Empty until the first left MouseDown, and while it is Empty the
		/// MouseMove handler never starts a drag.
		/// </summary>
		private Rectangle m_RectTabDragBox;
		/// <summary>
		/// Hit-test result from the most recent DragOver, giving the tab page under the pointer.
		/// </summary>
		private DevExpress.XtraTab.ViewInfo.XtraTabHitInfo m_XtraTabHitInfo;
		#endregion User Interface

		#region Event Handlers
		/// <summary>
		/// Toggles both rulers between inches and centimetres, deciding from the horizontal ruler's
		/// mode alone; any other scale mode is left as it is. The button caption follows the new
		/// unit.
		/// </summary>
		private void m_RullerUnit_Click(object sender, System.EventArgs e)
		{
			if(m_HRulerControl.ScaleMode == RulerScaleModeEnum.Inches)
			{
				m_HRulerControl.ScaleMode = RulerScaleModeEnum.Centimetres;
				m_VRulerControl.ScaleMode = RulerScaleModeEnum.Centimetres;
				m_RullerUnit.Text = "cm";
			}
			else if(m_HRulerControl.ScaleMode == RulerScaleModeEnum.Centimetres)
			{
				m_HRulerControl.ScaleMode = RulerScaleModeEnum.Inches;
				m_VRulerControl.ScaleMode = RulerScaleModeEnum.Inches;
				m_RullerUnit.Text = "in";
			}
		}
		/// <summary>
		/// The offset of 4 centres the 9x9 cursor on the click: a click at (100, 50) places it at
		/// (96, 46), so it covers 96–104 and 46–54. e.Location is in the client coordinates of
		/// whichever control raised the event, either this control or the scroll control.
		/// </summary>
		private void DocumentView_MouseClick(object sender, MouseEventArgs e)
		{
			// Update the cursor position
			m_Cursor.Location = new Point(e.Location.X - 4, e.Location.Y - 4);
			m_Cursor.Focus();
		}

		/// <summary>
		/// The editor is added to this control before it is wrapped in a docked 600x150 panel at
		/// the cursor, and only then are focus and the initial keystroke passed to it.
		/// </summary>
		public void CreateHTMLEditor(KeyEventArgs a_KeyEventArgs)
		{
			HTMLEditor l_HTMLEditor = new HTMLEditor(true);

			this.Controls.Add(l_HTMLEditor);
			
			CreateDocumentPanel(l_HTMLEditor, "User Text", "User Text", new Size(600, 150), true);
			// Lets queued window messages run between creating the panel, focusing the editor and
			// replaying the keystroke.
			System.Windows.Forms.Application.DoEvents();
			l_HTMLEditor.FocusHTMLEditor();
			System.Windows.Forms.Application.DoEvents();
			l_HTMLEditor.InitializeWithKeyStroke(a_KeyEventArgs);
		}

		/// <summary>
		/// Places the new panel at the cursor and then moves the cursor 26 pixels right and down so
		/// the next panel cascades. For example, with the cursor at (9, 11) the panel goes to (9,
		/// 11) and the cursor moves to (35, 37). The cursor is hidden while the panel is added and
		/// shown again afterwards.
		/// </summary>
		public DocumentPanel CreateDocumentPanel(Control a_Control, string a_Title, string a_GroupName, Size a_DesiredSize, bool a_IsPinned)
		{
			m_Cursor.Visible = false;

			DocumentPanel l_DocumentPanel = new DocumentPanel(a_Control, a_Title, a_GroupName, a_DesiredSize,
				a_IsPinned);
			l_DocumentPanel.Location = m_Cursor.Location;
			m_DocumentScrollControl.Controls.Add(l_DocumentPanel);
			m_Cursor.Location = new Point(m_Cursor.Location.X + 26, m_Cursor.Location.Y + 26);

			m_Cursor.Visible = true;
			// Scrolls toward the cursor's new position.
			AutoScrollPosition = m_Cursor.Location;

			l_DocumentPanel.Visible = true;
			l_DocumentPanel.SetFocus();

			return l_DocumentPanel;
		}

		/// <summary>
		/// Unlike CreateDocumentPanel, the scroll control is passed to the panel's constructor
		/// instead of being added here, the cursor is not moved, and the cursor stays hidden when
		/// this returns.
		/// </summary>
		public DocumentPanel CreateFloatingDocumentPanel(Control a_Control, string a_Title, string a_GroupName,
			Point a_Location, Size a_DesiredSize)
		{
			m_Cursor.Visible = false;

			DocumentPanel l_DocumentPanel = new DocumentPanel(a_Control, a_Title, a_GroupName, a_Location,
				a_DesiredSize, false, m_DocumentScrollControl);
			l_DocumentPanel.BringToFront();
			l_DocumentPanel.Visible = true;

			return l_DocumentPanel;
		}

		/// <summary>
		/// The control is hidden while it is docked and added to the new page, and is shown only
		/// after the page is selected.
		/// </summary>
		public XtraTabPage CreateTabbedDocument(Control a_Control, string a_Title, string a_GroupName)
		{
			m_Cursor.Visible = false;

			XtraTabPage l_TabPage = m_DocumentTabsControl.TabPages.Add();
			l_TabPage.Text = a_Title;

			l_TabPage.Image = LibControls.Properties.Resources.Layout16x16;

			l_TabPage.Tooltip = "Right Click to Show Tab Context Menu - Left Click to Drag and Move Tab";
			
			a_Control.Visible = false;
			a_Control.Dock = DockStyle.Fill;
			l_TabPage.Controls.Add(a_Control);

			m_DocumentTabsControl.SelectedTabPage = l_TabPage;

			// Hooks OnMouseMove to the newly selected page.
			if(m_DocumentTabsControl.SelectedTabPage != null)
			m_DocumentTabsControl.SelectedTabPage.MouseMove += new MouseEventHandler(this.OnMouseMove);

			a_Control.Visible = true;

			// Adds the Next header button next to the designer's Prev button once a document tab
			// exists; the bit test leaves the flags unchanged if Next is already set.
			if(!(((int)m_DocumentTabsControl.HeaderButtons & (int)TabButtons.Next) == (int)TabButtons.Next))
			{
				m_DocumentTabsControl.HeaderButtons |= TabButtons.Next;
			}

			return l_TabPage;
		}

		private void InitializeContextMenu()
		{
			
		}

		private Point EmptySpace()
		{
			List<Rectangle> l_Rects = new List<Rectangle>();
			foreach(Control l_Control in Controls)
			{
				if(l_Control is DocumentPanel)
				{
					l_Rects.Add(new Rectangle(l_Control.Location, l_Control.Size));
				}
			}

			Rectangle l_RectangleBounds = new Rectangle(this.Location, this.Size);

			Rectangle l_ReturnRect = Rectangle.Empty;

			foreach(Rectangle l_Rect in l_Rects)
			{
				l_ReturnRect = Rectangle.Union(l_Rect, l_ReturnRect);
			}

			return new Point(100, 100);
		}

		private Point GetEmptySpacePoint(Size a_ExpectedSize)
		{
			return Point.Empty;
		}

		/// <summary>
		/// The cursor takes focus before Paste is called on it.
		/// </summary>
		public void ActivateCursorAndPaste()
		{
			m_Cursor.Focus();
			m_Cursor.Paste();
		}

		/// <summary>
		/// Screen rectangle of the scroll control inset by 8 pixels on each side. For example, a
		/// 401x388 control at screen point (200, 100) gives (208, 108, 385, 372).
		/// </summary>
		public Rectangle GetMaximumFloatingFormBounds()
		{
			Point l_ScreenCoords =
				m_DocumentScrollControl.PointToScreen(new Point(0, 0));
			return new Rectangle(l_ScreenCoords.X + 8, l_ScreenCoords.Y + 8,
				m_DocumentScrollControl.Size.Width - 16, m_DocumentScrollControl.Size.Height - 16);
		}

		/// <summary>
		/// Used by the header close button, the "Close Tab" menu item and Ctrl+F4, and it always
		/// acts on the selected page. The page's first child is captured before the page is
		/// removed, so that a wizard can still be destroyed afterwards.
		/// </summary>
		private void OnCloseButtonClick(object sender, EventArgs e)
		{
			Control l_Control = null;
			if(m_DocumentTabsControl.SelectedTabPage.Controls.Count > 0)
				l_Control = m_DocumentTabsControl.SelectedTabPage.Controls[0];

			m_DocumentTabsControl.TabPages.Remove(m_DocumentTabsControl.SelectedTabPage);

			if(l_Control == null) return;

			if(l_Control is WizardControl) ((WizardControl)l_Control).DestroyWizard();
		}

		/// <summary>
		/// Hooks OnMouseMove to the first child of the page that is now active.
		/// </summary>
		private void OnTabIndexChanged(object sender, EventArgs e)
		{
			Control l_Control = GetActiveTabbedDocumentControl();
			l_Control.MouseMove += new MouseEventHandler(this.OnMouseMove);
		}

		/// <summary>
		/// Pages with a string Tag hide the close button, which among the pages created here
		/// applies to the workspace page only. All other pages restore the close button.
		/// </summary>
		private void m_DocumentTabsControl_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
		{
			if(e.Page.Tag != null && e.Page.Tag is string)
			{
				this.m_DocumentTabsControl.HeaderButtons = this.m_DocumentTabsControl.HeaderButtons &= ~TabButtons.Close;
				// Forces the header to lay out again after the close button has been removed from
				// the flags.
				this.m_DocumentTabsControl.LayoutChanged();
			}
			else
			{
				if((this.m_DocumentTabsControl.HeaderButtons & TabButtons.Close) != TabButtons.Close )
				{
					this.m_DocumentTabsControl.HeaderButtons |= TabButtons.Close;
				}
			}
		}

		/// <summary>
		/// Acts only on right clicks that arrive as MouseEventArgs and fall within the top 32
		/// pixels, which are treated as the header strip, and only while a page is selected. The
		/// menu is rebuilt on every click, so item states reflect the current tabs and clipboard.
		/// </summary>
		private void m_DocumentTabsControl_Click(object sender, System.EventArgs e)
		{
			MouseEventArgs l_MouseEventArgs = e as MouseEventArgs;
			if(l_MouseEventArgs == null) return;

			if(l_MouseEventArgs.Button == MouseButtons.Right)
			{
				XtraTabControl l_XtraTabControl = sender as XtraTabControl;
				if(l_MouseEventArgs.Y < 32 && l_XtraTabControl.SelectedTabPage != null)
				{
					string l_ControlText = l_XtraTabControl.SelectedTabPage.Text;

					ContextMenu l_ContextMenu = new ContextMenu();

					//
					// Close
					//
					MenuItem miClose = new MenuItem("Close Tab", new EventHandler(OnCloseButtonClick));
					l_ContextMenu.MenuItems.Add(miClose);

					//
					// Close Other Tabs
					//
					MenuItem miCloseOthers = new MenuItem("Close Other Tabs", new EventHandler(OnCloseOtherTabs));
					miCloseOthers.Enabled = false;
					l_ContextMenu.MenuItems.Add(miCloseOthers);
					// Enabled only when there are more than two pages; page 0 is the workspace, so
					// at least two document tabs must be open.
					if(m_DocumentTabsControl.TabPages.Count > 2) miCloseOthers.Enabled = true;

					//
					// add separator
					//
					l_ContextMenu.MenuItems.Add(new MenuItem("-"));

					//
					// open new
					//
					MenuItem miOpenNew = new MenuItem("Open New Study in New Tab", new EventHandler(OnOpenStudyClick));
					l_ContextMenu.MenuItems.Add(miOpenNew);

					//
					// Open Existing
					//
					MenuItem miOpenExisting = new MenuItem("Open Existing Study in New Tab",
						new EventHandler(OnOpenExistingStudyClick));
					l_ContextMenu.MenuItems.Add(miOpenExisting);

					//
					// add separator
					//
					l_ContextMenu.MenuItems.Add(new MenuItem("-"));

					//
					// save
					//
					MenuItem miSave = new MenuItem("Save Study As... ( " +
						l_ControlText + " )", new EventHandler(OnSaveStudyClick));
					l_ContextMenu.MenuItems.Add(miSave);

					//
					// save all tabs
					//
					MenuItem miSaveAllTabs = new MenuItem("Save All Tabs...",
						new EventHandler(OnSaveAllTabs));
					l_ContextMenu.MenuItems.Add(miSaveAllTabs);

					//
					// add separator
					//
					l_ContextMenu.MenuItems.Add(new MenuItem("-"));

					// Paste is enabled only while the clipboard holds data in
					// DataFormats.Serializable.
					bool l_Paste = false;
					IDataObject l_IDataObject = Clipboard.GetDataObject();
					if(l_IDataObject != null)
					{
						if(l_IDataObject.GetDataPresent(DataFormats.Serializable, false)) 
							l_Paste = true;
					}

					//
					// copy
					//
					MenuItem miCopy = new MenuItem("Copy Study ( " + l_ControlText + " )",
						new EventHandler(OnCopyStudyClick));
					l_ContextMenu.MenuItems.Add(miCopy);

					//
					// paste
					//
					MenuItem miPaste = new MenuItem("Paste Study", new EventHandler(OnPasteStudyClick));
					l_ContextMenu.MenuItems.Add(miPaste);
					miPaste.Enabled = l_Paste;

					//
					// add separator
					//
					l_ContextMenu.MenuItems.Add(new MenuItem("-"));

					//
					// duplicate tab
					//
					MenuItem miDuplicateTab = new MenuItem("Duplicate Tab", new
						EventHandler(OnDuplicateTabClick));
					l_ContextMenu.MenuItems.Add(miDuplicateTab);

					//
					// rename
					//
					MenuItem miRename = new MenuItem("Edit Tab Title...",
						new EventHandler(OnRenameTabClick));
					l_ContextMenu.MenuItems.Add(miRename);

					// The tab control fills this control from (0, 0), so the click location can be
					// used directly as a position on this control.
					l_ContextMenu.Show(this, l_MouseEventArgs.Location);
				}
			}
		}

		public virtual void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
		{
		}

		private void OnPopupMenuItemClick_Close(object sender, ItemClickEventArgs e)
		{
		}

		/// <summary>
		/// The walk starts at the control's parent, so a tab page passed in is not returned itself.
		/// The result is the nearest XtraTabPage ancestor, or null if there is none.
		/// </summary>
		public XtraTabPage FindTabPage(Control a_UserControl)
		{
			Control l_CurrentControl = a_UserControl;

			while((l_CurrentControl = l_CurrentControl.Parent) != null)
			{
				if(l_CurrentControl is XtraTabPage)
					return l_CurrentControl as XtraTabPage;
			}

			return null;
		}

		public void CloseParentTabbedDocument(Control a_UserControl)
		{
			XtraTabPage l_TabPage = FindTabPage(a_UserControl);
			if(l_TabPage != null)
			{
				m_DocumentTabsControl.TabPages.Remove(l_TabPage);
			}
		}

		/// <summary>
		/// Returns null when no page is selected, when the page is empty, or when its first child
		/// is not a UserControl.
		/// </summary>
		public UserControl GetActiveTabbedDocumentControl()
		{
			XtraTabPage l_TabPage = m_DocumentTabsControl.SelectedTabPage;
			if(l_TabPage == null) return null;

			if(l_TabPage.Controls.Count == 0) return null;

			return l_TabPage.Controls[0] as UserControl;
		}

		public UserControl GetTabbedDocumentControlAtIndex(int a_Index)
		{
			XtraTabPage l_TabPage = m_DocumentTabsControl.TabPages[a_Index];
			if(l_TabPage == null) return null;

			if(l_TabPage.Controls.Count == 0) return null;

			return l_TabPage.Controls[0] as UserControl;
		}

		public void HideWorkspace()
		{
			m_DocumentTabsControl.TabPages[0].Hide();
		}

		/// <summary>
		/// Invokes "OnClosing" on the first child of every page, including the workspace page,
		/// whose first child is the scroll control.
		/// </summary>
		public void OnClosing()
		{
			foreach(XtraTabPage l_XtraTabPage in m_DocumentTabsControl.TabPages)
			{
				if(l_XtraTabPage.Controls != null && l_XtraTabPage.Controls[0] != null)
				{
					ObjectHelper.ExecuteMethod("OnClosing", l_XtraTabPage.Controls[0]);
				}
			}
		}

		/// <summary>
		/// Runs whenever a child is removed from the tab control, and invokes "OnClosing" on that
		/// child's first control only when one exists.
		/// </summary>
		private void OnControlRemoved(object sender, ControlEventArgs e)
		{
			if(e.Control != null && e.Control.Controls != null && e.Control.Controls.Count > 0 && e.Control.Controls[0] != null)
			{
				ObjectHelper.ExecuteMethod("OnClosing", e.Control.Controls[0]);
			}
		}

		/// <summary>
		/// The drag starts only while the left button is held, after a MouseDown has set the box,
		/// once the pointer is outside the box and while a page is selected. If DragSize is 4x4, a
		/// press at (50, 10) gives the box (48, 8, 4, 4), so moving to (53, 10) starts the drag.
		/// </summary>
		private void m_DocumentTabsControl_MouseMove(object sender, MouseEventArgs e)
		{
			// If the mouse moves outside the rectangle, start the drag.
			if ((e.Button == MouseButtons.Left) && !m_RectTabDragBox.Equals(System.Drawing.Rectangle.Empty) & !m_RectTabDragBox.Contains(e.X, e.Y) && m_DocumentTabsControl.SelectedTabPage != null)
			{
				//
				// Proceed with the drag and drop, passing in the list item.                    
				//
				Invalidate();
				// The selected page itself is the drag data, which DragOver looks for by type.
				DoDragDrop(m_DocumentTabsControl.SelectedTabPage, System.Windows.Forms.DragDropEffects.Move);
				// Re-centres the box at the current point, so another drag needs a fresh move
				// outside it.
				CalcTabRectDragBox(e.X, e.Y);
			}
		}

		/// <summary>
		/// Switches on header focus and tooltips on the tab control.
		/// </summary>
		private void m_DocumentTabsControl_MouseClick(object sender, MouseEventArgs e)
		{
			XtraTabControl l_XtraTabControl = sender as XtraTabControl;

			Point l_Point = new Point(e.X, e.Y);
			Control l_Control = l_XtraTabControl.SelectedTabPage;

			l_XtraTabControl.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.True;

			l_XtraTabControl.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;

			l_XtraTabControl.PointToClient(l_Point);
		}

		/// <summary>
		/// The control's Text is set to the tab title before "Save" is invoked on it.
		/// </summary>
		private void OnSaveStudyClick(object sender, System.EventArgs e)
		{
			Control l_Control = GetActiveTabbedDocumentControl();

			if(l_Control != null)
			{
				l_Control.Text = m_DocumentTabsControl.SelectedTabPage.Text;
				ObjectHelper.ExecuteMethod("Save", l_Control);
			}
		}

		/// <summary>
		/// Walks backwards so that removing a page does not shift the indexes still to be visited.
		/// The selected page and the workspace page are kept, and each removed page's first child
		/// is captured before removal so that any wizard can be destroyed.
		/// </summary>
		private void OnCloseOtherTabs(object sender, EventArgs e)
		{
			int l_Count = m_DocumentTabsControl.TabPages.Count;

			for(int l_Index = l_Count - 1; l_Index >= 0; l_Index--)
			{
				XtraTabPage l_XtraTabPage = m_DocumentTabsControl.TabPages[l_Index];
				if(l_XtraTabPage != m_DocumentTabsControl.SelectedTabPage && l_XtraTabPage != m_WorkspaceTabPage)
				{
					Control l_Control = null;
					if(l_XtraTabPage.Controls.Count > 0) l_Control = l_XtraTabPage.Controls[0];
					m_DocumentTabsControl.TabPages.Remove(l_XtraTabPage);
					l_XtraTabPage.Controls.Clear();
					if(l_Control is WizardControl) ((WizardControl)l_Control).DestroyWizard();
				}
			}
		}

		private void OnRenameTabClick(object sender, EventArgs e)
		{
			LibSharedHelpers.SimpleEditorsAndForms.StudyTabEditorForm l_StudyTabEditorForm =
				new LibSharedHelpers.SimpleEditorsAndForms.StudyTabEditorForm();

			l_StudyTabEditorForm.TabLabelText = m_DocumentTabsControl.SelectedTabPage.Text;

			DialogResult l_DialogResult = l_StudyTabEditorForm.ShowDialog();
			// Any result other than OK leaves the title unchanged.
			if(l_DialogResult != DialogResult.OK) return;

			m_DocumentTabsControl.SelectedTabPage.Text= l_StudyTabEditorForm.TabLabelText;
		}

		/// <summary>
		/// Calls "OpenStudy" on the first open form and names the selected page after the returned
		/// path without its extension; a path ending in Trend.std gives "Trend".
		/// </summary>
		private void OnOpenExistingStudyClick(object sender, EventArgs e)
		{
			Form l_Form = Application.OpenForms[0];

			string l_ReturnValue = ObjectHelper.ExecuteMethodWithReturn("OpenStudy", l_Form) as string;

			m_DocumentTabsControl.SelectedTabPage.Text = Path.GetFileNameWithoutExtension(l_ReturnValue);
		}

		private void OnOpenStudyClick(object sender, EventArgs e)
		{
			Form l_Form = Application.OpenForms[0];
			ObjectHelper.ExecuteMethod("OpenNewStudy", l_Form);
		}

		/// <summary>
		/// The control's Text temporarily becomes the marker "SaveObjectToClipboard" while "Save"
		/// runs, and is then restored to the title. The study is then reopened from the clipboard,
		/// and whichever page is selected afterwards is titled "Copy of" plus the original title.
		/// </summary>
		private void OnDuplicateTabClick(object sender, System.EventArgs e)
		{
			Control l_Control = GetActiveTabbedDocumentControl();

			string l_Text = m_DocumentTabsControl.SelectedTabPage.Text;

			if(l_Control != null)
			{
				l_Control.Text = "SaveObjectToClipboard";
				ObjectHelper.ExecuteMethod("Save", l_Control);
				l_Control.Text = l_Text;
			}

			Form l_Form = Application.OpenForms[0];
			ObjectHelper.ExecuteMethodWithReturn("OpenStudyFromClipboard", l_Form);
			m_DocumentTabsControl.SelectedTabPage.Text = "Copy of " + l_Text;
		}

		/// <summary>
		/// Uses the same marker-and-restore steps as duplicating, but does not reopen the study.
		/// </summary>
		private void OnCopyStudyClick(object sender, EventArgs e)
		{
			Control l_Control = GetActiveTabbedDocumentControl();
			string l_Text = m_DocumentTabsControl.SelectedTabPage.Text;

			if(l_Control != null)
			{
				l_Control.Text = "SaveObjectToClipboard";
				ObjectHelper.ExecuteMethod("Save", l_Control);
				l_Control.Text = l_Text;
			}
		}

		private void OnPasteStudyClick(object sender, EventArgs e)
		{
			Form l_Form = Application.OpenForms[0];
			ObjectHelper.ExecuteMethodWithReturn("OpenStudyFromClipboard", l_Form);
		}

		/// <summary>
		/// Stops at index 1 so the workspace page at index 0 is skipped, and sets each control's
		/// Text to its tab title before "Save".
		/// </summary>
		private void OnSaveAllTabs(object sender, EventArgs e)
		{
			int l_Count = m_DocumentTabsControl.TabPages.Count;

			for(int l_Index = l_Count - 1; l_Index >= 1; l_Index--)
			{
				Control l_Control = GetTabbedDocumentControlAtIndex(l_Index);

				if(l_Control != null)
				{
					l_Control.Text = m_DocumentTabsControl.TabPages[l_Index].Text;
					ObjectHelper.ExecuteMethod("Save", l_Control);
				}
			}
		}

		public void OnMouseMove(object sender, MouseEventArgs e)
		{
		}

		private void m_DocumentTabsControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			XtraTabControl l_XtraTabControl = sender as XtraTabControl;
		}
		#endregion Event Handlers

		#region Utility Methods
		/// <summary>
		/// Centres a DragSize rectangle on the point; with a 4x4 DragSize, (50, 10) gives (48, 8,
		/// 4, 4).
		/// </summary>
		private void CalcTabRectDragBox(int x, int y)
		{
			// The size of the drag rectangle, in pixels.
			Size l_DragSize = System.Windows.Forms.SystemInformation.DragSize;

			// Create a rectangle using the DragSize, with the mouse position being
			// at the center of the rectangle.
			m_RectTabDragBox = new Rectangle(new Point(x - (l_DragSize.Width / 2),
				y - (l_DragSize.Height / 2)), l_DragSize);
		}

		/// <summary>
		/// Searches from the last page down using Equals, and returns -1 when the page is absent.
		/// </summary>
		private int FindIndex(XtraTabPage l_TabPage)
		{
			int l_TabPageCount = m_DocumentTabsControl.TabPages.Count;

			for(int l_Index = l_TabPageCount - 1; l_Index >= 0; l_Index--)
			{
				if(m_DocumentTabsControl.TabPages[l_Index].Equals(l_TabPage))
				{
					return l_Index;
				}
			}

			return -1;
		}
		#endregion Utility Methods
		#region Drag Events
		/// <summary>
		/// Converts the screen-based drag point to tab-control client coordinates for the hit test.
		/// Over a page, dragged tab-page data gets the Move effect; outside every page the effect
		/// is set to None.
		/// </summary>
		private void OnDocumentTabsControl_DragOver(object sender, DragEventArgs e)
		{
			XtraTabPage l_StartPage = null;
			XtraTabPage l_EndPage = null;
			XtraTabPage l_Move2Page = null;
			XtraTabPage l_Move2FromPage = null;

			int l_EndPageIndex = 0;
			int l_BeginPageIndex = 0;

			m_XtraTabHitInfo = m_DocumentTabsControl.CalcHitInfo(m_DocumentTabsControl.PointToClient(new Point(e.X, e.Y)));

			if(m_XtraTabHitInfo.Page != null)
			{
				l_Move2FromPage = m_XtraTabHitInfo.Page;
				if(e.Data.GetDataPresent(typeof(XtraTabPage)))
				{
					e.Effect = System.Windows.Forms.DragDropEffects.Move;
					l_Move2Page = e.Data.GetData(typeof(XtraTabPage)) as XtraTabPage;

					// Both indexes are read before either Move, so the second Move uses the
					// original index of the dragged page.
					l_BeginPageIndex = FindIndex(l_Move2Page);
					l_EndPageIndex = FindIndex(l_Move2FromPage);
					
					if(l_BeginPageIndex != l_EndPageIndex)
					{

						l_StartPage = m_DocumentTabsControl.TabPages[l_BeginPageIndex];
						l_EndPage = m_DocumentTabsControl.TabPages[l_EndPageIndex];

						m_DocumentTabsControl.TabPages.Move(l_EndPageIndex, l_StartPage);
						m_DocumentTabsControl.TabPages.Move(l_BeginPageIndex, l_EndPage);

						// The dragged page stays selected after the pages are moved.
						m_DocumentTabsControl.SelectedTabPage = l_StartPage;
					}
					return;
				}
			}
			else
			{
				e.Effect = System.Windows.Forms.DragDropEffects.None;
				return;
			}
		}

		private void m_DocumentTabsControl_MouseDown(object sender, MouseEventArgs e)
		{
			// Only a left press records a drag box.
			if (e.Button == MouseButtons.Left)
			{
				CalcTabRectDragBox(e.X, e.Y);
			}
		}

		private void m_DocumentTabsControl_KeyDown(object sender, KeyEventArgs e)
		{
			// Keys are handled only while Ctrl is held, and each one reuses the matching menu
			// handler: C copy, F4 close, N new study, O open study, S save, K duplicate, V paste.
			if(!e.Control) return;
			switch(e.KeyCode)
			{				
				case Keys.C:
					OnCopyStudyClick(sender, e);
					break;
				case Keys.F4:
					OnCloseButtonClick(sender, e);
					break;
				case Keys.N:
					OnOpenStudyClick(sender, e);
					break;
				case Keys.O:
					OnOpenExistingStudyClick(sender, e);
					break;
				case Keys.S:
					OnSaveStudyClick(sender, e);
					break;
				case Keys.K:
					OnDuplicateTabClick(sender, e);
					break;
				case Keys.V:
					OnPasteStudyClick(sender, e);
					break;
			}
		}
		#endregion Drag Events

		private void DocumentView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}
	}
}
