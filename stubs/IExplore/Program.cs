// Stands in for Internet Explorer (IExplore.exe <address>), which Help > Contents and Help > User Manual
// start: a plain window that shows the address it was given. It fetches nothing.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IExplore
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] a_Args)
        {
            string l_Address = String.Join(" ", a_Args);

            Form l_Form = new Form();
            l_Form.Text = l_Address + " - Internet Explorer";
            l_Form.Size = new Size(640, 200);

            TextBox l_AddressBox = new TextBox();
            l_AddressBox.Dock = DockStyle.Top;
            l_AddressBox.ReadOnly = true;
            l_AddressBox.Text = l_Address;
            l_Form.Controls.Add(l_AddressBox);

            Application.Run(l_Form);
        }
    }
}
