/*
 * Provides the application's single property grid and places it in a right-hand dock panel
 * captioned "Property Inspector". The constructor registers the first instance as the singleton
 * and rejects any later one, so a grid must come either from Instance or from one direct
 * construction, never both. SetupObjectPropertyGrid puts the grid into its panel once and records
 * that panel in ParentDockingPanel, which SetVisibility then toggles. Before setup, a selection
 * change wraps the grid in a floating form instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;

using LibControls.Grids;

using LibCore;
using LibOpenGL;
using LibCore.Helpers;
using LibCore.Data;

using LibControls.Helpers;

namespace LibControls {
    public sealed class ObjectPropertyGrid : PropertyGridPlus {


        /// <summary>
        /// The first construction claims the singleton slot; any later one is logged and throws
        /// InvalidOperationException, including a direct construction after Instance has been read.
        /// </summary>
        public ObjectPropertyGrid() {
            if (m_SingletonInstance != null) {
                lock (m_SyncRoot) {
                    if (m_SingletonInstance != null) {
                        InvalidOperationException l_InvalidOperationException = new InvalidOperationException("The ObjectPropertyGrid is meant to be a Singleton.");
                        Log.Error("Throwing InvalidOperationException in Constructor.", l_InvalidOperationException);
                        throw l_InvalidOperationException;
                    }
                }
            } else {
                m_SingletonInstance = this;
            }
        }

        #region Singleton properties
        /// <summary>
        /// The constructor itself stores the new object, so the assignment here writes the same
        /// reference again.
        /// </summary>
        public static ObjectPropertyGrid Instance {
            get {
                if (m_SingletonInstance == null) {
                    lock (m_SyncRoot) {
                        if (m_SingletonInstance == null) {
                            m_SingletonInstance = new ObjectPropertyGrid();
                        }
                    }
                }
                return m_SingletonInstance;
            }
        }
        private static ObjectPropertyGrid m_SingletonInstance = null;
        private static volatile object m_SyncRoot = new object();


        /// <summary>
        /// Becomes non-null once setup has placed the grid in a panel; setup and SetVisibility both
        /// treat it as the sign that setup has happened.
        /// </summary>
        public static DevExpress.XtraBars.Docking.DockPanel ParentDockingPanel {
            get {
                return m_ParentDockingPanel;
            }

            set {
                m_ParentDockingPanel = value;
            }
        }
        private static DevExpress.XtraBars.Docking.DockPanel m_ParentDockingPanel = null;
        #endregion Singleton properties

        private void InitializeComponent() {
            this.oDocCommentDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // oRichTextBox
            // 
            this.oRichTextBox.Size = new System.Drawing.Size(124, 35);
            // 
            // oDocCommentTitle
            // 
            this.oDocCommentTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.oDocCommentTitle.Location = new System.Drawing.Point(3, 3);
            this.oDocCommentTitle.Size = new System.Drawing.Size(124, 17);
            // 
            // oDocCommentDescription
            // 
            this.oDocCommentDescription.Location = new System.Drawing.Point(3, 20);
            this.oDocCommentDescription.Size = new System.Drawing.Size(124, 35);
            this.oDocCommentDescription.ResumeLayout(false);
            this.ResumeLayout(false);

        }



        /// <summary>
        /// While the grid has no host, a change of selection places it in a new floating form at
        /// 100,200 with size 300x400 before the base handling runs.
        /// </summary>
        protected override void OnSelectedObjectsChanged(EventArgs a_EventArgs) {
            if (this.Parent == null) {
                DockingHelper.CreateFloatingFrame(null, this, new Point(100, 200), new Size(300, 400), "PropertyEditor", null);
            }

            base.OnSelectedObjectsChanged(a_EventArgs);
        }

        /// <summary>
        /// This function adds the Object Property Grid to a designated Dockpanel or DockSite and makes it visible
        /// </summary>
        /// <param name="a_MainForm"></param>
        /// <param name="a_DockManager"></param>
        /// <param name="a_MenuBarItem">The check mark that turns the property grid visibility on and off</param>
        public static void SetupObjectPropertyGrid(Form a_MainForm, DevExpress.XtraBars.Docking.DockManager a_DockManager, DevExpress.XtraBars.BarCheckItem a_MenuBarItem) {
            // Repeat calls only make the recorded panel visible again and return without touching
            // the menu item.
            if (ParentDockingPanel != null) {
                if (ParentDockingPanel.Visibility != DevExpress.XtraBars.Docking.DockVisibility.Visible) {
                    ParentDockingPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
                }
                return;
            }

            ObjectPropertyGrid l_ObjectPropertyGrid = Instance;
            l_ObjectPropertyGrid.Dock = DockStyle.Fill;

            // An existing panel with this caption is reused instead of adding a second one.
            DevExpress.XtraBars.Docking.DockPanel l_DockPanel = DockingHelper.FindDockPanel(a_DockManager, "Property Inspector");
            if (l_DockPanel == null) {
                // A new panel docks on the right at width 300, without maximize or auto-hide
                // buttons, and its layout is suspended while it is configured.
                l_DockPanel = a_DockManager.AddPanel(DevExpress.XtraBars.Docking.DockingStyle.Right);
                l_DockPanel.SuspendLayout();
                l_DockPanel.Name = "Property Inspector";
                l_DockPanel.Text = "Property Inspector";
                l_DockPanel.Width = 300;
                l_DockPanel.Options.ShowMaximizeButton = false;
                l_DockPanel.Options.ShowAutoHideButton = false;

                ParentDockingPanel = l_DockPanel;
                l_DockPanel.Controls.Add(l_ObjectPropertyGrid);
                l_DockPanel.ResumeLayout();
            } else {
                ParentDockingPanel = l_DockPanel;
                l_DockPanel.Controls.Add(l_ObjectPropertyGrid);
            }

            // The check mark is on for any state other than Hidden, so an auto-hidden panel also
            // counts as shown.
            a_MenuBarItem.Checked = !(l_DockPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Hidden);
        }


        /// <summary>
        /// Set the visibility of the ObjectPropertyGrid to a_IsVisible
        /// </summary>
        /// <param name="a_IsVisible"></param>
        public static void SetVisibility(bool a_IsVisible) {
            // Only two changes are made, Hidden to Visible and Visible to Hidden. A panel in
            // another state, such as auto-hide, is left as it is, and nothing happens before
            // setup.
            if (ParentDockingPanel != null) {
                if (ParentDockingPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Hidden) {
                    if (a_IsVisible) {
                        ParentDockingPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
                    }
                } else if (ParentDockingPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible) {
                    if (a_IsVisible == false) {
                        ParentDockingPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
                    }
                }
            }
        }
    }
}
