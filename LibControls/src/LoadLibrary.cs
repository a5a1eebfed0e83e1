/*
 * Declares LoadLibrary, whose one static method, LoadNow, has an empty body and returns at once.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DevExpress.XtraTreeList;

using LibCore.Helpers;

namespace LibControls
{
    public  class LoadLibrary
    {
        #region "Singleton Service"
        public static void LoadNow()
        {
            
        }
        #endregion
    }
}
