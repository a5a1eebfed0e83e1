/*
 * A modal OK/Cancel dialog around a FrequencyTableControl: the caller sets Band to fill the table,
 * shows the form, and after OK reads the chosen frequencies, as plain numbers or as FrequencyItem
 * entries, straight from the control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LibCore.Data;
using LibPropagation.FrequencyTables;

namespace LibRadioControls.Interference
{
	public class FrequencyTableForm : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOK;
        private PanelControl panelControl1;
		private FrequencyTableControl frequencyTableControl1;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrequencyTableForm));
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.frequencyTableControl1 = new LibRadioControls.Interference.FrequencyTableControl();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelControl2
			// 
			this.panelControl2.Controls.Add(this.btnCancel);
			this.panelControl2.Controls.Add(this.btnOK);
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelControl2.Location = new System.Drawing.Point(0, 392);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(509, 51);
			this.panelControl2.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(422, 16);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(357, 16);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(60, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.frequencyTableControl1);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(509, 392);
			this.panelControl1.TabIndex = 2;
			// 
			// frequencyTableControl1
			// 
			this.frequencyTableControl1.Band = ((LibCore.Data.Band)(resources.GetObject("frequencyTableControl1.Band")));
			this.frequencyTableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.frequencyTableControl1.Location = new System.Drawing.Point(2, 2);
			this.frequencyTableControl1.Name = "frequencyTableControl1";
			this.frequencyTableControl1.Size = new System.Drawing.Size(505, 388);
			this.frequencyTableControl1.TabIndex = 1;
			// 
			// FrequencyTableForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(509, 443);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panelControl2);
			this.Name = "FrequencyTableForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Frequency Table";
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		public FrequencyTableForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Initialize all frequencies for the Band
		/// </summary>
		public Band Band
		{
			set
			{
				frequencyTableControl1.Band = value;
			}
		}
		
		/// <summary>
		/// On a form shown with ShowDialog, setting DialogResult closes it and returns this value
		/// to the caller.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// The form keeps no copy of the selection; each call reads the control's current state.
		/// </summary>
		public List<double> GetSelectedFrequencies()
		{
			return frequencyTableControl1.GetSelectedFreqncies();
		}

		public List<FrequencyItem> GetSelectedFrequencyItems()
		{
			return frequencyTableControl1.GetSelectedFrequencyItems();
		}
	}
}
