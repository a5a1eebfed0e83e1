/*
 * Attribute that a map layer class carries to say whether it is listed, under which name, and
 * whether several instances may exist. AttributeUsage allows one per class and does not pass it on
 * to subclasses, so each subclass needs its own. The two shorter constructors chain to the full
 * one with defaults, and the values are read-only after construction.
 */
using System;

namespace LibControls.Maps
{
	//##################################################################################################################
	/// <summary>
	/// Marks a layer plugin for the layer catalogue (MapLayersManager, MapLayerManagerControl):
	/// whether it is listed and under which name.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public class MapLayerDisplayableAttribute : Attribute
	{
		/// <summary>
		/// With only the flag given, the name is null and multiple instances are allowed.
		/// </summary>
		public MapLayerDisplayableAttribute(bool a_DisplayInMapLayerControl)
			: this(a_DisplayInMapLayerControl, null, true)
		{
		}
		//-------------------------------------------------------------------------------------------------------------
		public MapLayerDisplayableAttribute(bool a_DisplayInMapLayerControl, string a_AddLayerName)
			: this(a_DisplayInMapLayerControl, a_AddLayerName, true)
		{
		}
		//-------------------------------------------------------------------------------------------------------------
		public MapLayerDisplayableAttribute(bool a_DisplayInMapLayerControl, string a_AddLayerName, bool a_AllowMultipleInstances)
		{
			// Stored as given; nothing here links the flag to the name.
			m_DisplayInMapLayerControl = a_DisplayInMapLayerControl;
			m_AddLayerName = a_AddLayerName;
			// Defaults to true in both shorter constructors, so only the three-argument form can
			// forbid multiple instances.
			m_AllowMultipleInstances = a_AllowMultipleInstances;
		}
		//-------------------------------------------------------------------------------------------------------------
		public bool DisplayInMapLayerControl
		{
			// Read-only; set only through the constructor argument.
			get { return m_DisplayInMapLayerControl; }
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Catalogue name of the layer (group name when it has data sources).
		/// </summary>
		public string AddLayerName
		{
			// May be null when the one-argument constructor was used.
			get { return m_AddLayerName; }
		}
		//-------------------------------------------------------------------------------------------------------------
		public bool AllowMultipleInstances
		{
			// True unless false was passed explicitly to the three-argument constructor.
			get { return m_AllowMultipleInstances; }
		}
		//-------------------------------------------------------------------------------------------------------------
		private bool m_DisplayInMapLayerControl;
		/// <summary>
		/// Unchecked, so it may also be null or empty.
		/// </summary>
		private string m_AddLayerName;
		private bool m_AllowMultipleInstances;
	}
	//##################################################################################################################
}
