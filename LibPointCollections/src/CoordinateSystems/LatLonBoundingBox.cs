using System;
using System.ComponentModel;

using LibGeotools.Geometries;

using LibCore;
using LibCore.Geo;
using LibCore.Geometry;
using LibCore.Units;


namespace LibPointCollections.CoordinateSystems
{
	/// <summary>
	/// Represents a geographic bounding box.
	/// </summary>
	/// <example>
	/// Here is an example of how to create a <see cref="LatLonBoundingBox"/> structure 
	/// centered at 32 deg N, 90 deg W with an extent of 10 by 10 km.
	/// <code>LatLonBoundingBox geoExtent = new LatLonBoundingBox(new LatLon(32,-90),10,10);</code>
	/// </example>
	[Serializable,
	TypeConverter(typeof(PropertyGridSorter))]
	public struct LatLonBoundingBox
	{
		/// <summary>
		/// An empty <see cref="LatLonBoundingBox"/> structure.
		/// </summary>
		[Browsable(false)]
		public static readonly LatLonBoundingBox Empty = new LatLonBoundingBox();

		#region Class Members
		/// <summary>
		/// The northwest point of the bounding box.
		/// </summary>
		public LatLon NWPoint;
		/// <summary>
		/// The southeast point of the bounding box.
		/// </summary>
		public LatLon SEPoint;
		#endregion

		#region Class properties
		/// <summary>
		/// Gets or sets the north west point of the bounding box.
		/// </summary>
		[Category("Extent"),
		DisplayName("NW Coordinate"),
        Description("NW Coordinate"),
		PropertyGridOrder(0),
		ReadOnly(true),
		Browsable(true)]
		public LatLon NWCoordinate
		{
			get { return NWPoint; }
			set { NWPoint = value; }
		}
		/// <summary>
		/// Gets or sets the southeast point of the bounding box.
		/// </summary>
		[Category("Extent"),
		DisplayName("SE Coordinate"),
        Description("SE Coordinate"),
		PropertyGridOrder(1),
		ReadOnly(true),
		Browsable(true)]
		public LatLon SECoordinate
		{
			get { return SEPoint; }
			set { SEPoint = value; }
		}
		/// <summary>
		/// Gets if the bounding box is empty.
		/// </summary>
		[Browsable(false)]
		public bool IsEmpty
		{
			// Emptiness is judged by the northwest corner alone, so a box whose NW point is at 0,0
			// reads as empty whatever its southeast point is.
			get { return X == 0 && Y == 0; }
		}
		/// <summary>
		/// Gets the coordinate of the center of the extent.
		/// </summary>
		[Category("Extent"),
		DisplayName("CenterLocation"),
        Description("CenterLocation"),
		PropertyGridOrder(2),
		ReadOnly(true),
		Browsable(true)]
		public LatLon CenterLocation
		{
			// A plain average of the corners; near the antimeridian, where Left is greater than
			// Right, this gives a point on the far side of the globe.
			get { return new LatLon((NWPoint.Lat + SEPoint.Lat) / 2, (NWPoint.Lon + SEPoint.Lon) / 2); }
			set
			{
				// Width and Height are read before NWPoint is replaced, so the box keeps its size
				// and only moves.
				double lonOffset = Width / 2;
				double latOffset = Height / 2;
				NWPoint = new LatLon(value.Lat + latOffset, value.Lon - lonOffset);
				SEPoint = new LatLon(value.Lat - latOffset, value.Lon + lonOffset);
			}
		}
		/// <summary>
		/// Gets the north coordinate of the bounding box.
		/// </summary>
		[Browsable(false)]
		public double Top
		{
			get { return NWPoint.Lat; }
		}
		/// <summary>
		/// Gets the south coordinate of the bounding box.
		/// </summary>
		[Browsable(false)]
		public double Bottom
		{
			get { return SEPoint.Lat; }
		}
		/// <summary>
		/// Gets the west coordinate of the bounding box.
		/// </summary>
		[Browsable(false)]
		public double Left
		{
			get { return NWPoint.Lon; }
		}
		/// <summary>
		/// Gets the east coordinate of the bounding box.
		/// </summary>
		[Browsable(false)]
		public double Right
		{
			get { return SEPoint.Lon; }
		}
		/// <summary>
		/// Gets or sets the west coordinate of the bounding box.
		/// </summary>
		[Browsable(false)]
		public double X
		{
			get { return ((PointD)this.NWPoint).X; }
			set { this.NWPoint.Lon = value; }
		}
		/// <summary>
		/// Gets or sets the north coordinate of the bounding box.
		/// </summary>
		[Browsable(false)]
		public double Y
		{
			get { return ((PointD)this.NWPoint).Y; }
			set { this.NWPoint.Lat = value; }
		}
		/// <summary>
		/// Gets or sets the width of the bounding box in Lat/Lon units.
		/// </summary>
		[Browsable(false)]
		public double Width
		{
			// Corner-origin values are used so that width stays positive whichever way the axes
			// run; Math.Abs hides a reversed box.
			get { return Math.Abs(SEPoint.LonCornerOrigin - NWPoint.LonCornerOrigin); }
			// Setting the width moves only the southeast corner; the northwest corner stays fixed.
			set { SEPoint.LonCornerOrigin = NWPoint.LonCornerOrigin + value; }
		}
		/// <summary>
		/// Gets or sets the height of the bounding box in Lat/Lon units.
		/// </summary>
		[Browsable(false)]
		public double Height
		{
			get { return Math.Abs(SEPoint.LatCornerOrigin - NWPoint.LatCornerOrigin); }
			set { SEPoint.LatCornerOrigin = NWPoint.LatCornerOrigin + value; }
		}
		/// <summary>
		/// Gets the width of the bounding box in km.
		/// </summary>
		[Category("Extent"),
		DisplayName("Width in km"),
		Description("Width of the Extent in Kilometers"),
		PropertyGridOrder(3),
		ReadOnly(true),
		Browsable(true)]
		public Kilometer WidthInKm
		{
			get
			{
				LatLon pt1, pt2;
				// Both ends share the center latitude, so the east-west distance is measured along
				// the middle parallel rather than the top or bottom edge.
				pt1 = pt2 = this.CenterLocation;
				pt1.Lon = NWPoint.Lon;
				pt2.Lon = SEPoint.Lon;
				return GeoCalc.GetDistance(pt1, pt2, GeoCalcMethodEnum.Sphere);
			}
		}
		/// <summary>
		/// Gets the height of the bounding box in km.
		/// </summary>
		[Category("Extent"),
		DisplayName("Height in km"),
		Description("Height of the Extent in Kilometers"),
		PropertyGridOrder(4),
		ReadOnly(true),
		Browsable(true)]
		public Kilometer HeightInKm
		{
			get
			{
				LatLon pt1, pt2;
				// Both ends share the center longitude, so this is the north-south distance
				// through the middle of the box.
				pt1 = pt2 = this.CenterLocation;
				pt1.Lat = NWPoint.Lat;
				pt2.Lat = SEPoint.Lat;
				return GeoCalc.GetDistance(pt1, pt2, GeoCalcMethodEnum.Sphere);
			}
		}
		/// <summary>
		/// Gets the diagonal length of the bounding box in km.
		/// </summary>
		[Category("Extent"),
		DisplayName("Diagonal Length"),
		Description("Diagonal Length in Kilometers"),
		PropertyGridOrder(5),
		ReadOnly(true),
		Browsable(true)]
		public Kilometer DiagonalInKm
		{
			get { return GeoCalc.GetDistance(this.NWPoint, this.SEPoint, GeoCalcMethodEnum.Sphere); }
		}
		#endregion

		#region Class Constructors
		/// <summary>
		/// Copy Ctor
		/// </summary>
		/// <param name="a_GeoExtent">Source <see cref="LatLonBoundingBox"/>.</param>
		public LatLonBoundingBox(LatLonBoundingBox a_GeoExtent)
		{
			this.NWPoint = a_GeoExtent.NWPoint;
			this.SEPoint = a_GeoExtent.SEPoint;
		}
		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="a_NWPoint">The northwest point of the bounding box.</param>
		/// <param name="a_SEPoint">The southeast point of the bounding box.</param>
		public LatLonBoundingBox(LatLon a_NWPoint, LatLon a_SEPoint)
		{
			this.NWPoint = a_NWPoint;
			this.SEPoint = a_SEPoint;
		}
		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="a_AreaExtents">Source <see cref="BoundingBox"/>.</param>
		public LatLonBoundingBox(BoundingBox a_AreaExtents)
			: this((LatLon)a_AreaExtents.Location, (LatLon)a_AreaExtents.BottomRightLocation)
		{
		}
		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="a_AreaExtents">Source <see cref="RectangleD"/>.</param>
		public LatLonBoundingBox(RectangleD a_AreaExtents)
			: this(LatLon.FromCornerOriginCoordinates(a_AreaExtents.Location), LatLon.FromCornerOriginCoordinates(a_AreaExtents.BottomRightLocation))
		{
		}
		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="a_AreaExtents">Source <see cref="Envelope"/>.</param>
		public LatLonBoundingBox(Envelope a_AreaExtents)
			: this(new LatLon(a_AreaExtents.MaximumY, a_AreaExtents.MinimumX), new LatLon(a_AreaExtents.MinimumY, a_AreaExtents.MaximumX))
		{
		}
		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="a_CenterPoint">The center point of the bounding box.</param>
		/// <param name="a_Width">The width of the bounding box.</param>
		/// <param name="a_Height">The height of the bounding box.</param>
		public LatLonBoundingBox(LatLon a_CenterPoint, double a_Width, double a_Height)
			: this(new LatLon(a_CenterPoint.Lat + a_Height / 2, a_CenterPoint.Lon - a_Width / 2), new LatLon(a_CenterPoint.Lat - a_Height / 2, a_CenterPoint.Lon + a_Width / 2))
		{
		}
		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="a_CenterPoint">The center point of the bounding box.</param>
		/// <param name="a_WidthInKm">The width of the bounding box.</param>
		/// <param name="a_HeightInKm">The height of the bounding box.</param>
		public LatLonBoundingBox(LatLon a_CenterPoint, Kilometer a_WidthInKm, Kilometer a_HeightInKm)
		{
			// A struct constructor must assign every field before using this; the corners are
			// cleared first and then set piece by piece.
			NWPoint = LatLon.Empty;
			SEPoint = LatLon.Empty;
			// Each half-extent is projected from the center along a compass bearing, so the box is
			// the given kilometres across at the center, not at its edges.
			LatLon WestPoint = GeoCalc.GetLatLonFromBearing(a_CenterPoint, a_WidthInKm / (Kilometer)2.0, (Degree)(-90.0), GeoCalcMethodEnum.Sphere);
			LatLon EastPoint = GeoCalc.GetLatLonFromBearing(a_CenterPoint, a_WidthInKm / (Kilometer)2.0, (Degree)90.0, GeoCalcMethodEnum.Sphere);
			LatLon NorthPoint = GeoCalc.GetLatLonFromBearing(a_CenterPoint, a_HeightInKm / (Kilometer)2.0, (Degree)0.0, GeoCalcMethodEnum.Sphere);
			LatLon SouthPoint = GeoCalc.GetLatLonFromBearing(a_CenterPoint, a_HeightInKm / (Kilometer)2.0, (Degree)180.0, GeoCalcMethodEnum.Sphere);
			
			// Only the latitude of the north and south points and the longitude of the west and
			// east points are kept; these four values make the corners.
			NWPoint.Lat = NorthPoint.Lat;
			NWPoint.Lon = WestPoint.Lon;
			SEPoint.Lat = SouthPoint.Lat;
			SEPoint.Lon = EastPoint.Lon;
		}
		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="a_CenterPoint">The center point of the bounding box.</param>
		/// <param name="a_RadiusInKm">The radius of the bounding box.</param>
		public LatLonBoundingBox(LatLon a_CenterPoint, Kilometer a_RadiusInKm)
		{
			NWPoint = LatLon.Empty;
			SEPoint = LatLon.Empty;
			// The full radius is used in each direction, so the box is twice the radius across,
			// e.g. 5 km gives about 10 by 10 km.
			LatLon WestPoint = GeoCalc.GetLatLonFromBearing(a_CenterPoint, a_RadiusInKm, (Degree)(-90.0), GeoCalcMethodEnum.Sphere);
			LatLon EastPoint = GeoCalc.GetLatLonFromBearing(a_CenterPoint, a_RadiusInKm, (Degree)90.0, GeoCalcMethodEnum.Sphere);
			LatLon NorthPoint = GeoCalc.GetLatLonFromBearing(a_CenterPoint, a_RadiusInKm, (Degree)0.0, GeoCalcMethodEnum.Sphere);
			LatLon SouthPoint = GeoCalc.GetLatLonFromBearing(a_CenterPoint, a_RadiusInKm, (Degree)180.0, GeoCalcMethodEnum.Sphere);

			NWPoint.Lat = NorthPoint.Lat;
			NWPoint.Lon = WestPoint.Lon;
			SEPoint.Lat = SouthPoint.Lat;
			SEPoint.Lon = EastPoint.Lon;
		}
		#endregion

		#region Conversion operators
		/// <summary>
		/// Cast operator to convert a <see cref="BoundingBox"/> to a <see cref="LatLonBoundingBox"/>.
		/// </summary>
		/// <param name="a_AreaExtent">Source <see cref="BoundingBox"/>.</param>
		/// <returns>The results of the conversion.</returns>
		public static explicit operator LatLonBoundingBox(BoundingBox a_AreaExtent)
		{
			return new LatLonBoundingBox(a_AreaExtent);
		}
		/// <summary>
		/// Cast operator to convert a <see cref="RectangleD"/> to a <see cref="LatLonBoundingBox"/>.
		/// </summary>
		/// <param name="a_AreaExtent">Source <see cref="RectangleD"/>.</param>
		/// <returns>The results of the conversion.</returns>
		public static explicit operator LatLonBoundingBox(RectangleD a_AreaExtent)
		{
			return new LatLonBoundingBox(a_AreaExtent);
		}
		/// <summary>
		/// Cast operator to convert a <see cref="Envelope"/> to a <see cref="LatLonBoundingBox"/>.
		/// </summary>
		/// <param name="a_AreaExtent">Source <see cref="Envelope"/>.</param>
		/// <returns>The results of the conversion.</returns>
		public static explicit operator LatLonBoundingBox(Envelope a_AreaExtent)
		{
			return new LatLonBoundingBox(a_AreaExtent);
		}
		/// <summary>
		/// Cast operator to convert a <see cref="LatLonBoundingBox"/> to a <see cref="BoundingBox"/>.
		/// </summary>
		/// <param name="a_GeoExtent">Source <see cref="LatLonBoundingBox"/>.</param>
		/// <returns>The results of the conversion.</returns>
		public static explicit operator BoundingBox(LatLonBoundingBox a_GeoExtent)
		{
			// The NW point becomes the BoundingBox location, with Width and Height as its size.
			return new BoundingBox((PointD)a_GeoExtent.NWPoint, new SizeD(a_GeoExtent.Width, a_GeoExtent.Height));
		}
		/// <summary>
		/// Cast operator to convert a <see cref="LatLonBoundingBox"/> to a <see cref="RectangleD"/>.
		/// </summary>
		/// <param name="a_GeoExtent">Source <see cref="LatLonBoundingBox"/>.</param>
		/// <returns>The results of the conversion.</returns>
		public static explicit operator RectangleD(LatLonBoundingBox a_GeoExtent)
		{
			return new RectangleD(a_GeoExtent.NWPoint.LonCornerOrigin, a_GeoExtent.NWPoint.LatCornerOrigin, a_GeoExtent.Width, a_GeoExtent.Height);
		}
		/// <summary>
		/// Cast operator to convert a <see cref="LatLonBoundingBox"/> to a <see cref="Envelope"/>.
		/// </summary>
		/// <param name="a_GeoExtent">Source <see cref="LatLonBoundingBox"/>.</param>
		/// <returns>The results of the conversion.</returns>
		public static explicit operator Envelope(LatLonBoundingBox a_GeoExtent)
		{
			// Envelope takes its arguments in the order min X, max X, then Top and Bottom here,
			// matching how the Envelope constructor reads MaximumY and MinimumY.
			return new Envelope(a_GeoExtent.Left, a_GeoExtent.Right, a_GeoExtent.Top, a_GeoExtent.Bottom);
		}
		#endregion
		#region Class Methods
		/// <summary>
		/// Gets the string representation of the bounding box.
		/// </summary>
		public override string ToString()
		{
			return String.Format("{{NWPoint={0},SEPoint={1}}}", NWPoint, SEPoint);
		}
		/// <summary>
		/// Gets the extent expanded to a given coordinate.
		/// </summary>
		/// <param name="a_ExpandToPoint">The point to expand the exstend to.</param>
		/// <returns>The expanded extent.</returns>
		public LatLonBoundingBox Expand(LatLon a_ExpandToPoint)
		{
			// Works on a copy; the struct itself is never changed, and this is returned as is when
			// the point already lies inside.
			LatLonBoundingBox ExpandedGeoExtent = new LatLonBoundingBox(this);
			Boolean Changed = false;
			// Each edge is tested on its own, so a point may push out one or two edges; the box
			// only grows, never shrinks.
			if (a_ExpandToPoint.Lat > this.NWPoint.Lat)
			{
				ExpandedGeoExtent.NWPoint.Lat = a_ExpandToPoint.Lat;
				Changed = true;
			}
			if (a_ExpandToPoint.Lon < this.NWPoint.Lon)
			{
				ExpandedGeoExtent.NWPoint.Lon = a_ExpandToPoint.Lon;
				Changed = true;
			}
			if (a_ExpandToPoint.Lat < this.SEPoint.Lat)
			{
				ExpandedGeoExtent.SEPoint.Lat = a_ExpandToPoint.Lat;
				Changed = true;
			}
			if (a_ExpandToPoint.Lon > this.SEPoint.Lon)
			{
				ExpandedGeoExtent.SEPoint.Lon = a_ExpandToPoint.Lon;
				Changed = true;
			}
			if (Changed)
				return ExpandedGeoExtent;
			else
				return this;
		}
		/// <summary>
		/// Gets the extent expanded to a given coordinate and radius.
		/// </summary>
		/// <param name="a_ExpandToPoint">The point to expand the exstend to.</param>
		/// <param name="a_RadiusAroundExpandPoint">The radius around the expansion point.</param>
		/// <returns>The expanded extent.</returns>
		public LatLonBoundingBox Expand(LatLon a_ExpandToPoint, Kilometer a_RadiusAroundExpandPoint)
		{
			LatLonBoundingBox SurroundTheExpandPoint = new LatLonBoundingBox(a_ExpandToPoint, a_RadiusAroundExpandPoint);

			return this.Expand(SurroundTheExpandPoint);
		}
		/// <summary>
		/// Gets the extent expanded to a given geopgraphic extent.
		/// </summary>
		/// <param name="a_ExternalBoundingBox">The geographic extent to expand to.</param>
		/// <returns>The expanded extent.</returns>
		public LatLonBoundingBox Expand(LatLonBoundingBox a_ExternalBoundingBox)
		{
			// Taking in both opposite corners of the other box is enough for an axis-aligned box
			// to hold all of it.
			LatLonBoundingBox FinalExtent1 = this.Expand(a_ExternalBoundingBox.NWPoint);
			LatLonBoundingBox FinalExtent2 = FinalExtent1.Expand(a_ExternalBoundingBox.SEPoint);
			return FinalExtent2;
		}
		/// <summary>
		/// Expands the extent by a given amount in all four directions.
		/// </summary>
		/// <param name="a_DistanceToExpand">The amount to expand the extent by in all four directions.</param>
		/// <returns>The expanded extent.</returns>
		public LatLonBoundingBox Expand(Kilometer a_DistanceToExpand)
		{
			// The same angle is applied to latitude and longitude, so away from the equator the
			// east-west growth in km is less than requested.
			double DegreesToExpand = GeoCalc.ConvertDistanceToAngle(a_DistanceToExpand).Value;
			return new LatLonBoundingBox(new LatLon(this.NWPoint.Lat + DegreesToExpand, this.NWPoint.Lon - DegreesToExpand),
										 new LatLon(this.SEPoint.Lat - DegreesToExpand, this.SEPoint.Lon + DegreesToExpand));
		}
		/// <summary>
		/// Determines if the extent overlaps another geographic extent.
		/// </summary>
		/// <param name="a_RHSBoundingBox">The extent to compare.</param>
		/// <returns>true if the geograpgic extents overlap.</returns>
		public Boolean Overlap(LatLonBoundingBox a_RHSBoundingBox)
		{
			// Boxes touching along an edge count as overlapping, since the tests use strict
			// comparisons.
			if (a_RHSBoundingBox.NWPoint.Lon > this.SEPoint.Lon) return false;
			if (a_RHSBoundingBox.NWPoint.Lat < this.SEPoint.Lat) return false;
			if (a_RHSBoundingBox.SEPoint.Lon < this.NWPoint.Lon) return false;
			if (a_RHSBoundingBox.SEPoint.Lat > this.NWPoint.Lat) return false;
			return true;
		}
		/// <summary>
		/// Gets the amount this extent overlops the specified extent.
		/// </summary>
		/// <param name="a_RHSBoundingBox">The extent to compare against.</param>
		/// <returns>Returns the geographic extent that overlaps both extents.</returns>
		public LatLonBoundingBox OverlappedExtent(LatLonBoundingBox a_RHSBoundingBox)
		{
			// A box that does not overlap yields Empty, which IsEmpty reports as true.
			if (!this.Overlap(a_RHSBoundingBox))
				return LatLonBoundingBox.Empty;
			Double West = Math.Max(this.NWPoint.Lon, a_RHSBoundingBox.NWPoint.Lon);
			Double East = Math.Min(this.SEPoint.Lon, a_RHSBoundingBox.SEPoint.Lon);
			Double North = Math.Min(this.NWPoint.Lat, a_RHSBoundingBox.NWPoint.Lat);
			Double South = Math.Max(this.SEPoint.Lat, a_RHSBoundingBox.SEPoint.Lat);
			return new LatLonBoundingBox(new LatLon(North, West), new LatLon(South, East));
		}
		/// <summary>
		/// Gets if the given coordinate falls within the extents.
		/// </summary>
		/// <param name="a_Point">The coordinate to test.</param>
		/// <returns>true if the coordinate lies within the extents.</returns>
		public Boolean Contains(LatLon a_Point)
		{
			Double X = a_Point.Lon;
			Double Y = a_Point.Lat;
			// Edges are inclusive; a box spanning the antimeridian (Left greater than Right)
			// contains no point.
			return X >= Left && X <= Right && Y >= Bottom && Y <= Top;
		}
		/// <summary>
		/// Converts the geographic extents to a rectangle using corner origin (i.e. Southwest).
		/// </summary>
		/// <returns>A rectangle with corner origin value.</returns>
		public RectangleD ToCornerOriginRectangleD()
		{
			return new RectangleD(NWPoint.LonCornerOrigin, NWPoint.LatCornerOrigin, Width, Height);
		}
		public static double RoundHigherAbs(double a_Value, double a_RoundingQuant)
		{
			// The cast truncates toward zero, so the fraction is measured from zero outward.
			// Example: 12.3 with quant 0.25 gives 12 + 2 × 0.25 = 12.5.
			double Whole = (int)a_Value;
			int Multiple = (int)Math.Ceiling(Math.Abs(a_Value - Whole) / a_RoundingQuant);
			return Whole + Multiple * a_RoundingQuant;
		}
		public static double RoundLowerAbs(double a_Value, double a_RoundingQuant)
		{
			// Example: 12.3 with quant 0.25 gives 12 − 2 × 0.25 = 11.5; the step is taken from the
			// whole part, not from the value.
			double Whole = (int)a_Value;
			int Multiple = (int)Math.Ceiling(Math.Abs(a_Value - Whole) / a_RoundingQuant);
			return Whole - Multiple * a_RoundingQuant;
		}
		public LatLonBoundingBox ExpandToRoundedBoundaries(double a_RoundingQuant)
		{
			// Each edge is moved outward to a multiple of the quant, so the result encloses the
			// original box.
			double West = RoundLowerAbs(Left, a_RoundingQuant);
			double East = RoundHigherAbs(Right, a_RoundingQuant);
			double North = RoundHigherAbs(Top, a_RoundingQuant);
			double South = RoundLowerAbs(Bottom, a_RoundingQuant);

			return new LatLonBoundingBox(new LatLon(North, West), new LatLon(South, East));
		}
		#endregion
	}
}
