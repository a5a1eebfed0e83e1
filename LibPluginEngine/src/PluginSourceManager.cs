/*
 * Watches a plugin source folder and compiles .cs, .vb and .bas files into DLLs in PluginManager's
 * default plugin folder. Constructing the singleton starts the monitor, whose Changed and Created
 * events compile the touched file. SynchronizeSourceFilesWithDlls compiles matching files in the
 * folder on demand. Each compile references only the loaded assemblies whose file names appear in
 * ScriptReference lines of the source, and Compile logs any error instead of rethrowing it.
 */
using System;
using System.Collections;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using LibCore;
using LibCore.Helpers;
using Microsoft.CSharp;
using Microsoft.VisualBasic;

namespace LibPluginEngine
{
    public class PluginSourceManager
    {
        /// <summary>
        /// Volatile for the same double-checked locking pattern used by PluginManager.
        /// </summary>
        private volatile static PluginSourceManager m_SingletonInstance = null;
        private volatile static object m_SyncRoot = new Object();

        /// <summary>
        /// Singleton Instance 
        /// </summary>
        public static PluginSourceManager Instance
        {
            get
            {
                if (m_SingletonInstance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_SingletonInstance == null)
                        {
                            m_SingletonInstance = new PluginSourceManager();
                        }
                    }
                }

                return m_SingletonInstance;
            }
        }

        /// <summary>
        /// Overwritten on every read of PluginSourceFolder.
        /// </summary>
        private string m_PluginSourceFolder;
        
        /// <summary>
        /// The directory where the user can drop source code of plugins.
        /// </summary>
        public string PluginSourceFolder
        {
            get
            {
                XMLSettings.SettingsKey PluginSettingsKey;
                // Settings are read under PluginManager's type name, not this class's.
                PluginSettingsKey = AppSettings.MainSettings[AppSettings.ConvertKeyPath(typeof(PluginManager).FullName)];

                //First check the current path
                m_PluginSourceFolder = System.Environment.CurrentDirectory + "\\Plugins";
                // Returned as an absolute path when it exists.
                if (Directory.Exists(m_PluginSourceFolder))
                    return Path.GetFullPath(m_PluginSourceFolder);

                //When absolute fails, try relative
                m_PluginSourceFolder = PluginSettingsKey.GetSetting("RelativePluginPath");
                // Directory.Exists is false for a null or empty setting, so that case falls
                // through.
                if (Directory.Exists(m_PluginSourceFolder))
                    return Path.GetFullPath(m_PluginSourceFolder);

                //Die and return a dummy
                return System.Environment.CurrentDirectory + "\\Plugins";
            }
        }

        /// <summary>
        /// m_FileMonitor, though declared below, is created by its field initializer before this
        /// body runs, so the monitor is ready here.
        /// </summary>
        public PluginSourceManager()
        {
            InitializeFileMonitor();
        }

        private FileMonitor m_FileMonitor = new FileMonitor();

        private void InitializeFileMonitor()
        {
            m_FileMonitor.Changed += new FileSystemEventHandler(OnFileChanged);
            m_FileMonitor.Created += new FileSystemEventHandler(OnFileChanged);
            m_FileMonitor.Deleted += new FileSystemEventHandler(OnFileDeleted);
            m_FileMonitor.Renamed += new RenamedEventHandler(OnFileRenamed);
            // The folder is resolved once, so later changes to the folder or the setting are not
            // picked up.
            m_FileMonitor.AddFilter(this.PluginSourceFolder, "*.*");
            m_FileMonitor.Start();
        }

        private void OnFileChanged(object source, FileSystemEventArgs e)
        {
            // Every create or change triggers a full compile; Compile logs failures.
            Compile(e.FullPath);
        }

        protected void OnFileRenamed(object source, RenamedEventArgs e)
        {

        }

        private void OnFileDeleted(object source, FileSystemEventArgs e)
        {

        }

        public void SynchronizeSourceFilesWithDlls()
        {
            string PluginSourceFolder = this.PluginSourceFolder;
            DirectoryInfo info = new DirectoryInfo(PluginSourceFolder);
            // Lists top-level files only.
            FileInfo[] FileInfos = info.GetFiles();
            foreach (FileInfo FileInfo in FileInfos)
                if (IsSourceFile(FileInfo) && !IsCompiled(FileInfo))
                    Compile(FileInfo.FullName);
        }

        private bool IsSourceFile(FileInfo a_FileInfo)
        {
            // The match is case-sensitive and omits .bas, so Foo.CS and Foo.bas are not compiled
            // by SynchronizeSourceFilesWithDlls, although CompileSingleFile accepts them.
            switch (a_FileInfo.Extension)
            {
                case ".cs":
                case ".vb":
                    return true;

                default:
                    return false;
            }
        }

        private bool IsCompiled(FileInfo a_FileInfo)
        {
            return false;
        }

        private void Compile(string a_SourceFullFileName)
        {
            try
            {
                CompileSingleFile(a_SourceFullFileName);
            }
            catch (Exception anException)
            {
                // Errors are logged, not rethrown, so a sync run goes on to the next file.
                Log.Error("Throwing Error in Compile().", anException);
            }
        }

        private void CompileSingleFile(string a_SourceFullFileName)
        {
            //Get type of compiler based on extension
            String FileExtension = Path.GetExtension(a_SourceFullFileName);

            if (FileExtension == null)
            {
                return;
            }

            CodeDomProvider compiler = null;

            // The comparison ignores case. Only ".cs", ".vb" and ".bas" get a compiler; any other
            // extension ends in the unknown-language exception.
            if (String.Compare(FileExtension, ".cs", true) == 0)
            {
                compiler = new CSharpCodeProvider();
            }
            else if (String.Compare(FileExtension, ".vb", true) == 0 || String.Compare(FileExtension, ".bas", true) == 0)
            {
                compiler = new VBCodeProvider();
            }
            if (compiler == null)
            {
                throw new Exception("Unkown language. Cannot compile module " + a_SourceFullFileName);
            }

            //Compile it
            ICodeCompiler comp = compiler.CreateCompiler();

            // May create the PluginManager singleton. Example: Foo.cs compiles to
            // Foo.FromSource.dll in the default plugin folder.
            string DefaultPluginFolder = PluginManager.Instance.GetDefaultPluginFolder();
            string PluginSourceName = Path.GetFileNameWithoutExtension(a_SourceFullFileName);
            string OutputAssembly = Path.Combine(DefaultPluginFolder, PluginSourceName) + ".FromSource.dll";

            CompilerParameters options = new CompilerParameters();
            // Written to disk, unlike PluginModule's in-memory build.
            options.GenerateInMemory = false;
            options.IncludeDebugInformation = true;
            options.OutputAssembly = OutputAssembly;
            options.GenerateExecutable = false;

            //Include proper references for compilation
            StreamReader sr = File.OpenText(a_SourceFullFileName);
            String SourceContents = sr.ReadToEnd();
            sr.Close();

            Hashtable ReferencedAssemblies = new Hashtable();

            int i = 0;
            int j = 0;
            char[] charArray = { '\r', '\n' };
            // Each ScriptReference marker found starts a reference line. The text from the marker
            // up to and including the next CR or LF is passed to GetKeyValue, and a marker with no
            // line break after it is skipped.
            while ((i = SourceContents.IndexOf("ScriptReference", i + 1)) > 0)
            {
                j = SourceContents.IndexOfAny(charArray, i);
                if ( j > 0 )
                {
                    string Descriptor = SourceContents.Substring(i, j - i + 1);
                    string AssemblyName = StringHelper.GetKeyValue(Descriptor, "ScriptReference", "= ", " ;\r\n");
                    string RelativeAssemblyPath = StringHelper.GetKeyValue(Descriptor, "Path", "= ", " ;\r\n");
                    // Without a Path value, the assembly name is used.
                    if (null == RelativeAssemblyPath)
                        RelativeAssemblyPath = AssemblyName;

                    // Names are stored lowercased, so a second reference to the same name in any
                    // case makes Hashtable.Add throw ArgumentException, which Compile logs.
                    ReferencedAssemblies.Add(AssemblyName.ToLower(), RelativeAssemblyPath.ToLower());
                }
            }

            //Include all the references already loaded in the current app domain
            Assembly[] LoadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();
            string AssemblyFileName = null;
            foreach (Assembly loadedAssembly in LoadedAssemblies)
            {
                string AssemblyFullFileName = null;

                if (loadedAssembly != null)
                {
                    AssemblyFullFileName = loadedAssembly.Location;
                    if (null != AssemblyFullFileName && 0 < AssemblyFullFileName.Length)
                    {
                        AssemblyFileName = Path.GetFileName(AssemblyFullFileName);
                        // Only loaded assemblies whose file name matches a stored name, ignoring
                        // case, are referenced; an assembly not yet loaded is not found.
                        if (ReferencedAssemblies.Contains(AssemblyFileName.ToLower()))
                        {
                            options.ReferencedAssemblies.Add(AssemblyFullFileName);
                        }
                    }
                }
            }
            {
                CompilerResults results = comp.CompileAssemblyFromFile(options, a_SourceFullFileName);
                {

                //Check for compile errors
                    if (results.Errors.Count > 0)
                    {
                        String Message = "Compiler Error(s):\r\n";
                        foreach (CompilerError err in results.Errors)
                        {
                            Message += err.ToString() + "\r\n";
                        }
                        // Caught and logged by Compile.
                        throw new Exception(Message);
                    }
                }
            }
        }
    }
}
