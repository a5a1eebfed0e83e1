/*
 * Defines an editor control derived from CategoryObjectEditor that differs from its base only in a
 * fixed collection name and display label, plus layout setup and disposal. The constructor runs
 * InitializeComponent, which sets font-based autoscaling against a 6 by 13 base size.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars.Docking;

using LibCore;
using LibRadioEngineering;
using LibPropagation;
using LibControls;
using LibControls.Editors;


namespace LibRadioControls
{
	/// <summary>
	/// Summary description for AreaExtentEditor.
	/// </summary>
	public class AreaExtentEditor : CategoryObjectEditor
	{
        private System.ComponentModel.IContainer components;

        public AreaExtentEditor() {
            InitializeComponent();
        }

        public override string CollectionName
        {
            get { return "AreaExtentCategory"; }
        }

        public override string CollectionLabel
        {
            get { return "Propagation Area Extent"; }
        }

        private void m_BandGroupControl_Paint(object sender, PaintEventArgs e) {

        }

        /// <summary>
        /// Releases the components container only on an explicit dispose and only if one exists,
        /// then always lets the base release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // AreaExtentEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AreaExtentEditor";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
