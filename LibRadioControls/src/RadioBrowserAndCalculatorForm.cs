/*
 * Tool window that hosts a RadioBrowserAndCalculator filling the area above a bottom panel.
 * Assigning MacroPropagationStudy stores the study, hands it to the embedded control and has that
 * control load its data. The study is therefore set after construction, because
 * InitializeComponent leaves the control's study null.
 */
using System.Windows.Forms;

using DevExpress.XtraEditors;

using LibCore;
using LibPropagation;
using LibControls;


namespace LibRadioControls
{
    /// <summary>
    /// Summary description for RadioBrowserAndCalculatorForm.
    /// </summary>
    public class RadioBrowserAndCalculatorForm : DevExpress.XtraEditors.XtraForm
    {
        private MacroPropagationStudy m_MacroPropagationStudy = null;
        public MacroPropagationStudy MacroPropagationStudy
        {
            get { return m_MacroPropagationStudy; }
            // The control must receive the study before IntroduceDataFromStudy, which loads from
            // that study.
            set 
            { 
                m_MacroPropagationStudy = value;
                m_RadioBrowserAndCalculator.MacroPropagationStudy = value;
                m_RadioBrowserAndCalculator.IntroduceDataFromStudy();
            }
        }
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private RadioBrowserAndCalculator m_RadioBrowserAndCalculator;

        public RadioBrowserAndCalculatorForm()
        {
            InitializeComponent();
            // Owning the window by the main form keeps it above that form.
            this.Owner = MainFormReference.MainForm;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.m_RadioBrowserAndCalculator = new LibRadioControls.RadioBrowserAndCalculator();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 508);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(724, 34);
            this.panelControl1.TabIndex = 0;
            // 
            // m_RadioBrowserAndCalculator
            // 
            this.m_RadioBrowserAndCalculator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_RadioBrowserAndCalculator.Location = new System.Drawing.Point(0, 0);
            this.m_RadioBrowserAndCalculator.MacroPropagationStudy = null;
            this.m_RadioBrowserAndCalculator.Name = "m_RadioBrowserAndCalculator";
            this.m_RadioBrowserAndCalculator.Size = new System.Drawing.Size(724, 508);
            this.m_RadioBrowserAndCalculator.TabIndex = 1;
            // 
            // RadioBrowserAndCalculatorForm
            // 
            this.ClientSize = new System.Drawing.Size(724, 542);
            this.Controls.Add(this.m_RadioBrowserAndCalculator);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "RadioBrowserAndCalculatorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Radio Browser And Calculator";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
