// Stands in for LibGeotools (the maker's renamed GeoTools.NET geometry library): hands the work on to NetTopologySuite.
using LibGeotools.Geometries;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Shapefiles.Readers;

namespace LibGeotools.Data
{
	/// <summary>
	/// Reads every shape of a .shp file, in file order, into one collection.
	/// </summary>
	public class ShapefileReader
	{
		private readonly string m_Filename;
		private readonly GeometryFactory m_GeometryFactory;

		public ShapefileReader(string a_Filename, GeometryFactory a_GeometryFactory)
		{
			m_Filename = a_Filename;
			m_GeometryFactory = a_GeometryFactory;
		}

		public GeometryCollection ReadAll()
		{
			ShapefileReaderOptions options = new ShapefileReaderOptions();
			options.Factory = m_GeometryFactory.m_Factory;
			return new GeometryCollection(m_GeometryFactory.m_Factory.CreateGeometryCollection(Shapefile.ReadAllGeometries(m_Filename, options)));
		}
	}
}
