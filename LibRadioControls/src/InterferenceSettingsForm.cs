/*
 * Shows the interference wizard in a sizable tool window owned by the main form. Initialize builds
 * a WizardControl around an InterferenceWizardNavigator on its first call and adds it to the form.
 * Later calls reuse that wizard and only hand it the new radio list, so one form instance can be
 * shown again without losing its wizard state. Closing follows the m_EnableClosing flag: it is set
 * by ShowInterferenceSettingsForm and ForceClose, and otherwise the closing handler hides the form
 * instead.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using DevExpress.XtraEditors;

using LibCore;
using LibControls;
using LibSharedHelpers;
using LibRadioDatabases;
using LibPropagation;

namespace LibRadioControls
{
    public class InterferenceSettingsForm : DevExpress.XtraEditors.XtraForm
    {
        private bool m_EnableClosing = false;
        private List<LibPropagation.SingleRadioPropagation> m_SelectedProposedRadioList = null;
        private LibControls.WizardControl m_PropagationWizardControl;
        private System.ComponentModel.IContainer components;

        public InterferenceSettingsForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Ties the form to the main application window, which WinForms uses to keep owned
            // forms above their owner and minimise them with it.
            this.Owner = LibCore.MainFormReference.MainForm; 
        }

        #region Public interface

        /// <summary>
        /// a_SelectedProposedRadioList must not be null, because its Count is read to build the
        /// title whichever branch runs.
        /// </summary>
        public void Initialize(LibPropagation.MacroPropagationStudy a_MacroPropagationStudy, List<LibPropagation.SingleRadioPropagation> a_SelectedProposedRadioList, InterferenceAnalyzerControl a_InterferenceAnalyzerControl)
        {
            m_SelectedProposedRadioList = a_SelectedProposedRadioList;
            // The wizard is built only once per form, so the culture and study passed on later
            // calls are ignored and only the radio list is replaced.
            if (m_PropagationWizardControl == null)
            {
                CultureInfo l_Culture = CultureInfo.CurrentCulture;

                InterferenceWizardNavigator l_PropagationWizardNavigator = null;
                l_PropagationWizardNavigator = new InterferenceWizardNavigator(a_MacroPropagationStudy, a_InterferenceAnalyzerControl, l_Culture);
                m_PropagationWizardControl = new LibControls.WizardControl(l_PropagationWizardNavigator);
                m_PropagationWizardControl.Dock = DockStyle.Fill;
                this.Controls.Add(m_PropagationWizardControl);

                // The same list object is stored here and in the navigator, so
                // GetFirstCalculatedRadio reports the list the wizard is using.
                l_PropagationWizardNavigator.SelectedRadioList = a_SelectedProposedRadioList;
            }
            else
            {
                // If the navigator is some other type, the cast yields null and the list is not
                // passed on, but the title below is still updated.
                InterferenceWizardNavigator l_PropagationWizardNavigator = m_PropagationWizardControl.WizardNavigator as InterferenceWizardNavigator;
                if (l_PropagationWizardNavigator != null)
                {
                    l_PropagationWizardNavigator.SelectedRadioList = a_SelectedProposedRadioList;
                }
            }

            // Picks singular or plural wording: 1 gives "1 proposed frequency", and 3 gives
            // "Interference Calculations for 3 proposed frequencies"; an empty list gives "0
            // proposed frequencies".
            if (a_SelectedProposedRadioList.Count == 1)
            {
                Text = "Interference Calculations for 1 proposed frequency";  
            }
            else
            {
                Text = String.Format("Interference Calculations for {0} proposed frequencies", a_SelectedProposedRadioList.Count);
            } 
        }

		/// <summary>
		/// Returns null before Initialize has run or when the last list passed in was empty.
		/// </summary>
		public SingleRadioPropagation GetFirstCalculatedRadio()
		{
			if (m_SelectedProposedRadioList != null && m_SelectedProposedRadioList.Count > 0)
			{
				return m_SelectedProposedRadioList[0];
			}
			return null;
		}

        public static void ShowInterferenceSettingsForm(LibPropagation.MacroPropagationStudy a_MacroPropagationStudy, List<LibPropagation.SingleRadioPropagation> a_SelectedProposedRadioList, InterferenceAnalyzerControl a_InterferenceAnalyzerControl)
        {
            InterferenceSettingsForm l_Form = new InterferenceSettingsForm();
            // Set before Show, so closing this instance really closes it rather than hiding it.
            l_Form.m_EnableClosing = true;
            l_Form.Initialize(a_MacroPropagationStudy, a_SelectedProposedRadioList, a_InterferenceAnalyzerControl );            
            l_Form.Show();
        }

        #endregion
        private void InterferenceSettingsForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // User closes are turned into hides so the wizard state survives; only application
            // shutdown, ForceClose, or a form made by ShowInterferenceSettingsForm really close.
            if (!LibCore.TaskManager.ApplicationClosing && !m_EnableClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

		public void ForceClose()
		{
            // Sets the flag first so that the FormClosing handler lets the close go through.
            m_EnableClosing = true;
            this.Close();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // InterferenceSettingsForm
            // 
            this.ClientSize = new System.Drawing.Size(792, 574);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "InterferenceSettingsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Interference Calculations";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InterferenceSettingsForm_FormClosing);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
