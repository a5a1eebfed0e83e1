using System;
using System.Globalization;

using LibCore.Helpers;

namespace LibCore.Units
{
	/// <summary>
	/// Represents a power.
	/// </summary>
	/// <createdOn>9/19/2007 12:12:00 PM</createdOn>
	/// <remarks>Portability: fully portable.</remarks>
	[System.Serializable]
	[System.ComponentModel.TypeConverter(typeof(UnitConverter))]
	public struct Megawatt : IComparable, IFormattable, IConvertible
	{
		#region Constants

		/// <summary>
		/// This field contains the max value allowed for units.
		/// </summary>
	/// <createdOn>8/30/2007 3:46:00 PM</createdOn>
		public const double MaxValue = double.MaxValue;

		/// <summary>
		/// This field contains the min value allowed for units.
		/// </summary>
	/// <createdOn>8/30/2007 3:46:00 PM</createdOn>
		public const double MinValue = double.MinValue;

		/// <summary>
		/// This field contains the Not a Number value.
		/// </summary>
	/// <createdOn>8/30/2007 3:46:00 PM</createdOn>
		public const double NaN = double.NaN;

		#endregion

		#region Fields

		/// <summary>
		/// This field contains the interal double value of the unit.
		/// </summary>
        public double Value;

		#endregion

		#region	Conversions

		#region	Conversions FROM Units

		#region Double > Units

        /// <summary>
        /// This function creates a new object of the current type initialized with the given value.
        /// </summary>
        /// <param name="a_Value">This variable contains the variable to convert.</param>
		/// <returns>This value returns the converted variable.</returns>
		/// <createdOn>8/30/2007 3:39:00 PM</createdOn>
        public static implicit operator Megawatt(double a_Value)
        {
			// Any double is taken as it is, including NaN and the infinities. Nothing clamps it to
			// MinValue or MaxValue.
			Megawatt retVal = new Megawatt();
			retVal.Value = a_Value;

            return retVal;
        }

		#endregion

		#region Units > Primitive

        /// <summary>
        /// This function returns the double value of the object.
        /// </summary>
        /// <param name="a_Value">This variable contains the object to convert.</param>
		/// <returns>This value converts the object to its double value.</returns>
		/// <createdOn>8/30/2007 3:47:00 PM</createdOn>
        public static explicit operator double(Megawatt a_Value)
        {
            return a_Value.Value;
        }

        /// <summary>
        /// This function converts the given object into its float value.
        /// </summary>
        /// <param name="a_Value">This variable contains the object to convert.</param>
        /// <returns>This variable returns the float value of the object.</returns>
		/// <createdOn>8/30/2007 3:47:00 PM</createdOn>
        public static explicit operator float(Megawatt a_Value)
        {
            // Narrowing to float keeps about seven significant digits. Magnitudes beyond
            // float.MaxValue, about 3.4E+38, become infinity.
            return (float)a_Value.Value;
        }

		#endregion

		#region Milliwatt > Megawatt
		/// <summary>
		/// This function converts from Milliwatt to Megawatt.
		/// </summary>
	/// <createdOn>9/20/2007 1:45:00 PM</createdOn>
		public static explicit operator Megawatt(Milliwatt a_Value)
		{
			Megawatt retVal = new Megawatt();

			// 1 MW is 1.0E+9 mW, so 5.0E+9 mW gives 5 MW.
			retVal.Value = a_Value.Value * 1.0E-9;

			return retVal;
		}
		#endregion

		#region Watt > Megawatt
		/// <summary>
		/// This function converts from Watt to Megawatt.
		/// </summary>
	/// <createdOn>9/20/2007 1:45:00 PM</createdOn>
		public static explicit operator Megawatt(Watt a_Value)
		{
			Megawatt retVal = new Megawatt();

			// 2,500,000 W gives 2.5 MW.
			retVal.Value = a_Value.Value * 1.0E-6;

			return retVal;
		}
		#endregion

		#region Kilowatt > Megawatt
		/// <summary>
		/// This function converts from Kilowatt to Megawatt.
		/// </summary>
		/// <createdOn>9/20/2007 1:45:00 PM</createdOn>
		public static explicit operator Megawatt(Kilowatt a_Value)
		{
			Megawatt retVal = new Megawatt();

			// 1500 kW gives 1.5 MW. 0.001 has no exact double form, so the last bit can differ
			// from dividing by 1000.
			retVal.Value = a_Value.Value * 0.001;

			return retVal;
		}
		#endregion

		#region dBm > Megawatt
		/// <summary>
		/// This function converts from dBm to Megawatt.
		/// </summary>
	/// <createdOn>9/20/2007 1:45:00 PM</createdOn>
		public static explicit operator Megawatt(dBm a_Value)
		{
			// The value is converted to Watt first and then scaled by 1.0E-6, so any rounding in
			// the Watt step carries into the result.
			return (Megawatt)((Watt)a_Value);
		}
		#endregion

		#region Microvolt > Megawatt
		/// <summary>
		/// This function converts from Microvolt to Megawatt.
		/// </summary>
	/// <createdOn>9/20/2007 1:45:00 PM</createdOn>
		public static explicit operator Megawatt(Microvolt a_Value)
		{
			// Like dBm, this goes through the Watt conversion and then scales by 1.0E-6.
			return (Megawatt)((Watt)a_Value);
		}
		#endregion

		#region Millivolt > Megawatt
		/// <summary>
		/// This function converts from Millivolt to Megawatt.
		/// </summary>
	/// <createdOn>9/20/2007 1:45:00 PM</createdOn>
		public static explicit operator Megawatt(Millivolt a_Value)
		{
			// This routes through Watt the same way as the other non-watt units.
			return (Megawatt)((Watt)a_Value);
		}
		#endregion

		#region Volt > Megawatt
		/// <summary>
		/// This function converts from Volt to Megawatt.
		/// </summary>
	/// <createdOn>9/20/2007 1:45:00 PM</createdOn>
		public static explicit operator Megawatt(Volt a_Value)
		{
			// This routes through Watt the same way as the other non-watt units.
			return (Megawatt)((Watt)a_Value);
		}
		#endregion

		#endregion

		#endregion

		#region Functions

		/// <summary>
		/// This function returns true if the value is Not a Number.
		/// </summary>
        /// <returns>This value returns true if the value is a Not a Number value.</returns>
		public bool IsNaN()
		{
			return (double.IsNaN(Value));
		}

		/// <summary>
		/// This function returns true if the value is infinity.
		/// </summary>
        /// <returns>This value returns true if the value is infinity.</returns>
		public bool IsInfinity()
		{
			return (double.IsInfinity(Value));
		}

        /// <summary>
        /// This function tests if a value is negative infinity.
        /// </summary>
        /// <returns>This value returns true if the value is negative infinity.</returns>
		public bool IsNegativeInfinity()
		{
			return (double.IsNegativeInfinity(Value));
		}

        /// <summary>
        /// This function tests if a value is positive infinity.
        /// </summary>
        /// <returns>This value returns true if the value is positive infinity.</returns>
		public bool IsPositiveInfinity()
		{
            return (double.IsPositiveInfinity(Value));
		}

		#endregion

		#region Operators

		/// <summary>
		/// Determines if the uints are equal.
		/// </summary>
		/// <param name="a_LHS">This variable contains the left hand side of the statement</param>
		/// <param name="a_RHS">This variable contains the right hand side of the statement</param>
		/// <returns>Returns true if both sides have the same intrinsic value.</returns>
	/// <createdOn>9/20/2007 1:56:00 PM</createdOn>
		public static bool	operator ==(Megawatt a_LHS, Megawatt a_RHS)
		{
			// The tolerance is absolute, not relative, so 1.0 and 1.0 + 5E-13 compare equal. From
			// 8192 upward, neighbouring doubles are already more than 1.0E-12 apart, so there this
			// is exact equality. NaN on either side gives false. So does +Infinity against
			// +Infinity, because Infinity minus Infinity is NaN.
			return (Math.Abs(a_LHS.Value - a_RHS.Value) < 1.0E-12);
		}

		/// <summary>
		/// Determines if the uints are not equal.
		/// </summary>
		/// <param name="a_LHS">This variable contains the left hand side of the statement</param>
		/// <param name="a_RHS">This variable contains the right hand side of the statement</param>
		/// <returns>Returns true if the sides have different intrinsic values.</returns>
	/// <createdOn>9/20/2007 1:56:00 PM</createdOn>
		public static bool	operator !=(Megawatt a_LHS, Megawatt a_RHS)
		{
			// This is the negation of ==, so it inherits the 1.0E-12 tolerance, and a NaN value is
			// always unequal, even to itself.
			return (!(a_LHS == a_RHS));
		}

		/// <summary>
		/// Determines if the left hand side has a greate intrinsic value than the right hand side.
		/// </summary>
        /// <param name="a_LHS">This variable contains the left hand side of the statement</param>
        /// <param name="a_RHS">This variable contains the right hand side of the statement</param>
        /// <returns>Returns true if the left hand size has the a greater intrinsic value than the right hand side.</returns>
	/// <createdOn>9/20/2007 1:56:00 PM</createdOn>
        public static bool operator >(Megawatt a_LHS, Megawatt a_RHS)
        {
            // Ordering compares Value exactly, without the tolerance of ==. Every ordering
            // operator returns false when either side is NaN.
            return a_LHS.Value > a_RHS.Value;
		}

		/// <summary>
		/// Determines if the left hand side has a smaller intrinsic value than the right hand side.
		/// </summary>
        /// <param name="a_LHS">This variable contains the left hand side of the statement</param>
        /// <param name="a_RHS">This variable contains the right hand side of the statement</param>
        /// <returns>Returns true if the left hand size has the a smaller intrinsic value than the right hand side.</returns>
	/// <createdOn>9/20/2007 1:57:00 PM</createdOn>
        public static bool operator <(Megawatt a_LHS, Megawatt a_RHS)
        {
            return a_LHS.Value < a_RHS.Value;
		}

		/// <summary>
		/// Determines if the left hand side has a greate intrinsic value or is equal than the right hand side.
		/// </summary>
        /// <param name="a_LHS">This variable contains the left hand side of the statement</param>
        /// <param name="a_RHS">This variable contains the right hand side of the statement</param>
        /// <returns>Returns true if the left hand size has the a greater intrinsic value or equal to than the right hand side.</returns>
	/// <createdOn>9/20/2007 1:58:00 PM</createdOn>
        public static bool operator >=(Megawatt a_LHS, Megawatt a_RHS)
        {
            return a_LHS.Value >= a_RHS.Value;
		}

		/// <summary>
		/// Determines if the left hand side has a smaller intrinsic value or is equal than the right hand side.
		/// </summary>
        /// <param name="a_LHS">This variable contains the left hand side of the statement</param>
        /// <param name="a_RHS">This variable contains the right hand side of the statement</param>
        /// <returns>Returns true if the left hand size has the a smaller intrinsic value or equal to than the right hand side.</returns>
	/// <createdOn>9/20/2007 1:58:00 PM</createdOn>
        public static bool operator <=(Megawatt a_LHS, Megawatt a_RHS)
        {
            return a_LHS.Value <= a_RHS.Value;
		}

		/// <summary>
		/// Performs addition of two uints.
		/// </summary>
        /// <param name="a_LHS">This variable contains the left hand side of the statement</param>
        /// <param name="a_RHS">This variable contains the right hand side of the statement</param>
        /// <returns>Returns the resulting value of (LHS + RHS)</returns>
	/// <createdOn>9/20/2007 1:58:00 PM</createdOn>
        public static Megawatt operator +(Megawatt a_LHS, Megawatt a_RHS)
        {
			Megawatt retVal = new Megawatt();

            retVal.Value = a_LHS.Value + a_RHS.Value;

            return retVal;
		}

		/// <summary>
		/// Performs subtraction of two uints.
		/// </summary>
        /// <param name="a_LHS">This variable contains the left hand side of the statement</param>
        /// <param name="a_RHS">This variable contains the right hand side of the statement</param>
        /// <returns>Returns the resulting value of (LHS - RHS)</returns>
	/// <createdOn>9/20/2007 1:59:00 PM</createdOn>
        public static Megawatt operator -(Megawatt a_LHS, Megawatt a_RHS)
        {
			Megawatt retVal = new Megawatt();

            retVal.Value = a_LHS.Value - a_RHS.Value;

            return retVal;
		}

		/// <summary>
		/// Performs multiplication of two uints.
		/// </summary>
        /// <param name="a_LHS">This variable contains the left hand side of the statement</param>
        /// <param name="a_RHS">This variable contains the right hand side of the statement</param>
        /// <returns>Returns the resulting value of (LHS * RHS)</returns>
	/// <createdOn>9/20/2007 1:59:00 PM</createdOn>
        public static Megawatt operator *(Megawatt a_LHS, Megawatt a_RHS)
        {
			Megawatt retVal = new Megawatt();

            // The result stays a Megawatt. Only the numbers are multiplied and no other unit is
            // derived.
            retVal.Value = a_LHS.Value * a_RHS.Value;

            return retVal;
		}

		/// <summary>
		/// Performs division of two uints.
		/// </summary>
        /// <param name="a_LHS">This variable contains the left hand side of the statement</param>
        /// <param name="a_RHS">This variable contains the right hand side of the statement</param>
        /// <returns>Returns the resulting value of (LHS / RHS)</returns>
	/// <createdOn>9/20/2007 1:59:00 PM</createdOn>
        public static Megawatt operator /(Megawatt a_LHS, Megawatt a_RHS)
        {
			Megawatt retVal = new Megawatt();

            // Division by zero does not throw. 5 / 0 gives +Infinity, and 0 / 0 gives NaN, which
            // ToString prints as an empty string.
            retVal.Value = a_LHS.Value / a_RHS.Value;

            return retVal;
		}

		/// <summary>
		/// This function gets the positive version of the given value.
		/// </summary>
        /// <param name="a_RHS">This variable contains the left hand side of the statement.</param>
        /// <returns>This value returns the positive version of the a_RHS parameter.</returns>
	/// <createdOn>9/20/2007 2:00:00 PM</createdOn>
        public static Megawatt operator +(Megawatt a_RHS)
        {
			// a_RHS is a copy of the caller's struct, so returning it leaves the operand itself
			// untouched.
			a_RHS.Value = a_RHS.Value;

			return a_RHS;
		}

		/// <summary>
		/// This function gets the negative version of the given value.
		/// </summary>
        /// <param name="a_RHS">This variable contains the left hand side of the statement.</param>
        /// <returns>This value returns the negative version of the a_RHS parameter.</returns>
	/// <createdOn>9/20/2007 2:00:00 PM</createdOn>
        public static Megawatt operator -(Megawatt a_RHS)
        {
			// Only the copy is negated. The caller's value changes only when the result is
			// assigned back.
			a_RHS.Value = -a_RHS.Value;

			return a_RHS;
		}

		/// <summary>
		/// This function returns the increment of a uint.
		/// </summary>
        /// <param name="a_RHS">This variable contains the left hand side of the statement.</param>
        /// <returns>This value returns the incriment of the a_RHS parameter.</returns>
	/// <createdOn>9/20/2007 2:01:00 PM</createdOn>
        public static Megawatt operator ++(Megawatt a_RHS)
        {
			// This adds one whole megawatt. For x++ and ++x the compiler stores the returned copy
			// back into x. Above 2^53, about 9.0E+15, adding 1.0 no longer changes the value.
			a_RHS.Value += 1.0;

			return a_RHS;
		}

		/// <summary>
		/// This function returns the decrement of a uint.
		/// </summary>
        /// <param name="a_RHS">This variable contains the left hand side of the statement.</param>
        /// <returns>This value returns the decremtn of the a_RHS parameter.</returns>
	/// <createdOn>9/20/2007 2:01:00 PM</createdOn>
        public static Megawatt operator --(Megawatt a_RHS)
        {
			// This subtracts one whole megawatt, with the same copy and precision rules as ++.
			a_RHS.Value -= 1.0;

			return a_RHS;
		}
		#endregion

		#region Overrides

		/// <summary>
		/// Overides the Equals function and returns the equal value based on the intrinsic values.
		/// </summary>
        /// <param name="a_RHS">This variable contains the right hand side of the statement.</param>
        /// <returns>Returns true if the a_RHS is equal to the left hand side.</returns>
	/// <createdOn>9/20/2007 2:02:00 PM</createdOn>
		public override bool Equals(object a_RHS)
		{
			if (a_RHS == null)
			{
				return false;
			}

			if (!(a_RHS is Megawatt))
			{
				return false;
			}

			Megawatt RHS = (Megawatt)a_RHS;

			// This uses plain double equality with no tolerance. Any object that is not a boxed
			// Megawatt gives false instead of an exception.
			return (Value == RHS.Value);
		}

		/// <summary>
		/// Overrides the ToString method and includes the unit string at the end.
		/// </summary>
        /// <returns>Returns the string representation of the Megawatt.</returns>
	/// <createdOn>9/20/2007 2:02:00 PM</createdOn>
		public override string ToString()
		{
			if (double.IsNaN(Value))
			{
				return string.Empty;
			}

			// The number is printed in the current culture, then a space and the megawatt unit
			// string. That string is one of the suffixes Parse accepts in its megawatt branch, so
			// Parse(x.ToString()) gives back x up to the digits ToString() prints. NaN prints as
			// an empty string instead.
			return (Value.ToString() + " " + UnitStrings.Table[58]);
		}

		#endregion

		#region	Parse Functions

		/// <summary>
		/// This function parses a Megawatt string.
		/// </summary>
		/// <param name="a_StringToParse">This variable contains the string to parse.</param>
        /// <returns>This value returns the parsed Megawatt.</returns>
	/// <createdOn>9/20/2007 2:02:00 PM</createdOn>
		public static Megawatt Parse(string a_StringToParse)
		{
			// Trimming first keeps trailing spaces from hiding the unit suffix from the EndsWith
			// checks below. A null string throws NullReferenceException here.
			a_StringToParse = a_StringToParse.Trim();

			// The first matching suffix wins, so the order of these checks matters. A suffix that
			// is the tail of a longer one must be tested after the longer one. Any unit other than
			// megawatt is parsed by its own type and then scaled by the explicit conversions
			// above.
			if (a_StringToParse.EndsWith(UnitStrings.Table[51]) || a_StringToParse.EndsWith(UnitStrings.Table[52]))
			{
				Milliwatt Val = Milliwatt.Parse(a_StringToParse);

				return ((Megawatt)Val);
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[55]) || a_StringToParse.EndsWith(UnitStrings.Table[56]))
			{
				Kilowatt Val = Kilowatt.Parse(a_StringToParse);

				return ((Megawatt)Val);
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[57]) || a_StringToParse.EndsWith(UnitStrings.Table[58]))
			{
				string TempValue = UnitStrings.RemoveUnitString(a_StringToParse);
				Megawatt retVal;
				// The number is read in the current culture, so its decimal separator must match
				// that culture.
				retVal.Value = double.Parse(TempValue);

				return retVal;
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[53]) || a_StringToParse.EndsWith(UnitStrings.Table[54]))
			{
				Watt Val = Watt.Parse(a_StringToParse);

				return ((Megawatt)Val);
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[13]))
			{
				dBm Val = dBm.Parse(a_StringToParse);

				return ((Megawatt)Val);
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[14]) || a_StringToParse.EndsWith(UnitStrings.Table[15]))
			{
				Microvolt Val = Microvolt.Parse(a_StringToParse);

				return ((Megawatt)Val);
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[18]) || a_StringToParse.EndsWith(UnitStrings.Table[19]))
			{
				Millivolt Val = Millivolt.Parse(a_StringToParse);

				return ((Megawatt)Val);
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[20]) || a_StringToParse.EndsWith(UnitStrings.Table[21]))
			{
				Volt Val = Volt.Parse(a_StringToParse);

				return ((Megawatt)Val);
			}

            // Text with no recognised suffix is taken as a plain number already in megawatts.
            // Anything that is not a number makes double.Parse throw FormatException.
            Megawatt Results;

            Results.Value = double.Parse(a_StringToParse);

            return (Results);
		}

		/// <summary>
		/// This function parses a Megawatt string.
		/// </summary>
		/// <param name="a_StringToParse">This variable contains the string to parse.</param>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
        /// <returns>This value returns the parsed Megawatt.</returns>
	/// <createdOn>9/20/2007 2:03:00 PM</createdOn>
		public static Megawatt Parse(string a_StringToParse, System.IFormatProvider a_FormatProvider)
		{
            // These overloads never look for a unit and always read the number as megawatts. Text
            // carrying a suffix makes double.Parse throw FormatException.
            Megawatt Results;

            Results.Value = double.Parse(a_StringToParse, a_FormatProvider);

			return (Results);
		}

		/// <summary>
		/// This function parses a Megawatt string.
		/// </summary>
		/// <param name="a_StringToParse">This variable contains the string to parse.</param>
		/// <param name="a_NumberStyles">This variable contains the style of numbers.</param>
        /// <returns>This value returns the parsed Megawatt.</returns>
	/// <createdOn>9/20/2007 2:04:00 PM</createdOn>
        public static Megawatt Parse(string a_StringToParse, System.Globalization.NumberStyles a_NumberStyles)
        {
            Megawatt Results;

            Results.Value = double.Parse(a_StringToParse, a_NumberStyles);

			return Results;
		}

		/// <summary>
		/// This function parses a Megawatt string.
		/// </summary>
		/// <param name="a_StringToParse">This variable contains the string to parse.</param>
		/// <param name="a_NumberStyles">This variable contains the style of numbers.</param>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
        /// <returns>This value returns the parsed Megawatt.</returns>
	/// <createdOn>9/20/2007 2:04:00 PM</createdOn>
        public static Megawatt Parse(string a_StringToParse, System.Globalization.NumberStyles a_NumberStyles,
            System.IFormatProvider a_FormatProvider)
		{
            Megawatt Results;

            Results.Value = double.Parse(a_StringToParse, a_NumberStyles, a_FormatProvider);

			return Results;
		}
		#endregion

		#region Interface Functions

		#region IComparable Interface
		/// <summary>
		/// This function determines how the object compares to another object if it is the same type.
		/// </summary>
		/// <remarks>
		/// This function compares the intrinsic values of the two objects
		/// </remarks>
		/// <param name="a_RHS">This variable contains the right hand side of the statement.
		/// This must be a Megawatt structure.</param>
        /// <returns>This variable returns the order of this Megawatt relative to a_RHS.
		/// A result>0 => this object >  a_RHS
        /// A result&lt;0 => this object &lt; a_RHS
        /// A result==0 => this object == a_RHS</returns>
	/// <createdOn>9/20/2007 2:05:00 PM</createdOn>
		public int CompareTo(object a_RHS)
		{
            if (a_RHS == null)
			{
				// Every value sorts after null.
				return 1;
			}

			if (!(a_RHS is Megawatt))
			{
                ArgumentException Exception = new ArgumentException("Given object is not a Megawatt.");
				// The error is logged before it is thrown.
				Log.Error("Throwing ArgumentException in CompareTo().", Exception);
				
                throw (Exception);
			}
            
            Megawatt RHS = (Megawatt)a_RHS;

			if (ComparisonHelper.Equal(this.Value, RHS.Value))
			{
				return 0;
			}
            
			if (this.Value < RHS.Value)
			{
				return -1;
			}
            
			if (this.Value > RHS.Value)
			{
				return 1;
			}
            
			// This line is reached only when ComparisonHelper.Equal returned false and neither <
			// nor > holds. Both comparisons are false whenever either Value is NaN, so a sort over
			// values that hold NaN can end here.
			return this.Value.CompareTo(RHS.Value);
		}
		#endregion

		#region	IFormattable Interface
		/// <summary>
		/// This function returns a string format of the Megawatt.
		/// </summary>
		/// <remarks>
		/// The string contains the value without the unit
		/// </remarks>
		/// <param name="a_Format">This variable contains the format of the number.</param>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
        /// <returns>This value returns a string representation of the Megawatt, excluding the unit.</returns>
	/// <createdOn>9/20/2007 2:06:00 PM</createdOn>
		public string ToString(string a_Format, System.IFormatProvider a_FormatProvider)
		{
			if (double.IsNaN(Value))
			{
				return string.Empty;
			}

			// Through IFormattable the unit is left out. A format item such as {0:F2} yields only
			// the number, for example 12.50 for 12.5 MW.
			return Value.ToString(a_Format, a_FormatProvider);
		}

		/// <summary>
		/// This function returns a string format of this object as ToString();
		/// </summary>
		/// <remarks>
		/// The string contains the value without the unit
		/// </remarks>
        /// <returns>This value returns a string representation of the Megawatt, excluding the unit.</returns>
	/// <createdOn>9/20/2007 2:09:00 PM</createdOn>
		public string ToString(string a_Format)
		{
			if (double.IsNaN(Value))
			{
				return string.Empty;
			}

			return Value.ToString(a_Format);
		}

		/// <summary>
		/// This function returns a string format of this object as ToString();
		/// </summary>
        /// <returns>This value returns a string representation of the Megawatt, including the unit.</returns>
	/// <createdOn>9/20/2007 2:09:00 PM</createdOn>
		public string ToString(System.IFormatProvider a_FormatProvider)
		{
			// The provider is ignored. This returns ToString(), which includes the unit and uses
			// the current culture.
			return (ToString());
		}
		#endregion

		#region	IConvertible Interface
		/// <summary>
		/// This fucntion returns the type code of this structure.
		/// </summary>
        /// <returns>This value returns the TypeCode constant for this structure.</returns>
	/// <createdOn>9/20/2007 2:10:00 PM</createdOn>
		public TypeCode GetTypeCode()
		{
			// This reports TypeCode.Double, so Convert treats a Megawatt as its raw double.
			return (Convert.GetTypeCode(this.Value));
		}

		/// <summary>
		/// This fucntion converts this unit to a sbyte.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
        /// <returns>The sbyte representation of this object.</returns>
	/// <createdOn>9/20/2007 2:11:00 PM</createdOn>
		sbyte System.IConvertible.ToSByte(System.IFormatProvider a_FormatProvider)
		{
			// Convert rounds to the nearest integer with halves going to even, so 2.5 gives 2 and
			// 3.5 gives 4. It throws OverflowException outside -128 to 127 and for NaN or
			// infinity. The other integer conversions below follow the same rule with their own
			// ranges.
			return (Convert.ToSByte(this.Value, a_FormatProvider));
		}

		/// <summary>
		/// This fucntion converts this unit to a short.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
        /// <returns>The short representation of this object.</returns>
	/// <createdOn>9/20/2007 2:11:00 PM</createdOn>
		short System.IConvertible.ToInt16(System.IFormatProvider a_FormatProvider)
		{
			return (Convert.ToInt16(this.Value, a_FormatProvider));
		}

		/// <summary>
		/// This fucntion converts this unit to a int.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
        /// <returns>The int representation of this object.</returns>
	/// <createdOn>9/20/2007 2:11:00 PM</createdOn>
		int System.IConvertible.ToInt32(System.IFormatProvider a_FormatProvider)
        {
			return (Convert.ToInt32(this.Value, a_FormatProvider));
		}

		/// <summary>
		/// This fucntion converts this unit to a long.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
        /// <returns>The long representation of this object.</returns>
	/// <createdOn>9/20/2007 2:12:00 PM</createdOn>
		long System.IConvertible.ToInt64(System.IFormatProvider a_FormatProvider)
		{
			return (Convert.ToInt64(this.Value, a_FormatProvider));
		}

		/// <summary>
		/// This fucntion converts this unit to a byte.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
        /// <returns>The byte representation of this object.</returns>
	/// <createdOn>9/20/2007 2:13:00 PM</createdOn>
		byte System.IConvertible.ToByte(System.IFormatProvider a_FormatProvider)
		{
			// Negative values throw OverflowException, as for the other unsigned conversions.
			return (Convert.ToByte(this.Value, a_FormatProvider));
		}

		/// <summary>
		/// This fucntion converts this unit to a ushort.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
        /// <returns>The ushort representation of this object.</returns>
	/// <createdOn>9/20/2007 2:13:00 PM</createdOn>
		ushort System.IConvertible.ToUInt16(System.IFormatProvider a_FormatProvider)
		{
			return (Convert.ToUInt16(this.Value, a_FormatProvider));
		}

		/// <summary>
		/// This fucntion converts this unit to a uint.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
        /// <returns>The uint representation of this object.</returns>
	/// <createdOn>9/20/2007 2:13:00 PM</createdOn>
		uint System.IConvertible.ToUInt32(System.IFormatProvider a_FormatProvider)
		{
			return (Convert.ToUInt32(this.Value, a_FormatProvider));
		}

		/// <summary>
		/// This fucntion converts this unit to a ulong.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
        /// <returns>The ulong representation of this object.</returns>
	/// <createdOn>9/20/2007 2:14:00 PM</createdOn>
		ulong System.IConvertible.ToUInt64(System.IFormatProvider a_FormatProvider)
		{
			return (Convert.ToUInt64(this.Value, a_FormatProvider));
		}

		/// <summary>
		/// This fucntion converts this unit to a float.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
        /// <returns>The float representation of this object.</returns>
	/// <createdOn>9/20/2007 2:15:00 PM</createdOn>
		float System.IConvertible.ToSingle(System.IFormatProvider a_FormatProvider)
		{
			return (Convert.ToSingle(this.Value, a_FormatProvider));
		}

		/// <summary>
		/// This fucntion converts this unit to a double.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
        /// <returns>The double representation of this object.</returns>
	/// <createdOn>9/20/2007 2:15:00 PM</createdOn>
		double System.IConvertible.ToDouble(System.IFormatProvider a_FormatProvider)
		{
			return (Convert.ToDouble(this.Value, a_FormatProvider));
		}

		/// <summary>
		/// This fucntion converts this unit to a decimal.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
        /// <returns>The decimal representation of this object.</returns>
	/// <createdOn>9/20/2007 2:16:00 PM</createdOn>
		decimal System.IConvertible.ToDecimal(System.IFormatProvider a_FormatProvider)
		{
			// NaN, infinity and magnitudes beyond the decimal range throw OverflowException.
			return (Convert.ToDecimal(this.Value, a_FormatProvider));
		}
        
		/// <summary>
		/// This fucntion converts this unit to a bool.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
        /// <returns>The bool representation of this object.</returns>
	/// <createdOn>9/20/2007 2:16:00 PM</createdOn>
		bool System.IConvertible.ToBoolean(System.IFormatProvider a_FormatProvider)
		{
			// Any nonzero Value gives true, NaN included. Only zero gives false.
			return (Convert.ToBoolean(this.Value, a_FormatProvider));
		}
        
		/// <summary>
		/// This fucntion converts this unit to a char.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
        /// <returns>The char representation of this object.</returns>
	/// <createdOn>9/20/2007 2:16:00 PM</createdOn>
		char System.IConvertible.ToChar(System.IFormatProvider a_FormatProvider)
		{
			// Convert has no conversion from double to char and throws InvalidCastException.
			return (Convert.ToChar(this.Value, a_FormatProvider));
		}
        
		/// <summary>
		/// This fucntion converts this unit to a DateTime.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
        /// <returns>The DateTime representation of this object.</returns>
	/// <createdOn>9/20/2007 2:17:00 PM</createdOn>
		DateTime System.IConvertible.ToDateTime(System.IFormatProvider a_FormatProvider)
		{
			// Convert has no conversion from double to DateTime and throws InvalidCastException.
			return (Convert.ToDateTime(this.Value, a_FormatProvider));
		}

		/// <summary>
		/// This function converts a value to an object by a given type.
		/// </summary>
        /// <param name="a_ConversionType">This variable contains the type to convert this object to.</param>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
        /// <returns>This value returns an object that is the object of the type requested.</returns>
	/// <createdOn>9/20/2007 2:17:00 PM</createdOn>
		object System.IConvertible.ToType(Type a_ConversionType, IFormatProvider a_FormatProvider)
		{
			return ConversionHelper.ToType(this, a_ConversionType, a_FormatProvider);
		}
		#endregion

		#endregion
	}
}
