using System;
using System.ComponentModel;
using System.Globalization;

using LibCore;
using LibCore.Helpers;

namespace LibCore.Units
{
	/// <summary>
	/// A frequency value in kilohertz.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(UnitConverter))]
	public struct Kilohertz : IComparable, IFormattable, IConvertible
	{
		/// <summary>
		/// A constant representing the largest possible <see cref="double"/> value.
		/// </summary>
		public const double MaxValue = double.MaxValue;
		/// <summary>
		/// A constant representing the smallest possible <see cref="double"/> value.		
		/// </summary>
		public const double MinValue = double.MinValue;
		/// <summary>
		/// A constant representing a value that is not a number (NaN).
		/// </summary>
		public const double NaN = double.NaN;
		/// <summary>
		/// A <see cref="double"/> member variable.
		/// </summary>
		public double Value;
		
		/// <summary>
		/// Converts a <see cref="double"/> to a <see cref="Kilohertz"/> object.
		/// </summary>
		/// <param name="a_Value"><see cref="double"/> Value.</param>
		/// <returns>The converted <see cref="Kilohertz"/> object.</returns>
		public static implicit operator Kilohertz(double a_Value)
		{
			Kilohertz lReturn;
			// A plain double is taken as kilohertz with no scaling. For example, 5.0 becomes 5
			// kHz, not 5 Hz.
			lReturn.Value = a_Value;
			return lReturn;
		}

		/// <summary>
		/// Converts a <see cref="Kilohertz"/> object to a <see cref="double"/>.
		/// </summary>
		/// <param name="a_Value">A <see cref="Kilohertz"/> object.</param>
		/// <returns>The converted <see cref="double"/> </returns>
		public static implicit operator double(Kilohertz a_Value)
		{
			// The unit is dropped, so the result is the raw kilohertz number.
			return a_Value.Value;
		}

		/// <summary>
		/// Converts a <see cref="Hertz"/> object  to a <see cref="Kilohertz"/> object.
		/// </summary>
		/// <param name="a_Value">A <see cref="Hertz"/> object.</param>
		/// <returns>A converted <see cref="Kilohertz"/> object</returns>
		public static implicit operator Kilohertz(Hertz a_Value)
		{		
			Kilohertz lReturn;
			// Hertz to kilohertz divides by 1000. For example, 1500 Hz becomes 1.5 kHz.
			lReturn.Value = a_Value.Value * 0.001;
			return lReturn;
		}

		/// <summary>
		/// Converts a <see cref="Megahertz"/> object  to a <see cref="Kilohertz"/> object.
		/// </summary>
		/// <param name="a_Value">A <see cref="Megahertz"/> object.</param>
		/// <returns>A converted <see cref="Kilohertz"/> object</returns>
		public static implicit operator Kilohertz(Megahertz a_Value)
		{		
			Kilohertz lReturn;
			// Megahertz to kilohertz multiplies by 1000. For example, 2.4 MHz becomes 2400 kHz.
			lReturn.Value = a_Value.Value * 1e3;
			return lReturn;
		}
		
		/// <summary>
		/// Converts a <see cref="Gigahertz"/> object  to a <see cref="Kilohertz"/> object.
		/// </summary>
		/// <param name="a_Value">A <see cref="Gigahertz"/> object.</param>
		/// <returns>A converted <see cref="Kilohertz"/> object</returns>
		public static implicit operator Kilohertz(Gigahertz a_Value)
		{		
			Kilohertz lReturn;
			// Gigahertz to kilohertz multiplies by 1e6. For example, 2.4 GHz becomes 2,400,000
			// kHz.
			lReturn.Value = a_Value.Value * 1e6;
			return lReturn;
		}
		
		/// <summary>
		/// Returns a value indicating whether this instance is not a number (NaN).
		/// </summary>
		/// <returns><see langword="true"/> if the value is NaN; otherwise <see langword="false"/>.</returns>
		public bool IsNaN()
		{
			return double.IsNaN(Value);
		}

		/// <summary>
		/// Returns a value indicating whether this instance is positive or negative infinity.
		/// </summary>
		/// <returns><see langword="true"/> if the value is infinite; otherwise <see langword="false"/>.</returns>
		public bool IsInfinity()
		{
			return double.IsInfinity(Value);
		}

		/// <summary>
		/// Returns a value indicating whether this instance is negative infinity.
		/// </summary>
		/// <returns><see langword="true"/> if the value is negative infinity; otherwise <see langword="false"/>.</returns>
		public bool IsNegativeInfinity()
		{
			return double.IsNegativeInfinity(Value);
		}

		/// <summary>
		/// Returns a value indicating whether this instance is positive infinity.
		/// </summary>
		/// <returns><see langword="true"/> if the value is positive infinity; otherwise <see langword="false"/>.</returns>
		public bool IsPositiveInfinity()
		{
			return double.IsPositiveInfinity(Value);
		}

		/// <summary>Determines whether two specified <see cref="Kilohertz"/> objects have the same value.</summary>
		/// <returns>True if the value of a is equal to the value of b within a small tolerance; otherwise, false.</returns>
		/// <param name="a_LHS">A <see cref="Kilohertz"/> or null reference.</param>
		/// <param name="a_RHS">A <see cref="Kilohertz"/> or null reference.</param>
		public static bool operator ==(Kilohertz a_LHS, Kilohertz a_RHS)
		{
			// The tolerance is absolute, not relative. 1.0 and 1.0 + 5e-13 compare equal, but well
			// above 1e4 the gap between neighbouring doubles exceeds 1e-12, so equality there is
			// effectively exact. A NaN on either side makes the difference NaN, so NaN is never
			// equal to anything, itself included.
			return Math.Abs(a_LHS.Value - a_RHS.Value) < 1e-12;
		}

		/// <summary>Determines whether two specified <see cref="Kilohertz"/> objects have different values.</summary>
		/// <returns>True if the value of a is different from the value of b; otherwise, false.</returns>
		/// <param name="a_LHS">A <see cref="Kilohertz"/> or null reference.</param>
		/// <param name="a_RHS">A <see cref="Kilohertz"/> or null reference.</param>
		public static bool operator !=(Kilohertz a_LHS, Kilohertz a_RHS)
		{
			// Defined as the negation of == so the two operators always agree, tolerance included.
			return !(a_LHS == a_RHS);
		}

		/// <summary>Determines whether the first specified <see cref="Kilohertz"/> object is greater than the second specified <see cref="Kilohertz"/> object.</summary>
		/// <returns>True if a is greater than b; otherwise, false.</returns>
		/// <param name="a_LHS">A <see cref="Kilohertz"/> or null reference.</param>
		/// <param name="a_RHS">A <see cref="Kilohertz"/> or null reference.</param>
		public static bool operator >(Kilohertz a_LHS, Kilohertz a_RHS)
		{
			// The ordering operators compare exactly, without the tolerance. Every one of them
			// returns false when either value is NaN.
			return a_LHS.Value > a_RHS.Value; 
		}

		/// <summary>Determines whether the first specified <see cref="Kilohertz"/> object is less than the second specified <see cref="Kilohertz"/> object.</summary>
		/// <returns>True if a is less than b; otherwise, false.</returns>
		/// <param name="a_LHS">A <see cref="Kilohertz"/> or null reference.</param>
		/// <param name="a_RHS">A <see cref="Kilohertz"/> or null reference.</param>
		public static bool operator <(Kilohertz a_LHS, Kilohertz a_RHS)
		{
			return a_LHS.Value < a_RHS.Value; 
		}

		/// <summary>Determines whether the first specified <see cref="Kilohertz"/> object is greater than or equal to the second specified <see cref="Kilohertz"/> object.</summary>
		/// <returns>True if a is greater than or equal to b; otherwise, false.</returns>
		/// <param name="a_LHS">A <see cref="Kilohertz"/> or null reference.</param>
		/// <param name="a_RHS">A <see cref="Kilohertz"/> or null reference.</param>
		public static bool operator >=(Kilohertz a_LHS, Kilohertz a_RHS)
		{
			return a_LHS.Value >= a_RHS.Value;
		}

		/// <summary>Determines whether the first specified <see cref="Kilohertz"/> object is less than or equal to the second specified <see cref="Kilohertz"/> object.</summary>
		/// <returns>True if a is less than or equal to b; otherwise, false.</returns>
		/// <param name="a_LHS">A <see cref="Kilohertz"/> or null reference.</param>
		/// <param name="a_RHS">A <see cref="Kilohertz"/> or null reference.</param>
		public static bool operator <=(Kilohertz a_LHS, Kilohertz a_RHS)
		{
			return a_LHS.Value <= a_RHS.Value;
		}

		/// <summary>Add two specified <see cref="Kilohertz"/> objects.</summary>
		/// <returns>The result of the addition.</returns>
		/// <param name="a_LHS">A <see cref="Kilohertz"/> or null reference.</param>
		/// <param name="a_RHS">A <see cref="Kilohertz"/> or null reference.</param>
		public static Kilohertz operator +(Kilohertz a_LHS, Kilohertz a_RHS)
		{
			Kilohertz lReturn;
			// Overflow also throws nothing. The sum goes to infinity, for example MaxValue +
			// MaxValue.
			lReturn.Value = a_LHS.Value + a_RHS.Value;
			return lReturn;
		}

		/// <summary>Subtract two specified <see cref="Kilohertz"/> objects.</summary>
		/// <returns>The result of the subtraction.</returns>
		/// <param name="a_LHS">A <see cref="Kilohertz"/> or null reference.</param>
		/// <param name="a_RHS">A <see cref="Kilohertz"/> or null reference.</param>
		public static Kilohertz operator -(Kilohertz a_LHS, Kilohertz a_RHS)
		{
			Kilohertz lReturn;
			lReturn.Value = a_LHS.Value - a_RHS.Value;
			return lReturn;
		}

		/// <summary>Multiply two specified <see cref="Kilohertz"/> objects.</summary>
		/// <returns>The result of the multiplication.</returns>
		/// <param name="a_LHS">A <see cref="Kilohertz"/> or null reference.</param>
		/// <param name="a_RHS">A <see cref="Kilohertz"/> or null reference.</param>
		public static Kilohertz operator *(Kilohertz a_LHS, Kilohertz a_RHS)
		{
			Kilohertz lReturn;
			lReturn.Value = a_LHS.Value * a_RHS.Value;
			return lReturn;
		}

		/// <summary>Divide two specified <see cref="Kilohertz"/> objects.</summary>
		/// <returns>The result of the division.</returns>
		/// <param name="a_LHS">A <see cref="Kilohertz"/> or null reference.</param>
		/// <param name="a_RHS">A <see cref="Kilohertz"/> or null reference.</param>
		public static Kilohertz operator /(Kilohertz a_LHS, Kilohertz a_RHS)
		{
			Kilohertz lReturn;
			// Dividing by zero follows IEEE rules and throws nothing. The result is positive or
			// negative infinity, or NaN for 0 / 0.
			lReturn.Value = a_LHS.Value / a_RHS.Value;
			return lReturn;
		}

		/// <summary>
		/// Unary plus operator.
		/// </summary>
		/// <param name="a_RHS">A <see cref="Kilohertz"/> or null reference.</param>
		/// <returns>A <see cref="Kilohertz"/> object.</returns>
		public static Kilohertz operator +(Kilohertz a_RHS)
		{
			a_RHS.Value = a_RHS.Value;
			return a_RHS;
		}

		/// <summary>
		/// Negation operator.
		/// </summary>
		/// <param name="a_RHS">A <see cref="Kilohertz"/> or null reference.</param>
		/// <returns>A <see cref="Kilohertz"/> object.</returns>
		public static Kilohertz operator -(Kilohertz a_RHS)
		{
			// The parameter is a copy of the caller's struct, so changing it here leaves the
			// operand alone.
			a_RHS.Value = -a_RHS.Value;
			return a_RHS;
		}

		/// <summary>
		/// Increment operator.
		/// </summary>
		/// <param name="a_RHS">A <see cref="Kilohertz"/> or null reference.</param>
		/// <returns>A <see cref="Kilohertz"/> object.</returns>
		public static Kilohertz operator ++(Kilohertz a_RHS)
		{
			// One step is 1 kHz, not one unit of the least significant digit. Because the struct
			// is passed by value, only the assigned result changes.
			a_RHS.Value = a_RHS.Value + 1;
			return a_RHS;
		}

		/// <summary>
		/// Decrement operator.
		/// </summary>
		/// <param name="a_RHS">A <see cref="Kilohertz"/> or null reference.</param>
		/// <returns>A <see cref="Kilohertz"/> object.</returns>
		public static Kilohertz operator --(Kilohertz a_RHS)
		{
			a_RHS.Value = a_RHS.Value - 1;
			return a_RHS;
		}

		/// <summary>
		/// Overrides <see cref="object.Equals"/>. Returns a value indicating
		/// whether this instance is equal to a specified object.
		/// </summary>
		/// <param name="a_RHS">The object.</param>
		/// <returns><see langword="true"/> if a_RHS is a <see cref="Kilohertz"/> with the same value; otherwise <see langword="false"/>.</returns>
		public override bool Equals(object a_RHS)
		{
			if (a_RHS == null)
			{
				return false;
			}

			if (!(a_RHS is Kilohertz))
			{
				return false;
			}

			// This uses exact double equality. NaN is never Equals to NaN here.
			return this.Value == ((Kilohertz)a_RHS).Value;
		}

		/// <summary>
		/// Returns the value followed by the kilohertz unit string.
		/// </summary>
		/// <returns>The formatted value, or an empty string if the value is NaN.</returns>
		public override string ToString()
		{
			if (double.IsNaN(Value))
			{
				return string.Empty;
			}

			// The number is formatted with the current culture, and a space separates it from the
			// unit suffix.
			return Value.ToString() + " " + UnitStrings.Table[25];
		}
					
		/// <summary>
		/// Converts the string representation of a number to its equivalent Kilohertz representation.
		/// </summary>
		/// <returns>Kilohertz.</returns>
		/// <param name="a_StringToParse">A string that contains a number to convert.</param>
		public static Kilohertz Parse(string a_StringToParse)
		{
			// A null string throws here. Trimming first means the leading-dot test sees the first
			// real character, and input of only spaces falls into the empty-string branch.
			a_StringToParse = a_StringToParse.Trim();
			// A leading decimal point gets a zero in front, so ".5 kHz" is matched and parsed as
			// "0.5 kHz".
			if(a_StringToParse.Length > 0 && a_StringToParse[0] == '.')
			{
				a_StringToParse = "0"+ a_StringToParse;
			}

			Kilohertz lReturn;
			// Input that ConversionHelper.IsEmptyString accepts gives NaN instead of throwing.
			// ToString gives an empty string for NaN, so the two round-trip.
			if ( ConversionHelper.IsEmptyString(a_StringToParse) )
			{
				lReturn.Value = double.NaN;
				return lReturn;
			}

			// Strings ending in either of these two suffixes are parsed with no scaling, so they
			// are read as kilohertz. The suffix is stripped first because double.Parse would
			// reject it.
			if (a_StringToParse.EndsWith(UnitStrings.Table[24]) || a_StringToParse.EndsWith(UnitStrings.Table[25]))
			{
				string lString = UnitStrings.RemoveUnitString(a_StringToParse);
				lReturn.Value = double.Parse(lString);
				return lReturn;
			}

			// The suffix tests run in a fixed order. If a string ends with more than one of these
			// suffixes, the first matching branch decides its unit and its scaling.
			if (a_StringToParse.EndsWith(UnitStrings.Table[28]) || a_StringToParse.EndsWith(UnitStrings.Table[29]))
			{
				// Any suffix accepted by Gigahertz.Parse is converted back through the implicit
				// Gigahertz operator, so "2.4 GHz" returns 2,400,000 kHz.
				Gigahertz lGigahertz = Gigahertz.Parse(a_StringToParse);
				return lGigahertz;
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[26]) || a_StringToParse.EndsWith(UnitStrings.Table[27]))
			{
				Megahertz lMegahertz = Megahertz.Parse(a_StringToParse);
				return lMegahertz;
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[22]) || a_StringToParse.EndsWith(UnitStrings.Table[23]))
			{
				Hertz lHertz = Hertz.Parse(a_StringToParse);
				return lHertz;
			}

			// Text without a recognised suffix is taken as kilohertz. double.Parse uses the
			// current culture and throws FormatException or OverflowException on bad input.
			lReturn.Value = double.Parse(a_StringToParse);
			return lReturn;
		}

		/// <summary>
		/// Converts the string representation of a number to its equivalent Kilohertz representation.
		/// </summary>
		/// <returns>Kilohertz.</returns>
		/// <param name="a_StringToParse">A string that contains a number to convert.</param>
		/// <param name="a_FormatProvider">Culture-specific formatting information.</param>
		public static Kilohertz Parse(string a_StringToParse, IFormatProvider a_FormatProvider)
		{
			Kilohertz lReturn;
			lReturn.Value = double.Parse(a_StringToParse, a_FormatProvider);
			return lReturn;
		}

		/// <summary>
		/// Converts the string representation of a number to its equivalent Kilohertz representation.
		/// </summary>
		/// <returns>Kilohertz.</returns>
		/// <param name="a_StringToParse">A string that contains a number to convert.</param>
		/// <param name="a_NumberStyles">The permitted number styles.</param>
		public static Kilohertz Parse(string a_StringToParse, NumberStyles a_NumberStyles)
		{
			Kilohertz lReturn;
			lReturn.Value = double.Parse(a_StringToParse, a_NumberStyles);
			return lReturn;
		}

		/// <summary>
		/// Converts the string representation of a number to its equivalent Kilohertz representation.
		/// </summary>
		/// <returns>Kilohertz.</returns>
		/// <param name="a_StringToParse">A string that contains a number to convert.</param>
		/// <param name="a_NumberStyles">The permitted number styles.</param>
		/// <param name="a_FormatProvider">Culture-specific formatting information.</param>
		public static Kilohertz Parse(string a_StringToParse, NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider)
		{
			Kilohertz lReturn;
			lReturn.Value = double.Parse(a_StringToParse, a_NumberStyles, a_FormatProvider);
			return lReturn;
		}

		/// <summary>
		/// Compares the current <see cref="Kilohertz"/> object with a specified object.
		/// </summary>
		/// <returns>An integer value specifying the order. 0 if equal, else -1 or 1.</returns>
		/// <param name="a_RHS">A <see cref="Kilohertz"/> or null reference.</param>
		public int CompareTo(object a_RHS)
		{
			// A null reference sorts before every Kilohertz, as IComparable expects.
			if (a_RHS == null)
			{
				return 1;
			}

			if (!(a_RHS is Kilohertz))
			{
				// The exception is logged before it is thrown, so the caller still receives it.
				ArgumentException e = new ArgumentException("Given object is not a Kilohertz.");
				Log.Error("Throwing ArgumentException in CompareTo().", e);
				throw e;
			}

			Kilohertz rhs = (Kilohertz)a_RHS;

			// ComparisonHelper decides equality before any ordering test, so values it treats as
			// equal sort as 0 even when < or > would hold.
			if (ComparisonHelper.Equal(Value, rhs.Value))
			{
				return 0;
			}
			else if (Value < rhs.Value)
			{
				return -1;
			}
			else if (Value > rhs.Value)
			{
				return 1;
			}
			else
			{
				// This branch is reached only when neither < nor > holds after the equality test.
				// For doubles that means a NaN is involved.
				return Value.CompareTo(rhs.Value);
			}
		}

		/// <summary>
		/// Formats the value using the specified format and format provider.
		/// </summary>
		/// <param name="a_Format">The format string.</param>
		/// <param name="a_FormatProvider">Culture-specific formatting information.</param>
		/// <returns>The formatted value, or an empty string if the value is NaN.</returns>
		public string ToString(string a_Format, IFormatProvider a_FormatProvider)
		{
			if (double.IsNaN(Value))
			{
				return string.Empty;
			}

			// Unlike ToString(), this overload appends no unit suffix. Only the number is
			// formatted.
			return Value.ToString(a_Format, a_FormatProvider);
		}
		
		/// <summary>
		/// Formats the value using the specified format.
		/// </summary>
		/// <param name="a_Format">The format string.</param>
		/// <returns>The formatted value, or an empty string if the value is NaN.</returns>
		public string ToString(string a_Format)
		{
			if (double.IsNaN(Value))
			{
				return string.Empty;
			}

			// This is also the bare number with the current culture, and it has no unit suffix.
			return Value.ToString(a_Format);
		}

		/// <summary>
		/// Returns the value followed by the kilohertz unit string.
		/// </summary>
		/// <param name="a_FormatProvider">Culture-specific formatting information.</param>
		/// <returns>The formatted value, or an empty string if the value is NaN.</returns>
		public string ToString(IFormatProvider a_FormatProvider)
		{
			return ToString();
		}

		/// <summary>
		/// Returns the type code of the underlying value.
		/// </summary>
		/// <returns>The <see cref="TypeCode"/> of the value.</returns>
		public TypeCode GetTypeCode()
		{
			// This reports TypeCode.Double, so Convert and other IConvertible users treat the
			// value as a double.
			return Convert.GetTypeCode(this.Value);
		}

		/// <summary>
		/// Converts the numeric value of this instance to its equivalent 8-bit signed integer.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>The object equivalent to the value of this instance.</returns>
		sbyte IConvertible.ToSByte(IFormatProvider a_FormatProvider)
		{
			// Rounding is the same as for ToInt32, and anything outside -128 to 127 throws
			// OverflowException.
			return Convert.ToSByte(this.Value);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent 16-bit signed integer using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>The object equivalent to the value of this instance.</returns>
		short IConvertible.ToInt16(IFormatProvider a_FormatProvider)
		{
			return Convert.ToInt16(this.Value);
		}

		/// <summary>
		/// Converts this instance to a 32-bit signed integer.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>The object equivalent to the value of this instance.</returns>
		int IConvertible.ToInt32(IFormatProvider a_FormatProvider)
		{
			// Convert rounds to the nearest integer with ties to even, so 2.5 gives 2 and 3.5
			// gives 4. Values outside the Int32 range, and NaN, throw OverflowException.
			return Convert.ToInt32(this.Value);
		}

		/// <summary>
		/// Converts the numeric value of this instance to its equivalent 64-bit signed integer.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>The object equivalent to the value of this instance.</returns>
		long IConvertible.ToInt64(IFormatProvider a_FormatProvider)
		{
			return Convert.ToInt64(this.Value);
		}

		/// <summary>
		/// Converts the numeric value of this instance to its equivalent 8-bit unsigned integer.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>The object equivalent to the value of this instance.</returns>
		byte IConvertible.ToByte(IFormatProvider a_FormatProvider)
		{
			// Rounding is the same as for ToInt32, and anything outside 0 to 255 throws
			// OverflowException.
			return Convert.ToByte(this.Value);
		}

		/// <summary>
		/// Converts the numeric value of this instance to its equivalent 16-bit unsigned integer.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>The object equivalent to the value of this instance.</returns>
		ushort IConvertible.ToUInt16(IFormatProvider a_FormatProvider)
		{
			return Convert.ToUInt16(this.Value);
		}

		/// <summary>
		/// Converts the numeric value of this instance to its equivalent 32-bit unsigned integer.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>The object equivalent to the value of this instance.</returns>
		uint IConvertible.ToUInt32(IFormatProvider a_FormatProvider)
		{
			// Negative values that do not round to zero throw OverflowException.
			return Convert.ToUInt32(this.Value);
		}

		/// <summary>
		/// Converts the numeric value of this instance to its equivalent 64-bit unsigned integer.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>The object equivalent to the value of this instance.</returns>
		ulong IConvertible.ToUInt64(IFormatProvider a_FormatProvider)
		{
			return Convert.ToUInt64(this.Value);
		}

		/// <summary>
		/// Converts the numeric value of this instance to its equivalent single-precision floating-point number.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>The object equivalent to the value of this instance.</returns>
		float IConvertible.ToSingle(IFormatProvider a_FormatProvider)
		{
			// Magnitudes beyond the float range become infinity instead of throwing.
			return Convert.ToSingle(this.Value);
		}

		/// <summary>
		/// Converts the numeric value of this instance to its equivalent double-precision floating-point number.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>The object equivalent to the value of this instance.</returns>
		double IConvertible.ToDouble(IFormatProvider a_FormatProvider)
		{
			return Convert.ToDouble(this.Value);
		}

		/// <summary>
		/// Converts the numeric value of this instance to its equivalent decimal number.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>The object equivalent to the value of this instance.</returns>
		decimal IConvertible.ToDecimal(IFormatProvider a_FormatProvider)
		{
			// NaN, infinity and magnitudes beyond the decimal range throw OverflowException.
			return Convert.ToDecimal(this.Value);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent Boolean value using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>The object equivalent to the value of this instance.</returns>
		bool IConvertible.ToBoolean(IFormatProvider a_FormatProvider)
		{
			// Any nonzero value is true, and that includes NaN.
			return Convert.ToBoolean(this.Value);
		}

		/// <summary>
		/// Converts the value of the current object to an equivalent Unicode character using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>The object equivalent to the value of the current object.</returns>
		char IConvertible.ToChar(IFormatProvider a_FormatProvider)
		{
			return Convert.ToChar(this.Value);
		}

		/// <summary>
		/// Converts the current object to <see cref="System.DateTime"/>.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>A <see cref="System.DateTime"/> object.</returns>
		DateTime IConvertible.ToDateTime(IFormatProvider a_FormatProvider)
		{
			return Convert.ToDateTime(this.Value);
		}

		/// <summary>
		/// Converts the current object to a specified type.
		/// </summary>
		/// <param name="a_ConversionType">The type to convert to.</param>
		/// <param name="a_FormatProvider">An IFormatProvider interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>The converted object.</returns>
		object IConvertible.ToType(Type a_ConversionType, IFormatProvider a_FormatProvider)
		{
			return ConversionHelper.ToType(this, a_ConversionType, a_FormatProvider);
		}
	}
}
