/*
 * Lets the user edit a radio query and run it through the gateway. Initialize must come first: it
 * takes the band's default query, or a new one, narrows its databases to the country and band, and
 * hands it to the base editor as the edit object. The Query button reads that edit object back,
 * and RunQuery calls the gateway's "QueryRadios" function and parses the text reply. A non-empty
 * result is stored in QueriedRadios before the modal host form closes with OK. Failures are logged
 * and shown in the status label.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using LibCore;
using LibCore.Data;
using LibControls.Editors;
using LibPropagation;
using LibRadioDatabases;
using LibRadioEngineering.Interfaces;
using LibRCGatewayShared;

namespace LibRadioControls
{
    /// <summary>
    /// Query builder of the radio browser (hosted by RadioQueryForm). The upper part edits a
    /// RadioQueryDefinition of the "RadioQueryDefinitionCategory" collection; Query sends its
    /// request to the gateway, keeps the radios found in QueriedRadios and closes the host form
    /// with OK.
    /// </summary>
    public class RadioQueryControl : CategoryObjectEditor
    {
        private string m_Country = string.Empty;
        private List<IRadio> m_QueriedRadios = null;

        private Panel m_ButtonPanel;
        private Label m_StatusLabel;
        private Button m_QueryButton;
        private Button m_CancelButton;

        public RadioQueryControl()
        {
            InitializeComponent();
        }

        public override string CollectionName
        {
            get { return "RadioQueryDefinitionCategory"; }
        }

        public override string CollectionLabel
        {
            get { return "Radio Query"; }
        }

        #region Public interface

        public Band Band
        {
            get { return m_Band; }
            set { m_Band = value; }
        }

        /// <summary>
        /// Radios found by the last query; null before any query.
        /// </summary>
        public List<IRadio> QueriedRadios
        {
            get { return m_QueriedRadios; }
            set { m_QueriedRadios = value; }
        }

        /// <summary>
        /// The query being edited (the edit object).
        /// </summary>
        public RadioQueryDefinition RadioQueryDefinition
        {
            get { return EditObject as RadioQueryDefinition; }
            set { EditObject = value; }
        }

        /// <summary>
        /// Starts from a copy of the default query, limited to the databases of the given
        /// country and band.
        /// </summary>
        public void Initialize(string a_Country, Band a_Band)
        {
            m_Country = a_Country ?? string.Empty;
            m_Band = a_Band;
            // Cleared here so a caller never sees radios from a query made before this Initialize.
            m_QueriedRadios = null;

            RadioQueryDefinition l_Query = DefaultObjectsManager.Instance.GetDefaultObject(CollectionName, true, a_Band) as RadioQueryDefinition;
            // If the default is missing or of another type, a fresh query is used instead, so the
            // editor always gets an object.
            if (l_Query == null)
            {
                l_Query = new RadioQueryDefinition();
            }
            if (l_Query.DatabasesToQuery != null)
            {
                l_Query.DatabasesToQuery.FilterDatabasesForCountryAndBand(m_Country, a_Band);
            }
            InitializeEditor(a_Band);
            IntroduceEditObject(l_Query);
        }

        #endregion

        /// <summary>
        /// Sends the query to the gateway and reads the pipe-delimited reply into radios.
        /// </summary>
        private List<IRadio> RunQuery(RadioQueryDefinition a_Query)
        {
            string l_Messages;
            object l_Reply = GatewayHelper.CallRemoteFunction(GatewayServices.GatewayServiceAddress, "QueryRadios", a_Query.QueryRequest, out l_Messages);
            string l_ReplyText = l_Reply as string;
            // A null or non-string reply counts as a failure, and the gateway's messages are added
            // to the log entry.
            if (l_ReplyText == null)
            {
                Log.Error("The radio query returned nothing. " + l_Messages);
                return null;
            }

            // An empty reply is a query that no radio matched.
            List<IRadio> l_Radios = new List<IRadio>();
            // The length check lets an empty reply return an empty list without calling the
            // importer. A non-empty reply that the importer rejects gives null, which the caller
            // reports the same way as no reply.
            if (l_ReplyText.Length > 0 && !RadioDatabaseHelper.ImportRadiosFromText(l_ReplyText, l_Radios))
            {
                Log.Error("The reply of the radio query could not be read.");
                return null;
            }
            return l_Radios;
        }

        private void m_QueryButton_Click(object sender, EventArgs e)
        {
            RadioQueryDefinition l_Query = RadioQueryDefinition;
            if (l_Query == null)
            {
                m_StatusLabel.Text = "No query to run.";
                return;
            }

            List<IRadio> l_Radios = null;
            try
            {
                Cursor = Cursors.WaitCursor;
                m_StatusLabel.Text = "Querying...";
                // The label is repainted by hand because the gateway call blocks the UI thread.
                // Without this, "Querying..." would not appear until the call returned.
                m_StatusLabel.Refresh();
                l_Radios = RunQuery(l_Query);
            }
            catch (Exception E)
            {
                // An exception leaves l_Radios null, so it reaches the same failure message below
                // as a null result from RunQuery.
                Log.Error("Error in the radio query", E);
            }
            finally
            {
                // The cursor is reset in finally, so it is restored even when the query throws.
                Cursor = Cursors.Default;
            }

            // On failure QueriedRadios keeps its previous value.
            if (l_Radios == null)
            {
                m_StatusLabel.Text = "The query failed; see the log.";
                return;
            }

            m_QueriedRadios = l_Radios;
            m_StatusLabel.Text = l_Radios.Count + " radios found.";
            // With no radios found the form stays open, showing the count.
            Form l_Form = FindForm();
            // Setting DialogResult on a modal form closes it. A host that is not shown modally
            // stays open even when radios are found.
            if (l_Form != null && l_Form.Modal && l_Radios.Count > 0)
            {
                l_Form.DialogResult = DialogResult.OK;
            }
        }

        private void m_CancelButton_Click(object sender, EventArgs e)
        {
            Form l_Form = FindForm();
            // Cancel does nothing when the host form is not shown modally.
            if (l_Form != null && l_Form.Modal)
            {
                l_Form.DialogResult = DialogResult.Cancel;
            }
        }

        private void InitializeComponent()
        {
            this.m_ButtonPanel = new Panel();
            this.m_StatusLabel = new Label();
            this.m_QueryButton = new Button();
            this.m_CancelButton = new Button();
            this.m_ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ButtonPanel
            // 
            this.m_ButtonPanel.Controls.Add(this.m_StatusLabel);
            this.m_ButtonPanel.Controls.Add(this.m_QueryButton);
            this.m_ButtonPanel.Controls.Add(this.m_CancelButton);
            this.m_ButtonPanel.Dock = DockStyle.Bottom;
            this.m_ButtonPanel.Height = 34;
            this.m_ButtonPanel.Name = "m_ButtonPanel";
            // 
            // m_StatusLabel
            // 
            this.m_StatusLabel.Dock = DockStyle.Fill;
            this.m_StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_QueryButton
            // 
            this.m_QueryButton.Dock = DockStyle.Right;
            this.m_QueryButton.Width = 80;
            this.m_QueryButton.Text = "Query";
            this.m_QueryButton.Click += new EventHandler(this.m_QueryButton_Click);
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Dock = DockStyle.Right;
            this.m_CancelButton.Width = 80;
            this.m_CancelButton.Text = "Cancel";
            this.m_CancelButton.Click += new EventHandler(this.m_CancelButton_Click);
            // 
            // RadioQueryControl
            // 
            this.Controls.Add(this.m_ButtonPanel);
            this.Name = "RadioQueryControl";
            this.m_ButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
