// Stands in for LibGeotools (the maker's renamed GeoTools.NET geometry library): hands the work on to NetTopologySuite.
using System;
using System.Collections;
using Nts = NetTopologySuite.Geometries;

namespace LibGeotools.Geometries
{
	/// <summary>
	/// A geometry in the GeoTools.NET call forms, holding a NetTopologySuite geometry that does the work.
	/// </summary>
	public class Geometry
	{
		internal readonly Nts.Geometry m_Geometry;

		internal Geometry(Nts.Geometry a_Geometry)
		{
			m_Geometry = a_Geometry;
		}

		/// <summary>
		/// Wraps a NetTopologySuite geometry in the stand-in type of the same kind.
		/// </summary>
		internal static Geometry Wrap(Nts.Geometry a_Geometry)
		{
			if (a_Geometry == null) return null;
			if (a_Geometry is Nts.Point) return new Point((Nts.Point)a_Geometry);
			if (a_Geometry is Nts.LinearRing) return new LinearRing((Nts.LinearRing)a_Geometry);
			if (a_Geometry is Nts.LineString) return new LineString((Nts.LineString)a_Geometry);
			if (a_Geometry is Nts.Polygon) return new Polygon((Nts.Polygon)a_Geometry);
			if (a_Geometry is Nts.MultiPoint) return new MultiPoint((Nts.MultiPoint)a_Geometry);
			if (a_Geometry is Nts.MultiLineString) return new MultiLineString((Nts.MultiLineString)a_Geometry);
			if (a_Geometry is Nts.MultiPolygon) return new MultiPolygon((Nts.MultiPolygon)a_Geometry);
			if (a_Geometry is Nts.GeometryCollection) return new GeometryCollection((Nts.GeometryCollection)a_Geometry);
			throw new ArgumentException("Invalid Geometry Type: " + a_Geometry.GeometryType);
		}

		public object UserData
		{
			get { return m_Geometry.UserData; }
			set { m_Geometry.UserData = value; }
		}

		public Envelope GetEnvelopeInternal() { return new Envelope(m_Geometry.EnvelopeInternal); }
		public string GetGeometryType() { return m_Geometry.GeometryType; }
		public int GetNumPoints() { return m_Geometry.NumPoints; }
		public bool IsEmpty() { return m_Geometry.IsEmpty; }
		public double GetArea() { return m_Geometry.Area; }
		public Point GetCentroid() { return new Point(m_Geometry.Centroid); }

		public Geometry Intersection(Geometry a_Other) { return Wrap(m_Geometry.Intersection(a_Other.m_Geometry)); }
		public Geometry Union(Geometry a_Other) { return Wrap(m_Geometry.Union(a_Other.m_Geometry)); }
		public bool Overlaps(Geometry a_Other) { return m_Geometry.Overlaps(a_Other.m_Geometry); }
		public bool Intersects(Geometry a_Other) { return m_Geometry.Intersects(a_Other.m_Geometry); }
		public bool EqualsExact(Geometry a_Other, double a_Tolerance) { return m_Geometry.EqualsExact(a_Other.m_Geometry, a_Tolerance); }

		public override bool Equals(object a_Other)
		{
			Geometry other = a_Other as Geometry;
			return other != null && m_Geometry.Equals((object)other.m_Geometry);
		}

		public override int GetHashCode() { return m_Geometry.GetHashCode(); }
	}

	public class Point : Geometry
	{
		internal Point(Nts.Point a_Point) : base(a_Point) {}

		public Point(Coordinate a_Coordinate, PrecisionModel a_PrecisionModel, int a_SRID)
			: base(new Nts.GeometryFactory(a_PrecisionModel.m_PrecisionModel, a_SRID).CreatePoint(a_Coordinate.ToNts()))
		{
		}

		public double X { get { return ((Nts.Point)m_Geometry).X; } }
		public double Y { get { return ((Nts.Point)m_Geometry).Y; } }
	}

	public class LineString : Geometry
	{
		internal LineString(Nts.LineString a_LineString) : base(a_LineString) {}

		public Point GetPointN(int a_Index) { return new Point(((Nts.LineString)m_Geometry).GetPointN(a_Index)); }

		public CoordinateCollection GetCoordinates()
		{
			Nts.Coordinate[] coordinates = m_Geometry.Coordinates;
			CoordinateCollection result = new CoordinateCollection(coordinates.Length);
			foreach (Nts.Coordinate c in coordinates)
				result.Add(new Coordinate(c.X, c.Y));
			return result;
		}
	}

	public class LinearRing : LineString
	{
		internal LinearRing(Nts.LinearRing a_LinearRing) : base(a_LinearRing) {}
	}

	public class Polygon : Geometry
	{
		internal Polygon(Nts.Polygon a_Polygon) : base(a_Polygon) {}

		public LinearRing Shell { get { return new LinearRing(((Nts.Polygon)m_Geometry).Shell); } }

		public LinearRing[] Holes
		{
			get { return Array.ConvertAll(((Nts.Polygon)m_Geometry).Holes, h => new LinearRing(h)); }
		}
	}

	/// <summary>
	/// Holds its members wrapped once, so what a caller sets on a member stays with it.
	/// </summary>
	public class GeometryCollection : Geometry, IEnumerable
	{
		protected readonly Geometry[] m_Geometries;

		internal GeometryCollection(Nts.GeometryCollection a_Collection) : base(a_Collection)
		{
			m_Geometries = Array.ConvertAll(a_Collection.Geometries, Wrap);
		}

		public Geometry this[int a_Index] { get { return m_Geometries[a_Index]; } }
		public int Count { get { return m_Geometries.Length; } }
		public Geometry[] GeometryArray { get { return m_Geometries; } }
		public int GetNumGeometries() { return m_Geometries.Length; }
		public Geometry GetGeometryN(int a_Index) { return m_Geometries[a_Index]; }

		public IEnumerator GetEnumerator() { return m_Geometries.GetEnumerator(); }
	}

	public class MultiPoint : GeometryCollection
	{
		internal MultiPoint(Nts.MultiPoint a_MultiPoint) : base(a_MultiPoint) {}
	}

	public class MultiLineString : GeometryCollection
	{
		internal MultiLineString(Nts.MultiLineString a_MultiLineString) : base(a_MultiLineString) {}

		public LineString[] GetLineStrings { get { return Array.ConvertAll(m_Geometries, g => (LineString)g); } }
	}

	public class MultiPolygon : GeometryCollection
	{
		internal MultiPolygon(Nts.MultiPolygon a_MultiPolygon) : base(a_MultiPolygon) {}
	}
}
