/*
 * Wraps a double as a dBd value. The value comes in three ways: from a raw double, from a dBi
 * value shifted by −2.15, or from the power ratio of two Watt values. The struct's operators
 * compare and do arithmetic on the bare numbers, with no unit awareness. Equality uses a small
 * absolute tolerance, while ordering is exact. The single-argument Parse accepts this type's own
 * unit suffix, a dBi suffix (converted), or a bare number, while the other overloads take only
 * plain numbers. The IConvertible members hand the number to System.Convert.
 */
#region

using System;
using System.Globalization;
using System.ComponentModel;
using LibCore.Helpers;

#endregion

namespace LibCore.Units
{
	/// <summary>
	/// Represents a dBd.
	/// </summary>
	[Serializable()]
	[TypeConverter( typeof( UnitConverter ) )]
	public struct dBd : IComparable, IFormattable, IConvertible
	{
		#region Constructors - - - - -

		public dBd( LibCore.Units.Watt a_Power1, LibCore.Units.Watt a_Power2 )
		{
			// The power ratio goes through 10·log10, so 2 W over 1 W gives about 3.01. A zero
			// ratio gives negative infinity and a negative ratio gives NaN.
			Value = 10 * Math.Log10( a_Power1.Value / a_Power2.Value );
		}

		#endregion Constructors

		#region Public fields - - - - -
		//
		// Summary:
		//     Represents the largest possible value of a dBd. This field is constant.
		public const double MaxValue = 1.7976931348623157e+308;
		//
		// Summary:
		//     Represents the smallest possible value of a dBd. This field is constant.
		public const double MinValue = -1.7976931348623157e+308;
		//
		// Summary:
		//     Represents a value that is not a number (NaN). This field is constant.
		public const double NaN = double.NaN;

		#endregion Public fields

		#region Public properties - - - - -

		#endregion Public properties

		#region Public methods - - - - -

		/// <summary>
		/// Returns the equivalent dBd.
		/// </summary>
        public static implicit operator LibCore.Units.dBd( double a_Value )
        {
            // Value is the only field, so assigning it makes the local definitely assigned without
            // calling a constructor; the same pattern recurs below.
            LibCore.Units.dBd newValue;
            newValue.Value = a_Value;
            return newValue;
        }

        /// <summary>
        /// The raw number in dBd; it is public and mutable, and every operator and conversion reads
        /// it directly.
        /// </summary>
        public double Value;
        /// <summary>
        /// Returns the dBd equivalent of a dBi.
        /// </summary>
        public static explicit operator LibCore.Units.dBd( LibCore.Units.dBi a_Value )
        {
            LibCore.Units.dBd newValue;
            // The value is shifted down by a fixed 2.15, so 5 dBi becomes 2.85 dBd.
            newValue.Value = a_Value.Value + -2.15;
            return newValue;
        }

        /// <summary>
        /// Returns the value of the dBd.
        /// </summary>
        public static explicit operator double( LibCore.Units.dBd a_Value )
        {
            return a_Value.Value;
        }

		/// <summary>
		/// Returns the value of the dBd.
		/// </summary>
		public static explicit operator float( LibCore.Units.dBd a_Value )
		{
			// Narrowing to float loses precision, and magnitudes beyond float's range become
			// infinity.
			return (float)a_Value.Value;
		}

		/// <summary>
		/// Returns true if the argument is not a number, false otherwise.
		/// </summary>
		public bool IsNaN()
		{
			return double.IsNaN( Value );
		}

		/// <summary>
		/// Returns true if the argument is infinity, false otherwise.
		/// </summary>
		public bool IsInfinity()
		{
			return double.IsInfinity( Value );
		}

		/// <summary>
		/// Returns true if the argument is negative infinity, false otherwise.
		/// </summary>
		public bool IsNegativeInfinity()
		{
			return double.IsNegativeInfinity( Value );
		}

		/// <summary>
		/// Returns true if the argument is positive infinity, false otherwise.
		/// </summary>
		public bool IsPositiveInfinity()
		{
			return double.IsPositiveInfinity( Value );
		}

		public static bool operator ==( LibCore.Units.dBd a_LHS, LibCore.Units.dBd a_RHS )
		{
			// Same absolute 1e-12 tolerance as dBµ. It is not transitive, NaN never compares equal,
			// and two equal infinities are matched exactly before the tolerance test.
			return a_LHS.Value == a_RHS.Value || Math.Abs( a_LHS.Value - a_RHS.Value ) <= 1e-12;
		}

		public static bool operator !=( LibCore.Units.dBd a_LHS, LibCore.Units.dBd a_RHS )
		{
			return !( a_LHS == a_RHS );
		}

		/// <summary>
		/// The ordering operators compare exactly, without the tolerance used by ==, so two values
		/// 1e-13 apart are both equal and less-than; any NaN operand makes all four return false.
		/// </summary>
		public static bool operator >( LibCore.Units.dBd a_LHS, LibCore.Units.dBd a_RHS )
		{
			return a_LHS.Value > a_RHS.Value;
		}

		public static bool operator <( LibCore.Units.dBd a_LHS, LibCore.Units.dBd a_RHS )
		{
			return a_LHS.Value < a_RHS.Value;
		}

		public static bool operator >=( LibCore.Units.dBd a_LHS, LibCore.Units.dBd a_RHS )
		{
			return a_LHS.Value >= a_RHS.Value;
		}

		public static bool operator <=( LibCore.Units.dBd a_LHS, LibCore.Units.dBd a_RHS )
		{
			return a_LHS.Value <= a_RHS.Value;
		}

		public static LibCore.Units.dBd operator +( LibCore.Units.dBd a_LHS, LibCore.Units.dBd a_RHS )
		{
			LibCore.Units.dBd newValue;
			newValue.Value = a_LHS.Value + a_RHS.Value;
			return newValue;
		}

		public static LibCore.Units.dBd operator -( LibCore.Units.dBd a_LHS, LibCore.Units.dBd a_RHS )
		{
			LibCore.Units.dBd newValue;
			newValue.Value = a_LHS.Value - a_RHS.Value;
			return newValue;
		}

		/// <summary>
		/// Multiplication and division act on the plain numbers, so 3 dBd times 2 dBd gives 6, and
		/// dividing by zero yields infinity or NaN rather than throwing.
		/// </summary>
		public static LibCore.Units.dBd operator *( LibCore.Units.dBd a_LHS, LibCore.Units.dBd a_RHS )
		{
			LibCore.Units.dBd newValue;
			newValue.Value = a_LHS.Value * a_RHS.Value;
			return newValue;
		}

		public static LibCore.Units.dBd operator /( LibCore.Units.dBd a_LHS, LibCore.Units.dBd a_RHS )
		{
			LibCore.Units.dBd newValue;
			newValue.Value = a_LHS.Value / a_RHS.Value;
			return newValue;
		}

		public static LibCore.Units.dBd operator +( LibCore.Units.dBd a_RHS )
		{
			a_RHS.Value = a_RHS.Value;
			return a_RHS;
		}

		public static LibCore.Units.dBd operator -( LibCore.Units.dBd a_RHS )
		{
			a_RHS.Value = -a_RHS.Value;
			return a_RHS;
		}

		/// <summary>
		/// The parameter is a copy of the struct, so only the returned value carries the change; C#
		/// stores it back into the operand for x++ and ++x.
		/// </summary>
		public static LibCore.Units.dBd operator ++( LibCore.Units.dBd a_RHS )
		{
			a_RHS.Value = a_RHS.Value + 1;
			return a_RHS;
		}

		public static LibCore.Units.dBd operator --( LibCore.Units.dBd a_RHS )
		{
			a_RHS.Value = a_RHS.Value - 1;
			return a_RHS;
		}

		public override bool Equals( object a_RHS )
		{
			// A boxed double or any other type returns false even if its number matches.
			if( a_RHS == null || !( a_RHS is LibCore.Units.dBd ) )
			{
				return false;
			}

			return( this == (LibCore.Units.dBd)a_RHS );
		}

		public override string ToString()
		{
			if( double.IsNaN( Value ) )
			{
				return string.Empty;
			}
			// The number uses current-culture default formatting, then a space and the table entry
			// at index 11.
			return Value.ToString() + " " + UnitStrings.Table[  11];
		}

		public static LibCore.Units.dBd Parse( string a_StringToParse )
		{
			// A null string throws here before any suffix check.
			a_StringToParse = a_StringToParse.Trim();

			// This type's own suffix is tested first, so a string ending with entry 11 is never
			// routed to dBi parsing.
			if( a_StringToParse.EndsWith( UnitStrings.Table[  11] ) )
			{
				string doubleString = UnitStrings.RemoveUnitString( a_StringToParse );
				LibCore.Units.dBd newValue;
				newValue.Value = double.Parse( doubleString );
				return newValue;
			}

			if( a_StringToParse.EndsWith( UnitStrings.Table[  12] ) )
			{
				// Strings ending with table entry 12 are parsed as dBi and then shifted by the
				// explicit conversion above.
				LibCore.Units.dBi temp = LibCore.Units.dBi.Parse( a_StringToParse );
				return (LibCore.Units.dBd)temp;
			}

			LibCore.Units.dBd insertedValue;
			// Any other trailing text makes double.Parse throw a FormatException.
			insertedValue.Value = double.Parse( a_StringToParse );
			return insertedValue;
		}

		/// <summary>
		/// These overloads pass the string straight to double.Parse, so text carrying any unit
		/// suffix, including ToString output, throws.
		/// </summary>
		public static LibCore.Units.dBd Parse( string a_StringToParse, IFormatProvider a_FormatProvider )
		{
			LibCore.Units.dBd newValue;
			newValue.Value = double.Parse( a_StringToParse, a_FormatProvider );
			return newValue;
		}

		public static LibCore.Units.dBd Parse( string a_StringToParse, NumberStyles a_NumberStyles )
		{
			LibCore.Units.dBd newValue;
			newValue.Value = double.Parse( a_StringToParse, a_NumberStyles );
			return newValue;
		}

		public static LibCore.Units.dBd Parse( string a_StringToParse,
			NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider )
		{
			LibCore.Units.dBd newValue;
			newValue.Value = double.Parse( a_StringToParse, a_NumberStyles, a_FormatProvider );
			return newValue;
		}

		public int CompareTo( object a_RHS )
		{
			if( a_RHS == null )
			{
				// Every dBd sorts after null.
				return 1;
			}

			if( !( a_RHS is LibCore.Units.dBd ) )
			{
				ArgumentException argex = new ArgumentException( "Given object is not a dBd." );
				Log.Error( "Throwing ArgumentException in CompareTo().", argex );
				throw argex;
			}

			LibCore.Units.dBd temp = (LibCore.Units.dBd)a_RHS;
			// When ComparisonHelper.Equal reports the values equal, the result is 0 before the
			// strict checks below run.
			if( ComparisonHelper.Equal( Value, temp.Value ) )
			{
				return 0;
			}

			if( Value < temp.Value )
			{
				return -1;
			}

			if( Value > temp.Value )
			{
				return 1;
			}

			// Neither < nor > holds only for equal values or a NaN; NaN then sorts below every
			// number and equals another NaN, as double.CompareTo does.
			return Value.CompareTo( temp.Value );
		}

		public string ToString( string a_Format, IFormatProvider a_FormatProvider )
		{
			if( double.IsNaN( Value ) )
			{
				return string.Empty;
			}
			return Value.ToString( a_Format, a_FormatProvider );
		}

		public string ToString( string a_Format )
		{
			if( double.IsNaN( Value ) )
			{
				return string.Empty;
			}
			return Value.ToString( a_Format );
		}

		public string ToString( IFormatProvider a_FormatProvider )
		{
			// The provider is ignored; the result is the unit-suffixed, current-culture text from
			// ToString().
			return ToString();
		}

		public TypeCode GetTypeCode()
		{
			// Convert resolves to System.Convert only because this struct declares no Convert
			// member, unlike dBµ, which must qualify it.
			return Convert.GetTypeCode( Value );
		}

		#region IConvertible Implementation

		sbyte IConvertible.ToSByte( IFormatProvider a_FormatProvider )
		{
			return Convert.ToSByte( Value );
		}

		short IConvertible.ToInt16( IFormatProvider a_FormatProvider )
		{
			return Convert.ToInt16( Value );
		}

		int IConvertible.ToInt32( IFormatProvider a_FormatProvider )
		{
			// System.Convert rounds to the nearest integer, halves to even, and throws
			// OverflowException for NaN or out-of-range values; the provider argument is ignored
			// in all of these members.
			return Convert.ToInt32( Value );
		}

		long IConvertible.ToInt64( IFormatProvider a_FormatProvider )
		{
			return Convert.ToInt64( Value );
		}

		byte IConvertible.ToByte( IFormatProvider a_FormatProvider )
		{
			return Convert.ToByte( Value );
		}

		ushort IConvertible.ToUInt16( IFormatProvider a_FormatProvider )
		{
			return Convert.ToUInt16( Value );
		}

		uint IConvertible.ToUInt32( IFormatProvider a_FormatProvider )
		{
			return Convert.ToUInt32( Value );
		}

		ulong IConvertible.ToUInt64( IFormatProvider a_FormatProvider )
		{
			return Convert.ToUInt64( Value );
		}

		float IConvertible.ToSingle( IFormatProvider a_FormatProvider )
		{
			return Convert.ToSingle( Value );
		}

		double IConvertible.ToDouble( IFormatProvider a_FormatProvider )
		{
			return Convert.ToDouble( Value );
		}

		decimal IConvertible.ToDecimal( IFormatProvider a_FormatProvider )
		{
			return Convert.ToDecimal( Value );
		}

		bool IConvertible.ToBoolean( IFormatProvider a_FormatProvider )
		{
			// Any nonzero value, including NaN, converts to true.
			return Convert.ToBoolean( Value );
		}

		char IConvertible.ToChar( IFormatProvider a_FormatProvider )
		{
			// System.Convert does not convert a double to char or DateTime, so these two calls
			// always throw InvalidCastException.
			return Convert.ToChar( Value );
		}

		DateTime IConvertible.ToDateTime( IFormatProvider a_FormatProvider )
		{
			return Convert.ToDateTime( Value );
		}

		object IConvertible.ToType( Type a_ConversionType, IFormatProvider a_FormatProvider )
		{
			// The boxed struct itself, not its number, is passed along with the requested type.
			return ConversionHelper.ToType( this, a_ConversionType, a_FormatProvider );
		}

		#endregion IConvertible Implementation

		#endregion Public methods

	}
}
