namespace LibRadioControls {
    partial class BandSelectorWizardPage {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.groupControl5 = new DevExpress.XtraEditors.GroupControl();
            this.m_AllBandsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.m_MWBandCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.m_800BandCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.m_UHFBandCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.m_VHFHiBandCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.m_VHFLoBandCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.m_TVBandCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.m_FMBandCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.m_AMBandCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.m_GroupControlThisStudyContains = new DevExpress.XtraEditors.GroupControl();
            this.m_AddContourCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.m_AddMatrixCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.m_DefaultRadioPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_NavBarControl = new DevExpress.XtraNavBar.NavBarControl();
            this.m_DefaultRadioNavBarGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.m_NavBarGroupControlContainer = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.m_DefaultRadioEditor = new DefaultRadioEditor();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).BeginInit();
            this.groupControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_AllBandsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_MWBandCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_800BandCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_UHFBandCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_VHFHiBandCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_VHFLoBandCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_TVBandCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_FMBandCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_AMBandCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_GroupControlThisStudyContains)).BeginInit();
            this.m_GroupControlThisStudyContains.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_AddContourCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_AddMatrixCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_DefaultRadioPanel)).BeginInit();
            this.m_DefaultRadioPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_NavBarControl)).BeginInit();
            this.m_NavBarControl.SuspendLayout();
            this.m_NavBarGroupControlContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControl1.AppearanceCaption.ForeColor = System.Drawing.Color.Navy;
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.AppearanceCaption.Options.UseForeColor = true;
            this.groupControl1.Controls.Add(this.groupControl5);
            this.groupControl1.Controls.Add(this.groupControl4);
            this.groupControl1.Controls.Add(this.groupControl3);
            this.groupControl1.Controls.Add(this.groupControl2);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(492, 169);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Band Selector";
            // 
            // groupControl5
            // 
            this.groupControl5.Controls.Add(this.m_AllBandsCheckEdit);
            this.groupControl5.Location = new System.Drawing.Point(359, 33);
            this.groupControl5.Name = "groupControl5";
            this.groupControl5.Size = new System.Drawing.Size(107, 120);
            this.groupControl5.TabIndex = 5;
            this.groupControl5.Text = "All Frequency Bands";
            // 
            // m_AllBandsCheckEdit
            // 
            this.m_AllBandsCheckEdit.Location = new System.Drawing.Point(7, 23);
            this.m_AllBandsCheckEdit.Name = "m_AllBandsCheckEdit";
            this.m_AllBandsCheckEdit.Properties.Caption = "All";
            this.m_AllBandsCheckEdit.Size = new System.Drawing.Size(95, 19);
            this.m_AllBandsCheckEdit.TabIndex = 5;
            this.m_AllBandsCheckEdit.CheckedChanged += new System.EventHandler(this.OnCheckedChangedEvent);
            // 
            // groupControl4
            // 
            this.groupControl4.Controls.Add(this.m_MWBandCheckEdit);
            this.groupControl4.Location = new System.Drawing.Point(246, 33);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.Size = new System.Drawing.Size(107, 120);
            this.groupControl4.TabIndex = 3;
            this.groupControl4.Text = "Microwave";
            // 
            // m_MWBandCheckEdit
            // 
            this.m_MWBandCheckEdit.Location = new System.Drawing.Point(15, 23);
            this.m_MWBandCheckEdit.Name = "m_MWBandCheckEdit";
            this.m_MWBandCheckEdit.Properties.Caption = "MW";
            this.m_MWBandCheckEdit.Size = new System.Drawing.Size(75, 19);
            this.m_MWBandCheckEdit.TabIndex = 1;
            this.m_MWBandCheckEdit.CheckedChanged += new System.EventHandler(this.OnCheckedChangedEvent);
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.m_800BandCheckEdit);
            this.groupControl3.Controls.Add(this.m_UHFBandCheckEdit);
            this.groupControl3.Controls.Add(this.m_VHFHiBandCheckEdit);
            this.groupControl3.Controls.Add(this.m_VHFLoBandCheckEdit);
            this.groupControl3.Location = new System.Drawing.Point(133, 33);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(107, 120);
            this.groupControl3.TabIndex = 2;
            this.groupControl3.Text = "Land Mobile";
            // 
            // m_800BandCheckEdit
            // 
            this.m_800BandCheckEdit.Location = new System.Drawing.Point(15, 96);
            this.m_800BandCheckEdit.Name = "m_800BandCheckEdit";
            this.m_800BandCheckEdit.Properties.Caption = "800";
            this.m_800BandCheckEdit.Size = new System.Drawing.Size(75, 19);
            this.m_800BandCheckEdit.TabIndex = 4;
            this.m_800BandCheckEdit.CheckedChanged += new System.EventHandler(this.OnCheckedChangedEvent);
            // 
            // m_UHFBandCheckEdit
            // 
            this.m_UHFBandCheckEdit.Location = new System.Drawing.Point(15, 73);
            this.m_UHFBandCheckEdit.Name = "m_UHFBandCheckEdit";
            this.m_UHFBandCheckEdit.Properties.Caption = "UHF";
            this.m_UHFBandCheckEdit.Size = new System.Drawing.Size(75, 19);
            this.m_UHFBandCheckEdit.TabIndex = 3;
            this.m_UHFBandCheckEdit.CheckedChanged += new System.EventHandler(this.OnCheckedChangedEvent);
            // 
            // m_VHFHiBandCheckEdit
            // 
            this.m_VHFHiBandCheckEdit.Location = new System.Drawing.Point(15, 48);
            this.m_VHFHiBandCheckEdit.Name = "m_VHFHiBandCheckEdit";
            this.m_VHFHiBandCheckEdit.Properties.Caption = "VHFHi";
            this.m_VHFHiBandCheckEdit.Size = new System.Drawing.Size(75, 19);
            this.m_VHFHiBandCheckEdit.TabIndex = 2;
            this.m_VHFHiBandCheckEdit.CheckedChanged += new System.EventHandler(this.OnCheckedChangedEvent);
            // 
            // m_VHFLoBandCheckEdit
            // 
            this.m_VHFLoBandCheckEdit.Location = new System.Drawing.Point(15, 23);
            this.m_VHFLoBandCheckEdit.Name = "m_VHFLoBandCheckEdit";
            this.m_VHFLoBandCheckEdit.Properties.Caption = "VHFLo";
            this.m_VHFLoBandCheckEdit.Size = new System.Drawing.Size(75, 19);
            this.m_VHFLoBandCheckEdit.TabIndex = 1;
            this.m_VHFLoBandCheckEdit.CheckedChanged += new System.EventHandler(this.OnCheckedChangedEvent);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.m_TVBandCheckEdit);
            this.groupControl2.Controls.Add(this.m_FMBandCheckEdit);
            this.groupControl2.Controls.Add(this.m_AMBandCheckEdit);
            this.groupControl2.Location = new System.Drawing.Point(20, 33);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(107, 120);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "Broadcast";
            // 
            // m_TVBandCheckEdit
            // 
            this.m_TVBandCheckEdit.Location = new System.Drawing.Point(15, 73);
            this.m_TVBandCheckEdit.Name = "m_TVBandCheckEdit";
            this.m_TVBandCheckEdit.Properties.Caption = "TV";
            this.m_TVBandCheckEdit.Size = new System.Drawing.Size(75, 19);
            this.m_TVBandCheckEdit.TabIndex = 3;
            this.m_TVBandCheckEdit.CheckedChanged += new System.EventHandler(this.OnCheckedChangedEvent);
            // 
            // m_FMBandCheckEdit
            // 
            this.m_FMBandCheckEdit.Location = new System.Drawing.Point(15, 48);
            this.m_FMBandCheckEdit.Name = "m_FMBandCheckEdit";
            this.m_FMBandCheckEdit.Properties.Caption = "FM";
            this.m_FMBandCheckEdit.Size = new System.Drawing.Size(75, 19);
            this.m_FMBandCheckEdit.TabIndex = 2;
            this.m_FMBandCheckEdit.CheckedChanged += new System.EventHandler(this.OnCheckedChangedEvent);
            // 
            // m_AMBandCheckEdit
            // 
            this.m_AMBandCheckEdit.Enabled = false;
            this.m_AMBandCheckEdit.Location = new System.Drawing.Point(15, 23);
            this.m_AMBandCheckEdit.Name = "m_AMBandCheckEdit";
            this.m_AMBandCheckEdit.Properties.Caption = "AM";
            this.m_AMBandCheckEdit.Size = new System.Drawing.Size(75, 19);
            this.m_AMBandCheckEdit.TabIndex = 1;
            this.m_AMBandCheckEdit.CheckedChanged += new System.EventHandler(this.OnCheckedChangedEvent);
            // 
            // m_GroupControlThisStudyContains
            // 
            this.m_GroupControlThisStudyContains.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_GroupControlThisStudyContains.AppearanceCaption.ForeColor = System.Drawing.Color.Navy;
            this.m_GroupControlThisStudyContains.AppearanceCaption.Options.UseFont = true;
            this.m_GroupControlThisStudyContains.AppearanceCaption.Options.UseForeColor = true;
            this.m_GroupControlThisStudyContains.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_GroupControlThisStudyContains.Controls.Add(this.m_AddContourCheckEdit);
            this.m_GroupControlThisStudyContains.Controls.Add(this.m_AddMatrixCheckEdit);
            this.m_GroupControlThisStudyContains.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_GroupControlThisStudyContains.Location = new System.Drawing.Point(0, 484);
            this.m_GroupControlThisStudyContains.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_GroupControlThisStudyContains.Name = "m_GroupControlThisStudyContains";
            this.m_GroupControlThisStudyContains.Size = new System.Drawing.Size(492, 89);
            this.m_GroupControlThisStudyContains.TabIndex = 5;
            this.m_GroupControlThisStudyContains.Text = " This Propagation Study will Contain:";
            // 
            // m_AddContourCheckEdit
            // 
            this.m_AddContourCheckEdit.Location = new System.Drawing.Point(35, 51);
            this.m_AddContourCheckEdit.Name = "m_AddContourCheckEdit";
            this.m_AddContourCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_AddContourCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.m_AddContourCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.m_AddContourCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.m_AddContourCheckEdit.Properties.Caption = "Propagation Contours";
            this.m_AddContourCheckEdit.Size = new System.Drawing.Size(205, 19);
            this.m_AddContourCheckEdit.TabIndex = 10;
            this.m_AddContourCheckEdit.CheckedChanged += new System.EventHandler(this.m_AddContourCheckEdit_CheckedChanged);
            // 
            // m_AddMatrixCheckEdit
            // 
            this.m_AddMatrixCheckEdit.EditValue = true;
            this.m_AddMatrixCheckEdit.Location = new System.Drawing.Point(35, 25);
            this.m_AddMatrixCheckEdit.Name = "m_AddMatrixCheckEdit";
            this.m_AddMatrixCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_AddMatrixCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.m_AddMatrixCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.m_AddMatrixCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.m_AddMatrixCheckEdit.Properties.Caption = "Propagation Matrices";
            this.m_AddMatrixCheckEdit.Size = new System.Drawing.Size(205, 19);
            this.m_AddMatrixCheckEdit.TabIndex = 9;
            this.m_AddMatrixCheckEdit.CheckedChanged += new System.EventHandler(this.m_AddMatrixCheckEdit_CheckedChanged);
            // 
            // m_DefaultRadioPanel
            // 
            this.m_DefaultRadioPanel.Controls.Add(this.m_NavBarControl);
            this.m_DefaultRadioPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_DefaultRadioPanel.Location = new System.Drawing.Point(0, 169);
            this.m_DefaultRadioPanel.Name = "m_DefaultRadioPanel";
            this.m_DefaultRadioPanel.Size = new System.Drawing.Size(492, 315);
            this.m_DefaultRadioPanel.TabIndex = 6;
            this.m_DefaultRadioPanel.Text = "panelControl1";
            this.m_DefaultRadioPanel.Resize += new System.EventHandler(this.m_NavBarControl_Resize);
            // 
            // m_NavBarControl
            // 
            this.m_NavBarControl.ActiveGroup = this.m_DefaultRadioNavBarGroup;
            this.m_NavBarControl.BackgroundImage = global::LibRadioControls.Properties.Resources.GreenBackground1;
            this.m_NavBarControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_NavBarControl.Controls.Add(this.m_NavBarGroupControlContainer);
            this.m_NavBarControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_NavBarControl.GroupBackgroundImage = global::LibRadioControls.Properties.Resources.GreenBackground1;
            this.m_NavBarControl.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.m_DefaultRadioNavBarGroup});
            this.m_NavBarControl.Location = new System.Drawing.Point(2, 2);
            this.m_NavBarControl.Name = "m_NavBarControl";
            this.m_NavBarControl.Size = new System.Drawing.Size(488, 311);
            this.m_NavBarControl.TabIndex = 0;
            this.m_NavBarControl.Text = "navBarControl1";
            // 
            // m_DefaultRadioNavBarGroup
            // 
            this.m_DefaultRadioNavBarGroup.Caption = "Default 'New Radio' Parameters";
            this.m_DefaultRadioNavBarGroup.ControlContainer = this.m_NavBarGroupControlContainer;
            this.m_DefaultRadioNavBarGroup.GroupClientHeight = 219;
            this.m_DefaultRadioNavBarGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.m_DefaultRadioNavBarGroup.Name = "m_DefaultRadioNavBarGroup";
            // 
            // m_NavBarGroupControlContainer
            // 
            this.m_NavBarGroupControlContainer.Controls.Add(this.m_DefaultRadioEditor);
            this.m_NavBarGroupControlContainer.Name = "m_NavBarGroupControlContainer";
            this.m_NavBarGroupControlContainer.Size = new System.Drawing.Size(485, 215);
            this.m_NavBarGroupControlContainer.TabIndex = 0;
            // 
            // m_DefaultRadioEditor
            // 
            this.m_DefaultRadioEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_DefaultRadioEditor.EditObject = null;
            this.m_DefaultRadioEditor.Location = new System.Drawing.Point(0, 0);
            this.m_DefaultRadioEditor.Name = "m_DefaultRadioEditor";
            this.m_DefaultRadioEditor.Size = new System.Drawing.Size(485, 215);
            this.m_DefaultRadioEditor.TabIndex = 0;
            // 
            // BandSelectorWizardPage
            // 
            this.Controls.Add(this.m_DefaultRadioPanel);
            this.Controls.Add(this.m_GroupControlThisStudyContains);
            this.Controls.Add(this.groupControl1);
            this.Name = "BandSelectorWizardPage";
            this.Size = new System.Drawing.Size(492, 573);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).EndInit();
            this.groupControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_AllBandsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_MWBandCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_800BandCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_UHFBandCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_VHFHiBandCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_VHFLoBandCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_TVBandCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_FMBandCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_AMBandCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_GroupControlThisStudyContains)).EndInit();
            this.m_GroupControlThisStudyContains.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_AddContourCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_AddMatrixCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_DefaultRadioPanel)).EndInit();
            this.m_DefaultRadioPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_NavBarControl)).EndInit();
            this.m_NavBarControl.ResumeLayout(false);
            this.m_NavBarGroupControlContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraEditors.CheckEdit m_MWBandCheckEdit;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.CheckEdit m_800BandCheckEdit;
        private DevExpress.XtraEditors.CheckEdit m_UHFBandCheckEdit;
        private DevExpress.XtraEditors.CheckEdit m_VHFHiBandCheckEdit;
        private DevExpress.XtraEditors.CheckEdit m_VHFLoBandCheckEdit;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.CheckEdit m_TVBandCheckEdit;
        private DevExpress.XtraEditors.CheckEdit m_FMBandCheckEdit;
        private DevExpress.XtraEditors.CheckEdit m_AMBandCheckEdit;
        private DevExpress.XtraEditors.GroupControl groupControl5;
        private DevExpress.XtraEditors.CheckEdit m_AllBandsCheckEdit;
        private DevExpress.XtraEditors.GroupControl m_GroupControlThisStudyContains;
        private DevExpress.XtraEditors.CheckEdit m_AddContourCheckEdit;
        private DevExpress.XtraEditors.CheckEdit m_AddMatrixCheckEdit;
        private DevExpress.XtraEditors.PanelControl m_DefaultRadioPanel;
        private DevExpress.XtraNavBar.NavBarControl m_NavBarControl;
        private DevExpress.XtraNavBar.NavBarGroup m_DefaultRadioNavBarGroup;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer m_NavBarGroupControlContainer;
        private DefaultRadioEditor m_DefaultRadioEditor;
    }
}
