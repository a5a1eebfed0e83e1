/*
 * Wraps a double as a millisecond quantity so time values keep their unit through arithmetic,
 * comparison, formatting and parsing. Explicit operators from Nanosecond, Microsecond and Second
 * scale the other unit's Value into milliseconds. The one-argument Parse relies on those
 * operators: it matches the string's ending against entries of UnitStrings.Table, hands the text
 * to the matching unit's own Parse, then casts the result here. A NaN Value acts as an empty
 * reading, and every ToString overload here returns an empty string for it. The IConvertible
 * members forward Value to System.Convert, so they round, overflow and throw as Convert does for a
 * double.
 */
using System;

namespace LibCore.Units
{
    /// <summary>
    /// Serialization stores the public Value field, the struct's only instance field; the
    /// TypeConverter attribute routes TypeDescriptor-based string conversion through UnitConverter.
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(UnitConverter))]
    public struct Millisecond : IComparable, IFormattable, IConvertible
    {
        /// <summary>
        /// These limits and NaN are plain double constants, not Millisecond values; the implicit
        /// conversion from double lets them be assigned directly, as in Millisecond t =
        /// Millisecond.NaN.
        /// </summary>
        public const double MaxValue = double.MaxValue;
        public const double MinValue = double.MinValue;
        public const double NaN = double.NaN;
        /// <summary>
        /// Raw magnitude in milliseconds, public and mutable, and zero in a default-initialized
        /// struct; NaN here means no value.
        /// </summary>
        public double Value;

        #region Implicit and Explicit Conversions.

        /// <summary>
        /// Implicit so plain numbers, including the constants above, work wherever a Millisecond is
        /// expected; the number is taken as already in milliseconds, so 250.0 becomes a Value of
        /// 250.
        /// </summary>
        public static implicit operator Millisecond(double a_Value)
        {
            Millisecond value;
            value.Value = a_Value;
            return value;
        }

        /// <summary>
        /// Explicit, so leaving the unit is visible at the call site; Value is returned unchanged.
        /// </summary>
        public static explicit operator double(Millisecond a_Value)
        {
            return a_Value.Value;
        }

        /// <summary>
        /// Narrows to float, so precision beyond about seven significant digits is lost and values
        /// past float range become infinity.
        /// </summary>
        public static explicit operator float(Millisecond a_Value)
        {
            return (float)a_Value.Value;
        }

        /// <summary>
        /// Scales the nanosecond count by the literal factor; Parse uses this to turn text ending
        /// in a nanosecond suffix into milliseconds.
        /// </summary>
        public static explicit operator Millisecond(Nanosecond a_Value)
        {
            Millisecond value;
            value.Value = a_Value.Value * 1.0000000000000002e-06;
            return value;
        }

        /// <summary>
        /// Multiplies by 0.001, so 1500 microseconds gives 1.5; Parse uses this for microsecond
        /// suffixes.
        /// </summary>
        public static explicit operator Millisecond(Microsecond a_Value)
        {
            Millisecond value;
            value.Value = a_Value.Value * 0.001;
            return value;
        }

        /// <summary>
        /// Multiplies by 1000, so 2.5 seconds gives 2500; Parse uses this for second suffixes.
        /// </summary>
        public static explicit operator Millisecond(Second a_Value)
        {
            Millisecond value;
            value.Value = a_Value.Value * 1000.0;
            return value;
        }

        #endregion

        #region Methods.

        /// <summary>
        /// Callers must test for the NaN marker here, because == never reports a NaN equal to
        /// anything.
        /// </summary>
        public bool IsNaN()
        {
            return double.IsNaN(Value);
        }

        /// <summary>
        /// True for either infinity, which operator / yields for a nonzero number divided by zero.
        /// </summary>
        public bool IsInfinity()
        {
            return double.IsInfinity(Value);
        }

        public bool IsNegativeInfinity()
        {
            return double.IsNegativeInfinity(Value);
        }

        public bool IsPositiveInfinity()
        {
            return double.IsPositiveInfinity(Value);
        }

        #endregion

        #region Operators.

        /// <summary>
        /// Values whose difference is below 1e-12 count as equal, so 1.0 and 1.0 + 1e-13 compare
        /// equal; a NaN on either side makes the difference NaN and the result false.
        /// </summary>
        public static bool operator ==(Millisecond a_LHS, Millisecond a_RHS)
        {
            return System.Math.Abs(a_LHS.Value - a_RHS.Value) < 1e-12;
        }

        /// <summary>
        /// Defined as the negation of ==, so it shares the 1e-12 tolerance and is true whenever
        /// either side is NaN.
        /// </summary>
        public static bool operator !=(Millisecond a_LHS, Millisecond a_RHS)
        {
            return !(a_LHS == a_RHS);
        }

        /// <summary>
        /// The ordering operators compare raw values exactly, without the tolerance == uses, and
        /// all return false when either side is NaN.
        /// </summary>
        public static bool operator >(Millisecond a_LHS, Millisecond a_RHS)
        {
            return a_LHS.Value > a_RHS.Value;
        }

        public static bool operator <(Millisecond a_LHS, Millisecond a_RHS)
        {
            return a_LHS.Value < a_RHS.Value;
        }

        public static bool operator >=(Millisecond a_LHS, Millisecond a_RHS)
        {
            return a_LHS.Value >= a_RHS.Value;
        }

        public static bool operator <=(Millisecond a_LHS, Millisecond a_RHS)
        {
            return a_LHS.Value <= a_RHS.Value;
        }

        /// <summary>
        /// Adds raw values; a sum beyond double range becomes infinity rather than throwing.
        /// </summary>
        public static Millisecond operator +(Millisecond a_LHS, Millisecond a_RHS)
        {
            Millisecond value;
            value.Value = a_LHS.Value + a_RHS.Value;
            return value;
        }

        public static Millisecond operator -(Millisecond a_LHS, Millisecond a_RHS)
        {
            Millisecond value;
            value.Value = a_LHS.Value - a_RHS.Value;
            return value;
        }

        /// <summary>
        /// Multiplies the raw values and keeps the Millisecond type, so 3 and 4 give 12.
        /// </summary>
        public static Millisecond operator *(Millisecond a_LHS, Millisecond a_RHS)
        {
            Millisecond value;
            value.Value = a_LHS.Value * a_RHS.Value;
            return value;
        }

        /// <summary>
        /// Follows IEEE division and never throws: 1 / 0 gives positive infinity and 0 / 0 gives
        /// NaN.
        /// </summary>
        public static Millisecond operator /(Millisecond a_LHS, Millisecond a_RHS)
        {
            Millisecond value;
            value.Value = a_LHS.Value / a_RHS.Value;
            return value;
        }

        /// <summary>
        /// The parameter is a copy of the caller's struct, so changing its Value here leaves the
        /// operand untouched.
        /// </summary>
        public static Millisecond operator +(Millisecond a_RHS)
        {
            a_RHS.Value = +a_RHS.Value;
            return a_RHS;
        }

        /// <summary>
        /// Flips the sign of the copy, so 5 becomes -5; NaN stays NaN.
        /// </summary>
        public static Millisecond operator -(Millisecond a_RHS)
        {
            a_RHS.Value = -a_RHS.Value;
            return a_RHS;
        }

        /// <summary>
        /// Adds one to a copy; C# assigns the returned value back to the variable for both prefix
        /// and postfix use, so 4.5 becomes 5.5.
        /// </summary>
        public static Millisecond operator ++(Millisecond a_RHS)
        {
            a_RHS.Value++;
            return a_RHS;
        }

        public static Millisecond operator --(Millisecond a_RHS)
        {
            a_RHS.Value--;
            return a_RHS;
        }

        #endregion

        #region Overrides.

        /// <summary>
        /// Null or any other boxed type, a raw double included, gives false; otherwise the Values
        /// are compared with double's exact ==, under which NaN never equals NaN.
        /// </summary>
        public override bool Equals(object a_RHS)
        {
            if (a_RHS == null)
            {
                return false;
            }
            if (!(a_RHS is Millisecond))
            {
                return false;
            }
            return Value == ((Millisecond)a_RHS).Value;
        }

        /// <summary>
        /// Renders the number in the current culture, a space, then the unit suffix from
        /// UnitStrings.Table; NaN gives an empty string instead.
        /// </summary>
        public override string ToString()
        {
            if (double.IsNaN(Value))
            {
                return string.Empty;
            }
            else
            {
                return Value.ToString() + " " + UnitStrings.Table[64];
            }
        }

        /// <summary>
        /// Chooses a parser by the string's ending: each branch tests one or two UnitStrings.Table
        /// entries with EndsWith, and the first match wins, so branch order decides which unit
        /// handles text whose ending matches more than one entry.
        /// </summary>
        public static Millisecond Parse(string a_StringToParse)
        {
            // Trimming first lets trailing whitespace pass the suffix checks; a null argument
            // throws NullReferenceException here.
            a_StringToParse = a_StringToParse.Trim();

            if (a_StringToParse.EndsWith(UnitStrings.Table[59])
                || a_StringToParse.EndsWith(UnitStrings.Table[60]))
            {
                Nanosecond nanosecond_val = Nanosecond.Parse(a_StringToParse);

                return (Millisecond)nanosecond_val;
            }
            else if (a_StringToParse.EndsWith(UnitStrings.Table[61])
                || a_StringToParse.EndsWith(UnitStrings.Table[62]))
            {
                Microsecond microsecond_val = Microsecond.Parse(a_StringToParse);

                return (Millisecond)microsecond_val;
            }
            else if (a_StringToParse.EndsWith(UnitStrings.Table[63])
                || a_StringToParse.EndsWith(UnitStrings.Table[64]))
            {
                // This branch tests the same table entry ToString appends, so ToString output is
                // parsed here; RemoveUnitString strips the suffix before the number is read in the
                // current culture.
                string number = UnitStrings.RemoveUnitString(a_StringToParse);

                Millisecond milliwatt_value;
                milliwatt_value.Value = double.Parse(number);

                return milliwatt_value;
            }
            else if (a_StringToParse.EndsWith(UnitStrings.Table[65])
                || a_StringToParse.EndsWith(UnitStrings.Table[66]))
            {
                Second second_val = Second.Parse(a_StringToParse);

                return (Millisecond)second_val;
            }
            else // Value had no units.
            {
                // With no recognized suffix the whole text must be a plain number in the current
                // culture, read as milliseconds; otherwise double.Parse throws.
                Millisecond milliwatt_value;
                milliwatt_value.Value = double.Parse(a_StringToParse);

                return milliwatt_value;
            }
        }

        /// <summary>
        /// These overloads skip suffix detection, so text carrying a unit suffix throws
        /// FormatException from double.Parse; the number is taken as milliseconds.
        /// </summary>
        public static Millisecond Parse(string a_StringToParse, IFormatProvider a_FormatProvider)
        {
            Millisecond value;
            value.Value = double.Parse(a_StringToParse, a_FormatProvider);
            return value;
        }

        public static Millisecond Parse(string a_StringToParse, System.Globalization.NumberStyles a_NumberStyles)
        {
            Millisecond value;
            value.Value = double.Parse(a_StringToParse, a_NumberStyles);
            return value;
        }

        public static Millisecond Parse(string a_StringToParse, System.Globalization.NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider)
        {
            Millisecond value;
            value.Value = double.Parse(a_StringToParse, a_NumberStyles, a_FormatProvider);
            return value;
        }

        #endregion

        #region IComparable Interface

        /// <summary>
        /// Orders by Value for sorting: null sorts before every instance, and an argument of any
        /// other type is logged through Log.Error and then thrown as ArgumentException.
        /// </summary>
        public int CompareTo(object a_RHS)
        {
            if (a_RHS == null)
            {
                // Non-null instance is considered greater
                return 1; 
            }

            if (!(a_RHS is Millisecond))
            {
                ArgumentException exception = new ArgumentException("Given object is not a Millisecond.");
                Log.Error("Throwing ArgumentException in CompareTo().", exception);
				
                throw exception;
            }

            Millisecond Comperand = (Millisecond)a_RHS;
            // ComparisonHelper.Equal is checked before the strict comparisons, so its rule, not
            // exact ==, decides when 0 is returned.
            if (LibCore.Helpers.ComparisonHelper.Equal(Value, Comperand.Value))
            {
                return 0;  // Both instances are equal.
            }
            if (Value < Comperand.Value)
            {
                return -1; // This instance is smaller.
            }
            if (Value > Comperand.Value)
            {
                return 1;  // Comparand is smaller.
            }

            // Reached only when Equal returned false and neither < nor > holds, as when either
            // Value is NaN; double.CompareTo orders NaN below every number and equal to another
            // NaN.
            return Value.CompareTo(Comperand.Value);
        }

        #endregion
        
        #region IFormattable Interface

        /// <summary>
        /// Formats the bare number with the caller's format and provider, without the unit suffix
        /// that ToString() adds; NaN gives an empty string.
        /// </summary>
        public string ToString(string a_Format, IFormatProvider a_FormatProvider)
        {
            if (double.IsNaN(Value))
            {
                return string.Empty;
            }
            else
            {
                return Value.ToString(a_Format, a_FormatProvider);
            }
        }

        /// <summary>
        /// Uses the current culture and adds no unit suffix; NaN gives an empty string.
        /// </summary>
        public string ToString(string a_Format)
        {
            if (double.IsNaN(Value))
            {
                return string.Empty;
            }
            else
            {
                return Value.ToString(a_Format);
            }
        }

        /// <summary>
        /// Returns the unit-suffixed ToString() form, so NaN still gives an empty string.
        /// </summary>
        public string ToString(IFormatProvider a_FormatProvider)
        {
            return ToString();
        }

        #endregion

        #region IConvertible Interface

        /// <summary>
        /// Value is a double, so this reports TypeCode.Double.
        /// </summary>
        public TypeCode GetTypeCode()
        {
            return Type.GetTypeCode(Value.GetType());
        }

        /// <summary>
        /// Integer targets round to the nearest even integer, so 2.5 gives 2 and 3.5 gives 4, and
        /// throw OverflowException when the result is out of range or Value is NaN.
        /// </summary>
        SByte IConvertible.ToSByte(IFormatProvider a_FormatProvider)
        {
            return Convert.ToSByte(Value);
        }

        Int16 IConvertible.ToInt16(IFormatProvider a_FormatProvider)
        {
            return Convert.ToInt16(Value);
        }

        Int32 IConvertible.ToInt32(IFormatProvider a_FormatProvider)
        {
            return Convert.ToInt32(Value);
        }

        Int64 IConvertible.ToInt64(IFormatProvider a_FormatProvider)
        {
            return Convert.ToInt64(Value);
        }

        Byte IConvertible.ToByte(IFormatProvider a_FormatProvider)
        {
            return Convert.ToByte(Value);
        }

        UInt16 IConvertible.ToUInt16(IFormatProvider a_FormatProvider)
        {
            return Convert.ToUInt16(Value);
        }

        UInt32 IConvertible.ToUInt32(IFormatProvider a_FormatProvider)
        {
            return Convert.ToUInt32(Value);
        }

        UInt64 IConvertible.ToUInt64(IFormatProvider a_FormatProvider)
        {
            return Convert.ToUInt64(Value);
        }

        Single IConvertible.ToSingle(IFormatProvider a_FormatProvider)
        {
            return Convert.ToSingle(Value);
        }

        Double IConvertible.ToDouble(IFormatProvider a_FormatProvider)
        {
            return Convert.ToDouble(Value);
        }

        Decimal IConvertible.ToDecimal(IFormatProvider a_FormatProvider)
        {
            // Convert.ToDecimal throws OverflowException for NaN, infinity or magnitudes beyond
            // decimal range.
            return Convert.ToDecimal(Value);
        }

        Boolean IConvertible.ToBoolean(IFormatProvider a_FormatProvider)
        {
            // Any nonzero Value, NaN included, gives true; only zero gives false.
            return Convert.ToBoolean(Value);
        }

        Char IConvertible.ToChar(IFormatProvider a_FormatProvider)
        {
            // Convert has no double-to-char or double-to-DateTime conversion, so this member and
            // ToDateTime below throw InvalidCastException.
            return Convert.ToChar(Value);
        }

        DateTime IConvertible.ToDateTime(IFormatProvider a_FormatProvider)
        {
            return Convert.ToDateTime(Value);
        }

        /// <summary>
        /// Any other target type goes to ConversionHelper.ToType, which receives this struct boxed,
        /// together with the requested type and provider.
        /// </summary>
        Object IConvertible.ToType(Type a_ConversionType, IFormatProvider a_FormatProvider)
        {
            return ConversionHelper.ToType(this, a_ConversionType, a_FormatProvider);
        }

        #endregion
    }
}
