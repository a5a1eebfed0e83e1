/*
 * Keeps a process-wide table of DockManager instances keyed by name, and offers static routines
 * that put a control into a dock panel or into a floating tool form. The main form's manager is
 * stored in the same table under a fixed key, so MainFormDockManager and GetDockManager read the
 * same data, and both return null until a manager has been registered. CreateDockableWindow reuses
 * a panel that already holds the control. FindDockPanel locates panels by caption, and
 * StoreDockingLayout writes a manager's layout to a per-user XML file. MainForm, when set, becomes
 * the owner of the forms built by CreateDockableForm.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Drawing.Printing;


using DevExpress.XtraPrinting;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Docking;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

using LibCore;
using LibCore.Data;


using LibCore.Helpers;
using LibInterfaces;

namespace LibControls.Helpers {
    public sealed class DockingHelper {

        private DockingHelper() { }

        /// <summary>
        /// Name-to-DockManager table shared by every caller; writes go through a synchronized
        /// wrapper, while lookups read the table directly.
        /// </summary>
        static Hashtable m_DockManagers = new Hashtable();
        /// <summary>
        /// Fixed key under which the main form's manager is registered and looked up.
        /// </summary>
        static string m_ConstMainFormDockManager = "MainFormDockManager";

        /// <summary>
        /// Owner given to the forms built by CreateDockableForm; while it is null, those forms have
        /// no owner.
        /// </summary>
        public static Form MainForm = null;

        /// <summary>
        /// Reading returns null until a manager is registered under the fixed key. Assigning null
        /// leaves the table unchanged, and a second non-null assignment is ignored because the
        /// first registration for a name is kept.
        /// </summary>
        public static DockManager MainFormDockManager {
            get {
                return GetDockManager(m_ConstMainFormDockManager);
            }
            set {
                RegisterMainFormDockManager(value);
            }
        }

        /// <summary>
        /// Return a DockManager from a name.
        /// </summary>
        /// <param name="a_DockManagerName"></param>
        /// <returns></returns>
        public static DockManager GetDockManager(string a_DockManagerName) {
            // A name that is not registered yields null, because the Hashtable indexer returns
            // null for absent keys; a null name makes the indexer throw ArgumentNullException.
            return (DockManager)m_DockManagers[a_DockManagerName];
        }

        /// <summary>
        /// Register the DockManager of the main form. This allows access at a later stage to
        /// said manager like the FormManager in MapWinGIS.
        /// </summary>
        /// <param name="a_DockManager"></param>
        public static void RegisterMainFormDockManager(DockManager a_DockManager) {
            RegisterDockManager(a_DockManager, m_ConstMainFormDockManager);
        }

        /// <summary>
        /// A null manager is ignored without error. A null or empty name is logged and throws
        /// ArgumentException. A name that is already present keeps its first manager, so
        /// re-registering never replaces one.
        /// </summary>
        public static void RegisterDockManager(DockManager a_DockManager, string a_DockManagerName) {
            if (a_DockManager == null) {
                return;
            }

            if (string.IsNullOrEmpty(a_DockManagerName)) {
                ArgumentException l_ArgumentException = new ArgumentException("DockManager Name is not valid.");
                Log.Error("Throwing Argument Exception in RegisterDockManager().", l_ArgumentException);
                throw l_ArgumentException;
            }

            if (m_DockManagers.ContainsKey(a_DockManagerName)) {
                return;
            }

            Hashtable l_Hashtable = Hashtable.Synchronized(m_DockManagers);
            // The earlier check returns for any taken name, so only new names reach Hashtable.Add.
            l_Hashtable.Add(a_DockManagerName, a_DockManager);
        }

        /// <summary>
        /// Rejects null or empty names the same way registration does; removing a name that is not
        /// registered leaves the table unchanged, because Hashtable.Remove does nothing for absent
        /// keys.
        /// </summary>
        public static void UnregisterDockManager(string a_DockManagerName) {
            if (a_DockManagerName == null || a_DockManagerName == string.Empty) {
                ArgumentException l_ArgumentException = new ArgumentException("DockManager Name is not valid.");
                Log.Error("Throwing Argument Exception in RegisterDockManager().", l_ArgumentException);
                throw l_ArgumentException;
            }

            Hashtable l_Hashtable = Hashtable.Synchronized(m_DockManagers);
            l_Hashtable.Remove(a_DockManagerName);
        }

        private static void UniquelyNamed_NameChanged(object a_Sender, NameChangedEventArgs a_EventArgs) {
        }

        public static void CreateMainFormDockableWindow(Control a_DockableControl, DockingStyle a_DockingStyle, bool a_Pinned, Point a_FloatingLocation, System.Drawing.Size a_DesiredSize, string a_DockableGroupName, IUniquelyNamed a_UniquelyNamed) {
            a_UniquelyNamed.NameChanged += new NameChangedEventHandler(UniquelyNamed_NameChanged);
        }

        /// <summary>
        /// Create a DockableWindow
        /// </summary>
        /// <param name="a_DockableControl">Control to dock</param>
        /// <param name="a_DockingStyle"></param>
        /// <param name="a_FloatingLocation"></param>
        /// <param name="a_DesiredSize"></param>
        /// <param name="a_DockableGroupName">If NULL, no group</param>
        /// <param name="a_DockableWindowName">If NULL, no valid identifier</param>
        public static void CreateMainFormDockableWindow(Control a_DockableControl, DockingStyle a_DockingStyle, bool a_Pinned, Point a_FloatingLocation, System.Drawing.Size a_DesiredSize, string a_DockableGroupName, string a_DockableWindowName) {
        }

        /// <summary>
        /// If any existing panel already contains the control, directly or as a nested child, that
        /// panel is made visible and nothing new is created, so two calls for one control still
        /// yield one panel. Otherwise a new panel is added with the docking style, the float size
        /// and location, and the window name as its caption, which is what FindDockPanel later
        /// matches.
        /// </summary>
        public static void CreateDockableWindow(DockManager a_DockManager,
                                                Control a_DockableControl,
                                                DockingStyle a_DockingStyle,
                                                DockingOptions a_DockingOptions,
                                                Point a_FloatingLocation,
                                                System.Drawing.Size a_DesiredSize,
                                                string a_DockableGroupName,
                                                string a_DockableWindowName) {
            // Lets pending window messages be processed before the panel collection is scanned.
            Application.DoEvents();
            foreach (DockPanel l_FoundDockPanel in a_DockManager.Panels) {
                if (l_FoundDockPanel.Contains(a_DockableControl)) {
                    l_FoundDockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
                    return;
                }
            }

            {
                DockPanel l_NewDockPanel = a_DockManager.AddPanel(a_DockingStyle);
                l_NewDockPanel.FloatSize = a_DesiredSize;
                l_NewDockPanel.FloatLocation = a_FloatingLocation;
                l_NewDockPanel.Text = a_DockableWindowName;
                // Fill docking makes the control take the whole client area of the panel's
                // container.
                a_DockableControl.Dock = DockStyle.Fill;
                // The control goes into ControlContainer, the panel's client host, rather than
                // into the panel itself.
                l_NewDockPanel.ControlContainer.Controls.Add(a_DockableControl);
                l_NewDockPanel.Visibility = DockVisibility.Visible;
                a_DockableControl.Visible = true;
            }
        }



        /// <summary>
        /// Given a dockable control, create a form containing the control.
        /// 
        /// Used for the visualizers.
        /// </summary>
        /// <param name="a_DockableControl"></param>
        /// <param name="a_DockingStyle"></param>
        /// <param name="a_DockingOptions"></param>
        /// <param name="a_FloatingLocation"></param>
        /// <param name="a_DesiredSize"></param>
        /// <param name="a_DockableGroupName"></param>
        /// <param name="a_DockableWindowName"></param>
        public static Form CreateDockableForm(DockManager a_DockManager,
                                                     Control a_DockableControl,
                                                     DockingStyle a_DockingStyle,
                                                     DockingOptions a_DockingOptions,
                                                     Point a_FloatingLocation,
                                                     System.Drawing.Size a_DesiredSize,
                                                     string a_DockableGroupName,
                                                     string a_DockableWindowName) {

            // Builds a sizable tool-window XtraForm owned by MainForm and hidden from the taskbar.
            // It applies the given caption, size and location, shows the form modelessly and
            // returns it.
            XtraForm l_Form = new XtraForm();
            // Layout stays suspended while the control and form properties are set, and it is
            // resumed once before Show.
            l_Form.SuspendLayout();
            a_DockableControl.Dock = DockStyle.Fill;
            a_DockableControl.Visible = true;
            a_DockableControl.Parent = l_Form;


            // A manual start position is needed for the Location assignment below to take effect
            // instead of a system-chosen placement.
            l_Form.StartPosition = FormStartPosition.Manual;
            l_Form.Owner = MainForm;
            l_Form.ShowInTaskbar = false;
            l_Form.WindowState = FormWindowState.Normal;
            l_Form.Text = a_DockableWindowName;
            l_Form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            l_Form.Size = a_DesiredSize;
            l_Form.Location = a_FloatingLocation;
            l_Form.Controls.Add(a_DockableControl);
            l_Form.ResumeLayout();
            // Closing the form forces a garbage collection through l_Form_FormClosed.
            l_Form.FormClosed += new FormClosedEventHandler(l_Form_FormClosed);
            l_Form.Show();

            return l_Form;
        }

        private static void l_Form_FormClosed(object sender, FormClosedEventArgs e) {
            GC.Collect();
        }

        private static void l_NewDockPanel_ClosedPanel(object sender, DockPanelEventArgs e) {
            DockPanel sender_DockPanel = sender as DockPanel;
            Control l_DockableControl = sender_DockPanel.Controls[0];
        }

        /// <summary>
        /// Wraps the control in a new plain Form, docked to fill it, and shows the form modelessly
        /// by setting Visible.
        /// </summary>
        public static void CreateFloatingFrame(object a_FrameManager, Control a_InsideControl, Point a_Location,
                                               System.Drawing.Size a_Size, string a_FrameName, string a_GroupName) {
            Form l_Form = new Form();
            l_Form.Controls.Add(a_InsideControl);
            a_InsideControl.Dock = DockStyle.Fill;
            l_Form.Visible = true;
        }

        /// <summary>
        /// Search through the panels of a DockManager for the one with the given caption
        /// </summary>
        /// <param name="a_DockManager"></param>
        /// <param name="a_DockPanelName"></param>
        /// <returns></returns>
        public static DockPanel FindDockPanel(DockManager a_DockManager, string a_DockPanelName) {
            // Compares each panel's caption (Text), not its Name, using String.Compare, which is
            // case-sensitive and culture-aware. It returns the first match, or null when nothing
            // matches or the manager has no panels.
            foreach (DockPanel l_DockPanel in a_DockManager.Panels) {
                if (String.Compare(l_DockPanel.Text, a_DockPanelName) == 0) {
                    return l_DockPanel;
                }
            }
            return null;
        }


        /// <summary>
        /// The layout version is set first so that it is saved with the layout, in a file named
        /// after the per-user program file name with a .dock extension.
        /// </summary>
        public static void StoreDockingLayout(DockManager a_DockManager) {
            a_DockManager.LayoutVersion = "0.39"; // We have to change this manually if there are any morphological changes in the layout
            string l_XmlFileName = FileHelper.GetProgramUserFileName() + ".dock";
            a_DockManager.SaveLayoutToXml(l_XmlFileName);
        }


        public static void RestoreDockingLayout(DockManager a_DockManager) {
        }
    }

}
