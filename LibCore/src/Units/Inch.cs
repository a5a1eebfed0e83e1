using System;
using System.Globalization;
using LibCore.Helpers;
using LibCore.Units;
namespace LibCore.Units
{
	/// <summary>
	/// Inch
	/// </summary>
	[Serializable]
	[System.ComponentModel.TypeConverter(typeof(UnitConverter))]
	public struct Inch : IComparable, IFormattable, IConvertible
	{
	#region Implicit Cast

		/// <summary>
		/// Implicitly creates a new Inch from a double.
		/// </summary>
		/// <param name="a_Value">Value to create new Inch from.</param>
		/// <returns>New Inch.</returns>
		public static implicit operator Inch(double a_Value)
		{
			// Value is the only field, so setting it makes this uninitialised local definitely
			// assigned. A new field would have to be set at every such site or the code stops
			// compiling. Any double is taken as inches, which is what lets Parse return a bare
			// double or double.NaN.
			Inch l_Inch;
			l_Inch.Value = a_Value;
			return l_Inch;
		}

		/// <summary>
		/// Explicitly converts a Inch to a double.
		/// </summary>
		/// <param name="a_Value">Inch value to convert.</param>
		/// <returns>Converted double value.</returns>
		public static explicit operator double(Inch a_Value)
		{
			return a_Value.Value;
		}

		/// <summary>
		/// Explicitly creates a new Inch from a Foot.
		/// </summary>
		/// <param name="a_Value">Value to create new Inch from.</param>
		/// <returns>New Inch.</returns>
		public static explicit operator Inch(Foot a_Value)
		{
			Inch l_Inch;
			// 1 ft = 12 in, so 2.5 ft gives 30 in.
			l_Inch.Value = a_Value.Value * 12.0;
			return l_Inch;
		}

		/// <summary>
		/// Explicitly creates a new Inch from a Yard.
		/// </summary>
		/// <param name="a_Value">Value to create new Inch from.</param>
		/// <returns>New Inch.</returns>
		public static explicit operator Inch(Yard a_Value)
		{
			Inch l_Inch;
			// 1 yd = 3 ft = 36 in.
			l_Inch.Value = a_Value.Value * 36.0;
			return l_Inch;
		}

		/// <summary>
		/// Explicitly creates a new Inch from a Mile.
		/// </summary>
		/// <param name="a_Value">Value to create new Inch from.</param>
		/// <returns>New Inch.</returns>
		public static explicit operator Inch(Mile a_Value)
		{
			Inch l_Inch;
			// 1 mile = 5280 ft × 12 = 63360 in.
			l_Inch.Value = a_Value.Value * 63360.0;
			return l_Inch;
		}

		/// <summary>
		/// Explicitly creates a new Inch from a Millimeter.
		/// </summary>
		/// <param name="a_Value">Value to create new Inch from.</param>
		/// <returns>New Inch.</returns>
		public static explicit operator Inch(Millimeter a_Value)
		{
			Inch l_Inch;
			// The factor is 1/25.4, since an inch is exactly 25.4 mm, so 25.4 mm gives 1 in up to
			// rounding.
			l_Inch.Value = a_Value.Value * 0.03937007874015748;
			return l_Inch;
		}

		/// <summary>
		/// Explicitly creates a new Inch from a Centimeter.
		/// </summary>
		/// <param name="a_Value">Value to create new Inch from.</param>
		/// <returns>New Inch.</returns>
		public static explicit operator Inch(Centimeter a_Value)
		{
			Inch l_Inch;
			// The factor is 1/2.54, so 2.54 cm gives 1 in up to rounding.
			l_Inch.Value = a_Value.Value * 0.39370078740157477;
			return l_Inch;
		}

		/// <summary>
		/// Explicitly creates a new Inch from a Meter.
		/// </summary>
		/// <param name="a_Value">Value to create new Inch from.</param>
		/// <returns>New Inch.</returns>
		public static explicit operator Inch(Meter a_Value)
		{
			Inch l_Inch;
			// The factor is 1/0.0254, so 1 m gives about 39.37 in.
			l_Inch.Value = a_Value.Value * 39.37007874015748;
			return l_Inch;
		}

		/// <summary>
		/// Explicitly creates a new Inch from a Kilometer.
		/// </summary>
		/// <param name="a_Value">Value to create new Inch from.</param>
		/// <returns>New Inch.</returns>
		public static explicit operator Inch(Kilometer a_Value)
		{
			Inch l_Inch;
			// This is 1000 times the metre factor, so 1 km gives about 39370.08 in.
			l_Inch.Value = a_Value.Value * 39370.07874015748;
			return l_Inch;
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
		/// Checks if the given object is an Inch with exactly the same value.
		/// </summary>
		/// <param name="a_RHS">Object to compare with.</param>
		/// <returns>True if equal.</returns>
		public override bool Equals(object a_RHS)
		{
			if (a_RHS == null)
			{
				return false;
			}
			if (!(a_RHS is Inch))
			{
				return false;
			}
			// This is an exact comparison, while the == operator allows a 1e-12 difference. NaN is
			// never equal here, because NaN == NaN is false.
			return Value == ((Inch)a_RHS).Value;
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
			// Value.ToString() uses the current thread culture. The suffix appended here is one of
			// those the inch branch of Parse accepts, so formatted text reads back as inches.
			return Value.ToString() + " " + UnitStrings.Table[39];
		}

	#endregion

	#region Parsing

		/// <summary>
		/// Parses a string, converting from a length unit given as suffix.
		/// An empty string gives NaN.
		/// </summary>
		/// <param name="a_StringToParse">String to parse.</param>
		/// <returns>New Inch.</returns>
		public static Inch Parse(string a_StringToParse)
		{
			// A null argument throws NullReferenceException here. Trimming first lets a trailing
			// space after the unit still match the suffix tests.
			a_StringToParse = a_StringToParse.Trim();

			if (ConversionHelper.IsEmptyString(a_StringToParse))
			{
				// Empty text reads back as NaN, matching the empty string ToString returns for
				// NaN.
				return double.NaN;
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[30]) || a_StringToParse.EndsWith(UnitStrings.Table[31]))
			{
				// The whole text, suffix included, goes to Millimeter.Parse. The explicit cast
				// then multiplies by 1/25.4.
				return (Inch)Millimeter.Parse(a_StringToParse);
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[32]) || a_StringToParse.EndsWith(UnitStrings.Table[33]))
			{
				// This is scaled by 1/2.54 through the explicit Centimeter cast.
				return (Inch)Centimeter.Parse(a_StringToParse);
			}

			// Kilometer has to be tested before Meter, as its suffix ends like the Meter one.
			if (a_StringToParse.EndsWith(UnitStrings.Table[36]) || a_StringToParse.EndsWith(UnitStrings.Table[37]))
			{
				// This is scaled by about 39370.08 per kilometre through the explicit cast.
				return (Inch)Kilometer.Parse(a_StringToParse);
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[34]) || a_StringToParse.EndsWith(UnitStrings.Table[35]))
			{
				// This is scaled by about 39.37 per metre through the explicit cast.
				return (Inch)Meter.Parse(a_StringToParse);
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[38]) || a_StringToParse.EndsWith(UnitStrings.Table[39]) || a_StringToParse.EndsWith(UnitStrings.Table[40]))
			{
				Inch l_Inch;
				// The suffix is stripped before the number is read in the current culture.
				l_Inch.Value = double.Parse(UnitStrings.RemoveUnitString(a_StringToParse));
				return l_Inch;
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[41]) || a_StringToParse.EndsWith(UnitStrings.Table[42]) || a_StringToParse.EndsWith(UnitStrings.Table[43]))
			{
				// This is scaled by 12 through the explicit Foot cast.
				return (Inch)Foot.Parse(a_StringToParse);
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[44]) || a_StringToParse.EndsWith(UnitStrings.Table[45]))
			{
				// This is scaled by 36 through the explicit Yard cast.
				return (Inch)Yard.Parse(a_StringToParse);
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[46]) || a_StringToParse.EndsWith(UnitStrings.Table[47]) || a_StringToParse.EndsWith(UnitStrings.Table[48]))
			{
				// This is scaled by 63360 through the explicit Mile cast.
				return (Inch)Mile.Parse(a_StringToParse);
			}

			// Text with none of the listed suffixes is read as a plain count of inches. Text that
			// is not a number throws FormatException.
			return double.Parse(a_StringToParse);
		}

		/// <summary>
		/// Parses a number using the given format provider.
		/// </summary>
		/// <param name="a_StringToParse">String to parse.</param>
		/// <param name="a_FormatProvider">Format provider.</param>
		/// <returns>New Inch.</returns>
		public static Inch Parse(string a_StringToParse, IFormatProvider a_FormatProvider)
		{
			Inch l_Inch;
			// These overloads accept no unit suffix and take the number as inches. Empty text
			// throws FormatException here rather than giving NaN.
			l_Inch.Value = double.Parse(a_StringToParse, a_FormatProvider);
			return l_Inch;
		}

		/// <summary>
		/// Parses a number using the given number styles.
		/// </summary>
		/// <param name="a_StringToParse">String to parse.</param>
		/// <param name="a_NumberStyles">Number styles.</param>
		/// <returns>New Inch.</returns>
		public static Inch Parse(string a_StringToParse, NumberStyles a_NumberStyles)
		{
			Inch l_Inch;
			l_Inch.Value = double.Parse(a_StringToParse, a_NumberStyles);
			return l_Inch;
		}

		/// <summary>
		/// Parses a number using the given number styles and format provider.
		/// </summary>
		/// <param name="a_StringToParse">String to parse.</param>
		/// <param name="a_NumberStyles">Number styles.</param>
		/// <param name="a_FormatProvider">Format provider.</param>
		/// <returns>New Inch.</returns>
		public static Inch Parse(string a_StringToParse, NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider)
		{
			Inch l_Inch;
			l_Inch.Value = double.Parse(a_StringToParse, a_NumberStyles, a_FormatProvider);
			return l_Inch;
		}

	#endregion

	#region IComparable

		/// <summary>
		/// Compares this instance with another Inch.
		/// </summary>
		/// <param name="a_RHS">Object to compare with.</param>
		/// <returns>-1, 0 or 1.</returns>
		public int CompareTo(object a_RHS)
		{
			if (a_RHS == null)
			{
				// A null reference sorts before any Inch, as IComparable requires.
				return 1;
			}

			if (!(a_RHS is Inch))
			{
				throw new ArgumentException("Given object is not a Inch.");
			}

			Inch l_RHS = (Inch)a_RHS;

			// Values the helper judges equal return 0 before the strict < and > tests run.
			if (ComparisonHelper.Equal(Value, l_RHS.Value))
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
		public static bool operator == (Inch a_LHS, Inch a_RHS)
		{
			// This is an absolute tolerance in inches: 1.0 and 1.0000000000005 compare equal. A
			// NaN on either side makes this false, so != is then true.
			return Math.Abs(a_LHS.Value - a_RHS.Value) < 1e-12;
		}

		/// <summary>
		/// !=
		/// </summary>
		/// <param name="a_LHS">Left Hand Side</param>
		/// <param name="a_RHS">Right Hand Side</param>
		/// <returns>True if not equal.</returns>
		public static bool operator != (Inch a_LHS, Inch a_RHS)
		{
			return !(a_LHS == a_RHS);
		}

		/// <summary>
		/// >
		/// </summary>
		/// <param name="a_LHS">Left Hand Side</param>
		/// <param name="a_RHS">Right Hand Side</param>
		/// <returns>True if lhs is greater than rhs.</returns>
		public static bool operator >(Inch a_LHS, Inch a_RHS)
		{
			return a_LHS.Value > a_RHS.Value;
		}

		/// <summary>
		/// <
		/// </summary>
		/// <param name="a_LHS">Left Hand Side</param>
		/// <param name="a_RHS">Right Hand Side</param>
		/// <returns>True if lhs is less than rhs.</returns>
		public static bool operator <(Inch a_LHS, Inch a_RHS)
		{
			return a_LHS.Value < a_RHS.Value;
		}

		/// <summary>
		/// >=
		/// </summary>
		/// <param name="a_LHS">Left Hand Side</param>
		/// <param name="a_RHS">Right Hand Side</param>
		/// <returns>True if lhs is greater than or equal to rhs.</returns>
		public static bool operator >=(Inch a_LHS, Inch a_RHS)
		{
			return a_LHS.Value >= a_RHS.Value;
		}

		/// <summary>
		/// <=
		/// </summary>
		/// <param name="a_LHS">Left Hand Side</param>
		/// <param name="a_RHS">Right Hand Side</param>
		/// <returns>True if lhs is less than or equal to rhs.</returns>
		public static bool operator <=(Inch a_LHS, Inch a_RHS)
		{
			return a_LHS.Value <= a_RHS.Value;
		}

		/// <summary>
		/// +lhs+rhs
		/// </summary>
		/// <param name="a_LHS">lhs</param>
		/// <param name="a_RHS">rhs</param>
		/// <returns>lhs+rhs</returns>
		public static Inch operator +(Inch a_LHS, Inch a_RHS)
		{
			Inch l_Inch;
			l_Inch.Value = a_LHS.Value + a_RHS.Value;
			return l_Inch;
		}

		/// <summary>
		/// -lhs-rhs
		/// </summary>
		/// <param name="a_LHS">lhs</param>
		/// <param name="a_RHS">rhs</param>
		/// <returns>lhs-rhs</returns>
		public static Inch operator -(Inch a_LHS, Inch a_RHS)
		{
			Inch l_Inch;
			l_Inch.Value = a_LHS.Value - a_RHS.Value;
			return l_Inch;
		}

		/// <summary>
		/// *lhs*rhs
		/// </summary>
		/// <param name="a_LHS">lhs</param>
		/// <param name="a_RHS">rhs</param>
		/// <returns>lhs*rhs</returns>
		public static Inch operator *(Inch a_LHS, Inch a_RHS)
		{
			Inch l_Inch;
			l_Inch.Value = a_LHS.Value * a_RHS.Value;
			return l_Inch;
		}

		/// <summary>
		/// /lhs/rhs
		/// </summary>
		/// <param name="a_LHS">lhs</param>
		/// <param name="a_RHS">rhs</param>
		/// <returns>lhs/rhs</returns>
		public static Inch operator /(Inch a_LHS, Inch a_RHS)
		{
			Inch l_Inch;
			// Division follows IEEE rules and never throws: a nonzero value over 0 gives infinity,
			// and 0 over 0 gives NaN.
			l_Inch.Value = a_LHS.Value / a_RHS.Value;
			return l_Inch;
		}

		/// <summary>
		/// +rhs
		/// </summary>
		/// <param name="a_RHS">Right Hand Side</param>
		/// <returns>+rhs</returns>
		public static Inch operator +(Inch a_RHS)
		{
			a_RHS.Value = +a_RHS.Value;
			return a_RHS;
		}

		/// <summary>
		/// -rhs
		/// </summary>
		/// <param name="a_RHS">Right Hand Side</param>
		/// <returns>-rhs</returns>
		public static Inch operator -(Inch a_RHS)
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
		public static Inch operator ++(Inch a_RHS)
		{
			// This adds one inch. C# assigns the result back to the variable in both prefix and
			// postfix use.
			a_RHS.Value = a_RHS.Value + 1;
			return a_RHS;
		}

		/// <summary>
		/// --rhs
		/// </summary>
		/// <param name="a_RHS">Right Hand Side</param>
		/// <returns>rhs-1</returns>
		public static Inch operator --(Inch a_RHS)
		{
			a_RHS.Value = a_RHS.Value - 1;
			return a_RHS;
		}

	#endregion

	#region Constants

		/// <summary>
		/// These are plain doubles. Assigning one to an Inch goes through the implicit cast.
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
