using System;
using System.Windows.Forms;

using LibCore;

namespace LibRadioControls
{
    /// <summary>
    /// Small modeless window shown while a long study runs on the UI thread. The caller shows it,
    /// sets UserMessage as the work goes on, polls IsCanceled between steps and hides it at the end.
    /// </summary>
    public class ProgressForm : DevExpress.XtraEditors.XtraForm
    {
        private bool m_IsCanceled = false;
        private Label m_MessageLabel;
        private ProgressBar m_ProgressBar;
        private Button m_CancelButton;

        public ProgressForm()
        {
            InitializeComponent();
            // Owned by the main form so the window stays above it.
            this.Owner = MainFormReference.MainForm;
        }

        /// <summary>
        /// True once the user pressed Cancel; the caller stops before its next step.
        /// </summary>
        public bool IsCanceled
        {
            get { return m_IsCanceled; }
        }

        /// <summary>
        /// Text shown above the progress bar, e.g. "Frequency 851.0125 MHz  (2 of 5)".
        /// </summary>
        public string UserMessage
        {
            get { return m_MessageLabel.Text; }
            set
            {
                m_MessageLabel.Text = value;
                m_MessageLabel.Refresh();
            }
        }

        private void m_CancelButton_Click(object sender, EventArgs e)
        {
            m_IsCanceled = true;
            m_CancelButton.Enabled = false;
            m_MessageLabel.Text = "Canceling...";
        }

        private void InitializeComponent()
        {
            this.m_MessageLabel = new Label();
            this.m_ProgressBar = new ProgressBar();
            this.m_CancelButton = new Button();
            this.SuspendLayout();
            // 
            // m_MessageLabel
            // 
            this.m_MessageLabel.AutoEllipsis = true;
            this.m_MessageLabel.Location = new System.Drawing.Point(12, 12);
            this.m_MessageLabel.Name = "m_MessageLabel";
            this.m_MessageLabel.Size = new System.Drawing.Size(308, 20);
            this.m_MessageLabel.Text = "Please wait...";
            // 
            // m_ProgressBar
            // 
            this.m_ProgressBar.Location = new System.Drawing.Point(12, 38);
            this.m_ProgressBar.Name = "m_ProgressBar";
            this.m_ProgressBar.Size = new System.Drawing.Size(308, 18);
            this.m_ProgressBar.Style = ProgressBarStyle.Marquee;
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Location = new System.Drawing.Point(129, 62);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 26);
            this.m_CancelButton.Text = "Cancel";
            this.m_CancelButton.Click += new EventHandler(this.m_CancelButton_Click);
            // 
            // ProgressForm
            // 
            this.ClientSize = new System.Drawing.Size(333, 96);
            this.Controls.Add(this.m_MessageLabel);
            this.Controls.Add(this.m_ProgressBar);
            this.Controls.Add(this.m_CancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Progress";
            this.ResumeLayout(false);
        }
    }
}
