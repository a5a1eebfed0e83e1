using System.Runtime.InteropServices;

namespace LibCore
{
    /// <summary>
    /// Window functions of user32 that the main form calls to find and close the login windows.
    /// </summary>
    public static class WinAPI
    {
        /// <summary>
        /// Returns the handle of the top-level window with the given class and window name, or 0
        /// when there is none; a null name matches any window.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        public static extern int FindWindow(string a_ClassName, string a_WindowName);

        public enum WindowsMessages : uint
        {
            WM_CLOSE = 0x0010,
        }
    }
}
