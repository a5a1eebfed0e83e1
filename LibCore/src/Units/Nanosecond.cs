using System;
using System.Globalization;

using LibCore.Helpers;

namespace LibCore.Units
{
  /// <summary>
  /// A value type contained a 64-bit nanosecond value.
  /// NOTE: currently, it's important to not add any properties to this struct,
  /// as any field in the struct will eventually try to mirror itself in the global configuration.
  /// </summary>
  [System.ComponentModel.TypeConverter(typeof(UnitConverter))]
  public struct Nanosecond : IComparable, IFormattable, IConvertible
  {
    /// <summary>
    /// The maximum <see cref="Nanosecond"/> value you can represent.
    /// Equivalent to the maximum value of <see cref="double"/>.
    /// </summary>
    public const double MaxValue = Double.MaxValue;

    /// <summary>
    /// The minimum <see cref="Nanosecond"/> value you can represent.
    /// Equivalent to the minimum value of <see cref="double"/>.
    /// </summary>
    public const double MinValue = Double.MinValue;

    /// <summary>
    /// Represents a Not-a-Number (NaN) <see cref="Nanosecond"/> value.
    /// Equivalent to <see cref="Double.NaN"/>.
    /// </summary>
    public const double NaN = Double.NaN;

    /// <summary>
    /// Stores a <see cref="Nanosecond"/> value. Equivalent to <see cref="Double.Value"/>.
    /// </summary>
    public double Value;

    /// <summary>
    /// Implicitly converts a <see cref="double"/> into a <see cref="Nanosecond"/> value.
    /// </summary>
    /// <param name="a_Value">The <see cref="double"/> to convert.</param>
    /// <returns>The <see cref="Nanosecond"/> value converted from the <see cref="double"/>.</returns>
    public static implicit operator Nanosecond(double a_Value)
    {
      // Implicit, so any double or numeric literal becomes a Nanosecond with no scaling: 5 becomes
      // 5 ns, not 5 seconds.
      Nanosecond temp;
      temp.Value = a_Value;
      return temp;
    }

    /// <summary>
    /// Explicitly converts a <see cref="Nanosecond"/> value into a <see cref="double"/>.
    /// </summary>
    /// <param name="a_Value">The <see cref="Nanosecond"/> value to convert.</param>
    /// <returns>The <see cref="double"/> converted from the <see cref="Nanosecond"/> value.</returns>
    public static explicit operator double(Nanosecond a_Value)
    {
      return a_Value.Value;
    }

    /// <summary>
    /// Explicitly converts a <see cref="Nanosecond"/> value into a <see cref="float"/>.
    /// </summary>
    /// <param name="a_Value">The <see cref="Nanosecond"/> value to convert.</param>
    /// <returns>The <see cref="float"/> converted from the <see cref="Nanosecond"/> value.</returns>
    public static explicit operator float(Nanosecond a_Value)
    {
      // Narrowing to float keeps about seven significant digits, and magnitudes beyond the float
      // range become infinity rather than throwing.
      return (float)a_Value.Value;
    }

    /// <summary>
    /// Explicitly converts a <see cref="Second"/> value into a <see cref="Nanosecond"/>.
    /// </summary>
    /// <param name="a_Value">The <see cref="Second"/> value to convert.</param>
    /// <returns>The <see cref="Nanosecond"/> value converted from the <see cref="Second"/> value.</returns>
    public static explicit operator Nanosecond(Second a_Value)
    {
      Nanosecond result;
      // Seconds are scaled by 1e9, so 2.5 s gives 2.5e9 ns. The cast is explicit because the
      // number changes.
      result.Value = a_Value.Value * 1e+9;
      return result;
    }

    /// <summary>
    /// Explicitly converts a <see cref="Microsecond"/> value into a <see cref="Nanosecond"/>.
    /// </summary>
    /// <param name="a_Value">The <see cref="Microsecond"/> value to convert.</param>
    /// <returns>The <see cref="Nanosecond"/> value converted from the <see cref="Microsecond"/> value.</returns>
    public static explicit operator Nanosecond(Microsecond a_Value)
    {
      Nanosecond result;
      // Microseconds are scaled by 1e3, so 3 µs gives 3000 ns.
      result.Value = a_Value.Value * 1e+3;
      return result;
    }

    /// <summary>
    /// Explicitly converts a <see cref="Millisecond"/> value into a <see cref="Nanosecond"/>.
    /// </summary>
    /// <param name="a_Value">The <see cref="Millisecond"/> value to convert.</param>
    /// <returns>The <see cref="Nanosecond"/> value converted from the <see cref="Millisecond"/> value.</returns>
    public static explicit operator Nanosecond(Millisecond a_Value)
    {
      Nanosecond result;
      // Milliseconds are scaled by 1e6, so 1.5 ms gives 1.5e6 ns.
      result.Value = a_Value.Value * 1e+6;
      return result;
    }

    /// <summary>
    /// Returns whether the current <see cref="Nanosecond"/> is Not-a-Number (NaN).
    /// </summary>
    /// <returns>Whether the current <see cref="Nanosecond"/> is Not-a-Number (NaN).</returns>
    public bool IsNaN()
    {
      return Double.IsNaN(this.Value);
    }

    /// <summary>
    /// Returns whether the current <see cref="Nanosecond"/> is infinite.
    /// </summary>
    /// <returns>Whether the current <see cref="Nanosecond"/> is infinite.</returns>
    public bool IsInfinity()
    {
      return Double.IsInfinity(this.Value);
    }

    /// <summary>
    /// Returns whether the current <see cref="Nanosecond"/> is negatively infinite.
    /// </summary>
    /// <returns>Whether the current <see cref="Nanosecond"/> is negatively infinite.</returns>
    public bool IsNegativeInfinity()
    {
      return Double.IsNegativeInfinity(this.Value);
    }

    /// <summary>
    /// Returns whether the current <see cref="Nanosecond"/> is positively infinite.
    /// </summary>
    /// <returns>Whether the current <see cref="Nanosecond"/> is positively infinite.</returns>
    public bool IsPositiveInfinity()
    {
      return Double.IsPositiveInfinity(this.Value);
    }

    #region Operators

    /// <summary>
    /// Returns whether two <see cref="Nanosecond"/> are equal.
    /// Please note that <see cref="Nanosecond"/> equality checks are made at within an epsilon tolerance.
    /// </summary>
    /// <param name="a_LHS">The left side of the operator.</param>
    /// <param name="a_RHS">The right side of the operator.</param>
    /// <returns>Whether the two <see cref="Nanosecond"/> are equal.</returns>
    public static bool operator ==(Nanosecond a_LHS, Nanosecond a_RHS)
    {
      // The tolerance is an absolute 1e-12 ns whatever the magnitude, and the test is strict (<),
      // unlike the inclusive test in dBw. NaN is never equal, even to itself. Two infinities of
      // the same sign are also not equal, because their difference is NaN. The relation is not
      // transitive: a == b and b == c do not imply a == c.
      return Math.Abs(a_LHS.Value - a_RHS.Value) < 1e-12;
    }

    /// <summary>
    /// Returns whether two <see cref="Nanosecond"/> are NOT equal.
    /// </summary>
    /// <param name="a_LHS">The left side of the operator.</param>
    /// <param name="a_RHS">The right side of the operator.</param>
    /// <returns>Whether the two <see cref="Nanosecond"/> are NOT equal.</returns>
    public static bool operator !=(Nanosecond a_LHS, Nanosecond a_RHS)
    {
      // Defined as the exact negation of ==, so NaN compared with anything is always "not equal".
      return !(a_LHS == a_RHS);
    }

    /// <summary>
    /// Returns whether a <see cref="Nanosecond"/> is greater than another <see cref="Nanosecond"/>.
    /// </summary>
    /// <param name="a_LHS">The left side of the operator.</param>
    /// <param name="a_RHS">The right side of the operator.</param>
    /// <returns>Whether a <see cref="Nanosecond"/> is greater than another <see cref="Nanosecond"/>.</returns>
    public static bool operator >(Nanosecond a_LHS, Nanosecond a_RHS)
    {
      // The ordering operators use no tolerance. For two values closer than 1e-12, == and > (or <)
      // can both be true.
      return a_LHS.Value > a_RHS.Value;
    }

    /// <summary>
    /// Returns whether a <see cref="Nanosecond"/> is less than another <see cref="Nanosecond"/>.
    /// </summary>
    /// <param name="a_LHS">The left side of the operator.</param>
    /// <param name="a_RHS">The right side of the operator.</param>
    /// <returns>Whether a <see cref="Nanosecond"/> is less than another <see cref="Nanosecond"/>.</returns>
    public static bool operator <(Nanosecond a_LHS, Nanosecond a_RHS)
    {
      return a_LHS.Value < a_RHS.Value;
    }

    /// <summary>
    /// Returns whether a <see cref="Nanosecond"/> is greater than or equal to another <see cref="Nanosecond"/>.
    /// </summary>
    /// <param name="a_LHS">The left side of the operator.</param>
    /// <param name="a_RHS">The right side of the operator.</param>
    /// <returns>Whether a <see cref="Nanosecond"/> is greater than or equal to another <see cref="Nanosecond"/>.</returns>
    public static bool operator >=(Nanosecond a_LHS, Nanosecond a_RHS)
    {
      return a_LHS.Value >= a_RHS.Value;
    }

    /// <summary>
    /// Returns whether a <see cref="Nanosecond"/> is less than or equal to another <see cref="Nanosecond"/>.
    /// </summary>
    /// <param name="a_LHS">The left side of the operator.</param>
    /// <param name="a_RHS">The right side of the operator.</param>
    /// <returns>Whether a <see cref="Nanosecond"/> is less than or equal to another <see cref="Nanosecond"/>.</returns>
    public static bool operator <=(Nanosecond a_LHS, Nanosecond a_RHS)
    {
      return a_LHS.Value <= a_RHS.Value;
    }

    /// <summary>
    /// Adds one <see cref="Nanosecond"/> to another <see cref="Nanosecond"/>.
    /// </summary>
    /// <param name="a_LHS">The left side of the operator.</param>
    /// <param name="a_RHS">The right side of the operator.</param>
    /// <returns>The <see cref="Nanosecond"/> which is the result of the operation.</returns>
    public static Nanosecond operator +(Nanosecond a_LHS, Nanosecond a_RHS)
    {
      Nanosecond temp;
      temp.Value = a_LHS.Value + a_RHS.Value;
      return temp;
    }

    /// <summary>
    /// Subtracts one <see cref="Nanosecond"/> from another <see cref="Nanosecond"/>.
    /// </summary>
    /// <param name="a_LHS">The left side of the operator.</param>
    /// <param name="a_RHS">The right side of the operator.</param>
    /// <returns>The <see cref="Nanosecond"/> which is the result of the operation.</returns>
    public static Nanosecond operator -(Nanosecond a_LHS, Nanosecond a_RHS)
    {
      Nanosecond temp;
      temp.Value = a_LHS.Value - a_RHS.Value;
      return temp;
    }

    /// <summary>
    /// Multiplies one <see cref="Nanosecond"/> by another <see cref="Nanosecond"/>.
    /// </summary>
    /// <param name="a_LHS">The left side of the operator.</param>
    /// <param name="a_RHS">The right side of the operator.</param>
    /// <returns>The <see cref="Nanosecond"/> which is the result of the operation.</returns>
    public static Nanosecond operator *(Nanosecond a_LHS, Nanosecond a_RHS)
    {
      Nanosecond temp;
      // Multiplies the raw numbers and keeps the Nanosecond type, so 2 ns * 3 ns yields 6 with no
      // squared unit.
      temp.Value = a_LHS.Value * a_RHS.Value;
      return temp;
    }

    /// <summary>
    /// Divides one <see cref="Nanosecond"/> by another <see cref="Nanosecond"/>.
    /// </summary>
    /// <param name="a_LHS">The left side of the operator.</param>
    /// <param name="a_RHS">The right side of the operator.</param>
    /// <returns>The <see cref="Nanosecond"/> which is the result of the operation.</returns>
    public static Nanosecond operator /(Nanosecond a_LHS, Nanosecond a_RHS)
    {
      Nanosecond temp;
      // Division by zero follows double rules and gives infinity or NaN instead of throwing.
      temp.Value = a_LHS.Value / a_RHS.Value;
      return temp;
    }

    /// <summary>
    /// Calls the unary operator on a <see cref="Nanosecond"/>.
    /// </summary>
    /// <param name="a_RHS">The operand of the operator.</param>
    /// <returns>The <see cref="Nanosecond"/> which is the result of the operation.</returns>
    public static Nanosecond operator +(Nanosecond a_RHS)
    {
      a_RHS.Value = +a_RHS.Value;
      return a_RHS;
    }

    /// <summary>
    /// Calls the unary negation operator on a <see cref="Nanosecond"/>.
    /// </summary>
    /// <param name="a_RHS">The operand of the operator.</param>
    /// <returns>The <see cref="Nanosecond"/> which is the result of the operation.</returns>
    public static Nanosecond operator -(Nanosecond a_RHS)
    {
      a_RHS.Value = -a_RHS.Value;
      return a_RHS;
    }

    /// <summary>
    /// Increments a <see cref="Nanosecond"/>.
    /// </summary>
    /// <param name="a_RHS">The <see cref="Nanosecond"/> operand.</param>
    /// <returns>The incremented <see cref="Nanosecond"/>.</returns>
    public static Nanosecond operator ++(Nanosecond a_RHS)
    {
      // Steps by one nanosecond. The operand is a copy, so the caller's variable changes only
      // through the assignment that ++ performs.
      a_RHS.Value = a_RHS.Value + 1;
      return a_RHS;
    }

    /// <summary>
    /// Decrements a <see cref="Nanosecond"/>.
    /// </summary>
    /// <param name="a_RHS">The <see cref="Nanosecond"/> operand.</param>
    /// <returns>The decremented <see cref="Nanosecond"/>.</returns>
    public static Nanosecond operator --(Nanosecond a_RHS)
    {
      a_RHS.Value = a_RHS.Value - 1;
      return a_RHS;
    }

    /// <summary>
    /// Returns a boolean indicating whether the current object is equal
    /// to another object of the same type.
    /// </summary>
    /// <param name="a_RHS">The object to compare with the current object.</param>
    /// <returns>True if the current object is equal to the other parameter, false otherwise.</returns>
    public override bool Equals(object a_RHS)
    {
      // Null and any other boxed type, including a boxed double, return false.
      if (a_RHS == null)
      {
        return false;
      }

      if (!(a_RHS is Nanosecond))
      {
        return false;
      }

      // This compares the raw doubles exactly, with no tolerance. Two values can therefore satisfy
      // == yet be unequal here, and NaN is never equal to NaN.
      return this.Value == ((Nanosecond)a_RHS).Value;
    }

    #endregion

    public override string ToString()
    {
      // NaN is formatted as an empty string, so an unset value shows blank.
      if (Double.IsNaN(Value))
      {
        return string.Empty;
      }

      // The number is formatted with the current culture, then a space and the singular nanosecond
      // unit string, the form that Parse recognises.
      return this.Value.ToString() + " " + UnitStrings.Table[(int)UnitStringTableIndex.NanosecondAbrv];
    }

    /// <summary>
    /// Converts a <see cref="System.String"/> value into a <see cref="Nanosecond"/> value.
    /// The string must be in a recognizable format.
    /// </summary>
    /// <param name="a_StringToParse">A <see cref="System.String"/> that contains a <see cref="Nanosecond"/> to parse.</param>
    /// <returns>The <see cref="Nanosecond"/> value, converted from a <see cref="System.String"/> value.</returns>
    public static Nanosecond Parse(string a_StringToParse)
    {
      // A null input throws NullReferenceException at Trim. The suffix checks below run in order
      // and the first match wins, so a suffix that is also the tail of another unit's suffix must
      // stay later in the chain.
      a_StringToParse = a_StringToParse.Trim();

      string strippedValue;

      Nanosecond result;

      if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.NanosecondAbrv]) ||
         a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Nanosecond]))
      {
        // The singular and plural nanosecond suffixes are both stripped. The remaining number is
        // read with the current culture.
        strippedValue = UnitStrings.RemoveUnitString(a_StringToParse);
        result.Value = Double.Parse(strippedValue);
        return result;
      }
      else if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.MicrosecondAbrv]) ||
         a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Microsecond]))
      {
        // The whole string, suffix included, is handed to Microsecond.Parse, and the result is
        // then scaled by the explicit cast.
        Microsecond microsecond = Microsecond.Parse(a_StringToParse);

        return (Nanosecond)microsecond;
      }
      else if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.MillisecondAbrv]) ||
         a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Millisecond]))
      {
        // The whole string is handed to Millisecond.Parse, then multiplied by 1e6.
        Millisecond millisecond = Millisecond.Parse(a_StringToParse);

        return (Nanosecond)millisecond;
      }
      else if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.SecondAbrv]) ||
         a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Second]))
      {
        // The whole string is handed to Second.Parse, then multiplied by 1e9.
        Second second = Second.Parse(a_StringToParse);

        return (Nanosecond)second;
      }
      else
      {
        // With no recognised suffix, the text is taken as a bare nanosecond count. Non-numeric
        // text throws FormatException.
        result.Value = Double.Parse(a_StringToParse);
        return result;
      }
    }

    /// <summary>
    /// Converts a <see cref="System.String"/> value into a <see cref="Nanosecond"/> value.
    /// The string must be in a recognizable format.
    /// </summary>
    /// <param name="a_StringToParse">The <see cref="System.String"/> that contains a <see cref="Nanosecond"/> value to parse.</param>
    /// <param name="a_FormatProvider">The <see cref="System.IFormatProvider"/> with which to parse the <see cref="System.String"/> argument.</param>
    /// <returns>The <see cref="Nanosecond"/> value, converted from a <see cref="System.String"/> value.</returns>
    public static Nanosecond Parse(string a_StringToParse, IFormatProvider a_FormatProvider)
    {
      Nanosecond result;
      // This overload and the two below do not handle unit suffixes. "12 ns" throws
      // FormatException here, while the single-argument Parse accepts it.
      result.Value = Double.Parse(a_StringToParse, a_FormatProvider);

      return result;
    }

    /// <summary>
    /// Converts a <see cref="System.String"/> value into a <see cref="Nanosecond"/> value.
    /// The string must be in a recognizable format.
    /// </summary>
    /// <param name="a_StringToParse">The <see cref="System.String"/> that contains a <see cref="Nanosecond"/> value to parse.</param>
    /// <param name="a_NumberStyles">The <see cref="NumberStyles"/> with which to parse the <see cref="System.String"/> argument.</param>
    /// <returns>The <see cref="Nanosecond"/> value, converted from a <see cref="System.String"/> value.</returns>
    public static Nanosecond Parse(string a_StringToParse, NumberStyles a_NumberStyles)
    {
      Nanosecond result;
      result.Value = Double.Parse(a_StringToParse, a_NumberStyles);

      return result;
    }

    /// <summary>
    /// Converts a <see cref="System.String"/> value into a <see cref="Nanosecond"/> value.
    /// The string must be in a recognizable format.
    /// </summary>
    /// <param name="a_StringToParse">The <see cref="System.String"/> that contains a <see cref="Nanosecond"/> value to parse.</param>
    /// <param name="a_NumberStyles">The <see cref="NumberStyles"/> with which to parse the <see cref="System.String"/> argument.</param>
    /// <param name="a_FormatProvider">The <see cref="IFormatProvider"/> with which to parse the <see cref="System.String"/> argument.</param>
    /// <returns>The <see cref="Nanosecond"/> value, converted from a <see cref="System.String"/> value.</returns>
    public static Nanosecond Parse(string a_StringToParse, NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider)
    {
      Nanosecond result;
      result.Value = Double.Parse(a_StringToParse, a_NumberStyles, a_FormatProvider);

      return result;
    }

    #region IComparable

    /// <see cref="IComparable.CompareTo(object)" />
    public int CompareTo(object a_RHS)
    {
      // Null sorts before every value, as IComparable requires.
      if (a_RHS == null)
      {
        return 1;
      }

      if (!(a_RHS is Nanosecond))
      {
        // The failure is logged before the exception leaves CompareTo.
        ArgumentException e = new ArgumentException("Given object is not a Nanosecond.");
        Log.Error("Throwing ArgumentException in CompareTo().", e);
        throw e;
      }

      Nanosecond rightNanosecond = (Nanosecond)a_RHS;

      // Equality here goes through ComparisonHelper.Equal, not through the == operator of this
      // struct, so the two tolerances need not agree.
      if (ComparisonHelper.Equal(this.Value, rightNanosecond.Value))
        return 0;
      if (this.Value < rightNanosecond.Value)
        return -1;
      if (this.Value > rightNanosecond.Value)
        return 1;

      // Reached only when neither ordering test holds and Equal did not report equality, as with a
      // NaN operand.
      return this.Value.CompareTo(rightNanosecond.Value);
    }

    #endregion

    #region IFormattable

    /// <see cref="IFormattable.ToString(string, IFormatProvider)" />
    public string ToString(string a_Format, IFormatProvider a_FormatProvider)
    {
      // The format applies to the number alone, and no unit suffix is appended, unlike the
      // parameterless ToString.
      if (Double.IsNaN(Value))
      {
        return string.Empty;
      }

      return this.Value.ToString(a_Format, a_FormatProvider);
    }

    /// <summary>
    /// Converts the <see cref="Nanosecond"/> value of the current
    /// instance to its equivalent string representation using the formatting conventions of the current culture.
    /// </summary>
    /// <param name="a_Format">A standard or custom numeric format string.</param>
    /// <returns>
    /// The string representation of the value of this instance as specified by <paramref name="a_Format"/>.
    /// </returns>
    /// <exception cref="FormatException"><paramref name="a_Format">format</paramref> is invalid.</exception>
    public string ToString(string a_Format)
    {
      if (Double.IsNaN(Value))
      {
        return string.Empty;
      }

      // Uses the current culture. NaN is blank here as well.
      return this.Value.ToString(a_Format);
    }

    /// <see cref="IConvertible.ToString(IFormatProvider)" />
    public string ToString(IFormatProvider a_FormatProvider)
    {
      // The provider is ignored. The result is the current-culture number with the unit suffix.
      return ToString();
    }

    #endregion

    #region IConvertible

    /// <see cref="IConvertible.GetTypeCode is required for this conform with the IConvertible interface." />
    public TypeCode GetTypeCode()
    {
      // Always TypeCode.Double, since Value is a double.
      return Convert.GetTypeCode(Value);
    }

    /// <see cref="IConvertible.ToSByte(IFormatProvider)" />
    sbyte IConvertible.ToSByte(IFormatProvider a_FormatProvider)
    {
      // In all integer conversions below, the provider is ignored. Convert rounds to the nearest
      // integer with ties to even, and throws OverflowException for NaN or values out of range.
      return Convert.ToSByte(Value);
    }

    /// <see cref="IConvertible.ToInt16(IFormatProvider)" />
    short IConvertible.ToInt16(IFormatProvider a_FormatProvider)
    {
      return Convert.ToInt16(Value);
    }

    /// <see cref="IConvertible.ToInt32(IFormatProvider)" />
    int IConvertible.ToInt32(IFormatProvider a_FormatProvider)
    {
      return Convert.ToInt32(Value);
    }

    /// <see cref="IConvertible.ToInt64(IFormatProvider)" />
    long IConvertible.ToInt64(IFormatProvider a_FormatProvider)
    {
      return Convert.ToInt64(Value);
    }

    /// <see cref="IConvertible.ToByte(IFormatProvider)" />
    byte IConvertible.ToByte(IFormatProvider a_FormatProvider)
    {
      return Convert.ToByte(Value);
    }

    /// <see cref="IConvertible.ToUInt16(IFormatProvider)" />
    ushort IConvertible.ToUInt16(IFormatProvider a_FormatProvider)
    {
      return Convert.ToUInt16(Value);
    }

    /// <see cref="IConvertible.ToUInt32(IFormatProvider)" />
    uint IConvertible.ToUInt32(IFormatProvider a_FormatProvider)
    {
      return Convert.ToUInt32(Value);
    }

    /// <see cref="IConvertible.ToUInt64(IFormatProvider)" />
    ulong IConvertible.ToUInt64(IFormatProvider a_FormatProvider)
    {
      return Convert.ToUInt64(Value);
    }

    /// <see cref="IConvertible.ToSingle(IFormatProvider)" />
    float IConvertible.ToSingle(IFormatProvider a_FormatProvider)
    {
      return Convert.ToSingle(Value);
    }

    /// <see cref="IConvertible.ToDouble(IFormatProvider)" />
    double IConvertible.ToDouble(IFormatProvider a_FormatProvider)
    {
      return Convert.ToDouble(Value);
    }

    /// <see cref="IConvertible.ToDecimal(IFormatProvider)" />
    decimal IConvertible.ToDecimal(IFormatProvider a_FormatProvider)
    {
      // Throws OverflowException for NaN, infinity, or magnitudes beyond the decimal range.
      return Convert.ToDecimal(Value);
    }

    /// <see cref="IConvertible.ToBoolean(IFormatProvider)" />
    bool IConvertible.ToBoolean(IFormatProvider a_FormatProvider)
    {
      // Any nonzero Value, NaN included, gives true.
      return Convert.ToBoolean(Value);
    }

    /// <see cref="IConvertible.ToChar(IFormatProvider)" />
    char IConvertible.ToChar(IFormatProvider a_FormatProvider)
    {
      // Convert.ToChar(double) always throws InvalidCastException.
      return Convert.ToChar(Value);
    }

    /// <see cref="IConvertible.ToDateTime(IFormatProvider)" />
    DateTime IConvertible.ToDateTime(IFormatProvider a_FormatProvider)
    {
      // Convert.ToDateTime(double) always throws InvalidCastException.
      return Convert.ToDateTime(Value);
    }

    /// <see cref="IConvertible.ToType(Type, IFormatProvider)" />
    object IConvertible.ToType(Type a_ConversionType, IFormatProvider a_FormatProvider)
    {
      return ConversionHelper.ToType(this, a_ConversionType, a_FormatProvider);
    }
    #endregion
  }
 
} // end namespace LibCore.Units
