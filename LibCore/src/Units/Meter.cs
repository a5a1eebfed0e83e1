/*
 * Wraps a double as a length in meters, so it can be converted from other length types by fixed
 * factors and used like a number in arithmetic, comparison, formatting and IConvertible. Parse
 * trims the text and turns empty text into NaN. It then checks the text's suffix against
 * UnitStrings.Table entries and hands a match to that unit's own Parse. The result is scaled into
 * meters through one of the explicit operators here. The string constructor runs the same Parse,
 * and the ToString overloads show NaN as an empty string.
 */
using LibCore.Helpers;
using System;

namespace LibCore.Units
{
    [Serializable()]
    [System.ComponentModel.TypeConverter(typeof(UnitConverter))]
    public struct Meter : IComparable, IFormattable, IConvertible
    {
        /// <summary>
        /// The length in meters and the struct's only state, so default(Meter) is zero meters; it
        /// is public and mutable.
        /// </summary>
        public double Value;

        #region Constructors
        /// <summary>
        /// Runs the full Parse, so suffix handling, NaN for empty text and any parse exceptions all
        /// apply here too.
        /// </summary>
        public Meter(String a_InputString)
        {
            this.Value = Meter.Parse(a_InputString).Value;
        }
        #endregion

        #region Static Values
        /// <summary>
        /// These limits equal double's own range, since Value is a plain double.
        /// </summary>
        public const double MaxValue = 1.7976931348623157E+308;
        public const double MinValue = -1.7976931348623157E+308;
        public const double NaN = Double.NaN;
        #endregion

        #region Explicit and Implicit Operator Overloads
        /// <summary>
        /// Implicit and unscaled, so any double is read as meters; e.g. Meter m = 3.5 holds 3.5.
        /// </summary>
        public static implicit operator Meter(Double a_Value)
        {
            Meter l_MeterTemp;
            l_MeterTemp.Value = a_Value;
            return l_MeterTemp;
        }

        public static explicit operator Double(Meter a_Value)
        {
            return a_Value.Value;
        }
        /// <summary>
        /// Narrowing to float loses precision, and values beyond float's range become infinity.
        /// </summary>
        public static explicit operator Single(Meter a_Value)
        {
            return (Single)a_Value.Value;
        }

        //  Meters
        public static explicit operator Meter(Millimeter a_Value)
        {
            // Scales by 0.001; e.g. 250 mm becomes 0.25 m.
            Meter l_MeterTemp;
            l_MeterTemp.Value = (a_Value.Value * 0.001);
            return l_MeterTemp;
        }

        public static explicit operator Meter(Centimeter a_Value)
        {
            Meter l_MeterTemp;
            // Scales by 0.01; e.g. 42 cm becomes 0.42 m.
            l_MeterTemp.Value = a_Value.Value * 0.01;
            return l_MeterTemp;
        }

        public static explicit operator Meter(Kilometer a_Value)
        {
            Meter l_MeterTemp;
            // Scales by 1000; e.g. 1.5 km becomes 1500 m.
            l_MeterTemp.Value = a_Value.Value * 1000.0;
            return l_MeterTemp;
        }

        // Imperial units 
        public static explicit operator Meter(Inch a_Value)
        {
            Meter l_MeterTemp;
            // Scales by 0.0254; e.g. 2 in becomes 0.0508 m.
            l_MeterTemp.Value = a_Value.Value * 0.0254;
            return l_MeterTemp;
        }

        public static explicit operator Meter(Foot a_Value)
        {
            Meter l_MeterTemp;
            // Multiplies by the factor as written; e.g. 10 ft comes out at about 3.048 m.
            l_MeterTemp.Value = a_Value.Value * 0.30479999999999996;
            return l_MeterTemp;
        }

        public static explicit operator Meter(Yard a_Value)
        {
            Meter l_MeterTemp;
            // Scales by 0.9144; e.g. 5 yd becomes 4.572 m.
            l_MeterTemp.Value = a_Value.Value * 0.9144;
            return l_MeterTemp;
        }

        public static explicit operator Meter(Mile a_Value)
        {
            Meter l_MeterTemp;
            // Scales by 1609.344; e.g. 2 mi becomes 3218.688 m.
            l_MeterTemp.Value = a_Value.Value * 1609.344;
            return l_MeterTemp;
        }
        #endregion

        #region Properties, methods, and logic

        /// <summary>
        /// Each of these four checks forwards to the matching double test on Value. NaN is what
        /// Parse returns for empty text.
        /// </summary>
        public Boolean IsNaN()
        {
            if (Double.IsNaN(this.Value))
                return true;
            else
                return false;
        }

        public Boolean IsInfinity()
        {
            if (Double.IsInfinity(this.Value))
                return true;
            else
                return false;
        }

        public Boolean IsNegativeInfinity()
        {
            if (Double.IsNegativeInfinity(this.Value))
                return true;
            else
                return false;
        }

        public Boolean IsPositiveInfinity()
        {
            if (Double.IsPositiveInfinity(this.Value))
                return true;
            else
                return false;
        }

        public static Boolean operator ==(Meter a_LHS, Meter a_RHS)
        {
            // Values less than 1e-12 apart count as equal; e.g. 1.0 and 1.0000000000001 are equal
            // here. If either side is NaN, or both are the same infinity, the difference is NaN,
            // so the result is false.
            return Math.Abs(a_LHS.Value - a_RHS.Value) < 1e-12;
        }

        public static Boolean operator !=(Meter a_LHS, Meter a_RHS)
        {
            // Defined as the negation of ==, so the same tolerance applies and NaN is unequal to
            // everything.
            if (a_LHS == a_RHS)
                return false;
            else
                return true;
        }

        /// <summary>
        /// The ordering operators compare raw doubles with no tolerance, so 1.0000000000001 &gt;
        /// 1.0 holds even though == calls the two equal.
        /// </summary>
        public static Boolean operator >(Meter a_LHS, Meter a_RHS)
        {
            return a_LHS.Value > a_RHS.Value;
        }

        public static Boolean operator <(Meter a_LHS, Meter a_RHS)
        {
            return a_LHS.Value < a_RHS.Value;
        }

        public static Boolean operator >=(Meter a_LHS, Meter a_RHS)
        {
            return a_LHS.Value >= a_RHS.Value;
        }

        public static Boolean operator <=(Meter a_LHS, Meter a_RHS)
        {
            return a_LHS.Value <= a_RHS.Value;
        }

        public static Meter operator +(Meter a_LHS, Meter a_RHS)
        {
            Meter l_Meter;
            l_Meter.Value = a_LHS.Value + a_RHS.Value;
            return l_Meter;
        }

        public static Meter operator -(Meter a_LHS, Meter a_RHS)
        {
            Meter l_Meter;
            l_Meter.Value = a_LHS.Value - a_RHS.Value;
            return l_Meter;
        }

        /// <summary>
        /// The product is still typed as Meter; e.g. 2 m * 3 m yields a Meter holding 6.
        /// </summary>
        public static Meter operator *(Meter a_LHS, Meter a_RHS)
        {
            Meter l_Meter;
            l_Meter.Value = a_LHS.Value * a_RHS.Value;
            return l_Meter;
        }

        public static Meter operator /(Meter a_LHS, Meter a_RHS)
        {
            Meter l_Meter;
            // Follows double division, so dividing by zero yields infinity or NaN rather than
            // throwing.
            l_Meter.Value = a_LHS.Value / a_RHS.Value;
            return l_Meter;
        }

        public static Meter operator +(Meter a_RHS)
        {
            a_RHS.Value = a_RHS.Value;
            return a_RHS;
        }

        public static Meter operator -(Meter a_RHS)
        {
            a_RHS.Value = -a_RHS.Value;
            return a_RHS;
        }

        public static Meter operator ++(Meter a_RHS)
        {
            // Adds one meter to the copy passed in and returns it; e.g. 2.5 becomes 3.5.
            a_RHS.Value = a_RHS.Value + 1;
            return a_RHS;
        }

        public static Meter operator --(Meter a_RHS)
        {
            a_RHS.Value = a_RHS.Value - 1;
            return a_RHS;
        }

        /// <summary>
        /// Uses exact double equality with no tolerance. A boxed double or any other non-Meter
        /// object returns false.
        /// </summary>
        public override Boolean Equals(Object a_RHS)
        {
            if (a_RHS == null)
                return false;

            if (!(a_RHS is Meter))
                return false;

            return this.Value == ((Meter)a_RHS).Value;
        }

        public override String ToString()
        {
            if (Double.IsNaN(this.Value))
                return String.Empty;

            // Formats with the current culture, then appends a space and the table's Meter entry.
            return this.Value.ToString() + " " + UnitStrings.Table[(int)UnitStringTableIndex.Meter];
        }

        public static Meter Parse(String a_StringToParse)
        {
            // Null input throws here, because Trim is called on it.
            a_StringToParse = a_StringToParse.Trim();

            Meter l_Meter;

            if (ConversionHelper.IsEmptyString(a_StringToParse))
            {
                l_Meter.Value = Double.NaN;
                return l_Meter;
            }

            //  Cast the strings into the different types of objects
            if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.MillimeterAbrv]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Millimeter]))
            {
                // Millimeter.Parse receives the whole trimmed text, suffix included, and the
                // explicit operator above scales its result into meters.
                Millimeter l_Millimeter = Millimeter.Parse(a_StringToParse);
                return (Meter)l_Millimeter;
            }

            if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.CentimeterAbrv]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Centimeter]))
            {
                Centimeter l_Centimeter = Centimeter.Parse(a_StringToParse);
                return (Meter)l_Centimeter;
            }

            if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.KilometerAbrv]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Kilometer]))
            {
                Kilometer l_Kilometer = Kilometer.Parse(a_StringToParse);
                return (Meter)l_Kilometer;
            }

            if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.MeterAbrv]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Meter]))
            {
                // Only the meters branch strips the suffix itself. Double.Parse then throws if the
                // remainder is not a number.
                String l_StringToParseTemp = UnitStrings.RemoveUnitString(a_StringToParse);
                l_Meter.Value = Double.Parse(l_StringToParseTemp);
                return l_Meter;
            }

            //  The Imperial System begins here
            if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.InchAbrv2]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Inch]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.InchAbrv]))
            {
                // Any of three table entries routes the text to the inch parser.
                Inch l_Inch = Inch.Parse(a_StringToParse);
                return (Meter)l_Inch;
            }

            if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.FootAbrv2]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Foot]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.FootAbrv]))
            {
                Foot l_Foot = Foot.Parse(a_StringToParse);
                return (Meter)l_Foot;
            }

            if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.YardAbrv]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Yard]))
            {
                Yard l_Yard = Yard.Parse(a_StringToParse);
                return (Meter)l_Yard;
            }

            if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.MileAbrv]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Mile]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.MileAbrv2]))
            {
                // Any of three table entries routes the text to the mile parser before conversion
                // at 1609.344 m each.
                Mile l_Mile = Mile.Parse(a_StringToParse);
                return (Meter)l_Mile;
            }

            // Text with no known suffix is read as bare meters in the current culture. Non-numeric
            // text raises a FormatException.
            l_Meter.Value = Double.Parse(a_StringToParse);
            return l_Meter;
        }
        /// <summary>
        /// These overloads skip trimming, the empty-to-NaN rule and all suffix handling, so the
        /// text must be a plain number in meters.
        /// </summary>
        public static Meter Parse(String a_StringToParse, IFormatProvider a_FormatProvider)
        {
            Meter l_Meter;
            l_Meter.Value = Double.Parse(a_StringToParse, a_FormatProvider);
            return l_Meter;
        }
        public static Meter Parse(String a_StringToParse, System.Globalization.NumberStyles a_NumberStyles)
        {
            Meter l_Meter;
            l_Meter.Value = Double.Parse(a_StringToParse, a_NumberStyles);
            return l_Meter;
        }
        public static Meter Parse(String a_StringToParse, System.Globalization.NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider)
        {
            Meter l_Meter;
            l_Meter.Value = Double.Parse(a_StringToParse, a_NumberStyles, a_FormatProvider);
            return l_Meter;
        }
        #endregion

        #region IComparable Members
        public Int32 CompareTo(Object a_RHS)
        {
            // Null sorts before every Meter; any other non-Meter type throws.
            if (a_RHS == null)
                return 1;

            if (!(a_RHS is Meter))
            {
                ArgumentException l_Argument = new ArgumentException("Given object is not a Meter.");
                throw l_Argument;
            }

            Meter l_RHS = (Meter)a_RHS;
            // ComparisonHelper.Equal decides equality first, then raw ordering is checked.
            if (ComparisonHelper.Equal(this.Value, l_RHS.Value))
                return 0;
            else if (this.Value < l_RHS.Value)
                return -1;
            else if (this.Value > l_RHS.Value)
                return 1;
            else
            {
                // Reached only when the helper reports no equality and neither < nor > holds, as
                // when NaN is involved. double.CompareTo orders NaN below every number.
                return this.Value.CompareTo(l_RHS.Value);
            }
        }
        #endregion

        #region IFormattable Members
        public String ToString(String a_Format, IFormatProvider a_FormatProvider)
        {
            if (Double.IsNaN(this.Value))
                return String.Empty;

            // Unlike ToString(), no unit suffix is appended; only the number is formatted with the
            // given pattern and provider.
            return this.Value.ToString(a_Format, a_FormatProvider);
        }

        public String ToString(String a_Format)
        {
            if (Double.IsNaN(this.Value))
                return String.Empty;

            return this.Value.ToString(a_Format);
        }
        #endregion

        #region IFormatProvider Members
        public String ToString(IFormatProvider a_FormatProvider)
        {
            // The provider is ignored, so the output matches ToString(): current culture plus the
            // unit suffix.
            return this.ToString();
        }
        #endregion

        #region IConvertible Members
        public TypeCode GetTypeCode()
        {
            // Reports the TypeCode of the underlying double, so converters treat a Meter as a
            // Double.
            return System.Convert.GetTypeCode(this.Value);
        }

        SByte IConvertible.ToSByte(IFormatProvider a_FormatProvider)
        {
            // The integral conversions round to the nearest value, ties to even, and throw
            // OverflowException when out of range or NaN. The provider is not used.
            return Convert.ToSByte(this.Value);
        }

        Int16 IConvertible.ToInt16(IFormatProvider a_FormatProvider)
        {
            return Convert.ToInt16(this.Value);
        }

        Int32 IConvertible.ToInt32(IFormatProvider a_FormatProvider)
        {
            return Convert.ToInt32(this.Value);
        }

        Int64 IConvertible.ToInt64(IFormatProvider a_FormatProvider)
        {
            return Convert.ToInt64(this.Value);
        }

        Byte IConvertible.ToByte(IFormatProvider a_FormatProvider)
        {
            return Convert.ToByte(this.Value);
        }

        UInt16 IConvertible.ToUInt16(IFormatProvider a_FormatProvider)
        {
            return Convert.ToUInt16(this.Value);
        }

        UInt32 IConvertible.ToUInt32(IFormatProvider a_FormatProvider)
        {
            return Convert.ToUInt32(this.Value);
        }

        UInt64 IConvertible.ToUInt64(IFormatProvider a_FormatProvider)
        {
            return Convert.ToUInt64(this.Value);
        }

        Single IConvertible.ToSingle(IFormatProvider a_FormatProvider)
        {
            return Convert.ToSingle(this.Value);
        }

        Double IConvertible.ToDouble(IFormatProvider a_FormatProvider)
        {
            return Convert.ToDouble(this.Value);
        }

        Decimal IConvertible.ToDecimal(IFormatProvider a_FormatProvider)
        {
            return Convert.ToDecimal(this.Value);
        }

        Boolean IConvertible.ToBoolean(IFormatProvider a_FormatProvider)
        {
            // Convert.ToBoolean gives true for any nonzero Value.
            return Convert.ToBoolean(this.Value);
        }

        Char IConvertible.ToChar(IFormatProvider a_FormatProvider)
        {
            // Convert has no conversion from double to Char, so this throws InvalidCastException.
            return Convert.ToChar(this.Value);
        }

        DateTime IConvertible.ToDateTime(IFormatProvider a_FormatProvider)
        {
            // Convert likewise has no conversion from double to DateTime and throws
            // InvalidCastException.
            return Convert.ToDateTime(this.Value);
        }

        Object IConvertible.ToType(Type a_ConversionType, IFormatProvider a_FormatProvider)
        {
            // Boxes the struct so ConversionHelper.ToType receives it as an object along with the
            // target type and provider.
            Object l_This = this;
            return ConversionHelper.ToType(l_This, a_ConversionType, a_FormatProvider);
        }
        #endregion
    }

}
