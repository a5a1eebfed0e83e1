using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using LibCore.Helpers;

namespace LibCore.Units
{
	/// <summary>
	/// An isotropic antenna gain or power gain unit.
	/// Note: dBi == dBd + 2.15
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(UnitConverter))]
	public struct dBi : IComparable, IFormattable, IConvertible
	{
		#region Constants

		/// <summary>
		/// The largest value
		/// </summary>
		public const double MaxValue = double.MaxValue;

		/// <summary>
		/// The smallest value
		/// </summary>
		public const double MinValue = double.MinValue;

		/// <summary>
		/// Not a number
		/// </summary>
		public const double NaN = double.NaN;

		#endregion

		#region Fields

		/// <summary>
		/// The actual float value
		/// </summary>
		public double Value;

		#endregion

		#region Create

		/// <summary>
		/// Create a dBi object from the ratio of two powers.
		/// </summary>
		/// <param name="a_Power1">First power of the dB.</param>
		/// <param name="a_Power2">Second power of the dB.</param>
		public dBi(Watt a_Power1, Watt a_Power2)
		{
			// Gain in decibels is ten times log10 of the power ratio. For example, 2 W over 1 W
			// gives about 3.01, and 1 W over 100 W gives -20. A ratio of zero gives negative
			// infinity, and a negative ratio gives NaN.
			Value = 10 * Math.Log10(a_Power1.Value / a_Power2.Value);
		}

		#endregion

		#region Conversions

		/// <summary>
		/// Convert a <see cref="double"/> to a <see cref="dBi"/> using an
		/// implicit cast.
		/// </summary>
		public static implicit operator dBi(double a_Value)
		{
			// A plain double is taken as already isotropic, so no 2.15 offset is applied.
			dBi t_Result;
			t_Result.Value = a_Value;
			return t_Result;
		}

		/// <summary>
		/// Convert a <see cref="dBd"/> to a <see cref="dBi"/> using an
		/// implicit cast.
		/// </summary>
		public static implicit operator dBi(dBd a_Value)
		{
			dBi t_Result;
			// Shifts the dipole reference to the isotropic one. For example, 0 dBd becomes 2.15
			// dBi and -2.15 dBd becomes 0 dBi.
			t_Result.Value = a_Value.Value + 2.15;
			return t_Result;
		}

		/// <summary>
		/// Convert a <see cref="dBi"/> to a <see cref="double"/> using an
		/// explicit cast.
		/// </summary>
		/// <param name="a_Value"></param>
		/// <returns></returns>
		public static explicit operator double(dBi a_Value)
		{
			return a_Value.Value;
		}

		/// <summary>
		/// Convert a <see cref="dBi"/> to a <see cref="float"/> using an
		/// explicit cast.
		/// </summary>
		/// <param name="a_Value"></param>
		/// <returns></returns>
		public static explicit operator float(dBi a_Value)
		{
			// Magnitudes beyond float range become infinity, and the precision drops to about
			// seven digits.
			return (float)a_Value.Value;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Check whether the float value represents something other than a number
		/// </summary>
		/// <returns>True if the value is not a number. False otherwise.</returns>
		public bool IsNaN()
		{
			return Double.IsNaN(Value);
		}


		/// <summary>
		/// Check whether the value represents infinity.
		/// </summary>
		/// <returns>True if the value is infinity. False otherwise.</returns>
		public bool IsInfinity()
		{
			return Double.IsInfinity(Value);
		}

		/// <summary>
		/// Check whether the value represents negative infinity.
		/// </summary>
		/// <returns>True if the value is negative infinity. False otherwise.</returns>
		public bool IsNegativeInfinity()
		{
			return Double.IsNegativeInfinity(Value);
		}

		/// <summary>
		/// Check whether the value represents a positive infinity.
		/// </summary>
		/// <returns>True if the value is positive infinity. False otherwise.</returns>
		public bool IsPositiveInfinity()
		{
			return Double.IsPositiveInfinity(Value);
		}

		#endregion

		#region Operators

		/// <summary>
		/// Check that the left value is equal to the right
		/// </summary>
		/// <param name="a_LHS">The left hand side value</param>
		/// <param name="a_RHS">The right hand side value</param>
		/// <returns>True if values are equal</returns>
		public static bool operator ==(dBi a_LHS, dBi a_RHS)
		{
			// Values within 1e-12 of each other count as equal, so equality is not transitive. A
			// NaN on either side makes the difference NaN, so NaN is never equal to anything,
			// itself included. Two equal infinities are matched exactly before the tolerance test.
			return a_LHS.Value == a_RHS.Value || Math.Abs(a_LHS.Value - a_RHS.Value) <= 1e-12;
		}


		/// <summary>
		/// Check that the left value is not equal to the right
		/// </summary>
		/// <param name="a_LHS">The left hand side value</param>
		/// <param name="a_RHS">The right hand side value</param>
		/// <returns>True if values are not equal</returns>
		public static bool operator !=(dBi a_LHS, dBi a_RHS)
		{
			return (!(a_LHS == a_RHS));
		}

		/// <summary>
		/// Check that the left value is greater than the right
		/// </summary>
		/// <param name="a_LHS">The left hand side value</param>
		/// <param name="a_RHS">The right hand side value</param>
		/// <returns>True if values are greater than</returns>
		public static bool operator >(dBi a_LHS, dBi a_RHS)
		{
			// The ordering operators compare raw values with no tolerance, so two values closer
			// than 1e-12 can be both == and < at once.
			return a_LHS.Value > a_RHS.Value;
		}

		/// <summary>
		/// Check that the left value is less than the right
		/// </summary>
		/// <param name="a_LHS">The left hand side value</param>
		/// <param name="a_RHS">The right hand side value</param>
		/// <returns>True if values are less than</returns>
		public static bool operator <(dBi a_LHS, dBi a_RHS)
		{
			return a_LHS.Value < a_RHS.Value;
		}

		/// <summary>
		/// Check that the left value is greater than or equal to the right
		/// </summary>
		/// <param name="a_LHS">The left hand side value</param>
		/// <param name="a_RHS">The right hand side value</param>
		/// <returns>True if values are greater than or equal to</returns>
		public static bool operator >=(dBi a_LHS, dBi a_RHS)
		{
			return a_LHS.Value >= a_RHS.Value;
		}


		/// <summary>
		/// Check that the left value is less than or equal to the right
		/// </summary>
		/// <param name="a_LHS">The left hand side value</param>
		/// <param name="a_RHS">The right hand side value</param>
		/// <returns>True if values are less or equal</returns>
		public static bool operator <=(dBi a_LHS, dBi a_RHS)
		{
			return a_LHS.Value <= a_RHS.Value;
		}

		/// <summary>
		/// Add the left hand side value to the right
		/// </summary>
		/// <param name="a_LHS">The left hand side value</param>
		/// <param name="a_RHS">The right hand side value</param>
		/// <returns>The sum of the operands</returns>
		public static dBi operator +(dBi a_LHS, dBi a_RHS)
		{
			dBi t_Result;
			// Adding decibel values multiplies the underlying ratios. For example, 3 dBi plus 3
			// dBi gives 6 dBi, which is roughly four times the power.
			t_Result.Value = a_LHS.Value + a_RHS.Value;
			return t_Result;
		}


		/// <summary>
		/// Subtract the left hand side value to the right
		/// </summary>
		/// <param name="a_LHS">The left hand side value</param>
		/// <param name="a_RHS">The right hand side value</param>
		/// <returns>The subtraction of the operands</returns>
		public static dBi operator -(dBi a_LHS, dBi a_RHS)
		{
			dBi t_Result;
			t_Result.Value = a_LHS.Value - a_RHS.Value;
			return t_Result;
		}


		/// <summary>
		/// Multiply the left hand side value by the right
		/// </summary>
		/// <param name="a_LHS">The left hand side value</param>
		/// <param name="a_RHS">The right hand side value</param>
		/// <returns>The product of the operands</returns>
		public static dBi operator *(dBi a_LHS, dBi a_RHS)
		{
			dBi t_Result;
			t_Result.Value = a_LHS.Value * a_RHS.Value;
			return t_Result;
		}


		/// <summary>
		/// Divide the left hand side value by the right
		/// </summary>
		/// <param name="a_LHS">The left hand side value</param>
		/// <param name="a_RHS">The right hand side value</param>
		/// <returns>The dividend of the operands</returns>
		public static dBi operator /(dBi a_LHS, dBi a_RHS)
		{
			dBi t_Result;
			t_Result.Value = a_LHS.Value / a_RHS.Value;
			return t_Result;
		}

		/// <summary>
		/// Return a positive value
		/// </summary>
		/// <param name="a_RHS">The right hand side value</param>
		/// <returns>A positive value</returns>
		public static dBi operator +(dBi a_RHS)
		{
			a_RHS.Value = a_RHS.Value;
			return a_RHS;
		}


		/// <summary>
		/// Return a negative value
		/// </summary>
		/// <param name="a_RHS">The right hand side value</param>
		/// <returns>A negative value</returns>
		public static dBi operator -(dBi a_RHS)
		{
			a_RHS.Value = -a_RHS.Value;
			return a_RHS;
		}


		/// <summary>
		/// Increment the value
		/// </summary>
		/// <param name="a_RHS">The right hand side value</param>
		/// <returns>The incremented value</returns>
		public static dBi operator ++(dBi a_RHS)
		{
			// The struct arrives as a copy, so the caller's variable changes only through the ++
			// assignment. One step is 1 dB, not one unit of power ratio.
			a_RHS.Value = a_RHS.Value + 1;
			return a_RHS;
		}


		/// <summary>
		/// Decrement the value
		/// </summary>
		/// <param name="a_RHS">The right hand side value</param>
		/// <returns>The decremented value</returns>
		public static dBi operator --(dBi a_RHS)
		{
			a_RHS.Value = a_RHS.Value - 1;
			return a_RHS;
		}

		#endregion

		#region Overriden overhead

		/// <summary>
		/// Check if the given value is equal this value here.
		/// </summary>
		/// <param name="a_RHS">The value with which to test equality.</param>
		/// <returns>True if equal.</returns>
		public override bool Equals(
			object a_RHS)
		{
			if (a_RHS == null)
			{
				return false;
			}

			// Only a boxed dBi can match. A boxed double returns false even though an implicit
			// conversion from double exists.
			if (!(a_RHS is dBi))
			{
				return false;
			}
			return (this == (dBi)a_RHS);
		}


		/// <summary>
		/// Get a string representation of this value.
		/// </summary>
		/// <returns>A string representation.</returns>
		public override string ToString()
		{
			// NaN is written as an empty string, which Parse cannot read back as NaN.
			if (Double.IsNaN(Value))
			{
				return string.Empty;
			}

			// Concatenation formats the number with the current culture. The result is a form that
			// Parse(string) reads back, since the suffix is recognised and removed there.
			return (Value + " " + UnitStrings.Table[(int)UnitStringTableIndex.dBi]);
		}

		#endregion

		#region Parsing

		/// <summary>
		/// Parse a string to a dBi value. This method always interprets digits
		/// according to the framework's formatting settings.
		/// </summary>
		/// <param name="a_StringToParse">
		/// The string containing a numerical value in the format specified by the
		/// framework's settings.
		/// </param>
		/// <returns>The converted dBi value.</returns>
		public static dBi Parse(string a_StringToParse)
		{
			// Trimming must come before the suffix checks, because EndsWith would miss a suffix
			// that is followed by trailing whitespace. A null string throws here.
			a_StringToParse = a_StringToParse.Trim();
			dBd bd_Temp;
			// The dBd suffix is tested first so that a dBd-tagged value goes through the implicit
			// dBd cast and gains 2.15. For example, "0 dBd" parses to 2.15 dBi rather than 0.
			if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.dBd]))
			{

				// The full string, suffix included, is handed to dBd.Parse, which is left to strip
				// the suffix itself.
				bd_Temp = dBd.Parse(a_StringToParse);
				return (dBi)bd_Temp;
			}
			else if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.dBi]))
			{

				string str_TempStringToParse = UnitStrings.RemoveUnitString(a_StringToParse);
				dBi bi_Temp;
				bi_Temp.Value = Double.Parse(str_TempStringToParse);
				return bi_Temp;
			}
			else
			{

				// Text with no recognised suffix is read as a bare number in the current culture.
				// Any other trailing text makes Double.Parse throw.
				dBi t_Result;
				t_Result.Value = Double.Parse(a_StringToParse);
				return t_Result;
			}
		}


		/// <summary>
		/// Parse a string to a dBi value with the given culture.
		/// </summary>
		/// <param name="a_StringToParse">The string to parse for values.</param>
		/// <param name="a_FormatProvider">Provides culture-specific formatting information.</param>
		/// <returns>The converted dBi valie.</returns>
		public static dBi Parse(
			string a_StringToParse,
			IFormatProvider a_FormatProvider)
		{
			dBi t_Result;
			// This overload and the ones below do not strip a unit suffix, so text such as the
			// output of ToString() is rejected with a FormatException.
			t_Result.Value = Double.Parse(a_StringToParse, a_FormatProvider);
			return t_Result;
		}


		/// <summary>
		/// Convert a string to a dBi value that is specified in the given notation style.
		/// For example if AllowCurrencySymbol and AllowDecimalPoint are defined, any of the
		/// following could be the input: "$100", "123,456.789", "0.789".
		/// </summary>
		/// <param name="a_StringToParse">The string containing the value to parse.</param>
		/// <param name="a_NumberStyles">The numbers style to use.</param>
		/// <returns>The converted dBi value.</returns>
		public static dBi Parse(
			string a_StringToParse,
			System.Globalization.NumberStyles a_NumberStyles)
		{
			dBi t_Result;
			t_Result.Value = Double.Parse(a_StringToParse, a_NumberStyles);
			return t_Result;
		}


		/// <summary>
		/// Convert a string using the given format and culture.
		/// </summary>
		/// <param name="a_StringToParse">The string to parse.</param>
		/// <param name="a_NumberStyles">The number style to follow.</param>
		/// <param name="a_FormatProvider">The format provider to use.</param>
		/// <returns>The converted dBi value.</returns>
		public static dBi Parse(
			string a_StringToParse,
			System.Globalization.NumberStyles a_NumberStyles,
			IFormatProvider a_FormatProvider)
		{
			dBi t_Result;
			t_Result.Value = Double.Parse(a_StringToParse, a_NumberStyles, a_FormatProvider);
			return t_Result;
		}

		#endregion

		#region Comparing

		/// <summary>
		/// Compare the current value with the given value. This comparison is inexact, it 
		/// only compares them up to the given precision.
		/// </summary>
		/// <param name="a_RHS">The value with which to compare the current value.</param>
		/// <returns>A value indicating if the value is lesser than, equal to or greater then the given values.</returns>
		public int CompareTo(object a_RHS)
		{
			if (a_RHS == null)
			{
				// Any value sorts after null.
				return 1;
			}

			if ((a_RHS is dBi) == false)
			{
				ArgumentException t_InvalidCast = new ArgumentException("Given object is not a dBi.");
				Log.Error("Throwing ArgumentException in CompareTo().", t_InvalidCast);
				throw t_InvalidCast;
			}

			dBi v = (dBi)a_RHS;

			// CompareTo uses the helper's notion of closeness, not the 1e-12 tolerance of ==, so
			// CompareTo returning 0 and == agreeing are not tied together by this code.
			if (ComparisonHelper.Equal(Value, v.Value))
			{
				return 0;
			}
			else if (Value < v.Value)
			{
				return -1;
			}
			else if (Value > v.Value)
			{
				return 1;
			}

			// Neither < nor > holds when either value is NaN, so a NaN ends up here and sorts
			// below every number, as double.CompareTo does.
			return Value.CompareTo(v.Value);
		}
		#endregion

		#region IFormattable Members
		public string ToString(string a_Format, IFormatProvider a_FormatProvider)
		{
			if (Double.IsNaN(Value))
			{
				return string.Empty;
			}

			// Unlike ToString(), the formatted overloads write no unit suffix.
			return Value.ToString(a_Format, a_FormatProvider);
		}

		public string ToString(string a_Format)
		{
			if (Double.IsNaN(Value))
			{
				return string.Empty;
			}

			return Value.ToString(a_Format);
		}

		public string ToString(IFormatProvider a_FormatProvider)
		{
			// The provider is not passed on. The result is the suffixed current-culture form from
			// ToString().
			return this.ToString();
		}
		#endregion

		#region IConvertible Members
		public TypeCode GetTypeCode()
		{
			// Reports Double, so code that is driven by the type code treats this value as a plain
			// double.
			return Convert.GetTypeCode(Value);
		}

		sbyte IConvertible.ToSByte(IFormatProvider formatProvider)
		{
			return Convert.ToSByte(Value);
		}

		Int16 IConvertible.ToInt16(IFormatProvider formatProvider)
		{
			return Convert.ToInt16(Value);
		}

		Int32 IConvertible.ToInt32(IFormatProvider formatProvider)
		{
			// Convert rounds to the nearest integer with ties to even, so 2.5 gives 2.
			// Out-of-range values and NaN throw an OverflowException. The same holds for the other
			// integer conversions.
			return Convert.ToInt32(Value);
		}

		Int64 IConvertible.ToInt64(IFormatProvider formatProvider)
		{
			return Convert.ToInt64(Value);
		}
		Byte IConvertible.ToByte(IFormatProvider formatProvider)
		{
			return Convert.ToByte(Value);
		}

		UInt16 IConvertible.ToUInt16(IFormatProvider formatProvider)
		{
			return Convert.ToUInt16(Value);
		}

		UInt32 IConvertible.ToUInt32(IFormatProvider formatProvider)
		{
			return Convert.ToUInt32(Value);
		}

		UInt64 IConvertible.ToUInt64(IFormatProvider formatProvider)
		{
			return Convert.ToUInt64(Value);
		}

		Single IConvertible.ToSingle(IFormatProvider formatProvider)
		{
			return Convert.ToSingle(Value);
		}

		Double IConvertible.ToDouble(IFormatProvider formatProvider)
		{
			return Convert.ToDouble(Value);
		}

		Decimal IConvertible.ToDecimal(IFormatProvider formatProvider)
		{
			return Convert.ToDecimal(Value);
		}

		Boolean IConvertible.ToBoolean(IFormatProvider formatProvider)
		{
			// Any nonzero value, NaN included, converts to true.
			return Convert.ToBoolean(Value);
		}

		char IConvertible.ToChar(IFormatProvider formatProvider)
		{
			// Convert has no conversion from double to char, so this always throws an
			// InvalidCastException.
			return Convert.ToChar(Value);
		}

		DateTime IConvertible.ToDateTime(IFormatProvider formatProvider)
		{
			// Convert has no conversion from double to DateTime, so this always throws an
			// InvalidCastException.
			return Convert.ToDateTime(Value);
		}

		object IConvertible.ToType(Type conversionType, IFormatProvider formatProvider)
		{
			return ConversionHelper.ToType(this, conversionType, formatProvider);
		}
		#endregion
	}
}
