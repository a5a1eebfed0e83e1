using System;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using System.Reflection.Emit;

/// <summary>
/// Each GetImpl_ method returns the address of one routine below, and LibCore_CYRETIX turns that
/// address into a function pointer with a fixed signature. The signature on each side must match
/// the routine, since nothing checks it at run time.
/// </summary>
internal class NativeRoutines
{
	public static unsafe void* GetImpl_GetCPUInfo()
	{
		return (void*)(delegate*<byte*, void>)&GetCPUInfo;
	}

	public static unsafe void* GetImpl_GetLatLonFromBearing()
	{
		return (void*)(delegate*<double, double, double, double, void*, void>)&GetLatLonFromBearing;
	}

	public static unsafe void* GetImpl_GetDistance()
	{
		return (void*)(delegate*<double, double, double, double, double>)&GetDistance;
	}

	public static unsafe void* GetImpl_GetBearing()
	{
		return (void*)(delegate*<double, double, double, double, double>)&GetBearing;
	}

	public static unsafe void* GetImpl_SinCos()
	{
		return (void*)(delegate*<double, double*, double>)&SinCos;
	}

	public static unsafe void* GetImpl_ATan()
	{
		return (void*)(delegate*<double, double>)&ATan;
	}

	public static unsafe void* GetImpl_ATanRatio()
	{
		return (void*)(delegate*<double, double, double>)&ATanRatio;
	}

	public static unsafe void* GetImpl_ASin()
	{
		return (void*)(delegate*<double, double>)&ASin;
	}

	public static unsafe void* GetImpl_Abs()
	{
		return (void*)(delegate*<double, double>)&Abs;
	}

	public static unsafe void* GetImpl_Sqr()
	{
		return (void*)(delegate*<double, double>)&Sqr;
	}

	public static unsafe void* GetImpl_Pow()
	{
		return (void*)(delegate*<double, double, double>)&Pow;
	}

	public static unsafe void* GetImpl_NOP()
	{
		return (void*)(delegate*<void>)&NOP;
	}

	public static unsafe void* GetImpl_GetLinearInterpolationParameters()
	{
		return (void*)(delegate*<double, double, double, double, double*, double>)&GetLinearInterpolationParameters;
	}

	public static unsafe void* GetImpl_CalculateLinearInterpolation()
	{
		return (void*)(delegate*<double, double, double, double, double, double>)&CalculateLinearInterpolation;
	}

	// Mean earth radius of the sphere the geo routines work on, the same as GeoCalc's.
	private const double g_EarthRadiusInKm = 6370.143852;
	private const double g_DegToRad = Math.PI / 180.0;

	/// <summary>
	/// Writes the 12-character CPU vendor string (e.g. "GenuineIntel") into buffer[0..11]. The
	/// string comes from /proc/cpuinfo (vendor_id, or the ARM implementer code), or from
	/// PROCESSOR_IDENTIFIER on Windows; it is padded with blanks.
	/// </summary>
	private static unsafe void GetCPUInfo(byte* a_Buffer)
	{
		string l_Vendor = null;
		string l_Implementer = null;
		if (File.Exists("/proc/cpuinfo"))
		{
			foreach (string l_Line in File.ReadAllLines("/proc/cpuinfo"))
			{
				int l_Colon = l_Line.IndexOf(':');
				if (l_Colon < 0)
					continue;
				string l_Key = l_Line.Substring(0, l_Colon).Trim();
				if (l_Key == "vendor_id" && l_Vendor == null)
					l_Vendor = l_Line.Substring(l_Colon + 1).Trim();
				else if (l_Key == "CPU implementer" && l_Implementer == null)
					l_Implementer = l_Line.Substring(l_Colon + 1).Trim();
			}
		}
		if (l_Vendor == null && l_Implementer != null)
		{
			switch (l_Implementer.ToLowerInvariant())
			{
				case "0x41": l_Vendor = "ARM"; break;
				case "0x42": l_Vendor = "Broadcom"; break;
				case "0x43": l_Vendor = "Cavium"; break;
				case "0x48": l_Vendor = "HiSilicon"; break;
				case "0x4e": l_Vendor = "NVIDIA"; break;
				case "0x51": l_Vendor = "Qualcomm"; break;
				case "0x61": l_Vendor = "Apple"; break;
				case "0xc0": l_Vendor = "Ampere"; break;
				default: l_Vendor = "ARM " + l_Implementer; break;
			}
		}
		if (l_Vendor == null)
		{
			// Windows: "Intel64 Family 6 Model 158 Stepping 10, GenuineIntel"
			string l_Identifier = Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER");
			if (l_Identifier != null)
				l_Vendor = l_Identifier.Substring(l_Identifier.LastIndexOf(',') + 1).Trim();
		}
		if (l_Vendor == null)
			l_Vendor = String.Empty;

		for (int t_Index = 0; t_Index < 12; t_Index++)
		{
			char l_Char = t_Index < l_Vendor.Length ? l_Vendor[t_Index] : ' ';
			a_Buffer[t_Index] = (byte)(l_Char < 128 ? l_Char : '?');
		}
	}

	/// <summary>
	/// Destination point on the sphere after a_DistanceInKm along the initial bearing
	/// a_BearingInDeg (clockwise from north) from (a_LatInDeg, a_LonInDeg). Writes a LatLon, two
	/// doubles Lat then Lon in degrees, into a_Result.
	/// </summary>
	private static unsafe void GetLatLonFromBearing(double a_LatInDeg, double a_LonInDeg, double a_DistanceInKm, double a_BearingInDeg, void* a_Result)
	{
		double l_Lat1 = a_LatInDeg * g_DegToRad;
		double l_Lon1 = a_LonInDeg * g_DegToRad;
		double l_Bearing = a_BearingInDeg * g_DegToRad;
		double l_Delta = a_DistanceInKm / g_EarthRadiusInKm;

		double l_SinLat2 = Math.Sin(l_Lat1) * Math.Cos(l_Delta) + Math.Cos(l_Lat1) * Math.Sin(l_Delta) * Math.Cos(l_Bearing);
		if (l_SinLat2 > 1.0) l_SinLat2 = 1.0;
		if (l_SinLat2 < -1.0) l_SinLat2 = -1.0;
		double l_Lat2 = Math.Asin(l_SinLat2);
		double l_Lon2 = l_Lon1 + Math.Atan2(Math.Sin(l_Bearing) * Math.Sin(l_Delta) * Math.Cos(l_Lat1),
			Math.Cos(l_Delta) - Math.Sin(l_Lat1) * l_SinLat2);

		// Longitude back into [-180, 180).
		double l_LonInDeg = l_Lon2 / g_DegToRad;
		l_LonInDeg = ((l_LonInDeg + 540.0) % 360.0) - 180.0;

		double* l_Result = (double*)a_Result;
		l_Result[0] = l_Lat2 / g_DegToRad;
		l_Result[1] = l_LonInDeg;
	}

	/// <summary>
	/// Great-circle distance in km between two points given in degrees (spherical law of cosines).
	/// </summary>
	private static double GetDistance(double a_Lat1InDeg, double a_Lon1InDeg, double a_Lat2InDeg, double a_Lon2InDeg)
	{
		double l_Lat1 = a_Lat1InDeg * g_DegToRad;
		double l_Lat2 = a_Lat2InDeg * g_DegToRad;
		double l_DeltaLon = (a_Lon2InDeg - a_Lon1InDeg) * g_DegToRad;

		double l_Cos = Math.Sin(l_Lat1) * Math.Sin(l_Lat2) + Math.Cos(l_Lat1) * Math.Cos(l_Lat2) * Math.Cos(l_DeltaLon);
		// Rounding can push the cosine just past +-1, where Acos gives NaN.
		if (l_Cos > 1.0) l_Cos = 1.0;
		if (l_Cos < -1.0) l_Cos = -1.0;
		return Math.Acos(l_Cos) * g_EarthRadiusInKm;
	}

	/// <summary>
	/// Initial great-circle bearing at point 1 towards point 2, in degrees 0..360 clockwise from north.
	/// </summary>
	private static double GetBearing(double a_Lat1InDeg, double a_Lon1InDeg, double a_Lat2InDeg, double a_Lon2InDeg)
	{
		double l_Lat1 = a_Lat1InDeg * g_DegToRad;
		double l_Lat2 = a_Lat2InDeg * g_DegToRad;
		double l_DeltaLon = (a_Lon2InDeg - a_Lon1InDeg) * g_DegToRad;

		double l_Bearing = Math.Atan2(Math.Sin(l_DeltaLon) * Math.Cos(l_Lat2),
			Math.Cos(l_Lat1) * Math.Sin(l_Lat2) - Math.Sin(l_Lat1) * Math.Cos(l_Lat2) * Math.Cos(l_DeltaLon));
		double l_BearingInDeg = l_Bearing / g_DegToRad;
		if (l_BearingInDeg < 0.0)
			l_BearingInDeg += 360.0;
		return l_BearingInDeg;
	}

	/// <summary>
	/// Returns sin(a_Angle) and writes cos(a_Angle) to a_Cos; radians.
	/// </summary>
	private static unsafe double SinCos(double a_Angle, double* a_Cos)
	{
		*a_Cos = Math.Cos(a_Angle);
		return Math.Sin(a_Angle);
	}

	private static double ATan(double a_Value)
	{
		return Math.Atan(a_Value);
	}

	/// <summary>
	/// Angle of (x, y) from the x axis, all four quadrants, in radians.
	/// </summary>
	private static double ATanRatio(double a_Y, double a_X)
	{
		return Math.Atan2(a_Y, a_X);
	}

	private static double ASin(double a_Value)
	{
		return Math.Asin(a_Value);
	}

	private static double Abs(double a_Value)
	{
		return Math.Abs(a_Value);
	}

	/// <summary>
	/// The square, a_Value * a_Value.
	/// </summary>
	private static double Sqr(double a_Value)
	{
		return a_Value * a_Value;
	}

	private static double Pow(double a_Base, double a_Exponent)
	{
		return Math.Pow(a_Base, a_Exponent);
	}

	private static void NOP()
	{
	}

	/// <summary>
	/// Line through (x1, y1) and (x2, y2): returns the slope and writes the intercept, so that
	/// y = intercept + slope * x.
	/// </summary>
	private static unsafe double GetLinearInterpolationParameters(double a_X1, double a_Y1, double a_X2, double a_Y2, double* a_Intercept)
	{
		double l_Slope = (a_Y2 - a_Y1) / (a_X2 - a_X1);
		*a_Intercept = a_Y1 - l_Slope * a_X1;
		return l_Slope;
	}

	/// <summary>
	/// Value at a_X on the line through (x1, y1) and (x2, y2); y1 when both x are equal.
	/// </summary>
	private static double CalculateLinearInterpolation(double a_X1, double a_Y1, double a_X2, double a_Y2, double a_X)
	{
		if (a_X2 == a_X1)
			return a_Y1;
		return a_Y1 + (a_X - a_X1) * (a_Y2 - a_Y1) / (a_X2 - a_X1);
	}
}
