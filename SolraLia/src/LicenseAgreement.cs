/*
 * Builds a fixed-size, centred modal dialog entirely in code and reports the choice only through
 * the DialogResult that ShowDialog returns. Neither button has a click handler. Each button
 * carries a DialogResult, which closes the modal form with that value, and the form's AcceptButton
 * and CancelButton send Enter and Escape to the same two buttons.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SolraLia
{
    /// <summary>
    /// The licence agreement shown at start until it is accepted. "I Agree" closes it with OK;
    /// "I Do Not Agree", Escape or the close box end with Cancel.
    /// </summary>
    public class LicenseAgreement : Form
    {
        private TextBox m_AgreementText;
        private Button m_AgreeButton;
        private Button m_DeclineButton;

        public LicenseAgreement()
        {
            Text = "SolraLia License Agreement";
            ClientSize = new Size(520, 360);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;

            m_AgreementText = new TextBox();
            m_AgreementText.Name = "m_AgreementText";
            m_AgreementText.Multiline = true;
            m_AgreementText.ReadOnly = true;
            m_AgreementText.ScrollBars = ScrollBars.Vertical;
            // The text box fills the 520 by 360 client area down to y 302, and the buttons sit
            // below it at y 318. The decline button's right edge is at 404 + 104 = 508, which
            // lines up with the text box's 12 + 496.
            m_AgreementText.Bounds = new Rectangle(12, 12, 496, 290);
            m_AgreementText.Text = "SolraLia License Agreement\r\n\r\n" +
                "SolraLia may be used only under the terms of the license agreement that came with it.\r\n\r\n" +
                "Click \"I Agree\" to accept these terms and continue. " +
                "Click \"I Do Not Agree\" to close SolraLia.";

            m_AgreeButton = new Button();
            m_AgreeButton.Name = "m_AgreeButton";
            m_AgreeButton.Text = "I Agree";
            // Only this value makes the button close the dialog with OK; without it a click would
            // do nothing.
            m_AgreeButton.DialogResult = DialogResult.OK;
            m_AgreeButton.Bounds = new Rectangle(292, 318, 100, 28);

            m_DeclineButton = new Button();
            m_DeclineButton.Name = "m_DeclineButton";
            m_DeclineButton.Text = "I Do Not Agree";
            m_DeclineButton.DialogResult = DialogResult.Cancel;
            m_DeclineButton.Bounds = new Rectangle(404, 318, 104, 28);

            Controls.Add(m_AgreementText);
            Controls.Add(m_AgreeButton);
            Controls.Add(m_DeclineButton);

            AcceptButton = m_AgreeButton;
            CancelButton = m_DeclineButton;
            ActiveControl = m_AgreeButton;
        }
    }
}
