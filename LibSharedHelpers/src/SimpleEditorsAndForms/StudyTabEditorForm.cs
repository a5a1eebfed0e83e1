/*
 * A small fixed dialog edits one tab title: TabLabelText writes and reads the text box directly,
 * and the OK and Cancel buttons carry DialogResult values, so a modal ShowDialog call closes with
 * OK or Cancel.
 */
using DevExpress.XtraEditors;

namespace LibSharedHelpers.SimpleEditorsAndForms {
	/// <summary>
	/// Summary description for StudyTabEditorForm.
	/// </summary>
	public class StudyTabEditorForm : System.Windows.Forms.Form {
		private System.ComponentModel.IContainer components = null;

		public StudyTabEditorForm() {
			InitializeComponent();
		}

		/// <summary>
		/// No backing field; the value lives in the text box, so read it before the form is
		/// disposed.
		/// </summary>
		public string TabLabelText {
			set {
				m_TabLabelText.Text = value;
			}
			get {
				return m_TabLabelText.Text;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windo
		
		private TextEdit m_TabLabelText;
		private SimpleButton sm_OKButton;
		private SimpleButton m_CancelButton;
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.m_TabLabelText = new DevExpress.XtraEditors.TextEdit();
            this.sm_OKButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_CancelButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_TabLabelText.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_TabLabelText
            // 
            this.m_TabLabelText.Location = new System.Drawing.Point(10, 11);
            this.m_TabLabelText.Name = "m_TabLabelText";
            this.m_TabLabelText.Size = new System.Drawing.Size(232, 20);
            this.m_TabLabelText.TabIndex = 0;
            // 
            // sm_OKButton
            // 
            this.sm_OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sm_OKButton.Location = new System.Drawing.Point(309, 9);
            this.sm_OKButton.Name = "sm_OKButton";
            this.sm_OKButton.Size = new System.Drawing.Size(51, 23);
            this.sm_OKButton.TabIndex = 5;
            this.sm_OKButton.Text = "OK";
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(252, 9);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(51, 23);
            this.m_CancelButton.TabIndex = 6;
            this.m_CancelButton.Text = "Cancel";
            // 
            // StudyTabEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(368, 44);
            this.ControlBox = false;
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.sm_OKButton);
            this.Controls.Add(this.m_TabLabelText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "StudyTabEditorForm";
            this.Text = "Edit Tab Title";
            ((System.ComponentModel.ISupportInitialize)(this.m_TabLabelText.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
