/*
 * Holds a contour as a table of points around a centre, one row per bearing step with Angle,
 * Distance, Lat and Lon columns, and lets it be shown in a property grid, queried, clipped and
 * painted. The constructor builds the empty ContourData table. Because the base Calculate throws,
 * a derived class must override it; the ICalculate entry point queues that Calculate on a shared
 * task group. The bearing lookups, bounding box, clipping and drawing all read that same table by
 * name. The lookups pick a row by its position alone, so rows must be stored in bearing order, at
 * equal steps, starting from 0.
 */
using System;

using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;

using LibCore;
using LibCore.Geo;
using LibCore.Helpers;
using Units = LibCore.Units;
using LibControls;
using LibGeotools;
using LibInterfaces;
using LibPointCollections.CoordinateSystems;
using LibPopulationEngine;



namespace LibPropagation
{
    //=============================================================
    ///<summary>
    ///Contour base
    ///</summary>
    [Serializable]
    [TypeConverter(typeof(PropertyGridSorter))]
    //=============================================================
    public class ContourBase : IDrawableCanvas, LibCore.Interfaces.ICalculate
    {
        //============================================================
        // fields
        protected object m_Tag = null;
        protected string m_Name = "Contour";
        protected bool m_Enabled = true;
        /// <summary>
        /// Supplies the name at construction and the drawing properties used by Draw; Draw and the
        /// ICalculate entry point both read it, so it must be set before either runs.
        /// </summary>
        protected IContourDescriptor m_ContourDescriptor = null;
	    /// <summary>
	    /// Owns the ContourData table that every query, clip and draw method looks up by name;
	    /// replacing the set through ContourDataSet or ContourData drops that table unless the new
	    /// set carries one of the same name.
	    /// </summary>
	    protected DataSet m_ContourDataSet = new DataSet();
        private bool m_UseContourTranslationTable = true;
        /// <summary>
        /// Source of Area and Population; while it is null both properties report 0.
        /// </summary>
        protected PopulationGeometry m_PopulationGeometry = null;

        //============================================================
        // properties

        [DisplayName("Name")]
        [Browsable(true)]
        [PropertyGridOrder(0)]
        [Category("Contour")]
        //..........................................................................
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        //..........................................................................
        [Category("Contour")]
		[DisplayName("Enabled")]
		[PropertyGridOrder(1)]
		[Browsable(true)]
        //..........................................................................
		public bool Enabled
		{
			get { return m_Enabled; }
            set { m_Enabled = value; }
		}
        [Category("Contour")]
        [UIEditor("LibRadioControls.ContourDescriptorEditor", "Contour Properties", true)]
		[DisplayName("Contour Descriptor")]
		[Description("Contour Properties")]
		[Browsable(true)]
		[PropertyGridOrder(3)]
		[Editor(typeof(UIModalEditor), typeof(UITypeEditor))]
        //..........................................................................
		public IContourDescriptor ContourDescriptor
	    {
            get { return m_ContourDescriptor; }
            set { m_ContourDescriptor = value; }
	    }
        //..........................................................................
        [UIEditor("LibRadioControls.Editors.ContourEditor", "Contour Editor", true)]
        [Browsable(false)]
		[Category("Contour")]
        [DisplayName("Contour Data")]
		[Description("Contour Data")]
		[PropertyGridOrder(4)]
		[Editor(typeof(UIModalEditor), typeof(UITypeEditor))]
        //..........................................................................
        public DataSet ContourDataSet
        {
            get { return m_ContourDataSet; }
            set { m_ContourDataSet = value; }
        }
        //..........................................................................
        [UIEditor("LibRadioControls.Editors.ContourEditor", "Contour Editor", true)]
        [Browsable(true)] // includes the dataset in the PropertyGridEx display
        [DisplayName("Contour Data")]
		[Description("Contour Data")]
		[PropertyGridOrder(5)]
		[Category("Contour")]
		[Editor(typeof(UIModalEditor), typeof(UITypeEditor))]
        //..........................................................................
        public object ContourData
        {
            // Exposes the same DataSet as ContourDataSet, typed as object for the grid editor;
            // assigning anything that is not a DataSet stores null.
            get { return m_ContourDataSet; }
            set { m_ContourDataSet = value as DataSet; }
        }
        //..........................................................................
        [Browsable(false)]
        public object Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }
        //..........................................................................
        [Category("Contour")]
        [Browsable(true)]
        [DisplayName("Area")]
        [PropertyGridOrder(6)]
        public double Area
        {
            get
            {
                return (m_PopulationGeometry != null) ? m_PopulationGeometry.AreaSqKm : 0;
            }
        }
        //..........................................................................
        [Category("Contour")]
        [Browsable(true)]
        [DisplayName("Population")]
        [PropertyGridOrder(7)]
        public double Population
        {
            get
            {
                return (m_PopulationGeometry != null) ? m_PopulationGeometry.Population : 0;
            }
        }
        
        //============================================================
        // constructor(s)
        //..........................................................................
        public ContourBase()
        {
            Initialize();
        }

        //..........................................................................
        public ContourBase(IContourDescriptor a_ContourDescriptor)
        {
			m_ContourDescriptor = a_ContourDescriptor;
            if (m_ContourDescriptor != null)
            {
                // The descriptor's Name is read through ObjectHelper by property name; the as cast
                // leaves m_Name null if that value is not a string.
                m_Name = ObjectHelper.GetPropertyValue(m_ContourDescriptor,"Name") as String;
            }
            Initialize();
        }

        //============================================================
        // private methods
        //......................................................................................
        private void Initialize()
        {
            // set my default table
            DataTable l_Table = m_ContourDataSet.Tables.Add("ContourData");
            // The other methods read these four columns by name and cast them straight to double,
            // so every row needs a non-null double in each of them.
            l_Table.Columns.Add("Angle", typeof(double));
            l_Table.Columns.Add("Distance", typeof(double));
            l_Table.Columns.Add("Lat", typeof(double));
            l_Table.Columns.Add("Lon", typeof(double));



        }

        //============================================================
        // public methods

        //============================================================
        /// <summary>
        /// Checks if there is valid data
        /// </summary>
        public bool IsValidContour()
        {
            // Returns true only when a ContourData table exists with at least one row; the values
            // inside the rows are not checked.
            if (m_ContourDataSet == null) return false;
            if (m_ContourDataSet.Tables == null || m_ContourDataSet.Tables.Count == 0) return false;
            DataTable l_Table = m_ContourDataSet.Tables["ContourData"];
            if (l_Table == null) return false;
            if (l_Table.Rows == null) return false;
            return l_Table.Rows.Count > 0;
        }

        public virtual object Calculate(TaskItem a_Task)
        {
            // The base class has no calculation of its own; calling it, directly or through the
            // queued task, ends in the exception that Log.Exception returns.
            throw Log.Exception("Calculate(...) must be implemented in the derived class");
        }

        //============================================================
        public LatLon GetPointAtBearing(Units.Degree a_Bearing)
        {
            if (double.IsNaN(a_Bearing.Value)) return LatLon.Empty;
            // The bearing is folded into [0, 360). A negative bearing maps to the equivalent
            // positive bearing: -90 becomes 270.
            a_Bearing = (Units.Degree)(((a_Bearing.Value % 360) + 360) % 360);
            DataTable l_Table = m_ContourDataSet.Tables["ContourData"];
            if (l_Table == null) return LatLon.Empty;
            if (l_Table.Rows == null) return LatLon.Empty;
            int l_Rows = l_Table.Rows.Count;
            // Each row covers an equal slice of the circle, and the Angle column is never read.
            // Example: 72 rows give 5 degrees per row, so bearing 12.7 gives index 2, and -90,
            // folded to 270, gives index 54. With 0 rows the slice is infinite, the index is 0,
            // and the range check returns Empty.
            Units.Degree l_RowDegrees = (Units.Degree)(360.0/l_Rows);
            int l_Index = (int)(a_Bearing.Value / l_RowDegrees.Value);
            if (l_Index < 0 || l_Index >= l_Rows) return LatLon.Empty;
            return new LatLon((double)l_Table.Rows[l_Index]["Lat"],(double)l_Table.Rows[l_Index]["Lon"]);
        }

        //============================================================
        public Units.Kilometer GetContourRadialValueAtBearing(Units.Degree a_Bearing)
        {
            // A NaN bearing returns 0 km, while a missing table or an out-of-range index returns
            // NaN km, so callers see two different no-value results.
            if (double.IsNaN(a_Bearing.Value)) return (Units.Kilometer)0;
            a_Bearing = (Units.Degree)(((a_Bearing.Value % 360) + 360) % 360);
            DataTable l_Table = m_ContourDataSet.Tables["ContourData"];
            if (l_Table == null) return (Units.Kilometer)Double.NaN;
            if (l_Table.Rows == null) return (Units.Kilometer)Double.NaN;
            int l_Rows = l_Table.Rows.Count;
            Units.Degree l_RowDegrees = (Units.Degree)(360.0 / l_Rows);
            int l_Index = (int)(a_Bearing.Value / l_RowDegrees.Value);
            if (l_Index < 0 || l_Index >= l_Rows) return (Units.Kilometer)Double.NaN;
            // Row selection matches GetPointAtBearing exactly; only the Distance column is
            // returned.
            return (Units.Kilometer)((double)l_Table.Rows[l_Index]["Distance"]);
        }

        //============================================================
        public LatLonBoundingBox GetBoundingBox()
        {
            DataTable l_Table = m_ContourDataSet.Tables["ContourData"];
            if (l_Table == null) return LatLonBoundingBox.Empty;
            if (l_Table.Rows == null) return LatLonBoundingBox.Empty;
            // The minima and maxima start at 0 and are seeded from the first row, so an empty
            // table yields a zero-sized box at latitude 0, longitude 0 rather than
            // LatLonBoundingBox.Empty.
            double l_LonMin = 0, l_LonMax = 0;
            double l_LatMin = 0, l_LatMax = 0;
            for(int i=0;i<l_Table.Rows.Count;i++)
            {
                double l_Lat = (double)l_Table.Rows[i]["Lat"];
                double l_Lon = (double)l_Table.Rows[i]["Lon"];
                if (i == 0)
                {
                    l_LatMin = l_LatMax = l_Lat;
                    l_LonMin = l_LonMax = l_Lon;
                }
                else
                {
                    if (l_Lat < l_LatMin)
                        l_LatMin = l_Lat;
                    else if (l_Lat > l_LatMax)
                        l_LatMax = l_Lat;
                    if (l_Lon < l_LonMin)
                        l_LonMin = l_Lon;
                    else if (l_Lon > l_LonMax)
                        l_LonMax = l_Lon;
                }
            }
            // The first corner is the north-west point (largest Lat, smallest Lon) and the second
            // is the south-east point (smallest Lat, largest Lon). Example: rows at (10, 20) and
            // (12, 18) give the corners (12, 18) and (10, 20).
            LatLonBoundingBox l_BB = new LatLonBoundingBox(new LatLon(l_LatMax,l_LonMin),new LatLon(l_LatMin,l_LonMax));
            return l_BB;
        }

        //============================================================
        /// <summary>
        /// This clips the contour to the given radius
        /// </summary>
        /// <param name="a_LimitingRadius"></param>
        public void LimitToRadius(Units.Kilometer a_LimitingRadius)
        {
            DataTable l_Table = m_ContourDataSet.Tables["ContourData"];
            if (l_Table == null) return;
            if (l_Table.Rows == null) return;
            // Rows are rewritten in place in the shared table, so a later GetPointAtBearing,
            // GetBoundingBox or Draw sees the clipped points.
            for (int i = 0; i < l_Table.Rows.Count; i++)
            {
                double l_Bearing    = (double)l_Table.Rows[i]["Angle"];
                double l_RadiusInKM = (double)l_Table.Rows[i]["Distance"];
                // Rows at or inside the limit are left unchanged.
                if (l_RadiusInKM > a_LimitingRadius.Value)
                {
                    double l_Lat = (double)l_Table.Rows[i]["Lat"];
                    double l_Lon = (double)l_Table.Rows[i]["Lon"];
                    // The new point is found by walking the excess beyond the limit from the contour point
                    // back along the reverse bearing (Angle - 180). Lat and Lon are rewritten to
                    // the result, Distance is set to the limit, and Angle is kept.
                    LatLon l_LLDest = GeoCalc.GetLatLonFromBearing(new LatLon(l_Lat, l_Lon), (Units.Kilometer)(l_RadiusInKM - a_LimitingRadius.Value),
                                    (Units.Degree)(l_Bearing - 180), GeoCalcMethodEnum.Ellipsoid);
                    // Example: a row with Distance 80 km and Angle 30, under a limit of 50 km,
                    // moves 30 km along bearing -150 and stores Distance 50.
                    l_Table.Rows[i]["Distance"] = a_LimitingRadius.Value;
                    l_Table.Rows[i]["Lat"] = l_LLDest.Lat;
                    l_Table.Rows[i]["Lon"] = l_LLDest.Lon;
                }
            }
        }

        //============================================================
        ///<summary>
		///Do the calculations via the task scheduler
		///</summary>
        //##################################################################################
        TaskItem LibCore.Interfaces.ICalculate.Calculate()
        {
            // Reads ContourDescriptor.Name for both the task name and its description.
            string l_Name = this.ContourDescriptor.Name;
            string l_Description = "Calculating " + this.ContourDescriptor.Name;
            // The delegate wraps the virtual Calculate, so a derived class's override is the work
            // the scheduler runs.
            TaskItemDelegate l_DelegateCalculate = new TaskItemDelegate(this.Calculate);
            TaskItem l_TaskItem = new TaskItem("Propagation Contour Calculations",
                                               l_Name, l_Description, 0, WorkItemPriority.Normal,
                                               true,
                                               l_DelegateCalculate, this,
                                               null );
            // The task is handed to the shared group under the same group name used for the
            // TaskItem, and the TaskItem is returned so the caller can follow it.
            ReusableTaskGroups.Instance.AddAndExecuteTaskItem("Propagation Contour Calculations", l_TaskItem);
            return l_TaskItem;
        }

        //==================================================
        // IDrawingObject methods
		public virtual void Draw(Graphics a_Graphics, object a_CoordinateSystem)
		{
            // GetIndex on this coordinate system turns each Lat/Lon into pixel coordinates, so the
            // object passed in must be a LatLonCoordinateSystem.
            LatLonCoordinateSystem l_CS = a_CoordinateSystem as LatLonCoordinateSystem;
            
            // we have to transform our points into this coordinate system
            DataTable l_Table = m_ContourDataSet.Tables["ContourData"];
            if (l_Table == null) return;
            int l_Cnt = l_Table.Rows.Count;
            // Fewer than two points cannot form a line, so nothing is drawn.
            if (l_Cnt < 2) return; // must be at least 2 rows
            // One extra slot holds a copy of the first point so that DrawLines closes the outline.
            // Example: 72 rows give 73 points, the last equal to the first.
            System.Drawing.Point[] l_Points = new System.Drawing.Point[l_Cnt+1];
            int l_X=0,l_Y=0;
            // The pixel extents found in the loop size the rectangle that the fill brush is
            // created for.
            int l_XMin = 0, l_XMax = 0, l_YMin = 0, l_YMax = 0;
            LatLon l_LL = LatLon.Empty;
            for (int i = 0; i < l_Cnt; i++)
            {
                l_LL.Lat = (double)l_Table.Rows[i]["Lat"];
                l_LL.Lon = (double)l_Table.Rows[i]["Lon"];
                // GetIndex writes the pixel x and y through out parameters; l_LL is refilled from
                // each row before the call.
                l_CS.GetIndex(l_LL, out l_X, out l_Y);
                l_Points[i] = new System.Drawing.Point(l_X,l_Y);
                if (i == 0)
                {
                    l_Points[l_Cnt] = l_Points[0]; // connect the final line segment
                    l_XMin = l_XMax = l_X;
                    l_YMin = l_YMax = l_Y;
                }
                else
                {
                    if (l_X < l_XMin)
                        l_XMin = l_X;
                    else if (l_X > l_XMax)
                        l_XMax = l_X;
                    if (l_Y < l_YMin)
                        l_YMin = l_Y;
                    else if (l_Y > l_YMax)
                        l_YMax = l_Y;
                }

            }

            PolyLineDrawingProperties l_PDP = this.ContourDescriptor.ContourDrawingProperties;
                    
            // The fill is painted first, then the outer pen and then the inner pen, so the inner
            // line lies on top of the outer one.
            if (l_PDP.FillBrushPlus != null && l_PDP.FillBrushPlus.Enabled)
            {
                using (Brush l_Brush = l_PDP.FillBrushPlus.CreateBrush(new Rectangle(l_XMin,l_YMin,l_XMax-l_XMin,l_YMax-l_YMin)))
                {
                    a_Graphics.FillPolygon(l_Brush, l_Points);
                }
            }
            if (l_PDP.OuterPen != null)
            {
                using (Pen l_Pen = l_PDP.OuterPen)
                {
                    a_Graphics.DrawLines(l_Pen, l_Points); 
                }
            }
            if (l_PDP.InnerPen != null)
            {
                using (Pen l_Pen = l_PDP.InnerPen)
                {
                    a_Graphics.DrawLines(l_Pen, l_Points); 
                }
            }
                 
		}
		//==================================================
    }
}
