using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using LibCore;
using LibControls;
using LibControls.Editors;

namespace LibRadioControls
{
    /// <summary>
    /// Propagation General Settings Editor
    /// </summary>
    public class PropagationGeneralSettingsEditor : CategoryObjectEditor
    {
        private System.ComponentModel.IContainer components;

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
            this.SuspendLayout();
            // 
            // PropagationGeneralSettingsEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PropagationGeneralSettingsEditor";
            this.ResumeLayout(false);

        }
        #endregion

        public PropagationGeneralSettingsEditor()
        {
            InitializeComponent();
        }

        public override string CollectionName
        {
            get
            {
                return "PropagationGeneralSettingsCategory";
            }
        }

        public override string CollectionLabel
        {
            get
            {
                return "Propagation General Settings";
            }
        }
    }
}
