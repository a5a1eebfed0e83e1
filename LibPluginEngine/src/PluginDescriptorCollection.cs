/*
 * Maps plugin implementor names to PluginDescriptor objects over a Hashtable. The explicit
 * IDictionary members cast keys to string and values to PluginDescriptor, so other types raise
 * InvalidCastException, and then call the typed members. The typed indexer ignores null or empty
 * names, returning null or skipping the store, while Add, Remove and Contains pass straight to the
 * Hashtable. Plain enumeration yields descriptors; IDictionary enumeration yields DictionaryEntry
 * pairs.
 */
using System;
using System.Collections;

namespace LibPluginEngine
{
    /// <summary>
    /// Summary description for PluginDescriptorCollection.
    /// </summary>
    public sealed class PluginDescriptorCollection : IDictionary
    {
        private String m_DefaultPluginName = String.Empty;
        private Hashtable m_PluginDescriptors = new Hashtable();

        public PluginDescriptorCollection()
        {}

        IDictionaryEnumerator IDictionary.GetEnumerator()
        {
            return m_PluginDescriptors.GetEnumerator();
        }

        object IDictionary.this[object key]
        {
            get
            {
                return this[(string)key];
            }
            set
            {
                this[(string)key] = (PluginDescriptor)value;
            }
        }

        public PluginDescriptor this[String a_PluginImplementorName]
        {
            get
            {
                // Checked first because Hashtable rejects a null key; an unknown name returns null
                // through the Hashtable indexer.
                if (String.IsNullOrEmpty(a_PluginImplementorName))
                    return null;

                return (PluginDescriptor)m_PluginDescriptors[a_PluginImplementorName];
            }
            set
            {
                // Null or empty names are dropped silently; an existing name is overwritten,
                // unlike Add, which throws.
                if (!String.IsNullOrEmpty(a_PluginImplementorName))
                    m_PluginDescriptors[a_PluginImplementorName] = value;
            }
        }

        void IDictionary.Remove(Object key)
        {
            Remove((String)key);
        }
        public void Remove(String a_PluginImplementorName)
        {
            // A missing name is a no-op; a null name makes the Hashtable throw
            // ArgumentNullException.
            m_PluginDescriptors.Remove(a_PluginImplementorName);
        }

        bool IDictionary.Contains(Object key)
        {
            return Contains((String)key);
        }
        public bool Contains(String a_PluginImplementorName)
        {

            // A null name throws ArgumentNullException from the Hashtable, unlike the indexer,
            // which returns null.
            return m_PluginDescriptors.Contains(a_PluginImplementorName);
        }


        public void Clear()
        {
            m_PluginDescriptors.Clear();
        }

        /// <summary>
        /// Keys and Values are live views of the backing table, not copies.
        /// </summary>
        public ICollection Keys
        {
            get
            {
                return m_PluginDescriptors.Keys;
            }

        }

        public ICollection Values
        {
            get
            {
                return m_PluginDescriptors.Values;
            }

        }

        void IDictionary.Add(Object key, Object value)
        {
            Add((String)key, (PluginDescriptor)value);
        }
        public void Add(String a_PluginImplementorName, PluginDescriptor a_PluginDescriptor)
        {
            // Throws ArgumentException when the name already exists, and ArgumentNullException for
            // a null name.
            m_PluginDescriptors.Add(a_PluginImplementorName, a_PluginDescriptor);
        }

        public bool IsReadOnly
        {
            get
            {
                // These three properties mirror the backing Hashtable, which reports false for
                // each.
                return m_PluginDescriptors.IsReadOnly;
            }
        }

        public bool IsFixedSize
        {
            get
            {
                return m_PluginDescriptors.IsFixedSize;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return m_PluginDescriptors.IsSynchronized;
            }
        }

        public int Count
        {
            get
            {
                return m_PluginDescriptors.Count;
            }

        }

        public void CopyTo(Array a_DestinationArray, int a_ArrayStartIndex)
        {
            // Copies DictionaryEntry items, not bare descriptors.
            m_PluginDescriptors.CopyTo(a_DestinationArray, a_ArrayStartIndex);
        }

        public Object SyncRoot
        {
            get
            {
                return m_PluginDescriptors.SyncRoot;
            }

        }

        /// <summary>
        /// This lets foreach (PluginDescriptor d in collection) cast each item directly.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            // Enumerate over the plugin descriptors rather than the key/value pairs
            return m_PluginDescriptors.Values.GetEnumerator();
        }
    }
}
