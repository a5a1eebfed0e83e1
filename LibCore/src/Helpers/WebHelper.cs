/*
 * Searches an ASP.NET control tree depth-first for a control with the given ID. At each level it
 * tries FindControl first, then recurses into each child in order. It returns the first match, or
 * null.
 */
using System.Management;
using System.Web;
using System.Windows.Forms;
using System.Web.UI;


namespace LibCore.Helpers
{
    class WebHelper
    {
        // http://stackoverflow.com/questions/546946/searching-for-a-control-by-name-in-asp-net
        public static System.Web.UI.Control RecursiveFindControl(System.Web.UI.Control a_ControlToSearch, string a_ControlName)
        {
            System.Web.UI.Control foundControl = null;

            foundControl = a_ControlToSearch.FindControl(a_ControlName);
            if (foundControl == null)
            {
                // Recursion runs only when the direct lookup at this level fails, and it stops at
                // the first child subtree that yields a match.
                foreach (System.Web.UI.Control control in a_ControlToSearch.Controls)
                {
                    foundControl = RecursiveFindControl(control, a_ControlName);
                    if (foundControl != null)
                        break;
                }
            }

            return foundControl;
        }
    }
}
