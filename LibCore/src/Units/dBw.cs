using System;
using System.Globalization;
using System.ComponentModel;

using LibCore.Helpers;

namespace LibCore.Units
{
  /// <summary>
  /// A value type contained a 64-bit dBw value.
  /// NOTE: currently, it's important to not add any properties to this struct,
  /// as any field in the struct will eventually try to mirror itself in the global configuration.
  /// </summary>
  [TypeConverter(typeof(UnitConverter))]
  [Serializable()]
  public struct dBw : IComparable, IFormattable, IConvertible
  {
    /// <summary>
    /// The maximum <see cref="dBw"/> value you can represent.
    /// Equivalent to the maximum value of <see cref="double"/>.
    /// </summary>
    public const double MaxValue = Double.MaxValue;

    /// <summary>
    /// The minimum <see cref="dBw"/> value you can represent.
    /// Equivalent to the minimum value of <see cref="double"/>.
    /// </summary>
    public const double MinValue = Double.MinValue;

    /// <summary>
    /// Represents a Not-a-Number (NaN) <see cref="dBw"/> value.
    /// Equivalent to <see cref="Double.NaN"/>.
    /// </summary>
    public const double NaN = Double.NaN;

    /// <summary>
    /// Stores a <see cref="dBw"/> value. Equivalent to <see cref="Double.Value"/>.
    /// </summary>
    public double Value;

    /// <summary>
    /// Implicitly converts a <see cref="double"/> into a <see cref="dBw"/> value.
    /// </summary>
    /// <param name="a_Value">The <see cref="double"/> to convert.</param>
    /// <returns>The <see cref="dBw"/> value converted from the <see cref="double"/>.</returns>
    public static implicit operator dBw(double a_Value)
    {
      // Implicit, so a plain number is taken as a dBw value unchanged: -30 becomes -30 dBw.
      dBw temp;
      temp.Value = a_Value;
      return temp;
    }

    /// <summary>
    /// Explicitly converts a <see cref="dBw"/> value into a <see cref="double"/>.
    /// </summary>
    /// <param name="a_Value">The <see cref="dBw"/> value to convert.</param>
    /// <returns>The <see cref="double"/> converted from the <see cref="dBw"/> value.</returns>
    public static explicit operator double(dBw a_Value)
    {
      return a_Value.Value;
    }

    /// <summary>
    /// Explicitly converts a <see cref="dBw"/> value into a <see cref="float"/>.
    /// </summary>
    /// <param name="a_Value">The <see cref="dBw"/> value to convert.</param>
    /// <returns>The <see cref="float"/> converted from the <see cref="dBw"/> value.</returns>
    public static explicit operator float(dBw a_Value)
    {
      // Narrowing to float keeps about seven significant digits, and out-of-range magnitudes
      // become infinity.
      return (float)a_Value.Value;
    }

    /// <summary>
    /// Explicitly converts a <see cref="Milliwatt"/> value into a <see cref="dBw"/>.
    /// </summary>
    /// <param name="a_Value">The <see cref="Milliwatt"/> value to convert.</param>
    /// <returns>The <see cref="dBw"/> value converted from the <see cref="Milliwatt"/> value.</returns>
    public static explicit operator dBw(Milliwatt a_Value)
    {
      dBw result;
      // Ten times log10 of the Milliwatt number, less 30, so 100 gives -10. Zero gives negative infinity and
      // a negative input gives NaN, without any exception.
      result.Value = 10 * Math.Log10(a_Value.Value) - 30;
      return result;
    }

    /// <summary>
    /// Explicitly converts a <see cref="Watt"/> value into a <see cref="dBw"/>.
    /// </summary>
    /// <param name="a_Value">The <see cref="Watt"/> value to convert.</param>
    /// <returns>The <see cref="dBw"/> value converted from the <see cref="Watt"/> value.</returns>
    public static explicit operator dBw(Watt a_Value)
    {
      // Goes through the Milliwatt cast, so the result follows whatever the Watt-to-Milliwatt
      // conversion does, then the formula above.
      return (dBw)(Milliwatt)a_Value;
    }

    /// <summary>
    /// Explicitly converts a <see cref="Microvolt"/> value into a <see cref="dBw"/>.
    /// </summary>
    /// <param name="a_Value">The <see cref="Microvolt"/> value to convert.</param>
    /// <returns>The <see cref="dBw"/> value converted from the <see cref="Microvolt"/> value.</returns>
    public static explicit operator dBw(Microvolt a_Value)
    {
      dBw result;
      // 1 µV gives -106.9 and 10 µV gives -86.9, so each tenfold rise in voltage adds 20 dB. Zero
      // gives negative infinity.
      result.Value = -106.9 + 20 * Math.Log10(a_Value.Value);
      return result;
    }

    /// <summary>
    /// Explicitly converts a <see cref="dB"/> value into a <see cref="dBw"/>.
    /// </summary>
    /// <param name="a_Value">The <see cref="dB"/> value to convert.</param>
    /// <returns>The <see cref="dBw"/> value converted from the <see cref="dB"/> value.</returns>
    public static explicit operator dBw(dB a_Value)
    {
      dBw result;
      // The number is copied unchanged, so 3 dB gives 3.
      result.Value = a_Value.Value;
      return result;
    }

    /// <summary>
    /// Converts a <see cref="dBµ"/> value into a <see cref="dBw"/> value.
    /// </summary>
    /// <param name="a_dBµ">The <see cref="dBµ"/> to convert.</param>
    /// <param name="a_Frequency">The <see cref="Megahertz"/> frequency at which the conversion is being performed.</param>
    /// <returns>The <see cref="dBw"/> value the <see cref="dBµ"/> converted to.</returns>
    public static dBw Convert(dBµ a_dBµ, Megahertz a_Frequency)
    {
      dBw result;
      // The frequency is in megahertz. For 60 dBµ at 100 MHz: 60 - 105.07 - 20·log10(100) = 60 -
      // 105.07 - 40 = -85.07. A zero frequency gives positive infinity and a negative one gives
      // NaN.
      result.Value = a_dBµ.Value - 105.07 - 20 * Math.Log10(a_Frequency.Value);
      return result;
    }

    /// <summary>
    /// Converts a <see cref="MicrovoltPerMeter"/> value into a <see cref="dBw"/> value.
    /// </summary>
    /// <param name="a_MicrovoltPerMeter">The <see cref="MicrovoltPerMeter"/> to convert.</param>
    /// <param name="a_Frequency">The <see cref="Megahertz"/> frequency at which the conversion is being performed.</param>
    /// <returns>The <see cref="dBw"/> value the <see cref="MicrovoltPerMeter"/> converted to.</returns>
    public static dBw Convert(MicrovoltPerMeter a_MicrovoltPerMeter, Megahertz a_Frequency)
    {
      dBw result;
      // The ratio is taken before the logarithm. For 100 µV/m at 10 MHz: -75.07 + 20·log10(10) =
      // -55.07. A zero field strength gives negative infinity.
      result.Value = -75.07 + 20 * Math.Log10( a_MicrovoltPerMeter.Value / a_Frequency.Value );
      return result;
    }

    /// <summary>
    /// Returns whether the current <see cref="dBw"/> is Not-a-Number (NaN).
    /// </summary>
    /// <returns>Whether the current <see cref="dBw"/> is Not-a-Number (NaN).</returns>
    public bool IsNaN()
    {
      return Double.IsNaN(this.Value);
    }

    /// <summary>
    /// Returns whether the current <see cref="dBw"/> is infinite.
    /// </summary>
    /// <returns>Whether the current <see cref="dBw"/> is infinite.</returns>
    public bool IsInfinity()
    {
      return Double.IsInfinity(this.Value);
    }

    /// <summary>
    /// Returns whether the current <see cref="dBw"/> is negatively infinite.
    /// </summary>
    /// <returns>Whether the current <see cref="dBw"/> is negatively infinite.</returns>
    public bool IsNegativeInfinity()
    {
      return Double.IsNegativeInfinity(this.Value);
    }

    /// <summary>
    /// Returns whether the current <see cref="dBw"/> is positively infinite.
    /// </summary>
    /// <returns>Whether the current <see cref="dBw"/> is positively infinite.</returns>
    public bool IsPositiveInfinity()
    {
      return Double.IsPositiveInfinity(this.Value);
    }

    #region Operators

    /// <summary>
    /// Returns whether two <see cref="dBw"/> are equal.
    /// Please note that <see cref="dBw"/> equality checks are made at within an epsilon tolerance.
    /// </summary>
    /// <param name="a_LHS">The left side of the operator.</param>
    /// <param name="a_RHS">The right side of the operator.</param>
    /// <returns>Whether the two <see cref="dBw"/> are equal.</returns>
    public static bool operator ==(dBw a_LHS, dBw a_RHS)
    {
      // Absolute tolerance of 1e-12, with an inclusive (<=) test, unlike the strict test in
      // Nanosecond. NaN is never equal, and same-sign infinities are matched exactly before the
      // tolerance test.
      return a_LHS.Value == a_RHS.Value || Math.Abs(a_LHS.Value - a_RHS.Value) <= 1e-12;
    }

    /// <summary>
    /// Returns whether two <see cref="dBw"/> are NOT equal.
    /// </summary>
    /// <param name="a_LHS">The left side of the operator.</param>
    /// <param name="a_RHS">The right side of the operator.</param>
    /// <returns>Whether the two <see cref="dBw"/> are NOT equal.</returns>
    public static bool operator !=(dBw a_LHS, dBw a_RHS)
    {
      return !(a_LHS == a_RHS);
    }

    /// <summary>
    /// Returns whether a <see cref="dBw"/> is greater than another <see cref="dBw"/>.
    /// </summary>
    /// <param name="a_LHS">The left side of the operator.</param>
    /// <param name="a_RHS">The right side of the operator.</param>
    /// <returns>Whether a <see cref="dBw"/> is greater than another <see cref="dBw"/>.</returns>
    public static bool operator >(dBw a_LHS, dBw a_RHS)
    {
      // The ordering operators use no tolerance, so values within 1e-12 can be both == and >.
      return a_LHS.Value > a_RHS.Value;
    }

    /// <summary>
    /// Returns whether a <see cref="dBw"/> is less than another <see cref="dBw"/>.
    /// </summary>
    /// <param name="a_LHS">The left side of the operator.</param>
    /// <param name="a_RHS">The right side of the operator.</param>
    /// <returns>Whether a <see cref="dBw"/> is less than another <see cref="dBw"/>.</returns>
    public static bool operator <(dBw a_LHS, dBw a_RHS)
    {
      return a_LHS.Value < a_RHS.Value;
    }

    /// <summary>
    /// Returns whether a <see cref="dBw"/> is greater than or equal to another <see cref="dBw"/>.
    /// </summary>
    /// <param name="a_LHS">The left side of the operator.</param>
    /// <param name="a_RHS">The right side of the operator.</param>
    /// <returns>Whether a <see cref="dBw"/> is greater than or equal to another <see cref="dBw"/>.</returns>
    public static bool operator >=(dBw a_LHS, dBw a_RHS)
    {
      return a_LHS.Value >= a_RHS.Value;
    }

    /// <summary>
    /// Returns whether a <see cref="dBw"/> is less than or equal to another <see cref="dBw"/>.
    /// </summary>
    /// <param name="a_LHS">The left side of the operator.</param>
    /// <param name="a_RHS">The right side of the operator.</param>
    /// <returns>Whether a <see cref="dBw"/> is less than or equal to another <see cref="dBw"/>.</returns>
    public static bool operator <=(dBw a_LHS, dBw a_RHS)
    {
      return a_LHS.Value <= a_RHS.Value;
    }

    /// <summary>
    /// Adds one <see cref="dBw"/> to another <see cref="dBw"/>.
    /// </summary>
    /// <param name="a_LHS">The left side of the operator.</param>
    /// <param name="a_RHS">The right side of the operator.</param> 
    /// <returns>The <see cref="dBw"/> which is the result of the operation.</returns>
    public static dBw operator +(dBw a_LHS, dBw a_RHS)
    {
      dBw temp;
      // Adds the decibel numbers directly, so -30 + -30 gives -60. Summing two powers would
      // instead require converting out of the logarithmic scale first.
      temp.Value = a_LHS.Value + a_RHS.Value;
      return temp;
    }

    /// <summary>
    /// Subtracts one <see cref="dBw"/> from another <see cref="dBw"/>.
    /// </summary>
    /// <param name="a_LHS">The left side of the operator.</param>
    /// <param name="a_RHS">The right side of the operator.</param>
    /// <returns>The <see cref="dBw"/> which is the result of the operation.</returns>
    public static dBw operator -(dBw a_LHS, dBw a_RHS)
    {
      dBw temp;
      temp.Value = a_LHS.Value - a_RHS.Value;
      return temp;
    }

    /// <summary>
    /// Multiplies one <see cref="dBw"/> by another <see cref="dBw"/>.
    /// </summary>
    /// <param name="a_LHS">The left side of the operator.</param>
    /// <param name="a_RHS">The right side of the operator.</param>
    /// <returns>The <see cref="dBw"/> which is the result of the operation.</returns>
    public static dBw operator *(dBw a_LHS, dBw a_RHS)
    {
      dBw temp;
      // Multiplies the raw numbers and keeps the dBw type.
      temp.Value = a_LHS.Value * a_RHS.Value;
      return temp;
    }

    /// <summary>
    /// Divides one <see cref="dBw"/> by another <see cref="dBw"/>.
    /// </summary>
    /// <param name="a_LHS">The left side of the operator.</param>
    /// <param name="a_RHS">The right side of the operator.</param>
    /// <returns>The <see cref="dBw"/> which is the result of the operation.</returns>
    public static dBw operator /(dBw a_LHS, dBw a_RHS)
    {
      dBw temp;
      // Division by zero follows double rules and gives infinity or NaN.
      temp.Value = a_LHS.Value / a_RHS.Value;
      return temp;
    }

    /// <summary>
    /// Calls the unary operator on a <see cref="dBw"/>.
    /// </summary>
    /// <param name="a_RHS">The operand of the operator.</param>
    /// <returns>The <see cref="dBw"/> which is the result of the operation.</returns>
    public static dBw operator +(dBw a_RHS)
    {
      a_RHS.Value = +a_RHS.Value;
      return a_RHS;
    }

    /// <summary>
    /// Calls the unary negation operator on a <see cref="dBw"/>.
    /// </summary>
    /// <param name="a_RHS">The operand of the operator.</param>
    /// <returns>The <see cref="dBw"/> which is the result of the operation.</returns>
    public static dBw operator -(dBw a_RHS)
    {
      a_RHS.Value = -a_RHS.Value;
      return a_RHS;
    }

    /// <summary>
    /// Increments a <see cref="dBw"/>.
    /// </summary>
    /// <param name="a_RHS">The <see cref="dBw"/> operand.</param>
    /// <returns>The incremented <see cref="dBw"/>.</returns>
    public static dBw operator ++(dBw a_RHS)
    {
      // Steps by one dB. The operand is a copy, so only the assignment made by ++ changes the
      // caller's variable.
      a_RHS.Value = a_RHS.Value + 1;
      return a_RHS;
    }

    /// <summary>
    /// Decrements a <see cref="dBw"/>.
    /// </summary>
    /// <param name="a_RHS">The <see cref="dBw"/> operand.</param>
    /// <returns>The decremented <see cref="dBw"/>.</returns>
    public static dBw operator --(dBw a_RHS)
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

      if (!(a_RHS is dBw))
      {
        return false;
      }

      // Delegates to ==, so Equals here uses the same 1e-12 tolerance, unlike Nanosecond.Equals.
      return this == (dBw)a_RHS;
    }

    #endregion

    public override string ToString()
    {
      // NaN is formatted as an empty string, so an unset value shows blank.
      if (Double.IsNaN(Value))
      {
        return string.Empty;
      }

      // Current-culture number, a space, then the dBw unit string, the form that Parse accepts
      // back.
      return this.Value.ToString() + " " + UnitStrings.Table[(int)UnitStringTableIndex.dBw];
    }

    /// <summary>
    /// Converts a <see cref="System.String"/> value into a <see cref="dBw"/> value.
    /// The string must be in a recognizable format.
    /// </summary>
    /// <param name="a_StringToParse">A <see cref="System.String"/> that contains a <see cref="dBw"/> to parse.</param>
    /// <returns>The <see cref="dBw"/> value, converted from a <see cref="System.String"/> value.</returns>
    public static dBw Parse(string a_StringToParse)
    {
      // A null input throws NullReferenceException at Trim. Only the dBw suffix and the dBµ
      // suffix produce a value. Every other input, a bare number included, ends in
      // NotSupportedException.
      a_StringToParse = a_StringToParse.Trim();

      // The suffix is matched in any case: levels are shown and typed as "dBw", the table holds "dBW".
      if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.dBw], StringComparison.OrdinalIgnoreCase))
      {
        // The number left after removing the unit string is read with the current culture.
        string strippedValue = a_StringToParse.Substring(0, a_StringToParse.Length - UnitStrings.Table[(int)UnitStringTableIndex.dBw].Length);
        dBw result;

        result.Value = Double.Parse(strippedValue);
        return result;
      }
      else if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.dBµ]) ||
         a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.dBµ]))
      {
        // A string ending in the dBµ suffix is parsed by dBµ.Parse.
        dBµ dbMicrovolt = dBµ.Parse(a_StringToParse);

        // The conversion uses a fixed 155 MHz. For example, 60 dBµ gives 60 - 105.07 -
        // 20·log10(155) ≈ -88.88.
        dBw dbMicrowattResult = Convert(dbMicrovolt, (Megahertz)155);
        
        return dbMicrowattResult;

      }
      else if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.MicrovoltPerMeterAbrv]) ||
        a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.MicrovoltPerMeter]))
      {
        throw new NotSupportedException();
      }
      else if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.MicrovoltPerMeterPerMeter]) ||
        a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.MicrovoltPerMeterPerMeter]))
      {
        throw new NotSupportedException();
      }
      else if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.dB]) ||
        a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.dB]))
      {
        throw new NotSupportedException();
      }
      else
      {
        throw new NotSupportedException();
      }

    }

    /// <summary>
    /// Converts a <see cref="System.String"/> value into a <see cref="dBw"/> value.
    /// The string must be in a recognizable format.
    /// </summary>
    /// <param name="a_StringToParse">The <see cref="System.String"/> that contains a <see cref="dBw"/> value to parse.</param>
    /// <param name="a_FormatProvider">The <see cref="System.IFormatProvider"/> with which to parse the <see cref="System.String"/> argument.</param>
    /// <returns>The <see cref="dBw"/> value, converted from a <see cref="System.String"/> value.</returns>
    public static dBw Parse(string a_StringToParse, IFormatProvider a_FormatProvider)
    {
      dBw result;
      // This overload and the two below accept plain numbers only. Any unit suffix throws
      // FormatException.
      result.Value = Double.Parse(a_StringToParse, a_FormatProvider);

      return result;
    }

    /// <summary>
    /// Converts a <see cref="System.String"/> value into a <see cref="dBw"/> value.
    /// The string must be in a recognizable format.
    /// </summary>
    /// <param name="a_StringToParse">The <see cref="System.String"/> that contains a <see cref="dBw"/> value to parse.</param>
    /// <param name="a_NumberStyles">The <see cref="NumberStyles"/> with which to parse the <see cref="System.String"/> argument.</param>
    /// <returns>The <see cref="dBw"/> value, converted from a <see cref="System.String"/> value.</returns>
    public static dBw Parse(string a_StringToParse, NumberStyles a_NumberStyles)
    {
      dBw result;
      result.Value = Double.Parse(a_StringToParse, a_NumberStyles);

      return result;
    }

    /// <summary>
    /// Converts a <see cref="System.String"/> value into a <see cref="dBw"/> value.
    /// The string must be in a recognizable format.
    /// </summary>
    /// <param name="a_StringToParse">The <see cref="System.String"/> that contains a <see cref="dBw"/> value to parse.</param>
    /// <param name="a_NumberStyles">The <see cref="NumberStyles"/> with which to parse the <see cref="System.String"/> argument.</param>
    /// <param name="a_FormatProvider">The <see cref="IFormatProvider"/> with which to parse the <see cref="System.String"/> argument.</param>
    /// <returns>The <see cref="dBw"/> value, converted from a <see cref="System.String"/> value.</returns>
    public static dBw Parse(string a_StringToParse, NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider)
    {
      dBw result;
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

      if (!(a_RHS is dBw))
      {
        // The failure is logged before the exception leaves CompareTo.
        ArgumentException e = new ArgumentException("Given object is not a dBw.");
        Log.Error("Throwing ArgumentException in CompareTo().", e);
        throw e;
      }

      dBw rightdBw = (dBw)a_RHS;

      // Equality here goes through ComparisonHelper.Equal, not through the == operator of this
      // struct, so the two tolerances need not agree.
      if (ComparisonHelper.Equal(this.Value, rightdBw.Value))
        return 0;
      if (this.Value < rightdBw.Value)
        return -1;
      if (this.Value > rightdBw.Value)
        return 1;

      // Reached only when neither ordering test holds and Equal did not report equality, as with a
      // NaN operand.
      return this.Value.CompareTo(rightdBw.Value);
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
    /// Converts the <see cref="dBw"/> value of the current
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
      // Fully qualified because the struct's own static Convert methods would otherwise be picked
      // up by name. This holds for every System.Convert call below.
      return System.Convert.GetTypeCode(Value);
    }

    /// <see cref="IConvertible.ToSByte(IFormatProvider)" />
    sbyte IConvertible.ToSByte(IFormatProvider a_FormatProvider)
    {
      // In the integer conversions below, the provider is ignored. Values are rounded with ties to
      // even, and NaN or out-of-range values throw OverflowException.
      return System.Convert.ToSByte(Value);
    }

    /// <see cref="IConvertible.ToInt16(IFormatProvider)" />
    short IConvertible.ToInt16(IFormatProvider a_FormatProvider)
    {
      return System.Convert.ToInt16(Value);
    }

    /// <see cref="IConvertible.ToInt32(IFormatProvider)" />
    int IConvertible.ToInt32(IFormatProvider a_FormatProvider)
    {
      return System.Convert.ToInt32(Value);
    }

    /// <see cref="IConvertible.ToInt64(IFormatProvider)" />
    long IConvertible.ToInt64(IFormatProvider a_FormatProvider)
    {
      return System.Convert.ToInt64(Value);
    }

    /// <see cref="IConvertible.ToByte(IFormatProvider)" />
    byte IConvertible.ToByte(IFormatProvider a_FormatProvider)
    {
      return System.Convert.ToByte(Value);
    }

    /// <see cref="IConvertible.ToUInt16(IFormatProvider)" />
    ushort IConvertible.ToUInt16(IFormatProvider a_FormatProvider)
    {
      return System.Convert.ToUInt16(Value);
    }

    /// <see cref="IConvertible.ToUInt32(IFormatProvider)" />
    uint IConvertible.ToUInt32(IFormatProvider a_FormatProvider)
    {
      return System.Convert.ToUInt32(Value);
    }

    /// <see cref="IConvertible.ToUInt64(IFormatProvider)" />
    ulong IConvertible.ToUInt64(IFormatProvider a_FormatProvider)
    {
      return System.Convert.ToUInt64(Value);
    }

    /// <see cref="IConvertible.ToSingle(IFormatProvider)" />
    float IConvertible.ToSingle(IFormatProvider a_FormatProvider)
    {
      return System.Convert.ToSingle(Value);
    }

    /// <see cref="IConvertible.ToDouble(IFormatProvider)" />
    double IConvertible.ToDouble(IFormatProvider a_FormatProvider)
    {
      return System.Convert.ToDouble(Value);
    }

    /// <see cref="IConvertible.ToDecimal(IFormatProvider)" />
    decimal IConvertible.ToDecimal(IFormatProvider a_FormatProvider)
    {
      // Throws OverflowException for NaN, infinity, or magnitudes beyond the decimal range.
      return System.Convert.ToDecimal(Value);
    }

    /// <see cref="IConvertible.ToBoolean(IFormatProvider)" />
    bool IConvertible.ToBoolean(IFormatProvider a_FormatProvider)
    {
      // Any nonzero Value, NaN included, gives true.
      return System.Convert.ToBoolean(Value);
    }

    /// <see cref="IConvertible.ToChar(IFormatProvider)" />
    char IConvertible.ToChar(IFormatProvider a_FormatProvider)
    {
      // Convert.ToChar(double) always throws InvalidCastException.
      return System.Convert.ToChar(Value);
    }

    /// <see cref="IConvertible.ToDateTime(IFormatProvider)" />
    DateTime IConvertible.ToDateTime(IFormatProvider a_FormatProvider)
    {
      // Convert.ToDateTime(double) always throws InvalidCastException.
      return System.Convert.ToDateTime(Value);
    }

    /// <see cref="IConvertible.ToType(Type, IFormatProvider)" />
    object IConvertible.ToType(Type a_ConversionType, IFormatProvider a_FormatProvider)
    {
      return ConversionHelper.ToType(this, a_ConversionType, a_FormatProvider);
    }
    #endregion
  }

} // end namespace LibCore.Units
