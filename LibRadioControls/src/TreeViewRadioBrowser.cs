/*
 * A user control that shows the radios of one propagation study as a tree and keeps the tree, the
 * study's check states and a shared object inspector in step. PopulateTreeList rebuilds the tree
 * from the study: one root row per radio, tagged with its SingleRadioPropagation, with optional
 * groups for field-strength matrices, interference matrices and contours beneath it. Menu buttons,
 * the popup menu, drag-and-drop and the clipboard all feed radios into AppendData or remove them
 * through the study, and each path ends by rebuilding the tree. Column 0 of every root row mirrors
 * the study's check state, which check-box edits, shift-range clicks, multi-selection and the
 * Select/Unselect/Invert commands all write through SetCheckState. The study and the map are
 * introduced from outside, and the progress bar methods may be called from any thread.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraBars;
using DevExpress.XtraPrinting;

using LibCore;
using LibCore.Geo;
using LibCore.Helpers;

using LibCore.Data;


using LibControls.Maps;

using LibRadioEngineering.Interfaces;


using LibPluginInterfaces;
using LibPropagation;
using LibControls;


namespace LibRadioControls
{  

    /// <summary>
    /// Summary description for TreeViewRadioBrowser.
    /// </summary>
    public partial class TreeViewRadioBrowser : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Extra per-row storage, exposed through ExtendedRowData; ClearAll empties it together
        /// with the study and tolerates it being null.
        /// </summary>
        [NonSerialized]
        protected HeteroDataStorage m_ExtendedRowData = new HeteroDataStorage();

        public HeteroDataStorage ExtendedRowData
        {
            get { return m_ExtendedRowData; }
            set { m_ExtendedRowData = value; }
        }
        /// <summary>
        /// Starts as an FM band and is only stored and returned through DefaultQueryBand here;
        /// Query and the new-radio editor use m_Band instead.
        /// </summary>
        protected Band m_DefaultQueryBand = new Band(BandType.BAND_FM);

        public Band DefaultQueryBand
        {
            get { return m_DefaultQueryBand; }
            set { m_DefaultQueryBand = value; }
        }

        [NonSerialized]
        private MemoryStream m_CopyPasteStream = null;

        [NonSerialized]
        protected bool m_IsInitializing = false;

        protected bool m_InProgress = false;          

        /// <summary>
        /// Shared by the custom cell drawing for radio rows; released in DisposeResources, which
        /// Dispose calls only when disposing with a component container present.
        /// </summary>
        private Font m_BoldFont = new Font("Tahoma", 8.25f, FontStyle.Bold);
 
        /// <summary>
        /// The study whose radios the tree shows; while it is null PopulateTreeList leaves the tree
        /// empty. The removal buttons, GetCheckedSingleRadios, GetAllSingleRadios and the
        /// check-state handlers use it without a null check, so IntroducePropagationStudy has to
        /// run before those are reached.
        /// </summary>
        protected PropagationStudyBase m_PropagationStudy = null;

        /// <summary>
        /// Used to centre the map on a radio and handed to the matrix profile inspector; while it
        /// is null, centring does nothing.
        /// </summary>
        protected MapControl2D m_MapControl2D = null;
        /// <summary>
        /// Row under the cursor when the popup menu was last opened; the menu handlers read it
        /// after the menu closes. Opening the menu over empty space does not reset it, so it can
        /// still hold an earlier row.
        /// </summary>
        protected TreeListNode m_PopupMenuNode = null;

        /// <summary>
        /// Shows or hides the top bar that holds Query, Add, the remove submenu and the export
        /// submenu.
        /// </summary>
        public bool MenuBarVisibility
        {
            get { return m_ManuBar.Visible; }
            set { m_ManuBar.Visible = value; }
        }

        /// <summary>
        /// Row that had focus before the latest focus change; the shift-click range in
        /// OnCheckStateChanged starts from it. PopulateTreeList resets it, because the old row no
        /// longer exists after a rebuild.
        /// </summary>
        TreeListNode m_PreviousFocusedNode = null;

        /// <summary>
        /// Country and band handed to the query form and the new-radio editor.
        /// </summary>
        public string m_Country;
        public Band m_Band = null;

        /// <summary>
        /// Only consulted by PopulateTreeList, to decide whether vacated radios are listed instead
        /// of the study's own radios.
        /// </summary>
        MacroPropagationStudy m_MacroPropagationStudy = null;

        public MacroPropagationStudy MacroPropagationStudy
        {
            get { return m_MacroPropagationStudy; }
            set { m_MacroPropagationStudy = value; }
        }

        public CreateNewRadioDelegate CreateNewRadio;

        /// <summary>
        /// Kept between queries so the dialog's inputs survive; Query replaces it only when its
        /// Band no longer matches m_Band.
        /// </summary>
        private RadioQueryForm m_RadioQueryForm = null;

        /// <summary>
        /// Row that copy, cut and SetDefaultActiveRadio treat as current. Mouse presses, focus
        /// changes and SetDefaultActiveRadio set it; ClearAll and ClearNodes reset it to null.
        /// </summary>
        TreeListNode m_ActiveTreeListNode = null;

        public TreeViewRadioBrowser()
        {
            // Must come before Initialize, which subscribes to the check editor that the designer
            // code creates.
            InitializeComponent();

            Initialize();
        }
        
        #region Dispose resources
        /// <summary>
        /// Called from Dispose before the component container is disposed.
        /// </summary>
        private void DisposeResources()
        {
            m_BoldFont.Dispose();
        }

        #endregion

        private void m_MenuButton_Query_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Query();
        }

        /// <summary>
        /// Routes toggles of the column-0 check boxes to OnCheckStateChanged. Each call adds one
        /// more subscription, so calling it again after the constructor makes every toggle handled
        /// more than once.
        /// </summary>
        public void Initialize()
        {
            m_RepositoryItemCheckEdit.CheckStateChanged += new EventHandler(OnCheckStateChanged);
        }

        public void IntroduceMapControl(LibControls.Maps.MapControl2D a_MapControl2D)
        {
            m_MapControl2D = a_MapControl2D;
        }

        /// <summary>
        /// Replacing the study rebuilds the tree at once; passing null empties it.
        /// </summary>
        public void IntroducePropagationStudy(PropagationStudyBase a_PropagationStudy)
        {
            m_PropagationStudy = a_PropagationStudy;
            PopulateTreeList();
        }

        /// <summary>
        /// The dialog is created lazily and rebuilt only when its Band differs from m_Band by !=,
        /// so repeated queries with the same band reopen the same form. Only an OK result with a
        /// non-null list is appended, and true is passed so the new radios are treated as checked.
        /// </summary>
        public void Query()
        {
            if (m_RadioQueryForm == null || m_RadioQueryForm.Band != m_Band)
            {
                m_RadioQueryForm = new RadioQueryForm(m_Country, m_Band);
            }

            DialogResult l_DialogResult = m_RadioQueryForm.ShowDialog();
            if (l_DialogResult == DialogResult.OK && m_RadioQueryForm.QueriedRadios != null)
            {
                AppendData(m_RadioQueryForm.QueriedRadios, true);
            }
        }

        /// <summary>
        /// Null or empty input returns before the tree is touched. Otherwise the study absorbs the
        /// radios, receiving the flag unchanged, and the tree is rebuilt from the study, so what
        /// appears is the study's content rather than the argument list. Without a study the
        /// rebuild only clears the tree.
        /// </summary>
        public virtual void AppendData(List<IRadio> a_RadioList, bool a_CheckNewRadios)
        {
            if (a_RadioList == null || a_RadioList.Count == 0)
            {
                return;
            }

            if (m_PropagationStudy != null)
            {
                m_PropagationStudy.AppendRadioList(a_RadioList, a_CheckNewRadios);
            }

            PopulateTreeList();
        }

        /// <summary>
        /// Clears study, extra row data and rows inside one update batch; DoEvents then lets
        /// pending repaints and messages run before the caller continues. The study is only cleared
        /// when it holds entries.
        /// </summary>
        public virtual void ClearAll()
        {
            m_ActiveTreeListNode = null;

            m_TreeList.BeginUpdate();

            if (m_PropagationStudy != null && m_PropagationStudy.Count > 0)
            {
                m_PropagationStudy.ClearStudy();
            }
            if (m_ExtendedRowData != null)
            {
                m_ExtendedRowData.Clear();
            }

            m_TreeList.Nodes.Clear();

            m_TreeList.EndUpdate();
            Application.DoEvents();
        }

        /// <summary>
        /// Removes the rows only; the study keeps its radios, so a later PopulateTreeList brings
        /// them all back.
        /// </summary>
        public virtual void ClearNodes()
        {
            m_TreeList.BeginUpdate();
            {
                m_TreeList.Nodes.Clear();
            }
            m_TreeList.EndUpdate();

            m_ActiveTreeListNode = null;
        }

        /// <summary>
        /// Builds the cells of a root row in column order: the study's check state for column 0
        /// (the Enabled check column), then call sign, frequency and station class code for the
        /// columns after it. A null result makes PopulateTreeList skip the radio. It reads
        /// m_PropagationStudy without a check; PopulateTreeList only calls it once the study is
        /// known to be non-null.
        /// </summary>
        protected virtual object[] GetTreeNodeColumnData(SingleRadioPropagation a_SingleRadioPropagation)
        {
            if (a_SingleRadioPropagation == null)
            {
                return null;
            }

            bool l_UseSpecial = m_PropagationStudy.GetCheckState(a_SingleRadioPropagation.Radio);
            object[] l_RowData = { l_UseSpecial, 
                                   a_SingleRadioPropagation.Radio.CallSign, 
                                   a_SingleRadioPropagation.Radio.Frequency, 
                                   a_SingleRadioPropagation.Radio.StationClassCode };
            return l_RowData;
        }

        /// <summary>
        /// Returns the text between the first '(' and the next ')', or the whole name when there is
        /// no such non-empty pair. Example: "Contour (60 dBu)" gives "60 dBu"; "Contour ()" and
        /// "Contour (60" come back unchanged; null or empty gives an empty string.
        /// </summary>
        private string ExtractDisplayName(string a_Name)
        {
            if (String.IsNullOrEmpty(a_Name))
            {
                return String.Empty;
            }

            int l_Index0 = a_Name.IndexOf('(');
            if (l_Index0 < 0)
            {
                return a_Name;
            }

            int l_Index1 = a_Name.IndexOf(')', l_Index0 + 1);
            if (l_Index1 < 0)
            {
                return a_Name;
            }

            int l_Length = l_Index1 - l_Index0 - 1;
            if (l_Length < 1)
            {
                return a_Name;
            }

            return a_Name.Substring(l_Index0 + 1, l_Index1 - l_Index0 - 1);
        }

        /// <summary>
        /// True when the contour collection holds at least one non-null contour whose
        /// IsValidContour is true. PopulateTreeList uses it so that a Contours group row is only
        /// added when at least one contour row will appear under it.
        /// </summary>
        private bool IsAvailableValidContours(SingleRadioPropagation a_SingleRadioPropagation)
        {
            if (a_SingleRadioPropagation.PropagationContoursCollection == null)
            {
                return false;
            }
            if (a_SingleRadioPropagation.PropagationContoursCollection.Count == 0)
            {
                return false;
            }

            List<ContourBase> l_ContourList = a_SingleRadioPropagation.PropagationContoursCollection.GetCollectionObjects<ContourBase>();
            foreach (ContourBase l_ContourBase in l_ContourList)
            {
                if (l_ContourBase != null && l_ContourBase.IsValidContour())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Rebuilds every row from the study inside one unbound load, first re-invoking itself on
        /// the UI thread when called from another thread. Focus is cleared and AutoFocusNewNode
        /// turned off so appending rows does not move focus and fire the focus handlers mid-build.
        /// Each early return still calls EndUnboundLoad, which the tree needs to leave load mode.
        /// </summary>
        protected virtual void PopulateTreeList()
        {
            if (InvokeRequired)
            {
                Invoke(new VoidPrototype(PopulateTreeList));
                return;
            }       

            GetActiveSingleRadioPropagation();

            // The old row is gone after Nodes.Clear, so a later shift-range must not start from
            // it.
            m_PreviousFocusedNode = null;

            m_TreeList.SetFocusedNode(null);
            m_TreeList.OptionsBehavior.AutoFocusNewNode = false;
            m_TreeList.BeginUnboundLoad();
            m_TreeList.Nodes.Clear();

            if (m_PropagationStudy == null)
            {
                m_TreeList.EndUnboundLoad();
                return;
            }

            List<LibPropagation.SingleRadioPropagation> l_SingleRadioPropagationList = null;
            // Normally the list is every radio of the study (false asks for all, checked or not,
            // as GetAllSingleRadios does). Only when a macro study is set, it shows vacated radios
            // and the study is an InterferingStudy, the list becomes the vacated radios of the
            // receiving radio; a null receiving radio leaves the tree empty.
            if (m_MacroPropagationStudy == null || !m_MacroPropagationStudy.ShowVacatedRadios || !(m_PropagationStudy is InterferingStudy))
            {
                l_SingleRadioPropagationList = m_PropagationStudy.GetSingleRadioPropagationList(false);
            }
            else
            {
                if (m_PropagationStudy is InterferingStudy)
                {
                    SingleRadioPropagation l_SingleRadioPropagationReceivingIx = ((InterferingStudy)m_PropagationStudy).SingleRadioPropagationReceivingIx;
                    if (l_SingleRadioPropagationReceivingIx != null)
                    {
                        l_SingleRadioPropagationList = l_SingleRadioPropagationReceivingIx.VacatedRadios;
                    }
                }
            }

            // An empty source leaves the tree empty but still closes the unbound load.
            if (l_SingleRadioPropagationList == null || l_SingleRadioPropagationList.Count == 0)
            {
                m_TreeList.EndUnboundLoad();
                return;
            }

       
            TreeListNode l_FirstTreeNode = null;
            TreeListNode l_SecondTreeNode = null;
            TreeListNode l_CurrentTreeNode = null;

            string l_DisplayName = null;
            object[] l_RowData;

            List<ContourBase> l_ContourList;

            foreach (SingleRadioPropagation l_SingleRadioPropagation in l_SingleRadioPropagationList)
            {
                // Radios without a name get no row at all, together with any matrices or contours
                // they carry.
                if (l_SingleRadioPropagation.Radio == null || l_SingleRadioPropagation.Radio.Name == null)
                {
                    continue;
                }

                l_RowData = GetTreeNodeColumnData(l_SingleRadioPropagation);
                if (l_RowData != null)
                {
                    // -------------------------------
                    // Radio root node
                    l_FirstTreeNode = m_TreeList.AppendNode(l_RowData, null);
                    // Every root carries its SingleRadioPropagation in Tag;
                    // GetSingleRadioPropagation, the selection helpers and the removal code all
                    // rely on that. ImageIndex becomes the state image through OnGetStateImage: 0
                    // radio, 1 field-strength matrices, 2 interference matrices, 3 contours,
                    // matching the image list order.
                    l_FirstTreeNode.Tag = l_SingleRadioPropagation;
                    l_FirstTreeNode.ImageIndex = 0;


                    // -------------------------------
                    // Check matrices
                    if (l_SingleRadioPropagation.PropagationMatricesCollection != null && l_SingleRadioPropagation.PropagationMatricesCollection.Count > 0)
                    {
                        // Group row: null in column 0 leaves its check cell empty, and its tag is
                        // the collection itself, which OnNodeSelected passes to the inspector as
                        // null.
                        l_SecondTreeNode = m_TreeList.AppendNode(new object[] { null, "FS Matrices"}, l_FirstTreeNode.Id);
                        l_SecondTreeNode.Tag = l_SingleRadioPropagation.PropagationMatricesCollection;
                        l_SecondTreeNode.ImageIndex = 1;

                        foreach (PropagationMatrix l_ItemPropagationMatrix in l_SingleRadioPropagation.PropagationMatricesCollection.CollectionList)
                        {
                            // Entries without a descriptor get no row even though the group row
                            // already exists, so a group can end up with no children.
                            if (l_ItemPropagationMatrix == null || l_ItemPropagationMatrix.PropagationMatrixDescriptor == null)
                            {
                                continue;
                            }

                            l_DisplayName = ExtractDisplayName(l_ItemPropagationMatrix.Name);

                            // The leaf's check cell shows the matrix's own Enabled flag; its label
                            // is the parenthesised part of the matrix name.
                            l_CurrentTreeNode = m_TreeList.AppendNode(new object[] { l_ItemPropagationMatrix.Enabled, l_DisplayName }, l_SecondTreeNode.Id);
                            l_CurrentTreeNode.Tag = l_ItemPropagationMatrix;
                            l_CurrentTreeNode.ImageIndex = 1;
                        }
                    }


                    // -------------------------------
                    // Check Interference matrices
                    if (l_SingleRadioPropagation.InterferenceMatrixCollection != null && l_SingleRadioPropagation.InterferenceMatrixCollection.Count > 0)
                    {
                        // Same layout as the field-strength group; entries without
                        // InterferenceSettings are skipped below.
                        l_SecondTreeNode = m_TreeList.AppendNode(new object[] { null, "Interference Matrices" }, l_FirstTreeNode.Id);
                        l_SecondTreeNode.Tag = l_SingleRadioPropagation.InterferenceMatrixCollection;
                        l_SecondTreeNode.ImageIndex = 2;

                        foreach (InterferenceMatrix l_ItemInterferenceMatrix in l_SingleRadioPropagation.InterferenceMatrixCollection.CollectionList)
                        {
                            if (l_ItemInterferenceMatrix == null || l_ItemInterferenceMatrix.InterferenceSettings == null)
                            {
                                continue;
                            }

                            l_DisplayName = ExtractDisplayName(l_ItemInterferenceMatrix.Name);

                            l_CurrentTreeNode = m_TreeList.AppendNode(new object[] { l_ItemInterferenceMatrix.Enabled, l_DisplayName }, l_SecondTreeNode.Id);
                            l_CurrentTreeNode.Tag = l_ItemInterferenceMatrix;
                            l_CurrentTreeNode.ImageIndex = 2;
                        }
                    }

                    // -------------------------------
                    // Clc Contours
                    if (IsAvailableValidContours(l_SingleRadioPropagation))
                    {
                        l_ContourList = l_SingleRadioPropagation.PropagationContoursCollection.GetCollectionObjects<ContourBase>();

                        // Unlike the two matrix groups, the Contours group row shows the
                        // collection's Enabled flag in its check cell.
                        l_SecondTreeNode = m_TreeList.AppendNode(new object[] { l_SingleRadioPropagation.PropagationContoursCollection.Enabled, "Contours" }, l_FirstTreeNode.Id);
                        l_SecondTreeNode.Tag = l_SingleRadioPropagation.PropagationContoursCollection;
                        l_SecondTreeNode.ImageIndex = 3;

                        foreach (ContourBase l_ContourBase in l_ContourList)
                        {
                            // Applies the same validity test as IsAvailableValidContours, so only
                            // contours that made the group appear get rows.
                            if (!l_ContourBase.IsValidContour())
                            {
                                continue;
                            }

                            l_DisplayName = ExtractDisplayName(l_ContourBase.Name);

                            l_CurrentTreeNode = m_TreeList.AppendNode(new object[] { l_ContourBase.Enabled, l_DisplayName }, l_SecondTreeNode.Id);
                            l_CurrentTreeNode.Tag = l_ContourBase;
                            l_CurrentTreeNode.ImageIndex = 3;
                        }
                    }
                }
            }

            m_TreeList.EndUnboundLoad();
        }

        /// <summary>
        /// Rebuilds the tree from the study; only returns early when the tree control does not
        /// exist.
        /// </summary>
        public virtual void UpdateTreeList()
        {           
            if (m_TreeList == null)
            {
                return;
            }

            TreeListNode l_TreeListNodeCurrentFocusedNode = m_TreeList.FocusedNode;

            SingleRadioPropagation l_CurrentSingleRadioPropagation = null;
            if (l_TreeListNodeCurrentFocusedNode != null)
            {
                l_CurrentSingleRadioPropagation = l_TreeListNodeCurrentFocusedNode.Tag as SingleRadioPropagation;
            }

            PopulateTreeList();
        }

        /// <summary>
        /// With null it falls back to the radio of the first visible row. Only root rows are then
        /// searched, by reference, and the match is both selected and focused; nothing changes when
        /// no root carries the radio.
        /// </summary>
        public void SetSelectedRadio(SingleRadioPropagation a_SelectedRadio)
        {
            if (a_SelectedRadio == null)
            {
                if (m_TreeList.Nodes != null && m_TreeList.Nodes.Count > 0)
                {
                    a_SelectedRadio = m_TreeList.GetNodeByVisibleIndex(0).Tag as SingleRadioPropagation;
                }
            }
            if (a_SelectedRadio == null)
            {
                return;
            }

            foreach (TreeListNode l_TreeListNode in m_TreeList.Nodes)
            {
                if (l_TreeListNode.Tag == a_SelectedRadio)
                {
                    m_TreeList.Selection.Set(l_TreeListNode);
                    m_TreeList.SetFocusedNode(l_TreeListNode);
                    break;
                }
            }
        }
   
        /// <summary>
        /// Walks up from any row to its root, so a matrix, interference or contour row resolves to
        /// the radio it belongs to; returns null when the root's tag is not a
        /// SingleRadioPropagation.
        /// </summary>
        public SingleRadioPropagation GetSingleRadioPropagation(TreeListNode a_TreeListNode)
        {
            if (a_TreeListNode == null)
            {
                return null;
            }

            TreeListNode l_TreeListNode = a_TreeListNode;
            while (l_TreeListNode.ParentNode != null)
            {
                l_TreeListNode = l_TreeListNode.ParentNode;
            }

            object l_Object = l_TreeListNode.Tag;
            if (l_Object == null)
            {
                return null;
            }

            if (l_Object is SingleRadioPropagation)
            {
                return l_Object as SingleRadioPropagation;
            }

            return null;
        }

        /// <summary>
        /// Radio of the focused row or of the root above it; null when no row has focus.
        /// </summary>
        public SingleRadioPropagation GetActiveSingleRadioPropagation()
        {
            TreeListNode l_FocusedNode = m_TreeList.FocusedNode;
            if (l_FocusedNode == null)
            {
                return null;
            }

            return GetSingleRadioPropagation(l_FocusedNode);
        }

        /// <summary>
        /// Same root search as SetSelectedRadio, but without the null fallback and using
        /// ReferenceEquals. Setting FocusedNode raises FocusedNodeChanged, which updates
        /// m_ActiveTreeListNode. Returns whether a root matched.
        /// </summary>
        public bool SetActiveSingleRadioPropagation(SingleRadioPropagation a_SingleRadioPropagation)
        {
            if (a_SingleRadioPropagation != null)
            {
                foreach (TreeListNode l_RootTreeListNode in m_TreeList.Nodes)
                {
                    if (ReferenceEquals(l_RootTreeListNode.Tag, a_SingleRadioPropagation))
                    {
                        m_TreeList.Selection.Set(l_RootTreeListNode);
                        m_TreeList.FocusedNode = l_RootTreeListNode;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Hooks for subclasses, called from OnNodeSelected before the inspector is updated; they
        /// do nothing here.
        /// </summary>
        protected virtual void OnActiveRadioSelected(SingleRadioPropagation a_AnalyzedSingleRadioPropagation)
        {
        }

        protected virtual void OnActiveMatrixSelected(PropagationMatrix a_PropagationMatrix)
        {
        }

        protected virtual void OnActiveInterferenceMatrixSelected(InterferenceMatrix a_InterferenceMatrix)
        {
        }

        /// <summary>
        /// Sends a clicked or focused row to the matching hook, then shows its object in the shared
        /// inspector. A radio row passes its IRadio rather than the propagation wrapper; group rows
        /// pass null. A null row does nothing at all, while a row with a null tag passes null and
        /// no title to the inspector.
        /// </summary>
        protected void OnNodeSelected(TreeListNode a_SelectedTreeNode)
        {
            // Both header colours stay white; nothing below changes them.
            Color l_HeaderBackColor = Color.White;
            Color l_HeaderForeColor = Color.White;

            object l_Tag = null;
            string l_InspectorTitle = null;

            if (a_SelectedTreeNode == null)
            {
                return;
            }

            l_Tag = a_SelectedTreeNode.Tag;
            if (l_Tag != null)
            {
                if (l_Tag is SingleRadioPropagation)
                {
                    OnActiveRadioSelected(l_Tag as SingleRadioPropagation);
                    l_Tag = ((SingleRadioPropagation)l_Tag).Radio;
                }
                else if (l_Tag is PropagationMatrix)
                {
                    OnActiveMatrixSelected(l_Tag as PropagationMatrix);
                }
                else if (l_Tag is InterferenceMatrix)
                {
                    OnActiveInterferenceMatrixSelected(l_Tag as InterferenceMatrix);
                }
                else if (l_Tag is PropagationContourCollection)
                {
                    l_Tag = null;
                }
                else if (
                      l_Tag is PropagationMatrixCollection ||
                      l_Tag is PropagationContourCollection ||
                      l_Tag is InterferenceMatrixCollection
                    )
                {
                    l_Tag = null;
                }

                // Read after the swaps above, so a radio row's title comes from the IRadio's Name
                // and group rows get no title.
                l_InspectorTitle = ObjectHelper.GetPropertyValue(l_Tag, "Name") as string;
            
                // Matrix rows also load the matrix, together with the map control, into the
                // profile inspector.
                if (l_Tag is PropagationMatrix)
                {
                    PropagationMatrixProfileInspactor.IntroduceMatrix(m_MapControl2D, l_Tag as PropagationMatrix);
                }
            }

            ObjectInspector.Instance.ShowObjectInGenericInspector(l_Tag, l_InspectorTitle, -1, l_HeaderBackColor, l_HeaderForeColor, null);
        }

        /// <summary>
        /// Sends the focused row to the inspector again; with no focused row nothing happens.
        /// </summary>
        public void ForceActiveNodeReSelect()
        {
            OnNodeSelected(m_TreeList.FocusedNode);
        }     
 
        /// <summary>
        /// Opens the editor at the mouse position with the current country and band. A created
        /// radio is appended as checked through AppendData; a null result or any exception is only
        /// logged.
        /// </summary>
        private void CreateNewRadioViaEditor()
        {
            try
            {
                IRadio l_NewRadio = CreateNewRadioControl.CreateNewRadioViaEditor(MousePosition, m_Country, m_Band);
                if (l_NewRadio != null)
                {
                    List<IRadio> l_NewIRadioList = new List<IRadio>(1);
                    l_NewIRadioList.Add(l_NewRadio);
                    AppendData(l_NewIRadioList, true);
                }
                else
                {
                    Log.Error("Error while createing Radio");
                }
            }
            catch (Exception e)
            {
                Log.Error("Error while createing Radio", e);
            }
        }

        /// <summary>
        /// Records focus changes: the old row feeds the shift-range logic and the new one becomes
        /// the active row.
        /// </summary>
        private void OnTreeListFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (e != null)
            {
                m_PreviousFocusedNode = e.OldNode;
                m_ActiveTreeListNode = e.Node;
            }
        }

        /// <summary>
        /// The right button focuses the row under the cursor, or clears focus over empty space,
        /// then opens the context menu for that row and column. The left button re-runs the
        /// selection for the hit row, so the inspector follows the click even when focus did not
        /// change.
        /// </summary>
        private void m_TreeList_MouseUp(object sender, MouseEventArgs e)
        {
            TreeListHitInfo l_TreeListHitInfo = m_TreeList.CalcHitInfo(new Point(e.X, e.Y));
            if (e.Button == MouseButtons.Right)
            {
                m_TreeList.FocusedNode = l_TreeListHitInfo.Node;
                ShowPopupMenu(l_TreeListHitInfo.Node, l_TreeListHitInfo.Column);
            }
            
            if (l_TreeListHitInfo == null)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                m_ActiveTreeListNode = l_TreeListHitInfo.Node;
                OnNodeSelected(l_TreeListHitInfo.Node);
            }
        }

        private void m_MenuButton_NewRadio_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {          
            CreateNewRadioViaEditor();
        }

        /// <summary>
        /// Lets StartProgressBar re-invoke itself on the UI thread with its text argument.
        /// </summary>
        public delegate void StartProgressBarPrototype(string a_ProgressText);

        /// <summary>
        /// Shows the status bar with the text and starts the timer that animates the bar (50 ms
        /// ticks). Invoke blocks the calling thread until the UI thread has done this.
        /// </summary>
        public void StartProgressBar(string a_ProgressText)
        {
            if (InvokeRequired)
            {
                StartProgressBarPrototype l_Prototype = new StartProgressBarPrototype(StartProgressBar);
                Invoke(l_Prototype, new object[] { a_ProgressText });
                return;
            }

            m_StatusBar.Visible = true;
            m_StatusBarMessage.Caption = a_ProgressText;
            m_ProgressTimer.Enabled = true;
        }

        /// <summary>
        /// Undoes StartProgressBar. The bar's value and direction are kept, so the next start
        /// resumes the animation where it stopped.
        /// </summary>
        public void StopProgressBar()
        {
            if (InvokeRequired)
            {
                Invoke(new VoidPrototype(StopProgressBar));
                return;
            }

            m_ProgressTimer.Enabled = false;
            m_StatusBar.Visible = false;
            m_StatusBarMessage.Caption = String.Empty;
        }

        /// <summary>
        /// Bounces the bar between 0 and 100 with no real progress behind it; the bar's Tag holds
        /// the direction, defaulting to +1. Example: value 99 with step +1 gives 100, which stores
        /// -1 in Tag and shows 100; later ticks show 99, 98 and so on until 0 stores +1 again.
        /// </summary>
        private void OnProgressTimer(object sender, EventArgs e)
        {
            int l_Step = 1;
            if (m_ProgressBar.Tag != null && m_ProgressBar.Tag is int)
            {
                l_Step = (int)m_ProgressBar.Tag;
            }

            // A stored step of zero is treated as +1 so the bar cannot stall.
            if (l_Step == 0)
            {
                l_Step = 1;
            }

            int l_CurrentValue = 0;
            if (m_ProgressBar.EditValue != null && m_ProgressBar.EditValue is int)
            {
                l_CurrentValue = (int)m_ProgressBar.EditValue;
            }

            l_CurrentValue += l_Step;
            if (l_CurrentValue >= 100)
            {
                l_Step = -1;
                m_ProgressBar.Tag = l_Step;                
            }
            else if (l_CurrentValue <= 0)
            {
                l_Step = 1;
                m_ProgressBar.Tag = l_Step;
            }

            m_ProgressBar.EditValue = l_CurrentValue;
        }

        /// <summary>
        /// Called by the status bar's X button; does nothing here, subclasses override it to stop
        /// their work.
        /// </summary>
        protected virtual void CancelOperation()
        {
        }

        private void m_CancelProgressButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CancelOperation();
        }

        /// <summary>
        /// Fills the freshly cleared popup menu. On a radio row's check column it offers Select
        /// All, Unselect All and Invert, told apart by Name in
        /// OnPopupMenuItemClick_CheckMarkSelectionOperation, and returns without Paste. Other
        /// columns of a radio row get centring, modulation change, cut, copy and delete. Every case
        /// apart from the check column, including empty space and child rows, ends with Paste. New
        /// items are created each time the menu opens.
        /// </summary>
        protected virtual void PopulatePopupMenu(object a_ClickedObject, TreeListColumn a_ClickedColumn)
        {
            if (a_ClickedObject is SingleRadioPropagation)
            {
                if (a_ClickedColumn != null && a_ClickedColumn.FieldName == "Enabled")
                {
                    BarButtonItem l_SelectAll = new BarButtonItem();
                    l_SelectAll.Caption = "Select All";
                    l_SelectAll.Id = 100;
                    l_SelectAll.Name = "SelectAll";
                    l_SelectAll.ItemClick += new ItemClickEventHandler(OnPopupMenuItemClick_CheckMarkSelectionOperation);
                    m_PopupMenu.AddItem(l_SelectAll);

                    BarButtonItem l_UnselectAll = new BarButtonItem();
                    l_UnselectAll.Caption = "Unselect All";
                    l_UnselectAll.Id = 101;
                    l_UnselectAll.Name = "UnselectAll";
                    l_UnselectAll.ItemClick += new ItemClickEventHandler(OnPopupMenuItemClick_CheckMarkSelectionOperation);
                    m_PopupMenu.AddItem(l_UnselectAll);

                    BarButtonItem l_Inver = new BarButtonItem();
                    l_Inver.Caption = "Invert";
                    l_Inver.Id = 102;
                    l_Inver.Name = "Invert";
                    l_Inver.ItemClick += new ItemClickEventHandler(OnPopupMenuItemClick_CheckMarkSelectionOperation);
                    m_PopupMenu.AddItem(l_Inver);

                    return;
                }

                // Not Checkboxes
                BarButtonItem l_CenterItem = new BarButtonItem();
                l_CenterItem.Caption = "Center Map On Radio";
                l_CenterItem.Id = 100;
                l_CenterItem.Name = "CenterMapOnRadio";
                l_CenterItem.ItemClick += new ItemClickEventHandler(OnPopupMenuItemClick_CenterMapOnRadio);
                m_PopupMenu.AddItem(l_CenterItem);

                BarButtonItem l_ChangeModulationTypeItem = new BarButtonItem();
                l_ChangeModulationTypeItem.Caption = "Change Modulation Type";
                l_ChangeModulationTypeItem.Id = 110;
                l_ChangeModulationTypeItem.Name = "ChangeModulationType";
                l_ChangeModulationTypeItem.ItemClick += new ItemClickEventHandler(OnPopupMenuItemClick_ChangeModulationType);
                m_PopupMenu.AddItem(l_ChangeModulationTypeItem);

                BarButtonItem l_CutItem = new BarButtonItem();
                l_CutItem.Caption = "Cut";
                l_CutItem.Id = 112;
                l_CutItem.Name = "CutItem";
                l_CutItem.ItemClick += new ItemClickEventHandler(OnPopupMenuItemClick_CutItem);
                m_PopupMenu.AddItem(l_CutItem);

                BarButtonItem l_CopyItem = new BarButtonItem();
                l_CopyItem.Caption = "Copy";
                l_CopyItem.Id = 114;
                l_CopyItem.Name = "CopyItem";
                l_CopyItem.ItemClick += new ItemClickEventHandler(OnPopupMenuItemClick_CopyItem);
                m_PopupMenu.AddItem(l_CopyItem);

                BarButtonItem l_DeleteItem = new BarButtonItem();
                l_DeleteItem.Caption = "Delete";
                l_DeleteItem.Id = 118;
                l_DeleteItem.Name = "DeleteItem";
                l_DeleteItem.ItemClick += new ItemClickEventHandler(OnPopupMenuItemClick_DeleteItem);
                m_PopupMenu.AddItem(l_DeleteItem);
            }

            BarButtonItem l_PasteItem = new BarButtonItem();
            l_PasteItem.Caption = "Paste";
            l_PasteItem.Id = 116;
            l_PasteItem.Name = "PasteItem";
            l_PasteItem.ItemClick += new ItemClickEventHandler(OnPopupMenuItemClick_PasteItem);
            m_PopupMenu.AddItem(l_PasteItem);
        } 

        /// <summary>
        /// Old links are cleared first so items from the previous opening do not pile up; the
        /// clicked row is stored for the handlers and the menu appears at the screen cursor
        /// position.
        /// </summary>
        private void ShowPopupMenu(TreeListNode a_ClickedNode, TreeListColumn a_ClickedColumn)
        {                
            m_PopupMenu.ClearLinks();

            object l_ClickedObject = null; 
            if (a_ClickedNode != null)
            {
                l_ClickedObject = a_ClickedNode.Tag;                
                m_PopupMenuNode = a_ClickedNode;
            }
            PopulatePopupMenu(l_ClickedObject, a_ClickedColumn);

            m_PopupMenu.ShowPopup(Control.MousePosition);
        }

        /// <summary>
        /// Acts on the row the menu was opened on; returns quietly for non-radio rows, radios
        /// without a location, or when no map is set.
        /// </summary>
        private void OnPopupMenuItemClick_CenterMapOnRadio(object sender, ItemClickEventArgs e)
        {
            if (m_PopupMenuNode == null)
            {
                return;
            }

            object l_ActiveObject = m_PopupMenuNode.Tag;
            if (l_ActiveObject == null)
            {
                return;
            }

            SingleRadioPropagation l_SingleRadioPropagation = l_ActiveObject as SingleRadioPropagation;
            if (l_SingleRadioPropagation == null)
            {
                return;
            }

            if (l_SingleRadioPropagation.Radio == null)
            {
                return;
            }

            LatLon l_RadioLocationLatLon = l_SingleRadioPropagation.Radio.LocationLatLon;
            if (l_RadioLocationLatLon.IsEmpty)
            {
                return;
            }

            if (m_MapControl2D != null)
            {
                m_MapControl2D.SetMapCenter(l_RadioLocationLatLon);
            }
        }

        /// <summary>
        /// The popup row only gates the action; the selection decides which radios change. The
        /// editor starts with the first selected row's modulation (empty when that row is not a
        /// radio), and on OK the chosen name is written to every selected radio row while non-radio
        /// rows are skipped.
        /// </summary>
        private void OnPopupMenuItemClick_ChangeModulationType(object sender, ItemClickEventArgs e)
        {
            if (m_PopupMenuNode == null)
            {
                return;
            }

            TreeListMultiSelection l_TreeListSelection = m_TreeList.Selection;
            if (l_TreeListSelection == null || l_TreeListSelection.Count < 1)
            {
                return;
            }


            // Get first active modulation name
            string l_ModulationName = String.Empty;
            TreeListNode l_TreeListNode = l_TreeListSelection[0];
            SingleRadioPropagation l_SingleRadioPropagation = l_TreeListNode.Tag as SingleRadioPropagation;
            if (l_SingleRadioPropagation != null)
            {
                l_ModulationName = l_SingleRadioPropagation.Radio.Modulation;
            }

            // Get new ModulationName
            UIModalEditorDialog l_ModalEditor = UIModalEditorDialog.EditObject(
                "LibRadioControls.ModulationEditor",
                "Select Modulation Type", true, l_ModulationName,
                Control.MousePosition);

            // Owned by the main form so the dialog stays in front of it.
            l_ModalEditor.Owner = MainFormReference.MainForm;

            DialogResult l_DialogResult = l_ModalEditor.ShowDialog();
            if (l_DialogResult == DialogResult.OK)
            {
                l_ModulationName = l_ModalEditor.EditedObject as string;

                // Select set themfor all selected radios
                foreach (TreeListNode l_RadioTreeListNode in l_TreeListSelection)
                {
                    l_SingleRadioPropagation = l_RadioTreeListNode.Tag as SingleRadioPropagation;
                    if (l_SingleRadioPropagation != null)
                    {
                        l_SingleRadioPropagation.Radio.Modulation = (string)l_ModulationName.Clone();
                    }
                }
            }
        }

        /// <summary>
        /// Each of the three commands acts on every root row, not only the selected ones.
        /// </summary>
        private void OnPopupMenuItemClick_CheckMarkSelectionOperation(object sender, ItemClickEventArgs e)
        {
            BarItem l_BarItem = e.Item;
            if (l_BarItem == null)
            {
                return;
            }

            if (l_BarItem.Name == "SelectAll")
            {
                SetSelectStateToAll(true, WhichObjectEnum.All);
            }
            if (l_BarItem.Name == "UnselectAll")
            {
                SetSelectStateToAll(false, WhichObjectEnum.All);
            }
            if (l_BarItem.Name == "Invert")
            {
                InvertStateToAll(WhichObjectEnum.All);
            }
        }

        /// <summary>
        /// Reads the checked radios from the study rather than the tree; GetCheckedRadios reads
        /// column 0 of the root rows instead.
        /// </summary>
        public List<SingleRadioPropagation> GetCheckedSingleRadios()
        {
            return m_PropagationStudy.GetSingleRadioPropagationList(true);
        }

        /// <summary>
        /// Comes straight from the study, whatever the tree currently shows, for example while it
        /// lists vacated radios.
        /// </summary>
        public List<SingleRadioPropagation> GetAllSingleRadios()
        {
            return m_PropagationStudy.GetSingleRadioPropagationList(false);
        }

        /// <summary>
        /// The values look like bit flags, but every caller compares them with ==, so only exact
        /// values choose a branch and All (0xFF) is handled as the radio case.
        /// </summary>
        protected enum WhichObjectEnum
        {
            Radio = 0x01,
            RadioMatrices = 0x02,
            RadioContours = 0x04,
            AllMatrices = 0x08,
            AllContours = 0x10,
            All = 0xFF
        }

        /// <summary>
        /// All or Radio sets both the wrapper's Enabled flag and the study's check state; the
        /// matrix and contour values set a collection's Enabled flag instead. Any other value
        /// changes nothing.
        /// </summary>
        private void SetSelectStateToSingleRadio(SingleRadioPropagation a_SingleRadioPropagation, bool a_SelectState, WhichObjectEnum a_WhichObjectEnum)
        {
            if (a_SingleRadioPropagation == null)
            {
                return;
            }

            // Radio
            if (a_WhichObjectEnum == (WhichObjectEnum.All) || a_WhichObjectEnum == (WhichObjectEnum.Radio))
            {
                a_SingleRadioPropagation.Enabled = a_SelectState;
                m_PropagationStudy.SetCheckState(a_SingleRadioPropagation.Radio, a_SelectState);
            }
            
            else if (a_WhichObjectEnum == WhichObjectEnum.RadioMatrices || a_WhichObjectEnum == WhichObjectEnum.AllMatrices)
            {
                if (a_SingleRadioPropagation.PropagationMatricesCollection != null)
                {
                    a_SingleRadioPropagation.PropagationMatricesCollection.Enabled = a_SelectState;
                }
            }
            else if (a_WhichObjectEnum == WhichObjectEnum.RadioContours || a_WhichObjectEnum == WhichObjectEnum.AllContours)
            {
                if (a_SingleRadioPropagation.PropagationMatricesCollection != null)
                {
                    a_SingleRadioPropagation.PropagationMatricesCollection.Enabled = a_SelectState;
                }
            }
        }
  
        /// <summary>
        /// Applies the state to every root row in one update batch, writing both the study (through
        /// SetSelectStateToSingleRadio) and column 0 of the row so they agree. Column 0 is written
        /// whichever object kind was requested; roots with a null tag are skipped.
        /// </summary>
        private void SetSelectStateToAll(bool a_SelectState, WhichObjectEnum a_WhichObjectEnum)
        {            
            m_TreeList.BeginUpdate();
            {
                TreeListNode l_SingleRadioTreeNode;
                for (int l_IndexRootNode = 0; l_IndexRootNode < m_TreeList.Nodes.Count; l_IndexRootNode++)
                {
                    l_SingleRadioTreeNode = m_TreeList.Nodes[l_IndexRootNode];
                    if (l_SingleRadioTreeNode != null && l_SingleRadioTreeNode.Tag != null)
                    {
                        SetSelectStateToSingleRadio(l_SingleRadioTreeNode.Tag as SingleRadioPropagation, a_SelectState, a_WhichObjectEnum);
                        l_SingleRadioTreeNode.SetValue(0, a_SelectState);
                    }
                }
            }
            m_TreeList.EndUpdate();
        }

        /// <summary>
        /// Flips each root radio's check state in the study and writes the result to column 0. The
        /// method returns as soon as a root's tag is not a SingleRadioPropagation, leaving later
        /// roots unchanged; only All or Radio flips anything.
        /// </summary>
        private void InvertStateToAll(WhichObjectEnum a_WhichObjectEnum)
        {
            m_TreeList.BeginUpdate();
            {
                SingleRadioPropagation l_SingleRadioPropagation;
                TreeListNode l_TreeListNode;
                bool l_CheckState;
                for (int l_IndexRootNode = 0; l_IndexRootNode < m_TreeList.Nodes.Count; l_IndexRootNode++)
                {
                    l_TreeListNode = m_TreeList.Nodes[l_IndexRootNode];
                    if (l_TreeListNode != null && l_TreeListNode.Tag != null)
                    {
                        l_SingleRadioPropagation = l_TreeListNode.Tag as SingleRadioPropagation;
                        if (l_SingleRadioPropagation == null)
                        {
                            return;
                        }

                        if (a_WhichObjectEnum == WhichObjectEnum.All || a_WhichObjectEnum == WhichObjectEnum.Radio)
                        {
                            l_CheckState = !m_PropagationStudy.GetCheckState(l_SingleRadioPropagation.Radio);
                            m_PropagationStudy.SetCheckState(l_SingleRadioPropagation.Radio, l_CheckState);
                            l_TreeListNode.SetValue(0, l_CheckState);
                        }
                    }
                }
            }
            m_TreeList.EndUpdate();
        }

        /// <summary>
        /// Handles a toggle of a column-0 check box. A plain toggle writes the box's new value for
        /// the focused row's radio. With Shift alone held (Ctrl+Shift takes the plain path) and an
        /// earlier focused row, every visible row between the previous and current focus takes the
        /// previous row's value.
        /// </summary>
        private void OnCheckStateChanged(object sender, EventArgs a_EventArgs)
        {
            CheckEdit l_CheckEdit = sender as CheckEdit;
            if (l_CheckEdit == null)
            {
                return;
            }

            SingleRadioPropagation l_SingleRadioPropagation = GetActiveSingleRadioPropagation();
            if (l_SingleRadioPropagation == null)
            {
                return;
            }
            if ((ModifierKeys == Keys.Shift) && m_PreviousFocusedNode != null)
            {
                bool l_NewState = true;

                // A group row holds null in column 0, so starting a range from one leaves the
                // default of true.
                object l_PreviousNodeCheckedValue = m_PreviousFocusedNode.GetValue(0);
                if (l_PreviousNodeCheckedValue is bool)
                {
                    l_NewState = (bool)l_PreviousNodeCheckedValue;
                }

                // Example: previous focus at visible index 5, current at 2, so indices 2 to 5 are
                // visited. Child rows resolve to their root radio, so one radio may be set several
                // times in a single range.
                int l_PrevIndex = m_TreeList.GetVisibleIndexByNode(m_PreviousFocusedNode);
                int l_CurrIndex = m_TreeList.GetVisibleIndexByNode(m_TreeList.FocusedNode);
                SingleRadioPropagation l_CurrentSingleRadioPropagation;
                for (int l_Index = System.Math.Min(l_PrevIndex, l_CurrIndex); l_Index <= System.Math.Max(l_PrevIndex, l_CurrIndex); l_Index++)
                {
                    l_CurrentSingleRadioPropagation = GetSingleRadioPropagation(m_TreeList.GetNodeByVisibleIndex(l_Index));
                    if (l_CurrentSingleRadioPropagation != null)
                    {
                        m_PropagationStudy.SetCheckState(l_CurrentSingleRadioPropagation.Radio, l_NewState);
                        UpdateCheckStateOfTreeListNode(l_CurrentSingleRadioPropagation);
                    }
                }
            }
            else
            {
                // The study is written first and the row refreshed from it, so the study decides
                // what column 0 shows.
                m_PropagationStudy.SetCheckState(l_SingleRadioPropagation.Radio, l_CheckEdit.Checked);
                UpdateCheckStateOfTreeListNode(l_SingleRadioPropagation);
            }
        }

        /// <summary>
        /// Linear search over root rows by reference; returns null when the radio has no row.
        /// </summary>
        private TreeListNode GetNode(SingleRadioPropagation a_SingleRadioPropagation)
        {
            TreeListNode l_TreeListNode;
            SingleRadioPropagation l_SingleRadioPropagation;
            for (int l_Index = 0; l_Index < m_TreeList.Nodes.Count; l_Index++)
            {
                l_TreeListNode = m_TreeList.Nodes[l_Index];
                if (l_TreeListNode == null)
                {
                    continue;
                }

                l_SingleRadioPropagation = l_TreeListNode.Tag as SingleRadioPropagation;
                if (l_SingleRadioPropagation == a_SingleRadioPropagation)
                {
                    return l_TreeListNode;
                }
            }

            return null;
        }

        /// <summary>
        /// Copies the study's check state into column 0 of the radio's root row; callers use it
        /// after writing the study so tree and study agree.
        /// </summary>
        protected void UpdateCheckStateOfTreeListNode(SingleRadioPropagation a_SingleRadioPropagation)
        {
            if (a_SingleRadioPropagation == null)
            {
                return;
            }
            if (a_SingleRadioPropagation.Radio == null)
            {
                return;
            }
            if (m_PropagationStudy == null)
            {
                return;
            }

            bool l_CheckState = m_PropagationStudy.GetCheckState(a_SingleRadioPropagation.Radio);

            TreeListNode l_TreeListNode = GetNode(a_SingleRadioPropagation);
  
            if (l_TreeListNode != null)
            {
                l_TreeListNode.SetValue(0, l_CheckState);
            }
        }

        /// <summary>
        /// Paints rows by tag type. The focused row gets a blue gradient while the tree has focus
        /// and grey otherwise; other radio rows are green and bold and return before the child-row
        /// step, and matrix rows and groups get their own colours. For child rows, a column after
        /// the first with an empty caption keeps default drawing; column 1 paints its background
        /// and text across the full client width so long names are not cut at the column edge, and
        /// every later captioned column is marked handled without drawing.
        /// </summary>
        private void OnTreeListCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.Node == null)        
            {
                return;
            }

            if (e.Node.Tag == null)
            {
                return;
            }

            // Specific radio colors
            if (e.Node == m_TreeList.FocusedNode)
            {
                if (m_TreeList.Focused)
                {
                    e.Appearance.ForeColor = Color.FromArgb(250, 250, 250);
                    e.Appearance.BackColor = Color.FromArgb(86, 161, 255);
                    e.Appearance.BackColor2 = Color.FromArgb(16, 16, 64);
                    e.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                }
                else
                {
                    e.Appearance.ForeColor = Color.FromArgb(250, 250, 250);
                    e.Appearance.BackColor = Color.FromArgb(227, 227, 227);
                    e.Appearance.BackColor2 = Color.FromArgb(189, 189, 189);
                    e.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                }

                if (e.Node.Tag is SingleRadioPropagation)
                {                    
                    e.Appearance.Font = m_BoldFont;
                }
            }
            else // Not focused node
            {
                if (e.Node.Tag is SingleRadioPropagation)
                {
                    e.Appearance.ForeColor = Color.FromArgb(91, 106, 83);
                    e.Appearance.BackColor = Color.FromArgb(221, 246, 165);
                    e.Appearance.BackColor2 = Color.FromArgb(212, 234, 156);
                    e.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                    e.Appearance.Font = m_BoldFont;
                    return;
                }

                if (e.Node.Tag is PropagationMatrixCollection)
                {
                    e.Appearance.ForeColor = Color.DarkBlue;
                    e.Appearance.BackColor = Color.FromArgb(255, 251, 223);
                    e.Appearance.BackColor2 = Color.FromArgb(255, 245, 181); 
                    e.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                }
                if (e.Node.Tag is InterferenceMatrixCollection)
                {
                    e.Appearance.ForeColor = Color.FromArgb(91, 106, 83);
                    e.Appearance.BackColor = Color.FromArgb(253, 254, 238);
                    e.Appearance.BackColor2 = Color.FromArgb(245, 248, 232); 
                    e.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                }
                if (e.Node.Tag is PropagationMatrix)
                {
                    e.Appearance.ForeColor = Color.DarkBlue;
                    e.Appearance.BackColor = Color.FromArgb(255, 251, 223);
                    e.Appearance.BackColor2 = Color.FromArgb(255, 245, 181);
                    e.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                }
                if (e.Node.Tag is InterferenceMatrix)
                {
                    e.Appearance.ForeColor = Color.FromArgb(91, 106, 83);
                    e.Appearance.BackColor = Color.FromArgb(253, 254, 238);
                    e.Appearance.BackColor2 = Color.FromArgb(245, 248, 232);
                    e.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                }
            }

            if (e.Node.ParentNode != null)        
            {
                if (e.Column.VisibleIndex > 0)
                {
                    if (String.IsNullOrEmpty(e.Column.Caption))
                    {
                        return;
                    }

                    e.Appearance.BorderColor = e.Appearance.BackColor;

                    if (e.Column.VisibleIndex == 1)
                    {
                        Rectangle l_CalcRectangle = e.Bounds;
                        Rectangle l_Total = new Rectangle(
                            l_CalcRectangle.X,
                            e.Bounds.Y,
                            m_TreeList.ClientRectangle.Width,
                            e.Bounds.Height);

                        e.Appearance.DrawBackground(e.Cache, l_Total);
                        e.Appearance.DrawString(e.Cache, e.CellText, l_Total);
                    }

                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Uses each row's ImageIndex, set by PopulateTreeList, as its state image from the image
        /// list.
        /// </summary>
        private void OnGetStateImage(object sender, GetStateImageEventArgs e)
        {
            e.NodeImageIndex = e.Node.ImageIndex;
        }      

        public virtual void OnSelectionChanged(object sender, EventArgs e)
        {
            // A selection of one node is left alone. With several nodes selected, every other
            // selected node copies column 0 of the first node, and radio rows also push that value
            // into the study. Nothing is copied when column 0 of the first node holds no bool.
            TreeListMultiSelection l_TreeListMultiSelection = m_TreeList.Selection;
            if (l_TreeListMultiSelection == null || l_TreeListMultiSelection.Count <= 1)
            {
                return;
            }

            TreeListNode l_MainTreeListNode = l_TreeListMultiSelection[0];
            object l_MainCheckValue = l_MainTreeListNode.GetValue(0);
            if (!(l_MainCheckValue is bool))
            {
                return;
            }
            bool l_CheckState = (bool)l_MainCheckValue;

            SingleRadioPropagation l_SingleRadioPropagation;
            foreach (TreeListNode l_ChildTreeListNode in l_TreeListMultiSelection)
            {
                if (l_ChildTreeListNode != l_MainTreeListNode)
                {
                    l_ChildTreeListNode.SetValue(0, l_CheckState);
                    l_SingleRadioPropagation = l_ChildTreeListNode.Tag as SingleRadioPropagation;
                    if (l_SingleRadioPropagation != null)
                    {
                        m_PropagationStudy.SetCheckState(l_SingleRadioPropagation.Radio, l_CheckState);
                    }
                }
            }
        }

        /// <summary>
        /// Let callers batch several tree changes into one repaint; each BeginUpdate needs a
        /// matching EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {           
            m_TreeList.BeginUpdate();
        }

        public void EndUpdate()
        {           
            m_TreeList.EndUpdate();
        }

        public void DisableSorting()
        {
            if (InvokeRequired)
            {
                Invoke(new VoidPrototype(DisableSorting));
            }
        }

        public void EnableSorting()
        {
            if (InvokeRequired)
            {
                Invoke(new VoidPrototype(EnableSorting));
            }
        }

        /// <summary>
        /// Focus entering the tree shows the focused row in the inspector again.
        /// </summary>
        private void OnEnterTreeList(object sender, EventArgs e)
        {
            OnNodeSelected(m_TreeList.FocusedNode);
        }  

        /// <summary>
        /// Clears the study, the extra row data and the tree.
        /// </summary>
        private void m_MenuButton_RemoveAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ClearAll();
        }

        /// <summary>
        /// Radios among the selected rows; child rows in the selection add nothing. With an empty
        /// selection it falls back to the focused row, if that row is a radio.
        /// </summary>
        public List<SingleRadioPropagation> GetHighligetdRadios()
        {
            List<SingleRadioPropagation> l_SingleRadioPropagationList = new List<SingleRadioPropagation>();

            SingleRadioPropagation l_SingleRadioPropagation;
            TreeListMultiSelection l_TreeListMultiSelection = m_TreeList.Selection;
            if (l_TreeListMultiSelection == null || l_TreeListMultiSelection.Count == 0)
            {
                if (m_TreeList.FocusedNode != null)
                {
                    l_SingleRadioPropagation = m_TreeList.FocusedNode.Tag as SingleRadioPropagation;
                    if (l_SingleRadioPropagation != null)
                    {
                        l_SingleRadioPropagationList.Add(l_SingleRadioPropagation);
                    }
                }
            }
            else
            {
                foreach (TreeListNode l_RadioTreeListNode in l_TreeListMultiSelection)
                {
                    l_SingleRadioPropagation = l_RadioTreeListNode.Tag as SingleRadioPropagation;
                    if (l_SingleRadioPropagation != null)
                    {
                        l_SingleRadioPropagationList.Add(l_SingleRadioPropagation);
                    }
                }
            }
            return l_SingleRadioPropagationList;
        }

        /// <summary>
        /// Reads column 0 of the root rows rather than the study, so it reports what the tree
        /// shows; a checked root whose tag is not a radio adds null.
        /// </summary>
        public List<SingleRadioPropagation> GetCheckedRadios()
        {
            List<SingleRadioPropagation> l_SingleRadioPropagationList = new List<SingleRadioPropagation>();

            TreeListMultiSelection l_TreeListMultiSelection = m_TreeList.Selection;
            object l_CheckState;
            foreach (TreeListNode l_MainTreeListNode in m_TreeList.Nodes)
            {
                l_CheckState = l_MainTreeListNode.GetValue(0);
                if (l_CheckState is bool && (bool)l_CheckState)
                {
                    l_SingleRadioPropagationList.Add(l_MainTreeListNode.Tag as SingleRadioPropagation);
                }
            }
            return l_SingleRadioPropagationList;
        }

        /// <summary>
        /// One entry per root row, null where the tag is not a SingleRadioPropagation.
        /// </summary>
        public List<SingleRadioPropagation> GetAllRadios()
        {
            List<SingleRadioPropagation> l_SingleRadioPropagationList = new List<SingleRadioPropagation>();
            foreach (TreeListNode l_MainTreeListNode in m_TreeList.Nodes)
            {
                l_SingleRadioPropagationList.Add(l_MainTreeListNode.Tag as SingleRadioPropagation);
            }
            return l_SingleRadioPropagationList;
        }

        /// <summary>
        /// Subclasses return true to take over a double click before the inspector window is
        /// toggled.
        /// </summary>
        protected virtual bool OnCustomDoubleClick()
        {
            return false;
        }

        /// <summary>
        /// Rows without a tag do nothing, and rows that have both a parent and children (the group
        /// rows) hide the inspector. Root radios and leaf rows go to OnCustomDoubleClick first and
        /// otherwise toggle the inspector window.
        /// </summary>
        private void OnDoubleClick(object sender, EventArgs e)
        {
            TreeListNode l_TreeListNode = m_TreeList.FocusedNode;
            if (l_TreeListNode == null)
            {
                return;
            }
            if (l_TreeListNode.Tag == null)
            {
                return;
            }
            if (l_TreeListNode.ParentNode != null && l_TreeListNode.HasChildren)
            {
                ObjectInspectorForm.Instance.SetVisibility(false);
                return;
            }

            if (OnCustomDoubleClick())
            {
                return;
            }

            ObjectInspectorForm.Instance.ToggleVisibility();
        }

        /// <summary>
        /// Removes every radio the study has checked, then rebuilds the tree.
        /// </summary>
        private void m_MenuButton_RemoveSelected_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {           
            m_PropagationStudy.GetSingleRadioPropagationList(true);
            m_PropagationStudy.RemoveCheckedRadios();
            PopulateTreeList();
        }

        /// <summary>
        /// Removes the radios among the selected rows and then moves the selection to a neighbour,
        /// so the user does not lose their place. Child rows in the selection are ignored; nothing
        /// happens if no radio row is selected.
        /// </summary>
        private void m_MenuButton_RemoveHighlighted_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {            
            SingleRadioPropagation l_SingleRadioPropagation;
            List<SingleRadioPropagation> l_CandidatesForRemove = new List<SingleRadioPropagation>();
 
            TreeListMultiSelection l_TreeListMultiSelection = m_TreeList.Selection;
            if (l_TreeListMultiSelection == null || l_TreeListMultiSelection.Count < 1)
            {
                return;
            }

            foreach (TreeListNode l_RadioTreeListNode in l_TreeListMultiSelection)
            {
                l_SingleRadioPropagation = l_RadioTreeListNode.Tag as SingleRadioPropagation;
                if (l_SingleRadioPropagation != null)
                {
                    l_CandidatesForRemove.Add(l_SingleRadioPropagation);
                }
            }
            
            if (l_CandidatesForRemove.Count == 0)
            {
                return;
            }            

            bool l_FoundLastSelectedObject = false;
            SingleRadioPropagation l_PrevSingleRadioPropagation = null;
            // The first selected radio in selection order is the anchor. Example: roots A, B, C, D
            // with B and C selected: A is passed, B sets the flag, C is skipped as a candidate and
            // D becomes the neighbour. When no later root survives, the neighbour stays null and
            // SetSelectedRadio falls back to the first visible row.
            SingleRadioPropagation l_LastSingleRadioPropagation = l_CandidatesForRemove[0];
            foreach (TreeListNode l_RootTreeListNode in m_TreeList.Nodes)
            {
                l_SingleRadioPropagation = l_RootTreeListNode.Tag as SingleRadioPropagation;
                if (l_SingleRadioPropagation != null)
                {
                    if (l_FoundLastSelectedObject && !l_CandidatesForRemove.Contains(l_SingleRadioPropagation))
                    {
                        l_PrevSingleRadioPropagation = l_SingleRadioPropagation;
                        break;
                    }

                    if (l_SingleRadioPropagation == l_LastSingleRadioPropagation)
                    {
                        l_FoundLastSelectedObject = true;
                    }
                }
            }
            
            // The tree must be rebuilt before selecting the neighbour, because the old rows no
            // longer match the study.
            m_PropagationStudy.RemoveRadios(l_CandidatesForRemove, GridListStateEnum.Both);
            PopulateTreeList();
            SetSelectedRadio(l_PrevSingleRadioPropagation);
        }

        /// <summary>
        /// Writes the tree as currently shown to the chosen file; cancelling the dialog does
        /// nothing.
        /// </summary>
        private void m_btnExportToExcel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveFileDialog l_SaveFileDialog = new SaveFileDialog();
            l_SaveFileDialog.Filter = "Excel (*.xls)|*.xls|All files (*.*)|*.*";
            
            DialogResult l_DialogResult = l_SaveFileDialog.ShowDialog();
            if (l_DialogResult == DialogResult.OK)
            {
                string l_FileName = l_SaveFileDialog.FileName;
                m_TreeList.ExportToXls(l_FileName);
            }
        }

        /// <summary>
        /// Keeps the active row when it is still a root row; otherwise, including when it is a
        /// child row, it falls back to the first root, then selects and focuses that row's radio.
        /// With no rows it clears the active row.
        /// </summary>
        public void SetDefaultActiveRadio()
        {
            if (m_TreeList.Nodes == null || m_TreeList.Nodes.Count == 0)
            {
                m_ActiveTreeListNode = null;
                return;
            }

            if (m_ActiveTreeListNode == null)
            {
                m_ActiveTreeListNode = m_TreeList.Nodes.FirstNode;
            }
            else if (m_TreeList.Nodes.IndexOf(m_ActiveTreeListNode) < 0)
            {
                m_ActiveTreeListNode = m_TreeList.Nodes.FirstNode;
            }

            if (m_ActiveTreeListNode != null)
            {
                SetActiveSingleRadioPropagation(m_ActiveTreeListNode.Tag as SingleRadioPropagation);
            }
        }

        /// <summary>
        /// Sorting reorders the roots, so the active radio is selected and focused again
        /// afterwards.
        /// </summary>
        private void OnSortingDone(object sender, EventArgs e)
        {
            SetDefaultActiveRadio();
        }

        /// <summary>
        /// A left press updates the active row and the inspector; a right press only records the
        /// row, so copy and cut act on the row the menu opens over. A press over empty space sets
        /// the active row to null.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            TreeListHitInfo l_TreeListHitInfo = m_TreeList.CalcHitInfo(new Point(e.X, e.Y));
            if (l_TreeListHitInfo == null)
            {
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                m_ActiveTreeListNode = l_TreeListHitInfo.Node;
                OnNodeSelected(l_TreeListHitInfo.Node);
                
            }
            else if (e.Button == MouseButtons.Right)
            {
                m_ActiveTreeListNode = l_TreeListHitInfo.Node;
            }
        }

        /// <summary>
        /// Every drag over the tree is accepted as a copy; the drop handler decides whether the
        /// data is usable.
        /// </summary>
        private void m_TreeList_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy; 
        }

        private TreeListNode GetDragNode(IDataObject data)
        {
            return data.GetData(typeof(TreeListNode)) as TreeListNode;
        }

        /// <summary>
        /// Only a List&lt;IRadio&gt; payload is used. It is serialized and read back so the study
        /// receives new radio objects rather than those the drag source still holds. Failures in
        /// either step are swallowed, leaving a null copy that AppendData ignores.
        /// </summary>
        private void m_TreeList_DragDrop(object sender, DragEventArgs e)
        {
            List<IRadio> l_RadioList = e.Data.GetData(typeof(List<IRadio>)) as List<IRadio>;
            if (l_RadioList == null || l_RadioList.Count == 0)
            {
                return;
            }

            Stream l_Stream = new MemoryStream(10000);
            SaveRadiosToStream(l_Stream, l_RadioList);
            l_Stream.Position = 0;

            List<IRadio> l_RadioListCopy = LoadRadiosFromStream(l_Stream);
            AppendData(l_RadioListCopy, true);
        }

        /// <summary>
        /// Returns null on any failure or when the stream holds something other than a
        /// List&lt;IRadio&gt;.
        /// </summary>
        private List<IRadio> LoadRadiosFromStream(Stream a_Stream)
        {
            List<IRadio> l_RadioList = null;

            try
            {
                BinaryFormatter l_BinaryFormatter = new BinaryFormatter();                
                l_RadioList = l_BinaryFormatter.Deserialize(a_Stream) as List<IRadio>;
            }
            catch
            {
            }
            return l_RadioList;
        }

        /// <summary>
        /// Errors are swallowed, so the stream may be left empty or partly written.
        /// </summary>
        private void SaveRadiosToStream(Stream a_Stream, List<IRadio> a_RadioList)
        {
            try
            {
                BinaryFormatter l_BinaryFormatter = new BinaryFormatter();
                l_BinaryFormatter.Serialize(a_Stream, a_RadioList);
            }
            catch
            {
            }            
        }

        /// <summary>
        /// Serializes the active row's tag; m_ActiveTreeListNode must be non-null. Serialization
        /// errors are swallowed.
        /// </summary>
        private void CopyObjectToStream(Stream a_Stream)
        {
            object l_Object = m_ActiveTreeListNode.Tag;

            try
            {                
                BinaryFormatter l_BinaryFormatter = new BinaryFormatter();
                l_BinaryFormatter.Serialize(a_Stream, l_Object);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Wraps the single deserialized object in a one-element list; returns null when nothing
        /// could be read.
        /// </summary>
        private List<object> PasteObjectFromStream(Stream a_Stream)
        {      
            object l_Object = null;

            try
            {
                BinaryFormatter l_BinaryFormatter = new BinaryFormatter();
                m_CopyPasteStream.Position = 0;
                l_Object = l_BinaryFormatter.Deserialize(a_Stream);
            }
            catch
            {
            }

            if (l_Object != null)
            {
                List<object> l_Objects = new List<object>();
                l_Objects.Add(l_Object);
                return l_Objects;
            }

            return null; 
        }

        /// <summary>
        /// Appends only the Radio of the deserialized wrapper, as checked; the wrapper's matrices
        /// and contours are dropped. Nothing is added on failure.
        /// </summary>
        private void PasteRadio(Stream a_Stream)
        {         
            SingleRadioPropagation l_SingleRadioPropagation = null;
            try
            {
                BinaryFormatter l_BinaryFormatter = new BinaryFormatter();
                m_CopyPasteStream.Position = 0;
                l_SingleRadioPropagation = l_BinaryFormatter.Deserialize(a_Stream) as SingleRadioPropagation;
            }
            catch
            {
            }

            if (l_SingleRadioPropagation != null)
            {
                List<IRadio> l_IRadioList = new List<IRadio>();
                l_IRadioList.Add(l_SingleRadioPropagation.Radio);
                AppendData(l_IRadioList, true);
            }
        }
  
        /// <summary>
        /// Accepts only clipboard data in the Serializable format that comes back as a
        /// SingleRadioPropagation. Only its Radio is appended, as checked, so computed matrices and
        /// contours are not carried over.
        /// </summary>
        private void PasteRadioFromClipboard()
        {
            SingleRadioPropagation l_SingleRadioPropagation = null;
            IDataObject l_DataObject = Clipboard.GetDataObject();
            if (l_DataObject != null)
            {
                if (l_DataObject.GetDataPresent(DataFormats.Serializable, false))
                {
                    l_SingleRadioPropagation = l_DataObject.GetData(DataFormats.Serializable) as SingleRadioPropagation;
                }
            }

            if (l_SingleRadioPropagation != null)
            {
                List<IRadio> l_IRadioList = new List<IRadio>();
                l_IRadioList.Add(l_SingleRadioPropagation.Radio);
                AppendData(l_IRadioList, true);
            }
        }        

        /// <summary>
        /// Puts the active row's propagation wrapper on the clipboard in the Serializable format;
        /// true keeps the data after the application exits. The menu offers Copy only on radio
        /// rows, and the preceding right press made that row the active one.
        /// </summary>
        private void CopyRadioToClipboard()
        {
            SingleRadioPropagation l_SingleRadioPropagation = m_ActiveTreeListNode.Tag as SingleRadioPropagation;
            IDataObject l_DataObject = new DataObject(DataFormats.Serializable, l_SingleRadioPropagation);
            Clipboard.SetDataObject(l_DataObject, true);
        }  
      
        private void OnPopupMenuItemClick_CopyItem(object sender, ItemClickEventArgs e)
        {
            CopyRadioToClipboard();
        }

        private void OnPopupMenuItemClick_PasteItem(object sender, ItemClickEventArgs e)
        {
            PasteRadioFromClipboard();
        }

        /// <summary>
        /// Copies the clicked radio, then removes every selected radio row, which may be more than
        /// the one copied.
        /// </summary>
        private void OnPopupMenuItemClick_CutItem(object sender, ItemClickEventArgs e)
        {
            CopyRadioToClipboard();
            m_MenuButton_RemoveHighlighted_ItemClick(sender, e);
        }

        /// <summary>
        /// Removes the selected radio rows, exactly as the Remove Highlighted button does.
        /// </summary>
        private void OnPopupMenuItemClick_DeleteItem(object sender, ItemClickEventArgs e)
        {
            m_MenuButton_RemoveHighlighted_ItemClick(sender, e);
        }
    }
}
