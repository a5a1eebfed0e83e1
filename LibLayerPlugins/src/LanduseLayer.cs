/*
 * Shows a landuse raster on the map: a GeoMatrixF of values is painted through a ColorScale that
 * wraps a ColorTable, and both are offered to the property grid under the Matrix category.
 * Initialize builds a default 200 by 200 lat/lon grid and a default color table unless the init
 * parameters supply them, and it takes the layer name from any DataSource among those parameters.
 * Changes to the layer's extent or step are copied into the matrix's own coordinate system so that
 * layer and matrix stay aligned. Draw hands the matrix and scale to DrawMatrix, and
 * GetDataAtPosition reads the matrix value under the mouse.
 */
using System;
using System.Windows.Forms;

using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;

using LibCore.Geo;
using LibCore.Geometry;
using LibPointCollections.Geo;
using LibPointCollections.CoordinateSystems;
using LibPluginInterfaces.Layer;
using LibPluginInterfaces;
using LibControls.Maps;

using LibCore;
using LibCore.Helpers;
using LibCore.Data;

using LibRasterEngine;

namespace LibLayerPlugins
{
    #region RasterLayer

    /// <summary>
    /// Visualization of landuse layers.
    /// </summary>
    [MapLayerDisplayable(true, "Landuse Layer", false)]
    public class LanduseLayer : Layer
    {

        #region private variables

        /// <summary>
        /// Maps matrix values to colors. The ColorTable setter replaces it as a whole rather than
        /// editing it in place, and Draw passes it to DrawMatrix.
        /// </summary>
        LibCore.ColorScale m_ColorScale;

        /// <summary>
        /// Raster values being shown. The extent and step overrides below write into its coordinate
        /// system, so it must be non-null before the layer's extent or step changes.
        /// </summary>
        GeoMatrixF m_AreaMatrix;

        
        #endregion

        #region public events
        /// <summary>
        /// Raised with null event args by FireForceRedrawEvent.
        /// </summary>
        public event EventHandler ForeceRedrawEvent;

        /// <summary>
        /// Raised when the ColorTable setter swaps in a new scale, with the old and new ColorScale
        /// carried in ValueChangedEventArgs.
        /// </summary>
        public event EventHandler ColorScaleChanged;
        #endregion

        #region protected methods

        protected void FireForceRedrawEvent()
        {
            // Nothing happens when no handler is attached.
            if (ForeceRedrawEvent != null)
                ForeceRedrawEvent(this, null);
        }

        protected void FireColorScaleChangedEvent(LibCore.EventArguments.ValueChangedEventArgs a_EventArgs)
        {
            // Reports this layer as the sender.
            FireColorScaleChangedEvent(this, a_EventArgs);
        }

        protected void FireColorScaleChangedEvent(Layer a_EventSender, LibCore.EventArguments.ValueChangedEventArgs a_EventArgs)
        {
            // Passes the event's current handler list to EventHelper.FireEvent, so a caller can
            // name a sender other than this layer.
            EventHelper.FireEvent(ColorScaleChanged, a_EventSender, a_EventArgs);
        }
        #endregion


        #region public properties
        /// <summary>
        /// Hidden from the property grid, which edits colors through ColorTable instead.
        /// </summary>
        [Browsable(false)]
        public LibCore.ColorScale ColorScale
        {
            get { return this.m_ColorScale; }
            // Moves handler registration from the old scale to the new one. Unlike the ColorTable
            // setter, it neither raises ColorScaleChanged nor calls Redraw.
            set
            {
                EventHelper.UnregisterEventHandlers(m_ColorScale, this);

                m_ColorScale = value;

                EventHelper.RegisterEventHandlers(m_ColorScale, this);
            }
        }




        /// <summary>
        /// Property-grid view of the scale's table, edited in a modal ColorTableEditor.
        /// </summary>
        [System.ComponentModel.DisplayName("Color Table"),
        System.ComponentModel.Description("Color Table associated with the Landuse Matrix"),
        Editor(typeof(LibControls.UIModalEditor), typeof(UITypeEditor)),
        UIEditor("LibControls.Editors.ColorTableEditor"),
        System.ComponentModel.Category("Matrix"),
        System.ComponentModel.Browsable(true)]
        public override ColorTable ColorTable
        {
            get
            {
                // Stays null until a scale has been set.
                if (this.m_ColorScale == null)
                {
                    return null;
                }
                return this.m_ColorScale.ColorTable;
            }
            set
            {
                if (this.m_ColorScale != null)
                {
                    EventHelper.UnregisterEventHandlers(this.m_ColorScale, this);
                }
                // A new ColorScale is built from the table on every set, so the previous scale
                // object is only detached and is not modified.
                LibCore.ColorScale colorScale = new LibCore.ColorScale(value);

                // The event args are built before the field changes, so OldValue is the previous
                // scale (possibly null) and NewValue is the new one.
                LibCore.EventArguments.ValueChangedEventArgs eventArgs = new LibCore.EventArguments.ValueChangedEventArgs(this.m_ColorScale, colorScale);
                this.m_ColorScale = colorScale;
                EventHelper.RegisterEventHandlers(this.m_ColorScale, this);
                // Listeners are notified only after the new scale is stored and registered, so a
                // handler that reads ColorTable sees the new table.
                FireColorScaleChangedEvent(eventArgs);

                // Repaint so the new colors show.
                this.Redraw();

            }
        }


        /// <summary>
        /// Edited through a modal GeoMatrixEditor in the property grid.
        /// </summary>
        [System.ComponentModel.Editor(typeof(LibControls.UIModalEditor), typeof(UITypeEditor)),
        UIEditor("LibControls.Editors.GeoMatrixEditor","Matrix Editor",true),
        System.ComponentModel.Browsable(true),
        System.ComponentModel.Category("Matrix"),
        System.ComponentModel.Description("Landuse Matrix Data"),
        System.ComponentModel.DisplayName("Landuse Matrix")]
        public GeoMatrixF AreaMatrix
        {
            get { return this.m_AreaMatrix; }
            // Moves handler registration from the old matrix to the new one. Setting the matrix
            // does not redraw by itself.
            set
            {
                LibCore.Helpers.EventHelper.UnregisterEventHandlers(m_AreaMatrix, this);

                m_AreaMatrix = value;
                
                LibCore.Helpers.EventHelper.RegisterEventHandlers(m_AreaMatrix, this);
            }
        }

 

        #endregion

        #region Sets the coordinate system of the current layer

        /// <summary>  
        /// Sets the coordinate system of the layer and of its matrix. 
        /// </summary>  
        public override LibPointCollections.CoordinateSystems.CoordinateSystem CoordinateSystem
        {
            set
            {
                // The matrix gets the same system first. A value that is not a
                // LatLonCoordinateSystem reaches the matrix as null because of the as cast.
                if (this.m_AreaMatrix != null)
                {
                    this.m_AreaMatrix.CoordinateSystem = value as LatLonCoordinateSystem;
                }
                base.CoordinateSystem = value;
            }
        }
        #endregion


        #region Layer Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public LanduseLayer()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="a_SourceLayer">Layer to be copied.</param>
        public LanduseLayer(LanduseLayer a_SourceLayer)
            : base(a_SourceLayer)
        {
            // Takes the source's scale and matrix fields as they are, without the handler
            // registration that the property setters perform.
            m_ColorScale = a_SourceLayer.m_ColorScale;
            m_AreaMatrix = a_SourceLayer.m_AreaMatrix;
        }

        public LanduseLayer(string a_Name)
            : base(a_Name)
        {
        }


        /// <summary>
        /// ColorTable is set before AreaMatrix, and both go through their setters, so
        /// ColorScaleChanged fires and Redraw runs during construction.
        /// </summary>
        public LanduseLayer(GeoMatrixF a_Matrix, LibCore.ColorTable a_ColorTable, string a_Name, byte a_Alpha, bool a_Visible)
            : base(a_Name, a_Alpha, a_Visible)
        {
            this.ColorTable = a_ColorTable;
            this.AreaMatrix = a_Matrix;
        }
        #endregion

        #region Private Data

        #region protected methods

        protected void OnMatrixChanged(object a_Sender, EventArgs a_EventArgs)
        {
            // Repaint whenever the matrix reports a change.
            this.Redraw();
        }
        #endregion

        #region protected override void OnAreaExtentChanged(BoundingBox a_OldAreaExtent)
        /// <summary>
        /// Copies the layer's new bounding box into the matrix's coordinate system; the old extent
        /// is not used.
        /// </summary>
        protected override void OnAreaExtentChanged(BoundingBox a_OldAreaExtent)
        {
            ((LibPointCollections.CoordinateSystems.CoordinateSystem)this.m_AreaMatrix.CoordinateSystem).AsBoundingBox = this.CoordinateSystem.AsBoundingBox;
        }
        #endregion

        #region protected override void OnStepChanged(double a_OldXStep, double a_OldYStep)

        /// <summary>
        /// Copies only the layer's X and Y steps into the matrix's coordinate system.
        /// </summary>
        protected override void OnStepChanged(double a_OldXStep, double a_OldYStep)
        {
            ((LibPointCollections.CoordinateSystems.CoordinateSystem)this.m_AreaMatrix.CoordinateSystem).SetStep(this.CoordinateSystem.XStep, this.CoordinateSystem.YStep);
        }
        #endregion

        #region protected override void OnAreaExtentAndStepChanged(BoundingBox a_OldAreaExtent, double a_OldXStep, double a_OldYStep)

        protected override void OnAreaExtentAndStepChanged(BoundingBox a_OldAreaExtent, double a_OldXStep, double a_OldYStep)
        {
            ((LibPointCollections.CoordinateSystems.CoordinateSystem)this.m_AreaMatrix.CoordinateSystem).SetAreaExtentAndStep(this.CoordinateSystem.AsBoundingBox, this.CoordinateSystem.XStep, this.CoordinateSystem.YStep);
            // Extent and step are set on the matrix in one call before the base class reacts; the
            // two single-change overrides above do not call the base.
            base.OnAreaExtentAndStepChanged(a_OldAreaExtent, a_OldXStep, a_OldYStep);
        }
        #endregion

        #region protected void OnColorScaleChanged(object a_Sender, EventArgs a_EventArgs)

        protected void OnColorScaleChanged(object a_Sender, EventArgs a_EventArgs)
        {
            // Repaint when the color scale reports a change.
            this.Redraw();
        }
        #endregion


        #region protected static DataRepository internalGetAllLayerDataSources

        /// <summary>  
        /// Returns the data repository holding the landuse data sources. 
        /// </summary>
        protected static DataRepository internalGetAllLayerDataSources()
        {
            // Looks up the shared repository by its name on each call.
            DataRepository repository = DataRepository.Instance("Landuse");
            return repository;
        }
        #endregion

        #region public override bool Initialize()
        /// <summary>
        /// Builds a 200 by 200 lat/lon grid over the box spanned by the two corner points and an
        /// eight-level color table from 0 to 3000, then hands both to Initialize(params) and
        /// returns its result.
        /// </summary>
        public override bool Initialize()
        {
            string name = "Landuse";

            LatLon pointA = new LatLon(-74, 42);
            LatLon pointC = new LatLon(-73, 41);
            LatLonBoundingBox boundingBox = new LatLonBoundingBox(pointA, pointC);
            LatLonCoordinateSystem coordinateSystem = new LatLonCoordinateSystem(boundingBox, new Size(200,200), true);

            RasterMatrix rasterMatrix = new RasterMatrix(coordinateSystem, name);

            // Initialize(params) assigns Name again and falls back to this same name when no
            // DataSource is passed.
            this.Name = name;            
            LibCore.ColorTable colorTable = new LibCore.ColorTable();
            colorTable.AddLevel(new LibCore.ColorLevel(0.0f, Color.FromArgb(0, 128, 255), true));
            colorTable.AddLevel(new LibCore.ColorLevel(1.0f, Color.FromArgb(0, 128, 0), true));
            colorTable.AddLevel(new LibCore.ColorLevel(100.0f, Color.FromArgb(0, 255, 0), true));
            colorTable.AddLevel(new LibCore.ColorLevel(200.0f, Color.FromArgb(255, 255, 128), true));
            colorTable.AddLevel(new LibCore.ColorLevel(500.0f, Color.FromArgb(254, 146, 5), true));
            colorTable.AddLevel(new LibCore.ColorLevel(1000.0f, Color.FromArgb(200, 53, 50), true));
            colorTable.AddLevel(new LibCore.ColorLevel(2000.0f, Color.FromArgb(128, 128, 128), true));
            colorTable.AddLevel(new LibCore.ColorLevel(3000.0f, Color.FromArgb(255, 255, 255), true));
 
            return this.Initialize(rasterMatrix, colorTable);
        }
        #endregion
        #region public override bool Initialize(params object[] a_InitParams)

        public override bool Initialize(params object[] a_InitParams)
        {
            // Returns false before any parameter is applied if the base initialization fails.
            if (!base.Initialize(a_InitParams))
            {
                return false;
            }

            string name = null;
            
            // Parameters are matched by type. When several share a type the last one wins, and a
            // DataSource contributes only its name.
            foreach (object param in a_InitParams)
            {
                if (param is GeoMatrixF)
                {
                    // Uses the setter, so matrix handlers are registered.
                    this.AreaMatrix = param as GeoMatrixF;
                }
                else if (param is LibCore.ColorTable)
                {
                    this.ColorTable = param as LibCore.ColorTable;
                }
                else if (param is DataSource)
                {
                    name = ((DataSource)param).Name;
                }
            }

            // Falls back to the default name when no DataSource was passed.
            if (name == null)
                name = "Landuse";

            this.Name = name;
            // When no matrix was supplied, builds the same default grid as Initialize(), named
            // after the layer.
            if (this.AreaMatrix == null)
            {
                LatLon pointA = new LatLon(-74, 42);
                LatLon pointC = new LatLon(-73, 41);
                LatLonBoundingBox boundingBox = new LatLonBoundingBox(pointA, pointC);
                LatLonCoordinateSystem coordinateSystem = new LatLonCoordinateSystem(boundingBox, new Size(200, 200), true);

                this.AreaMatrix = new RasterMatrix(coordinateSystem, name);
            }
            // This default table lists 24 individual values from 0 to 99, each with its own color
            // and the flag false, unlike the eight-level table in Initialize().
            if (this.ColorTable == null)
            {
                LibCore.ColorTable colorTable = new LibCore.ColorTable();
                colorTable.AddLevel(new LibCore.ColorLevel(0, Color.FromArgb(255, 255, 255), false));
                colorTable.AddLevel(new LibCore.ColorLevel(1, Color.FromArgb(0, 255, 0), false));

                colorTable.AddLevel(new LibCore.ColorLevel(11, Color.FromArgb(82, 117, 168), false));
                colorTable.AddLevel(new LibCore.ColorLevel(12, Color.FromArgb(218, 232, 255), false));

                colorTable.AddLevel(new LibCore.ColorLevel(21, Color.FromArgb(232, 208, 208), false));
                colorTable.AddLevel(new LibCore.ColorLevel(22, Color.FromArgb(226, 157, 138), false));
                colorTable.AddLevel(new LibCore.ColorLevel(23, Color.FromArgb(248, 0, 0), false));
                colorTable.AddLevel(new LibCore.ColorLevel(24, Color.FromArgb(180, 0, 0), false));

                colorTable.AddLevel(new LibCore.ColorLevel(31, Color.FromArgb(189, 184, 170), false));
                colorTable.AddLevel(new LibCore.ColorLevel(32, Color.FromArgb(255, 255, 255), false));

                colorTable.AddLevel(new LibCore.ColorLevel(41, Color.FromArgb(113, 178, 106), false));
                colorTable.AddLevel(new LibCore.ColorLevel(42, Color.FromArgb(35, 108, 58), false));
                colorTable.AddLevel(new LibCore.ColorLevel(43, Color.FromArgb(191, 210, 154), false));

                colorTable.AddLevel(new LibCore.ColorLevel(51, Color.FromArgb(176, 149, 60), false));
                colorTable.AddLevel(new LibCore.ColorLevel(52, Color.FromArgb(213, 194, 135), false));
                
                colorTable.AddLevel(new LibCore.ColorLevel(71, Color.FromArgb(235, 235, 202), false));
                colorTable.AddLevel(new LibCore.ColorLevel(72, Color.FromArgb(210, 210, 129), false));
                colorTable.AddLevel(new LibCore.ColorLevel(73, Color.FromArgb(162, 202, 81), false));
                colorTable.AddLevel(new LibCore.ColorLevel(74, Color.FromArgb(130, 184, 157), false));

                colorTable.AddLevel(new LibCore.ColorLevel(81, Color.FromArgb(229, 224, 71), false));
                colorTable.AddLevel(new LibCore.ColorLevel(82, Color.FromArgb(181, 124, 51), false));

                colorTable.AddLevel(new LibCore.ColorLevel(90, Color.FromArgb(194, 224, 242), false));
                colorTable.AddLevel(new LibCore.ColorLevel(95, Color.FromArgb(124, 172, 197), false));
                colorTable.AddLevel(new LibCore.ColorLevel(99, Color.FromArgb(255, 255, 255), false));

                // Uses the setter, so ColorScaleChanged fires and the layer redraws.
                this.ColorTable = colorTable;
            }

            return true;
        }
        #endregion

        public override void Draw(Graphics a_Graphics)
        {
            // A hidden layer returns early and leaves m_Redraw unchanged.
            if (!this.Visible)
                return;
            // Clears the pending-redraw flag before painting.
            m_Redraw = false;
            DrawMatrix(a_Graphics, m_AreaMatrix, m_ColorScale);
        }

        #region public override object Clone()

        /// <summary>  
        /// Create a complete copy of the layer. 
        /// </summary>  
        /// <returns>
        /// A complete duplicate of the layer, unless the area could 
        /// not be copied, in which case this function has failed. 
        /// </returns>  
        public override object Clone()
        {
            // Built by the copy constructor, so the clone refers to the same matrix object as this
            // layer.
            return new LanduseLayer(this);
        }
        #endregion

        #endregion

        #region public override Collection GetDataAtPosition(MouseEventArgs a_EventArgs)

        /// <summary>
        /// Returns the data value corresponding to the point passed as an argument
        /// </summary>
        public override CollectionDataHolder GetDataAtPosition(MouseEventArgs a_EventArgs)
        {
            Collection collection = new Collection();

            // The mouse position becomes a coordinate through the matrix's coordinate system, not
            // the layer's, so AreaMatrix must be set here.
            PointD pointD = ((LibPointCollections.CoordinateSystems.CoordinateSystem)this.AreaMatrix.CoordinateSystem).GetCoordinate(new Point(a_EventArgs.X, a_EventArgs.Y));

            LatLon point = new LatLon(pointD);

            // Latitude and longitude are stored as formatted strings under fixed keys.
            collection.SetObject(point.ToStringLat(),
                "keyLat",
                "Latitude",
                "Latitude of the current point",
                null);

            collection.SetObject(point.ToStringLon(),
                "keyLon",
                "Longitude",
                "Longitude of the current point",
                null);

            if (m_AreaMatrix != null)
            {
                // The matrix value at that coordinate, stored as a float under its own key.
                float value = m_AreaMatrix.GetValue(pointD);
                collection.SetObject(value,
                    "keyRasterValue",
                    "Landuse",
                    "value at the current point",
                    null);
            }

            // Wraps the collection with a title and a description for display.
            CollectionDataHolder DataHolder = new CollectionDataHolder(collection, "Landuse Layer Data", "landuse layer data");
            return DataHolder;
        }
        #endregion

    }
    #endregion
}
