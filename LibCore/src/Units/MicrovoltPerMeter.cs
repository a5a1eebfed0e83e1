using System;
using LibCore.Helpers;

namespace LibCore.Units
{
	/// <summary>
    /// The <see cref="MicrovoltPerMeter"/> type represents the value of an amount of electric-field strength with units of µV/m.
	/// </summary>
	[Serializable]
	[System.ComponentModel.TypeConverter( typeof( UnitConverter ) )]
    public struct MicrovoltPerMeter : IComparable, IFormattable, IConvertible
	{
		/// <summary>
		/// MicrovoltPerMeter holds field strength as a linear value in µV/m, and decibel input is
		/// converted to this scale on the way in. NaN marks an empty value, which every ToString
		/// overload shows as an empty string.
		/// </summary>
		public const double MaxValue = Double.MaxValue;
		public const double MinValue = Double.MinValue;
		public const double NaN = Double.NaN;

		/// <summary>
		/// This stores the value of the electric-field strength in µV/m.
		/// </summary>
		public double Value;

		/// <summary>
		/// A bare double is taken as linear µV/m, never as a dB figure.
		/// </summary>
		public static implicit operator MicrovoltPerMeter( double a_Value )
		{
            MicrovoltPerMeter retVal;
			retVal.Value = a_Value;
			return retVal;
		}

		public static explicit operator double( MicrovoltPerMeter a_Value )
		{
			return a_Value.Value;
		}

		public static explicit operator float( MicrovoltPerMeter a_Value )
		{
			return (float)a_Value.Value;
		}

		/// <summary>
		/// Implicit, so a dBµ value can be passed wherever this type is expected. Field decibels
		/// use 20·log10, and this is the inverse 10^(dB/20). 0 dBµ gives 1 µV/m, 40 gives 100, and
		/// -20 gives 0.1. The result is never negative.
		/// </summary>
		public static implicit operator MicrovoltPerMeter( dBµ a_Value )
		{
            MicrovoltPerMeter retVal;
			retVal.Value = Math.Pow( 10, a_Value.Value / 20.0 );
			return retVal;
		}

		/// <summary>
		/// The result scales linearly with frequency and rises tenfold for every 20 dB of power.
		/// Example: 0 dBm at 1 MHz gives about 5669 µV/m, and at 100 MHz about 566,900.
		/// </summary>
		public static MicrovoltPerMeter Convert( dBm a_dBm, Megahertz a_Frequency )
		{
            // 10^(dBm/10) is the power in mW, and the 0.001 turns it into W before the square
            // root.
            MicrovoltPerMeter retVal;

			//http://www.maximintegrated.com/app-notes/index.mvp/id/3882
			//µV/m = fMHz * Sqrt( 10^(10.507) * 10^(dBm/10) / 1000 )

			retVal.Value = a_Frequency.Value * Math.Sqrt( 0.001 * Math.Pow( 10, 10.507 ) * Math.Pow( 10, a_dBm.Value / 10 ) );
			return retVal;
		}

        /// <summary>
        /// 179260 squared is about 3.2134E10, close to the 10^10.507 used above. So 1 mW at 1 MHz
        /// gives about 5669 µV/m by either overload, and 1 W at 1 MHz gives 179260. Negative power
        /// makes Math.Sqrt return NaN.
        /// </summary>
        public static MicrovoltPerMeter Convert( Watt a_Watt, Megahertz a_Frequency )
        {
            MicrovoltPerMeter retVal;

            //Treating the antenna as isotropic radiator to produce an E-field
            retVal.Value = 179260 * a_Frequency.Value * System.Math.Sqrt( a_Watt.Value );
            return retVal;
        }

        /// <summary>
        /// Linear in both inputs: 100 mV at 100 MHz gives 0.02535 × 100 × 100 = 253.5 µV/m. In all
        /// three Convert overloads, a negative frequency yields a negative field.
        /// </summary>
        public static MicrovoltPerMeter Convert( Millivolt a_Millivolt, Megahertz a_Frequency )
        {
            MicrovoltPerMeter retVal;
            retVal.Value = 0.02535 * a_Frequency.Value * a_Millivolt.Value;
            return retVal;
        }

		/// <summary>
		/// This function returns whether or not the value is NaN..which in this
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
        public static bool operator ==( MicrovoltPerMeter a_LHS, MicrovoltPerMeter a_RHS )
		{
			// The 1E-12 tolerance is absolute, in linear µV/m. NaN never equals anything, and
			// equal infinities compare unequal because their difference is NaN.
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
		public static bool operator !=( MicrovoltPerMeter a_LHS, MicrovoltPerMeter a_RHS )
		{
			return !( a_LHS == a_RHS );
		}

		public static bool operator >( MicrovoltPerMeter a_LHS, MicrovoltPerMeter a_RHS )
		{
			//NOTE: Yes, this does mean that greater than returns true even if the
			//two values are equal within tolerance.  I don't think this should be
			//a problem though if you are checking for greater than or equal on top of
			//it.
			return ( a_LHS.Value > a_RHS.Value );
		}

		public static bool operator <( MicrovoltPerMeter a_LHS, MicrovoltPerMeter a_RHS )
		{
			//NOTE: Yes, this does mean that less than returns true even if the
			//two values are equal within tolerance.  I don't think this should be
			//a problem though if you are checking for less than or equal on top of
			//it.
			return ( a_LHS.Value < a_RHS.Value );
		}

		/// <summary>
		/// Exact comparison, so == and &gt;= can disagree for values within 1E-12 of each other.
		/// </summary>
		public static bool operator >=( MicrovoltPerMeter a_LHS, MicrovoltPerMeter a_RHS )
		{
			return ( a_LHS.Value >= a_RHS.Value );
		}

		public static bool operator <=( MicrovoltPerMeter a_LHS, MicrovoltPerMeter a_RHS )
		{
			return ( a_LHS.Value <= a_RHS.Value );
		}

		public static MicrovoltPerMeter operator + ( MicrovoltPerMeter a_LHS, MicrovoltPerMeter a_RHS )
		{
            MicrovoltPerMeter retVal;
			retVal.Value = a_LHS.Value + a_RHS.Value;
			return retVal;
		}

		public static MicrovoltPerMeter operator - ( MicrovoltPerMeter a_LHS, MicrovoltPerMeter a_RHS )
		{
            MicrovoltPerMeter retVal;
			retVal.Value = a_LHS.Value - a_RHS.Value;
			return retVal;
		}

		public static MicrovoltPerMeter operator * ( MicrovoltPerMeter a_LHS, MicrovoltPerMeter a_RHS )
		{
            MicrovoltPerMeter retVal;
			retVal.Value = a_LHS.Value * a_RHS.Value;
			return retVal;
		}

		public static MicrovoltPerMeter operator / ( MicrovoltPerMeter a_LHS, MicrovoltPerMeter a_RHS )
		{
            MicrovoltPerMeter retVal;
			retVal.Value = a_LHS.Value / a_RHS.Value;
			return retVal;
		}

		public static MicrovoltPerMeter operator + ( MicrovoltPerMeter a_RHS )
		{
			a_RHS.Value = a_RHS.Value;
			return a_RHS;
		}

		public static MicrovoltPerMeter operator - ( MicrovoltPerMeter a_RHS )
		{
			a_RHS.Value = -a_RHS.Value;
			return a_RHS;
		}

		public static MicrovoltPerMeter operator ++( MicrovoltPerMeter a_RHS )
		{
            // ++ and -- add or remove 1 µV/m on the linear scale, not 1 dB.
            a_RHS.Value = a_RHS.Value + 1;
			return a_RHS;
		}

        public static MicrovoltPerMeter operator --( MicrovoltPerMeter a_RHS )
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
            if( ( a_RHS is MicrovoltPerMeter ) == false )
			{
				return false;
			}

            // Exact comparison, unlike the tolerant ==.
            return ( this.Value == ( (MicrovoltPerMeter)a_RHS ).Value );
		}

		/// <summary>
		/// This is an override of ToString for the struct.
		/// </summary>
		public override string ToString()
		{
			if( Double.IsNaN( Value ) == true )
			{
				return String.Empty;
			}
			else
			{
				return Value.ToString() + " " + UnitStrings.Table[ (int)UnitStringTableIndex.MicrovoltPerMeter ];
			}
		}

		/// <summary>
		/// This static method allows one to parse a string into an instance
		/// of this type.
		/// </summary>
        public static MicrovoltPerMeter Parse( string a_StringToParse )
		{
			// Trim space.
			a_StringToParse = a_StringToParse.Trim();

			// A null argument throws on the Trim above. The second spelling is tested first, with
			// an invariant-culture comparison. If one spelling is the tail of the other, swapping
			// the order would let the shorter one claim the text.
			if( a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.MicrovoltPerMeterAbrv ], StringComparison.InvariantCulture ) == true ||
				a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.MicrovoltPerMeter ], StringComparison.InvariantCulture ) == true )
			{
                string valueStr = UnitStrings.RemoveUnitString( a_StringToParse );

                MicrovoltPerMeter retVal;
				retVal.Value = Double.Parse( valueStr );
				return retVal;
			}
			else if( a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.dBµ ] ) == true )
			{
				// This suffix test uses the default culture-sensitive comparison, unlike the
				// invariant one above. The text is parsed as dBµ and made linear, so a reading of
				// 20 dBµ gives 10 µV/m.
				dBµ v = dBµ.Parse( a_StringToParse );
                return (MicrovoltPerMeter)v;
			}
			else
			{
                MicrovoltPerMeter retVal;
				// No suffix: the number is taken as linear µV/m in the current culture. Empty text
				// throws FormatException rather than giving NaN.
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
		public static MicrovoltPerMeter Parse( string a_StringToParse, IFormatProvider a_FormatProvider )
		{
            MicrovoltPerMeter retVal;
			// Plain number only, here and in the next two overloads. A unit suffix throws
			// FormatException.
			retVal.Value = Double.Parse( a_StringToParse, a_FormatProvider );
			return retVal;
		}

		/// <summary>
		/// This static method allows one to parse a string into an instance
		/// of this type.
		/// </summary>
        public static MicrovoltPerMeter Parse( String a_StringToParse, System.Globalization.NumberStyles a_NumberStyles )
		{
            MicrovoltPerMeter retVal;
			retVal.Value = Double.Parse( a_StringToParse, a_NumberStyles );
			return retVal;
		}

		/// <summary>
		/// This static method allows one to parse a string into an instance
		/// of this type.
		/// </summary>
        public static MicrovoltPerMeter Parse( String a_StringToParse, System.Globalization.NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider )
		{
            MicrovoltPerMeter retVal;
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

            if( ( a_RHS is MicrovoltPerMeter ) == false )
			{
                ArgumentException e = new ArgumentException( "Given object is not a MicrovoltPerMeter." );
				Log.Error( "Throwing ArgumentException in CompareTo().", e );
				throw( e );
			}

            MicrovoltPerMeter RHS = (MicrovoltPerMeter)a_RHS;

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
				// Returns the bare number, without the unit suffix that ToString() appends.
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
			// Ignores the provider and returns ToString()'s current-culture text with the unit
			// suffix.
			return this.ToString();
		}

		//
		// IConvertible
		//
		public TypeCode GetTypeCode()
		{
			return System.Convert.GetTypeCode( this.Value );
		}

		sbyte IConvertible.ToSByte( IFormatProvider a_FormatProvider )
		{
			return System.Convert.ToSByte( Value );
		}

		short IConvertible.ToInt16( IFormatProvider a_FormatProvider )
		{
			return System.Convert.ToInt16( Value );
		}

		int IConvertible.ToInt32( IFormatProvider a_FormatProvider )
		{
			// Half-to-even rounding: 2.5 gives 2 and 3.5 gives 4. NaN or out-of-range values throw
			// OverflowException.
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
			// Any nonzero value, NaN included, gives true.
			return System.Convert.ToBoolean( Value );
		}

		char IConvertible.ToChar( IFormatProvider a_FormatProvider )
		{
			// Convert has no double-to-char or double-to-DateTime conversion, so this and
			// ToDateTime throw InvalidCastException.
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
	}
}
