/*
 * Shows a text summary of a MacroPropagationStudy and offers one button that asks the owning
 * wizard to save. The summary is rebuilt whenever a study is assigned and each time the page
 * becomes visible, so changes made on earlier pages show up when the user arrives here. Saving
 * goes through the wizard set in WizardControl or, when none is set, the one found by
 * LookupParentWizardControl.
 */
using System;
using System.Text;
using System.Windows.Forms;

using LibPropagation;

namespace LibRadioControls
{
    /// <summary>
    /// Last page of the propagation and interference wizards: sums up the study that the earlier
    /// pages set up and lets the user save it through the wizard.
    /// </summary>
    public class FinalWizardPage : DevExpress.XtraEditors.XtraUserControl
    {
        private MacroPropagationStudy m_MacroPropagationStudy;
        private LibControls.WizardControl m_WizardControl;
        private Label m_SummaryLabel;
        private Button m_SaveButton;

        public FinalWizardPage()
        {
            InitializeComponent();
        }

        public MacroPropagationStudy MacroPropagationStudy
        {
            get { return m_MacroPropagationStudy; }
            // Assigning the study refreshes the label at once; assigning null shows "No study."
            // instead of a summary.
            set
            {
                m_MacroPropagationStudy = value;
                UpdateSummary();
            }
        }

        /// <summary>
        /// The wizard this page belongs to; Save Study saves through it.
        /// </summary>
        public LibControls.WizardControl WizardControl
        {
            get { return m_WizardControl; }
            set { m_WizardControl = value; }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // This handler also runs when the page is hidden, but only becoming visible rebuilds
            // the summary, picking up edits the earlier pages made to the same study object.
            if (Visible)
            {
                UpdateSummary();
            }
        }

        private void UpdateSummary()
        {
            if (m_MacroPropagationStudy == null)
            {
                m_SummaryLabel.Text = "No study.";
                return;
            }

            StringBuilder l_Text = new StringBuilder();
            l_Text.AppendLine("The study is ready.");
            l_Text.AppendLine();
            l_Text.AppendLine("Study type: " + m_MacroPropagationStudy.PropagationStudyType);
            l_Text.AppendLine("Band: " + m_MacroPropagationStudy.Band.BandName);
            // A null or empty country leaves the Country line out entirely.
            if (!string.IsNullOrEmpty(m_MacroPropagationStudy.Country))
            {
                l_Text.AppendLine("Country: " + m_MacroPropagationStudy.Country);
            }
            l_Text.AppendLine("Matrices: " + (m_MacroPropagationStudy.IsStudyWithMatrices ? "yes" : "no"));
            l_Text.AppendLine("Contours: " + (m_MacroPropagationStudy.IsStudyWithContours ? "yes" : "no"));
            l_Text.AppendLine();
            l_Text.AppendLine("Press Save Study to keep it in a file.");
            m_SummaryLabel.Text = l_Text.ToString();
        }

        private void m_SaveButton_Click(object sender, EventArgs e)
        {
            // An explicitly set wizard wins; otherwise the parent chain is searched, and if
            // neither yields a wizard the click does nothing.
            LibControls.WizardControl l_WizardControl = m_WizardControl ?? LibControls.WizardControl.LookupParentWizardControl(this);
            if (l_WizardControl != null)
            {
                l_WizardControl.Save();
            }
        }

        private void InitializeComponent()
        {
            this.m_SummaryLabel = new Label();
            this.m_SaveButton = new Button();
            this.SuspendLayout();
            // 
            // m_SummaryLabel
            // 
            this.m_SummaryLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_SummaryLabel.Location = new System.Drawing.Point(12, 12);
            this.m_SummaryLabel.Name = "m_SummaryLabel";
            this.m_SummaryLabel.Size = new System.Drawing.Size(376, 220);
            // 
            // m_SaveButton
            // 
            this.m_SaveButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.m_SaveButton.Location = new System.Drawing.Point(12, 240);
            this.m_SaveButton.Name = "m_SaveButton";
            this.m_SaveButton.Size = new System.Drawing.Size(100, 26);
            this.m_SaveButton.TabIndex = 0;
            this.m_SaveButton.Text = "Save Study";
            this.m_SaveButton.Click += new EventHandler(this.m_SaveButton_Click);
            // 
            // FinalWizardPage
            // 
            this.Controls.Add(this.m_SummaryLabel);
            this.Controls.Add(this.m_SaveButton);
            this.Name = "FinalWizardPage";
            this.Size = new System.Drawing.Size(400, 278);
            this.ResumeLayout(false);
        }
    }
}
