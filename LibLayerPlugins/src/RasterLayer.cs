/*
 * Shows a georeferenced float grid as a coloured raster map layer and reports the values under the
 * mouse. The grid and its colour scale live in two fields; setting either through its property
 * moves event-handler registration from the old object to the new one, and the ColorTable setter
 * also raises ColorScaleChanged and redraws. When the layer's coordinate system, extent or step
 * changes, or a grid is assigned, LoadRasterMatrix swaps the grid for one loaded by the layer name
 * over the grid's coordinate system. Layers whose name contains "Landuse" are read as integer
 * class grids, all others as elevations in metres.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using LibCore;
using LibCore.Data;
using LibCore.EventArguments;
using LibCore.Geo;
using LibCore.Geometry;
using LibCore.Graphics;
using LibCore.Helpers;
using LibCore.Units;

using LibControls.Maps;

using LibPointCollections.CoordinateSystems;
using LibPointCollections.Geo;

using LibGraphics.Drawing;

using LibRasterEngine;

using LibControls;

namespace LibLayerPlugins
{
	[MapLayerDisplayableAttribute( true, "Raster Layer", false ) ]
    public class RasterLayer : Layer
	{
		/// <summary>
		/// Wraps the active colour table; while it is null, ColorTable returns null and
		/// Initialize(params) builds a default table.
		/// </summary>
		private ColorScale m_ColorScale;
		/// <summary>
		/// Grid that is drawn and queried; LoadRasterMatrix may replace the instance, so a
		/// reference taken earlier can go stale.
		/// </summary>
		private GeoMatrixF m_AreaMatrix;

		public event EventHandler ForeceRedrawEvent;
		/// <summary>
		/// Passes null as the event arguments, so handlers must not read them.
		/// </summary>
		protected void FireForceRedrawEvent()
		{
			if (ForeceRedrawEvent != null)
			{
				ForeceRedrawEvent(this, null);
			}
		}

		/// <summary>
		/// In this class it is raised only by the ColorTable setter, with the old and new scale in
		/// a ValueChangedEventArgs; assigning ColorScale directly does not raise it.
		/// </summary>
		public event EventHandler ColorScaleChanged;
		protected void FireColorScaleChangedEvent( ValueChangedEventArgs a_EventArgs )
		{
			FireColorScaleChangedEvent( this, a_EventArgs );
		}

		/// <summary>
		/// Lets a caller name another layer as the sender while still raising this layer's event.
		/// </summary>
		protected void FireColorScaleChangedEvent( Layer a_EventSender, ValueChangedEventArgs a_EventArgs )
		{
			EventHelper.FireEvent( ColorScaleChanged, a_EventSender, a_EventArgs );
		}

		[Browsable( false ) ]
		public ColorScale ColorScale
		{
			[DebuggerStepThroughAttribute()]
			get { return m_ColorScale; }
			[DebuggerStepThroughAttribute()]
			set
			{
				// Handlers move from the old scale to the new one; this setter neither raises
				// ColorScaleChanged nor redraws.
				EventHelper.UnregisterEventHandlers( m_ColorScale, this );
				m_ColorScale = value;
				EventHelper.RegisterEventHandlers( m_ColorScale, this );
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("Matrix")]
		[System.ComponentModel.Description("Color Table associated with the Raster Matrix")]
		[System.ComponentModel.DisplayName("Color Table")]
		[UIEditor( "LibControls.Editors.ColorTableEditor" )]
		[System.ComponentModel.Editor(typeof(LibControls.UIModalEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public override ColorTable ColorTable
		{
			[DebuggerStepThroughAttribute()]
			get
			{
				// Null when no table or scale has been assigned yet.
				return m_ColorScale == null ? null : m_ColorScale.ColorTable;
			}
			[DebuggerStepThroughAttribute()]
			set
			{
				// Skips unregistering on the first assignment, when there is no scale yet.
				if( m_ColorScale != null )
				{
					EventHelper.UnregisterEventHandlers( m_ColorScale, this );
				}

				ColorScale newColorScale = new ColorScale( value );
				// Built before the field is overwritten so the arguments carry old then new; the
				// old scale is null on the first assignment.
				ValueChangedEventArgs e = new ValueChangedEventArgs( m_ColorScale, newColorScale );
				m_ColorScale = newColorScale;
				EventHelper.RegisterEventHandlers( m_ColorScale, this );
				// The event goes out after the new scale is registered and before the redraw, so
				// handlers already see the new scale in ColorScale.
				FireColorScaleChangedEvent( e );
				Redraw();
			}
		}

		[System.ComponentModel.Description( "Raster Matrix Data" )]
		[System.ComponentModel.DisplayName( "Raster Matrix" )]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Editor(typeof(LibControls.UIModalEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Category("Matrix")]
		[UIEditor( "LibControls.Editors.GeoMatrixEditor", "Matrix Editor", true )]
		public GeoMatrixF AreaMatrix
		{
			get { return m_AreaMatrix; }
			set
			{
				EventHelper.UnregisterEventHandlers( m_AreaMatrix, this );
				m_AreaMatrix = value;
				// Loading comes before registering because LoadRasterMatrix replaces m_AreaMatrix;
				// handlers attach to the loaded grid, not to the value passed in. A null value
				// skips loading and leaves the field null.
				LoadRasterMatrix();
				EventHelper.RegisterEventHandlers( m_AreaMatrix, this );				
			}
		}

		public override CoordinateSystem CoordinateSystem
		{
			[DebuggerStepThroughAttribute()]
			set
			{
				if( m_AreaMatrix != null )
				{
					// The `as` cast yields null when the value is not a LatLonCoordinateSystem,
					// and that null is then stored on the grid.
					m_AreaMatrix.CoordinateSystem = value as LatLonCoordinateSystem;
				}

				base.CoordinateSystem = value;
				// Runs after the base setter so the reload uses the grid's coordinate system
				// assigned just above.
				LoadRasterMatrix();
			}
		}

		protected void OnMatrixChanged( object a_Sender, EventArgs a_EventArgs )
		{
			Redraw();
		}

		protected override void OnAreaExtentChanged( BoundingBox a_OldAreaExtent )
		{
			// Expects a grid to be set. The layer's new bounds are copied into the grid's
			// coordinate system first, because LoadRasterMatrix reads the area from the grid, not
			// from the layer.
			m_AreaMatrix.CoordinateSystem.AsBoundingBox = CoordinateSystem.AsBoundingBox;
			LoadRasterMatrix();
		}

		protected override void OnStepChanged( double a_OldXStep, double a_OldYStep )
		{
			// Same pattern as the extent case: the new step goes into the grid's coordinate system
			// before the reload.
			m_AreaMatrix.CoordinateSystem.SetStep( CoordinateSystem.XStep, CoordinateSystem.YStep );
			LoadRasterMatrix();
		}

		protected override void OnAreaExtentAndStepChanged( BoundingBox a_OldAreaExtent, double a_OldXStep, double a_OldYStep )
		{
			m_AreaMatrix.CoordinateSystem.SetAreaExtentAndStep( CoordinateSystem.AsBoundingBox, CoordinateSystem.XStep, CoordinateSystem.YStep );
			LoadRasterMatrix();
			// The base handler runs only after the grid has been reloaded.
			base.OnAreaExtentAndStepChanged( a_OldAreaExtent, a_OldXStep, a_OldYStep );
		}

		protected void OnColorScaleChanged( object a_Sender, EventArgs a_EventArgs )
		{
			Redraw();
		}

		/// <summary>
		/// Starts from the raster engine's repository and adds one entry per terrain group, so
		/// groups appear as selectable sources alongside the raster data.
		/// </summary>
		protected static new DataRepository internalGetAllLayerDataSources()
		{
			DataRepository results = RasterEngine.Instance.RasterDataRepository;

			List<string> groupNames = RasterTerrain.Instance.GetGroups();
			
			// If there is a valid group then we need to add them into the repository
			if( groupNames != null )
			{
				foreach( string groupName in groupNames )
				{
					// The name of the source has a prefax of "Terrain "
					string sourceName = "Terrain " + groupName;
					// Existing keys are skipped, so a group "A" adds "Terrain A" only once,
					// however often this is called.
					if( !results.ContainsKey( sourceName ) )
					{
						// Since we want to be able to identify these later we are going to set them as remote
						RasterDataSource rasterData = new RasterDataSource( null, sourceName, true );
						results.Add( rasterData );
					}
				}
			}

			return results;
		}

		/// <summary>
		/// Builds a default 200 by 200 grid over a box one degree wide in each direction, picks a
		/// colour table from the name, and hands both to Initialize(params), which assigns them in
		/// the order it finds them.
		/// </summary>
		public override bool Initialize()
		{
			string name = "US 3 Second";
			LatLon topleft = new LatLon(-74, 42);
			LatLon bottomright = new LatLon(-73, 41);
			LatLonBoundingBox bounds = new LatLonBoundingBox(topleft, bottomright);
			LatLonCoordinateSystem coordinateSystem = new LatLonCoordinateSystem(bounds, new Size(200, 200), true);
			GeoMatrixF matrix = new GeoMatrixF(coordinateSystem);
			this.LoadRasterMatrix();

			this.Name = name;
			ColorTable colorTable = new ColorTable();
			// The land-use table gives each class code its own colour with the flag off; the other
			// table spreads eight levels from 0 to 3000 with the flag on.
			if (this.Name.Contains("Landuse") == true)
			{
				colorTable.AddLevel(new ColorLevel(00, Color.FromArgb(255, 255, 255), false));
				colorTable.AddLevel(new ColorLevel(1, Color.FromArgb(0, 255, 000), false));
				colorTable.AddLevel(new ColorLevel(11, Color.FromArgb(52479), false));
				colorTable.AddLevel(new ColorLevel(12, Color.FromArgb(52479), false));
				colorTable.AddLevel(new ColorLevel(21, Color.FromArgb(11184640), false));
				colorTable.AddLevel(new ColorLevel(22, Color.FromArgb(16764108), false));
				colorTable.AddLevel(new ColorLevel(23, Color.FromArgb(13395609), false));
				colorTable.AddLevel(new ColorLevel(24, Color.FromArgb(16711782), false));
				colorTable.AddLevel(new ColorLevel(31, Color.FromArgb(16776960), false));
				colorTable.AddLevel(new ColorLevel(32, Color.FromArgb(14409834), false));
				colorTable.AddLevel(new ColorLevel(41, Color.FromArgb(10079283), false));
				colorTable.AddLevel(new ColorLevel(42, Color.FromArgb(1154065), false));
				colorTable.AddLevel(new ColorLevel(43, Color.FromArgb(2078011), false));
				colorTable.AddLevel(new ColorLevel(51, Color.FromArgb(10092441), false));
				colorTable.AddLevel(new ColorLevel(52, Color.FromArgb(11254282), false));
				colorTable.AddLevel(new ColorLevel(71, Color.FromArgb(11251061), false));
				colorTable.AddLevel(new ColorLevel(72, Color.FromArgb(13348213), false));
				colorTable.AddLevel(new ColorLevel(73, Color.FromArgb(9355806), false));
				colorTable.AddLevel(new ColorLevel(74, Color.FromArgb(9355806), false));
				colorTable.AddLevel(new ColorLevel(81, Color.FromArgb(12606720), false));
				colorTable.AddLevel(new ColorLevel(82, Color.FromArgb(16624983), false));
				colorTable.AddLevel(new ColorLevel(90, Color.FromArgb(49315), false));
				colorTable.AddLevel(new ColorLevel(95, Color.FromArgb(53411), false));
				colorTable.AddLevel(new ColorLevel(99, Color.FromArgb(2947289), false));
			}
			else
			{
				colorTable.AddLevel( new ColorLevel( 0.0F, Color.FromArgb( 0, 128, 255 ), true ) );
				colorTable.AddLevel( new ColorLevel( 1.0F, Color.FromArgb( 0, 128, 0 ), true ) );
				colorTable.AddLevel( new ColorLevel( 100, Color.FromArgb( 0, 255, 0 ), true ) );
				colorTable.AddLevel( new ColorLevel( 200, Color.FromArgb( 255, 255, 128 ), true ) );
				colorTable.AddLevel( new ColorLevel( 500, Color.FromArgb( 254, 146, 5 ), true ) );
				colorTable.AddLevel( new ColorLevel( 1000, Color.FromArgb( 200, 53, 50 ), true ) );
				colorTable.AddLevel( new ColorLevel( 2000, Color.FromArgb( 128, 128, 128 ), true ) );
				colorTable.AddLevel( new ColorLevel( 3000, Color.FromArgb( 255, 255, 255 ), true ) );
			}

			// The matrix and table are matched by type inside Initialize(params), so their order
			// in the call does not matter.
			return this.Initialize( matrix, colorTable );
		}

		public RasterLayer() : base()
		{
		}

		public RasterLayer( RasterLayer a_SourceLayer ) : base( a_SourceLayer )
		{
			// Fields are assigned directly rather than through the setters, so no event handlers
			// are registered for the new layer and nothing is reloaded.
			m_ColorScale = a_SourceLayer.m_ColorScale;
			m_AreaMatrix = a_SourceLayer.m_AreaMatrix;
		}

		public RasterLayer( string a_Name ) : base( a_Name )
		{
		}

		public RasterLayer( GeoMatrixF a_Matrix, ColorTable a_ColorTable, string a_Name, byte a_Alpha, bool a_Visible ) : base( a_Name, a_Alpha, a_Visible )
		{
			// The table is set before the matrix, so the redraw triggered by the ColorTable setter
			// runs while no grid is assigned yet.
			ColorTable = a_ColorTable;
			AreaMatrix = a_Matrix;
		}

		public override bool Initialize(params object[] a_InitParams)
		{
			// Stops at once if the base layer rejects the parameters; nothing here is changed in
			// that case.
			if (!base.Initialize(a_InitParams))
			{
				return false;
			}

			string name = null;

			// Parameters are matched by type; when several share a type, the last one wins.
			// Assigning the table here already raises ColorScaleChanged and redraws.
			foreach (object param in a_InitParams)
			{
				if (param is GeoMatrixF)
				{
					this.AreaMatrix = (param as GeoMatrixF);
				}
				else if (param is ColorTable)
				{
					this.ColorTable = (param as ColorTable);
				}
				else if (param is DataSource)
				{
					name = ((DataSource)param).Name;
				}
			}

			// Without a DataSource the layer keeps a fixed default name.
			if (name == null)
			{
				name = "US 3 Second";
			}

			this.Name = name;
			if (m_AreaMatrix == null)
			{
				LatLon topleft = new LatLon(-74, 42);
				LatLon bottomright = new LatLon(-73, 41);
				LatLonBoundingBox bounds = new LatLonBoundingBox(topleft, bottomright);
				LatLonCoordinateSystem coordinateSystem = new LatLonCoordinateSystem(bounds, new Size(200, 200), true);
				this.AreaMatrix = new GeoMatrixF(coordinateSystem);
			}
			else
			{
				// Reassigning the same grid runs the setter again, so it is reloaded under the
				// name just set rather than the name the layer had when the grid was assigned in
				// the loop.
				this.AreaMatrix = m_AreaMatrix;
			}

			// Only filled in when no table came in the parameters; the choice depends on the final
			// Name.
			if (ColorTable == null)
			{
				ColorTable colorTable = new ColorTable();
				if (this.Name.Contains("Landuse") == true)
				{
					colorTable.AddLevel(new ColorLevel(00, Color.FromArgb(255, 255, 255), false));
					colorTable.AddLevel(new ColorLevel(1, Color.FromArgb(0, 255, 000), false));
					colorTable.AddLevel(new ColorLevel(11, Color.FromArgb(52479), false));
					colorTable.AddLevel(new ColorLevel(12, Color.FromArgb(52479), false));
					colorTable.AddLevel(new ColorLevel(21, Color.FromArgb(11184640), false));
					colorTable.AddLevel(new ColorLevel(22, Color.FromArgb(16764108), false));
					colorTable.AddLevel(new ColorLevel(23, Color.FromArgb(13395609), false));
					colorTable.AddLevel(new ColorLevel(24, Color.FromArgb(16711782), false));
					colorTable.AddLevel(new ColorLevel(31, Color.FromArgb(16776960), false));
					colorTable.AddLevel(new ColorLevel(32, Color.FromArgb(14409834), false));
					colorTable.AddLevel(new ColorLevel(41, Color.FromArgb(10079283), false));
					colorTable.AddLevel(new ColorLevel(42, Color.FromArgb(1154065), false));
					colorTable.AddLevel(new ColorLevel(43, Color.FromArgb(2078011), false));
					colorTable.AddLevel(new ColorLevel(51, Color.FromArgb(10092441), false));
					colorTable.AddLevel(new ColorLevel(52, Color.FromArgb(11254282), false));
					colorTable.AddLevel(new ColorLevel(71, Color.FromArgb(11251061), false));
					colorTable.AddLevel(new ColorLevel(72, Color.FromArgb(13348213), false));
					colorTable.AddLevel(new ColorLevel(73, Color.FromArgb(9355806), false));
					colorTable.AddLevel(new ColorLevel(74, Color.FromArgb(9355806), false));
					colorTable.AddLevel(new ColorLevel(81, Color.FromArgb(12606720), false));
					colorTable.AddLevel(new ColorLevel(82, Color.FromArgb(16624983), false));
					colorTable.AddLevel(new ColorLevel(90, Color.FromArgb(49315), false));
					colorTable.AddLevel(new ColorLevel(95, Color.FromArgb(53411), false));
					colorTable.AddLevel(new ColorLevel(99, Color.FromArgb(2947289), false));
				}
				else
				{
					colorTable.AddLevel(new ColorLevel(0.0F, Color.FromArgb(0, 128, 255), true));
					colorTable.AddLevel(new ColorLevel(1.0F, Color.FromArgb(0, 128, 0), true));
					colorTable.AddLevel(new ColorLevel(100, Color.FromArgb(0, 255, 0), true));
					colorTable.AddLevel(new ColorLevel(200, Color.FromArgb(255, 255, 128), true));
					colorTable.AddLevel(new ColorLevel(500, Color.FromArgb(254, 146, 5), true));
					colorTable.AddLevel(new ColorLevel(1000, Color.FromArgb(200, 53, 50), true));
					colorTable.AddLevel(new ColorLevel(2000, Color.FromArgb(128, 128, 128), true));
					colorTable.AddLevel(new ColorLevel(3000, Color.FromArgb(255, 255, 255), true));
				}
				
				this.ColorTable = colorTable;
			}
			


			return true;
		}

		/// <summary>
		/// Hidden layers return early and leave m_Redraw as it was; visible ones clear the
		/// pending-redraw flag before drawing the grid through the current scale.
		/// </summary>
		public override void Draw( Graphics a_Graphics )
		{
			if( !Visible )
			{
				return;
			}
			m_Redraw = false;
			DrawMatrix( a_Graphics, m_AreaMatrix, m_ColorScale );
		}

		public override object Clone()
		{
			// The copy shares the source's scale and grid fields through the copy constructor.
			return new RasterLayer( this );
		} 

		/// <summary>
		/// Latitude and longitude are reported whenever a matrix is set. Land-use layers add the class at the point,
		/// while other layers add the elevation and the matrix's minimum and maximum, converted
		/// from metres to the default units.
		/// </summary>
		public override CollectionDataHolder GetDataAtPosition( MouseEventArgs a_EventArgs )
		{
			string layerName = string.Empty;
			string elementName = string.Empty;

			LibCore.Data.Collection collection = new LibCore.Data.Collection();

			// With no grid the result holds an empty collection and empty layer and element names.
			if( m_AreaMatrix == null )
			{
				return new CollectionDataHolder( collection, layerName, elementName );
			}

			// Get the current point based on the mouse position
			PointD currentPoint = m_AreaMatrix.CoordinateSystem.GetCoordinate( new Point( a_EventArgs.X, a_EventArgs.Y ) );
			// Pixel position is turned into a map coordinate by the grid's own coordinate system,
			// then wrapped as a LatLon for display.
			LatLon currentLatLon = new LatLon( currentPoint );

			// Get the current latlon and string values
			collection.SetObject( currentLatLon.ToStringLat(), "keyLat", "Latitude", "Latitude of the current point", null );
			collection.SetObject( currentLatLon.ToStringLon(), "keyLon", "Longitude", "Longitude of the current point", null );

			// If the matrix is not null
			if( m_AreaMatrix != null )
			{
				if (Name.Contains("Landuse"))
				{
                    // The lookup is static, built once on first use and then shared by all
                    // instances. Codes and names are paired by position, so both arrays must keep
                    // the same length, and a repeated code would make Dictionary.Add throw.
                    if (m_LanduseTypesLookup == null)
                    {
                        m_LanduseTypesLookup = new Dictionary<int, string>();
                        for (int n = 0; n < l_LanduseTypes.Length; n++)
                        {
                            m_LanduseTypesLookup.Add(l_LanduseTypes[n], l_LanduseTypeNames[n]);
                        }
                    }
                    // The cast truncates toward zero, so a grid value of 21.9 is looked up as 21.
                    int landuseValue = (int)m_AreaMatrix.GetValue(currentPoint);

                    if (m_LanduseTypesLookup.ContainsKey(landuseValue) == true)
                    {
                        collection.SetObject(m_LanduseTypesLookup[landuseValue], "keyLanduseValue", "Landuse", "value at the current point", null);
                    }
                    else
                    {
                        // Codes missing from the lookup are shown as the bare integer.
                        collection.SetObject(landuseValue, "keyLanduseValue", "Landuse", "value at the current point", null);
    
                    }
					layerName = "Landuse Layer Data";
					elementName = "Landuse layer data";
				}
				else
				{
					// Put the current point in the collection
					float curval = m_AreaMatrix.GetValue( currentPoint );
					// The grid value is taken to be in metres; DefaultUnits.Convert turns it into
					// the display unit, so 100 becomes about 328 when that unit is feet.
					Meter meter = ( Meter )( double )curval;
					collection.SetObject( DefaultUnits.Convert( meter ), "keyRasterValue", "Elevation", "value at the current point", null );

					// Get the min and max values and set them in the collection
					float minval = 0, maxval = 0;
					// Min and max cover the whole grid, not just the point under the mouse.
					m_AreaMatrix.GetMinMaxValues( out minval, out maxval );
					Meter minMeter = ( Meter )( double )minval;
					Meter maxMeter = ( Meter )( double )maxval;
					collection.SetObject( DefaultUnits.Convert( minMeter ), "keyMinValue", "Min. Elevation", "Minimum Elevation within the raster matrix", null );
					collection.SetObject( DefaultUnits.Convert( maxMeter ), "keyMaxValue", "Max. Elevation", "Maximim Elevation within the raster matrix", null );
					layerName = "Terrain Layer Data";
					elementName = "Terrain layer data";
				}
			}

			CollectionDataHolder dataHolder = new CollectionDataHolder( collection, layerName, elementName );

			return dataHolder;
		}


        /// <summary>
        /// Replaces the grid with one loaded for the layer's Name over the current grid's
        /// coordinate system; with no grid it does nothing. It does not touch event handlers
        /// itself; the AreaMatrix setter registers them after calling it.
        /// </summary>
        public void LoadRasterMatrix()
        {
            if (m_AreaMatrix == null)
            {
                return;
            }

            m_AreaMatrix = RasterCompatibilityHelper.LoadMatrix(this.Name, m_AreaMatrix.CoordinateSystem);
        }



        /// <summary>
        /// Class codes, paired by index with l_LanduseTypeNames to build m_LanduseTypesLookup.
        /// </summary>
        private static int[] l_LanduseTypes = new int[]{ 1, 11, 12, 21, 22, 23, 24, 
																31, 32, 41, 42, 43, 51, 52, 71, 72, 
																73,
																74, 81, 82, 90, 91, 92, 93, 94, 95, 96, 
																97, 98, 99 };

        /// <summary>
        /// Display names in the same order as l_LanduseTypes; the name at position n is shown for
        /// the code at position n.
        /// </summary>
        private static string[] l_LanduseTypeNames = new string[]{  "No data",
																	"Open Water",
																	"Perennial Ice/Snow",
																	"Developed, Open Space",
																	"Developed, Low Intensity",
																	"Developed, Medium Intensity",
																	"Developed, High Intensity",
																	"Barren Land (Rock/Sand/Clay)",
																	"Unconsolidated Shore",
																	"Deciduous Forest",
																	"Evergreen Forest",
																	"Mixed Forest",
																	"Dwarf Scrub",
																	"Shrub/Scrub",
																	"Grassland/Herbaceous",
																	"Sedge/Herbaceous",
																	"Lichens",
																	"Moss",
																	"Pasture/Hay",
																	"Cultivated Crops",
																	"Woody Wetlands",
																	"Palustrine Forested Wetland",
																	"Palustrine Scrub/Shrub Wetland",
																	"Estuarine Forested Wetland",
																	"Estuarine Scrub/Shrub Wetland",
																	"Emergent Herbaceous Wetlands",
																	"Palustrine Emergent Wetland",
																	"Estuarine Emergent Wetland",
																	"Palustrine Aquatic Bed",
																	"Estuarine Aquatic Bed" };

        /// <summary>
        /// Lazily built in GetDataAtPosition and shared across all raster layers.
        /// </summary>
        private static Dictionary<int, string> m_LanduseTypesLookup = null;
	}
}
