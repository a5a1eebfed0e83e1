/*
 * Shows the study kinds as a single-selection list built from one table and, once the modal dialog
 * closes, maps the selected row back to that row's key. The list is filled in table order, so the
 * list index is also the table row. OK, Enter and a double-click all end the dialog with OK, while
 * Cancel and Escape end it with Cancel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SolraLia
{
    /// <summary>
    /// Lets the user pick the kind of new study. SelectedOption gives the key of the chosen kind
    /// (the keys MainForm.OpenNewStudy compares), or null when nothing is chosen.
    /// </summary>
    public class StudySelectorForm : Form
    {
        /// <summary>
        /// Column 0 holds the key handed back and column 1 the text shown. The two must stay in the
        /// same row, because only the list index links a shown entry to its key.
        /// </summary>
        private static readonly string[,] c_Options = new string[,]
        {
            { "AddPropagationStudyQuick", "Propagation Study (Wizard)" },
            { "AddPropagationStudyAdvanced", "Propagation Study (Advanced)" },
            { "AddInterferenceStudyQuick", "Interference Study (Wizard)" },
            { "AddInterfaceStudyAdvanced", "Interference Study (Advanced)" },
            { "AddMobileInterferenceStudyQuick", "Mobile to Base Interference Study" },
            { "Add800MHzVacatedSpectrumStudy", "800 MHz Vacated Spectrum Study" },
            { "AddPathProfileGroup", "Path Profile Group" },
        };

        private ListBox m_OptionsList;
        private Button m_OkButton;
        private Button m_CancelButton;

        public StudySelectorForm()
        {
            Text = "New Study";
            ClientSize = new Size(340, 250);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            m_OptionsList = new ListBox();
            m_OptionsList.Name = "m_OptionsList";
            m_OptionsList.Bounds = new Rectangle(12, 12, 316, 186);
            for (int i = 0; i < c_Options.GetLength(0); i++)
                m_OptionsList.Items.Add(c_Options[i, 1]);
            // Because row 0 is preselected, pressing OK at once yields AddPropagationStudyQuick
            // rather than null.
            m_OptionsList.SelectedIndex = 0;
            // Setting the form's DialogResult closes the modal dialog, so a double-click acts as
            // OK for whichever row is selected.
            m_OptionsList.DoubleClick += delegate { DialogResult = DialogResult.OK; };

            m_OkButton = new Button();
            m_OkButton.Name = "m_OkButton";
            m_OkButton.Text = "OK";
            m_OkButton.DialogResult = DialogResult.OK;
            m_OkButton.Bounds = new Rectangle(152, 210, 84, 28);

            m_CancelButton = new Button();
            m_CancelButton.Name = "m_CancelButton";
            m_CancelButton.Text = "Cancel";
            m_CancelButton.DialogResult = DialogResult.Cancel;
            m_CancelButton.Bounds = new Rectangle(244, 210, 84, 28);

            Controls.Add(m_OptionsList);
            Controls.Add(m_OkButton);
            Controls.Add(m_CancelButton);

            AcceptButton = m_OkButton;
            CancelButton = m_CancelButton;
        }

        public string SelectedOption
        {
            get
            {
                // For example, with the third row selected the index is 2 and the key is
                // AddInterferenceStudyQuick; an index of -1 means no selection and gives null.
                int l_Index = m_OptionsList.SelectedIndex;
                if (l_Index < 0)
                    return null;

                return c_Options[l_Index, 0];
            }
        }
    }
}
