/*
 * Kilometer stores a distance as a double number of kilometres and adds unit arithmetic,
 * comparison, text parsing and IConvertible on top of it. The explicit operators turn other length
 * structs into kilometres by multiplying by a fixed factor. Parse picks a unit by the text's
 * suffix, lets that unit's own Parse read the number, and then converts it through those
 * operators. NaN serves as the empty value: Parse yields it for blank text, and the ToString
 * overloads render it as an empty string. Equality with == allows an absolute 1e-12 difference,
 * while Equals, the ordering operators and the numeric conversions use the value exactly.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using LibCore;
using LibCore.Helpers;

namespace LibCore.Units
{
    #region Kilometer Class
    /// <summary>
    /// Distance.
    /// </summary>
    [Serializable, TypeConverter(typeof(LibCore.Units.UnitConverter))]
    public struct Kilometer : IComparable, IFormattable, IConvertible
    {
        /// <summary>
        /// These constants are plain doubles, not Kilometer values, so compare them against Value
        /// rather than against a Kilometer.
        /// </summary>
        [NonSerialized]
        public const double MaxValue = double.MaxValue;
        [NonSerialized]
        public const double MinValue = double.MinValue;
        /// <summary>
        /// To test for the empty value, use IsNaN(), because NaN compares false with everything,
        /// itself included, under both == and Equals.
        /// </summary>
        [NonSerialized]
        public const double NaN = double.NaN;
        /// <summary>
        /// Distance in kilometres. The default struct, and Empty, hold 0, not NaN.
        /// </summary>
        public double Value;
        /// <summary>
        /// Empty.IsNaN() is false, so Empty is not the empty marker that Parse returns for blank
        /// text; a zero distance and a missing one are told apart only through NaN.
        /// </summary>
        public static readonly Kilometer Empty = new Kilometer();

        #region Type conversion
        /// <summary>
        /// No scaling happens here: a bare double is taken as kilometres, so assigning 2.5 gives a
        /// Value of 2.5.
        /// </summary>
        public static implicit operator Kilometer(double a_Value)
        {
            Kilometer temp;
            temp.Value = a_Value;
            return temp;
        }

        public static explicit operator double(Kilometer a_Value)
        {
            return a_Value.Value;
        }

        /// <summary>
        /// One millimetre is 1e-6 km, so 2,500,000 mm becomes 2.5 km. Every conversion here only
        /// multiplies, so NaN stays NaN and an empty input stays empty after conversion.
        /// </summary>
        public static explicit operator Kilometer(Millimeter a_Value)
        {
            Kilometer temp;
            temp.Value = (a_Value.Value * 0.000001);
            return temp;
        }

        /// <summary>
        /// One centimetre is 1e-5 km, so 250,000 cm becomes 2.5 km.
        /// </summary>
        public static explicit operator Kilometer(Centimeter a_Value)
        {
            Kilometer temp;
            temp.Value = (a_Value.Value * 0.00001);
            return temp;
        }

        public static explicit operator Kilometer(Meter a_Value)
        {
            Kilometer temp;
            // For example, 2500 m * 0.001 = 2.5 km.
            temp.Value = (a_Value.Value * 0.001);
            return temp;
        }

        public static explicit operator Kilometer(Inch a_Value)
        {
            Kilometer temp;
            // For example, 1000 in * 2.54e-5 = 0.0254 km.
            temp.Value = (a_Value.Value * 2.5399999999999997e-05);
            return temp;
        }

        public static explicit operator Kilometer(Foot a_Value)
        {
            Kilometer temp;
            // A foot is 12 inches, so 0.3048 m, which is 0.0003048 km.
            temp.Value = (a_Value.Value * 0.00030479999999999993);
            return temp;
        }

        public static explicit operator Kilometer(Yard a_Value)
        {
            Kilometer temp;
            // A yard is 3 feet, so 0.9144 m.
            temp.Value = (a_Value.Value * 0.0009143999999999999);
            return temp;
        }

        public static explicit operator Kilometer(Mile a_Value)
        {
            Kilometer temp;
            // For example, 3 mi * 1.609344 ≈ 4.828032 km.
            temp.Value = (a_Value.Value * 1.6093439999999999);
            return temp;
        }
        #endregion

        #region Is Functions
        /// <summary>
        /// Prefer this over comparing with NaN, since NaN - NaN is NaN and == therefore returns
        /// false even for two empty values.
        /// </summary>
        public bool IsNaN()
        {
            return double.IsNaN(this.Value);
        }

        public bool IsInfinity()
        {
            return double.IsInfinity(this.Value);
        }

        public bool IsNegativeInfinity()
        {
            return double.IsNegativeInfinity(this.Value);
        }

        public bool IsPositiveInfinity()
        {
            return double.IsPositiveInfinity(this.Value);
        }
        #endregion

        #region Operators and Overrides
        public static bool operator ==(Kilometer a_LHS, Kilometer a_RHS)
        {
            // The tolerance is absolute, so for large distances this is effectively exact
            // equality. For example, 1.0 and 1.0 + 5e-13 compare equal. NaN is never equal to
            // anything, itself included.
            return (Math.Abs(a_LHS.Value - a_RHS.Value) < 1e-12) ? (true) : (false);
        }

        public static bool operator !=(Kilometer a_LHS, Kilometer a_RHS)
        {
            return ((a_LHS == a_RHS) ? (false) : (true));
        }

        /// <summary>
        /// The ordering operators compare exactly, so for 1.0 + 5e-13 against 1.0 both &gt; and ==
        /// return true. With NaN on either side, all four return false.
        /// </summary>
        public static bool operator >(Kilometer a_LHS, Kilometer a_RHS)
        {
            return ((a_LHS.Value > a_RHS.Value) ? (true) : (false));
        }

        public static bool operator <(Kilometer a_LHS, Kilometer a_RHS)
        {
            return ((a_LHS.Value < a_RHS.Value) ? (true) : (false));
        }

        public static bool operator >=(Kilometer a_LHS, Kilometer a_RHS)
        {
            return ((a_LHS.Value >= a_RHS.Value) ? (true) : (false));
        }

        public static bool operator <=(Kilometer a_LHS, Kilometer a_RHS)
        {
            return ((a_LHS.Value <= a_RHS.Value) ? (true) : (false));
        }

        /// <summary>
        /// Arithmetic carries NaN along, so adding or subtracting an empty value gives an empty
        /// result.
        /// </summary>
        public static Kilometer operator +(Kilometer a_LHS, Kilometer a_RHS)
        {
            Kilometer temp;
            temp.Value = a_LHS.Value + a_RHS.Value;
            return temp;
        }

        public static Kilometer operator -(Kilometer a_LHS, Kilometer a_RHS)
        {
            Kilometer temp;
            temp.Value = a_LHS.Value - a_RHS.Value;
            return temp;
        }

        /// <summary>
        /// Units are not tracked: the product and quotient are returned as plain Kilometer values.
        /// </summary>
        public static Kilometer operator *(Kilometer a_LHS, Kilometer a_RHS)
        {
            Kilometer temp;
            temp.Value = a_LHS.Value * a_RHS.Value;
            return temp;
        }

        /// <summary>
        /// Dividing by a zero Kilometer throws nothing: 1 / 0 gives positive infinity and 0 / 0
        /// gives NaN, which is then the empty value.
        /// </summary>
        public static Kilometer operator /(Kilometer a_LHS, Kilometer a_RHS)
        {
            Kilometer temp;
            temp.Value = a_LHS.Value / a_RHS.Value;
            return temp;
        }

        public static Kilometer operator +(Kilometer a_RHS)
        {
            Kilometer temp;
            temp.Value = a_RHS.Value;
            return temp;
        }

        public static Kilometer operator -(Kilometer a_RHS)
        {
            Kilometer temp;
            temp.Value = -a_RHS.Value;
            return temp;
        }

        public static Kilometer operator ++(Kilometer a_RHS)
        {
            Kilometer temp;
            // Steps by one whole kilometre.
            temp.Value = a_RHS.Value + 1;
            return temp;
        }

        public static Kilometer operator --(Kilometer a_RHS)
        {
            Kilometer temp;
            temp.Value = a_RHS.Value - 1;
            return temp;
        }
        #endregion

        #region Conversion, Comparison and Parse routines
        public override bool Equals(object a_RHS)
        {
            if (a_RHS == null)
            {
                return false;
            }

            if (!(a_RHS is Kilometer))
            {
                return false;
            }

            // Exact comparison, with no 1e-12 tolerance, so Equals can be false where == is true.
            return this.Value == ((Kilometer)a_RHS).Value;
        }

        /// <summary>
        /// The number is formatted in the current culture and followed by a space and Table[37].
        /// That string is one of the two suffixes Parse reads directly as kilometres.
        /// </summary>
        public override string ToString()
        {
            return ((double.IsNaN(this.Value)) ? (string.Empty) : (this.Value.ToString() + " " + UnitStrings.Table[37]));
        }

        /// <summary>
        /// Text that ConversionHelper.IsEmptyString accepts after trimming gives NaN, not an
        /// exception, and ToString renders NaN as an empty string. A null argument throws at Trim.
        /// The first suffix test that matches wins, so a suffix that is the tail of a longer one
        /// must be tested after it.
        /// </summary>
        public static Kilometer Parse(string a_StringToParse)
        {
            // Trimming comes first so that trailing whitespace cannot hide a suffix from the
            // EndsWith tests below.
            a_StringToParse = a_StringToParse.Trim();

            if (ConversionHelper.IsEmptyString(a_StringToParse))
            {
                Kilometer empty;
                empty.Value = double.NaN;
                return empty;
            }

            // These EndsWith calls pass no StringComparison, so they compare in the current
            // culture. Each branch other than the kilometre one hands the whole text to that
            // unit's Parse and converts the result with the operators above. For example, a
            // millimetre result of 2,500,000 comes back as 2.5.
            if (a_StringToParse.EndsWith(UnitStrings.Table[30]) || a_StringToParse.EndsWith(UnitStrings.Table[31]))
            {
                Millimeter temp = Millimeter.Parse(a_StringToParse);
                return (Kilometer)temp;
            }
            else if (a_StringToParse.EndsWith(UnitStrings.Table[32]) || a_StringToParse.EndsWith(UnitStrings.Table[33]))
            {
                Centimeter temp = Centimeter.Parse(a_StringToParse);
                return (Kilometer)temp;
            }
            else if (a_StringToParse.EndsWith(UnitStrings.Table[36]) || a_StringToParse.EndsWith(UnitStrings.Table[37]))
            {
                // Only this branch strips the suffix itself before double.Parse, which reads the
                // number in the current culture.
                string temp = UnitStrings.RemoveUnitString(a_StringToParse);
                Kilometer result;
                // A number that does not parse here throws FormatException from double.Parse.
                result.Value = double.Parse(temp);
                return result;
            }
            else if (a_StringToParse.EndsWith(UnitStrings.Table[34]) || a_StringToParse.EndsWith(UnitStrings.Table[35]))
            {
                Meter temp = Meter.Parse(a_StringToParse);
                return (Kilometer)temp;
            }
            else if (a_StringToParse.EndsWith(UnitStrings.Table[38]) || a_StringToParse.EndsWith(UnitStrings.Table[39]))
            {
                Inch temp = Inch.Parse(a_StringToParse);
                return (Kilometer)temp;
            }
            else if (a_StringToParse.EndsWith(UnitStrings.Table[41]) || a_StringToParse.EndsWith(UnitStrings.Table[42]) || a_StringToParse.EndsWith(UnitStrings.Table[43]))
            {
                Foot temp = Foot.Parse(a_StringToParse);
                return (Kilometer)temp;
            }
            else if (a_StringToParse.EndsWith(UnitStrings.Table[44]) || a_StringToParse.EndsWith(UnitStrings.Table[45]))
            {
                Yard temp = Yard.Parse(a_StringToParse);
                return (Kilometer)temp;
            }
            else if (a_StringToParse.EndsWith(UnitStrings.Table[46]) || a_StringToParse.EndsWith(UnitStrings.Table[47]) || a_StringToParse.EndsWith(UnitStrings.Table[48]) || a_StringToParse.EndsWith(UnitStrings.Table[49]) || a_StringToParse.EndsWith(UnitStrings.Table[50]))
            {
                Mile temp = Mile.Parse(a_StringToParse);
                return (Kilometer)temp;
            }
            else
            {
                Kilometer result;
                // Bare numbers are taken as kilometres in the current culture.
                result.Value = double.Parse(a_StringToParse);
                return result;
            }
        }

        /// <summary>
        /// These overloads accept no unit suffix; suffixed text throws FormatException.
        /// </summary>
        public static Kilometer Parse(string a_StringToParse, IFormatProvider a_FormatProvider)
        {
            Kilometer temp;
            // Blank text throws FormatException here, and null throws ArgumentNullException. The
            // one-argument Parse instead returns NaN for text that ConversionHelper.IsEmptyString
            // accepts.
            temp.Value = double.Parse(a_StringToParse, a_FormatProvider);
            return temp;
        }

        public static Kilometer Parse(string a_StringToParse, NumberStyles a_NumberStyles)
        {
            Kilometer temp;
            temp.Value = double.Parse(a_StringToParse, a_NumberStyles);
            return temp;
        }

        public static Kilometer Parse(string a_StringToParse, NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider)
        {
            Kilometer temp;
            temp.Value = double.Parse(a_StringToParse, a_NumberStyles, a_FormatProvider);
            return temp;
        }

        public int CompareTo(object a_RHS)
        {
            // Null gives 1, so null sorts before every Kilometer.
            if (a_RHS == null)
                return 1;

            if (!(a_RHS is Kilometer))
            {
                // Boxed doubles are also rejected here, even though a double converts implicitly
                // to Kilometer.
                throw new ArgumentException("Given object is not a Kilometer.");
            }

            Kilometer temp = (Kilometer)a_RHS;

            // Equality here comes from ComparisonHelper.Equal rather than from the 1e-12 rule of
            // ==.
            if (ComparisonHelper.Equal(this.Value, temp.Value))
            {
                return 0;
            }
            else if (this.Value < temp.Value)
            {
                return -1;
            }
            else if (this.Value > temp.Value)
            {
                return 1;
            }
            else
            {
                // Reached only when ComparisonHelper.Equal is false and neither < nor > holds, as
                // when either value is NaN.
                return this.Value.CompareTo(temp.Value);
            }
        }

        public string ToString(string a_Format, IFormatProvider a_FormatProvider)
        {
            // Unlike ToString(), this adds no unit suffix. NaN still gives an empty string.
            return ((double.IsNaN(this.Value)) ? (string.Empty) : (this.Value.ToString(a_Format, a_FormatProvider)));
        }

        public string ToString(string a_Format)
        {
            // Like the two-argument overload, this adds no unit suffix. It formats in the current
            // culture, and NaN gives an empty string.
            return ((double.IsNaN(this.Value)) ? (string.Empty) : (this.Value.ToString(a_Format)));
        }

        public string ToString(IFormatProvider a_FormatProvider)
        {
            // The provider is ignored. The result uses the current culture and carries the unit
            // suffix.
            return this.ToString();
        }
        #endregion

        #region IConvertible Members
        public TypeCode GetTypeCode()
        {
            // Reports the underlying double, so TypeCode.Double.
            return Convert.GetTypeCode(this.Value);
        }

        sbyte IConvertible.ToSByte(IFormatProvider a_FormatProvider)
        {
            // Every numeric conversion ignores the provider and works on the value in kilometres
            // as it stands. For example, 2.5 becomes 2 here through half-to-even rounding, and
            // anything outside -128 to 127 after rounding throws OverflowException.
            return Convert.ToSByte(this.Value);
        }

        short IConvertible.ToInt16(IFormatProvider a_FormatProvider)
        {
            return Convert.ToInt16(this.Value);
        }

        int IConvertible.ToInt32(IFormatProvider a_FormatProvider)
        {
            // The integral conversions round to the nearest value, with halves going to even.
            // Out-of-range values and NaN throw OverflowException.
            return Convert.ToInt32(this.Value);
        }

        long IConvertible.ToInt64(IFormatProvider a_FormatProvider)
        {
            return Convert.ToInt64(this.Value);
        }

        byte IConvertible.ToByte(IFormatProvider a_FormatProvider)
        {
            // The unsigned targets round first and then range-check, so -0.4 becomes 0 while -0.6
            // rounds to -1 and throws OverflowException.
            return Convert.ToByte(this.Value);
        }

        ushort IConvertible.ToUInt16(IFormatProvider a_FormatProvider)
        {
            return Convert.ToUInt16(this.Value);
        }

        uint IConvertible.ToUInt32(IFormatProvider a_FormatProvider)
        {
            return Convert.ToUInt32(this.Value);
        }

        ulong IConvertible.ToUInt64(IFormatProvider a_FormatProvider)
        {
            return Convert.ToUInt64(this.Value);
        }

        float IConvertible.ToSingle(IFormatProvider a_FormatProvider)
        {
            // Narrowing to float throws nothing: values beyond float's range become infinity, and
            // NaN stays NaN.
            return Convert.ToSingle(this.Value);
        }

        double IConvertible.ToDouble(IFormatProvider a_FormatProvider)
        {
            return Convert.ToDouble(this.Value);
        }

        decimal IConvertible.ToDecimal(IFormatProvider a_FormatProvider)
        {
            // NaN, infinities and values beyond decimal's range throw OverflowException, and the
            // result keeps at most 15 significant digits.
            return Convert.ToDecimal(this.Value);
        }

        bool IConvertible.ToBoolean(IFormatProvider a_FormatProvider)
        {
            // Any nonzero value, NaN included, gives true.
            return Convert.ToBoolean(this.Value);
        }

        char IConvertible.ToChar(IFormatProvider a_FormatProvider)
        {
            // Convert has no conversion from double to char or DateTime, so these throw
            // InvalidCastException.
            return Convert.ToChar(this.Value);
        }

        DateTime IConvertible.ToDateTime(IFormatProvider a_FormatProvider)
        {
            return Convert.ToDateTime(this.Value);
        }

        object IConvertible.ToType(Type a_ConversionType, IFormatProvider a_FormatProvider)
        {
            // The struct is boxed and handed to ConversionHelper.ToType, so conversion to any type
            // other than the fixed ones above is decided there.
            return ConversionHelper.ToType(this, a_ConversionType, a_FormatProvider);
        }

        #endregion
    }
    #endregion
}
