using LibCore;

namespace SolraLia
{
    /// <summary>
    /// Start-up setup of the program's settings files.
    /// </summary>
    public static class SolraLiaSettings
    {
        /// <summary>
        /// Opens (and creates when missing) the main and the user settings files beside the
        /// program and records the program name and file type in each.
        /// </summary>
        public static void Initialize()
        {
            AppSettings.SetupMainSettings();
            AppSettings.SetupUserSettings();
        }
    }
}
