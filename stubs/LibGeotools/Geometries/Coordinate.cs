// Stands in for LibGeotools (the maker's renamed GeoTools.NET geometry library): hands the work on to NetTopologySuite.
using System.Collections.Generic;
using Nts = NetTopologySuite.Geometries;

namespace LibGeotools.Geometries
{
	public class Coordinate
	{
		public double X;
		public double Y;

		public Coordinate(double a_X, double a_Y)
		{
			X = a_X;
			Y = a_Y;
		}

		internal Nts.Coordinate ToNts() { return new Nts.Coordinate(X, Y); }
	}

	public class CoordinateCollection : List<Coordinate>
	{
		public CoordinateCollection(int a_Capacity) : base(a_Capacity) {}
	}

	public class PrecisionModel
	{
		internal readonly Nts.PrecisionModel m_PrecisionModel = new Nts.PrecisionModel();
	}
}
