/*
 * Builds the path of a Start Menu shortcut file from a subfolder and a name.
 */
using LibCore.Helpers;

namespace LibCore
{
    public static class ShellShortcutHelper
    {
        public static ShellShortcut GetShortcut( string a_StartMenuProgramsSubFolder, string a_ShortcutName )
        {
            // The base is the user's Start Menu Programs folder; ".lnk" is appended to the name,
            // and the result is wrapped in a ShellShortcut.
            string programsPath = System.Environment.GetFolderPath( System.Environment.SpecialFolder.Programs );
            string fullPath = FileHelper.FullPath( programsPath, a_StartMenuProgramsSubFolder );
            string fullFileName = FileHelper.FullFileName( fullPath, a_ShortcutName + ".lnk" );

            ShellShortcut result = new ShellShortcut( fullFileName );
            return result;
        }
    }
}
