using System;
using System.ComponentModel;
using System.Globalization;

using LibCore.Helpers;

namespace LibCore.Units
{
	/// <summary>
	/// Hertz value type.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( UnitConverter ) )]
	public struct Hertz : IComparable, IFormattable, IConvertible
	{
		/// <summary>
		/// These are the same as double.MaxValue and double.MinValue. Value is never clamped to
		/// them.
		/// </summary>
		public const double MaxValue = 1.7976931348623157E+308;
		public const double MinValue = -1.7976931348623157E+308;
		public const double NaN      = double.NaN;

		/// <summary>
		/// This is the only state, so the struct copies by value and default( Hertz ) is 0 Hz.
		/// </summary>
		public double Value;

		/// <summary>
		/// Implicitly converts a double to a Hertz.
		/// </summary>
		/// <param name="a_Value">The double to convert.</param>
		/// <returns>A Hertz.</returns>
		public static implicit operator Hertz( double a_Value )
		{
			Hertz hertz;
			hertz.Value = a_Value;
			return hertz;
		}

		/// <summary>
		/// Implicitly converts a Hertz to a double.
		/// </summary>
		/// <param name="a_Value">The Hertz to convert.</param>
		/// <returns>A double.</returns>
		public static implicit operator double( Hertz a_Value )
		{
			return a_Value.Value;
		}

		/// <summary>
		/// Implicitly converts a Kilohertz to a Hertz.
		/// </summary>
		/// <param name="a_Value">The Kilohertz to convert.</param>
		/// <returns>A Hertz.</returns>
		public static implicit operator Hertz( Kilohertz a_Value )
		{
			Hertz hertz;
			// Example: 2.5 kHz becomes 2500 Hz.
			hertz.Value = a_Value.Value * 1.0E3;
			return hertz;
		}

		/// <summary>
		/// Implicitly converts a Megahertz to a Hertz.
		/// </summary>
		/// <param name="a_Value">The Megahertz to convert.</param>
		/// <returns>A Hertz.</returns>
		public static implicit operator Hertz( Megahertz a_Value )
		{
			Hertz hertz;
			// Example: 915 MHz becomes 9.15E8 Hz.
			hertz.Value = a_Value.Value * 1.0E6;
			return hertz;
		}

		/// <summary>
		/// Implicitly converts a Gigahertz to a Hertz.
		/// </summary>
		/// <param name="a_Value">The Gigahertz to convert.</param>
		/// <returns>A Hertz.</returns>
		public static implicit operator Hertz( Gigahertz a_Value )
		{
			Hertz hertz;
			// Example: 2.4 GHz becomes 2.4E9 Hz. Every prefixed unit converts to Hertz implicitly,
			// so Hertz parameters accept any of them.
			hertz.Value = a_Value.Value * 1.0E9;
			return hertz;
		}

		/// <summary>
		/// Determines whether a Hertz is NaN and returns a bool.
		/// </summary>
		/// <returns>True or false.</returns>
		public bool IsNaN()
		{
			return( double.IsNaN( Value ) );
		}

		/// <summary>
		/// Determines whether a Hertz is infinity and returns a bool.
		/// </summary>
		/// <returns>True or false.</returns>
		public bool IsInfinity()
		{
			return( double.IsInfinity( Value ) );
		}

		/// <summary>
		/// Determines whether a Hertz is negative infinity and returns a bool.
		/// </summary>
		/// <returns>True or false.</returns>
		public bool IsNegativeInfinity()
		{
			return( double.IsNegativeInfinity( Value ) );
		}

		/// <summary>
		/// Determines whether a Hertz is positive infinity and returns a bool.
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
		public static bool operator ==( Hertz a_LHS, Hertz a_RHS )
		{
			// Equality allows an absolute tolerance of 1E-12 Hz, strictly less than, so 1.0 and
			// 1.0 + 5E-13 compare equal. A NaN on either side makes the difference NaN, so NaN is
			// never == to anything, itself included.
			return( Math.Abs( a_LHS.Value - a_RHS.Value ) < 1E-12 );
		}

		/// <summary>
		/// Overrides the inequality operator.
		/// </summary>
		/// <param name="a_LHS">The LHS of the expression.</param>
		/// <param name="a_RHS">The RHS of the expressioon.</param>
		/// <returns>Returns true or false.</returns>
		public static bool operator !=( Hertz a_LHS, Hertz a_RHS )
		{
			return( !( a_LHS == a_RHS ) );
		}

		/// <summary>
		/// Overrides the greater than operator.
		/// </summary>
		/// <param name="a_LHS">The LHS of the expression.</param>
		/// <param name="a_RHS">The RHS of the expressioon.</param>
		/// <returns>Returns true or false.</returns>
		public static bool operator >( Hertz a_LHS, Hertz a_RHS )
		{
			// Ordering operators compare exactly, so two values within the 1E-12 tolerance can be
			// == and < at the same time.
			return( a_LHS.Value > a_RHS.Value );
		}

		/// <summary>
		/// Overrides the less than operator.
		/// </summary>
		/// <param name="a_LHS">The LHS of the expression.</param>
		/// <param name="a_RHS">The RHS of the expressioon.</param>
		/// <returns>Returns true or false.</returns>
		public static bool operator <( Hertz a_LHS, Hertz a_RHS )
		{
			return( a_LHS.Value < a_RHS.Value );
		}

		/// <summary>
		/// Overrides the greater than equal operator.
		/// </summary>
		/// <param name="a_LHS">The LHS of the expression.</param>
		/// <param name="a_RHS">The RHS of the expressioon.</param>
		/// <returns>Returns true or false.</returns>
		public static bool operator >=( Hertz a_LHS, Hertz a_RHS )
		{
			return( a_LHS.Value >= a_RHS.Value );
		}

		/// <summary>
		/// Overrides the less than equal operator.
		/// </summary>
		/// <param name="a_LHS">The LHS of the expression.</param>
		/// <param name="a_RHS">The RHS of the expressioon.</param>
		/// <returns>Returns true or false.</returns>
		public static bool operator <=( Hertz a_LHS, Hertz a_RHS )
		{
			return( a_LHS.Value <= a_RHS.Value );
		}

		/// <summary>
		/// Overrides the add operator.
		/// </summary>
		/// <param name="a_LHS">The LHS of the expression.</param>
		/// <param name="a_RHS">The RHS of the expressioon.</param>
		/// <returns>Returns a result of the expresion.</returns>
		public static Hertz operator +( Hertz a_LHS, Hertz a_RHS )
		{
			Hertz result;
			result.Value = a_LHS.Value + a_RHS.Value;
			return( result );
		}

		/// <summary>
		/// Overrides the subtract operator.
		/// </summary>
		/// <param name="a_LHS">The LHS of the expression.</param>
		/// <param name="a_RHS">The RHS of the expression.</param>
		/// <returns>Returns a result of the expresion.</returns>
		public static Hertz operator -( Hertz a_LHS, Hertz a_RHS )
		{
			Hertz result;
			result.Value = a_LHS.Value - a_RHS.Value;
			return( result );
		}

		/// <summary>
		/// Overrides the multiplication operator.
		/// </summary>
		/// <param name="a_LHS">The LHS of the expression.</param>
		/// <param name="a_RHS">The RHS of the expressioon.</param>
		/// <returns>Returns a result of the expresion.</returns>
		public static Hertz operator *( Hertz a_LHS, Hertz a_RHS )
		{
			// Multiplication and division keep the Hertz type on the raw numbers, so 2 Hz * 3 Hz
			// yields 6 as a Hertz. Dividing by zero yields infinity or NaN rather than throwing.
			Hertz result;
			result.Value = a_LHS.Value * a_RHS.Value;
			return( result );
		}

		/// <summary>
		/// Overrides the division operator.
		/// </summary>
		/// <param name="a_LHS">The LHS of the expression.</param>
		/// <param name="a_RHS">The RHS of the expressioon.</param>
		/// <returns>Returns a result of the expresion.</returns>
		public static Hertz operator /( Hertz a_LHS, Hertz a_RHS )
		{
			Hertz result;
			result.Value = a_LHS.Value / a_RHS.Value;
			return( result );
		}

		/// <summary>
		/// Overrides the unary plus operator.
		/// </summary>
		/// <param name="a_RHS">The RHS of the expression.</param>
		/// <returns>Returns a result of the expresion.</returns>
		public static Hertz operator +( Hertz a_RHS )
		{
			a_RHS.Value = a_RHS.Value;
			return( a_RHS );
		}

		/// <summary>
		/// Overrides the unary minus operator.
		/// </summary>
		/// <param name="a_RHS">The RHS of the expression.</param>
		/// <returns>Returns a result of the expresion.</returns>
		public static Hertz operator -( Hertz a_RHS )
		{
			a_RHS.Value = -a_RHS.Value;
			return( a_RHS );
		}

		/// <summary>
		/// Overrides the increment operator.
		/// </summary>
		/// <param name="a_RHS">The RHS of the expression.</param>
		/// <returns>Returns a result of the expresion.</returns>
		public static Hertz operator ++( Hertz a_RHS )
		{
			// Steps by exactly 1 Hz at any magnitude. Above about 9E15 Hz, the step can be lost to
			// double rounding.
			a_RHS.Value = a_RHS.Value + 1.0;
			return( a_RHS );
		}

		/// <summary>
		/// Overrides the decrement operator.
		/// </summary>
		/// <param name="a_RHS">The RHS of the expression.</param>
		/// <returns>Returns a result of the expresion.</returns>
		public static Hertz operator --( Hertz a_RHS )
		{
			a_RHS.Value = a_RHS.Value - 1.0;
			return( a_RHS );
		}

		/// <summary>
		/// Determines whether the specified object is equal to the Hertz.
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

			// A non-hertz object cannot be equal to this.
			if( !( a_RHS is Hertz ) )
			{
				return( false );
			}

			// Unlike ==, this compares exactly with no tolerance, so a == b can be true while
			// a.Equals( b ) is false.
			return( Value == ( ( Hertz )a_RHS ).Value );
		}

		/// <summary>
		/// Overrides ToString().
		/// </summary>
		/// <returns>Returns a string in the 000.000 Hz format.</returns>
		public override string ToString()
		{
			// Print a blank string in the case of NaN.
			if( double.IsNaN( Value ) )
			{
				return( string.Empty );
			}

			// Uses the current culture with no fixed decimals, then a space and the short hertz
			// unit, a form that Parse accepts.
			return( Value.ToString() + ' ' + UnitStrings.Table[(int)UnitStringTableIndex.HertzAbrv] );
		}

		/// <summary>
		/// Parses a string and returns a Hertz.
		/// </summary>
		/// <param name="a_StringToParse">The string to parse</param>
		/// <returns>A Hertz.</returns>
		public static Hertz Parse( string a_StringToParse )
		{
			// A null string throws NullReferenceException here. Every later test sees only the
			// trimmed text.
			a_StringToParse = a_StringToParse.Trim();

			// Handle NaN.
			if( ConversionHelper.IsEmptyString( a_StringToParse ) )
			{
				// Text the helper treats as empty becomes NaN. This pairs with ToString, which
				// prints NaN as an empty string.
				Hertz nanHertz;
				nanHertz.Value = double.NaN;
				return( nanHertz );
			}

			// Handle Kilohertz.
			if( ( a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.Kilohertz] ) ) || ( a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.KilohertzAbrv] ) ) )
			{
				// Suffixes are tested as kilo, giga, mega, then plain hertz, and the first match
				// wins. The plain hertz test stays last so that text accepted by a prefixed test
				// is scaled before it could be read as bare hertz. The prefixed parser receives
				// the whole text, suffix included.
				Kilohertz kilohertz = Kilohertz.Parse( a_StringToParse );
				return( kilohertz );
			}
			// Handle Gigahertz.
			else if( ( a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.Gigahertz] ) ) || ( a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.GigahertzAbrv] ) ) )
			{
				Gigahertz gigahertz = Gigahertz.Parse( a_StringToParse );
				return( gigahertz );
			}
			// Handle Megahertz.
			else if( ( a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.Megahertz] ) ) || ( a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.MegahertzAbrv] ) ) )
			{
				Megahertz megahertz = Megahertz.Parse( a_StringToParse );
				return( megahertz );
			}
			// Handle Hertz.
			else if( ( a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.Hertz] ) ) || ( a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.HertzAbrv] ) ) )
			{
				// The unit text is stripped before double.Parse, which uses the current culture
				// and throws FormatException when what remains is not a number.
				string stringToParse = UnitStrings.RemoveUnitString( a_StringToParse );

				Hertz hertz;
				hertz.Value = double.Parse( stringToParse );
				return( hertz );
			}
			// Handle the case where there is no units specified.
			else
			{
				// With no recognised suffix, the text is read as plain hertz, so any other suffix
				// makes double.Parse throw FormatException.
				Hertz hertz;
				hertz.Value = double.Parse( a_StringToParse );
				return( hertz );
			}
		}

		/// <summary>
		/// Parses a string and returns a Hertz.
		/// </summary>
		/// <param name="a_StringToParse">The string to parse</param>
		/// <param name="a_FormatProvider">The format provider to use when parsing.</param>
		/// <returns>A Hertz.</returns>
		public static Hertz Parse( string a_StringToParse, IFormatProvider a_FormatProvider )
		{
			// This overload and the two below skip trimming, NaN handling and unit suffixes, so
			// the text must be a bare number. Empty text throws FormatException instead of
			// yielding NaN.
			Hertz hertz;
			hertz.Value = double.Parse( a_StringToParse, a_FormatProvider );
			return( hertz );
		}

		/// <summary>
		/// Parses a string and returns a Hertz.
		/// </summary>
		/// <param name="a_StringToParse">The string to parse</param>
		/// <param name="a_NumberStyles">The NumberStyles to use when parsing.</param>
		/// <returns>A Hertz.</returns>
		public static Hertz Parse( string a_StringToParse, NumberStyles a_NumberStyles )
		{
			Hertz hertz;
			hertz.Value = double.Parse( a_StringToParse, a_NumberStyles );
			return( hertz );
		}

		/// <summary>
		/// Parses a string and returns a Hertz.
		/// </summary>
		/// <param name="a_StringToParse">The string to parse</param>
		/// <param name="a_NumberStyles">The NumberStyles to use when parsing.</param>
		/// <param name="a_FormatProvider">The format provider to use when parsing.</param>
		/// <returns>A Hertz.</returns>
		public static Hertz Parse( string a_StringToParse, NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider )
		{
			Hertz hertz;
			hertz.Value = double.Parse( a_StringToParse, a_NumberStyles, a_FormatProvider );
			return( hertz );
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
				// A null object sorts before every Hertz.
				return( 1 );
			}

			if( !( a_RHS is Hertz ) )
			{
				ArgumentException exception = new ArgumentException( "Given object is not a Hertz." );
				Log.Error( "Throwing ArgumentException in CompareTo().", exception );
				throw( exception );
			}

			Hertz that = ( Hertz )a_RHS;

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
			// Reports TypeCode.Double, so callers that go by type code handle a Hertz as a double.
			return( Convert.GetTypeCode( Value ) );
		}

		sbyte IConvertible.ToSByte( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToSByte( Value ) );
		}

		short IConvertible.ToInt16( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToInt16( Value ) );
		}

		int IConvertible.ToInt32( IFormatProvider a_FormatProvider )
		{
			// Convert rounds to the nearest integer with halves to even (2.5 becomes 2), and
			// throws OverflowException for NaN or out-of-range values. None of these conversions
			// use the provider.
			return( Convert.ToInt32( Value ) );
		}

		long IConvertible.ToInt64( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToInt64( Value ) );
		}

		byte IConvertible.ToByte( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToByte( Value ) );
		}

		ushort IConvertible.ToUInt16( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToUInt16( Value ) );
		}

		uint IConvertible.ToUInt32( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToUInt32( Value ) );
		}

		ulong IConvertible.ToUInt64( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToUInt64( Value ) );
		}

		float IConvertible.ToSingle( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToSingle( Value ) );
		}

		double IConvertible.ToDouble( System.IFormatProvider a_FormatProvider )
		{
			return( Convert.ToDouble( Value ) );
		}

		decimal IConvertible.ToDecimal( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToDecimal( Value ) );
		}

		bool IConvertible.ToBoolean( IFormatProvider a_FormatProvider )
		{
			// Any nonzero value, NaN included, gives true.
			return( Convert.ToBoolean( Value ) );
		}

		char IConvertible.ToChar( IFormatProvider a_FormatProvider )
		{
			// Convert has no double-to-char or double-to-DateTime conversion, so this and
			// ToDateTime below always throw InvalidCastException.
			return( Convert.ToChar( Value ) );
		}

		DateTime IConvertible.ToDateTime( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToDateTime( Value ) );
		}

		object IConvertible.ToType( Type a_ConversionType, IFormatProvider a_FormatProvider )
		{
			return( ConversionHelper.ToType( this, a_ConversionType, a_FormatProvider ) );
		}

	}

}
