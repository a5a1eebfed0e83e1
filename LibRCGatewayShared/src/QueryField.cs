/*
 * Represents one search condition (field name, type, raw condition text and an enabled flag) and
 * turns it into an SQL WHERE fragment. WhereClause branches on QueryFieldType. LatLonRadius builds
 * latitude/longitude range tests. The other types split the text into values on ',' or ';' and map
 * the field name to a column through QueryFieldNamesTranslationTable. String, Cluster and the
 * numeric types join one condition per value with OR, Boolean uses the first value, and Date
 * builds an equality or a range. Numbers are checked by TryFormatNumber before entering the SQL
 * text, and text has its single quotes doubled.
 */
using System;
using System.Globalization;
using System.Text;

using System.Runtime.Serialization;

using LibCore ;
using LibCore.Helpers ;
using LibCore.Geo ;
using LibCore.Units ;

using LibPointCollections.CoordinateSystems; //LatLonBoundingBox

namespace LibRCGatewayShared
{
  [Serializable]
  public class QueryField : ISerializable
  {
    public const int c_ClassVersion = 1 ;

    char[] c_Separators = new char[] { ',' , ';' };

    /// <summary>
    /// Operators accepted by the numeric comparison branch; the run of leading '&lt;', '&gt;', '=',
    /// '!' characters must equal one of these exactly, so "==" or "=&lt;" is rejected.
    /// </summary>
    private static readonly string[] c_ComparisonOperators = new string[] { "<", "<=", ">", ">=", "=", "<>", "!=" };

   #region Members

    private bool m_Enabled;
    public bool Enabled
    {
      get { return m_Enabled; }
      set { m_Enabled = value; }
    }

    private QueryFieldTypeEnum m_QueryFieldType; 
    public QueryFieldTypeEnum QueryFieldType
    {
      get { return m_QueryFieldType; }
      set { m_QueryFieldType = value; }
    }

    private string m_FieldName;

    public string FieldName
    {
      get { return m_FieldName; }
      set { m_FieldName = value; }
    }
    
    private string m_Value;
    public string Value
    {
      get { return m_Value; }
      set { m_Value = value; }
    }

    private bool m_Bool;
    public bool BoolTrue
    {
      get { return m_Bool; }
      set { m_Bool = true; }
    }

    public bool BoolFalse
    {
      get { return m_Bool; }
      set { m_Bool = false; }
    }

    #endregion members

    public QueryField( string a_FieldName, bool a_Enabled )
    {
      m_FieldName = a_FieldName;
      m_Enabled = a_Enabled;
    }

    public QueryField( string a_FieldName, bool a_Enabled, QueryFieldTypeEnum a_QueryFieldType )
    {
      m_FieldName = a_FieldName;
      m_Enabled = a_Enabled;
      m_QueryFieldType = a_QueryFieldType;
    }

    /// <summary>
    /// Creating from conditions marks the field enabled, so QueryRequest.GetWhereClause includes it
    /// whenever the value is non-empty.
    /// </summary>
    public QueryField( string a_FieldName, string a_Conditions )
    {
      m_Enabled = true;
      m_FieldName = a_FieldName;
      m_Value = a_Conditions;
    }

    public QueryField( string a_FieldName, QueryFieldTypeEnum a_QueryFieldType, string a_Conditions )
    {
      m_Enabled = true;
      m_FieldName = a_FieldName;
      m_QueryFieldType = a_QueryFieldType;
      m_Value = a_Conditions;
    }

    /// <summary>
    /// QueryRequest uses this copy constructor to give each request its own field objects; it
    /// copies the enabled flag, type, name and value.
    /// </summary>
    public QueryField( QueryField rhs )
    {
      m_Enabled = rhs.m_Enabled;
      m_QueryFieldType = rhs.m_QueryFieldType;
      m_FieldName = rhs.m_FieldName ;
      m_Value = rhs.m_Value ;
    }

    #region ISerializable Members

    /// <summary>
    /// Keys read here must match those written in GetObjectData; the value travels under
    /// "m_Conditions".
    /// </summary>
    public QueryField( SerializationInfo info, StreamingContext context )
    {
      int version = info.GetInt32( "c_ClassVersion" );

      m_Enabled = info.GetBoolean( "m_Enabled" );

      m_QueryFieldType = ( QueryFieldTypeEnum ) info.GetValue( "m_QueryFieldType", typeof( QueryFieldTypeEnum ) );

      m_FieldName = info.GetString( "m_FieldName" );

      m_Value = info.GetString( "m_Conditions" );
    }

    public void GetObjectData( SerializationInfo info, StreamingContext context )
    {
      info.AddValue( "c_ClassVersion", 1 );

      info.AddValue( "m_Enabled", m_Enabled );

      info.AddValue( "m_QueryFieldType", m_QueryFieldType );

      info.AddValue( "m_FieldName", m_FieldName );

      info.AddValue( "m_Conditions", m_Value );
    }

    #endregion


    /// <summary>
    /// returns a clause that can be used in 
    /// select * from _tablename_ where __
    /// 
    /// </summary>
    /// <returns></returns>
    public string WhereClause()
    {
      // No value means no condition, whatever the field type.
      if ( String.IsNullOrEmpty( m_Value ) )
      {
        return String.Empty;
      }

      if ( m_QueryFieldType == QueryFieldTypeEnum.LatLonRadius )
      {
        StringBuilder sql = new StringBuilder( 512 ) ;

        //example
        //Lat=34.0522,Lon=-118.356,Radius=100


        string latString = StringHelper.GetKeyValue( m_Value, "Lat", "=", "," );
        string lonString = StringHelper.GetKeyValue( m_Value, "Lon", "=", "," );
        string radiusString = StringHelper.GetKeyValue( m_Value, "Radius", "=", "," );
        // All three keys must be present. The lat/lon text is then parsed by LatLon and the radius
        // by Kilometer.Parse.
        if ( !String.IsNullOrEmpty( latString ) 
          && !string.IsNullOrEmpty( lonString ) 
          && !string.IsNullOrEmpty( radiusString ) )
        {
          LatLon CenterPoint = new LatLon( latString, lonString ) ;
          Kilometer CircleRadius = Kilometer.Parse( radiusString ) ;

          if ( CenterPoint.IsValid  && ! CircleRadius.IsNaN() )
          {
            // The search uses the box built from centre and radius, not the circle itself. Min/Max
            // put each pair of corner values in ascending order, so the range test works whichever
            // corner holds the larger number.
            LatLonBoundingBox SquareBounndingBox = new LatLonBoundingBox( CenterPoint, CircleRadius );
           
            sql.AppendFormat( "((location_latitude_sec  >= {0}) AND (location_latitude_sec  <= {1}) AND (location_longitude_sec >= {2}) AND (location_longitude_sec <= {3}))",
                                      Math.Min( SquareBounndingBox.NWPoint.LatInSec1000, SquareBounndingBox.SEPoint.LatInSec1000 ),
                                      Math.Max( SquareBounndingBox.NWPoint.LatInSec1000, SquareBounndingBox.SEPoint.LatInSec1000 ),
                                      Math.Min( SquareBounndingBox.NWPoint.LonInSec1000, SquareBounndingBox.SEPoint.LonInSec1000 ),
                                      Math.Max( SquareBounndingBox.NWPoint.LonInSec1000, SquareBounndingBox.SEPoint.LonInSec1000 ) );


            return sql.ToString() ;
          }
        }
  
        return "Location Search Definition Error" ;
      }


      //check to see if the m_Value contains a list of items
      //which will allow us to build more complex where clauses
      bool valueIsCombinedList = m_Value.IndexOfAny( c_Separators ) > 0;
      // The IndexOfAny(...) > 0 test above ignores a separator at position 0, so ",5" stays one
      // value. "1,,2" splits to {"1","2"} because empty entries are dropped.
      string[] Values = null;
      if ( valueIsCombinedList)
      {
        Values = m_Value.Split( c_Separators, StringSplitOptions.RemoveEmptyEntries );

        if ( Values == null 
          || Values.Length == 0 )
        {
          return string.Empty;
        }
      }
      else
      {
        Values = new string[] {m_Value};
      }


      StringBuilder sqlString = new StringBuilder( Values.Length * 64 );
            
      // A field name with no translation entry yields null here and stops with an empty clause.
      string dbName = QueryFieldNamesTranslationTable.GetQueryDatabaseFieldName( m_FieldName );
      if ( String.IsNullOrEmpty( dbName ) )
      {
        LibCore.Log.Error( "Query Field name " + m_FieldName + " cannot be translated to a database name." );
        return string.Empty;
      }

      if ( m_QueryFieldType == QueryFieldTypeEnum.Boolean )
      {
        bool boolParsed;
        string boolNumber;
        // The value passes when it parses as a bool ("true"/"false", any case) or as a finite
        // number such as 1. It is then written unquoted, e.g. "radio_ismobile = 1".
        if ( !bool.TryParse( Values[0], out boolParsed )
          && !TryFormatNumber( Values[0], out boolNumber ) )
        {
          LibCore.Log.Error( "Query Field " + m_FieldName + " has an invalid boolean value." );
          return string.Empty;
        }
        // Only the first value is used; any further values in a list are ignored.
        sqlString.AppendFormat( "{0} = {1}" , dbName, Values[0] ) ;
        return sqlString.ToString();
      }


      if ( m_QueryFieldType == QueryFieldTypeEnum.String )
      {
        int count = 0;
        string where = "";
        foreach( string value in Values )
        {
          where = "UPPER({0}) LIKE UPPER('{1}%')"; //left string compare
          if ( count > 0 )
          {
            sqlString.Append( " OR " );
          }
          // Each value becomes a case-insensitive prefix match: "Smi,Jo" gives UPPER(col) LIKE
          // UPPER('Smi%') OR UPPER(col) LIKE UPPER('Jo%'). Doubling single quotes keeps a value
          // like O'Brien inside the literal.
          sqlString.AppendFormat( where, dbName, value.Trim().Replace( "'", "''" ) );
                  
          count++;
        }

        return sqlString.ToString();
      }


      if ( m_QueryFieldType == QueryFieldTypeEnum.Cluster )
      {
        int count = 0;
        string where = "";
        bool isNumeric = true;

        foreach( string value in Values )
        {
          isNumeric = true;
          // determine whether to compare or across the full string or just verify it is in the middle.
          try
          {
            // Whole-number values are detected by trying the Int64 conversion; any exception marks
            // the value as text.
            Convert.ChangeType( value, typeof(Int64) );
          }
          catch ( Exception )
          {
            isNumeric = false;
          }

          // This is because I don't want to mistake a cluster of 25 to be selected
          // when we are only selecting cluster 2.

          if ( isNumeric )
          {
            where = "(UPPER({0}) LIKE UPPER('% {1}') OR UPPER({0}) LIKE UPPER('% {1} %'))"; //string in middle compare;
          }
          else
          {
            where = "UPPER({0}) = UPPER('{1}')"; //string compare
          }

          if ( count > 0 )
          {
            sqlString.Append( " OR " );
          }
          // For "2" the pattern matches a column ending in " 2" or containing " 2 ", so "A 25" is
          // not picked. A text value must equal the whole column, ignoring case.
          sqlString.AppendFormat( where, dbName, value.Trim().Replace( "'", "''" ) );
                  
          count++;
        }

        return sqlString.ToString();
      }

      if (   m_QueryFieldType == QueryFieldTypeEnum.Value
          || m_QueryFieldType == QueryFieldTypeEnum.Frequency
          || m_QueryFieldType == QueryFieldTypeEnum.Power )
      {
        int count = 0;
        string where = "";
        foreach( string value in Values )
        {
          if ( count > 0 )
          {
            sqlString.Append( " OR " );
          }
          string trimValue = value.Trim();

          // The dash search starts at index 1, so a leading minus sign is not read as a range.
          // "-5-3" finds the dash at 2 and gives -5 to 3, while "-5" falls through to the
          // single-number case. Math.Min keeps the start index valid for an empty value.
          int idxDash = trimValue.IndexOf( '-', Math.Min( 1, trimValue.Length ) );
          // A value starting with an operator character is never a range, so ">=-5" goes to the
          // comparison branch.
          if ( idxDash > 0 && "<>=!".IndexOf( trimValue[ 0 ] ) < 0 )
          {
            string start;
            string end;
            if ( !TryFormatNumber( trimValue.Substring( 0, idxDash ), out start )
              || !TryFormatNumber( trimValue.Substring( idxDash + 1 ), out end ) )
            {
              LibCore.Log.Error( "Query Field " + m_FieldName + " has an invalid range value." );
              return string.Empty;
            }

            where = "({0} >= {1} AND {0} <= {2})";
            // Range bounds are inclusive: "10-20" becomes (col >= 10 AND col <= 20).
            sqlString.AppendFormat( where, dbName, start, end );
          }
          else
          {
            // Only '<', '>' or '=' anywhere in the value routes it here; "!5" has none of them, so
            // it is checked as a plain number and fails.
            if ( trimValue.IndexOfAny( new char[] { '<', '>', '=' } ) >= 0 )
            {
              int opLength = 0;
              // For ">=100", opLength reaches 2, op is ">=", and the rest, "100", is checked as a
              // number, giving (col >= 100).
              while ( opLength < trimValue.Length && "<>=!".IndexOf( trimValue[ opLength ] ) >= 0 )
              {
                opLength++;
              }
              string op = trimValue.Substring( 0, opLength );
              string number;
              if ( Array.IndexOf( c_ComparisonOperators, op ) < 0
                || !TryFormatNumber( trimValue.Substring( opLength ), out number ) )
              {
                LibCore.Log.Error( "Query Field " + m_FieldName + " has an invalid comparison value." );
                return string.Empty;
              }
              where = "({0} {1} {2})";
              sqlString.AppendFormat( where, dbName, op, number );
            }
            else
            {
              string number;
              // A bare number becomes an equality test, e.g. "7.5" gives (col = 7.5).
              if ( !TryFormatNumber( trimValue, out number ) )
              {
                LibCore.Log.Error( "Query Field " + m_FieldName + " has an invalid numeric value." );
                return string.Empty;
              }
              where = "({0} = {1})";
              sqlString.AppendFormat( where, dbName, number );
            }
                    
          }

          count++;
        }

        return sqlString.ToString();
      }


      if ( m_QueryFieldType == QueryFieldTypeEnum.Date )
      {
        int count = 0;
        foreach( string value in Values )
        {
          // A single date gives an equality test. A list gives a >= bound from the first value and
          // a <= bound for each later value, so "a;b" becomes col >= CAST('a' AS DATE) AND col <=
          // CAST('b' AS DATE).
          if ( !valueIsCombinedList )
          {
            sqlString.AppendFormat( "{0} = CAST ('{1}' AS DATE)", dbName, value.Replace( "'", "''" ) );
          }
          else if ( count == 0 )
          {
            sqlString.AppendFormat( "{0} >= CAST ('{1}' AS DATE)", dbName, value.Replace( "'", "''" ) );
          }
          else
          {
            sqlString.AppendFormat( " AND {0} <= CAST ('{1}' AS DATE)", dbName, value.Replace( "'", "''" ) );
          }
                  
          count++;
        }

        return sqlString.ToString();
      }

      // Any other field type produces no condition.
      return String.Empty;
    } //WhereClause

    /// <summary>
    /// Checks a number with invariant culture, so '.' is the decimal point and thousands separators
    /// are refused. It returns the trimmed original text, not a reformatted number, so "1e3" stays
    /// "1e3". NaN and infinity, which TryParse accepts as text, are rejected.
    /// </summary>
    private static bool TryFormatNumber( string a_Text, out string a_Number )
    {
      a_Number = null;
      if ( a_Text == null )
      {
        return false;
      }
      string text = a_Text.Trim();
      double number;
      if ( double.TryParse( text, NumberStyles.Float, CultureInfo.InvariantCulture, out number )
        && !double.IsNaN( number )
        && !double.IsInfinity( number ) )
      {
        a_Number = text;
        return true;
      }
      return false;
    }
  }
}
