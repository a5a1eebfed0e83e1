using System;
using System.Collections;
using System.Reflection;

namespace LibPluginEngine
{
    /// <summary>
    /// Project PlugIns (usually typed .proj) are used to import code within
    /// the solution. It is primarly used while programming in some modules. 
    /// This enable you to no change the solution
    /// but at the same time quickly test you code within a simulated deployment 
    /// environment. It also enable other developpers to not overwrite your
    /// proj files while making modifications to the team box.
    /// 
    /// Plugins that are linked directly in the source code (either in the VB
    /// and/or C# engine dlls) use a coding style that enables easy 
    /// migration to the GUI or Scripting (AMEL) engines.
    /// 
    /// They follow a common convention using descriptors of the form:
    /// /Module=<Module /Namespace=<Namespace> /Class=<Class> /Method=<Method>
    /// /Class and /Method represent, respectively, the class name and the method name 
    /// the plugin extension should instantiate and invoke.
    /// /Namespace <Namespace> let prevents name collisions by providing 
    /// separation of the .NET class defined inside the plugin. It's value 
    /// would typically be m_DomainName.m_ApplicationName.
    /// /Module is the location (absolute (including drive) or relative) of a 
    /// DLL or an "original" proj file.
    /// 
    /// A typical plugin descriptor would look like:
    /// CustomMethodDescriptor="/Module=Acme /Namespace=Elsavel.RegressionProject
    /// /Class=RegressionProjectLib.ClassRegressionProject /Method=OnLoadAnalysis_Regression_Started"
    /// </summary>
    public class PluginModules
    {
        private volatile static PluginModules m_SingletonInstance = null;
        private volatile static object m_SyncRoot = new Object();

        /// <summary>
        /// Singleton Instance 
        /// </summary>
        public static PluginModules Instance
        {
            get
            {
                if (m_SingletonInstance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_SingletonInstance == null)
                        {
                            m_SingletonInstance = new PluginModules();
                        }
                    }
                }

                return m_SingletonInstance;
            }
        }

        protected Hashtable m_PluginModules = new Hashtable();

        private PluginModules()
        {

        }

        #region Plugin Manager
        /// <summary>
        /// Modules are cached by resolved full path, so descriptors that name one file differently
        /// share one instance. The cache is not locked, and two threads may both try to add the
        /// same path.
        /// </summary>
        public PluginModule GetPluginModule(string a_Descriptor)
        {
            string ModuleFullFileName = PluginModule.GetModuleFullFileNameFromDescriptor(a_Descriptor);
            if (m_PluginModules.ContainsKey(ModuleFullFileName))
                return m_PluginModules[ModuleFullFileName] as PluginModule;

            return CreatePluginModule(ModuleFullFileName);
        }

        private PluginModule CreatePluginModule(string a_ModuleFullFileName)
        {
            PluginModule PluginModule = new PluginModule(a_ModuleFullFileName);
            // Add throws if another thread inserted the same path first.
            m_PluginModules.Add(a_ModuleFullFileName, PluginModule);
            return PluginModule;
        }

        public MethodInfo GetMethodInfo(string a_MethodDescriptor)
        {
            PluginModule PluginModule = GetPluginModule(a_MethodDescriptor);
            if (PluginModule == null)
                return null;
            return PluginModule.GetMethodInfo(a_MethodDescriptor);
        }

        public object CreateClass(string a_ClassDescriptor)
        {
            PluginModule PluginModule = GetPluginModule(a_ClassDescriptor);
            if (PluginModule == null)
                return null;
            return PluginModule.CreateClass(a_ClassDescriptor);
        }
        #endregion Plugin Manager
    }
}
