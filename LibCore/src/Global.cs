/*
 * Holds static LibCore values: a help text built from lines joined with Environment.NewLine that
 * names the per-user settings folders on two Windows versions, plus a plain and a bold 12-point
 * Arial font. Every member is static, so the empty instance constructor sets nothing.
 */
using System;

namespace LibCore
{
    /// <summary>
    /// Class for holding global LibCore constants.
    /// </summary>
    public class Global
    {
        #region File Strings
        public static readonly String c_FileSettingsText = "Each user has settings saved in the users' 'Application Data' folder: " + Environment.NewLine
                                                    + " Windows XP: C:\\Documents and Settings\\username\\Application Data\\" + Environment.NewLine
                                                    + " Windows Vista: C:\\Users\\username\\AppData\\";
        #endregion

        #region Font Settings
        /// <summary>
        /// Unlike the readonly text above, both fonts are assignable static fields, so replacing
        /// one changes it for every later reader in the process.
        /// </summary>
        public static System.Drawing.Font c_SettingsFont = new System.Drawing.Font("Arial", 12);
        public static System.Drawing.Font c_SettingsBoldFont = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold);
        #endregion

        /// <summary>
        /// LibCore.Global constructor.
        /// </summary>
        public Global()
        {
        }//end of constructor
    }
}
