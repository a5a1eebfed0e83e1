using System;
using System.Globalization;
using LibCore.Helpers;

namespace LibCore.Units
{
  /// <summary>
  /// Value type holding a level in decibels as a plain double. The default instance is 0 dB, and
  /// every operator below works on the raw number with no unit rescaling.
  /// </summary>
  [Serializable]
  [System.ComponentModel.TypeConverterAttribute(typeof(UnitConverter))]
  public struct dB : IComparable, IFormattable, IConvertible
  {
    /// <summary>
    ///  Largest finite value of the dB
    /// </summary>
    public const double MaxValue = Double.MaxValue;

    /// <summary>
    ///  Smallest finite value of the dB
    /// </summary>
    public const double MinValue = Double.MinValue;

    /// <summary>
    ///  Defines the dB value that is not a number (NaN).
    /// </summary>
    public const double NaN = Double.NaN;

    /// <summary>
    ///  The value of the current unit
    /// </summary>
    public Double Value;


    public dB(Watt a_Power1, Watt a_Power2)
    {
      // Power ratio in decibels, for example 2 W over 1 W gives about 3.01 and 100 W over 1 W
      // gives 20. A zero numerator gives negative infinity, a zero denominator gives positive
      // infinity, and a negative ratio or 0/0 gives NaN.
      Value = 10 * Math.Log10(a_Power1.Value / a_Power2.Value);
    }

    /// <summary>
    ///  Implicit convert from a double value to a dB
    /// </summary>
    public static implicit operator dB(Double a_Value)
    {
      dB db;
      db.Value = a_Value;
      return db;
    }

    /// <summary>
    ///  Explicit convert from a dBµ value to a dB
    /// </summary>
    public static explicit operator dB(dBµ a_Value)
    {
      dB db;
      // The number is copied unchanged, with no offset between the two scales.
      db.Value = a_Value.Value;
      return db;
    }

    /// <summary>
    ///  Explicit convert from a dBi value to a dB
    /// </summary>
    public static explicit operator dB(dBi a_Value)
    {
      dB db;
      db.Value = a_Value.Value;
      return db;
    }

    /// <summary>
    ///  Explicit convert from a dBd value to a dB
    /// </summary>
    public static explicit operator dB(dBd a_Value)
    {
      dB db;
      db.Value = a_Value.Value;
      return db;
    }

    /// <summary>
    ///  Explicit convert from a dBm value to a dB
    /// </summary>
    public static explicit operator dB(dBm a_Value)
    {
      // Goes through double, so the dBm number is kept as is with no reference-level shift.
      return (dB) (Double) a_Value.Value;
    }

    /// <summary>
    ///  Explicit convert from a dB value to a double
    /// </summary>
    public static explicit operator Double(dB a_Value)
    {
      return a_Value.Value;
    }

    /// <summary>
    ///  Explicit convert from a dB value to a float
    /// </summary>
    public static explicit operator float(dB a_Value)
    {
      return (float) a_Value.Value;
    }

    /// <summary>
    ///  Returns whether the unit is not a number.
    /// </summary>
    public Boolean IsNaN()
    {
      return Double.IsNaN(Value);
    }

    /// <summary>
    ///  Returns whether the unit is infinity.
    /// </summary>
    public Boolean IsInfinity()
    {
      return Double.IsInfinity(Value);
    }

    /// <summary>
    ///  Returns whether the unit is negative infinity.
    /// </summary>
    public Boolean IsNegativeInfinity()
    {
      return Double.IsNegativeInfinity(Value);
    }

    /// <summary>
    ///  Returns whether the unit is positive infinity.
    /// </summary>
    public Boolean IsPositiveInfinity()
    {
      return Double.IsPositiveInfinity(Value);
    }

    #region Basic Math

    /// <summary>
    ///  Checks if both units have the same value
    /// </summary>
    public static Boolean operator ==(dB a_LHS, dB a_RHS)
    {
      // Absolute tolerance of 1e-12. NaN is never equal to anything, and two equal infinities are
      // matched exactly before the tolerance test.
      return a_LHS.Value == a_RHS.Value || Math.Abs(a_LHS.Value - a_RHS.Value) <= 1e-12;
    }

    /// <summary>
    ///  Checks if both units have different values
    /// </summary>
    public static Boolean operator !=(dB a_LHS, dB a_RHS)
    {
      // Defined through the tolerant ==, so NaN values are always unequal.
      return !(a_LHS == a_RHS);
    }

    /// <summary>
    ///  Checks if the first unit is greater than the second one.
    /// </summary>
    public static Boolean operator >(dB a_LHS, dB a_RHS)
    {
      // Ordering is exact, so for values within 1e-12 of each other both a == b and a > b can be
      // true.
      return a_LHS.Value > a_RHS.Value;
    }

    /// <summary>
    ///  Checks if the first unit is less than the second one.
    /// </summary>
    public static Boolean operator <(dB a_LHS, dB a_RHS)
    {
      return a_LHS.Value < a_RHS.Value;
    }

    /// <summary>
    ///  Checks if the first unit is greater or equal to the second one.
    /// </summary>
    public static Boolean operator >=(dB a_LHS, dB a_RHS)
    {
      return a_LHS.Value >= a_RHS.Value;
    }

    /// <summary>
    ///  Checks if the first unit is less or equal to the second one.
    /// </summary>
    public static Boolean operator <=(dB a_LHS, dB a_RHS)
    {
      return a_LHS.Value <= a_RHS.Value;
    }

    /// <summary>
    ///  Adds both dB units.
    /// </summary>
    public static dB operator +(dB a_LHS, dB a_RHS)
    {
      dB db;
      db.Value = a_LHS.Value + a_RHS.Value;
      return db;
    }

    /// <summary>
    ///  Difference between both dB units.
    /// </summary>
    public static dB operator -(dB a_LHS, dB a_RHS)
    {
      dB db;
      db.Value = a_LHS.Value - a_RHS.Value;
      return db;
    }

    /// <summary>
    ///  Difference between a dB and a dBm unit.
    /// </summary>
    public static dB operator -(dB a_LHS, dBm a_RHS)
    {
      dB db;
      // Subtracts the raw numbers and returns a plain dB, e.g. 30 dB minus 10 dBm gives 20 dB.
      db.Value = a_LHS.Value - a_RHS.Value;
      return db;
    }

    /// <summary>
    ///  Difference between a dBm and a dB unit.
    /// </summary>
    public static dB operator -(dBm a_LHS, dB a_RHS)
    {
      dB db;
      db.Value = a_LHS.Value - a_RHS.Value;
      return db;
    }


    /// <summary>
    ///  Multiplies both dB units.
    /// </summary>
    public static dB operator *(dB a_LHS, dB a_RHS)
    {
      dB db;
      // Multiplies the stored numbers directly rather than treating them as levels.
      db.Value = a_LHS.Value * a_RHS.Value;
      return db;
    }

    /// <summary>
    ///  Divides both dB units.
    /// </summary>
    public static dB operator /(dB a_LHS, dB a_RHS)
    {
      dB db;
      db.Value = a_LHS.Value / a_RHS.Value;
      return db;
    }

    /// <summary>
    ///  Positive value of a dB.
    /// </summary>
    public static dB operator +(dB a_RHS)
    {
      a_RHS.Value = a_RHS.Value;
      return a_RHS;
    }

    /// <summary>
    ///  Negated value of a dB
    /// </summary>
    public static dB operator -(dB a_RHS)
    {
      a_RHS.Value = -a_RHS.Value;
      return a_RHS;
    }

    /// <summary>
    ///  Adds one to the dB value
    /// </summary>
    public static dB operator ++(dB a_RHS)
    {
      // Steps the level by exactly 1 dB.
      a_RHS.Value = a_RHS.Value + 1;
      return a_RHS;
    }

    /// <summary>
    ///  Subs one from the dB value
    /// </summary>
    public static dB operator --(dB a_RHS)
    {
      a_RHS.Value = a_RHS.Value - 1;
      return a_RHS;
    }

    #endregion

    public override bool Equals(object a_RHS)
    {
      if (a_RHS == null)
      {
        return false;
      }

      if (!(a_RHS is dB))
      {
        return false;
      }

      // Uses the tolerant ==, so Equals also treats values within 1e-12 as equal.
      return this == (dB) a_RHS;
    }

    public override string ToString()
    {
      if (Double.IsNaN(Value))
      {
        // NaN formats as an empty string rather than "NaN".
        return String.Empty;
      }

      // The number uses current-culture formatting, followed by a space and the dB unit string.
      return Value + " " + UnitStrings.Table[(int)UnitStringTableIndex.dB];
    }

    /// <summary>
    ///  Parses a dB unit from a string.
    /// </summary>
    public static dB Parse(String a_StringToParse)
    {
      // A null argument throws here.
      a_StringToParse = a_StringToParse.Trim();

      // Suffixes are tested in this order and the first match wins. If one unit string ends with
      // another, the order decides which parser runs.
      if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Decibel]) ||
          a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.dB]))
      {
        string us = UnitStrings.RemoveUnitString(a_StringToParse);
        dB db2 = new dB();
        // Parsed with the current culture.
        db2.Value = Double.Parse(us);
        return db2;
      }
      else if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.dBd]))
      {
        dBd d = dBd.Parse(a_StringToParse);
        return (dB) d;
      }
      else if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.dBi]))
      {
        dBi i = dBi.Parse(a_StringToParse);
        return (dB) i;
      }
      else if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.dBm]))
      {
        dBm m = dBm.Parse(a_StringToParse);
        return (dB) m;
      }
      else if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.dBµ]))
      {
        dBµ dBµ = dBµ.Parse(a_StringToParse);
        return (dB) dBµ;
      }
      else
      {
        dB db;
        // No known suffix, so the text must be a bare number or this throws.
        db.Value = Double.Parse(a_StringToParse);
        return db;
      }
    }

    /// <summary>
    ///  Parses a dB unit from a string by using the given format provider.
    /// </summary>
    public static dB Parse(String a_StringToParse, IFormatProvider a_FormatProvider)
    {
      dB db;
      // Unlike the one-argument overload, these overloads do not remove unit suffixes.
      db.Value = Double.Parse(a_StringToParse, a_FormatProvider);
      return db;
    }

    /// <summary>
    ///  Parses a dB unit from a string by using the given number style.
    /// </summary>
    public static dB Parse(String a_StringToParse, NumberStyles a_NumberStyles)
    {
      dB db;
      db.Value = Double.Parse(a_StringToParse, a_NumberStyles);
      return db;
    }

    /// <summary>
    ///  Parses a dB unit from a string by using the given number style and format provider.
    /// </summary>
    public static dB Parse(String a_StringToParse, NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider)
    {
      dB db;
      db.Value = Double.Parse(a_StringToParse, a_NumberStyles, a_FormatProvider);
      return db;
    }

    /// <summary>
    ///  Implementation of the CompareTo function.
    /// </summary>
    public int CompareTo(object a_RHS)
    {
      if (a_RHS == null)
      {
        // Null sorts before any dB value.
        return 1;
      }

      if (!(a_RHS is dB))
      {
        ArgumentException ae = new ArgumentException("Given object is not a dB.");
        Log.Error("Throwing ArgumentException in CompareTo().", ae);
        throw ae;
      }

      dB db = (dB) a_RHS;

      // Checked before the ordering tests so values the helper treats as equal return 0.
      if (ComparisonHelper.Equal(Value, db.Value))
      {
        return 0;
      }

      if (Value < db.Value)
      {
        return -1;
      }

      if (Value > db.Value)
      {
        return 1;
      }

      // Reached only when neither ordering test holds and the helper reported no equality, as
      // happens when a value is NaN.
      return Value.CompareTo(db.Value);
    }

    /// <summary>
    ///  Implementation of the ToString function.
    /// </summary>
    public string ToString(string a_Format, IFormatProvider a_FormatProvider)
    {
      if (Double.IsNaN(Value))
      {
        return String.Empty;
      }

      // Formats only the number, without the unit suffix.
      return Value.ToString(a_Format, a_FormatProvider);
    }

    /// <summary>
    ///  Implementation of the ToString function.
    /// </summary>
    public string ToString(string a_Format)
    {
      if (Double.IsNaN(Value))
      {
        return String.Empty;
      }

      return Value.ToString(a_Format);
    }

    /// <summary>
    ///  Implementation of the ToString function.
    /// </summary>
    public string ToString(IFormatProvider a_FormatProvider)
    {
      // The provider is ignored, and the output carries the unit suffix, unlike the formatted
      // overloads.
      return ToString();
    }

    /// <summary>
    ///  Implementation of the GetTypeCode function.
    /// </summary>
    public TypeCode GetTypeCode()
    {
      // Always reports the type code of the underlying double.
      return Convert.GetTypeCode(Value);
    }

    #region System Interface Implementation

    sbyte IConvertible.ToSByte(IFormatProvider a_FormatProvider)
    {
      // Integer conversions round to the nearest even integer and throw OverflowException when out
      // of range. The provider is ignored.
      return Convert.ToSByte(Value);
    }

    short IConvertible.ToInt16(IFormatProvider a_FormatProvider)
    {
      return Convert.ToInt16(Value);
    }

    int IConvertible.ToInt32(IFormatProvider a_FormatProvider)
    {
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
      // Any nonzero value, including NaN, converts to true.
      return Convert.ToBoolean(Value);
    }

    char IConvertible.ToChar(IFormatProvider a_FormatProvider)
    {
      // Convert rejects double-to-char and double-to-DateTime with InvalidCastException.
      return Convert.ToChar(Value);
    }

    DateTime IConvertible.ToDateTime(IFormatProvider a_FormatProvider)
    {
      return Convert.ToDateTime(Value);
    }

    object IConvertible.ToType(Type a_ConversionType, IFormatProvider a_FormatProvider)
    {
      return ConversionHelper.ToType(this, a_ConversionType, a_FormatProvider);
    }

    #endregion
  }
}
