/*
 * Keeps a named set of string settings for a data source, with a prefixed node name and an
 * optional drawing style, and saves and restores them through XMLSettings keys. DataSource stores
 * its key/value pairs in the NameObjectCollectionBase it inherits, and Name, Group and SubGroup
 * are just entries in that collection. ReadFromSettings and WriteToSettings mirror each other:
 * each setting becomes an entry, and a DrawingStyle sub key holds the style. LinkedDataSource adds
 * a table of child sources keyed by node name. Each child is written as a sub key named after it
 * and read back as a plain DataSource.
 */
using System;

using System.Collections.Specialized;

using LibCore.Graphics;

namespace LibCore.Data
{
    /// <summary>
    /// Data Sources either contain data values or reference external sources of data values.
    /// A Data Source is represented by a node name containing the Name and type of 
    /// the Data Source in the form:
    ///   DataSource_A1166F9B or LinkedDataSource_08F449D7
    /// The Data Source base node name is given by these names:
    ///    DataSource_ or LinkedDataSource_
    /// </summary>
    public class DataSource : NameObjectCollectionBase
    {
        // Settings 
        protected string           m_NodeName = "";
        protected DrawingStyle     m_DataDrawingStyle;

        public string NodeName
        {
            get
            {
                return m_NodeName;
            }
            set
            {
                // Prefixes are built from type names. For a DataSource the value "A1166F9B"
                // becomes "DataSource_A1166F9B", and on a LinkedDataSource it becomes
                // "LinkedDataSource_A1166F9B". A null value throws at StartsWith.
                string DataSourceNodeName = typeof( DataSource ).Name + "_";
                string LinkedDataSourceNodeName = typeof( LinkedDataSource ).Name + "_";
                Type   ThisType = this.GetType();

                // A value that already carries either prefix is kept unchanged whatever this
                // object's type is, so names read back from settings are not prefixed twice.
                if (        value.StartsWith( DataSourceNodeName       ) 
                       || value.StartsWith( LinkedDataSourceNodeName )) 
                {
                    m_NodeName = value;
                }
                else if (        this is LinkedDataSource 
                              || ThisType.IsSubclassOf( typeof( LinkedDataSource ))) 
                {
                    // This check comes before the plain DataSource case. A LinkedDataSource is
                    // also a DataSource subclass and would otherwise get the plain prefix.
                    m_NodeName = LinkedDataSourceNodeName + value;
                }
                else if (ThisType == typeof( DataSource ) || ThisType.IsSubclassOf( typeof( DataSource ))) 
                {
                    // A plain DataSource and its subclasses get the data source prefix.
                    m_NodeName = DataSourceNodeName + value;
                }
                else
                {
                    FormatException Ex = 
                        new FormatException( "Unknown format of Data Source Node Name: " + value );
                    Log.Error( "Throwing Format Exception in NodeName set property.", Ex );

                    throw Ex;
                }
            }
        }
        public string Name
        {
            get
            {
                // Returns null when no Name entry exists. If several entries share the key, the
                // first one is read and set.
                return this[ "Name" ];
            }
            set
            {
                this[ "Name" ] = value;
            }
        }
        public string Group
        {
            get
            {
                return this[ "Group" ];
            }
            set
            {
                this[ "Group" ] = value;
            }
        }
        public string SubGroup
        {
            get
            {
                return this[ "SubGroup" ];
            }
            set
            {
                this[ "SubGroup" ] = value;
            }
        }
        public DrawingStyle DrawingStyle
        {
            get
            {
                return m_DataDrawingStyle;
            }
            set
            {
                m_DataDrawingStyle = value;
            }
        }

        public DataSource()
        {
        }

        public DataSource( string a_NodeName )
        {
            // Goes through the setter, so the name is prefixed as needed.
            this.NodeName = a_NodeName;     // Debatable design if NodeName should be a public or private property
        }
        public DataSource( string a_NodeName, bool a_Pseudo )
        {
            // Stores the node name exactly as given, bypassing the prefix rules of the setter.
            m_NodeName = a_NodeName;
        }
        public DataSource( string a_NodeName, DrawingStyle a_DrawingStyle )
        {
            this.NodeName  = a_NodeName;     // Debatable design if NodeName should be a public or private property
            m_DataDrawingStyle = a_DrawingStyle;
        }
        /// <summary>
        /// Chaining to the string constructor prefixes the key's name before the settings are read.
        /// </summary>
        public DataSource( XMLSettings.SettingsKey a_DataSourceSettings ) : this( a_DataSourceSettings.Name )
        {
            this.ReadFromSettings( a_DataSourceSettings );
        }

        protected virtual void ReadFromSettings( XMLSettings.SettingsKey a_DataSourceSettings )
        {
            // Read in the extra values for this Data Source object.
            foreach (string SettingKeyName in a_DataSourceSettings.GetSettingNames())
            {
                // Add appends rather than replaces. Reading into an object that already holds a
                // key leaves two entries, and the string indexer then sees only the first.
                Add( SettingKeyName, a_DataSourceSettings.GetSetting( SettingKeyName ));
            }
            // Widgets
            XMLSettings.SettingsKey MetaDataWidgetSettings 
                = a_DataSourceSettings.OpenSubKey( typeof( DrawingStyle ).Name );
            if (MetaDataWidgetSettings != null)
            {
                // Restoring into an existing style keeps the object set by the constructor or a
                // caller.
                if (m_DataDrawingStyle == null)
                {
                    m_DataDrawingStyle = new DrawingStyle();
                }
                m_DataDrawingStyle.RestoreFromSettings( MetaDataWidgetSettings );
            }
        }

        public virtual void WriteToSettings( XMLSettings.SettingsKey a_DataSourceSettings )
        {
            // Store the extra Key/Value pairs into the settings hierarchy.
            string[] KeyNames   = GetAllKeys();
            string[] ValueNames = GetAllValues();

            if (KeyNames.Length != ValueNames.Length)
            {
                ArgumentException Ex =  new ArgumentException( "The number of Keys and Values do not match." );
                Log.Error( "Throwing Arguement Exception in VectorDataSource WriteToSettings().", Ex );

                throw Ex;
            }
            for (int SettingsIndex = 0; SettingsIndex < KeyNames.Length; SettingsIndex++)
            {
                // Keys and values are paired by index, since both arrays come from the same
                // collection in the same order.
                a_DataSourceSettings.StoreSetting( KeyNames[ SettingsIndex ], ValueNames[ SettingsIndex ]);
            }
            if (m_DataDrawingStyle != null)
            {
                // The style goes under a sub key named after the DrawingStyle type.
                // ReadFromSettings opens this same name, and LinkedDataSource skips it when
                // reading its links.
                m_DataDrawingStyle.SaveToSettings( 
                    a_DataSourceSettings.CreateSubKey( typeof( DrawingStyle ).Name ));
            }
        }

        #region Implement a strongly-typed string collection 
        /// https://msdn.microsoft.com/en-us/library/system.collections.specialized.namevaluecollection%28v=vs.90%29.aspx

        public string this[ int a_Index ]
        {
            get
            {
                return (string)BaseGet( a_Index );
            }
            set
            {
                BaseSet( a_Index, value );
            }
        }

        public string this[ string a_Name ]
        {
            get
            {
                // BaseGet returns null for a name that is not present, so a missing key reads as
                // null.
                return (string)BaseGet( a_Name );
            }
            set
            {
                BaseSet( a_Name, value );
            }
        }

        public void Add( string a_Name, string a_Value )
        {
            BaseAdd( a_Name, a_Value );
        }

        public void Clear()
        {
            BaseClear();
        }

        public string GetKey( int a_Index )
        {
            return BaseGetKey( a_Index );
        }

        public string[] GetAllKeys()
        {
            return (string[]) BaseGetAllKeys();
        }

        public string[] GetAllValues()
        {
            return (string[]) BaseGetAllValues( typeof( string ));
        }

        public bool HasKeys
        {
            get
            {
                return BaseHasKeys();
            }
        }

        public void Remove( string a_Name )
        {
            BaseRemove( a_Name );
        }

        public void RemoveAt( int a_Index )
        {
            BaseRemoveAt( a_Index );
        }
        #endregion
    }

    /// <summary>
    /// Child sources live in a Hashtable keyed by node name. Get, count and enumeration read the
    /// table directly, while set, add and remove go through a synchronized wrapper.
    /// </summary>
    [Serializable]
    public class LinkedDataSource : DataSource, System.Collections.IEnumerable
    {
        // Settings 
        System.Collections.Hashtable m_LinkedDataSources = new System.Collections.Hashtable();

        public LinkedDataSource( string a_NodeName, string a_Name ) : base( a_NodeName )
        {
            // Name is stored as a collection entry, so it is written out with the other settings.
            this.Name = a_Name;
        }

        /// <summary>
        /// Chains to the string constructor rather than the settings one, so ReadFromSettings runs
        /// only once, here, using this override.
        /// </summary>
        public LinkedDataSource( XMLSettings.SettingsKey a_LinkedDataSourceSettings ) : base( a_LinkedDataSourceSettings.Name )
        {
            this.ReadFromSettings( a_LinkedDataSourceSettings );
        }

        protected override void ReadFromSettings( XMLSettings.SettingsKey a_LinkedDataSourceSettings )
        {
            base.ReadFromSettings( a_LinkedDataSourceSettings );
            // Read in and instantiate all the liked data sources.
            foreach (string LinkedDataSourceName in a_LinkedDataSourceSettings.GetSubKeyNames())
            {
                // This sub key holds this source's own style, already restored by the base call,
                // and is not a linked source.
                if (LinkedDataSourceName == typeof( DrawingStyle ).Name)
                {
                    continue;
                }
                // Every linked sub key is read as a plain DataSource, so a nested linked source loses its
                // own links when restored.
                this.AddLinkedDataSource( 
                    new DataSource( a_LinkedDataSourceSettings.OpenSubKey( LinkedDataSourceName )));
            }
        }

        public override void WriteToSettings( XMLSettings.SettingsKey a_LinkedDataSourceSettings )
        {
            base.WriteToSettings( a_LinkedDataSourceSettings );
            // Store all the linked data sources.
            foreach (DataSource LinkedDataSource in m_LinkedDataSources.Values)
            {
                // Written under the node name of each linked source, the key it is read back under.
                XMLSettings.SettingsKey LinkedDataSourceKey = a_LinkedDataSourceSettings.CreateSubKey( LinkedDataSource.NodeName );
                LinkedDataSource.WriteToSettings( LinkedDataSourceKey );
            }
        }

        public DataSource GetLinkedDataSource( string a_DataSourceNodeName )
        {
            // A node name that is not in the table gives null.
            return (DataSource) m_LinkedDataSources[ a_DataSourceNodeName ];
        }

        public void SetLinkedDataSource( string a_DataSourceNodeName, DataSource a_DataSource )
        {
            // Each call wraps the same table, and the wrapper locks on the table's SyncRoot for
            // this write only.
            System.Collections.Hashtable MTLinkedDataSources = System.Collections.Hashtable.Synchronized( m_LinkedDataSources );

            // Adds a new entry or replaces the one under this name. The key given here need not
            // match the source's own node name.
            MTLinkedDataSources[ a_DataSourceNodeName ] = a_DataSource;
        }

        public void AddLinkedDataSource( DataSource a_DataSource )
        {
            System.Collections.Hashtable MTLinkedDataSources = System.Collections.Hashtable.Synchronized( m_LinkedDataSources );
            // Keyed by node name, as the other methods look it up; Add throws on a duplicate.
            MTLinkedDataSources.Add( a_DataSource.NodeName, a_DataSource );
        }

        public void RemoveLinkedDataSource( string a_DataSourceNodeName )
        {
            System.Collections.Hashtable MTLinkedDataSources = System.Collections.Hashtable.Synchronized( m_LinkedDataSources );
            
            // Removing a name that is not present does nothing.
            MTLinkedDataSources.Remove( a_DataSourceNodeName );
        }

        public int CountLinkedDataSources
        {
            get
            {
                return m_LinkedDataSources.Count;
            }
        }

        #region IEnumerable Members

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Yields the DataSource values in hashtable order, which is not the order in which
            // they were added.
            return m_LinkedDataSources.Values.GetEnumerator();
        }

        #endregion
    }
}
