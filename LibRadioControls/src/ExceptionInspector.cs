using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars;

using LibCore;
using LibControls;

namespace LibRadioControls
{
    /// <summary>
    /// Tool window showing the full exception (footnote) text of the radio last picked in a radio
    /// browser. One instance exists, reached through Instance; the main form sets it up once with
    /// its menu check item, and SetException may be called before that.
    /// </summary>
    public class ExceptionInspector
    {
        private static ControlHoldingForm m_ControlHoldingForm = null;
        private static TextBox m_ExceptionText = null;
        private static string m_Exception = string.Empty;
        private static BarCheckItem m_MenuBarItem = null;

        private ExceptionInspector()
        {
        }

        #region Singleton pattern
        public static ExceptionInspector Instance
        {
            get
            {
                if (m_SingletonInstance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_SingletonInstance == null)
                            m_SingletonInstance = new ExceptionInspector();
                    }
                }
                return m_SingletonInstance;
            }
        }
        private static volatile ExceptionInspector m_SingletonInstance = null;
        private static volatile object m_SyncRoot = new object();
        #endregion

        /// <summary>
        /// Shows the exception text; it is kept for a window not set up yet.
        /// </summary>
        public static void SetException(string a_Exception)
        {
            m_Exception = a_Exception ?? string.Empty;
            if (m_ExceptionText != null)
            {
                // Line breaks in the stored text may be bare LF; the text box needs CR LF.
                m_ExceptionText.Text = m_Exception.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            }
        }

        /// <summary>
        /// Makes the window once, centred on the main form; later calls are ignored.
        /// </summary>
        public void SetupInspector(BarCheckItem a_MenuBarItem)
        {
            if (m_ControlHoldingForm != null)
                return;

            m_MenuBarItem = a_MenuBarItem;
            // The main form hands over its menu item without a click handler: the item shows and hides the window.
            if (a_MenuBarItem != null)
                a_MenuBarItem.ItemClick += delegate { if (m_MenuBarItem.Checked) ShowForm(); else HideForm(); };
            Form l_MainForm = MainFormReference.MainForm;

            int l_Width = 400;
            int l_Height = 300;
            int l_Left = 10;
            int l_Top = 10;
            if (l_MainForm != null)
            {
                l_Left = Math.Max(10, (l_MainForm.Width - l_Width) / 2);
                l_Top = Math.Max(10, (l_MainForm.Height - l_Height) / 2);
            }

            m_ExceptionText = new TextBox();
            m_ExceptionText.Multiline = true;
            m_ExceptionText.ReadOnly = true;
            m_ExceptionText.ScrollBars = ScrollBars.Vertical;
            m_ExceptionText.BackColor = SystemColors.Window;
            m_ExceptionText.VisibleChanged += new EventHandler(OnVisibleChanged);

            m_ControlHoldingForm = new ControlHoldingForm();
            m_ControlHoldingForm.Owner = l_MainForm;
            m_ControlHoldingForm.IntroduceControl(m_ExceptionText, "Exception Inspector", "ExceptionInspector",
                new Rectangle(l_Left, l_Top, l_Width, l_Height), false);
            SetException(m_Exception);
        }

        public void ShowForm()
        {
            if (m_ControlHoldingForm == null)
                SetupInspector(null);
            m_ControlHoldingForm.ShowForm();
        }

        public void HideForm()
        {
            if (m_ControlHoldingForm != null)
                m_ControlHoldingForm.HideForm();
        }

        /// <summary>
        /// Keeps the menu check item in step with the window.
        /// </summary>
        private static void OnVisibleChanged(object sender, EventArgs e)
        {
            if (m_MenuBarItem != null && m_ControlHoldingForm != null)
                m_MenuBarItem.Checked = m_ExceptionText.Visible;
        }
    }
}
