/*
 * Computes a Fresnel zone radius at a point along a radio path from the zone number, frequency,
 * path length and distance from one end, scaled by a clearance factor.
 */
using System;
using LibCore.Units;
using LibCore;
using LibCore.Data;
using LibCore.Geo;
using System.Windows;
using LibCore.Helpers;

namespace LibRadioEngineering.Calculators
{
    [Serializable()]
    public sealed class Fresnel
    {
        private Fresnel()
        {
        }

        public static Meter GetFresnelZoneRadius(Int32 a_ZoneNumber,
           Hertz a_Frequency,
           Meter a_TotalDistance,
           Meter a_DistanceToPoint)
        {
            float l_ZoneClearance = 1.0f;
            return GetFresnelZoneRadius(a_ZoneNumber, l_ZoneClearance, a_Frequency, a_TotalDistance, a_DistanceToPoint);
        }

        public static Meter GetFresnelZoneRadius(Int32 a_ZoneNumber,
            float a_ZoneClearance,
            Hertz a_Frequency,
            Meter a_TotalDistance,
            Meter a_DistanceToPoint)
        {
            // Wavelength is the speed of light over the frequency in hertz. For example, 1 GHz
            // gives about 0.2998 m, so zone 1 at the midpoint of a 10 km path is sqrt(0.2998 ×
            // 5000 × 5000 / 10000), about 27.4 m.
            Meter l_Wavelength = 2.99792458e+08 / a_Frequency.Value;
            return (double)(a_ZoneClearance * Math.Sqrt(a_ZoneNumber * l_Wavelength.Value * a_DistanceToPoint.Value * (a_TotalDistance.Value - a_DistanceToPoint.Value) / a_TotalDistance.Value));
        }
    }
}
