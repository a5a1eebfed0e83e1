// Stands in for LibGeotools (the maker's renamed GeoTools.NET geometry library): hands the work on to NetTopologySuite.
using System.Collections;
using LibGeotools.Geometries;

namespace LibGeotools.Index.Quadtree
{
	/// <summary>
	/// Spatial index of items by envelope; Query returns the items whose envelopes may meet the given one.
	/// </summary>
	public class Quadtree
	{
		private readonly NetTopologySuite.Index.Quadtree.Quadtree<object> m_Tree = new NetTopologySuite.Index.Quadtree.Quadtree<object>();

		public void Insert(Envelope a_Envelope, object a_Item)
		{
			m_Tree.Insert(a_Envelope.m_Envelope, a_Item);
		}

		public ArrayList Query(Envelope a_Envelope)
		{
			return new ArrayList((ICollection)m_Tree.Query(a_Envelope.m_Envelope));
		}
	}
}
