using DevExpress.XtraEditors;
using LibCore.Data;
namespace LibRadioControls
{
  partial class AddRadiosForm
  {
    private static  Band m_Band = null;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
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
            this.panelControl1 = new PanelControl();
            this.m_CancelButton = new SimpleButton();
            this.m_OKButton = new SimpleButton();
            this.m_ContentPanel = new PanelControl();

            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ContentPanel)).BeginInit();

            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.m_CancelButton);
            this.panelControl1.Controls.Add(this.m_OKButton);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 475);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(509, 45);
            this.panelControl1.TabIndex = 0;
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Image = global::LibRadioControls.Properties.Resources.VerySmallRedCross16x16;
            this.m_CancelButton.Location = new System.Drawing.Point(433, 10);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(71, 26);
            this.m_CancelButton.TabIndex = 1;
            this.m_CancelButton.Text = "Cancel  ";
            this.m_CancelButton.Click += new System.EventHandler(this.m_CancelButton_Click);
            // 
            // m_OKButton
            // 
            this.m_OKButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_OKButton.Image = global::LibRadioControls.Properties.Resources.GreenOKMark16x16;
            this.m_OKButton.Location = new System.Drawing.Point(365, 10);
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new System.Drawing.Size(62, 26);
            this.m_OKButton.TabIndex = 0;
            this.m_OKButton.Text = "OK   ";
            this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
            // 
            // m_ContentPanel
            // 
            this.m_ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ContentPanel.Location = new System.Drawing.Point(0, 0);
            this.m_ContentPanel.Name = "m_ContentPanel";
            this.m_ContentPanel.Size = new System.Drawing.Size(509, 475);
            this.m_ContentPanel.TabIndex = 1;


            // 
            // AddRadiosForm
            // 
            this.AcceptButton = this.m_OKButton;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(509, 520);
            this.Controls.Add(this.m_ContentPanel);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "AddRadiosForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " Add Radios";

            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ContentPanel)).EndInit();
    this.ResumeLayout(false);

    }

    #endregion

    private PanelControl panelControl1;
    private SimpleButton m_CancelButton;
    private SimpleButton m_OKButton;
    private PanelControl m_ContentPanel;
  }
}
