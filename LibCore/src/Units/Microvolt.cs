using System;
using System.Globalization;
using System.ComponentModel;
using LibCore.Helpers;

namespace LibCore.Units
{
    /// <summary>
    /// Represents voltage measured in microvolts and provides methods to convert between 
	/// LibCore UC microvolts, millivolts, volts and common radio voltage units.
    /// </summary>
    /// <remarks>
    /// Revised July 2004. Non UC functionality removed
    /// 
    /// Conversion from/to dBm and dBµ are dependent on the transmission impedance. These methods uses 50Ω.
    /// 
    /// Conversion for W and MicrovoltPerMeter to/from microvolt are dependent on the 
	/// frequency of the electromagnetic field. Refer to method descriptions for formulae 
	/// used, and other constants.
    /// </remarks>
    [Serializable, TypeConverter(typeof(UnitConverter))]
    public struct Microvolt: IComparable, IFormattable, IConvertible
    {
        /// <summary>
        /// Represents the maximum value of a UC Microvolt.
        /// </summary>
        public const double MaxValue = double.MaxValue;
        /// <summary>
        /// Represents the minimum value of a UC Microvolt.
        /// </summary>
        public const double MinValue = double.MinValue;
        /// <summary>
        /// Represents the "not a number" value of UC Microvolts. Used for indicating
        /// invalid UC Microvolt values.
        /// </summary>
        public const double NaN = double.NaN;
        /// <summary>
        /// Represents the current value in this microvolt unit.
        /// </summary>
        public double Value;

        /// <summary>
        /// Creates a new Microvolt unit from a double value.
        /// </summary>
        /// <param name="a_Value">Value of UC microvolt in double.</param>
        /// <returns>Microvolt value with the given value in microvolt.</returns>
        public static implicit operator Microvolt(double a_Value)
        {
            // Value is the only field, so assigning it makes the struct local definitely assigned
            // without calling a constructor.
            Microvolt l_Microvolt;

            l_Microvolt.Value = a_Value;
            return l_Microvolt;
        }

        /// <summary>
        /// Converts a Microvolt to a double.
        /// </summary>
        /// <param name="a_Value">Microvolt value to convert to double.</param>
        /// <returns>UC microvolt value converted to double.</returns>
        public static explicit operator double(Microvolt a_Value)
        {
            return (a_Value.Value);
        }

        /// <summary>
        /// Converts a Microvolt to a float.
        /// </summary>
        /// <param name="a_Value">Microvolt value to convert to float.</param>
        /// <returns>UC microvolt value converted to float.</returns>
        public static explicit operator float(Microvolt a_Value)
        {
            // Precision drops to about 7 significant digits, so 1234567.89 µV becomes about
            // 1234568. Values beyond the float range become Infinity.
            return ((float)a_Value.Value);
        }

        /// <summary>
        /// Creates a new Microvolt unit from a Millivolt value.
        /// </summary>
        /// <param name="a_Value">Millivolt to convert to microvolt.</param>
        /// <returns>Microvolt value converted from millivolt.</returns>
        public static explicit operator Microvolt(Millivolt a_Value)
        {
            Microvolt l_Microvolt;

            // 1 mV is 1000 µV, so 2.5 mV becomes 2500 µV.
            l_Microvolt.Value = a_Value.Value * 1.0e3;
            return l_Microvolt;
        }

        /// <summary>
        /// Creates a new Microvolt unit from a Volt value.
        /// </summary>
        /// <param name="a_Value">Volt to convert to microvolt.</param>
        /// <returns>Microvolt value converted from volt.</returns>
        public static explicit operator Microvolt(Volt a_Value)
        {
            Microvolt l_Microvolt;

            // 1 V is 1,000,000 µV, so 0.5 V becomes 500,000 µV.
            l_Microvolt.Value = a_Value.Value * 1.0e6;
            return l_Microvolt;
        }

        /// <summary>
        /// Creates a new Microvolt unit from a Milliwatt value.
        /// </summary>
        /// <param name="a_Value">Milliwatt to convert to microvolt.</param>
        /// <returns>Microvolt value converted from milliwatt.</returns>
        public static explicit operator Microvolt(Milliwatt a_Value)
        {
            // Milliwatts are turned into watts before the square root is taken, because the root
            // is not linear in scale. For example, 1 mW becomes 0.001 W, which gives 7071100 ×
            // 0.03162 ≈ 223,607 µV.
            return (Microvolt)(Watt)a_Value;
        }

        /// <summary>
        /// Creates a new Microvolt unit from a Watt value.
        /// </summary>
        /// <param name="a_Value">Watt to convert to microvolt.</param>
        /// <returns>Microvolt value converted from watt.</returns>
        public static explicit operator Microvolt(Watt a_Value)
        {
            Microvolt l_Microvolt;

            // This is V = sqrt(P × 50 Ω) scaled to microvolts, with sqrt(50) rounded to 7.0711.
            // For example, 2 W gives 7071100 × 1.41421 ≈ 10,000,000 µV, or 10 V. A negative
            // wattage gives NaN from Math.Sqrt, not an exception.
            l_Microvolt.Value = 7071100 * Math.Sqrt(a_Value.Value);

            return l_Microvolt;
        }

        /// <summary>
        /// Creates a new Microvolt unit from a Kilowatt value.
        /// </summary>
        /// <param name="a_Value">Kilowatt to convert to microvolt.</param>
        /// <returns>Microvolt value converted from kilowatt.</returns>
        public static explicit operator Microvolt(Kilowatt a_Value)
        {
            // This follows the same watt route as milliwatts, so it also uses the 50 Ω formula. 1
            // kW gives about 2.236e8 µV.
            return (Microvolt)(Watt)a_Value;
        }

        /// <summary>
        /// Creates a new Microvolt unit from a Megawatt value.
        /// </summary>
        /// <param name="a_Value">Megawatt to convert to microvolt.</param>
        /// <returns>Microvolt value converted from megawatt.</returns>
        public static explicit operator Microvolt(Megawatt a_Value)
        {
            // This also goes through watts. 1 MW gives 7071100 × 1000 ≈ 7.07e9 µV.
            return (Microvolt)(Watt)a_Value;
        }

        /// <summary>
        /// Converts a dBµ value to a Microvolt.
        /// </summary>
        /// <param name="a_dBµ">dBµ value to convert to microvolt.</param>
        /// <param name="a_Frequency">Frequency to use in the conversion.</param>
        /// <returns>Microvolt value converted from dBµ using the given frequency.</returns>
        public static Microvolt Convert( dBµ a_dBµ, Megahertz a_Frequency )
        {
            Microvolt l_Microvolt;

            // 10^(dBµ/20) turns the decibel level into a linear value, which is then scaled by
            // 39.455 and divided by the frequency in MHz. For example, 40 dBµ at 100 MHz gives
            // 39.455 × 100 / 100 = 39.455 µV. A frequency of zero gives +Infinity, because the
            // numerator is always positive.
            l_Microvolt.Value = (39.455 * Math.Pow(10, a_dBµ.Value / 20)) / a_Frequency.Value;

            return l_Microvolt;
        }

        /// <summary>
        /// Converts a dBm value to a Microvolt.
        /// </summary>
        /// <param name="a_dBm">dBm value to convert to microvolt.</param>
        /// <param name="a_Frequency">Frequency to use in the conversion.</param>
        /// <returns>Microvolt value converted from dBm.</returns>
        public static Microvolt Convert( dBm a_dBm, Megahertz a_Frequency )
        {
            Microvolt l_Microvolt;
            l_Microvolt.Value = ( Math.Sqrt( (1 / 1000.0) *
                Math.Pow( 10, a_dBm.Value / 10.0) / Math.Pow(10, -13.7)));
            return l_Microvolt;
        }

        /// <summary>
        /// Converts a MicrovoltPerMeter value to a Microvolt.
        /// </summary>
        /// <param name="a_MicrovoltPerMeter">MicrovoltPerMeter value to 
		/// convert to microvolt.</param>
        /// <param name="a_Frequency">Frequency to use in the conversion.</param>
        /// <returns>Microvolt value converted from MicrovoltPerMeter 
		/// using the given frequency.</returns>
        public static Microvolt Convert( MicrovoltPerMeter a_MicrovoltPerMeter, 
			Megahertz a_Frequency )
        {
            Microvolt l_Microvolt;

            // This uses the same scale as the dBµ overload without the decibel step, so both
            // overloads agree when the field value equals 10^(dBµ/20). For example, 100 µV/m at
            // 100 MHz gives 39.455 µV. A zero frequency gives Infinity, or NaN when the field
            // value is also zero.
            l_Microvolt.Value = (39.455 * a_MicrovoltPerMeter.Value) / a_Frequency.Value;

            return l_Microvolt;
        }

        /// <summary>
        /// Checks for a NaN value.
        /// </summary>
        /// <returns>True if the value is NaN, false otherwise.</returns>
        public bool IsNaN()
        {
            // Use this rather than == to test for NaN, because == is never true for NaN.
            return double.IsNaN( Value );
        }

        /// <summary>
        /// Checks for infinity.
        /// </summary>
        /// <returns>True if the value is infinity, false otherwise.</returns>
        public bool IsInfinity()
        {
            return double.IsInfinity( Value );
        }

        /// <summary>
        /// Checks for negative infinity.
        /// </summary>
        /// <returns>True if the value is negative infinity, false otherwise. A value
        /// that returns true for this method should also return true for a call to
        /// IsInfinity().</returns>
        public bool IsNegativeInfinity()
        {
            return double.IsNegativeInfinity( Value );
        }

        /// <summary>
        /// Checks for positive infinity.
        /// </summary>
        /// <returns>True if the value is positive infinity, false otherwise. A value
        /// that returns true for this method should also return true for a call to
        /// IsInfinity().</returns>
        public bool IsPositiveInfinity()
        {
            return double.IsPositiveInfinity( Value );
        }

        /// <summary>
        /// Compares two microvolt unit values.
        /// </summary>
        /// <param name="a_LHS">Left hand side of comparison.</param>
        /// <param name="a_RHS">Right hand side of comparison.</param>
        /// <returns>True if the two voltage values differ by less than 1e-12. False otherwise.</returns>
        public static bool operator == (Microvolt a_LHS, Microvolt a_RHS)
        {           
            // Equality uses an absolute tolerance of 1e-12 µV, so it is not transitive. NaN is
            // never equal to anything, including NaN. Two equal infinities also compare unequal,
            // because their difference is NaN.
            return (Math.Abs(a_LHS.Value - a_RHS.Value) < 1e-012);
        }

        /// <summary>
        /// Compares two microvolt unit values.
        /// </summary>
        /// <param name="a_LHS">Left hand side of comparison.</param>
        /// <param name="a_RHS">Right hand side of comparison.</param>
        /// <returns>True if left hand side's voltage value is not
        /// equal to right hand side's voltage value. False otherwise.</returns>

        public static bool operator != (Microvolt a_LHS, Microvolt a_RHS)
        {
            // Since == is false for NaN, != is true even when both values are NaN.
            return ( !(a_LHS == a_RHS) );
        }

        /// <summary>
        /// Compares two microvolt unit values.
        /// </summary>
        /// <param name="a_LHS">Left hand side of comparison.</param>
        /// <param name="a_RHS">Right hand side of comparison.</param>
        /// <returns>True if left hand side's voltage value is greater than
        /// right hand side's voltage value. False otherwise.</returns>
        public static bool operator > (Microvolt a_LHS, Microvolt a_RHS)
        {
            // Any comparison with NaN returns false, so !(a > b) does not imply a <= b.
            if( a_LHS.Value > a_RHS.Value )
                return true;
            return false;
        }

        /// <summary>
        /// Compares two microvolt unit values.
        /// </summary>
        /// <param name="a_LHS">Left hand side of comparison.</param>
        /// <param name="a_RHS">Right hand side of comparison.</param>
        /// <returns>True if left hand side's voltage value is less than
        /// right hand side's voltage value. False otherwise.</returns>
        public static bool operator < (Microvolt a_LHS, Microvolt a_RHS)
        {
            if( a_LHS.Value < a_RHS.Value )
                return true;
            return false;
        }

        /// <summary>
        /// Compares two microvolt unit values.
        /// </summary>
        /// <param name="a_LHS">Left hand side of comparison.</param>
        /// <param name="a_RHS">Right hand side of comparison.</param>
        /// <returns>True if left hand side's voltage value is greater
        /// than or equal to right hand side's voltage value. 
        /// False otherwise.</returns>
        public static bool operator >= (Microvolt a_LHS, Microvolt a_RHS)
        {
            // This is an exact comparison, so a >= b can be false while a == b is true, when a is
            // below b by less than 1e-12.
            if( a_LHS.Value >= a_RHS.Value )
                return true;
            return false;
        }

        /// <summary>
        /// Compares two microvolt unit values.
        /// </summary>
        /// <param name="a_LHS">Left hand side of comparison.</param>
        /// <param name="a_RHS">Right hand side of comparison.</param>
        /// <returns>True if left hand side's voltage value is less than
        /// or equal to right hand side's voltage value. 
        /// False otherwise.</returns>
        public static bool operator <= (Microvolt a_LHS, Microvolt a_RHS)
        {
            // This is an exact comparison, so a <= b can be false while a == b is true, when a is
            // above b by less than 1e-12.
            if( a_LHS.Value <= a_RHS.Value )
                return true;
            return false;
        }

        /// <summary>
        /// Adds two microvolt unit values.
        /// </summary>
        /// <param name="a_LHS">Left hand side of operator.</param>
        /// <param name="a_RHS">Right hand side of operator.</param>
        /// <returns>Microvolt unit containing the sum of the two voltage values.</returns>
        public static Microvolt operator + (Microvolt a_LHS, Microvolt a_RHS)
        {
            Microvolt l_Microvolt;
            // An overflow gives ±Infinity instead of throwing.
            l_Microvolt.Value = a_LHS.Value + a_RHS.Value;
            return l_Microvolt;
        }

        /// <summary>
        /// Subtracts two microvolt unit values.
        /// </summary>
        /// <param name="a_LHS">Left hand side of operator.</param>
        /// <param name="a_RHS">Right hand side of operator.</param>
        /// <returns>Microvolt unit containing the difference between the two voltage values.</returns>
        public static Microvolt operator - (Microvolt a_LHS, Microvolt a_RHS)
        {
            Microvolt l_Microvolt;
            l_Microvolt.Value = a_LHS.Value - a_RHS.Value;
            return l_Microvolt;
        }

        /// <summary>
        /// Multiplies two microvolt unit values.
        /// </summary>
        /// <param name="a_LHS">Left hand side of operator.</param>
        /// <param name="a_RHS">Right hand side of operator.</param>
        /// <returns>Microvolt unit containing the product of the two voltage values.</returns>
        public static Microvolt operator * (Microvolt a_LHS, Microvolt a_RHS)
        {
            Microvolt l_Microvolt;
            // The stored numbers are multiplied with no unit scaling, so the result holds the raw
            // product.
            l_Microvolt.Value = a_LHS.Value * a_RHS.Value;
            return l_Microvolt;
        }

        /// <summary>
        /// Divides two microvolt unit values.
        /// </summary>
        /// <param name="a_LHS">Left hand side of operator.</param>
        /// <param name="a_RHS">Right hand side of operator.</param>
        /// <returns>Microvolt unit containing the quotient of the two voltage values.</returns>
        public static Microvolt operator / (Microvolt a_LHS, Microvolt a_RHS)
        {
            Microvolt l_Microvolt;
            // Dividing by zero gives ±Infinity, or NaN for 0/0, and does not throw.
            l_Microvolt.Value = a_LHS.Value / a_RHS.Value;
            return l_Microvolt;
        }

        /// <summary>
        /// Returns the value of a microvolt unit, which is the same unit.
        /// </summary>
        /// <param name="a_RHS">Value of microvolt to return.</param>
        /// <returns>The value of the UC microvolt.</returns>
        public static Microvolt operator + (Microvolt a_RHS)
        {
            a_RHS.Value = (a_RHS.Value);
            return a_RHS;
        }

        /// <summary>
        /// Returns the negative of a microvolt unit.
        /// </summary>
        /// <param name="a_RHS">UC microvolt unit to return the negated value from.</param>
        /// <returns>Negated microvolt value.</returns>
        public static Microvolt operator - (Microvolt a_RHS)
        {
            a_RHS.Value = (-(a_RHS.Value));
            return a_RHS;
        }

        /// <summary>
        /// Increments a microvolt unit value by one (1)
        /// </summary>
        /// <param name="a_RHS">Unit to increment.</param>
        /// <returns>Incremented microvolt value.</returns>
        public static Microvolt operator ++ (Microvolt a_RHS)
        {
            // This adds 1 µV. Above about 9e15 the step is lost to double precision, so 1e16 + 1
            // stays 1e16. The parameter is a copy, and C# stores the returned value back for x++.
            a_RHS.Value = (a_RHS.Value + 1);
            return a_RHS;
        }

        /// <summary>
        /// Decrement a microvolt unit value by one (1).
        /// </summary>
        /// <param name="a_RHS">Unit to decrement.</param>
        /// <returns>Decremented microvolt value.</returns>
        public static Microvolt operator -- (Microvolt a_RHS)
        {
            // This subtracts 1 µV, with the same precision limit as ++.
            a_RHS.Value = (a_RHS.Value - 1);
            return a_RHS;
        }

        /// <summary>
        /// Compares two microvolt unit values.
        /// </summary>
        /// <remarks>Unless you need to handle an exception explicitly, you should use comparison 
        /// operators rather than this method.</remarks>
        /// <param name="a_RHS">Right op object.</param>
        /// <returns>True if the object is a microvolt with an equal value, false otherwise.</returns>
        public override bool Equals(object a_RHS)
        {
            if ( a_RHS == null )
                return false;
            
            // Only a boxed Microvolt can be equal. A boxed double with the same number returns
            // false.
            if (!(a_RHS is Microvolt))
                return false;

            // Equals compares exactly, so it can disagree with ==. For example, 1.0 and 1.0 +
            // 1e-13 are == but not Equals.
            return (Value == ((Microvolt)a_RHS).Value);
        }

        /// <summary>
        /// Converts the value to a string.
        /// </summary>
        /// <remarks>The string is culture sensitive.</remarks>
        /// <returns>String representation of the value.</returns>
        public override string ToString()
        {
            // NaN formats as an empty string, so the text cannot tell a NaN value apart from blank
            // input.
            if( double.IsNaN( this.Value ) )
                return String.Empty;

            return Value + " " + UnitStrings.Table[15];
        }

        /// <summary>
        /// Converts the specified string representation of a number to its UC double-precision floating-point number equivalent.
        /// </summary>
        /// <param name="a_StringToParse">String representation of voltage.</param>
        /// <returns>UC microvolt value equivalent to the number contained in given string.</returns>
        public static Microvolt Parse(string a_StringToParse)
        {
                        // Trimming lets trailing whitespace pass the suffix tests. A null string
                        // throws NullReferenceException here.
                        a_StringToParse = a_StringToParse.Trim();
            
            // The branches are tried in order and the first suffix match wins. A suffix that is
            // also the tail of another suffix must be tested after the longer one.
            if( (a_StringToParse.EndsWith(UnitStrings.Table[14]))|| 
                (a_StringToParse.EndsWith(UnitStrings.Table[15])))
            {
                // Only need to remove unit identifier and return value.
				string l_MicrovoltString = UnitStrings.RemoveUnitString(a_StringToParse);
                
                Microvolt l_MicrovoltToReturn;
                l_MicrovoltToReturn.Value = 
                    Double.Parse(l_MicrovoltString);

                return l_MicrovoltToReturn;
            }// End of endwith(UC Microvolt).

            
            else
            if((a_StringToParse.EndsWith(UnitStrings.Table[18]))||
                (a_StringToParse.EndsWith(UnitStrings.Table[19])))
            {
                // Let millivolt parse the string and return microvolt.
                Millivolt l_Millivolt;
                l_Millivolt = Millivolt.Parse(a_StringToParse);
                return (Microvolt)l_Millivolt;
            }

            else
            if((a_StringToParse.EndsWith(UnitStrings.Table[20]))||
                (a_StringToParse.EndsWith(UnitStrings.Table[21])))
            {
                // Let volt parse the string and return microvolt.
                Volt l_Volt;
                l_Volt = Volt.Parse(a_StringToParse);
                return (Microvolt)l_Volt;
            }

            else
			if((a_StringToParse.EndsWith(UnitStrings.Table[51]))||
				(a_StringToParse.EndsWith(UnitStrings.Table[52])))
			{
				// Let milliwatt parse the string and return microvolt using impedance of 50.
				Milliwatt l_Milliwatt;
				l_Milliwatt = Milliwatt.Parse(a_StringToParse);
				return (Microvolt)l_Milliwatt;
            }

			else
				if((a_StringToParse.EndsWith(UnitStrings.Table[53]))||
					(a_StringToParse.EndsWith(UnitStrings.Table[54])))
			{
				// Let watt parse the string and return microvolt using impedance of 50.
				Watt l_Watt;
				l_Watt = Watt.Parse(a_StringToParse);
				return (Microvolt)l_Watt;
			}

			else
				if((a_StringToParse.EndsWith(UnitStrings.Table[55]))||
					(a_StringToParse.EndsWith(UnitStrings.Table[56])))
			{
				// Let kilowatt parse the string and return microvolt using impedance of 50.
				Kilowatt l_Kilowatt;
				l_Kilowatt = Kilowatt.Parse(a_StringToParse);
				return (Microvolt)l_Kilowatt;
			}

			else
				if((a_StringToParse.EndsWith(UnitStrings.Table[57]))||
					(a_StringToParse.EndsWith(UnitStrings.Table[58])))
			{
				// Let megawatt parse the string and return microvolt using impedance of 50.
				Megawatt l_Megawatt;
				l_Megawatt = Megawatt.Parse(a_StringToParse);
				return (Microvolt)l_Megawatt;
			}

			// Return microvolt in double format if some other string was given.
			Microvolt l_Microvolt2;
			// When no known suffix matches, the text is read as a bare number of microvolts. Any
			// other text throws FormatException from Double.Parse, which also uses the current
			// culture.
			l_Microvolt2.Value = Double.Parse(a_StringToParse);
			return l_Microvolt2;
		}

        /// <summary>
        /// Converts the specified string representation of a number in a specified format to its UC double-precision floating-point number equivalent.
        /// </summary>
        /// <param name="a_StringToParse">String representation of voltage.</param>
        /// <param name="a_FormatProvider">Provides culture-specific format information about s.</param>
        /// <returns>UC microvolt value equivalent to the number contained in given string.</returns>
        public static Microvolt Parse(string a_StringToParse, IFormatProvider a_FormatProvider)
        {
            Microvolt l_Microvolt;
            // Unlike Parse(string), this overload does not handle unit suffixes, so a value with a
            // unit throws FormatException.
            l_Microvolt.Value = Double.Parse(a_StringToParse, a_FormatProvider);
            return l_Microvolt;
        }

        /// <summary>
        /// Converts the specified string representation of a number in a specified style to its UC double-precision floating-point number equivalent.
        /// </summary>
        /// <param name="a_StringToParse">String representation of voltage.</param>
        /// <param name="a_NumberStyles">Number style to use for parsing string.</param>
        /// <returns>UC microvolt value equivalent to the number contained in given string.</returns>
        public static Microvolt Parse(string a_StringToParse, NumberStyles a_NumberStyles)
        {
            Microvolt l_Microvolt;
            // Unit suffixes are not handled here, so text that carries a unit throws
            // FormatException.
            l_Microvolt.Value = Double.Parse(a_StringToParse, a_NumberStyles);
            return l_Microvolt;
        }

        /// <summary>
        /// Converts the specified string representation of a number in a specified style and culture-specific format to its UC double-precision floating-point number equivalent.
        /// </summary>
        /// <param name="a_StringToParse">String representation of voltage.</param>
        /// <param name="a_NumberStyles">Number style to use for parsing string.</param>
        /// <param name="a_FormatProvider">Provides culture-specific format information about s.</param>
        /// <returns>UC microvolt value equivalent to the number contained in given string.</returns>
        public static Microvolt Parse(string a_StringToParse, NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider)
        {
            Microvolt l_Microvolt;
            // Unit suffixes are not handled here either. The style and the provider apply only to
            // the numeric part.
            l_Microvolt.Value = Double.Parse(a_StringToParse, a_NumberStyles, a_FormatProvider);
            return l_Microvolt;
        }

        /// <summary>
        /// Compares this UC microvolt value to another UC microvolt instance.
        /// </summary>
        /// <param name="a_RHS">Right hand side of comparison. Must be UC microvolt object.</param>
        /// <returns>A signed number indicating the relative values of this instance and given value.
        /// 
        /// Value Type   Condition
        /// Less than zero This instance is less than given value.
        /// Zero This instance is equal to the given value.
        /// Greater than zero This instance is greater than the given value.
        /// </returns>
        /// <exception cref="ArgumentException">Thrown when a argument is not UC microvolt.</exception>
        public int CompareTo(object a_RHS)
        {
            // A null argument sorts before every Microvolt.
            if( a_RHS == null )
                return 1;

            if( !(a_RHS is Microvolt) )
            {
                ArgumentException l_ArgException = new ArgumentException("Given object is not a Microvolt.");
                Log.Error("Throwing ArgumentException in CompareTo().", l_ArgException);
                throw l_ArgException;
            }

            Microvolt l_Microvolt = (Microvolt) a_RHS;

            // The equality test runs before the strict tests, so values that the helper treats as
            // equal return 0 even when one is slightly smaller.
            if (ComparisonHelper.Equal(this.Value, l_Microvolt.Value))
            {
                return 0;
            }
            else if (this.Value < l_Microvolt.Value)
            {
                return -1;
            }
            else if (this.Value > l_Microvolt.Value)
            {
                return 1;
            }

            // Reached only when the values cannot be ordered.
            return this.Value.CompareTo(l_Microvolt.Value);
       }

        /// <summary>
        /// Converts the numeric value of this UC microvolt instance to its equivalent string representation using the specified culture-specific format information.
        /// </summary>
        /// <param name="a_Format">A standard or custom number format string.</param>
        /// <param name="a_FormatProvider">An IFormatProvider that supplies culture-specific format information.</param>
        /// <returns>Culture-specific format of the value.</returns>
        public String ToString(string a_Format, IFormatProvider a_FormatProvider)
        {
            if( double.IsNaN( this.Value ) )
                return String.Empty;

            // The result has no unit suffix. Infinity is formatted the way double formats it.
            return Value.ToString(a_Format, a_FormatProvider);
        }

        /// <summary>
        /// Converts the numeric value of this UC microvolt instance to an equivalent string representation using the specified UC microvolt format.
        /// </summary>
        /// <param name="a_Format">A standard or custom format string.</param>
        /// <returns>Microvolt value formatted using the format given in the argument.
		/// E.g., ToString("F1") follows the "Fixed-point format" syntax.
		/// See http://www.microsoft.com/italy/msdn/library/en-us/cpref/html/frlrfsystemdoubleclassformatmethodtopic2.asp
		/// for that syntax.</returns>
        public String ToString(string a_Format)
        {
            if( double.IsNaN( this.Value ) )
                return String.Empty;

            // Unlike ToString(), the result has no unit suffix and uses the current culture.
            return Value.ToString(a_Format);
        }

        /// <summary>
        /// Converts the numeric value of this UC microvolt instance to an equivalent string representation.
        /// </summary>
        /// <param name="a_FormatProvider">Not used.</param>
        /// <returns>The same string as ToString().</returns>
        public String ToString(IFormatProvider a_FormatProvider)
        {
            return ToString();
        }

        /// <summary>
        /// Returns the System.TypeCode for value type double.
        /// </summary>
        /// <returns>A System.TypeCode.</returns>
        public TypeCode GetTypeCode()
        {
            // This reports TypeCode.Double, so general converters treat this struct as a double.
            return System.Convert.GetTypeCode( Value );
        }

        /// <summary>
        /// Converts the value of the current UC microvolt object to a signed 8-bit integer 
        /// using the specified culture-specific formatting information.
        /// </summary>
        sbyte IConvertible.ToSByte( IFormatProvider a_FormatProvider )
        {
            // This rounds to even and throws OverflowException outside -128..127 or for NaN.
            return System.Convert.ToSByte( Value );
        }

        /// <summary>
        /// Converts the value of the current UC microvolt object to a signed 16-bit integer 
        /// using the specified culture-specific formatting information.
        /// </summary>
        short IConvertible.ToInt16( IFormatProvider a_FormatProvider )
        {
            return System.Convert.ToInt16( Value );
        }

        /// <summary>
        /// Converts the value of the current UC microvolt object to a 32-bit signed integer using the specified culture-specific formatting information.
        /// </summary>
        int IConvertible.ToInt32( IFormatProvider a_FormatProvider )
        {
            // System.Convert rounds to the nearest integer with ties to even, so 2.5 gives 2 and
            // 3.5 gives 4. NaN, infinity or an out-of-range value throws OverflowException.
            return System.Convert.ToInt32( Value );
        }

        /// <summary>
        /// Converts the value of the current UC microvolt object to a 64-bit signed integer using the specified culture-specific formatting information.
        /// </summary>
        long IConvertible.ToInt64( IFormatProvider a_FormatProvider )
        {
            return System.Convert.ToInt64( Value );
        }

        /// <summary>
        /// Converts the value of the current UC microvolt object to an 8-bit unsigned integer using the specified culture-specific formatting information.
        /// </summary>
        byte IConvertible.ToByte( IFormatProvider a_FormatProvider )
        {
            // This throws OverflowException for negative values, for values above 255, or for NaN.
            return System.Convert.ToByte( Value );
        }

        /// <summary>
        /// Converts the value of the current UC microvolt object to a 16-bit unsigned integer using the specified culture-specific formatting information.
        /// </summary>
        ushort IConvertible.ToUInt16( IFormatProvider a_FormatProvider )
        {
            return System.Convert.ToUInt16( Value );
        }

        /// <summary>
        /// Converts the value of the current UC microvolt object to a 32-bit unsigned integer using the specified culture-specific formatting information.
        /// </summary>
        uint IConvertible.ToUInt32( IFormatProvider a_FormatProvider )
        {
            return System.Convert.ToUInt32( Value );
        }

        /// <summary>
        /// Converts the value of the current UC microvolt object to a 64-bit unsigned integer using the specified culture-specific formatting information.
        /// </summary>
        ulong IConvertible.ToUInt64( IFormatProvider a_FormatProvider )
        {
            // Negative values such as -1 throw OverflowException, as do NaN and infinity.
            return System.Convert.ToUInt64( Value );
        }

        /// <summary>
        /// Converts the value of the current UC microvolt object to a single-precision 32bit floating-point number using the specified culture-specific formatting information.
        /// </summary>
        float IConvertible.ToSingle( IFormatProvider a_FormatProvider )
        {
            // Precision drops to about 7 digits, and values beyond the float range become
            // Infinity.
            return System.Convert.ToSingle( Value );
        }

        /// <summary>
        /// Converts the value of the current UC microvolt object to a double-precision 64bit floating-point number using the specified culture-specific formatting information.
        /// </summary>
        double IConvertible.ToDouble( IFormatProvider a_FormatProvider )
        {
            return System.Convert.ToDouble( Value );
        }

        /// <summary>
        /// Converts the value of the current UC microvolt object to a System.Decimal using the specified culture-specific formatting information.
        /// </summary>
        decimal IConvertible.ToDecimal( IFormatProvider a_FormatProvider )
        {
            // NaN, infinity or a magnitude beyond the decimal range throws OverflowException.
            return System.Convert.ToDecimal( Value );
        }

        /// <summary>
        /// Converts the value of the current UC microvolt object to a Boolean value using the specified culture-specific formatting information.
        /// </summary>
        bool IConvertible.ToBoolean( IFormatProvider a_FormatProvider )
        {
            // Any non-zero value gives true, and so does NaN, because NaN != 0.
            return System.Convert.ToBoolean( Value );
        }

        /// <summary>
        /// Converts the value of the current UC microvolt object to an equivalent Unicode character using the specified culture-specific formatting information.
        /// </summary>
        char IConvertible.ToChar( IFormatProvider a_FormatProvider )
        {
            // System.Convert.ToChar(double) always throws InvalidCastException.
            return System.Convert.ToChar( Value );
        }

        /// <summary>
        /// Converts the value of the current UC microvolt object to a System.DateTime using the specified culture-specific formatting information.
        /// </summary>
        DateTime IConvertible.ToDateTime( IFormatProvider a_FormatProvider )
        {
            // System.Convert.ToDateTime(double) always throws InvalidCastException.
            return System.Convert.ToDateTime( Value );
        }

        /// <summary>
        /// Converts the value of the current double object to an object of a specified type.
        /// </summary>
        object IConvertible.ToType( Type a_ConversionType, IFormatProvider a_FormatProvider )
        {
            return ConversionHelper.ToType( this, a_ConversionType, a_FormatProvider );
        }
    }
}
