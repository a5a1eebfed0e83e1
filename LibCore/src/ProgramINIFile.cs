/*
 * Points the INI file at a path next to the running executable, with the same name and an ".ini"
 * extension.
 */
using System.IO;
using System.Windows.Forms;

namespace LibCore {
    /**********************************************************************/
    public class ProgramINIFile : INIFile {
        public ProgramINIFile() {
            string l_IniFullFileName
                    = Path.ChangeExtension(Application.ExecutablePath, ".ini");
            this.m_IniFullFileName = l_IniFullFileName;
        }
    }
}
