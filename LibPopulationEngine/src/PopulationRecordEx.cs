/*
 * Pairs a raw record with its absolute latitude and longitude, which PopulationAreaIterator builds
 * from the block base plus the record's fractional offset.
 */
using LibCore.Geo;

namespace LibPopulationEngine
{
  public struct PopulationRecordEx
  {
    LatLon m_LocationLatLon;
    public LatLon LocationLatLon { get { return m_LocationLatLon; } }

    public double Lat { get { return m_LocationLatLon.Lat; } }
    public double Lon { get { return m_LocationLatLon.Lon; } }

    PopulationRecord m_PopulationRecord;
    public PopulationRecord PopulationRecord { get { return m_PopulationRecord; } }

    public PopulationRecordEx(double a_Lat, double a_Lon, PopulationRecord a_PopulationRecord)
    {
      m_LocationLatLon = new LatLon(a_Lat, a_Lon);
      m_PopulationRecord = a_PopulationRecord;
    }
  }
}
