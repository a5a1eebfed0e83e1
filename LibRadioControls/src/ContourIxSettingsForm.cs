/*
 * Fills a checked list with the radio databases a new radio query would search, pre-checks them
 * from the study's saved contour settings, and maps the checked rows back to database names. The
 * list is built only when MacroPropagationStudy is assigned. That must happen before the dialog is
 * shown, because the constructor alone leaves the list empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using LibCore;
using LibPropagation;
using LibRCGatewayShared;

namespace LibRadioControls
{
    /// <summary>
    /// Modal dialog of the contour interference study: the user picks the radio databases that
    /// ContourIx queries for the interfering radios. OK returns DialogResult.OK; the picked names
    /// are read back with SelectedDatabases().
    /// </summary>
    public class ContourIxSettingsForm : DevExpress.XtraEditors.XtraForm
    {
        private MacroPropagationStudy m_MacroPropagationStudy;
        private CheckedListBox m_DatabasesListBox;
        private Label m_Label;
        private Button m_OKButton;
        private Button m_CancelButton;

        /// <summary>
        /// Database names (RadioDatabase.DatabaseName) in the order of the list.
        /// </summary>
        private List<string> m_DatabaseNames = new List<string>();

        public ContourIxSettingsForm()
        {
            InitializeComponent();
            // Owning the dialog keeps it above the main form.
            this.Owner = MainFormReference.MainForm;
        }

        /// <summary>
        /// The study whose ContourStudySettings give the databases checked at first.
        /// </summary>
        public MacroPropagationStudy MacroPropagationStudy
        {
            get { return m_MacroPropagationStudy; }
            set
            {
                m_MacroPropagationStudy = value;
                // Every assignment rebuilds the list, null included; with null, the databases
                // enabled by default are checked.
                PopulateDatabases();
            }
        }

        /// <summary>
        /// The names of the checked databases, as ContourIx matches them against DatabaseName.
        /// </summary>
        public List<string> SelectedDatabases()
        {
            List<string> l_Selected = new List<string>();
            foreach (int l_Index in m_DatabasesListBox.CheckedIndices)
            {
                // CheckedIndices come in list order and index the items, which line up one-to-one
                // with m_DatabaseNames because both are filled together.
                l_Selected.Add(m_DatabaseNames[l_Index]);
            }
            return l_Selected;
        }

        /// <summary>
        /// Lists the databases a radio query offers (the same list ContourIx queries). A database
        /// named in the study's contour settings is checked; without such settings the databases
        /// enabled by default are.
        /// </summary>
        private void PopulateDatabases()
        {
            // Both lists are cleared together to keep the index pairing that SelectedDatabases
            // depends on.
            m_DatabasesListBox.Items.Clear();
            m_DatabaseNames.Clear();

            List<RadioDatabase> l_Databases = null;
            try
            {
                l_Databases = new RadioQueryDefinition().DatabasesToQuery.RadioDatabases;
            }
            catch (Exception E)
            {
                // On failure the dialog shows an empty list, and SelectedDatabases then returns an
                // empty list.
                Log.Error("Cannot list the radio databases", E);
            }
            if (l_Databases == null)
            {
                return;
            }

            List<string> l_Previous = null;
            if (m_MacroPropagationStudy != null && m_MacroPropagationStudy.ContourStudySettings != null)
            {
                l_Previous = m_MacroPropagationStudy.ContourStudySettings.DatabasesToQuery;
            }

            foreach (RadioDatabase l_Database in l_Databases)
            {
                // A non-empty saved list decides alone, so an enabled database missing from it
                // starts unchecked; an empty or absent list falls back to each database's Enabled
                // flag.
                bool l_Checked = (l_Previous != null && l_Previous.Count > 0) ? l_Previous.Contains(l_Database.DatabaseName) : l_Database.Enabled;
                // The shown text falls back to DatabaseName when there is no display name, but the
                // stored value is always DatabaseName.
                string l_Text = string.IsNullOrEmpty(l_Database.DisplayName) ? l_Database.DatabaseName : l_Database.DisplayName;
                m_DatabaseNames.Add(l_Database.DatabaseName);
                m_DatabasesListBox.Items.Add(l_Text, l_Checked);
            }
        }

        private void InitializeComponent()
        {
            this.m_Label = new Label();
            this.m_DatabasesListBox = new CheckedListBox();
            this.m_OKButton = new Button();
            this.m_CancelButton = new Button();
            this.SuspendLayout();
            // 
            // m_Label
            // 
            this.m_Label.Location = new System.Drawing.Point(12, 9);
            this.m_Label.Name = "m_Label";
            this.m_Label.Size = new System.Drawing.Size(300, 18);
            this.m_Label.Text = "Databases to query for interfering radios:";
            // 
            // m_DatabasesListBox
            // 
            this.m_DatabasesListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_DatabasesListBox.CheckOnClick = true;
            this.m_DatabasesListBox.Location = new System.Drawing.Point(12, 30);
            this.m_DatabasesListBox.Name = "m_DatabasesListBox";
            this.m_DatabasesListBox.Size = new System.Drawing.Size(300, 199);
            this.m_DatabasesListBox.TabIndex = 0;
            // 
            // m_OKButton
            // 
            this.m_OKButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_OKButton.DialogResult = DialogResult.OK;
            this.m_OKButton.Location = new System.Drawing.Point(156, 238);
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new System.Drawing.Size(75, 26);
            this.m_OKButton.TabIndex = 1;
            this.m_OKButton.Text = "OK";
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_CancelButton.DialogResult = DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(237, 238);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 26);
            this.m_CancelButton.TabIndex = 2;
            this.m_CancelButton.Text = "Cancel";
            // 
            // ContourIxSettingsForm
            // 
            this.AcceptButton = this.m_OKButton;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(324, 274);
            this.Controls.Add(this.m_Label);
            this.Controls.Add(this.m_DatabasesListBox);
            this.Controls.Add(this.m_OKButton);
            this.Controls.Add(this.m_CancelButton);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "ContourIxSettingsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Contour Interference Settings";
            this.ResumeLayout(false);
        }
    }
}
