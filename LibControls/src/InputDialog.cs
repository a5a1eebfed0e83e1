/*
 * Modal text-input dialog owned by the application's main form. GetUserInput creates it, fills the
 * title, label, value and description through Initialize, shows it modally, and returns the edited
 * text on OK or null otherwise. The OK and Cancel click handlers set the form's DialogResult,
 * which ends ShowDialog.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.Utils.Frames;

using LibCore;

namespace LibControls
{
    /// <summary>
    /// Summary description for InputDialog.
    /// </summary>
    public class InputDialog : XtraForm
    {
        private System.ComponentModel.IContainer components;

        private PanelControl m_BottomPanelControl;
        private SimpleButton m_CancelButton;
        private SimpleButton m_OKButton;
        private NotePanel m_NoteControl;
        private PanelControl m_TopPanelControl;
        private PanelControl panelControl1;
        private LabelControl m_LabelControl;
        private TextEdit m_InputEditControl;

        public InputDialog()
        {
            this.InitializeComponent();
        }

        public void Initialize(string a_Title, string a_InputLabel, string a_InputValue, string a_Description)
        {
            // The owner comes from the shared main-form reference rather than from a caller
            // argument, so every dialog set up through Initialize is owned by that form.
            this.Owner = MainFormReference.MainForm;
            this.m_LabelControl.Text = a_InputLabel;
            this.Text = a_Title;
            this.m_NoteControl.Text = a_Description;
            this.m_InputEditControl.Text = a_InputValue;
        }

        public string InputValue
        {
            // Reads and writes the edit box directly, so the value is whatever the box holds at
            // the moment it is read.
            get { return this.m_InputEditControl.Text; }
            set { this.m_InputEditControl.Text = value; }
        }

        public static string GetUserInput(string a_Title, string a_InputLabel, string a_InputValue, string a_Description)
        {
            InputDialog r_Dialog = new InputDialog();

            r_Dialog.Initialize(a_Title, a_InputLabel, a_InputValue, a_Description);

            DialogResult r_DialogResult = r_Dialog.ShowDialog();

            if (r_DialogResult == DialogResult.OK)
            {
                // Any result other than OK, including closing the window by other means, gives
                // null.
                return r_Dialog.InputValue;
            }

            return null;
        }

        #region Disposal function/Control events
        //-----------------
        // Events region
        //-----------------
        private void m_OKButton_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult ends the modal loop in ShowDialog and hands OK back to
            // GetUserInput.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void m_CancelButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// This function is defined by the DevExpress environment.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_BottomPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.m_CancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_OKButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_NoteControl = new DevExpress.Utils.Frames.NotePanel();
            this.m_TopPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.m_InputEditControl = new DevExpress.XtraEditors.TextEdit();
            this.m_LabelControl = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_BottomPanelControl)).BeginInit();
            this.m_BottomPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_TopPanelControl)).BeginInit();
            this.m_TopPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_InputEditControl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_BottomPanelControl
            // 
            this.m_BottomPanelControl.Controls.Add(this.m_CancelButton);
            this.m_BottomPanelControl.Controls.Add(this.m_OKButton);
            this.m_BottomPanelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_BottomPanelControl.Location = new System.Drawing.Point(0, 91);
            this.m_BottomPanelControl.Name = "m_BottomPanelControl";
            this.m_BottomPanelControl.Size = new System.Drawing.Size(347, 31);
            this.m_BottomPanelControl.TabIndex = 4;
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(292, 5);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(50, 23);
            this.m_CancelButton.TabIndex = 1;
            this.m_CancelButton.Text = "Cancel";
            this.m_CancelButton.Click += new System.EventHandler(this.m_CancelButton_Click);
            // 
            // m_OKButton
            // 
            this.m_OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_OKButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_OKButton.Location = new System.Drawing.Point(238, 5);
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new System.Drawing.Size(50, 23);
            this.m_OKButton.TabIndex = 0;
            this.m_OKButton.Text = "OK";
            this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
            // 
            // m_NoteControl
            // 
            this.m_NoteControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.m_NoteControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_NoteControl.Location = new System.Drawing.Point(6, 6);
            this.m_NoteControl.Name = "m_NoteControl";
            this.m_NoteControl.ParentAutoHeight = true;
            this.m_NoteControl.Size = new System.Drawing.Size(335, 26);
            this.m_NoteControl.TabIndex = 2;
            this.m_NoteControl.TabStop = false;
            this.m_NoteControl.Text = "...";
            // 
            // m_TopPanelControl
            // 
            this.m_TopPanelControl.Controls.Add(this.m_NoteControl);
            this.m_TopPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_TopPanelControl.Location = new System.Drawing.Point(0, 0);
            this.m_TopPanelControl.Name = "m_TopPanelControl";
            this.m_TopPanelControl.Padding = new System.Windows.Forms.Padding(6);
            this.m_TopPanelControl.Size = new System.Drawing.Size(347, 38);
            this.m_TopPanelControl.TabIndex = 5;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.m_InputEditControl);
            this.panelControl1.Controls.Add(this.m_LabelControl);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 38);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(347, 53);
            this.panelControl1.TabIndex = 6;
            // 
            // m_InputEditControl
            // 
            this.m_InputEditControl.Location = new System.Drawing.Point(43, 14);
            this.m_InputEditControl.Name = "m_InputEditControl";
            this.m_InputEditControl.Size = new System.Drawing.Size(296, 20);
            this.m_InputEditControl.TabIndex = 1;
            // 
            // m_LabelControl
            // 
            this.m_LabelControl.Location = new System.Drawing.Point(12, 17);
            this.m_LabelControl.Name = "m_LabelControl";
            this.m_LabelControl.Size = new System.Drawing.Size(25, 13);
            this.m_LabelControl.TabIndex = 0;
            this.m_LabelControl.Text = "Label";
            // 
            // InputDialog
            // 
            this.AcceptButton = this.m_OKButton;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(347, 122);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.m_TopPanelControl);
            this.Controls.Add(this.m_BottomPanelControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "InputDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Title";
            ((System.ComponentModel.ISupportInitialize)(this.m_BottomPanelControl)).EndInit();
            this.m_BottomPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_TopPanelControl)).EndInit();
            this.m_TopPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_InputEditControl.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
