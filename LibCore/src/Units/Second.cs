using System;
using LibCore.Helpers;

namespace LibCore.Units
{
	/// <summary>
	/// The <see cref="Second"/> type represents the value of an amount of time.
	/// </summary>
	[Serializable]
	[System.ComponentModel.TypeConverter( typeof( UnitConverter ) )]
	public struct Second : IComparable, IFormattable, IConvertible
	{
		/// <summary>
		/// Second holds a plain double count of seconds with no range check. NaN marks an empty
		/// value, and every ToString overload renders NaN as an empty string.
		/// </summary>
		public const double MaxValue = Double.MaxValue;
		public const double MinValue = Double.MinValue;
		public const double NaN = Double.NaN;

		/// <summary>
		/// This stores the value of the time in seconds.
		/// </summary>
		public double Value;

		/// <summary>
		/// Implicit, so any double, including NaN and the infinities, is taken as seconds as-is,
		/// with no unit scaling.
		/// </summary>
		public static implicit operator Second(double a_Value)
		{
			Second retVal;
			retVal.Value = a_Value;
			return retVal;
		}

		public static explicit operator double(Second a_Value)
		{
			return a_Value.Value;
		}

		/// <summary>
		/// Narrowing: magnitudes beyond float range become infinity, and digits past about seven
		/// significant figures are lost.
		/// </summary>
		public static explicit operator float(Second a_Value)
		{
			return (float)a_Value.Value;
		}

		public static explicit operator Second(Nanosecond a_Value)
		{
			Second retVal;
			// Example: 250 ns gives 250 * 1E-9 = 2.5E-7 s.
			retVal.Value = a_Value.Value * 1E-9;
			return retVal;
		}

		public static explicit operator Second(Microsecond a_Value)
		{
			Second retVal;
			// Example: 1500 µs gives 1.5E-3 s.
			retVal.Value = a_Value.Value * 1E-6;
			return retVal;
		}

		public static explicit operator Second(Millisecond a_Value)
		{
			Second retVal;
			// Example: 20 ms gives 0.02 s.
			retVal.Value = a_Value.Value * 1E-3;
			return retVal;
		}

		/// <summary>
		/// This function returns whether or not the value is NaN...which in this
		/// case means its an empty or invalid string.
		/// </summary>
		public bool IsNaN()
		{
			return Double.IsNaN( Value );
		}

		/// <summary>
		/// Returns whether or not this value represents Infinity.
		/// </summary>
		public bool IsInfinity()
		{
			return Double.IsInfinity( Value );
		}

		/// <summary>
		/// Returns whether or not this value represents negative Infinity.
		/// </summary>
		public bool IsNegativeInfinity()
		{
			return Double.IsNegativeInfinity( Value );
		}

		/// <summary>
		/// Returns whether or not this value represents positive Infinity.
		/// </summary>
		public bool IsPositiveInfinity()
		{
			return Double.IsPositiveInfinity( Value );
		}

		/// <summary>
		/// This is the equal comparison operator for the class.
		/// </summary>
		/// <param name="a_LHS">Left Hand Side of equation.</param>
		/// <param name="a_RHS">Right Hand Side of equation</param>
		/// <returns>Whether or not the values are equal.</returns>
		public static bool operator ==( Second a_LHS, Second a_RHS )
		{
			// The tolerance is absolute, not relative. 1E-13 and 9E-13 compare equal, but 1E6 and
			// 1E6 + 1E-9 do not. NaN never equals anything, itself included. Two equal infinities
			// also compare unequal, because their difference is NaN.
			bool retVal;

			//NOTE: Checking for a difference less than 1E-12 instead of exact equality,
			//since exact comparison was failing on small values (e.g., 200e-9 in meters).
			retVal = Math.Abs( a_LHS.Value-a_RHS.Value ) < 1E-12;

			return retVal;
		}

		/// <summary>
		/// Returns the opposite of the value returned by the equal operator above.
		/// </summary>
		/// <param name="a_LHS">Left Hand Side of equation.</param>
		/// <param name="a_RHS">Right Hand Side of equation</param>
		/// <returns>Whether or not the values are not equal.</returns>
		public static bool operator !=( Second a_LHS, Second a_RHS )
		{
			return !( a_LHS == a_RHS );
		}

		public static bool operator >( Second a_LHS, Second a_RHS )
		{
			//NOTE: Yes, this does mean that greater than returns true even if the
			//two values are equal within tolerance.  I don't think this should be
			//a problem though if you are checking for greater than or equal on top of
			//it.
			return ( a_LHS.Value > a_RHS.Value );
		}

		public static bool operator <( Second a_LHS, Second a_RHS )
		{
			//NOTE: Yes, this does mean that less than returns true even if the
			//two values are equal within tolerance.  I don't think this should be
			//a problem though if you are checking for less than or equal on top of
			//it.
			return ( a_LHS.Value < a_RHS.Value );
		}

		/// <summary>
		/// &gt;= and &lt;= compare exactly. So a == b can be true while a &gt;= b is false, for
		/// example when a is 1E-13 below b.
		/// </summary>
		public static bool operator >=( Second a_LHS, Second a_RHS )
		{
			return ( a_LHS.Value >= a_RHS.Value );
		}

		public static bool operator <=( Second a_LHS, Second a_RHS )
		{
			return ( a_LHS.Value <= a_RHS.Value );
		}

		public static Second operator + ( Second a_LHS, Second a_RHS )
		{
			Second retVal;
			retVal.Value = a_LHS.Value + a_RHS.Value;
			return retVal;
		}

		public static Second operator - ( Second a_LHS, Second a_RHS )
		{
			Second retVal;
			retVal.Value = a_LHS.Value - a_RHS.Value;
			return retVal;
		}

		public static Second operator * ( Second a_LHS, Second a_RHS )
		{
			Second retVal;
			retVal.Value = a_LHS.Value * a_RHS.Value;
			return retVal;
		}

		public static Second operator / ( Second a_LHS, Second a_RHS )
		{
			Second retVal;
			retVal.Value = a_LHS.Value / a_RHS.Value;
			return retVal;
		}

		public static Second operator + ( Second a_RHS )
		{
			a_RHS.Value = a_RHS.Value;
			return a_RHS;
		}

		public static Second operator - ( Second a_RHS )
		{
			a_RHS.Value = -a_RHS.Value;
			return a_RHS;
		}

		public static Second operator ++( Second a_RHS )
		{
			// ++ and -- step by exactly one second.
			a_RHS.Value = a_RHS.Value + 1;
			return a_RHS;
		}

		public static Second operator --( Second a_RHS )
		{
			a_RHS.Value = a_RHS.Value - 1;
			return a_RHS;
		}
		
		public override bool Equals( object a_RHS )
		{
			if( a_RHS == null )
			{
				return false;
			}
			if( ( a_RHS is Second ) == false )
			{
				return false;
			}

			// Exact comparison. Values that == reports equal within 1E-12 can be unequal here.
			return ( this.Value == ( (Second)a_RHS ).Value );
		}

		/// <summary>
		/// This is an override of ToString for the struct.
		/// </summary>
		public override string ToString()
		{
			string retVal;

			if( Double.IsNaN( Value ) == true )
			{
				retVal = String.Empty;
			}
			else
			{
				retVal = Value.ToString() + " " + UnitStrings.Table[ (int)UnitStringTableIndex.Second ];
			}
			return retVal;
		}

		/// <summary>
		/// This static method allows one to parse a string into an instance
		/// of this type.
		/// </summary>
		public static Second Parse( string a_StringToParse )
		{
			// A null argument throws on Trim. Empty or all-space text falls through to
			// Double.Parse and throws FormatException rather than yielding NaN.
			a_StringToParse = a_StringToParse.Trim();
			// The first matching suffix wins, which is why the sub-second suffixes are tested
			// before the plain second ones. If a second suffix is the tail of another suffix,
			// testing it earlier would send that text down the wrong branch.
			if( a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.Nanosecond ] ) ||
				a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.NanosecondAbrv ] ) )
			{
				Nanosecond ns = Nanosecond.Parse( a_StringToParse );
				return (Second)ns;
			}
			else if( a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.Microsecond ] ) ||
				a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.MicrosecondAbrv ] ) )
			{
				Microsecond us = Microsecond.Parse( a_StringToParse );
				return (Second)us;
			}
			else if( a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.Millisecond ] ) ||
				a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.MillisecondAbrv ] ) )
			{
				Millisecond ms = Millisecond.Parse( a_StringToParse );
				return (Second)ms;
			}
			else if( a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.Second ] ) ||
				a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.SecondAbrv ] ) )
			{
				string valueStr = UnitStrings.RemoveUnitString( a_StringToParse );

				Second s;
				s.Value = Double.Parse( valueStr );
				return s;
			}
			else if( a_StringToParse.EndsWith( @"""" ) )
			{
				// Text ending in a double quote is read as seconds. Spaces and quote characters
				// are stripped from both ends, so 5" gives 5.
				string valueStr = a_StringToParse.Trim( new char[]{ ' ', '"' } );
				Second s;
				s.Value = Double.Parse( valueStr );
				return s;
			}
			else
			{
				Second retVal;
				// No suffix: the whole text is read as seconds in the current culture's number
				// format. Value.ToString() writes in the same culture, so text round-trips only
				// under that culture.
				retVal.Value = Double.Parse( a_StringToParse );
				return retVal;
			}
		}

		//All of our own implementations of Parse (besides the one above) use a
		//function from above when getting to the final stage, so they're all
		//handled well for things like ms, etc.  The following three just catch
		//those last numbers and make sure they are 'plain'.

		/// <summary>
		/// This static method allows one to parse a string into an instance
		/// of this type.
		/// </summary>
		public static Second Parse( string a_StringToParse, IFormatProvider a_FormatProvider )
		{
			// Unlike the one-argument overload, this and the next two recognize no unit suffix.
			// Suffixed text, and empty text, throw FormatException.
			Second retVal;
			retVal.Value = Double.Parse( a_StringToParse, a_FormatProvider );
			return retVal;
		}

		/// <summary>
		/// This static method allows one to parse a string into an instance
		/// of this type.
		/// </summary>
		public static Second Parse( string a_StringToParse, System.Globalization.NumberStyles a_NumberStyles )
		{
			Second retVal;
			retVal.Value = Double.Parse( a_StringToParse, a_NumberStyles );
			return retVal;
		}

		/// <summary>
		/// This static method allows one to parse a string into an instance
		/// of this type.
		/// </summary>
		public static Second Parse( string a_StringToParse, System.Globalization.NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider )
		{
			Second retVal;
			retVal.Value = Double.Parse( a_StringToParse, a_NumberStyles, a_FormatProvider );
			return retVal;
		}

		//
		// IComparable
		//

		public int CompareTo( object a_RHS )
		{
			if( a_RHS == null )
			{
				// Null sorts before every value.
				return 1;
			}

			if( ( a_RHS is Second ) == false )
			{
				ArgumentException e = new ArgumentException( "Given object is not a Second." );
				Log.Error( "Throwing ArgumentException in CompareTo().", e );
				throw( e );
			}

			Second RHS = (Second)a_RHS;

			// Equality here comes from ComparisonHelper.Equal, not from the 1E-12 rule in ==.
			if( ComparisonHelper.Equal( this.Value, RHS.Value ) == true )
			{
				return 0;
			}
			if( this.Value < RHS.Value )
			{
				return -1;
			}
			if( this.Value > RHS.Value )
			{
				return 1;
			}

			// For doubles, neither < nor > holds only when the values are equal or one is NaN. So
			// this is reached when the helper did not accept that pair as equal.
			return this.Value.CompareTo( RHS.Value );
		}

		//
		// IFormattable
		//

		/// <summary>
		/// This is an implementation of IFormattable.  Used to specify the
		/// formatting strung for the number, along with any unique format
		/// provider.
		/// </summary>
		public string ToString( String a_Format, IFormatProvider a_FormatProvider )
		{
			if( Double.IsNaN( Value ) == true )
			{
				return String.Empty;
			}
			else
			{
				// Returns the bare number without the unit suffix that ToString() appends.
				return Value.ToString( a_Format, a_FormatProvider );
			}
		}

		/// <summary>
		/// This is an implementation of IFormattable.  Used to specify the
		/// formatting strung for the number.
		/// </summary>
		public string ToString( String a_Format )
		{
			if( Double.IsNaN( Value ) == true )
			{
				return String.Empty;
			}
			else
			{
				return Value.ToString( a_Format );
			}
		}

		/// <summary>
		/// This is an implementation of IFormattable.  Used to specify the
		/// unique format provider.
		/// </summary>
		public string ToString( IFormatProvider a_FormatProvider )
		{
			// The provider is ignored. The result is ToString()'s current-culture text with the
			// unit suffix.
			return this.ToString();
		}

		//
		// IConvertible
		//
		public TypeCode GetTypeCode()
		{
			// Reports Double, the type of the stored number.
			return Convert.GetTypeCode( this.Value );
		}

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
			// Convert rounds half to even: 2.5 becomes 2 and 3.5 becomes 4. NaN or out-of-range
			// values throw OverflowException.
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
			// Any nonzero value, NaN included, converts to true.
			return Convert.ToBoolean( Value );
		}

		char IConvertible.ToChar( IFormatProvider a_FormatProvider )
		{
			// Convert has no double-to-char or double-to-DateTime conversion, so this and
			// ToDateTime throw InvalidCastException.
			return Convert.ToChar( Value );
		}

		DateTime IConvertible.ToDateTime( IFormatProvider a_FormatProvider )
		{
			return Convert.ToDateTime( Value );
		}

		object IConvertible.ToType( Type a_ConversionType, IFormatProvider a_FormatProvider )
		{
			return ConversionHelper.ToType( this, a_ConversionType, a_FormatProvider );
		}
	}
}
