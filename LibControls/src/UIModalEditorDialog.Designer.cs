using LibCore;
using LibCore.Data;
using LibCore.Helpers;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace LibControls
{
    partial class UIModalEditorDialog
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
        private void InitializeComponent()
        {
            this.m_TopPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.m_EditorDescriptionPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_EditorDescriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.m_CustomControlPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_OKButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_CancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_ApplyButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_BottomPanelControl = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_TopPanelControl)).BeginInit();
            this.m_TopPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_EditorDescriptionPanel)).BeginInit();
            this.m_EditorDescriptionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_CustomControlPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BottomPanelControl)).BeginInit();
            this.m_BottomPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_TopPanelControl
            // 
            this.m_TopPanelControl.Controls.Add(this.m_EditorDescriptionPanel);
            this.m_TopPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_TopPanelControl.Location = new System.Drawing.Point(0, 0);
            this.m_TopPanelControl.Name = "m_TopPanelControl";
            this.m_TopPanelControl.Size = new System.Drawing.Size(289, 34);
            this.m_TopPanelControl.TabIndex = 0;
            this.m_TopPanelControl.Text = "panelControl1";
            this.m_TopPanelControl.Visible = false;
            // 
            // m_EditorDescriptionPanel
            // 
            this.m_EditorDescriptionPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_EditorDescriptionPanel.Appearance.ForeColor = System.Drawing.Color.DarkGray;
            this.m_EditorDescriptionPanel.Appearance.Options.UseFont = true;
            this.m_EditorDescriptionPanel.Appearance.Options.UseForeColor = true;
            this.m_EditorDescriptionPanel.Appearance.Options.UseTextOptions = true;
            this.m_EditorDescriptionPanel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.m_EditorDescriptionPanel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.m_EditorDescriptionPanel.Controls.Add(this.m_EditorDescriptionLabel);
            this.m_EditorDescriptionPanel.Location = new System.Drawing.Point(9, 5);
            this.m_EditorDescriptionPanel.Name = "m_EditorDescriptionPanel";
            this.m_EditorDescriptionPanel.Size = new System.Drawing.Size(272, 23);
            this.m_EditorDescriptionPanel.TabIndex = 0;
            this.m_EditorDescriptionPanel.Text = "Title";
            // 
            // m_EditorDescriptionLabel
            // 
            this.m_EditorDescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_EditorDescriptionLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_EditorDescriptionLabel.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.m_EditorDescriptionLabel.Appearance.Options.UseFont = true;
            this.m_EditorDescriptionLabel.Appearance.Options.UseForeColor = true;
            this.m_EditorDescriptionLabel.Appearance.Options.UseTextOptions = true;
            this.m_EditorDescriptionLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_EditorDescriptionLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_EditorDescriptionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_EditorDescriptionLabel.Location = new System.Drawing.Point(8, 6);
            this.m_EditorDescriptionLabel.Name = "m_EditorDescriptionLabel";
            this.m_EditorDescriptionLabel.Size = new System.Drawing.Size(256, 13);
            this.m_EditorDescriptionLabel.TabIndex = 0;
            // 
            // m_CustomControlPanel
            // 
            this.m_CustomControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CustomControlPanel.Location = new System.Drawing.Point(0, 34);
            this.m_CustomControlPanel.Name = "m_CustomControlPanel";
            this.m_CustomControlPanel.Size = new System.Drawing.Size(289, 263);
            this.m_CustomControlPanel.TabIndex = 3;
            this.m_CustomControlPanel.Text = "panelControl1";
            // 
            // m_OKButton
            // 
            this.m_OKButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OKButton.Image = global::LibControls.Properties.Resources.GreenOKMark16x16;
            this.m_OKButton.Location = new System.Drawing.Point(159, 7);
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new System.Drawing.Size(55, 23);
            this.m_OKButton.TabIndex = 0;
            this.m_OKButton.Text = "OK";
            this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Image = global::LibControls.Properties.Resources.VerySmallRedCross16x16;
            this.m_CancelButton.Location = new System.Drawing.Point(217, 7);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(65, 23);
            this.m_CancelButton.TabIndex = 1;
            this.m_CancelButton.Text = "Cancel";
            this.m_CancelButton.Click += new System.EventHandler(this.m_CancelButton_Click);

            // 
            // m_ApplyButton
            // 
            this.m_ApplyButton.Image = global::LibControls.Properties.Resources.MoveSouth16x16Black;
            this.m_ApplyButton.Location = new System.Drawing.Point(14, 5);
            this.m_ApplyButton.Name = "m_ApplyButton";
            this.m_ApplyButton.Size = new System.Drawing.Size(65, 23);
            this.m_ApplyButton.TabIndex = 2;
            this.m_ApplyButton.Text = "Apply";
            this.m_ApplyButton.Visible = false;
            this.m_ApplyButton.Click += new System.EventHandler(this.m_ApplyButton_Click);


            // 
            // m_BottomPanelControl
            // 
            this.m_BottomPanelControl.Controls.Add(this.m_ApplyButton);
            this.m_BottomPanelControl.Controls.Add(this.m_OKButton);
            this.m_BottomPanelControl.Controls.Add(this.m_CancelButton);
            this.m_BottomPanelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_BottomPanelControl.Location = new System.Drawing.Point(0, 297);
            this.m_BottomPanelControl.Name = "m_BottomPanelControl";
            this.m_BottomPanelControl.Size = new System.Drawing.Size(289, 35);
            this.m_BottomPanelControl.TabIndex = 2;
            // 
            // UIModalEditorDialog
            // 
            this.AcceptButton = this.m_OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(289, 332);
            this.Controls.Add(this.m_CustomControlPanel);
            this.Controls.Add(this.m_BottomPanelControl);
            this.Controls.Add(this.m_TopPanelControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UIModalEditorDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Object Editor";
            ((System.ComponentModel.ISupportInitialize)(this.m_TopPanelControl)).EndInit();
            this.m_TopPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_EditorDescriptionPanel)).EndInit();
            this.m_EditorDescriptionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_CustomControlPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BottomPanelControl)).EndInit();
            this.m_BottomPanelControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        private DevExpress.XtraEditors.PanelControl m_BottomPanelControl;
        private DevExpress.XtraEditors.PanelControl m_TopPanelControl;
        private DevExpress.XtraEditors.PanelControl m_EditorDescriptionPanel;
        private DevExpress.XtraEditors.SimpleButton m_OKButton;
        private DevExpress.XtraEditors.SimpleButton m_CancelButton;
        private DevExpress.XtraEditors.LabelControl m_EditorDescriptionLabel;
        private DevExpress.XtraEditors.PanelControl m_CustomControlPanel;
        private DevExpress.XtraEditors.SimpleButton m_ApplyButton;
    }
}
