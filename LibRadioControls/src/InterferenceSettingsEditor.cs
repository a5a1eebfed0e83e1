using System.Drawing;
using System.ComponentModel;
using LibControls;
using LibCore;
using LibSharedHelpers;	
using LibInterfaces;
using LibPluginInterfaces;
using LibPropagation;
using LibRadioDatabases;
using LibControls.Editors;
	
namespace LibRadioControls
{
	/// <summary>
	/// Editor used for viewing and editing application categories.
	/// </summary>
	public class InterferenceSettingsEditor : CategoryObjectEditor
	{
		private System.ComponentModel.IContainer components;

		public InterferenceSettingsEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

	
		/// <summary>
		/// Key of the settings category this editor shows; it must match the name the category is
		/// stored under.
		/// </summary>
		public override string CollectionName
		{
			get {return "InterferenceSettingsCategory";}
		}
		/// <summary>
		/// Caption shown to the user for the same category.
		/// </summary>
		public override string CollectionLabel
		{
			get {return "Default Interference Settings";}
		}


		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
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
			// InterferenceSettingsEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "InterferenceSettingsEditor";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
