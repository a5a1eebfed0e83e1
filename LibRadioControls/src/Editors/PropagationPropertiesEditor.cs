/*
 * Specializes CategoryObjectEditor by answering CollectionName and CollectionLabel with fixed
 * strings. Its designer setup adds no child controls, only font-based scaling.
 */
using System.ComponentModel;
using System.Windows.Forms;

using LibControls.Editors;

namespace LibRadioControls.Editors
{
	/// <summary>
	/// Edits the propagation model properties of a matrix descriptor, picked from the "PropagationModelPropertiesCategory" collection.
	/// </summary>
	public class PropagationPropertiesEditor : CategoryObjectEditor
	{
		public PropagationPropertiesEditor()
		{
			InitializeComponent();
		}

		public override string CollectionName
		{
			get
			{
				return "PropagationModelPropertiesCategory";
			}
		}

		public override string CollectionLabel
		{
			get
			{
				return "Default Propagation Model Properties";
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// components is never assigned in this class, so it stays null, and this check
				// keeps Dispose from calling through null.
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
			// PropagationPropertiesEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "PropagationPropertiesEditor";
			this.ResumeLayout(false);
		}
	}
}
