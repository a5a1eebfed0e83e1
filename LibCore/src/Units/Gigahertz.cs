using System;
using System.Globalization;
using System.ComponentModel;
using LibCore.Helpers;
namespace LibCore.Units
{
	/// <summary>
    /// A basic Gigahertz struct to store frequencies as Gigahertz (GHz)
    /// with implicit casting and operator overloading
    /// 
    /// Note that all values are always stored as Gigahertz, so when comparing objects
    /// comparing is done on a GHz base level. E.g. 1 GHz == 1000 MHz == 1000000 kHz
	/// </summary>
	/// 
	[Serializable]
	[TypeConverter(typeof(UnitConverter))]
	public struct Gigahertz : IComparable, IFormattable, IConvertible
	{
		#region Variables & Constants
		///<summary>
		/// Maximum Hertz value
		///</summary>
		public const double MaxValue = double.MaxValue;

		//<summary>
		///Minimum Hertz value
		///</summary>
		public const double MinValue = double.MinValue;
		
		///<summary>
		///NaN value
		///</summary>
		public const double NaN = double.NaN;
		#endregion
		
		

		#region Public Members
		///<summary>
		/// Storage value of this Gigahertz. Always stored as GHz
		///</summary>
		public double Value;
		#endregion
		
		

		#region Operator Overrides
		///<summary>
		/// implict convert from double to Gigahertz
		///</summary>
		public static implicit operator Gigahertz(double a_Value)
		{
			// Value is the only instance field, so assigning it fully initialises the struct.
			Gigahertz tempHertz;
			tempHertz.Value = a_Value;
			return tempHertz;
		}

		///<summary>
		/// implict convert from Gigahertz to double
		///</summary>
		public static implicit operator double(Gigahertz a_Value)
		{
			return a_Value.Value;
		}

		///<summary>
		/// implicit convert from Hertz to Gigahertz
		///</summary>
		public static implicit operator Gigahertz(Hertz a_Value)
		{
			Gigahertz tempHertz;
			// Hertz to gigahertz divides by 1e9, e.g. 2,400,000,000 Hz becomes 2.4 GHz.
			tempHertz.Value = a_Value.Value * 1e-9D;
			return tempHertz;
		}

		///<summary>
		/// implicit convert from Kilohertz to Gigahertz
		///</summary>
		public static implicit operator Gigahertz(Kilohertz a_Value)
		{
			Gigahertz tempHertz;
			// Kilohertz to gigahertz divides by one million, e.g. 2,400,000 kHz becomes 2.4 GHz.
			tempHertz.Value = a_Value.Value * (0.001D * 0.001D);
			return tempHertz;
		}

		///<summary>
		/// implicit convert Megahertz to Gigahertz
		///</summary>
		public static implicit operator Gigahertz(Megahertz a_Value)
		{
			Gigahertz tempHertz;
			// Megahertz to gigahertz divides by a thousand, e.g. 2400 MHz becomes 2.4 GHz.
			tempHertz.Value = a_Value.Value * 0.001D;
			return tempHertz;
		}
		#endregion

		
		
		#region NaN and infinity checking
		///<summary>
		/// checks to see if this Gigahertz is NaN
		///</summary>
		public bool IsNaN()
		{
			return(double.IsNaN(Value));
		}

		///<summary>
		/// checks to see if this Gigahertz is infinity (positive or negative)
		///</summary>
		public bool IsInfinity()
		{
			return(double.IsInfinity(Value));
		}

		///<summary>
		/// checks to see if this Gigahertz is negative infinity
		///</summary>
		public bool IsNegativeInfinity()
		{
			return(double.IsNegativeInfinity(Value));
		}

		///<summary>
		/// checks to see if this Gigahertz is positive infinity
		///</summary>
		public bool IsPositiveInfinity()
		{
			return(double.IsPositiveInfinity(Value));
		}
		#endregion




		#region Equality
		///<summary>
		/// inlined Gigahertz equality check
		///</summary>
		public static bool operator ==(Gigahertz a_LHS, Gigahertz a_RHS)
		{
			// The same 1e-12 tolerance as Megahertz, but in gigahertz it spans 0.001 Hz, so
			// Gigahertz equality is coarser in hertz terms.
			return Math.Abs(a_LHS.Value - a_RHS.Value) < 0.000000000001;
		}

		///<summary>
		/// inlined Gigahertz inequality check
		///</summary>
		public static bool operator !=(Gigahertz a_LHS, Gigahertz a_RHS)
		{
			return (!(a_LHS == a_RHS));
		}

		///<summary>
		/// inlined Gigahertz greater than check
		///</summary>
		public static bool operator > (Gigahertz a_LHS, Gigahertz a_RHS)
		{
			// The ordering operators compare raw doubles without the tolerance, so == and > can
			// both hold for one pair.
			return (a_LHS.Value > a_RHS.Value);
		}

		///<summary>
		/// inlined Gigahertz less than check
		///</summary>
		public static bool operator < (Gigahertz a_LHS, Gigahertz a_RHS)
		{
			return (a_LHS.Value < a_RHS.Value);
		}

		///<summary>
		/// inlined Gigahertz greater than or equal to check
		///</summary>
		public static bool operator >= (Gigahertz a_LHS, Gigahertz a_RHS)
		{
			return (a_LHS.Value >= a_RHS.Value);
		}

		///<summary>
		/// inlined Gigahertz less than or equal to check
		///</summary>
		public static bool operator <= (Gigahertz a_LHS, Gigahertz a_RHS)
		{
			return (a_LHS.Value <= a_RHS.Value);
		}
		#endregion
		

		
		#region Mathematric Operators
		///<summary>
		/// add one Gigahertz object to another. Models LHS + RHS
		///</summary>
		public static Gigahertz operator +(Gigahertz a_LHS, Gigahertz a_RHS)
		{
			Gigahertz tempHertz;
			tempHertz.Value = a_LHS.Value + a_RHS.Value;
			return tempHertz;
		}

		///<summary>
		/// subtract one Gigahertz object from another. Models LHS - RHS
		///</summary>

		public static Gigahertz operator -(Gigahertz a_LHS, Gigahertz a_RHS)
		{
			Gigahertz tempHertz;
			tempHertz.Value = a_LHS.Value - a_RHS.Value;
			return tempHertz;
		}

		///<summary>
		/// multiply one Gigahertz object to another. Models LHS * RHS
		///</summary>
		public static Gigahertz operator *(Gigahertz a_LHS, Gigahertz a_RHS)
		{
			Gigahertz tempHertz;
			// Raw multiplication, e.g. 2 GHz * 3 GHz gives 6. Division by zero yields an infinity
			// or NaN and never throws.
			tempHertz.Value = a_LHS.Value * a_RHS.Value;
			return tempHertz;
		}

		///<summary>
		/// divide one Gigahertz object by another. Models LHS / RHS
		///</summary>
		public static Gigahertz operator /(Gigahertz a_LHS, Gigahertz a_RHS)
		{
			Gigahertz tempHertz;
			tempHertz.Value = a_LHS.Value / a_RHS.Value;
			return tempHertz;
		}

		///<summary>
		/// unary positive operator
		///</summary>
		public static Gigahertz operator +(Gigahertz a_RHS)
		{
			// a_RHS is a copy, so the caller's operand is not changed.
			a_RHS.Value = +a_RHS.Value;
			return a_RHS;
		}

		///<summary>
		/// unary negative operator
		///</summary>
		public static Gigahertz operator -(Gigahertz a_RHS)
		{
			a_RHS.Value = -a_RHS.Value;
			return a_RHS;
		}

		///<summary>
		/// unary add one operator
		///</summary>
		public static Gigahertz operator ++(Gigahertz a_RHS)
		{
			// Steps by one stored unit, which is 1 GHz, or 1000 MHz.
			a_RHS.Value += 1.0D;
			return a_RHS;
		}

		///<summary>
		/// unary minus one operator
		///</summary>
		public static Gigahertz operator --(Gigahertz a_RHS)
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
			if(!(a_RHS is Gigahertz))
				return false;

			// Now we have to do a value comparison.
			return (Value == ((Gigahertz)a_RHS).Value);
		}

		///<summary>
		///Reimplemented from object
		///</summary>
		public override string ToString()
		{
			// NaN is written as an empty string, which Parse maps back to NaN.
			if(double.IsNaN(Value))
				return string.Empty;

			// The number uses the current culture, so reading it back needs the same culture.
			return (Value.ToString() + " " + UnitStrings.Table[(int)UnitStringTableIndex.GigahertzAbrv]);
		}

		///<summary>
		/// Pareses a string which has been formatted as a Gigahertz.
		/// e.g. "10 GHz", "999 ghz", "10 G"
		///</summary>
		public static LibCore.Units.Gigahertz Parse(string a_StringToParse)
		{
			// Remove all leading and trailing white space.
			a_StringToParse = a_StringToParse.Trim();

			// Unlike Megahertz.Parse, there is no leading-digit check, so "-1.5 GHz" reaches
			// double.Parse and parses.
			Gigahertz outHertz;

			// EmptyString ...
			if(ConversionHelper.IsEmptyString(a_StringToParse))
			{
				outHertz.Value = double.NaN;
				return(outHertz);
			}

			// kilo version
			if(a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.KilohertzAbrv]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Kilohertz]))
			{
				// The parsed Kilohertz is divided by one million, so a Kilohertz of 2,400,000
				// becomes 2.4 GHz.
				Kilohertz tempHertz = Kilohertz.Parse(a_StringToParse);
				return (Gigahertz)tempHertz;
			}

			// giga version
			if(a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.GigahertzAbrv]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Gigahertz]))
			{
				string temp = UnitStrings.RemoveUnitString(a_StringToParse);
				// The remainder after the suffix is stripped must be a number in the current
				// culture, or FormatException is thrown.
				outHertz.Value = double.Parse(temp);
				return(outHertz);
			}

			// mega version
			if(a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.MegahertzAbrv]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Megahertz]))
			{
				// Delegates to Megahertz.Parse, which returns NaN for text not starting with a
				// digit, so "-500 MHz" gives NaN here. Otherwise 2400 MHz becomes 2.4 GHz.
				Megahertz tempHertz = Megahertz.Parse(a_StringToParse);
				return (Gigahertz)tempHertz;
			}

			// hertz version
			if(a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.HertzAbrv]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Hertz]))
			{
				// Checked last. If the hertz suffix is the tail of the other unit suffixes,
				// testing it earlier would catch those strings.
				Hertz tempHertz = Hertz.Parse(a_StringToParse);
				return (Gigahertz)tempHertz;
			}

			// No ending so assume we passed in a string number
			outHertz.Value = double.Parse(a_StringToParse);
			return(outHertz);
		}

		///<summary>
		/// Overloaded method for parsing formatted text into a Gigahertz. e.g "10 GHz"
		/// To specify how the string is parsed you can specify this by giving the provider
		///</summary>
		public static LibCore.Units.Gigahertz Parse(string a_StringToParse, IFormatProvider a_FormatProvider)
		{
			Gigahertz outHertz;
			// These overloads neither trim nor strip a unit suffix, and empty text throws rather
			// than giving NaN.
			outHertz.Value = double.Parse(a_StringToParse, a_FormatProvider);
			return outHertz;
		}
		
		///<summary>
		/// Overloaded method for parsing formatted text into a Gigahertz. e.g "10 GHz"
		/// To specify how the string is parsed you can specify this by giving the number styles eg integer, hex, sientific etc.
		///</summary>
		public static LibCore.Units.Gigahertz Parse(string a_StringToParse, NumberStyles a_NumberStyles)
		{
			Gigahertz outHertz;
			outHertz.Value = double.Parse(a_StringToParse, a_NumberStyles);
			return outHertz;
		}

		///<summary>
		/// Overloaded method for parsing formatted text into a Gigahertz. e.g "10 GHz"
		/// To specify how the string is parsed you can specify this by giving
		/// the number styles eg integer, hex, sientific etc and a format provider
		///</summary>
		public static LibCore.Units.Gigahertz Parse(string a_StringToParse, NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider)
		{
			Gigahertz outHertz;
			outHertz.Value = double.Parse(a_StringToParse, a_NumberStyles, a_FormatProvider);
			return outHertz;
		}
		#endregion




		#region IComparible
		///<summary>
		/// implemented from IComparible. you can now use a Gigahertz in a sort function
		///</summary>
		public int CompareTo(object a_RHS)
		{
			// Check to see if we have integrity
			if(!(a_RHS is Gigahertz))
			{
				ArgumentException ae = new ArgumentException("Given object is not a Gigahertz.");
				// Logged before it is thrown so the failure is recorded even if a sort swallows
				// it.
				Log.Error("Throwing ArgumentException in CompareTo().", ae);
				throw ae;
			}

			// If comparing a Gigahertz with NaN, the object is still greater
			Gigahertz compareHertz = (Gigahertz)a_RHS;

			// Two NaN values compare equal, and a single NaN sorts below every number, which keeps
			// the ordering consistent for sorting.
			if (double.IsNaN(compareHertz.Value))
				return double.IsNaN(Value) ? 0 : 1;

			if (double.IsNaN(Value))
				return -1;

			// Checked before the exact < and > tests, so whatever ComparisonHelper counts as equal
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
		/// Provides the ability to convert a Gigahertz to a string in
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
			return Convert.GetTypeCode(Value);
		}

		///<summary>
		/// Converts the value of this Gigahertz to its equivalent Boolean.
		///</summary>
		bool IConvertible.ToBoolean(IFormatProvider a_FormatProvider)
		{
			// Any non-zero value, NaN included, converts to true.
			return Convert.ToBoolean(Value);
		}

		///<summary>
		/// Converts the value of this Gigahertz to its equivalent 8-bit signed integer.
		///</summary>
		sbyte IConvertible.ToSByte(IFormatProvider a_FormatProvider)
		{
			return Convert.ToSByte(Value);
		}

		///<summary>
		/// Converts the value of this Gigahertz to its equivalent character.
		///</summary>
		char IConvertible.ToChar(IFormatProvider a_FormatProvider)
		{
			// Convert.ToChar(double) always throws InvalidCastException.
			return Convert.ToChar(Value);
		}

		///<summary>
		/// Converts the value of this Gigahertz to its equivalent signed 16-bit integer.
		///</summary>
		short IConvertible.ToInt16(IFormatProvider a_FormatProvider)
		{
			return Convert.ToInt16(Value);
		}

		///<summary>
		/// Converts the value of this Gigahertz to its equivalent signed 32-bit integer.
		///</summary>
		int IConvertible.ToInt32(IFormatProvider a_FormatProvider)
		{
			// Convert rounds half to even, e.g. 2.5 becomes 2. Out-of-range values and NaN throw
			// OverflowException.
			return Convert.ToInt32(Value);
		}

		///<summary>
		/// Converts the value of this Gigahertz to its equivalent signed 64-bit integer.
		///</summary>
		long IConvertible.ToInt64(IFormatProvider a_FormatProvider)
		{
			return Convert.ToInt64(Value);
		}

		///<summary>
		/// Converts the value of this Gigahertz to its equivalent 8-bit unsigned integer.
		///</summary>
		byte IConvertible.ToByte(IFormatProvider a_FormatProvider)
		{
			return Convert.ToByte(Value);
		}

		///<summary>
		/// Converts the value of this Gigahertz to its equivalent unsigned 16-bit integer.
		///</summary>
		ushort IConvertible.ToUInt16(IFormatProvider a_FormatProvider)
		{
			return Convert.ToUInt16(Value);
		}

		///<summary>
		/// Converts the value of this Gigahertz to its equivalent unsigned 32-bit integer.
		///</summary>
		uint IConvertible.ToUInt32(IFormatProvider a_FormatProvider)
		{
			return Convert.ToUInt32(Value);
		}

		///<summary>
		/// Converts the value of this Gigahertz to its equivalent unsigned 64-bit integer.
		///</summary>
		ulong IConvertible.ToUInt64(IFormatProvider a_FormatProvider)
		{
			return Convert.ToUInt64(Value);
		}

		///<summary>
		/// Converts the value of this Gigahertz to its equivalent single precision floating point number.
		///</summary>
		float IConvertible.ToSingle(IFormatProvider a_FormatProvider)
		{
			return Convert.ToSingle(Value);
		}

		///<summary>
		/// Converts the value of this Gigahertz to its equivalent double precision floating point number.
		///</summary>
		double IConvertible.ToDouble(IFormatProvider a_FormatProvider)
		{
			return Convert.ToDouble(Value);
		}

		///<summary>
		/// Converts the value of this Gigahertz to its equivalent decimal number.
		///</summary>
		decimal IConvertible.ToDecimal(IFormatProvider a_FormatProvider)
		{
			// NaN and infinities throw OverflowException.
			return Convert.ToDecimal(Value);
		}

		///<summary>
		/// Converts the value of this Gigahertz to its equivalent DateTime.
		///</summary>
		DateTime IConvertible.ToDateTime(IFormatProvider a_FormatProvider)
		{
			// Convert.ToDateTime(double) always throws InvalidCastException.
			return Convert.ToDateTime(Value);
		}

		///<summary>
		/// Converts the value of this Gigahertz to type conversionType.
		///</summary>
		object IConvertible.ToType(Type a_ConversionType, IFormatProvider a_FormatProvider)
		{
			// A boxed copy of this struct is passed, so this value cannot be changed by the
			// conversion.
			return ConversionHelper.ToType(this, a_ConversionType, a_FormatProvider);
		}
		#endregion
	}
}
