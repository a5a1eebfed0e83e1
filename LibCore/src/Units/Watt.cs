#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

using LibCore.Helpers;

#endregion

namespace LibCore.Units
	{
	/// <summary>
	/// Different unit-conversions needed to work with watt.
	/// </summary>
	[Serializable]
	[TypeConverter (typeof (UnitConverter))]
	public struct Watt : IComparable, IFormattable, IConvertible
		{
		/// <summary>
		/// The maximum value that can be assigned to the watt, scalar.
		/// </summary>
		public const double MaxValue = 1.7976931348623157E+308;

		/// <summary>
		/// The minimum value that can be assigned to the watt, scalar.
		/// </summary>
		public const double MinValue = -1.7976931348623157E+308;

		/// <summary>
		/// Use to set the watt's properties to "nothing".
		/// </summary>
		public const double NaN = Double.NaN;

		/// <summary>
		/// Holds the double value that the watt scalar holds.
		/// </summary>
		public double Value;

		#region Implicit and explicit operators
		/// <summary>
		/// Implicit cast with a double.
		/// </summary>
		/// <param name="a_Value">Double to cast to watt</param>
		/// <returns>Watt</returns>
		public static implicit operator Watt (double a_Value)
			{
			// Leaving the local unassigned compiles only because Value is the struct's sole field.
			// Adding another field makes every such local need that field assigned too.
			Watt l_Watt;

			l_Watt.Value = a_Value;
			return l_Watt;
			}

		/// <summary>
		/// Explicit cast to a Double.
		/// </summary>
		/// <param name="a_Value">Watt to be casted to a Double.</param>
		/// <returns>A Double, containing the value of the Watt.</returns>
		public static explicit operator double (Watt a_Value)
			{
			return a_Value.Value;
			}

		/// <summary>
		/// Explicit cast to a Float.
		/// </summary>
		/// <param name="a_Value">Watt to be casted to a Float.</param>
		/// <returns>A Float, containing the value of the Watt.</returns>
		public static explicit operator float (Watt a_Value)
			{
			// Values beyond the float range become infinity, and precision drops to about seven
			// significant digits.
			return (float) a_Value.Value;
			}

		/// <summary>
		/// Explicit cast to a Watt from a Milliwatt.
		/// </summary>
		/// <param name="a_Value">Milliwatt to be casted to a Watt.</param>
		/// <returns>A Watt, containing the value of the Milliwatt.</returns>
		public static explicit operator Watt (Milliwatt a_Value)
			{
			Watt l_Watt;

			// Example: 250 mW becomes 0.25 W.
			l_Watt.Value = a_Value.Value * 0.001;
			return l_Watt;
			}

		/// <summary>
		/// Explicit cast to a Watt from a Kilowatt.
		/// </summary>
		/// <param name="a_Value">Kilowatt to be casted to a Watt.</param>
		/// <returns>A Watt, containing the value of the Kilowatt.</returns>
		public static explicit operator Watt (Kilowatt a_Value)
			{
			Watt l_Watt;

			l_Watt.Value = a_Value.Value * 1000.0;
			return l_Watt;
			}

		/// <summary>
		/// Explicit cast to a Watt from a Megawatt.
		/// </summary>
		/// <param name="a_Value">Megawatt to be casted to a Watt.</param>
		/// <returns>A Watt, containing the value of the Megawatt.</returns>
		public static explicit operator Watt (Megawatt a_Value)
			{
			Watt l_Watt;

			l_Watt.Value = a_Value.Value * 1000000.0;
			return l_Watt;
			}

		/// <summary>
		/// Explicit cast to an Watt from a dBm.
		/// </summary>
		/// <param name="a_Value">dBm to be casted to a Watt.</param>
		/// <returns>A Watt, containing the value of the dBm.</returns>
		public static explicit operator Watt (dBm a_Value)
			{
			Milliwatt l_Milliwatt;

			// dBm is relative to 1 mW, so the value is computed in milliwatts first. Example: 30
			// dBm gives 10^3 mW, which the Milliwatt cast turns into 1 W. Any finite dBm gives a
			// positive power.
			l_Milliwatt.Value = Math.Pow (10.0, a_Value.Value / 10.0);
			return (Watt) l_Milliwatt;
			}

		/// <summary>
		/// Explicit cast to a Watt from a Microvolt.
		/// </summary>
		/// <param name="a_Value">Microvolt to be casted to a Watt.</param>
		/// <returns>A Watt, containing the value of the Microvolt.</returns>
		public static explicit operator Watt (Microvolt a_Value)
			{
			Watt l_Watt;

			// Squaring makes the sign of the voltage irrelevant. Example: 1 µV gives 10^-13.7 ≈
			// 2.0E-14 W, and 1,000,000 µV gives 10^12 · 10^-13.7 = 10^-1.7 ≈ 0.02 W.
			l_Watt.Value = Math.Pow (a_Value.Value, 2) * Math.Pow (10.0, -13.7);
			return l_Watt;
			}

		/// <summary>
		/// Explicit cast to a Watt from a Millivolt.
		/// </summary>
		/// <param name="a_Value">Millivolt to be casted to a Watt.</param>
		/// <returns>A Watt, containing the value of the Millivolt.</returns>
		public static explicit operator Watt (Millivolt a_Value)
			{
			// This goes through the Microvolt cast so that the 10^-13.7 factor exists in one place
			// only.
			return (Watt) (Microvolt) a_Value;
			}

		/// <summary>
		/// Explicit cast to a Watt from a Volt.
		/// </summary>
		/// <param name="a_Value">Volt to be casted to a Watt.</param>
		/// <returns>A Watt, containing the value of the Volt.</returns>
		public static explicit operator Watt (Volt a_Value)
			{
			// This goes through the Microvolt cast so that the 10^-13.7 factor exists in one place
			// only.
			return (Watt) (Microvolt) a_Value;
			}

		#endregion

		#region Routine Helper Methods

		/// <summary>
		/// Convert from dBµV/m + MHz to Watt.
		/// </summary>
		/// <param name="a_dBµ">dBµ to convert the value from.</param>
		/// <param name="a_Frequency">The frequency the voltage level is referring to.</param>
		/// <returns>The Watt value that corresponds to the dBµV/m conversion.</returns>
		public static Watt Convert (dBµ a_dBµ, Megahertz a_Frequency)
			{
			Watt l_Watt;
			// Power falls with the square of the frequency, which is in MHz. Example: 105.07 dBµ
			// at 1 MHz gives 10^0 / 1 = 1 W, and at 10 MHz gives 0.01 W. A frequency of 0 divides
			// a positive number by zero and yields positive infinity.
			l_Watt.Value = Math.Pow (10.0, (a_dBµ.Value - 105.07) / 10.0) / Math.Pow (a_Frequency.Value, 2.0);
			return l_Watt;
			}

		/// <summary>
		/// Convert from (µV/m) + MHz to Watt.
		/// </summary>
		/// <param name="a_MicrovoltPerMeter">µV/m to convert the value from.</param>
		/// <param name="a_Frequency">The frequency the voltage level is referring to.</param>
		/// <returns>The Watt value that corresponds to the (µV/m) conversion.</returns>
		public static Watt Convert (MicrovoltPerMeter a_MicrovoltPerMeter, Megahertz a_Frequency)
			{
			Watt l_Watt;

			// This matches the dBµ overload when dBµ = 20·log10(µV/m). Example: 100,000 µV/m at 1
			// MHz gives 10^10 / 10^10.507 = 10^-0.507 ≈ 0.311 W. Zero field at zero frequency
			// gives 0/0 = NaN.
			l_Watt.Value = Math.Pow (a_MicrovoltPerMeter.Value / a_Frequency.Value, 2.0) / Math.Pow (10.0, 10.507);
			return l_Watt;
			}

		#endregion Routine Helper Methods

		#region IsNaN, IsInfinity, IsNegativeInfinity and IsPositiveInfinity

		/// <summary>
		/// Returns a value indicating whether the specified number evaluates to 
		/// not a number (NaN).
		/// </summary>
		/// <returns>true if d evaluates to NaN; otherwise, false.</returns>
		public bool IsNaN ()
			{
			return Double.IsNaN (Value);
			}

		/// <summary>
		/// Returns a value indicating whether the specified number evaluates to 
		/// negative or positive infinity.
		/// </summary>
		/// <returns>true if d evaluates to System.Double.NegativeInfinity or System.Double.PositiveInfinity; 
		/// otherwise, false.</returns>
		public bool IsInfinity ()
			{
			return Double.IsInfinity (Value);
			}

		/// <summary>
		/// Returns a value indicating whether the specified number evaluates to 
		/// negative infinity.
		/// </summary>
		/// <returns>true if d evaluates to System.Double.NegativeInfinity; otherwise, false.</returns>
		public bool IsNegativeInfinity ()
			{
			return Double.IsNegativeInfinity (Value);
			}

		/// <summary>
		/// Returns a value indicating whether the specified number evaluates to 
		/// positive infinity.
		/// </summary>
		/// <returns>true if d evaluates to System.Double.PositiveInfinity; otherwise, false.</returns>
		public bool IsPositiveInfinity ()
			{
			return Double.IsPositiveInfinity (Value);
			}
		#endregion

		#region Mathematic operator overloads
		/// <summary>
		/// Compare two numbers using the equals sign.
		/// </summary>
		/// <param name="a_LHS">Left wide of the equals sign.</param>
		/// <param name="a_RHS">Right sign of the equals sign.</param>
		public static bool operator == (Watt a_LHS, Watt a_RHS)
			{
			// Equality allows a difference of 1E-12 of the larger value, so receiver-level powers
			// of 1E-13 and 5E-13 W stay apart. Equals below compares exactly, so a == b can be
			// true while a.Equals(b) is false. NaN is never == anything, including itself.
			return (Math.Abs (a_LHS.Value - a_RHS.Value) <= 1E-12 * Math.Max (Math.Abs (a_LHS.Value), Math.Abs (a_RHS.Value)));
			}

		/// <summary>
		/// Compare two numbers using the NOT equals sign.
		/// </summary>
		/// <param name="a_LHS">Left wide of the equals sign.</param>
		/// <param name="a_RHS">Right sign of the equals sign.</param>
		public static bool operator != (Watt a_LHS, Watt a_RHS)
			{
			return (!(a_LHS == a_RHS));
			}

		/// <summary>
		/// Check whether one number is greater than another.
		/// </summary>
		/// <param name="a_LHS">Left wide of the equals sign.</param>
		/// <param name="a_RHS">Right sign of the equals sign.</param>
		public static bool operator > (Watt a_LHS, Watt a_RHS)
			{
			return (a_LHS.Value > a_RHS.Value);
			}

		/// <summary>
		/// Check whether one number is less than another.
		/// </summary>
		/// <param name="a_LHS">Left wide of the equals sign.</param>
		/// <param name="a_RHS">Right sign of the equals sign.</param>
		public static bool operator < (Watt a_LHS, Watt a_RHS)
			{
			return (a_LHS.Value < a_RHS.Value);
			}

		/// <summary>
		/// Check whether one number is greater than or equal to another.
		/// </summary>
		/// <param name="a_LHS">Left wide of the equals sign.</param>
		/// <param name="a_RHS">Right sign of the equals sign.</param>
		public static bool operator >= (Watt a_LHS, Watt a_RHS)
			{
			return (a_LHS.Value >= a_RHS.Value);
			}

		/// <summary>
		/// Check whether one number is less than or equal to another.
		/// </summary>
		/// <param name="a_LHS">Left wide of the equals sign.</param>
		/// <param name="a_RHS">Right sign of the equals sign.</param>
		public static bool operator <= (Watt a_LHS, Watt a_RHS)
			{
			return (a_LHS.Value <= a_RHS.Value);
			}

		/// <summary>
		/// Add two numbers and get the sum of them.
		/// </summary>
		/// <param name="a_LHS">Left wide of the equals sign.</param>
		/// <param name="a_RHS">Right sign of the equals sign.</param>
		public static Watt operator + (Watt a_LHS, Watt a_RHS)
			{
			Watt l_Watt;

			l_Watt.Value = a_LHS.Value + a_RHS.Value;
			return l_Watt;
			}
		
		/// <summary>
		/// Subtract one number from another.
		/// </summary>
		/// <param name="a_LHS">Left wide of the equals sign.</param>
		/// <param name="a_RHS">Right sign of the equals sign.</param>
		public static Watt operator - (Watt a_LHS, Watt a_RHS)
			{
			Watt l_Watt;

			l_Watt.Value = a_LHS.Value - a_RHS.Value;
			return l_Watt;
			}
		
		/// <summary>
		/// Multiply one number from another.
		/// </summary>
		/// <param name="a_LHS">Left wide of the equals sign.</param>
		/// <param name="a_RHS">Right sign of the equals sign.</param>
		public static Watt operator * (Watt a_LHS, Watt a_RHS)
			{
			Watt l_Watt;

			l_Watt.Value = a_LHS.Value * a_RHS.Value;
			return l_Watt;
			}

		/// <summary>
		/// Divide one number from another.
		/// </summary>
		/// <param name="a_LHS">Left wide of the equals sign.</param>
		/// <param name="a_RHS">Right sign of the equals sign.</param>
		public static Watt operator / (Watt a_LHS, Watt a_RHS)
			{
			Watt l_Watt;

			l_Watt.Value = a_LHS.Value / a_RHS.Value;
			return l_Watt;
			}

		/// <summary>
		/// Unary positive operator overload.
		/// </summary>
		/// <param name="a_RHS">Right hand size of the operator.</param>
		/// <returns>Value of the number to be returned.</returns>
		public static Watt operator + (Watt a_RHS)
			{
			a_RHS.Value = (+a_RHS.Value);
			return a_RHS;
			}

		/// <summary>
		/// Unary negative operator overload.
		/// </summary>
		/// <param name="a_RHS">Right hand size of the operator.</param>
		/// <returns>Negative of the number to be returned.</returns>
		public static Watt operator - (Watt a_RHS)
			{
			a_RHS.Value = (-a_RHS.Value);
			return a_RHS;
			}

		/// <summary>
		/// Increment operator overload.
		/// </summary>
		/// <param name="a_RHS">Right hand size of the operator.</param>
		/// <returns>Incremented number to be returned.</returns>
		public static Watt operator ++ (Watt a_RHS)
			{
			// The parameter is a copy, so changing it leaves the operand untouched, and C# assigns
			// the result back for x++. The step is 1 W.
			a_RHS.Value = (a_RHS.Value + 1.0);
			return a_RHS;
			}

		/// <summary>
		/// Decrement operator overload.
		/// </summary>
		/// <param name="a_RHS">Right hand size of the operator.</param>
		/// <returns>Decremented number to be returned.</returns>
		public static Watt operator -- (Watt a_RHS)
			{
			a_RHS.Value = (a_RHS.Value - 1.0);
			return a_RHS;
			}
		#endregion //Mathematic operator overloads

		#region Equals, ToString, Parse
		/// <summary>
		/// Compare an Watt to another Watt value.
		/// </summary>
		/// <param name="a_RHS">The object to be compared.</param>
		/// <returns>True if the objects are equal, false if they are not.</returns>
		public override bool Equals (object a_RHS)
			{
			if (a_RHS == null)
				return false;

			// A boxed double is not a Watt here, even though double converts implicitly to Watt.
			if (a_RHS is Watt == false)
				return false;

			// This is an exact comparison with no tolerance, unlike operator ==, which allows a
			// difference of 1E-12 of the larger value.
			return (Value == ((Watt) a_RHS).Value);
			}

		/// <summary>
		/// Override the ToString method.
		/// </summary>
		/// <returns>Value of the object in string, with a unit string appended at the end.</returns>
		public override string ToString ()
			{
			// NaN prints as an empty string rather than "NaN" with a unit.
			if (Double.IsNaN (Value))
				{
				return String.Empty;
				}
			else
				return Value.ToString () + " " + UnitStrings.Table[54];
			}

		/// <summary>
		/// Parse a string for an value inside.
		/// </summary>
		/// <param name="a_StringToParse">Unit to be parsed from the string.</param>
		public static Watt Parse (string a_StringToParse)
			{
			// Remove leading and trailing white spaces
			a_StringToParse = a_StringToParse.Trim ();
			// -- Test Milliwatt
			if (a_StringToParse.EndsWith (UnitStrings.Table[51]) || a_StringToParse.EndsWith (UnitStrings.Table[52]))
				{
				// Suffixes are tested in order and the first EndsWith match wins. If one suffix
				// ends with another, the longer one must be tested first.
				Milliwatt l_Milliwatt = Milliwatt.Parse (a_StringToParse);
				return (Watt) l_Milliwatt;
				}
				// -- Test Kilowatt
			else if (a_StringToParse.EndsWith (UnitStrings.Table[55]) || a_StringToParse.EndsWith (UnitStrings.Table[56]))
				{
				Kilowatt l_Kilowatt = Kilowatt.Parse (a_StringToParse);
				return (Watt) l_Kilowatt;
				}
				// -- Test Megawatt
			else if (a_StringToParse.EndsWith (UnitStrings.Table[57]) || a_StringToParse.EndsWith (UnitStrings.Table[58]))
				{
				Megawatt l_Megawatt = Megawatt.Parse (a_StringToParse);
				return (Watt) l_Megawatt;
				}
				// -- Test Watt
			else if (a_StringToParse.EndsWith (UnitStrings.Table[53]) || a_StringToParse.EndsWith (UnitStrings.Table[54]))
				{
				string l_Value_WithoutUnitString = UnitStrings.RemoveUnitString (a_StringToParse);

				Watt l_Watt;

				// Double.Parse uses the current culture, the same one ToString() uses to write the
				// number.
				l_Watt.Value = Double.Parse (l_Value_WithoutUnitString);
				return l_Watt;
				}
				// -- Test dBm
			else if (a_StringToParse.EndsWith (UnitStrings.Table[13]))
				{
				dBm l_dBm = dBm.Parse (a_StringToParse);
				return (Watt) l_dBm;
				}
				// -- Test Microvolt
			else if (a_StringToParse.EndsWith (UnitStrings.Table[14]) || a_StringToParse.EndsWith (UnitStrings.Table[15]))
				{
				Microvolt l_Microvolt = Microvolt.Parse (a_StringToParse);
				return (Watt) l_Microvolt;
				}
				// -- Test Millivolt
			else if (a_StringToParse.EndsWith (UnitStrings.Table[18]) || a_StringToParse.EndsWith (UnitStrings.Table[19]))
				{
				Millivolt l_Millivolt = Millivolt.Parse (a_StringToParse);
				return (Watt) l_Millivolt;
				}
				// -- Test Volt
			else if (a_StringToParse.EndsWith (UnitStrings.Table[20]) || a_StringToParse.EndsWith (UnitStrings.Table[21]))
				{
				Volt l_Volt = Volt.Parse (a_StringToParse);
				return (Watt) l_Volt;
				}
			else
				{
				// Text with no recognised suffix must be a bare number in the current culture,
				// otherwise Double.Parse throws FormatException.
				Watt l_Watt;

				l_Watt.Value = Double.Parse (a_StringToParse);
				return l_Watt;
				}
			}

		/// <summary>
		/// Parse a string for an value inside.
		/// </summary>
		/// <param name="a_StringToParse">Unit to be parsed from the string.</param>
		/// <param name="a_FormatProvider">Format provider to use when converting</param>
		public static Watt Parse (string a_StringToParse, IFormatProvider a_FormatProvider)
			{
			Watt l_Watt;

			// Unlike Parse(string), this and the overloads below accept no unit suffix, only a
			// plain number.
			l_Watt.Value = Double.Parse (a_StringToParse, a_FormatProvider);
			return l_Watt;
			}

		/// <summary>
		/// Parse a string for an value inside.
		/// </summary>
		/// <param name="a_StringToParse">Unit to be parsed from the string.</param>
		/// <param name="a_NumberStyles">Number style to use when converting</param>
		public static Watt Parse (string a_StringToParse, System.Globalization.NumberStyles a_NumberStyles)
			{
			Watt l_Watt;

			l_Watt.Value = Double.Parse (a_StringToParse, a_NumberStyles);
			return l_Watt;
			}

		/// <summary>
		/// Parse a string for an value inside.
		/// </summary>
		/// <param name="a_StringToParse">Unit to be parsed from the string.</param>
		/// <param name="a_NumberStyles">Number style to use when converting</param>
		/// <param name="a_FormatProvider">Format provider to use when converting</param>
		public static Watt Parse (string a_StringToParse, System.Globalization.NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider)
			{
			Watt l_Watt;

			l_Watt.Value = Double.Parse (a_StringToParse, a_NumberStyles, a_FormatProvider);
			return l_Watt;
			}
		#endregion

		#region IComparable Members
		/// <summary>
		/// Implements a comparison method to be used for benefiting from sort and other capacities built into the
		/// base of .NET
		/// </summary>
		/// <param name="a_RHS">Right sign of the equals sign.</param>
		/// <returns>Possible returns are: 1 if larger than the other object, 0 if equal to the other object, -1 if
		/// smaller than the other object.</returns>
		public int CompareTo (object a_RHS)
			{
			// A null argument sorts before any Watt.
			if (Object.ReferenceEquals (a_RHS, null))
				return 1;

			if ((a_RHS is Watt) == false)
				{
				ArgumentException l_ArgumentException = new ArgumentException ("Given object is not a Watt.");
				Log.Error ("Throwing ArgumentException in CompareTo().", l_ArgumentException);
				throw l_ArgumentException;
				}

			Watt l_Other = (Watt) a_RHS;

			// Ordering goes through ComparisonHelper.Equal, not operator ==, so CompareTo
			// returning 0 need not agree with ==.
			if (ComparisonHelper.Equal (this.Value, l_Other.Value))
				return 0;
			else if (this.Value < l_Other.Value)
				return -1;
			else if (this.Value > l_Other.Value)
				return 1;
			else if (Double.IsNaN (this.Value) || Double.IsNaN (l_Other.Value))
				return this.Value.CompareTo (l_Other.Value);
			else
				{
				// This is reached only when Equal reports false, neither < nor > holds and no
				// NaN is on either side.
				InvalidOperationException l_InvalidOperationException = new InvalidOperationException ("Error comparing objects.");
				Log.Error ("Throwing InvalidOperationException in CompareTo().", l_InvalidOperationException);
				throw l_InvalidOperationException;
				}
			}
		#endregion

		#region IFormattable Members
		/// <summary>
		/// Override the ToString method.
		/// </summary>
		/// <param name="a_Format">Formatting to use when outputting the string.</param>
		/// <param name="a_FormatProvider">Format provider to use when outputting the string.</param>
		/// <returns>Value of the object in string, NOT WITH a unit string appended at the end, e.g. "100.0").</returns>
		public string ToString (String a_Format, IFormatProvider a_FormatProvider)
			{
			// These format overloads return the number alone, without the unit string that
			// ToString() appends.
			if (Double.IsNaN (Value))
				return String.Empty;
			else
				return Value.ToString (a_Format, a_FormatProvider);
			}
		/// <summary>
		/// Override the ToString method.
		/// </summary>
		/// <param name="a_Format">Formatting to use when outputting the string.</param>
		/// <returns>Value of the object in string, NOT WITH a unit string appended at the end, e.g. "100.0").</returns>
		public string ToString (String a_Format)
			{
			if (Double.IsNaN (Value))
				return String.Empty;
			else
				return Value.ToString (a_Format);
			}

		/// <summary>
		/// Override the ToString method.
		/// </summary>
		/// <param name="a_FormatProvider">Format provider to use when outputting the value.</param>
		/// <returns>Value of the object in string, with a unit string appended at the end.</returns>
		public string ToString (IFormatProvider a_FormatProvider)
			{
			// The provider is ignored. The result uses the current culture and carries the unit
			// string.
			return ToString ();
			}
		#endregion

		#region IConvertible Members

		public TypeCode GetTypeCode ()
			{
			// This reports TypeCode.Double, so IConvertible consumers treat a Watt as a double.
			return System.Convert.GetTypeCode (Value);
			}

		sbyte IConvertible.ToSByte (IFormatProvider a_FormatProvider)
			{
			return System.Convert.ToSByte (this.Value);
			}

		short IConvertible.ToInt16 (IFormatProvider a_FormatProvider)
			{
			return System.Convert.ToInt16 (this.Value);
			}

		int IConvertible.ToInt32 (IFormatProvider a_FormatProvider)
			{
			// System.Convert rounds half to even and throws OverflowException for NaN or
			// out-of-range values. For example, 2.5 becomes 2 and 3.5 becomes 4. The same applies
			// to the other integer conversions here, and the provider is ignored.
			return System.Convert.ToInt32 (this.Value);
			}

		long IConvertible.ToInt64 (IFormatProvider a_FormatProvider)
			{
			return System.Convert.ToInt64 (this.Value);
			}

		byte IConvertible.ToByte (IFormatProvider a_FormatProvider)
			{
			return System.Convert.ToByte (this.Value);
			}

		ushort IConvertible.ToUInt16 (IFormatProvider a_FormatProvider)
			{
			return System.Convert.ToUInt16 (this.Value);
			}

		uint IConvertible.ToUInt32 (IFormatProvider a_FormatProvider)
			{
			return System.Convert.ToUInt32 (this.Value);
			}

		ulong IConvertible.ToUInt64 (IFormatProvider a_FormatProvider)
			{
			return System.Convert.ToUInt64 (this.Value);
			}

		float IConvertible.ToSingle (IFormatProvider a_FormatProvider)
			{
			// Magnitudes beyond the float range become infinity instead of throwing.
			return System.Convert.ToSingle (this.Value);
			}

		double IConvertible.ToDouble (IFormatProvider a_FormatProvider)
			{
			return System.Convert.ToDouble (this.Value);
			}

		decimal IConvertible.ToDecimal (IFormatProvider a_FormatProvider)
			{
			// NaN, infinity and values outside the decimal range throw OverflowException.
			return System.Convert.ToDecimal (this.Value);
			}

		bool IConvertible.ToBoolean (IFormatProvider a_FormatProvider)
			{
			// Any non-zero value, including NaN, gives true.
			return System.Convert.ToBoolean (this.Value);
			}

		char IConvertible.ToChar (IFormatProvider a_FormatProvider)
			{
			// System.Convert.ToChar(double) throws InvalidCastException for every input.
			return System.Convert.ToChar (this.Value);
			}

		DateTime IConvertible.ToDateTime (IFormatProvider a_FormatProvider)
			{
			// System.Convert.ToDateTime(double) throws InvalidCastException for every input.
			return System.Convert.ToDateTime (this.Value);
			}

		object IConvertible.ToType (Type a_ConversionType, IFormatProvider a_FormatProvider)
			{
			return ConversionHelper.ToType (this, a_ConversionType, a_FormatProvider);
			}

		#endregion
		}
	}
