/*
 * A Windows Forms editor for proposed radio properties that adds no controls of its own and leaves
 * editing to the CategoryObjectEditor base. The subclass only sets font-based scaling and a fixed
 * name, and supplies a constant collection key and display label.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Units;
using LibRadioDatabases;
using LibControls;
using LibControls.Editors;
using LibControls.Grids;
using LibSharedHelpers;

namespace LibRadioControls
{
    // -------------------------------------------------------------------------
    // -------------------------------------------------------------------------
    public class ProposedRadioPropertiesEditor : CategoryObjectEditor
    {
        public ProposedRadioPropertiesEditor()
        {
            // Layout is suspended while font-based scaling (6 by 13 base size) and the control
            // name are set, then resumed without forcing a layout pass.
            InitializeComponent();
        }

        #region Component Designer generated code
        private IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null check lets Dispose run when no container was created; base.Dispose runs
                // either way.
                if (this.components != null) this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
        
        /// <summary>
        /// Required method foe .NET designer
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            //NewProposedRadioPropertiesEditor
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "NewProposedRadioPropertiesEditor";
            this.ResumeLayout(false);
        }

        #region Properties
        /// <summary>
        /// Both properties return constants, so every call gives the same key and label.
        /// </summary>
        public override string CollectionName
        {
            get { return "ProposedRadioProperties"; }
        }
        public override string CollectionLabel
        {
            get { return "Default Proposed Radio Properties"; }
        }
        #endregion Properties

    }

}
