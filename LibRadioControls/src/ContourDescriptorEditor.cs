/*
 * Defines an editor control derived from CategoryObjectEditor whose only changes are a constant
 * collection name and label for contour descriptor categories, with the same autoscale setup and
 * disposal pattern.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LibRadioEngineering;
using LibPropagation;
using LibControls.Editors;

namespace LibRadioControls
{
	/// <summary>
	/// Summary description for ContourDescriptorEditor.
	/// </summary>
	public class ContourDescriptorEditor : CategoryObjectEditor
	{
		private System.ComponentModel.IContainer components;

		public ContourDescriptorEditor() {
			InitializeComponent();
		}

        public override string CollectionName
        {
            get { return "ContourDescriptorsCategory"; }
        }

        public override string CollectionLabel
        {
            get { return "Contour Properties"; }
        }

		protected override void Dispose(bool disposing) {
			if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
			}
			base.Dispose(disposing);
		}

        #region Component Designer generated code
        /// <summary>
        /// ResumeLayout(false) ends the suspended block without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // ContourDescriptorEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ContourDescriptorEditor";
            this.ResumeLayout(false);

        }
        #endregion
	}
}
