/*
 * Holds one inspector control inside a holding form owned by the main form, and exposes static
 * calls to feed it a collection, clear it, and show or hide it. SetupInspector must run before
 * these calls have any effect, and before ToggleVisibility is called, since that method reads the
 * form without a null check. The Instance object only subscribes to unit-change events, which
 * clear the inspector, so that wiring begins on the first access to Instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars;

using LibCore;
using LibCore.Data;
using LibControls.Grids;


namespace LibControls.Maps {
    public class MapInspector {
        private MapInspector() {
            DefaultUnits.UnitChangedEvent += new EventHandler(OnUnitChanged);
        }

        #region Singleton pattern
        /// <summary>
        /// Double-checked locking: the second null test inside the lock keeps two threads from both
        /// creating an instance.
        /// </summary>
        public static MapInspector Instance {
            get {
                if (m_SingletonInstance == null) {
                    lock (m_SyncRoot) {
                        if (m_SingletonInstance == null) {
                            m_SingletonInstance = new MapInspector();
                        }
                    }
                }
                return m_SingletonInstance;
            }
        }
        private static volatile MapInspector m_SingletonInstance = null;
        private static volatile Object m_SyncRoot = new Object();

        private static ControlHoldingForm m_ControlHoldingForm = null;
        private static CollectionInspectorControl m_CollectionInspectorControl = null;

        # endregion Singleton pattern


        public static void IntroduceInspectorCollection(Collection a_Collection, object a_InspectedObject) {
            if (m_CollectionInspectorControl != null) {
                m_CollectionInspectorControl.IntroduceInspectorCollection(a_Collection, a_InspectedObject);
            }
        }

        public static void Clear() {
            if (m_CollectionInspectorControl != null) {
                m_CollectionInspectorControl.IntroduceInspectorCollection(null, null);
            }
        }

        public static void ToggleVisibility() {
            // Throws NullReferenceException if called before SetupInspector has created the form.
            if (m_ControlHoldingForm.Visible) {
                m_ControlHoldingForm.HideForm();
            } else {
                m_ControlHoldingForm.ShowForm();
            }
        }

        /// <summary>
        /// Set the visibility of the MapInspector to a_IsVisible
        /// </summary>
        /// <param name="a_IsVisible"></param>
        public static void SetVisibility(bool a_IsVisible) {
            if (m_ControlHoldingForm != null) {
                if (a_IsVisible) {
                    m_ControlHoldingForm.ShowForm();
                } else {
                    m_ControlHoldingForm.HideForm();
                }
            }
        }

        /// <summary>
        /// Runs only once; later calls return early. The rectangle is centered using only the main
        /// form's size, with each coordinate at least 10. For example, a 1000 by 600 main form
        /// gives x = (1000-280)/2 = 360 and y = (600-400)/2 = 100, with a size of 280 by 400.
        /// </summary>
        public static void SetupInspector(Form a_MainForm, BarCheckItem a_MenuBarItem) {
            // Setup and initialize the CollectionInspectorControl
            if (m_ControlHoldingForm != null) {
                return;
            }


            const int l_Small = 280;
            const int l_Large = 400;

            int hPos = (a_MainForm.Width - l_Small) / 2;
            if (hPos < 10) {
                hPos = 10;
            }

            int vPos = (a_MainForm.Height - l_Large) / 2;
            if (vPos < 10) {
                vPos = 10;
            }

            Rectangle l_DesiredRect = new Rectangle(hPos, vPos, l_Small, l_Large);

            m_ControlHoldingForm = new ControlHoldingForm();
            m_ControlHoldingForm.Owner = a_MainForm;

            m_CollectionInspectorControl = new CollectionInspectorControl();
            m_CollectionInspectorControl.MenuBarItem = a_MenuBarItem;

            m_ControlHoldingForm.IntroduceControl(m_CollectionInspectorControl, "Map Inspector", "MapInspector", l_DesiredRect, false);

        }

        /// <summary>
        /// A unit change drops the displayed collection by clearing the inspector.
        /// </summary>
        private void OnUnitChanged(object sender, EventArgs args) {
            // I could in principle hand in the units ctx
            MapInspector.Clear();
        }
    }
}
