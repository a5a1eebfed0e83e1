/*
 * Wraps a double as a power in milliwatts so it keeps its unit through arithmetic, comparison,
 * formatting and parsing. Explicit operators scale Watt, Kilowatt and Megawatt into milliwatts,
 * and they route dBm, Microvolt, Millivolt and Volt through Watt first. The one-argument Parse
 * matches the string's ending against UnitStrings.Table entries, hands the text to the matching
 * unit's own Parse and casts the result here. Text with no recognized suffix is read as a plain
 * number of milliwatts. A NaN Value serves as an empty reading, which ToString() renders as an
 * empty string, and the IConvertible members forward Value to System.Convert.
 */
using System;

using LibCore.Helpers;

namespace LibCore.Units
{
    /// <summary>
    /// Serialization stores the public Value field, the struct's only instance field; the
    /// TypeConverter attribute routes TypeDescriptor-based string conversion through UnitConverter.
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(UnitConverter))]
    public struct Milliwatt : IComparable, IFormattable, IConvertible
    {
        /// <summary>
        /// These are double constants rather than Milliwatt values; the implicit conversion from
        /// double lets them be assigned to a Milliwatt directly.
        /// </summary>
        public const double MaxValue = double.MaxValue;
        public const double MinValue = double.MinValue;
        public const double NaN = double.NaN;
        /// <summary>
        /// Raw power in milliwatts, public and mutable, and zero in a default-initialized struct;
        /// NaN marks a missing reading.
        /// </summary>
        public double Value;

        #region Implicit and Explicit Conversions.

        /// <summary>
        /// Implicit, so a bare number is taken as milliwatts: 12.5 becomes a Value of 12.5.
        /// </summary>
        public static implicit operator Milliwatt(double a_Value)
        {
            Milliwatt value;
            value.Value = a_Value;
            return value;
        }

        public static explicit operator double(Milliwatt a_Value)
        {
            return a_Value.Value;
        }

        /// <summary>
        /// Narrowing to float loses precision beyond about seven significant digits and turns
        /// values past float range into infinity.
        /// </summary>
        public static explicit operator float(Milliwatt a_Value)
        {
            return (float)a_Value.Value;
        }

        /// <summary>
        /// Multiplies by 1000, so 0.25 W gives 250.
        /// </summary>
        public static explicit operator Milliwatt(Watt a_Value)
        {
            Milliwatt value;
            value.Value = a_Value.Value * 1000.0;
            return value;
        }

        /// <summary>
        /// Multiplies by 1e6, so 0.002 kW gives 2000.
        /// </summary>
        public static explicit operator Milliwatt(Kilowatt a_Value)
        {
            Milliwatt value;
            value.Value = a_Value.Value * 1e+06;
            return value;
        }

        /// <summary>
        /// Multiplies by 1e9, so 0.001 MW gives 1e6; very large inputs can overflow to infinity.
        /// </summary>
        public static explicit operator Milliwatt(Megawatt a_Value)
        {
            Milliwatt value;
            value.Value = a_Value.Value * 1e+09;
            return value;
        }

        /// <summary>
        /// Chains two explicit casts, first to Watt and then to Milliwatt through the Watt operator
        /// above, so the logarithmic conversion lives entirely in the Watt conversion.
        /// </summary>
        public static explicit operator Milliwatt(dBm a_Value)
        {
            return (Milliwatt)(Watt)a_Value;
        }

        /// <summary>
        /// The voltage types take the same two-step route through Watt, so whatever
        /// voltage-to-power relation applies is defined in the conversion to Watt, not here.
        /// </summary>
        public static explicit operator Milliwatt(Microvolt a_Value)
        {
            return (Milliwatt)(Watt)a_Value;
        }

        public static explicit operator Milliwatt(Millivolt a_Value)
        {
            return (Milliwatt)(Watt)a_Value;
        }

        public static explicit operator Milliwatt(Volt a_Value)
        {
            return (Milliwatt)(Watt)a_Value;
        }

        #endregion

        #region Methods.

        /// <summary>
        /// Callers must test for the NaN marker here, because == treats NaN as unequal to every
        /// value.
        /// </summary>
        public bool IsNaN()
        {
            return double.IsNaN(Value);
        }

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
        /// Values closer than 1e-12 count as equal, so 2.0 and 2.0 + 1e-13 are ==; a NaN on either
        /// side gives a NaN difference and therefore false.
        /// </summary>
        public static bool operator ==(Milliwatt a_LHS, Milliwatt a_RHS)
        {
            return System.Math.Abs(a_LHS.Value - a_RHS.Value) < 1e-12;
        }

        /// <summary>
        /// Negates ==, so it keeps the same tolerance and is true whenever either side is NaN.
        /// </summary>
        public static bool operator !=(Milliwatt a_LHS, Milliwatt a_RHS)
        {
            return !(a_LHS == a_RHS);
        }

        /// <summary>
        /// The ordering operators use raw values with no tolerance and return false when either
        /// side is NaN.
        /// </summary>
        public static bool operator >(Milliwatt a_LHS, Milliwatt a_RHS)
        {
            return a_LHS.Value > a_RHS.Value;
        }

        public static bool operator <(Milliwatt a_LHS, Milliwatt a_RHS)
        {
            return a_LHS.Value < a_RHS.Value;
        }

        public static bool operator >=(Milliwatt a_LHS, Milliwatt a_RHS)
        {
            return a_LHS.Value >= a_RHS.Value;
        }

        public static bool operator <=(Milliwatt a_LHS, Milliwatt a_RHS)
        {
            return a_LHS.Value <= a_RHS.Value;
        }

        /// <summary>
        /// Adds raw values; overflow past double range yields infinity rather than an exception.
        /// </summary>
        public static Milliwatt operator +(Milliwatt a_LHS, Milliwatt a_RHS)
        {
            Milliwatt value;
            value.Value = a_LHS.Value + a_RHS.Value;
            return value;
        }

        public static Milliwatt operator -(Milliwatt a_LHS, Milliwatt a_RHS)
        {
            Milliwatt value;
            value.Value = a_LHS.Value - a_RHS.Value;
            return value;
        }

        /// <summary>
        /// Multiplies raw values and keeps the Milliwatt type, so 3 and 4 give 12.
        /// </summary>
        public static Milliwatt operator *(Milliwatt a_LHS, Milliwatt a_RHS)
        {
            Milliwatt value;
            value.Value = a_LHS.Value * a_RHS.Value;
            return value;
        }

        /// <summary>
        /// IEEE division never throws: 5 / 0 gives positive infinity and 0 / 0 gives NaN.
        /// </summary>
        public static Milliwatt operator /(Milliwatt a_LHS, Milliwatt a_RHS)
        {
            Milliwatt value;
            value.Value = a_LHS.Value / a_RHS.Value;
            return value;
        }

        /// <summary>
        /// Works on the struct copy passed in, so the operand itself is never changed.
        /// </summary>
        public static Milliwatt operator +(Milliwatt a_RHS)
        {
            a_RHS.Value = +a_RHS.Value;
            return a_RHS;
        }

        /// <summary>
        /// Negates the copy, so 7 becomes -7; NaN stays NaN.
        /// </summary>
        public static Milliwatt operator -(Milliwatt a_RHS)
        {
            a_RHS.Value = -a_RHS.Value;
            return a_RHS;
        }

        /// <summary>
        /// Adds one milliwatt to a copy; C# stores the returned value back into the variable for
        /// prefix and postfix forms, so 9 becomes 10.
        /// </summary>
        public static Milliwatt operator ++(Milliwatt a_RHS)
        {
            a_RHS.Value++;
            return a_RHS;
        }

        public static Milliwatt operator --(Milliwatt a_RHS)
        {
            a_RHS.Value--;
            return a_RHS;
        }

        #endregion

        #region Overrides.

        /// <summary>
        /// Null or any other boxed type, raw double included, gives false; otherwise the Values are
        /// compared with double's exact ==, so two NaNs are unequal.
        /// </summary>
        public override bool Equals(object a_RHS)
        {
            if (a_RHS == null)
            {
                return false;
            }
            if (!(a_RHS is Milliwatt))
            {
                return false;
            }
            return Value == ((Milliwatt)a_RHS).Value;
        }

        /// <summary>
        /// Renders the number in the current culture, a space, then this unit's suffix from
        /// UnitStrings.Table; NaN gives an empty string.
        /// </summary>
        public override string ToString()
        {
            if (double.IsNaN(Value))
            {
                return string.Empty;
            }
            else
            {
                return Value.ToString() + " " + UnitStrings.Table[52];
            }
        }

        /// <summary>
        /// Tests endings in a fixed order and the first EndsWith match wins: this unit's own
        /// entries first, then kilowatt, megawatt, watt, the single dBm entry and the three voltage
        /// units.
        /// </summary>
        public static Milliwatt Parse(string a_StringToParse)
        {
            // Trimming lets trailing whitespace pass the suffix tests; a null argument throws
            // NullReferenceException here.
            a_StringToParse = a_StringToParse.Trim();
            if (a_StringToParse.EndsWith(UnitStrings.Table[51])
                || a_StringToParse.EndsWith(UnitStrings.Table[52]))
            {
                // This branch tests the entry ToString appends, so ToString output lands here;
                // RemoveUnitString strips the suffix and the rest is read in the current culture.
                string number = UnitStrings.RemoveUnitString(a_StringToParse);

                Milliwatt milliwatt_value;
                milliwatt_value.Value = double.Parse(number);

                return milliwatt_value;
            }
            else if (a_StringToParse.EndsWith(UnitStrings.Table[55])
                || a_StringToParse.EndsWith(UnitStrings.Table[56]))
            {
                // Delegates parsing to the other unit and converts with the explicit operators
                // above, so a kilowatt string of 1.5 ends as 1.5e6.
                Kilowatt kilowatt_val = Kilowatt.Parse(a_StringToParse);

                return (Milliwatt)kilowatt_val;
            }
            else if (a_StringToParse.EndsWith(UnitStrings.Table[57])
                || a_StringToParse.EndsWith(UnitStrings.Table[58]))
            {
                Megawatt megawatt_val = Megawatt.Parse(a_StringToParse);

                return (Milliwatt)megawatt_val;
            }
            else if (a_StringToParse.EndsWith(UnitStrings.Table[53])
                || a_StringToParse.EndsWith(UnitStrings.Table[54]))
            {
                // The watt entries are tested after the kilowatt and megawatt ones; if a watt
                // entry is also an ending of those, moving this branch earlier would send their
                // text to Watt.Parse.
                Watt watt_val = Watt.Parse(a_StringToParse);

                return (Milliwatt)watt_val;
            }
            else if (a_StringToParse.EndsWith(UnitStrings.Table[13]))
            {
                // The dBm value reaches milliwatts through Watt, as the dBm conversion operator
                // does.
                dBm dbm_val = dBm.Parse(a_StringToParse);

                return (Milliwatt)dbm_val;
            }
            else if (a_StringToParse.EndsWith(UnitStrings.Table[14])
                || a_StringToParse.EndsWith(UnitStrings.Table[15]))
            {
                // Voltage strings become power through the same Watt route as their conversion
                // operators.
                Microvolt microvolt_val = Microvolt.Parse(a_StringToParse);

                return (Milliwatt)microvolt_val;
            }
            else if (a_StringToParse.EndsWith(UnitStrings.Table[18])
                || a_StringToParse.EndsWith(UnitStrings.Table[19]))
            {
                Millivolt millivolt_val = Millivolt.Parse(a_StringToParse);

                return (Milliwatt)millivolt_val;
            }
            else if (a_StringToParse.EndsWith(UnitStrings.Table[20])
                || a_StringToParse.EndsWith(UnitStrings.Table[21]))
            {
                Volt volt_val = Volt.Parse(a_StringToParse);

                return (Milliwatt)volt_val;
            }
            else // Value had no units.
            {
                // With no recognized suffix the text must be a plain current-culture number, taken
                // as milliwatts; otherwise double.Parse throws.
                Milliwatt milliwatt_value;
                milliwatt_value.Value = double.Parse(a_StringToParse);

                return milliwatt_value;
            }
        }

        /// <summary>
        /// These overloads skip suffix detection, so text carrying any unit suffix throws
        /// FormatException from double.Parse.
        /// </summary>
        public static Milliwatt Parse(string a_StringToParse, IFormatProvider a_FormatProvider)
        {
            Milliwatt value;
            value.Value = double.Parse(a_StringToParse, a_FormatProvider);
            return value;
        }

        public static Milliwatt Parse(string a_StringToParse, System.Globalization.NumberStyles a_NumberStyles)
        {
            Milliwatt value;
            value.Value = double.Parse(a_StringToParse, a_NumberStyles);
            return value;
        }

        public static Milliwatt Parse(string a_StringToParse, System.Globalization.NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider)
        {
            Milliwatt value;
            value.Value = double.Parse(a_StringToParse, a_NumberStyles, a_FormatProvider);
            return value;
        }

        #endregion

        #region IComparable Interface

        /// <summary>
        /// Orders by Value for sorting: null sorts before any instance, and a non-Milliwatt
        /// argument is logged through Log.Error and then thrown as ArgumentException.
        /// </summary>
        public int CompareTo(object a_RHS)
        {
            if (a_RHS == null)
            {
                // Non-null instance is considered greater
                return 1; 
            }

            if (!(a_RHS is Milliwatt))
            {
                ArgumentException exception = new ArgumentException("Given object is not a Milliwatt.");
                Log.Error("Throwing ArgumentException in CompareTo().", exception);
                
				throw exception;
            }

            Milliwatt Comperand = (Milliwatt)a_RHS;
            // ComparisonHelper.Equal runs before the strict checks, so its rule decides when 0 is
            // returned.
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

            // Reached only when Equal returned false and neither < nor > holds, as with a NaN
            // Value; double.CompareTo places NaN below every number and equal to another NaN.
            return Value.CompareTo(Comperand.Value);
        }

        #endregion
        
        #region IFormattable Interface

        /// <summary>
        /// Formats the bare number with the caller's format and provider and no unit suffix; NaN
        /// gives an empty string.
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
        /// Formats the number with the given format string in the current culture, without a unit
        /// suffix.
        /// </summary>
        public string ToString(string a_Format)
        {
            return Value.ToString(a_Format);
        }

        /// <summary>
        /// NaN gives an empty string; any other value gives the unit-suffixed ToString() form.
        /// </summary>
        public string ToString(IFormatProvider a_FormatProvider)
        {
            if (double.IsNaN(Value))
            {
                return string.Empty;
            }
            else
            {
                return ToString();
            }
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
        /// Integer targets round half to even, so 2.5 gives 2 and 3.5 gives 4, and throw
        /// OverflowException for out-of-range results or NaN.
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

        /// <summary>
        /// Convert.ToDecimal throws OverflowException for NaN, infinity or magnitudes beyond
        /// decimal range.
        /// </summary>
        Decimal IConvertible.ToDecimal(IFormatProvider a_FormatProvider)
        {
            return Convert.ToDecimal(Value);
        }

        /// <summary>
        /// Any nonzero Value, NaN included, gives true; only zero gives false.
        /// </summary>
        Boolean IConvertible.ToBoolean(IFormatProvider a_FormatProvider)
        {
            return Convert.ToBoolean(Value);
        }

        /// <summary>
        /// Convert has no double-to-char or double-to-DateTime conversion, so this member and
        /// ToDateTime below throw InvalidCastException.
        /// </summary>
        Char IConvertible.ToChar(IFormatProvider a_FormatProvider)
        {
            return Convert.ToChar(Value);
        }

        DateTime IConvertible.ToDateTime(IFormatProvider a_FormatProvider)
        {
            return Convert.ToDateTime(Value);
        }

        /// <summary>
        /// Any other target type is delegated to ConversionHelper.ToType, which receives this
        /// struct boxed, together with the requested type and provider.
        /// </summary>
        Object IConvertible.ToType(Type a_ConversionType, IFormatProvider a_FormatProvider)
        {
            return ConversionHelper.ToType(this, a_ConversionType, a_FormatProvider);
        }

        #endregion
    }
}
