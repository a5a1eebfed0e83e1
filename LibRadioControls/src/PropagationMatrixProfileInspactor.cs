/*
 * Keeps one floating window, owned by the main form, that hosts a profile inspector control for
 * propagation matrices. SetupInspector must run first to build the window and control. Until then
 * IntroduceMatrix and SetVisibility return without doing anything. After setup they forward the
 * matrix and the show or hide request to the shared static control and window.
 */
using System.Drawing;
using System.Windows.Forms;
using LibControls;
using LibCore;
using LibControls.Maps;
using DevExpress.XtraBars;
using LibPropagation;

namespace LibRadioControls
{
    public class PropagationMatrixProfileInspactor
    {
        private static ControlHoldingForm m_ControlHoldingForm = null;
        private static ProfileInspectorControl m_ProfileInspectorControl = null;

        public static PropagationMatrixProfileInspactor Instance
        {
            get
            {
                // The second null check inside the lock stops two threads that both saw null from
                // each creating an instance.
                if (m_SingletonInstance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_SingletonInstance == null)
                            m_SingletonInstance = new PropagationMatrixProfileInspactor();
                    }
                }

                return m_SingletonInstance;
            }
        }

        public static void IntroduceMatrix(LibControls.Maps.MapControl2D a_MapControl2D, PropagationMatrix a_InspectedMatrix)
        {
            // Calls made before SetupInspector are ignored.
            if (m_ProfileInspectorControl == null)
                return;

            m_ProfileInspectorControl.IntroduceMatrix(a_MapControl2D, a_InspectedMatrix);
        }

        public static void Clear()
        {
        }

        private PropagationMatrixProfileInspactor()
        {
        }

        public static void SetVisibility(bool a_IsVisible)
        {
            if (m_ControlHoldingForm == null)
                return;

            if (a_IsVisible)
                m_ControlHoldingForm.ShowForm();
            else
                m_ControlHoldingForm.HideForm();
        }

        public static void SetupInspector(Form a_MainForm, BarCheckItem a_MenuBarItem)
        {
            // Only the first call builds the window; later calls keep the original owner and menu
            // item.
            if (m_ControlHoldingForm != null)
                return;

            int m_Width = 580;
            int m_Height = 400;
            // Centers horizontally, e.g. width 1000 gives (1000-580)/2 = 210, while width 500
            // gives -40, clamped to 10.
            int m_Left = (a_MainForm.Width - m_Width) / 2;
            if (m_Left < 10)
                m_Left = 10;

            int m_Top = (a_MainForm.Height - m_Height) / 2;
            if (m_Top < 10)
                m_Top = 10;

            Rectangle m_Region = new Rectangle(m_Left, m_Top, m_Width, m_Height);
            m_ControlHoldingForm = new ControlHoldingForm();
            m_ControlHoldingForm.Owner = a_MainForm;


            m_ProfileInspectorControl = new ProfileInspectorControl();
            m_ProfileInspectorControl.MenuBarItem = a_MenuBarItem;
            m_ControlHoldingForm.IntroduceControl(m_ProfileInspectorControl, "Propagation Matrix Profile Inspector", "MapProfileInspector", m_Region, false);
        }

        /// <summary>
        /// Volatile lets a thread that skips the lock see the instance reference written by another
        /// thread.
        /// </summary>
        private static volatile PropagationMatrixProfileInspactor m_SingletonInstance = null;
        private static volatile object m_SyncRoot = new object();
    }
}
