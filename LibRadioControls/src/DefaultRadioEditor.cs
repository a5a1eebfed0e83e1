using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using LibControls.Editors;
using LibCore;
using LibPropagation;

namespace LibRadioControls
{
	/// <summary>
	/// Editor for the category named by CollectionName; CollectionLabel is the text shown for it.
	/// Changing CollectionName points this editor at a different category.
	/// </summary>
	public class DefaultRadioEditor : CategoryObjectEditor
	{
		private System.ComponentModel.IContainer components;

		public DefaultRadioEditor()
		{
			InitializeComponent();
		}

		public override string CollectionName
		{
			get { return "DefaultRadioCategory"; }
		}

		public override string CollectionLabel
		{
			get { return "Default Radio"; }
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

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
