using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace LibCore_CYRETIX
{
    public class CPUInfoCYRETIX
    {
        /// <summary>
        /// Each pointer is filled once, when the class's static fields first load, from an address
        /// handed back by NativeRoutines. A null address would fail only when the pointer is called.
        /// </summary>
        public static unsafe delegate*<byte*, void> _GetCPUInfo = (delegate*<byte*, void>)NativeRoutines.GetImpl_GetCPUInfo();

        /// <summary>
        /// Writes the 12-byte CPU vendor string into a_Buffer[0..11].
        /// </summary>
        public static unsafe void GetCPUInfo(byte* a_Buffer)
        {
            _GetCPUInfo(a_Buffer);
        }
    }

    public class GeoCalcCYRETIX
    {
        /// <summary>
        /// The fifth argument is a buffer the native routine writes into; the caller owns it and
        /// must size it.
        /// </summary>
        public static unsafe delegate*<double, double, double, double, void*, void> _GetLatLonFromBearing = (delegate*<double, double, double, double, void*, void>)NativeRoutines.GetImpl_GetLatLonFromBearing();

        public static unsafe delegate*<double, double, double, double, double> _GetDistance = (delegate*<double, double, double, double, double>)NativeRoutines.GetImpl_GetDistance();

        public static unsafe delegate*<double, double, double, double, double> _GetBearing = (delegate*<double, double, double, double, double>)NativeRoutines.GetImpl_GetBearing();

        /// <summary>
        /// Writes the point reached after a_DistanceInKm along a_BearingInDeg from (a_Lat, a_Lon)
        /// into a_Result, a LatLon (two doubles, Lat then Lon).
        /// </summary>
        public static unsafe void GetLatLonFromBearing(double a_Lat, double a_Lon, double a_DistanceInKm, double a_BearingInDeg, void* a_Result)
        {
            _GetLatLonFromBearing(a_Lat, a_Lon, a_DistanceInKm, a_BearingInDeg, a_Result);
        }

        /// <summary>
        /// Great-circle distance in km.
        /// </summary>
        public static unsafe double GetDistance(double a_LatA, double a_LonA, double a_LatB, double a_LonB)
        {
            return _GetDistance(a_LatA, a_LonA, a_LatB, a_LonB);
        }

        /// <summary>
        /// Initial bearing at A towards B, degrees 0..360 clockwise from north.
        /// </summary>
        public static unsafe double GetBearing(double a_LatA, double a_LonA, double a_LatB, double a_LonB)
        {
            return _GetBearing(a_LatA, a_LonA, a_LatB, a_LonB);
        }
    }

    /// <summary>
    /// Holds two doubles as a plain value type with no checks.
    /// </summary>
    public struct PairDouble
    {
        public double First;
        public double Second;

        public PairDouble(double a_First, double a_Second)
        {
            First = a_First;
            Second = a_Second;
        }
    }

    public class MathCYRETIX
    {
        /// <summary>
        /// Gives the angle of the point (x, y) from the positive x axis, correct in all four
        /// quadrants.
        /// </summary>
        public static double ATan2(double y, double x)
        {
            // When x is tiny beside y, adding it leaves y unchanged, so the ratio y / x is skipped
            // and the result is taken as straight up or straight down. This also catches x == 0,
            // and y == 0 with x == 0 gives +PI/2.
            if (y + x == y)
            {
                if (y >= 0.0)
                {
                    return Math.PI / 2.0;
                }
                return -Math.PI / 2.0;
            }

            double angle = Math.Atan(y / x);
            if (x < 0.0)
            {
                // For x < 0 the Atan result is off by half a turn, so PI is added or taken away to
                // keep the answer in (-PI, PI]. For example, y = 1, x = -1 gives Atan(-1) = -PI/4,
                // then -PI/4 + PI = 3PI/4.
                if (angle <= 0.0)
                {
                    return angle + Math.PI;
                }
                return angle - Math.PI;
            }
            return angle;
        }

        /// <summary>
        /// The pointer argument is a place the native routine writes to; it must point at writable
        /// memory.
        /// </summary>
        public static unsafe delegate*<double, double*, double> _SinCos = (delegate*<double, double*, double>)NativeRoutines.GetImpl_SinCos();

        public static unsafe delegate*<double, double> _ATan = (delegate*<double, double>)NativeRoutines.GetImpl_ATan();

        public static unsafe delegate*<double, double, double> _ATanRatio = (delegate*<double, double, double>)NativeRoutines.GetImpl_ATanRatio();

        public static unsafe delegate*<double, double> _ASin = (delegate*<double, double>)NativeRoutines.GetImpl_ASin();

        public static unsafe delegate*<double, double> _Abs = (delegate*<double, double>)NativeRoutines.GetImpl_Abs();

        public static unsafe delegate*<double, double> _Sqr = (delegate*<double, double>)NativeRoutines.GetImpl_Sqr();

        public static unsafe delegate*<double, double, double> _Pow = (delegate*<double, double, double>)NativeRoutines.GetImpl_Pow();

        public static unsafe delegate*<void> _NOP = (delegate*<void>)NativeRoutines.GetImpl_NOP();

        public static unsafe delegate*<double, double, double, double, double*, double> _GetLinearInterpolationParameters = (delegate*<double, double, double, double, double*, double>)NativeRoutines.GetImpl_GetLinearInterpolationParameters();

        public static unsafe delegate*<double, double, double, double, double, double> _CalculateLinearInterpolation = (delegate*<double, double, double, double, double, double>)NativeRoutines.GetImpl_CalculateLinearInterpolation();

        /// <summary>
        /// Returns the slope of the line through (x1, y1) and (x2, y2) and writes its intercept.
        /// </summary>
        public static unsafe double GetLinearInterpolationParameters(double a_X1, double a_Y1, double a_X2, double a_Y2, double* a_Intercept)
        {
            return _GetLinearInterpolationParameters(a_X1, a_Y1, a_X2, a_Y2, a_Intercept);
        }

        /// <summary>
        /// Value at a_X on the line through (x1, y1) and (x2, y2).
        /// </summary>
        public static unsafe double LinearInterpolation(double a_X1, double a_Y1, double a_X2, double a_Y2, double a_X)
        {
            return _CalculateLinearInterpolation(a_X1, a_Y1, a_X2, a_Y2, a_X);
        }

        /// <summary>
        /// Bilinear interpolation at (a_X, a_Y) in the cell x1..x2, y1..y2, with z11 at (x1, y1),
        /// z12 at (x1, y2), z21 at (x2, y1) and z22 at (x2, y2).
        /// </summary>
        public static double LinearInterpolation3D(double a_X1, double a_Y1, double a_X2, double a_Y2,
            double a_Z11, double a_Z12, double a_Z21, double a_Z22, double a_X, double a_Y)
        {
            double l_ZAtX1 = LinearInterpolation(a_Y1, a_Z11, a_Y2, a_Z12, a_Y);
            double l_ZAtX2 = LinearInterpolation(a_Y1, a_Z21, a_Y2, a_Z22, a_Y);
            return LinearInterpolation(a_X1, l_ZAtX1, a_X2, l_ZAtX2, a_X);
        }
    }
}
