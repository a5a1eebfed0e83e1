/*
 * Collects the make, model and point counts for a new antenna pattern; the properties read
 * straight from the editors, with the text trimmed.
 */
namespace LibRadioControls.Editors
{
  using System;
  using System.Windows.Forms;

  /// <summary>
  /// Modal dialog asking for the make, model and number of points of each plane of a new antenna
  /// pattern; AntennaPatternEditor creates the pattern from them on OK.
  /// </summary>
  public class AntennaPatternNewForm : DevExpress.XtraEditors.XtraForm
  {
    private TextBox m_MakeText;
    private TextBox m_ModelText;
    private NumericUpDown m_HorizontalPoints;
    private NumericUpDown m_VerticalPoints;
    private Button m_OKButton;
    private Button m_CancelButton;

    public AntennaPatternNewForm()
    {
      InitializeComponent();
    }

    public string Make { get { return m_MakeText.Text.Trim(); } }

    public string Model { get { return m_ModelText.Text.Trim(); } }

    /// <summary>
    /// Value is a decimal cast to int; with the NumericUpDown default minimum of zero, a count of 0
    /// can come back.
    /// </summary>
    public int NumberOfPointsHorizontal { get { return (int)m_HorizontalPoints.Value; } }

    public int NumberOfPointsVertical { get { return (int)m_VerticalPoints.Value; } }

    private void InitializeComponent()
    {
      this.m_MakeText = new TextBox();
      this.m_ModelText = new TextBox();
      this.m_HorizontalPoints = new NumericUpDown();
      this.m_VerticalPoints = new NumericUpDown();
      this.m_OKButton = new Button();
      this.m_CancelButton = new Button();
      this.SuspendLayout();

      string[] l_Labels = { "Make:", "Model:", "Horizontal points:", "Vertical points:" };
      Control[] l_Editors = { m_MakeText, m_ModelText, m_HorizontalPoints, m_VerticalPoints };
      for (int i = 0; i < l_Labels.Length; i++)
      {
        Label l_Label = new Label();
        l_Label.Location = new System.Drawing.Point(12, 15 + 28 * i);
        l_Label.Size = new System.Drawing.Size(110, 18);
        l_Label.Text = l_Labels[i];
        this.Controls.Add(l_Label);
        l_Editors[i].Location = new System.Drawing.Point(126, 12 + 28 * i);
        l_Editors[i].Size = new System.Drawing.Size(160, 20);
        l_Editors[i].TabIndex = i;
        this.Controls.Add(l_Editors[i]);
      }
      // One point per degree around each plane by default.
      this.m_HorizontalPoints.Maximum = 3600;
      this.m_HorizontalPoints.Value = 360;
      this.m_VerticalPoints.Maximum = 3600;
      this.m_VerticalPoints.Value = 360;
      // 
      // m_OKButton
      // 
      this.m_OKButton.DialogResult = DialogResult.OK;
      this.m_OKButton.Location = new System.Drawing.Point(130, 128);
      this.m_OKButton.Size = new System.Drawing.Size(75, 26);
      this.m_OKButton.TabIndex = 4;
      this.m_OKButton.Text = "OK";
      // 
      // m_CancelButton
      // 
      this.m_CancelButton.DialogResult = DialogResult.Cancel;
      this.m_CancelButton.Location = new System.Drawing.Point(211, 128);
      this.m_CancelButton.Size = new System.Drawing.Size(75, 26);
      this.m_CancelButton.TabIndex = 5;
      this.m_CancelButton.Text = "Cancel";
      // 
      // AntennaPatternNewForm
      // 
      this.AcceptButton = this.m_OKButton;
      this.CancelButton = this.m_CancelButton;
      this.ClientSize = new System.Drawing.Size(298, 164);
      this.Controls.Add(this.m_OKButton);
      this.Controls.Add(this.m_CancelButton);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AntennaPatternNewForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "New Antenna Pattern";
      this.ResumeLayout(false);
    }
  }
}
