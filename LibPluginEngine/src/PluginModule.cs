/*
 * Wraps one plugin module file and resolves types and methods in it from descriptor strings. The
 * file is either a .dll loaded from bytes or a .cs or .bas source compiled in memory. The static
 * helpers read /Key=value fields out of a descriptor. The private Assembly property loads or
 * compiles the module through PrepareModuleToBeUsed whenever nothing is cached or m_IsModified is
 * set; the file monitor handlers set that flag when the file changes, moves or disappears.
 * CreateClass and GetMethodInfo build Namespace.TypeName from the descriptor and look it up in
 * that assembly.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using LibCore;
using LibCore.Helpers;
using Microsoft.CSharp;
using Microsoft.VisualBasic;

namespace LibPluginEngine
{
    /// <summary>
    /// Descriptor string specify a type and a method name. The descriptor has the 
    /// following form:
    /// /Module=<Module> /Namespace=<Namespace> /Class=<Class> /Structure=<Structure> /TypeName=<TypeName> /Method=<MethodName>
    /// /Module or /Namespace are optional if you can typeof on the type.
    /// /Class or /Structure are optional if /TypeName is used
    /// Typical descriptor used by the command manager:
    /// .Method=AcmeLib.CommandManager.Command_Click
    /// Sample descriptor from some code:
    /// Descriptor = "/Module=MyAssembly.dll /Namespace=AcmeLib.CommandManager /Class=CommandManager /Method=Command_Click";
    /// </summary>
    public class PluginModule
    {
        /// <summary>
        /// A module name with no backslash is looked up in this folder under the program path.
        /// </summary>
        private const string c_PluginCodeFolder = @"Plugins\Source\";
        private const string c_Key_Module = "Module";
        private const string c_Key_Namespace = "Namespace";
        private const string c_Key_TypeName = "TypeName";
        private const string c_Key_Class = "Class";
        private const string c_Key_Structure = "Structure";
        private const string c_Key_Method = "Method";
        /// <summary>
        /// Values follow "Key=" and end at ' ', ';' or '\0', so descriptor fields are read up to those
        /// characters only.
        /// </summary>
        private const string c_ValueSeparators = "=";
        private const string c_EndDelimiters = " ;\0";

        /// <summary>
        /// Null when built with the parameterless constructor or after OnFileDeleted.
        /// </summary>
        private string m_PluginModuleFullFileName;
        /// <summary>
        /// Set by the monitor handlers and cleared only after a successful load or compile.
        /// </summary>
        private bool m_IsModified = false;

        private Assembly m_Assembly;

        private Assembly Assembly
        {
            get
            {
                // When PrepareModuleToBeUsed returns without loading, the previous m_Assembly,
                // possibly null, is returned; any exception it throws propagates to the caller.
                if (m_Assembly != null && !m_IsModified)
                {
                    return m_Assembly;
                }
                else
                {
                    PrepareModuleToBeUsed();
                    return m_Assembly;
                }
            }
        }

        /// <summary>
        /// Has the Plugin Module been modified ?
        /// </summary>
        public bool Modified
        {
            get
            {
                return m_IsModified;
            }
        }

        /// <summary>
        /// Handlers are attached in the constructors, but the file is added to the monitor only
        /// after a load or compile.
        /// </summary>
        private FileMonitor m_FileMonitor = new FileMonitor();

        /// <summary>
        /// With no file name, PrepareModuleToBeUsed returns at once, so Assembly stays null and
        /// CreateClass and GetMethodInfo return null.
        /// </summary>
        public PluginModule()
        {
            InitializeFileMonitor();
        }

        public PluginModule(string a_PluginModuleFullFileName)
        {
            m_PluginModuleFullFileName = a_PluginModuleFullFileName;
            InitializeFileMonitor();
        }

        private void InitializeFileMonitor()
        {
            m_FileMonitor.Changed += new FileSystemEventHandler(OnFileChanged);
            m_FileMonitor.Created += new FileSystemEventHandler(OnFileChanged);
            m_FileMonitor.Deleted += new FileSystemEventHandler(OnFileDeleted);
            m_FileMonitor.Renamed += new RenamedEventHandler(OnFileRenamed);
        }

        private void OnFileChanged(object source, FileSystemEventArgs e)
        {
            // Both edits and creation mark the module stale; the next Assembly read reloads it.
            m_IsModified = true;
        }

        protected void OnFileRenamed(object source, RenamedEventArgs e)
        {
            // Follows the rename only when the old path is this module's file.
            if (m_PluginModuleFullFileName == e.OldFullPath)
                m_PluginModuleFullFileName = e.FullPath;
            m_IsModified = true;
        }

        private void OnFileDeleted(object source, FileSystemEventArgs e)
        { 
            // With the name cleared, Path.GetExtension(null) gives null, so PrepareModuleToBeUsed
            // returns at once and the last loaded assembly keeps being returned.
            m_PluginModuleFullFileName = null;
            m_IsModified = true;
        }

        private static string GetValueFromDescriptor(string a_Descriptor, string a_Key)
        {
            string val;
            val = StringHelper.GetKeyValue(a_Descriptor, a_Key, c_ValueSeparators, c_EndDelimiters);
            return val;
        }

        public static string GetModuleFullFileNameFromDescriptor(string a_Descriptor)
        {
            string Module = GetValueFromDescriptor(a_Descriptor, c_Key_Module);

            string ModuleFullFileName;
            // Example: Module=Acme becomes the program path plus Plugins\Source\Acme, while a
            // value with a backslash, such as ..\Lib\Acme.dll, is made absolute against the
            // current directory.
            if (Module.IndexOf(@"\") < 0)
                ModuleFullFileName
                    = FileHelper.FullFileName(FileHelper.GetProgramPath(), c_PluginCodeFolder + Module);
            else
                ModuleFullFileName = System.IO.Path.GetFullPath(Module);

            return ModuleFullFileName;
        }

        public static string GetMethodNameFromDescriptor(string a_Descriptor)
        {
            string Method = StringHelper.GetKeyValue(a_Descriptor, c_Key_Method, c_ValueSeparators, c_EndDelimiters);
            return Method;
        }

        public static string GetTypeNameFromDescriptor(string a_Descriptor)
        {
            string TypeName;
            // Class wins over Structure, which wins over TypeName: "/Class=A /TypeName=B" gives A.
            TypeName = GetValueFromDescriptor(a_Descriptor, c_Key_Class);
            if (TypeName != null)
                return TypeName;

            TypeName = GetValueFromDescriptor(a_Descriptor, c_Key_Structure);
            if (TypeName != null)
                return TypeName;

            TypeName = GetValueFromDescriptor(a_Descriptor, c_Key_TypeName);
            return TypeName;
        }

        public static string GetTypeFullNameFromDescriptor(string a_Descriptor)
        {
            string Namespace = GetValueFromDescriptor(a_Descriptor, c_Key_Namespace);
            // Without Namespace there is no full name, so CreateClass and GetMethodInfo return
            // null.
            if (Namespace == null)
                return null;

            string TypeName = GetTypeNameFromDescriptor(a_Descriptor);
            if (TypeName == null)
                return null;

            // Example: /Namespace=N /Class=C gives "N.C".
            return Namespace + "." + TypeName;
        }

        public void PrepareModuleToBeUsed()
        {
            //Get type of compiler based on extension
            String Extension = Path.GetExtension(m_PluginModuleFullFileName);

            // Null only for a null file name; m_Assembly and m_IsModified are left as they are.
            if (Extension == null)
            {
                return;
            }

            if (String.Compare(Extension, ".dll", true) == 0)
            {
                // The module is loaded from bytes only, so the file is not locked.
                LoadModuleFromDLL();
                return;
            }

            if (String.Compare(Extension, ".proj", true) == 0)
            {
                // CompileProjectFile throws NotImplementedException.
                CompileProjectFile();
                return;
            }

            // Any other extension returns with nothing loaded, so each later Assembly read tries
            // again.
            if (String.Compare(Extension, ".cs", true) == 0
                || String.Compare(Extension, ".bas", true) == 0)
            {
                CompileSingleFile();
            }
        }

        private void LoadModuleFromDLL()
        {
            // Monitoring is reset first, and the file is re-added only after the new assembly is
            // in place.
            m_FileMonitor.Clear();
            FileStream LFileStream = File.OpenRead(m_PluginModuleFullFileName);
            byte[] DLLBytes = new byte[LFileStream.Length];
            LFileStream.Read(DLLBytes, 0, (int)LFileStream.Length);
            LFileStream.Close();

            //Search a PDB file to include for Debug Information
            FileInfo LPluginPDBInfo = new FileInfo(Path.ChangeExtension(m_PluginModuleFullFileName, ".pdb"));

            // A .pdb with the same base name next to the DLL is loaded too, for symbols.
            if (LPluginPDBInfo.Exists)
            {
                FileStream LPDBStream = LPluginPDBInfo.OpenRead();
                byte[] PDBBytes = new byte[LPDBStream.Length];
                LPDBStream.Read(PDBBytes, 0, (int)LPDBStream.Length);
                LPDBStream.Close();
                // Every reload yields a new Assembly object; instances created from an earlier
                // load keep their earlier types.
                m_Assembly = System.Reflection.Assembly.Load(DLLBytes, PDBBytes);
            }
            else
                m_Assembly = System.Reflection.Assembly.Load(DLLBytes);

            // Cleared before the watch restarts so a change event can set it again.
            m_IsModified = false;

            m_FileMonitor.AddFile(m_PluginModuleFullFileName);
            m_FileMonitor.Start();
        }

        private void CompileSingleFile()
        {
            //Get type of compiler based on extension
            String Extension = Path.GetExtension(m_PluginModuleFullFileName);

            if (Extension == null)
            {
                return;
            }
            m_FileMonitor.Clear();

            CodeDomProvider compiler = null;

            // Only .cs and .bas reach here from PrepareModuleToBeUsed; .bas is compiled as Visual
            // Basic.
            if (String.Compare(Extension, ".cs", true) == 0)
            {
                compiler = new CSharpCodeProvider();
            }
            else if (String.Compare(Extension, ".bas", true) == 0)
            {
                compiler = new VBCodeProvider();
            }
            if (compiler == null)
            {
                throw new Exception("Unkown language. Cannot compile module " + m_PluginModuleFullFileName);
            }

            //Compile it
            ICodeCompiler comp = compiler.CreateCompiler();

            CompilerParameters options = new CompilerParameters();
            // Builds in memory with debug information and unsafe code allowed, naming the output
            // after the file's base name.
            options.GenerateInMemory = true;
            options.IncludeDebugInformation = true;
            options.CompilerOptions = "/unsafe+";
            options.OutputAssembly = Path.GetFileNameWithoutExtension(m_PluginModuleFullFileName);

            String AssemblyFullFileName;

            //Include all the references already loaded in the current app domain
            Assembly[] LoadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();
            // Every loaded assembly with a file location becomes a reference. Assemblies loaded
            // from bytes, such as modules from LoadModuleFromDLL, have an empty Location and are
            // skipped.
            foreach(Assembly loadedAssembly in LoadedAssemblies)
            {
                AssemblyFullFileName = null;

                if(loadedAssembly != null)
                {
                    AssemblyFullFileName = loadedAssembly.Location;
                    if ( null != AssemblyFullFileName && 0 < AssemblyFullFileName.Length )
                    {
                        options.ReferencedAssemblies.Add(AssemblyFullFileName);
                    }
                }
            }
            {
                CompilerResults results = comp.CompileAssemblyFromFile(options, m_PluginModuleFullFileName);
                {

                    //Check for compile errors
                    if (results.Errors.HasErrors)
                    {
                        String Message = "Compiler Error(s):\r\n";
                        foreach (CompilerError err in results.Errors)
                        {
                            Message += err.ToString() + "\r\n";
                        }
                        // Any error throws before m_Assembly is replaced, so the old
                        // assembly stays cached and m_IsModified stays set.
                        throw new Exception(Message);
                    }

                    //Save assembly
                    m_Assembly = results.CompiledAssembly;
                    // Reached only when no error was reported; warnings alone do not stop it.
                    m_IsModified = false;

                    m_FileMonitor.AddFile(m_PluginModuleFullFileName);
                    m_FileMonitor.Start();
                }
            }
        }

        private void CompileProjectFile()
        {
            throw new NotImplementedException("Compile Project File not implemented");
        }

        public object CreateClass(string a_ClassDescriptor)
        {
            string TypeFullName = GetTypeFullNameFromDescriptor(a_ClassDescriptor);
            // TypeFullName is null here, so this returns null.
            if (TypeFullName == null)
                return TypeFullName;

            // Reading Assembly may load or compile the module now, so compile errors surface from
            // CreateClass.
            Assembly Assembly2 = Assembly;
            if (Assembly2 == null)
                return null;

            // Assembly.GetType returns null for an unknown name instead of throwing.
            Type TypeAPI = Assembly2.GetType(TypeFullName);
            if (TypeAPI == null)
                return null;

            // Needs a public parameterless constructor; otherwise Activator throws
            // MissingMethodException.
            return Activator.CreateInstance(TypeAPI);
        }

        public MethodInfo GetMethodInfo(string a_MethodDescriptor)
        {
            string TypeFullName = GetTypeFullNameFromDescriptor(a_MethodDescriptor);
            if (TypeFullName == null)
                return null;

            string MethodName = GetMethodNameFromDescriptor(a_MethodDescriptor);
            if (MethodName == null)
                return null;

            Assembly Assembly2 = Assembly;
            if (Assembly2 == null)
                return null;

            Type TypeAPI = Assembly2.GetType(TypeFullName);
            if (TypeAPI == null)
                return null;

            // Finds public methods only. It returns null if the method is absent and throws
            // AmbiguousMatchException if the name is overloaded.
            return TypeAPI.GetMethod(MethodName);
        }
    }
}
