namespace LibRadioControls {
  partial class CreateNewRadioControl {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_BandGroupControl = new DevExpress.XtraEditors.GroupControl();
      this.m_BandSelectorRadioGroup = new DevExpress.XtraEditors.RadioGroup();
      this.m_ModPanelControl = new DevExpress.XtraEditors.PanelControl();
      ((System.ComponentModel.ISupportInitialize)(this.m_BandGroupControl)).BeginInit();
      this.m_BandGroupControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_BandSelectorRadioGroup.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_ModPanelControl)).BeginInit();
      this.SuspendLayout();
      // 
      // m_BandGroupControl
      // 
      this.m_BandGroupControl.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.m_BandGroupControl.AppearanceCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.m_BandGroupControl.AppearanceCaption.Options.UseFont = true;
      this.m_BandGroupControl.AppearanceCaption.Options.UseForeColor = true;
      this.m_BandGroupControl.Controls.Add(this.m_BandSelectorRadioGroup);
      this.m_BandGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_BandGroupControl.Location = new System.Drawing.Point(0, 0);
      this.m_BandGroupControl.Name = "m_BandGroupControl";
      this.m_BandGroupControl.Size = new System.Drawing.Size(469, 60);
      this.m_BandGroupControl.TabIndex = 0;
      this.m_BandGroupControl.Text = "Select Band for the New Radio";
      // 
      // m_BandSelectorRadioGroup
      // 
      this.m_BandSelectorRadioGroup.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_BandSelectorRadioGroup.Location = new System.Drawing.Point(2, 20);
      this.m_BandSelectorRadioGroup.Name = "m_BandSelectorRadioGroup";
      this.m_BandSelectorRadioGroup.Properties.Columns = 7;
      this.m_BandSelectorRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("FM", "FM"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("TV", "TV"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("VHFLo", "VHFLo"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("VHFHi", "VHFHi"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("UHF", "UHF"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("800", "800"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("MW", "MW")});
      this.m_BandSelectorRadioGroup.Size = new System.Drawing.Size(465, 38);
      this.m_BandSelectorRadioGroup.TabIndex = 0;
      this.m_BandSelectorRadioGroup.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.m_BandSelectorRadioGroup_EditValueChanging);
      // 
      // m_ModPanelControl
      // 
      this.m_ModPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_ModPanelControl.Location = new System.Drawing.Point(0, 60);
      this.m_ModPanelControl.Name = "m_ModPanelControl";
      this.m_ModPanelControl.Size = new System.Drawing.Size(469, 454);
      this.m_ModPanelControl.TabIndex = 2;
      this.m_ModPanelControl.Text = "panelControl2";
      // 
      // CreateNewRadioControl
      // 
      this.Controls.Add(this.m_ModPanelControl);
      this.Controls.Add(this.m_BandGroupControl);
      this.Name = "CreateNewRadioControl";
      this.Size = new System.Drawing.Size(469, 514);
      ((System.ComponentModel.ISupportInitialize)(this.m_BandGroupControl)).EndInit();
      this.m_BandGroupControl.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.m_BandSelectorRadioGroup.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_ModPanelControl)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraEditors.GroupControl m_BandGroupControl;
    private DevExpress.XtraEditors.PanelControl m_ModPanelControl;
    private DevExpress.XtraEditors.RadioGroup m_BandSelectorRadioGroup;
  }
}
