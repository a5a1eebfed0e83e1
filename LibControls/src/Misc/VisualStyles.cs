/*
 * Declares an enumeration of five named visual styles for this namespace.
 */
using System.Collections.Generic; using System.  Text;
using System.Windows.Forms;
using LibCore;
using DevExpress.XtraBars.Docking;

namespace LibControls.Misc {
    public enum VisualStyles { Mozilla, XP, Win9x, DoubleDots, Lines };

}
