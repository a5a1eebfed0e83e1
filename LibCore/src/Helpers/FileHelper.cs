using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace LibCore.Helpers
{
    /// <summary>
    /// File and folder helpers. Paths may use '\' or '/'; joined paths use the platform separator.
    /// </summary>
    public static class FileHelper
    {
        #region Existence

        public static bool IsExisting(string a_FullFileName)
        {
            return !string.IsNullOrEmpty(a_FullFileName) && File.Exists(a_FullFileName);
        }

        public static bool IsExistingFolder(string a_FolderName)
        {
            return !string.IsNullOrEmpty(a_FolderName) && Directory.Exists(a_FolderName);
        }

        public static void CreateFolderIfMissing(string a_FolderName)
        {
            if (!IsExistingFolder(a_FolderName)) Directory.CreateDirectory(a_FolderName);
        }

        /// <summary>
        /// Creates an empty file (and its folder) when the file does not exist.
        /// </summary>
        public static void CreateFileIfMissing(string a_FullFileName)
        {
            if (IsExisting(a_FullFileName)) return;
            string folder = Path.GetDirectoryName(a_FullFileName);
            if (!string.IsNullOrEmpty(folder)) CreateFolderIfMissing(folder);
            File.Create(a_FullFileName).Close();
        }

        /// <summary>
        /// Size of the file in bytes; 0 when it does not exist.
        /// </summary>
        public static long FileSize(string a_FullFileName)
        {
            return IsExisting(a_FullFileName) ? new FileInfo(a_FullFileName).Length : 0;
        }

        /// <summary>
        /// Waits until the file can be opened exclusively (its writer has finished) or the time runs out.
        /// </summary>
        public static bool WaitForFileToBeWritten(string a_FullFileName, int a_TimeoutMilliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(a_TimeoutMilliseconds);
            while (true)
            {
                try
                {
                    using (FileStream stream = File.Open(a_FullFileName, FileMode.Open, FileAccess.Read, FileShare.None))
                    {
                        return true;
                    }
                }
                catch (IOException)
                {
                    if (DateTime.Now >= end) return false;
                    Thread.Sleep(100);
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
            }
        }

        #endregion

        #region Names

        /// <summary>
        /// Joins a folder and a sub path; it ends with a separator only where the sub path does
        /// (callers pass "Cache\" for a folder, "Help/Wizards/enUS/Help.htm" for a file).
        /// </summary>
        public static string FullPath(string a_Folder, string a_SubFolder)
        {
            return Join(a_Folder, a_SubFolder);
        }

        /// <summary>
        /// Joins a folder and a file name (which may start with a separator or hold sub folders).
        /// </summary>
        public static string FullFileName(string a_Folder, string a_FileName)
        {
            return Join(a_Folder, a_FileName);
        }

        public static string FileNameWithoutExtnsion(string a_FullFileName)
        {
            return Path.GetFileNameWithoutExtension(Normalize(a_FullFileName));
        }

        /// <summary>
        /// Name of the last folder in the path: the folder itself for an existing folder, else the folder holding the file.
        /// </summary>
        public static string GetLastSubFolder(string a_Path)
        {
            if (string.IsNullOrEmpty(a_Path)) return null;
            string path = Normalize(a_Path).TrimEnd(Path.DirectorySeparatorChar);
            if (!Directory.Exists(path)) path = Path.GetDirectoryName(path);
            return string.IsNullOrEmpty(path) ? null : Path.GetFileName(path);
        }

        #endregion

        #region Program based names

        /// <summary>
        /// Folder of the running program (the base folder of its application domain).
        /// </summary>
        public static string GetProgramPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Full name of the running program without its extension.
        /// </summary>
        public static string GetProgramFileNameWithoutExtension()
        {
            return Path.Combine(GetProgramPath(), Path.GetFileNameWithoutExtension(Application.ExecutablePath));
        }

        /// <summary>
        /// Full name of the running program with a_Extension in place of its own.
        /// </summary>
        public static string GetProgramBasedFileName(string a_Extension)
        {
            return Path.ChangeExtension(Path.Combine(GetProgramPath(), Path.GetFileName(Application.ExecutablePath)), a_Extension);
        }

        /// <summary>
        /// Full name of the running program with the user name as extension ("Program.user").
        /// </summary>
        public static string GetProgramUserFileName()
        {
            return GetProgramBasedFileName(SystemInformation.UserName);
        }

        public static string GetFullFileNameInApplicationFolder(string a_PartialFileName)
        {
            return FullFileName(GetProgramPath(), a_PartialFileName);
        }

        public static string GetMyDocumentsSubFolder(string a_SubFolder)
        {
            return FullPath(Environment.GetFolderPath(Environment.SpecialFolder.Personal), a_SubFolder);
        }

        /// <summary>
        /// Collects the files matching any of the patterns in a_RootFolder and all its sub folders.
        /// </summary>
        public static void GetFilesFromFolders(string a_RootFolder, string[] a_SearchPatterns, out List<string> a_FilePaths)
        {
            a_FilePaths = new List<string>();
            if (!IsExistingFolder(a_RootFolder)) return;
            foreach (string pattern in a_SearchPatterns)
            {
                a_FilePaths.AddRange(Directory.GetFiles(a_RootFolder, pattern, SearchOption.AllDirectories));
            }
        }

        #endregion

        #region Read and write

        /// <summary>
        /// The whole file as text; null when it cannot be read.
        /// </summary>
        public static string ReadText(string a_FullFileName)
        {
            try
            {
                return File.ReadAllText(a_FullFileName);
            }
            catch (Exception ex)
            {
                Log.Error("Cannot read file " + a_FullFileName, ex);
                return null;
            }
        }

        /// <summary>
        /// The whole file as bytes; null when it cannot be read.
        /// </summary>
        public static byte[] ReadBinary(string a_FullFileName)
        {
            try
            {
                return File.ReadAllBytes(a_FullFileName);
            }
            catch (Exception ex)
            {
                Log.Error("Cannot read file " + a_FullFileName, ex);
                return null;
            }
        }

        public static void WriteBufferToFile(byte[] a_Buffer, string a_FullFileName, bool a_Append)
        {
            try
            {
                using (FileStream stream = new FileStream(a_FullFileName, a_Append ? FileMode.Append : FileMode.Create, FileAccess.Write))
                {
                    stream.Write(a_Buffer, 0, a_Buffer.Length);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Cannot write file " + a_FullFileName, ex);
            }
        }

        #endregion

        #region File dialogs

        /// <summary>
        /// Asks for a file to open; null when cancelled.
        /// </summary>
        public static string SelectFileName_Open(string a_DefaultFullFileName, string a_Title, string a_DefaultExtension, string a_Filter)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.CheckFileExists = true;
                return SelectFileName(dialog, a_DefaultFullFileName, a_Title, a_DefaultExtension, a_Filter);
            }
        }

        /// <summary>
        /// Asks for a file to save to; null when cancelled.
        /// </summary>
        public static string SelectFileName_Save(string a_DefaultFullFileName, string a_Title, string a_DefaultExtension, string a_Filter)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.OverwritePrompt = true;
                return SelectFileName(dialog, a_DefaultFullFileName, a_Title, a_DefaultExtension, a_Filter);
            }
        }

        private static string SelectFileName(FileDialog a_Dialog, string a_DefaultFullFileName, string a_Title, string a_DefaultExtension, string a_Filter)
        {
            a_Dialog.Title = a_Title;
            a_Dialog.Filter = a_Filter;
            if (!string.IsNullOrEmpty(a_DefaultExtension)) a_Dialog.DefaultExt = a_DefaultExtension.TrimStart('*', '.');
            a_Dialog.AddExtension = true;
            if (!string.IsNullOrEmpty(a_DefaultFullFileName))
            {
                string fileName = Normalize(a_DefaultFullFileName);
                string folder = Path.GetDirectoryName(fileName);
                if (IsExistingFolder(folder)) a_Dialog.InitialDirectory = folder;
                string name = Path.GetFileName(fileName);
                // A wildcard name ("*.*") only gives the folder to start in.
                if (name.IndexOfAny(new char[] { '*', '?' }) < 0) a_Dialog.FileName = name;
            }
            return a_Dialog.ShowDialog() == DialogResult.OK ? a_Dialog.FileName : null;
        }

        #endregion

        #region Private

        private static string Normalize(string a_Path)
        {
            if (a_Path == null) return null;
            return a_Path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
        }

        private static string Join(string a_Folder, string a_Name)
        {
            string folder = Normalize(a_Folder) ?? string.Empty;
            string name = (Normalize(a_Name) ?? string.Empty).TrimStart(Path.DirectorySeparatorChar);
            if (folder.Length == 0) return name;
            if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString())) folder += Path.DirectorySeparatorChar;
            return folder + name;
        }

        #endregion
    }
}
