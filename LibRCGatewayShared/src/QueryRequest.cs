using System;
using System.Collections.Generic;
using System.Text;

using System.Runtime.Serialization;

using LibCore;

namespace LibRCGatewayShared
{
  /// <summary>
  /// Serializable with a hand-written GetObjectData; the field keys written there must match the
  /// ones read back in the deserializing constructor.
  /// </summary>
  [Serializable]
  public class QueryRequest : ISerializable
  {
    public const int c_ClassVersion = 1;

    private RadioDatabasesCollection m_DatabasesToQuery;
    public RadioDatabasesCollection DatabasesToQuery
    {
      get
      {
        // Lazily rebuilds the standard collection if a setter or deserialization left it null, so
        // callers never see null here.
        if ( m_DatabasesToQuery == null )
        {
          m_DatabasesToQuery = new RadioDatabasesCollection( true, null );
        }
        return m_DatabasesToQuery;
      }
      set { m_DatabasesToQuery = value; }
    }

    private List<QueryField> m_QueryFields;
    public List<QueryField> QueryFields
    {
      get { return m_QueryFields; }
      set { m_QueryFields = value; }
    }


    public QueryRequest()
    {
      m_DatabasesToQuery = new RadioDatabasesCollection( true, null );
      // Starts from copies of the shared AvailableQueryFields, so one query's conditions stay out of the next.
      m_QueryFields = AvailableQueryFields.QueryFields.ConvertAll( a_Field => new QueryField( a_Field ) );
    }

    public QueryField GetQueryField( string a_Name )
    {
      foreach ( QueryField queryField in m_QueryFields )
      {
        if ( queryField.FieldName == a_Name )
        {
          return queryField ;
        }
      }
      return null ;
    }


    /// <summary>
    /// True when there are no databases or no fields at all; it does not check whether any are
    /// enabled or filled in.
    /// </summary>
    public bool IsEmptyRequest()
    {
      if ( m_DatabasesToQuery == null
          || m_DatabasesToQuery.RadioDatabases.Count == 0 )
      {
        return true;
      }

      if ( m_QueryFields == null
            || m_QueryFields.Count == 0 )
      {
        return true;
      }

      return false;
    }


    /// <summary>
    /// Creates SQL where clause for radio database query. 
    /// 
    /// </summary>
    /// <returns></returns>
    public string GetWhereClause()
    {
      StringBuilder sql = new StringBuilder();

      int count = 0;
      // Only enabled fields with a non-empty value contribute; each clause is wrapped in
      // parentheses and joined with AND, so an OR list inside one field stays grouped. With no
      // such fields the result is an empty string.
      foreach ( QueryField queryField in m_QueryFields )
      {
        if ( queryField.Enabled
              && queryField.Value != null 
              && queryField.Value.Length > 0)
        {
          if ( count > 0 )
          {
            sql.AppendFormat( " AND ");
          }
          sql.AppendFormat( "( {0} )", queryField.WhereClause() );
          count++;
        }

      }

      return sql.ToString();
    }



    #region ISerializable Members

    public QueryRequest( SerializationInfo info, StreamingContext context )
    {
      // The version is read but not used; any stored version is accepted.
      int version = info.GetInt32( "c_ClassVersion" );

      m_DatabasesToQuery = info.GetValue( "m_DatabasesToQuery", typeof( RadioDatabasesCollection ) ) as RadioDatabasesCollection;

      m_QueryFields = info.GetValue( "m_QueryFields", typeof( List<QueryField> ) ) as List<QueryField>;
    }

    public void GetObjectData( SerializationInfo info, StreamingContext context )
    {
      // Writes the literal 1 instead of c_ClassVersion; the two must be kept equal by hand.
      info.AddValue( "c_ClassVersion", 1 );

      info.AddValue( "m_DatabasesToQuery", m_DatabasesToQuery );

      info.AddValue( "m_QueryFields", m_QueryFields );
    }

    #endregion

    /// <summary>
    /// Throws if m_DatabasesToQuery is null, for example after deserializing a stream without that
    /// value.
    /// </summary>
    public bool IsDatabaseSelected()
    {
      foreach ( RadioDatabase database in m_DatabasesToQuery.RadioDatabases )
      {
        if ( database.Enabled )
        {
          return true;
        }
      }
      return false;
    }

    public bool IsAtLeatOneQueryField()
    {
      foreach ( QueryField queryField in m_QueryFields )
      {
        if ( queryField.Enabled 
          && !string.IsNullOrEmpty( queryField.Value ) )
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Returns null when the request is valid, otherwise a message for the user; the database check
    /// runs first.
    /// </summary>
    public string ValidateQueryRequest()
    {
      if ( ! IsDatabaseSelected() )
      {
        return "At least one database must be selected";
      }

      if ( !IsAtLeatOneQueryField() )
      {
        return "At least one query field has to be specified";
      }

      return null ;
    }


    /// <summary>
    /// For the gateway, this method should be called to make sure the Databases are
    /// the latest and greatest
    ///
    /// It is needed for the Firewall and Engineering Department who should be able to
    /// turn on/off Databases as needed.
    /// 
    /// </summary>
    /// <param name="a_Country"></param>
    public void SynchronizeDatabases( string a_Country )
    {
      // Builds a fresh collection from the remote service, so the client's list only supplies
      // Enabled flags for names that match exactly. Client databases that are missing remotely are
      // dropped, and remote ones the client did not send keep their default flag.
      RadioDatabasesCollection newDatabasesCollection = new RadioDatabasesCollection( true, a_Country );

      //for each radio database that the client has told to use, find the corresponding
      // database in remot database collection and enable/disable depending on
      // what the client has specified.
      foreach( RadioDatabase requestDatabase in this.m_DatabasesToQuery.RadioDatabases )
      {
        foreach ( RadioDatabase remoteDatabse in newDatabasesCollection.RadioDatabases )
        {
          // Ordinal, case-sensitive name match.
          if ( string.Compare( remoteDatabse.DatabaseName, requestDatabase.DatabaseName ) == 0 )
          {
            remoteDatabse.Enabled = requestDatabase.Enabled;
          }
        }
      }

      this.m_DatabasesToQuery = newDatabasesCollection;
    }



  } //end class QueryRequest : ISerializable

}
