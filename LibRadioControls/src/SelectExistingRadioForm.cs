/*
 * Shows a modal dialog that hosts a RadioBrowser grid set to the given country and band, and
 * returns the browser's active radio when OK is pressed. The static SelectExistingRadio creates
 * the form, shows it with ShowDialog, reads the selection and disposes the form. The constructor
 * must run InitializeComponent before Initialize, because Initialize adds the browser to the
 * designer-built content panel.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LibCore;
using LibCore.Data;
using LibRadioControls.Properties;
using LibRadioEngineering.Interfaces;

namespace LibRadioControls
{
    /// <summary>
    /// Form to Select existing Radio from data base.
    /// </summary>
    public partial class SelectExistingRadioForm : XtraForm
    {
        /// <summary>
        /// Created in Initialize; GetSelectedRadio reads its active radio.
        /// </summary>
        RadioBrowser m_RadioBrowser;
        Band m_Band = null;
        string m_Country;

        //***********************
        //Constructor.

        public SelectExistingRadioForm(string a_Country, Band a_Band, bool a_ShowQueryDialog)
        {
            m_Country = a_Country;
            m_Band = a_Band;
            // Must come before Initialize, which adds the browser to m_ContentPanel created here.
            InitializeComponent();

            Initialize(a_ShowQueryDialog);
        }

        //*************************************************************************************
        //Initialize members and ellements.
        //
        private void Initialize()
        {
            // The owner is the application's main form, not the code that opened the dialog.
            this.Owner = MainFormReference.MainForm;

            m_RadioBrowser = new RadioBrowser(RadioBrowserViewType.Grid_Generic, true, false, false, false);

            m_RadioBrowser.Country = m_Country;
            m_RadioBrowser.Band = m_Band;

            m_RadioBrowser.Dock = DockStyle.Fill;
            m_ContentPanel.Controls.Add(m_RadioBrowser);

            m_RadioBrowser.Query();
        }

        private void Initialize(bool a_ShowQueryDialog)
        {
            this.Owner = MainFormReference.MainForm;

            m_RadioBrowser = new RadioBrowser(RadioBrowserViewType.Grid_Generic, true, false, false, false);

            m_RadioBrowser.Country = m_Country;
            m_RadioBrowser.Band = m_Band;

            m_RadioBrowser.Dock = DockStyle.Fill;
            m_ContentPanel.Controls.Add(m_RadioBrowser);

            // Calls Query only when asked to. SelectExistingRadio passes false, so the grid opens
            // without it.
            if (a_ShowQueryDialog)
                m_RadioBrowser.Query();
        }

        //*************************************************************************************
        //Accept the selection and close the form.
        //
        private void m_OKButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it, and ShowDialog
            // returns this value.
            this.DialogResult = DialogResult.OK;
        }

        //*************************************************************************************
        //Cancel and close the form.
        //
        private void m_CancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        public IRadio GetSelectedRadio()
        {
            // Null if no browser exists; otherwise the result is whatever GetActiveRadio returns.
            if (m_RadioBrowser == null) return null;
            return m_RadioBrowser.GetActiveRadio();
        } // end GetSelectedRadio.

        /// <summary>
        /// Select one of the radios already existing on our data base using a GUI.
        /// </summary>
        /// <param name="a_Country"></param>
        /// <param name="a_Band"></param>
        /// <returns>IRadio object</returns>
        static public IRadio SelectExistingRadio(string a_Country, Band a_Band)
        {
            using (SelectExistingRadioForm selectExistingRadioForm = new SelectExistingRadioForm(a_Country, a_Band, false))
            {
                // Show radio query screen.
                DialogResult result = selectExistingRadioForm.ShowDialog();

                // Any result other than OK, including Cancel or closing the window, yields null.
                if (result == DialogResult.OK)
                {
                    return selectExistingRadioForm.GetSelectedRadio();
                }
                return null;
            }
        } // end SelectExistingRadio.

    } // end class.
} // end namespace
