/*
 * Models a regular grid of points over a latitude/longitude box. The extent is held in one
 * bounding box, and the spacing in separate X (longitude) and Y (latitude) steps, which are either
 * given directly or derived from an extent and a point count. Grid indices grow eastward from the
 * NW corner's longitude and southward from its latitude, and the index and coordinate methods
 * convert between the two using those steps. The setup, set, centre and extend paths clone the
 * current state before changing it, so the change event can carry both the old and the new system.
 * Equality, comparison and cloning rest on the extent and the two steps.
 */
using System;
using LibGeotools.Geometries;
using LibCore.Geometry;
using LibCore.Units;
using LibCore.Geo;
using System.Drawing;
using System.ComponentModel;

namespace LibPointCollections.CoordinateSystems
{
	/// <summary>
	/// The grid origin is the NW corner of m_Extents. X index 0 is its longitude and Y index 0 is
	/// its latitude, with Y indices counting southward.
	/// </summary>
	[Serializable]
    [System.ComponentModel.TypeConverter(typeof(LibCore.PropertyGridSorter))]
	public class LatLonCoordinateSystem : CoordinateSystem
	{
		/// <summary>
		/// Default constructor for LatLonCoordinateSystem
		/// </summary>
		public LatLonCoordinateSystem()
		{
		}

        /// <summary>
        /// This is the centre-based path: the box is built around the centre point with the given
        /// width and height, and the steps are stored unchanged.
        /// </summary>
        protected override void Initialize(PointD a_CenterPoint, double a_Width, double a_Height, double a_XStep, double a_YStep)
        {
            m_XStep = a_XStep;
            m_YStep = a_YStep;
            m_Extents = new LatLonBoundingBox((LatLon)a_CenterPoint, a_Width, a_Height);
        }

		/// <summary>
		/// The corners are written into the box that the m_Extents field initializer created,
		/// because field initializers run before any constructor body. The steps are stored as
		/// given, and the isotropic flag is not set here.
		/// </summary>
		public LatLonCoordinateSystem(double a_TopLat, double a_LeftLon, double a_BottomLat, double a_RightLon,
											 double a_XStep, double a_YStep)
		{
			m_Extents.NWPoint.Lon = a_LeftLon;
			m_Extents.NWPoint.Lat = a_TopLat;
			m_Extents.SEPoint.Lon = a_RightLon;
			m_Extents.SEPoint.Lat = a_BottomLat;
			m_XStep = a_XStep;
			m_YStep = a_YStep;
		}

        /// <summary>
        /// When isotropic, the longer span (by absolute value) fixes a single step from its point
        /// count. The shorter span is then rebuilt from that step through the Width or Height
        /// setters, so the extent changes along that axis. For example, a 20° by 10° box with a
        /// 200x100 size takes its step from the width, and the height is recomputed for 100 points.
        /// Sizes are cast to uint, so negative sizes become very large counts.
        /// </summary>
        public LatLonCoordinateSystem(LatLonBoundingBox a_Extent, Size a_SizeInPoints, bool a_Isotropic)
        {
            m_Extents = a_Extent;

            if(a_Isotropic)
            {
                double l_IsotropicStep;

                // Ties in span fall to the else branch, so a square box takes its step from the
                // height.
                if(Math.Abs(Width) > Math.Abs(Height))
                {
                    l_IsotropicStep = GetStep(Width, (uint)a_SizeInPoints.Width);
                    Height = GetDelta(l_IsotropicStep, (uint)a_SizeInPoints.Height);
                }
                else
                {
                    l_IsotropicStep = GetStep(Height, (uint)a_SizeInPoints.Height);
                    Width = GetDelta(l_IsotropicStep, (uint)a_SizeInPoints.Width);
                }
                // Both steps get the same value, which is what keeps the isotropic grid square in
                // degrees.
                m_XStep = m_YStep = l_IsotropicStep;
                m_Isotropic = true;
            }
            else
            {
                // When not isotropic, each axis gets its own step from its own span and point
                // count, and the extent is left as given.
                m_XStep = GetStep(Width, (uint)a_SizeInPoints.Width);
                m_YStep = GetStep(Height, (uint)a_SizeInPoints.Height);
            }
        }

        /// <summary>
        /// This mirrors the size-based constructor, but takes explicit counts. Note the order of
        /// the arguments: the latitude count sizes the height and the longitude count sizes the
        /// width.
        /// </summary>
        public LatLonCoordinateSystem(LatLon a_NWCorner, LatLon a_SECorner, int a_NumLatPoints, int a_NumLonPoints, bool a_Isotropic)
        {
            m_Extents = new LatLonBoundingBox(a_NWCorner, a_SECorner);

            if(a_Isotropic)
            {
                double l_IsotropicStep;

                if(Math.Abs(Width) > Math.Abs(Height))
                {
                    l_IsotropicStep = GetStep(Width, (uint)a_NumLonPoints);
                    Height = GetDelta(l_IsotropicStep, (uint)a_NumLatPoints);
                }
                else
                {
                    l_IsotropicStep = GetStep(Height, (uint)a_NumLatPoints);
                    Width = GetDelta(l_IsotropicStep, (uint)a_NumLonPoints);
                }
                m_XStep = m_YStep = l_IsotropicStep;
                m_Isotropic = true;
            }
            else
            {
                m_XStep = GetStep(Width, (uint)a_NumLonPoints);
                m_YStep = GetStep(Height, (uint)a_NumLatPoints);
            }
        }

		/// <summary>
		/// The arguments are packed into NW (top, left) and SE (bottom, right) points and passed to
		/// the single-step constructor.
		/// </summary>
		public LatLonCoordinateSystem(double a_TopLat, double a_LeftLon, double a_BottomLat, double a_RightLon,
											 double a_Step)
            : this(new LatLon(a_TopLat, a_LeftLon), new LatLon(a_BottomLat, a_RightLon), a_Step)
		{
		}

        /// <summary>
        /// The corners are copied into the initializer-created box. The single step goes through
        /// the Step property, and the grid is then marked isotropic.
        /// </summary>
        public LatLonCoordinateSystem(LatLon a_TopLeftLatLon, LatLon a_BottomRightLatLon, double a_Step)
        {
            m_Extents.NWPoint = a_TopLeftLatLon;
            m_Extents.SEPoint = a_BottomRightLatLon;
            Step = a_Step;
            m_Isotropic = true;
        }

        /// <summary>
        /// This is the non-isotropic counterpart: each step is set through its own property, and
        /// the isotropic flag is left untouched.
        /// </summary>
        public LatLonCoordinateSystem(LatLon a_TopLeftLatLon, LatLon a_BottomRightLatLon, double a_XStep, double a_YStep)
        {
            m_Extents.NWPoint = a_TopLeftLatLon;
            m_Extents.SEPoint = a_BottomRightLatLon;
            XStep = a_XStep;
            YStep = a_YStep;
        }

        /// <summary>
        /// The given box becomes the extent as it stands, and one step is used for both axes.
        /// </summary>
        public LatLonCoordinateSystem(LatLonBoundingBox a_Extents, double a_Step)
        {
            m_Extents = a_Extents;
            m_Isotropic = true;
            Step = a_Step;
        }

        /// <summary>
        /// Isotropic grid over the extent whose step is the angle of a_Resolution on the ground.
        /// </summary>
        public LatLonCoordinateSystem(LatLonBoundingBox a_Extents, Meter a_Resolution, GeoCalcMethodEnum a_GeoCalcMethod)
            : this(a_Extents, GeoCalc.GetResolution(a_Resolution, a_GeoCalcMethod).Value)
        {
        }

        /// <summary>
        /// Only the extent and the two steps are copied. Clone uses this constructor, so a clone
        /// equals its source under Equals.
        /// </summary>
        public LatLonCoordinateSystem(LatLonCoordinateSystem a_LatLonCoordinateSystem)
        {
            m_Extents = a_LatLonCoordinateSystem.m_Extents;
            m_XStep = a_LatLonCoordinateSystem.m_XStep;
            m_YStep = a_LatLonCoordinateSystem.m_YStep;
        }

        /// <summary>
        /// Every constructor that writes corners or sizes relies on this initializer having run
        /// first.
        /// </summary>
        protected LatLonBoundingBox m_Extents = LatLonBoundingBox.Empty;

		public static LatLonCoordinateSystem FromStartEndCoordinates(LatLon a_StartLatLon, LatLon a_EndLatLon, double a_Step)
		{
			// Top takes the larger latitude and bottom the smaller, so the NW point ends up at the
			// northern edge; the order of the two arguments does not matter.
			double l_Top = a_StartLatLon.Lat > a_EndLatLon.Lat ? a_StartLatLon.Lat : a_EndLatLon.Lat;
			// Left takes the smaller longitude and right takes the larger one. For example, start
			// (10, 20) and end (12, 18) give top 12, left 18, bottom 10 and right 20. Longitudes
			// are compared only as plain numbers.
			double l_Left = a_StartLatLon.Lon < a_EndLatLon.Lon ? a_StartLatLon.Lon : a_EndLatLon.Lon;
			double l_Bottom = a_StartLatLon.Lat < a_EndLatLon.Lat ? a_StartLatLon.Lat : a_EndLatLon.Lat;
			double l_Right = a_StartLatLon.Lon > a_EndLatLon.Lon ? a_StartLatLon.Lon : a_EndLatLon.Lon;
			return new LatLonCoordinateSystem(l_Top, l_Left, l_Bottom, l_Right, a_Step);
		}

	    #region "CoordinateSystem Interface"

        /// <summary>
        /// Sets access to the extent as a BoundingBox.  Intended as a generic method to get at the extent without
        /// knowing a priori the types of coordinate systems objects.  Should NOT be used to set the
        /// extents of a coordinatesystem.  Check the current type of the object and cast as BoundingBox
        /// if you want to accomplish this.
        /// </summary>
        [Browsable(false)]
        public override BoundingBox AsBoundingBox { get { return (BoundingBox)m_Extents; } set { m_Extents = (LatLonBoundingBox)value; } }

        /// <summary>
        /// Returns the bounding box of the coordinate system as a Rectangle.
        /// This can include storage derived extents and specified extends and may not give the actual extent of the coordinate system.
        /// </summary>
        [Browsable(false)]
        public override RectangleD AsRectangleD { get { return (RectangleD)m_Extents; } set { m_Extents = (LatLonBoundingBox)value; } }

        /// <summary>
        /// Extent of the Coordinate system
        /// </summary>
        [LibCore.PropertyGridOrder(0)] // 0-based for extents
        [DisplayName("Extent")]
        [Category("Coordinate System")]
        [Browsable(true)]
        [Description("Extent of the Coordinate system")]
        public LatLonBoundingBox Extent { get { return m_Extents; } }

        /// <summary>
        /// The envelope view is a cast of the stored box, and setting it casts back to a
        /// LatLonBoundingBox.
        /// </summary>
        [Browsable(false)]
        public override Envelope AsEnvelope { get { return (Envelope)m_Extents; } set { m_Extents = (LatLonBoundingBox)value; } }

		/// <summary>
		/// The upper left corner of the area extent (lat/lon)
		/// </summary>
        [Browsable(false)]
        public override PointD Location { get { return (PointD)m_Extents.NWPoint; } set { m_Extents.NWPoint = (LatLon)value; } }

        /// <summary>
        /// The top value of the upper left corner of the area extent (lat)
        /// </summary>
        [Browsable(false)]
        public override double Top { get { return m_Extents.Top; } }

        /// <summary>
        /// The bottom value of the area extent (lat from the upper left)
        /// </summary>
        [Browsable(false)]
        public override double Bottom { get { return m_Extents.Bottom; } }

        /// <summary>
        /// The left side of the area extent (lon from the upper left)
        /// </summary>
        [Browsable(false)]
        public override double Left { get { return m_Extents.Left; } }

        /// <summary>
        /// The right side of the area extent (lon from the upper left)
        /// </summary>
        [Browsable(false)]
        public override double Right { get { return m_Extents.Right; } }

		/// <summary>
		/// The center of the area extent (center) (lon)
		/// </summary>
        [Browsable(false)]
        public override double CenterX { get { return ((PointD)m_Extents.CenterLocation).X; } }

		/// <summary>
		/// The center of the area extent (center) (lat)
		/// </summary>
        [Browsable(false)]
        public override double CenterY { get { return ((PointD)m_Extents.CenterLocation).Y; } }

		/// <summary>
		/// The center of the area extent (center) (lat/lon)
		/// </summary>
        [Browsable(false)]
        public override PointD CenterLocation { get { return (PointD)m_Extents.CenterLocation; } 
                                             // Moving the centre goes through the box's own
                                             // CenterLocation setter. The steps are unchanged.
                                             set { m_Extents.CenterLocation = (LatLon)value; } }

        /// <summary>
        /// The width of the area extent (in degrees)
        /// </summary>
        [Browsable(false)]
        public override double Width { get { return m_Extents.Width; } 
                                       // Besides outside callers, the isotropic setup paths use
                                       // this setter to rebuild the shorter span after the common
                                       // step is chosen.
                                       set { m_Extents.Width = value; } }

        /// <summary>
        /// The height of the area extent (in degrees)
        /// </summary>
        [Browsable(false)]
        public override double Height { get { return m_Extents.Height; } set { m_Extents.Height = value; } }

        /// <summary>
        /// The upper left X coordinate of the area extent (corner origin)
        /// </summary>
        [Browsable(false)]
        public override double X { get { return Left; } set { m_Extents.X = value; } }

        /// <summary>
        /// The upper left Y coordinate of the area extent (corner origin)
        /// </summary>
        [Browsable(false)]
        public override double Y { get { return Top; } set { m_Extents.Y = value; } }

        /// <summary>
        /// Resolution in Meters
        /// </summary>
        [LibCore.PropertyGridOrder(1)]
        [Browsable(true)]
        [Description("Resolution in Meters")]
        [Category("Coordinate System")]
        [DisplayName("Resolution in Meters")]
        public override Meter Resolution
        {
            // The result is in metres along the coarser axis: each span is divided by its number
            // of intervals (points minus one), and the larger spacing value is dropped in favour
            // of the smaller.
            get
            {
                // With one point or fewer on an axis there is no interval to divide by, so NaN is
                // returned instead.
                if (NumXPoints > 1 && NumYPoints > 1)
                {
                    Meter l_WidthInMeters = (Meter)m_Extents.WidthInKm;
                    Meter l_HeightInMeters = (Meter)m_Extents.HeightInKm;
                    // For example, spans of 10000 and 5000 with 11 points each give 1000 and 500
                    // per interval, so 500 is returned.
                    return (Meter)Math.Min(l_WidthInMeters.Value / (NumXPoints - 1), l_HeightInMeters.Value / (NumYPoints - 1));
                }
                return (Meter)double.NaN;
            }
        }

        /// <summary>
        /// This is the offset from the west edge divided by the step, truncated toward zero by the
        /// int cast. For example, with edge 10, step 0.5 and x 11.3, the quotient is 2.6 and the
        /// index is 2. There is no range check, so positions outside the grid yield indices outside
        /// it.
        /// </summary>
        public override int GetXIndex(double a_XCoordCenterOrigin)
        {
            return (int)((a_XCoordCenterOrigin - m_Extents.NWPoint.Lon) / m_XStep);
        }

        /// <summary>
        /// The latitude is subtracted from the top edge, so rows count southward. For example, with
        /// top 50, step 0.25 and y 49.6, the quotient is 1.6 and the row is 1.
        /// </summary>
        public override int GetYIndex(double a_YCoordCenterOrigin)
        {
            return (int)((m_Extents.NWPoint.Lat - a_YCoordCenterOrigin) / m_YStep);
        }

        /// <summary>
        /// This combines GetXIndex and GetYIndex in one call, using the same truncation.
        /// </summary>
        public override void GetIndex(double a_XCoordCenterOrigin, double a_YCoordCenterOrigin,
                                      out int a_XIndexCornerOrigin, out int a_YIndexCornerOrigin)
        {
            a_XIndexCornerOrigin = (int)((a_XCoordCenterOrigin - m_Extents.NWPoint.Lon) / m_XStep);
            a_YIndexCornerOrigin = (int)((m_Extents.NWPoint.Lat - a_YCoordCenterOrigin) / m_YStep);
        }

        /// <summary>
        /// This is the same computation as the override, but it takes a LatLon directly instead of
        /// separate X and Y values.
        /// </summary>
        public void GetIndex(LatLon a_CoordCenterOrigin, out int a_XIndexCornerOrigin, out int a_YIndexCornerOrigin)
        {
            a_XIndexCornerOrigin = (int)((a_CoordCenterOrigin.Lon - m_Extents.NWPoint.Lon) / m_XStep);
            a_YIndexCornerOrigin = (int)((m_Extents.NWPoint.Lat - a_CoordCenterOrigin.Lat) / m_YStep);
        }

        /// <summary>
        /// This is the inverse of GetXIndex for whole indices. With edge 10 and step 0.5, index 2
        /// gives 11.0, the west edge of that cell rather than the position that was indexed.
        /// </summary>
        public override double GetXCoordinate(int a_XIndexCornerOrigin)
        {
            return (a_XIndexCornerOrigin * m_XStep) + m_Extents.NWPoint.Lon;
        }

        /// <summary>
        /// Each row index moves one step south of the top edge. With top 50 and step 0.25, row 1
        /// gives 49.75.
        /// </summary>
        public override double GetYCoordinate(int a_YIndexCornerOrigin)
        {
            return m_Extents.NWPoint.Lat - (a_YIndexCornerOrigin * m_YStep);
        }

        public override void GetCoordinate(int a_XIndexCornerOrigin, int a_YIndexCornerOrigin,
                                           out double a_XCoordCenterOrigin, out double a_YCoordCenterOrigin)
        {
            // Unlike GetXCoordinate, the offset is applied in LatLon's corner-origin frame,
            // starting from the NW corner's corner-origin value, and the sum is converted back to
            // centre origin.
            a_XCoordCenterOrigin = LatLon.ConvertLonCornerToCenterOrigin((a_XIndexCornerOrigin * m_XStep) + m_Extents.NWPoint.LonCornerOrigin);
            // The latitude offset is added in the corner-origin frame, and the LatLon helper
            // performs the conversion back to a centre-origin latitude.
            a_YCoordCenterOrigin = LatLon.ConvertLatCornerToCenterOrigin((a_YIndexCornerOrigin * m_YStep) + m_Extents.NWPoint.LatCornerOrigin);
        }

        public override void GetCoordinate(float a_XIndexCornerOrigin, float a_YIndexCornerOrigin,
                                           out double a_XCoordCenterOrigin, out double a_YCoordCenterOrigin)
        {
            // The float overload lets a fractional index land between grid points, and the
            // conversions are the same as in the integer overload.
            a_XCoordCenterOrigin = LatLon.ConvertLonCornerToCenterOrigin((a_XIndexCornerOrigin * m_XStep) + m_Extents.NWPoint.LonCornerOrigin);
            a_YCoordCenterOrigin = LatLon.ConvertLatCornerToCenterOrigin((a_YIndexCornerOrigin * m_YStep) + m_Extents.NWPoint.LatCornerOrigin);
        }

        public override void SetAreaExtentAndStep(BoundingBox a_AreaExtent, double a_XStep, double a_YStep)
        {
            // The snapshot is taken before any field changes, so listeners receive the prior
            // state. The event is raised even if the new values match the old ones.
            LatLonCoordinateSystem l_OldCoordinateSystem = (LatLonCoordinateSystem)this.Clone();
            m_Extents = (LatLonBoundingBox)a_AreaExtent;
            m_XStep = a_XStep;
            m_YStep = a_YStep;
            // The event kind is always AreaExtentAndStep here, whichever part actually differs.
            FireCoordinateSystemChanged(new CoordinateSystemChangedEventArgs(CoordinateSystemChangedEnum.AreaExtentAndStep,
                                                                               l_OldCoordinateSystem, this));
        }

        public override void SetCenterPoint(PointD a_NewCenterPoint)
        {
            // Only the box centre moves, and the steps stay as they are. The event kind passed is
            // AreaExtentAndStep.
            LatLonCoordinateSystem l_OldCoordinateSystem = (LatLonCoordinateSystem)this.Clone();
            m_Extents.CenterLocation = (LatLon)a_NewCenterPoint;
            FireCoordinateSystemChanged(new CoordinateSystemChangedEventArgs(CoordinateSystemChangedEnum.AreaExtentAndStep,
                                                                               l_OldCoordinateSystem, this));
        }

        /// <summary>
        /// The typed equality checks reference identity first, then null, then the extent and the
        /// exact floating-point steps. This is the same test as Equals.
        /// </summary>
        public bool IsEdentical(LatLonCoordinateSystem a_RHS)
        {
            if(object.ReferenceEquals(this, a_RHS))
            { 
                return true;
            }

            if(a_RHS == null)
            {
                return false;
            }

            if((a_RHS.m_Extents.Equals(this.m_Extents)) &&
               (a_RHS.m_XStep == this.m_XStep) &&
               (a_RHS.m_YStep == this.m_YStep))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only the point counts are compared. Two grids over different boxes with different steps
        /// count as the same size if their counts match.
        /// </summary>
        public bool IsSameSize(LatLonCoordinateSystem a_RHS)
        {
            if(object.ReferenceEquals(this, a_RHS))
            { 
                return true;
            }

            if(a_RHS == null)
            {
                return false;
            }

            return ((a_RHS.NumXPoints == this.NumXPoints) && (a_RHS.NumYPoints == this.NumYPoints));
        }

        /// <summary>
        /// This returns only 0 or 1, never a negative value, so it reports equality rather than an
        /// ordering. Null or a different type yields 1.
        /// </summary>
        public override int CompareTo(object a_RHS)
        {
            // Cast RHS reference to this class type
            LatLonCoordinateSystem l_RHS = a_RHS as LatLonCoordinateSystem;

            // If equal, return 0
            if ((l_RHS != null) &&
                (l_RHS.m_Extents.Equals(this.m_Extents)) &&
                (l_RHS.m_XStep == this.m_XStep) &&
                (l_RHS.m_YStep == this.m_YStep))
            {
                return 0;
            }

            // Otherwise return 1
            return 1;
        }

        /// <summary>
        /// Value equality needs an equal extent and exactly equal X and Y steps. The isotropic flag
        /// takes no part.
        /// </summary>
        public override bool Equals(Object a_RHS)
        {
            // Test if the reference is the same
            if(object.ReferenceEquals(this, a_RHS)) 
            {
                return true;
            }

            LatLonCoordinateSystem l_RHS = a_RHS as LatLonCoordinateSystem;
            if(l_RHS == null)
            {
                return false;
            }

            // Compare Values.  If value equality then Equal, otherwise not
            if(l_RHS.m_Extents.Equals(this.m_Extents) &&
               l_RHS.m_XStep == this.m_XStep &&
               l_RHS.m_YStep == this.m_YStep)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The copy constructor supplies the snapshot used as the "before" state in change events.
        /// </summary>
        public override object Clone()
        {
            return new LatLonCoordinateSystem(this);
        }

        public override string ToString(string a_Format, PointD a_CoordinatePoint)
        {
            // The point is read as a LatLon, and formatting is left to LatLon.ToString with the
            // caller's format.
            return ((LatLon)a_CoordinatePoint).ToString(a_Format);
        }

        public override string ToString(PointD a_CoordinatePoint)
        {
            return ((LatLon)a_CoordinatePoint).ToString();
        }

        public override string ToString(string a_Format, double a_X, double a_Y)
        {
            // The X and Y values are packed into a point so that all the string overloads share
            // the LatLon formatting path.
            PointD l_CoordinatePoint = new PointD(a_X, a_Y);
            return ToString(a_Format, l_CoordinatePoint);
        }

        public override string ToString(double a_X, double a_Y)
        {
            PointD l_CoordinatePoint = new PointD(a_X, a_Y);
            // The default format string shows latitude and longitude together, and its tokens are
            // interpreted by LatLon.
            return ToString("Lat: ddLat° mmLat' ssLat\" DLat  Lon: ddLon° mmLon' ssLon\" DLon", l_CoordinatePoint);
        }

        public override string ToStringX(string a_Format, double a_X)
        {
            // Longitude sits in X, and Y is fixed at 0.0 so that only the longitude part is
            // meaningful under the caller's format.
            PointD l_CoordinatePoint = new PointD(a_X, 0.0);
            return ToString(a_Format, l_CoordinatePoint);
        }

        public override string ToStringX(double a_X)
        {
            PointD l_CoordinatePoint = new PointD(a_X, 0.0);
            // The default format prints only the longitude, so the zero latitude placeholder is
            // never shown.
            return ToString("Lon: ddLon° mmLon' ssLon\" DLon", l_CoordinatePoint);
        }

        public override string ToStringY(string a_Format, double a_Y)
        {
            // Latitude sits in Y, and X is fixed at 0.0. The format decides which part is shown.
            PointD l_CoordinatePoint = new PointD(0.0, a_Y);
            return ToString(a_Format, l_CoordinatePoint);
        }

        public override string ToStringY(double a_Y)
        {
            PointD l_CoordinatePoint = new PointD(0.0, a_Y);
            // The default format prints only the latitude part of the packed point.
            return ToString("Lat: ddLat° mmLat' ssLat\" DLat", l_CoordinatePoint);
        }
        #endregion

        /// <summary>
        /// This sets up the grid from point counts: the steps are derived from the extent and the
        /// counts, and the shorter span is refitted when the grid is isotropic. It returns early
        /// with no event when the extent, both counts and the isotropic flag already match.
        /// </summary>
        public void SetupCoordinateSystem(LatLonBoundingBox a_AreaExtent, int a_NumXPoints, int a_NumYPoints, bool a_Isotropic, bool a_FireCoordinateSystemChangedEvent)
        {
            if (m_Extents.Equals(a_AreaExtent) && this.NumXPoints == a_NumXPoints && this.NumYPoints == a_NumYPoints && this.Isotropic == a_Isotropic)
            {
                return;
            }

            // The snapshot is taken before any change so that the event can carry the old state.
            LatLonCoordinateSystem l_LatLonCoordinateSystemBeforeChange = (LatLonCoordinateSystem)this.Clone();
            CoordinateSystemChangedEnum l_CoordinateSystemChangedEnum = CoordinateSystemChangedEnum.None;

            // The extent is replaced only when it differs. Otherwise the isotropic branch reshapes
            // the current box through the Width and Height setters.
            if (!m_Extents.Equals(a_AreaExtent))
            {
                m_Extents = a_AreaExtent;
                l_CoordinateSystemChangedEnum = CoordinateSystemChangedEnum.AreaExtent;
            }
            m_Isotropic = a_Isotropic;

            Size l_NumPoints = new Size(a_NumXPoints, a_NumYPoints);

            if (a_Isotropic)
            {
                double l_IsotropicStep;

                // The spans are read from the argument box, which is the current extent after the
                // assignment above, or an equal one.
                if (Math.Abs(a_AreaExtent.Width) > Math.Abs(a_AreaExtent.Height))
                {
                    l_IsotropicStep = GetStep(a_AreaExtent.Width, (uint)l_NumPoints.Width);
                    Height = GetDelta(l_IsotropicStep, (uint)l_NumPoints.Height);
                }
                else
                {
                    l_IsotropicStep = GetStep(a_AreaExtent.Height, (uint)l_NumPoints.Height);
                    Width = GetDelta(l_IsotropicStep, (uint)l_NumPoints.Width);
                }
                m_XStep = m_YStep = l_IsotropicStep;

                // Reshaping one span always changes the extent as well as the step, so the
                // isotropic case always reports AreaExtentAndStep.
                l_CoordinateSystemChangedEnum = CoordinateSystemChangedEnum.AreaExtentAndStep;
            }
            else
            {
                m_XStep = GetStep(a_AreaExtent.Width, (uint)l_NumPoints.Width);
                m_YStep = GetStep(a_AreaExtent.Height, (uint)l_NumPoints.Height);
                // In the non-isotropic case, the event kind is AreaExtentAndStep only if the box
                // was replaced above, and Step otherwise.
                if (l_CoordinateSystemChangedEnum == CoordinateSystemChangedEnum.AreaExtent)
                {
                    l_CoordinateSystemChangedEnum = CoordinateSystemChangedEnum.AreaExtentAndStep;
                }
                else
                {
                    l_CoordinateSystemChangedEnum = CoordinateSystemChangedEnum.Step;
                }
            }
            // Callers can suppress the event, for example when batching changes, but the state is
            // changed either way.
            if (a_FireCoordinateSystemChangedEvent)
            {
                FireCoordinateSystemChanged(new CoordinateSystemChangedEventArgs(l_CoordinateSystemChangedEnum, l_LatLonCoordinateSystemBeforeChange, this));
            }
        }

        /// <summary>
        /// This sets up the grid from explicit steps. It returns early with no event when the
        /// extent, both steps and the isotropic flag all match exactly.
        /// </summary>
        public void SetupCoordinateSystem(LatLonBoundingBox a_AreaExtent, double a_XStep, double a_YStep, bool a_Isotropic, bool a_FireCoordinateSystemChangedEvent)
		{
			if(m_Extents.Equals(a_AreaExtent) &&
                m_XStep == a_XStep &&
                m_YStep == a_YStep &&
                m_Isotropic == a_Isotropic)
			{
				return;
			}

            bool l_ExtentChanged = false;
            bool l_XStepChanged = false;
            bool l_YStepChanged = false;

            LatLonCoordinateSystem l_LatLonCoordinateSystemBeforeChange = (LatLonCoordinateSystem)this.Clone();
            CoordinateSystemChangedEnum l_CoordinateSystemChangedEnum = CoordinateSystemChangedEnum.None;

			if(!m_Extents.Equals(a_AreaExtent))
			{
                // The extent and isotropic flag are written before the step checks. If the throw
                // below fires, these two changes stay in place.
                m_Extents = a_AreaExtent;
                l_ExtentChanged = true;
			}
            m_Isotropic = a_Isotropic;

            if(a_Isotropic)
            {
                // An isotropic grid needs one common step, so unequal steps are rejected with an
                // exception.
                if(a_XStep != a_YStep)
                {
                    throw new ArgumentOutOfRangeException("For Isotropic coordinate system the step in X and Y directions must be the same");
                }
                else if(a_XStep != m_XStep || a_YStep != m_YStep)
                {
                    // Each flag records whether its own axis moved, so the event kind below can
                    // tell X, Y or both apart.
                    l_XStepChanged = a_XStep != m_XStep;
                    l_YStepChanged = a_YStep != m_YStep;
                    m_XStep = m_YStep = a_XStep;
                }
            }
            else
            {
                // Each axis is updated and flagged independently. For example, changing only YStep
                // sets just l_YStepChanged.
                if(a_XStep != m_XStep)
                {
                    m_XStep = a_XStep;
                    l_XStepChanged = true;
                }
                if(a_YStep != m_YStep)
                {
                    m_YStep = a_YStep;
                    l_YStepChanged = true;
                }
            }

            // and now raise events as necessary
            if(l_ExtentChanged)
            {
                // A changed extent dominates. It is reported with the step if either axis moved,
                // and on its own otherwise.
                if(l_XStepChanged || l_YStepChanged)
                {
                    l_CoordinateSystemChangedEnum = CoordinateSystemChangedEnum.AreaExtentAndStep;
                }
                else
                {
                    l_CoordinateSystemChangedEnum = CoordinateSystemChangedEnum.AreaExtent;
                }
            }
            else if(l_XStepChanged && l_YStepChanged)
            {
                l_CoordinateSystemChangedEnum = CoordinateSystemChangedEnum.Step;
            }
            else if(l_XStepChanged)
            {
                l_CoordinateSystemChangedEnum = CoordinateSystemChangedEnum.XStep;
            }
            else
            {
                // The final branch is reached for a Y-only change, and also when nothing but the
                // isotropic flag differed.
                l_CoordinateSystemChangedEnum = CoordinateSystemChangedEnum.YStep;
            }

            if(a_FireCoordinateSystemChangedEvent)
            {
                FireCoordinateSystemChanged(new CoordinateSystemChangedEventArgs(l_CoordinateSystemChangedEnum, l_LatLonCoordinateSystemBeforeChange, this));
            }
		}

        /// <summary>
        /// The box grows to take in the point. If growing leaves the box unchanged, the method
        /// returns without raising an event.
        /// </summary>
        public void Extend(LatLon a_ExpandToPoint, bool a_PreserveStep, bool a_FireCoordinateSystemChangedEvent)
        {
            LatLonBoundingBox l_NewAreaExtent = m_Extents.Expand(a_ExpandToPoint);
            if(l_NewAreaExtent.Equals(m_Extents))
            {
                return;
            }

            // Preserving the step keeps the spacing, so the grid gains points. Otherwise the
            // current point counts are read before the call, and the steps widen instead. For
            // example, 100 points over 10° extended to 12° keep 100 points over the larger span.
            if(a_PreserveStep)
            {
                SetupCoordinateSystem(l_NewAreaExtent, XStep, YStep, Isotropic, a_FireCoordinateSystemChangedEvent);
            }
            else
            {
                SetupCoordinateSystem(l_NewAreaExtent, NumXPoints, NumYPoints, Isotropic, a_FireCoordinateSystemChangedEvent);
            }
        }

        /// <summary>
        /// This grows the box outward by the given distance, using the same no-change early return
        /// and the same step-or-count choice as the point-based Extend.
        /// </summary>
        public void Extend(Kilometer a_DistanceToExpand, bool a_PreserveStep, bool a_FireCoordinateSystemChangedEvent)
        {
            LatLonBoundingBox l_NewAreaExtent = m_Extents.Expand(a_DistanceToExpand);
            if(l_NewAreaExtent.Equals(m_Extents))
            {
                return;
            }

            if(a_PreserveStep)
            {
                SetupCoordinateSystem(l_NewAreaExtent, XStep, YStep, Isotropic, a_FireCoordinateSystemChangedEvent);
            }
            else
            {
                SetupCoordinateSystem(l_NewAreaExtent, NumXPoints, NumYPoints, Isotropic, a_FireCoordinateSystemChangedEvent);
            }
        }

        /// <summary>
        /// The kilometre sizes come from the box itself and are the same values that Resolution
        /// divides into spacings.
        /// </summary>
        public Kilometer WidthInKm { get { return m_Extents.WidthInKm; } }
        public Kilometer HeightInKm { get { return m_Extents.HeightInKm; } }
    }
}
