/*
 * Edits propagation matrix descriptors. The base CategoryObjectEditor does all the editing; this
 * subclass only names the collection it works on and the label shown for it, plus the
 * designer-generated setup and disposal of its components.
 */
using System.ComponentModel;
using System.Windows.Forms;

using LibControls.Editors;

namespace LibRadioControls
{
	/// <summary>
	/// Edits a propagation matrix descriptor, picked from the "MatrixDescriptorsCategory" collection.
	/// </summary>
	public class PropagationMatrixDescriptorEditor : CategoryObjectEditor
	{
		public PropagationMatrixDescriptorEditor()
		{
			InitializeComponent();
		}

		public override string CollectionName
		{
			get
			{
				return "MatrixDescriptorsCategory";
			}
		}

		public override string CollectionLabel
		{
			get
			{
				return "Default Matrix Descriptors";
			}
		}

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

		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// PropagationMatrixDescriptorEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "PropagationMatrixDescriptorEditor";
			this.ResumeLayout(false);
		}
	}
}
