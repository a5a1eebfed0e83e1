using System;
using System.ComponentModel;
using System.Globalization;

using LibCore.Helpers;

namespace LibCore.Units
{
	/// <summary>
	/// Represents a angle with an <see cref="Radian"/> scale.
	/// </summary>
	[TypeConverter(typeof(UnitConverter))]
	[Serializable]
	public struct Radian : IComparable, IFormattable, IConvertible
	{

		#region Member Variables Declaration 
		/// <summary>
		/// Represents the smallest possible value of an <see cref="Radian"/>.
		/// </summary>
		public const Double MinValue = -1.7976931348623157E+308;

		/// <summary>
		/// Represents the largest possible value of an <see cref="Radian"/>.
		/// </summary>
		public const Double MaxValue =  1.7976931348623157E+308;

		/// <summary>
		/// Represents an undefined Radian value.
		/// </summary>
		public const Double NaN = Double.NaN;
	
		/// <summary>
		/// Represents the value of this radian. It is strongly typed.
		/// </summary>
		public Double Value;
		#endregion
	
		#region Member Methods
		/// <summary>
		/// Indicates whether this radian is not a number.
		/// </summary>
		/// <returns>True if the <see cref="Value"/> is not a number (<see cref="NaN"/>), otherwise false. </returns>
		public Boolean IsNaN()
		{
			return Double.IsNaN(Value);
		}

		/// <summary>
		/// Indicates whether this radian is infinity.
		/// </summary>
		/// <returns>True if the <see cref="Value"/> is infinity, otherwise false. </returns>
		public Boolean IsInfinity()
		{
			// True for both positive and negative infinity.
			return Double.IsInfinity(Value);
		}

		/// <summary>
		/// Indicates whether this radian is negative infinity.
		/// </summary>
		/// <returns>True if the <see cref="Value"/> is negative infinity, otherwise false. </returns>
		public Boolean IsNegativeInfinity()
		{
			return Double.IsNegativeInfinity(Value);
		}

		/// <summary>
		/// Indicates whether this radian is positive infinity.
		/// </summary>
		/// <returns>True if the <see cref="Value"/> is positive infinity, otherwise false. </returns>
		public Boolean IsPositiveInfinity()
		{
			return Double.IsPositiveInfinity(Value);
		}
		#endregion

		#region Operators

		/// <summary>
		/// Implicitly converts a <see cref="Double"/>-values to a <see cref="Radian"/>-values.
		/// </summary>
		/// <param name="a_Value">The value that should be converted.</param>
		/// <returns>The <see cref="Double"/> as a <see cref="Radian"/>.</returns>
		public static implicit operator Radian(Double a_Value)
		{
			// No scaling is applied: the Double is taken as radians already, so passing degrees
			// here keeps the number unchanged.
			Radian f; f.Value = a_Value;
			return f;
		}

		/// <summary>
		/// Explicitly converts a <see cref="Radian"/>-values to a <see cref="Double"/>-values.
		/// </summary>
		/// <param name="a_Value">The value that should be converted.</param>
		/// <returns>The <see cref="Radian"/> as a <see cref="Double"/>.</returns>
		public static explicit operator Double(Radian a_Value)
		{
			return a_Value.Value;
		}

		/// <summary>
		/// Explicitly converts a <see cref="Radian"/>-values to a <see cref="Single"/>-values.
		/// </summary>
		/// <param name="a_Value">The value that should be converted.</param>
		/// <returns>The <see cref="Radian"/> as a <see cref="Single"/>.</returns>
		public static explicit operator Single(Radian a_Value)
		{
			// Narrowing to Single loses precision, and magnitudes beyond the Single range become
			// infinity.
			return (Single)a_Value.Value;
		}

		/// <summary>
		/// Implicitly converts a <see cref="Degree"/>-value to a <see cref="Radian"/>-value.
		/// </summary>
		/// <param name="a_Value">The value that should be converted.</param>
		/// <returns>The <see cref="Degree"/> as a <see cref="Radian"/>.</returns>
		public static implicit operator Radian(Degree a_Value)
		{
			Radian Radian;
			// Degrees times pi/180, so 180 degrees gives about 3.14159 and 90 degrees about
			// 1.5708. NaN and infinities pass through unchanged.
			Radian.Value = a_Value.Value * 0.017453292519943295;
			return Radian;
		}

		/// <summary>
		/// Implements the == operator, subject to a small rounding error.
		/// </summary>
		/// <param name="a_LHS">The left hand side.</param>
		/// <param name="a_RHS">The right hand side.</param>
		/// <returns>True if both objects are equal, otherwise false.</returns>
		public static Boolean operator == (Radian a_LHS, Radian a_RHS)
		{
			// The tolerance is absolute, not relative, so it matters only near zero: 1.0 and 1.0 +
			// 5e-13 are equal, but two values near 1e6 must agree to about 1e-18 of their size. It
			// is not transitive: 0 == 0.8e-12 and 0.8e-12 == 1.6e-12, yet 0 != 1.6e-12. A NaN
			// operand is never equal, and equal infinities are not equal either, because inf - inf
			// is NaN.
			return Math.Abs(a_LHS.Value - a_RHS.Value) < 1e-12;
		}

		/// <summary>
		/// Implements the != operator, subject to a small rounding error.
		/// </summary>
		/// <param name="a_LHS">The left hand side.</param>
		/// <param name="a_RHS">The right hand side.</param>
		/// <returns>True if both objects are not equal, otherwise false.</returns>
		public static Boolean operator != (Radian a_LHS, Radian a_RHS)
		{
			// Defined as the negation of ==, so it shares that tolerance and is true whenever
			// either side is NaN.
			return !(a_LHS == a_RHS);
		}

		/// <summary>
		/// Implements the > operator.
		/// </summary>
		/// <param name="a_LHS">The left hand side.</param>
		/// <param name="a_RHS">The right hand side.</param>
		/// <returns>True if the left hand side is greater than right hand side, otherwise false.</returns>
		public static Boolean operator > (Radian a_LHS, Radian a_RHS)
		{
			return a_LHS.Value > a_RHS.Value;
		}

		/// <summary>
		/// Implements the &lt; operator.
		/// </summary>
		/// <param name="a_LHS">The left hand side.</param>
		/// <param name="a_RHS">The right hand side.</param>
		/// <returns>True if the left hand side is less than right hand side, otherwise false.</returns>
		public static Boolean operator < (Radian a_LHS, Radian a_RHS)
		{
			return a_LHS.Value < a_RHS.Value;
		}

		/// <summary>
		/// Implements the >= operator.
		/// </summary>
		/// <param name="a_LHS">The left hand side.</param>
		/// <param name="a_RHS">The right hand side.</param>
		/// <returns>True if the left hand side is greater than or equal to the right hand side, otherwise false.</returns>
		public static Boolean operator >= (Radian a_LHS, Radian a_RHS)
		{
			return a_LHS.Value >= a_RHS.Value;
		}

		/// <summary>
		/// Implements the &lt;= operator.
		/// </summary>
		/// <param name="a_LHS">The left hand side.</param>
		/// <param name="a_RHS">The right hand side.</param>
		/// <returns>True if the left hand side is less than or equal to the right hand side, otherwise false.</returns>
		public static Boolean operator <= (Radian a_LHS, Radian a_RHS)
		{
			return a_LHS.Value <= a_RHS.Value;
		}

		/// <summary>
		/// Implements the + operator.
		/// </summary>
		/// <param name="a_LHS">The left hand side.</param>
		/// <param name="a_RHS">The right hand side.</param>
		/// <returns>Returns the summation of the left and right hand side.</returns>
		public static Radian operator + (Radian a_LHS, Radian a_RHS)
		{
			Radian Radian;
			Radian.Value = a_LHS.Value + a_RHS.Value;
			return Radian;
		}

		/// <summary>
		/// Implements the - operator.
		/// </summary>
		/// <param name="a_LHS">The left hand side.</param>
		/// <param name="a_RHS">The right hand side.</param>
		/// <returns>Returns the difference of the left and right hand side.</returns>
		public static Radian operator - (Radian a_LHS, Radian a_RHS)
		{
			Radian Radian;
			Radian.Value = a_LHS.Value - a_RHS.Value;
			return Radian;
		}

		/// <summary>
		/// Implements the * operator.
		/// </summary>
		/// <param name="a_LHS">The left hand side.</param>
		/// <param name="a_RHS">The right hand side.</param>
		/// <returns>Returns the multiplication of the left and right hand side.</returns>
		public static Radian operator * (Radian a_LHS, Radian a_RHS)
		{
			Radian Radian;
			// The result is still typed as Radian. Multiplying two angles does not change the
			// unit.
			Radian.Value = a_LHS.Value * a_RHS.Value;
			return Radian;
		}
	
		/// <summary>
		/// Implements the / operator.
		/// </summary>
		/// <param name="a_LHS">The left hand side.</param>
		/// <param name="a_RHS">The right hand side.</param>
		/// <returns>Returns the quotient of the left and right hand side.</returns>
		public static Radian operator / (Radian a_LHS, Radian a_RHS)
		{
			Radian Radian;
			// Division by zero does not throw: a nonzero numerator gives an infinity and 0 / 0
			// gives NaN.
			Radian.Value = a_LHS.Value / a_RHS.Value;
			return Radian;
		}

		/// <summary>
		/// Implements the unary + operator.
		/// </summary>
		/// <param name="a_RHS">The right hand side.</param>
		/// <returns>Returns the sign positive of the right hand side.</returns>
		public static Radian operator + (Radian a_RHS)
		{
			a_RHS.Value = + (a_RHS.Value);
			return a_RHS;
		}

		/// <summary>
		/// Implements the unary - operator.
		/// </summary>
		/// <param name="a_RHS">The right hand side.</param>
		/// <returns>Returns the signreversed of the right hand side.</returns>
		public static Radian operator - (Radian a_RHS)
		{
			a_RHS.Value = - (a_RHS.Value);
			return a_RHS;
		}

		/// <summary>
		/// Implements the unary ++ operator.
		/// </summary>
		/// <param name="a_RHS">The right hand side.</param>
		/// <returns>Returns the summation of the right hand side with one.</returns>
		public static Radian operator ++ (Radian a_RHS)
		{
			// Adds one radian, about 57.3 degrees, not one degree. a_RHS is a copy, so the
			// caller's value changes only through the returned result.
			a_RHS.Value = a_RHS.Value + 1;
			return a_RHS;
		}

		/// <summary>
		/// Implements the unary -- operator.
		/// </summary>
		/// <param name="a_RHS">The right hand side.</param>
		/// <returns>Returns the subtraction of the right hand side by one.</returns>
		public static Radian operator -- (Radian a_RHS)
		{
			a_RHS.Value = a_RHS.Value - 1;
			return a_RHS;
		}


		#endregion
	
		#region Operators Overrides

		/// <summary>
		/// Indicates wheter ana object is equal to this radian.
		/// </summary>
		/// <param name="a_RHS">The object used for the comparison.</param>
		/// <returns>True if the given Object is equal to this radian, otherwise false.</returns>
		public override Boolean Equals (object a_RHS)
		{
			if (a_RHS == null)
			{
				return false;
			}

			if (!(a_RHS is Radian))
			{
				return false;
			}

			// Unlike ==, this compares exactly, so two values that == treats as equal can still
			// differ here. NaN is never equal to NaN, while 0.0 and -0.0 are equal. A boxed Double
			// fails the type test above even though it converts implicitly.
			return Value == ((Radian)a_RHS).Value;
		}

		/// <summary>
		/// Overrides ToString()
		/// </summary>
		/// <returns>Value and associated unit as string.</returns>
		public override String ToString()
		{
			// NaN is written as an empty string, which Parse cannot read back as NaN. The number
			// uses the current culture and is followed by a space and the unit text.
			if(Double.IsNaN(Value)) return System.String.Empty;
			return Value.ToString() + " " + LibCore.Units.UnitStrings.Table[7];
		}


		/// <summary>
		/// Converts the string representation of a physical quantity and a unit (<see cref="LibCore.Units.Radian"/>) to, her quantity's strongly typed.
		/// </summary>
		/// <param name="a_StringToParse">A string containing a physical quantity using spaces and the appropriate unit string. Example "-23.45 °" or "2000,36 m" or even "3,078" (unit will be ignored).</param>
		/// <returns>Converted value as a Radian.</returns>
		public static Radian Parse(String a_StringToParse)
		{
			// Null input throws NullReferenceException here, before any parsing.
			a_StringToParse = a_StringToParse.Trim();

			// The degree suffixes are checked before the radian ones. Text matching both is read
			// as degrees and converted by the implicit Degree-to-Radian operator.
			if (a_StringToParse.EndsWith(LibCore.Units.UnitStrings.Table[3])
				|| a_StringToParse.EndsWith(LibCore.Units.UnitStrings.Table[4])
				|| a_StringToParse.EndsWith(LibCore.Units.UnitStrings.Table[5]))
			{
				// String is a degree string :
				return (Radian) Degree.Parse(a_StringToParse);
			}

			// Check if the string Value ends with our unit string (z.B "1234.56 m"). If yes then remove it, if not keep the whole string :
			if (a_StringToParse.EndsWith(LibCore.Units.UnitStrings.Table[6])
				|| a_StringToParse.EndsWith(LibCore.Units.UnitStrings.Table[7]))
			{
				// Value ends with our unit string so remove it :
				String Value = LibCore.Units.UnitStrings.RemoveUnitString(a_StringToParse);
				Radian Radian;
				// Double.Parse throws FormatException if text other than the number remains after
				// the unit is removed.
				Radian.Value = Double.Parse(Value);
				return Radian;
			}
			else
			{
				Radian Radian;
				// Text without a recognised suffix is taken as radians. The number is read with
				// the current culture, so "3,078" depends on its decimal separator.
				Radian.Value = Double.Parse(a_StringToParse);
				return Radian;
			}
		}

		/// <summary>
		/// Converts the string representation of a number in a specified culture-specific format to its <see cref="Double"/>-equivalent <see cref="Radian"/>.
		/// </summary>
		/// <param name="a_StringToParse">A string containing a number to convert.</param>
		/// <param name="a_FormatProvider">An object that provides culture-specific formatting information about s.</param>
		/// <returns>Returns a <see cref="Double"/>-equivalent <see cref="Radian"/> of a specified culture-specific format to its.</returns>
		public static Radian Parse(String a_StringToParse, IFormatProvider a_FormatProvider)
		{
			Radian Radian;
			// Unlike Parse(String), this overload and the two below do not strip or recognise a
			// unit suffix. Text with a suffix throws FormatException, and degrees are never
			// converted.
			Radian.Value = Double.Parse(a_StringToParse, a_FormatProvider);
			return Radian;
		}

		/// <summary>
		/// Converts the string representation of a number in a specified style to its <see cref="Double"/>-equivalent <see cref="Radian"/>.
		/// </summary>
		/// <param name="a_StringToParse">A string containing a number to convert.</param>
		/// <param name="a_NumberStyles">A bitwise combination of enumeration values that indicates the style elements that can be present in s.</param>
		/// <returns>Returns a <see cref="Double"/>-equivalent <see cref="Radian"/> in a specified style to its.</returns>
		public static Radian Parse(String a_StringToParse, NumberStyles a_NumberStyles)
		{
			Radian Radian;
			Radian.Value = Double.Parse(a_StringToParse, a_NumberStyles);
			return Radian;
		}

		/// <summary>
		/// Converts the string representation of a number in a specified style and culture-specific format to its <see cref="Double"/>-equivalent <see cref="Radian"/>.
		/// </summary>
		/// <param name="a_StringToParse">A string containing a number to convert.</param>
		/// <param name="a_NumberStyles">A bitwise combination of enumeration values that indicates the style elements that can be present in s.</param>
		/// <param name="a_FormatProvider">An object that provides culture-specific formatting information about s.</param>
		/// <returns>Returns a <see cref="Double"/>-equivalent <see cref="Radian"/> in a specified style and culture-specific format to its.</returns>
		public static Radian Parse(String a_StringToParse, NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider)
		{
			Radian Radian;
			Radian.Value = Double.Parse(a_StringToParse, a_NumberStyles, a_FormatProvider);
			return Radian;
		}
	
		#endregion

		#region Interface Implementations

		#region IComparible
		/// <summary>
		/// Compares the current instance with another object of the same type.
		/// </summary>
		/// <param name="a_RHS">An object to compare with this instance.</param>
		/// <returns>A 32-bit signed integer that indicates the relative order of the comparands.</returns>
		public Int32 CompareTo(object a_RHS)
		{
			if (a_RHS == null)
			{
				// Any Radian sorts after null. Any other non-Radian object, including a boxed
				// Double, throws below.
				return 1;
			}

			if (!(a_RHS is Radian))
			{
				ArgumentException Exception = new ArgumentException("Given object is not a Radian.");
				throw Exception;
			}

			Radian Value = (Radian)a_RHS;
			// Ties are decided by the helper before any ordering test, so values within its
			// tolerance compare as 0 even though < or > would hold.
			if (ComparisonHelper.Equal(this.Value, Value.Value))
			{
				return 0;
			}
			else if (this.Value < Value.Value)
			{
				return -1;
			}
			else if (this.Value > Value.Value)
			{
				return 1;
			}

			// This is reached when neither < nor > holds and the helper has not reported equality,
			// as with a NaN operand; NaN then sorts below every number, as double.CompareTo does.
			return this.Value.CompareTo(Value.Value);
		}
		#endregion
	
		#region IFormattable
		/// <summary>
		/// Returns a string representation of this radian respecting the format string and d a value.
		/// </summary>
		/// <param name="a_Format">A format string that represents a numerical value.</param>
		/// <param name="a_FormatProvider">An object that provides culture-specific formatting information about s.</param>
		/// <returns>A string representation of radian.</returns>
		public String ToString(String a_Format, IFormatProvider a_FormatProvider)
		{
			// This overload writes no unit text, so its output can be read back by the Parse
			// overloads that take a format provider or number style.
			if(Double.IsNaN(Value)) return System.String.Empty;
			return Value.ToString(a_Format, a_FormatProvider);
		}

		/// <summary>
		/// Returns a string representation of this radian respecting the format string and d a value.
		/// </summary>
		/// <returns>A string representation of radian.</returns>
		public String ToString(String a_Format)
		{
			if(Double.IsNaN(Value)) return System.String.Empty;
			return Value.ToString(a_Format);
		}

		/// <summary>
		/// Returns a string representation of this radian respecting d a value.
		/// </summary>
		/// <returns>A string representation of radian.</returns>
		public String ToString(IFormatProvider a_FormatProvider)
		{
			// The provider is not used. The output matches ToString(), including the unit text and
			// the current culture.
			return ToString();
		}

		#endregion
	
		#region IConvertible
		/// <summary>
		/// Returns the TypeCode for this radian as interpreted for the <see cref="TypeCode"/> enumeration.
		/// </summary>
		/// <returns>The TypeCode for this class.</returns>
		public TypeCode GetTypeCode()
		{
			// This reports Double, the type of the stored value, not a code for Radian.
			return Convert.GetTypeCode(Value);
		}

		/// <summary>
		/// Converts this radian to a SByte (8-bit signed integer), using the specified culture-specific formatting information. Not recommended.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface used to format the value that is returned.</param>
		/// <returns>The converted value.</returns>
		SByte IConvertible.ToSByte(IFormatProvider a_FormatProvider)
		{
			return Convert.ToSByte(Value);
		}

		/// <summary>
		/// Converts this radian to an Int16 (16-bit signed integer), using the specified culture-specific formatting information. Not recommended.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface used to format the value that is returned.</param>
		/// <returns>The converted value.</returns>
		Int16 IConvertible.ToInt16(IFormatProvider a_FormatProvider)
		{
			return Convert.ToInt16(Value);
		}

		/// <summary>
		/// Converts this radian to an Int32 (32-bit signed integer), using the specified culture-specific formatting information. Not recommended.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface used to format the value that is returned.</param>
		/// <returns>The converted value.</returns>
		Int32 IConvertible.ToInt32(IFormatProvider a_FormatProvider)
		{
			// Convert rounds to the nearest integer, with ties to even: 2.5 gives 2 and 3.5 gives
			// 4. NaN or out-of-range values throw OverflowException. The provider is not used, and
			// the other integer conversions behave the same way.
			return Convert.ToInt32(Value);
		}

		/// <summary>
		/// Converts this radian to an Int64 (64-bit signed integer), using the specified culture-specific formatting information. Not recommended.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface used to format the value that is returned.</param>
		/// <returns>The converted value.</returns>
		Int64 IConvertible.ToInt64(IFormatProvider a_FormatProvider)
		{
			return Convert.ToInt64(Value);
		}

		/// <summary>
		/// Converts this radian to a Byte (8-bit unsigend integer), using the specified culture-specific formatting information. Not recommended.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface used to format the value that is returned.</param>
		/// <returns>The converted value.</returns>
		Byte IConvertible.ToByte(IFormatProvider a_FormatProvider)
		{
			return Convert.ToByte(Value);
		}

		/// <summary>
		/// Converts this radian to a UInt16 (16-bit unsigned integer), using the specified culture-specific formatting information. Not recommended.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface used to format the value that is returned.</param>
		/// <returns>The converted value.</returns>
		UInt16 IConvertible.ToUInt16(IFormatProvider a_FormatProvider)
		{
			return Convert.ToUInt16(Value);
		}

		/// <summary>
		/// Converts this radian to a UInt32 (32-bit unsigend integer), using the specified culture-specific formatting information. Not recommended.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface used to format the value that is returned.</param>
		/// <returns>The converted value.</returns>
		UInt32 IConvertible.ToUInt32(IFormatProvider a_FormatProvider)
		{
			return Convert.ToUInt32(Value);
		}

		/// <summary>
		/// Converts this radian to a UInt64 (64-bit unsigned integer), using the specified culture-specific formatting information. Not recommended.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface used to format the value that is returned.</param>
		/// <returns>The converted value.</returns>
		UInt64 IConvertible.ToUInt64(IFormatProvider a_FormatProvider)
		{
			return Convert.ToUInt64(Value);
		}

		/// <summary>
		/// Converts this radian to a Single (32-bit floating-point number), using the specified culture-specific formatting information. Not recommended.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface used to format the value that is returned.</param>
		/// <returns>The converted value.</returns>
		Single IConvertible.ToSingle(IFormatProvider a_FormatProvider)
		{
			return Convert.ToSingle(Value);
		}

		/// <summary>
		/// Converts this radian to a Double (64-bit floating-point number), using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface used to format the value that is returned.</param>
		/// <returns>The converted value.</returns>
		Double IConvertible.ToDouble(IFormatProvider a_FormatProvider)
		{
			return Convert.ToDouble(Value);
		}

		/// <summary>
		/// Converts this radian to a Decimal (128-bit decimal number), using the specified culture-specific formatting information. Not recommended.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface used to format the value that is returned.</param>
		/// <returns>The converted value.</returns>
		Decimal IConvertible.ToDecimal(IFormatProvider a_FormatProvider)
		{
			// NaN, infinities and magnitudes beyond the Decimal range throw OverflowException.
			return Convert.ToDecimal(Value);
		}

		/// <summary>
		/// Converts this radian to a Boolean, using the specified culture-specific formatting information. Not recommended.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface used to format the value that is returned.</param>
		/// <returns>The converted value.</returns>
		Boolean IConvertible.ToBoolean(IFormatProvider a_FormatProvider)
		{
			// Any nonzero value, including NaN, gives true.
			return Convert.ToBoolean(Value);
		}

		/// <summary>
		/// Converts this radian to a Char, using the specified culture-specific formatting information. Not recommended.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface used to format the value that is returned.</param>
		/// <returns>The converted value.</returns>
		Char IConvertible.ToChar(IFormatProvider a_FormatProvider)
		{
			// Convert.ToChar(Double) always throws InvalidCastException.
			return Convert.ToChar(Value);
		}

		/// <summary>
		/// Converts this radian to a DateTime, using the specified culture-specific formatting information. Not recommended.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface used to format the value that is returned.</param>
		/// <returns>The converted value.</returns>
		DateTime IConvertible.ToDateTime(IFormatProvider a_FormatProvider)
		{
			// Convert.ToDateTime(Double) always throws InvalidCastException.
			return Convert.ToDateTime(Value);
		}

		/// <summary>
		/// Converts this radian to the given type, using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="a_ConversionType">The Type to which the value of this radian is converted.</param>
		/// <param name="a_FormatProvider">An IFormatProvider interface used to format the value that is returned.</param>
		/// <returns>The converted value.</returns>
		Object IConvertible.ToType(Type a_ConversionType, IFormatProvider a_FormatProvider)
		{
			return ConversionHelper.ToType(this, a_ConversionType, a_FormatProvider);
		}
		#endregion

		#endregion
	}
}
