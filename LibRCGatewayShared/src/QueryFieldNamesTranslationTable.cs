/*
 * Maps query field names from AvailableQueryFields to database column names and builds the
 * dictionary on the first lookup. The one-time fill and every lookup run under the same lock, so
 * concurrent first calls fill the table only once.
 */
using System.Collections.Generic;

namespace LibRCGatewayShared
{
  public static class QueryFieldNamesTranslationTable
  {
    private static Dictionary<string, string> m_TranslationTable = null;
    private static volatile object m_SyncRoot = new object();

    private static void PopulateTranslationTable()
    {
      // Add throws on a repeated key, so each AvailableQueryFields constant used here must be
      // distinct.
      m_TranslationTable = new Dictionary<string, string>( 32 );

      m_TranslationTable.Add( AvailableQueryFields.c_Callsign, "radio_callsign" );
      m_TranslationTable.Add( AvailableQueryFields.c_Licensee, "radio_licensee" );
      m_TranslationTable.Add( AvailableQueryFields.c_City, "location_city" );
      m_TranslationTable.Add( AvailableQueryFields.c_County, "location_county" );
      m_TranslationTable.Add( AvailableQueryFields.c_State, "location_state" );
      m_TranslationTable.Add( AvailableQueryFields.c_Channel, "frequency_channel" );
      m_TranslationTable.Add( AvailableQueryFields.c_Frequency, "frequency_mhz" );
      m_TranslationTable.Add( AvailableQueryFields.c_Band, "frequency_band_type" );
      m_TranslationTable.Add( AvailableQueryFields.c_ERP, "frequency_powererp_watt" );
      m_TranslationTable.Add( AvailableQueryFields.c_DateAccepted, "radio_accepted_date" );
      m_TranslationTable.Add( AvailableQueryFields.c_ExpirationDate, "radio_expiration_date" );
      m_TranslationTable.Add( AvailableQueryFields.c_Facility, "location_xref" );
      m_TranslationTable.Add( AvailableQueryFields.c_Market, "location_market" );
      m_TranslationTable.Add( AvailableQueryFields.c_ExcludeFixedMobile, "radio_ismobile" );

    }

    public static string GetQueryDatabaseFieldName( string a_QueryName )
    {
      string database_name = null;

      lock ( m_SyncRoot )
      {
        if ( m_TranslationTable == null )
        {
          PopulateTranslationTable();
        }
        // An unknown name leaves database_name null, which QueryField.WhereClause treats as an
        // untranslatable field.
        m_TranslationTable.TryGetValue( a_QueryName, out database_name );
      }
      return database_name;
    }


  }//class
}
