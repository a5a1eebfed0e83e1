using System;
using System.Globalization;

namespace LibCore.Units
{
  /// <summary>
  /// Class that defines a voltage.
  /// </summary>
  [Serializable]
  [System.ComponentModel.TypeConverter(typeof(UnitConverter))]
  public struct Volt : IComparable, IFormattable, IConvertible
  {
    #region Public Constants
    /// <summary>
    /// Public field containing the maximum value for Volt.
    /// </summary>
    public const double MaxValue = System.Double.MaxValue;
    /// <summary>
    /// Public field containing the minimum value for Volt.
    /// </summary>
    public const double MinValue = System.Double.MinValue;
    /// <summary>
    /// Public field containing the Not a Number value for Volt.
    /// </summary>
    public const double NaN = System.Double.NaN;
    #endregion

    #region Public Variables
    /// <summary>
    /// The volt value.
    /// </summary>
    public double Value;
    #endregion

    #region Operators
    /// <summary>
    /// Defines an implicit conversion of a double to an Volt.
    /// </summary>
    /// <param name="a_Value">The double value.</param>
    /// <returns>A Volt value.</returns>
    public static implicit operator Volt(double a_Value)
    {
      // Any double is accepted, including NaN and the infinities, without checks.
      Volt lhs;
      lhs.Value = a_Value;
      return lhs;
    }

    /// <summary>
    /// Explicit conversion of an Volt to a double.
    /// </summary>
    /// <param name="a_Value">The Volt value to convert.</param>
    /// <returns>The double value.</returns>
    public static explicit operator double(Volt a_Value)
    {
      return a_Value.Value;
    }

    /// <summary>
    /// Explicit conversion of an Volt to a float.
    /// </summary>
    /// <param name="a_Value">The Volt value to convert.</param>
    /// <returns>The float value.</returns>
    public static explicit operator float(Volt a_Value)
    {
      // Magnitudes beyond the float range become infinity, and precision drops to about 7 digits.
      return (float)a_Value.Value;
    }

    /// <summary>
    /// Explicit conversion of an Microvolt to a Volt.
    /// </summary>
    /// <param name="a_Value">The Microvolt value to convert.</param>
    /// <returns>A Volt value.</returns>
    public static explicit operator Volt(Microvolt a_Value)
    {
      Volt lhs;
      // Microvolts scale by 1e-6, so 2500 µV becomes 0.0025 V.
      lhs.Value = a_Value.Value*1e-6;
      return lhs;
    }

    /// <summary>
    /// Explicit conversion of an Millivolt to a Volt.
    /// </summary>
    /// <param name="a_Value">The Millivolt value to convert.</param>
    /// <returns>A Volt value.</returns>
    public static explicit operator Volt(Millivolt a_Value)
    {
      Volt lhs;
      // Millivolts scale by 1e-3, so 1500 mV becomes 1.5 V.
      lhs.Value = a_Value.Value*1e-3;
      return lhs;
    }

    /// <summary>
    /// Explicit conversion of an Milliwatt to a Volt.
    /// </summary>
    /// <param name="a_Value">The Milliwatt value to convert.</param>
    /// <returns>A Volt value.</returns>
    public static explicit operator Volt(Milliwatt a_Value)
    {
      // The value is first cast to Microvolt, and that result is scaled as microvolts by the
      // Microvolt conversion above. The same two steps apply to Watt, Kilowatt and Megawatt.
      return (Volt)((Microvolt)a_Value);
    }

    /// <summary>
    /// Explicit conversion of an Watt to a Volt.
    /// </summary>
    /// <param name="a_Value">The Watt value to convert.</param>
    /// <returns>A Volt value.</returns>
    public static explicit operator Volt(Watt a_Value)
    {
      return (Volt)((Microvolt)a_Value);
    }

    /// <summary>
    /// Explicit conversion of an Kilowatt to a Volt.
    /// </summary>
    /// <param name="a_Value">The Kilowatt value to convert.</param>
    /// <returns>A Volt value.</returns>
    public static explicit operator Volt(Kilowatt a_Value)
    {
      return (Volt)((Microvolt)a_Value);
    }

    /// <summary>
    /// Explicit conversion of an Megawatt to a Volt.
    /// </summary>
    /// <param name="a_Value">The Megawatt value to convert.</param>
    /// <returns>A Volt value.</returns>
    public static explicit operator Volt(Megawatt a_Value)
    {
      return (Volt)((Microvolt)a_Value);
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Determines whether the current value is NaN.
    /// </summary>
    /// <returns>True if current value is NaN, otherwise false.</returns>
    public bool IsNaN()
    {
      return Double.IsNaN(this.Value);
    }

    /// <summary>
    /// Determines whether current value is infinity.
    /// </summary>
    /// <returns>True if current value is infinity, otherwise false.</returns>
    public bool IsInfinity()
    {
      return Double.IsInfinity(this.Value);
    }

    /// <summary>
    /// Determines whether current value is negative infinity.
    /// </summary>
    /// <returns>True if current value is negative infinity, otherwise false.</returns>
    public bool IsNegativeInfinity()
    {
      return Double.IsNegativeInfinity(this.Value);
    }

    /// <summary>
    /// Determines whether current value is positive infinity.
    /// </summary>
    /// <returns>True if current value is positive infinity, otherwise false.</returns>
    public bool IsPositiveInfinity()
    {
      return Double.IsPositiveInfinity(this.Value);
    }
    #endregion

    #region Overloading Operators (=, !=, <, >, <=, >=, +, -, *, /, +, -, ++, --)
    /// <summary>
    /// Checks equality of two Volts.
    /// </summary>
    /// <param name="a_LHS">The left volt.</param>
    /// <param name="a_RHS">The right volt.</param>
    /// <returns>True if both are equal, false otherwise.</returns>
    public static bool operator ==(Volt a_LHS, Volt a_RHS)
    {
      // Equality uses an absolute tolerance of 1e-12 V, whatever the size of the values. So 1.0
      // and 1.0 + 5e-13 are equal, and so are 1e-13 and 9e-13. A NaN on either side makes the
      // difference NaN, so the test fails and == returns false even for two NaNs.
      if (Math.Abs(a_LHS.Value-a_RHS.Value) < 1e-12)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Checks inequality of two Volts.
    /// </summary>
    /// <param name="a_LHS">The left volt.</param>
    /// <param name="a_RHS">The right volt.</param>
    /// <returns>True if both aren't equal, false otherwise.</returns>
    public static bool operator !=(Volt a_LHS, Volt a_RHS)
    {
      return !(a_LHS == a_RHS);
    }

    /// <summary>
    /// Checks if left Volt is greater than right Volt.
    /// </summary>
    /// <param name="a_LHS">The left volt.</param>
    /// <param name="a_RHS">The right volt.</param>
    /// <returns>True if left Volt is greater than right Volt, false otherwise.</returns>
    public static bool operator >(Volt a_LHS, Volt a_RHS)
    {
      // This has no tolerance. With values 5e-13 apart, a > b and a == b can both be true.
      if (a_LHS.Value > a_RHS.Value)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Checks if left Volt is smaller than right Volt.
    /// </summary>
    /// <param name="a_LHS">The left volt.</param>
    /// <param name="a_RHS">The right volt.</param>
    public static bool operator <(Volt a_LHS, Volt a_RHS)
    {
      if (a_LHS.Value < a_RHS.Value)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Checks if left Volt is greater or equal than right Volt.
    /// </summary>
    /// <param name="a_LHS">The left volt.</param>
    /// <param name="a_RHS">The right volt.</param>
    public static bool operator >=(Volt a_LHS, Volt a_RHS)
    {
      // This compares exactly, and any NaN operand makes it false.
      return a_LHS.Value >= a_RHS.Value;
    }

    /// <summary>
    /// Checks if left Volt is smaller or equal than right Volt.
    /// </summary>
    /// <param name="a_LHS">The left volt.</param>
    /// <param name="a_RHS">The right volt.</param>
    public static bool operator <=(Volt a_LHS, Volt a_RHS)
    {
      return a_LHS.Value <= a_RHS.Value;
    }

    /// <summary>
    /// Adds two Volts.
    /// </summary>
    /// <param name="a_LHS">The left volt.</param>
    /// <param name="a_RHS">The right volt.</param>
    /// <returns>A Volt that contains the sum of the two Volts.</returns>
    public static Volt operator +(Volt a_LHS, Volt a_RHS)
    {
      Volt result;
      // No overflow check is made; sums past double.MaxValue become infinity.
      result.Value = a_LHS.Value+a_RHS.Value;
      return result;
    }

    /// <summary>
    /// Subtracts two Volts.
    /// </summary>
    /// <param name="a_LHS">The left volt.</param>
    /// <param name="a_RHS">The right volt.</param>
    /// <returns>A Volt that contains the difference of the two Volts.</returns>
    public static Volt operator -(Volt a_LHS, Volt a_RHS)
    {
      Volt result;
      result.Value = a_LHS.Value-a_RHS.Value;
      return result;
    }

    /// <summary>
    /// Multiplication of two Volts.
    /// </summary>
    /// <param name="a_LHS">The left volt.</param>
    /// <param name="a_RHS">The right volt.</param>
    /// <returns>A Volt that contains the multiplication of the two Volts.</returns>
    public static Volt operator *(Volt a_LHS, Volt a_RHS)
    {
      Volt result;
      // The product keeps the Volt type, because no unit is tracked for the result.
      result.Value = a_LHS.Value*a_RHS.Value;
      return result;
    }

    /// <summary>
    /// Division of two Volts.
    /// </summary>
    /// <param name="a_LHS">The left volt.</param>
    /// <param name="a_RHS">The right volt.</param>
    /// <returns>A Volt that contains the division of the two Volts.</returns>
    public static Volt operator /(Volt a_LHS, Volt a_RHS)
    {
      Volt result;
      // Division by zero does not throw. It gives positive or negative infinity, or NaN for 0/0.
      result.Value = a_LHS.Value/a_RHS.Value;
      return result;
    }

    /// <summary>
    /// Unary plus sign.
    /// </summary>
    /// <param name="a_RHS">The volt.</param>
    /// <returns>A Volt that contains the +Volt.</returns>
    public static Volt operator +(Volt a_RHS)
    {
      a_RHS.Value = +a_RHS.Value;
      return a_RHS;
    }

    /// <summary>
    /// Unary minus sign.
    /// </summary>
    /// <param name="a_RHS">The volt.</param>
    /// <returns>A Volt that contains the -Volt.</returns>
    public static Volt operator -(Volt a_RHS)
    {
      // Negating 0 yields -0, which still compares equal to 0.
      a_RHS.Value = -a_RHS.Value;
      return a_RHS;
    }

    /// <summary>
    /// Increment operator.
    /// </summary>
    /// <param name="a_RHS">The volt.</param>
    /// <returns>A Volt that is incremented by 1.</returns>
    public static Volt operator ++(Volt a_RHS)
    {
      // The change is one volt, applied to a copy, so the operand passed in is not modified.
      a_RHS.Value = a_RHS.Value+1;
      return a_RHS;
    }

    /// <summary>
    /// Decrement operator.
    /// </summary>
    /// <param name="a_RHS">The volt.</param>
    /// <returns>A Volt that is decremented by 1.</returns>
    public static Volt operator --(Volt a_RHS)
    {
      // The change is one volt, applied to a copy.
      a_RHS.Value = a_RHS.Value-1;
      return a_RHS;
    }
    #endregion

    #region Overloading Equals
    /// <summary>
    /// Checks whether the given object is equal to this Volt.
    /// </summary>
    /// <param name="a_RHS">The object to compare with this Volt.</param>
    /// <returns>True if both are equal, false otherwise.</returns>
    public override bool Equals(object a_RHS)
    {
      if (a_RHS == null)
      {
        return false;
      }

      // Only a boxed Volt can match. A boxed double returns false even though double converts
      // implicitly to Volt.
      if (!(a_RHS is Volt))
      {
        return false;
      }
      Volt lhs = (Volt)a_RHS;

      // This compares exactly, without the tolerance used by ==. Two Volts 5e-13 apart are == but
      // not Equals. NaN is never Equals to anything, itself included.
      return (Value == lhs.Value);
    }
    #endregion

    #region Overloading ToString
    /// <summary>
    /// Converts this value to a displayable value.
    /// </summary>
    /// <returns>The displayable value.</returns>
    public override string ToString()
    {
      // NaN formats as an empty string rather than as "NaN".
      if (Double.IsNaN(this.Value))
      {
        return string.Empty;
      }
      // The number uses the current culture. Table[21] is also one of the suffixes Parse accepts
      // for plain volts.
      return this.Value.ToString()+" "+UnitStrings.Table[21];
    }
    #endregion

    #region String Parsing
    /// <summary>
    /// Converts a string like 5uV to Volt.
    /// </summary>
    /// <param name="a_StringToParse">The string that contains the Volt.</param>
    /// <returns>An Volt containing the value from the string.</returns>
    public static Volt Parse(String a_StringToParse)
    {
      String t_ValueString;
      // Trim comes first so that trailing whitespace does not stop the suffix tests from finding
      // the unit at the very end. A null argument throws here.
      a_StringToParse = a_StringToParse.Trim();

      // microvolt
      if (a_StringToParse.EndsWith(UnitStrings.Table[14])
         || a_StringToParse.EndsWith(UnitStrings.Table[15]))
      {
        Microvolt temp = Microvolt.Parse(a_StringToParse);
        return (Volt)temp;
      }
      // millivolt
      if (a_StringToParse.EndsWith(UnitStrings.Table[18])
         || a_StringToParse.EndsWith(UnitStrings.Table[19]))
      {
        Millivolt temp = Millivolt.Parse(a_StringToParse);
        return (Volt)temp;
      }
      // volt
      if (a_StringToParse.EndsWith(UnitStrings.Table[20])
         || a_StringToParse.EndsWith(UnitStrings.Table[21]))
      {
        // The volt branch strips the unit and parses the rest itself; every other unit is parsed
        // by its own type and then cast.
        t_ValueString = UnitStrings.RemoveUnitString(a_StringToParse);
        Volt l_Parsed_Volt;
        l_Parsed_Volt.Value = double.Parse(t_ValueString);
        return l_Parsed_Volt;
      }
      // milliwatt
      if (a_StringToParse.EndsWith(UnitStrings.Table[51])
         || a_StringToParse.EndsWith(UnitStrings.Table[52]))
      {
        Milliwatt temp = Milliwatt.Parse(a_StringToParse);
        return (Volt)temp;
      }
      // watt
      if (a_StringToParse.EndsWith(UnitStrings.Table[53])
         || a_StringToParse.EndsWith(UnitStrings.Table[54]))
      {
        Watt temp = Watt.Parse(a_StringToParse);
        return (Volt)temp;
      }
      // kilowatt
      if (a_StringToParse.EndsWith(UnitStrings.Table[55])
         || a_StringToParse.EndsWith(UnitStrings.Table[56]))
      {
        Kilowatt temp = Kilowatt.Parse(a_StringToParse);
        return (Volt)temp;
      }
      // megawatt
      if (a_StringToParse.EndsWith(UnitStrings.Table[57])
         || a_StringToParse.EndsWith(UnitStrings.Table[58]))
      {
        Megawatt temp = Megawatt.Parse(a_StringToParse);
        return (Volt)temp;
      }

      // no unit
      {
        Volt l_Parsed_Volt;
        // Text with no known suffix is parsed as a bare number in the current culture, and
        // anything else throws from double.Parse.
        l_Parsed_Volt.Value = double.Parse(a_StringToParse);
        return l_Parsed_Volt;
      }
    }

    /// <summary>
    /// Converts a string to Volt, using given format provider.
    /// </summary>
    /// <param name="a_StringToParse">The string that contains the Volt.</param>
    /// <param name="a_FormatProvider">The format provider.</param>
    /// <returns>An Volt containing the value from the string.</returns>
    public static Volt Parse(String a_StringToParse, System.IFormatProvider a_FormatProvider)
    {
      Volt l_Parsed_Volt;
      // This overload does not look at unit suffixes, so text that carries a unit makes
      // double.Parse throw a FormatException.
      l_Parsed_Volt.Value = double.Parse(a_StringToParse, a_FormatProvider);
      return l_Parsed_Volt;
    }

    /// <summary>
    /// Converts a string to Volt, using given NumberStyles
    /// </summary>
    /// <param name="a_StringToParse">The string that contains the Volt.</param>
    /// <param name="a_NumberStyles">The NumberStyles.</param>
    /// <returns>An Volt containing the value from the string.</returns>
    public static Volt Parse(String a_StringToParse, System.Globalization.NumberStyles a_NumberStyles)
    {
      Volt l_Parsed_Volt;
      // This overload does not look at unit suffixes; the styles apply only to the number.
      l_Parsed_Volt.Value = double.Parse(a_StringToParse, a_NumberStyles);
      return l_Parsed_Volt;
    }

    /// <summary>
    /// Converts a string to Volt, using given format provider and NumberStyles.
    /// </summary>
    /// <param name="a_StringToParse">The string that contains the Volt.</param>
    /// <param name="a_NumberStyles">The NumberStyles.</param>
    /// <param name="a_FormatProvider">The format provider.</param>
    /// <returns>An Volt containing the value from the string.</returns>
    public static Volt Parse(String a_StringToParse, System.Globalization.NumberStyles a_NumberStyles, System.IFormatProvider a_FormatProvider)
    {
      Volt l_Parsed_Volt;
      l_Parsed_Volt.Value = double.Parse(a_StringToParse, a_NumberStyles, a_FormatProvider);
      return l_Parsed_Volt;
    }
    #endregion

    #region IComparable Member
    /// <param name="a_RHS">The object to compare with.</param>
    /// <returns>0 if equal, -1 if this is smaller, 1 if this is greater than given object.</returns>
    /// <exception cref="System.ArgumentException">Thrown if given object is not a Volt.</exception>
    public int CompareTo(object a_RHS)
    {
      // A null argument sorts before every Volt.
      if (a_RHS == null)
      {
        return 1;
      }
      if (!(a_RHS is Volt))
      {
        ArgumentException t_argEx = new ArgumentException("Given object is not a Volt.");
        Log.Error("Throwing ArgumentException in CompareTo().", t_argEx);
        throw t_argEx;
      }
      Volt l_RHS = (Volt)a_RHS;
      // Equal values return 0 before the ordering tests below, so the last branch further down is
      // reached only when neither < nor > holds.
      if (LibCore.Helpers.ComparisonHelper.Equal(Value, l_RHS.Value))
      {
        return 0;
      }
      else
      {
        if (Value < l_RHS.Value)
        {
          return -1;
        }
        else
        {
          if (Value > l_RHS.Value)
          {
            return 1;
          }
          else
          {
            // For doubles, neither < nor > holding means at least one value is NaN. NaN is ordered
            // before every other value and equal to another NaN, as double.CompareTo does.
            return Value.CompareTo(l_RHS.Value);
          }
        }
      }
    }

    #endregion

    #region IFormattable
    /// <summary>
    /// Formats the value using the given format and given format provider.
    /// </summary>
    /// <param name="a_Format">Format string for double value.</param>
    /// <param name="a_FormatProvider">Format provider for double value.</param>
    /// <returns>The formatted double value.</returns>
    public String ToString(String a_Format, System.IFormatProvider a_FormatProvider)
    {
      if (Double.IsNaN(this.Value))
      {
        return string.Empty;
      }
      // Unlike ToString(), this appends no unit.
      return Value.ToString(a_Format, a_FormatProvider);
    }

    /// <summary>
    /// Formats the value using the given format.
    /// </summary>
    /// <param name="a_Format">Format string for double value.</param>
    /// <returns>The formatted double value.</returns>
    public String ToString(String a_Format)
    {
      if (Double.IsNaN(this.Value))
      {
        return string.Empty;
      }
      // No unit is appended, and the current culture is used.
      return Value.ToString(a_Format);
    }

    /// <summary>
    /// Formats the value using the given format provider.
    /// </summary>
    /// <param name="a_FormatProvider">Format provider for double value.</param>
    /// <returns>The formatted double value.</returns>
    public String ToString(System.IFormatProvider a_FormatProvider)
    {
      // The provider is not used. The output is the same as ToString(), unit included and in the
      // current culture.
      return this.ToString();
    }
    #endregion

    #region IConvertible Members
    /// <summary>
    /// Returns the TypeCode for double value.
    /// </summary>
    /// <returns>The TypeCode for double value.</returns>
    public TypeCode GetTypeCode()
    {
      // The value is a double, so this always yields TypeCode.Double.
      return Convert.GetTypeCode(this.Value);
    }

    sbyte IConvertible.ToSByte(IFormatProvider a_FormatProvider)
    {
      return Convert.ToSByte(this.Value);
    }
    short IConvertible.ToInt16(IFormatProvider a_FormatProvider)
    {
      return Convert.ToInt16(this.Value);
    }
    int IConvertible.ToInt32(IFormatProvider a_FormatProvider)
    {
      // Convert rounds to the nearest integer, with halves to even, so 2.5 becomes 2 and 3.5
      // becomes 4. It throws OverflowException when the value is out of range or NaN. The other
      // integer conversions here follow the same rule.
      return Convert.ToInt32(this.Value);
    }
    long IConvertible.ToInt64(IFormatProvider a_FormatProvider)
    {
      return Convert.ToInt64(this.Value);
    }
    byte IConvertible.ToByte(IFormatProvider a_FormatProvider)
    {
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
      return Convert.ToSingle(this.Value);
    }
    double IConvertible.ToDouble(IFormatProvider a_FormatProvider)
    {
      return Convert.ToDouble(this.Value);
    }
    decimal IConvertible.ToDecimal(IFormatProvider a_FormatProvider)
    {
      return Convert.ToDecimal(this.Value);
    }
    bool IConvertible.ToBoolean(IFormatProvider a_FormatProvider)
    {
      // Any non-zero value gives true, and NaN counts as non-zero.
      return Convert.ToBoolean(this.Value);
    }
    char IConvertible.ToChar(IFormatProvider a_FormatProvider)
    {
      // Convert does not support double to char, so this always throws InvalidCastException.
      return Convert.ToChar(this.Value);
    }
    DateTime IConvertible.ToDateTime(IFormatProvider a_FormatProvider)
    {
      // Convert does not support double to DateTime, so this always throws InvalidCastException.
      return Convert.ToDateTime(this.Value);
    }

    object IConvertible.ToType(Type a_ConversionType, IFormatProvider a_FormatProvider)
    {
      return ConversionHelper.ToType(this, a_ConversionType, a_FormatProvider);
    }
      #endregion

  }
}
