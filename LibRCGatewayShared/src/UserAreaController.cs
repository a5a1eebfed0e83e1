/*
 * Keeps a list of latitude/longitude boxes that make up a user's area and answers whether a point
 * lies inside, or a box overlaps, any of them. Boxes are added by corner coordinates or by fixed
 * presets, and the list is created on the first add. The list is the only state that is
 * serialized. With no boxes, every area check returns false.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Runtime.Serialization;

using LibCore ;
using LibCore.Geo;
using LibPointCollections.CoordinateSystems; //LatLonBoundingBox


namespace LibRCGatewayShared
{
  [Serializable]
  public class UserAreaController : ISerializable
  {
    public const int c_ClassVersion = 1;


    private List<LatLonBoundingBox> m_UserAreaList;

    #region ctor -----------------------------------------------
    public UserAreaController()
    {
    }

    #endregion ctor

    #region Add Area methods
    /// <summary>
    /// adds whatever we want to list
    /// </summary>
    /// <param name="a_LatNorth"></param>
    /// <param name="a_LonWest"></param>
    /// <param name="a_LatSouth"></param>
    /// <param name="a_LonEast"></param>
    public void AddArea( double a_LatNorth, double a_LonWest, double a_LatSouth, double a_LonEast )
    {
      if ( m_UserAreaList == null )
      {
        m_UserAreaList = new List<LatLonBoundingBox>( 4 );
      }
      // The first corner is north-west (a_LatNorth, a_LonWest) and the second is south-east, the
      // same order ToString reads back as NWPoint and SEPoint.
      LatLonBoundingBox latLonBoundingBox = new LatLonBoundingBox( new LatLon(a_LatNorth, a_LonWest), new LatLon(a_LatSouth, a_LonEast));
      m_UserAreaList.Add( latLonBoundingBox );
    }

    public void AddContinentalUSA()
    {
      this.AddArea( 73.0, -162.0, 16.0, -62.0 );
    }

    public void AddContinentalWestUSA()
    {
      // The west and east presets split at longitude -113, so adding both covers the same box as
      // AddContinentalUSA.
      this.AddArea( 73.0, -162.0, 16.0, -113.0 );
    }

    public void AddContinentalEastUSA()
    {
      this.AddArea( 73.0, -113.0, 16.0, -62.0 );
    }

    public void AddWorld()
    {
      // Stops one degree short of the poles and of ±180 longitude.
      this.AddArea( 89.0, -179.0, -89.0, 179.0 );
    }


    #endregion

#region isMethods
    public bool IsValidArea()
    {
      if ( m_UserAreaList == null || m_UserAreaList.Count == 0 )
      {
        return false;
      }
      // Only the first box is checked; it must be non-empty and at least 1.0 in both Width and
      // Height.
      LatLonBoundingBox boundingBox = m_UserAreaList[ 0 ];
      if ( boundingBox.IsEmpty )
      {
        return false;
      }
      if ( boundingBox.Width < 1.0
          || boundingBox.Height < 1.0 )
      {
        return false;
      }
      return true;
    }

    public bool IsWithinUserArea( LatLon a_LatLonPoint )
    {
      if ( m_UserAreaList == null || m_UserAreaList.Count == 0 )
      {
        return false;
      }

      // A point needs to lie in just one box.
      foreach ( LatLonBoundingBox boundBox in m_UserAreaList )
      {
        if ( boundBox.Contains( a_LatLonPoint ) )
        {
          return true;
        }
      }

      return false;
    }

    public bool IsWithinUserArea( LatLonBoundingBox a_BoundingBox )
    {
      if ( m_UserAreaList == null || m_UserAreaList.Count == 0 )
      {
        return false;
      }
      foreach ( LatLonBoundingBox newBoundBox in m_UserAreaList )
      {
        // The test is Overlap rather than Contains, so a box overlapping any user box, as
        // LatLonBoundingBox reports it, is enough.
        if ( newBoundBox.Overlap( a_BoundingBox ) )
        {
          return true;
        }
      }

      return false;
    }

#endregion

    #region ISerializable Members

    public UserAreaController( SerializationInfo info, StreamingContext context )
    {
      int version = info.GetInt32( "c_ClassVersion" );

      // A stored null leaves the controller with no areas, which every check treats as outside.
      m_UserAreaList = info.GetValue( "m_UserAreaList", typeof( List<LatLonBoundingBox>) ) as List<LatLonBoundingBox>;
    }

    public void GetObjectData( SerializationInfo info, StreamingContext context )
    {
      info.AddValue( "c_ClassVersion", c_ClassVersion );

      info.AddValue( "m_UserAreaList", m_UserAreaList );

    }

    #endregion

    public override string ToString()
    {
      StringBuilder builder = new StringBuilder( 256 );
      if ( m_UserAreaList == null || m_UserAreaList.Count == 0 )
      {
        return string.Empty;
      }
      int count = 0;
      LatLonBoundingBox area;
      foreach ( LatLonBoundingBox item in m_UserAreaList )
      {
        area = item;

        if ( count > 0 )
        {
          builder.AppendLine( "" );
        }

        // Each box is written as "NWLat,NWLon, SELat,SELon", with a line break between boxes and
        // none after the last.
        builder.AppendFormat( "{0},{1}, {2},{3}",
          new object[] { area.NWPoint.Lat.ToString() ,
            area.NWPoint.Lon.ToString() ,
            area.SEPoint.Lat.ToString() ,
            area.SEPoint.Lon.ToString() } );

        count++;
      }
      return builder.ToString();
    }


  }//class UserAreaController
}
