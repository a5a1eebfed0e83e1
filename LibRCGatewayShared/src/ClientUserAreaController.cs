/*
 * Keeps one process-wide UserAreaController in a static field and forwards point and bounding-box
 * area checks to it. Until a controller is assigned, both checks answer false, so callers must set
 * UserAreaController before any lookup can succeed.
 */
using LibCore;
using LibCore.Data ;
using LibCore.Geo;

using LibPointCollections.CoordinateSystems; //LatLonBoundingBox

namespace LibRCGatewayShared
{
  public class ClientUserAreaController
  {
    private static UserAreaController m_UserAreaController ;
    public static UserAreaController UserAreaController
    {
      get { return m_UserAreaController; }
      set { m_UserAreaController = value; }
    }


    public static bool IsWithinUserArea( LatLon a_LatLonPoint )
    {
      if ( m_UserAreaController == null )
      {
        return false;
      }

      return m_UserAreaController.IsWithinUserArea( a_LatLonPoint );
    }

    public static bool IsWithinUserArea( LatLonBoundingBox a_BoundingBox )
    {
      if ( m_UserAreaController == null )
      {
        return false;
      }
      return m_UserAreaController.IsWithinUserArea( a_BoundingBox );
    }
  }
}
