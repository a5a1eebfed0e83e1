/*
 * Gathers physical and geodetic constants and the comparison tolerances used by ComparisonHelper.
 * Plain numbers are const; values of the unit types Kilometer and Meter cannot be const and are
 * static readonly, converted from double when the class initializes.
 */
namespace LibCore.Units
{
	public static class FundamentalConstants
	{
		#region Scalar constants

		/// <summary>
		/// Exact by SI definition of the metre.
		/// </summary>
		public const int SpeedOfLight_MetersPerSecond = 299792458; // Exact #
		/// <summary>
		/// Minutes and seconds per degree of latitude or longitude.
		/// </summary>
		public const double LatLonTotalMinutes = 60.0; // Exact
		public const double LatLonTotalSeconds = 3600; // Exact

		/// <summary>
		/// Absolute tolerances of 1e-12 for each numeric type.
		/// </summary>
		public const float FloatEqualityTolerance = 0.000000000001f;
		public const double DoubleEqualityTolerance = 0.000000000001;
		public const decimal DecimalEqualityTolerance = 0.000000000001M;
		#endregion
		#region Scalar field constants
		//Earth constants
		public static readonly Kilometer EarthRadius = 6371.000;
		/// <summary>
		/// Equatorial and polar radii differ by 21.385 km; EarthRadius is the mean value.
		/// </summary>
		public static readonly Kilometer EarthEquatorialRadius = 6378.140;
		public static readonly Kilometer EarthPolarRadius = 6356.755;
		/// <summary>
		/// Negative metres below sea level, positive above.
		/// </summary>
		public static readonly Meter LowestEarthElevation = (Meter)(-10924.000);
		public static readonly Meter HighestEarthElevation = 8850.000;
		#endregion
	}

}
