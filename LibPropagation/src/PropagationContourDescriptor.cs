/*
 * Holds the settings for one propagation contour and shows them in a property grid in
 * PropertyGridOrder. The settings cover field-strength level, limit distance, radial count,
 * labels, drawing style, terrain and propagation model properties. A descriptor is filled either
 * from a contour translation entry found by country and band, or directly from a chart group and
 * level. Both routes end in the same Initialize, which creates chart-based propagation properties
 * and a new terrain descriptor. The location and time variability accessors keep their cached
 * fields in step with those chart-based properties. Instances are copied through Clone and saved
 * through ISerializable, with one key per stored field.
 */
using System;
using System.Text;
using LibCore;
using LibCore.Geo;
using LibCore.Units;
using LibCore.Helpers;
using LibCore.Data;
using LibControls;
using LibPointCollections.CoordinateSystems;
using System.Drawing;
using System.Windows.Forms;
using LibRasterEngine;
using LibGeotools;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using LibRadioEngineering.Interfaces;
using System.Runtime.Serialization;
using LibRadioEngineering;

namespace LibPropagation
{
	/// <summary>
	/// Describes propagation contour. This class can be serialized (saved to disk).
	/// </summary>
	[Serializable, TypeConverter(typeof(PropertyGridSorter))]
	public class PropagationContourDescriptor : IContourDescriptor, ICloneable, ISerializable
	{
		/// <summary>
		/// Written under its own key into every saved descriptor and read back by the
		/// deserialization constructor.
		/// </summary>
		public const int c_ClassVersion = 1;
		/// <summary>
		/// Static, so one value is shared by every instance, yet each saved descriptor writes it
		/// and loading any descriptor overwrites it for all.
		/// </summary>
		private static bool m_UseContourTranslationTable = true;

		private string m_Name;
		private bool m_Enabled = true;

		private bool m_CountPopulation = false;
		private bool m_ShowFSLabel = true;
		private bool m_ShowNameLabel = true;
		private IPropagationModelProperties m_PropagationProperties;
		private PropagationTerrainDescriptor m_PropagationTerrainDescriptor;
		private IContourDescriptor m_ContourDescriptor;
		private CollectionDataHolder m_DataSetHolder;
		/// <summary>
		/// Default level of 37 dBµ, kept until a constructor or SetupDefaults replaces it.
		/// </summary>
		private dBµ m_CountourLevel = (dBµ)37.0;
		private bool m_AutoContourLevel = true;
		private bool m_DrawContourLevel = true;
		/// <summary>
		/// NaN until set; LimitString formats it and parses text back into it.
		/// </summary>
		private Kilometer m_Limit = (Kilometer)double.NaN;
		private int m_NumContourRadialsEnum = 360;

		private PolyLineDrawingProperties m_ContourDrawingProperties = new PolyLineDrawingProperties(true);

		protected System.Drawing.Font m_DrawingFont = new System.Drawing.Font("Tahoma", 12.0f);

		private Band m_Band = (Band)(string)null;

		/// <summary>
		/// Both variabilities are NaN until Initialize or deserialization sets them; their
		/// accessors then sync them with chart-based properties.
		/// </summary>
		private double m_LocationVariability = double.NaN;
		private double m_TimeVariability = double.NaN;
		
		[Browsable(false)]
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		[Description("Is the Contour Enabled"), PropertyGridOrder(0), Category("Contour"), DisplayName("Enabled"), Browsable(true)]
		public bool Enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		[Browsable(false)]
		public dBµ CountourLevel
		{
			get { return m_CountourLevel; }
			set { m_CountourLevel = value; }
		}

		[Browsable(false)]
		public bool AutoContourLevel
		{
			get { return m_AutoContourLevel; }
			set { m_AutoContourLevel = value; }
		}

		[Description("Field Strength Level of the contour"), Category("Contour"), PropertyGridOrder(1), Browsable(true), DisplayName("FS Level")]
		public string CountourLevelString
		{
			get
			{
				// Bands are compared through their string form. A non-empty band makes the
				// conversion use its frequency, otherwise the default unit conversion is used. The
				// setter always passes m_Band.Frequency.
				if ((string)m_Band != (string)Band.Empty)
				{
					return LibCore.DefaultUnits.Convert(m_CountourLevel, m_Band.Frequency);
				}
				else
				{
					return LibCore.DefaultUnits.Convert(m_CountourLevel);
				}
			}
			set
			{
				this.CountourLevel = LibCore.DefaultUnits.ConvertTodBu(value, m_Band.Frequency);
			}
		}

		public bool DrawContourLevel
		{
			get { return m_DrawContourLevel; }
			set { m_DrawContourLevel = value; }
		}
		
		[Browsable(false)]
		public Kilometer Limit
		{
			get { return m_Limit; }
			set { m_Limit = value; }
		}

		[Category("Contour"), PropertyGridOrder(2)]
		[Description("Limiting Distance"), Browsable(true), DisplayName("Limit Distance")]
		public string LimitString
		{
			get { return LibCore.DefaultUnits.Convert(Limit); }
			set { Limit = Kilometer.Parse(value); }
		}

		[PropertyGridOrder(3), TypeConverter(typeof(NumberOfRadialsPullDownList))]
		[Description("Number of Radials to be calculated"), Category("Contour"), DisplayName("Number of Radials"), Browsable(true)]
		public int NumContourRadialsEnum
		{
			get { return m_NumContourRadialsEnum; }
			set { m_NumContourRadialsEnum = value; }
		}

		[PropertyGridOrder(5), DisplayName("Count Population"), Browsable(true), Description("Enable Population Counting"), Category("Contour")]
		public bool CountPopulation
		{
			get { return m_CountPopulation; }
			set { m_CountPopulation = value; }
		}

		[Category("Contour"), DisplayName("Show FS Level Label"), PropertyGridOrder(6), Description("Show or Hide FS Level Label"), Browsable(true)]
		public bool ShowFSLabel
		{
			get { return m_ShowFSLabel; }
			set { m_ShowFSLabel = value; }
		}
		
		[DisplayName("Show Contour Name Label"), Browsable(true), PropertyGridOrder(7), Description("Show or Hide Contour Name Label"), Category("Contour")]
		public bool ShowNameLabel
		{
			get { return m_ShowNameLabel; }
			set { m_ShowNameLabel = value; }
		}
		[PropertyGridOrder(8), Description("Propagation Model Properties"), Category("Contour"), DisplayName("Propagation Model"), Browsable(true)]
		public IPropagationModelProperties PropagationModelProperties
		{
			get { return m_PropagationProperties; }
			set { m_PropagationProperties = value; }
		}

		[Browsable(true), Description("Terrain Properties"), Category("Contour"), DisplayName("Terrain Properties"), PropertyGridOrder(9)]
		public PropagationTerrainDescriptor PropagationTerrainDescriptor
		{
			get { return m_PropagationTerrainDescriptor; }
			set { m_PropagationTerrainDescriptor = value; }
		}

		[Browsable(true), Description("Drawing Properties for the contour:\r\n - Line color, width and type\r\n - Fill Brush color and style\r\n - Label Font")]
		[Category("Graphics")]
		[DisplayName("Drawing Properties")]
		[PropertyGridOrder(10)]
		public PolyLineDrawingProperties ContourDrawingProperties
		{
			get { return m_ContourDrawingProperties; }
			set { m_ContourDrawingProperties = value; }
		}

		[DisplayName("Font Properties"), Browsable(true), Category("Graphics"), Description("Font used for drawing contour labels.")]
		public Font Font
		{
			get { return m_DrawingFont; }
			set { m_DrawingFont = value; }
		}

		[Browsable(false)]
		public double LocationVariability
		{
			get
			{
				// The cache is refreshed on every read: chart-based properties supply their value,
				// and any other or null model gives 50. So for such models a value stored earlier
				// by the setter is not returned.
				ChartBasedPropagationProperties chartProperties = m_PropagationProperties as ChartBasedPropagationProperties;
				if (chartProperties != null)
					m_LocationVariability = chartProperties.LocationVariability;
				else
					m_LocationVariability = 50;
				return m_LocationVariability;
			}
			set
			{
				// The value is cached first and then pushed into chart-based properties when the
				// model is of that type.
				ChartBasedPropagationProperties chartProperties = m_PropagationProperties as ChartBasedPropagationProperties;
                m_LocationVariability = value;
				if (chartProperties != null)
					chartProperties.LocationVariability = m_LocationVariability;
			}
		}

		[Browsable(false)]
		public double TimeVariability
		{
			get
			{
				// Same rule as LocationVariability: chart-based properties supply the value, and
				// any other or null model gives 50.
				ChartBasedPropagationProperties chartProperties = m_PropagationProperties as ChartBasedPropagationProperties;
				if (chartProperties != null)
					m_TimeVariability = chartProperties.TimeVariability;
				else
					m_TimeVariability = 50;
				return m_TimeVariability;
			}
			set
			{
				ChartBasedPropagationProperties chartProperties = m_PropagationProperties as ChartBasedPropagationProperties;
				m_TimeVariability = value;
				if (chartProperties != null)
					chartProperties.TimeVariability = m_TimeVariability;
			}
		}
		[Browsable(false)]
		public Color InnerColor
		{
			get
			{
				// White is the fallback when there are no drawing properties; the setter then does
				// nothing.
				if (m_ContourDrawingProperties == null)
					return Color.White;
				return m_ContourDrawingProperties.InnerPenColor;
			}
			set
			{
				if (m_ContourDrawingProperties != null)
					m_ContourDrawingProperties.InnerPenColor = value;
			}
		}

		[Browsable(false)]
		public Type ContourClassType
		{
			get
			{
				// Reports PropagationContour as the contour class that goes with this descriptor.
				return typeof(PropagationContour);
			}
		}
		[Browsable(false)]
		public Color OuterColor
		{
			get
			{
				if (m_ContourDrawingProperties == null)
					return Color.White;
				return m_ContourDrawingProperties.OuterPenColor;
			}
			set
			{
				if (m_ContourDrawingProperties != null)
					m_ContourDrawingProperties.OuterPenColor = value;
			}
		}

		public PropagationContourDescriptor(string a_Country, Band a_Band)
		{
			// The band is stored before Initialize because the chart-based properties created
			// there are built from m_Band.
			m_Band = a_Band;
			Initialize(a_Country, a_Band);
		}

		/// <summary>
		/// Constructs a Descriptor based on a given CountourLevel
		/// and a PropagationChartsGroup
		/// </summary>
		public PropagationContourDescriptor(dBµ a_ContourLevel, string a_PropagationChartsGroup)
		{
			// Time variability is fixed at 50 here, and m_Band keeps its initial value.
			Initialize(a_PropagationChartsGroup, a_ContourLevel, 50);
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public PropagationContourDescriptor(PropagationContourDescriptor rhs)
		{
			// Field initializers run before this body, then ObjectHelper.DeepCopy is given this
			// instance and rhs.
			ObjectHelper.DeepCopy(this, rhs);
		}

		/// <summary>
		/// Finds the translation entry for the country and band index, then passes its chart group,
		/// level in dBµ and time percent to the other Initialize.
		/// </summary>
		private void Initialize(string a_Country, Band a_Band)
		{
			//
			// Look at the country, and the frequency to select chart group
			// and the appropriate level
			//
			ContourTranslation ct = ContourTranslationTable.GetContourTranslation(a_Country, a_Band.BandIndex);
			// On a failed lookup the error is logged and the descriptor keeps its defaults. The
			// propagation properties, terrain descriptor and name stay null, and the level stays
			// 37 dBµ.
			if (ct == null)
			{
				Log.Error("Cannot access the contour Translation table");
				return;
			}

			string propagationChartsGroup = ct.ContourChartsGroup;
			double level = ct.LevelDbu;
			double timePercent = ct.TimePercent;

			Initialize(propagationChartsGroup, (dBµ)level, timePercent);
		}

		private void Initialize(string a_PropagationCharsGroup, dBµ a_Level, double a_TimeVariability)
		{
			// A null or empty chart group falls back to "FCC".
			if (String.IsNullOrEmpty(a_PropagationCharsGroup))
				a_PropagationCharsGroup = "FCC";

			// m_Band holds the constructor's band argument, or the field's initial value when the
			// descriptor was built from a chart group.
			m_PropagationProperties = new ChartBasedPropagationProperties(m_Band);

			ChartBasedPropagationProperties chartProperties = m_PropagationProperties as ChartBasedPropagationProperties;
			chartProperties.PropagationChartsGroup = a_PropagationCharsGroup; // init propagation method !!!
			
			// The level is taken as given and location variability is read from the chart
			// properties after their group is set. Time variability comes from the caller and is
			// pushed into them. The name becomes the group plus " Loc|Time ", e.g. "FCC Loc|Time
			// ".
			m_CountourLevel = a_Level;
			m_LocationVariability = chartProperties.LocationVariability;
			m_TimeVariability = a_TimeVariability;
			chartProperties.TimeVariability = a_TimeVariability;
			
			// Sets the name
            m_Name = a_PropagationCharsGroup + " Loc|Time ";

			// Every initialized descriptor gets its own new terrain descriptor.
			Initialize_Terrain();
		}

		private void Initialize_Terrain()
		{
			m_PropagationTerrainDescriptor = new PropagationTerrainDescriptor();
		}

		object ICloneable.Clone()
		{
			// The untyped clone returns the same copy as the typed Clone.
			return Clone();
		}

		public PropagationContourDescriptor Clone()
		{
			// Copies through the copy constructor, so both Clone methods behave the same.
			return new PropagationContourDescriptor(this);
		}

		/// <summary>
		/// Serialization
		/// </summary>
		public PropagationContourDescriptor(SerializationInfo info, StreamingContext context)
		{
			// Every key read here must match a key written by GetObjectData.
			SerializationData data = new SerializationData(info);

			int a_ClassVersion = data.GetInt32("c_ClassVersion");

			// A failing read is logged and ends loading, but the object is still created. Fields
			// after the failing key keep their initializer values. The font and
			// m_ContourDescriptor are never stored, so after loading the font is Tahoma 12.
			try
			{
				m_Name = data.GetString("m_Name");
				m_Enabled = data.GetBool("m_Enabled");

				// Set through the property, which has the same effect as writing the field.
				CountourLevel = (dBµ)data.Get("m_CountourLevel");
				m_DrawContourLevel = data.GetBool("m_DrawContourLevel");
				m_Limit = (Kilometer)data.Get("m_Limit");
				m_LocationVariability = (double)data.Get("m_LocationVariability");
				m_TimeVariability = (double)data.Get("m_TimeVariability");
				m_NumContourRadialsEnum = data.GetInt32("m_NumContourRadialsEnum");
				// Loading overwrites the static flag shared by all descriptors.
				m_UseContourTranslationTable = data.GetBool("m_UseContourTranslationTable");
				m_CountPopulation = data.GetBool("m_CountPopulation");
				m_ShowFSLabel = data.GetBool("m_ShowFSLabel");
				m_ShowNameLabel = data.GetBool("m_ShowNameLabel");
				// The as-casts give null when a stored object is missing or of another type,
				// rather than throwing.
				m_PropagationProperties = data.Get("m_PropagationProperties") as IPropagationModelProperties;
				m_PropagationTerrainDescriptor = data.Get("m_PropagationTerrainDescriptor") as PropagationTerrainDescriptor;
				m_DataSetHolder = data.Get("m_DataSetHolder") as CollectionDataHolder;
				m_ContourDrawingProperties = data.Get("m_ContourDrawingProperties") as LibControls.PolyLineDrawingProperties;

				// Unlike the as-casts above, this direct cast throws on a missing value, which the
				// catch below logs.
				m_Band = (Band)data.Get("m_Band");
				m_AutoContourLevel = data.GetBool("m_AutoContourLevel");
			}
			catch (System.Exception e)
			{
				LibCore.Log.Error("Exception thrown during deserialization of PropagationContourDescriptor", e);
			}
		}

		/// <summary>
		/// Serialization
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{

			// The version is written first. Each key added below needs a matching read in the
			// deserialization constructor, or the loaded descriptor keeps defaults for it.
			info.AddValue("c_ClassVersion", c_ClassVersion);

			info.AddValue("m_Name", m_Name);
			info.AddValue("m_Enabled", m_Enabled);

			info.AddValue("m_CountourLevel", m_CountourLevel);
			info.AddValue("m_DrawContourLevel", m_DrawContourLevel);
			info.AddValue("m_Limit", m_Limit);
			info.AddValue("m_LocationVariability", m_LocationVariability);
			info.AddValue("m_TimeVariability", m_TimeVariability);
			info.AddValue("m_NumContourRadialsEnum", m_NumContourRadialsEnum);
			info.AddValue("m_UseContourTranslationTable", m_UseContourTranslationTable);
			info.AddValue("m_CountPopulation", m_CountPopulation);
			info.AddValue("m_ShowFSLabel", m_ShowFSLabel);
			info.AddValue("m_ShowNameLabel", m_ShowNameLabel);
			info.AddValue("m_PropagationProperties", m_PropagationProperties);
			info.AddValue("m_PropagationTerrainDescriptor", m_PropagationTerrainDescriptor);
			info.AddValue("m_DataSetHolder", m_DataSetHolder);
			info.AddValue("m_ContourDrawingProperties", m_ContourDrawingProperties);
			info.AddValue("m_Band", m_Band);
			info.AddValue("m_AutoContourLevel", m_AutoContourLevel);
		}

		/// <summary>
		/// Setups defaults
		/// </summary>
		public void SetupDefaults(Band a_Band)
		{
			//
			// General Contour Defaults
			//
			m_CountourLevel = a_Band.DefDB;
		}

	}
}
