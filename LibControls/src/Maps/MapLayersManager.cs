/*
 * Builds a table of map layers from every registered ILayerPlugin implementor that carries a
 * single MapLayerDisplayableAttribute asking to be shown. It exposes these layers both as a nested
 * Collection tree and as a descriptor table keyed by name. The private constructor does all the
 * work through SetupLayersCollection, which asks each plugin type for its data sources by
 * reflection and adds them through AddLayer. Plugins registered later are seen only if
 * PopulateLayerManager builds a new instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.Design;
using System.Reflection;
using LibCore;
using LibCore.Helpers;
using LibCore.Data;
using LibPluginEngine;
using LibSharedHelpers;
using LibPluginInterfaces;
using LibPluginInterfaces.Layer;

namespace LibControls.Maps
{
    public class MapLayersManager
    {
        #region "Instance"
        /// <summary>
        /// This is a double-checked lock. The outer null test skips locking once the instance is
        /// set, and the inner test stops two threads that both saw null from each building a
        /// manager. An exception from the constructor reaches the caller and leaves the field null.
        /// </summary>
        public static MapLayersManager Instance
        {
            get
            {
                if (m_SingletonInstance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_SingletonInstance == null)
                            m_SingletonInstance = new MapLayersManager();
                    }
                }

                return m_SingletonInstance;
            }
        }

        /// <summary>
        /// Volatile so that a thread passing the unlocked null test sees a fully published
        /// reference.
        /// </summary>
        private static volatile MapLayersManager m_SingletonInstance = null;
        private static volatile object m_SyncRoot = new Object();

        /// <summary>
        /// Always builds a fresh manager and, under the lock, replaces any current instance. If
        /// construction throws, the exception is swallowed and the existing instance, possibly
        /// null, stays.
        /// </summary>
        public static void PopulateLayerManager()
        {
            MapLayersManager Instance = null;
            try
            {
                Instance = new MapLayersManager();
                if (Instance != null)
                {
                    lock (m_SyncRoot)
                    {
                        m_SingletonInstance = Instance;
                    }                    
                }
            }
            catch
            {
            }
        }

        public static void PopulateLayerManagerSeparateThread(object a_Object)
        {
            PopulateLayerManager();
        }

        /// <summary>
        /// Returns at once. Until the pooled work item finishes, a reader of Instance may build its
        /// own manager in the getter, which the queued work later replaces.
        /// </summary>
        public  static void PopulateLayerManagerInIndependentThread()
        {
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(PopulateLayerManagerSeparateThread), null);
            
        }

        #endregion

        #region Public Definitions

        /// <summary>
        /// Property key under which AddLayer stores each layer's plugin implementor name on its
        /// collection entry.
        /// </summary>
        public const string c_PluginImplementorName  ="PluginImplementorName";

        #endregion
        #region Variables
        private Collection m_LayersCollection = new Collection();
        /// <summary>
        /// Keyed by layer name alone, regardless of group or sub-group.
        /// </summary>
        private Dictionary<string, MapLayerDescriptor> m_LayerDescriptorsLookupTable = new Dictionary<string, MapLayerDescriptor>(64);
        Type m_LayerPluginType = typeof(ILayerPlugin);
        #endregion

        #region Properties
        public Collection LayersCollection
        {
            get { return m_LayersCollection; }
        }
        #endregion

        #region Constructor
        private MapLayersManager()
        {
            SetupLayersCollection();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Places the layer in m_LayersCollection, then under the group, then under the sub-group,
        /// skipping each step whose name is null or empty. For group "Roads", sub-group "Main" and
        /// layer "Highways", the entry lands in Roads then Main, while the descriptor table is
        /// keyed by "Highways" only.
        /// </summary>
        private void AddLayer(string a_Group, string a_SubGroup, string a_LayerName, DataSource a_LayerDataSource, string a_PluginImplementorName)
        {
            Collection CurrentLayerCollection = m_LayersCollection;
            if (string.IsNullOrEmpty(a_Group) == false)
            {
                CurrentLayerCollection = m_LayersCollection.GetSubCollection(a_Group, true);
                // A null sub-collection is logged, and the layer is left out of both the tree and
                // the table.
                if (CurrentLayerCollection == null)
                {
                    Log.Error("Cannot create Layer Group Collection " + a_Group);
                    return;
                }
            }
            if (string.IsNullOrEmpty(a_SubGroup) == false)
            {
                CurrentLayerCollection = CurrentLayerCollection.GetSubCollection(a_SubGroup, true);
                if (CurrentLayerCollection == null)
                {
                    Log.Error("Cannot create Layer Sub Group Collection " + a_Group + "." + a_SubGroup);
                    return;
                }
            }

            CollectionDataHolder CurrentLayerCollectionDataHolder = CurrentLayerCollection.SetObject(a_LayerName, a_LayerDataSource, a_LayerName);
            CurrentLayerCollectionDataHolder.SetProperty(c_PluginImplementorName, a_PluginImplementorName);

            MapLayerDescriptor Descriptor = new MapLayerDescriptor(a_LayerName, a_PluginImplementorName, a_LayerDataSource);
            // Dictionary.Add throws ArgumentException on a name already present. So a second layer
            // with the same name, even in another group, has its tree entry written and then
            // aborts SetupLayersCollection here.
            m_LayerDescriptorsLookupTable.Add(a_LayerName, Descriptor);
        }



        /// <summary>
        /// Looks up the type by its full name and invokes its non-public static method
        /// internalGetAllLayerDataSources with no arguments. Returns null when the type or method
        /// is not found, when the result is not a DataRepository, or when invocation throws; only
        /// the first and last cases are logged.
        /// </summary>
        private static DataRepository GetAllLayerDataSources(string a_FullLayerType)
        {
            Type TheType = TypeHelper.FindType(a_FullLayerType);
            if (TheType == null)
            {
                Log.Error("Cannot find" + a_FullLayerType + " class");
                return null;
            }
            try
            {
                MethodInfo GetAllLayerDataSourcesMethod = TheType.GetMethod("internalGetAllLayerDataSources", BindingFlags.NonPublic |
                                                                                                                   BindingFlags.Static);
                if (GetAllLayerDataSourcesMethod == null)
                    return null;

                DataRepository returnValue = GetAllLayerDataSourcesMethod.Invoke(null, null) as DataRepository;

                return returnValue;
            }
            catch (Exception Error)
            {
                Log.Error("Exception thrown at GetAllLayerDataSources", Error);
            }
            return null;
        }
        #endregion

        #region Public Methods

        protected void SetupLayersCollection()
        {
            foreach (PluginDescriptor pd in PluginManager.Instance.GetPlugins(m_LayerPluginType))
            {
                object[] At = pd.PluginImplementorType.GetCustomAttributes(typeof(MapLayerDisplayableAttribute), false);
                MapLayerDisplayableAttribute[] MapLayerAttributes = At as MapLayerDisplayableAttribute[];
                // Plugins without exactly one such attribute, or whose attribute has
                // DisplayInMapLayerControl false, add no layer.
                if (MapLayerAttributes != null && MapLayerAttributes.Length == 1)
                {
                    MapLayerDisplayableAttribute MapLayerDisplayAttribute = MapLayerAttributes[0];
                    if (MapLayerDisplayAttribute.DisplayInMapLayerControl == true)
                    {
                        DataRepository LayerDataSources = GetAllLayerDataSources(pd.PluginImplementorName);
                        // With sources, each non-null one becomes a layer named by its Name, under
                        // the attribute's AddLayerName as group and the source's SubGroup. With
                        // none, a single top-level layer named AddLayerName is added with no data
                        // source.
                        if (LayerDataSources != null && LayerDataSources.Count > 0)
                        {
                            foreach (DataSource ThisDataSource in LayerDataSources)
                            {
                                if (ThisDataSource != null)
                                {
                                    AddLayer(MapLayerDisplayAttribute.AddLayerName, ThisDataSource.SubGroup, ThisDataSource.Name, ThisDataSource, pd.PluginImplementorName);
                                }
                            }
                        }
                        else
                            AddLayer(null, null, MapLayerDisplayAttribute.AddLayerName, null, pd.PluginImplementorName);

                    }
                }
            }
        }

        public DataSource GetLayerDataSource(string a_LayerName)
        {
            MapLayerDescriptor TargetDescriptor = GetLayerDescriptor(a_LayerName);



            if(TargetDescriptor!=null)
                return TargetDescriptor.DataSource;
            return null;
        }

        /// <summary>
        /// Returns null for an unknown name; a null a_LayerName makes TryGetValue throw
        /// ArgumentNullException.
        /// </summary>
        public MapLayerDescriptor GetLayerDescriptor(string a_LayerName)
        {
            MapLayerDescriptor a_Descriptor = null;
            if (m_LayerDescriptorsLookupTable.TryGetValue(a_LayerName, out a_Descriptor))
                if (a_Descriptor != null)
                {
                    return a_Descriptor;
                }
            
            return null;
        }

        /// <summary>
        /// Delegates to the named layer's descriptor; an unknown name gives null.
        /// </summary>
        public IPlugin CreateLayerPlugin(string a_LayerName)
        {
            MapLayerDescriptor TargetDescriptor = GetLayerDescriptor(a_LayerName);
            
            

            if (TargetDescriptor != null)
                return TargetDescriptor.CreateLayerPlugin();

            return null;
        }

        public bool IsExistingLayerName(string a_LaeyrName)
        {
            return m_LayerDescriptorsLookupTable.ContainsKey(a_LaeyrName);

        }


        #endregion



    }
}
