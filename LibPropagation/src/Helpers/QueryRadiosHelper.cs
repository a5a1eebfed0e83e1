/*
 * Reads radio records from a SQL Server database and turns each row into a QuickRadio. QueryRadios
 * runs one parameterised join of the frequency, antenna and location tables, filtered to a
 * frequency range and a latitude/longitude box. For every row it copies the id, assigned
 * frequency, ERP, antenna height and position. Errors are logged instead of thrown, so the caller
 * receives whatever rows were read before a failure.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using LibCore;
using LibCore.Geo;
using Units = LibCore.Units;
using LibRadioEngineering.Database;
using LibRadioEngineering.Radio;


namespace LibPropagation.Helpers
{
    /// <summary>
	/// Helper class supporting database query operations
	/// </summary>
    public static class QueryRadiosHelper
    {
        //============================================================
        /// <summary>
        /// Creates the query engine
        /// </summary>
        /// <param name="a_DatabaseName">Database to be used</param>
        /// <returns>QueryEngine</returns>
        public static QueryEngine CreateQueryEngine(string 	a_DatabaseName)
        {
            return null;
        }

        //============================================================
        public static List<QuickRadio> QueryRadios(string a_ConnectionString,
                                                   Units.Megahertz l_MinFrequency, Units.Megahertz l_MaxFrequency,
                                                   LatLon l_LatLonNW, LatLon l_LatLonSE)
        {
            // A null or empty connection string is the only case that returns null; every other
            // path returns a list, possibly empty.
            if (string.IsNullOrEmpty(a_ConnectionString))
            {
                Log.Error("Valid connection is required in QueryRadios");
                return null;
            }

            // Besides the frequency range and the box, the WHERE clause drops rows with null ids,
            // frequencies or coordinates, non-positive ERP or height, and any location_type_code
            // other than 'F'. As a result, the six columns read below are never DBNull.
            string l_SqlStr = "SELECT frequency.id,"
                                     + "frequency.frequency_assigned,"
                                     + "frequency.power_erp,"
                                     + "antenna.height_to_tip,"
                                     + "location.latitude,"
                                     + "location.longitude "
                                     + "FROM frequency "
                                     + "INNER JOIN antenna ON frequency.antenna_id = antenna.id "
                                     + "INNER JOIN location ON antenna.location_id = location.id "
                                   + "WHERE "
                                     + "(frequency.frequency_assigned >= @MinFrequency) AND "
                                     + "(frequency.frequency_assigned <= @MaxFrequency) AND "
                                     + "(location.latitude  >= @MinLat) AND "
                                     + "(location.latitude <= @MaxLat) AND "
                                     + "(location.longitude >= @MinLon) AND "
                                     + "(location.longitude <=@MaxLon) AND "
                                     + "(frequency.id IS NOT NULL) AND "
                                     + "(frequency.frequency_assigned IS NOT NULL) AND "
                                     + "(frequency.power_erp > 0) AND "
                                     + "(antenna.height_to_tip > 0) AND "
                                     + "(location.latitude IS NOT NULL) AND "
                                     + "(location.longitude IS NOT NULL) AND "
                                     + "(location.location_type_code = 'F')";


            // The capacity of 1000 only presizes the list; further rows are still added.
            List<QuickRadio> l_Radios = new List<QuickRadio>(1000);
            try
            {
                using (SqlConnection l_Connection = new SqlConnection(a_ConnectionString))
                {
                    SqlCommand l_Command = new SqlCommand(l_SqlStr, l_Connection);
                    l_Command.Parameters.AddWithValue("@MinFrequency", l_MinFrequency.Value);
                    l_Command.Parameters.AddWithValue("@MaxFrequency", l_MaxFrequency.Value);
                    // The box bounds are taken with Min and Max of the LatInSec1000 and
                    // LonInSec1000 values, so the two corners may be passed in either order. These
                    // values are compared directly with location.latitude and location.longitude.
                    l_Command.Parameters.AddWithValue("@MinLat", Math.Min(l_LatLonNW.LatInSec1000, l_LatLonSE.LatInSec1000));
                    l_Command.Parameters.AddWithValue("@MaxLat", Math.Max(l_LatLonNW.LatInSec1000, l_LatLonSE.LatInSec1000));
                    l_Command.Parameters.AddWithValue("@MinLon", Math.Min(l_LatLonNW.LonInSec1000, l_LatLonSE.LonInSec1000));
                    l_Command.Parameters.AddWithValue("@MaxLon", Math.Max(l_LatLonNW.LonInSec1000, l_LatLonSE.LonInSec1000));
                    l_Connection.Open();
                    SqlDataReader l_Reader = l_Command.ExecuteReader();

                    try
                    {
                        while (l_Reader.Read())
                        {
                            // Columns are read by position in SELECT order. The unboxing casts
                            // expect int ids and coordinates, and decimal frequency, ERP and
                            // height; any other column type throws into the catch below.
                            int     l_Id  = (int)l_Reader[0];
                            decimal l_FA  = (decimal)l_Reader[1];
                            decimal l_ERP = (decimal)l_Reader[2];
                            decimal l_HAT = (decimal)l_Reader[3];
                            int     l_Lat = (int)l_Reader[4];
                            int     l_Lon = (int)l_Reader[5];

                            // The decimals are converted to double for the unit types, while the
                            // integer coordinates go straight to the LatLon constructor.
                            QuickRadio l_QR= new QuickRadio(l_Id,
                                                            new LatLon(l_Lat,l_Lon),(Units.Meter)((double)l_HAT),
                                                            (Units.Megahertz)(double)l_FA,(Units.Watt)(double)l_ERP);
                            l_Radios.Add(l_QR);
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure while reading keeps the radios already added, and the finally
                        // block closes the reader whether or not reading succeeded.
                        Log.Exception(e.ToString());
                    }
                    finally
                    {
                        l_Reader.Close();
                    }

                }
            }
            catch (Exception e)
            {
                // Connection and command errors are logged, and the list, empty or partial, is
                // still returned.
                Log.Exception(e.ToString());
            }
            Log.Info("#R=" + l_Radios.Count);
            return l_Radios;
        }
        //============================================================
    }//end class
}
