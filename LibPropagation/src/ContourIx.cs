/*
 * Runs a contour-overlap interference study between a proposed radio and nearby existing radios.
 * ExtractExistingRadios queries the gateway for stations within the configured distance and
 * frequency window. ContourStudy then builds, for each other station, service and interfering
 * contours in both directions through GetContour, which reuses contours cached on the
 * SingleRadioPropagation by name and otherwise calculates them with SetContour. GetDistance
 * measures the gap between one station's service contour and the other's interfering contour along
 * the line joining the towers, negative when they overlap, and ContourStudy keeps the smallest gap
 * in each direction on the proposed radio.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using LibCore;
using LibCore.Units;
using LibCore.Geo;
using LibCore.Helpers;

using LibControls;

using LibRadioEngineering.Interfaces;

using LibRCGatewayShared;

using LibRadioDatabases;

namespace LibPropagation
{
	/// <summary>
	/// Keeps a service level and an interference level with the same frequency offset and enabled
	/// state. The constructor rejects unequal offsets, and the setters write both levels while the
	/// getters read only the service level.
	/// </summary>
	[Serializable()]
	public class ContourStudyLevelElement
	{
		#region Variable Declaration

		private ContourStudyLevel m_SrvLevel;
		private ContourStudyLevel m_IxLevel;

		#endregion
		#region Object Properties

		public ContourStudyLevel SrvLevel
		{
			get { return m_SrvLevel; }
			set { m_SrvLevel = value; }
		}
		public ContourStudyLevel IxLevel
		{
			get { return m_IxLevel; }
			set { m_IxLevel = value; }
		}

		public Kilohertz DeltaFrequency 
		{
			get { return m_SrvLevel.DeltaFrequency; } set { m_SrvLevel.DeltaFrequency = value; m_IxLevel.DeltaFrequency = value; }
		}

		public bool Enabled
		{
			get { return m_SrvLevel.Enabled; } set { m_SrvLevel.Enabled = value; m_IxLevel.Enabled = value; }
		}

		#endregion

		public ContourStudyLevelElement(ContourStudyLevel a_SrvLevel, ContourStudyLevel a_IxLevel)
		{
			m_SrvLevel = a_SrvLevel;
			m_IxLevel = a_IxLevel;

			if (m_SrvLevel.DeltaFrequency != m_IxLevel.DeltaFrequency)
			{
				throw new Exception("Error in ContourStudyLevelElement: The Service contour level and the Ix contour level mush have the same frequency offset");
			}
		}
	}

	public class ContourIx
	{

		#region Variable Declaration

		private ContourStudySettings m_ContourStudySettings;
		public ContourStudySettings ContourStudySettings
		{
			get { return m_ContourStudySettings; }
			set { m_ContourStudySettings = value; }
		}

		private double m_ServiceContourLevel = 37;
		private double m_InterfernceContourLevel = 19;

		private Color m_IxColorGreen = Color.FromArgb(30, 15, 255, 47);
		private Color m_IxColorExisting = Color.FromArgb(30, 15, 255, 47);

		/// <summary>
		/// Time variabilities passed to SetContour: 50 for service contours and 10 for interfering
		/// ones. Neither constructor changes them.
		/// </summary>
		private double m_ServiceTimeVariability = 50; // In percent
		private double m_InterferingTimeVariability = 10; // In percent

		private double m_QueryDistanceInKm = 100; // In Kilometers

		private double m_QueryFreqncyRangeInKHz = 32; // In Kilohertz
		private bool m_AdjustForDeltaF = true;

		/// <summary>
		/// Names of the databases to enable in ExtractExistingRadios. The first constructor shares
		/// the settings' list object rather than copying it.
		/// </summary>
		private List<string> m_DatabasesToQuery = new List<string>();

		#endregion

		#region Constructors

		public ContourIx(ContourStudySettings a_ContourStudySettings)
		{
			m_ContourStudySettings = a_ContourStudySettings;
			m_DatabasesToQuery = m_ContourStudySettings.DatabasesToQuery;

		}

		/// <summary>
		/// This constructor takes the contour settings of the default band with the given query
		/// distance; the contour levels still come from the settings' level table.
		/// </summary>
		public ContourIx(double a_ServiceContourLevel, double a_InterferenceContourLevel, Color a_IxColorProposed, Color a_IxColorExisting, double a_QueryDistanceInKm, List<string> a_DatabasesToQuery)
		{
			m_ServiceContourLevel = a_ServiceContourLevel;
			m_InterfernceContourLevel = a_InterferenceContourLevel;
			m_IxColorGreen = a_IxColorProposed;
			m_IxColorExisting = a_IxColorExisting;
			m_QueryDistanceInKm = a_QueryDistanceInKm;
			m_DatabasesToQuery = a_DatabasesToQuery;
			// Builds default-band settings with no source object and copies the query distance
			// into them, since ExtractExistingRadios reads the distance from the settings and not
			// from m_QueryDistanceInKm.
			m_ContourStudySettings = new ContourStudySettings(null, LibCore.Data.Band.DefaultBand);
			m_ContourStudySettings.QueryDistance = a_QueryDistanceInKm;
		}

		#endregion

		#region Methods

		public static string c_ServiceContourName =     "Srv Contour";
		public static string c_InterferingContourName = "Ix Contour";

		private static string GetContourName(ContourTypeEnum a_ContourType)
		{
			switch (a_ContourType)
			{
				case ContourTypeEnum.Service: return c_ServiceContourName;
				case ContourTypeEnum.Interfering: return c_InterferingContourName;
				default: return null;
			}
		}

		/// <summary>
		/// Always calculates a new contour and stores it on a_SingleRadioPropagation under the name
		/// the settings give for this pair and type, so later GetContour calls find it by that
		/// name. An unsupported contour type returns null before anything is built.
		/// </summary>
		public ContourBase SetContour(SingleRadioPropagation a_SingleRadioPropagation, SingleRadioPropagation a_SingleRadioPropagationOther, ContourTypeEnum a_ContourType)
		{
			string l_ContourName = m_ContourStudySettings.GetContourName(a_SingleRadioPropagation, a_SingleRadioPropagationOther, a_ContourType);

			dBµ l_ContourLevel = m_ContourStudySettings.GetContourLevel(a_SingleRadioPropagation, a_SingleRadioPropagationOther, a_ContourType);

			double l_TimeVariability = 0;

			switch (a_ContourType)
			{
				case ContourTypeEnum.Service: l_TimeVariability = m_ServiceTimeVariability; break;
				case ContourTypeEnum.Interfering: l_TimeVariability = m_InterferingTimeVariability; break;
				default: return null;
			}

			PropagationContourDescriptor l_PropagationContourDescriptor;
			// The level comes from the settings for this pair of radios. AutoContourLevel is
			// switched off, and the time variability is 50 percent for service and 10 for
			// interfering.
			l_PropagationContourDescriptor = new PropagationContourDescriptor(l_ContourLevel, "FCC");
			l_PropagationContourDescriptor.Name = l_ContourName;
			l_PropagationContourDescriptor.AutoContourLevel = false;
			l_PropagationContourDescriptor.TimeVariability = l_TimeVariability;

			PropagationContour l_PropagationContour = new PropagationContour(a_SingleRadioPropagation.Radio, l_PropagationContourDescriptor);

			// The contour is calculated with a null task before it is named and attached to the
			// radio's propagation.
			l_PropagationContour.Calculate(null);

			l_PropagationContour.Name = l_ContourName;
			
			a_SingleRadioPropagation.SetContour(l_PropagationContour);

			return l_PropagationContour;
		}

		/// <summary>
		/// Returns the cached contour when one with the settings' name exists on
		/// a_SingleRadioPropagation, and otherwise builds it with SetContour. Caching works because
		/// both methods derive the name the same way.
		/// </summary>
		public ContourBase GetContour(SingleRadioPropagation a_SingleRadioPropagation, SingleRadioPropagation a_SingleRadioPropagationOther, ContourTypeEnum a_ContourType)
		{
			ContourBase l_PropagationContour;
			string l_ContourName = m_ContourStudySettings.GetContourName(a_SingleRadioPropagation, a_SingleRadioPropagationOther, a_ContourType);
			l_PropagationContour = a_SingleRadioPropagation.GetContour(l_ContourName);
			if (l_PropagationContour == null)
			{
				l_PropagationContour = SetContour(a_SingleRadioPropagation, a_SingleRadioPropagationOther, a_ContourType);
			}
			return l_PropagationContour;
		}

		/// <summary>
		/// Returns null when the radio is null, no database list is available, no configured name
		/// matches, the reply is not a string on the second attempt, or the gateway call throws.
		/// Otherwise it returns the imported radios, which may be an empty list.
		/// </summary>
		public List<IRadio> ExtractExistingRadios(IRadio a_AnalyzedRadio)
		{

			if (a_AnalyzedRadio == null) { return null; }

			Megahertz l_Frequency = a_AnalyzedRadio.Frequency;
			// The window is centred on the radio's frequency and spans the full width reported by
			// the settings, with half on each side.
			Megahertz l_queryOffsetTolerance = (Megahertz)(m_ContourStudySettings.GetQueryFrequencyRangeInKHzFW() / 2.0);
			Megahertz l_StartFreq = l_Frequency - l_queryOffsetTolerance;
			Megahertz l_EndFreq = l_Frequency + l_queryOffsetTolerance;
			Kilometer l_QueryDistance = m_ContourStudySettings.QueryDistance;
			// Points at the square root of 2 times the query distance along bearings 315 and 135
			// degrees are the north-west and south-east corners of a square whose half side is the
			// query distance.
			Kilometer l_QuasaTiaQueryDistance = (Kilometer) (Math.Sqrt(2) * l_QueryDistance.Value);
			LatLon l_RadioLatLon = a_AnalyzedRadio.LocationLatLon;
			LatLon l_NWLatLonCorner = GeoCalc.GetLatLonFromBearing(l_RadioLatLon, l_QuasaTiaQueryDistance, (Degree)315, GeoCalcMethodEnum.Sphere);
			LatLon l_SELatLonCorner = GeoCalc.GetLatLonFromBearing(l_RadioLatLon, l_QuasaTiaQueryDistance, (Degree)135, GeoCalcMethodEnum.Sphere);

			RadioQueryDefinition l_RadioQueryDef = new RadioQueryDefinition();
			// Only the frequency range and the location radius filter the query; every other
			// criterion is switched off.
			l_RadioQueryDef.CountyEnabled = false;
			l_RadioQueryDef.CallsignEnabled = false;
			l_RadioQueryDef.ChannelEnabled = false;
			l_RadioQueryDef.CityEnabled = false;
			l_RadioQueryDef.ExpirationDateEnabled = false;
			l_RadioQueryDef.LicenseeEnabled = false;
			l_RadioQueryDef.LocationFacilityEnabled = false;
			l_RadioQueryDef.LocationMarketEnabled = false;
			l_RadioQueryDef.StateEnabled = false;

			l_RadioQueryDef.FrequencyEnabled = true;
			l_RadioQueryDef.Frequency = l_StartFreq.ToString("0.0000000") +" - " + l_EndFreq.ToString("0.0000000");

			l_RadioQueryDef.LocationEnabled = true;
			string l_Lat = l_RadioLatLon.Lat.ToString();
			string l_Lon = l_RadioLatLon.Lon.ToString();
			l_RadioQueryDef.LocationLat = l_Lat;
			l_RadioQueryDef.LocationLon = l_Lon;
			l_RadioQueryDef.LocationRadius = l_QueryDistance.ToString("0.0000000");

			List<RadioDatabase> l_Databases = l_RadioQueryDef.DatabasesToQuery.RadioDatabases;
			if (l_Databases == null)
			{
				Log.Error("No Databases are available.");
				return null;
			}

			bool l_DatabaseFound = false;
			// All databases are disabled first. Then each one whose name exactly matches an entry
			// in m_DatabasesToQuery is enabled, and the match is case-sensitive.
			foreach (RadioDatabase l_Database in l_Databases)
			{
				l_Database.Enabled = false;
			}
			foreach (RadioDatabase l_Database in l_Databases)
			{
				foreach (string l_DatabaseNameInSelectedList in m_DatabasesToQuery)
				{
					if (l_Database.DatabaseName.Equals(l_DatabaseNameInSelectedList))
					{
						l_Database.Enabled = true;
						l_DatabaseFound = true;
					}
				}
			}
			if (!l_DatabaseFound)
			{
				Log.Error("At least one database must be selected");
				return null;
			}

			string l_ExceptionMessage;

			List<IRadio> l_RadioList = new List<IRadio>();

			try
			{
				string l_GatewayServiceAddress = GatewayServices.GatewayServiceAddress;
				// The reply is expected to be text that RadioDatabaseHelper imports into
				// l_RadioList.
				object l_RetVal = GatewayHelper.CallRemoteFunction(l_GatewayServiceAddress, "QueryRadios", l_RadioQueryDef.QueryRequest, out l_ExceptionMessage);

				string l_QueryResultString = l_RetVal as string;
				if (l_QueryResultString != null)
				{
					// A failed import or a non-string reply triggers one more call, whose reply is
					// then imported.
					if (RadioDatabaseHelper.ImportRadiosFromText(l_QueryResultString, l_RadioList))
					{
					}
					else
					{
						// Something is wrong -- we got no result so just try calling the gateway function again and see if it works
						l_RetVal = GatewayHelper.CallRemoteFunction(l_GatewayServiceAddress, "QueryRadios", l_RadioQueryDef.QueryRequest, out l_ExceptionMessage);
						l_QueryResultString = l_RetVal as string;
						if (l_QueryResultString == null)
						{
							Log.Error("CallRemoteFunction returmed null for second attempt " + l_ExceptionMessage);
							return null;
						}
						// The list is cleared so the second import starts from an empty list.
						l_RadioList.Clear();
						RadioDatabaseHelper.ImportRadiosFromText(l_QueryResultString, l_RadioList);
					}
				}
				else
				{
					// try calling the gateway function again and see if it works
					l_RetVal = GatewayHelper.CallRemoteFunction(l_GatewayServiceAddress, "QueryRadios", l_RadioQueryDef.QueryRequest, out l_ExceptionMessage);
					l_QueryResultString = l_RetVal as string;
					if (l_QueryResultString == null)
					{
						Log.Error("CallRemoteFunction returmed null for second attempt " + l_ExceptionMessage);
						return null;
					}
					RadioDatabaseHelper.ImportRadiosFromText(l_QueryResultString, l_RadioList);
				}
			}
			catch (Exception ex)
			{
				Log.Error("Exception thrown while Querying Online Databases ", ex);

				return null;
			}

			return l_RadioList;

		}

		/// <summary>
		/// Takes the causing station's service contour and the receiving station's interfering
		/// contour, and on each the point at the bearing towards the other tower. The distance
		/// between those points is negative when the causing point lies inside the receiving
		/// contour, meaning the contours overlap, and positive otherwise. NaN means one of the
		/// contours could not be obtained.
		/// </summary>
		private double GetDistance(SingleRadioPropagation a_SingleRadioPropagationCausing, SingleRadioPropagation a_SingleRadioPropagationReceiving)
		{
			PropagationContour l_PropagationContourC = GetContour(a_SingleRadioPropagationCausing, a_SingleRadioPropagationReceiving, ContourTypeEnum.Service) as PropagationContour;
			if (l_PropagationContourC == null) { return double.NaN; }
			PropagationContour l_PropagationContourR = GetContour(a_SingleRadioPropagationReceiving, a_SingleRadioPropagationCausing, ContourTypeEnum.Interfering) as PropagationContour;
			if (l_PropagationContourR == null) { return double.NaN; }

			LatLon l_TCLocation = a_SingleRadioPropagationCausing.Radio.LocationLatLon;
			LatLon l_TRLocation = a_SingleRadioPropagationReceiving.Radio.LocationLatLon;

			Kilometer l_DistanceBetweenTowers;
			Degree l_BearingTCtoTR, l_BearingTRtoTC;
			GeoCalc.GetBearingAndDistance(l_TCLocation, l_TRLocation, GeoCalcMethodEnum.Sphere, out l_BearingTCtoTR, out l_DistanceBetweenTowers);
			GeoCalc.GetBearingAndDistance(l_TRLocation, l_TCLocation, GeoCalcMethodEnum.Sphere, out l_BearingTRtoTC, out l_DistanceBetweenTowers);

			LatLon l_ContourPointC, l_ContourPointR;
			l_ContourPointC = l_PropagationContourC.GetPointAtBearing(l_BearingTCtoTR);
			l_ContourPointR = l_PropagationContourR.GetPointAtBearing(l_BearingTRtoTC);
			Kilometer l_Distance;
			l_Distance = l_ContourPointR - l_ContourPointC;

			if (l_PropagationContourR.IsPointWithinContour(l_ContourPointC))
			{
				return -Math.Abs(l_Distance.Value);
			}
			else
			{
				return Math.Abs(l_Distance.Value);
			}
		}

		/// <summary>
		/// Prefers the radio list already held by InterferingStudy, and only queries and stores new
		/// radios when that study is missing or empty. Each existing radio other than the proposed
		/// one gets contours in both directions, a parent link and two distances. The smallest of
		/// each distance over all radios is stored on the proposed radio, and the smaller of those
		/// two becomes DistanceSmallestProposedAndCausing.
		/// </summary>
		public void ContourStudy(SingleRadioPropagation a_SingleRadioPropagation)
		{
			List<IRadio> l_ExistingRadioList = ExtractExistingRadios(a_SingleRadioPropagation.Radio);

			if ((a_SingleRadioPropagation.InterferingStudy != null) && (a_SingleRadioPropagation.InterferingStudy.Count > 0))
			{l_ExistingRadioList = a_SingleRadioPropagation.InterferingStudy.RadioList;}
			else
			{
				l_ExistingRadioList = ExtractExistingRadios(a_SingleRadioPropagation.Radio);
				a_SingleRadioPropagation.SetInterferingRadios(l_ExistingRadioList);
			}
			if (l_ExistingRadioList == null || (l_ExistingRadioList.Count == 0)) { return; }

			SingleRadioPropagation l_SRP;

			Color l_GreenColor = m_IxColorGreen;
			BrushPlus l_ImageDimGreen = new BrushPlus(l_GreenColor);
			l_ImageDimGreen.Enabled = true;

			Color l_TransExisting = m_IxColorExisting;
			BrushPlus l_TransEx = new BrushPlus(l_TransExisting);
			l_TransEx.Enabled = true;
			
			ContourBase l_SrvContourC, l_IxcontourC,
						l_SrvContourR, l_IxcontourR;
            
			double l_TotalC2i = double.NaN, l_Total12C = double.NaN;
			int l_ksIterations = 0;
			foreach (IRadio l_ExistingRadio in l_ExistingRadioList)
			{
				if (!l_ExistingRadio.IsIdentical(a_SingleRadioPropagation.Radio))
				{
					l_SRP = a_SingleRadioPropagation.InterferingStudy.Get(l_ExistingRadio);

					l_SrvContourC = GetContour(a_SingleRadioPropagation, l_SRP, ContourTypeEnum.Service);
					// A missing contour on the proposed side ends the whole study, so the proposed
					// radio's totals are not written.
					if (l_SrvContourC == null) { return; }
					l_SrvContourC.ContourDescriptor.ContourDrawingProperties.FillBrushPlus = l_ImageDimGreen;
					l_IxcontourC = GetContour(a_SingleRadioPropagation, l_SRP, ContourTypeEnum.Interfering);
					if (l_IxcontourC == null) { return; }
					l_IxcontourC.ContourDescriptor.ContourDrawingProperties.FillBrushPlus = l_TransEx;

					l_SrvContourR = GetContour(l_SRP, a_SingleRadioPropagation, ContourTypeEnum.Service);
					l_SrvContourR.ContourDescriptor.DrawContourLevel = true;
					l_SrvContourR.ContourDescriptor.ContourDrawingProperties.FillBrushPlus = l_ImageDimGreen;
					l_IxcontourR = GetContour(l_SRP, a_SingleRadioPropagation, ContourTypeEnum.Interfering);
					l_IxcontourR.ContourDescriptor.DrawContourLevel = true;
					l_IxcontourR.ContourDescriptor.ContourDrawingProperties.FillBrushPlus = l_TransEx;

					// DistanceProposedCausingToExisting pits the proposed radio's service contour
					// against the existing radio's interfering contour; the other distance swaps
					// the roles.
					l_SRP.ParentSingleRadioPropagation = a_SingleRadioPropagation;
					l_SRP.DistanceProposedCausingToExisting = (Kilometer)GetDistance(a_SingleRadioPropagation, l_SRP);
					l_SRP.DistanceExistingCausingToProposed = (Kilometer)GetDistance(l_SRP, a_SingleRadioPropagation);

					// A NaN total means no distance has been taken yet, so the first value is
					// stored as is; after that only smaller values replace it. Example: distances
					// 12, -3 and 8 leave -3.
					if (double.IsNaN(l_Total12C))
					{l_Total12C = l_SRP.DistanceProposedCausingToExisting.Value;}
					else
					{
						if (l_SRP.DistanceProposedCausingToExisting.Value < l_Total12C)
						{l_Total12C = l_SRP.DistanceProposedCausingToExisting.Value;}
					}

					if (double.IsNaN(l_TotalC2i))
					{ l_TotalC2i = l_SRP.DistanceExistingCausingToProposed.Value; }
					else
					{
						if (l_SRP.DistanceExistingCausingToProposed.Value < l_TotalC2i)
						{l_TotalC2i = l_SRP.DistanceExistingCausingToProposed.Value;}
					}

					l_ksIterations++;
					// MainFormReference.DoEvents runs after every tenth processed radio, that is,
					// the 10th, 20th and so on.
					if (l_ksIterations % 10 == 0)
					{ MainFormReference.DoEvents(); }
				}
			}

			a_SingleRadioPropagation.DistanceExistingCausingToProposed = (Kilometer)l_TotalC2i;
			a_SingleRadioPropagation.DistanceProposedCausingToExisting = (Kilometer)l_Total12C;

			// If no radio was processed, both totals stay NaN; the comparison is then false and
			// NaN is stored.
			if (l_TotalC2i > l_Total12C)
			{a_SingleRadioPropagation.DistanceSmallestProposedAndCausing = (Kilometer)l_Total12C;}
			else
			{a_SingleRadioPropagation.DistanceSmallestProposedAndCausing = (Kilometer)l_TotalC2i;}
		}
		#endregion
    }
}
