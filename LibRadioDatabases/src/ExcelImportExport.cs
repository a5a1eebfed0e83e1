/*
 * Moves radio records between BaseRadio objects and an Excel 8.0 workbook through the Jet OLE DB
 * provider. Export copies each radio into a DataTable whose column order follows the c_ind_
 * constants. WriteDataSetToExcel then creates a worksheet with one text column per table column
 * and inserts every row as strings, starting further sheets when one fills. Import reads Sheet1,
 * finds the column holding each name in c_ListOfDefinedRadioDataFields, and builds one radio per
 * row of the requested type, setting only fields whose columns exist. The c_ind_ constants, the
 * name list and the column layout in Export must keep the same order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;

using System.Data;
using System.Data.OleDb;
using System.Linq;

using LibCore;
using LibCore.Data;
using LibRadioEngineering;
using LibRadioEngineering.Interfaces;
using LibRadioEngineering.Antenna;
using LibCore.Helpers;
using LibCore.Units;

namespace LibRadioDatabases
{
	/// <summary>
	/// ExcelImportExport
	/// </summary>
	public class ExcelImportExport
	{
		#region Const & Attributes
		/// <summary>
		/// Each c_ind_ value is two things at once: the column position in the table Export builds,
		/// and the position of the matching name in c_ListOfDefinedRadioDataFields, which Import
		/// uses to find the sheet column. Renumbering one without the others sends fields to the
		/// wrong place.
		/// </summary>
		const int c_ind_ID = 0;
		const string c_str_ID = "ID";
		const int c_ind_ExternalID = 1;
		const string c_str_ExternalID = "ExternalID";
		const int c_ind_DatabaseName = 2;
		const string c_str_DatabaseName = "DatabaseName";
		const int c_ind_RadioStatus = 3;
		const string c_str_RadioStatus = "RadioStatus";
		const int c_ind_LorbeBexRadioStatus = 4;
		const string c_str_LorbeBexRadioStatus = "LorbeBexRadioStatus";
		const int c_ind_RadioType = 5;
		const string c_str_RadioType = "RadioType";
		const int c_ind_CallSign = 6;
		const string c_str_CallSign = "CallSign";
		const int c_ind_Licensee = 7;
		const string c_str_Licensee = "Licensee";
		const int c_ind_AcceptedDate = 8;
		const string c_str_AcceptedDate = "AcceptedDate";
		const int c_ind_ExpirationDate = 9;
		const string c_str_ExpirationDate = "ExpirationDate";
		const int c_ind_Band = 10;
		const string c_str_Band = "Band";
		const int c_ind_Frequency_MHz = 11;
		const string c_str_Frequency_MHz = "Frequency_MHz";
		const int c_ind_Channel = 12;
		const string c_str_Channel = "Channel";
		const int c_ind_ERP_Watt = 13;
		const string c_str_ERP_Watt = "ERP_Watt";
		const int c_ind_StationClass = 14;
		const string c_str_StationClass = "StationClass";
		const int c_ind_Modulation = 15;
		const string c_str_Modulation = "Modulation";
		const int c_ind_Emissions = 16;
		const string c_str_Emissions = "Emissions";
		const int c_ind_AntennaMake = 17;
		const string c_str_AntennaMake = "AntennaMake";
		const int c_ind_AntennaModel = 18;
		const string c_str_AntennaModel = "AntennaModel";
		const int c_ind_AntennaPatternString = 19;
		const string c_str_AntennaPatternString = "AntennaPatternString";
		const int c_ind_AntennaPolarization = 20;
		const string c_str_AntennaPolarization = "AntennaPolarization";
		const int c_ind_AntennaRotation_Deg = 21;
		const string c_str_AntennaRotation_Deg = "AntennaRotation_Deg";
		const int c_ind_AntennaTilt_Deg = 22;
		const string c_str_AntennaTilt_Deg = "AntennaTilt_Deg";
		const int c_ind_AntennaBeamWidth_Deg = 23;
		const string c_str_AntennaBeamWidth_Deg = "AntennaBeamWidth_Deg";
		const int c_ind_AntennaGain_dbd = 24;
		const string c_str_AntennaGain_dbd = "AntennaGain_dbd";
		const int c_ind_AntennaHeightAGL_Meter = 25;
		const string c_str_AntennaHeightAGL_Meter = "AntennaHeightAGL_Meter";
		const int c_ind_AntennaRCAMSL_Meter = 26;
		const string c_str_AntennaRCAMSL_Meter = "AntennaRCAMSL_Meter";
		const int c_ind_AntennaHAAT_Meter = 27;
		const string c_str_AntennaHAAT_Meter = "AntennaHAAT_Meter";
		const int c_ind_LocationLat = 28;
		const string c_str_LocationLat = "LocationLat";
		const int c_ind_LocationLon = 29;
		const string c_str_LocationLon = "LocationLon";
		const int c_ind_LocationCity = 30;
		const string c_str_LocationCity = "LocationCity";
		const int c_ind_LocationCounty = 31;
		const string c_str_LocationCounty = "LocationCounty";
		const int c_ind_LocationState = 32;
		const string c_str_LocationState = "LocationState";
		const int c_ind_LocationCountry = 33;
		const string c_str_LocationCountry = "LocationCountry";
		const int c_ind_LocationGroundElevation_Meter = 34;
		const string c_str_LocationGroundElevation_Meter = "LocationGroundElevation_Meter";
		const int c_ind_LocationAreaOperationCode = 35;
		const string c_str_LocationAreaOperationCode = "LocationAreaOperationCode";
		const int c_ind_LocationAreaOperation = 36;
		const string c_str_LocationAreaOperation = "LocationAreaOperation";


		/// <summary>
		/// Import walks this list in order to build its index list, so entry k must be the name
		/// whose c_ind_ constant is k; for example CallSign sits at position 6 to match
		/// c_ind_CallSign.
		/// </summary>
		static List<string> c_ListOfDefinedRadioDataFields = new List<string>()
		{
			c_str_ID,
			c_str_ExternalID,
			c_str_DatabaseName,
			c_str_RadioStatus,
			c_str_LorbeBexRadioStatus,
			c_str_RadioType,
			c_str_CallSign,
			c_str_Licensee,
			c_str_AcceptedDate,
			c_str_ExpirationDate,
			c_str_Band,
			c_str_Frequency_MHz,
			c_str_Channel,
			c_str_ERP_Watt,
			c_str_StationClass,
			c_str_Modulation,
			c_str_Emissions,
			c_str_AntennaMake,
			c_str_AntennaModel,
			c_str_AntennaPatternString,
			c_str_AntennaPolarization,
			c_str_AntennaRotation_Deg,
			c_str_AntennaTilt_Deg,
			c_str_AntennaBeamWidth_Deg,
			c_str_AntennaGain_dbd,
			c_str_AntennaHeightAGL_Meter,
			c_str_AntennaRCAMSL_Meter,
			c_str_AntennaHAAT_Meter,
			c_str_LocationLat,
			c_str_LocationLon,
			c_str_LocationCity,
			c_str_LocationCounty,
			c_str_LocationState,
			c_str_LocationCountry,
			c_str_LocationGroundElevation_Meter,
			c_str_LocationAreaOperationCode,
			c_str_LocationAreaOperation
		};
		#endregion CONS & ATTRIBS

		#region PRIVATE HELPER METHODS
		/// <summary>
		/// CorrectQuotations
		/// </summary>
		/// <param name="InputString"></param>
		/// <returns></returns>
		private static string CorrectQuotations(string a_InputString)
		{
			// Returns the input string unchanged.
			return a_InputString;

		}// endof CorrectQuotations

		/// <summary>
		/// CleanIdentifier
		/// </summary>
		/// <param name="a_Identifier"></param>
		/// <returns></returns>
		private static string CleanIdentifier(string a_Identifier)
		{
			// Removes every ']' so a name placed inside [ ] cannot end the bracketed identifier
			// early; for example "Data]1" becomes "Data1". A null name is returned as null.
			return a_Identifier == null ? a_Identifier : a_Identifier.Replace("]", "");

		}// endof CleanIdentifier
		#endregion PRIVATE HELPER METHODS

		#region EXCEL EXPORT/IMPORT AUXILIARY METHODS
		/// <summary>
		/// WriteDataSetToExcel
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="GeneratedFile"></param>
		/// <param name="shtname"></param>
		public static void WriteDataSetToExcel(DataTable dt, string GeneratedFile, string shtname)
		{
			// Creates a worksheet named shtname whose header is the table's column names. Each
			// DataRow then goes in through one reused parameterised INSERT, with every value sent
			// as text. After 65535 data rows it creates another sheet named shtname plus a counter
			// and carries on there. Provider errors and null references are rethrown as Exception
			// carrying the sheet name, and the connection is closed on every path.
			int i;
			int j;
			string strCreateTable;
			string sheetName = null;
			string sheetNameToUse;
			sheetNameToUse = shtname;
			int count = 0;
			int sheetCount = 1;
			int sheetsCreated = 0;
			// Once this many rows have gone into one sheet, a new sheet named shtname plus a
			// counter is created; an Excel 8.0 sheet holds 65,536 rows, one of them the header.
			long maxRowsPerSheet = 65535;
			// Jet 4.0 with Extended Properties=Excel 8.0 reads and writes the .xls workbook
			// format; OLE DB Services=-4 keeps OLE DB resource pooling off for this connection.
			string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
						  "OLE DB Services=-4;" +
						  "Data Source=" + GeneratedFile +";"+
						  "Extended Properties=Excel 8.0;";

			// Open excel connection
			OleDbConnection conn = new OleDbConnection(connectionString);
			OleDbCommand cmd = new OleDbCommand();

			// important parametrisation to help write huge number BigExcelFile.xls rows into an excel sheet
			bool bClearConnectionPool= false;

			// With this literal the flag stays false, so the periodic close and reopen in the row
			// loop does not run; changing it to "true" turns on a reconnect every numberOfSteps
			// rows.
			string clearingConnectionsPoolStr = "false";
			if(clearingConnectionsPoolStr != null && clearingConnectionsPoolStr.ToLower() == "true")
			{ bClearConnectionPool = true; }

			// Reconnect interval in rows when bClearConnectionPool is set: with 10000, the
			// connection is reopened after rows 10000, 20000 and so on.
			int numberOfSteps = 10000;

			try
			{
				// Open new connection and work on it
				conn.Open();

				try
				{
					cmd.Connection = conn;
					// Every column is declared char(255), so the sheet holds text whatever the
					// DataTable column types are; the column names become the sheet's header row.
					strCreateTable = "CREATE TABLE [" + CleanIdentifier(shtname) + "] (";

					for (i = 0; i < dt.Columns.Count; i++)
					{
						strCreateTable = strCreateTable + "[" + CleanIdentifier(dt.Columns[i].ColumnName) + "] char(255)";

						if (i < dt.Columns.Count - 1)
						{
							strCreateTable += ",";
						}
					}
					strCreateTable += ")";
					cmd.CommandText = strCreateTable;
					cmd.ExecuteNonQuery();

					OleDbCommand myCommand = null;
					OleDbParameter[] param;
					OleDbParameter[] param2;
					// POR CADA FILA...
					foreach (DataRow myRow in dt.Rows)
					{
						// The insert command is built for the first row only and then reused. Its
						// parameters are positional, one '?' per column in table order, so a
						// three-column table gives values (?,?,?).
						if (myCommand == null)
						{
							sheetName = "Insert INTO [" + CleanIdentifier(shtname) + "] values (";
							param = new OleDbParameter[dt.Columns.Count];
							for (i = 0; i < dt.Columns.Count; i++)
							{
								sheetName += "?";

								if (i < dt.Columns.Count - 1)
								{
									sheetName += ",";
								}
								param[i] = new OleDbParameter("param" + i.ToString(), OleDbType.VarWChar);	
							}

							sheetName += ")";
							strCreateTable = string.Format(sheetName, sheetNameToUse);

							myCommand = new OleDbCommand(strCreateTable, conn);
							for (i = 0; i < dt.Columns.Count; i++)
							{
								myCommand.Parameters.Add(param[i]);
							}
						}

						// count reaches 65535 when row 65536 arrives, so that row starts a new
						// sheet. With shtname "Radios" the sheets are Radios, Radios2, Radios3,
						// and each new one gets the same header columns.
						if (count >= maxRowsPerSheet)
						{
							count = 0; sheetCount++;
							sheetNameToUse = shtname + sheetCount.ToString();

							strCreateTable = "CREATE TABLE [" + CleanIdentifier(sheetNameToUse) + "] (";
							for (i = 0; i < dt.Columns.Count; i++)
							{
								strCreateTable = strCreateTable + "[" + CleanIdentifier(dt.Columns[i].ColumnName) + "] char(255)";

								if (i < dt.Columns.Count - 1)
								{
									strCreateTable += ",";
								}
							}
							strCreateTable += ")";
							cmd.CommandText = strCreateTable;
							cmd.ExecuteNonQuery();

							if (sheetName != null)
							{
								myCommand.CommandText = string.Format(sheetName, sheetNameToUse);
							}

							sheetsCreated++;
							myCommand = null;
							// The INSERT text names its target sheet, so the command is rebuilt
							// with new parameters for the new sheet.
							sheetName = "Insert INTO [" + CleanIdentifier(sheetNameToUse) + "] values (";
							param = new OleDbParameter[dt.Columns.Count];
							for (i = 0; i < dt.Columns.Count; i++)
							{
								strCreateTable = strCreateTable + "'" + CorrectQuotations(myRow[i].ToString()) + "'";
								sheetName += "?";
								if (i < dt.Columns.Count - 1)
								{
									sheetName += ",";
								}
								param[i] = new OleDbParameter("param" + i.ToString(), OleDbType.VarWChar);
							}
							sheetName += ")";
							strCreateTable = string.Format(sheetName, sheetNameToUse);	
		
							myCommand = new OleDbCommand(strCreateTable, conn);
							for (i = 0; i < dt.Columns.Count; i++)
							{
								myCommand.Parameters.Add(param[i]);
							}
						}
						// Incremented after the rollover check, so the first row on a new sheet
						// leaves count at 1. Each sheet therefore takes exactly maxRowsPerSheet
						// rows before the next one starts.
						count++; // next line

						// this is extremly important - otherwise we will notice weird problems and
						// the entire system withn severe slowdonw in lat stages of excelfile population!!!
						if(bClearConnectionPool && (count % numberOfSteps == 0))
						{
							conn.Close(); 
							conn.Open();
						}

						// POR CADA ITEM
						for (i = 0; i < dt.Columns.Count; i++)
						{
							// Values are bound by column position as their ToString text, matching
							// the char columns. DBNull, such as the unset date columns from
							// Export, becomes an empty string, while numbers and dates use the
							// current culture's formatting.
							myCommand.Parameters[i].Value = myRow[i].ToString();
						}

 
						cmd.CommandTimeout = 3000;
						myCommand.ExecuteNonQuery();
					}

				}
				catch (OleDbException ex)
				{
					// Errors from table creation or inserts are wrapped with the sheet name. The
					// wrapper is a plain Exception, so the outer OleDbException handler does not
					// catch it a second time.
					throw new Exception("OleDb error in writing to excel sheet " + shtname + ". " + ex.Message, ex);
				}
				catch (NullReferenceException ex)
				{
					throw new Exception("NullReference error in writing to excel sheet " + shtname + ". " + ex.Message, ex);
				}
				finally
				{
					// Clean up
					if (cmd != null)
					{
						// Runs whether the writes succeed or fail, so the connection is closed
						// even while an exception is on its way out.
						cmd.Dispose();
					}
					if(conn != null)
					{
						conn.Close();
						conn.Dispose();
					}
				}
			}
			catch (OleDbException ex)
			{
				throw new Exception("OleDb was unable to Open connection to excel file " + shtname + ". " + ex.Message, ex);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}// endof WriteDataSetToExcel

		#endregion EXCEL EXPORT/IMPORT AUXILIARY METHODS


		/// <summary>
		/// Export
		/// </summary>
		/// <param name="a_RadioList"></param>
		/// <param name="a_ExcelFullFileName"></param>
		/// <param name="a_SheetName"></param>
		/// <returns></returns>
		public static bool Export(List<IRadio> a_RadioList, string a_ExcelFullFileName, string a_SheetName )
		{
			// Builds an in-memory table whose column order matches the c_ind_ constants, fills one
			// row per radio, and writes it with WriteDataSetToExcel. It returns true once the
			// write completes; failures come out as exceptions from that call, not as false.
			// Column types here matter only inside the DataTable, since the sheet receives every
			// value as text.
			DataSet l_EmptyDataSet = new DataSet();
			DataTable l_Table = l_EmptyDataSet.Tables.Add("RadioData");

			l_Table.Columns.Add(c_str_ID, typeof(int));
			DataColumn l_colExternalID = l_Table.Columns.Add(c_str_ExternalID, typeof(string));
			l_Table.Columns.Add(c_str_DatabaseName, typeof(string));
			l_Table.Columns.Add(c_str_RadioStatus, typeof(string));
			DataColumn l_colSoftRadioStatus = l_Table.Columns.Add(c_str_LorbeBexRadioStatus, typeof(string));
			l_Table.Columns.Add(c_str_RadioType, typeof(string));
			l_Table.Columns.Add(c_str_CallSign, typeof(string));
			l_Table.Columns.Add(c_str_Licensee, typeof(string));
			l_Table.Columns.Add(c_str_AcceptedDate, typeof(DateTime));
			l_Table.Columns.Add(c_str_ExpirationDate, typeof(DateTime));
			l_Table.Columns.Add(c_str_Band, typeof(string));
			l_Table.Columns.Add(c_str_Frequency_MHz, typeof(double));
			l_Table.Columns.Add(c_str_Channel, typeof(string));
			l_Table.Columns.Add(c_str_ERP_Watt, typeof(double));
			l_Table.Columns.Add(c_str_StationClass, typeof(string));
			l_Table.Columns.Add(c_str_Modulation, typeof(string));
			l_Table.Columns.Add(c_str_Emissions, typeof(string));
			l_Table.Columns.Add(c_str_AntennaMake, typeof(string));
			l_Table.Columns.Add(c_str_AntennaModel, typeof(string));
			l_Table.Columns.Add(c_str_AntennaPatternString, typeof(string));
			l_Table.Columns.Add(c_str_AntennaPolarization, typeof(string));
			l_Table.Columns.Add(c_str_AntennaRotation_Deg, typeof(double));
			l_Table.Columns.Add(c_str_AntennaTilt_Deg, typeof(double));
			l_Table.Columns.Add(c_str_AntennaBeamWidth_Deg, typeof(double));
			l_Table.Columns.Add(c_str_AntennaGain_dbd, typeof(double));
			l_Table.Columns.Add(c_str_AntennaHeightAGL_Meter, typeof(double));
			l_Table.Columns.Add(c_str_AntennaRCAMSL_Meter, typeof(double));
			l_Table.Columns.Add(c_str_AntennaHAAT_Meter, typeof(double));
			l_Table.Columns.Add(c_str_LocationLat, typeof(double));
			l_Table.Columns.Add(c_str_LocationLon, typeof(double));
			l_Table.Columns.Add(c_str_LocationCity, typeof(string));
			l_Table.Columns.Add(c_str_LocationCounty, typeof(string));
			l_Table.Columns.Add(c_str_LocationState, typeof(string));
			l_Table.Columns.Add(c_str_LocationCountry, typeof(string));
			l_Table.Columns.Add(c_str_LocationGroundElevation_Meter, typeof(double));
			l_Table.Columns.Add(c_str_LocationAreaOperationCode, typeof(string));
			l_Table.Columns.Add(c_str_LocationAreaOperation, typeof(string));

			int  ID = 0;
			BaseRadio l_BaseRadio;
			foreach( IRadio l_Radio in a_RadioList)
			{
				// Each list element must be a BaseRadio, because the as cast gives null for any
				// other IRadio and the property reads below depend on it.
				l_BaseRadio = l_Radio as BaseRadio;
				DataRow row = l_Table.NewRow();
				// The row joins the table before its fields are set; later assignments still land
				// in it because DataRow edits apply in place.
				l_Table.Rows.Add(row);


				row[c_ind_ID] = ID;
				row[l_colExternalID] = l_BaseRadio.ExternalID.ToString();
				row[c_ind_DatabaseName] = l_BaseRadio.DatabaseName; 
				// Status and type columns get the placeholder "?", and Import sets no radio field
				// from them.
				row[c_ind_RadioStatus] = "?"; 
				row[l_colSoftRadioStatus] = "?"; 
				row[c_ind_RadioType] = "?"; 
				row[c_ind_CallSign] = l_BaseRadio.CallSign;
				row[c_ind_Licensee] = l_BaseRadio.Licensee;  

				row[c_ind_Band] = l_BaseRadio.Band.ToString(); 
				// Unit-typed properties are stored as their raw Value numbers; Import turns them
				// back with explicit casts to the same unit types.
				row[c_ind_Frequency_MHz] = l_BaseRadio.Frequency.Value; 
				row[c_ind_Channel] = l_BaseRadio.Channel; 

				row[c_ind_ERP_Watt] = l_BaseRadio.ERP.Value; 
				row[c_ind_StationClass] = l_BaseRadio.StationClassCode; 
				row[c_ind_Modulation] = l_BaseRadio.Modulation; 
				row[c_ind_Emissions] = l_BaseRadio.Emissions;
				row[c_ind_AntennaMake] = l_BaseRadio.AntennaMake; 
				row[c_ind_AntennaModel] = l_BaseRadio.AntennaModel; 
				// Pattern, country and area-operation columns are written empty. AcceptedDate and
				// ExpirationDate are not assigned here and stay DBNull, which reaches the sheet as
				// an empty string.
				row[c_ind_AntennaPatternString] = "";	
				row[c_ind_AntennaPolarization] = l_BaseRadio.AntennaPolarization.ToString();
				row[c_ind_AntennaRotation_Deg] = l_BaseRadio.AntennaAzimuth.Value; 
				row[c_ind_AntennaTilt_Deg] = l_BaseRadio.AntennaTilt.Value; 
				row[c_ind_AntennaBeamWidth_Deg] = l_BaseRadio.AntennaBeamWidth.Value; 
				row[c_ind_AntennaGain_dbd] = l_BaseRadio.AntennaGain.Value; 
				row[c_ind_AntennaHeightAGL_Meter] = l_BaseRadio.AntennaHeightAGL.Value; 
				row[c_ind_AntennaRCAMSL_Meter] = l_BaseRadio.RadiationCenterAMSL.Value; 
				row[c_ind_AntennaHAAT_Meter] = l_BaseRadio.HeightAboveAvgTerrain.Value; 
				row[c_ind_LocationLat] = l_BaseRadio.LocationLatLon.Lat; 
				row[c_ind_LocationLon] = l_BaseRadio.LocationLatLon.Lon; 
				row[c_ind_LocationCity] = l_BaseRadio.City; 
				row[c_ind_LocationCounty] = l_BaseRadio.County; 
				row[c_ind_LocationState] = l_BaseRadio.State; 
				row[c_ind_LocationCountry] = "";		
				row[c_ind_LocationGroundElevation_Meter] = l_BaseRadio.GroundElevation.Value; 
				row[c_ind_LocationAreaOperationCode] = "";
				row[c_ind_LocationAreaOperation] = "";
			}

			WriteDataSetToExcel(l_Table, a_ExcelFullFileName, a_SheetName);

			return true;
		}// endof Export

		/// <summary>
		/// Reads the worksheet named Sheet1 and returns one radio per data row, each made with
		/// a_RadioCalssType's public parameterless constructor. Only Sheet1 is read, so a file from
		/// Export comes back only if it was exported with the sheet name Sheet1. Returns null when
		/// the file cannot be opened, no table was read, or the sheet has no rows.
		/// </summary>
		public static List<IRadio> Import(string a_ExcelFullFileName, Type a_RadioCalssType)
		{
			// Read data into DataSet
			string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + a_ExcelFullFileName + ";Extended Properties=Excel 8.0;";
			OleDbConnection conn = null;
			try
			{
				conn = new OleDbConnection(connectionString);
				conn.Open();
			}
			catch
			{
				// Any failure to open, such as a missing file, gives null instead of an exception.
				return null;
			}

			DataSet objDataSetWB = new DataSet("ExcelDocument");
			try
			{
				// Sheet1$ addresses the whole worksheet named Sheet1; the provider takes the first
				// row as column names, which is what lets the name lookup below find the fields.
				OleDbCommand myCommand = new OleDbCommand("SELECT * FROM [Sheet1$]", conn);

				OleDbDataAdapter myDAdapter = new OleDbDataAdapter();
				myDAdapter.SelectCommand = myCommand;
				myDAdapter.Fill(objDataSetWB);
				myCommand = new OleDbCommand("SELECT COUNT(*) FROM [Sheet1$] WHERE ID=NOT NULL", conn);
				Convert.ToInt32(myCommand.ExecuteScalar());
			}
			catch
			{
				// Excel file can't be able to load
				// ignored
			}
			finally
			{
				conn.Close();
			}

			// Read errors above are swallowed. If Fill failed, no table was added and null is
			// returned; a failure after Fill still leaves the filled table in use.
			if (objDataSetWB.Tables == null || objDataSetWB.Tables.Count == 0)
			{
				return null;
			}// endif

			DataTable l_Table = objDataSetWB.Tables[0];
			if (l_Table.Rows == null || l_Table.Rows.Count == 0)
			{
				return null; 
			}// endif

			//Create a list of indexes
			// list index of a field in the record row
			List<int> l_IndexList = new List<int>(128);
			// Maps each defined field position to the sheet column holding that name, or -1 when
			// the name is absent. For example, a sheet with columns CallSign, Frequency_MHz gives
			// entry 6 = 0, entry 11 = 1 and -1 everywhere else, so column order in the sheet does
			// not matter.
			foreach (string l_sFieldName in c_ListOfDefinedRadioDataFields)
			{
				int l_nInd = -1;
				if (l_Table.Columns.Contains(l_sFieldName))
				{ 
					l_nInd = l_Table.Columns.IndexOf(l_sFieldName); 
				}
				l_IndexList.Add(l_nInd);
			}// endof foreach radio field name

			List<IRadio> l_RadioList = new List<IRadio>(l_Table.Rows.Count);
			BaseRadio l_Radio;
			int l_nIndex;
			double l_dLat, l_dLon;

			foreach (DataRow l_Row in l_Table.Rows)
			{
				// The type must derive from BaseRadio for the as cast to give an object; every
				// assignment below goes through l_Radio.
				l_Radio = Activator.CreateInstance(a_RadioCalssType) as BaseRadio;

				l_nIndex = l_IndexList[c_ind_ExternalID];
				// String fields use 'as string': an empty cell (DBNull) sets the field to null,
				// and so does a cell the provider returns as a number rather than text.
				if (l_nIndex >= 0) { l_Radio.ExternalID = l_Row[l_nIndex] as string; }

				l_nIndex = l_IndexList[c_ind_DatabaseName];
				if (l_nIndex >= 0) { l_Radio.DatabaseName = l_Row[l_nIndex] as string; }

				l_nIndex = l_IndexList[c_ind_RadioStatus];
				l_nIndex = l_IndexList[c_ind_LorbeBexRadioStatus]; 
				l_nIndex = l_IndexList[c_ind_RadioType];
				
				l_nIndex = l_IndexList[c_ind_CallSign];
				if (l_nIndex >= 0) { l_Radio.CallSign = l_Row[l_nIndex] as string; }

				l_nIndex = l_IndexList[c_ind_Licensee];
				if (l_nIndex >= 0) { l_Radio.Licensee = l_Row[l_nIndex] as string; }

				l_nIndex = l_IndexList[c_ind_AcceptedDate];

				l_nIndex = l_IndexList[c_ind_ExpirationDate];

				l_nIndex = l_IndexList[c_ind_Band];
				if (l_nIndex >= 0)
				{ l_Radio.Band = new Band(l_Row[l_nIndex] as string); }

				l_nIndex = l_IndexList[c_ind_Frequency_MHz];
				if (l_nIndex >= 0 && !l_Row.IsNull(l_nIndex)) { l_Radio.Frequency = (Megahertz)Convert.ToDouble(l_Row[l_nIndex]); }

				l_nIndex = l_IndexList[c_ind_Channel];
				if (l_nIndex >= 0) { l_Radio.Channel = l_Row[l_nIndex] as string; }

				l_nIndex = l_IndexList[c_ind_ERP_Watt];
				if (l_nIndex >= 0 && !l_Row.IsNull(l_nIndex)) { l_Radio.ERP = (Watt)Convert.ToDouble(l_Row[l_nIndex]); }

				l_nIndex = l_IndexList[c_ind_StationClass];
				if (l_nIndex >= 0) { l_Radio.StationClassCode = l_Row[l_nIndex] as string; }

				l_nIndex = l_IndexList[c_ind_Modulation];
				if (l_nIndex >= 0) { l_Radio.Modulation = l_Row[l_nIndex] as string; }

				l_nIndex = l_IndexList[c_ind_Emissions];
				if (l_nIndex >= 0) { l_Radio.Emissions = l_Row[l_nIndex] as string; }

				l_nIndex = l_IndexList[c_ind_AntennaMake];
				if (l_nIndex >= 0) { l_Radio.AntennaMake = l_Row[l_nIndex] as string; }

				l_nIndex = l_IndexList[c_ind_AntennaModel];
				if (l_nIndex >= 0) { l_Radio.AntennaModel = l_Row[l_nIndex] as string; }

				l_nIndex = l_IndexList[c_ind_AntennaPatternString];
				// An empty cell passes null to FromString; only a missing column skips the call.
				if (l_nIndex >= 0) { l_Radio.AntennaPattern = AntennaPattern.FromString(l_Row[l_nIndex] as string); }

				l_nIndex = l_IndexList[c_ind_AntennaPolarization];
				// An empty cell passes null to StringToEnum, and the result is cast straight to
				// AntennaPolarizationEnum.
				if (l_nIndex >= 0) { l_Radio.AntennaPolarization = (AntennaPolarizationEnum)StringHelper.StringToEnum(l_Row[l_nIndex] as string, typeof(AntennaPolarizationEnum)); }

				l_nIndex = l_IndexList[c_ind_AntennaRotation_Deg];
				if (l_nIndex >= 0 && !l_Row.IsNull(l_nIndex)) { l_Radio.AntennaAzimuth = (Degree)Convert.ToDouble(l_Row[l_nIndex]); }

				l_nIndex = l_IndexList[c_ind_AntennaTilt_Deg];
				if (l_nIndex >= 0 && !l_Row.IsNull(l_nIndex)) { l_Radio.AntennaTilt = (Degree)Convert.ToDouble(l_Row[l_nIndex]); }

				l_nIndex = l_IndexList[c_ind_AntennaBeamWidth_Deg];
				if (l_nIndex >= 0 && !l_Row.IsNull(l_nIndex)) { l_Radio.AntennaBeamWidth = (Degree)Convert.ToDouble(l_Row[l_nIndex]); }

				l_nIndex = l_IndexList[c_ind_AntennaGain_dbd];
				if (l_nIndex >= 0 && !l_Row.IsNull(l_nIndex)) { l_Radio.AntennaGain = (dBd)Convert.ToDouble(l_Row[l_nIndex]); }

				l_nIndex = l_IndexList[c_ind_AntennaHeightAGL_Meter];
				if (l_nIndex >= 0 && !l_Row.IsNull(l_nIndex)) { l_Radio.AntennaHeightAGL = (Meter)Convert.ToDouble(l_Row[l_nIndex]); }

				l_nIndex = l_IndexList[c_ind_AntennaRCAMSL_Meter];
				if (l_nIndex >= 0 && !l_Row.IsNull(l_nIndex)) { l_Radio.RadiationCenterAMSL = (Meter)Convert.ToDouble(l_Row[l_nIndex]); }

				l_nIndex = l_IndexList[c_ind_AntennaHAAT_Meter];
				if (l_nIndex >= 0 && !l_Row.IsNull(l_nIndex)) { l_Radio.HeightAboveAvgTerrain = (Meter)Convert.ToDouble(l_Row[l_nIndex]); }

				// Location 
				l_dLat = double.NaN;
				l_dLon = double.NaN;

				l_nIndex = l_IndexList[c_ind_LocationLat];
				if (l_nIndex >= 0 && !l_Row.IsNull(l_nIndex)) { l_dLat = Convert.ToDouble(l_Row[l_nIndex]); }

				l_nIndex = l_IndexList[c_ind_LocationLon];
				if (l_nIndex >= 0 && !l_Row.IsNull(l_nIndex)) { l_dLon = Convert.ToDouble(l_Row[l_nIndex]); }

				l_Radio.LocationLatLon = new LibCore.Geo.LatLon(l_dLat, l_dLon);

				l_nIndex = l_IndexList[c_ind_LocationCity];
				if (l_nIndex >= 0) { l_Radio.City = l_Row[l_nIndex] as string; }

				l_nIndex = l_IndexList[c_ind_LocationCounty];
				if (l_nIndex >= 0) { l_Radio.County = l_Row[l_nIndex] as string; }

				l_nIndex = l_IndexList[c_ind_LocationState];
				if (l_nIndex >= 0) { l_Radio.State = l_Row[l_nIndex] as string; }

				l_nIndex = l_IndexList[c_ind_LocationCountry];

				l_nIndex = l_IndexList[c_ind_LocationGroundElevation_Meter];
				if (l_nIndex >= 0 && !l_Row.IsNull(l_nIndex)) { l_Radio.GroundElevation = (Meter)Convert.ToDouble(l_Row[l_nIndex]); }

				l_nIndex = l_IndexList[c_ind_LocationAreaOperationCode];

				l_nIndex = l_IndexList[c_ind_LocationAreaOperation];

				l_RadioList.Add(l_Radio);
			} // endof foreach record

			return l_RadioList;
		}
	}
}
