namespace LibRadioControls
{
    partial class ResolutionEditor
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
            this.m_ResolutionLookupEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.m_SetDefaultResolution = new DevExpress.XtraEditors.SimpleButton();
            this.m_GetDefaultResolution = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_ResolutionLookupEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ResolutionLookupEdit
            // 
            this.m_ResolutionLookupEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ResolutionLookupEdit.Location = new System.Drawing.Point(71, 11);
            this.m_ResolutionLookupEdit.Name = "m_ResolutionLookupEdit";
            this.m_ResolutionLookupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_ResolutionLookupEdit.Properties.DropDownRows = 11;
            this.m_ResolutionLookupEdit.Properties.ImmediatePopup = true;
            this.m_ResolutionLookupEdit.Properties.PopupWidth = 390;
            this.m_ResolutionLookupEdit.Size = new System.Drawing.Size(227, 20);
            this.m_ResolutionLookupEdit.TabIndex = 4;
            this.m_ResolutionLookupEdit.EditValueChanged += new System.EventHandler(this.m_ResolutionLookupEdit_EditValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Resolution";
            // 
            // m_SetDefaultResolution
            // 
            this.m_SetDefaultResolution.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_SetDefaultResolution.Image = global::LibRadioControls.Properties.Resources.SetDefault16x16;
            this.m_SetDefaultResolution.Location = new System.Drawing.Point(336, 10);
            this.m_SetDefaultResolution.Name = "m_SetDefaultResolution";
            this.m_SetDefaultResolution.Size = new System.Drawing.Size(28, 22);
            this.m_SetDefaultResolution.TabIndex = 6;
            this.m_SetDefaultResolution.Text = "Set";
            this.m_SetDefaultResolution.ToolTip = "Set Current Resolution as Default";
            this.m_SetDefaultResolution.Click += new System.EventHandler(this.m_SetDefaultResolution_Click);
            // 
            // m_GetDefaultResolution
            // 
            this.m_GetDefaultResolution.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_GetDefaultResolution.Image = global::LibRadioControls.Properties.Resources.GetDefault16x16;
            this.m_GetDefaultResolution.Location = new System.Drawing.Point(304, 10);
            this.m_GetDefaultResolution.Name = "m_GetDefaultResolution";
            this.m_GetDefaultResolution.Size = new System.Drawing.Size(28, 22);
            this.m_GetDefaultResolution.TabIndex = 5;
            this.m_GetDefaultResolution.Text = "Get";
            this.m_GetDefaultResolution.ToolTip = "Get Default Resolution";
            this.m_GetDefaultResolution.Click += new System.EventHandler(this.m_GetDefaultResolution_Click);
            // 
            // ResolutionEditor
            // 
            this.Controls.Add(this.m_SetDefaultResolution);
            this.Controls.Add(this.m_GetDefaultResolution);
            this.Controls.Add(this.m_ResolutionLookupEdit);
            this.Controls.Add(this.label3);
            this.Name = "ResolutionEditor";
            this.Size = new System.Drawing.Size(372, 54);
            ((System.ComponentModel.ISupportInitialize)(this.m_ResolutionLookupEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LookUpEdit m_ResolutionLookupEdit;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.SimpleButton m_GetDefaultResolution;
        private DevExpress.XtraEditors.SimpleButton m_SetDefaultResolution;
    }
}
