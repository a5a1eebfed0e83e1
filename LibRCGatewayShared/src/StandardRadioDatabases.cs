using System.Collections.Generic;
using LibCore ;

namespace LibRCGatewayShared
{
  /// <summary>
  /// This class is used to get the up to date members of RadioDatabasesCollection.
  /// It uses the web service to get the list.
  /// </summary>
  public class StandardRadioDatabases
  {
    /// <summary>
    /// Populates RadioDatabasesCollection using the web service
    /// </summary>
    public RadioDatabasesCollection RadioDatabasesCollection
    {
      get
      {
        // Fetches only once, while the list is still null; the gateway answers the list of databases.
        if ( m_RadioDatabasesCollection.RadioDatabases == null )
        {
          string clientVersion = "";
          string requestBody = "";
          
          m_RadioDatabasesCollection.RadioDatabases = GatewayHelper.CallRemoteFunction( 
            GatewayServices.GatewayServiceAddress, 
            "GetOnlineRadioDatabases", 
            requestBody,
            out clientVersion) as List<RadioDatabase> ;
        }
        return m_RadioDatabasesCollection;
      }
    }

    public RadioDatabasesCollection m_RadioDatabasesCollection = new RadioDatabasesCollection();






  }
}
