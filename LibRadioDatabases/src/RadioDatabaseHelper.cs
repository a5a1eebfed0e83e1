/*
 * Turns newline-separated text into radio objects and appends them to a list the caller supplies.
 * Each line containing "IRadio" becomes a new BaseRadio filled by ParseFromString. Other lines,
 * parse failures and exceptions are logged and counted as failures, but the loop goes on with the
 * next line. ImportAvilableRadioTablesText takes the same steps as ImportRadiosFromText.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Helpers;
using LibCore.Units;
using LibRadioEngineering;
using LibRadioEngineering.Interfaces;
using LibRadioEngineering.Antenna;


namespace LibRadioDatabases
{
	///////////////////////////////////////////////////
	// EnumsGenerator
	///////////////////////////////////////////////////
	/// <summary>
	/// Enumaration type with following values:
	/// <list type="table">
	/// <item>None</item>
	/// <item>Fixed</item>
	/// <item>Mobile</item>
	/// </list>
	/// </summary>
	public enum RadioTypeEnum
	{
		None,
		Fixed,
		Mobile
	}// endof enum RadioTypeEnum

	/// <summary>
	/// Enumaration type with following values:
	/// <list type="table">
	/// <item>None</item>
	/// <item>Warning</item>
	/// <item>Error</item>
	/// </list>
	/// </summary>
	public enum MessageTypeEnum
	{
		None,
		Warning,
		Error
	}// endof enum MessageTypeEnum
	// EnumsGenerator
	///////////////////////////////////////////////////


	/// <summary>
	/// RadioDatabaseHelper
	/// </summary>
	public static class RadioDatabaseHelper
	{
		/// <summary>
		/// ImportRadiosFromText
		/// </summary>
		/// <param name="a_ListOfRadios"></param>
		/// <returns></returns>
		public static bool ImportRadiosFromText( string a_PipiDelimitedRadioData, List<IRadio> a_ListOfRadios)
		{
			bool l_bRet = true;
			IRadio l_Radio;

			// Splitting on both CR and LF with RemoveEmptyEntries keeps "\r\n" from producing
			// blank rows; for example "a\r\n\r\nb" gives two rows.
			string[] l_RadioRows = a_PipiDelimitedRadioData.Split(new char[]{(char)13, (char)10}, StringSplitOptions.RemoveEmptyEntries);
			if( l_RadioRows == null || l_RadioRows.Length == 0)
			{
				// Text that is empty or only line breaks returns false without touching the list.
				return false;
			}// endif

			foreach (string row in l_RadioRows)
			{
				try
				{
					l_Radio = null;

					// Only lines naming IRadio are parsed; any other line leaves l_Radio null and
					// is logged as a failure.
					if( row.Contains( "IRadio") )
					{
						l_Radio = new BaseRadio();
					}// endif

					if( l_Radio != null)
					{
						// A radio is added only when ParseFromString reports success, so the list
						// never receives a half-parsed object from a false result.
						if( l_Radio.ParseFromString( row))
						{
							a_ListOfRadios.Add( l_Radio);
						}
						else
						{
							Log.Error("RadioDatabaseHelper - Error while creating radio from string data");
							l_bRet = false;
						}// endif
					}
					else
					{
						Log.Error("RadioDatabaseHelper - Error while creating radio from string data. Object type is required.");
						l_bRet = false;
					}// endif

				}
				catch (Exception)
				{
					Log.Error("RadioDatabaseHelper - Error while creating radios from string data");
					l_bRet = false;
				}
			}// endof foreach row

			// True only if every row was parsed and added; a single bad row makes it false, though
			// the good rows stay in the list.
			return l_bRet;
		}// endof ImportRadiosFromText

		/// <summary>
		/// ImportAvilableRadioTablesText
		/// </summary>
		/// <param name="a_PipeDelimitedRadioTableData"></param>
		/// <param name="a_ListOfRadioTables"></param>
		/// <returns></returns>
		public static bool ImportAvilableRadioTablesText(string a_PipeDelimitedRadioTableData, List<IRadio> a_ListOfRadioTables)
		{
			bool l_bRet = true;
			IRadio l_Radio;

			string[] l_RadioRows = a_PipeDelimitedRadioTableData.Split(new char[] { (char)13, (char)10 }, StringSplitOptions.RemoveEmptyEntries);
			if (l_RadioRows == null || l_RadioRows.Length == 0)
			{
				return false;
			}// endif

			foreach (string row in l_RadioRows)
			{
				try
				{
					l_Radio = null;

					if (row.Contains("IRadio"))
					{
						l_Radio = new BaseRadio();
					}// endif

					if (l_Radio != null)
					{
						if (l_Radio.ParseFromString(row))
						{
							a_ListOfRadioTables.Add(l_Radio);
						}
						else
						{
							Log.Error("RadioDatabaseHelper - Error while creating radio from string data");
							l_bRet = false;
						}// endif
					}
					else
					{
						Log.Error("RadioDatabaseHelper - Error while creating radio from string data. Object type is required.");
						l_bRet = false;
					}// endif

				}
				catch (Exception)
				{
					Log.Error("RadioDatabaseHelper - Error while creating radios from string data");
					l_bRet = false;
				}
			}// endof foreach row

			return l_bRet;
		}
	}
}
