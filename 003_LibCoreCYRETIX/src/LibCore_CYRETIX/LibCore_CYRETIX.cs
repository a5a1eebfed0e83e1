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
        /// handed back by native code. A null address would fail only when the pointer is called.
        /// </summary>
        public static unsafe delegate*<byte*, void> _GetCPUInfo = (delegate*<byte*, void>)Module1.GetImpl_GetCPUInfo();
    }

    public class GeoCalcCYRETIX
    {
        /// <summary>
        /// The fifth argument is a buffer the native routine writes into; the caller owns it and
        /// must size it.
        /// </summary>
        public static unsafe delegate*<double, double, double, double, void*, void> _GetLatLonFromBearing = (delegate*<double, double, double, double, void*, void>)Module1.GetImpl_GetLatLonFromBearing();

        public static unsafe delegate*<double, double, double, double, double> _GetDistance = (delegate*<double, double, double, double, double>)Module1.GetImpl_GetDistance();

        public static unsafe delegate*<double, double, double, double, double> _GetBearing = (delegate*<double, double, double, double, double>)Module1.GetImpl_GetBearing();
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
        public static unsafe delegate*<double, double*, double> _SinCos = (delegate*<double, double*, double>)Module1.GetImpl_SinCos();

        public static unsafe delegate*<double, double> _ATan = (delegate*<double, double>)Module1.GetImpl_ATan();

        public static unsafe delegate*<double, double, double> _ATanRatio = (delegate*<double, double, double>)Module1.GetImpl_ATanRatio();

        public static unsafe delegate*<double, double> _ASin = (delegate*<double, double>)Module1.GetImpl_ASin();

        public static unsafe delegate*<double, double> _Abs = (delegate*<double, double>)Module1.GetImpl_Abs();

        public static unsafe delegate*<double, double> _Sqr = (delegate*<double, double>)Module1.GetImpl_Sqr();

        public static unsafe delegate*<double, double, double> _Pow = (delegate*<double, double, double>)Module1.GetImpl_Pow();

        public static unsafe delegate*<void> _NOP = (delegate*<void>)Module1.GetImpl_NOP();

        public static unsafe delegate*<double, double, double, double, double*, double> _GetLinearInterpolationParameters = (delegate*<double, double, double, double, double*, double>)Module1.GetImpl_GetLinearInterpolationParameters();

        public static unsafe delegate*<double, double, double, double, double, double> _CalculateLinearInterpolation = (delegate*<double, double, double, double, double, double>)Module1.GetImpl_CalculateLinearInterpolation();
    }
}
