using System.Windows.Forms;

namespace LibRadioControls
{
    /// <summary>
    /// Floating tool window that takes the radio lists panel of the interference analyzer when it
    /// is undocked. Hosting, bounds and visibility come from ControlHoldingForm.
    /// </summary>
    public class InterferenceAnalyzerLeftPanelForm : LibControls.ControlHoldingForm
    {
        public InterferenceAnalyzerLeftPanelForm()
        {
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;
            this.Name = "InterferenceAnalyzerLeftPanelForm";
            this.Text = "Interference Analyzer";
        }
    }
}
