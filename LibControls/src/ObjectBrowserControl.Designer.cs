using System.Windows.Forms;

namespace LibControls {
	partial class ObjectBrowserControl {
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

    private void InitializeComponent() {
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();

			// ObjectBrowserControl
      this.AfterFocusNode += ObjectBrowserControl_AfterFocusNode;

      this.Enter += ObjectBrowserControl_Enter;
      
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
