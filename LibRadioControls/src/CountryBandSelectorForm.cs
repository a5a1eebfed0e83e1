/*
 * Shows a dialog for picking a country and a frequency band. The country list is filled from the
 * values of CountryCodes.m_TranslationDict. Each country change rebuilds the band list from the
 * radio databases whose RadioCountry matches that country's code. Earlier choices are read back
 * from app settings at construction, and are written again as user settings when OK is clicked,
 * keyed by country display name and band text.
 */
using System;
using System.Collections.Generic;
using LibCore.Data;
using LibRCGatewayShared;
using System.Windows.Forms;

namespace LibRadioControls
{
	/// <summary>
	/// Interface to select a county and band of operation.
	/// </summary>
	public class CountryBandSelectorForm : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.ComboBoxEdit cbCountries;
		private DevExpress.XtraEditors.ComboBoxEdit cbBands;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;

		RadioDatabasesCollection m_RadioDatabasesCollection = new RadioDatabasesCollection(true, "");

		List<string> m_Database_Countries = new List<string>();
		List<string> m_Database_Bands = new List<string>();

		/// <summary>
		/// These display names are passed as fallback values to AppSettings.Get in Initialize.
		/// m_Selected_Country is overwritten with the combo's selected item on each band rebuild.
		/// </summary>
		string m_Selected_Country = "USA";
		string m_Selected_Band = "UHF";

		string m_Country_Code = "US";




		/// <summary>
		/// Constructor.
		/// </summary>
		public CountryBandSelectorForm()
		{
			InitializeComponent();
			Initialize();
		}


		private void Initialize()
		{
			CountryCodes.Initialize();
			foreach (string country_name in CountryCodes.m_TranslationDict.Values)
			{
				cbCountries.Properties.Items.Add(country_name);
			}

			cbCountries.EditValue = LibCore.AppSettings.Get("CountryBandSelectorForm.SelectedCountry", m_Selected_Country);
			m_Country_Code = Country;
			// Called once by hand, before the event is hooked, so the band list matches the
			// restored country. The band restore below must come after this call, since the
			// rebuild clears the bands and selects the first one.
			cbCountries_SelectedIndexChanged();
			cbCountries.SelectedIndexChanged += new EventHandler(cbCountries_SelectedIndexChanged);

			cbBands.EditValue = LibCore.AppSettings.Get("CountryBandSelectorForm.SelectedBand", m_Selected_Band);
		}

		
		
		/// <summary>
		/// Returns the selected country code.
		/// </summary>
		public string Country
		{
			get { return CountryCodes.GetCountryCode(m_Selected_Country); }
		}

		/// <summary>
		/// Returns the selected band.
		/// </summary>
		public Band Band
		{
			get { return new Band(cbBands.EditValue as string); }
		}


		private void cbCountries_SelectedIndexChanged(object sender, EventArgs e)
		{
			cbCountries_SelectedIndexChanged();
		}

		private void cbCountries_SelectedIndexChanged()
		{
			// Populate the band box accordingly.
			bool duplicate = false;
			// Must be set before reading Country, which maps m_Selected_Country to its code.
			m_Selected_Country = cbCountries.SelectedItem as string;
			string country_code = Country;
			m_Database_Bands = new List<string>();
			string[] strings;
			for (int i =0; i<m_RadioDatabasesCollection.RadioDatabases.Count; i++)
			{
				if (country_code == m_RadioDatabasesCollection.RadioDatabases[i].RadioCountry)
				{
					// Bands accumulate across every matching database, and the inner scan skips
					// any band already kept. For example, "UHF,VHF,,UHF" yields UHF and VHF, and
					// the empty entry is dropped by RemoveEmptyEntries.
					strings = m_RadioDatabasesCollection.RadioDatabases[i].Frequency_Bands.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
					if (strings.Length > 0)
					{
						for (int j=0; j<strings.Length; j++)
						{
							foreach (string s in m_Database_Bands)
							{
								if (s == strings[j])
									duplicate = true;

							}
							if (!duplicate)
							{
								m_Database_Bands.Add(strings[j]);
							}
							// Reset so the next token is judged on its own.
							duplicate = false;
						}
					}
				}
			}

			cbBands.Properties.Items.Clear();
			foreach (string s in m_Database_Bands)
			{
				cbBands.Properties.Items.Add(s);
			}

            // select item 1 so that cbBands -> EditValue also returns this value
            if (cbBands.Properties.Items.Count > 0)
            {
                m_Selected_Band = cbBands.Properties.Items[0].ToString();
                cbBands.SelectedIndex = 0;
            }
		}

		private void simpleButton1_Click(object sender, EventArgs e)
		{
			// Stores the country display name, the same form Initialize feeds back into
			// cbCountries.EditValue.
			LibCore.AppSettings.Set(LibCore.AppSettingsTypeEnum.User, "CountryBandSelectorForm.SelectedCountry", cbCountries.EditValue as string);
			LibCore.AppSettings.Set(LibCore.AppSettingsTypeEnum.User, "CountryBandSelectorForm.SelectedBand", cbBands.EditValue as string);

			this.DialogResult = DialogResult.OK;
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

		private void InitializeComponent()
		{
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.cbBands = new DevExpress.XtraEditors.ComboBoxEdit();
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.cbCountries = new DevExpress.XtraEditors.ComboBoxEdit();
			((System.ComponentModel.ISupportInitialize)(this.cbBands.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbCountries.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(29, 32);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(39, 13);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Country";
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(29, 67);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(24, 13);
			this.labelControl2.TabIndex = 1;
			this.labelControl2.Text = "Band";
			// 
			// cbBands
			// 
			this.cbBands.CausesValidation = false;
			this.cbBands.Location = new System.Drawing.Point(85, 64);
			this.cbBands.Name = "cbBands";
			this.cbBands.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbBands.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.cbBands.Size = new System.Drawing.Size(112, 20);
			this.cbBands.TabIndex = 3;
			// 
			// simpleButton1
			// 
			this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.simpleButton1.Location = new System.Drawing.Point(146, 107);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(51, 23);
			this.simpleButton1.TabIndex = 4;
			this.simpleButton1.Text = "OK";
			this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// cbCountries
			// 
			this.cbCountries.EnterMoveNextControl = true;
			this.cbCountries.Location = new System.Drawing.Point(85, 29);
			this.cbCountries.Name = "cbCountries";
			this.cbCountries.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbCountries.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.cbCountries.Size = new System.Drawing.Size(112, 20);
			this.cbCountries.TabIndex = 2;
			// 
			// CountryBandSelectorForm
			// 
			this.AcceptButton = this.simpleButton1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(218, 145);
			this.Controls.Add(this.simpleButton1);
			this.Controls.Add(this.cbBands);
			this.Controls.Add(this.cbCountries);
			this.Controls.Add(this.labelControl2);
			this.Controls.Add(this.labelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CountryBandSelectorForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Country and Band Selector";
			((System.ComponentModel.ISupportInitialize)(this.cbBands.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbCountries.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
