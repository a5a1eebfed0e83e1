/*
 * Millivolt wraps a single double and gives it value-type arithmetic, comparison, parsing,
 * formatting and IConvertible behaviour. Other unit types reach it through explicit casts.
 * Microvolt and Volt are rescaled directly, and the power types are first cast to Microvolt. Parse
 * reads the trailing unit suffix from UnitStrings.Table to pick which type's parser to use, then
 * casts the result here. ToString appends the suffix that Parse's own-unit branch accepts, so that
 * output can be parsed back.
 */
using System;
using System.ComponentModel;
using LibCore.Helpers;

namespace LibCore.Units
{
    /// <summary>
    /// The struct's default value is zero millivolts, since Value is a double field with no
    /// constructor setting it.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(UnitConverter))]
    public struct Millivolt : IComparable, IFormattable, IConvertible
    {
        /// <summary>
        /// These limits are plain doubles rather than Millivolt instances; the implicit conversion
        /// from double lets them be assigned to a Millivolt directly.
        /// </summary>
        public const double MaxValue = Double.MaxValue;
        public const double MinValue = Double.MinValue;
        public const double NaN = Double.NaN;

        /// <summary>
        /// This is a public mutable field, so callers can change the magnitude in place without
        /// going through any operator.
        /// </summary>
        public double Value;

        /// <summary>
        /// The conversion is implicit, so numeric literals and double expressions turn into
        /// Millivolt without a cast, for example `Millivolt m = 5.0;`.
        /// </summary>
        public static implicit operator Millivolt(double a_Value)
        {
            Millivolt l_Temp;

            l_Temp.Value = a_Value;

            return l_Temp;
        }

        public static explicit operator double(Millivolt a_Value)
        {
            return a_Value.Value;
        }

        /// <summary>
        /// Narrowing to float loses precision, and magnitudes beyond float's range become infinity.
        /// </summary>
        public static explicit operator float(Millivolt a_Value)
        {
            return (float)a_Value.Value;
        }

        public static explicit operator Millivolt(Microvolt a_Value)
        {
            Millivolt l_Temp;

            // One microvolt is a thousandth of a millivolt, so 2500 µV times 0.001 gives 2.5 mV.
            l_Temp.Value = a_Value.Value * 0.001;

            return l_Temp;
        }

        public static explicit operator Millivolt(Volt a_Value)
        {
            Millivolt l_Temp;

            // 1.2 V times 1000 gives 1200 mV.
            l_Temp.Value = a_Value.Value * 1000.0;

            return l_Temp;
        }

        public static explicit operator Millivolt(Milliwatt a_Value)
        {
            // This converts by chaining through the explicit Milliwatt-to-Microvolt cast and then
            // the Microvolt-to-Millivolt cast above. The result therefore depends on how that
            // first cast is defined. The three power-type casts below follow the same route.
            return (Millivolt)(Microvolt)a_Value;
        }

        public static explicit operator Millivolt(Watt a_Value)
        {
            return (Millivolt)(Microvolt)a_Value;
        }

        public static explicit operator Millivolt(Kilowatt a_Value)
        {
            return (Millivolt)(Microvolt)a_Value;
        }

        public static explicit operator Millivolt(Megawatt a_Value)
        {
            return (Millivolt)(Microvolt)a_Value;
        }

        public bool IsNaN()
        {
            return Double.IsNaN(this.Value);
        }

        public bool IsInfinity()
        {
            return Double.IsInfinity(this.Value);
        }

        public bool IsNegativeInfinity()
        {
            return Double.IsNegativeInfinity(this.Value);
        }

        public bool IsPositiveInfinity()
        {
            return Double.IsPositiveInfinity(this.Value);
        }

        public static bool operator ==(Millivolt a_LHS, Millivolt a_RHS)
        {
            // Equality uses an absolute tolerance: 10e-13 equals 1e-12 mV, so 1.0 and
            // 1.0000000000005 compare equal. Since NaN minus anything is NaN and NaN < x is false,
            // a NaN operand never compares equal. The ordering operators below compare exactly,
            // without this tolerance.
            return Math.Abs(a_LHS.Value - a_RHS.Value) < 10e-13;
        }

        public static bool operator !=(Millivolt a_LHS, Millivolt a_RHS)
        {
            return !(a_LHS == a_RHS);
        }

        public static bool operator >(Millivolt a_LHS, Millivolt a_RHS)
        {
            return a_LHS.Value > a_RHS.Value;
        }

        public static bool operator <(Millivolt a_LHS, Millivolt a_RHS)
        {
            return a_LHS.Value < a_RHS.Value;
        }

        public static bool operator >=(Millivolt a_LHS, Millivolt a_RHS)
        {
            return a_LHS.Value >= a_RHS.Value;
        }

        public static bool operator <=(Millivolt a_LHS, Millivolt a_RHS)
        {
            return a_LHS.Value <= a_RHS.Value;
        }

        public static Millivolt operator +(Millivolt a_LHS, Millivolt a_RHS)
        {
            Millivolt l_Temp;

            l_Temp.Value = a_LHS.Value + a_RHS.Value;

            return l_Temp;
        }

        public static Millivolt operator -(Millivolt a_LHS, Millivolt a_RHS)
        {
            Millivolt l_Temp;

            l_Temp.Value = a_LHS.Value - a_RHS.Value;

            return l_Temp;
        }

        public static Millivolt operator *(Millivolt a_LHS, Millivolt a_RHS)
        {
            Millivolt l_Temp;

            l_Temp.Value = a_LHS.Value * a_RHS.Value;

            return l_Temp;
        }

        public static Millivolt operator /(Millivolt a_LHS, Millivolt a_RHS)
        {
            Millivolt l_Temp;

            l_Temp.Value = a_LHS.Value / a_RHS.Value;

            return l_Temp;
        }

        public static Millivolt operator +(Millivolt a_RHS)
        {
            // The unary plus returns the operand unchanged; the struct arrives as a copy, so the
            // caller's variable is not touched.
            a_RHS.Value = a_RHS.Value;
                
            return a_RHS;
        }

        public static Millivolt operator -(Millivolt a_RHS)
        {
            a_RHS.Value = -a_RHS.Value;

            return a_RHS;
        }

        public static Millivolt operator ++(Millivolt a_RHS)
        {
            // Increment and decrement step by one millivolt. C# assigns the returned copy back to
            // the variable for both prefix and postfix use.
            a_RHS.Value = a_RHS.Value + 1.0;

            return a_RHS;
        }

        public static Millivolt operator --(Millivolt a_RHS)
        {
            a_RHS.Value = a_RHS.Value - 1.0;

            return a_RHS;
        }

        public override bool Equals(object a_RHS)
        {
            if (a_RHS == null)
            {
                return false;
            }

            if (!(a_RHS is Millivolt))
            {
                return false;
            }

            // Unlike operator ==, this compares the raw doubles exactly with no tolerance, and any
            // argument that is not a boxed Millivolt returns false.
            return Value == ((Millivolt)a_RHS).Value;
        }

        public override string ToString()
        {
            // NaN formats as an empty string rather than "NaN", and the other ToString overloads
            // that check for NaN do the same.
            if (Double.IsNaN(Value))
            {
                return string.Empty;
            }

            // The number uses the current culture's formatting. Table[19] is one of the two
            // suffixes Parse accepts in its own-unit branch.
            return Value.ToString() + " " + UnitStrings.Table[19];
        }

        public static Millivolt Parse(string a_StringToParse)
        {
            // A null argument throws NullReferenceException here. Trimming lets trailing spaces
            // after the unit still match the suffix checks.
            a_StringToParse = a_StringToParse.Trim();

            // The suffix checks run in this order, so if one suffix also ends another, the earlier
            // branch wins. Each foreign-unit branch hands the whole string, unit included, to that
            // type's Parse and then applies the explicit cast to Millivolt.
            if (a_StringToParse.EndsWith(UnitStrings.Table[14]) || a_StringToParse.EndsWith(UnitStrings.Table[15]))
            {
                Microvolt l_TempParse = Microvolt.Parse(a_StringToParse);

                return (Millivolt)l_TempParse;
            }

            if (a_StringToParse.EndsWith(UnitStrings.Table[18]) || a_StringToParse.EndsWith(UnitStrings.Table[19]))
            {
                // Only the own-unit branch strips the suffix itself before calling Double.Parse on
                // the remaining text.
                string l_StringWithoutUnit = UnitStrings.RemoveUnitString(a_StringToParse);

                Millivolt l_TempParse;

                l_TempParse.Value = Double.Parse(l_StringWithoutUnit);

                return l_TempParse;
            }

            if (a_StringToParse.EndsWith(UnitStrings.Table[20]) || a_StringToParse.EndsWith(UnitStrings.Table[21]))
            {
                Volt l_TempParse = Volt.Parse(a_StringToParse);

                return (Millivolt)l_TempParse;
            }

            if (a_StringToParse.EndsWith(UnitStrings.Table[51]) || a_StringToParse.EndsWith(UnitStrings.Table[52]))
            {
                Milliwatt l_TempParse = Milliwatt.Parse(a_StringToParse);

                return (Millivolt)l_TempParse;
            }

            if (a_StringToParse.EndsWith(UnitStrings.Table[53]) || a_StringToParse.EndsWith(UnitStrings.Table[54]))
            {
                Watt l_TempParse = Watt.Parse(a_StringToParse);

                return (Millivolt)l_TempParse;
            }

            if (a_StringToParse.EndsWith(UnitStrings.Table[55]) || a_StringToParse.EndsWith(UnitStrings.Table[56]))
            {
                Kilowatt l_TempParse = Kilowatt.Parse(a_StringToParse);

                return (Millivolt)l_TempParse;
            }

            if (a_StringToParse.EndsWith(UnitStrings.Table[57]) || a_StringToParse.EndsWith(UnitStrings.Table[58]))
            {
                Megawatt l_TempParse = Megawatt.Parse(a_StringToParse);

                return (Millivolt)l_TempParse;
            }

            Millivolt l_Temp;

            // Text with none of the recognised suffixes must be a bare number in the current
            // culture's format. Otherwise Double.Parse throws FormatException.
            l_Temp.Value = double.Parse(a_StringToParse);

            return l_Temp;
        }

        public static Millivolt Parse(string a_StringToParse, IFormatProvider a_FormatProvider)
        {
            Millivolt l_Temp;

            // These overloads parse a bare number only; a unit suffix is not stripped and makes
            // double.Parse throw.
            l_Temp.Value = double.Parse(a_StringToParse, a_FormatProvider);

            return l_Temp;
        }

        public static Millivolt Parse(string a_StringToParse, System.Globalization.NumberStyles a_NumberStyles)
        {
            Millivolt l_Temp;

            l_Temp.Value = double.Parse(a_StringToParse, a_NumberStyles);

            return l_Temp;
        }

        public static Millivolt Parse(string a_StringToParse, System.Globalization.NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider)
        {
            Millivolt l_Temp;

            l_Temp.Value = double.Parse(a_StringToParse, a_NumberStyles, a_FormatProvider);

            return l_Temp;
        }

        public int CompareTo(object a_RHS)
        {
            if (a_RHS == null)
            {
                // Null sorts before every Millivolt, matching the convention of the framework's
                // own CompareTo implementations.
                return 1;
            }

            if (!(a_RHS is Millivolt))
            {
                ArgumentException l_Ex1 = new ArgumentException("Given object is not a Millivolt.");
                // The exception is logged before it is thrown, so a mismatched comparison leaves a
                // trace even if the caller catches it.
                Log.Error("Throwing ArgumentException in CompareTo().", l_Ex1);
                throw l_Ex1;
            }

            Millivolt l_Temp = (Millivolt)a_RHS;

            // ComparisonHelper.Equal decides equality first, so values it treats as equal sort as
            // 0 even when < or > would separate them.
            if (ComparisonHelper.Equal(Value, l_Temp.Value))
            {
                return 0;
            }
            else if (Value < l_Temp.Value)
            {
                return -1;
            }
            else if (Value > l_Temp.Value)
            {
                return 1;
            }

            // This is reached only when neither ordering test holds, as can happen when a value is
            // NaN, because every < and > test involving NaN is false. double.CompareTo then ranks
            // NaN below all numbers, giving a consistent order.
            return Value.CompareTo(l_Temp.Value);
        }

        public string ToString(string a_Format, IFormatProvider a_FormatProvider)
        {
            if (Double.IsNaN(Value))
            {
                return string.Empty;
            }

            // The formatted number carries no unit suffix, unlike the parameterless ToString.
            return Value.ToString(a_Format, a_FormatProvider);
        }

        public string ToString(string a_Format)
        {
            if (Double.IsNaN(Value))
            {
                return string.Empty;
            }

            return Value.ToString(a_Format);
        }

        public string ToString(IFormatProvider a_FormatProvider)
        {
            // The provider is ignored; this returns the unit-suffixed, current-culture text from
            // ToString().
            return this.ToString();
        }

        public TypeCode GetTypeCode()
        {
            // This reports TypeCode.Double, so code that switches on the type code treats a
            // Millivolt as a plain double.
            return Convert.GetTypeCode(Value);
        }

        sbyte IConvertible.ToSByte(IFormatProvider a_FormatProvider)
        {
            return Convert.ToSByte(Value);
        }

        short IConvertible.ToInt16(IFormatProvider a_FormatProvider)
        {
            return Convert.ToInt16(Value);
        }

        int IConvertible.ToInt32(IFormatProvider a_FormatProvider)
        {
            // The format provider is ignored in these conversions. Convert rounds the double to
            // the nearest integer, with halves going to even (2.5 becomes 2), and throws
            // OverflowException when the value is outside the target range or is NaN.
            return Convert.ToInt32(Value);
        }

        long IConvertible.ToInt64(IFormatProvider a_FormatProvider)
        {
            return Convert.ToInt64(Value);
        }

        byte IConvertible.ToByte(IFormatProvider a_FormatProvider)
        {
            return Convert.ToByte(Value);
        }

        ushort IConvertible.ToUInt16(IFormatProvider a_FormatProvider)
        {
            return Convert.ToUInt16(Value);
        }

        uint IConvertible.ToUInt32(IFormatProvider a_FormatProvider)
        {
            return Convert.ToUInt32(Value);
        }

        ulong IConvertible.ToUInt64(IFormatProvider a_FormatProvider)
        {
            return Convert.ToUInt64(Value);
        }

        float IConvertible.ToSingle(IFormatProvider a_FormatProvider)
        {
            return Convert.ToSingle(Value);
        }

        double IConvertible.ToDouble(IFormatProvider a_FormatProvider)
        {
            return Convert.ToDouble(Value);
        }

        decimal IConvertible.ToDecimal(IFormatProvider a_FormatProvider)
        {
            return Convert.ToDecimal(Value);
        }

        bool IConvertible.ToBoolean(IFormatProvider a_FormatProvider)
        {
            // Any nonzero value, NaN included, converts to true; only zero converts to false.
            return Convert.ToBoolean(Value);
        }

        char IConvertible.ToChar(IFormatProvider a_FormatProvider)
        {
            // Convert.ToChar and Convert.ToDateTime reject double arguments by throwing
            // InvalidCastException, so these two conversions always fail.
            return Convert.ToChar(Value);
        }

        DateTime IConvertible.ToDateTime(IFormatProvider a_FormatProvider)
        {
            return Convert.ToDateTime(Value);
        }

        object IConvertible.ToType(Type a_ConversionType, IFormatProvider a_FormatProvider)
        {
            // The struct itself is passed, not Value, so ConversionHelper decides the target
            // conversion for the Millivolt as a whole.
            return ConversionHelper.ToType(this, a_ConversionType, a_FormatProvider);
        }
    }
}
