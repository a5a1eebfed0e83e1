using System;
using System.Globalization;
using System.ComponentModel;
using LibCore.Helpers;
namespace LibCore.Units
{
	/// <summary>
    /// A basic Megahertz struct to store frequencies as Megahertz (MHz)
    /// with implicit casting and operator overloading
    /// 
    /// Note that all values are always stored as Megahertz, so when comparing objects
    /// comparing is done on a MHz base level. E.g. 1 GHz == 1000 MHz == 1000000 kHz
	/// </summary>
	/// 
	[Serializable]
	[TypeConverter(typeof(UnitConverter))]
	public struct Megahertz : IComparable, IFormattable, IConvertible
	{
		#region Variables & Constants
		///<summary>
		/// Maximum Hertz value
		///</summary>
		[NonSerialized]
		public const double MaxValue = double.MaxValue;

		//<summary>
		///Minimum Hertz value
		///</summary>
		[NonSerialized]
		public const double MinValue = double.MinValue;
		
		///<summary>
		///NaN value
		///</summary>
		[NonSerialized]
		public const double NaN = double.NaN;
		#endregion

		

		#region Public Members
		///<summary>
		/// Storage value of this Megahertz. Always stored as MHz
		///</summary>
		public double Value;

		/// <summary>
		/// Property which allows a string value to be read or set to the current Megahertz as a string
		/// </summary>
		public string ValueString
		{
			// Written with the current culture and no unit suffix, so the text is a bare number of
			// megahertz.
			get { return Value.ToString(); }
			// Goes through Parse, so a suffixed value such as "2 GHz" is stored as 2000, and empty
			// text stores NaN.
			set	{ Megahertz tempHertz = Parse(value); Value = tempHertz.Value; }
		}
		#endregion
		
		

		#region Operator Overrides
		///<summary>
		/// implict convert from double to Megahertz
		///</summary>
		public static implicit operator Megahertz(double a_Value)
		{
			// Value is the only instance field, so assigning it fully initialises the struct and
			// the compiler accepts returning it.
			Megahertz tempHertz;
			tempHertz.Value = a_Value;
			return tempHertz;
		}

		///<summary>
		/// implict convert from Megahertz to double
		///</summary>
		public static implicit operator double(Megahertz a_Value)
		{
			return a_Value.Value;
		}

		///<summary>
		/// implicit convert from Hertz to Megahertz
		///</summary>
		public static implicit operator Megahertz(Hertz a_Value)
		{
			Megahertz tempHertz;
			// Hertz to megahertz divides by one million, e.g. 2,400,000,000 Hz becomes 2400 MHz.
			tempHertz.Value = a_Value.Value * 0.000001D;
			return tempHertz;
		}

		///<summary>
		/// implicit convert from Kilohertz to Megahertz
		///</summary>
		public static implicit operator Megahertz(Kilohertz a_Value)
		{
			Megahertz tempHertz;
			// Kilohertz to megahertz divides by a thousand, e.g. 5000 kHz becomes 5 MHz.
			tempHertz.Value = a_Value.Value * 0.001D;
			return tempHertz;
		}

		///<summary>
		/// implicit convert Gigahertz to Megahertz
		///</summary>
		public static implicit operator Megahertz(Gigahertz a_Value)
		{
			Megahertz tempHertz;
			// Gigahertz to megahertz multiplies by a thousand, e.g. 2.4 GHz becomes 2400 MHz.
			tempHertz.Value = a_Value.Value * 1000D;
			return tempHertz;
		}
		#endregion

		
		
		#region NaN and infinity checking
		///<summary>
		/// checks to see if this Megahertz is NaN
		///</summary>
		public bool IsNaN()
		{
			return(double.IsNaN(Value));
		}

		///<summary>
		/// checks to see if this Megahertz is infinity (positive or negative)
		///</summary>
		public bool IsInfinity()
		{
			return(double.IsInfinity(Value));
		}

		///<summary>
		/// checks to see if this Megahertz is negative infinity
		///</summary>
		public bool IsNegativeInfinity()
		{
			return(double.IsNegativeInfinity(Value));
		}

		///<summary>
		/// checks to see if this Megahertz is positive infinity
		///</summary>
		public bool IsPositiveInfinity()
		{
			return(double.IsPositiveInfinity(Value));
		}
		#endregion




		#region Equality
		///<summary>
		/// inlined Megahertz equality check
		///</summary>
		public static bool operator ==(Megahertz a_LHS, Megahertz a_RHS)
		{
			// Absolute tolerance of 1e-12 in the stored unit, which is 1e-6 Hz. NaN never passes
			// this test, so NaN == NaN is false and NaN != NaN is true.
			return Math.Abs(a_LHS.Value - a_RHS.Value) < 0.000000000001;
		}

		///<summary>
		/// inlined Megahertz inequality check
		///</summary>
		public static bool operator !=(Megahertz a_LHS, Megahertz a_RHS)
		{
			return (!(a_LHS == a_RHS));
		}

		///<summary>
		/// inlined Megahertz greater than check
		///</summary>
		public static bool operator > (Megahertz a_LHS, Megahertz a_RHS)
		{
			// The ordering operators compare raw doubles without the tolerance, so two values can
			// be == while one is still > the other.
			return (a_LHS.Value > a_RHS.Value);
		}

		///<summary>
		/// inlined Megahertz less than check
		///</summary>
		public static bool operator < (Megahertz a_LHS, Megahertz a_RHS)
		{
			return (a_LHS.Value < a_RHS.Value);
		}

		///<summary>
		/// inlined Megahertz greater than or equal to check
		///</summary>
		public static bool operator >= (Megahertz a_LHS, Megahertz a_RHS)
		{
			return (a_LHS.Value >= a_RHS.Value);
		}

		///<summary>
		/// inlined Megahertz less than or equal to check
		///</summary>
		public static bool operator <= (Megahertz a_LHS, Megahertz a_RHS)
		{
			return (a_LHS.Value <= a_RHS.Value);
		}
		#endregion




		#region Mathematric Operators
		///<summary>
		/// add one Megahertz object to another. Models LHS + RHS
		///</summary>
		public static Megahertz operator +(Megahertz a_LHS, Megahertz a_RHS)
		{
			Megahertz tempHertz;
			tempHertz.Value = a_LHS.Value + a_RHS.Value;
			return tempHertz;
		}

		///<summary>
		/// subtract one Megahertz object from another. Models LHS - RHS
		///</summary>

		public static Megahertz operator -(Megahertz a_LHS, Megahertz a_RHS)
		{
			Megahertz tempHertz;
			tempHertz.Value = a_LHS.Value - a_RHS.Value;
			return tempHertz;
		}

		///<summary>
		/// multiply one Megahertz object to another. Models LHS * RHS
		///</summary>
		public static Megahertz operator *(Megahertz a_LHS, Megahertz a_RHS)
		{
			// Multiplies and divides the raw numbers. The result is stored as a plain Megahertz
			// value, e.g. 2 MHz * 3 MHz gives 6.
			Megahertz tempHertz;
			tempHertz.Value = a_LHS.Value * a_RHS.Value;
			return tempHertz;
		}

		///<summary>
		/// divide one Megahertz object by another. Models LHS / RHS
		///</summary>
		public static Megahertz operator /(Megahertz a_LHS, Megahertz a_RHS)
		{
			Megahertz tempHertz;
			// Double division never throws. Dividing by zero yields an infinity, or NaN for 0 / 0.
			tempHertz.Value = a_LHS.Value / a_RHS.Value;
			return tempHertz;
		}

		///<summary>
		/// unary positive operator
		///</summary>
		public static Megahertz operator +(Megahertz a_RHS)
		{
			// a_RHS is a copy of the caller's struct, so changing it here leaves the original
			// operand untouched.
			a_RHS.Value = +a_RHS.Value;
			return a_RHS;
		}

		///<summary>
		/// unary negative operator
		///</summary>
		public static Megahertz operator -(Megahertz a_RHS)
		{
			a_RHS.Value = -a_RHS.Value;
			return a_RHS;
		}

		///<summary>
		/// unary add one operator
		///</summary>
		public static Megahertz operator ++(Megahertz a_RHS)
		{
			// Steps by one stored unit, which is 1 MHz here.
			a_RHS.Value += 1.0D;
			return a_RHS;
		}

		///<summary>
		/// unary minus one operator
		///</summary>
		public static Megahertz operator --(Megahertz a_RHS)
		{
			a_RHS.Value -= 1.0D;
			return a_RHS;
		}
		#endregion




		#region String Formatting/Parsing
		///<summary>
		/// Reimplemented from object
		///</summary>
		public override bool Equals(System.Object a_RHS)
		{
			// If null then false cos right operator can never null - This is a value type
			if(a_RHS == null)
				return false;

			// If not comparable then return false
			if(!(a_RHS is Megahertz))
				return false;

			// Now we have to do a value comparison.
			return (Value == ((Megahertz)a_RHS).Value);
		}

		///<summary>
		/// Reimplemented from object
		///</summary>
		public override string ToString()
		{
			// NaN is written as an empty string, which Parse turns back into NaN.
			if(double.IsNaN(Value))
				return string.Empty;

			// Uses the current culture for the number, so the text only parses back reliably under
			// the same culture.
			return (Value.ToString() + " " + UnitStrings.Table[(int)UnitStringTableIndex.MegahertzAbrv]);
		}

		///<summary>
		/// Pareses a string which has been formatted as a Megahertz.
		/// e.g. "10 MHz", "999 mhz", "10 M"
		///</summary>
		public static LibCore.Units.Megahertz Parse(string a_StringToParse)
		{
			// Remove all leading and trailing white space.
			a_StringToParse = a_StringToParse.Trim();

			// Only the unit tests below decide the scale. A value parsed as another unit is
			// converted through the implicit operators above.
			Megahertz outHertz;

			// EmptyString ...
			if(ConversionHelper.IsEmptyString(a_StringToParse))
			{
				outHertz.Value = double.NaN;
				return(outHertz);
			}

			// If it doesnt start with a number return NaN
			if(a_StringToParse[0] < '0' || a_StringToParse[0] > '9')
			{
				// A leading sign, decimal point or space-free unit is not a digit, so "-5 MHz" and
				// ".5 MHz" give NaN rather than an exception.
				outHertz.Value = double.NaN;
				return(outHertz);
			}

			// kilo version
			if(a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.KilohertzAbrv]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Kilohertz]))
			{
				// The suffix decides the unit. The parsed Kilohertz is scaled by 0.001, so a
				// Kilohertz of 2500 becomes 2.5 MHz.
				Kilohertz tempHertz = Kilohertz.Parse(a_StringToParse);
				return (Megahertz)tempHertz;
			}

			// giga version
			if(a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.GigahertzAbrv]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Gigahertz]))
			{
				// The parsed Gigahertz is scaled by 1000, so 1.5 GHz becomes 1500 MHz.
				Gigahertz tempHertz = Gigahertz.Parse(a_StringToParse);
				return (Megahertz)tempHertz;
			}

			// mega version
			if(a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.MegahertzAbrv]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Megahertz]))
			{
				string temp = UnitStrings.RemoveUnitString(a_StringToParse);
				// Whatever remains after the suffix is stripped must be a number in the current
				// culture, or double.Parse throws FormatException.
				outHertz.Value = double.Parse(temp);
				return(outHertz);
			}

			// hertz version
			if(a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.HertzAbrv]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Hertz]))
			{
				// This test comes last. If the hertz suffix is also the tail of the other unit
				// suffixes, moving it earlier would send those strings here.
				Hertz tempHertz = Hertz.Parse(a_StringToParse);
				return (Megahertz)tempHertz;
			}

			// No ending so assume we passed in a string number
			outHertz.Value = double.Parse(a_StringToParse);
			return(outHertz);
		}

		///<summary>
		/// Overloaded method for parsing formatted text into a Megahertz. e.g "10 MHz"
		/// To specify how the string is parsed you can specify this by giving the provider
		///</summary>
		public static LibCore.Units.Megahertz Parse(string a_StringToParse, IFormatProvider a_FormatProvider)
		{
			Megahertz outHertz;
			// Unlike Parse(string), these overloads neither trim nor strip a unit suffix, and
			// empty text throws instead of giving NaN.
			outHertz.Value = double.Parse(a_StringToParse, a_FormatProvider);
			return outHertz;
		}
		
		///<summary>
		/// Overloaded method for parsing formatted text into a Megahertz. e.g "10 MHz"
		/// To specify how the string is parsed you can specify this by giving the number styles eg integer, hex, sientific etc.
		///</summary>
		public static LibCore.Units.Megahertz Parse(string a_StringToParse, NumberStyles a_NumberStyles)
		{
			Megahertz outHertz;
			outHertz.Value = double.Parse(a_StringToParse, a_NumberStyles);
			return outHertz;
		}

		///<summary>
		/// Overloaded method for parsing formatted text into a Megahertz. e.g "10 MHz"
		/// To specify how the string is parsed you can specify this by giving
		/// the number styles eg integer, hex, sientific etc and a format provider
		///</summary>
		public static LibCore.Units.Megahertz Parse(string a_StringToParse, NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider)
		{
			Megahertz outHertz;
			outHertz.Value = double.Parse(a_StringToParse, a_NumberStyles, a_FormatProvider);
			return outHertz;
		}
		#endregion




		#region IComparible
		///<summary>
		/// implemented from IComparible. you can now use a Megahertz in a sort function
		///</summary>
		public int CompareTo(object a_RHS)
		{
			// Check to see if we have integrity
			if(!(a_RHS is Megahertz))
			{
				ArgumentException ae = new ArgumentException("Given object is not a Megahertz.");
				// Logged before it is thrown so the failure is recorded even if a sort swallows
				// it.
				Log.Error("Throwing ArgumentException in CompareTo().", ae);
				throw ae;
			}

			// If comparing a Megahertz with NaN, the object is still greater
			Megahertz compareHertz = (Megahertz)a_RHS;

			// double.Equals treats NaN as equal to NaN, unlike ==, so this detects NaN. A NaN
			// argument makes this value compare greater, or equal when this value is NaN too.
			if (compareHertz.Value.Equals(double.NaN) == true)
				return Value.Equals(double.NaN) ? 0 : 1;

			// A NaN receiver sorts below every non-NaN value.
			if (Value.Equals(double.NaN) == true)
				return -1;

			// Tested before the exact < and > checks, so whatever ComparisonHelper counts as equal
			// sorts as 0.
			if(ComparisonHelper.Equal(Value, compareHertz.Value) == true)
				return 0;

			if(Value < compareHertz.Value)
				return -1;

			if(Value > compareHertz.Value)
				return 1;

			// Reached only when none of the tests above matched.
			InvalidOperationException ie = new InvalidOperationException("Error comparing objects.");
			Log.Error("Throwing InvalidOperationException in CompareTo().", ie);
			throw ie;
		}
		#endregion

		

		#region IFormattible
		///<summary>
		/// Provides the ability to convert a Megahertz to a string in
		/// a more flexible way than the normal ToString override.
		///</summary>
		public string ToString(string a_Format, IFormatProvider a_FormatProvider)
		{
			if(double.IsNaN(Value))
				return string.Empty;
			
			// No unit suffix is appended here, unlike ToString().
			return Value.ToString(a_Format, a_FormatProvider);
		}
		#endregion


		
		#region IConvertible
		///<summary>
		/// Overloaded ToString method whcih allows the formatting of the
		/// string to be specified
		///</summary>
		public string ToString(string a_Format)
		{
			if(double.IsNaN(Value))
				return string.Empty;

			return Value.ToString(a_Format);
		}

		///<summary>
		/// Overloaded ToString method whcih allows the format provider of the
		/// string to be specified
		///</summary>
		public string ToString(IFormatProvider a_FormatProvider)
		{
			// The provider is ignored, and the result matches ToString() including the unit
			// suffix.
			return ToString();
		}

		///<summary>
		/// Gets the System.TypeCode of this struct.
		///</summary>
		public TypeCode GetTypeCode()
		{
			// Forwards the stored double, so this reports TypeCode.Double.
			return Convert.GetTypeCode(Value);
		}

		///<summary>
		/// Converts the value of this Megahertz to its equivalent Boolean.
		///</summary>
		bool IConvertible.ToBoolean(IFormatProvider a_FormatProvider)
		{
			// Any non-zero value, NaN included, converts to true.
			return Convert.ToBoolean(Value);
		}

		///<summary>
		/// Converts the value of this Megahertz to its equivalent 8-bit signed integer.
		///</summary>
		sbyte IConvertible.ToSByte(IFormatProvider a_FormatProvider)
		{
			return Convert.ToSByte(Value);
		}

		///<summary>
		/// Converts the value of this Megahertz to its equivalent character.
		///</summary>
		char IConvertible.ToChar(IFormatProvider a_FormatProvider)
		{
			// Convert.ToChar(double) always throws InvalidCastException.
			return Convert.ToChar(Value);
		}

		///<summary>
		/// Converts the value of this Megahertz to its equivalent signed 16-bit integer.
		///</summary>
		short IConvertible.ToInt16(IFormatProvider a_FormatProvider)
		{
			return Convert.ToInt16(Value);
		}

		///<summary>
		/// Converts the value of this Megahertz to its equivalent signed 32-bit integer.
		///</summary>
		int IConvertible.ToInt32(IFormatProvider a_FormatProvider)
		{
			// Convert rounds to the nearest integer, with halves going to even, e.g. 2.5 becomes
			// 2. Out-of-range values and NaN throw OverflowException.
			return Convert.ToInt32(Value);
		}

		///<summary>
		/// Converts the value of this Megahertz to its equivalent signed 64-bit integer.
		///</summary>
		long IConvertible.ToInt64(IFormatProvider a_FormatProvider)
		{
			return Convert.ToInt64(Value);
		}

		///<summary>
		/// Converts the value of this Megahertz to its equivalent 8-bit unsigned integer.
		///</summary>
		byte IConvertible.ToByte(IFormatProvider a_FormatProvider)
		{
			return Convert.ToByte(Value);
		}

		///<summary>
		/// Converts the value of this Megahertz to its equivalent unsigned 16-bit integer.
		///</summary>
		ushort IConvertible.ToUInt16(IFormatProvider a_FormatProvider)
		{
			return Convert.ToUInt16(Value);
		}

		///<summary>
		/// Converts the value of this Megahertz to its equivalent unsigned 32-bit integer.
		///</summary>
		uint IConvertible.ToUInt32(IFormatProvider a_FormatProvider)
		{
			return Convert.ToUInt32(Value);
		}

		///<summary>
		/// Converts the value of this Megahertz to its equivalent unsigned 64-bit integer.
		///</summary>
		ulong IConvertible.ToUInt64(IFormatProvider a_FormatProvider)
		{
			return Convert.ToUInt64(Value);
		}

		///<summary>
		/// Converts the value of this Megahertz to its equivalent single precision floating point number.
		///</summary>
		float IConvertible.ToSingle(IFormatProvider a_FormatProvider)
		{
			return Convert.ToSingle(Value);
		}

		///<summary>
		/// Converts the value of this Megahertz to its equivalent double precision floating point number.
		///</summary>
		double IConvertible.ToDouble(IFormatProvider a_FormatProvider)
		{
			return Convert.ToDouble(Value);
		}

		///<summary>
		/// Converts the value of this Megahertz to its equivalent decimal number.
		///</summary>
		decimal IConvertible.ToDecimal(IFormatProvider a_FormatProvider)
		{
			// NaN and infinities throw OverflowException.
			return Convert.ToDecimal(Value);
		}

		///<summary>
		/// Converts the value of this Megahertz to its equivalent DateTime.
		///</summary>
		DateTime IConvertible.ToDateTime(IFormatProvider a_FormatProvider)
		{
			// Convert.ToDateTime(double) always throws InvalidCastException.
			return Convert.ToDateTime(Value);
		}

		///<summary>
		/// Converts the value of this Megahertz to type conversionType.
		///</summary>
		object IConvertible.ToType(Type a_ConversionType, IFormatProvider a_FormatProvider)
		{
			// A boxed copy of this struct is passed, so the conversion cannot change this value.
			return ConversionHelper.ToType(this, a_ConversionType, a_FormatProvider);
		}
		#endregion
	}
}
