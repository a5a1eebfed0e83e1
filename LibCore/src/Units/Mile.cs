/*
 * Wraps a double counted in miles so it can be converted from other length types, parsed from text
 * with a unit suffix, compared, formatted and converted through IConvertible. Parse looks at the
 * trailing unit text and hands the string to the matching length type's Parse. It then brings the
 * result back through one of the explicit conversion operators, each of which multiplies by a
 * fixed factor. Parsing and ToString both use the UnitStrings table, so the suffix that ToString
 * appends is one that Parse recognizes. Instances hold nothing but the public Value field, and NaN
 * stands for an empty value in both parsing and formatting.
 */
namespace LibCore.Units
{
	using System;
	using System.Windows.Forms;
	using System.Xml.Serialization;
	using System.ComponentModel;

	using LibCore.Helpers;

	/// <summary>
	/// A type that represents a value measuring Miles.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof(UnitConverter) )]
	public struct Mile : IComparable, IFormattable, IConvertible
	{
		/// <summary>
		/// These bounds are plain double constants, not Mile values; assigning one to a Mile goes
		/// through the implicit operator.
		/// </summary>
		public const double MaxValue = double.MaxValue;
		public const double MinValue = double.MinValue;
		public const double NaN = double.NaN;

		#region Fields

		/// <summary>
		/// The primitive value that represents the instanced value.
		/// </summary>
		public double Value;
		#endregion	// Fields

		#region Implicit && Explicit
		/// <summary>
		/// Convert a value to Miles
		/// </summary>
		public static implicit operator Mile( double a_Value )
		{
			// Implicit, so a bare double such as 2.5 can be used wherever a Mile is expected,
			// while going back to double needs an explicit cast; assigning Value, the only field,
			// fully initializes the struct without a constructor.
			Mile lTempClass;
			lTempClass.Value = a_Value;
			return lTempClass;
		}
		/// <summary>
		/// Convert Miles to value
		/// </summary>
		public static explicit operator double( Mile a_Value )
		{
			return a_Value.Value;
		}

		/// <summary>
		/// Each explicit conversion from another length type multiplies that type's Value by a
		/// fixed factor; for Inch the factor is 1/63360, so 63360 inches become 1 mile.
		/// </summary>
		public static explicit operator Mile( Inch a_Value )
		{
			Mile lOut;
			lOut.Value = a_Value.Value * .000015782828282828283;
			return lOut;
		}
		/// <summary>
		/// The factor is 1/5280, so 10560 feet give 2 miles.
		/// </summary>
		public static explicit operator Mile( Foot a_Value )
		{
			Mile lOut;
			lOut.Value = a_Value.Value * .0001893939393939394;
			return lOut;
		}
		/// <summary>
		/// The factor is 1/1760, so 880 yards give 0.5 miles.
		/// </summary>
		public static explicit operator Mile( Yard a_Value )
		{
			Mile lOut;
			lOut.Value = a_Value.Value * .0005681818181818182;
			return lOut;
		}
		/// <summary>
		/// The four metric factors share the same digits and differ only by powers of ten, so
		/// 1609344 mm, 160934.4 cm, 1609.344 m and 1.609344 km each come to 1 mile.
		/// </summary>
		public static explicit operator Mile( Millimeter a_Value )
		{
			Mile lOut;
			lOut.Value = a_Value.Value * .000000621371192237334;
			return lOut;
		}
		public static explicit operator Mile( Centimeter a_Value )
		{
			Mile lOut;
			lOut.Value = a_Value.Value * .000006213711922373339;
			return lOut;
		}
		public static explicit operator Mile( Meter a_Value )
		{
			Mile lOut;
			lOut.Value = a_Value.Value * .000621371192237334;
			return lOut;
		}
		public static explicit operator Mile( Kilometer a_Value )
		{
			Mile lOut;
			lOut.Value = a_Value.Value * .621371192237334;
			return lOut;
		}
		#endregion	// Implicit && Explicit

		#region Methods
		/// <summary>
		/// NaN and infinities can enter through the implicit conversion, through arithmetic such as
		/// division by a zero Mile, and through Parse, which yields NaN for blank text.
		/// </summary>
		public bool IsNaN(  ) { return( double.IsNaN( this.Value ) ); }
		public bool IsInfinity(  ) { return( double.IsInfinity( this.Value ) ); }
		public bool IsNegativeInfinity(  ) { return( double.IsNegativeInfinity( this.Value ) ); }
		public bool IsPositiveInfinity(  ) { return( double.IsPositiveInfinity( this.Value ) ); }
		#endregion	// Methods

		#region Operators
		/// <summary>
		/// Equality is approximate: values within an absolute 1e-12 of each other are equal, so 1.0
		/// and 1.0 + 1e-13 are ==, while Equals below demands exact equality; since NaN fails the
		/// &lt; test, a NaN Mile is never == anything, itself included.
		/// </summary>
		public static bool operator == ( Mile a_LHS, Mile a_RHS )
		{
			return( Math.Abs( a_LHS.Value - a_RHS.Value ) < 1e-12 );
		}
		public static bool operator != ( Mile a_LHS, Mile a_RHS )
		{
			return( !( a_LHS == a_RHS ) );
		}
		/// <summary>
		/// Ordering compares raw Value with no tolerance, so 1.0 and 1.0 + 1e-13 are == and also
		/// &lt;.
		/// </summary>
		public static bool operator > ( Mile a_LHS, Mile a_RHS )
		{
			return( a_LHS.Value > a_RHS.Value );
		}
		public static bool operator < ( Mile a_LHS, Mile a_RHS )
		{
			return( a_LHS.Value < a_RHS.Value );
		}
		public static bool operator >= ( Mile a_LHS, Mile a_RHS )
		{
			return( a_LHS.Value >= a_RHS.Value );
		}
		public static bool operator <= ( Mile a_LHS, Mile a_RHS )
		{
			return( a_LHS.Value <= a_RHS.Value );
		}

		// Arithmetic
		public static Mile operator + ( Mile a_LHS, Mile a_RHS )
		{
			// Arithmetic works on Value alone and keeps the result in miles, so * and / also yield
			// a Mile: 2 mi times 3 mi gives a Mile of 6.
			Mile lTempClass;
			lTempClass.Value = a_LHS.Value + a_RHS.Value;
			return lTempClass;
		}
		public static Mile operator - ( Mile a_LHS, Mile a_RHS )
		{
			Mile lTempClass;
			lTempClass.Value = a_LHS.Value - a_RHS.Value;
			return lTempClass;
		}
		public static Mile operator * ( Mile a_LHS, Mile a_RHS )
		{
			Mile lTempClass;
			lTempClass.Value =  a_LHS.Value * a_RHS.Value;
			return lTempClass;
		}
		public static Mile operator / ( Mile a_LHS, Mile a_RHS )
		{
			Mile lTempClass;
			lTempClass.Value = a_LHS.Value / a_RHS.Value;
			return lTempClass;
		}
		// Unary
		public static Mile operator + ( Mile a_RHS )
		{
			a_RHS.Value = a_RHS.Value;
			return a_RHS;
		}
		public static Mile operator - ( Mile a_RHS )
		{
			a_RHS.Value = -a_RHS.Value;
			return a_RHS;
		}
		public static Mile operator ++ ( Mile a_RHS )
		{
			// ++ and -- step by one mile; the parameter is a copy, so the caller's variable
			// changes only through the assignment C# performs for x++ or ++x.
			a_RHS.Value = a_RHS.Value + 1;
			return a_RHS;
		}
		public static Mile operator -- ( Mile a_RHS )
		{
			a_RHS.Value = a_RHS.Value - 1;
			return a_RHS;
		}
		#endregion	// Operators

		#region Overrides
		/// <summary>
		/// Any non-Mile argument, including a boxed double of the same value, gives false; Mile
		/// values must match exactly, with no tolerance, and NaN never equals NaN because == on
		/// doubles is false for NaN.
		/// </summary>
		public override bool Equals( object a_RHS )
		{
			if( a_RHS == null ) { return( false ); }
				
			if( !( a_RHS is Mile ) ) { return( false ); }

			return( this.Value == ( ( Mile ) a_RHS ).Value );
		}	
		public override string ToString()
		{
			// NaN formats as an empty string, which Parse turns back into NaN; other values get a
			// space and the Mile entry of UnitStrings.Table, the same entry the Mile branch of
			// Parse tests for.
			return( double.IsNaN( this.Value ) ) ? String.Empty : ( this.Value.ToString() + " " + UnitStrings.Table[(int)UnitStringTableIndex.Mile] );
		}
		#endregion	// Overrides

		#region Statics
		/// <summary>
		/// Null input throws at Trim and blank text becomes NaN; otherwise the trailing unit text
		/// picks which type parses the string, and the first matching branch in the order below
		/// wins, so a string ending in two listed suffixes goes to the earlier one.
		/// </summary>
		public static Mile Parse( string a_StringToParse )
		{
			a_StringToParse = a_StringToParse.Trim(  );

			if( ConversionHelper.IsEmptyString( a_StringToParse ) )
			{
				Mile r;
				r.Value = double.NaN;
				return r;
			}

			if( a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.Millimeter] )
				|| a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.MillimeterAbrv] ) )
			{
				Millimeter tInches = Millimeter.Parse( a_StringToParse );

				return( (Mile) tInches );
			}
			if( a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.Centimeter] )
				|| a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.CentimeterAbrv] ) )
			{
				Centimeter tInches = Centimeter.Parse( a_StringToParse );

				return( (Mile) tInches );
			}
			// A string ending in the Kilometer entry is parsed by Kilometer.Parse and then
			// multiplied by 0.621371192237334, so a value of 2 gives about 1.2427 miles.
			if( a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.Kilometer] )
				|| a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.KilometerAbrv] ) )
			{
				Kilometer tInches = Kilometer.Parse( a_StringToParse );

				return( (Mile) tInches );
			}
			if( a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.Meter] )
				|| a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.MeterAbrv] ) )
			{
				Meter tInches = Meter.Parse( a_StringToParse );

				return( (Mile) tInches );
			}
			if( a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.Inch] )
				|| a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.InchAbrv] )
				|| a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.InchAbrv2] ) )
			{
				Inch tInches = Inch.Parse( a_StringToParse );

				return( (Mile) tInches );
			}
			if( a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.Foot] )
				|| a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.FootAbrv] )
				|| a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.FootAbrv2] ) )
			{
				Foot tFeet = Foot.Parse( a_StringToParse );

				return( (Mile) tFeet );
			}
			if( a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.Yard] )
				|| a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.YardAbrv] ) )
			{
				Yard tYards = Yard.Parse( a_StringToParse );

				return( (Mile) tYards );
			}
			if( a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.Mile] ) 
				|| a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.MileAbrv] )
				|| a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.MileAbrv2] )
				|| a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.MileAbrv3] )
				|| a_StringToParse.EndsWith( UnitStrings.Table[(int)UnitStringTableIndex.MileAbrv4] ) )
			{
				// For the Mile suffixes no other type is involved: the string is handed to
				// UnitStrings.RemoveUnitString and the returned text is parsed directly as a
				// double.
				string lStringToParse = UnitStrings.RemoveUnitString( a_StringToParse );

				double lValue = double.Parse( lStringToParse );

				Mile lOut;
				lOut.Value = lValue;
				return( lOut );
			}

			// Text with no recognized suffix is taken as a bare number of miles; double.Parse
			// throws FormatException if it is not numeric.
			Mile L_R;
			L_R.Value = double.Parse( a_StringToParse );

			return( L_R );
		}
		/// <summary>
		/// These overloads skip trimming, the blank check and suffix handling and pass the text
		/// straight to double.Parse, so blank text throws instead of giving NaN and a string with a
		/// unit suffix is rejected.
		/// </summary>
		public static Mile Parse( string a_StringToParse, IFormatProvider a_FormatProvider )
		{
			Mile lTempClass;
			lTempClass.Value = double.Parse( a_StringToParse, a_FormatProvider);
			return lTempClass;
		}
		public static Mile Parse( string a_StringToParse, System.Globalization.NumberStyles a_NumberStyles )
		{
			Mile lTempClass;
			lTempClass.Value = double.Parse( a_StringToParse, a_NumberStyles);
			return lTempClass;
		}
		public static Mile Parse( string a_StringToParse, System.Globalization.NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider  )
		{
			Mile lTempClass;
			lTempClass.Value = double.Parse( a_StringToParse, a_NumberStyles, a_FormatProvider);
			return lTempClass;
		}
		#endregion	// Statics

		#region IComparable
		public int CompareTo( Object a_RHS )
		{
			// Only a boxed Mile is accepted; any other argument, null included, throws
			// ArgumentException before any comparison.
			if( !(a_RHS is Mile) ) { ArgumentException lArgumentException = new ArgumentException("Given object is not a Mile."); throw lArgumentException; }
			if( a_RHS == null ) { return( 1 ); }
			Mile lM_RHS = (Mile) a_RHS;

			// A pair that ComparisonHelper.Equal accepts returns 0 first; otherwise the raw < and
			// > tests decide, and the final double.CompareTo is reached only when neither holds,
			// as when either side is NaN, which double.CompareTo orders below every number.
			if( LibCore.Helpers.ComparisonHelper.Equal( this.Value, lM_RHS.Value ) ) {	return( 0 ); }

			// this is less in associated SI-units, return -1
			if( this.Value < lM_RHS.Value ) {	return( -1 ); }

			// this is greater in associated SI-units.  return 1
			if( this.Value > lM_RHS.Value ) {	return( 1 ); }

			return( this.Value.CompareTo( lM_RHS.Value ) );
		}
		#endregion	// IComparable

		#region IFormattable
		/// <summary>
		/// Unlike ToString(), the format overloads return only the number, with no unit suffix; NaN
		/// still gives an empty string.
		/// </summary>
		public string ToString( string a_Format, IFormatProvider a_FormatProvider )
		{
			return( double.IsNaN( this.Value ) ) ? String.Empty : ( this.Value.ToString( a_Format, a_FormatProvider ) );
		}
		public string ToString( string a_Format )
		{
			return( double.IsNaN( this.Value ) ) ? String.Empty : ( this.Value.ToString( a_Format ) );
		}
		/// <summary>
		/// The provider is not used; this returns the same suffixed text as ToString().
		/// </summary>
		public string ToString( IFormatProvider a_FormatProvider )
		{
			return( this.ToString() );
		}
		#endregion	// IFormattable

		#region IConvertible
		/// <summary>
		/// Reports TypeCode.Double, since Convert is asked about the wrapped double.
		/// </summary>
		public TypeCode GetTypeCode(  )
		{
			return( Convert.GetTypeCode( this.Value ) );
		}

		// Convert To Numeric (and less) Types
		sbyte System.IConvertible.ToSByte( IFormatProvider a_FormatProvider )
		{
			// Integral conversions go through Convert, which ignores the provider here, rounds to
			// the nearest integer with halves going to even, and throws OverflowException when the
			// value, NaN included, is outside the target range.
			return( Convert.ToSByte( this.Value) );
		}
		short System.IConvertible.ToInt16( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToInt16( this.Value) );
		}
		int System.IConvertible.ToInt32( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToInt32( this.Value) );
		}
		Int64 System.IConvertible.ToInt64( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToInt64( this.Value) );
		}
		byte System.IConvertible.ToByte( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToByte( this.Value) );
		}
		ushort System.IConvertible.ToUInt16( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToUInt16( this.Value) );
		}
		uint System.IConvertible.ToUInt32( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToUInt32( this.Value) );
		}
		ulong System.IConvertible.ToUInt64( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToUInt64( this.Value) );
		}
		float System.IConvertible.ToSingle( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToSingle( this.Value) );
		}
		double System.IConvertible.ToDouble( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToDouble( this.Value) );
		}
		decimal System.IConvertible.ToDecimal( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToDecimal( this.Value) );
		}
		bool System.IConvertible.ToBoolean( IFormatProvider a_FormatProvider )
		{
			// Convert.ToBoolean gives true for any nonzero value.
			return( Convert.ToBoolean( this.Value) );
		}
		char System.IConvertible.ToChar( IFormatProvider a_FormatProvider )
		{
			// Convert.ToChar and Convert.ToDateTime do not accept a double and throw
			// InvalidCastException.
			return( Convert.ToChar( this.Value) );
		}
		DateTime System.IConvertible.ToDateTime( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToDateTime( this.Value) );
		}
		object System.IConvertible.ToType( Type a_ConversionType, IFormatProvider a_FormatProvider )
		{
			// Conversion to an arbitrary type is delegated to ConversionHelper.ToType, which
			// receives this Mile, the target type and the provider.
			return( ConversionHelper.ToType( this, a_ConversionType, a_FormatProvider ) );
		}
		#endregion	// IConvertible
	}
}
