/*
 * Holds a shared main window reference and lets callers process pending Windows messages.
 */
using System.Windows.Forms;

namespace LibCore
{
    public static class MainFormReference
    {
        public static Form MainForm;

        public static void DoEvents()
        {
            Application.DoEvents();
        }
    }
}
