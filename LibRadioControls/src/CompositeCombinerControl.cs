using System.ComponentModel;
using System.Windows.Forms;

using LibControls.Editors;

namespace LibRadioControls
{
	/// <summary>
	/// Picks and edits the combiner that merges the radio matrices into the composite map, from the "MatrixCombinerCategory" collection; NewObjectSelectedEvent tells the map to recombine.
	/// </summary>
	public class CompositeCombinerControl : CategoryObjectEditor
	{
		public CompositeCombinerControl()
		{
			InitializeComponent();
		}

		public override string CollectionName
		{
			get
			{
				return "MatrixCombinerCategory";
			}
		}

		public override string CollectionLabel
		{
			get
			{
				return "Matrix Combiner";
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
			// CompositeCombinerControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CompositeCombinerControl";
			this.ResumeLayout(false);
		}
	}
}
