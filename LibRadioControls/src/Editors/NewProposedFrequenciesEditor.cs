/*
 * A user control for editing a list of frequencies, kept as free text in a multiline box with one
 * value per line. Every action that needs the values parses the box with FrequencyStringToList,
 * and the merging actions and Validate write the sorted, de-duplicated result back through
 * FrequencyListToString; the table and pool actions append raw lines instead. EditObject moves
 * data in and out, accepting a comma- or newline-separated string and returning a comma-separated
 * one. The pool button reads the band from ActiveSingleRadioPropagation, so that property must be
 * set before the button is used.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using LibCore;
using LibControls;

using LibCore.Helpers;
using LibPropagation;
using LibRCGatewayShared;
using LibCore.Units;

namespace LibRadioControls.Editors
{
    public partial class NewProposedFrequenciesEditor : DevExpress.XtraEditors.XtraUserControl, IObjectEditor
    {
        /// <summary>
        /// Last string given to EditObject; the getter returns it when the box no longer parses.
        /// </summary>
        private string m_FrequencyLine;
        /// <summary>
        /// Parsed form of m_FrequencyLine, used only to fill the text box when EditObject is set.
        /// </summary>
        private List<Megahertz> m_FrequencyList;
        private SingleRadioPropagation m_ActiveSingleRadioPropagation;

        /// <summary>
        /// Must be set before the pool button is clicked, since its handler reads Radio.Band
        /// through it with no null check.
        /// </summary>
        public SingleRadioPropagation ActiveSingleRadioPropagation
        {
            get { return m_ActiveSingleRadioPropagation; }
            set { m_ActiveSingleRadioPropagation = value; }
        }

        public NewProposedFrequenciesEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns null for empty input, an unreadable file or any unparsable entry; otherwise an
        /// ascending list with duplicates removed.
        /// </summary>
        private List<Megahertz> FrequencyStringToList(string a_FrequencyLine)
        {
            List<Megahertz> rstList = new List<Megahertz>( 256 );
            if (string.IsNullOrEmpty( a_FrequencyLine ) )
            {
                return null;
            }
            string str = null;
            // Input holding a backslash is treated as a file path and its contents are parsed
            // instead, so "C:\data\freqs.txt" is read from disk while "100,200" is parsed
            // directly.
            if (a_FrequencyLine.Contains( "\\" ))
            {
                str = FileHelper.ReadText( a_FrequencyLine );
                if (string.IsNullOrEmpty( str ))
                {
                    Log.Error( "Cannot load Proposed Frequencies from the file " + a_FrequencyLine );
                    return null;
                }
            }
            else
                str = a_FrequencyLine;

            // Splitting on '\r' and '\n' separately turns each CRLF into an empty token, which the
            // loop skips.
            string[] freqStringList = str.Split( new char[] { ',', '\r', '\n' } );
            if (freqStringList == null || freqStringList.Length == 0)
                return null;

            string freqString;
            Megahertz frequency;
            int i = 0;

            foreach (string s in freqStringList)
            {
                // The position counts every token, empty ones included, so for "10\r\nabc" the
                // tokens are "10", "" and "abc" and the error names position 3.
                i++;
                freqString = s.Trim();
                if (string.IsNullOrEmpty( freqString ))
                    continue;

                frequency = Megahertz.Parse( freqString );
                if (frequency.IsNaN())
                {
                    string msg = "Invalid Frequency at position " + i.ToString();
                    // Parsing stops at the first bad entry and the whole result is null, so no
                    // partial list reaches the caller.
                    MessageDialog.Show( msg, "Input Error" );
                    return null;
                }

                // A repeated value is dropped, so "100,100,50" yields 50 then 100 after the sort.
                if (rstList.Contains( frequency ))
                    continue;

                rstList.Add( frequency );
            }
            rstList.Sort();
            return rstList;
        }

        private void PopulateFrequencyText()
        {
            if (m_FrequencyList == null)
            {
                m_FrequencyText.Clear();
                return;
            }

            m_FrequencyText.Text = FrequencyListToString( m_FrequencyList, true );
        }
        /// <summary>
        /// Joins with newlines for display or commas for EditObject; a null or empty list gives an
        /// empty string.
        /// </summary>
        private string FrequencyListToString(List<Megahertz> a_FrequencyList, bool a_AddCRLF)
        {
            if (a_FrequencyList == null || a_FrequencyList.Count == 0)
                return string.Empty;

            string strSeparator;
            if (a_AddCRLF)
                strSeparator = Environment.NewLine;
            else
                strSeparator = ",";

            StringBuilder sb = new StringBuilder( 1024 );
            foreach (Megahertz freq in a_FrequencyList)
            {
                // The separator goes before every item except the first, so two values with
                // a_AddCRLF false give "a,b" with no trailing comma.
                if (sb.Length > 0)
                    sb.Append( strSeparator );
                sb.Append( freq.ToString() );
            }
            return sb.ToString();
        }

        private void m_ImportFromFile_Click(object sender, EventArgs e)
        {
            // This is information specific to the excel file being imported
            string spreadsheetName = "Sheet1";
            string columnName = "Frequencies";

            // The last file opened through this setting seeds both the dialog's start location and
            // its default extension.
            string fullExcelFileName = LibCore.AppSettings.Get( "RadioBrowser.LastOpenedFullFileName", string.Empty );

            string defaultFileSpec = System.IO.Path.GetExtension( fullExcelFileName );
            // With no stored path the extension is empty and "*.rx" is used.
            if (string.IsNullOrEmpty( defaultFileSpec ))
                defaultFileSpec = "*.rx";

            string fileTypes = @"Microsoft Excel Document (*.xls)|*.xls|All files (*.*)|*.*";

            string sFile = FileHelper.SelectFileName_Open( fullExcelFileName,
                "Select Radio Transmitter File to Load", defaultFileSpec, fileTypes );

            if (!string.IsNullOrEmpty( sFile ))
            {
                try
                {
                    // Any exception thrown while loading is discarded; if it happens before the
                    // text is rewritten, such as when the connection cannot open, the box is left
                    // unchanged.
                    LoadFromExcelDocument( sFile, spreadsheetName, columnName );
                }
                catch
                {
                }
            }
        }

        private void LoadFromExcelDocument(string a_ExcelFullFileName, string a_SpreadsheetName, string a_ColumnName)
        {
            // Merges with what is already in the text box. If the current text fails to parse, the
            // message is shown and the import is abandoned, so the typed entries are kept.
            List<Megahertz> freqList = FrequencyStringToList( m_FrequencyText.Text );
            if (freqList == null)
            {
                if (!string.IsNullOrEmpty( m_FrequencyText.Text ))
                    return;
                // An empty box is not an error; the import starts from an empty list.
                freqList = new List<Megahertz>( 100 );
            }

            System.Data.OleDb.OleDbConnectionStringBuilder connBuilder = new System.Data.OleDb.OleDbConnectionStringBuilder();
            // The Jet 4.0 provider with "Excel 8.0" reads the older binary workbook format that
            // the open dialog filters for.
            connBuilder.Provider = "Microsoft.Jet.OLEDB.4.0";
            connBuilder.DataSource = a_ExcelFullFileName;
            connBuilder["Extended Properties"] = "Excel 8.0";
            string conn_str = connBuilder.ConnectionString;

            using (System.Data.OleDb.OleDbConnection conn =
                 new System.Data.OleDb.OleDbConnection( conn_str ))
            {
                conn.Open();
                // Create data adapter to read from Excel file
                System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter();
                // Create command that can read data from Excel spreadsheet.
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand( "SELECT +"
                + a_ColumnName + " FROM [" + a_SpreadsheetName + "$]", conn );
                // assign command to adapter SelectCommand property            
                adapter.SelectCommand = cmd;
                // create dataset to store data
                System.Data.DataSet dataset = new System.Data.DataSet( "ExcelDocument" );
                try
                {
                    // populate dataset wilth excel spreadsheet
                    adapter.Fill( dataset );
                    if (dataset.Tables.Count > 0)
                    {
                        System.Data.DataTable table = dataset.Tables[0];
                        if (table.Rows != null && table.Rows.Count > 0)
                        {
                            Megahertz frequency;

                            foreach (System.Data.DataRow row in table.Rows)
                            {
                                // Each row's first column is parsed. A value that fails to parse
                                // is skipped.
                                frequency = Megahertz.Parse( row[0].ToString() );
                                if (!frequency.IsNaN() && !freqList.Contains( frequency ))
                                    freqList.Add( frequency );
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A read failure is only logged; the code below still runs and rewrites the
                    // box with whatever was merged.
                    Log.Error("ERROR: Problem loading data from " + a_ExcelFullFileName, ex);
                }
                conn.Close();
            }

            // Runs even when nothing was read, so the existing entries come back sorted,
            // de-duplicated and one per line.
            freqList.Sort();
            m_FrequencyText.Text = FrequencyListToString( freqList, true );
        }

        private void m_AddFrequencyRangeButton_Click(object sender, EventArgs e)
        {
            List<Megahertz> freqList = FrequencyRangeEditorForm.ShowFrequencyRangeEditorForm();
            if (freqList != null && freqList.Count > 0)
            {
                // If the current text fails to parse, the message has already been shown and the
                // new range is dropped so the typed text is not overwritten.
                List<Megahertz> userFreqList = FrequencyStringToList( m_FrequencyText.Text );
                if (userFreqList == null)
                {
                    if (!string.IsNullOrEmpty( m_FrequencyText.Text ))
                        return;
                    userFreqList = new List<Megahertz>( 100 );
                }

                // Range values already in the box are skipped, then the merged list is sorted
                // before display.
                foreach (Megahertz freq in freqList)
                {
                    if (!userFreqList.Contains( freq ))
                        userFreqList.Add( freq );
                }
                userFreqList.Sort();
                m_FrequencyText.Text = FrequencyListToString( userFreqList, true );
            }
        }

        #region membre de IObjectEditor

        public object EditObject
        {
            get
            {
                // Reading this property parses the box, so invalid text shows an error dialog and
                // the getter falls back to the last value set rather than the edited text.
                List<Megahertz> frequencyList = FrequencyStringToList( m_FrequencyText.Text );
                if (frequencyList != null)
                    return FrequencyListToString( frequencyList, false );
                return m_FrequencyLine;
            }
            set
            {
                // A value that is not a string becomes null, which leaves the box empty.
                m_FrequencyLine = value as string;
                m_FrequencyList = FrequencyStringToList( m_FrequencyLine );
                PopulateFrequencyText();
            }
        }

        #endregion

        private void m_btnValidate_Click(object sender, EventArgs e)
        {
            // On invalid text the message names the bad position and the box is left as typed so
            // it can be corrected.
            List<Megahertz> freqList = FrequencyStringToList( m_FrequencyText.Text );
            if (freqList == null)
                return;
            freqList.Sort();
            // Rewrites the box in canonical form: ascending, one per line, duplicates removed.
            m_FrequencyText.Text = FrequencyListToString( freqList, true );
        }

        private void m_ClearAllFrequenciesButton_Click(object sender, EventArgs e)
        {
            m_FrequencyText.Text = string.Empty;
        }

        /// <summary>
        /// Removal is by character range, so a selection covering part of a line leaves the rest of
        /// that value in place.
        /// </summary>
        private void m_ClearSelectedFrequenciesButton_Click(object sender, EventArgs e)
        {
            int start = this.m_FrequencyText.SelectionStart;
            if (start >= 0)
            {
                int count = this.m_FrequencyText.SelectionLength;
                if (count > 0)
                    this.m_FrequencyText.Text = this.m_FrequencyText.Text.Remove( start, count );
            }
        }

        private void btnAddFromTableFile_Click(object sender, EventArgs e)
        {
            LibRadioControls.Interference.FrequencyTableForm frequencyForm = new LibRadioControls.Interference.FrequencyTableForm();
            DialogResult result = frequencyForm.ShowDialog();
            if (result == DialogResult.OK)
            {
                List<LibPropagation.FrequencyTables.FrequencyItem> editors = frequencyForm.GetSelectedFrequencyItems();

                if (editors != null && editors.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (LibPropagation.FrequencyTables.FrequencyItem item in editors)
                    {
                        // The format gives at most six decimals with no trailing zeros, so 145.5
                        // becomes "145.5"; appended values are not sorted or de-duplicated until
                        // the text is parsed again.
                        sb.AppendLine(item.Frequency.ToString("#.######"));
                    }
                    // Each appended line ends with a newline, so later appends start on a fresh
                    // line; a line break is added first when the box does not end with one.
                    if (!string.IsNullOrEmpty( m_FrequencyText.Text ) && !m_FrequencyText.Text.EndsWith( "\n" ))
                        m_FrequencyText.Text += Environment.NewLine;
                    m_FrequencyText.Text += sb.ToString();
                }
            }
        }

        private void m_AddFrequenciesFromPool_Click(object sender, EventArgs e)
        {
            LibRadioControls.Interference.FrequencyTableForm frequencyForm = new LibRadioControls.Interference.FrequencyTableForm();
            // Limits the pool dialog to the active radio's band; a null
            // ActiveSingleRadioPropagation throws here.
            frequencyForm.Band = ActiveSingleRadioPropagation.Radio.Band;
            DialogResult result = frequencyForm.ShowDialog();

            if (result == DialogResult.OK)
            {
                List<double> editors = frequencyForm.GetSelectedFrequencies();
                if (editors != null && editors.Count > 0)
                {
                    AppendFrequencies( editors );
                }
            }
        }

        private void AppendFrequencies(List<double> a_FrequencyList)
        {
            // Sorts the caller's list in place before converting, so the appended block is
            // ascending even though the whole box may not be.
            a_FrequencyList.Sort();

            List<Megahertz> frequencyList = new List<Megahertz>();

            foreach (double freq in a_FrequencyList)
            {
                double newFreq = freq;
                // Each double is cast straight to Megahertz, and values already in the box are not
                // checked, so duplicates remain until Validate runs.
                frequencyList.Add( (Megahertz)newFreq );
            }
            // The joined text has no trailing newline. If the box does not already end with a
            // line break, one is added first so the new values start on a fresh line.
            if (!string.IsNullOrEmpty( m_FrequencyText.Text ) && !m_FrequencyText.Text.EndsWith( "\n" ))
                m_FrequencyText.Text += Environment.NewLine;
            m_FrequencyText.Text += FrequencyListToString( frequencyList, true );
        }

        /// <summary>
        /// Returns null when the box is empty or holds an invalid entry, in which case an error
        /// dialog has been shown.
        /// </summary>
        public List<Megahertz> GetSelectedFrequencies()
        {
            List<Megahertz> empty = FrequencyStringToList(m_FrequencyText.Text);
            return empty;
        }

    }
}
