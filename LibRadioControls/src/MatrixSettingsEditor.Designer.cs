using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraGrid.Views;

using LibRadioEngineering;

using LibPropagation;
using LibCore;
using LibControls;
using LibControls.Editors;

using LibRadioEngineering.Interfaces;

namespace LibRadioControls
{
	public class MatrixSettingsEditor : CategoryObjectEditor
	{
		#region " Windows Form Designer generated code "

		public MatrixSettingsEditor()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		public override string CollectionName
		{
			get
			{
				return "MatrixSettingsCategory";
			}
		}

		public override string CollectionLabel
		{
			get
			{
				return "Default Matrix Settings";
			}
		}

		//UserControl overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (!(components == null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// MatrixSettingsEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "MatrixSettingsEditor";
			this.ResumeLayout(false);

		}

		#endregion

	}
}
