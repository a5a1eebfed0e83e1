/*
 * Modal dialog that asks for a new name for an object in a named collection, and accepts it only
 * if it differs from the original and is not already in that collection. ShowNameDialog creates
 * the form, fills it through Initialize, shows it modally and reads the result through GetNewName.
 * The OK handler decides whether the dialog may close, and focusing the name box clears the
 * warning that handler raises. The collection name passed in is kept in a field so the OK handler
 * can run the existence check.
 */
using System;
using System.Windows.Forms;

using LibCore;
using LibCore.Data;

namespace LibControls.Editors
{
    /// <summary>
    /// Summary description for CategoryObjectEditorSetName.
    /// </summary>
    public class CategoryObjectEditorSetName : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Collection searched by the existence check on OK; it is set only by Initialize.
        /// </summary>
        private string m_CollectionName;

        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.PanelControl m_TopPanelControl;
        private DevExpress.Utils.Frames.NotePanel m_NoteControl;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.TextEdit m_EditControl_NewName;
        private DevExpress.XtraEditors.LabelControl m_LabelControl;
        private DevExpress.XtraEditors.PanelControl m_BottomPanelControl;
        private DevExpress.XtraEditors.SimpleButton m_CancelButton;
        private DevExpress.XtraEditors.SimpleButton m_OKButton;
        private DevExpress.XtraEditors.LabelControl m_WarningLabel;
        private DevExpress.XtraEditors.TextEdit m_EditControl_OriginalName;
        private DevExpress.XtraEditors.LabelControl labelControl2;

        public CategoryObjectEditorSetName()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Pre-fills the new name with the original, so pressing OK straight away is rejected by
        /// the same-name check until the user edits the text.
        /// </summary>
        private void Initialize(System.Windows.Forms.Form a_OwnerForm, string a_PropmtText, string a_CollectionName, string a_OriginalName)
        {
            this.Owner = a_OwnerForm;
            this.m_CollectionName = a_CollectionName;
            this.m_NoteControl.Text = a_PropmtText;
            this.m_EditControl_OriginalName.Text = a_OriginalName;
            this.m_EditControl_NewName.Text = a_OriginalName;
        }

        private string GetNewName()
        {
            return this.m_EditControl_NewName.Text;
        }

        ///////////////////////////
        // Event Handle function //
        ///////////////////////////
        private void m_OKButton_Click(object sender, System.EventArgs e)
        {
            // The comparison ignores case, so renaming "Item" to "ITEM" counts as no change and is
            // rejected; the same warning label serves this case and the duplicate case.
            if (string.Compare(m_EditControl_OriginalName.Text, m_EditControl_NewName.Text, true) == 0)
            {
                this.m_WarningLabel.Visible = true;
                return;
            }
            
            // Asks the shared manager whether the collection already holds this name; on a match
            // the dialog stays open with the warning shown.
            if (DefaultObjectsManager.Instance.IsObjectExist(this.m_CollectionName, this.m_EditControl_NewName.Text))
            {
                this.m_WarningLabel.Visible = true;
                return;
            }

            // Setting DialogResult closes the modal form; the designer gives the OK button
            // DialogResult None so that a rejected click leaves the dialog open.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void m_CancelButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        //----------------------
        // Static function area
        //----------------------
        public static string ShowNameDialog(Form a_OwnerControl, string a_PropmtText, string a_Collection, string a_OriginalName)
        {
            CategoryObjectEditorSetName r_NameForm = new CategoryObjectEditorSetName();

            r_NameForm.Initialize(a_OwnerControl, a_PropmtText, a_Collection, a_OriginalName);

            DialogResult r_DialogResult = r_NameForm.ShowDialog();

            // Returns null on Cancel, so callers can tell a cancelled dialog from an accepted
            // name.
            if (r_DialogResult == DialogResult.OK)
            {
                return r_NameForm.GetNewName();
            }

            return null;
        }

        private void m_EditControl_NewName_Enter(object sender, System.EventArgs e)
        {
            // Hides the warning when focus returns to the name box, so it reflects only the latest
            // rejected attempt.
            this.m_WarningLabel.Visible = false;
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

        /// <summary>
        /// This function is defined by the DevExpress environment.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_TopPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.m_NoteControl = new DevExpress.Utils.Frames.NotePanel();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.m_EditControl_OriginalName = new DevExpress.XtraEditors.TextEdit();
            this.m_EditControl_NewName = new DevExpress.XtraEditors.TextEdit();
            this.m_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.m_BottomPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.m_WarningLabel = new DevExpress.XtraEditors.LabelControl();
            this.m_CancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_OKButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_TopPanelControl)).BeginInit();
            this.m_TopPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_EditControl_OriginalName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_EditControl_NewName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BottomPanelControl)).BeginInit();
            this.m_BottomPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_TopPanelControl
            // 
            this.m_TopPanelControl.Controls.Add(this.m_NoteControl);
            this.m_TopPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_TopPanelControl.Location = new System.Drawing.Point(0, 0);
            this.m_TopPanelControl.Name = "m_TopPanelControl";
            this.m_TopPanelControl.Padding = new System.Windows.Forms.Padding(6);
            this.m_TopPanelControl.Size = new System.Drawing.Size(368, 38);
            this.m_TopPanelControl.TabIndex = 6;
            // 
            // m_NoteControl
            // 
            this.m_NoteControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.m_NoteControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_NoteControl.Location = new System.Drawing.Point(6, 6);
            this.m_NoteControl.Name = "m_NoteControl";
            this.m_NoteControl.ParentAutoHeight = true;
            this.m_NoteControl.Size = new System.Drawing.Size(356, 26);
            this.m_NoteControl.TabIndex = 2;
            this.m_NoteControl.TabStop = false;
            this.m_NoteControl.Text = "...";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.m_EditControl_OriginalName);
            this.panelControl1.Controls.Add(this.m_EditControl_NewName);
            this.panelControl1.Controls.Add(this.m_LabelControl);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 38);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(368, 114);
            this.panelControl1.TabIndex = 7;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Location = new System.Drawing.Point(8, 43);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(78, 13);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "Original Name";
            // 
            // m_EditControl_OriginalName
            // 
            this.m_EditControl_OriginalName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_EditControl_OriginalName.Enabled = false;
            this.m_EditControl_OriginalName.Location = new System.Drawing.Point(92, 40);
            this.m_EditControl_OriginalName.Name = "m_EditControl_OriginalName";
            this.m_EditControl_OriginalName.Size = new System.Drawing.Size(268, 20);
            this.m_EditControl_OriginalName.TabIndex = 2;
            // 
            // m_EditControl_NewName
            // 
            this.m_EditControl_NewName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_EditControl_NewName.Location = new System.Drawing.Point(92, 14);
            this.m_EditControl_NewName.Name = "m_EditControl_NewName";
            this.m_EditControl_NewName.Size = new System.Drawing.Size(268, 20);
            this.m_EditControl_NewName.TabIndex = 1;
            this.m_EditControl_NewName.Enter += new System.EventHandler(this.m_EditControl_NewName_Enter);
            // 
            // m_LabelControl
            // 
            this.m_LabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_LabelControl.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.m_LabelControl.Appearance.Options.UseFont = true;
            this.m_LabelControl.Appearance.Options.UseForeColor = true;
            this.m_LabelControl.Location = new System.Drawing.Point(8, 17);
            this.m_LabelControl.Name = "m_LabelControl";
            this.m_LabelControl.Size = new System.Drawing.Size(58, 13);
            this.m_LabelControl.TabIndex = 0;
            this.m_LabelControl.Text = "New Name";
            // 
            // m_BottomPanelControl
            // 
            this.m_BottomPanelControl.Controls.Add(this.m_WarningLabel);
            this.m_BottomPanelControl.Controls.Add(this.m_CancelButton);
            this.m_BottomPanelControl.Controls.Add(this.m_OKButton);
            this.m_BottomPanelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_BottomPanelControl.Location = new System.Drawing.Point(0, 118);
            this.m_BottomPanelControl.Name = "m_BottomPanelControl";
            this.m_BottomPanelControl.Size = new System.Drawing.Size(368, 34);
            this.m_BottomPanelControl.TabIndex = 9;
            // 
            // m_WarningLabel
            // 
            this.m_WarningLabel.Appearance.ForeColor = System.Drawing.Color.Crimson;
            this.m_WarningLabel.Appearance.Image = global::LibControls.Properties.Resources.Warning16x16;
            this.m_WarningLabel.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_WarningLabel.Appearance.Options.UseForeColor = true;
            this.m_WarningLabel.Appearance.Options.UseImage = true;
            this.m_WarningLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.m_WarningLabel.Location = new System.Drawing.Point(8, 5);
            this.m_WarningLabel.Name = "m_WarningLabel";
            this.m_WarningLabel.Size = new System.Drawing.Size(220, 20);
            this.m_WarningLabel.TabIndex = 2;
            this.m_WarningLabel.Text = "The Name already exists. Select another.";
            this.m_WarningLabel.Visible = false;
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(312, 5);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(50, 23);
            this.m_CancelButton.TabIndex = 1;
            this.m_CancelButton.Text = "Cancel";
            this.m_CancelButton.Click += new System.EventHandler(this.m_CancelButton_Click);
            // 
            // m_OKButton
            // 
            this.m_OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_OKButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_OKButton.Location = new System.Drawing.Point(258, 5);
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new System.Drawing.Size(50, 23);
            this.m_OKButton.TabIndex = 0;
            this.m_OKButton.Text = "OK";
            this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
            // 
            // CategoryObjectEditorSetName
            // 
            this.AcceptButton = this.m_OKButton;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(368, 152);
            this.ControlBox = false;
            this.Controls.Add(this.m_BottomPanelControl);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.m_TopPanelControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CategoryObjectEditorSetName";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set Default Object Name";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.m_TopPanelControl)).EndInit();
            this.m_TopPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_EditControl_OriginalName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_EditControl_NewName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BottomPanelControl)).EndInit();
            this.m_BottomPanelControl.ResumeLayout(false);
            this.m_BottomPanelControl.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
