namespace LibCore.Units {
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Web;
	using LibCore.Helpers;

	/// <summary>
	///		Represents a precision value Kilowatt.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(UnitConverter))]
	public struct Kilowatt : IComparable, IFormattable, IConvertible {
		#region Math Constants
		/// <summary>The maximum value for a Kilowatt value.</summary>
		public const double MaxValue = Double.MaxValue;
		/// <summary>The minimum value for a Kilowatt value.</summary>
		public const double MinValue = Double.MinValue;
		/// <summary>A value that is not a Kilowatt number.</summary>
		public const double NaN = Double.NaN;
		#endregion
		#region Variables
		/// <summary>Represents a precision value.</summary>
		public double Value;
		#endregion
		#region Conversion Operators
		/// <summary>Converts a double value to a Kilowatt value.</summary>
		/// <param name="a_Value">The double value to convert.</param>
		/// <returns>A Kilowatt value.</returns>
		public static implicit operator Kilowatt(double a_Value) {
			Kilowatt Example;
			// Any double is accepted, including NaN and infinities, with no range check.
			Example.Value = a_Value;
			return Example;
		}
		/// <summary>Converts a Kilowatt value to a double.</summary>
		/// <param name="a_Value">The Kilowatt value to convert.</param>
		/// <returns>A double.</returns>
		public static explicit operator double(Kilowatt a_Value) {
			return a_Value.Value;
		}
		/// <summary>Converts a Kilowatt value to a float.</summary>
		public static explicit operator float(Kilowatt a_Value) {
			// Values beyond float range become infinity, and digits past about seven significant
			// figures are lost.
			return (float)(double)a_Value.Value;
		}
		/// <summary>Converts a Milliwatt value to a Kilowatt.</summary>
		public static explicit operator Kilowatt(Milliwatt a_Value) {
			Kilowatt Example;
			// 2,500,000 mW times 1e-6 gives 2.5 kW.
			Example.Value = (double)a_Value.Value * 0.000001;
			return Example;
		}
		/// <summary>Converts a Watt value to a Kilowatt.</summary>
		public static explicit operator Kilowatt(Watt a_Value) {
			Kilowatt Example;
			// 1500 W times 0.001 gives 1.5 kW.
			Example.Value = (double)a_Value.Value * 0.001;
			return Example;
		}
		/// <summary>Converts a Megawatt value to a Kilowatt.</summary>
		public static explicit operator Kilowatt(Megawatt a_Value) {
			Kilowatt Example;
			// 0.25 MW times 1000 gives 250 kW.
			Example.Value = (double)a_Value.Value * 1000;
			return Example;
		}
		/// <summary>Converts a dBm value to a Kilowatt value.</summary>
		public static explicit operator Kilowatt(dBm a_Value) {
			// Goes through Watt, so the result depends on the dBm to Watt conversion and then
			// divides by 1000.
			return (Kilowatt)(Watt)a_Value;
		}
		/// <summary>Converts a Microvolt value to a Kilowatt value.</summary>
		public static explicit operator Kilowatt(Microvolt a_Value) {
			// Voltage has no direct kilowatt form. This converts to Watt first and then scales by
			// 0.001.
			return (Kilowatt)(Watt)a_Value;
		}
		/// <summary>Converts a Millivolt value to a Kilowatt value.</summary>
		public static explicit operator Kilowatt(Millivolt a_Value) {
			return (Kilowatt)(Watt)a_Value;
		}
		/// <summary>Converts a Volt value to a Kilowatt value.</summary>
		public static explicit operator Kilowatt(Volt a_Value) {
			return (Kilowatt)(Watt)a_Value;
		}
		#endregion
		#region Information Functions
		/// <summary>Determines if the Kilowatt value is not a number.</summary>
		/// <returns>True if the value is Not a Number, else false.</returns>
		public bool IsNaN() {
			return Double.IsNaN(this.Value);
		}
		/// <summary>Determines if the Kilowatt value is infinity.</summary>
		/// <returns>True if the value is infinity, else false.</returns>
		public bool IsInfinity() {
			return Double.IsInfinity(this.Value);
		}
		/// <summary>Determines if the Kilowatt value is negative infinity.</summary>
		/// <returns>True if the value is negative infinity, else false.</returns>
		public bool IsNegativeInfinity() {
			return Double.IsNegativeInfinity(this.Value);
		}
		/// <summary>Determines if the Kilowatt value is positive infinity.</summary>
		/// <returns>True if the value is positive infinity, else false.</returns>
		public bool IsPositiveInfinity() {
			return Double.IsPositiveInfinity(this.Value);
		}
		#endregion
		#region Comparison Operator Overloads
		/// <summary>Determines if the left hand side value is equal to the right hand side value.</summary>
		/// <param name="a_LHS">The left hand side Kilowatt value.</param>
		/// <param name="a_RHS">The right hand side Kilowatt value.</param>
		/// <returns>True if the two values are equal, else false.</returns>
		public static bool operator ==(Kilowatt a_LHS, Kilowatt a_RHS) {
			// Values closer than 1e-12 kW compare equal, so 5.0 and 5.0000000000005 match. A NaN
			// on either side, or two equal infinities (whose difference is NaN), gives false.
			return System.Math.Abs(a_LHS.Value - a_RHS.Value) < 1e-12;
		}
		/// <summary>Determines if the left hand side value is not equal to the right hand side value.</summary>
		/// <param name="a_LHS">The left hand side Kilowatt value.</param>
		/// <param name="a_RHS">The right hand side Kilowatt value.</param>
		/// <returns>True if the two values are not equal, else false.</returns>
		public static bool operator !=(Kilowatt a_LHS, Kilowatt a_RHS) {
			return !(a_LHS == a_RHS);
		}
		/// <summary>Checks to see if the left hand side Kilowatt value is greater than the right hand side.</summary>
		/// <param name="a_LHS">The left hand side Kilowatt value.</param>
		/// <param name="a_RHS">The right hand side Kilowatt value.</param>
		/// <returns>True if the left hand side value is greater, else false.</returns>
		public static bool operator >(Kilowatt a_LHS, Kilowatt a_RHS) {
			return a_LHS.Value > a_RHS.Value;
		}
		/// <summary>Checks to see if the left hand side Kilowatt value is less than the right hand side.</summary>
		/// <param name="a_LHS">The left hand side Kilowatt value.</param>
		/// <param name="a_RHS">The right hand side Kilowatt value.</param>
		/// <returns>True if the left hand side value is smaller, else false.</returns>
		public static bool operator <(Kilowatt a_LHS, Kilowatt a_RHS) {
			return a_LHS.Value < a_RHS.Value;
		}
		/// <summary>Checks to see if the left hand side Kilowatt value is greater than or equal to the right hand side.</summary>
		/// <param name="a_LHS">The left hand side Kilowatt value.</param>
		/// <param name="a_RHS">The right hand side Kilowatt value.</param>
		/// <returns>True if the left hand side value is greater or equal, else false.</returns>
		public static bool operator >=(Kilowatt a_LHS, Kilowatt a_RHS) {
			return a_LHS.Value >= a_RHS.Value;
		}
		/// <summary>Checks to see if the left hand side Kilowatt value is less than or equal to the right hand side.</summary>
		/// <param name="a_LHS">The left hand side Kilowatt value.</param>
		/// <param name="a_RHS">The right hand side Kilowatt value.</param>
		/// <returns>True if the left hand side value is smaller or equal, else false.</returns>
		public static bool operator <=(Kilowatt a_LHS, Kilowatt a_RHS) {
			return a_LHS.Value <= a_RHS.Value;
		}
		#endregion
		#region Unary Operator Overloads
		/// <summary>Adds the left hand side Kilowatt value to the right hand side value.</summary>
		/// <param name="a_LHS">The left hand side Kilowatt value.</param>
		/// <param name="a_RHS">The right hand side Kilowatt value.</param>
		/// <returns>A Kilowatt value representing the sum of the two input values.</returns>
		public static Kilowatt operator +(Kilowatt a_LHS, Kilowatt a_RHS) {
			Kilowatt Example;
			Example.Value = a_LHS.Value + a_RHS.Value;
			return Example;
		}
		/// <summary>Subtracts the right hand side Kilowatt value from the left hand side value.</summary>
		/// <param name="a_LHS">The left hand side Kilowatt value.</param>
		/// <param name="a_RHS">The right hand side Kilowatt value.</param>
		/// <returns>A Kilowatt value representing the difference of the two input values.</returns>
		public static Kilowatt operator -(Kilowatt a_LHS, Kilowatt a_RHS) {
			Kilowatt Example;
			Example.Value = a_LHS.Value - a_RHS.Value;
			return Example;
		}
		/// <summary>Multiplies the left hand side Kilowatt value by the right hand side value.</summary>
		/// <param name="a_LHS">The left hand side Kilowatt value.</param>
		/// <param name="a_RHS">The right hand side Kilowatt value.</param>
		/// <returns>A Kilowatt value representing the product of the two input values.</returns>
		public static Kilowatt operator *(Kilowatt a_LHS, Kilowatt a_RHS) {
			Kilowatt Example;
			Example.Value = a_LHS.Value * a_RHS.Value;
			return Example;
		}
		/// <summary>Divides the left hand side Kilowatt value by the right hand side value.</summary>
		/// <param name="a_LHS">The left hand side Kilowatt value.</param>
		/// <param name="a_RHS">The right hand side Kilowatt value.</param>
		/// <returns>A Kilowatt value representing the division of the two input values.</returns>
		public static Kilowatt operator /(Kilowatt a_LHS, Kilowatt a_RHS) {
			Kilowatt Example;
			// Dividing by zero gives infinity, or NaN for 0/0, and throws no exception.
			Example.Value = a_LHS.Value / a_RHS.Value;
			return Example;
		}
		/// <summary>Returns the Kilowatt value unchanged.</summary>
		/// <param name="a_RHS">The Kilowatt value.</param>
		/// <returns>The same Kilowatt value.</returns>
		public static Kilowatt operator +(Kilowatt a_RHS) {
			// The struct arrives as a copy, so changing the parameter never affects the caller's
			// variable.
			a_RHS.Value = a_RHS.Value;
			return a_RHS;
		}
		/// <summary>Negates the Kilowatt value.</summary>
		/// <param name="a_RHS">The Kilowatt value.</param>
		/// <returns>A Kilowatt value representing the negated input value.</returns>
		public static Kilowatt operator -(Kilowatt a_RHS) {
			// Negating zero gives negative zero, which still compares equal to zero.
			a_RHS.Value = -a_RHS.Value;
			return a_RHS;
		}
		/// <summary>Increments the value by one.</summary>
		/// <param name="a_RHS">The Kilowatt value.</param>
		/// <returns>A Kilowatt value representing the incremented value of the input value.</returns>
		public static Kilowatt operator ++(Kilowatt a_RHS) {
			// Adds one kilowatt to a copy, and x++ stores that copy back. Above about 9.0e15
			// (2^53), adding 1.0 no longer changes the double.
			a_RHS.Value = a_RHS.Value + 1.0;
			return a_RHS;
		}
		/// <summary>Decrements the value by one.</summary>
		/// <param name="a_RHS">The Kilowatt value.</param>
		/// <returns>A Kilowatt value representing the decremented value of the input value.</returns>
		public static Kilowatt operator --(Kilowatt a_RHS) {
			a_RHS.Value = a_RHS.Value - 1.0;
			return a_RHS;
		}
		#endregion
		#region Base Arithmetic Overloads
		/// <summary>Determines if the specified value is the same as this Kilowatt value.</summary>
		/// <param name="a_RHS">The value to compare to this Kilowatt value.</param>
		/// <returns>True if the right hand side value and the Kilowatt value are the same, else false.</returns>
		public override bool Equals(object a_RHS) {
			if(a_RHS == null) {
				return false;
			}
			if(!(a_RHS is Kilowatt)) {
				return false;
			}
			// This test is exact and has no tolerance, so two values that == treats as equal can
			// still differ here. A NaN value never equals itself. A boxed double is not a Kilowatt
			// and returns false.
			return Value == ((Kilowatt)a_RHS).Value;
		}
		#endregion
		#region Parsing Functions
		/// <summary>Converts a Kilowatt's numerical component to a string.</summary>
		/// <returns>A string that represents the Kilowatt number.</returns>
		public override string ToString() {
			// NaN is shown as an empty string and not as "NaN".
			if(Double.IsNaN(this.Value)) {
				return String.Empty;
			} else {
				// Uses the current culture, then a space and the unit text from the Kilowatt2
				// entry, so the output can be read back by Parse(string) in the same culture.
				return this.Value.ToString() + " " + UnitStrings.Table[(int)UnitStringTableIndex.KilowattAbrv];
			}
		}
		/// <summary>Converts a Kilowatt's string representation to an actual Kilowatt.</summary>
		/// <param name="a_StringToParse">The string to parse.</param>
		/// <returns>The Kilowatt object.</returns>
		public static Kilowatt Parse(string a_StringToParse) {
			// A null string throws here before any suffix test.
			a_StringToParse = a_StringToParse.Trim();
			// Suffixes are tested in this order and the first match wins. A unit text that ends
			// with another unit's text must be tested before that other unit.
			if(a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Milliwatt]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.MilliwattAbrv])) {
				Milliwatt Example = Milliwatt.Parse(a_StringToParse);
				return (Kilowatt)Example;
			}
			if(a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Kilowatt]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.KilowattAbrv])) {
				// Only the unit text is stripped. The number is read as kilowatts in the current
				// culture.
				string StringCache = UnitStrings.RemoveUnitString(a_StringToParse);
				Kilowatt Example;
				Example.Value = Double.Parse(StringCache);
				return Example;
			}
			if(a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Megawatt]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.MegawattAbrv])) {
				Megawatt Example = Megawatt.Parse(a_StringToParse);
				return (Kilowatt)Example;
			}
			if(a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Watt]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.WattAbrv])) {
				Watt Example = Watt.Parse(a_StringToParse);
				return (Kilowatt)Example;
			}
			if(a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.dBm])) {
				dBm Example = dBm.Parse(a_StringToParse);
				return (Kilowatt)Example;
			}
			if(a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Microvolt]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.MicrovoltAbrv])) {
				Microvolt Example = Microvolt.Parse(a_StringToParse);
				return (Kilowatt)Example;
			}
			if(a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Millivolt]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.MillivoltAbrv])) {
				Millivolt Example = Millivolt.Parse(a_StringToParse);
				return (Kilowatt)Example;
			}
			if(a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Volt]) || a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.VoltAbrv])) {
				Volt Example = Volt.Parse(a_StringToParse);
				return (Kilowatt)Example;
			}
			// Text without a known suffix is taken as a plain kilowatt number. Text that is not a
			// number makes Double.Parse throw FormatException.
			Kilowatt Kilowatt2;
			Kilowatt2.Value = Double.Parse(a_StringToParse);
			return Kilowatt2;
		}
		/// <summary>Converts a Kilowatt's string representation to an actual Kilowatt.</summary>
		/// <param name="a_StringToParse">The string to parse.</param>
		/// <param name="a_FormatProvider">The format provider to use.</param>
		/// <returns>The Kilowatt object.</returns>
		public static Kilowatt Parse(string a_StringToParse, IFormatProvider a_FormatProvider) {
			// Unlike Parse(string), this and the overloads below do no suffix handling. Text with
			// a unit fails to parse, and the number is always read as kilowatts.
			Kilowatt Kilowatt;
			Kilowatt.Value = Double.Parse(a_StringToParse, a_FormatProvider);
			return Kilowatt;
		}
		/// <summary>Converts a Kilowatt's string representation to an actual Kilowatt.</summary>
		/// <param name="a_StringToParse">The string to parse.</param>
		/// <param name="a_NumberStyles">A bitwise combination of enumeration values that indicate the style elements that can be present in value for the parse operation to succeed, and that defines how to interpret the parsed number.</param>
		/// <returns>The Kilowatt object.</returns>
		public static Kilowatt Parse(string a_StringToParse, NumberStyles a_NumberStyles) {
			Kilowatt Kilowatt;
			Kilowatt.Value = Double.Parse(a_StringToParse, a_NumberStyles);
			return Kilowatt;
		}
		/// <summary>Converts a Kilowatt's string representation to an actual Kilowatt.</summary>
		/// <param name="a_StringToParse">The string to parse.</param>
		/// <param name="a_NumberStyles">A bitwise combination of enumeration values that indicate the style elements that can be present in value for the parse operation to succeed, and that defines how to interpret the parsed number.</param>
		/// <param name="a_FormatProvider">The format provider to use.</param>
		/// <returns>The Kilowatt object.</returns>
		public static Kilowatt Parse(string a_StringToParse, NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider) {
			Kilowatt Kilowatt;
			Kilowatt.Value = Double.Parse(a_StringToParse, a_NumberStyles, a_FormatProvider);
			return Kilowatt;
		}
		#endregion
		#region IComparable Members
		/// <summary>Compares the values of two Kilowatts.</summary>
		/// <param name="a_RHS">The right hand side object to compare this Kilowatt with.</param>
		/// <returns>An Integer signifying the relation between the two Kilowatts.</returns>
		public int CompareTo(object a_RHS) {
			if(a_RHS == null) {
				return 1;
			}
			if(!(a_RHS is Kilowatt)) {
				ArgumentException Ex = new ArgumentException("Given object is not a Kilowatt.");
				Log.Error("Throwing ArgumentException in CompareTo().", Ex);
				throw Ex;
			}
			Kilowatt RHSKilowatt = (Kilowatt)a_RHS;
			if(ComparisonHelper.Equal(this.Value, RHSKilowatt.Value)) {
				return 0;
			}
			if(this.Value < RHSKilowatt.Value) {
				return -1;
			}
			if(this.Value > RHSKilowatt.Value) {
				return 1;
			}
			// Both ordering tests are false when either value is NaN, so such a pair ends here
			// unless the equality check above matched it.
			return this.Value.CompareTo(RHSKilowatt.Value);
		}
		#endregion
		#region IFormattable Members
		/// <summary>Returns the string representation of the Kilowatt value.</summary>
		/// <param name="a_Format">The format string to use.</param>
		/// <param name="a_FormatProvider">The format provider to use.</param>
		/// <returns>The string representation of the Kilowatt.</returns>
		public string ToString(string a_Format, IFormatProvider a_FormatProvider) {
			if(Double.IsNaN(this.Value)) {
				return String.Empty;
			} else {
				// Only the number is returned, without the unit text that ToString() appends.
				return this.Value.ToString(a_Format, a_FormatProvider);
			}
		}
		/// <summary>Returns the string representation of the Kilowatt value.</summary>
		/// <param name="a_Format">The format string to use.</param>
		/// <returns>The string representation of the Kilowatt.</returns>
		public string ToString(string a_Format) {
			if(Double.IsNaN(this.Value)) {
				return String.Empty;
			} else {
				return this.Value.ToString(a_Format);
			}
		}
		/// <summary>Returns the string representation of the Kilowatt value.</summary>
		/// <param name="a_FormatProvider">The format provider to use.</param>
		/// <returns>The string representation of the Kilowatt.</returns>
		public string ToString(IFormatProvider a_FormatProvider) {
			// The provider is ignored, so the output always uses the current culture and includes
			// the unit.
			return ToString();
		}
		#endregion
		#region IConvertible Members
		/// <summary>Returns the type of this value.</summary>
		/// <returns>A TypeCode Enum for this object.</returns>
		public TypeCode GetTypeCode() {
			// Reports Double, so converters treat this value as a plain double.
			return Convert.GetTypeCode(this.Value);
		}
		sbyte IConvertible.ToSByte(IFormatProvider a_FormatProvider) {
			return Convert.ToSByte(this.Value);
		}
		short IConvertible.ToInt16(IFormatProvider a_FormatProvider) {
			return Convert.ToInt16(this.Value);
		}
		int IConvertible.ToInt32(IFormatProvider a_FormatProvider) {
			// Rounds to the nearest integer with ties to even, so 2.5 gives 2 and 3.5 gives 4. A
			// value out of range or NaN throws OverflowException. The other integer conversions
			// below follow the same rule.
			return Convert.ToInt32(this.Value);
		}
		long IConvertible.ToInt64(IFormatProvider a_FormatProvider) {
			return Convert.ToInt64(this.Value);
		}
		byte IConvertible.ToByte(IFormatProvider a_FormatProvider) {
			return Convert.ToByte(this.Value);
		}
		ushort IConvertible.ToUInt16(IFormatProvider a_FormatProvider) {
			return Convert.ToUInt16(this.Value);
		}
		uint IConvertible.ToUInt32(IFormatProvider a_FormatProvider) {
			return Convert.ToUInt32(this.Value);
		}
		ulong IConvertible.ToUInt64(IFormatProvider a_FormatProvider) {
			// Unsigned targets throw OverflowException for values below zero after rounding.
			return Convert.ToUInt64(this.Value);
		}
		float IConvertible.ToSingle(IFormatProvider a_FormatProvider) {
			return Convert.ToSingle(this.Value);
		}
		double IConvertible.ToDouble(IFormatProvider a_FormatProvider) {
			return Convert.ToDouble(this.Value);
		}
		decimal IConvertible.ToDecimal(IFormatProvider a_FormatProvider) {
			return Convert.ToDecimal(this.Value);
		}
		bool IConvertible.ToBoolean(IFormatProvider a_FormatProvider) {
			// Any nonzero value, NaN included, gives true.
			return Convert.ToBoolean(this.Value);
		}
		char IConvertible.ToChar(IFormatProvider a_FormatProvider) {
			// Convert.ToChar(double) always throws InvalidCastException.
			return Convert.ToChar(this.Value);
		}
		DateTime IConvertible.ToDateTime(IFormatProvider a_FormatProvider) {
			// Convert.ToDateTime(double) always throws InvalidCastException.
			return Convert.ToDateTime(this.Value);
		}
		object IConvertible.ToType(Type a_ConversionType, IFormatProvider a_FormatProvider) {
			// Passes the boxed struct itself, not its Value, so the helper can see it is a
			// Kilowatt.
			return ConversionHelper.ToType(this, a_ConversionType, a_FormatProvider);
		}
		#endregion
	}
}
