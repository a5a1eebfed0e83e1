// Stands in for the RC Gateway server: its radio, database, user-area and contour tables, read from
// RCGatewayData.txt, and the four commands the program calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Helpers;
using LibCore.Units;
using LibRCGatewayShared;

namespace RCGateway
{
    public static class GatewayData
    {
        private static readonly string c_DataFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RCGatewayData.txt");

        // The columns QueryFieldNamesTranslationTable names, with their field in the radio record (BaseRadio's ind_ order).
        private static readonly string[] c_TextColumns = { "radio_callsign", "radio_licensee", "location_city", "location_county", "location_state", "frequency_channel", "location_xref", "location_market" };
        private static readonly int[] c_TextFields = { 7, 8, 31, 32, 33, 13, 39, 40 };

        private static DataTable m_Radios;
        private static List<string[]> m_Databases = new List<string[]>();
        private static Dictionary<string, List<string>> m_DatabaseBands = new Dictionary<string, List<string>>();
        private static List<string[]> m_UserAreas = new List<string[]>();
        private static StringBuilder m_ContourTable = new StringBuilder();

        /// <summary>
        /// Reads the data file: "Database^…", "UserArea^…" and "Contour^…" lines, and radio records (first field IRadio).
        /// </summary>
        public static void Load()
        {
            m_Radios = new DataTable("radios");
            foreach (string l_Column in c_TextColumns)
            {
                m_Radios.Columns.Add(l_Column, typeof(string));
            }
            m_Radios.Columns.Add("radio_database", typeof(string));
            m_Radios.Columns.Add("frequency_mhz", typeof(double));
            m_Radios.Columns.Add("frequency_band_type", typeof(int));
            m_Radios.Columns.Add("frequency_powererp_watt", typeof(double));
            m_Radios.Columns.Add("radio_accepted_date", typeof(DateTime));
            m_Radios.Columns.Add("radio_expiration_date", typeof(DateTime));
            m_Radios.Columns.Add("radio_ismobile", typeof(bool));
            m_Radios.Columns.Add("location_latitude_sec", typeof(int));
            m_Radios.Columns.Add("location_longitude_sec", typeof(int));
            m_Radios.Columns.Add("location", typeof(LatLon));
            m_Radios.Columns.Add("record", typeof(string));

            foreach (string l_Line in File.ReadAllLines(c_DataFileName))
            {
                if (l_Line.Trim().Length == 0 || l_Line.StartsWith("#"))
                {
                    continue;
                }
                string[] l_Fields = l_Line.Split(Constants.c_Delimiter);
                switch (l_Fields[0])
                {
                    case "Database":
                        m_Databases.Add(l_Fields);
                        break;
                    case "UserArea":
                        m_UserAreas.Add(l_Fields);
                        break;
                    case "Contour":
                        m_ContourTable.Append(l_Line.Substring("Contour^".Length)).Append("\r\n");
                        break;
                    default:
                        AddRadio(l_Line, l_Fields);
                        break;
                }
            }
        }

        private static void AddRadio(string a_Line, string[] a_Fields)
        {
            DataRow l_Row = m_Radios.NewRow();
            for (int i = 0; i < c_TextColumns.Length; i++)
            {
                l_Row[c_TextColumns[i]] = a_Fields[c_TextFields[i]];
            }
            l_Row["radio_database"] = a_Fields[3];
            l_Row["frequency_mhz"] = double.Parse(a_Fields[12], CultureInfo.InvariantCulture);
            int l_BandType = int.Parse(a_Fields[11]);
            l_Row["frequency_band_type"] = l_BandType;
            l_Row["frequency_powererp_watt"] = double.Parse(a_Fields[14], CultureInfo.InvariantCulture);
            l_Row["radio_accepted_date"] = ParseDate(a_Fields[9]);
            l_Row["radio_expiration_date"] = ParseDate(a_Fields[10]);
            l_Row["radio_ismobile"] = a_Fields[6].StartsWith("M");
            LatLon l_Location = new LatLon(a_Fields[29], a_Fields[30]);
            l_Row["location_latitude_sec"] = l_Location.LatInSec1000;
            l_Row["location_longitude_sec"] = l_Location.LonInSec1000;
            l_Row["location"] = l_Location;
            l_Row["record"] = a_Line;
            m_Radios.Rows.Add(l_Row);

            // the bands each database holds, in the names Band reads back
            List<string> l_Bands;
            if (!m_DatabaseBands.TryGetValue(a_Fields[3], out l_Bands))
            {
                l_Bands = new List<string>();
                m_DatabaseBands[a_Fields[3]] = l_Bands;
            }
            string l_BandName = Band.GetBandName((BandType)l_BandType);
            if (!l_Bands.Contains(l_BandName))
            {
                l_Bands.Add(l_BandName);
            }
        }

        private static object ParseDate(string a_Date)
        {
            if (string.IsNullOrEmpty(a_Date))
            {
                return DBNull.Value;
            }
            return DateTime.ParseExact(a_Date, "MMddyyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The records of the enabled databases that meet the request's where clause and, for a location, lie within its radius.
        /// </summary>
        public static string QueryRadios(QueryRequest a_Request, out string a_Message)
        {
            a_Message = null;
            if (a_Request == null || a_Request.IsEmptyRequest())
            {
                a_Message = "Empty query request";
                return null;
            }
            a_Message = a_Request.ValidateQueryRequest();
            if (a_Message != null)
            {
                return null;
            }

            List<string> l_Databases = a_Request.DatabasesToQuery.GetSelectedRadioDatabases();

            // The request's own SQL where clause, read by DataTable (case-insensitive like the UPPER() calls).
            string l_Filter = a_Request.GetWhereClause();
            l_Filter = Regex.Replace(l_Filter, @"UPPER\(([^()]*)\)", "$1");
            l_Filter = Regex.Replace(l_Filter, @"CAST \('([^']*)' AS DATE\)", "#$1#");

            // the where clause holds the square around the circle; the radius itself is checked here
            bool l_HasCircle = false;
            LatLon l_Center = LatLon.Empty;
            Kilometer l_Radius = (Kilometer)0.0;
            QueryField l_Location = a_Request.GetQueryField(AvailableQueryFields.c_Location);
            if (l_Location != null && l_Location.Enabled && !string.IsNullOrEmpty(l_Location.Value) && l_Location.QueryFieldType == QueryFieldTypeEnum.LatLonRadius)
            {
                l_Center = new LatLon(StringHelper.GetKeyValue(l_Location.Value, "Lat", "=", ","), StringHelper.GetKeyValue(l_Location.Value, "Lon", "=", ","));
                l_Radius = Kilometer.Parse(StringHelper.GetKeyValue(l_Location.Value, "Radius", "=", ","));
                l_HasCircle = true;
            }

            StringBuilder l_Result = new StringBuilder();
            int l_Count = 0;
            lock (m_Radios)
            {
                foreach (DataRow l_Row in m_Radios.Select(l_Filter))
                {
                    if (!l_Databases.Contains((string)l_Row["radio_database"]))
                    {
                        continue;
                    }
                    if (l_HasCircle && ((LatLon)l_Row["location"] - l_Center).Value > l_Radius.Value)
                    {
                        continue;
                    }
                    l_Result.Append((string)l_Row["record"]).Append("\r\n");
                    l_Count++;
                }
            }
            a_Message = l_Count + " radios";
            return l_Result.ToString();
        }

        /// <summary>
        /// The databases of the data file ("Database^name^display name^hint^country^enabled^sort prefix"), with the bands their radios hold.
        /// </summary>
        public static List<RadioDatabase> GetOnlineRadioDatabases()
        {
            List<RadioDatabase> l_List = new List<RadioDatabase>(m_Databases.Count);
            foreach (string[] l_Fields in m_Databases)
            {
                List<string> l_Bands;
                string l_BandList = m_DatabaseBands.TryGetValue(l_Fields[1], out l_Bands) ? string.Join(",", l_Bands) : "";
                l_List.Add(new RadioDatabase(bool.Parse(l_Fields[5]), l_Fields[1], l_Fields[2], l_Fields[3], l_Fields[4], "", "", 0, true, l_BandList, l_Fields[6]));
            }
            return l_List;
        }

        /// <summary>
        /// The licensed areas of a user ("UserArea^user id^lat north^lon west^lat south^lon east", one line per area).
        /// </summary>
        public static UserAreaController GetUserArea(string a_UserID, out string a_Message)
        {
            a_Message = null;
            UserAreaController l_Controller = null;
            foreach (string[] l_Fields in m_UserAreas)
            {
                if (string.Compare(l_Fields[1], a_UserID, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    if (l_Controller == null)
                    {
                        l_Controller = new UserAreaController();
                    }
                    l_Controller.AddArea(double.Parse(l_Fields[2], CultureInfo.InvariantCulture), double.Parse(l_Fields[3], CultureInfo.InvariantCulture),
                                         double.Parse(l_Fields[4], CultureInfo.InvariantCulture), double.Parse(l_Fields[5], CultureInfo.InvariantCulture));
                }
            }
            if (l_Controller == null)
            {
                a_Message = "No user area for user " + a_UserID;
            }
            return l_Controller;
        }

        /// <summary>
        /// The contour translation table, one ContourTranslation row per line.
        /// </summary>
        public static string GetContourTable()
        {
            return (m_ContourTable.Length > 0) ? m_ContourTable.ToString() : null;
        }
    }
}
