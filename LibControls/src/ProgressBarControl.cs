/*
 * Lays out an autosized progress image, a hidden centred caption and a small image button on a
 * faint translucent gray background.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LibControls {
	public class ProgressBarControl : UserControl {
		private System.ComponentModel.IContainer components;
		private PictureBox pictureBox1;
		private DevExpress.XtraEditors.LabelControl m_ProgressLabel;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;

		/// <summary>
		/// The components container is released only on explicit disposal, before the base class
		/// cleans up.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.m_ProgressLabel = new DevExpress.XtraEditors.LabelControl();
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.pictureBox1 = new PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// m_ProgressLabel
			// 
			this.m_ProgressLabel.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			this.m_ProgressLabel.Appearance.ForeColor = Color.Navy;
			this.m_ProgressLabel.Appearance.Options.UseFont = true;
			this.m_ProgressLabel.Appearance.Options.UseForeColor = true;
			this.m_ProgressLabel.Appearance.Options.UseTextOptions = true;
			this.m_ProgressLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_ProgressLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.m_ProgressLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.m_ProgressLabel.Location = new Point(25, 6);
			this.m_ProgressLabel.Name = "m_ProgressLabel";
			this.m_ProgressLabel.Size = new Size(18, 13);
			this.m_ProgressLabel.TabIndex = 1;
			this.m_ProgressLabel.Text = "?";
			this.m_ProgressLabel.Visible = false;
			// 
			// simpleButton1
			// 
			this.simpleButton1.Image = LibControls.Properties.Resources.VerySmallRedCross16x16;
			this.simpleButton1.Location = new Point(3, 25);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new Size(29, 23);
			this.simpleButton1.TabIndex = 2;
			this.simpleButton1.Text = "simpleButton1";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = LibControls.Properties.Resources.BlueProgress;
			this.pictureBox1.Location = new Point(9, 3);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(16, 16);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// ProgressBarControl
			// 
			this.BackColor = Color.FromArgb(30, 200, 200, 200);
			this.Controls.Add(this.simpleButton1);
			this.Controls.Add(this.m_ProgressLabel);
			this.Controls.Add(this.pictureBox1);
			this.Name = "ProgressBarControl";
			this.Size = new Size(40, 58);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public ProgressBarControl() {
			InitializeComponent();
		}

		public void StartProgress(Control a_Parent, string a_ProgressText) {
		}
	}
}
