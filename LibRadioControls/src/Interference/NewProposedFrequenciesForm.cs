/*
 * Shows a fixed-size dialog where the user picks proposed frequencies in an editor that fills the
 * form above a bottom panel holding OK and Cancel. The propagation given to the constructor is
 * stored and passed to the editor only when the editor loads, and the caller reads the chosen
 * frequencies afterwards through GetSelectedFrequencies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LibCore.Units;
using LibPropagation;

namespace LibRadioControls.Interference
{
    public
        class NewProposedFrequenciesForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Held until the editor's Load event; stays null when the parameterless constructor is
        /// used.
        /// </summary>
        private LibPropagation.SingleRadioPropagation m_ActiveSingleRadioPropagation;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton m_OKButton;
        private DevExpress.XtraEditors.SimpleButton m_CancelButton;
        private LibRadioControls.Editors.NewProposedFrequenciesEditor newProposedFrequenciesEditor1;

        public NewProposedFrequenciesForm()
        {
            this.InitializeComponent();
        }
        public NewProposedFrequenciesForm(SingleRadioPropagation l_ActiveSingleRadioPropagation)
            : this()
        {
            m_ActiveSingleRadioPropagation = l_ActiveSingleRadioPropagation;
        }

        /// <summary>
        /// Runs after InitializeComponent has set the editor's propagation to null, so this
        /// assignment replaces that null.
        /// </summary>
        private void newProposedFrequenciesEditor1_Load(object sender, EventArgs e)
        {
            this.newProposedFrequenciesEditor1.ActiveSingleRadioPropagation = m_ActiveSingleRadioPropagation;
        }

        /// <summary>
        /// When the form is shown with ShowDialog, setting DialogResult closes it.
        /// </summary>
        private void m_OKButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void m_CancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Delegates to the editor, so the result reflects its state when this is called.
        /// </summary>
        public List<Megahertz> GetSelectedFrequencies()
        {
            return this.newProposedFrequenciesEditor1.GetSelectedFrequencies();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.m_CancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_OKButton = new DevExpress.XtraEditors.SimpleButton();
            this.newProposedFrequenciesEditor1 = new LibRadioControls.Editors.NewProposedFrequenciesEditor();
            DevExpress.XtraEditors.PanelControl m_BottomPanelControl;
            m_BottomPanelControl = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(m_BottomPanelControl)).BeginInit();
            m_BottomPanelControl.SuspendLayout();
            this.SuspendLayout();
            //
            // m_BottomPanelControl
            //
            m_BottomPanelControl.Controls.Add(this.m_OKButton);
            m_BottomPanelControl.Controls.Add(this.m_CancelButton);
            m_BottomPanelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            m_BottomPanelControl.Location = new System.Drawing.Point(0, 501);
            m_BottomPanelControl.Name = "m_BottomPanelControl";
            m_BottomPanelControl.Size = new System.Drawing.Size(314, 35);
            m_BottomPanelControl.TabIndex = 3;
            //
            // m_OKButton
            //
            this.m_OKButton.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            this.m_OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OKButton.Location = new System.Drawing.Point(184, 7);
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new System.Drawing.Size(55, 23);
            this.m_OKButton.TabIndex = 0;
            this.m_OKButton.Text = "OK";
            this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
            //
            // m_CancelButton
            //
            this.m_CancelButton.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(242, 7);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(65, 23);
            this.m_CancelButton.TabIndex = 1;
            this.m_CancelButton.Text = "Cancel";
            this.m_CancelButton.Click += new System.EventHandler(this.m_CancelButton_Click);
            //
            // newProposedFrequenciesEditor1
            //
            this.newProposedFrequenciesEditor1.ActiveSingleRadioPropagation = null;
            this.newProposedFrequenciesEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newProposedFrequenciesEditor1.EditObject = null;
            this.newProposedFrequenciesEditor1.Location = new System.Drawing.Point(0, 0);
            this.newProposedFrequenciesEditor1.Name = "newProposedFrequenciesEditor1";
            this.newProposedFrequenciesEditor1.Size = new System.Drawing.Size(314, 501);
            this.newProposedFrequenciesEditor1.TabIndex = 4;
            this.newProposedFrequenciesEditor1.Load += new System.EventHandler(this.newProposedFrequenciesEditor1_Load);
            //
            // NewProposedFrequenciesForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 536);
            this.Controls.Add(this.newProposedFrequenciesEditor1);
            this.Controls.Add(m_BottomPanelControl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewProposedFrequenciesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Proposed Frequencies";
            ((System.ComponentModel.ISupportInitialize)(m_BottomPanelControl)).EndInit();
            m_BottomPanelControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
