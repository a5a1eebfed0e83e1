// Stands in for LibGeotools (the maker's renamed GeoTools.NET geometry library): hands the work on to NetTopologySuite.
using Nts = NetTopologySuite.Geometries;

namespace LibGeotools.Geometries
{
	/// <summary>
	/// A rectangle given by two x and two y values in any order, held as a NetTopologySuite envelope.
	/// </summary>
	public class Envelope
	{
		internal readonly Nts.Envelope m_Envelope;

		internal Envelope(Nts.Envelope a_Envelope)
		{
			m_Envelope = a_Envelope;
		}

		public Envelope(double a_X1, double a_X2, double a_Y1, double a_Y2)
		{
			m_Envelope = new Nts.Envelope(a_X1, a_X2, a_Y1, a_Y2);
		}

		public double MinimumX { get { return m_Envelope.MinX; } }
		public double MaximumX { get { return m_Envelope.MaxX; } }
		public double MinimumY { get { return m_Envelope.MinY; } }
		public double MaximumY { get { return m_Envelope.MaxY; } }

		public bool IsNull() { return m_Envelope.IsNull; }
	}
}
