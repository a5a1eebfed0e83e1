/*
 * Wraps a double that holds a percentage as written, so text such as 50 % parses to 50 rather than
 * 0.5. It supports arithmetic, comparison, formatting, IConvertible and custom serialization. Text
 * enters through Parse, which both the string constructor and the ValueString setter call. It
 * leaves through ToString or the ValueString getter, and NaN stands for an empty entry in each
 * direction. Implicit conversions run both ways between Percent and double, and serialization
 * stores Value under the name Value together with a version number.
 */
namespace LibCore.Units
{
	using System;
	using System.Data;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Runtime.Serialization;

	using LibCore.Helpers;


	/// <summary>
	/// A type that represents Percent.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof(UnitConverter) ) ]
	public struct Percent : IComparable, IFormattable, IConvertible, ISerializable
	{
		[NonSerialized]
		public const double MaxValue = double.MaxValue;
		[NonSerialized]
		public const double MinValue = double.MinValue;
		[NonSerialized]
		public const double NaN = double.NaN;
		/// <summary>
		/// Written by GetObjectData next to Value; the deserializing constructor reads only Value
		/// and does not look at this number.
		/// </summary>
		public const    int c_ClassVersion = 1;

		#region Fields

		/// <summary>
		/// The primitive value.
		/// </summary>
		public double Value;
		#endregion	// Fields

		#region Properties
		public string ValueString
		{
			// NaN gives an empty string and zero gives "0 %", but other values are plain
			// Value.ToString() with no percent sign, so 12.5 shows as 12.5; ToString() differs,
			// giving "0" for zero and a suffix otherwise.
			get	{ return( double.IsNaN( Value ) ) ? String.Empty : ( ( Value == 0 ) ? "0 %" : ( Value.ToString(  ) ) ); }
			set
			{
				// Goes through Parse, so blank text stores NaN and a percent sign with anything
				// after it is dropped.
				Percent lTempClass = Percent.Parse( value );
				Value = lTempClass.Value;
			}
		}
		#endregion	// Properties

		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="a_Value">The value to store.</param>
		public Percent( double a_Value )
		{
			this.Value = a_Value;
		}
		public Percent( string a_ValueString )
		{
			// Same path as the ValueString setter; copying the parsed temporary's Value assigns
			// the only field before the constructor ends.
			Percent lTempClass = Percent.Parse( a_ValueString );
			Value = lTempClass.Value;
		}
		#endregion	// Constructors

		#region Implicit && Explicit
		/// <summary>
		/// With implicit operators in both directions, a Percent passes wherever a double is
		/// expected and back; Parse relies on the double-to-Percent direction when it casts its
		/// result.
		/// </summary>
		public static implicit operator Percent( double a_Value )
		{
			Percent lTempClass;
			lTempClass.Value = a_Value;
			return lTempClass;
		}
		public static implicit operator double( Percent a_Value )
		{
			return a_Value.Value;
		}
		#endregion	// Implicit && Explicit

		#region Constructors (ISerializable)
		public Percent( SerializationInfo info, StreamingContext context )
		{

			// Called during deserialization; SerializationInfo.GetDouble throws
			// SerializationException if no Value entry was stored.
			this.Value	= info.GetDouble( "Value" );
		}
		#endregion	// Constructors (ISerializable)

		#region GetObjectData (ISerializable)
		public void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AddValue( "c_ClassVersion", c_ClassVersion );
			
			info.AddValue( "Value", this.Value );
		}
		#endregion	// GetObjectData (ISerializable)

		#region Methods
		public bool IsNaN(  ) { return( double.IsNaN( this.Value ) ); }
		public bool IsInfinity(  ) { return( double.IsInfinity( this.Value ) ); }
		public bool IsNegativeInfinity(  ) { return( double.IsNegativeInfinity( this.Value ) ); }
		public bool IsPositiveInfinity(  ) { return( double.IsPositiveInfinity( this.Value ) ); }
		#endregion	// Methods

		#region Operators
		public static bool operator == ( Percent a_LHS, Percent a_RHS )
		{
			// Equality tolerates an absolute difference below 1e-12, so a NaN Percent is never ==
			// anything, while Equals below compares exactly.
			return( Math.Abs( a_LHS.Value - a_RHS.Value ) < 1e-12 );
		}
		public static bool operator != ( Percent a_LHS, Percent a_RHS )
		{
			return( !( a_LHS == a_RHS ) );
		}
		public static bool operator > ( Percent a_LHS, Percent a_RHS )
		{
			// Ordering compares raw Value with no tolerance.
			return( a_LHS.Value > a_RHS.Value );
		}
		public static bool operator < ( Percent a_LHS, Percent a_RHS )
		{
			return( a_LHS.Value < a_RHS.Value );
		}
		public static bool operator >= ( Percent a_LHS, Percent a_RHS )
		{
			return( a_LHS.Value >= a_RHS.Value );
		}
		public static bool operator <= ( Percent a_LHS, Percent a_RHS )
		{
			return( a_LHS.Value <= a_RHS.Value );
		}

		// Arithmetic
		public static Percent operator + ( Percent a_LHS, Percent a_RHS )
		{
			Percent lTempClass;
			lTempClass.Value = a_LHS.Value + a_RHS.Value;
			return lTempClass;
		}
		public static Percent operator - ( Percent a_LHS, Percent a_RHS )
		{
			Percent lTempClass;
			lTempClass.Value = a_LHS.Value - a_RHS.Value;
			return lTempClass;
		}
		public static Percent operator * ( Percent a_LHS, Percent a_RHS )
		{
			// * and / work on the raw numbers, so 50 % times 50 % gives 2500, not 25.
			Percent lTempClass;
			lTempClass.Value =  a_LHS.Value * a_RHS.Value;
			return lTempClass;
		}
		public static Percent operator / ( Percent a_LHS, Percent a_RHS )
		{
			Percent lTempClass;
			lTempClass.Value = a_LHS.Value / a_RHS.Value;
			return lTempClass;
		}
		// Unary
		public static Percent operator + ( Percent a_RHS )
		{
			a_RHS.Value = a_RHS.Value;
			return a_RHS;
		}
		public static Percent operator - ( Percent a_RHS )
		{
			a_RHS.Value = -a_RHS.Value;
			return a_RHS;
		}
		public static Percent operator ++ ( Percent a_RHS )
		{
			// ++ and -- move by one percentage point, so 5 becomes 6.
			a_RHS.Value = a_RHS.Value + 1;
			return a_RHS;
		}
		public static Percent operator -- ( Percent a_RHS )
		{
			a_RHS.Value = a_RHS.Value - 1;
			return a_RHS;
		}
		#endregion	// Operators

		#region Overrides
		public override bool Equals( object a_RHS )
		{
			if( a_RHS == null ) { return( false ); }
				
			if( !( a_RHS is Percent ) ) { return( false ); }

			// Only a boxed Percent can be equal, and only when Value matches exactly; NaN never
			// equals NaN here.
			return( this.Value == ((Percent) a_RHS ).Value );
		}	
		public override string ToString(  )
		{
			// NaN gives empty text and zero gives "0" with no suffix; other values use "#.##",
			// keeping at most two decimals and dropping trailing zeros, then a space and the
			// Percent entry of UnitStrings.Table, so 12.50 becomes 12.5 followed by that entry.
			return( double.IsNaN( this.Value ) ) ? String.Empty : ( ( this.Value == 0 ) ? "0" : ( this.Value.ToString("#.##") + " " + UnitStrings.Table[(int)UnitStringTableIndex.Percent] ) );
		}
		#endregion	// Overrides

		#region Statics
		public static Percent Parse( string a_StringToParse )
		{
			// Null input throws at Trim; blank text becomes NaN below.
			a_StringToParse = a_StringToParse.Trim(  );

			if( ConversionHelper.IsEmptyString( a_StringToParse ) )
			{
				Percent lTempClass;
				lTempClass.Value = double.NaN;
				return lTempClass;
			}

			string lStringToParse = a_StringToParse;

			// Only text before the first "%" is kept, and only when the sign is not the first
			// character: "12.5 %" becomes "12.5 " and gives 12.5, "5%abc" gives 5, while "%5"
			// keeps the sign and fails to convert.
			int symblIndex = a_StringToParse.IndexOf( "%" );
			
			if ( symblIndex > 0 )
			{
				lStringToParse = a_StringToParse.Substring( 0, symblIndex );
			}
			
			double eValue = Convert.ToDouble( lStringToParse );

			Percent lOut = (Percent) eValue;
			return lOut;
		}
		public static Percent Parse( string a_StringToParse, IFormatProvider a_FormatProvider )
		{
			// These overloads do no trimming, blank check or percent-sign handling, so "50 %"
			// throws here.
			Percent lTempClass;
			lTempClass.Value = double.Parse( a_StringToParse, a_FormatProvider);
			return lTempClass;
		}
		public static Percent Parse( string a_StringToParse, System.Globalization.NumberStyles a_NumberStyles )
		{
			Percent lTempClass;
			lTempClass.Value = double.Parse( a_StringToParse, a_NumberStyles);
			return lTempClass;
		}
		public static Percent Parse( string a_StringToParse, System.Globalization.NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider  )
		{
			Percent lTempClass;
			lTempClass.Value = double.Parse( a_StringToParse, a_NumberStyles, a_FormatProvider);
			return lTempClass;
		}
		#endregion	// Statics

		#region IComparable
		public int CompareTo( Object a_RHS )
		{
			double L_Left = this.Value;
			double L_Right = double.NaN;

			if( a_RHS is Percent )
			{
				if( a_RHS == null ) { return( -1 ); }
				L_Right = ((Percent) a_RHS).Value;
			}
			else
			{
				try
				{
					L_Right = Convert.ToDouble( a_RHS );
				}
				catch { }
			}

			// ComparisonHelper.Equal is consulted before the NaN rules below.
			if( LibCore.Helpers.ComparisonHelper.Equal( L_Left, L_Right ) ) {	return( 0 ); }

			// NaN sorts below every number, and two NaN values are equal.
			bool lL_IsNaN = double.IsNaN( L_Left );
			bool lR_IsNaN = double.IsNaN( L_Right );

			if( lL_IsNaN )
			{
				if( lR_IsNaN ) { return( 0 ); }
			}

			if( lL_IsNaN ) { return( -1 ); }
			if( lR_IsNaN ) { return( 1 ); }
				
			// this is less in associated SI-units, return -1
			if( L_Left < L_Right ) {	return( -1 ); }

			// this is greater in associated SI-units.  return 1
			if( L_Left > L_Right ) {	return( 1 ); }

			return( 1 );
		}
		#endregion	// IComparable

		#region IFormattable
		public string ToString( string a_Format, IFormatProvider a_FormatProvider )
		{
			// The format overloads return only the number, with no percent suffix; NaN still gives
			// an empty string.
			return( double.IsNaN( this.Value ) ) ? String.Empty : ( this.Value.ToString( a_Format, a_FormatProvider ) );
		}
		public string ToString( string a_Format )
		{
			return( double.IsNaN( this.Value ) ) ? String.Empty : ( this.Value.ToString( a_Format ) );
		}
		public string ToString( IFormatProvider a_FormatProvider )
		{
			// The provider is not used; the result is the same as ToString().
			return( double.IsNaN( this.Value ) ) ? String.Empty : ( this.ToString() );
		}
		#endregion	// IFormattable

		#region IConvertible
		public TypeCode GetTypeCode(  )
		{
			// Reports TypeCode.Double, since Convert is asked about the wrapped double.
			return( Convert.GetTypeCode( this.Value ) );
		}

		// Convert To Numeric (and less) Types
		sbyte IConvertible.ToSByte( IFormatProvider a_FormatProvider )
		{
			// Integral conversions go through Convert, which ignores the provider here, rounds
			// halves to even, and throws OverflowException for NaN or values outside the target
			// range.
			return( Convert.ToSByte( this.Value) );
		}
		short IConvertible.ToInt16( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToInt16( this.Value) );
		}
		int IConvertible.ToInt32( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToInt32( this.Value) );
		}
		Int64 IConvertible.ToInt64( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToInt64( this.Value) );
		}
		byte IConvertible.ToByte( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToByte( this.Value) );
		}
		ushort IConvertible.ToUInt16( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToUInt16( this.Value) );
		}
		uint IConvertible.ToUInt32( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToUInt32( this.Value) );
		}
		ulong IConvertible.ToUInt64( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToUInt64( this.Value) );
		}
		float IConvertible.ToSingle( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToSingle( this.Value) );
		}
		double IConvertible.ToDouble( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToDouble( this.Value) );
		}
		decimal IConvertible.ToDecimal( IFormatProvider a_FormatProvider )
		{
			if( double.IsNaN( this.Value ) ) { return( decimal.Parse( "" ) ); }

			return( Convert.ToDecimal( this.Value) );
		}
		bool IConvertible.ToBoolean( IFormatProvider a_FormatProvider )
		{
			// Convert.ToBoolean gives true for any nonzero value.
			return( Convert.ToBoolean( this.Value) );
		}
		char IConvertible.ToChar( IFormatProvider a_FormatProvider )
		{
			// Convert.ToChar and Convert.ToDateTime do not accept a double and throw
			// InvalidCastException.
			return( Convert.ToChar( this.Value) );
		}
		DateTime IConvertible.ToDateTime( IFormatProvider a_FormatProvider )
		{
			return( Convert.ToDateTime( this.Value) );
		}
		object IConvertible.ToType( Type a_ConversionType, IFormatProvider a_FormatProvider )
		{
			// Conversion to an arbitrary type is delegated to ConversionHelper.ToType, which
			// receives this Percent, the target type and the provider.
			return( ConversionHelper.ToType( this, a_ConversionType, a_FormatProvider ) );
		}
		#endregion	// IConvertible
	}
}
