/*
 * Radio helpers. One builds a starter radio for a frequency band with fixed default settings. The
 * other averages terrain heights read from a raster along eight radials around a point. The radio
 * type is created by name through ObjectHelper, and terrain samples come from RasterMatrix into
 * one reused TerrainProfile buffer.
 */
using System;

using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Helpers;
using LibCore.Units;
using LibRasterEngine;
using LibRadioEngineering;
using LibRadioEngineering.Antenna;
using LibRadioEngineering.Interfaces;

namespace LibRadioEngineering.Helpers
{
    public static class RadioHelper
    {
        public static IRadio CreateDefaultRadioForBand(Band a_Band)
        {
            IRadio l_Radio = null;
            // No default radio exists for the None band, so callers must handle a null result.
            if (a_Band.BandIndex == Band.GetBandIndex(BandType.None))
            {
                return null;
            }
            else if (a_Band.BandIndex >= Band.GetBandIndex(BandType.BAND_VHFLO))
            {
                l_Radio = ObjectHelper.CreateObjectOfType(
                    "LibRadioDatabases.ULS_Radio")
                    as IRadio;
            }
            else
            {
                l_Radio = ObjectHelper.CreateObjectOfType(
                    "LibRadioDatabases.CDBS_Radio",
                    a_Band)
                    as IRadio;
            }

            // Both kinds get the same defaults, and the name is built after Frequency is set, so
            // it shows the band's medium frequency.
            l_Radio.Frequency = a_Band.MediumFrequency;
            l_Radio.Band = a_Band;
            l_Radio.Power = 50;
            l_Radio.ERP = 50;
            l_Radio.AntennaHeightAGL = 30;
            l_Radio.AntennaPolarization = AntennaPolarizationEnum.Vertical;
            l_Radio.LocationLatLon = new LatLon("42.084,74.1");
            l_Radio.Name = "New " + l_Radio.Frequency.ToString();

            return l_Radio;
        }   // CreateDefaultRadioForBand method implementation


        /// <summary>
        /// Averages the terrain profile along eight radials around the center point
        /// </summary>
        public static double AboveAverageTerrain(
            LatLon a_CenterPointLatLon,
            double a_kFactor,
			Kilometer    a_StartDistance, 
			Kilometer    a_EndDistance, 
			Kilometer    a_ProfileSpacing, 
            bool a_TerrainProfileInterpolation, 
            RasterMatrix a_TerrainMatrix)
        {
            // The sample count includes both ends. For example, a 16 km end distance with 0.5 km
            // spacing gives 33 samples, indexes 0 to 32; a 3 km start distance gives start index
            // 6, so samples 6 to 32 are averaged.
            int l_Count = (int)(a_EndDistance.Value / a_ProfileSpacing.Value) + 1;   //make sure we get the endpoints fully covered, so add the + 1
            int l_StartCount = (int)(a_StartDistance.Value / a_ProfileSpacing.Value);
            int l_EndCount = l_Count - 1;
            // create a buffer to hold the profiling
            TerrainProfile l_TerrainProfile = new TerrainProfile(l_Count, 10, false, GeoCalcMethodEnum.Sphere, 0.0);

            Degree l_BeginBearing = 0.0;
            LatLon l_EndPointLatLon;

            double l_Value = 0.0;
            int l_ValueCount = 0;
            Degree l_BearingIncrement = 45.0;
            // Radials run at 0, 45, ..., 315 degrees. A radial whose far end lies outside the
            // raster's extent is skipped and not counted.
            for (int i = 0; i < 8; i++)
            {
                l_EndPointLatLon = GeoCalc.GetLatLonFromBearing(a_CenterPointLatLon, a_EndDistance, l_BeginBearing, GeoCalcMethodEnum.Sphere);
                if (a_TerrainMatrix.CoordinateSystem.Extent.Contains(l_EndPointLatLon))
                {
                    a_TerrainMatrix.GetTerrainProfileData(
                        a_CenterPointLatLon,
                        l_EndPointLatLon,
                        l_Count,
                        GeoCalcMethodEnum.Sphere,
                        l_TerrainProfile,
                        a_TerrainProfileInterpolation,
                        0,
                        a_kFactor);
                    // The buffer is refilled for each radial, so each average is taken before the
                    // next radial overwrites it.
                    l_Value += l_TerrainProfile.Average(l_StartCount, l_EndCount);
                    l_ValueCount++;
                }
                else
                {
                    Nop.Line();
                }
                l_BeginBearing += l_BearingIncrement;
            }
            // NaN signals that no radial fitted inside the raster.
            if (l_ValueCount == 0)
            {
                return double.NaN;
            }
            return l_Value / (double)l_ValueCount;
        }   // AboveAverageTerrain method overload 
    }   // RadioHelper class defined
}   // LibRadioEngineering.Helpers namespace defined
