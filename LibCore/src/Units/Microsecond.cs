using System;
using System.Globalization;
using LibCore.Units;
namespace LibCore.Units
{
	/// <summary>
	/// Microsecond
	/// </summary>
	[Serializable]
	[System.ComponentModel.TypeConverter(typeof(UnitConverter))]
	public struct Microsecond : IComparable, IFormattable, IConvertible
	{
	#region Implicit Cast

		/// <summary>
		/// Implicitly creates a new Microsecond from a double.
		/// </summary>
		/// <param name="a_Value">Value to create new Microsecond from.</param>
		/// <returns>New Microsecond.</returns>
		public static implicit operator Microsecond(double a_Value)
		{
			// Value is the only field, so setting it makes this uninitialised local definitely
			// assigned. A new field would have to be set at every such site or the code stops
			// compiling. Any double is taken as microseconds, which is what lets Parse return a
			// bare double.
			Microsecond l_Microsecond;
			l_Microsecond.Value = a_Value;
			return l_Microsecond;
		}

		/// <summary>
		/// Explicitly converts a Microsecond to a double.
		/// </summary>
		/// <param name="a_Value">Microsecond value to convert.</param>
		/// <returns>Converted double value.</returns>
		public static explicit operator double(Microsecond a_Value)
		{
			return a_Value.Value;
		}

		/// <summary>
		/// Explicitly converts a Microsecond to a float.
		/// </summary>
		/// <param name="a_Value">Microsecond value to convert.</param>
		/// <returns>Converted float value.</returns>
		public static explicit operator float(Microsecond a_Value)
		{
			// Narrowing to float keeps about seven significant digits: 16777217 µs becomes
			// 16777216.
			return (float)a_Value.Value;
		}

		/// <summary>
		/// Explicitly creates a new Microsecond from a Nanosecond.
		/// </summary>
		/// <param name="a_Value">Value to create new Microsecond from.</param>
		/// <returns>New Microsecond.</returns>
		public static explicit operator Microsecond(Nanosecond a_Value)
		{
			Microsecond l_Microsecond;
			// 1500 ns × 0.001 = 1.5 µs. Because 0.001 is not exact in binary, this can differ from
			// dividing by 1000 in the last bit.
			l_Microsecond.Value = a_Value.Value * 0.001;
			return l_Microsecond;
		}

		/// <summary>
		/// Explicitly creates a new Microsecond from a Millisecond.
		/// </summary>
		/// <param name="a_Value">Value to create new Microsecond from.</param>
		/// <returns>New Microsecond.</returns>
		public static explicit operator Microsecond(Millisecond a_Value)
		{
			Microsecond l_Microsecond;
			// 2.5 ms × 1000 = 2500 µs.
			l_Microsecond.Value = a_Value.Value * 1000.0;
			return l_Microsecond;
		}

		/// <summary>
		/// Explicitly creates a new Microsecond from a Second.
		/// </summary>
		/// <param name="a_Value">Value to create new Microsecond from.</param>
		/// <returns>New Microsecond.</returns>
		public static explicit operator Microsecond(Second a_Value)
		{
			Microsecond l_Microsecond;
			// 0.25 s × 1,000,000 = 250000 µs.
			l_Microsecond.Value = a_Value.Value * 1000000.0;
			return l_Microsecond;
		}

	#endregion

	#region System Methods

		/// <summary>
		/// Checks if the Value equals the constant NaN.
		/// </summary>
		/// <returns>True if equal.</returns>
		public bool IsNaN()
		{
			return double.IsNaN(Value);
		}

		/// <summary>
		/// Checks if the Value equals the constant NegativeInfinity or PositiveInfinity.
		/// </summary>
		/// <returns>True if equal.</returns>
		public bool IsInfinity()
		{
			return double.IsInfinity(Value);
		}

		/// <summary>
		/// Checks if the Value equals the constant NegativeInfinity.
		/// </summary>
		/// <returns>True if equal.</returns>
		public bool IsNegativeInfinity()
		{
			return double.IsNegativeInfinity(Value);
		}

		/// <summary>
		/// Checks if the Value equals the constant PositiveInfinity.
		/// </summary>
		/// <returns>True if equal.</returns>
		public bool IsPositiveInfinity()
		{
			return double.IsPositiveInfinity(Value);
		}

		/// <summary>
		/// Checks if the given object is a Microsecond with exactly the same value.
		/// </summary>
		/// <param name="a_RHS">Object to compare with.</param>
		/// <returns>True if equal.</returns>
		public override bool Equals(object a_RHS)
		{
			if (a_RHS == null)
			{
				return false;
			}
			if (!(a_RHS is Microsecond))
			{
				return false;
			}
			// This is an exact comparison, while the == operator allows a 1e-12 difference. NaN is
			// never equal here, because NaN == NaN is false.
			return Value == ((Microsecond)a_RHS).Value;
		}

		/// <summary>
		/// Returns the value followed by the unit, or an empty string for NaN.
		/// </summary>
		/// <returns>String representation.</returns>
		public override string ToString()
		{
			if (double.IsNaN(Value))
			{
				return string.Empty;
			}
			// Value.ToString() uses the current thread culture, so the decimal separator follows
			// machine settings. Parse(string) reads with the same culture.
			return Value.ToString() + " " + UnitStrings.Table[62];
		}

	#endregion

	#region Parsing

		/// <summary>
		/// Parses a string, converting from a time unit given as suffix.
		/// </summary>
		/// <param name="a_StringToParse">String to parse.</param>
		/// <returns>New Microsecond.</returns>
		public static Microsecond Parse(string a_StringToParse)
		{
			// A null argument throws NullReferenceException here. Trimming first lets a trailing
			// space after the unit still match the suffix tests.
			a_StringToParse = a_StringToParse.Trim();

			if (a_StringToParse.EndsWith(UnitStrings.Table[59]) || a_StringToParse.EndsWith(UnitStrings.Table[60]))
			{
				// The whole text, suffix included, goes to Nanosecond.Parse. The explicit cast
				// then scales it by 0.001.
				return (Microsecond)Nanosecond.Parse(a_StringToParse);
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[61]) || a_StringToParse.EndsWith(UnitStrings.Table[62]))
			{
				Microsecond l_Microsecond;
				// The suffix is stripped before the number is read in the current culture.
				l_Microsecond.Value = double.Parse(UnitStrings.RemoveUnitString(a_StringToParse));
				return l_Microsecond;
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[63]) || a_StringToParse.EndsWith(UnitStrings.Table[64]))
			{
				// This is scaled by 1000 through the explicit Millisecond cast.
				return (Microsecond)Millisecond.Parse(a_StringToParse);
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[65]) || a_StringToParse.EndsWith(UnitStrings.Table[66]))
			{
				// This is scaled by 1,000,000 through the explicit Second cast.
				return (Microsecond)Second.Parse(a_StringToParse);
			}

			// Text with none of the listed suffixes is read as a plain count of microseconds. Text
			// that is not a number throws FormatException.
			return double.Parse(a_StringToParse);
		}

		/// <summary>
		/// Parses a number using the given format provider.
		/// </summary>
		/// <param name="a_StringToParse">String to parse.</param>
		/// <param name="a_FormatProvider">Format provider.</param>
		/// <returns>New Microsecond.</returns>
		public static Microsecond Parse(string a_StringToParse, IFormatProvider a_FormatProvider)
		{
			Microsecond l_Microsecond;
			// These overloads accept no unit suffix and always take the number as microseconds.
			l_Microsecond.Value = double.Parse(a_StringToParse, a_FormatProvider);
			return l_Microsecond;
		}

		/// <summary>
		/// Parses a number using the given number styles.
		/// </summary>
		/// <param name="a_StringToParse">String to parse.</param>
		/// <param name="a_NumberStyles">Number styles.</param>
		/// <returns>New Microsecond.</returns>
		public static Microsecond Parse(string a_StringToParse, NumberStyles a_NumberStyles)
		{
			Microsecond l_Microsecond;
			l_Microsecond.Value = double.Parse(a_StringToParse, a_NumberStyles);
			return l_Microsecond;
		}

		/// <summary>
		/// Parses a number using the given number styles and format provider.
		/// </summary>
		/// <param name="a_StringToParse">String to parse.</param>
		/// <param name="a_NumberStyles">Number styles.</param>
		/// <param name="a_FormatProvider">Format provider.</param>
		/// <returns>New Microsecond.</returns>
		public static Microsecond Parse(string a_StringToParse, NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider)
		{
			Microsecond l_Microsecond;
			l_Microsecond.Value = double.Parse(a_StringToParse, a_NumberStyles, a_FormatProvider);
			return l_Microsecond;
		}

	#endregion

	#region IComparable

		/// <summary>
		/// Compares this instance with another Microsecond.
		/// </summary>
		/// <param name="a_RHS">Object to compare with.</param>
		/// <returns>-1, 0 or 1.</returns>
		public int CompareTo(object a_RHS)
		{
			if (a_RHS == null)
			{
				// A null reference sorts before any Microsecond, as IComparable requires.
				return 1;
			}

			if (!(a_RHS is Microsecond))
			{
				ArgumentException l_ArgumentException = new ArgumentException("Given object is not a Microsecond.");
				Log.Error("Throwing ArgumentException in CompareTo().", l_ArgumentException);
				throw l_ArgumentException;
			}

			Microsecond l_RHS = (Microsecond)a_RHS;

			// Values the helper judges equal return 0 before the strict < and > tests run.
			if (LibCore.Helpers.ComparisonHelper.Equal(Value, l_RHS.Value))
			{
				return 0;
			}
			if (Value < l_RHS.Value)
			{
				return -1;
			}
			if (Value > l_RHS.Value)
			{
				return 1;
			}

			// This is reached only when the helper reports a difference yet neither < nor > holds.
			// For doubles, that needs a NaN on one side or exactly equal values.
			return Value.CompareTo(l_RHS.Value);
		}

	#endregion

	#region IFormattable

		/// <summary>
		/// Formats the value, or returns an empty string for NaN.
		/// </summary>
		/// <param name="a_Format">Format.</param>
		/// <param name="a_FormatProvider">Format provider.</param>
		/// <returns>Formatted value.</returns>
		public string ToString(string a_Format, IFormatProvider a_FormatProvider)
		{
			if (double.IsNaN(Value))
			{
				return string.Empty;
			}
			// Unlike ToString(), this overload appends no unit, so the output is a bare number.
			return Value.ToString(a_Format, a_FormatProvider);
		}

		/// <summary>
		/// Formats the value, or returns an empty string for NaN.
		/// </summary>
		/// <param name="a_Format">Format.</param>
		/// <returns>Formatted value.</returns>
		public string ToString(string a_Format)
		{
			if (double.IsNaN(Value))
			{
				return string.Empty;
			}
			return Value.ToString(a_Format);
		}

		/// <summary>
		/// Returns the same as ToString().
		/// </summary>
		/// <param name="a_FormatProvider">Format provider.</param>
		/// <returns>String representation.</returns>
		public string ToString(IFormatProvider a_FormatProvider)
		{
			// The provider is not passed on, so the result uses the current culture and carries
			// the unit suffix.
			return ToString();
		}

	#endregion

	#region IConvertible

		public TypeCode GetTypeCode()
		{
			// Value is a double, so this is TypeCode.Double.
			return Convert.GetTypeCode(Value);
		}

		sbyte IConvertible.ToSByte(IFormatProvider a_FormatProvider)
		{
			// The integer Convert calls round to nearest with ties to even (2.5 gives 2, 3.5 gives
			// 4). They throw OverflowException for NaN, infinity or out-of-range values.
			return Convert.ToSByte(Value);
		}

		short IConvertible.ToInt16(IFormatProvider a_FormatProvider)
		{
			return Convert.ToInt16(Value);
		}

		int IConvertible.ToInt32(IFormatProvider a_FormatProvider)
		{
			return Convert.ToInt32(Value);
		}

		long IConvertible.ToInt64(IFormatProvider a_FormatProvider)
		{
			return Convert.ToInt64(Value);
		}

		byte IConvertible.ToByte(IFormatProvider a_FormatProvider)
		{
			return Convert.ToByte(Value);
		}

		ushort IConvertible.ToUInt16(IFormatProvider a_FormatProvider)
		{
			return Convert.ToUInt16(Value);
		}

		uint IConvertible.ToUInt32(IFormatProvider a_FormatProvider)
		{
			return Convert.ToUInt32(Value);
		}

		ulong IConvertible.ToUInt64(IFormatProvider a_FormatProvider)
		{
			return Convert.ToUInt64(Value);
		}

		float IConvertible.ToSingle(IFormatProvider a_FormatProvider)
		{
			return Convert.ToSingle(Value);
		}

		double IConvertible.ToDouble(IFormatProvider a_FormatProvider)
		{
			return Convert.ToDouble(Value);
		}

		decimal IConvertible.ToDecimal(IFormatProvider a_FormatProvider)
		{
			// This throws OverflowException for NaN, infinity or magnitudes beyond the decimal
			// range.
			return Convert.ToDecimal(Value);
		}

		bool IConvertible.ToBoolean(IFormatProvider a_FormatProvider)
		{
			// Any nonzero value, NaN included, gives true.
			return Convert.ToBoolean(Value);
		}

		char IConvertible.ToChar(IFormatProvider a_FormatProvider)
		{
			// Convert.ToChar and Convert.ToDateTime do not accept a double and throw
			// InvalidCastException.
			return Convert.ToChar(Value);
		}

		DateTime IConvertible.ToDateTime(IFormatProvider a_FormatProvider)
		{
			return Convert.ToDateTime(Value);
		}

		object IConvertible.ToType(Type a_ConversionType, IFormatProvider a_FormatProvider)
		{
			return ConversionHelper.ToType(this, a_ConversionType, a_FormatProvider);
		}

	#endregion

	#region Operators

		/// <summary>
		/// ==
		/// </summary>
		/// <param name="a_LHS">Left Hand Side</param>
		/// <param name="a_RHS">Right Hand Side</param>
		/// <returns>True if equal.</returns>
		public static bool operator == (Microsecond a_LHS, Microsecond a_RHS)
		{
			// This is an absolute tolerance in microseconds: 1.0 and 1.0000000000005 compare
			// equal. A NaN on either side makes this false, so != is then true.
			return Math.Abs(a_LHS.Value - a_RHS.Value) < 1e-12;
		}

		/// <summary>
		/// !=
		/// </summary>
		/// <param name="a_LHS">Left Hand Side</param>
		/// <param name="a_RHS">Right Hand Side</param>
		/// <returns>True if not equal.</returns>
		public static bool operator != (Microsecond a_LHS, Microsecond a_RHS)
		{
			return !(a_LHS == a_RHS);
		}

		/// <summary>
		/// >
		/// </summary>
		/// <param name="a_LHS">Left Hand Side</param>
		/// <param name="a_RHS">Right Hand Side</param>
		/// <returns>True if lhs is greater than rhs.</returns>
		public static bool operator >(Microsecond a_LHS, Microsecond a_RHS)
		{
			return a_LHS.Value > a_RHS.Value;
		}

		/// <summary>
		/// <
		/// </summary>
		/// <param name="a_LHS">Left Hand Side</param>
		/// <param name="a_RHS">Right Hand Side</param>
		/// <returns>True if lhs is less than rhs.</returns>
		public static bool operator <(Microsecond a_LHS, Microsecond a_RHS)
		{
			return a_LHS.Value < a_RHS.Value;
		}

		/// <summary>
		/// >=
		/// </summary>
		/// <param name="a_LHS">Left Hand Side</param>
		/// <param name="a_RHS">Right Hand Side</param>
		/// <returns>True if lhs is greater than or equal to rhs.</returns>
		public static bool operator >=(Microsecond a_LHS, Microsecond a_RHS)
		{
			return a_LHS.Value >= a_RHS.Value;
		}

		/// <summary>
		/// <=
		/// </summary>
		/// <param name="a_LHS">Left Hand Side</param>
		/// <param name="a_RHS">Right Hand Side</param>
		/// <returns>True if lhs is less than or equal to rhs.</returns>
		public static bool operator <=(Microsecond a_LHS, Microsecond a_RHS)
		{
			return a_LHS.Value <= a_RHS.Value;
		}

		/// <summary>
		/// +lhs+rhs
		/// </summary>
		/// <param name="a_LHS">lhs</param>
		/// <param name="a_RHS">rhs</param>
		/// <returns>lhs+rhs</returns>
		public static Microsecond operator +(Microsecond a_LHS, Microsecond a_RHS)
		{
			Microsecond l_Microsecond;
			l_Microsecond.Value = a_LHS.Value + a_RHS.Value;
			return l_Microsecond;
		}

		/// <summary>
		/// -lhs-rhs
		/// </summary>
		/// <param name="a_LHS">lhs</param>
		/// <param name="a_RHS">rhs</param>
		/// <returns>lhs-rhs</returns>
		public static Microsecond operator -(Microsecond a_LHS, Microsecond a_RHS)
		{
			Microsecond l_Microsecond;
			l_Microsecond.Value = a_LHS.Value - a_RHS.Value;
			return l_Microsecond;
		}

		/// <summary>
		/// *lhs*rhs
		/// </summary>
		/// <param name="a_LHS">lhs</param>
		/// <param name="a_RHS">rhs</param>
		/// <returns>lhs*rhs</returns>
		public static Microsecond operator *(Microsecond a_LHS, Microsecond a_RHS)
		{
			Microsecond l_Microsecond;
			l_Microsecond.Value = a_LHS.Value * a_RHS.Value;
			return l_Microsecond;
		}

		/// <summary>
		/// /lhs/rhs
		/// </summary>
		/// <param name="a_LHS">lhs</param>
		/// <param name="a_RHS">rhs</param>
		/// <returns>lhs/rhs</returns>
		public static Microsecond operator /(Microsecond a_LHS, Microsecond a_RHS)
		{
			Microsecond l_Microsecond;
			// Division follows IEEE rules and never throws: a nonzero value over 0 gives infinity,
			// and 0 over 0 gives NaN.
			l_Microsecond.Value = a_LHS.Value / a_RHS.Value;
			return l_Microsecond;
		}

		/// <summary>
		/// +rhs
		/// </summary>
		/// <param name="a_RHS">Right Hand Side</param>
		/// <returns>+rhs</returns>
		public static Microsecond operator +(Microsecond a_RHS)
		{
			a_RHS.Value = +a_RHS.Value;
			return a_RHS;
		}

		/// <summary>
		/// -rhs
		/// </summary>
		/// <param name="a_RHS">Right Hand Side</param>
		/// <returns>-rhs</returns>
		public static Microsecond operator -(Microsecond a_RHS)
		{
			// a_RHS is a copy of the struct, so changing it leaves the caller's operand untouched.
			a_RHS.Value = -a_RHS.Value;
			return a_RHS;
		}

		/// <summary>
		/// ++rhs
		/// </summary>
		/// <param name="a_RHS">Right Hand Side</param>
		/// <returns>rhs+1</returns>
		public static Microsecond operator ++(Microsecond a_RHS)
		{
			// This adds one microsecond. C# assigns the result back to the variable in both prefix
			// and postfix use.
			a_RHS.Value = a_RHS.Value + 1;
			return a_RHS;
		}

		/// <summary>
		/// --rhs
		/// </summary>
		/// <param name="a_RHS">Right Hand Side</param>
		/// <returns>rhs-1</returns>
		public static Microsecond operator --(Microsecond a_RHS)
		{
			a_RHS.Value = a_RHS.Value - 1;
			return a_RHS;
		}

	#endregion

	#region Constants

		/// <summary>
		/// These are plain doubles. Assigning one to a Microsecond goes through the implicit cast.
		/// </summary>
		public const double NaN = double.NaN;
		public const double MaxValue = double.MaxValue;
		public const double MinValue = double.MinValue;

	#endregion

	#region Public Members

		/// <summary>
		/// Value
		/// </summary>
		public double Value;

	#endregion

	}
}
