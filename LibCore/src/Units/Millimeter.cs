using System;
using System.Globalization;

using LibCore.Helpers;

namespace LibCore.Units
{
	/// <summary>
	/// Represents a length measurement in Millimeters.
	/// </summary>
	/// <remarks>Portability: fully portable.</remarks>
	/// <createdOn>9/17/2007 3:55:00 PM</createdOn>
	[System.Serializable]
	[System.ComponentModel.TypeConverter(typeof(UnitConverter))]
	public struct Millimeter : IComparable, IFormattable, IConvertible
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
		/// This field contains the intrinsic value for Millimeter.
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
        public static implicit operator Millimeter(double a_Value)
        {
			// Any double is taken as it is, including NaN, negatives and infinities. Nothing
			// clamps it to MinValue or MaxValue.
			Millimeter retVal = new Millimeter();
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
        public static explicit operator double(Millimeter a_Value)
        {
            return a_Value.Value;
        }

		#endregion

		#region Centimeter > Millimeter
		/// <summary>
		/// This function converts Centimeter to Millimeter.
		/// </summary>
		/// <param name="a_Value">This variable contains the Centimeter to convert.</param>
		/// <returns>This variable returns the converted value in Millimeters.</returns>
	    /// <createdOn>10/5/2007 2:56:00 PM</createdOn>
		public static explicit operator Millimeter(Centimeter a_Value)
		{
			Millimeter retVal = new Millimeter();

			// 2.5 cm gives 25 mm.
			retVal.Value = a_Value.Value * 10.0;

			return retVal;
		}
		#endregion

		#region Meter > Millimeter
		/// <summary>
		/// This function converts Meter to Millimeter.
		/// </summary>
		/// <param name="a_Value">This variable contains the Meter to convert.</param>
		/// <returns>This variable returns the converted value in Millimeters.</returns>
	    /// <createdOn>10/5/2007 2:56:00 PM</createdOn>
		public static explicit operator Millimeter(Meter a_Value)
		{
			Millimeter retVal = new Millimeter();

			// 1.75 m gives 1750 mm.
			retVal.Value = a_Value.Value * 1000.0;

			return retVal;
		}
		#endregion

		#region Kilometer > Millimeter
		/// <summary>
		/// This function converts Kilometer to Millimeter.
		/// </summary>
		/// <param name="a_Value">This variable contains the Kilometer to convert.</param>
		/// <returns>This variable returns the converted value in Millimeters.</returns>
	    /// <createdOn>10/5/2007 2:56:00 PM</createdOn>
		public static explicit operator Millimeter(Kilometer a_Value)
		{
			Millimeter retVal = new Millimeter();

			// 1.2 km gives 1,200,000 mm.
			retVal.Value = a_Value.Value * 1.0E+6;

			return retVal;
		}
		#endregion

		#region Inch > Millimeter
		/// <summary>
		/// This function converts Inch to Millimeter.
		/// </summary>
		/// <param name="a_Value">This variable contains the Inch to convert.</param>
		/// <returns>This variable returns the converted value in Millimeters.</returns>
	    /// <createdOn>10/5/2007 2:56:00 PM</createdOn>
		public static explicit operator Millimeter(Inch a_Value)
		{
			Millimeter retVal = new Millimeter();

			// 2 in gives 50.8 mm.
			retVal.Value = a_Value.Value * 25.4;

			return retVal;
		}
		#endregion

		#region	Foot > Millimeter
		/// <summary>
		/// This function converts Foot to Millimeter.
		/// </summary>
	    /// <createdOn>10/5/2007 2:56:00 PM</createdOn>
		public static explicit operator Millimeter(Foot a_Value)
		{
			Millimeter retVal = new Millimeter();

			// This factor sits just below 12 times 25.4, so 1 ft converts to 304.79999999999995 mm
			// rather than exactly 304.8. Results can fall a hair under the round millimetre
			// figure.
			retVal.Value = a_Value.Value * 304.79999999999995;

			return retVal;
		}
		#endregion

		#region Yard > Millimeter
		/// <summary>
		/// This function converts Yard to Millimeter.
		/// </summary>
	    /// <createdOn>10/5/2007 2:56:00 PM</createdOn>
		public static explicit operator Millimeter(Yard a_Value)
		{
			Millimeter retVal = new Millimeter();

			// 3 yd gives 2743.2 mm.
			retVal.Value = a_Value.Value * 914.4;

			return retVal;
		}
		#endregion

		#region Mile > Millimeter
		/// <summary>
		/// This function converts Mile to Millimeter.
		/// </summary>
	    /// <createdOn>10/5/2007 2:56:00 PM</createdOn>
		public static explicit operator Millimeter(Mile a_Value)
		{
			Millimeter retVal = new Millimeter();

			// 1 mi gives 1,609,344 mm.
			retVal.Value = a_Value.Value * 1.609344e+6;

			return retVal;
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
	    /// <createdOn>10/8/2007 11:09:00 AM</createdOn>
		public static bool	operator ==(Millimeter a_LHS, Millimeter a_RHS)
		{
			// The tolerance is absolute, so 10.0 and 10.0 + 5E-13 mm compare equal. From 8192 mm
			// upward, neighbouring doubles are more than 1.0E-12 apart, so there this is exact
			// equality. NaN on either side, or two equal infinities, give false.
			return (Math.Abs(a_LHS.Value - a_RHS.Value) < 1.0E-12);
		}

		/// <summary>
		/// Determines if the uints are not equal.
		/// </summary>
		/// <param name="a_LHS">This variable contains the left hand side of the statement</param>
		/// <param name="a_RHS">This variable contains the right hand side of the statement</param>
		/// <returns>Returns true if the sides have different intrinsic values.</returns>
	    /// <createdOn>10/8/2007 11:09:00 AM</createdOn>
		public static bool	operator !=(Millimeter a_LHS, Millimeter a_RHS)
		{
			// This is the negation of ==, so a NaN length is always unequal, even to itself.
			return (!(a_LHS == a_RHS));
		}

		/// <summary>
		/// Determines if the left hand side has a greate intrinsic value than the right hand side.
		/// </summary>
	    /// <param name="a_LHS">This variable contains the left hand side of the statement</param>
	    /// <param name="a_RHS">This variable contains the right hand side of the statement</param>
	    /// <returns>Returns true if the left hand size has the a greater intrinsic value than the right hand side.</returns>
	    /// <createdOn>10/8/2007 11:09:00 AM</createdOn>
		public static bool operator >(Millimeter a_LHS, Millimeter a_RHS)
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
	    /// <createdOn>10/8/2007 11:10:00 AM</createdOn>
		public static bool operator <(Millimeter a_LHS, Millimeter a_RHS)
		{
			return a_LHS.Value < a_RHS.Value;
		}
        
		/// <summary>
		/// Determines if the left hand side has a greate intrinsic value or is equal than the right hand side.
		/// </summary>
	    /// <param name="a_LHS">This variable contains the left hand side of the statement</param>
	    /// <param name="a_RHS">This variable contains the right hand side of the statement</param>
	    /// <returns>Returns true if the left hand size has the a greater intrinsic value or equal to than the right hand side.</returns>
	    /// <createdOn>10/8/2007 11:10:00 AM</createdOn>
		public static bool operator >=(Millimeter a_LHS, Millimeter a_RHS)
		{
			return a_LHS.Value >= a_RHS.Value;
		}
        
		/// <summary>
		/// Determines if the left hand side has a smaller intrinsic value or is equal than the right hand side.
		/// </summary>
	    /// <param name="a_LHS">This variable contains the left hand side of the statement</param>
	    /// <param name="a_RHS">This variable contains the right hand side of the statement</param>
	    /// <returns>Returns true if the left hand size has the a smaller intrinsic value or equal to than the right hand side.</returns>
	    /// <createdOn>10/8/2007 11:11:00 AM</createdOn>
		public static bool operator <=(Millimeter a_LHS, Millimeter a_RHS)
		{
			return a_LHS.Value <= a_RHS.Value;
		}
        
		/// <summary>
		/// Performs addition of two uints.
		/// </summary>
	    /// <param name="a_LHS">This variable contains the left hand side of the statement</param>
	    /// <param name="a_RHS">This variable contains the right hand side of the statement</param>
	    /// <returns>Returns the resulting value of (LHS + RHS)</returns>
	    /// <createdOn>10/8/2007 11:11:00 AM</createdOn>
		public static Millimeter operator +(Millimeter a_LHS, Millimeter a_RHS)
		{
			Millimeter retVal = new Millimeter();

			retVal.Value = a_LHS.Value + a_RHS.Value;

			return retVal;
		}
        
		/// <summary>
		/// Performs subtraction of two uints.
		/// </summary>
	    /// <param name="a_LHS">This variable contains the left hand side of the statement</param>
	    /// <param name="a_RHS">This variable contains the right hand side of the statement</param>
	    /// <returns>Returns the resulting value of (LHS - RHS)</returns>
	    /// <createdOn>10/8/2007 11:12:00 AM</createdOn>
		public static Millimeter operator -(Millimeter a_LHS, Millimeter a_RHS)
		{
			Millimeter retVal = new Millimeter();

			retVal.Value = a_LHS.Value - a_RHS.Value;

			return retVal;
		}
        
		/// <summary>
		/// Performs multiplication of two uints.
		/// </summary>
	    /// <param name="a_LHS">This variable contains the left hand side of the statement</param>
	    /// <param name="a_RHS">This variable contains the right hand side of the statement</param>
	    /// <returns>Returns the resulting value of (LHS * RHS)</returns>
	    /// <createdOn>10/8/2007 11:12:00 AM</createdOn>
		public static Millimeter operator *(Millimeter a_LHS, Millimeter a_RHS)
		{
			Millimeter retVal = new Millimeter();

			// The result stays a Millimeter. Only the numbers are multiplied, so 2 mm * 3 mm gives
			// 6 mm, not an area.
			retVal.Value = a_LHS.Value * a_RHS.Value;

			return retVal;
		}
        
		/// <summary>
		/// Performs division of two uints.
		/// </summary>
	    /// <param name="a_LHS">This variable contains the left hand side of the statement</param>
	    /// <param name="a_RHS">This variable contains the right hand side of the statement</param>
	    /// <returns>Returns the resulting value of (LHS / RHS)</returns>
	    /// <createdOn>10/8/2007 11:13:00 AM</createdOn>
		public static Millimeter operator /(Millimeter a_LHS, Millimeter a_RHS)
		{
			Millimeter retVal = new Millimeter();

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
	    /// <createdOn>10/8/2007 11:13:00 AM</createdOn>
		public static Millimeter operator +(Millimeter a_RHS)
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
	    /// <createdOn>10/8/2007 11:14:00 AM</createdOn>
		public static Millimeter operator -(Millimeter a_RHS)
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
	    /// <createdOn>10/8/2007 11:14:00 AM</createdOn>
		public static Millimeter operator ++(Millimeter a_RHS)
		{
			// This adds one whole millimetre. For x++ and ++x the compiler stores the returned
			// copy back into x. Above 2^53, about 9.0E+15, adding 1.0 no longer changes the value.
			a_RHS.Value += 1.0;

			return a_RHS;
		}
        
		/// <summary>
		/// This function returns the decrement of a uint.
		/// </summary>
	    /// <param name="a_RHS">This variable contains the left hand side of the statement.</param>
	    /// <returns>This value returns the decremtn of the a_RHS parameter.</returns>
	    /// <createdOn>10/8/2007 11:14:00 AM</createdOn>
		public static Millimeter operator --(Millimeter a_RHS)
		{
			// This subtracts one whole millimetre, with the same copy and precision rules as ++.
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
	    /// <createdOn>10/8/2007 11:14:00 AM</createdOn>
		public override bool Equals(object a_RHS)
		{
			if (a_RHS == null)
			{
				return false;
			}

			if (!(a_RHS is Millimeter))
			{
				return false;
			}

			Millimeter RHS = (Millimeter)a_RHS;

			// This uses plain double equality with no tolerance. Any object that is not a boxed
			// Millimeter gives false instead of an exception.
			return (Value == RHS.Value);
		}

		/// <summary>
		/// Overrides the ToString method and includes the unit string at the end.
		/// </summary>
		/// <returns>Returns the string representation of the Millimeter.</returns>
	    /// <createdOn>10/8/2007 11:23:00 AM</createdOn>
		public override string ToString()
		{
			if (double.IsNaN(Value))
			{
				return string.Empty;
			}

			// The number is printed in the current culture, then a space and the millimetre unit
			// string. That string is one of the suffixes Parse accepts in its first branch, so
			// Parse(x.ToString()) returns x up to the printed digits. NaN prints as an empty
			// string.
			return (Value.ToString() + " " + UnitStrings.Table[31]);
		}

		#endregion

		#region	Parse Functions

		/// <summary>
		/// This function parses a Millimeter string.
		/// </summary>
		/// <param name="a_StringToParse">This variable contains the string to parse.</param>
		/// <returns>This value returns the parsed Millimeter.</returns>
	    /// <createdOn>10/8/2007 11:16:00 AM</createdOn>
		public static Millimeter Parse(string a_StringToParse)
		{
			// Trimming first keeps trailing spaces from hiding the unit suffix from EndsWith. A
			// null string throws NullReferenceException here.
			a_StringToParse = a_StringToParse.Trim();

            // an empty string yields Not a Number
            if (ConversionHelper.IsEmptyString(a_StringToParse))
            {
                Millimeter retVal;
                // NaN is the value ToString turns into an empty string, so blank input and blank
                // output match. This also keeps empty text away from double.Parse, which would
                // throw FormatException.
                retVal.Value = double.NaN;

                return retVal;
            }
            
            // The first matching suffix wins, so branch order matters. A new unit whose suffix is
            // the tail of another unit's suffix must be tested after that one. The millimetre
            // branch reads the number directly with no scaling.
            if (a_StringToParse.EndsWith(UnitStrings.Table[30]) || a_StringToParse.EndsWith(UnitStrings.Table[31]))
			{
				string TempValue = UnitStrings.RemoveUnitString(a_StringToParse);
				Millimeter retVal;

				// The number is read in the current culture, so its decimal separator must match
				// that culture.
				retVal.Value = double.Parse(TempValue);
				return retVal;
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[32]) || a_StringToParse.EndsWith(UnitStrings.Table[33]))
			{
				// Other units are parsed by their own Parse and converted by the explicit
				// operators above. For example, 2 inches become 50.8 mm.
				Centimeter Val = Centimeter.Parse(a_StringToParse);
				return ((Millimeter)Val);
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[36]) || a_StringToParse.EndsWith(UnitStrings.Table[37]))
			{
				Kilometer Val = Kilometer.Parse(a_StringToParse);
				return ((Millimeter)Val);
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[34]) || a_StringToParse.EndsWith(UnitStrings.Table[35]))
			{
				// The meter branch comes after the millimetre, centimetre and kilometre branches.
				// Keep it there when adding or reordering units.
				Meter Val = Meter.Parse(a_StringToParse);
				return ((Millimeter)Val);
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[38]) || a_StringToParse.EndsWith(UnitStrings.Table[39]) || a_StringToParse.EndsWith(UnitStrings.Table[40]))
			{
				Inch Val = Inch.Parse(a_StringToParse);
				return ((Millimeter)Val);
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[41]) || a_StringToParse.EndsWith(UnitStrings.Table[42]) || a_StringToParse.EndsWith(UnitStrings.Table[43]))
			{
				Foot Val = Foot.Parse(a_StringToParse);
				return ((Millimeter)Val);
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[44]) || a_StringToParse.EndsWith(UnitStrings.Table[45]))
			{
				Yard Val = Yard.Parse(a_StringToParse);
				return ((Millimeter)Val);
			}

			if (a_StringToParse.EndsWith(UnitStrings.Table[46]) || a_StringToParse.EndsWith(UnitStrings.Table[47]) || a_StringToParse.EndsWith(UnitStrings.Table[48]))
			{
				Mile Val = Mile.Parse(a_StringToParse);
				return ((Millimeter)Val);
			}

			// Text with no recognised suffix is taken as a plain number already in millimetres.
			// Anything that is not a number makes double.Parse throw FormatException.
			Millimeter Results;

			Results.Value = double.Parse(a_StringToParse);

			return (Results);
		}
        
		/// <summary>
		/// This function parses a Millimeter string.
		/// </summary>
		/// <param name="a_StringToParse">This variable contains the string to parse.</param>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
		/// <returns>This value returns the parsed Millimeter.</returns>
	    /// <createdOn>10/8/2007 11:16:00 AM</createdOn>
		public static Millimeter Parse(string a_StringToParse, System.IFormatProvider a_FormatProvider)
		{
			// These overloads never strip a unit and always read the number as millimetres. A
			// suffix makes double.Parse throw FormatException. They also do not turn empty text
			// into NaN.
			Millimeter retVal;
			retVal.Value = double.Parse(a_StringToParse, a_FormatProvider);

			return retVal;
		}
        
		/// <summary>
		/// This function parses a Millimeter string.
		/// </summary>
		/// <param name="a_StringToParse">This variable contains the string to parse.</param>
		/// <param name="a_NumberStyles">This variable contains the style of numbers.</param>
		/// <returns>This value returns the parsed Millimeter.</returns>
	    /// <createdOn>10/8/2007 11:17:00 AM</createdOn>
		public static Millimeter Parse(string a_StringToParse, System.Globalization.NumberStyles a_NumberStyles)
		{
			Millimeter retVal;
			retVal.Value = double.Parse(a_StringToParse, a_NumberStyles);

			return retVal;
		}
        
		/// <summary>
		/// This function parses a Millimeter string.
		/// </summary>
		/// <param name="a_StringToParse">This variable contains the string to parse.</param>
		/// <param name="a_NumberStyles">This variable contains the style of numbers.</param>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
		/// <returns>This value returns the parsed Millimeter.</returns>
	    /// <createdOn>10/8/2007 11:17:00 AM</createdOn>
		public static Millimeter Parse(string a_StringToParse, System.Globalization.NumberStyles a_NumberStyles,
			System.IFormatProvider a_FormatProvider)
		{
			Millimeter retVal;
			retVal.Value = double.Parse(a_StringToParse, a_NumberStyles, a_FormatProvider);

			return retVal;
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
		/// This must be a Millimeter structure.</param>
		/// <returns>This variable returns the order of this Millimeter relative to a_RHS.
		/// A result>0 => this object >  a_RHS
        /// A result&lt;0 => this object &lt; a_RHS
        /// A result==0 => this object == a_RHS</returns>
	    /// <createdOn>10/8/2007 10:38:00 AM</createdOn>
		public int CompareTo(object a_RHS)
		{
            if (a_RHS == null)
			{
				// Every value sorts after null.
				return 1;
			}

			if (!(a_RHS is Millimeter))
			{
                // The exception is thrown without being logged.
                ArgumentException Exception = new ArgumentException("Given object is not a Millimeter.");
				throw (Exception);
			}
            
            Millimeter RHS = (Millimeter)a_RHS;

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
			// nor > holds. Both comparisons are false whenever either Value is NaN.
			return this.Value.CompareTo(RHS.Value);
		}
		#endregion

		#region	IFormattable Interface
		/// <summary>
		/// This function returns a string format of the Millimeter.
		/// </summary>
		/// <remarks>
		/// The string contains the value without the unit
		/// </remarks>
		/// <param name="a_Format">This variable contains the format of the number.</param>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
		/// <returns>This value returns a string representation of the Millimeter, excluding the unit.</returns>
	    /// <createdOn>10/8/2007 10:32:00 AM</createdOn>
		public string ToString(string a_Format, System.IFormatProvider a_FormatProvider)
		{
			if (double.IsNaN(Value))
			{
				return string.Empty;
			}

			// Through IFormattable the unit is left out, so a format item such as {0:F1} gives
			// only the number.
			return Value.ToString(a_Format, a_FormatProvider);
		}
        
		/// <summary>
		/// This function returns a string format of this object as ToString();
		/// </summary>
		/// <remarks>
		/// The string contains the value without the unit
		/// </remarks>
		/// <param name="a_Format">This variable contains the format of the number.</param>
		/// <returns>This value returns a string representation of the Millimeter, excluding the unit.</returns>
	    /// <createdOn>10/8/2007 10:32:00 AM</createdOn>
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
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
		/// <returns>This value returns a string representation of the Millimeter, including the unit.</returns>
	    /// <createdOn>10/8/2007 10:34:00 AM</createdOn>
		public string ToString(System.IFormatProvider a_FormatProvider)
		{
			// The provider is ignored. The result matches ToString(), with the unit and in the
			// current culture.
			return (ToString());
		}
		#endregion

		#region	IConvertible Interface
		/// <summary>
		/// This fucntion returns the type code of this structure.
		/// </summary>
		/// <returns>This value returns the TypeCode constant for this structure.</returns>
	    /// <createdOn>10/8/2007 10:34:00 AM</createdOn>
		public TypeCode GetTypeCode()
		{
			// This reports TypeCode.Double, so Convert treats a Millimeter as its raw double.
			return (Convert.GetTypeCode(this.Value));
		}
        
		/// <summary>
		/// This fucntion converts this unit to a sbyte.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
		/// <returns>The sbyte representation of this object.</returns>
	    /// <createdOn>10/8/2007 10:34:00 AM</createdOn>
		sbyte System.IConvertible.ToSByte(System.IFormatProvider a_FormatProvider)
		{
			// Convert rounds half to even, so 2.5 mm gives 2 and 3.5 mm gives 4. It throws
			// OverflowException outside -128 to 127 and for NaN or infinity. The other integer
			// conversions work the same way within their own ranges.
			return (Convert.ToSByte(this.Value, a_FormatProvider));
		}
        
		/// <summary>
		/// This fucntion converts this unit to a short.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
		/// <returns>The short representation of this object.</returns>
	    /// <createdOn>10/8/2007 10:34:00 AM</createdOn>
		short System.IConvertible.ToInt16(System.IFormatProvider a_FormatProvider)
		{
			return (Convert.ToInt16(this.Value, a_FormatProvider));
		}
        
		/// <summary>
		/// This fucntion converts this unit to a int.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
		/// <returns>The int representation of this object.</returns>
	    /// <createdOn>10/8/2007 10:34:00 AM</createdOn>
		int System.IConvertible.ToInt32(System.IFormatProvider a_FormatProvider)
		{
			return (Convert.ToInt32(this.Value, a_FormatProvider));
		}

		/// <summary>
		/// This fucntion converts this unit to a long.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
		/// <returns>The long representation of this object.</returns>
	    /// <createdOn>10/8/2007 11:09:00 AM</createdOn>
		long System.IConvertible.ToInt64(System.IFormatProvider a_FormatProvider)
		{
			return (Convert.ToInt64(this.Value, a_FormatProvider));
		}

		/// <summary>
		/// This fucntion converts this unit to a byte.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
		/// <returns>The byte representation of this object.</returns>
	    /// <createdOn>10/8/2007 11:10:00 AM</createdOn>
		byte System.IConvertible.ToByte(System.IFormatProvider a_FormatProvider)
		{
			// Negative lengths throw OverflowException, as for the other unsigned conversions.
			return (Convert.ToByte(this.Value, a_FormatProvider));
		}

		/// <summary>
		/// This fucntion converts this unit to a ushort.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
		/// <returns>The ushort representation of this object.</returns>
	    /// <createdOn>10/8/2007 11:11:00 AM</createdOn>
		ushort System.IConvertible.ToUInt16(System.IFormatProvider a_FormatProvider)
		{
			return (Convert.ToUInt16(this.Value, a_FormatProvider));
		}

		/// <summary>
		/// This fucntion converts this unit to a uint.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
		/// <returns>The uint representation of this object.</returns>
	    /// <createdOn>10/8/2007 11:11:00 AM</createdOn>
		uint System.IConvertible.ToUInt32(System.IFormatProvider a_FormatProvider)
		{
			return (Convert.ToUInt32(this.Value, a_FormatProvider));
		}

		/// <summary>
		/// This fucntion converts this unit to a ulong.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
		/// <returns>The ulong representation of this object.</returns>
	    /// <createdOn>10/8/2007 11:12:00 AM</createdOn>
		ulong System.IConvertible.ToUInt64(System.IFormatProvider a_FormatProvider)
		{
			return (Convert.ToUInt64(this.Value, a_FormatProvider));
		}

		/// <summary>
		/// This fucntion converts this unit to a float.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
		/// <returns>The float representation of this object.</returns>
	    /// <createdOn>10/8/2007 11:12:00 AM</createdOn>
		float System.IConvertible.ToSingle(System.IFormatProvider a_FormatProvider)
		{
			return (Convert.ToSingle(this.Value, a_FormatProvider));
		}

		/// <summary>
		/// This fucntion converts this unit to a double.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
		/// <returns>The double representation of this object.</returns>
	    /// <createdOn>10/8/2007 11:13:00 AM</createdOn>
		double System.IConvertible.ToDouble(System.IFormatProvider a_FormatProvider)
		{
			return (Convert.ToDouble(this.Value, a_FormatProvider));
		}

		/// <summary>
		/// This fucntion converts this unit to a decimal.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
		/// <returns>The decimal representation of this object.</returns>
	    /// <createdOn>10/8/2007 11:13:00 AM</createdOn>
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
	    /// <createdOn>10/8/2007 11:13:00 AM</createdOn>
		bool System.IConvertible.ToBoolean(System.IFormatProvider a_FormatProvider)
		{
			// Any nonzero length gives true, NaN included. Only zero gives false.
			return (Convert.ToBoolean(this.Value, a_FormatProvider));
		}
        
		/// <summary>
		/// This fucntion converts this unit to a char.
		/// </summary>
		/// <param name="a_FormatProvider">This variable contains the provider of the format.</param>
		/// <returns>The char representation of this object.</returns>
	    /// <createdOn>10/8/2007 11:14:00 AM</createdOn>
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
	    /// <createdOn>10/8/2007 11:14:00 AM</createdOn>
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
	    /// <createdOn>10/8/2007 11:16:00 AM</createdOn>
		object System.IConvertible.ToType(Type a_ConversionType, IFormatProvider a_FormatProvider)
		{
			return ConversionHelper.ToType(this, a_ConversionType, a_FormatProvider);
		}
		#endregion

		#endregion
	}
}
