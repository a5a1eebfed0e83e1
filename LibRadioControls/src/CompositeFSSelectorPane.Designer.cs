namespace LibRadioControls
{
    partial class CompositeFSSelectorPane
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_FSCombinerMethodListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.m_AddButton = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.fDescription = new DevExpress.Utils.Frames.NotePanel();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_FSCombinerMethodListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_FSCombinerMethodListBox
            // 
            this.m_FSCombinerMethodListBox.Location = new System.Drawing.Point(14, 34);
            this.m_FSCombinerMethodListBox.Name = "m_FSCombinerMethodListBox";
            this.m_FSCombinerMethodListBox.Size = new System.Drawing.Size(202, 107);
            this.m_FSCombinerMethodListBox.TabIndex = 0;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.m_AddButton);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 151);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(229, 37);
            this.panelControl1.TabIndex = 1;
            this.panelControl1.Text = "panelControl1";
            // 
            // m_AddButton
            // 
            this.m_AddButton.Location = new System.Drawing.Point(14, 5);
            this.m_AddButton.Name = "m_AddButton";
            this.m_AddButton.Size = new System.Drawing.Size(40, 23);
            this.m_AddButton.TabIndex = 2;
            this.m_AddButton.Text = "Add";
            this.m_AddButton.Click += new System.EventHandler(this.m_OKButton_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.fDescription);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(229, 32);
            this.panelControl2.TabIndex = 2;
            this.panelControl2.Text = "panelControl2";
            // 
            // fDescription
            // 
            this.fDescription.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.fDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.fDescription.Location = new System.Drawing.Point(2, 2);
            this.fDescription.Name = "fDescription";
            this.fDescription.Size = new System.Drawing.Size(225, 26);
            this.fDescription.TabIndex = 0;
            this.fDescription.TabStop = false;
            this.fDescription.Text = "Select Field Strenght combiner method";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(112, 36);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(127, 17);
            this.simpleButton1.TabIndex = 0;
            this.simpleButton1.Text = "simpleButton1";
            // 
            // CompositeFSSelectorPane
            // 
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.m_FSCombinerMethodListBox);
            this.Name = "CompositeFSSelectorPane";
            this.Size = new System.Drawing.Size(229, 188);
            ((System.ComponentModel.ISupportInitialize)(this.m_FSCombinerMethodListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.ListBoxControl m_FSCombinerMethodListBox;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.Utils.Frames.NotePanel fDescription;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton m_AddButton;
    }
}
