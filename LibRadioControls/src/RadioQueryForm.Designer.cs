namespace LibRadioControls
{
    partial class RadioQueryForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RadioQueryForm));
            this.m_RadioQueryControl = new LibRadioControls.RadioQueryControl();
            this.SuspendLayout();
            // 
            // m_RadioQueryControl
            // 
            this.m_RadioQueryControl.Band = ((LibCore.Data.Band)(resources.GetObject("m_RadioQueryControl.Band")));
            this.m_RadioQueryControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_RadioQueryControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_RadioQueryControl.EditObject = null;
            this.m_RadioQueryControl.Location = new System.Drawing.Point(0, 0);
            this.m_RadioQueryControl.Name = "m_RadioQueryControl";
            this.m_RadioQueryControl.QueriedRadios = null;
            this.m_RadioQueryControl.RadioQueryDefinition = null;
            this.m_RadioQueryControl.Size = new System.Drawing.Size(515, 603);
            this.m_RadioQueryControl.TabIndex = 0;
            this.m_RadioQueryControl.Load += new System.EventHandler(this.m_RadioQueryControl_Load);
            // 
            // RadioQueryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(515, 603);
            this.Controls.Add(this.m_RadioQueryControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "RadioQueryForm";
            this.Text = "Radio Query";
            this.ResumeLayout(false);

        }

        #endregion

        private RadioQueryControl m_RadioQueryControl;
    }
}
