/*
 * Loads business economic area boundaries from a shapefile once, when the class is constructed,
 * and tags each area with its BEA number. Resolve then checks one radio against them. It builds
 * the radio's 40 dBu FCC contour and turns it into a polygon. It collects every BEA the polygon
 * touches and asks the remote radio gateway for radios on the same frequency in those markets.
 * BEAStatus ends as Passed, Failed or Error. The loaded areas in m_BEAGeometries are the only
 * shared state; if no shapefile is found they stay null and every Resolve call reports Error.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.IO;

using LibCore;
using LibCore.Helpers;
using LibGeotools.Geometries;
using LibGeotools.Data;
using LibRCGatewayShared;
using LibRadioDatabases;

namespace LibPropagation
{
	//======================================================================
	public class BEACalculator
	{
		//----------------------------------------------------------------------
		private GeometryCollection m_BEAGeometries = null;

		//----------------------------------------------------------------------
		public static string c_40dBuBEAContourName = "40 dBu BEA Contour";

		//----------------------------------------------------------------------
		public BEACalculator()
		{
			// Shape data is read only here, so a calculator built before the data folder is
			// configured never picks it up later.
			LoadBeaShapeData();
		}
		//----------------------------------------------------------------------
		public static string GetDataFolder()
		{
			string dataFolder = null;
			try
			{
				string programFolder = FileHelper.GetProgramPath();
				string iniFile = Path.Combine(programFolder, "SolraLia.ini");
				if (FileHelper.IsExisting(iniFile))
				{
					string iniContents = StringHelper.ReadFromFile(iniFile);
					// DataFolder is read from SolraLia.ini next to the program; a missing file
					// or any read error gives null.
					dataFolder = StringHelper.GetKeyValue(iniContents, "DataFolder", "=", "\r\n");
					return dataFolder;
				}
			}
			catch { }
			return null;
		}
		//----------------------------------------------------------------------
		public static string GetBEAShapeFile()
		{
			string dataFolder = GetDataFolder();
			if (!string.IsNullOrEmpty(dataFolder))
			{
				string beaVectorFolder = Path.Combine(dataFolder, @"Vector\FCC-BEA.vec");
				// There is no try block here, so a missing vector file or a read error propagates
				// to the caller, including the constructor.
				string contents = File.ReadAllText(beaVectorFolder);
				if (!string.IsNullOrEmpty(contents))
				{
					string dataFile = StringHelper.GetKeyValue(contents, "DataFile", "=", "\r\n");
					// A DataFile value starting with ".\" is taken relative to the data folder's
					// Vector directory; any other value is returned as it stands.
					if (dataFile.StartsWith(@".\"))
					{
						string vectorsFolder = Path.Combine(dataFolder, "Vector");
						// Substring(2) drops the leading ".\", e.g. ".\bea.shp" under data folder
						// Data becomes Data\Vector\bea.shp.
						string shapeFile = Path.Combine(vectorsFolder, dataFile.Substring(2));
						return shapeFile;
					}
					else
					{
						return dataFile;
					}
				}
			}
			return null;
		}
		//----------------------------------------------------------------------
		protected void LoadBeaShapeData()
		{
			string shapeFilename = GetBEAShapeFile();
			if (string.IsNullOrEmpty(shapeFilename))
			{
				return;
			}
			// The whole shapefile is read into memory so Resolve can test each area against a
			// contour without reopening the file.
			ShapefileReader shapeReader = new ShapefileReader(shapeFilename, new GeometryFactory());
			m_BEAGeometries = shapeReader.ReadAll();

			// Attribute records come from the .dbf file with the same base name, e.g. bea.shp
			// pairs with bea.dbf.
			string dbasefile = Path.ChangeExtension(shapeFilename, "dbf");
			DbaseFileReader dbaseReader = null;
			dbaseReader = new DbaseFileReader(dbasefile);
			DbaseFileHeader header = null;
			header = dbaseReader.GetHeader();
			// A record count that differs from the shape count is only logged; records are still
			// paired with shapes by index below.
			if (header.NumRecords != m_BEAGeometries.GetNumGeometries())
			{
				Log.Error("Error in BEA shape file");
			}

			int geometryNumber = 0;
			foreach (ArrayList dbaseEntry in dbaseReader)
			{
				// The index advances once per dBase record, so record k is paired with shape k by
				// position alone.
				Geometry geom = m_BEAGeometries.GetGeometryN(geometryNumber++);
				object niceData = dbaseEntry[0];
				// The first dBase column of each record becomes the geometry's BEA number, later
				// read back as an int.
				geom.UserData = Convert.ToInt32(niceData);
			}
		}
		//----------------------------------------------------------------------
		public static ContourBase SetBEAContour(SingleRadioPropagation a_SingleRadioPropagation)
		{
			// The descriptor gets the BEA contour name so the contour can later be found by that
			// name.
			PropagationContourDescriptor contourDescriptor = new PropagationContourDescriptor(40, "FCC");
			contourDescriptor.Name = c_40dBuBEAContourName;

			PropagationContour propagationContourBEA = new PropagationContour(a_SingleRadioPropagation.Radio, contourDescriptor);
			propagationContourBEA.Calculate(null);
			propagationContourBEA.Name = c_40dBuBEAContourName;
			// Storing the contour on the propagation is what lets GetBEAContour and IsBEAContour
			// look it up by c_40dBuBEAContourName.
			a_SingleRadioPropagation.SetContour(propagationContourBEA);
			return propagationContourBEA;
		}
		//----------------------------------------------------------------------
		public static ContourBase GetBEAContour(SingleRadioPropagation a_SingleRadioPropagation)
		{
			return a_SingleRadioPropagation.GetContour(c_40dBuBEAContourName);
		}
		//----------------------------------------------------------------------
		public static bool IsBEAContour(SingleRadioPropagation a_SingleRadioPropagation)
		{
			return (a_SingleRadioPropagation.GetContour(c_40dBuBEAContourName) != null);
		}
		//----------------------------------------------------------------------
		private Geometry CreateContourGeometry(ContourBase a_Contour)
		{
			// A missing contour, data set, first table or rows each give null, which Resolve
			// reports as Failed.
			if (a_Contour == null)
			{
				return null;
			}

			double Lat, Lon;
			DataTable dataTable = null;
			DataSet dataSet = a_Contour.ContourDataSet;
			if (dataSet == null)
			{
				return null;
			}
			if ((dataSet.Tables == null) || (dataSet.Tables.Count == 0))
			{
				return null;
			}

			dataTable = dataSet.Tables[0];
			if (dataTable == null)
			{
				return null;
			}
			if ((dataTable.Rows == null) || (dataTable.Rows.Count == 0))
			{
				return null;
			}
			GeometryFactory geometryFactory = new GeometryFactory();
			CoordinateCollection coordinateCollection = new CoordinateCollection(dataTable.Rows.Count);
			foreach (DataRow dataRow in dataTable.Rows)
			{
				Lat = (double)dataRow["Lat"];
				Lon = (double)dataRow["Lon"];
				// The coordinates are x = Lon and y = Lat, so the polygon is in the same axis
				// order as the shapefile areas it is tested against; three rows give four
				// coordinates once the ring is closed.
				coordinateCollection.Add(new Coordinate(Lon, Lat));
			}
			// The first point is appended again so the ring closes, as a linear ring requires.
			DataRow dataRowFirst = dataTable.Rows[0];
			Lat = (double)dataRowFirst["Lat"];
			Lon = (double)dataRowFirst["Lon"];
			coordinateCollection.Add(new Coordinate(Lon, Lat));
			LinearRing linearRing = geometryFactory.CreateLinearRing(coordinateCollection);
			Geometry contourPolygon = geometryFactory.CreatePolygon(linearRing);

			return contourPolygon;
		}
		//----------------------------------------------------------------------
		private bool FindRadioWithBEA(string a_BeaRec, List<LibRadioEngineering.Interfaces.IRadio> a_RadioList)
		{
			if (a_RadioList == null)
			{
				return false;
			}
			foreach (LibRadioEngineering.Interfaces.IRadio radio in a_RadioList)
			{
				// Matching is the whole string without case, so "bea 12" matches "BEA 12", but a
				// market that only contains the record does not.
				if (String.Compare(radio.LocationMarket, a_BeaRec, true) == 0)
				{
					return true;
				}
			}
			return false;
		}
		//----------------------------------------------------------------------
		public bool Resolve(SingleRadioPropagation a_SingleRadioPropagation)
		{
			if (a_SingleRadioPropagation == null)
			{
				return false;
			}
			// The contour is recalculated on every call and then read back by name rather than
			// taken from the return value.
			SetBEAContour(a_SingleRadioPropagation);
			ContourBase propagationContour = GetBEAContour(a_SingleRadioPropagation);
			if (propagationContour == null)
			{
				a_SingleRadioPropagation.BEAStatus = BEAStatusEnum.Failed;
				return false;
			}

			Geometry contourGeometry = CreateContourGeometry(propagationContour);
			if (contourGeometry == null)
			{
				a_SingleRadioPropagation.BEAStatus = BEAStatusEnum.Failed;
				return false;
			}

			// This check comes after the contour work, so without shape data the contour is still
			// computed before the status is set to Error.
			if (m_BEAGeometries == null)
			{
				a_SingleRadioPropagation.BEAStatus = BEAStatusEnum.Error;
				return false;
			}

			List<Geometry> geometriesWithinContour = new List<Geometry>();
			StringBuilder strListBEA = new StringBuilder();
			List<string> beaList = new List<string>();
			foreach (Geometry geometry in m_BEAGeometries)
			{
				// Every BEA that shares any point with the contour is listed, including one wholly
				// inside the contour or wholly containing it; an area wholly outside is not counted.
				if (contourGeometry.Intersects(geometry))
				{
					geometriesWithinContour.Add(geometry);
					if (geometry.UserData != null)
					{
						if (strListBEA.Length > 0)
						{
							strListBEA.Append(",");
						}
						// UserData was set to an int in LoadBeaShapeData; e.g. areas 12 and 45
						// give the market filter "BEA 12,BEA 45" and two entries in beaList. An
						// area without UserData is still intersected but takes no part in the
						// query or the final check.
						int beaNumberAsInt = (int)geometry.UserData;
						string beaRecord = "BEA " + beaNumberAsInt.ToString();
						strListBEA.Append(beaRecord);
						beaList.Add(beaRecord);
					}
				}
			}

			List<Geometry> geometriesWhereBEAintersectsContour = new List<Geometry>();
			// This pruned list is not used after this point; the query below relies on the BEA
			// string list only.
			foreach (Geometry geometry in geometriesWithinContour)
			{
				if (!geometry.Overlaps(contourGeometry))
				{
					geometriesWhereBEAintersectsContour.Add(geometry);
				}
			}
			if (geometriesWhereBEAintersectsContour.Count > 0)
			{
				foreach (Geometry geometry in geometriesWhereBEAintersectsContour)
				{
					geometriesWithinContour.Remove(geometry);
				}
			}

			// query the radios on this frequency that lie in one of the BEA records
			RadioQueryDefinition radioQueryDefinition = new RadioQueryDefinition();
			radioQueryDefinition.FrequencyEnabled = true;
			// Seven decimals keep the query text exact, e.g. 851.0125 MHz becomes "851.0125000".
			radioQueryDefinition.Frequency = a_SingleRadioPropagation.Radio.Frequency.ToString("0.0000000");
			radioQueryDefinition.LocationMarketEnabled = true;
			radioQueryDefinition.LocationMarket = strListBEA.ToString();
			List<RadioDatabase> radioDatabases = radioQueryDefinition.DatabasesToQuery.RadioDatabases;
			if (radioDatabases == null)
			{
				Log.Error("No Databases are available.");
				a_SingleRadioPropagation.BEAStatus = BEAStatusEnum.Failed;
				return false;
			}
			foreach (RadioDatabase radioDatabase in radioDatabases)
			{
				// Databases whose display name contains "Vacated" are switched on so their radios
				// are included; every other database keeps its current Enabled state.
				if (radioDatabase.DisplayName.Contains("Vacated"))
				{
					radioDatabase.Enabled = true;
				}
			}
			List<LibRadioEngineering.Interfaces.IRadio> radioList = new List<LibRadioEngineering.Interfaces.IRadio>();
			string user = "solralia";
			try
			{
				string radioDatabaseGateway = GatewayServices.GatewayServiceAddress;
				// The gateway runs QueryRadios with the built request, and the returned text is
				// parsed into radioList by ImportRadiosFromText below.
				string filterXmlResults = GatewayHelper.CallRemoteFunction(radioDatabaseGateway, "QueryRadios", radioQueryDefinition.QueryRequest, out user) as string;
				if (!string.IsNullOrEmpty(filterXmlResults))
				{
					if (!RadioDatabaseHelper.ImportRadiosFromText(filterXmlResults, radioList))
					{
						a_SingleRadioPropagation.BEAStatus = BEAStatusEnum.Error;
						return false;
					}

					// It passes only if every overlapped BEA, matched without case, holds at least
					// one radio on this frequency; an empty result from the gateway is a failure.
					foreach (string beaRec in beaList)
					{
						// The first market without a matching radio ends the check as Failed; the
						// remaining markets are not searched.
						if (FindRadioWithBEA(beaRec, radioList) == false)
						{
							a_SingleRadioPropagation.BEAStatus = BEAStatusEnum.Failed;
							return false;
						}
					}
					a_SingleRadioPropagation.BEAStatus = BEAStatusEnum.Passed;
					return true;
				}
				a_SingleRadioPropagation.BEAStatus = BEAStatusEnum.Failed;
				return false;
			}
			catch (Exception ex)
			{
				// An exception from the gateway call, the import or the market search is logged
				// and falls through to the final return.
				Log.Error("Exception thrown while Querying Online Databases", ex);
				a_SingleRadioPropagation.BEAStatus = BEAStatusEnum.Error;
			}

			// Reached only after an exception, so the status stays Error.
			a_SingleRadioPropagation.BEAStatus = BEAStatusEnum.Error;
			return false;
		}
	}
}
