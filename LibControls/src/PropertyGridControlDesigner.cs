/*
 * Hosts a property grid under a coloured description label, with a DevExpress toolbar whose
 * buttons depend on which interfaces the shown object implements. IntroduceObject places the
 * object and shows the Calculate button for ICalculate objects and the file/clipboard menu for
 * IObjectLoadSaveClipboard objects. It then resizes the label to fill the space left of the
 * visible buttons. Clicking Calculate gets a TaskItem from the object, subscribes to its events
 * and shows the status-bar progress bar and the Cancel button. Progress is pushed to the UI thread
 * through SetProgressBar, and completion hides the bar and redraws the map on the owner of the
 * inspector form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LibControls.Maps;
using LibControls.Properties;
using LibCore;
using LibCore.Interfaces;
using LibSharedHelpers;

namespace LibControls
{
	public class PropertyGridControlDesigner : XtraUserControl
	{
		public delegate void SetProgressBarMethod(Int32 a_Position);
		
		private static PropertyGridControlDesigner m_PropertyGridControlDesigner;

		public static PropertyGridControlDesigner Instance
		{
			get { return m_PropertyGridControlDesigner;  }
		}

		public Object SelectedObject
		{
			get { return m_PropertyGrid.SelectedObject; } 
			set { m_PropertyGrid.SelectedObject = value; } 
		}

		/// <summary>
		/// Holds the task from the latest Calculate click, so that the Cancel button can reach it
		/// later.
		/// </summary>
		private TaskItem m_TaskItem;
		private TaskGroup m_TaskGroup;
		private String m_TaskGroupUniqueName = "Propagation Matrix Calculations";

		private IContainer components;
		private LabelControl m_PropertyGridDescriptionLabel;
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
		private DevExpress.XtraBars.BarButtonItem m_BarButton_Cancel;
		private DevExpress.XtraBars.BarButtonItem m_BarButton_Help;
		private DevExpress.XtraBars.BarEditItem m_Progress_BarEditItem;
		private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar m_RepositoryItemProgressBar;
		private ControlHelpersControl m_ControlHelpersControl;

        public PropertyGridControlDesigner()
		{
			InitializeComponent();
			// Starts with only the Help link visible, so buttons appear only once IntroduceObject
			// has inspected an object.
			HideAllTollbarItems();
		}

		public void Clear()
		{
			m_PropertyGrid.SelectedObject = null;
			m_PropertyGridDescriptionLabel.Appearance.BackColor = Color.Empty;
			m_PropertyGridDescriptionLabel.Appearance.BackColor2 = Color.Empty;
			m_PropertyGridDescriptionLabel.Appearance.ImageIndex = -1;
			m_PropertyGridDescriptionLabel.Text = null;
		}

		private void HideAllTollbarItems()
		{
			foreach (DevExpress.XtraBars.BarItemLink l_BarItemLink in m_PropertyGridToolBar.ItemLinks)
			{
				if (l_BarItemLink.Item != m_BarButton_Help)
				{ 
					l_BarItemLink.Visible = false;
				}
			}
			// The label takes the control's width minus one Help button and an 8-pixel margin.
			m_PropertyGridDescriptionLabel.Width = this.Width - m_BarButton_Help.Width - 8;
			m_Progress_BarEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			m_BarButton_Calculate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
		}

		public void IntroduceObject(Object a_Object, String a_ObjectDescription, Int32 a_ImageIndex, Color a_BackColor1, Color a_BackColor2, String a_HelpRef)
		{
			m_PropertyGridDescriptionLabel.Text = a_ObjectDescription;
			m_PropertyGrid.SelectedObject = a_Object;
			m_PropertyGridDescriptionLabel.Appearance.BackColor = a_BackColor1;
            m_PropertyGridDescriptionLabel.Appearance.BackColor2 = a_BackColor2;
            m_PropertyGridDescriptionLabel.Appearance.ImageIndex = a_ImageIndex;
			Int32 l_CountVisible = 0;

			// A null object fails both interface checks, so both the Calculate button and the menu
			// stay hidden.
			if (a_Object as ICalculate == null)
			{ 
				m_BarButton_Calculate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			}
			else
			{
				m_BarButton_Calculate.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				l_CountVisible++;
			}

			if (a_Object as IObjectLoadSaveClipboard == null)
			{ 
				m_BarButton_MenuFileEtc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			}
			else
			{
				m_BarButton_MenuFileEtc.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				l_CountVisible++;
			}

			// Reserves one button width for each visible button plus Help. For example, with both
			// interfaces, a client width of 465 and a Help width of 24, the label gets 465 - 3 *
			// 24 - 8 = 385.
			m_PropertyGridDescriptionLabel.Width = ClientRectangle.Width - (l_CountVisible + 1) * m_BarButton_Help.Width - 8;
		}

		private void m_BarButton_Calculate_ItemClick(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			Type l_SenderType = sender.GetType();
			ICalculate l_ICalculate = m_PropertyGrid.SelectedObject as ICalculate;
			if (l_ICalculate != null)
			{
				// A null result means no background task, so no progress UI is shown and no events
				// are subscribed.
				m_TaskItem = l_ICalculate.Calculate();
				if (m_TaskItem != null)
				{
					ProgressBarVisibility(DevExpress.XtraBars.BarItemVisibility.Always);
					m_TaskItem.TaskStartedEvent += OnTaskStartedEvent;
					m_TaskItem.TaskProgressEvent += OnTaskProgressEvent;
					m_TaskItem.TaskCompletedEvent += OnTaskCompletedEvent;
				}
			}
		}
		
		void OnTaskStartedEvent(TaskItem a_TaskItemSender, EventArgs a_EventArgs)
		{
			m_BarButton_Cancel.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
		}

		void OnTaskProgressEvent(TaskItem a_TaskItemSender, EventArgs a_EventArgs)
		{
			// SetProgressBar marshals to the UI thread itself, so this line is fine from a worker
			// thread.
			SetProgressBar((Int32)a_TaskItemSender.ProgressPercent);
			if (a_TaskItemSender == null) return;
			// InvokeRequired required compares the thread ID of the
			// calling thread to the thread ID of the creating thread.
			// If these threads are different, it returns true.
			if (this.InvokeRequired)
			{
				TaskItemEventHandler a_Dele = new TaskItemEventHandler(OnTaskProgressEvent);
				this.Invoke(a_Dele, new Object[] { a_TaskItemSender, a_EventArgs });
			}
		}

		void OnTaskCompletedEvent(TaskItem a_TaskItemSender, EventArgs a_EventArgs)
		{
			// Hides the progress bar and the Cancel button and resets the progress to 0, then
			// redraws the map so it shows the finished results.
			ProgressBarVisibility(DevExpress.XtraBars.BarItemVisibility.Never);
			RefreshMap();
		}

		/// <summary>
		/// Hides the progress UI at once rather than waiting for the task's completion event.
		/// </summary>
		private void m_BarButton_Cancel_ItemClick(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (m_TaskItem != null)
			{ 
				m_TaskItem.Cancel();
			}
			ProgressBarVisibility(DevExpress.XtraBars.BarItemVisibility.Never);
		}

		/// <summary>
		/// The Cancel button and the progress bar are always toggled together, and the value is
		/// reset to 0 so that the next run starts from an empty bar.
		/// </summary>
		private void ProgressBarVisibility(DevExpress.XtraBars.BarItemVisibility l_BarItemVisibility)
		{ 
			m_BarButton_Cancel.Visibility = l_BarItemVisibility;
			m_Progress_BarEditItem.Visibility = l_BarItemVisibility;
			m_Progress_BarEditItem.EditValue = 0;
		}

		/// <summary>
		/// Finds the ObjectInspectorForm through the helper control, then looks in its owner form's
		/// controls for one named "m_MapControl". Nothing is redrawn if either lookup fails or the
		/// control is not a MapControl2D.
		/// </summary>
		private void RefreshMap()
		{
			ObjectInspectorForm l_ObjectInspectorForm = m_ControlHelpersControl.FindControlEx(typeof(ObjectInspectorForm)) as ObjectInspectorForm;
			if (l_ObjectInspectorForm != null)
			{
				Form l_OwnerForm = l_ObjectInspectorForm.Owner;
				MapControl2D l_MapControl2D = m_ControlHelpersControl.FindControl(l_OwnerForm.Controls, "m_MapControl") as MapControl2D;
				if (l_MapControl2D != null)
				{
					l_MapControl2D.ForceRedraw();
				}
			}
		}

		/// <summary>
		/// When called from another thread, the method re-enters itself on the UI thread through
		/// Invoke, and only the UI-thread call writes the value.
		/// </summary>
		public void SetProgressBar(Int32 a_Position)
		{
			if (this.InvokeRequired)
			{
				SetProgressBarMethod a_Method = new SetProgressBarMethod(SetProgressBar);
				this.Invoke(a_Method, new Object[] { a_Position });
			}
			else
				m_Progress_BarEditItem.EditValue = a_Position;
		}

		/// <summary>
		/// Disposing components also disposes the bar manager, which was created with that
		/// container.
		/// </summary>
		protected override void Dispose(Boolean disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// BeginInit/EndInit and SuspendLayout/ResumeLayout bracket the setup, so the bar manager
		/// and the progress repository item apply their settings once. The toolbar holds the label,
		/// Calculate, the file menu, Cancel and Help, and the status bar holds the progress bar at
		/// width 178.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			m_PropertyGridDescriptionLabel = new LabelControl();
			m_BarManager = new DevExpress.XtraBars.BarManager(components);
			m_PropertyGridToolBar = new DevExpress.XtraBars.Bar();
			m_ToolbarPseudoLabel = new DevExpress.XtraBars.BarStaticItem();
			m_BarButton_Calculate = new DevExpress.XtraBars.BarButtonItem();
			m_BarButton_MenuFileEtc = new DevExpress.XtraBars.BarSubItem();
			barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
			barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
			barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
			barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
			m_BarButton_Cancel = new DevExpress.XtraBars.BarButtonItem();
			m_BarButton_Help = new DevExpress.XtraBars.BarButtonItem();
			m_StatusBar = new DevExpress.XtraBars.Bar();
			m_Progress_BarEditItem = new DevExpress.XtraBars.BarEditItem();
			m_RepositoryItemProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			m_PropertyGrid = new PropertyGridPlus();
			m_ControlHelpersControl = new ControlHelpersControl();
			((ISupportInitialize)(m_BarManager)).BeginInit();
			((ISupportInitialize)(m_RepositoryItemProgressBar)).BeginInit();
			SuspendLayout();
			// 
			// m_PropertyGridDescriptionLabel
			// 
			m_PropertyGridDescriptionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			m_PropertyGridDescriptionLabel.Appearance.BackColor2 = Color.White;
			m_PropertyGridDescriptionLabel.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			m_PropertyGridDescriptionLabel.Appearance.ForeColor = Color.MidnightBlue;
			m_PropertyGridDescriptionLabel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			m_PropertyGridDescriptionLabel.Appearance.ImageAlign = ContentAlignment.MiddleLeft;
			m_PropertyGridDescriptionLabel.Appearance.Options.UseFont = true;
			m_PropertyGridDescriptionLabel.Appearance.Options.UseForeColor = true;
			m_PropertyGridDescriptionLabel.Appearance.Options.UseTextOptions = true;
			m_PropertyGridDescriptionLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			m_PropertyGridDescriptionLabel.AutoEllipsis = true;
			m_PropertyGridDescriptionLabel.AutoSizeMode = LabelAutoSizeMode.None;
			m_PropertyGridDescriptionLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			m_PropertyGridDescriptionLabel.ImageAlignToText = ImageAlignToText.LeftCenter;
			m_PropertyGridDescriptionLabel.Location = new Point(3, 3);
			m_PropertyGridDescriptionLabel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
			m_PropertyGridDescriptionLabel.Margin = new Padding(3, 2, 3, 4);
			m_PropertyGridDescriptionLabel.Name = "m_PropertyGridDescriptionLabel";
			m_PropertyGridDescriptionLabel.Padding = new Padding(8);
			m_PropertyGridDescriptionLabel.Size = new Size(282, 22);
			m_PropertyGridDescriptionLabel.TabIndex = 0;
			// 
			// m_BarManager
			// 
			m_BarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
				m_PropertyGridToolBar,
				m_StatusBar});
			m_BarManager.DockControls.Add(barDockControlTop);
			m_BarManager.DockControls.Add(barDockControlBottom);
			m_BarManager.DockControls.Add(barDockControlLeft);
			m_BarManager.DockControls.Add(barDockControlRight);
			m_BarManager.Form = this;
			m_BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
				m_BarButton_Calculate,
				m_BarButton_MenuFileEtc,
				barButtonItem2,
				m_ToolbarPseudoLabel,
				barButtonItem1,
				barButtonItem3,
				barButtonItem4,
				barButtonItem5,
				m_BarButton_Cancel,
				m_BarButton_Help,
				m_Progress_BarEditItem});
			m_BarManager.MainMenu = m_PropertyGridToolBar;
			m_BarManager.MaxItemId = 13;
			m_BarManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				m_RepositoryItemProgressBar});
			m_BarManager.ShowFullMenus = true;
			m_BarManager.StatusBar = m_StatusBar;
			// 
			// m_PropertyGridToolBar
			// 
			m_PropertyGridToolBar.BarName = "Custom 3";
			m_PropertyGridToolBar.DockCol = 0;
			m_PropertyGridToolBar.DockRow = 0;
			m_PropertyGridToolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			m_PropertyGridToolBar.FloatLocation = new Point(550, 131);
			m_PropertyGridToolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(m_ToolbarPseudoLabel),
				new DevExpress.XtraBars.LinkPersistInfo(m_BarButton_Calculate),
				new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, m_BarButton_MenuFileEtc, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
				new DevExpress.XtraBars.LinkPersistInfo(m_BarButton_Cancel),
				new DevExpress.XtraBars.LinkPersistInfo(m_BarButton_Help)});
			m_PropertyGridToolBar.OptionsBar.AllowQuickCustomization = false;
			m_PropertyGridToolBar.OptionsBar.DrawDragBorder = false;
			m_PropertyGridToolBar.OptionsBar.RotateWhenVertical = false;
			m_PropertyGridToolBar.OptionsBar.UseWholeRow = true;
			m_PropertyGridToolBar.Text = "Custom 3";
			// 
			// m_ToolbarPseudoLabel
			// 
			m_ToolbarPseudoLabel.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
			m_ToolbarPseudoLabel.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			m_ToolbarPseudoLabel.Id = 3;
			m_ToolbarPseudoLabel.Name = "m_ToolbarPseudoLabel";
			m_ToolbarPseudoLabel.TextAlignment = StringAlignment.Near;
			m_ToolbarPseudoLabel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			m_ToolbarPseudoLabel.Width = 120;
			// 
			// m_BarButton_Calculate
			// 
			m_BarButton_Calculate.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			m_BarButton_Calculate.Caption = "Go";
			m_BarButton_Calculate.Glyph = Resources.Start16x16;
			m_BarButton_Calculate.Id = 0;
			m_BarButton_Calculate.Name = "m_BarButton_Calculate";
			m_BarButton_Calculate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			m_BarButton_Calculate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(m_BarButton_Calculate_ItemClick);
			// 
			// m_BarButton_MenuFileEtc
			// 
			m_BarButton_MenuFileEtc.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			m_BarButton_MenuFileEtc.Glyph = Resources.FileAndClipboardMenu16x16;
			m_BarButton_MenuFileEtc.Id = 1;
			m_BarButton_MenuFileEtc.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(barButtonItem2),
				new DevExpress.XtraBars.LinkPersistInfo(barButtonItem1),
				new DevExpress.XtraBars.LinkPersistInfo(barButtonItem3, true),
				new DevExpress.XtraBars.LinkPersistInfo(barButtonItem4, true),
				new DevExpress.XtraBars.LinkPersistInfo(barButtonItem5)});
			m_BarButton_MenuFileEtc.Name = "m_BarButton_MenuFileEtc";
			m_BarButton_MenuFileEtc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// barButtonItem2
			// 
			barButtonItem2.Caption = "Open";
			barButtonItem2.Glyph = Resources.Open16x16;
			barButtonItem2.Id = 2;
			barButtonItem2.Name = "barButtonItem2";
			// 
			// barButtonItem1
			// 
			barButtonItem1.Caption = "Save";
			barButtonItem1.Glyph = Resources.SaveAs16x16;
			barButtonItem1.Id = 4;
			barButtonItem1.Name = "barButtonItem1";
			// 
			// barButtonItem3
			// 
			barButtonItem3.Caption = "Delete";
			barButtonItem3.Glyph = Resources.Cancel16x16;
			barButtonItem3.Id = 5;
			barButtonItem3.Name = "barButtonItem3";
			// 
			// barButtonItem4
			// 
			barButtonItem4.Caption = "Copy";
			barButtonItem4.Glyph = Resources.Copy16x16;
			barButtonItem4.Id = 6;
			barButtonItem4.Name = "barButtonItem4";
			// 
			// barButtonItem5
			// 
			barButtonItem5.Caption = "Paste";
			barButtonItem5.Glyph = Resources.Paste16x16;
			barButtonItem5.Id = 7;
			barButtonItem5.Name = "barButtonItem5";
			// 
			// m_BarButton_Cancel
			// 
			m_BarButton_Cancel.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			m_BarButton_Cancel.Caption = "?";
			m_BarButton_Cancel.Glyph = Resources.RedCross16x16;
			m_BarButton_Cancel.Id = 8;
			m_BarButton_Cancel.Name = "m_BarButton_Cancel";
			m_BarButton_Cancel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			m_BarButton_Cancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(m_BarButton_Cancel_ItemClick);
			// 
			// m_BarButton_Help
			// 
			m_BarButton_Help.Caption = "?";
			m_BarButton_Help.Glyph = Resources.QuestionMark16x16A;
			m_BarButton_Help.Id = 11;
			m_BarButton_Help.Name = "m_BarButton_Help";
			m_BarButton_Help.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// m_StatusBar
			// 
			m_StatusBar.BarName = "Custom 4";
			m_StatusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			m_StatusBar.DockCol = 0;
			m_StatusBar.DockRow = 0;
			m_StatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			m_StatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, m_Progress_BarEditItem, "", false, true, true, 178)});
			m_StatusBar.OptionsBar.AllowQuickCustomization = false;
			m_StatusBar.OptionsBar.DrawDragBorder = false;
			m_StatusBar.OptionsBar.UseWholeRow = true;
			m_StatusBar.Text = "Custom 4";
			// 
			// m_Progress_BarEditItem
			// 
			m_Progress_BarEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			m_Progress_BarEditItem.Caption = "barEditItem1";
			m_Progress_BarEditItem.Edit = m_RepositoryItemProgressBar;
			m_Progress_BarEditItem.Id = 12;
			m_Progress_BarEditItem.Name = "m_Progress_BarEditItem";
			// 
			// m_RepositoryItemProgressBar
			// 
			m_RepositoryItemProgressBar.Name = "m_RepositoryItemProgressBar";
			// 
			// m_PropertyGrid
			// 
			m_PropertyGrid.CategoryForeColor = Color.FromArgb(140, 116, 100);
			m_PropertyGrid.DocCommentDescription.AutoEllipsis = true;
			m_PropertyGrid.DocCommentDescription.Cursor = Cursors.Default;
			m_PropertyGrid.DocCommentDescription.Location = new Point(3, 20);
			m_PropertyGrid.DocCommentDescription.Name = "";
			m_PropertyGrid.DocCommentDescription.Size = new Size(459, 35);
			m_PropertyGrid.DocCommentDescription.TabIndex = 1;
			m_PropertyGrid.DocCommentImage = null;
			m_PropertyGrid.DocCommentTitle.Cursor = Cursors.Default;
			m_PropertyGrid.DocCommentTitle.Font = new Font("Tahoma", 9F, FontStyle.Bold);
			m_PropertyGrid.DocCommentTitle.Location = new Point(3, 3);
			m_PropertyGrid.DocCommentTitle.Name = "";
			m_PropertyGrid.DocCommentTitle.Size = new Size(459, 17);
			m_PropertyGrid.DocCommentTitle.TabIndex = 0;
			m_PropertyGrid.DocCommentTitle.UseMnemonic = false;
			m_PropertyGrid.Dock = DockStyle.Fill;
			m_PropertyGrid.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			m_PropertyGrid.LineColor = Color.FromArgb(247, 245, 241);
			m_PropertyGrid.Location = new Point(0, 28);
			m_PropertyGrid.Name = "m_PropertyGrid";
			m_PropertyGrid.Size = new Size(465, 250);
			m_PropertyGrid.TabIndex = 8;
			m_PropertyGrid.ToolbarVisible = false;
			m_PropertyGrid.ToolStrip.AccessibleName = "ToolBar";
			m_PropertyGrid.ToolStrip.AccessibleRole = AccessibleRole.ToolBar;
			m_PropertyGrid.ToolStrip.AllowMerge = false;
			m_PropertyGrid.ToolStrip.AutoSize = false;
			m_PropertyGrid.ToolStrip.CanOverflow = false;
			m_PropertyGrid.ToolStrip.Dock = DockStyle.None;
			m_PropertyGrid.ToolStrip.GripStyle = ToolStripGripStyle.Hidden;
			m_PropertyGrid.ToolStrip.Location = new Point(0, 1);
			m_PropertyGrid.ToolStrip.Name = "";
			m_PropertyGrid.ToolStrip.Padding = new Padding(2, 0, 1, 0);
			m_PropertyGrid.ToolStrip.Size = new Size(294, 25);
			m_PropertyGrid.ToolStrip.TabIndex = 1;
			m_PropertyGrid.ToolStrip.TabStop = true;
			m_PropertyGrid.ToolStrip.Text = "PropertyGridToolBar";
			m_PropertyGrid.ToolStrip.Visible = false;
			m_PropertyGrid.ViewBackColor = Color.FromArgb(253, 252, 251);
			// 
			// m_ControlHelpersControl
			// 
			m_ControlHelpersControl.Enabled = false;
			m_ControlHelpersControl.Location = new Point(145, 241);
			m_ControlHelpersControl.Name = "m_ControlHelpersControl";
			m_ControlHelpersControl.Size = new Size(317, 31);
			m_ControlHelpersControl.TabIndex = 9;
			m_ControlHelpersControl.Visible = false;
			// 
			// PropertyGridControlDesigner
			// 
			Controls.Add(m_ControlHelpersControl);
			Controls.Add(m_PropertyGrid);
			Controls.Add(m_PropertyGridDescriptionLabel);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			Name = "PropertyGridPlusControl";
			Size = new Size(465, 300);
			((ISupportInitialize)(m_BarManager)).EndInit();
			((ISupportInitialize)(m_RepositoryItemProgressBar)).EndInit();
			ResumeLayout(false);
		}

        static PropertyGridControlDesigner()
		{
		}
	}
}
