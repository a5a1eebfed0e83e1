// Stands in for LibGeotools (the maker's renamed GeoTools.NET geometry library): hands the work on to NetTopologySuite.
using System;
using System.Collections;
using NetTopologySuite.IO;
using Nts = NetTopologySuite.Geometries;

namespace LibGeotools.Geometries
{
	public class GeometryFactory
	{
		internal readonly Nts.GeometryFactory m_Factory = new Nts.GeometryFactory();

		public LinearRing CreateLinearRing(CoordinateCollection a_Coordinates)
		{
			return new LinearRing(m_Factory.CreateLinearRing(a_Coordinates.ConvertAll(c => c.ToNts()).ToArray()));
		}

		public Polygon CreatePolygon(LinearRing a_Shell)
		{
			return new Polygon(m_Factory.CreatePolygon((Nts.LinearRing)a_Shell.m_Geometry));
		}

		public GeometryCollection CreateGeometryCollection(Geometry[] a_Geometries)
		{
			Nts.Geometry[] geometries = Array.ConvertAll(a_Geometries, g => g.m_Geometry);
			return new GeometryCollection(m_Factory.CreateGeometryCollection(geometries));
		}

		public Geometry CreateFromWKB(byte[] a_Data)
		{
			return Geometry.Wrap(new WKBReader().Read(a_Data));
		}

		public static Geometry[] ToGeometryArray(ArrayList a_Geometries)
		{
			return (Geometry[])a_Geometries.ToArray(typeof(Geometry));
		}
	}
}
