/*
 * A DevExpress user control that runs a wizard whose navigation state lives in an
 * IWizardNavigator. The control shows a tree of pages on the left, HTML panes for the wizard
 * title, page title and page help, a content panel, and Back, Next and Help buttons. The navigator
 * constructor registers the control with the navigator and subscribes to its page-added event so
 * the tree grows as pages are created, then initializes the wizard and presents the first page.
 * Presenting a page swaps that page's content control into the panel, reloads the HTML panes, sets
 * the buttons and focuses the matching tree node. Focusing a tree node sets the navigator's
 * current page, and presents it only once InInitializationPhase has been set to false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace LibControls
{
    /// <summary>
    /// Summary description for WizardControl.
    /// </summary>
    public class WizardControl : DevExpress.XtraEditors.XtraUserControl
    {
        //-----------------------------------------
        // Const Members
        //-----------------------------------------
        private const string c_FullPageNameColumn = "FullPageName";

        //-----------------------------------------
        // Private Attributes
        //-----------------------------------------
        /// <summary>
        /// Reference to a class that manages the state machine that is the wizard
        /// </summary>
        private IWizardNavigator m_WizardNavigator;
        /// <summary>
        /// Incremented once for each page registered in the tree, starting from 1.
        /// </summary>
        private int m_StepNumber = 1;
        /// <summary>
        /// Shared across all instances; holds the most recent instance built with a non-null
        /// navigator, and is null until then.
        /// </summary>
        private static WizardControl m_WizardControl;
        /// <summary>
        /// While true, tree focus changes only update the navigator's current page name and do not
        /// present the page; it starts true and is cleared only through the public setter.
        /// </summary>
        private bool m_InInitializationPhase = true;

        //-----------------------------------------
        // Construction
        //-----------------------------------------
        public WizardControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Must follow InitializeComponent, because it uses the editors and the tree list
            // created there.
            Initialize();
        }

        /// <summary>
        /// With a null navigator, only the empty designer layout is built and no page is presented.
        /// </summary>
        public WizardControl(IWizardNavigator a_WizardNavigator) : this()
        {
            m_WizardNavigator = a_WizardNavigator;

            if (m_WizardNavigator != null)
            {
                // The chained assignment sets both the static instance and the navigator's
                // back-reference to this control.
                m_WizardControl = m_WizardNavigator.WizardControl = this;
                // Subscribing before InitializeWizard lets pages added during initialization reach
                // the tree through RegisterNewPageWithTreeList.
                m_WizardNavigator.NewPageAddedToCollectionEvent += new EventHandler(OnNewPageAddedToCollectionEvent);

                // This is where the wizard will be set up and initialized
                m_WizardNavigator.InitializeWizard();

                // Wizard title page
                SetWizardTitle();

                // If the step list is set up then present the first page
                PresentFirstPage();
            }
        }

        public void Initialize()
        {
            // Gives each editor an empty document before any HTML file is loaded into it.
            m_HTMLEditor_WizardTitle.CreateEmptyHTMLDocument();
            m_HTMLEditor_PageTitle.CreateEmptyHTMLDocument();

            m_TreeList.RowHeight = 23;
        }

        private void DisposeResources()
        {
        }

        //-----------------------------------------
        // Public (Non Static) Attribute Accessors
        //-----------------------------------------
        public IWizardNavigator WizardNavigator
        {
            get { return m_WizardNavigator; }
        }

        /// <summary>
        /// Returns the shared instance set by the navigator constructor, not necessarily the
        /// caller's own control.
        /// </summary>
        public static WizardControl GetWizardControl
        {
            get { return m_WizardControl; }
        }

        public bool InInitializationPhase
        {
            get { return m_InInitializationPhase; }
            set { m_InInitializationPhase = value; }
        }

        //-----------------------------------------
        // Public functions
        //-----------------------------------------
        public void SetWizardTitle()
        {
            // File names go through the navigator's WizardFullFileName before loading; the page
            // title and help setters below do the same.
            string l_HTMLFileName = m_WizardNavigator.WizardFullFileName(m_WizardNavigator.WizardTitleHTMLFileName, true);

            m_HTMLEditor_WizardTitle.LoadHTMLFile(l_HTMLFileName);
        }

        public void SetPageTitle(string a_PageTitleHTMLFileName)
        {
            string l_HTMLFileName = m_WizardNavigator.WizardFullFileName(a_PageTitleHTMLFileName, true);

            m_HTMLEditor_PageTitle.LoadHTMLFile(l_HTMLFileName);
        }

        public void SetPageHelp(string a_PageHelpHTMLFileName)
        {
            string l_HTMLFileName = m_WizardNavigator.WizardFullFileName(a_PageHelpHTMLFileName, true);

            m_HTMLEditor_PageHelp.LoadHTMLFile(l_HTMLFileName);
        }

        /// <summary>
        /// Fetches the navigator's current page and stops with a logged error if the page, its
        /// descriptor or its content control is null.
        /// </summary>
        public void PresentCurrentPage()
        {
            WizardPage l_CurrentPage = m_WizardNavigator.CurrentPage;

            if (l_CurrentPage == null)
            {
                LibCore.Log.Error("Cannot display Wizard Page. Invalid Wizard Page");
                return;
            }

            string l_PageName = l_CurrentPage.Name;
            WizardPageDescriptor l_WizardPageDescriptor = l_CurrentPage.WizardPageDescriptor;

            if (l_WizardPageDescriptor == null)
            {
                LibCore.Log.Error("Cannot display Wizard Page. Invalid Wizard Page Descriptor");
                return;
            }

            UserControl l_WizardContentControl = l_CurrentPage.WizardContentControl;

            if (l_WizardContentControl == null)
            {
                LibCore.Log.Error("Missing Content Control for Wizard Page " + l_PageName);
                return;
            }

            // Only the first child is compared, because this method always leaves exactly one
            // control in the panel. This early return keeps a repeated call from reloading HTML or
            // calling AcceptChangesFromPreviousPage again for the page already shown.
            if (m_WizardContentPanel.Controls.Count > 0)
            {
                if (l_WizardContentControl == m_WizardContentPanel.Controls[0])
                {
                    // Requested Page is already shown. No changes needed
                    return;
                }
            }

            // Set page title and help
            SetPageTitle(l_CurrentPage.WizardPageDescriptor.PageTitleHTMLFileName);
            SetPageHelp(l_CurrentPage.WizardPageDescriptor.PageHelpHTMLFileName);

            // The old content is removed before the navigator learns of the new control, so its
            // page hooks below never see two controls in the panel.
            RemoveContentControlsFromContentPane();

            // Add the content control to the wizard content panel
            m_WizardNavigator.CurrentPageControl = l_WizardContentControl;

            // Called before the page is shown. Allows the page to configure itself. 
            m_WizardNavigator.AcceptChangesFromPreviousPage();

            // Runs after AcceptChangesFromPreviousPage and before the control is added, so the
            // page sets itself up while still detached.
            m_WizardNavigator.InitializeCurrentWizradControlBeforeShown();

            // The control stays hidden while it is docked and added, and becomes visible only
            // after pending messages have been pumped.
            l_WizardContentControl.Visible = false;
            l_WizardContentControl.Dock = DockStyle.Fill;
            m_WizardContentPanel.Controls.Add(l_WizardContentControl);

            // Detailed Help button
            m_HelpButton.Visible = !string.IsNullOrEmpty(l_CurrentPage.WizardPageDescriptor.PageDetailedHelpHTMLFileName);

            // Detailed Help window, if visible, needs to be updated if the page has changed since the last click on the Help button
            if (HelpWindow.Instance.IsVisible)
            {
                // Runs only when the help window is already open, so it follows page changes
                // without being opened automatically.
                ShowDetailedHelp();
            }

            // Button state comes only from the descriptor flags; the navigator's BackPage and
            // NextPage still decide whether a move happens.
            m_BackButton.Enabled = !l_WizardPageDescriptor.IsFirstPage;
            m_NextButton.Enabled = !l_WizardPageDescriptor.IsLastPage;

            // Activate control //
            for (int i = 0; i < 10; i++)
                Application.DoEvents();

            // The ten DoEvents passes above process queued window messages first, and other
            // handlers can run during them.
            l_WizardContentControl.Visible = true;

            // Highlight the current page in the list of pages
            FocusCurrentPageInTreeList();
            // Content gets focus last. The tree focus just before it can fire AfterFocusNode,
            // which re-enters this method but returns early because this control is now the
            // panel's first child.
            l_WizardContentControl.Focus();
        }

        /// <summary>
        /// Removes all panel children from the last index down, hiding each one first. With 3
        /// children it removes indexes 2, 1 and 0, so each index is valid when it is used.
        /// </summary>
        private void RemoveContentControlsFromContentPane()
        {
            int l_NumberOfControls = m_WizardContentPanel.Controls.Count;

            if (l_NumberOfControls <= 0)
            {
                return;
            }

            for (int i = 0; i < l_NumberOfControls; i++)
            {
                Control l_ControlToRemove = m_WizardContentPanel.Controls[l_NumberOfControls - 1 - i];

                if (l_ControlToRemove != null)
                {
                    l_ControlToRemove.Visible = false;
                }

                m_WizardContentPanel.Controls.RemoveAt(l_NumberOfControls - 1 - i);
            }
        }

        /// <summary>
        /// Requires a navigator; it is called only from the constructor after that null check.
        /// </summary>
        private void PresentFirstPage()
        {
            m_WizardNavigator.CurrentPage = m_WizardNavigator.FirstPage;
            PresentCurrentPage();
        }

        /// <summary>
        /// Public counterpart of the Back button; when the navigator refuses the move, nothing is
        /// redrawn.
        /// </summary>
        public void DisplayBackPage()
        {
            if (m_WizardNavigator.BackPage())
            {
                PresentCurrentPage();
            }
        }

        /// <summary>
        /// Public counterpart of the Next button; when the navigator refuses the move, nothing is
        /// redrawn.
        /// </summary>
        public void DisplayNextPage()
        {
            if (m_WizardNavigator.NextPage())
            {
                PresentCurrentPage();
            }
        }

        //-----------------------------------------
        // Private (Non Static) functions
        //-----------------------------------------
        private void m_NextButton_Click(object sender, System.EventArgs e)
        {
            // Same flow as DisplayNextPage.
            if (m_WizardNavigator.NextPage())
            {
                PresentCurrentPage();
            }
        }

        private void m_BackButton_Click(object sender, System.EventArgs e)
        {
            // Same flow as DisplayBackPage.
            if (m_WizardNavigator.BackPage())
            {
                PresentCurrentPage();
            }
        }

        /// <summary>
        /// Adds a new page to the tree
        /// Page could be a root page or a child page and services tha ability to have a group
        /// hierarchy appended if the Page name is structured using dollar signs.
        /// 
        /// An example of a "compound child" page name structure is: Airport$Tower$TwrLocation
        /// </summary>
        private void OnNewPageAddedToCollectionEvent(object a_Sender, EventArgs a_Args)
        {
            // The sender is the new page; a sender that is not a WizardPage becomes null and is
            // ignored.
            RegisterNewPageWithTreeList(a_Sender as WizardPage);
        }

        /// <summary>
        /// Only the text before the first '$' becomes a group node. For "Airport$Tower$TwrLocation"
        /// the page sits under the group "Airport", and no "Tower" level is created. A name with no
        /// '$', or one starting with '$', goes at the root.
        /// </summary>
        private void RegisterNewPageWithTreeList(WizardPage a_NewPage)
        {
            if (a_NewPage == null)
            {
                return;
            }

            string l_NewPageName = a_NewPage.Name;
            string l_NewPageFullName = a_NewPage.FullName;
            TreeListNode l_ParentTreeListNode = null;

            int l_DollarSignIndex = l_NewPageFullName.IndexOf("$");

            if (l_DollarSignIndex > 0)
            {
                string l_ParentName = l_NewPageFullName.Substring(0, l_DollarSignIndex);
                // Group nodes store the prefix in both columns, so later pages with the same
                // prefix find and reuse the group through the FullPageName column.
                l_ParentTreeListNode = m_TreeList.FindNodeByFieldValue(c_FullPageNameColumn, l_ParentName);

                if (l_ParentTreeListNode == null)
                {
                    l_ParentTreeListNode = m_TreeList.AppendNode(new object[] { l_ParentName, l_ParentName }, null);
                    // The group icon comes from the descriptor of the page that first creates the
                    // group.
                    l_ParentTreeListNode.StateImageIndex = a_NewPage.WizardPageDescriptor.GroupNameNodeImageIndex;
                }
            }

            TreeListNode l_NewTreeListNode = m_TreeList.AppendNode(new object[] { l_NewPageName, l_NewPageFullName }, l_ParentTreeListNode);
            l_NewTreeListNode.StateImageIndex = a_NewPage.WizardPageDescriptor.NameNodeImageIndex;
            // The Tag holds the short Name, which AfterFocusNode hands to the navigator. Group
            // nodes have no Tag, so focusing them changes nothing.
            l_NewTreeListNode.Tag = a_NewPage.Name;
            // Focusing the node fires AfterFocusNode. During the initialization phase that only
            // updates the navigator's current page name.
            m_TreeList.SetFocusedNode(l_NewTreeListNode);

            m_StepNumber++;
        }

        private void FocusCurrentPageInTreeList()
        {
            if (m_WizardNavigator == null)
            {
                return;
            }

            // With no current page name there is nothing to match, so the focused node stays as it
            // is.
            if (string.IsNullOrEmpty(m_WizardNavigator.CurrentPageName))
            {
                return;

            }

            // Looks up the node by full name in the FullPageName column, so pages with equal short
            // names under different groups stay distinct.
            TreeListNode l_TreeListNode = m_TreeList.FindNodeByFieldValue(c_FullPageNameColumn, m_WizardNavigator.CurrentPageFullName);

            if (l_TreeListNode != null)
            {
                m_TreeList.SetFocusedNode(l_TreeListNode);
            }
        }

        private void m_TreeList_AfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            // Despite the variable name, this is the page's short Name stored in Tag at
            // registration.
            string l_FullPageName = e.Node.Tag as string;

            if (!string.IsNullOrEmpty(l_FullPageName))
            {
                m_WizardNavigator.CurrentPageName = l_FullPageName;

                // To ensure that PresentCurrentPage() only gets called when the user has clicked on the page selection control,
                // and not when the page selection control is initialized,  we test to see that the component has been initialized/
                if (!m_InInitializationPhase)
                {
                    PresentCurrentPage();
                }
            }
        }

        private void m_TreeList_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
        }

        /// <summary>
        /// Each call appends nodes for every non-null page in the navigator's collection; the tree
        /// is not cleared first.
        /// </summary>
        private void PopulateTreeListWithPages()
        {
            Dictionary<string, WizardPage> l_PageCollection = m_WizardNavigator.PageCollection;

            if (l_PageCollection == null)
            {
                return;
            }

            foreach (KeyValuePair<string, WizardPage> l_KeyPagePairs in l_PageCollection)
            {
                WizardPage l_WizardPage = l_KeyPagePairs.Value;

                if (l_WizardPage != null)
                {
                    RegisterNewPageWithTreeList(l_WizardPage);
                }
            }
        }

        /// <summary>
        /// Overrides the designer appearances per cell: the focused node gets light text on a
        /// vertical blue gradient, and every other node gets dark gray text.
        /// </summary>
        private void m_TreeList_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            if (e.Node == m_TreeList.FocusedNode)
            {
                e.Appearance.ForeColor = Color.FromArgb(250, 250, 250);
                e.Appearance.BackColor = Color.FromArgb(86, 161, 255);
                e.Appearance.BackColor2 = Color.FromArgb(16, 16, 64);
                e.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            }
            else
            {
                e.Appearance.ForeColor = Color.FromArgb(50, 50, 50);
            }
        }

        /// <summary>
        /// Starts at the child's parent, so the child itself is never tested, and returns the
        /// nearest enclosing WizardControl or null.
        /// </summary>
        public static WizardControl LookupParentWizardControl(Control a_ChildControl)
        {
            for (Control l_ParentControl = a_ChildControl.Parent; l_ParentControl != null; l_ParentControl = l_ParentControl.Parent)
            {
                if (l_ParentControl is WizardControl)
                {
                    return l_ParentControl as WizardControl;
                }
            }

            return null;
        }

        /// <summary>
        /// Drives the shared HelpWindow instance: it shows the current page's detailed help file,
        /// or hides the window when the page has none.
        /// </summary>
        private void ShowDetailedHelp()
        {
            WizardPage l_WizardPage = m_WizardNavigator.CurrentPage;

            if (!string.IsNullOrEmpty(l_WizardPage.WizardPageDescriptor.PageDetailedHelpHTMLFileName))
            {
                string l_HTMLFileName = m_WizardNavigator.WizardFullFileName(l_WizardPage.WizardPageDescriptor.PageDetailedHelpHTMLFileName, true);

                HelpWindow.Instance.DisplayContent(l_HTMLFileName);
            }
            else
            {
                HelpWindow.Instance.Visible = false;
            }
        }

        private void m_HelpButton_Click(object sender, System.EventArgs e)
        {
            ShowDetailedHelp();
        }

        //-----------------------------------------
        // Other Public Methods
        //-----------------------------------------
        public void DestroyWizard()
        {
        }

        /// <summary>
        /// Centers the external button in the gap between the Help and Back buttons, offset through
        /// Panel2 and the button panel. With Help.Right 100, Back.Left 200 and a width of 60, Left
        /// = (100 + 200 - 60) / 2 = 120, which fills 120 to 180 with its center at 150. The top is
        /// aligned with the Help button.
        /// </summary>
        public void PlaceExternalButton(Control a_ExternalButton)
        {
            if (a_ExternalButton == null)
            {
                return;
            }

            a_ExternalButton.Left = splitContainerControl1.Panel2.Left + m_ButtonPanel.Left + (m_HelpButton.Right + m_BackButton.Left - a_ExternalButton.Width) / 2;
            a_ExternalButton.Top = splitContainerControl1.Panel2.Top + m_ButtonPanel.Top + m_HelpButton.Top;
        }

        /// <summary>
        /// The control's Text is passed as the study name; without a navigator nothing is saved.
        /// </summary>
        public void Save()
        {
            if (m_WizardNavigator != null)
            {
                string l_StudyName = this.Text;

                m_WizardNavigator.SaveStudy(l_StudyName);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// DisposeResources and the base call run even when disposing is false; only the component
        /// container depends on the flag.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            DisposeResources();

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardControl));
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.m_TreeList = new DevExpress.XtraTreeList.TreeList();
            this.m_TreeListColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_TreeListColumnFullPageName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_HTMLEditor_PageHelp = new LibControls.Editors.HTMLEditor();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.m_HTMLEditor_WizardTitle = new LibControls.Editors.HTMLEditor();
            this.m_WizardContentPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_ButtonPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_HelpButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_BackButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_NextButton = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.m_HTMLEditor_PageTitle = new LibControls.Editors.HTMLEditor();
            this.m_TreeListBlending = new DevExpress.XtraTreeList.Blending.XtraTreeListBlending();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            this.splitContainerControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_TreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_WizardContentPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ButtonPanel)).BeginInit();
            this.m_ButtonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.AccessibleDescription = null;
            this.splitContainerControl1.AccessibleName = null;
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.BackgroundImage = null;
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.splitContainerControl2);
            this.splitContainerControl1.Panel1.Controls.Add(this.panelControl2);
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.m_WizardContentPanel);
            this.splitContainerControl1.Panel2.Controls.Add(this.m_ButtonPanel);
            this.splitContainerControl1.Panel2.Controls.Add(this.panelControl1);
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.splitContainerControl1.SplitterPosition = 289;
            // 
            // splitContainerControl2
            // 
            this.splitContainerControl2.AccessibleDescription = null;
            this.splitContainerControl2.AccessibleName = null;
            resources.ApplyResources(this.splitContainerControl2, "splitContainerControl2");
            this.splitContainerControl2.BackgroundImage = null;
            this.splitContainerControl2.Horizontal = false;
            this.splitContainerControl2.Name = "splitContainerControl2";
            // 
            // splitContainerControl2.Panel1
            // 
            this.splitContainerControl2.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.splitContainerControl2.Panel1.Controls.Add(this.m_TreeList);
            resources.ApplyResources(this.splitContainerControl2.Panel1, "splitContainerControl2.Panel1");
            // 
            // splitContainerControl2.Panel2
            // 
            this.splitContainerControl2.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.splitContainerControl2.Panel2.Controls.Add(this.m_HTMLEditor_PageHelp);
            resources.ApplyResources(this.splitContainerControl2.Panel2, "splitContainerControl2.Panel2");
            this.splitContainerControl2.SplitterPosition = 271;
            // 
            // m_TreeList
            // 
            this.m_TreeList.AccessibleDescription = null;
            this.m_TreeList.AccessibleName = null;
            resources.ApplyResources(this.m_TreeList, "m_TreeList");
            this.m_TreeList.Appearance.Empty.BackColor = System.Drawing.Color.Transparent;
            this.m_TreeList.Appearance.Empty.Options.UseBackColor = true;
            this.m_TreeList.Appearance.EvenRow.BackColor = System.Drawing.Color.Transparent;
            this.m_TreeList.Appearance.EvenRow.Font = new System.Drawing.Font("Trebuchet MS", 10.5F);
            this.m_TreeList.Appearance.EvenRow.ForeColor = System.Drawing.Color.BlanchedAlmond;
            this.m_TreeList.Appearance.EvenRow.Options.UseBackColor = true;
            this.m_TreeList.Appearance.EvenRow.Options.UseFont = true;
            this.m_TreeList.Appearance.EvenRow.Options.UseForeColor = true;
            this.m_TreeList.Appearance.EvenRow.Options.UseTextOptions = true;
            this.m_TreeList.Appearance.EvenRow.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_TreeList.Appearance.FocusedCell.BackColor = System.Drawing.Color.Transparent;
            this.m_TreeList.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.m_TreeList.Appearance.FocusedCell.Options.UseBackColor = true;
            this.m_TreeList.Appearance.FocusedCell.Options.UseForeColor = true;
            this.m_TreeList.Appearance.FocusedRow.BackColor = System.Drawing.Color.Transparent;
            this.m_TreeList.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.m_TreeList.Appearance.FocusedRow.Options.UseBackColor = true;
            this.m_TreeList.Appearance.FocusedRow.Options.UseForeColor = true;
            this.m_TreeList.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.m_TreeList.Appearance.FooterPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(171)))), ((int)(((byte)(228)))));
            this.m_TreeList.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.m_TreeList.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.m_TreeList.Appearance.FooterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.m_TreeList.Appearance.FooterPanel.Options.UseBackColor = true;
            this.m_TreeList.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.m_TreeList.Appearance.FooterPanel.Options.UseForeColor = true;
            this.m_TreeList.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.m_TreeList.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.m_TreeList.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
            this.m_TreeList.Appearance.GroupButton.Options.UseBackColor = true;
            this.m_TreeList.Appearance.GroupButton.Options.UseBorderColor = true;
            this.m_TreeList.Appearance.GroupButton.Options.UseForeColor = true;
            this.m_TreeList.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.m_TreeList.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.m_TreeList.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.m_TreeList.Appearance.GroupFooter.Options.UseBackColor = true;
            this.m_TreeList.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.m_TreeList.Appearance.GroupFooter.Options.UseForeColor = true;
            this.m_TreeList.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.m_TreeList.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(171)))), ((int)(((byte)(228)))));
            this.m_TreeList.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.m_TreeList.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.m_TreeList.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.m_TreeList.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.m_TreeList.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.m_TreeList.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.m_TreeList.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(153)))), ((int)(((byte)(228)))));
            this.m_TreeList.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(224)))), ((int)(((byte)(251)))));
            this.m_TreeList.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.m_TreeList.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.m_TreeList.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(127)))), ((int)(((byte)(196)))));
            this.m_TreeList.Appearance.HorzLine.Options.UseBackColor = true;
            this.m_TreeList.Appearance.OddRow.BackColor = System.Drawing.Color.Transparent;
            this.m_TreeList.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.m_TreeList.Appearance.OddRow.Options.UseBackColor = true;
            this.m_TreeList.Appearance.OddRow.Options.UseForeColor = true;
            this.m_TreeList.Appearance.OddRow.Options.UseTextOptions = true;
            this.m_TreeList.Appearance.OddRow.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_TreeList.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(252)))), ((int)(((byte)(255)))));
            this.m_TreeList.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(129)))), ((int)(((byte)(185)))));
            this.m_TreeList.Appearance.Preview.Options.UseBackColor = true;
            this.m_TreeList.Appearance.Preview.Options.UseForeColor = true;
            this.m_TreeList.Appearance.Row.BackColor = System.Drawing.Color.Transparent;
            this.m_TreeList.Appearance.Row.Font = new System.Drawing.Font("Trebuchet MS", 10F);
            this.m_TreeList.Appearance.Row.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.m_TreeList.Appearance.Row.Options.UseBackColor = true;
            this.m_TreeList.Appearance.Row.Options.UseFont = true;
            this.m_TreeList.Appearance.Row.Options.UseForeColor = true;
            this.m_TreeList.Appearance.Row.Options.UseTextOptions = true;
            this.m_TreeList.Appearance.Row.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_TreeList.Appearance.SelectedRow.BackColor = System.Drawing.Color.Transparent;
            this.m_TreeList.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_TreeList.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.m_TreeList.Appearance.SelectedRow.Options.UseBackColor = true;
            this.m_TreeList.Appearance.SelectedRow.Options.UseFont = true;
            this.m_TreeList.Appearance.SelectedRow.Options.UseForeColor = true;
            this.m_TreeList.Appearance.SelectedRow.Options.UseTextOptions = true;
            this.m_TreeList.Appearance.SelectedRow.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_TreeList.Appearance.TreeLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.m_TreeList.Appearance.TreeLine.Options.UseBackColor = true;
            this.m_TreeList.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(127)))), ((int)(((byte)(196)))));
            this.m_TreeList.Appearance.VertLine.Options.UseBackColor = true;
            this.m_TreeList.BackgroundImage = LibControls.Properties.Resources.WizardContentsBackground3;
            this.m_TreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.m_TreeListColumn,
            this.m_TreeListColumnFullPageName});
            this.m_TreeList.Name = "m_TreeList";
            this.m_TreeList.OptionsBehavior.Editable = false;
            this.m_TreeList.OptionsBehavior.UseTabKey = true;
            this.m_TreeList.OptionsView.ShowColumns = false;
            this.m_TreeList.OptionsView.ShowHorzLines = false;
            this.m_TreeList.OptionsView.ShowIndicator = false;
            this.m_TreeList.OptionsView.ShowVertLines = false;
            this.m_TreeList.StateImageList = this.m_ImageList;
            this.m_TreeList.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Solid;
            this.m_TreeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.m_TreeList_CustomDrawNodeCell);
            this.m_TreeList.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.m_TreeList_AfterFocusNode);
            this.m_TreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.m_TreeList_FocusedNodeChanged);
            // 
            // m_TreeListColumn
            // 
            resources.ApplyResources(this.m_TreeListColumn, "m_TreeListColumn");
            this.m_TreeListColumn.FieldName = "Name";
            this.m_TreeListColumn.Name = "m_TreeListColumn";
            this.m_TreeListColumn.OptionsColumn.AllowEdit = false;
            this.m_TreeListColumn.OptionsColumn.AllowMove = false;
            this.m_TreeListColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.m_TreeListColumn.OptionsColumn.AllowSize = false;
            this.m_TreeListColumn.OptionsColumn.AllowSort = false;
            this.m_TreeListColumn.OptionsColumn.ReadOnly = true;
            this.m_TreeListColumn.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // m_TreeListColumnFullPageName
            // 
            resources.ApplyResources(this.m_TreeListColumnFullPageName, "m_TreeListColumnFullPageName");
            this.m_TreeListColumnFullPageName.FieldName = "FullPageName";
            this.m_TreeListColumnFullPageName.Name = "m_TreeListColumnFullPageName";
            // 
            // m_ImageList
            // 
            this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
            this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ImageList.Images.SetKeyName(0, "ComStudyTower.png");
            this.m_ImageList.Images.SetKeyName(1, "FSPlot16x16.png");
            this.m_ImageList.Images.SetKeyName(2, "Contour16x16F.png");
            this.m_ImageList.Images.SetKeyName(3, "Eye16x16.png");
            this.m_ImageList.Images.SetKeyName(4, "FSMap16x16.png");
            this.m_ImageList.Images.SetKeyName(5, "Calculator16x16.png");
            this.m_ImageList.Images.SetKeyName(6, "BlueNext16x16.png");
            this.m_ImageList.Images.SetKeyName(7, "Stamp16x16.png");
            this.m_ImageList.Images.SetKeyName(8, "BlueEye16x16.png");
            this.m_ImageList.Images.SetKeyName(9, "RadioWave16x16.png");
            this.m_ImageList.Images.SetKeyName(10, "RedFlag16x16B.png");
            this.m_ImageList.Images.SetKeyName(11, "RadioWave16x16.png");
            this.m_ImageList.Images.SetKeyName(12, "Calculator16x16G.png");
            this.m_ImageList.Images.SetKeyName(13, "Interference2_16x16.png");
            // 
            // m_HTMLEditor_PageHelp
            // 
            this.m_HTMLEditor_PageHelp.AccessibleDescription = null;
            this.m_HTMLEditor_PageHelp.AccessibleName = null;
            resources.ApplyResources(this.m_HTMLEditor_PageHelp, "m_HTMLEditor_PageHelp");
            this.m_HTMLEditor_PageHelp.BackgroundImage = null;
            this.m_HTMLEditor_PageHelp.IsReadOnly = true;
            this.m_HTMLEditor_PageHelp.Name = "m_HTMLEditor_PageHelp";
            this.m_HTMLEditor_PageHelp.ScrollBarsEnabled = false;
            // 
            // panelControl2
            // 
            this.panelControl2.AccessibleDescription = null;
            this.panelControl2.AccessibleName = null;
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.BackgroundImage = null;
            this.panelControl2.Controls.Add(this.m_HTMLEditor_WizardTitle);
            this.panelControl2.Name = "panelControl2";
            // 
            // m_HTMLEditor_WizardTitle
            // 
            this.m_HTMLEditor_WizardTitle.AccessibleDescription = null;
            this.m_HTMLEditor_WizardTitle.AccessibleName = null;
            resources.ApplyResources(this.m_HTMLEditor_WizardTitle, "m_HTMLEditor_WizardTitle");
            this.m_HTMLEditor_WizardTitle.BackgroundImage = null;
            this.m_HTMLEditor_WizardTitle.IsReadOnly = true;
            this.m_HTMLEditor_WizardTitle.Name = "m_HTMLEditor_WizardTitle";
            this.m_HTMLEditor_WizardTitle.ScrollBarsEnabled = false;
            // 
            // m_WizardContentPanel
            // 
            this.m_WizardContentPanel.AccessibleDescription = null;
            this.m_WizardContentPanel.AccessibleName = null;
            resources.ApplyResources(this.m_WizardContentPanel, "m_WizardContentPanel");
            this.m_WizardContentPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_WizardContentPanel.Appearance.Options.UseBackColor = true;
            this.m_WizardContentPanel.BackgroundImage = null;
            this.m_WizardContentPanel.Name = "m_WizardContentPanel";
            // 
            // m_ButtonPanel
            // 
            this.m_ButtonPanel.AccessibleDescription = null;
            this.m_ButtonPanel.AccessibleName = null;
            resources.ApplyResources(this.m_ButtonPanel, "m_ButtonPanel");
            this.m_ButtonPanel.BackgroundImage = null;
            this.m_ButtonPanel.Controls.Add(this.m_HelpButton);
            this.m_ButtonPanel.Controls.Add(this.m_BackButton);
            this.m_ButtonPanel.Controls.Add(this.m_NextButton);
            this.m_ButtonPanel.Name = "m_ButtonPanel";
            // 
            // m_HelpButton
            // 
            this.m_HelpButton.AccessibleDescription = null;
            this.m_HelpButton.AccessibleName = null;
            resources.ApplyResources(this.m_HelpButton, "m_HelpButton");
            this.m_HelpButton.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_HelpButton.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.m_HelpButton.Appearance.Options.UseFont = true;
            this.m_HelpButton.Appearance.Options.UseForeColor = true;
            this.m_HelpButton.BackgroundImage = null;
            this.m_HelpButton.Image = LibControls.Properties.Resources.BigBlueHelp32x32;
            this.m_HelpButton.Name = "m_HelpButton";
            this.m_HelpButton.Click += new System.EventHandler(this.m_HelpButton_Click);
            // 
            // m_BackButton
            // 
            this.m_BackButton.AccessibleDescription = null;
            this.m_BackButton.AccessibleName = null;
            resources.ApplyResources(this.m_BackButton, "m_BackButton");
            this.m_BackButton.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_BackButton.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.m_BackButton.Appearance.Options.UseFont = true;
            this.m_BackButton.Appearance.Options.UseForeColor = true;
            this.m_BackButton.BackgroundImage = null;
            this.m_BackButton.Image = LibControls.Properties.Resources.BigBlueLeftArrow;
            this.m_BackButton.Name = "m_BackButton";
            this.m_BackButton.Click += new System.EventHandler(this.m_BackButton_Click);
            // 
            // m_NextButton
            // 
            this.m_NextButton.AccessibleDescription = null;
            this.m_NextButton.AccessibleName = null;
            resources.ApplyResources(this.m_NextButton, "m_NextButton");
            this.m_NextButton.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_NextButton.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.m_NextButton.Appearance.Options.UseFont = true;
            this.m_NextButton.Appearance.Options.UseForeColor = true;
            this.m_NextButton.BackgroundImage = null;
            this.m_NextButton.Image = LibControls.Properties.Resources.BigBlueRightArrow;
            this.m_NextButton.ImageAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.m_NextButton.Name = "m_NextButton";
            this.m_NextButton.Click += new System.EventHandler(this.m_NextButton_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.AccessibleDescription = null;
            this.panelControl1.AccessibleName = null;
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BackgroundImage = null;
            this.panelControl1.Controls.Add(this.m_HTMLEditor_PageTitle);
            this.panelControl1.Name = "panelControl1";
            // 
            // m_HTMLEditor_PageTitle
            // 
            this.m_HTMLEditor_PageTitle.AccessibleDescription = null;
            this.m_HTMLEditor_PageTitle.AccessibleName = null;
            resources.ApplyResources(this.m_HTMLEditor_PageTitle, "m_HTMLEditor_PageTitle");
            this.m_HTMLEditor_PageTitle.BackgroundImage = null;
            this.m_HTMLEditor_PageTitle.IsReadOnly = true;
            this.m_HTMLEditor_PageTitle.Name = "m_HTMLEditor_PageTitle";
            this.m_HTMLEditor_PageTitle.ScrollBarsEnabled = false;
            // 
            // m_TreeListBlending
            // 
            this.m_TreeListBlending.AlphaStyles.AddReplace("OddRow", 0);
            this.m_TreeListBlending.AlphaStyles.AddReplace("Row", 0);
            this.m_TreeListBlending.AlphaStyles.AddReplace("SelectedRow", 0);
            this.m_TreeListBlending.AlphaStyles.AddReplace("FocusedRow", 0);
            this.m_TreeListBlending.AlphaStyles.AddReplace("FocusedCell", 0);
            this.m_TreeListBlending.AlphaStyles.AddReplace("EvenRow", 0);
            this.m_TreeListBlending.TreeListControl = this.m_TreeList;
            // 
            // WizardControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "WizardControl";
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_TreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_WizardContentPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ButtonPanel)).EndInit();
            this.m_ButtonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl m_WizardContentPanel;
        private DevExpress.XtraEditors.PanelControl m_ButtonPanel;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private LibControls.Editors.HTMLEditor m_HTMLEditor_PageTitle;
        private LibControls.Editors.HTMLEditor m_HTMLEditor_WizardTitle;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        private DevExpress.XtraEditors.SimpleButton m_BackButton;
        private DevExpress.XtraEditors.SimpleButton m_NextButton;
        private DevExpress.XtraTreeList.TreeList m_TreeList;
        private LibControls.Editors.HTMLEditor m_HTMLEditor_PageHelp;
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_TreeListColumn;
        /// <summary>
        /// Its FieldName must match c_FullPageNameColumn, because every FindNodeByFieldValue lookup
        /// in this class searches that field.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_TreeListColumnFullPageName;
        /// <summary>
        /// Supplies the state images whose indexes come from page descriptors as NameNodeImageIndex
        /// and GroupNameNodeImageIndex.
        /// </summary>
        private System.Windows.Forms.ImageList m_ImageList;
        private DevExpress.XtraTreeList.Blending.XtraTreeListBlending m_TreeListBlending;
        private DevExpress.XtraEditors.SimpleButton m_HelpButton;
    }
}
