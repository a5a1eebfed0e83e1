/*
 * Hosts a WebBrowser as an HTML view that can be switched into an editable surface. The
 * constructors load about:blank, a blank template from the program folder, or a given file. Each
 * load goes through LoadHTMLFile, which wires DocumentCompleted to WebBrowser_DocumentLoaded. That
 * handler stores the browser's Document in m_HTMLDocument and, unless m_IsReadOnly is true, turns
 * on designMode. Text reads and writes the body's inner HTML, pumping messages until the body
 * appears or loading stops. Design mode is only switched on in the load handler, so IsReadOnly
 * must be set before a load completes to take effect.
 */
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LibCore;

namespace LibControls.Editors
{
    public partial class HTMLEditor : DevExpress.XtraEditors.XtraUserControl
    {
        #region ===========================Property Definition===========================

        /// <summary>
        /// Defaults to true, so the parameterless and file constructors produce non-editable pages
        /// unless this is cleared before a load completes.
        /// </summary>
        bool m_IsReadOnly = true;
        [Browsable(true)]
        public bool IsReadOnly
        {
            get { return m_IsReadOnly; }
            set { m_IsReadOnly = value; }
        }

        /// <summary>
        /// Forwards straight to the inner browser, which the designer initialises with scroll bars
        /// off.
        /// </summary>
        [Browsable(true)]
        public bool ScrollBarsEnabled
        {
            get { return m_WebBrowser.ScrollBarsEnabled; }
            set { m_WebBrowser.ScrollBarsEnabled = value; }
        }

        #endregion ===========================Property Definition===========================
        
        #region ===========================Document Setting Methods==========================

        /// <summary>
        /// Reassigned from m_WebBrowser.Document on every load call and every completed load; until
        /// loading ends it may be null or still hold the previous page.
        /// </summary>
        HtmlDocument m_HTMLDocument = null;

        public HTMLEditor()
        {
            InitializeComponent();
            CreateEmptyHTMLDocument();
        }

        public HTMLEditor(bool a_EnableEditing)
        {
            InitializeComponent();
            if (a_EnableEditing)
            {
                m_IsReadOnly = false;
                // m_IsReadOnly is cleared before loading so that the load handler switches the new
                // page into design mode.
                CreateBlankHTMLDocument();
            }
            else
            {
                m_IsReadOnly = true;
                CreateEmptyHTMLDocument();
            }
        }

        /// <summary>
        /// Keeps the read-only default, so the loaded file is shown but not editable.
        /// </summary>
        public HTMLEditor(string a_HTMLDocumentFullFileName)
        {
            InitializeComponent();
            LoadHTMLFile(a_HTMLDocumentFullFileName);
        }

        /// <summary>
        /// Load a HTML from a file using a full path.
        /// </summary>
        /// <param name="a_HTMLDocumentFullFileName"></param>
        public void LoadHTMLFile(string a_HTMLDocumentFullFileName)
        {
            try
            {
                // Navigate returns before loading ends, so Document may still hold the previous or
                // an unloaded page here; WebBrowser_DocumentLoaded reads it again when loading ends.
                m_WebBrowser.DocumentCompleted -= WebBrowser_DocumentLoaded;
                // Removing the handler before adding it keeps exactly one subscription, so
                // repeated loads do not run the handler several times per completion.
                m_WebBrowser.DocumentCompleted += WebBrowser_DocumentLoaded;
                m_WebBrowser.Navigate(a_HTMLDocumentFullFileName);
                // Called directly with null event args, which the handler never reads, so
                // m_HTMLDocument is refreshed even before DocumentCompleted fires.
                WebBrowser_DocumentLoaded(m_WebBrowser, null);
            }
            catch
            {
                // Failures are only logged; the caller is not told that the load failed.
                Log.Error("Cannot load HTML Document " + a_HTMLDocumentFullFileName);
            }
        }

        public void CreateEmptyHTMLDocument()
        {
            // Uses the current m_IsReadOnly, so with editing enabled the blank page also becomes
            // editable.
            LoadHTMLFile("about:blank");
        }

        public void CreateBlankHTMLDocument()
        {
            string l_FullFileName = "about:blank";
            // Falls back to about:blank when HTMLEditorBlank.htm is not present in the program
            // folder.
            string l_HTMLBlankEditorFullFileName = LibCore.Helpers.FileHelper.FullFileName(LibCore.Helpers.FileHelper.GetProgramPath(), "HTMLEditorBlank.htm");
            if (LibCore.Helpers.FileHelper.IsExisting(l_HTMLBlankEditorFullFileName))
            {
                l_FullFileName = l_HTMLBlankEditorFullFileName;
            }
            LoadHTMLFile(l_FullFileName);
        }

        private void WebBrowser_DocumentLoaded(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            m_HTMLDocument = m_WebBrowser.Document;
            if (m_IsReadOnly == false)
            {
                try
                {
                    if (m_HTMLDocument != null && m_HTMLDocument.DomDocument != null)
                    {
                        // designMode is set through the reflection helper on the DOM object, and
                        // any exception is ignored.
                        LibCore.Helpers.ObjectHelper.SetPropertyValue(m_HTMLDocument.DomDocument, "designMode", "On");
                    }
                }
                catch { }
            }
        }

        #endregion ==========================Document Setting Methods==========================
        
        #region ===========================Document Getting Methods===========================

        /// <summary>
        /// Covers only the body's inner HTML; the head and the body tag's own attributes are
        /// neither returned nor replaced.
        /// </summary>
        public string Text
        {
            get
            {
                try
                {
                    if (m_HTMLDocument == null) return null;
                    // Pumps the message loop while the body is missing and the browser is still
                    // loading; this re-enters other UI handlers.
                    while (m_HTMLDocument.Body == null && m_WebBrowser.IsBusy)
                    {
                        Application.DoEvents();
                    }
                    // If loading ended without a body, this dereference throws, and the getter
                    // logs the error and returns null.
                    return m_HTMLDocument.Body.InnerHtml;
                }
                catch
                {
                    Log.Error("Cannot get text from the HTMLEditor.");
                }
                return null;
            }
            set
            {
                try
                {
                    // After this call m_HTMLDocument can still be null while the page is loading;
                    // the resulting exception is only logged.
                    if (m_HTMLDocument == null) CreateEmptyHTMLDocument();
                    while (m_HTMLDocument.Body == null && m_WebBrowser.IsBusy)
                    {
                        Application.DoEvents();
                    }
                    // Replacing InnerHtml discards the body's existing content, including any
                    // edits made in design mode.
                    m_HTMLDocument.Body.InnerHtml = value;
                }
                catch
                {
                    Log.Error("Cannot set text to the HTMLEditor.");
                }
            }
        }

        #endregion ========================Document Getting Methods===========================
        
        #region ========================Document Export Methods=============================
        
        /// <summary>
        /// Transfer a Key to the HTML Editor.
        /// </summary>
        /// <param name="a_KeyEventArgs"></param>
        public void InitializeWithKeyStroke(KeyEventArgs a_KeyEventArgs)
        {
            if (m_HTMLDocument == null) return;
            m_HTMLDocument.Focus();
            // With null args the call only moves focus into the document.
            if (a_KeyEventArgs == null) return;
            // Matches only Ctrl alone with V; for example, Ctrl+Shift+V takes the else branch and
            // is replayed as a character.
            if (a_KeyEventArgs.Modifiers == Keys.Control && a_KeyEventArgs.KeyCode == Keys.V)
            {
                KeyStrokeSimulator.HoldKey(Keys.LControlKey);
                KeyStrokeSimulator.PressKey(Keys.V);
                KeyStrokeSimulator.ReleaseKey(Keys.LControlKey);
            }
            else
            {
                // Any other key is replayed as a character, passing the Shift state.
                KeyStrokeSimulator.PressChar(a_KeyEventArgs.KeyCode, a_KeyEventArgs.Shift);
            }
            // After the key is replayed, Ctrl+End is simulated to move the caret to the end of the
            // document.
            KeyStrokeSimulator.HoldKey(Keys.RControlKey);
            KeyStrokeSimulator.PressKey(Keys.End);
            KeyStrokeSimulator.ReleaseKey(Keys.RControlKey);
        }

        public void FocusHTMLEditor()
        {
            // The control is focused first and then the document, so keyboard input reaches the
            // page rather than just the host control.
            base.Focus();
            if (m_HTMLDocument != null) m_HTMLDocument.Focus();
        }

        /// <summary>
        /// Saves only the active element's markup as UTF-16; errors, including a null document, reach
        /// the caller, and the file may then be left empty.
        /// </summary>
        public void WriteToFile(string a_FullFileName)
        {
            StreamWriter l_StreamWriter = null;
            try
            {
                // Passing false overwrites any existing file instead of appending to it.
                l_StreamWriter = new StreamWriter(a_FullFileName, false, Encoding.Unicode);
                l_StreamWriter.Write(m_HTMLDocument.ActiveElement.OuterHtml);
            }
            finally
            {
                // Closing in finally releases the file handle even when reading ActiveElement
                // throws.
                if (l_StreamWriter != null) l_StreamWriter.Close();
            }
        }

        public void GoBack()
        {
            // If there is no history the call does nothing; otherwise the completed navigation
            // runs the load handler and replaces m_HTMLDocument.
            m_WebBrowser.GoBack();
        }

        #endregion ============================Export Methods==================================
    }
}
