/*
 * Holds the list of radio databases a query can target, with an enabled flag for each. The
 * standard-databases constructor asks the gateway service for the current list and falls back to a
 * copy cached in application settings. It writes its list back to that cache unless the list was
 * read from a non-empty cache, and it can narrow the list to one country. The Add overloads grow
 * the list by hand, and GetSelectedRadioDatabases and HasAtLeastOneSelected read the flags.
 * FilterDatabasesForCountryAndBand narrows the list in place. Only the list is serialized.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;

using LibCore ;
using LibCore.Data ;


namespace LibRCGatewayShared
{
  [Serializable]
  public class RadioDatabasesCollection : ISerializable
  {
    public const int c_ClassVersion = 1;

    #region Members

    private List<RadioDatabase> m_RadioDatabases;
    public List<RadioDatabase> RadioDatabases
    {
      get { return m_RadioDatabases; }
      set { m_RadioDatabases = value; }
    }
    /// <summary>
    /// GetOffLineDefaults sets this to "off_line" when the cache had entries. The constructor
    /// writes the cache only while it is still null, so a list read from the cache is not written
    /// back.
    /// </summary>
    private string m_database_source;

    #endregion

    #region ctor -----------------------------------------------
    /// <summary>
    /// Leaves the list null; the Add methods create it on first use.
    /// </summary>
    public RadioDatabasesCollection()
    {
    } // Constructor
    #endregion //ctor

    public RadioDatabasesCollection( bool a_standard_databases, string a_Country )
    {
      if ( a_standard_databases )
      {
        string clientVersion = "";
        string requestBody = "";

        // The 'as' cast turns any result that isn't a List<RadioDatabase>, including null, into
        // null, which triggers the cached fallback.
        List<RadioDatabase> StandardRadioDatabases =
      GatewayHelper.CallRemoteFunction( 
        GatewayServices.GatewayServiceAddress , 
        "GetOnlineRadioDatabases" , 
        requestBody, 
        out clientVersion) as List<RadioDatabase> ;
          
        if ( StandardRadioDatabases == null )
        {
          StandardRadioDatabases = GetOffLineDefaults();
        }

        if ( m_database_source == null )
        {
          string temp = "";
          // Writes every database as "[Key=value;...;]" with the keys in a fixed order.
          // GetOffLineDefaults parses this exact layout back, and the trailing ";]" supplies the
          // ';' that ends the Sort_Prefix value.
          foreach ( RadioDatabase item in StandardRadioDatabases )
          {
            temp += "[DatabaseName=" + item.DatabaseName;
            temp += ";DisplayName=" + item.DisplayName;
            temp += ";DisplayHint=" + item.DisplayHint;
            temp += ";RadioCountry=" + item.RadioCountry;
            temp += ";SourceDataBase=" + item.SourceDataBase;
            temp += ";SourceIPAddress=" + item.SourceIPAddress;
            temp += ";SourcePort=" + item.SourcePort;
            temp += ";Display_On_Menu=" + item.Display_On_Menu;
            temp += ";Frequency_Bands=" + item.Frequency_Bands;
            temp += ";Sort_Prefix=" + item.sort_prefix;
            temp += ";]";
          }

          m_database_source = "on_line";
          AppSettings.Set( AppSettingsTypeEnum.Main, "OffLine.Databases", temp );
        }

        // Country text is matched, ignoring case, against the start of DisplayName as given, with
        // no code-to-name lookup as in FilterDatabasesForCountryAndBand. A null or empty country
        // keeps the whole list.
        if ( ! string.IsNullOrEmpty( a_Country ) )
        {
          m_RadioDatabases = new List<RadioDatabase>();
          foreach ( RadioDatabase item in StandardRadioDatabases )
          {

            if ( item.DisplayName.StartsWith( a_Country, StringComparison.OrdinalIgnoreCase ) )
            {
              m_RadioDatabases.Add( item );
            }
          }
        }
        else
        {
          // Without a country, the collection holds the same list instance that was fetched or
          // parsed above.
          m_RadioDatabases = StandardRadioDatabases;
        }
      }
    }

    #region Add Datapases methods
    public void Add( List<string> a_DatabasesToAdd )
    {
      if ( a_DatabasesToAdd == null || a_DatabasesToAdd.Count == 0 )
      {
        return;
      }
      if ( this.m_RadioDatabases == null )
      {
        m_RadioDatabases = new List<RadioDatabase>( a_DatabasesToAdd.Count );
      }

      foreach ( string databaseToAdd in a_DatabasesToAdd )
      {
        // Each name is added as an enabled database.
        m_RadioDatabases.Add( new RadioDatabase( true, databaseToAdd ) );
      }
    }

    public void Add( string a_DatabasesName, bool a_Enabled )
    {
      if ( (m_RadioDatabases == null ))
      {
        m_RadioDatabases = new List<RadioDatabase>( 10 );
      }

      m_RadioDatabases.Add( new RadioDatabase( a_Enabled, a_DatabasesName ) );
    }

    public void Add( bool a_Enabled,
      string a_DatabaseName,
      string a_DisplayName,
      string a_DisplayHint,
      string a_RadioCountry,
      string a_SourceDataBase,
      string a_SourceIPAddress,
      int a_SourcePort,
      bool a_Display_On_Menu,
      string a_Frequency_Bands,
      string a_sort_prefix )
    {
      if ( (m_RadioDatabases == null ))
      {
        m_RadioDatabases = new List<RadioDatabase>( 10 );
      }

      // A database hidden from the menu is always added disabled, whatever a_Enabled says.
      if ( a_Display_On_Menu == false )
      {
        a_Enabled = a_Display_On_Menu;
      }
      m_RadioDatabases.Add( new RadioDatabase( a_Enabled, a_DatabaseName, a_DisplayName, a_DisplayHint, a_RadioCountry, a_SourceDataBase, a_SourceIPAddress, a_SourcePort, a_Display_On_Menu, a_Frequency_Bands, a_sort_prefix ) );
    }

    #endregion


    /// <summary>
    /// Rebuilds databases from the cache text the constructor writes. Each field is found by its
    /// key and ends at the next ';', and the offset added is the key's length (13 for
    /// "DatabaseName="). Every entry comes back enabled. An empty cache returns an empty list and
    /// leaves m_database_source unchanged.
    /// </summary>
    public List<RadioDatabase> GetOffLineDefaults()
    {
      //the databases have been seen since the last log on so they have been cached for local use
      string temp = AppSettings.Get( "OffLine.Databases", "" );
      // Splitting on '[' drops the empty piece before the first entry; each remaining piece still
      // ends with ";]".
      string[] database_item = temp.Split( new char[] { '[' }, StringSplitOptions.RemoveEmptyEntries );
      List<RadioDatabase> OffLine_RadioDatabases = new List<RadioDatabase>();
      if ( database_item.Length > 0 )
      {
        m_database_source = "off_line";
        foreach ( string item in database_item )
        {
          string get_prefix = "";
          get_prefix = item.Substring( item.IndexOf( "DatabaseName=" ) + 13 );
          string DatabaseName = get_prefix.Substring( 0, get_prefix.IndexOf( ';' ) );

          get_prefix = item.Substring( item.IndexOf( "DisplayName=" ) + 12 );
          string DisplayName = get_prefix.Substring( 0, get_prefix.IndexOf( ";" ) );

          get_prefix = item.Substring( item.IndexOf( "DisplayHint=" ) + 12 );
          string DisplayHint = get_prefix.Substring( 0, get_prefix.IndexOf( ";" ) );

          get_prefix = item.Substring( item.IndexOf( "RadioCountry=" ) + 13 );
          string RadioCountry = get_prefix.Substring( 0, get_prefix.IndexOf( ";" ) );

          get_prefix = item.Substring( item.IndexOf( "SourceDataBase=" ) + 15 );
          string SourceDataBase = get_prefix.Substring( 0, get_prefix.IndexOf( ";" ) );

          get_prefix = item.Substring( item.IndexOf( "SourceIPAddress=" ) + 16 );
          string SourceIPAddress = get_prefix.Substring( 0, get_prefix.IndexOf( ";" ) );

          get_prefix = item.Substring( item.IndexOf( "SourcePort=" ) + 11 );
          // Port and menu flag are converted back from the text the constructor concatenated, e.g.
          // "True" through Convert.ToBoolean.
          int SourcePort = Convert.ToInt32( get_prefix.Substring( 0, get_prefix.IndexOf( ";" ) ) );

          get_prefix = item.Substring( item.IndexOf( "Display_On_Menu=" ) + 16 );
          bool Display_On_Menu = Convert.ToBoolean( get_prefix.Substring( 0, get_prefix.IndexOf( ";" ) ) );

          get_prefix = item.Substring( item.IndexOf( "Frequency_Bands=" ) + 16 );
          string Frequency_Bands = get_prefix.Substring( 0, get_prefix.IndexOf( ";" ) );

          get_prefix = item.Substring( item.IndexOf( "Sort_Prefix=" ) + 12 );
          string sort_prefix = get_prefix.Substring( 0, get_prefix.IndexOf( ";" ) );

          OffLine_RadioDatabases.Add( new RadioDatabase( true, DatabaseName, DisplayName, DisplayHint, RadioCountry, SourceDataBase, SourceIPAddress, SourcePort, Display_On_Menu, Frequency_Bands, sort_prefix ) );
        }
      }
      return OffLine_RadioDatabases;
    }

    /// <summary>
    /// Returns null when no list exists; otherwise it returns the names of the enabled databases,
    /// which may be an empty list.
    /// </summary>
    public List<string> GetSelectedRadioDatabases()
    {
      if ( m_RadioDatabases == null )
      {
        return null;
      }

      List<string> radioDatabases = new List<string>( m_RadioDatabases.Count );

      foreach ( RadioDatabase radioDatabase in m_RadioDatabases )
      {
        if ( radioDatabase.Enabled )
        {
          radioDatabases.Add( radioDatabase.DatabaseName );
        }
      }
      return radioDatabases;
    }


    public bool HasAtLeastOneSelected
    {
      get
      {
        foreach ( RadioDatabase radioDatabase in m_RadioDatabases )
        {
          if ( radioDatabase.Enabled )
          {
            return true;
          }
        }
        return false;
      }
    }

    #region ISerializable Members

    /// <summary>
    /// Only the list is restored, so m_database_source stays null after deserialization.
    /// </summary>
    public RadioDatabasesCollection( SerializationInfo info, StreamingContext context )
    {
      int version = info.GetInt32( "c_ClassVersion" );

      m_RadioDatabases = info.GetValue( "m_RadioDatabases", typeof( List<RadioDatabase>) ) as List<RadioDatabase>;
    }

    public void GetObjectData( SerializationInfo info, StreamingContext context )
    {
      info.AddValue( "c_ClassVersion", c_ClassVersion );

      info.AddValue( "m_RadioDatabases", m_RadioDatabases );
    }

    #endregion

    /// <summary>
    /// Filters the radio data bases, removing ones that wouldn't be usual in the given 
    /// country and/or band
    /// 
    /// </summary>
    /// <param name="a_Country"></param>
    /// <param name="a_Band"></param>
    /// <returns></returns>
    public bool FilterDatabasesForCountryAndBand( string a_Country, Band a_Band )
    {
      if ( m_RadioDatabases == null )
      {
        LibCore.Log.Error( "m_RadioDatabases == null" );
        return false;
      }

      // a_Country is a code translated to a name through CountryCodes. An unknown code returns
      // false and leaves the list untouched.
      string countryName = CountryCodes.GetCountryName( a_Country );
      if ( string.IsNullOrEmpty( countryName ) )
      {
        return false;
      }

      if ( m_RadioDatabases == null || m_RadioDatabases.Count == 0 ) { return false; }
      if ( string.IsNullOrEmpty( a_Country ) ) { return false; }
      // An empty band or a None band type also stops the filter and leaves the list unchanged.
      if ( (string)a_Band == (string)Band.Empty || a_Band.BandType == BandType.None ) { return false; }

      List<RadioDatabase> IncludedDatabases = new List<RadioDatabase>();
      // A database stays only if its DisplayName begins with the country name, ignoring case, and
      // it offers the band. The list is replaced, so removed entries are gone for later calls.
      foreach ( RadioDatabase database in m_RadioDatabases )
      {
        // Check for the right county
        if ( database.DisplayName.StartsWith( countryName, StringComparison.OrdinalIgnoreCase )
            && database.BandIsAvailable( a_Band ) )
        {
          IncludedDatabases.Add( database );
        }
      }

      m_RadioDatabases = IncludedDatabases; //assign the local radio database object
      return true;
    }
  }//class
}
