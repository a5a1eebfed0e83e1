using System;
using System.Collections.Generic;
using LibPointCollections.CoordinateSystems;

namespace LibPopulationEngine
{
  public class PopulationAreaIterator : IEnumerable<PopulationRecordEx>
  {
    LatLonBoundingBox m_AreaExtent;
    PopulationDatabase m_PopulationDatabase;

    public PopulationAreaIterator(LatLonBoundingBox a_AreaExtent, PopulationDatabase a_PopulationDatabase)
    {
      // The box is widened to whole degrees so that every block touching the area is visited;
      // records outside the original box are still returned.
      m_AreaExtent = a_AreaExtent.ExpandToRoundedBoundaries(1);
      m_PopulationDatabase = a_PopulationDatabase;
    }

    public IEnumerator<PopulationRecordEx> GetEnumerator()
    {
      int maxLat = (int)m_AreaExtent.Top;
      int minLon = (int)m_AreaExtent.Left;
      int minLat = (int)m_AreaExtent.Bottom;
      int maxLon = (int)m_AreaExtent.Right;

      // Bounds are inclusive, so an area covering 10 to 12 degrees visits blocks 10, 11 and 12 on
      // that axis.
      for (int lat = minLat; lat <= maxLat; lat++)
      {
        for (int lon = minLon; lon <= maxLon; lon++)
        {
          PopulationBlock pBlock = m_PopulationDatabase.LoadBlock(new PopulationBlockID(lat, lon));
          if (pBlock != null)
          {
            foreach (var pRecord in pBlock)
            {
              // Return a full population record which adds fixed point Lat an lon values
              // back to the full coordinate values.
              double newLat = lat + (lat < 0 ? -1 : 1) * pRecord.Lat;
              // The fraction is added away from zero: block -43 with fraction 0.5 gives -43.5.
              // Block 0 adds it north or east: fraction 0.5 gives 0.5.
              double newLon = lon + (lon < 0 ? -1 : 1) * pRecord.Lon;

              yield return new PopulationRecordEx(newLat, newLon, pRecord);
            }
          }
        }

      }
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }



  }
}
