/*
 * Describes one plugin class. At construction it finds the plugin's specific interface: the first
 * interface other than IPlugin whose simple name starts with "I" and ends with "Plugin". If there
 * is none, it logs and throws an InvalidOperationException. PluginManager builds these and groups
 * them by that interface, keyed by the implementor's full name. CreateInstance later builds an
 * object of the class through ObjectHelper.
 */
using System;
using LibCore.Helpers;
using LibPluginInterfaces;

namespace LibPluginEngine
{
    /// <summary>
    /// Summary description for PluginDescriptor.
    /// </summary>
    public sealed class PluginDescriptor
    {
        private Type m_PluginImplementorType;
        private Type m_SpecificPluginInterfaceType;
        private PluginDll m_PluginDll;

        /// <summary>
        /// The Interface that this plugin implements.
        /// This interface is specific to the plugin (i.e. it implements more
        /// than just IPlugin)
        /// </summary>
        public Type SpecificPluginInterfaceType
        {
            get
            {
                return m_SpecificPluginInterfaceType;
            }

        }
        public string PluginImplementorName
        {
            get
            {
                return m_PluginImplementorType.FullName;
            }
        }

        public Type PluginImplementorType
        {
            get
            {
                return m_PluginImplementorType;
            }
        }

        public PluginDescriptor(Type a_PluginImplementorType, PluginDll a_PluginDll)
        {
            m_PluginImplementorType = a_PluginImplementorType;
            m_PluginDll = a_PluginDll;

            // Runs after the fields are set because it reads m_PluginImplementorType; since it
            // throws on failure, any constructed descriptor has a non-null
            // SpecificPluginInterfaceType.
            InitializeSpecificPluginType();
        }

        private void InitializeSpecificPluginType()
        {
            Type[] SpecificPluginTypes = m_PluginImplementorType.GetInterfaces();

            foreach (Type SpecificPluginType in SpecificPluginTypes)
            {
                // Name carries no namespace. A class implementing IPlugin and ILayerPlugin yields
                // ILayerPlugin, while IDisposable fails the suffix test, and so does a generic
                // name such as IFooPlugin`1. With several matches, the first one returned by
                // GetInterfaces wins.
                if (SpecificPluginType != typeof(IPlugin)
                    && (SpecificPluginType.Name.StartsWith("I"))
                    && (SpecificPluginType.Name.EndsWith("Plugin"))
                    )
                {
                    m_SpecificPluginInterfaceType = SpecificPluginType;
                    break;
                }
            }

            if (m_SpecificPluginInterfaceType == null)
            {
                InvalidOperationException LException = new InvalidOperationException("Plugin of type " + m_PluginImplementorType.FullName + " does not implement a Specific Interface beyond IPlugin.");
                LibCore.Log.Error("Throwing InvalidOperationException in InitializeSpecificPluginType().", LException);

                throw LException;
            }
        }

        public IPlugin CreateInstance()
        {
            // Create an instance of the IPlugin implementation.
            try
            {
                object o = ObjectHelper.CreateObjectOfType(m_PluginImplementorType.FullName);
                // The as cast yields null rather than throwing when the created object is not an
                // IPlugin.
                IPlugin LanIPlugin = o as IPlugin;
                return LanIPlugin;
            }
            catch (Exception ItemException)
            {
                LibCore.Log.Error("Caught exception while activating plugin instance.", ItemException);
                throw ItemException;
            }
        }
    }
}
