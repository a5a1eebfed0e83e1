#region

using System;
using System.Globalization;
using System.ComponentModel;
using LibCore.Helpers;

#endregion

namespace LibCore.Units
{
    /// <summary>
    /// Represents a dBµ.
    /// </summary>
	[Serializable()]
	[TypeConverter( typeof( UnitConverter ) )]
	public struct dBµ : IComparable, IFormattable, IConvertible
	{
        #region Constructors - - - - -

        #endregion Constructors

        #region Public fields - - - - -

        //
        // Summary:
        //     Represents the largest possible value of a dBµ. This field is constant.
        public const double MaxValue = 1.7976931348623157e+308;
        //
        // Summary:
        //     Represents the smallest possible value of a dBµ. This field is constant.
        public const double MinValue = -1.7976931348623157e+308;
        //
        // Summary:
        //     Represents a value that is not a number (NaN). This field is constant.
        public const double NaN = double.NaN;
        //
        // Summary:
        //     Represents an empty dBµ.
        public static readonly LibCore.Units.dBµ Empty;

        #endregion Public fields

        #region Public properties - - - - -

        #endregion Public properties

        #region Public methods - - - - -
        /// <summary>
        /// Returns the equivalent dBµ.
        /// </summary>
        public static implicit operator LibCore.Units.dBµ( double a_Value )
        {
            // Wraps the number as it is, with no unit conversion, so a double is taken to be
            // already in dBµ.
            LibCore.Units.dBµ newValue;
            newValue.Value = a_Value;
            return newValue;
        }

        /// <summary>
        /// Public mutable field. Every operator below works on a copy of it, because the struct is
        /// passed by value.
        /// </summary>
        public double Value;
        /// <summary>
        /// Returns the value of the dBµ.
        /// </summary>
        public static explicit operator double( LibCore.Units.dBµ a_Value )
        {
            return a_Value.Value;
        }

        /// <summary>
        /// Returns the value of the dBµ.
        /// </summary>
		public static explicit operator float( LibCore.Units.dBµ a_Value )
		{
			return (float)a_Value.Value;
		}

		/// <summary>
		/// Returns the dBµ equivalent of the microvolt per meter.
		/// </summary>
		public static explicit operator LibCore.Units.dBµ( LibCore.Units.MicrovoltPerMeter a_Value )
		{
			LibCore.Units.dBµ newValue;
			// Field strength is a voltage-like quantity, hence 20·log10. 1000 µV/m gives 60 dBµ.
			// Zero gives negative infinity and a negative input gives NaN.
			newValue.Value = (20) * Math.Log10( a_Value.Value );
			return newValue;
		}

		/// <summary>
		/// Returns a dBµ object equivalent to the given power level(dBm) at the given
		/// frequency(MHz).
		/// </summary>
		public static LibCore.Units.dBµ Convert( LibCore.Units.dBm a_dBm, LibCore.Units.Megahertz a_Frequency )
		{
			LibCore.Units.dBµ newValue;
			// Frequency is in MHz. For example, 0 dBm at 100 MHz gives 75.07 + 0 + 40 = 115.07.
			newValue.Value = 75.07 + a_dBm.Value + 20 * Math.Log10( a_Frequency.Value );
			return newValue;
		}

		/// <summary>
		/// Returns a dBµ object equivalent to the given Watt object at the given
		/// frequency(MHz).
		/// </summary>
		public static LibCore.Units.dBµ Convert( LibCore.Units.Watt a_Watts, LibCore.Units.Megahertz a_Frequency )
		{
			LibCore.Units.dBµ newValue;
			// Same relation as the dBm overload, with the power taken linearly. 1 W at 100 MHz
			// gives 105.07 + 10·log10(1·100·100) = 145.07, which matches 30 dBm at 100 MHz. Zero
			// power or zero frequency gives negative infinity.
			newValue.Value = 105.07 + 10 * Math.Log10( a_Watts.Value * a_Frequency.Value * a_Frequency.Value );
			return newValue;
		}

		/// <summary>
		/// Returns a dBµ object equivalent to the given microvolt(µV) level at the given
		/// frequency(MHz).
		/// </summary>
		public static LibCore.Units.dBµ Convert( LibCore.Units.Microvolt a_Microvolt, LibCore.Units.Megahertz a_Frequency )
		{
			LibCore.Units.dBµ newValue;
			// For example, 1000 µV at 100 MHz gives -31.92 + 20·log10(100000) = 68.08. A zero
			// product gives negative infinity and a negative one gives NaN.
			newValue.Value = -31.92 + 20 * Math.Log10( a_Microvolt.Value * a_Frequency.Value );
			return newValue;
		}

		/// <summary>
		/// Returns a dBµ object equivalent to the given dBW object at the given
		/// frequency(MHz).
		/// </summary>
		public static LibCore.Units.dBµ Convert( LibCore.Units.dBw a_dBw, LibCore.Units.Megahertz a_Frequency )
		{
			// 105.07 is the dBm constant 75.07 plus 30, because 0 dBW equals 30 dBm. 0 dBW at 100
			// MHz gives 145.07, the same as the Watt overload gives for 1 W.
			LibCore.Units.dBµ newValue =
				(LibCore.Units.dBµ)(double)( a_dBw.Value + 20 * Math.Log10( a_Frequency.Value ) + 105.07 );
			return newValue;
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

		public static bool operator ==( LibCore.Units.dBµ a_LHS, LibCore.Units.dBµ a_RHS )
		{
			// Equality uses an absolute tolerance of 1e-12, so it is not transitive. NaN never
			// compares equal; two equal infinities are matched exactly before the tolerance test.
			return a_LHS.Value == a_RHS.Value || Math.Abs( a_LHS.Value - a_RHS.Value ) <= 1e-12;
		}

		public static bool operator !=( LibCore.Units.dBµ a_LHS, LibCore.Units.dBµ a_RHS )
		{
			return !( a_LHS == a_RHS );
		}

		public static bool operator >( LibCore.Units.dBµ a_LHS, LibCore.Units.dBµ a_RHS )
		{
			// Ordering is exact, so a > b can hold while a == b is also true within the tolerance.
			return a_LHS.Value > a_RHS.Value;
		}

		public static bool operator <( LibCore.Units.dBµ a_LHS, LibCore.Units.dBµ a_RHS )
		{
			return a_LHS.Value < a_RHS.Value;
		}

		public static bool operator >=( LibCore.Units.dBµ a_LHS, LibCore.Units.dBµ a_RHS )
		{
			return a_LHS.Value >= a_RHS.Value;
		}

		public static bool operator <=( LibCore.Units.dBµ a_LHS, LibCore.Units.dBµ a_RHS )
		{
			return a_LHS.Value <= a_RHS.Value;
		}

		public static LibCore.Units.dBµ operator +( LibCore.Units.dBµ a_LHS, LibCore.Units.dBµ a_RHS )
		{
			LibCore.Units.dBµ newValue;
			newValue.Value = a_LHS.Value + a_RHS.Value;
			return newValue;
		}

		public static LibCore.Units.dBµ operator -( LibCore.Units.dBµ a_LHS, LibCore.Units.dBµ a_RHS )
		{
			LibCore.Units.dBµ newValue;
			newValue.Value = a_LHS.Value - a_RHS.Value;
			return newValue;
		}

		public static LibCore.Units.dBµ operator *( LibCore.Units.dBµ a_LHS, LibCore.Units.dBµ a_RHS )
		{
			LibCore.Units.dBµ newValue;
			newValue.Value = a_LHS.Value * a_RHS.Value;
			return newValue;
		}

		public static LibCore.Units.dBµ operator /( LibCore.Units.dBµ a_LHS, LibCore.Units.dBµ a_RHS )
		{
			LibCore.Units.dBµ newValue;
			newValue.Value = a_LHS.Value / a_RHS.Value;
			return newValue;
		}

		public static LibCore.Units.dBµ operator +( LibCore.Units.dBµ a_RHS )
		{
			a_RHS.Value = a_RHS.Value;
			return a_RHS;
		}

		public static LibCore.Units.dBµ operator -( LibCore.Units.dBµ a_RHS )
		{
			a_RHS.Value = -a_RHS.Value;
			return a_RHS;
		}

		public static LibCore.Units.dBµ operator ++( LibCore.Units.dBµ a_RHS )
		{
			// Changes only the parameter copy. The language assigns the result back to the operand
			// for x++ and ++x.
			a_RHS.Value = a_RHS.Value + 1;
			return a_RHS;
		}

		public static LibCore.Units.dBµ operator --( LibCore.Units.dBµ a_RHS )
		{
			a_RHS.Value = a_RHS.Value - 1;
			return a_RHS;
		}

		public override bool Equals( object a_RHS )
		{
			// A boxed double or any other unit type is never equal, even when it holds the same
			// number.
			if( a_RHS == null || !( a_RHS is LibCore.Units.dBµ ) )
			{
				return false;
			}

			return( this == (LibCore.Units.dBµ)a_RHS );
		}

		public override string ToString()
		{
			// NaN formats as an empty string rather than as "NaN".
			if( double.IsNaN( Value ) )
			{
				return string.Empty;
			}
			// Uses the current culture. Parse checks the same table entry, so both must keep index
			// 10.
			return Value.ToString() + " " + UnitStrings.Table[  10];
		}

		public static LibCore.Units.dBµ Parse( string a_StringToParse )
		{
			// A null argument throws here, before any suffix check.
			a_StringToParse = a_StringToParse.Trim();

			// Suffixes are tried in order: this unit's own, then the two microvolt-per-metre ones,
			// then a bare number. The first match wins.
			if( a_StringToParse.EndsWith( UnitStrings.Table[  10] ) )
			{
				string doubleString = UnitStrings.RemoveUnitString( a_StringToParse );
				LibCore.Units.dBµ newValue;
				newValue.Value = double.Parse( doubleString );
				return newValue;
			}

			if( a_StringToParse.EndsWith( UnitStrings.Table[  16] ) ||
				a_StringToParse.EndsWith( UnitStrings.Table[  17] ) )
			{
				LibCore.Units.MicrovoltPerMeter temp = LibCore.Units.MicrovoltPerMeter.Parse( a_StringToParse );
				// The linear µV/m value is converted with 20·log10, so a value of 1000 µV/m
				// becomes 60 dBµ.
				return (LibCore.Units.dBµ)temp;
			}

			// The fallback drops everything from the first space or lowercase 'd', so "42 dBx"
			// parses as 42. A match at index 0 is ignored and the whole string goes to
			// double.Parse.
			int index = a_StringToParse.IndexOfAny( new char[]{ ' ', 'd' } );

			if( index > 0 )
			{
				a_StringToParse = a_StringToParse.Substring( 0, index );
			}
			LibCore.Units.dBµ insertedValue;
			insertedValue.Value = double.Parse( a_StringToParse );
			return insertedValue;
		}
		/// <summary>
		/// These overloads pass the text straight to double.Parse and strip no unit suffix, so text
		/// that carries a unit throws FormatException.
		/// </summary>
		public static LibCore.Units.dBµ Parse( string a_StringToParse, IFormatProvider a_FormatProvider )
		{
			LibCore.Units.dBµ newValue;
			newValue.Value = double.Parse( a_StringToParse, a_FormatProvider );
			return newValue;
		}

		public static LibCore.Units.dBµ Parse( string a_StringToParse, NumberStyles a_NumberStyles )
		{
			LibCore.Units.dBµ newValue;
			newValue.Value = double.Parse( a_StringToParse, a_NumberStyles );
			return newValue;
		}

		public static LibCore.Units.dBµ Parse( string a_StringToParse, NumberStyles a_NumberStyles,
			IFormatProvider a_FormatProvider )
		{
			LibCore.Units.dBµ newValue;
			newValue.Value = double.Parse( a_StringToParse, a_NumberStyles, a_FormatProvider );
			return newValue;
		}

		public int CompareTo( object a_RHS )
		{
			if( a_RHS == null )
			{
				// Null sorts before every value.
				return 1;
			}

			if( !( a_RHS is LibCore.Units.dBµ ) )
			{
				ArgumentException argex = new ArgumentException( "Given object is not a dBµ." );
				Log.Error( "Throwing ArgumentException in CompareTo().", argex );
				throw argex;
			}

			LibCore.Units.dBµ temp = (LibCore.Units.dBµ)a_RHS;
			// Equality here comes from ComparisonHelper.Equal, not from operator ==, so CompareTo
			// and == may use different tolerances.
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
			// Unlike ToString(), the format overloads append no unit suffix.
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
			// The provider is ignored. The output uses the current culture plus the unit suffix.
			return ToString();
		}

		public TypeCode GetTypeCode()
		{
			return System.Convert.GetTypeCode( Value );
		}

		#region IConvertible Implementation
		
		sbyte IConvertible.ToSByte( IFormatProvider a_FormatProvider )
		{
			// Fully qualified because the struct's own static Convert overloads hide
			// System.Convert inside this type.
			return System.Convert.ToSByte( Value );
		}

		short IConvertible.ToInt16( IFormatProvider a_FormatProvider )
		{
			return System.Convert.ToInt16( Value );
		}

		int IConvertible.ToInt32( IFormatProvider a_FormatProvider )
		{
			// System.Convert rounds to the nearest integer, with halves going to even, and throws
			// OverflowException for NaN or out-of-range values.
			return System.Convert.ToInt32( Value );
		}

		long IConvertible.ToInt64( IFormatProvider a_FormatProvider )
		{
			return System.Convert.ToInt64( Value );
		}

		byte IConvertible.ToByte( IFormatProvider a_FormatProvider )
		{
			return System.Convert.ToByte( Value );
		}

		ushort IConvertible.ToUInt16( IFormatProvider a_FormatProvider )
		{
			return System.Convert.ToUInt16( Value );
		}

		uint IConvertible.ToUInt32( IFormatProvider a_FormatProvider )
		{
			return System.Convert.ToUInt32( Value );
		}

		ulong IConvertible.ToUInt64( IFormatProvider a_FormatProvider )
		{
			return System.Convert.ToUInt64( Value );
		}

		float IConvertible.ToSingle( IFormatProvider a_FormatProvider )
		{
			return System.Convert.ToSingle( Value );
		}

		double IConvertible.ToDouble( IFormatProvider a_FormatProvider )
		{
			return System.Convert.ToDouble( Value );
		}

		decimal IConvertible.ToDecimal( IFormatProvider a_FormatProvider )
		{
			return System.Convert.ToDecimal( Value );
		}

		bool IConvertible.ToBoolean( IFormatProvider a_FormatProvider )
		{
			// Any nonzero value, NaN included, converts to true.
			return System.Convert.ToBoolean( Value );
		}

		char IConvertible.ToChar( IFormatProvider a_FormatProvider )
		{
			// System.Convert throws InvalidCastException for double to char and for double to
			// DateTime.
			return System.Convert.ToChar( Value );
		}

		DateTime IConvertible.ToDateTime( IFormatProvider a_FormatProvider )
		{
			return System.Convert.ToDateTime( Value );
		}
 
		object IConvertible.ToType( Type a_ConversionType, IFormatProvider a_FormatProvider )
		{
			return ConversionHelper.ToType( this, a_ConversionType, a_FormatProvider );
		}
		
		#endregion IConvertible Implementation

        #endregion Public methods

	}
}
