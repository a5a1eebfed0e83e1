/*
 * Two map layers that draw a grid of float values through a color scale. MatrixLayer keeps a
 * source matrix and, on each Draw, resamples it into a second matrix laid out on the layer's own
 * coordinate system, looking each grid point up by longitude and latitude. PopulationLayer fills
 * its single matrix from the PopulationEngine singleton, and refills it only when the matrix is
 * empty or the layer's coordinate system has changed. Both layers move their event registration
 * through EventHelper whenever a matrix or color scale is swapped, and ask for a redraw when these
 * change. Both use the same coordinate system to turn a mouse position into a value for display.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

using LibCore;
using LibPointCollections.Geo;
using LibInterfaces;
using LibControls.Maps;
using LibCore.Geo;
using LibControls;
using LibPopulationEngine;
using LibCore.Data;
using LibPointCollections.CoordinateSystems;
using LibCore.Exceptions;
using LibCore.EventArguments;
using LibCore.Geometry;
using LibCore.Units;
using LibMapPoint;

namespace LibLayerPlugins
{
	/* ################################################## */
	/* ##################  MatrixLayer  ################# */
	/* ################################################## */

    /// <summary>
    /// A Layer that contains a color matrix.
    /// </summary>
    [Serializable]
    [MapLayerDisplayableAttribute(true, "Matrix Layer", false)]
	public class MatrixLayer:Layer
	{
		#region Private Data
            /// <summary>
            /// Keys that SetupLayerData reads from its parameter dictionary; indexing a Dictionary
            /// with an absent key throws KeyNotFoundException.
            /// </summary>
            public const string c_DataSourceMatrix = "DataSourceMatrix";
            public const string c_ColorTable = "ColorTable";

            /// <summary>
            /// NonSerialized, so the scale and both matrices are left out of serialization and come
            /// back null after deserialization until they are set again.
            /// </summary>
            [NonSerialized]
            protected ColorScale m_ColorScale = null;
            /// <summary>
            /// Grid built in the layer's coordinate system and refilled from m_DataSourceMatrix on
            /// each Draw; this is the grid that is actually painted.
            /// </summary>
            [NonSerialized]
            protected GeoMatrixF m_VisibleAreaMatrix = null;
            /// <summary>
            /// Matrix sampled by geographic position; its own grid need not match the layer's.
            /// </summary>
            [NonSerialized]
            protected GeoMatrixF m_DataSourceMatrix = null;
		#endregion

		#region Events

        /// <summary>
        /// Raised by the ColorTable setter with the previous scale and the new one.
        /// </summary>
        public event EventHandler ColorScaleChanged = null;

        protected void FireColorScaleChangedEvent(ValueChangedEventArgs a_EventArgs) { this.FireColorScaleChangedEvent((Layer)this, a_EventArgs); }
        protected void FireColorScaleChangedEvent(Layer a_EventSender, ValueChangedEventArgs a_EventArgs) { LibCore.Helpers.EventHelper.FireEvent(ColorScaleChanged, a_EventSender, a_EventArgs); }
		
		#endregion

		#region Public Member Functions

        /// <summary>
        /// The setter detaches this layer from the old scale and attaches it to the new one through
        /// EventHelper; unlike the ColorTable setter it raises no event and requests no redraw.
        /// </summary>
        [Browsable(false)]
        public ColorScale ColorScale
        {
            get { return m_ColorScale; }
            set
            {
                LibCore.Helpers.EventHelper.UnregisterEventHandlers(m_ColorScale, this);
                m_ColorScale = value;
                LibCore.Helpers.EventHelper.RegisterEventHandlers(m_ColorScale, this);
            }
        }

        [Category("Matrix"),
        Editor(typeof(UIModalEditor), typeof(UITypeEditor)),
        LibCore.UIEditor("LibControls.Editors.ColorTableEditor"),
        DisplayName("Color Table"), Browsable(true), Description("Color Table")]
        public override ColorTable ColorTable
        {
            get 
            {
                if (m_ColorScale == null) return null;
                return m_ColorScale.ColorTable; 
            }
            set { 

                if(m_ColorScale != null)
                    LibCore.Helpers.EventHelper.UnregisterEventHandlers(m_ColorScale, this);

                // Wraps the table in a new ColorScale instead of changing the current one. The
                // variable named old holds the new scale, and the event args carry the previous
                // scale, which may be null.
                ColorScale old = new ColorScale(value);
                ValueChangedEventArgs e = new ValueChangedEventArgs(m_ColorScale, old);

                m_ColorScale = old;

                LibCore.Helpers.EventHelper.RegisterEventHandlers(m_ColorScale, this);
                FireColorScaleChangedEvent(e);

                this.Redraw(); //after setting the new color table we must redraw the layer

            }
        }

        /// <summary>
        /// Exposes the grid that is painted. Draw overwrites its cells whenever DataSourceMatrix is
        /// set and not empty; otherwise a matrix assigned here is drawn as it stands.
        /// </summary>
        [DisplayName("Matrix")]
        [Browsable(true)]
        [Category("Matrix")]
        [Editor(typeof(UIModalEditor), typeof(UITypeEditor))]
        [UIEditor("LibControls.Editors.GeoMatrixEditor", "Matrix Editor", true)]
        [Description("Matrix")]
        public GeoMatrixF AreaMatrix

        {
            get { return m_VisibleAreaMatrix; }
            set 
            {
                LibCore.Helpers.EventHelper.UnregisterEventHandlers(m_VisibleAreaMatrix, this);
                m_VisibleAreaMatrix = value;
                LibCore.Helpers.EventHelper.RegisterEventHandlers(m_VisibleAreaMatrix, this);
            }
        }

        /// <summary>
        /// Setting the source triggers no redraw by itself; the next Draw resamples from it.
        /// </summary>
        public GeoMatrixF DataSourceMatrix
        {
            get { return m_DataSourceMatrix; }
            set
            {
                LibCore.Helpers.EventHelper.UnregisterEventHandlers(m_DataSourceMatrix, this);
                m_DataSourceMatrix = value;
                LibCore.Helpers.EventHelper.RegisterEventHandlers(m_DataSourceMatrix, this);
            }
        }

        /// <summary>
        /// Only the setter is overridden; the base getter stays. The new system is pushed into the
        /// visible grid before the base is updated. A system that is not a LatLonCoordinateSystem
        /// reaches the grid as null.
        /// </summary>
        public override CoordinateSystem CoordinateSystem
        {
            set
            {
                if (m_VisibleAreaMatrix != null)
                {
                    m_VisibleAreaMatrix.CoordinateSystem = value as LatLonCoordinateSystem;
                }
                base.CoordinateSystem = value;
            }
        }
		#endregion

		#region Constructors / Destructor

        public MatrixLayer() 
        {
        }

        /// <summary>
        /// The copy shares the color scale and source matrix objects with the original, because
        /// only the references are assigned. Its visible grid starts null and is built on its first
        /// Draw.
        /// </summary>
        public MatrixLayer(MatrixLayer a_SourceMatrixLayer) :
            base(a_SourceMatrixLayer)
        {
            m_ColorScale = a_SourceMatrixLayer.m_ColorScale;
            m_DataSourceMatrix = a_SourceMatrixLayer.m_DataSourceMatrix;
        }

        public MatrixLayer(string a_Name):
            base(a_Name) 
        {
        }


        /// <summary>
        /// ColorTable is assigned first, and its setter already calls Redraw before the source
        /// matrix is in place.
        /// </summary>
        public MatrixLayer(
            GeoMatrixF a_DataSourceMatrix,
            ColorTable a_ColorTable,
            string a_Name, byte a_Alpha, bool a_Visible) :
            base(a_Name, a_Alpha, a_Visible)
        {
            this.ColorTable = a_ColorTable;
            this.DataSourceMatrix = a_DataSourceMatrix;
        }

		#endregion
            
		#region Private Functions
        protected void OnMatrixChanged(object a_Sender, EventArgs a_EventArgs) 
        {
            this.Redraw(); 
        }

		#endregion
		#region Protected Functions
        /// <summary>
        /// Copies the layer's new bounding box into the visible grid's system. Unlike the combined
        /// handler below, it does not call the base method.
        /// </summary>
        protected override void OnAreaExtentChanged(BoundingBox a_OldAreaExtent)
        {
            //we must update the raster
            if (m_VisibleAreaMatrix != null)
            {
                m_VisibleAreaMatrix.CoordinateSystem.AsBoundingBox = this.CoordinateSystem.AsBoundingBox;
            }
        }

        protected override void OnStepChanged(double a_OldXStep, double a_OldYStep)
        {
            //we must update the raster
            if (m_VisibleAreaMatrix != null)
            {
                m_VisibleAreaMatrix.CoordinateSystem.SetStep(this.CoordinateSystem.XStep,
                    this.CoordinateSystem.YStep);
            }
        }

        /// <summary>
        /// Applies extent and step to the visible grid in one call, then lets the base react.
        /// </summary>
        protected override void OnAreaExtentAndStepChanged(LibPointCollections.CoordinateSystems.BoundingBox a_OldAreaExtent,
            double a_OldXStep, double a_OldYStep)
        {
            //we must update the raster
            if (m_VisibleAreaMatrix != null)
            {
                m_VisibleAreaMatrix.CoordinateSystem.SetAreaExtentAndStep(CoordinateSystem.AsBoundingBox,
                    CoordinateSystem.XStep, CoordinateSystem.YStep);
            }
            base.OnAreaExtentAndStepChanged(a_OldAreaExtent, a_OldXStep, a_OldYStep);
        }
        protected void OnColorScaleChanged(object a_Sender, EventArgs a_EventArgs) { this.Redraw(); }
        
        /// <summary>
        /// Returns null in every case.
        /// </summary>
        protected static DataRepository internalGetAllLayerDataSources()
        {
            DataRepository rep = null;
            return rep;
        }
		#endregion
        #region Public Member Functions


        /// <summary>
        /// The two-element array holds only nulls, which match none of the type tests, so
        /// base.Initialize alone decides the result and the name becomes "Matrix Layer".
        /// </summary>
        public override bool Initialize()
        {
            return Initialize(new object[2]);
        }

        /// <summary>
        /// Each parameter is matched by type, and for repeated types the last one wins. A
        /// DataSource contributes only its name, which decides whether the default name is applied;
        /// that name is never assigned to Name.
        /// </summary>
        public override bool Initialize(params object[] a_InitParams)
        {
            if (!base.Initialize(a_InitParams)) return false;

            string dsName = null;
            foreach (object param in a_InitParams)
            {
                if (param is GeoMatrixF)
                    this.AreaMatrix = param as GeoMatrixF;
                else if (param is ColorTable)
                    this.ColorTable = param as ColorTable;
                else if (param is DataSource)
                    dsName = (param as DataSource).Name;
            }
            if (dsName == null)
                Name = "Matrix Layer";
            return true;
        }


        /// <summary>
        /// Dropping the visible grid makes the next Draw build a new one for the new source. The
        /// properties are used instead of the fields so that handlers are registered and the
        /// ColorTable setter redraws.
        /// </summary>
        public override void SetupLayerData(Dictionary<string, object> a_Parameters)
        {
            m_VisibleAreaMatrix = null;
            DataSourceMatrix = a_Parameters[c_DataSourceMatrix] as GeoMatrixF;
            ColorTable = a_Parameters[c_ColorTable] as ColorTable;
        }


        /// <summary>
        /// Resamples the source into the visible grid, one lookup per grid point; for example, a
        /// system with 3 X points and 2 Y points makes 6 GetValue calls. Row y uses the latitude of
        /// index y and column x the longitude of index x.
        /// </summary>
        private void PrepareVisibleAreaMatrix()
        {
            // Returning here leaves the visible grid as it was, so Draw may still paint an older
            // grid or fill blank if it is null.
            if (m_DataSourceMatrix == null) return;
            if (m_DataSourceMatrix.IsEmpty) return;

            // Holding the lock on the source matrix serializes this pass with any other code that
            // locks the same object.
            lock (m_DataSourceMatrix)
            {
                if (m_VisibleAreaMatrix == null)
                {
                    m_VisibleAreaMatrix = new GeoMatrixF(CoordinateSystem as LatLonCoordinateSystem);
                }
                else m_VisibleAreaMatrix.CoordinateSystem = CoordinateSystem as LatLonCoordinateSystem;

                // Cells start as NaN, so they stay NaN if the pass below exits before writing
                // them.
                m_VisibleAreaMatrix.FillNaN();

                // The array is indexed [row, column], which means [y, x].
                float[,] matrixValues = m_VisibleAreaMatrix.Matrix;
                if (matrixValues == null) return;

                CoordinateSystem cSystem = m_VisibleAreaMatrix.CoordinateSystem;
                int numX = cSystem.NumXPoints, numY = cSystem.NumYPoints;
                LatLon pos = LatLon.Empty;
                for (int y = 0; y < numY; ++y)
                {
                    pos.Lat = cSystem.GetYCoordinate(y);
                    for (int x = 0; x < numX; ++x)
                    {
                        pos.Lon = cSystem.GetXCoordinate(x);
                        // GetValue takes longitude first, then latitude.
                        float val = m_DataSourceMatrix.GetValue(pos.Lon, pos.Lat);

                        matrixValues[y, x] = val;
                    }
                }
            }
        }

        /// <summary>
        /// Paints white at the layer's alpha over a rectangle sized by the grid's point counts, one
        /// pixel per grid point, starting at the origin.
        /// </summary>
        private void FillWithBlankColor(System.Drawing.Graphics a_Graphics)
        {
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(this.Alpha, Color.White)))
                a_Graphics.FillRectangle(brush, new Rectangle(0, 0, CoordinateSystem.NumXPoints,
                CoordinateSystem.NumYPoints));
        }
        #endregion
        
        /// <summary>
        /// Does nothing when hidden. m_Redraw is cleared before preparing, and the blank fill is
        /// used only when no visible grid exists after the prepare step.
        /// </summary>
        public override void Draw(System.Drawing.Graphics a_Graphics)
        {
            if (!Visible) return;
            m_Redraw = false;
            PrepareVisibleAreaMatrix();
            if (m_VisibleAreaMatrix == null)
                FillWithBlankColor(a_Graphics);
            else
                DrawMatrix(a_Graphics, m_VisibleAreaMatrix, m_ColorScale);
        }

        public override object Clone()
        {
            return new MatrixLayer(this);
        }

        /// <summary>
        /// Both guards return null. AreaMatrix is null until the first Draw that has a source. The
        /// mouse point is mapped to a map coordinate through the layer's coordinate system.
        /// </summary>
        public override CollectionDataHolder GetDataAtPosition(System.Windows.Forms.MouseEventArgs a_EventArgs)
        {
            if (this.AreaMatrix == null) return null;
            if (this.m_DataSourceMatrix == null) return null;
            
            Collection c = new Collection();
            CollectionDataHolder h = new CollectionDataHolder(c, this.Name + " Data", this.Name + "data");
            PointD memory = this.CoordinateSystem.GetCoordinate(new Point(a_EventArgs.X, a_EventArgs.Y));
            LatLon pos = new LatLon(memory);

            // When the source matrix has a Parent, GetAdditionalDataAtPosition is invoked on it by
            // name, with the position and the holder; otherwise the layer writes the raw value
            // itself.
            if (this.DataSourceMatrix.Parent != null)
            {
                LibCore.Log.Debug(this.DataSourceMatrix.Parent.GetType().Name);
                LibCore.Helpers.ObjectHelper.ExecuteMethod("GetAdditionalDataAtPosition", this.DataSourceMatrix.Parent, pos, h);
            }
            else
            {
                // The float value is widened to double and cast to dBµ, then formatted by
                // DefaultUnits.Convert and stored under the key "keyFS".
                dBµ v = (dBµ)(double)this.DataSourceMatrix.GetValue(memory);
                string v2 = DefaultUnits.Convert(v);
                c.SetObject(v2, "keyFS", "Matrix Data", "Matrix data at the current point", null);
            }
            return h;
        }
    }

	/* ################################################## */
	/* ##################  PopulationLayer  ################# */
	/* ################################################## */

    /// <summary>
    /// A Layer that contains a color matrix.
    /// </summary>
    [MapLayerDisplayableAttribute(true, "Population Layer", false)]
	public class PopulationLayer:Layer
	{
		#region Private Data
        private ColorScale m_ColorScale = null;
        private GeoMatrixF m_AreaMatrix = null;
        /// <summary>
        /// Passed to PopulationEngine on every fill; White until changed.
        /// </summary>
        private PopulationRaceEnum m_PopulationRaceFlags = PopulationRaceEnum.White;
		#endregion

		#region Events
        /// <summary>
        /// Raised with null event args by FireForceRedrawEvent.
        /// </summary>
        public event System.EventHandler ForeceRedrawEvent;

        public event EventHandler ColorScaleChanged = null;

        protected void FireForceRedrawEvent()
        {
            if(this.ForeceRedrawEvent != null)
                this.ForeceRedrawEvent(this, null);
        }

        protected void FireColorScaleChangedEvent(ValueChangedEventArgs a_EventArgs) { this.FireColorScaleChangedEvent((Layer)this, a_EventArgs); }
        protected void FireColorScaleChangedEvent(Layer a_EventSender, ValueChangedEventArgs a_EventArgs) { LibCore.Helpers.EventHelper.FireEvent(ColorScaleChanged, a_EventSender, a_EventArgs); }

		#endregion
		#region Public Member Functions

        /// <summary>
        /// Moves handler registration from the old scale to the new one; raises no event and
        /// requests no redraw.
        /// </summary>
        [Browsable(false)]
        public ColorScale ColorScale
        {
            get { return m_ColorScale; }
            set
            {
                LibCore.Helpers.EventHelper.UnregisterEventHandlers(m_ColorScale, this);
                m_ColorScale = value;
                LibCore.Helpers.EventHelper.RegisterEventHandlers(m_ColorScale, this);
            }
        }

        [DisplayName("Color Table")]
        [Browsable(true)]
        [Description("Color Table associated with the Population Matrix")]
        [Editor(typeof(UIModalEditor), typeof(UITypeEditor))]
        [LibCore.UIEditor("LibControls.Editors.ColorTableEditor")]
        [Category("Matrix")]
        public override ColorTable ColorTable
        {
            get 
            {
                if (m_ColorScale == null) return null;
                return m_ColorScale.ColorTable; 
            }
            // As in MatrixLayer, the table is wrapped in a new ColorScale, the previous scale goes
            // into the event args, and then the layer redraws.
            set { 

                if(m_ColorScale != null)
                    LibCore.Helpers.EventHelper.UnregisterEventHandlers(m_ColorScale, this);

                ColorScale old = new ColorScale(value);
                ValueChangedEventArgs e = new ValueChangedEventArgs(m_ColorScale, old);

                m_ColorScale = old;

                LibCore.Helpers.EventHelper.RegisterEventHandlers(m_ColorScale, this);
                FireColorScaleChangedEvent(e);

                this.Redraw(); //after setting the new color table we must redraw the layer

            }
        }

        /// <summary>
        /// PrepareVisibleAreaMatrix may replace this matrix with a new object when the point counts
        /// change, so a reference obtained here can stop being the one that is drawn.
        /// </summary>
        [LibCore.UIEditor("LibControls.Editors.GeoMatrixEditor", "Matrix Editor", true),
        Editor(typeof(UIModalEditor), typeof(UITypeEditor)),
        Browsable(true),
        Category("Matrix"),
        Description("Raster Matrix Data"),
        DisplayName("Raster Matrix")]
        public GeoMatrixF AreaMatrix
        {
            get { return m_AreaMatrix; }
            set 
            {
                LibCore.Helpers.EventHelper.UnregisterEventHandlers(m_AreaMatrix, this);
                m_AreaMatrix = value;
                LibCore.Helpers.EventHelper.RegisterEventHandlers(m_AreaMatrix, this);
            }
        }

        [Browsable(true),
        DisplayName("Population Race Flag"),
        Category("Matrix"),
        Description("Raster Matrix Data")]
        public PopulationRaceEnum PopulationRaceFlags
        {
            get { return m_PopulationRaceFlags; }
            // Changing the flags drops the matrix data so the next prepare refills it, and
            // re-registers handlers on the current matrix.
            set 
            {
                LibCore.Helpers.EventHelper.UnregisterEventHandlers(m_AreaMatrix, this);
                m_PopulationRaceFlags = value;
                if (m_AreaMatrix != null)
                    m_AreaMatrix.Matrix = null;
                LibCore.Helpers.EventHelper.RegisterEventHandlers(m_AreaMatrix, this);
                this.Redraw();
            }
        }
		#endregion

		#region Constructors / Destructor

        public PopulationLayer() 
        {
        }

        /// <summary>
        /// The copy shares the matrix and scale objects with the original. PopulationRaceFlags is
        /// not copied and starts at White.
        /// </summary>
        public PopulationLayer(PopulationLayer a_SourceLayer) :
            base(a_SourceLayer)
        {
            m_ColorScale = a_SourceLayer.m_ColorScale;
            m_AreaMatrix = a_SourceLayer.m_AreaMatrix;
        }

        public PopulationLayer(string a_Name):
            base(a_Name) 
        {
        }


        public PopulationLayer(
            GeoMatrixF a_Matrix,
            ColorTable a_ColorTable,
            string a_Name, byte a_Alpha, bool a_Visible) :
            base(a_Name, a_Alpha, a_Visible)
        {
            // The ColorTable setter calls Redraw before the matrix is assigned.
            this.ColorTable = a_ColorTable;
            this.AreaMatrix = a_Matrix;
        }

		#endregion
            
		#region Private Functions
        protected void OnMatrixChanged(object a_Sender, EventArgs a_EventArgs) 
        {
            this.Redraw(); 
        }

		#endregion
		#region Protected Functions
        /// <summary>
        /// Left empty and does not call the base; only the combined extent-and-step change discards
        /// matrix data in this class.
        /// </summary>
        protected override void OnAreaExtentChanged(BoundingBox a_OldAreaExtent)
        {
        }

        protected override void OnStepChanged(double a_OldXStep, double a_OldYStep)
        {
        }

        protected override void OnAreaExtentAndStepChanged(LibPointCollections.CoordinateSystems.BoundingBox a_OldAreaExtent,
            double a_OldXStep, double a_OldYStep)
        {
            // Dropping the cell array lets the next prepare pass refill for the new extent and
            // step before the base reacts.
            if (this.m_AreaMatrix != null)
                this.m_AreaMatrix.Matrix = null;
            base.OnAreaExtentAndStepChanged(a_OldAreaExtent, a_OldXStep, a_OldYStep);
        }

        protected void OnColorScaleChanged(object a_Sender, EventArgs a_EventArgs) { this.Redraw(); }
        
        protected static DataRepository internalGetAllLayerDataSources()
        {
            DataRepository rep = null;
            return rep;
        }
		#endregion
        #region Public Member Functions


        /// <summary>
        /// Builds a 200 by 200 LatLon system over fixed corners, fills it with the current race
        /// flags, and builds a nine-level table. Both are then passed to Initialize(params), which
        /// sets Name again and keeps this table because ColorTable is no longer null.
        /// </summary>
        public override bool Initialize()
        {
            LatLon topLeft = new LatLon(-74.0, 42.0);
            LatLon bottomRight = new LatLon(-73.0, 41.0);
            LatLonBoundingBox bbox = new LatLonBoundingBox(topLeft, bottomRight);
            LatLonCoordinateSystem system = new LatLonCoordinateSystem(bbox, new Size(200, 200), true);
            GeoMatrixF matrix = new GeoMatrixF(system);

            PopulationEngine.Instance.FillPopulatinMatrix(matrix, m_PopulationRaceFlags);

            this.Name = "Population Layer";

            ColorTable cTable = new ColorTable();
            cTable.Name = "Population";
            // Levels are added in ascending order of threshold, from -1 up to 1000.
            cTable.AddLevel(new ColorLevel(-1.0f, Color.FromArgb(255, 255, 255), false));
            cTable.AddLevel(new ColorLevel(0.0f, Color.FromArgb(255, 255, 255), false));
            cTable.AddLevel(new ColorLevel(25.0f, Color.FromArgb(255, 255, 128), true));
            cTable.AddLevel(new ColorLevel(50.0f, Color.FromArgb(128, 255, 128), true));
            cTable.AddLevel(new ColorLevel(75.0f, Color.FromArgb(128, 255, 128), true));
            cTable.AddLevel(new ColorLevel(100.0f, Color.FromArgb(142, 142, 255), true));
            cTable.AddLevel(new ColorLevel(250.0f, Color.FromArgb(146, 36, 255), true));
            cTable.AddLevel(new ColorLevel(500.0f, Color.FromArgb(255, 128, 192), true));
            cTable.AddLevel(new ColorLevel(1000.0f, Color.FromArgb(255, 0, 128), true));

            return this.Initialize(matrix, cTable);
        }

        /// <summary>
        /// Name is set to "Population Layer" whether or not a DataSource was passed.
        /// </summary>
        public override bool Initialize(params object[] a_InitParams)
        {
            if (!base.Initialize(a_InitParams)) return false;

            string dsName = null;
            foreach (object param in a_InitParams)
            {
                if (param is GeoMatrixF)
                    this.AreaMatrix = param as GeoMatrixF;
                else if (param is ColorTable)
                    this.ColorTable = param as ColorTable;
                else if (param is DataSource)
                    dsName = (param as DataSource).Name;
            }
            Name = "Population Layer";
            // The getter returns null only when no ColorScale exists, so the fallback table is
            // used only when neither the parameters nor earlier code supplied one.
            if (ColorTable == null)
            {
                LibCore.ColorTable color = new LibCore.ColorTable();
                color.AddLevel(new LibCore.ColorLevel(0.0f, Color.FromArgb(0, 128, 255), true));
                color.AddLevel(new LibCore.ColorLevel(1.0f, Color.FromArgb(0, 128, 0), true));
                color.AddLevel(new LibCore.ColorLevel(100.0f, Color.FromArgb(0, 255, 0), true));
                color.AddLevel(new LibCore.ColorLevel(200.0f, Color.FromArgb(255, 255, 128), true));
                color.AddLevel(new LibCore.ColorLevel(500.0f, Color.FromArgb(254, 146, 5), true));
                color.AddLevel(new LibCore.ColorLevel(1000.0f, Color.FromArgb(200, 53, 50), true));
                color.AddLevel(new LibCore.ColorLevel(2000.0f, Color.FromArgb(128, 128, 128), true));
                color.AddLevel(new LibCore.ColorLevel(3000.0f, Color.FromArgb(255, 255, 255), true));
                this.ColorTable = color;
            }
            return true;
        }

        /// <summary>
        /// Does nothing for systems that are not LatLon. It also skips the refill when the matrix
        /// exists, is not empty and already uses an equal system.
        /// </summary>
        private void PrepareVisibleAreaMatrix()
        {
            LatLonCoordinateSystem system = CoordinateSystem as LatLonCoordinateSystem;
            if (system == null) return;
            if (m_AreaMatrix != null && !m_AreaMatrix.IsEmpty && m_AreaMatrix.CoordinateSystem.Equals(system)) return;

            // With the same size, the existing object is kept and only its system is swapped;
            // otherwise a fresh matrix is assigned straight to the field, bypassing the AreaMatrix
            // setter, so no handlers are registered on it. Either way it is refilled below.
            if (m_AreaMatrix != null && m_AreaMatrix.CoordinateSystem != null &&
                m_AreaMatrix.CoordinateSystem.IsSameSize(system))
                m_AreaMatrix.CoordinateSystem = system;
            else m_AreaMatrix = new GeoMatrixF(system);

            PopulationEngine.Instance.FillPopulatinMatrix(m_AreaMatrix, m_PopulationRaceFlags);
        }

        private void FillWithBlankColor(System.Drawing.Graphics a_Graphics)
        {
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(this.Alpha, Color.White)))
                a_Graphics.FillRectangle(brush, new Rectangle(0, 0, CoordinateSystem.NumXPoints,
                CoordinateSystem.NumYPoints));
        }
        #endregion
        
        /// <summary>
        /// Paints blank when, after preparing, there is no matrix or it is empty, for example when
        /// the layer's system is not LatLon and no matrix was ever set.
        /// </summary>
        public override void Draw(System.Drawing.Graphics a_Graphics)
        {
            if (!Visible) return;
            m_Redraw = false;
            PrepareVisibleAreaMatrix();
            if (m_AreaMatrix == null || m_AreaMatrix.IsEmpty)
                FillWithBlankColor(a_Graphics);
            else
                DrawMatrix(a_Graphics, m_AreaMatrix, m_ColorScale);
        }

        public override object Clone()
        {
            return new PopulationLayer(this);
        }

        /// <summary>
        /// Reads the value under the mouse and stores its plain ToString text under "Population",
        /// with no unit conversion.
        /// </summary>
        public override CollectionDataHolder GetDataAtPosition(System.Windows.Forms.MouseEventArgs a_EventArgs)
        {
            if (this.AreaMatrix == null) return null;

            Collection c = new Collection();
            CollectionDataHolder h = new CollectionDataHolder(c, this.Name + " Data", this.Name + "data");
            PointD memory = this.CoordinateSystem.GetCoordinate(new Point(a_EventArgs.X, a_EventArgs.Y));
            LatLon pos = new LatLon(memory);
            float v = this.AreaMatrix.GetValue(memory);
            c.SetObject(v.ToString(), "Population", "Matrix Data", "Matrix data at the current point", null);
            return h;
        }
    }

    /// <summary>
    /// Values start at 1, so default(LinearScaleLocationEnum), which is 0, matches none of the
    /// named corners.
    /// </summary>
    public enum LinearScaleLocationEnum
    {
        TopLeftCorner = 1,
        TopRightCorner = 2,
        BottomLeftCorner = 3,
        BottomRightCorner = 4,
    }
}
