/*
 * Builds a small fixed-size dialog in code, with a label and one OK button. The label shows the
 * main form's title, or the application's product name when no main form is registered.
 */
using System.Drawing;
using System.Windows.Forms;

using LibCore;

namespace SolraLia
{
    /// <summary>
    /// The Help > About box: program name and version.
    /// </summary>
    public class About : Form
    {
        public About()
        {
            Text = "About SolraLia";
            ClientSize = new Size(320, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;

            Label l_Label = new Label();
            l_Label.Bounds = new Rectangle(12, 12, 296, 64);
            // The main form's title carries the program name and version ("SolraLia Ver. 1.1.0.1").
            l_Label.Text = (MainFormReference.MainForm != null) ? MainFormReference.MainForm.Text : Application.ProductName;

            Button l_OkButton = new Button();
            l_OkButton.Text = "OK";
            l_OkButton.Bounds = new Rectangle(224, 90, 84, 28);
            l_OkButton.Click += delegate { Close(); };

            Controls.Add(l_Label);
            Controls.Add(l_OkButton);

            // The OK button is both the accept and the cancel button, so Enter and Escape each
            // close the box, just as clicking OK does.
            AcceptButton = l_OkButton;
            CancelButton = l_OkButton;
        }
    }
}
