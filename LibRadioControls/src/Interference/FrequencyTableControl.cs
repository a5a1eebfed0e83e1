/*
 * Loads a frequency table file into a FrequencyTable kept in m_FrequencyTable. It shows the
 * channels that fall in Band through m_ShownItems, the BindingList bound to the grid. LoadTable
 * and the Band setter both end in ShowItems, so the grid is rebuilt from the full table whenever
 * either changes. The check state lives on the FrequencyItem objects themselves, so a channel
 * keeps its check across band changes. The getters read the checks back from the shown items only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using LibCore;
using LibCore.Data;
using LibPropagation.FrequencyTables;

namespace LibRadioControls.Interference
{
    /// <summary>
    /// Frequency pool picker of FrequencyTableForm. Open Table reads a frequency table text file:
    /// one channel per line, starting with the frequency and "..", the class codes from column 61,
    /// and footnotes written "[12] text". The channels of the current band are listed with a check
    /// box each; the checked ones are read back with GetSelectedFreqncies/GetSelectedFrequencyItems.
    /// </summary>
    public class FrequencyTableControl : UserControl
    {
        /// <summary>
        /// AppSettings key under which the last opened file is stored as a user setting, so the
        /// next Open dialog starts there.
        /// </summary>
        private const string c_LastFileSetting = "FrequencyTable.LastOpenedFullFileName";

        private Band m_Band = Band.Empty;
        private FrequencyTable m_FrequencyTable;
        /// <summary>
        /// The grid's DataSource, set once in InitializeComponent. ShowItems clears and refills
        /// this same list rather than replacing it, so the binding stays intact.
        /// </summary>
        private BindingList<FrequencyItem> m_ShownItems = new BindingList<FrequencyItem>();

        private Panel m_TopPanel;
        private Button m_OpenButton;
        private Label m_FileLabel;
        private DataGridView m_Grid;

        public FrequencyTableControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only channels inside this band are listed; an empty band or All lists every channel.
        /// </summary>
        public Band Band
        {
            get { return m_Band; }
            set
            {
                m_Band = value;
                ShowItems();
            }
        }

        /// <summary>
        /// Returns the frequency values of the checked channels in grid order. Frequency.Value is
        /// read directly because LoadTable keeps only items whose value is above zero.
        /// </summary>
        public List<double> GetSelectedFreqncies()
        {
            List<double> l_Frequencies = new List<double>();
            foreach (FrequencyItem l_Item in GetSelectedFrequencyItems())
            {
                l_Frequencies.Add(l_Item.Frequency.Value);
            }
            return l_Frequencies;
        }

        public List<FrequencyItem> GetSelectedFrequencyItems()
        {
            // Commits a check box the user has just clicked but not yet left, so its new state is
            // already in Selected when the loop reads it.
            m_Grid.EndEdit();
            List<FrequencyItem> l_Items = new List<FrequencyItem>();
            // Only listed items count: a channel checked earlier and then hidden by a band change
            // is not returned.
            foreach (FrequencyItem l_Item in m_ShownItems)
            {
                if (l_Item.Selected)
                    l_Items.Add(l_Item);
            }
            return l_Items;
        }

        /// <summary>
        /// Reads a table file into m_FrequencyTable and lists its channels.
        /// </summary>
        public void LoadTable(string a_FullFileName)
        {
            // A fresh table is built and assigned only after the whole file is read and parsed, so
            // an exception in between leaves the previous table and grid as they were.
            FrequencyTable l_Table = new FrequencyTable();
            l_Table.Title = Path.GetFileNameWithoutExtension(a_FullFileName);
            l_Table.FrequencyItems = new List<FrequencyItem>();
            l_Table.Exceptions = new List<string>();

            foreach (string l_Line in File.ReadAllLines(a_FullFileName))
            {
                string l_Trimmed = l_Line.Trim();
                // Footnote lines are recognised by the trimmed text, so spaces may come before the
                // '['.
                if (l_Trimmed.StartsWith("["))
                {
                    // "[12] text [13] text" gives "12] text" and "13] text".
                    foreach (string l_Footnote in l_Trimmed.Split(new char[] { '[' }, StringSplitOptions.RemoveEmptyEntries))
                        l_Table.Exceptions.Add(l_Footnote.Trim());
                }
                else if (l_Line.IndexOf("..") > 0)
                {
                    // FrequencyItem is built from the whole untrimmed line. The '..' must come
                    // after the first character, because an IndexOf result of 0 is rejected just
                    // like -1.
                    FrequencyItem l_Item = new FrequencyItem(new List<string> { l_Line });
                    // Items with a frequency of zero or less are dropped rather than listed.
                    if (l_Item.Frequency.Value > 0)
                        l_Table.FrequencyItems.Add(l_Item);
                }
            }
            // Called after the loop, when both the channel list and the footnote list are
            // complete, whatever order they came in within the file.
            l_Table.AssignExceptions();

            m_FrequencyTable = l_Table;
            m_FileLabel.Text = a_FullFileName;
            ShowItems();
        }

        private void ShowItems()
        {
            m_ShownItems.Clear();
            if (m_FrequencyTable == null || m_FrequencyTable.FrequencyItems == null)
                return;

            // IsNone or IsAll turns the filter off; otherwise BelongsToBand decides for each
            // channel.
            bool l_AllBands = m_Band.IsNone || m_Band.IsAll;
            foreach (FrequencyItem l_Item in m_FrequencyTable.FrequencyItems)
            {
                if (l_AllBands || m_Band.BelongsToBand(l_Item.Frequency))
                    m_ShownItems.Add(l_Item);
            }
        }

        private void m_OpenButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog l_Dialog = new OpenFileDialog();
            l_Dialog.Title = "Open Frequency Table";
            l_Dialog.Filter = "Frequency tables (*.txt)|*.txt|All files (*.*)|*.*";
            // The last file opened is offered as the starting file name; an empty setting leaves
            // the dialog's default.
            string l_LastFile = AppSettings.Get(c_LastFileSetting, string.Empty);
            if (!string.IsNullOrEmpty(l_LastFile))
                l_Dialog.FileName = l_LastFile;
            if (l_Dialog.ShowDialog() != DialogResult.OK)
                return;

            try
            {
                LoadTable(l_Dialog.FileName);
                // The file is remembered only after LoadTable succeeds, so a file that failed to
                // read is not offered next time.
                AppSettings.Set(AppSettingsTypeEnum.User, c_LastFileSetting, l_Dialog.FileName);
            }
            catch (Exception E)
            {
                // The error is logged and shown to the user, and the previously loaded table stays
                // listed.
                Log.Error("Cannot read the frequency table " + l_Dialog.FileName, E);
                LibControls.MessageDialog.Show("Cannot read the frequency table: " + E.Message, "Frequency Table");
            }
        }

        /// <summary>
        /// Binds a grid column to a FrequencyItem property by name. With AutoGenerateColumns off,
        /// only the four columns added this way appear, and only the Select column is editable.
        /// </summary>
        private DataGridViewColumn AddColumn(DataGridViewColumn a_Column, string a_Property, string a_Header, bool a_ReadOnly)
        {
            a_Column.DataPropertyName = a_Property;
            a_Column.HeaderText = a_Header;
            a_Column.ReadOnly = a_ReadOnly;
            m_Grid.Columns.Add(a_Column);
            return a_Column;
        }

        private void InitializeComponent()
        {
            this.m_TopPanel = new Panel();
            this.m_OpenButton = new Button();
            this.m_FileLabel = new Label();
            this.m_Grid = new DataGridView();
            this.SuspendLayout();
            // 
            // m_TopPanel
            // 
            this.m_TopPanel.Dock = DockStyle.Top;
            this.m_TopPanel.Height = 30;
            this.m_TopPanel.Controls.Add(this.m_FileLabel);
            this.m_TopPanel.Controls.Add(this.m_OpenButton);
            this.m_OpenButton.Dock = DockStyle.Left;
            this.m_OpenButton.Width = 90;
            this.m_OpenButton.Text = "Open Table...";
            this.m_OpenButton.Click += new EventHandler(this.m_OpenButton_Click);
            this.m_FileLabel.Dock = DockStyle.Fill;
            this.m_FileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_Grid
            // 
            this.m_Grid.Dock = DockStyle.Fill;
            this.m_Grid.AutoGenerateColumns = false;
            this.m_Grid.AllowUserToAddRows = false;
            this.m_Grid.AllowUserToDeleteRows = false;
            this.m_Grid.RowHeadersVisible = false;
            this.m_Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            AddColumn(new DataGridViewCheckBoxColumn(), "Selected", "Select", false).FillWeight = 20;
            AddColumn(new DataGridViewTextBoxColumn(), "Frequency", "Frequency (MHz)", true);
            AddColumn(new DataGridViewTextBoxColumn(), "ClassCodes", "Classes", true);
            AddColumn(new DataGridViewTextBoxColumn(), "ShortExceptions", "Exceptions", true);
            this.m_Grid.DataSource = m_ShownItems;
            // 
            // FrequencyTableControl
            // 
            this.Controls.Add(this.m_Grid);
            this.Controls.Add(this.m_TopPanel);
            this.Name = "FrequencyTableControl";
            this.Size = new System.Drawing.Size(505, 388);
            this.ResumeLayout(false);
        }
    }
}
