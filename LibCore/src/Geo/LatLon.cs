using System;
using System.ComponentModel;
using System.Collections;
using System.Globalization;


using LibCore.Units;
using LibCore.Geometry;
using LibCore.Helpers;


namespace LibCore.Geo
{
    // Specify a converter for custom string formats
    [TypeConverter(typeof(LatLonConverter))]
    [Serializable]
    public struct LatLon : IComparable
    {
        /// <summary>
        /// Comparable
        /// </summary>
		int IComparable.CompareTo(object l_object)
		{
			// Orders by latitude, then longitude, and null sorts first. Any non-LatLon argument
			// throws InvalidCastException at the unboxing cast.
			if (l_object == null)
				return 1;

			LatLon point = (LatLon)l_object;

			if (Latitude > point.Latitude)
				return 1;

			if (Latitude < point.Latitude)
				return -1;

			if (Longitude > point.Longitude)
				return 1;

			if (Longitude < point.Longitude)
				return -1;

			return 0;
		}

		public static LatLon Null
		{
			// Null uses double.MinValue on both axes, the same values SetNull writes. It is
			// distinct from Empty, which is (0,0).
			get { return new LatLon(double.MinValue, double.MinValue); }
		}

		/// <summary>
		/// The default struct value is (0,0), which IsEmpty reports as empty.
		/// </summary>
		public static readonly LatLon Empty;

		/// <summary>
		/// For visual studio forms
		/// </summary>
		[Browsable(true)]
		public double Latitude
		{
			get { return this.Lat; }
			set { this.SetLat(value); }
		}

		/// <summary>
		/// For visual studio forms
		/// </summary>
		[Browsable(true)]
		public double Longitude
		{
			get { return this.Lon; }
			set { this.SetLon(value); }
		}

		/// <summary>
		/// For visual studio forms
		/// </summary>
		[Browsable(true)]
		public double LatInSec
		{
			get { return this.Lat * 3600.0; }
			set { this.SetLat(value / 3600.0); }
		}

		/// <summary>
		/// For visual studio forms
		/// </summary>
		[Browsable(true)]
		public double LonInSec
		{
			get { return this.Lon * 3600.0; }
			set { this.SetLon(value / 3600.0); }
		}

		/// <summary>
		/// For PROXY conversion
		/// </summary>
		[Browsable(false)]
		public Int32 LatInSec1000
		{
			// Thousandths of an arc second: 3600 * 1000 = 3.6e6, so 45.5° becomes 163,800,000. The
			// full ±180° range is ±648,000,000, which fits in Int32. The cast truncates toward
			// zero.
			get { return (Int32)(this.Lat * 3.6e6); }
			set { this.SetLat(value / 3.6e6); }
		}

		/// <summary>
		/// For PROXY conversion
		/// </summary>
		[Browsable(false)]
		public Int32 LonInSec1000
		{
			get { return (Int32)(this.Lon * 3.6e6); }
			set { this.SetLon(value / 3.6e6); }
		}



		// center origin

		public double Lat;          /* +north, -south */
		public double Lon;          /* +east, -west */

		public void SetLat(double a_LatCenterOrigin)
		{
			this.Lat = a_LatCenterOrigin;
		}
		public void SetLon(double a_LonCenterOrigin)
		{
			this.Lon = a_LonCenterOrigin;
		}
		/// <summary>
		/// Null
		/// </summary>
		[Browsable(false)]
		public bool IsEmpty
		{
			get { return this.Lat == 0.0 && this.Lon == 0.0; }
		}

		[Browsable(false)]
		public double LatCenterOrigin
		{
			get { return this.Lat; }
			set { this.SetLat(value); }
		}
		[Browsable(false)]
		public double LonCenterOrigin
		{
			get { return this.Lon; }
			set { this.SetLon(value); }
		}


		[Browsable(false)]
		public double LatCornerOrigin          /* [0,180] */
		{
			get { return ConvertLatCenterToCornerOrigin(this.Lat); }
			set { this.SetLat(ConvertLatCornerToCenterOrigin(value)); }
		}

		[Browsable(false)]
		public double LonCornerOrigin          /* [0,360] */
		{
			get { return ConvertLonCenterToCornerOrigin(this.Lon); }
			set { this.SetLon(ConvertLonCornerToCenterOrigin(value)); }
		}

		[Browsable(false)]
		public bool IsValid
		{
			get
			{
				if (this.Lat < -90 || this.Lat > 90)
					return false;

				if (this.Lon < -180 || this.Lon > 180)
					return false;

				return true;
			}
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public LatLon(LatLon a_RHS)
		{
			// A struct constructor must assign every field before calling instance methods, so the
			// fields are zeroed first.
			this.Lat = this.Lon = 0;
			this.SetLon(a_RHS.Lon);
			this.SetLat(a_RHS.Lat);

		}


		public LatLon(double a_LatCenterOrigin, double a_LonCenterOrigin)
		{
			this.Lat = this.Lon = 0;
			this.SetLon(a_LonCenterOrigin);
			this.SetLat(a_LatCenterOrigin);
		}

		public LatLon(Int32 a_LatSec1000, Int32 a_LonSec1000)
		{
			this.Lat = this.Lon = 0;
			this.LatInSec1000 = a_LatSec1000;
			this.LonInSec1000 = a_LonSec1000;
		}

		/// <summary>
		/// PointD carries longitude in X and latitude in Y.
		/// </summary>
		public LatLon(PointD a_PointCenterOrigin)
			: this(a_PointCenterOrigin.Y, a_PointCenterOrigin.X)
		{
		}

		/// <summary>
		/// Create a new instance of LatLon.
		/// </summary>
		/// <param name="a_LatDegrees">Degrees portion of the latitude</param>
		/// <param name="a_LatMinutes">Minutes portion of the latitude</param>
		/// <param name="a_LatSeconds">Seconds portion of the latitude</param>
		/// <param name="a_LatDirection">Direction portion of the latitude; either 'N' or 'S'</param>
		/// <param name="a_LonDegrees">Degrees portion of the longitude</param>
		/// <param name="a_LonMinutes">Minutes portion of the longitude</param>
		/// <param name="a_LonSeconds">Seconds portion of the longitude</param>
		/// <param name="a_LonDirection">Direction portion of the longitude; either 'E' or 'W'</param>
		public LatLon(int a_LatDegrees, int a_LatMinutes, float a_LatSeconds, char a_LatDirection,
					  int a_LonDegrees, int a_LonMinutes, float a_LonSeconds, char a_LonDirection)
			: this(ConvertDMStoLatCenterOrigin(a_LatDegrees, a_LatMinutes, a_LatSeconds, a_LatDirection),
				ConvertDMStoLonCenterOrigin(a_LonDegrees, a_LonMinutes, a_LonSeconds, a_LonDirection))
		{
		}

		/// <summary>
		/// Create a LatLon based on a set of default coordinate strings.
		/// </summary>
		public LatLon(string a_LatString, string a_LonString)
			: this(GetLatFromString(a_LatString), GetLonFromString(a_LonString))
		{
		}

		/// <summary>
		/// Create a LatLon from a point string, using the default string format.
		/// </summary>
		/// <param name="a_InputString">String to convert</param>
		public LatLon(string a_InputString)
		{
			this.Lat = this.Lon = 0;
			this.FromString(a_InputString);
		}

		/// <summary>
		/// Create a LatLon from a string with an unknown format.  Specify known format.
		/// </summary>
		/// <param name="a_Format">Format string</param>
		/// <param name="a_InputString">String to convert</param>
		/// <param name="a_KnownFormat">This constructor intentionally assumes you mean for the input to be formatted</param>
		public LatLon(string a_Format, string a_InputString, bool a_KnownFormat)
		{
			this.Lat = this.Lon = 0;
			this.FromString(a_Format, a_InputString);
		}

		/// <summary>
		/// Convert the Point passed in into a new LatLon structure using top left origin values.
		/// </summary>
		/// <param name="a_LatCornerOrigin"></param>
		/// <param name="a_LonCornerOrigin"></param>
		/// <returns>New LatLon structure</returns>
		public static LatLon FromCornerOriginCoordinates(double a_LatCornerOrigin, double a_LonCornerOrigin)
		{
			LatLon latLon = new LatLon(ConvertLatCornerToCenterOrigin(a_LatCornerOrigin), ConvertLonCornerToCenterOrigin(a_LonCornerOrigin));

			return latLon;
		}

		/// <summary>
		/// Convert the Point passed in into a new LatLon structure using top left origin values.
		/// </summary>
		/// <param name="a_PointDCornerOrigin"></param>
		/// <returns>New LatLon structure</returns>
		public static LatLon FromCornerOriginCoordinates(PointD a_PointDCornerOrigin)
		{
			return LatLon.FromCornerOriginCoordinates(a_PointDCornerOrigin.Y, a_PointDCornerOrigin.X);
		}

		/// <summary>
		/// Compare two LatLon structures for equivalency.
		/// </summary>
		public override bool Equals(object a_RHS)
		{
			if (a_RHS == null)
				return false;

			if (a_RHS is LatLon == false)
				return false;

			LatLon latLon = (LatLon)a_RHS;

			// Equality allows a difference of 1e-12 degrees per axis. The == operator below
			// compares exactly, so the two can disagree.
			return (Math.Abs(this.Lat - latLon.Lat) <= 1e-12) && (Math.Abs(this.Lon - latLon.Lon) <= 1e-12);
		}

		/// <summary>
		/// Returns a hash code of this LatLon
		/// </summary>
		public override int GetHashCode()
		{
			if (Double.IsNaN(this.Lat) && Double.IsNaN(this.Lon))
				return 0;

			// The product is truncated, so swapped lat/lon values give the same hash, and any
			// point on the equator or prime meridian hashes to 0.
			return (int)(this.Lat * this.Lon * 100000);
		}

		public static explicit operator PointD(LatLon a_LatLon)
		{
			return new PointD(a_LatLon.LonCenterOrigin, a_LatLon.LatCenterOrigin);
		}

		public static explicit operator LatLon(PointD a_PointDCenterOrigin)
		{
			return new LatLon(a_PointDCenterOrigin);
		}

		/// <summary>
		/// Is the given LatLon in the vicinity of this LatLon.
		/// </summary>
		/// <param name="a_RefPoint"></param>
		/// <param name="a_Radius"></param>
		/// <returns></returns>
		public bool IsInVicinityOf(LatLon a_RefPoint, Kilometer a_Radius)
		{
			// The radius is inclusive: a point exactly at a_Radius counts as nearby.
			Kilometer distance = a_RefPoint - this;
			return distance <= a_Radius;
		}

		// static helpers
		public enum Direction
		{
			North = 0,
			South,
			East,
			West
		}

		public static char[] DirectionChars = { 'N', 'S', 'E', 'W' };

		/// <summary>
		/// Returns the double value of the given position's latitude.
		/// </summary>
		/// <param name="a_Degrees">Degree portion of latitude.</param>
		/// <param name="a_Minutes">Miantue portion of latitude.</param>
		/// <param name="a_Seconds">Second portion of latitude.</param>
		/// <param name="a_Direction">North (N) or South (S).</param>
		/// <returns></returns>
		public static double ConvertDMStoLatCenterOrigin(int a_Degrees, int a_Minutes, float a_Seconds, char a_Direction)
		{
			// Only 'S' (either case) makes the value negative; any other character leaves it
			// positive. For 45°30'15" S the result is -(45 + 0.5 + 0.0041667) = -45.504167.
			double value = a_Degrees + ((double)a_Minutes) / 60.0 + ((double)a_Seconds) / 3600.0;
			if (Char.ToUpper(a_Direction) == DirectionChars[(int)Direction.South])
				value *= -1;

			return value;
		}

		/// <summary>
		/// Returns the double value of the given position's longitude.
		/// </summary>
		/// <param name="a_Degrees">Degree portion of longitude.</param>
		/// <param name="a_Minutes">Miantue portion of longitude.</param>
		/// <param name="a_Seconds">Second portion of longitude.</param>
		/// <param name="a_Direction">East (E) or West (W).</param>
		/// <returns></returns>
		public static double ConvertDMStoLonCenterOrigin(int a_Degrees, int a_Minutes, float a_Seconds, char a_Direction)
		{
			double value = a_Degrees + ((double)a_Minutes) / 60.0 + ((double)a_Seconds) / 3600.0;
			// Only 'W' (either case) makes the value negative; any other character leaves it
			// positive.
			if (Char.ToUpper(a_Direction) == DirectionChars[(int)Direction.West])
				value *= -1;

			return value;
		}

		public static void ConvertLatCenterOriginToDMS(double a_LatCenterOrigin, out int a_Degrees, out int a_Minutes, out float a_Seconds, out char a_Direction)
		{
			ConvertCoordinate(a_LatCenterOrigin, out a_Degrees, out a_Minutes, out a_Seconds);
			a_Direction = LatLon.GetLatDirection(a_LatCenterOrigin);
		}

		public static void ConvertLonCenterOriginToDMS(double a_LonCenterOrigin, out int a_Degrees, out int a_Minutes, out float a_Seconds, out char a_Direction)
		{
			ConvertCoordinate(a_LonCenterOrigin, out a_Degrees, out a_Minutes, out a_Seconds);
			a_Direction = LatLon.GetLonDirection(a_LonCenterOrigin);
		}

		/// <summary>
		/// Returns the direction character based on latitude values.
		/// </summary>
		/// <param name="a_LatCenterOrigin">Passed in latitude</param>
		/// <returns>'N' or 'S'</returns>
		public static char GetLatDirection(double a_LatCenterOrigin)
		{
			// Zero counts as south. Only strictly positive latitudes are 'N'.
			if (a_LatCenterOrigin > 0)
				return LatLon.DirectionChars[(int)Direction.North];
			else
				return LatLon.DirectionChars[(int)Direction.South];
		}

		/// <summary>
		/// Returns the direction character based on longitude values.
		/// </summary>
		/// <param name="a_LonCenterOrigin">Passed in longitude</param>
		/// <returns>'E' or 'W'</returns>
		public static char GetLonDirection(double a_LonCenterOrigin)
		{
			// Zero counts as west. Only strictly positive longitudes are 'E'.
			if (a_LonCenterOrigin > 0)
				return LatLon.DirectionChars[(int)Direction.East];
			else
				return LatLon.DirectionChars[(int)Direction.West];
		}

		/// <summary>
		/// Splits a signed coordinate into unsigned degrees, minutes and seconds; the sign is
		/// carried by the direction letter instead. For -12.75, degrees = 12 and fract = -0.75.
		/// That gives minutes = -45, stored as 45, and seconds = 0. NaN yields all zeros.
		/// </summary>
		private static void ConvertCoordinate(double a_CenterOriginCoordinate, out int a_Degrees, out int a_Minutes, out float a_Seconds)
		{
			if (Double.IsNaN(a_CenterOriginCoordinate))
			{
				a_Degrees = 0;
				a_Minutes = 0;
				a_Seconds = 0;
				return;
			}

			a_Degrees = (int)Math.Abs(a_CenterOriginCoordinate);

			double fract = a_CenterOriginCoordinate - (int)a_CenterOriginCoordinate;
			double minutes = fract * 60;
			a_Minutes = (int)Math.Abs(minutes);

			double seconds = ((minutes - ((int)(fract * 60))) * 60.0);
			// Seconds are rounded to 0.1. A raw value of 59.96 therefore becomes 60.0, and the
			// check below turns it into 0 seconds plus one more minute.
			a_Seconds = (float)Math.Round(Math.Abs(seconds), 1);

			// this is done due to the rounding of a_Seconds to 1 decimal place... prevents overflow of a_Seconds
			if (a_Seconds >= 60)
			{
				a_Seconds = 0;
				a_Minutes++;
			}

			if (a_Minutes >= 60)
			{
				a_Minutes = 0;
				a_Degrees++;
			}
		}

		/// <summary>
		/// Get the degrees, minutes, seconds, and direction of the latitude.
		/// </summary>
		/// <param name="a_Degrees">Degrees</param>
		/// <param name="a_Minutes">Minutes</param>
		/// <param name="a_Seconds">Seconds</param>
		/// <param name="a_Direction">Direction</param>
		public void LatToDMS(out int a_Degrees, out int a_Minutes, out float a_Seconds, out char a_Direction)
		{
			ConvertLatCenterOriginToDMS(this.Lat, out a_Degrees, out a_Minutes, out a_Seconds, out a_Direction);
		}

		/// <summary>
		/// Get the degrees, minutes, seconds, and direction of the longitude.
		/// </summary>
		/// <param name="a_Degrees">Degrees</param>
		/// <param name="a_Minutes">Minutes</param>
		/// <param name="a_Seconds">Seconds</param>
		/// <param name="a_Direction">Direction</param>
		public void LonToDMS(out int a_Degrees, out int a_Minutes, out float a_Seconds, out char a_Direction)
		{
			ConvertLonCenterOriginToDMS(this.Lon, out a_Degrees, out a_Minutes, out a_Seconds, out a_Direction);
		}

		/// <summary>
		/// convert from center to corner origin for latitude 
		/// </summary>
		/// <param name="a_LatCenterOrigin"></param>
		/// <returns></returns>
		public static double ConvertLatCenterToCornerOrigin(double a_LatCenterOrigin)
		{
			// Corner origin counts down from the north pole. 45 maps to 45, -30 to 120, and the
			// range [-90, 90] maps to [180, 0].
			return (90 - a_LatCenterOrigin);
		}

		/// <summary>
		/// convert from center to corner origin for longitude
		/// </summary>
		/// <returns></returns>
		public static double ConvertLonCenterToCornerOrigin(double a_LonCenterOrigin)
		{
			// Corner origin counts east from -180, so -122 maps to 58 and [-180, 180] maps to [0,
			// 360].
			return (a_LonCenterOrigin + 180.0);
		}

		/// <summary>
		/// convert latitude from corner to center origin
		/// </summary>
		/// <param name="a_LatCornerOrigin"></param>
		/// <returns></returns>
		public static double ConvertLatCornerToCenterOrigin(double a_LatCornerOrigin)
		{
			return (90.0 - a_LatCornerOrigin);
		}

		/// <summary>
		/// convert longitude from corner to center origin
		/// </summary>
		/// <param name="a_LonCornerOrigin"></param>
		/// <returns></returns>
		public static double ConvertLonCornerToCenterOrigin(double a_LonCornerOrigin)
		{
			return (a_LonCornerOrigin - 180.0);
		}

		/// <summary>
		/// Parse a lat from the given string (possibly with direction and coordinate symbols).
		/// </summary>
		public static double GetLatFromString(string a_LatString)
		{
			if (a_LatString == null)
				return 0;

			double lat = GetCoordinateFromString(a_LatString, false);

			// NaN fails both comparisons and passes through unclamped. Only finite values are
			// limited to [-90, 90].
			if (lat > 90)
				lat = 90;
			else if (lat < -90)
				lat = -90;

			return lat;
		}

		/// <summary>
		/// Parse a lon from the given string (possibly with direction and coordinate symbols).
		/// </summary>
		public static double GetLonFromString(string a_LonString)
		{
			if (a_LonString == null)
				return 0;

			// Passing true makes a longitude with no sign and no direction letter come back
			// negative (west). A latitude in the same form stays positive.
			double lon = GetCoordinateFromString(a_LonString, true);

			if (lon > 180)
				lon = 180;
			else if (lon < -180)
				lon = -180;

			return lon;
		}

		/// <summary>
		/// Only the first marker found applies, tested in the order '+', '-', N, S, E, W. A leading
		/// sign is removed, but a direction letter is replaced by a space, so "45 30 N" becomes "45
		/// 30". The string must be non-empty, because the first character is read directly.
		/// </summary>
		private static string GetSign(string a_CoordinateString, ref bool a_Negative)
		{
			if (a_CoordinateString[0] == '+')
			{
				a_CoordinateString = a_CoordinateString.Remove(0, 1);
				a_Negative = false;
			}
			else if (a_CoordinateString[0] == '-')
			{
				a_CoordinateString = a_CoordinateString.Remove(0, 1);
				a_Negative = true;
			}
			else if (a_CoordinateString.IndexOf(LatLon.DirectionChars[(int)Direction.North]) >= 0)
			{
				a_CoordinateString = a_CoordinateString.Replace(LatLon.DirectionChars[(int)Direction.North], ' ');
				a_Negative = false;
			}
			else if (a_CoordinateString.IndexOf(LatLon.DirectionChars[(int)Direction.South]) >= 0)
			{
				a_CoordinateString = a_CoordinateString.Replace(LatLon.DirectionChars[(int)Direction.South], ' ');
				a_Negative = true;
			}
			else if (a_CoordinateString.IndexOf(LatLon.DirectionChars[(int)Direction.East]) >= 0)
			{
				a_CoordinateString = a_CoordinateString.Replace(LatLon.DirectionChars[(int)Direction.East], ' ');
				a_Negative = false;
			}
			else if (a_CoordinateString.IndexOf(LatLon.DirectionChars[(int)Direction.West]) >= 0)
			{
				a_CoordinateString = a_CoordinateString.Replace(LatLon.DirectionChars[(int)Direction.West], ' ');
				a_Negative = true;
			}

			return a_CoordinateString.Trim();
		}

		/// <summary>
		/// Any character that is neither a digit nor the first character of the current culture's
		/// decimal separator ends a piece. Runs of such characters produce no empty pieces, so
		/// "45°30'15\"" gives {"45","30","15"}. In a culture whose separator is a comma, "45.5"
		/// splits into {"45","5"}.
		/// </summary>
		private static string[] SplitCoordinate(string a_CoordinateString)
		{
			CultureInfo cultureInfo = CultureInfo.CurrentCulture;
			string decimalSeparator = cultureInfo.NumberFormat.NumberDecimalSeparator;
			ArrayList arrayList = new ArrayList();

			a_CoordinateString = a_CoordinateString.Trim();

			int lenth;
			int begin = 0;
			for (int i = 0; i < a_CoordinateString.Length; i++)
			{
				if (a_CoordinateString[i] != decimalSeparator[0] && (a_CoordinateString[i] < '0' || a_CoordinateString[i] > '9'))
				{
					lenth = i - begin;
					if (lenth > 0)
					{
						string s = a_CoordinateString.Substring(begin, lenth);
						s.Trim();
						arrayList.Add(s);
					}
					begin = i + 1;
				}
			}
			lenth = a_CoordinateString.Length - begin;
			if (lenth > 0)
			{
				string s = a_CoordinateString.Substring(begin, lenth);
				s.Trim();
				arrayList.Add(s);
			}

			return (string[])arrayList.ToArray(typeof(string));
		}

		/// <summary>
		/// Parses one coordinate into decimal degrees. a_Negative is the sign used when the text
		/// has no leading sign and no direction letter. Null or empty text gives NaN, and so does
		/// any layout the switch below does not cover.
		/// </summary>
		private static double GetCoordinateFromString(string a_CoordinateString, bool a_Negative)
		{
			CultureInfo cultureInfo = CultureInfo.CurrentCulture;
			string decimalSeparator = cultureInfo.NumberFormat.NumberDecimalSeparator;

			if (string.IsNullOrEmpty(a_CoordinateString))
				return Double.NaN;

			Double a_Coordinate = Double.NaN;

			// Upper-casing first lets GetSign match lowercase direction letters against
			// DirectionChars.
			a_CoordinateString = a_CoordinateString.ToUpper();

			// trim string
			a_CoordinateString = a_CoordinateString.Trim();

			// make sign
			a_CoordinateString = GetSign(a_CoordinateString, ref a_Negative);

			// split 
			string[] fraction = SplitCoordinate(a_CoordinateString);

			switch (fraction.Length)
			{
				case 1: // Only a_Degrees
					a_CoordinateString = fraction[0];
					// With a single piece, the position of the decimal separator (or the length
					// when there is none) selects the layout. For example "12.75" gives 12.75,
					// "4530.5" gives 45 + 30.5/60 = 45.508333, and "453015" gives 45 + 30/60 +
					// 15/3600 = 45.504167.
					int indexOfDecimal = a_CoordinateString.IndexOf(decimalSeparator);
					if (indexOfDecimal < 0)
						indexOfDecimal = a_CoordinateString.Length;

					// A separator at position 0, or more than 7 integer digits, matches no case
					// and leaves the coordinate NaN.
					switch (indexOfDecimal)
					{
						// no degrees
						case 0: break;

						// xx.ooooo or x.ooooo or xxx.ooooo
						case 1: case 2: case 3:
							a_Coordinate = Convert.ToDouble(a_CoordinateString);
							break;

						// ddmmmmm
						case 4:
							a_Coordinate = Convert.ToDouble(a_CoordinateString.Substring(0, 2))
									 + Convert.ToDouble(a_CoordinateString.Substring(2)) / 60;
							break;

						// dddmmmmm
						case 5:
							a_Coordinate = Convert.ToDouble(a_CoordinateString.Substring(0, 3))
									 + Convert.ToDouble(a_CoordinateString.Substring(3)) / 60;
							break;

						// ddmmsss
						case 6:
							a_Coordinate = Convert.ToDouble(a_CoordinateString.Substring(0, 2))
									 + Convert.ToDouble(a_CoordinateString.Substring(2, 2)) / 60
									 + Convert.ToDouble(a_CoordinateString.Substring(4)) / 3600;
							break;

						// dddmmsss
						case 7:
							a_Coordinate = Convert.ToDouble(a_CoordinateString.Substring(0, 3))
									 + Convert.ToDouble(a_CoordinateString.Substring(3, 2)) / 60
									 + Convert.ToDouble(a_CoordinateString.Substring(5)) / 3600;
							break;
					}

					break;

				case 2: // Degrees and minutes
					a_Coordinate = Convert.ToDouble(fraction[0]) + Convert.ToDouble(fraction[1]) / 60;
					break;

				case 3: // Degrees, minutes, and seconds
					a_Coordinate = Convert.ToDouble(fraction[0]) + Convert.ToDouble(fraction[1]) / 60 + Convert.ToDouble(fraction[2]) / 3600;
					break;
			}

			if (a_Negative)
			{
				a_Coordinate *= -1;
			}

			return a_Coordinate;
		}

		public static readonly string DefaultStringFormat = "ddLat-mmLat-ssLat DLat, ddLon-mmLon-ssLon DLon";
		public static readonly string DecimalStringFormat = "LatValue, LonValue";
		public static readonly string HexStringFormat = "LatLonHexValue";
		public static readonly string DefaultLatStringFormat = "ddLat-mmLat-ssLat DLat";
		public static readonly string DefaultLonStringFormat = "ddLon-mmLon-ssLon DLon";

		public static readonly string LatDegreeFormat = "ddLat";
		public static readonly string LatMinuteFormat = "mmLat";
		public static readonly string LatSecondFormat = "ssLat";
		public static readonly string LatDirectionFormat = "DLat";
		public static readonly string LonDegreeFormat = "ddLon";
		public static readonly string LonMinuteFormat = "mmLon";
		public static readonly string LonSecondFormat = "ssLon";
		public static readonly string LonDirectionFormat = "DLon";
		public static readonly string LatDecimalFormat = "LatValue";
		public static readonly string LonDecimalFormat = "LonValue";

		/// <summary>
		/// DD mm ' ss.x" X
		/// </summary>
		public string ToString(string a_Format)
		{
			// A position at exactly (0,0) is treated as empty and always formats as "". The
			// decimal layout is used only when both LatValue and LonValue appear. Otherwise the
			// dd/mm/ss/D tokens are used, and a NaN component prints as zeros with a blank
			// direction.
			if (this.IsEmpty)
				return string.Empty;

			if (a_Format.IndexOf(LatLon.LatDecimalFormat) != -1
				&& a_Format.IndexOf(LatLon.LonDecimalFormat) != -1)
			{
				a_Format = a_Format.Replace(LatLon.LatDecimalFormat, "{0}");
				a_Format = a_Format.Replace(LatLon.LonDecimalFormat, "{1}");
				return String.Format(a_Format, this.Lat, this.Lon);
			}

			int lat_Degrees = 0, lat_Minutes = 0;
			float lat_Seconds = 0;
			char lat_Direction = ' ';

			int lon_Degrees = 0, lon_Minutes = 0;
			float lon_Seconds = 0;
			char lon_Direction = ' ';

			bool bHasHHmmSSLat = false;
			bool bHasHHmmSSLon = false;

			if (a_Format.IndexOf(LatLon.LatDegreeFormat) != -1 ||
				a_Format.IndexOf(LatLon.LatMinuteFormat) != -1 ||
				a_Format.IndexOf(LatLon.LatSecondFormat) != -1 ||
				a_Format.IndexOf(LatLon.LatDirectionFormat) != -1)
				bHasHHmmSSLat = true;

			if (a_Format.IndexOf(LatLon.LonDegreeFormat) != -1 ||
				a_Format.IndexOf(LatLon.LonMinuteFormat) != -1 ||
				a_Format.IndexOf(LatLon.LonSecondFormat) != -1 ||
				a_Format.IndexOf(LatLon.LonDirectionFormat) != -1)
				bHasHHmmSSLon = true;

			if (Double.IsNaN(this.Lat))
				bHasHHmmSSLat = false;

			if (Double.IsNaN(this.Lon))
				bHasHHmmSSLon = false;


			if (bHasHHmmSSLat)
			{
				this.LatToDMS(out lat_Degrees, out lat_Minutes, out lat_Seconds, out lat_Direction);
			}

			if (bHasHHmmSSLon)
			{
				this.LonToDMS(out lon_Degrees, out lon_Minutes, out lon_Seconds, out lon_Direction);
			}

			// replace the slots with resepctive values
			a_Format = a_Format.Replace(LatLon.LatDegreeFormat, "{0:00}");
			a_Format = a_Format.Replace(LatLon.LatMinuteFormat, "{1:00}");
			a_Format = a_Format.Replace(LatLon.LatSecondFormat, "{2:00.0}");
			a_Format = a_Format.Replace(LatLon.LatDirectionFormat, "{3}");
			a_Format = a_Format.Replace(LatLon.LonDegreeFormat, "{4:00}");
			a_Format = a_Format.Replace(LatLon.LonMinuteFormat, "{5:00}");
			a_Format = a_Format.Replace(LatLon.LonSecondFormat, "{6:00.0}");
			a_Format = a_Format.Replace(LatLon.LonDirectionFormat, "{7}");

			// The format becomes a composite format string, so literal braces in a_Format would be
			// read as placeholders. With DefaultStringFormat, (45.5, -122.25) prints as
			// "45-30-00.0 N, 122-15-00.0 W".
			return String.Format(a_Format,
				lat_Degrees,
				lat_Minutes,
				lat_Seconds,
				lat_Direction,
				lon_Degrees,
				lon_Minutes,
				lon_Seconds,
				lon_Direction);
		}

		/// <summary>
		/// Convert to string in the Default String Format.
		/// </summary>
		/// <returns>Default string format of LatLon.</returns>
		public override string ToString()
		{
			return this.ToString(LatLon.DefaultStringFormat);
		}

		/// <summary>
		/// Convert to string in the Default String Format.
		/// <remarks>Will return a string if this is not empty. Assumes caller only wants lat value</remarks>
		/// </summary>
		/// <returns>Default string format of LatLon.</returns>
		public string ToStringLat()
		{
			if (this.IsEmpty)
				return string.Empty;

			// A NaN latitude gives "" here, while ToString would print zeros for it.
			if (Double.IsNaN(this.Lat))
				return string.Empty;

			return this.ToString(DefaultLatStringFormat);
		}

		/// <summary>
		/// Convert to string in the Default String Format.
		/// <remarks>Will return a string if this is not empty. Assumes caller only wants lon value</remarks>
		/// </summary>
		/// <returns>Default string format of LatLon.</returns>
		public string ToStringLon()
		{
			if (this.IsEmpty)
				return string.Empty;

			if (Double.IsNaN(this.Lon))
				return string.Empty;

			return this.ToString(DefaultLonStringFormat);
		}

		/// <summary>
		/// Set the LatLon verables from the given string using the default format.
		/// </summary>
		/// <param name="inputString">String to convert.</param>
		public void FromString(string a_InputString)
		{
			this.FromDefaultString(a_InputString);
		}

		/// <summary>
		/// Set the LatLon verables from the given string using the given format.
		/// </summary>
		/// <param name="format">Format of input string.</param>
		/// <param name="inputString">String to convert.</param>
		public void FromString(string a_Format, string a_InputString)
		{
			// if the string format given is the default string format
			if (a_Format == LatLon.DefaultStringFormat)
				this.FromDefaultString(a_InputString);

			else if (a_Format == LatLon.DecimalStringFormat)
				this.FromDecimalString(a_InputString);

			else if (a_Format == LatLon.HexStringFormat)
				this.FromHexString(a_InputString);
		}

		/// <summary>
		/// Converts from a string in the default LatLon string format.
		/// </summary>
		/// <param name="latLonString">String to convert.</param>
		private void FromDefaultString(string a_InputString)
		{
			// If input string is a comma delimited lat,lon
			if (a_InputString.IndexOf(',') > 0)
			{
				// The comma path is taken only when the comma is not the first character. Each
				// half goes through the lat/lon parsers, which clamp the result and return NaN on
				// unparsed text.
				string[] splitted = a_InputString.Split(new char[] { ',' });

				if (splitted.Length != 2)
				{
					throw new FormatException("LatLon string uses incorrect format: " + a_InputString);
				}

				Lat = GetLatFromString(splitted[0].Trim());
				Lon = GetLonFromString(splitted[1].Trim());
			}
			else // latitude ends at its direction character
			{
				// With no comma, latitude runs up to and including the first uppercase 'N' or 'S',
				// and the rest is longitude. For example "45 30 15 N 122 10 00 W" splits after the
				// 'N'. The search is case-sensitive.
				int index = a_InputString.IndexOf(LatLon.DirectionChars[(int)Direction.North]);
				if (index == -1)
					index = a_InputString.IndexOf(LatLon.DirectionChars[(int)Direction.South]);
				if (index == -1)
					throw new FormatException("Incorrect format for LatLon: " + a_InputString);

				string lat = a_InputString.Substring(0, index + 1).Trim();
				string lon = a_InputString.Substring(index + 1).Trim();

				this.SetLat(LatLon.GetLatFromString(lat));
				this.SetLon(LatLon.GetLonFromString(lon));
			}
		}

		/// <summary>
		/// Converts from a string in the decimal lat/lon string format.
		/// </summary>
		/// <param name="latLonString">String to convert.</param>
		private void FromDecimalString(string a_InputString)
		{
			// The values must be separated by commas and/or spaces, as in "45.5,-122.3" or "45.5, -122.3".
			// Double.Parse uses the current culture and throws on unparsable text.
			string[] splitted = a_InputString.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);

			if (splitted.Length != 2)
			{
				throw new FormatException("LatLon decimal string uses incorrect format: " + a_InputString);
			}

			this.Lat = Double.Parse(splitted[0].Trim());
			this.Lon = Double.Parse(splitted[1].Trim());
		}

		/// <summary>
		/// Converts from a string in the double pair hex string format.
		/// </summary>
		/// <param name="latLonString">String to convert.</param>
		private void FromHexString(string a_InputString)
		{
			// The parsed pair is written directly into the fields, with no clamping.
			LibCore.Helpers.StringHelper.HexStringToDoublePair(a_InputString,
				out this.Lat,
				out this.Lon);
		}

		/// <summary>
		/// Set this instance to Null value
		/// </summary>
		public void SetNull()
		{
			this.Lat = Double.MinValue;
			this.Lon = Double.MinValue;
		}

		/// <summary>
		/// Get the distance between two LatLon structs.
		/// </summary>
		/// <param name="a_PointA">First LatLon.</param>
		/// <param name="a_PointB">Second LatLon.</param>
		public static Kilometer operator -(LatLon a_PointA, LatLon a_PointB)
		{
			// Subtraction returns the spherical great-circle distance, not a coordinate
			// difference.
			return GeoCalc.GetDistance(a_PointA, a_PointB, GeoCalcMethodEnum.Sphere);
		}

		public static bool operator ==(LatLon a_LHS, LatLon a_RHS)
		{
			return ((a_LHS.Lat == a_RHS.Lat) && (a_LHS.Lon == a_RHS.Lon));
		}

		public static bool operator !=(LatLon a_LHS, LatLon a_RHS)
		{
			return (!(a_LHS == a_RHS));
		}
	}
}
