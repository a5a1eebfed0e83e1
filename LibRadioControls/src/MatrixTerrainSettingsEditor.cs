/*
 * A user control that gives its CategoryObjectEditor base a fixed collection name and display
 * label, and otherwise only lays out its empty surface and disposes its designer container.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LibControls.Editors;
using LibCore;
using LibMapPoint;
using LibRadioEngineering;
using LibRadioDatabases;

namespace LibRadioControls
{
    public class MatrixTerrainSettingsEditor : CategoryObjectEditor
    {
        private IContainer components;

        public MatrixTerrainSettingsEditor()
        {
            InitializeComponent();
        }

        public override string CollectionName
        {
            // A fixed string returned on every read, kept separate from the label, so changing the
            // displayed text does not change this name.
            get { return "PropagationTerrainDescriptorCategory"; }
        }

        public override string CollectionLabel
        {
            get { return "Matrix Terrain Settings"; }
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so the null check stops a null call
            // here; base.Dispose runs either way.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MatrixTerrainSettingsEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MatrixTerrainSettingsEditor";
            this.Size = new System.Drawing.Size(249, 227);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
