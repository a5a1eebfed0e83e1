using System;
using System.ComponentModel;
using System.Globalization;

using LibCore.Helpers;

namespace LibCore.Units
{
	/// <summary>
	/// dBm value type.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( UnitConverter ) )]
	public struct dBm : IComparable, IFormattable, IConvertible
	{
		/// <summary>
		/// These are the same as double.MaxValue and double.MinValue. Value is never clamped to
		/// them.
		/// </summary>
		public const double MaxValue = 1.7976931348623157E+308;
		public const double MinValue = -1.7976931348623157E+308;
		public const double NaN      = double.NaN;

		public double Value;

		/// <summary>
		/// Implicitly converts a double to a dBm.
		/// </summary>
		/// <param name="a_Value">The double to convert.</param>
		/// <returns>A dBm.</returns>
		public static implicit operator dBm( double a_Value )
		{
			// Conversion from double is implicit but conversion back is explicit, so a dBm must be
			// cast to reach a double, unlike Hertz.
			dBm dBm;
			dBm.Value = a_Value;
			return dBm;
		}

		/// <summary>
		/// Expliitly converts a dBm to a double.
		/// </summary>
		/// <param name="a_Value">The dBm to convert.</param>
		/// <returns>A double.</returns>
		public static explicit operator double( dBm a_Value )
		{
			return a_Value.Value;
		}

		/// <summary>
		/// Expliitly converts a dBm to a float.
		/// </summary>
		/// <param name="a_Value">The dBm to convert.</param>
		/// <returns>A float.</returns>
		public static explicit operator float( dBm a_Value )
		{
			// Narrowing to float loses precision, and values beyond the float range become
			// infinity.
			return ( float )a_Value.Value;
		}

		/// <summary>
		/// Explicitly converts a Milliwatt to a dBm.
		/// </summary>
		/// <param name="a_Value">The Milliwatt to convert.</param>
		/// <returns>A dBm.</returns>
		public static explicit operator dBm( Milliwatt a_Value )
		{
			dBm dBm;
			// Example: 1 mW is 0 dBm and 100 mW is 20 dBm. 0 mW gives negative infinity and a
			// negative power gives NaN, with no exception.
			dBm.Value = 10.0 * Math.Log10( a_Value.Value );
			return( dBm );
		}

		/// <summary>
		/// Explicitly converts a Watt to a dBm.
		/// </summary>
		/// <param name="a_Value">The Watt to convert.</param>
		/// <returns>A dBm.</returns>
		public static explicit operator dBm( Watt a_Value )
		{
			// Goes through the Watt-to-Milliwatt conversion, so the log formula is kept only in
			// the Milliwatt operator.
			return( ( dBm )( Milliwatt )a_Value );
		}

		/// <summary>
		/// Explicitly converts a Microvolt to a dBm.
		/// </summary>
		/// <param name="a_Value">The Microvolt to convert.</param>
		/// <returns>A dBm.</returns>
		public static explicit operator dBm( Microvolt a_Value )
		{
			dBm dBm;
			// Example: 1 µV gives -106.9 dBm and 10 µV gives -86.9 dBm. 0 µV gives negative
			// infinity.
			dBm.Value = -106.9 + 20.0 * Math.Log10( a_Value.Value );
			return( dBm );
		}

		/// <summary>
		/// Explicitly converts a dB to a dBm.
		/// </summary>
		/// <param name="a_Value">The dB to convert.</param>
		/// <returns>A dBm.</returns>
		public static explicit operator dBm( dB a_Value )
		{
			dBm dBm;
			// The dB value is copied unchanged, with no offset.
			dBm.Value = a_Value.Value;
			return dBm;
		}

		/// <summary>
		/// Converts from one type of unit into another.
		/// </summary>
		/// <param name="a_dBµ">Unit to convert.</param>
		/// <param name="a_Frequency">Frequency of the signal.</param>
		/// <returns>Converted unit.</returns>
		public static dBm Convert( dBµ a_dBµ, Megahertz a_Frequency )
		{
			dBm dBm;
			// Frequency is in megahertz. Example: 100 dBµ at 100 MHz gives 100 - 75.07 - 40 =
			// -15.07 dBm. A frequency of 0 MHz gives +infinity and a negative one gives NaN, with
			// no exception.
			dBm.Value = a_dBµ.Value - 75.07 - 20.0 * Math.Log10( a_Frequency.Value );
			return( dBm );
		}

		/// <summary>
		/// Converts from one type of unit into another.
		/// </summary>
		/// <param name="a_MicrovoltPerMeter">Unit to convert.</param>
		/// <param name="a_Frequency">Frequency of the signal.</param>
		/// <returns>Converted unit.</returns>
		public static dBm Convert( MicrovoltPerMeter a_MicrovoltPerMeter, Megahertz a_Frequency )
		{
			dBm dBm;
			// Example: 1000 µV/m at 100 MHz gives -75.07 + 20 * log10( 10 ) = -55.07 dBm. A zero
			// field strength gives negative infinity, a zero frequency with a positive field gives
			// +infinity, and a negative ratio gives NaN.
			dBm.Value = -75.07 + 20.0 * Math.Log10( a_MicrovoltPerMeter.Value / a_Frequency.Value );
			return( dBm );
		}

		/// <summary>
		/// Determines whether a dBm is NaN and returns a bool.
		/// </summary>
		/// <returns>True or false.</returns>
		public bool IsNaN()
		{
			return( double.IsNaN( Value ) );
		}

		/// <summary>
		/// Determines whether a dBm is infinity and returns a bool.
		/// </summary>
		/// <returns>True or false.</returns>
		public bool IsInfinity()
		{
			return( double.IsInfinity( Value ) );
		}

		/// <summary>
		/// Determines whether a dBm is negative infinity and returns a bool.
		/// </summary>
		/// <returns>True or false.</returns>
		public bool IsNegativeInfinity()
		{
			return( double.IsNegativeInfinity( Value ) );
		}

		/// <summary>
		/// Determines whether a dBm is positive infinity and returns a bool.
		/// </summary>
		/// <returns>True or false.</returns>
		public bool IsPositiveInfinity()
		{
			return( double.IsPositiveInfinity( Value ) );
		}

		/// <summary>
		/// Overrides the equality operator.
		/// </summary>
		/// <param name="a_LHS">The LHS of the expression.</param>
		/// <param name="a_RHS">The RHS of the expressioon.</param>
		/// <returns>Returns true or false.</returns>
		public static bool operator ==( dBm a_LHS, dBm a_RHS )
		{
			// The tolerance is 1E-12 dB and inclusive, unlike the strict bound in Hertz. A NaN on
			// either side makes the difference NaN, so NaN is never == to anything, itself
			// included. Two equal infinities are matched exactly before the tolerance test.
			return( a_LHS.Value == a_RHS.Value || Math.Abs( a_LHS.Value - a_RHS.Value ) <= 1E-12 );
		}

		/// <summary>
		/// Overrides the inequality operator.
		/// </summary>
		/// <param name="a_LHS">The LHS of the expression.</param>
		/// <param name="a_RHS">The RHS of the expressioon.</param>
		/// <returns>Returns true or false.</returns>
		public static bool operator !=( dBm a_LHS, dBm a_RHS )
		{
			return( !( a_LHS == a_RHS ) );
		}

		/// <summary>
		/// Overrides the greater than operator.
		/// </summary>
		/// <param name="a_LHS">The LHS of the expression.</param>
		/// <param name="a_RHS">The RHS of the expressioon.</param>
		/// <returns>Returns true or false.</returns>
		public static bool operator >( dBm a_LHS, dBm a_RHS )
		{
			return( a_LHS.Value > a_RHS.Value );
		}

		/// <summary>
		/// Overrides the less than operator.
		/// </summary>
		/// <param name="a_LHS">The LHS of the expression.</param>
		/// <param name="a_RHS">The RHS of the expressioon.</param>
		/// <returns>Returns true or false.</returns>
		public static bool operator <( dBm a_LHS, dBm a_RHS )
		{
			return( a_LHS.Value < a_RHS.Value );
		}

		/// <summary>
		/// Overrides the greater than equal operator.
		/// </summary>
		/// <param name="a_LHS">The LHS of the expression.</param>
		/// <param name="a_RHS">The RHS of the expressioon.</param>
		/// <returns>Returns true or false.</returns>
		public static bool operator >=( dBm a_LHS, dBm a_RHS )
		{
			return( a_LHS.Value >= a_RHS.Value );
		}

		/// <summary>
		/// Overrides the less than equal operator.
		/// </summary>
		/// <param name="a_LHS">The LHS of the expression.</param>
		/// <param name="a_RHS">The RHS of the expressioon.</param>
		/// <returns>Returns true or false.</returns>
		public static bool operator <=( dBm a_LHS, dBm a_RHS )
		{
			return( a_LHS.Value <= a_RHS.Value );
		}

		/// <summary>
		/// Overrides the add operator.
		/// </summary>
		/// <param name="a_LHS">The LHS of the expression.</param>
		/// <param name="a_RHS">The RHS of the expressioon.</param>
		/// <returns>Returns a result of the expresion.</returns>
		public static dBm operator +( dBm a_LHS, dBm a_RHS )
		{
			dBm result;
			// Arithmetic acts on the raw dBm numbers, not on power. 10 dBm + 10 dBm gives 20 dBm
			// here, not the sum of the two powers, and * and / likewise work on the log values.
			result.Value = a_LHS.Value + a_RHS.Value;
			return( result );
		}

		/// <summary>
		/// Overrides the subtract operator.
		/// </summary>
		/// <param name="a_LHS">The LHS of the expression.</param>
		/// <param name="a_RHS">The RHS of the expression.</param>
		/// <returns>Returns a result of the expresion.</returns>
		public static dBm operator -( dBm a_LHS, dBm a_RHS )
		{
			dBm result;
			result.Value = a_LHS.Value - a_RHS.Value;
			return( result );
		}

		/// <summary>
		/// Overrides the multiplication operator.
		/// </summary>
		/// <param name="a_LHS">The LHS of the expression.</param>
		/// <param name="a_RHS">The RHS of the expressioon.</param>
		/// <returns>Returns a result of the expresion.</returns>
		public static dBm operator *( dBm a_LHS, dBm a_RHS )
		{
			dBm result;
			result.Value = a_LHS.Value * a_RHS.Value;
			return( result );
		}

		/// <summary>
		/// Overrides the division operator.
		/// </summary>
		/// <param name="a_LHS">The LHS of the expression.</param>
		/// <param name="a_RHS">The RHS of the expressioon.</param>
		/// <returns>Returns a result of the expresion.</returns>
		public static dBm operator /( dBm a_LHS, dBm a_RHS )
		{
			dBm result;
			result.Value = a_LHS.Value / a_RHS.Value;
			return( result );
		}

		/// <summary>
		/// Overrides the unary plus operator.
		/// </summary>
		/// <param name="a_RHS">The RHS of the expression.</param>
		/// <returns>Returns a result of the expresion.</returns>
		public static dBm operator +( dBm a_RHS )
		{
			a_RHS.Value = a_RHS.Value;
			return( a_RHS );
		}

		/// <summary>
		/// Overrides the unary minus operator.
		/// </summary>
		/// <param name="a_RHS">The RHS of the expression.</param>
		/// <returns>Returns a result of the expresion.</returns>
		public static dBm operator -( dBm a_RHS )
		{
			a_RHS.Value = -a_RHS.Value;
			return( a_RHS );
		}

		/// <summary>
		/// Overrides the increment operator.
		/// </summary>
		/// <param name="a_RHS">The RHS of the expression.</param>
		/// <returns>Returns a result of the expresion.</returns>
		public static dBm operator ++( dBm a_RHS )
		{
			a_RHS.Value = a_RHS.Value + 1.0;
			return( a_RHS );
		}

		/// <summary>
		/// Overrides the decrement operator.
		/// </summary>
		/// <param name="a_RHS">The RHS of the expression.</param>
		/// <returns>Returns a result of the expresion.</returns>
		public static dBm operator --( dBm a_RHS )
		{
			a_RHS.Value = a_RHS.Value - 1.0;
			return( a_RHS );
		}

		/// <summary>
		/// Determines whether the specified object is equal to the dBm.
		/// </summary>
		/// <param name="a_RHS">The RHS of the expression.</param>
		/// <returns>Returns true or false.</returns>
		public override bool Equals( object a_RHS )
		{
			// A null object is considered not equal to this.
			if( a_RHS == null )
			{
				return( false );
			}

			// A non-dBm object cannot be equal to this.
			if( !( a_RHS is dBm ) )
			{
				return( false );
			}

			// Uses the tolerant ==, so Equals agrees with == here, unlike Hertz.Equals, which
			// compares exactly.
			return( this == ( dBm )a_RHS );
		}

		/// <summary>
		/// Overrides ToString().
		/// </summary>
		/// <returns>Returns a string in the 000.000 dBm format.</returns>
		public override string ToString()
		{
			// Print a blank string in the case of NaN.
			if( double.IsNaN( Value ) )
			{
				return( string.Empty );
			}

			// The suffix is the DeciBel entry that Parse tests first, so this text parses back
			// through that branch.
			return( Value.ToString() + ' ' + UnitStrings.Table[(int)UnitStringTableIndex.dBm] );
		}

		/// <summary>
		/// Parses a string and returns a dBm.
		/// </summary>
		/// <param name="a_StringToParse">The string to parse</param>
		/// <returns>A dBm.</returns>
		public static dBm Parse( string a_StringToParse )
		{
			// A null string throws NullReferenceException here. There is no empty-text branch,
			// unlike Hertz.Parse.
			a_StringToParse = a_StringToParse.Trim();

			// Handle dBm.
			if( a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.dBm] ) )
			{
				// Suffixes are tested in this order and the first match wins. DeciBel text is read
				// as dBm directly, and Milliwatt is tested before Watt, so reordering can send
				// text to a different parser.
				string stringToParse = UnitStrings.RemoveUnitString( a_StringToParse );

				dBm dBm;
				dBm.Value = double.Parse( stringToParse );
				return( dBm );
			}
			// Handle Milliwatt.
			else if( ( a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.Milliwatt] ) ) || ( a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.MilliwattAbrv] ) ) )
			{
				Milliwatt milliwatt = Milliwatt.Parse( a_StringToParse );
				// Power units pass through the explicit log operators, so a zero or negative power
				// yields negative infinity or NaN rather than an exception.
				return( ( dBm )milliwatt );
			}
			// Handle Watt.
			else if( ( a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.Watt] ) ) || ( a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.WattAbrv] ) ) )
			{
				Watt watt = Watt.Parse( a_StringToParse );
				return( ( dBm )watt );
			}
			// Handle Microvolt.
			else if( ( a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.Microvolt] ) ) || ( a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.MicrovoltAbrv] ) ) )
			{
				Microvolt microvolt = Microvolt.Parse( a_StringToParse );
				return( ( dBm )microvolt );
			}
			// Handle the case where there is no units specified.
			else
			{
				// With no recognised suffix, the number is taken as dBm. double.Parse uses the
				// current culture and throws FormatException for anything else.
				dBm dBm;
				dBm.Value = double.Parse( a_StringToParse );
				return( dBm );
			}
		}

		/// <summary>
		/// Parses a string and returns a dBm.
		/// </summary>
		/// <param name="a_StringToParse">The string to parse</param>
		/// <param name="a_FormatProvider">The format provider to use when parsing.</param>
		/// <returns>A dBm.</returns>
		public static dBm Parse( string a_StringToParse, IFormatProvider a_FormatProvider )
		{
			// This overload and the two below skip trimming and suffix handling, so the text must
			// be a bare number.
			dBm dBm;
			dBm.Value = double.Parse( a_StringToParse, a_FormatProvider );
			return( dBm );
		}

		/// <summary>
		/// Parses a string and returns a dBm.
		/// </summary>
		/// <param name="a_StringToParse">The string to parse</param>
		/// <param name="a_NumberStyles">The NumberStyles to use when parsing.</param>
		/// <returns>A dBm.</returns>
		public static dBm Parse( string a_StringToParse, NumberStyles a_NumberStyles )
		{
			dBm dBm;
			dBm.Value = double.Parse( a_StringToParse, a_NumberStyles );
			return( dBm );
		}

		/// <summary>
		/// Parses a string and returns a dBm.
		/// </summary>
		/// <param name="a_StringToParse">The string to parse</param>
		/// <param name="a_NumberStyles">The NumberStyles to use when parsing.</param>
		/// <param name="a_FormatProvider">The format provider to use when parsing.</param>
		/// <returns>A dBm.</returns>
		public static dBm Parse( string a_StringToParse, NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider )
		{
			dBm dBm;
			dBm.Value = double.Parse( a_StringToParse, a_NumberStyles, a_FormatProvider );
			return( dBm );
		}

		/// <summary>
		/// Implementation of IComparable.CompareTo.
		/// </summary>
		/// <param name="a_RHS">The object to compare to.</param>
		/// <returns>Value indicating whether this instance is less than, equal
		/// to, or greater than a specifed object.</returns>
		public int CompareTo( object a_RHS )
		{
			if( a_RHS == null )
			{
				// A null object sorts before every dBm.
				return( 1 );
			}

			if( !( a_RHS is dBm ) )
			{
				ArgumentException exception = new ArgumentException( "Given object is not a dBm." );
				Log.Error( "Throwing ArgumentException in CompareTo().", exception );
				throw( exception );
			}

			dBm that = ( dBm )a_RHS;

			if( ComparisonHelper.Equal( this.Value, that.Value ) )
			{
				return( 0 );
			}

			if( this.Value < that.Value )
			{
				return( -1 );
			}

			if( this.Value > that.Value )
			{
				return( 1 );
			}

			// Neither < nor > holds for doubles that are equal or NaN. This is therefore reached
			// when a NaN is involved and the helper did not report equality; NaN then sorts below
			// every number and equals another NaN, as double.CompareTo does.
			return( this.Value.CompareTo( that.Value ) );
		}

		/// <summary>
		/// Converts the numeric value of this instance to its equivalent string
		/// representation. A parameter specifies the IFormatProvider to use when
		/// formatting the return value.
		/// </summary>
		/// <param name="a_Format">A string specifying the format to use.-or-
		/// null to use the default format defined for the type of the IFormattable implementation.</param>
		/// <param name="a_FormatProvider">An IFormatProvider interface implementation tht supplies
		/// format information about this instance.-or-null to retrieve the
		/// format information from the current culture NumberFormatInfo instance</param>
		/// <returns>A string representation of value of this instance.</returns>
		public string ToString( string a_Format, IFormatProvider a_FormatProvider )
		{
			if( double.IsNaN( Value ) )
			{
				return( string.Empty );
			}
			else
			{
				// Unlike ToString(), no unit suffix is appended here. NaN still gives an empty
				// string.
				return( Value.ToString( a_Format, a_FormatProvider ) );
			}
		}

		/// <summary>
		/// Converts the numeric value of this instance to its equivalent string
		/// representation using the specified format.
		/// </summary>
		/// <param name="a_Format">A string specifying the format to use.</param>
		/// <returns>A string representation of the value of this instance.</returns>
		public string ToString( string a_Format )
		{
			if( double.IsNaN( Value ) )
			{
				return( string.Empty );
			}
			else
			{
				return( Value.ToString( a_Format ) );
			}
		}

		/// <summary>
		/// Converts the numeric value of this instance to its equivalent string
		/// representation for a specified culture.
		/// </summary>
		/// <param name="a_FormatProvider">An IFormatProvider interface implementation
		/// that supplies culture-specific formatting information.</param>
		/// <returns>A string representation of the value of this instance</returns>
		public string ToString( IFormatProvider a_FormatProvider )
		{
			// The provider is not used. Output is ToString() in the current culture, with the unit
			// suffix.
			return( ToString() );
		}

		/// <summary>
		/// Returns a TypeCode for this instance.
		/// </summary>
		public TypeCode GetTypeCode()
		{
			return( System.Convert.GetTypeCode( Value ) );
		}

		sbyte IConvertible.ToSByte( IFormatProvider a_FormatProvider )
		{
			return( System.Convert.ToSByte( Value ) );
		}

		short IConvertible.ToInt16( IFormatProvider a_FormatProvider )
		{
			return( System.Convert.ToInt16( Value ) );
		}

		int IConvertible.ToInt32( IFormatProvider a_FormatProvider )
		{
			// Convert rounds to the nearest integer with halves to even (2.5 becomes 2), and
			// throws OverflowException for NaN or out-of-range values. None of these conversions
			// use the provider.
			return( System.Convert.ToInt32( Value ) );
		}

		long IConvertible.ToInt64( IFormatProvider a_FormatProvider )
		{
			return( System.Convert.ToInt64( Value ) );
		}

		byte IConvertible.ToByte( IFormatProvider a_FormatProvider )
		{
			return( System.Convert.ToByte( Value ) );
		}

		ushort IConvertible.ToUInt16( IFormatProvider a_FormatProvider )
		{
			return( System.Convert.ToUInt16( Value ) );
		}

		uint IConvertible.ToUInt32( IFormatProvider a_FormatProvider )
		{
			return( System.Convert.ToUInt32( Value ) );
		}

		ulong IConvertible.ToUInt64( IFormatProvider a_FormatProvider )
		{
			return( System.Convert.ToUInt64( Value ) );
		}

		float IConvertible.ToSingle( IFormatProvider a_FormatProvider )
		{
			return( System.Convert.ToSingle( Value ) );
		}

		double IConvertible.ToDouble( System.IFormatProvider a_FormatProvider )
		{
			return( System.Convert.ToDouble( Value ) );
		}

		decimal IConvertible.ToDecimal( IFormatProvider a_FormatProvider )
		{
			return( System.Convert.ToDecimal( Value ) );
		}

		bool IConvertible.ToBoolean( IFormatProvider a_FormatProvider )
		{
			// Any nonzero value, NaN included, gives true.
			return( System.Convert.ToBoolean( Value ) );
		}

		char IConvertible.ToChar( IFormatProvider a_FormatProvider )
		{
			// Convert has no double-to-char or double-to-DateTime conversion, so this and
			// ToDateTime below always throw InvalidCastException.
			return( System.Convert.ToChar( Value ) );
		}

		DateTime IConvertible.ToDateTime( IFormatProvider a_FormatProvider )
		{
			return( System.Convert.ToDateTime( Value ) );
		}

		object IConvertible.ToType( Type a_ConversionType, IFormatProvider a_FormatProvider )
		{
			return( ConversionHelper.ToType( this, a_ConversionType, a_FormatProvider ) );
		}

	}

}
