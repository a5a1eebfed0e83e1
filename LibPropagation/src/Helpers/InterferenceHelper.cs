/*
 * Finds radios that may interfere with an analysed radio. It builds a query for stations within a
 * frequency window around the radio's frequency and a search radius around its location, and sends
 * the query to the remote gateway. It then imports the returned radios and keeps only those that
 * are near enough and strong enough. It returns null when input is missing, no databases are
 * listed, or the query throws. It returns an empty list when nothing is found.
 */
using System;
using System.Collections.Generic;

using LibCore;
using LibCore.Geo;
using LibCore.Data;
using LibCore.Units;
using LibRCGatewayShared;
using LibRadioDatabases;
using LibRadioEngineering.Interfaces;

namespace LibPropagation.Helpers
{
  public class InterferenceHelper
  {
    /// <summary>
    /// Callers must handle two results: null means a failure, and an empty list means no
    /// interferors were found.
    /// </summary>
    public static List<IRadio> ExtractInterferors(IRadio a_AnalyzedRadio, string a_DatabaseName)
    {
      string l_ErrorOutputString = null;
      if (a_AnalyzedRadio == null)
        return null;

      if (string.IsNullOrEmpty(a_DatabaseName))
      {
        Log.Error("Missing DatabaseName in ExtractInterferors(...).");
        return null;
      }

      Megahertz l_AnalyzedFrequency = a_AnalyzedRadio.Frequency;
      Kilohertz l_AllotmentBandwidth = (Kilohertz)16.0;
      // The window spans the allotment bandwidth on each side of the analysed frequency.
      Megahertz l_StartFrequency = l_AnalyzedFrequency - (Megahertz)l_AllotmentBandwidth;
      Megahertz l_EndFrequency = l_AnalyzedFrequency + (Megahertz)l_AllotmentBandwidth;
      // This 120 km default is used without scaling or clamping when ERP or antenna height is NaN,
      // or when the best-fit distance is NaN.
      Kilometer l_LocationRadius = 120;

      if (!a_AnalyzedRadio.ERP.IsNaN() && !a_AnalyzedRadio.AntennaHeightAGL.IsNaN())
      {        
        l_LocationRadius = BestFitAreaExtent.BestFitDistance(a_AnalyzedRadio.ERP, 
                                                             a_AnalyzedRadio.AntennaHeightAGL, 
                                                             (dBµ)0.0);
        if (!l_LocationRadius.IsNaN())
        {
          /// extend it so we can see the edge of the service (ie) extra 50% over the service area.
          l_LocationRadius.Value *= 1.5;
          
          /// always use a minimal of 100 km so we can see what's around the station,
          /// and never more than 200 km.
          if (l_LocationRadius < 100)
            l_LocationRadius = 100;
          else
          {
            if (l_LocationRadius > 200)
              l_LocationRadius = 200;
          }
        }        
      }      
      // The square root of 2 times the radius is the distance to a corner of a square around the
      // circle. For example, 100 km gives about 141.4 km.
      Kilometer l_XtraDistance = Math.Sqrt(2) * (double)l_LocationRadius;
      // The query centre is the analysed radio's own location.
      LatLon l_NWPoint = a_AnalyzedRadio.LocationLatLon;
      GeoCalc.GetLatLonFromBearing(l_NWPoint, l_XtraDistance, 315, GeoCalcMethodEnum.Sphere);
      GeoCalc.GetLatLonFromBearing(l_NWPoint, l_XtraDistance, 135, GeoCalcMethodEnum.Sphere);

      RadioQueryDefinition l_RadioQueryDef = new RadioQueryDefinition();
      l_RadioQueryDef.FrequencyEnabled = true;
      // The frequency filter is sent as the text "start - end", with seven decimals on each value.
      l_RadioQueryDef.Frequency = l_StartFrequency.ToString("0.0000000") + " - " + l_EndFrequency.ToString("0.0000000");
      l_RadioQueryDef.LocationEnabled = true;
      string LatDegrees = l_NWPoint.Lat.ToString();
      string LonDegrees = l_NWPoint.Lon.ToString();
      l_RadioQueryDef.LocationLat = LatDegrees;
      l_RadioQueryDef.LocationLon = LonDegrees;
      l_RadioQueryDef.LocationRadius = l_LocationRadius.ToString("0.0000000");
      List<RadioDatabase> l_Databases = l_RadioQueryDef.DatabasesToQuery.RadioDatabases;
      if (l_Databases == null)
      {
        Log.Error("No Databases are available.");
        return null;
      }

      // Enables only databases whose display name contains one of the two substrings. Any other
      // database keeps its current Enabled state.
      foreach (RadioDatabase l_RadioDatabase in l_Databases)
      {
        if (l_RadioDatabase.DisplayName.Contains("Granted") ||
            l_RadioDatabase.DisplayName.Contains("ULS 800"))
        {
          l_RadioDatabase.Enabled = true;
        }
      }

      List<IRadio> l_Radios = new List<IRadio>();
      try
      {
        string l_GatewayServiceAddress = GatewayServices.GatewayServiceAddress;
        // If the remote result is not a string, the cast gives null, nothing is imported, and the
        // method returns an empty list.
        string l_ResultString = GatewayHelper.CallRemoteFunction(l_GatewayServiceAddress, 
                                                 "QueryRadios", 
                                                 l_RadioQueryDef.QueryRequest, out l_ErrorOutputString) as string;
        if (l_ResultString != null)
        {
          RadioDatabaseHelper.ImportRadiosFromText(l_ResultString, l_Radios);
        }
      }
      catch (Exception l_Exception)
      {
        Log.Error("Exception thrown while Querying Online Databases", l_Exception);
        return null;
      }

      if (l_Radios != null && l_Radios.Count > 0)
      {
        dBµ l_MinFSDB = -10;
        // Logs the radio count before filtering, and the log at the end gives the count after
        // filtering.
        Log.Info("#R1=" + l_Radios.Count.ToString());            
        List<IRadio> l_RadioList = new List<IRadio>(l_Radios.Count);
        foreach (IRadio l_Radio in l_Radios)
        {
          /// verify that the radio station is within the BFA contour, so we don't need to worry about
          /// wasting time loading the interferor contour as it won't provide anything.
          Kilometer l_Distance = l_Radio.LocationLatLon - a_AnalyzedRadio.LocationLatLon;
          // The field strength is predicted from the candidate's own ERP and antenna height, at
          // its distance from the analysed radio.
          dBµ l_PointFS = BestFitAreaExtent.CalculateFSAtDistance(l_Distance, l_Radio.ERP, l_Radio.AntennaHeightAGL);
          // A station is kept only within the query radius of the analysed radio and above -10 dBµ
          // at that distance.
          if (l_Distance < l_LocationRadius && l_PointFS > l_MinFSDB)              
            l_RadioList.Add(l_Radio);
        }

        Log.Info("#R2=" + l_RadioList.Count.ToString());
        return l_RadioList;
      }
      return new List<IRadio>();
    }

    /// <summary>
    /// Holds no state; the work is done by the static method.
    /// </summary>
    public InterferenceHelper()
    {      
    }
  }
}
