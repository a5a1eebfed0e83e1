using System;
using LibCore.Helpers;

namespace LibCore.Units
{
    /// <summary>
    /// The <see cref="Yard"/> type represents the value of a distance in yards.
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter( typeof( UnitConverter ) )]
    public struct Yard : IComparable, IFormattable, IConvertible
    {
        /// <summary>
        /// Yard holds a plain double count of yards with no range check. NaN marks an empty value:
        /// Parse produces it for empty text, and every ToString overload renders it as an empty
        /// string.
        /// </summary>
        public const double MaxValue = Double.MaxValue;
        public const double MinValue = Double.MinValue;
        public const double NaN = Double.NaN;

        /// <summary>
        /// This stores the value of the distance in yards.
        /// </summary>
        public double Value;

        /// <summary>
        /// Implicit, so a bare double is taken as yards as-is. No conversion from meters or any
        /// other unit happens.
        /// </summary>
        public static implicit operator Yard(double a_Value)
        {
            Yard retVal;
            retVal.Value = a_Value;
            return retVal;
        }

        /// <summary>
        /// Returns the stored yards unchanged.
        /// </summary>
        public static explicit operator double(Yard a_Value)
        {
            return a_Value.Value;
        }

        /// <summary>
        /// The factors below are rounded to double, so converted results can differ from the exact
        /// value in the last digits. == tolerates up to 1E-12 of that difference; Equals tolerates
        /// none.
        /// </summary>
        public static explicit operator Yard(Inch a_Value)
        {
            Yard retVal;
            // Factor is 1/36: 36 in gives 1 yd, and 18 in gives 0.5 yd.
            retVal.Value = a_Value.Value * 0.027777777777777776;
            return retVal;
        }

        public static explicit operator Yard(Foot a_Value)
        {
            Yard retVal;
            // Factor is 1/3: 3 ft gives 1 yd, and 1 ft gives about 0.3333 yd.
            retVal.Value = a_Value.Value * 0.3333333333333333;
            return retVal;
        }

        public static explicit operator Yard(Mile a_Value)
        {
            Yard retVal;
            // One mile is exactly 1760 yd, so 0.5 mi gives 880 yd.
            retVal.Value = a_Value.Value * 1760;
            return retVal;
        }

        public static explicit operator Yard(Millimeter a_Value)
        {
            Yard retVal;
            // Factor is 1/914.4, since 1 yd is 0.9144 m. 914.4 mm gives 1 yd.
            retVal.Value = a_Value.Value * 0.0010936132983377076;
            return retVal;
        }

        public static explicit operator Yard(Centimeter a_Value)
        {
            Yard retVal;
            // Factor is 1/91.44: 91.44 cm gives 1 yd.
            retVal.Value = a_Value.Value * 0.010936132983377077;
            return retVal;
        }

        public static explicit operator Yard(Meter a_Value)
        {
            Yard retVal;
            // 0.9144 m gives 1 yd, and 1 m gives about 1.0936 yd.
            retVal.Value = a_Value.Value * 1.0936132983377078;
            return retVal;
        }

        public static explicit operator Yard(Kilometer a_Value)
        {
            Yard retVal;
            // 1 km gives about 1093.61 yd.
            retVal.Value = a_Value.Value * 1093.6132983377076;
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
        public static bool operator ==( Yard a_LHS, Yard a_RHS )
        {
            // The tolerance is an absolute 1E-12 yd whatever the size, so at 1E6 yd a difference
            // of 1E-9 already counts as unequal. NaN never equals anything, itself included.
            // Matching infinities compare unequal, since their difference is NaN.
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
        public static bool operator !=( Yard a_LHS, Yard a_RHS )
        {
            return !( a_LHS == a_RHS );
        }

        public static bool operator >( Yard a_LHS, Yard a_RHS )
        {
            //NOTE: Yes, this does mean that greater than returns true even if the
            //two values are equal within tolerance.  I don't think this should be
            //a problem though if you are checking for greater than or equal on top of
            //it.
            return ( a_LHS.Value > a_RHS.Value );
        }

        public static bool operator <( Yard a_LHS, Yard a_RHS )
        {
            //NOTE: Yes, this does mean that less than returns true even if the
            //two values are equal within tolerance.  I don't think this should be
            //a problem though if you are checking for less than or equal on top of
            //it.
            return ( a_LHS.Value < a_RHS.Value );
        }

        /// <summary>
        /// Exact comparison. A value 1E-13 below another is == to it but not &gt;= it.
        /// </summary>
        public static bool operator >=( Yard a_LHS, Yard a_RHS )
        {
            return ( a_LHS.Value >= a_RHS.Value );
        }

        public static bool operator <=( Yard a_LHS, Yard a_RHS )
        {
            return ( a_LHS.Value <= a_RHS.Value );
        }

        public static Yard operator + ( Yard a_LHS, Yard a_RHS )
        {
            Yard retVal;
            retVal.Value = a_LHS.Value + a_RHS.Value;
            return retVal;
        }

        public static Yard operator - ( Yard a_LHS, Yard a_RHS )
        {
            Yard retVal;
            retVal.Value = a_LHS.Value - a_RHS.Value;
            return retVal;
        }

        public static Yard operator * ( Yard a_LHS, Yard a_RHS )
        {
            Yard retVal;
            retVal.Value = a_LHS.Value * a_RHS.Value;
            return retVal;
        }

        public static Yard operator / ( Yard a_LHS, Yard a_RHS )
        {
            Yard retVal;
            retVal.Value = a_LHS.Value / a_RHS.Value;
            return retVal;
        }

        public static Yard operator + ( Yard a_RHS )
        {
            a_RHS.Value = a_RHS.Value;
            return a_RHS;
        }

        public static Yard operator - ( Yard a_RHS )
        {
            a_RHS.Value = -a_RHS.Value;
            return a_RHS;
        }

        public static Yard operator ++( Yard a_RHS )
        {
            // ++ and -- step by exactly one yard.
            a_RHS.Value = a_RHS.Value + 1;
            return a_RHS;
        }

        public static Yard operator --( Yard a_RHS )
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
            if( ( a_RHS is Yard ) == false )
            {
                return false;
            }

            // Exact comparison. Values that == treats as equal within 1E-12 may be unequal here.
            return ( this.Value == ( (Yard)a_RHS ).Value );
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
                return Value.ToString() + " " + UnitStrings.Table[ (int)UnitStringTableIndex.Yard ];
            }
        }

        /// <summary>
        /// This static method allows one to parse a string into an instance
        /// of this type.
        /// </summary>
        public static Yard Parse( String a_StringToParse )
        {
            // A null argument throws on Trim. The branches below are tried in order and the first
            // matching suffix wins, so millimeter, centimeter and kilometer are tested before
            // meter. The order matters wherever one suffix is the tail of another.
            a_StringToParse = a_StringToParse.Trim();
            // Text the helper reports as empty yields NaN rather than an exception. Non-empty text
            // that fails to parse still throws.
            if( ConversionHelper.IsEmptyString( a_StringToParse ) == true )
            {
                Yard retVal;
                retVal.Value = Double.NaN;
                return retVal;
            }
            //Perform conversions depending on if the value is specified in mm, m, and so on.
            else if( a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.Millimeter ] ) == true ||
                     a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.MillimeterAbrv ] ) == true )
            {
                Millimeter mm = Millimeter.Parse( a_StringToParse );
                // Each suffixed unit is parsed by its own type and then converted. For example, a
                // meter reading of 1 returns about 1.0936 yd.
                return (Yard)mm;
            }
            else if( a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.Centimeter ] ) == true ||
                     a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.CentimeterAbrv ] ) == true )
            {
                Centimeter cm = Centimeter.Parse( a_StringToParse );
                return (Yard)cm;
            }
            else if( a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.Kilometer ] ) == true ||
                     a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.KilometerAbrv ] ) == true )
            {
                Kilometer km = Kilometer.Parse( a_StringToParse );
                return (Yard)km;
            }
            else if( a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.Meter ] ) == true ||
                     a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.MeterAbrv ] ) == true )
            {
                Meter m = Meter.Parse( a_StringToParse );
                return (Yard)m;
            }
            else if( a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.Inch ] ) == true ||
                     a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.InchAbrv ] ) == true ||
                     a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.InchAbrv2 ] ) == true )
            {
                // Inch, foot and mile accept three spellings each. The metric units and yard
                // accept two.
                Inch inch = Inch.Parse( a_StringToParse );
                return (Yard)inch;
            }
            else if( a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.Foot ] ) == true ||
                     a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.FootAbrv ] ) == true ||
                     a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.FootAbrv2 ] ) == true )
            {
                Foot foot = Foot.Parse( a_StringToParse );
                return (Yard)foot;
            }
            else if( a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.Yard ] ) == true ||
                     a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.YardAbrv ] ) == true )
            {
                // Only in this branch is the number read directly as yards once the suffix is
                // removed.
                string valueStr = UnitStrings.RemoveUnitString( a_StringToParse );

                Yard yard;
                yard.Value = Double.Parse( valueStr );
                return yard;
            }
            else if( a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.Mile ] ) == true ||
                     a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.MileAbrv ] ) == true ||
                     a_StringToParse.EndsWith( UnitStrings.Table[ (int)UnitStringTableIndex.MileAbrv2 ] ) == true )
            {
                Mile mi = Mile.Parse( a_StringToParse );
                return (Yard)mi;
            }
            else
            {
                Yard retVal;
                // No suffix: the text is read as yards in the current culture's number format.
                // Value.ToString() writes in that same culture, so output round-trips only under
                // it.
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
        public static Yard Parse( String a_StringToParse, IFormatProvider a_FormatProvider )
        {
            Yard retVal;
            // Plain number only, here and in the next two overloads. Suffixed or empty text throws
            // FormatException instead of converting or giving NaN.
            retVal.Value = Double.Parse( a_StringToParse, a_FormatProvider );
            return retVal;
        }

        /// <summary>
        /// This static method allows one to parse a string into an instance
        /// of this type.
        /// </summary>
        public static Yard Parse( String a_StringToParse, System.Globalization.NumberStyles a_NumberStyles )
        {
            Yard retVal;
            retVal.Value = Double.Parse( a_StringToParse, a_NumberStyles );
            return retVal;
        }

        /// <summary>
        /// This static method allows one to parse a string into an instance
        /// of this type.
        /// </summary>
        public static Yard Parse( String a_StringToParse, System.Globalization.NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider )
        {
            Yard retVal;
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

            if( ( a_RHS is Yard ) == false )
            {
                ArgumentException e = new ArgumentException( "Given object is not a Yard." );
                throw( e );
            }

            Yard RHS = (Yard)a_RHS;

            // An empty (NaN) value sorts before every other value and equals another empty value.
            if( Double.IsNaN( this.Value ) == true || Double.IsNaN( RHS.Value ) == true )
            {
                return this.Value.CompareTo( RHS.Value );
            }

            // Equality here comes from ComparisonHelper.Equal, not from the 1E-12 rule of ==.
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
            InvalidOperationException e2 = new InvalidOperationException( "Error comparing objects." );
            throw( e2 );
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
                // Returns the bare number, without the unit suffix that ToString() adds.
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
            // Ignores the provider and returns ToString()'s current-culture text with the yard
            // suffix.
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
            // Half-to-even rounding: 2.5 yd gives 2 and 3.5 gives 4. NaN or out-of-range values
            // throw OverflowException.
            return Convert.ToInt32( Value );
        }

        long IConvertible.ToInt64( IFormatProvider a_FormatProvider )
        {
            return Convert.ToInt64( Value );
        }

        byte IConvertible.ToByte( IFormatProvider a_FormatProvider )
        {
            // For the unsigned targets, values that round below zero throw OverflowException.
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
            // NaN and the infinities throw OverflowException.
            return Convert.ToDecimal( Value );
        }

        bool IConvertible.ToBoolean( IFormatProvider a_FormatProvider )
        {
            // Any nonzero value, NaN included, gives true.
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
