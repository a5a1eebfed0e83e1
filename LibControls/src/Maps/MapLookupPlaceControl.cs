/*
 * Lets the user type an address, resolve it to a LatLon through the assigned map's lookup
 * delegate, and recentre that map on the result. Each address that resolves is added to the combo
 * box's item list. That list is read from user settings when the control is constructed and
 * written back when the parent form closes. The closing handler is attached only once the control
 * becomes visible inside a form, so the list is saved only if the control was shown in one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LibCore;
using LibCore.Geo;

namespace LibControls.Maps
{
    public class MapLookupPlaceControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl m_LookupPanel;
        private DevExpress.XtraEditors.PanelControl m_PlacesShownPanel;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton m_GoButton;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit m_LookupAddressComboBox;

        /// <summary>
        /// Map that receives lookups and recentring. While it is null, the Go button does nothing.
        /// </summary>
        private MapControl2D m_MapControl2D;
        /// <summary>
        /// Set once the FormClosing handler has been attached to ParentForm, and never reset.
        /// </summary>
        private bool m_IsFormClosingAssigned;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_LookupPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_GoButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.m_LookupAddressComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.m_PlacesShownPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_LookupPanel)).BeginInit();
            this.m_LookupPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_LookupAddressComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PlacesShownPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // m_LookupPanel
            // 
            this.m_LookupPanel.Controls.Add(this.m_GoButton);
            this.m_LookupPanel.Controls.Add(this.labelControl2);
            this.m_LookupPanel.Controls.Add(this.m_LookupAddressComboBox);
            this.m_LookupPanel.Controls.Add(this.labelControl1);
            this.m_LookupPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_LookupPanel.Location = new System.Drawing.Point(0, 0);
            this.m_LookupPanel.Name = "m_LookupPanel";
            this.m_LookupPanel.Size = new System.Drawing.Size(403, 62);
            this.m_LookupPanel.TabIndex = 0;
            this.m_LookupPanel.Text = "panelControl1";
            // 
            // m_GoButton
            // 
            this.m_GoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_GoButton.Image = LibControls.Properties.Resources.Start16x16;
            this.m_GoButton.Location = new System.Drawing.Point(372, 19);
            this.m_GoButton.Name = "m_GoButton";
            this.m_GoButton.Size = new System.Drawing.Size(23, 24);
            this.m_GoButton.TabIndex = 3;
            this.m_GoButton.Text = "simpleButton1";
            this.m_GoButton.Click += new System.EventHandler(this.m_GoButton_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Location = new System.Drawing.Point(82, 44);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(229, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Syntax: Street Address, City, State, (Zip Code)";
            // 
            // m_LookupAddressComboBox
            // 
            this.m_LookupAddressComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_LookupAddressComboBox.Location = new System.Drawing.Point(82, 20);
            this.m_LookupAddressComboBox.Name = "m_LookupAddressComboBox";
            this.m_LookupAddressComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_LookupAddressComboBox.Size = new System.Drawing.Size(287, 20);
            this.m_LookupAddressComboBox.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(5, 23);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(71, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Lookup a place";
            // 
            // m_PlacesShownPanel
            // 
            this.m_PlacesShownPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_PlacesShownPanel.Location = new System.Drawing.Point(0, 62);
            this.m_PlacesShownPanel.Name = "m_PlacesShownPanel";
            this.m_PlacesShownPanel.Size = new System.Drawing.Size(403, 118);
            this.m_PlacesShownPanel.TabIndex = 1;
            this.m_PlacesShownPanel.Text = "panelControl2";
            // 
            // MapLookupPlaceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_PlacesShownPanel);
            this.Controls.Add(this.m_LookupPanel);
            this.Name = "MapLookupPlaceControl";
            this.Size = new System.Drawing.Size(403, 180);
            this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.m_LookupPanel)).EndInit();
            this.m_LookupPanel.ResumeLayout(false);
            this.m_LookupPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_LookupAddressComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PlacesShownPanel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public MapControl2D MapControl2D
        {
            get { return m_MapControl2D; }
            set { m_MapControl2D = value; }
        }

        public MapLookupPlaceControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the combo box must exist before stored items
            // can be added to it.
            LoadLookedupLocations();
        }

        private void OnParentFormClosing(object sender, FormClosingEventArgs e)
        {
            StoreLookedupLocations();
        }

        private void OnVisibleChanged(object sender, EventArgs e)
        {
            // ParentForm is still null while the constructor runs, so FormClosing is hooked on the
            // first visibility change that has a parent form. The flag keeps later show/hide
            // cycles from adding the handler again, which would store the list once per extra
            // subscription.
            if (!m_IsFormClosingAssigned && ParentForm != null)
            {
                ParentForm.FormClosing += new FormClosingEventHandler(OnParentFormClosing);
                m_IsFormClosingAssigned = true;
            }
        }

        /// <summary>
        /// Reads the line-separated list stored under "LookedupLocations.Places" and appends each
        /// entry to the combo box items without clearing them first. A missing or empty setting
        /// adds nothing.
        /// </summary>
        private void LoadLookedupLocations()
        {
            // Load lookup addresses
            string lookedupLocations = AppSettings.Get("LookedupLocations.Places", string.Empty);
            if (String.IsNullOrEmpty(lookedupLocations))
                return;

            string str = lookedupLocations;
            // AppendLine ends each entry with "\r\n", so splitting on either character with empty
            // entries removed gives back one item per line. For example, "A\r\nB\r\n" becomes
            // ["A", "B"].
            string[] addressParts = str.Split(new string[] {"\r", "\n"}, StringSplitOptions.RemoveEmptyEntries);
            // Hit, for example, when the setting holds only line breaks, because
            // RemoveEmptyEntries then gives an empty array.
            if (addressParts == null || addressParts.Length < 1)
                return;

            // Set
            foreach (string address in addressParts)
                m_LookupAddressComboBox.Properties.Items.Add(address);
        }

        /// <summary>
        /// Overwrites the stored setting at user scope with every current item. An empty list
        /// stores an empty string, which LoadLookedupLocations treats as nothing saved.
        /// </summary>
        private void StoreLookedupLocations()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(1024);
            foreach (object item in m_LookupAddressComboBox.Properties.Items)
            {
                // One address per line, in list order, which is the order LoadLookedupLocations
                // adds them back.
                builder.AppendLine(item.ToString());
            }
            AppSettings.Set(LibCore.AppSettingsTypeEnum.User, "LookedupLocations.Places", builder.ToString());

        }

        private void m_GoButton_Click(object sender, EventArgs e)
        {
            // Nothing happens until a map with a lookup method is set.
            if(m_MapControl2D != null && m_MapControl2D.LookupPlaceMethod != null)
            {
                string address = m_LookupAddressComboBox.Text;
                if (!string.IsNullOrEmpty(address))
                {
                    // The delegate does the actual geocoding, and its result is trusted as a map
                    // centre only when it is not empty.
                    LatLon latLon = m_MapControl2D.LookupPlaceMethod(address);
                    // An empty LatLon means the lookup failed, so the text stays in the box for
                    // correcting.
                    if (!latLon.IsEmpty)
                    {
                        m_MapControl2D.SetMapCenterAndZoomLevel(latLon, 1);

                        // Add new item
                        if (!m_LookupAddressComboBox.Properties.Items.Contains(address))
                            m_LookupAddressComboBox.Properties.Items.Add(address);

                        // Clears the box for the next entry. The address just found stays
                        // selectable from the drop-down list.
                        m_LookupAddressComboBox.Text = String.Empty;
                    }
                    else
                    {
                        MessageDialog.Show("Check the syntax of the address.", "Cannot find the location");
                    }
                }
            }
        }
    }
}
