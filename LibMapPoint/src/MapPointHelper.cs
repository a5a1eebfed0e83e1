/*
 * Static helpers around the MapPoint ActiveX control. They open a map for the saved region, turn a
 * MapPoint Location into latitude and longitude, and look up places in both directions.
 * CreateRegionalMap is called while a control is being set up, and MapPointImage.MapPointMap
 * exposes the map it yields. LocationLookup and AddressLookup read that shared map and return
 * empty results when it is null or when a call throws. GetMapLocationLatLon works out coordinates
 * from great-circle distances alone, caching its reference points in static fields on its first
 * call.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using Microsoft.Win32;

using LibCore;
using LibCore.Units;
using LibCore.Geo;
using LibControls;

namespace LibMapPoint
{
    /// <summary>
    /// The values reuse MapPoint's GeoMapRegion numbers, so a plain cast converts in either
    /// direction.
    /// </summary>
    public enum MapRegionEnum
    {
        NorthAmerica = (int)MapPoint.GeoMapRegion.geoMapNAmerica,
        Europe = (int)MapPoint.GeoMapRegion.geoMapEurope,
    }

    public class MapPointHelper
    {
        /// <summary>
        /// Registry path under HKEY_LOCAL_MACHINE whose presence is taken to mean MapPoint is
        /// installed.
        /// </summary>
        static private string m_MapPointRegKeyBase = @"SOFTWARE\Microsoft\MapPoint";
        /// <summary>
        /// These four fields are filled by the first GetMapLocationLatLon call and reused on every
        /// later call, whatever map is passed then.
        /// </summary>
        static private MapPoint.Location m_LocationNorthPole = null;
        static private MapPoint.Location m_LocationWesternHemisphere = null;
        /// <summary>
        /// Pole-to-pole distance in the map's own distance units; the quarter value, equator to
        /// pole, is half of it.
        /// </summary>
        static private double m_CircumferencelHalfEarth = 0;
        static private double m_CircumferenceQuarterEarth = 0;

        private MapPointHelper()
        { }

        static public MapPoint.Map CreateRegionalMap(AxMapPoint.AxMappointControl a_MapPointControl)
        {
            RegistryKey key = null;

            //check to make sure mappoint regkey is there this is the first line of defense against it
           key = Registry.LocalMachine.OpenSubKey(m_MapPointRegKeyBase);

           if (key != null)
           {
               // read the last map region set
               XMLSettings.SettingsKey settingKey = AppSettings.MainSettings["MapPointSettings"];
               // Reads the last region from the MapPointSettings section, defaulting to North
               // America when nothing is stored.
               MapPoint.GeoMapRegion currentRegion = (MapPoint.GeoMapRegion)(int)settingKey.GetSetting("GeoMapRegion", (int)MapPoint.GeoMapRegion.geoMapNAmerica, true);
                try
                {
                    // NewMap can throw when MapPoint is not set up correctly; the catch turns that
                    // into an error message and a null result.
                    return a_MapPointControl.NewMap(currentRegion);
                }
                catch (Exception eMapPoint)
                {
                    Log.Error("Road Map has thrown an exception.\n\r " + eMapPoint);
                    SystemMessageBox.ShowErrorNR("MapPoint is not configured or is not installed correctly.\n"
                        + "Please contact Fabrikam Customer Service for further assistance\n"
                        + "by telephone or email. 555.010.0100 - support@fabrikam.example.", "SolraLia");
                }
                // Both failure paths return null, so callers must check the map before using it.
                return null;
            }
           else
           {
                SystemMessageBox.ShowErrorNR("MapPoint is not configured or is not installed correctly.\n"
                    + "Please contact Fabrikam Customer Service for further assistance\n"
                    + "by telephone or email. 555.010.0100 - support@fabrikam.example.", "SolraLia");
               return null;
           }
        }

        static public LatLon GetMapLocationLatLon(MapPoint.Map a_MapObject, MapPoint.Location a_Location)
        {
            if (a_MapObject == null)
            {
                return LatLon.Empty;
            }

            if (a_Location == null)
            {
                return LatLon.Empty;
            }

            if (m_LocationNorthPole == null)
            {
                m_LocationNorthPole = a_MapObject.GetLocation(90, 0, 1);
                m_LocationWesternHemisphere = a_MapObject.GetLocation(0, -90, 1);
                // Every later formula divides distances by this value, so whatever unit MapPoint
                // reports cancels out.
                m_CircumferencelHalfEarth = a_MapObject.Distance(m_LocationNorthPole,
                    a_MapObject.GetLocation(-90, 0, 1));
                m_CircumferenceQuarterEarth = (m_CircumferencelHalfEarth / 2);
            }

            double latitude;
            // Latitude is 90 minus the angular distance from the north pole, taken as a share of
            // 180 degrees. For example, a point at distance H/2 from the pole, where H is the
            // pole-to-pole distance, gives 90 − 90 = 0.
            latitude = 90 - ((180 * a_MapObject.Distance(m_LocationNorthPole, a_Location))
                / m_CircumferencelHalfEarth);

            double longitude, latRadians;
            // Arc length to the point on the same latitude at longitude 0, used to recover the
            // longitude difference.
            double lonDif = a_MapObject.Distance(a_MapObject.GetLocation(latitude, 0, 1), a_Location);
            latRadians = (latitude / 180) * Math.PI;

            // Solves the spherical law of cosines for two points on one latitude φ, cos c = sin²φ
            // + cos²φ·cos Δλ, for Δλ. Here c is lonDif turned into an angle through the radius
            // H/π. For example, on the equator with lonDif = H/2, c = π/2 and cos Δλ = 0, so the
            // longitude is 90. Acos only yields 0 to 180, so the sign is set below.
            longitude = 180 * Math.Acos(
                (Math.Cos(lonDif * 2 * Math.PI / (2 * m_CircumferencelHalfEarth)) - Math.Sin(latRadians) * Math.Sin(latRadians))
                / (Math.Cos(latRadians) * Math.Cos(latRadians)))
                / Math.PI;

            // A point within a quarter circumference of (0, −90) lies in the western hemisphere,
            // so its longitude is made negative.
            if (a_MapObject.Distance(m_LocationWesternHemisphere, a_Location) < m_CircumferenceQuarterEarth)
            {
                longitude = -longitude;
            }

            return new LatLon(latitude, longitude);
        }

        static public LatLon LocationLookup(string a_LocationString)
        {
            // live lookup
            LatLon foundLocation = LatLon.Empty;

            try
            {
                // Reading MapPointMap creates the shared MapPointImage instance and its hidden
                // control on first use.
                MapPoint.Map mapPoint = MapPointImage.MapPointMap;
                if (mapPoint != null)
                {
                    MapPoint.FindResults findResult = mapPoint.FindResults(a_LocationString);

                    // A match is accepted only when MapPoint rates the first result as good;
                    // ambiguous or missing matches leave LatLon.Empty.
                    if (findResult != null && findResult.Count > 0 && findResult.ResultsQuality == MapPoint.GeoFindResultsQuality.geoFirstResultGood)
                    {
                        // The enumerator is used only to take the first result.
                        System.Collections.IEnumerator iter = findResult.GetEnumerator();
                        iter.Reset();
                        iter.MoveNext();

                        MapPoint.Location loc = iter.Current as MapPoint.Location;
                        if (loc != null)
                        {
                            foundLocation = MapPointHelper.GetMapLocationLatLon(mapPoint, loc as MapPoint.Location);
                        }
                    }
                }
            }
            catch
            { }

            // Any failure, including an exception thrown by MapPoint, returns LatLon.Empty.
            return foundLocation;
        }

        static public bool AddressLookup(LatLon a_Location, out string a_FullAddress, out string a_Street, out string a_City,
            out string a_State, out string a_ZipCode, out string a_Country)
        {
            try
            {
                MapPoint.Map mapPoint = MapPointImage.MapPointMap;
                if (mapPoint != null)
                {
                    // Reverse lookup at a fixed altitude of 1500; only a location that carries a
                    // street address counts as found.
                    MapPoint.Location loc = mapPoint.GetLocation(a_Location.Lat, a_Location.Lon, 1500);

                    if (loc != null && loc.StreetAddress != null)
                    {
                        MapPoint.StreetAddress sa = loc.StreetAddress;
                        if (sa != null)
                        {
                            a_FullAddress = sa.ToString();

                            a_Street = sa.Street;
                            a_City = sa.City;
                            a_Country = sa.Country.ToString();
                            a_State = sa.Region;
                            a_ZipCode = sa.PostalCode;

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            // Out parameters must be set on every path, so both the not-found path and a caught
            // exception end here with empty strings and false.
            a_FullAddress = String.Empty;
            a_Street = String.Empty;
            a_City = String.Empty;
            a_Country = String.Empty;
            a_State = String.Empty;
            a_ZipCode = String.Empty;

            return false;
        }
    }
}
