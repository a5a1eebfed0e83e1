/*
 * Builds one list of TwoInterferingRadios pairs for each proposed radio, turns each list into a
 * report of the kind chosen by the radio buttons, and exports the joined pages to a single PDF.
 * Callers set ListProposedRadiosProp and InterferenceAnalyzerControl before showing the dialog.
 * The OK handler does all the work and closes the dialog only when the export succeeded, which is
 * also the only time FileName changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraReports.UI;

using LibCore;
using LibPropagation;

namespace LibRadioControls
{
    /// <summary>
    /// Modal dialog that writes an interference report for the proposed radios handed in as a PDF
    /// file. The user picks the report kind and the file; on OK the report holds, for each proposed
    /// radio, one row per radio interfering with it, and FileName names the file written.
    /// </summary>
    public class IxPrintingForm : DevExpress.XtraEditors.XtraForm
    {
        private InterferenceAnalyzerControl m_InterferenceAnalyzerControl;
        private List<SingleRadioPropagation> m_ListProposedRadios;
        /// <summary>
        /// Stays empty until an export succeeds; Cancel or a failed export leaves it unchanged.
        /// </summary>
        private string m_FileName = string.Empty;

        private RadioButton m_ExistingOverviewRadio;
        private RadioButton m_OneToOneRadio;
        private RadioButton m_DHAATOverviewRadio;
        private RadioButton m_DHAATMapRadio;
        private RadioButton m_ContourOverviewRadio;
        private Label m_FileLabel;
        private TextBox m_FileNameText;
        private Button m_BrowseButton;
        private Button m_OKButton;
        private Button m_CancelButton;

        public IxPrintingForm()
        {
            InitializeComponent();
            // Owned by the application main form, so the dialog stays above it.
            this.Owner = MainFormReference.MainForm;
        }

        #region Public interface

        /// <summary>
        /// The analyzer whose map renders the interference images of the report rows.
        /// </summary>
        public InterferenceAnalyzerControl InterferenceAnalyzerControl
        {
            get { return m_InterferenceAnalyzerControl; }
            set { m_InterferenceAnalyzerControl = value; }
        }

        /// <summary>
        /// The proposed radios to report on.
        /// </summary>
        public List<SingleRadioPropagation> ListProposedRadiosProp
        {
            get { return m_ListProposedRadios; }
            set { m_ListProposedRadios = value; }
        }

        /// <summary>
        /// Full name of the PDF file written by the last OK.
        /// </summary>
        public string FileName
        {
            get { return m_FileName; }
        }

        /// <summary>
        /// Forgets the radios and the analyzer of the previous run; the file name is kept as the
        /// suggestion for the next one.
        /// </summary>
        public void Clearup()
        {
            m_ListProposedRadios = null;
            m_InterferenceAnalyzerControl = null;
        }

        #endregion

        /// <summary>
        /// One data source per proposed radio, with one row per radio of its interfering study.
        /// </summary>
        private List<List<TwoInterferingRadios>> CreateDataSources()
        {
            List<List<TwoInterferingRadios>> l_DataSources = new List<List<TwoInterferingRadios>>();
            // With no radios set the result is empty, and CreateReport then falls back to an empty
            // report of the chosen kind.
            if (m_ListProposedRadios == null)
            {
                return l_DataSources;
            }

            foreach (SingleRadioPropagation l_Proposed in m_ListProposedRadios)
            {
                // A proposed radio with no interfering study, or whose study lists no radios, gets
                // no data source and so adds no pages.
                if (l_Proposed == null || l_Proposed.InterferingStudy == null)
                {
                    continue;
                }
                List<SingleRadioPropagation> l_Interfering = l_Proposed.InterferingStudy.GetSingleRadioPropagationList(true);
                if (l_Interfering == null || l_Interfering.Count == 0)
                {
                    continue;
                }
                List<TwoInterferingRadios> l_DataSource = new List<TwoInterferingRadios>();
                foreach (SingleRadioPropagation l_Existing in l_Interfering)
                {
                    // Every row pairs the same proposed radio with one interfering radio, and all
                    // rows share the same analyzer control.
                    l_DataSource.Add(new TwoInterferingRadios(l_Proposed, l_Existing, m_InterferenceAnalyzerControl));
                }
                l_DataSources.Add(l_DataSource);
            }
            return l_DataSources;
        }

        /// <summary>
        /// One report per proposed radio, the pages of the others joined after the first's: the
        /// overviews print their proposed radio once, in a group header without group field.
        /// </summary>
        private XtraReport CreateReport()
        {
            // Example: three proposed radios with interfering radios give three parts; the first
            // part becomes the report, and the second's and third's pages are appended after it in
            // that order.
            XtraReport l_Report = null;
            foreach (List<TwoInterferingRadios> l_DataSource in CreateDataSources())
            {
                XtraReport l_Part = CreateReport(l_DataSource);
                // Generates the part's pages now, so they exist before they are appended to the
                // first report.
                l_Part.CreateDocument();
                if (l_Report == null)
                {
                    l_Report = l_Part;
                }
                else
                {
                    // Later parts survive only as pages added to the first report, so exporting
                    // that report writes them all.
                    l_Report.Pages.AddRange(l_Part.Pages);
                }
            }
            // When no radio yields any rows, an empty report of the chosen kind is returned
            // instead of null, so the caller always has a report to export.
            return l_Report ?? CreateReport(new List<TwoInterferingRadios>());
        }

        private XtraReport CreateReport(List<TwoInterferingRadios> a_DataSource)
        {
            // The checked radio button picks the report class. All five buttons share one parent,
            // so only one can be checked, and the existing-radios overview is the fallback,
            // matching its default checked state.
            if (m_OneToOneRadio.Checked)
                return new Interference.InterferenceReport1To1(a_DataSource);
            if (m_DHAATOverviewRadio.Checked)
                return new Interference.DHAATReportOverview(a_DataSource);
            if (m_DHAATMapRadio.Checked)
                return new Interference.DHAATReportMap(a_DataSource);
            if (m_ContourOverviewRadio.Checked)
                return new Interference.ContourReportOverview(a_DataSource);
            return new Interference.InterferenceReportExistingOverview(a_DataSource);
        }

        private void m_BrowseButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog l_SaveFileDialog = new SaveFileDialog();
            l_SaveFileDialog.Filter = "PDF (*.pdf)|*.pdf|All files (*.*)|*.*";
            // The dialog starts from the text box's current name, which by default is
            // InterferenceReport.pdf in the temp folder; only OK changes the text box.
            l_SaveFileDialog.FileName = m_FileNameText.Text;
            if (l_SaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                m_FileNameText.Text = l_SaveFileDialog.FileName;
            }
        }

        private void m_OKButton_Click(object sender, EventArgs e)
        {
            // Surrounding spaces are dropped; an empty name shows a message and keeps the dialog
            // open.
            string l_FileName = m_FileNameText.Text.Trim();
            if (string.IsNullOrEmpty(l_FileName))
            {
                LibControls.MessageDialog.Show("Please give the name of the PDF file.", "Interference Report");
                return;
            }
            // A name with no extension gets ".pdf", so "report" becomes "report.pdf"; a name with
            // any other extension is kept as typed.
            if (string.IsNullOrEmpty(Path.GetExtension(l_FileName)))
            {
                l_FileName = l_FileName + ".pdf";
            }

            try
            {
                Cursor = Cursors.WaitCursor;
                XtraReport l_Report = CreateReport();
                l_Report.ExportToPdf(l_FileName);
                m_FileName = l_FileName;
                // Setting DialogResult closes the modal dialog; this line is reached only when the
                // export did not throw, so after an error the dialog stays open for another try.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception E)
            {
                Log.Error("Error while writing the interference report " + l_FileName, E);
                LibControls.MessageDialog.Show("The report could not be written: " + E.Message, "Interference Report");
            }
            finally
            {
                // The cursor is restored whether the export worked or failed.
                Cursor = Cursors.Default;
            }
        }

        private void InitializeComponent()
        {
            this.m_ExistingOverviewRadio = new RadioButton();
            this.m_OneToOneRadio = new RadioButton();
            this.m_DHAATOverviewRadio = new RadioButton();
            this.m_DHAATMapRadio = new RadioButton();
            this.m_ContourOverviewRadio = new RadioButton();
            this.m_FileLabel = new Label();
            this.m_FileNameText = new TextBox();
            this.m_BrowseButton = new Button();
            this.m_OKButton = new Button();
            this.m_CancelButton = new Button();
            this.SuspendLayout();
            // 
            // report kind
            // 
            RadioButton[] l_Radios = { m_ExistingOverviewRadio, m_OneToOneRadio, m_DHAATOverviewRadio, m_DHAATMapRadio, m_ContourOverviewRadio };
            string[] l_Texts = { "Overview of the existing radios", "One to one interference details", "DHAAT overview", "DHAAT map", "Contour overview" };
            for (int i = 0; i < l_Radios.Length; i++)
            {
                l_Radios[i].Location = new System.Drawing.Point(12, 12 + 24 * i);
                l_Radios[i].Size = new System.Drawing.Size(360, 22);
                l_Radios[i].Text = l_Texts[i];
                l_Radios[i].TabIndex = i;
                this.Controls.Add(l_Radios[i]);
            }
            this.m_ExistingOverviewRadio.Checked = true;
            // 
            // m_FileLabel
            // 
            this.m_FileLabel.Location = new System.Drawing.Point(12, 136);
            this.m_FileLabel.Size = new System.Drawing.Size(360, 18);
            this.m_FileLabel.Text = "PDF file:";
            // 
            // m_FileNameText
            // 
            this.m_FileNameText.Location = new System.Drawing.Point(12, 156);
            this.m_FileNameText.Size = new System.Drawing.Size(324, 20);
            this.m_FileNameText.TabIndex = 5;
            this.m_FileNameText.Text = Path.Combine(Path.GetTempPath(), "InterferenceReport.pdf");
            // 
            // m_BrowseButton
            // 
            this.m_BrowseButton.Location = new System.Drawing.Point(342, 154);
            this.m_BrowseButton.Size = new System.Drawing.Size(30, 23);
            this.m_BrowseButton.TabIndex = 6;
            this.m_BrowseButton.Text = "...";
            this.m_BrowseButton.Click += new EventHandler(this.m_BrowseButton_Click);
            // 
            // m_OKButton
            // 
            this.m_OKButton.Location = new System.Drawing.Point(216, 190);
            this.m_OKButton.Size = new System.Drawing.Size(75, 26);
            this.m_OKButton.TabIndex = 7;
            this.m_OKButton.Text = "OK";
            this.m_OKButton.Click += new EventHandler(this.m_OKButton_Click);
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(297, 190);
            this.m_CancelButton.Size = new System.Drawing.Size(75, 26);
            this.m_CancelButton.TabIndex = 8;
            this.m_CancelButton.Text = "Cancel";
            // 
            // IxPrintingForm
            // 
            this.AcceptButton = this.m_OKButton;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(384, 226);
            this.Controls.Add(this.m_FileLabel);
            this.Controls.Add(this.m_FileNameText);
            this.Controls.Add(this.m_BrowseButton);
            this.Controls.Add(this.m_OKButton);
            this.Controls.Add(this.m_CancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "IxPrintingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Print Interference Report";
            this.ResumeLayout(false);
        }
    }
}
