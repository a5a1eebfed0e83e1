/*
 * Binds a tree list to the profile list of a study and shows, in a holding control supplied from
 * outside, the detail control of whichever profile has focus. Moving focus goes through
 * OnFocusedNodeChanged to SetActiveProfile, which either reuses a cached control from the
 * dictionary or creates and registers a new one. The add, load, clear and remove operations first
 * change the study's collection, then rebind the tree list through RefreshAfterDataSourceChanges,
 * and then set the active profile or move focus. Profile-changed and unit-changed events only
 * redraw the existing rows. Initialize has to be called before any of these operations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using LibCore;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using LibPropagation;

namespace LibRadioControls {
	/// <summary>
	/// Lists the profiles of a PathProfileStudy in a tree list and shows the focused profile's
	/// PathProfileControl inside a separate holding control.
	/// </summary>
	public class PathProfileTreeViewControl : XtraUserControl {
		#region Private Members
		/// <summary>
		/// One detail control per profile, created lazily on first activation and reused
		/// afterwards. Keyed by profile reference, so two distinct objects with equal names get
		/// separate controls.
		/// </summary>
		private Dictionary<PathProfile, PathProfileControl> m_ProfileControlsCollection = 
			new Dictionary<PathProfile,PathProfileControl>(32);
		/// <summary>
		/// Provides the collection that the tree list is bound to, and is also searched when nodes
		/// are selected or removed.
		/// </summary>
		private PathProfileStudy m_PathProfileStudy;
		/// <summary>
		/// Supplied by the caller. This class only swaps the children of this control and never
		/// disposes it.
		/// </summary>
		private Control m_PathProfileHoldingControl;
		/// <summary>
		/// Re-entrancy guard for SelectActiveProfile; setting FocusedNode raises
		/// FocusedNodeChanged, which activates the profile again.
		/// </summary>
		private bool m_InSelectActiveProfile;
		#endregion

		#region Public Properties
		/// <summary>
		/// The setter only replaces the field. The tree list stays bound to the previous list and
		/// the cached controls stay in place until the next call to RefreshAfterDataSourceChanges.
		/// </summary>
		public PathProfileStudy PathProfileStudy {
			get { return m_PathProfileStudy; }
			set { m_PathProfileStudy = value; }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Only builds the designer components. No data is bound until Initialize runs.
		/// </summary>
		public PathProfileTreeViewControl() {
			InitializeComponent();
		}

		/// <summary>
		/// Must run before any other public member is used; the holding control and study are null
		/// until then. Subscribes to the static unit event once; the handler is removed on dispose.
		/// </summary>
		public void Initialize(PathProfileStudy a_PathProfileStudy, Control a_PathProfileHoldingControl) {
			m_PathProfileStudy = a_PathProfileStudy;
			m_PathProfileHoldingControl = a_PathProfileHoldingControl;
			// Wrapping the bind in BeginUpdate and EndUpdate gives a single redraw for the whole
			// list instead of one per node.
			m_TreeList.BeginUpdate();
			m_TreeList.DataSource = m_PathProfileStudy.PathProfileCollection.CollectionList;
			m_TreeList.EndUpdate();
			// Removing the handler before adding it means a second call to Initialize does not
			// subscribe twice, which would run RefreshDataSource twice on each unit change.
			DefaultUnits.UnitChangedEvent -= OnUnitChangedEvent;
			DefaultUnits.UnitChangedEvent += OnUnitChangedEvent;
		}

		/// <summary>
		/// Skips and logs a null control or a profile that already has one, so the profile-changed
		/// handler is attached only once per profile.
		/// </summary>
		private void RegisterPathProfileControl(PathProfileControl a_PathProfileControl) {
			if(a_PathProfileControl == null) {
				Log.Error(" A valid PathProfile control is expected in RegisterPathProfileControl(...)");
				return;
			}
			// A duplicate profile returns here before the handler is attached.
			// CreatePathProfileControl still shows the new control, but that control is not kept
			// in the dictionary.
			if(m_ProfileControlsCollection.ContainsKey(a_PathProfileControl.PathProfile)) {
				Log.Error("The PathProfile " + a_PathProfileControl.PathProfile.Name
				          + " is has PathProfileControl already created.");
				return;
			}
			m_ProfileControlsCollection.Add(a_PathProfileControl.PathProfile, a_PathProfileControl);
			// Every change to a registered profile refreshes all rows, which keeps the Length and
			// Bearing cells up to date.
			a_PathProfileControl.PathProfile.PathProfileChangedEvent += OnPathProfileChangedEvent;
		}

		/// <summary>
		/// Creates, caches and shows the control but does not fire the calculated event.
		/// SetActiveProfile fires it after this call returns.
		/// </summary>
		public void CreatePathProfileControl(PathProfile a_PathProfile) {
			PathProfileControl profileControl = new PathProfileControl(a_PathProfile);
			RegisterPathProfileControl(profileControl);
			ShowPathProfileControl(profileControl);
		}

		/// <summary>
		/// The holding control shows exactly one child at a time. GetActivePathProfileControl
		/// depends on that by reading Controls[0]. Clear removes the previous control without
		/// disposing it, so the control can still be reused from the dictionary.
		/// </summary>
		public void ShowPathProfileControl(PathProfileControl a_PathProfileControl) {
			Debug.Assert(a_PathProfileControl != null);
			// Suspending layout lets the removal and the addition cause a single layout pass.
			m_PathProfileHoldingControl.SuspendLayout();
			m_PathProfileHoldingControl.Controls.Clear();
			a_PathProfileControl.Dock = DockStyle.Fill;
			m_PathProfileHoldingControl.Controls.Add(a_PathProfileControl);
			m_PathProfileHoldingControl.ResumeLayout();
		}

		/// <summary>
		/// Returns null when nothing is shown or when the child is not a PathProfileControl.
		/// </summary>
		public PathProfileControl GetActivePathProfileControl() {
			Debug.Assert(m_PathProfileHoldingControl != null);
			if(m_PathProfileHoldingControl.Controls.Count == 0) {
				return null;
			}
			// The as cast returns null when the child is some other control type.
			return m_PathProfileHoldingControl.Controls[0] as PathProfileControl;
		}

		/// <summary>
		/// Null is ignored, which covers focus moving to no node. The calculated event fires on
		/// every activation, including when an existing control is reused.
		/// </summary>
		public void SetActiveProfile(PathProfile a_PathProfile) {
			if(a_PathProfile == null) {
				return;
			}
			if(m_ProfileControlsCollection.ContainsKey(a_PathProfile)) {
				PathProfileControl profileControl = m_ProfileControlsCollection[a_PathProfile];
				ShowPathProfileControl(profileControl);
			}
			else {
				CreatePathProfileControl(a_PathProfile);
			}
			// Fires after the control has been placed in the holding control, both for a new
			// control and for a reused one.
			a_PathProfile.FirePathProfileCalculatedEvent();
		}

		/// <summary>
		/// Removes the shown control from the cache and disposes it, but leaves its profile in the
		/// collection. Activating that profile again creates a new control. Disposing a WinForms
		/// control removes it from its parent, so the holding control is left empty.
		/// </summary>
		public void DeleteActiveProfileControl() {
			PathProfileControl pathProfileControl = GetActivePathProfileControl();
			if(pathProfileControl == null) {
				return;
			}
			m_ProfileControlsCollection.Remove(pathProfileControl.PathProfile);
			pathProfileControl.Dispose();
			pathProfileControl.Hide();
			pathProfileControl = null;
		}

		/// <summary>
		/// Setting DataSource to null first makes the tree list rebind. Reassigning the same list
		/// instance may not rebuild the nodes after items are added or removed.
		/// </summary>
		private void RefreshAfterDataSourceChanges() {
			m_TreeList.BeginUpdate();
			m_TreeList.DataSource = null;
			m_TreeList.DataSource = m_PathProfileStudy.PathProfileCollection.CollectionList;
			m_TreeList.EndUpdate();
			m_TreeList.Refresh();
		}

		/// <summary>
		/// Focus in the tree is not moved to the new profile here. Only the detail control changes,
		/// so the focused row may point at a different profile.
		/// </summary>
		public void CreateSinglePathProfile() {
			PathProfile pathProfile = m_PathProfileStudy.CreateProfile();
			RefreshAfterDataSourceChanges();
			SetActiveProfile(pathProfile);
		}

		/// <summary>
		/// Any rebinding that changes focus runs SetActiveProfile for the focused node first. The
		/// explicit call that follows then makes the added profile the one shown.
		/// </summary>
		public void AddPathProfile(PathProfile a_PathProfile) {
			m_PathProfileStudy.PathProfileCollection.Add(a_PathProfile);
			RefreshAfterDataSourceChanges();
			SetActiveProfile(a_PathProfile);
		}

		/// <summary>
		/// The path is remembered only when loading returns a profile. DoEvents runs even when
		/// nothing was loaded.
		/// </summary>
		public void LoadFromFile(string a_FullFileName) {
			// A null or empty name skips loading, so nothing is added and the remembered path
			// stays as it was.
			if(!String.IsNullOrEmpty(a_FullFileName)) {
				PathProfile pathProfile = PathProfile.Load(a_FullFileName);
				if(pathProfile != null) {
					AppSettings.Set(AppSettingsTypeEnum.User, "PathProfile.LastOpenedFullFileName",
					                a_FullFileName);
					AddPathProfile(pathProfile);
					// Moving focus raises FocusedNodeChanged, which calls SetActiveProfile again.
					// That call reuses the cached control and fires the calculated event a second
					// time, because the guard only blocks re-entry into SelectActiveProfile.
					SelectActiveProfile(pathProfile);
				}
			}
			// Processes pending window messages, such as repaints queued while the file was
			// loading.
			Application.DoEvents();
		}

		public void LoadFromFile() {
			// Falls back to the *.rcprf pattern when there is no remembered file or it has no
			// extension.
			string lastFullFileName = AppSettings.Get("PathProfile.LastOpenedFullFileName", String.Empty);
			string extension = System.IO.Path.GetExtension(lastFullFileName);
			if(String.IsNullOrEmpty(extension)) {
				extension = "*.rcprf";
			}
			// The filter string holds pairs of display text and pattern, separated by pipes, in
			// the standard file-dialog format.
			string filter = "(Path Profile Files *.rcprf)|*.rcprf|(All Files *.*)|*.*";
			string fileName = LibCore.Helpers.FileHelper.SelectFileName_Open(lastFullFileName, "Load Path Profile", extension, filter);
			if(!String.IsNullOrEmpty(extension)) {
				// LoadFromFile(string) ignores a null or empty file name.
				LoadFromFile(fileName);
			}
			Application.DoEvents();
		}

		/// <summary>
		/// Saves only the profile whose control is currently shown. When the holding control is
		/// empty, nothing is saved.
		/// </summary>
		public void SaveActiveProfile() {
			PathProfileControl pathProfileControl = GetActivePathProfileControl();
			if(pathProfileControl != null) {
				pathProfileControl.Save();
			}
		}

		/// <summary>
		/// The dictionary is cleared together with the collection, so no control is kept for a
		/// profile that is no longer listed.
		/// </summary>
		public void ClearAll() {
			// Runs first, while the shown control can still be found through the holding control,
			// so that control is disposed before the cache is cleared.
			DeleteActiveProfileControl();
			m_TreeList.BeginUpdate();
			m_PathProfileStudy.PathProfileCollection.Clear();
			m_ProfileControlsCollection.Clear();
			m_TreeList.EndUpdate();
			RefreshAfterDataSourceChanges();
		}

		/// <summary>
		/// The neighbour node is captured before the data source is rebound; it is the next node,
		/// or the previous one when the last node is removed.
		/// </summary>
		public void RemoveActiveProfile() {
			// With no focused node, nothing is removed and the data source is not rebound.
			TreeListNode activeNode = m_TreeList.FocusedNode;
			if(activeNode == null) {
				return;
			}
			
			TreeListNode nextNode = activeNode.NextNode;
			if(nextNode == null) {
				nextNode = activeNode.PrevNode;
			}
			// The profile to delete comes from the shown control, not from the focused record. The
			// two normally match because each focus change shows that profile's control.
			PathProfileControl pathProfileControl = GetActivePathProfileControl();
			if(pathProfileControl != null) {
				m_TreeList.BeginUpdate();
				// Deletion is by the key the shown profile is stored under, found by reference, so a
				// renamed profile, or another one now carrying its name, does not change which goes.
				foreach(KeyValuePair<string, PathProfile> entry in m_PathProfileStudy.PathProfileCollection.CollectionDictionary) {
					if(entry.Value == pathProfileControl.PathProfile) {
						m_PathProfileStudy.PathProfileCollection.Delete(entry.Key);
						break;
					}
				}
				pathProfileControl.Dispose();
				// Clearing the profile reference on the disposed control stops it from reaching
				// the deleted profile.
				pathProfileControl.PathProfile = null;
				pathProfileControl = null;
				m_TreeList.EndUpdate();
			}
			RefreshAfterDataSourceChanges();
			// Setting focus raises FocusedNodeChanged, which shows the neighbour's profile. When
			// the last profile has been removed, nextNode is null and SetActiveProfile ignores it.
			m_TreeList.FocusedNode = nextNode;
		}
		#endregion

		#region Private methods
		private void OnAddSingleProfile(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			CreateSinglePathProfile();
		}

		private PathProfile GetActivePathProfile() {
			// The as cast gives null for a record that is not a PathProfile, and SetActiveProfile
			// ignores null.
			PathProfile pathProfile = m_TreeList.GetDataRecordByNode(m_TreeList.FocusedNode) as PathProfile;
			return pathProfile;
		}

		/// <summary>
		/// Attached to FocusedNodeChanged in InitializeComponent. It runs both for user clicks and
		/// for focus changes made in code.
		/// </summary>
		private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e) {
			PathProfile pathProfile = GetActivePathProfile();
			SetActiveProfile(pathProfile);
		}

		/// <summary>
		/// Finds the node by the item's position in the collection list. This assumes node order
		/// matches list order; if the profile is not found, focus stays where it is.
		/// </summary>
		private void SelectActiveProfile(PathProfile a_PathProfile) {
			if(m_InSelectActiveProfile) {
				return;
			}
			m_InSelectActiveProfile = true;
			// Counts positions in the collection list so they can be matched against root nodes at
			// the same position.
			int index = 0;
			foreach(PathProfile pathProfile in m_PathProfileStudy.PathProfileCollection.CollectionList) {
				if(pathProfile == a_PathProfile) {
					m_TreeList.FocusedNode = m_TreeList.Nodes[index];
					break;
				}
				++index;
			}
			m_InSelectActiveProfile = false;
		}

		/// <summary>
		/// The length and bearing cells are formatted from unit-dependent values, so a unit change
		/// only needs a redraw of the existing rows.
		/// </summary>
		private void OnUnitChangedEvent(object sender, EventArgs e) {
			m_TreeList.RefreshDataSource();
		}

		/// <summary>
		/// The sender is not used. Any registered profile that changes refreshes every row.
		/// </summary>
		private void OnPathProfileChangedEvent(object sender, EventArgs e) {
			m_TreeList.RefreshDataSource();
		}
		#endregion

		#region XtraUserControl designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				// A static event keeps a reference to this control. Removing the handler stops
				// unit changes from reaching a disposed tree list.
				DefaultUnits.UnitChangedEvent -= OnUnitChangedEvent;
			}
			if( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.m_NameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.m_TreeList = new DevExpress.XtraTreeList.TreeList();
			this.m_CheckedColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.m_RepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.m_ProfileLengthColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.m_ProfileBearingColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.bar2 = new DevExpress.XtraBars.Bar();
			this.m_BarManager = new DevExpress.XtraBars.BarManager( this.components );
			this.m_TopMenuBar = new DevExpress.XtraBars.Bar();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.m_MenuItem_AddProfile_Single = new DevExpress.XtraBars.BarButtonItem();
			this.m_MenuItem_AddProfiles_AroundCenterPoint = new DevExpress.XtraBars.BarButtonItem();
			this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
			this.m_MenuItem_RemoveProfile_Highlighted = new DevExpress.XtraBars.BarButtonItem();
			this.m_MenuItem_RemoveProfile_Checked = new DevExpress.XtraBars.BarButtonItem();
			this.m_MenuItem_RemoveProfile_All = new DevExpress.XtraBars.BarButtonItem();
			this.m_StatusBar = new DevExpress.XtraBars.Bar();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			((System.ComponentModel.ISupportInitialize)(this.m_TreeList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_RepositoryItemCheckEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).BeginInit();
			this.SuspendLayout();
			// 
			// m_NameColumn
			// 
			this.m_NameColumn.Caption = " Name";
			this.m_NameColumn.FieldName = "Name";
			this.m_NameColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
			this.m_NameColumn.Name = "m_NameColumn";
			this.m_NameColumn.OptionsColumn.AllowEdit = false;
			this.m_NameColumn.OptionsColumn.AllowMove = false;
			this.m_NameColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.m_NameColumn.OptionsColumn.AllowSize = false;
			this.m_NameColumn.OptionsColumn.ReadOnly = true;
			this.m_NameColumn.OptionsColumn.ShowInCustomizationForm = false;
			this.m_NameColumn.Visible = true;
			this.m_NameColumn.VisibleIndex = 1;
			this.m_NameColumn.Width = 100;
			// 
			// m_TreeList
			// 
			this.m_TreeList.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(249, 250, 240);
			this.m_TreeList.Appearance.Empty.BackColor2 = System.Drawing.Color.White;
			this.m_TreeList.Appearance.Empty.Options.UseBackColor = true;
			this.m_TreeList.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(225, 232, 220);
			this.m_TreeList.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(225, 232, 220);
			this.m_TreeList.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
			this.m_TreeList.Appearance.EvenRow.Options.UseBackColor = true;
			this.m_TreeList.Appearance.EvenRow.Options.UseBorderColor = true;
			this.m_TreeList.Appearance.EvenRow.Options.UseForeColor = true;
			this.m_TreeList.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
			this.m_TreeList.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
			this.m_TreeList.Appearance.FocusedCell.Options.UseBackColor = true;
			this.m_TreeList.Appearance.FocusedCell.Options.UseForeColor = true;
			this.m_TreeList.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(210, 188, 184);
			this.m_TreeList.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
			this.m_TreeList.Appearance.FocusedRow.Options.UseBackColor = true;
			this.m_TreeList.Appearance.FocusedRow.Options.UseForeColor = true;
			this.m_TreeList.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(210, 188, 184);
			this.m_TreeList.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(210, 188, 184);
			this.m_TreeList.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
			this.m_TreeList.Appearance.FooterPanel.Options.UseBackColor = true;
			this.m_TreeList.Appearance.FooterPanel.Options.UseBorderColor = true;
			this.m_TreeList.Appearance.FooterPanel.Options.UseForeColor = true;
			this.m_TreeList.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(210, 188, 184);
			this.m_TreeList.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(210, 188, 184);
			this.m_TreeList.Appearance.GroupButton.Options.UseBackColor = true;
			this.m_TreeList.Appearance.GroupButton.Options.UseBorderColor = true;
			this.m_TreeList.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(224, 214, 211);
			this.m_TreeList.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(224, 214, 211);
			this.m_TreeList.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
			this.m_TreeList.Appearance.GroupFooter.Options.UseBackColor = true;
			this.m_TreeList.Appearance.GroupFooter.Options.UseBorderColor = true;
			this.m_TreeList.Appearance.GroupFooter.Options.UseForeColor = true;
			this.m_TreeList.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(224, 214, 211);
			this.m_TreeList.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(224, 214, 211);
			this.m_TreeList.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
			this.m_TreeList.Appearance.HeaderPanel.Options.UseBackColor = true;
			this.m_TreeList.Appearance.HeaderPanel.Options.UseBorderColor = true;
			this.m_TreeList.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.m_TreeList.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(240, 223, 220);
			this.m_TreeList.Appearance.HideSelectionRow.BorderColor = System.Drawing.Color.FromArgb(216, 195, 191);
			this.m_TreeList.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(124, 100, 111);
			this.m_TreeList.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.m_TreeList.Appearance.HideSelectionRow.Options.UseBorderColor = true;
			this.m_TreeList.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.m_TreeList.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(210, 188, 184);
			this.m_TreeList.Appearance.HorzLine.Options.UseBackColor = true;
			this.m_TreeList.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(249, 250, 240);
			this.m_TreeList.Appearance.OddRow.BorderColor = System.Drawing.Color.FromArgb(249, 250, 240);
			this.m_TreeList.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
			this.m_TreeList.Appearance.OddRow.Options.UseBackColor = true;
			this.m_TreeList.Appearance.OddRow.Options.UseBorderColor = true;
			this.m_TreeList.Appearance.OddRow.Options.UseForeColor = true;
			this.m_TreeList.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(252, 253, 247);
			this.m_TreeList.Appearance.Preview.BorderColor = System.Drawing.Color.FromArgb(252, 253, 247);
			this.m_TreeList.Appearance.Preview.Font = new System.Drawing.Font("Verdana", 7.5F);
			this.m_TreeList.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(124, 100, 111);
			this.m_TreeList.Appearance.Preview.Options.UseBackColor = true;
			this.m_TreeList.Appearance.Preview.Options.UseBorderColor = true;
			this.m_TreeList.Appearance.Preview.Options.UseFont = true;
			this.m_TreeList.Appearance.Preview.Options.UseForeColor = true;
			this.m_TreeList.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(249, 250, 240);
			this.m_TreeList.Appearance.Row.BorderColor = System.Drawing.Color.FromArgb(249, 250, 240);
			this.m_TreeList.Appearance.Row.ForeColor = System.Drawing.Color.Black;
			this.m_TreeList.Appearance.Row.Options.UseBackColor = true;
			this.m_TreeList.Appearance.Row.Options.UseBorderColor = true;
			this.m_TreeList.Appearance.Row.Options.UseForeColor = true;
			this.m_TreeList.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(227, 208, 205);
			this.m_TreeList.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
			this.m_TreeList.Appearance.SelectedRow.Options.UseBackColor = true;
			this.m_TreeList.Appearance.SelectedRow.Options.UseForeColor = true;
			this.m_TreeList.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(210, 188, 184);
			this.m_TreeList.Appearance.VertLine.Options.UseBackColor = true;
			this.m_TreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.m_CheckedColumn,
            this.m_NameColumn,
            this.m_ProfileLengthColumn,
            this.m_ProfileBearingColumn});
			this.m_TreeList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_TreeList.Location = new System.Drawing.Point(0, 26);
			this.m_TreeList.Name = "m_TreeList";
			this.m_TreeList.OptionsBehavior.AllowExpandOnDblClick = false;
			this.m_TreeList.OptionsSelection.InvertSelection = true;
			this.m_TreeList.OptionsSelection.MultiSelect = true;
			this.m_TreeList.OptionsSelection.UseIndicatorForSelection = true;
			this.m_TreeList.OptionsView.AutoWidth = false;
			this.m_TreeList.OptionsView.EnableAppearanceEvenRow = true;
			this.m_TreeList.OptionsView.EnableAppearanceOddRow = true;
			this.m_TreeList.OptionsView.ShowIndicator = false;
			this.m_TreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_RepositoryItemCheckEdit});
			this.m_TreeList.Size = new System.Drawing.Size(459, 459);
			this.m_TreeList.TabIndex = 9;
			this.m_TreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
			// 
			// m_CheckedColumn
			// 
			this.m_CheckedColumn.AllowIncrementalSearch = false;
			this.m_CheckedColumn.AppearanceCell.Options.UseTextOptions = true;
			this.m_CheckedColumn.Caption = "   √";
			this.m_CheckedColumn.ColumnEdit = this.m_RepositoryItemCheckEdit;
			this.m_CheckedColumn.FieldName = "Enabled";
			this.m_CheckedColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
			this.m_CheckedColumn.Name = "m_CheckedColumn";
			this.m_CheckedColumn.OptionsColumn.AllowMove = false;
			this.m_CheckedColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.m_CheckedColumn.OptionsColumn.AllowSize = false;
			this.m_CheckedColumn.OptionsColumn.AllowSort = false;
			this.m_CheckedColumn.OptionsColumn.FixedWidth = true;
			this.m_CheckedColumn.OptionsColumn.ShowInCustomizationForm = false;
			this.m_CheckedColumn.Visible = true;
			this.m_CheckedColumn.VisibleIndex = 0;
			this.m_CheckedColumn.Width = 36;
			// 
			// m_RepositoryItemCheckEdit
			// 
			this.m_RepositoryItemCheckEdit.AllowFocused = false;
			this.m_RepositoryItemCheckEdit.AutoHeight = false;
			this.m_RepositoryItemCheckEdit.Name = "m_RepositoryItemCheckEdit";
			// 
			// m_ProfileLengthColumn
			// 
			this.m_ProfileLengthColumn.Caption = "Length [km]";
			this.m_ProfileLengthColumn.FieldName = "Length";
			this.m_ProfileLengthColumn.Format.FormatString = "0.## km";
			this.m_ProfileLengthColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.m_ProfileLengthColumn.Name = "m_ProfileLengthColumn";
			this.m_ProfileLengthColumn.OptionsColumn.AllowEdit = false;
			this.m_ProfileLengthColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.m_ProfileLengthColumn.OptionsColumn.ReadOnly = true;
			this.m_ProfileLengthColumn.Visible = true;
			this.m_ProfileLengthColumn.VisibleIndex = 2;
			// 
			// m_ProfileBearingColumn
			// 
			this.m_ProfileBearingColumn.Caption = "Bearing [deg]";
			this.m_ProfileBearingColumn.FieldName = "Bearing";
			this.m_ProfileBearingColumn.Format.FormatString = "0.##";
			this.m_ProfileBearingColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.m_ProfileBearingColumn.Name = "m_ProfileBearingColumn";
			this.m_ProfileBearingColumn.OptionsColumn.AllowEdit = false;
			this.m_ProfileBearingColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.m_ProfileBearingColumn.OptionsColumn.ShowInCustomizationForm = false;
			this.m_ProfileBearingColumn.Visible = true;
			this.m_ProfileBearingColumn.VisibleIndex = 3;
			// 
			// bar2
			// 
			this.bar2.BarName = "Custom 2";
			this.bar2.DockCol = 0;
			this.bar2.DockRow = 0;
			this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar2.OptionsBar.AllowQuickCustomization = false;
			this.bar2.OptionsBar.DrawDragBorder = false;
			this.bar2.OptionsBar.UseWholeRow = true;
			this.bar2.Text = "Custom 2";
			// 
			// m_BarManager
			// 
			this.m_BarManager.Bars.AddRange( new DevExpress.XtraBars.Bar[] {
            this.m_TopMenuBar,
            this.m_StatusBar} );
			this.m_BarManager.DockControls.Add( this.barDockControlTop );
			this.m_BarManager.DockControls.Add( this.barDockControlBottom );
			this.m_BarManager.DockControls.Add( this.barDockControlLeft );
			this.m_BarManager.DockControls.Add( this.barDockControlRight );
			this.m_BarManager.Form = this;
			this.m_BarManager.Items.AddRange( new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.m_MenuItem_AddProfile_Single,
            this.m_MenuItem_AddProfiles_AroundCenterPoint,
            this.barSubItem2,
            this.m_MenuItem_RemoveProfile_Highlighted,
            this.m_MenuItem_RemoveProfile_Checked,
            this.m_MenuItem_RemoveProfile_All} );
			this.m_BarManager.MaxItemId = 7;
			this.m_BarManager.StatusBar = this.m_StatusBar;
			// 
			// m_TopMenuBar
			// 
			this.m_TopMenuBar.BarName = "Custom 2";
			this.m_TopMenuBar.DockCol = 0;
			this.m_TopMenuBar.DockRow = 0;
			this.m_TopMenuBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.m_TopMenuBar.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem1, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem2, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu)} );
			this.m_TopMenuBar.OptionsBar.AllowQuickCustomization = false;
			this.m_TopMenuBar.OptionsBar.DrawDragBorder = false;
			this.m_TopMenuBar.OptionsBar.UseWholeRow = true;
			this.m_TopMenuBar.Text = "Custom 2";
            this.m_TopMenuBar.Visible = false;
			// 
			// barSubItem1
			// 
			this.barSubItem1.Caption = "Add Profile";
			this.barSubItem1.Glyph = global::LibRadioControls.Properties.Resources.AddPathProfile16x16;
			this.barSubItem1.Id = 0;
			this.barSubItem1.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuItem_AddProfile_Single),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuItem_AddProfiles_AroundCenterPoint)} );
			this.barSubItem1.Name = "barSubItem1";
			// 
			// m_MenuItem_AddProfile_Single
			// 
			this.m_MenuItem_AddProfile_Single.Caption = "Add Single Profile";
			this.m_MenuItem_AddProfile_Single.Glyph = global::LibRadioControls.Properties.Resources.SinglePathProfile16x16A;
			this.m_MenuItem_AddProfile_Single.Id = 1;
			this.m_MenuItem_AddProfile_Single.Name = "m_MenuItem_AddProfile_Single";
			this.m_MenuItem_AddProfile_Single.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddSingleProfile);
			// 
			// m_MenuItem_AddProfiles_AroundCenterPoint
			// 
			this.m_MenuItem_AddProfiles_AroundCenterPoint.Caption = "Add Profiles around Center point";
			this.m_MenuItem_AddProfiles_AroundCenterPoint.Glyph = global::LibRadioControls.Properties.Resources.ProfileStar16x16;
			this.m_MenuItem_AddProfiles_AroundCenterPoint.Id = 2;
			this.m_MenuItem_AddProfiles_AroundCenterPoint.Name = "m_MenuItem_AddProfiles_AroundCenterPoint";
			// 
			// barSubItem2
			// 
			this.barSubItem2.Caption = "Remove Profile";
			this.barSubItem2.Glyph = global::LibRadioControls.Properties.Resources.Minus16x16;
			this.barSubItem2.Id = 3;
			this.barSubItem2.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuItem_RemoveProfile_Highlighted),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuItem_RemoveProfile_Checked),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuItem_RemoveProfile_All)} );
			this.barSubItem2.Name = "barSubItem2";
			// 
			// m_MenuItem_RemoveProfile_Highlighted
			// 
			this.m_MenuItem_RemoveProfile_Highlighted.Caption = "Remove Highlighted Profile";
			this.m_MenuItem_RemoveProfile_Highlighted.Glyph = global::LibRadioControls.Properties.Resources.Minus16x16;
			this.m_MenuItem_RemoveProfile_Highlighted.Id = 4;
			this.m_MenuItem_RemoveProfile_Highlighted.Name = "m_MenuItem_RemoveProfile_Highlighted";
			// 
			// m_MenuItem_RemoveProfile_Checked
			// 
			this.m_MenuItem_RemoveProfile_Checked.Caption = "Remove Checked Profiles";
			this.m_MenuItem_RemoveProfile_Checked.Id = 5;
			this.m_MenuItem_RemoveProfile_Checked.Name = "m_MenuItem_RemoveProfile_Checked";
			// 
			// m_MenuItem_RemoveProfile_All
			// 
			this.m_MenuItem_RemoveProfile_All.Caption = "Remove All";
			this.m_MenuItem_RemoveProfile_All.Id = 6;
			this.m_MenuItem_RemoveProfile_All.Name = "m_MenuItem_RemoveProfile_All";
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
			// 
			// PathProfileTreeViewControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_TreeList);
			this.Controls.Add( this.barDockControlLeft );
			this.Controls.Add( this.barDockControlRight );
			this.Controls.Add( this.barDockControlBottom );
			this.Controls.Add( this.barDockControlTop );
			this.Name = "PathProfileTreeViewControl";
			this.Size = new System.Drawing.Size(459, 507);
			((System.ComponentModel.ISupportInitialize)(this.m_TreeList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_RepositoryItemCheckEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		private TreeListColumn m_NameColumn;
		/// <summary>
		/// Protected, so derived controls can reach the tree list directly.
		/// </summary>
		protected TreeList m_TreeList;
		/// <summary>
		/// Bound to the Enabled field through the check editor. This is the only column whose cells
		/// can be edited.
		/// </summary>
		private TreeListColumn m_CheckedColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit m_RepositoryItemCheckEdit;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraBars.BarManager m_BarManager;
		private DevExpress.XtraBars.Bar m_TopMenuBar;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		/// <summary>
		/// Wired to OnAddSingleProfile, which calls CreateSinglePathProfile.
		/// </summary>
		private DevExpress.XtraBars.BarButtonItem m_MenuItem_AddProfile_Single;
		private DevExpress.XtraBars.Bar m_StatusBar;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem m_MenuItem_AddProfiles_AroundCenterPoint;
		private DevExpress.XtraBars.BarSubItem barSubItem2;
		private DevExpress.XtraBars.BarButtonItem m_MenuItem_RemoveProfile_Highlighted;
		private DevExpress.XtraBars.BarButtonItem m_MenuItem_RemoveProfile_Checked;
		private DevExpress.XtraBars.BarButtonItem m_MenuItem_RemoveProfile_All;
		/// <summary>
		/// Formatted with "0.## km", so a length of 7.5 shows as "7.5 km" and a length of 10 shows
		/// as "10 km".
		/// </summary>
		private TreeListColumn m_ProfileLengthColumn;
		/// <summary>
		/// Formatted with "0.##", so a bearing of 123.456 shows as "123.46" and a bearing of 45
		/// shows as "45".
		/// </summary>
		private TreeListColumn m_ProfileBearingColumn;
	}
}
