/*
 * Describes a map layer by name, plugin implementor and data source, and builds it on demand. A
 * layer plugin is obtained from the plugin manager, given the map control, initialized with the
 * data source and added to the map's main layer collection. Any failure or exception is logged and
 * yields null.
 */
using LibCore;
using LibCore.Data;
using LibCore.Helpers;
using LibOpenGL;
using LibPluginEngine;
using LibPluginInterfaces;
using LibPluginInterfaces.Layer;
using System;
using System.Collections;
using System.Windows.Forms;

namespace LibControls.Maps
{
    public class MapLayerDescriptor
    {
        /// <summary>
        /// Has no accessor; it is used only for the lookup after adding and in the error message.
        /// </summary>
        private string m_LayerName;
        private string m_PluginImplementor;
        private DataSource m_DataSource;

        public string PluginImplementor
        {
            get { return m_PluginImplementor; }
            set { m_PluginImplementor = value; }
        }

        public DataSource DataSource
        {
            get { return m_DataSource; }
            set { m_DataSource = value; }
        }

        public MapLayerDescriptor(string a_LayerName, string a_PluginImplementor, DataSource a_DataSource)
        {
            m_LayerName = a_LayerName;
            m_PluginImplementor = a_PluginImplementor;
            m_DataSource = a_DataSource;
        }



        public IPlugin CreateLayerPlugin()
        {
            // The 'as' cast makes the result null when the returned instance is not an IPlugin.
            IPlugin t_Plugin =
             PluginManager.Instance.GetPluginInstance(typeof(ILayerPlugin), m_PluginImplementor) as IPlugin;
            return t_Plugin;
        }


        public ILayerPlugin CreateAndAddLayerToMap(MapControl2D a_MapControl2D)
        {
            ILayerPlugin t_Layer = null;
            try
            {
                IPlugin t_Plugin = CreateLayerPlugin();

                if (t_Plugin != null)
                {
                    // Set before Initialize, so the plugin already holds the map while it
                    // initializes.
                    ObjectHelper.SetPropertyValue(t_Plugin, "MapControl2D", a_MapControl2D);
                    if (t_Plugin.Initialize(new object[] { m_DataSource }))
                    {
                        ObjectHelper.SetPropertyValue(t_Plugin, "MapControl2D", a_MapControl2D);
                        ((IList)a_MapControl2D.MainLayer).Add(t_Plugin);
                        // Returns whatever the main layer finds under this descriptor's name, not
                        // the added instance itself.
                        t_Layer = a_MapControl2D.MainLayer[m_LayerName];
                        return t_Layer;
                    }

                }
            }
            catch(Exception)
            {
                // Exceptions are swallowed here, and control falls through to the error log and
                // the null return.
                Nop.Line();
            }

            
            if (m_LayerName != null)
            {
                Log.Error("Cannot create Layer " + m_LayerName);
            }
            else
            {
                Log.Error("Cannot create Layer");
            }

            return null;
        }
    }
}
