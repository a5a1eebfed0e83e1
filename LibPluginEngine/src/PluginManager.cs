/*
 * Keeps one lazily built registry of plugin classes, grouped by specific plugin interface.
 * Construction registers the Plugins folder under the current directory when it exists.
 * InitializePlugins then creates the tables and calls LoadPluginsFromPath for each registered
 * folder, which goes through LoadPlugin. LoadPlugin scans the LibLayerPlugins assembly for
 * ILayerPlugin types and files each into a PluginDescriptorCollection keyed by its specific
 * interface Type. GetPlugins and GetPluginInstance read that registry, rerunning LoadPlugin once
 * when a group is missing.
 */
using System;
using System.Collections;
using System.IO;
using LibPluginInterfaces;
using LibPluginInterfaces.Layer;
using System.Windows.Forms;
using LibCore;
using LibCore.Helpers;

namespace LibPluginEngine
{
    public sealed class PluginManager
    {
        /// <summary>
        /// Both are volatile so the double-checked lock below publishes a fully built instance to
        /// other threads.
        /// </summary>
        private volatile static PluginManager m_SingletonInstance = null;
        private volatile static object m_SyncRoot = new Object();

        private enum PluginSourceTypeEnum
        { 
            External = 1,
            InternalProject = 2,
            SourceCode = 3
        }

        private const string m_RelativePluginPathKey = "RelativePluginPath";

        /// <summary>
        /// Singleton Instance 
        /// </summary>
        public static PluginManager Instance
        {
            get
            {
                // The unlocked check skips locking on every read; the second check, under the
                // lock, stops two threads that both saw null from each building a manager.
                if (m_SingletonInstance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_SingletonInstance == null)
                        {
                            m_SingletonInstance = new PluginManager();
                        }
                    }
                }

                return m_SingletonInstance;
            }
        }

        /// <summary>
        /// Maps a specific interface Type to its PluginDescriptorCollection; null until
        /// InitializePlugins runs.
        /// </summary>
        private Hashtable m_PluginDescriptorCollections;
        private Hashtable m_PluginDlls;
        /// <summary>
        /// The first entry is the folder GetDefaultPluginFolder reports.
        /// </summary>
        private ArrayList m_PluginPaths = new ArrayList();

        private PluginManager()
        {
            string PluginPath = string.Empty;

            XMLSettings.SettingsKey PluginSettingsKey 
                = AppSettings.MainSettings[AppSettings.ConvertKeyPath(this.GetType().FullName)];

            // Only the current directory's Plugins folder is registered; if it is missing,
            // m_PluginPaths stays empty and GetDefaultPluginFolder returns that folder's path.
            PluginPath = System.Environment.CurrentDirectory + "\\Plugins";
            if (Directory.Exists(PluginPath))
                m_PluginPaths.Add(PluginPath);

            // Comes last because it loops over m_PluginPaths, filled just above.
            InitializePlugins();
        }

        private FileMonitor m_FileMonitor = new FileMonitor();

        /// <summary>
        /// Changed and Created both go to OnFileChanged; filters cover only the folders registered
        /// at the time of the call, made absolute against the current directory.
        /// </summary>
        private void InitializeFileMonitor()
        {
            m_FileMonitor.Changed += new FileSystemEventHandler(OnFileChanged);
            m_FileMonitor.Created += new FileSystemEventHandler(OnFileChanged);
            m_FileMonitor.Deleted += new FileSystemEventHandler(OnFileDeleted);
            m_FileMonitor.Renamed += new RenamedEventHandler(OnFileRenamed);
            foreach (string path in m_PluginPaths)
            {
                m_FileMonitor.AddFilter(Path.GetFullPath(path), "*.dll");
            }
            m_FileMonitor.Start();
        }

        private void InitializePluginSourceManager()
        {
            PluginSourceManager.Instance.SynchronizeSourceFilesWithDlls();
        }

        private void OnFileChanged(object source, FileSystemEventArgs e)
        {
            LoadPlugin(e.FullPath);
        }

        protected void OnFileRenamed(object source, RenamedEventArgs e)
        {

        }

        private void OnFileDeleted(object source, FileSystemEventArgs e)
        {

        }

        private void InitializePlugins()
        {
            // A non-null table means initialization already ran.
            if (m_PluginDescriptorCollections != null)
            {
                InvalidOperationException LanArgumentException = new InvalidOperationException("InitializePlugins cannot be called more than once");
                LibCore.Log.Error("Throwing InvalidOperationException in InitializePlugins().", LanArgumentException);
                throw LanArgumentException;
            }

            // LoadPlugin indexes m_PluginDescriptorCollections without a null check, so both
            // tables must exist before loading. With no registered folder the loop does nothing,
            // and the table stays empty until GetPlugins calls LoadPlugin.
            m_PluginDescriptorCollections = new Hashtable();
            m_PluginDlls = new Hashtable();

            // First, plugins found in PlugIns folder
            foreach (String PluginPath in m_PluginPaths)
            {
                LoadPluginsFromPath(PluginPath, PluginSourceTypeEnum.External);
            }
        }

        private void LoadPluginsFromPath(String a_PluginPath, PluginSourceTypeEnum a_PluginSourceTypeEnum)
        {
            LoadPlugin(null);
        }
        
        private void LoadPlugin(string a_PluginFullFileName)
        {
            // Once any group exists the scan is not repeated; the file name only appears in the
            // error caption below.
            if ( m_PluginDescriptorCollections != null && m_PluginDescriptorCollections.Count > 0 )
            {
                return;
            }
            Type[] LayerPlugins = TypeHelper.GetTypesImplementingInterface("LibLayerPlugins", typeof(ILayerPlugin).FullName);

            if (LayerPlugins == null || LayerPlugins.Length == 0)
            {
                // The table stays empty here, so the next GetPlugins miss scans again and shows
                // the box again.
                MessageBox.Show("Cannot find classes implementing ILayerPlugin interface", "Error in LoadPlugin(" + a_PluginFullFileName + ")");
                return;
            }

            foreach (Type LayerPlugin in LayerPlugins)
            {
                if (LayerPlugin.GetInterface(typeof(IPlugin).FullName) != null)
                {
                    // The constructor throws if the class has no specific interface. Nothing here
                    // catches it, so groups filled earlier in this loop remain.
                    PluginDescriptor Descriptor = new PluginDescriptor(LayerPlugin, null);
                    // Two classes that both have ILayerPlugin as their specific interface end up
                    // in one collection under typeof(ILayerPlugin).
                    if (!m_PluginDescriptorCollections.ContainsKey(Descriptor.SpecificPluginInterfaceType))
                        m_PluginDescriptorCollections[Descriptor.SpecificPluginInterfaceType] = new PluginDescriptorCollection();
                    PluginDescriptorCollection PluginDescriptors
                        = (PluginDescriptorCollection) m_PluginDescriptorCollections[Descriptor.SpecificPluginInterfaceType];
                    // The indexer replaces a duplicate implementor name instead of throwing.
                    PluginDescriptors[Descriptor.PluginImplementorName] = Descriptor;
                }
            }
        }

        public void AddPath(string a_PluginPath)
        {
            // Appending leaves the default folder unchanged unless the list was empty.
            m_PluginPaths.Add(a_PluginPath);
            LoadPluginsFromPath(a_PluginPath, PluginSourceTypeEnum.External);
        }

        public PluginDescriptorCollection GetPlugins(Type a_SpecificPluginInterface)
        {
            PluginDescriptorCollection PluginDescriptors = (PluginDescriptorCollection)m_PluginDescriptorCollections[a_SpecificPluginInterface];
            if (PluginDescriptors != null)
            {
                return PluginDescriptors;
            }

            // Still null after this when no scanned class has that interface as its specific one.
            LoadPlugin(null);
            PluginDescriptors = (PluginDescriptorCollection)m_PluginDescriptorCollections[a_SpecificPluginInterface];

            return PluginDescriptors;
        }

        public IPlugin GetPluginInstance(Type a_SpecificPluginInterface, string a_PluginImplementorName)
        {
            try
            {
                PluginDescriptorCollection PluginDescriptors = GetPlugins(a_SpecificPluginInterface);
                if (null == PluginDescriptors)
                    return null;

                PluginDescriptor Descriptor = PluginDescriptors[a_PluginImplementorName];
                if (null == Descriptor)
                    return null;

                return Descriptor.CreateInstance();
            }
            catch(Exception LanException)
            {
                // Any failure, including one from CreateInstance, is logged and turned into null,
                // the same result as an unknown interface or name.
                LibCore.Log.Error("Throwing Exception in GetPluginInstance().", LanException);
                return null;
            }
        }

        public String GetDefaultPluginFolder()
        {
            // Falls back to the same Plugins folder the constructor checks, made absolute.
            if (m_PluginPaths.Count == 0)
                return System.IO.Path.GetFullPath(System.Environment.CurrentDirectory + "\\Plugins");
            return System.IO.Path.GetFullPath(m_PluginPaths[0] as string);
        }
    }
}
