using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using LibCore;
using LibControls;
using LibPropagation;

namespace LibRadioControls
{
    /// <summary>
    /// Tool window hosting the mobile interference wizard (MobileIxWizardNavigator), the sibling of
    /// InterferenceSettingsForm for the mobile-to-base study. Closing it only hides it.
    /// </summary>
    public class MobileIxSettingsAndCalculationsForm : DevExpress.XtraEditors.XtraForm
    {
        private bool m_EnableClosing = false;
        private LibControls.WizardControl m_WizardControl;
        private System.ComponentModel.IContainer components;

        public MobileIxSettingsAndCalculationsForm()
        {
            InitializeComponent();
            // Owned by the main form so it stays above it and is minimised with it.
            this.Owner = LibCore.MainFormReference.MainForm;
        }

        #region Public interface

        /// <summary>
        /// Builds the wizard for the given sets. The navigator takes its sets only when it is
        /// made, so a later call replaces the wizard with one for the new sets.
        /// </summary>
        public void Initialize(MacroPropagationStudy a_MacroPropagationStudy, List<MobileIxTxRxSet> a_SelectedMobileIxTxRxSets,
            MobileInterferenceAnalyzerSimpleControl a_MobileInterferenceAnalyzerSimpleControl)
        {
            if (m_WizardControl != null)
            {
                this.Controls.Remove(m_WizardControl);
                m_WizardControl.Dispose();
                m_WizardControl = null;
            }

            MobileIxWizardNavigator l_Navigator = new MobileIxWizardNavigator(a_MacroPropagationStudy, a_SelectedMobileIxTxRxSets,
                a_MobileInterferenceAnalyzerSimpleControl, CultureInfo.CurrentCulture);
            m_WizardControl = new LibControls.WizardControl(l_Navigator);
            m_WizardControl.Dock = DockStyle.Fill;
            this.Controls.Add(m_WizardControl);

            // One set gives the singular wording; any other count the plural.
            int l_Count = (a_SelectedMobileIxTxRxSets == null) ? 0 : a_SelectedMobileIxTxRxSets.Count;
            if (l_Count == 1)
            {
                Text = "Mobile Interference Calculations for 1 Tx/Rx set";
            }
            else
            {
                Text = String.Format("Mobile Interference Calculations for {0} Tx/Rx sets", l_Count);
            }
        }

        /// <summary>
        /// Makes a new form, initializes it and shows it modelessly.
        /// </summary>
        public static MobileIxSettingsAndCalculationsForm ShowForm(MacroPropagationStudy a_MacroPropagationStudy, List<MobileIxTxRxSet> a_SelectedMobileIxTxRxSets,
            MobileInterferenceAnalyzerSimpleControl a_MobileInterferenceAnalyzerSimpleControl)
        {
            MobileIxSettingsAndCalculationsForm l_Form = new MobileIxSettingsAndCalculationsForm();
            l_Form.Initialize(a_MacroPropagationStudy, a_SelectedMobileIxTxRxSets, a_MobileInterferenceAnalyzerSimpleControl);
            l_Form.Show();
            return l_Form;
        }

        /// <summary>
        /// Sets the flag first, because otherwise the closing handler would only hide the form.
        /// </summary>
        public void ForceClose()
        {
            m_EnableClosing = true;
            this.Close();
        }

        #endregion

        private void MobileIxSettingsAndCalculationsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // User closes are turned into hides so the wizard state survives.
            if (!LibCore.TaskManager.ApplicationClosing && !m_EnableClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MobileIxSettingsAndCalculationsForm
            // 
            this.ClientSize = new System.Drawing.Size(792, 574);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "MobileIxSettingsAndCalculationsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Mobile Interference Calculations";
            this.FormClosing += new FormClosingEventHandler(this.MobileIxSettingsAndCalculationsForm_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
