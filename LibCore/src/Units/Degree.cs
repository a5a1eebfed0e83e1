#region Using directives

using System;
using System.ComponentModel;
using System.Globalization;

using Math = System.Math;

using LibCore.Helpers;

#endregion

namespace LibCore.Units {
	#region The struct

	/// <summary>
	/// Represents an angle measured in Degrees.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(UnitConverter))]
	public struct Degree : IComparable, IFormattable, IConvertible {
		/// <summary>
		/// These limits are doubles, not Degree values. They take effect through the implicit
		/// conversion from double.
		/// </summary>
		public const double MaxValue = Double.MaxValue;
		public const double MinValue = Double.MinValue;
		public const double NaN = Double.NaN;

		/// <summary>
		/// The value is kept in degrees, with no normalisation to 0..360. Every operator reads and
		/// writes this field directly.
		/// </summary>
		public double Value;

		#region Type Conversion

		/// <summary>
		/// Evaluates the Degree value given as a double.
		/// </summary>
		/// <param name="a_Value">A double value, this value is evaluated to become a Degree.</param>
		/// <returns>A new Degree object with the Value property set to the specified value.</returns>
		public static implicit operator Degree(double a_Value) {
			// Value is the only field, so assigning it fully initialises the struct without
			// calling a constructor.
			Degree temp;

			temp.Value = a_Value;

			return temp;
		}

		/// <summary>
		/// Evaluates the degree value given as a double.
		/// </summary>
		/// <param name="a_Value">A Degree object, it's Value property is extracted into the double return value.</param>
		/// <returns>The double value contained in the Value property of the given Degree object.</returns>
		public static explicit operator double(Degree a_Value) { return a_Value.Value; }

		/// <summary>
		/// Evaluates the degree value given as a float.
		/// </summary>
		/// <param name="a_Value">A Degree object, it's Value property is extracted into the float return value.</param>
		/// <returns>The value contained in the Value property of the given Degree object, as a float.</returns>
		public static explicit operator float(Degree a_Value) { return (float)a_Value.Value; }

		public static implicit operator Degree(Radian a_Value) {
			Degree temp;

			// 57.29577951308232 is 180/pi. For example, pi/2 radians becomes 90 degrees.
			temp.Value = a_Value.Value * 57.29577951308232;

			return temp;
		}
		#endregion

		#region Test conditions
		/// <summary>
		/// Checks if the value of the Degree object is NaN.
		/// </summary>
		/// <returns>Rue if the value was NaN, false otherwise.</returns>
		public bool IsNaN() { return Double.IsNaN(Value); }

		/// <summary>
		/// Checks if the value of the Degree object is Infinity.
		/// </summary>
		/// <returns>Rue if the value was Infinity, false otherwise.</returns>
		public bool IsInfinity() { return Double.IsInfinity(Value); }

		/// <summary>
		/// Checks if the value of the Degree object is NegativeInfinity.
		/// </summary>
		/// <returns>Rue if the value was NegativeInfinity, false otherwise.</returns>
		public bool IsNegativeInfinity() { return Double.IsNegativeInfinity(Value); }

		/// <summary>
		/// Checks if the value of the Degree object is PositiveInfinity.
		/// </summary>
		/// <returns>Rue if the value was PositiveInfinity, false otherwise.</returns>
		public bool IsPositiveInfinity() { return Double.IsPositiveInfinity(Value); }
		#endregion
 
		#region Mathematical operators
		/// <summary>
		/// Determines if the first Degree object is equal to the second Degree object.
		/// </summary>
		/// <param name="a_LHS">The left hand side Degree object.</param>
		/// <param name="a_RHS">The right hand side Degree object.</param>
		/// <returns>Rue if the Degree objects are equal, false otherwise.</returns>
		public static bool operator ==(Degree a_LHS, Degree a_RHS) { return Math.Abs(a_LHS.Value - a_RHS.Value) < 1e-12; }

		/// <summary>
		/// Determines if the first Degree object is not equal to the second Degree object.
		/// </summary>
		/// <param name="a_LHS">The left hand side Degree object.</param>
		/// <param name="a_RHS">The right hand side Degree object.</param>
		/// <returns>Rue if the Degree objects are not equal, false otherwise.</returns>
		public static bool operator !=(Degree a_LHS, Degree a_RHS) { return !(a_LHS == a_RHS); }

		/// <summary>
		/// Determines if the first Degree object is greater than the second Degree object.
		/// </summary>
		/// <param name="a_LHS">The left hand side Degree object.</param>
		/// <param name="a_RHS">The right hand side Degree object.</param>
		/// <returns>Rue if the first Degree objects is greater than the second one, false otherwise.</returns>
		public static bool operator >(Degree a_LHS, Degree a_RHS) { return a_LHS.Value > a_RHS.Value; }

		/// <summary>
		/// Determines if the first Degree object is less than the second Degree object.
		/// </summary>
		/// <param name="a_LHS">The left hand side Degree object.</param>
		/// <param name="a_RHS">The right hand side Degree object.</param>
		/// <returns>Rue if the first Degree objects is less than the second one, false otherwise.</returns>
		public static bool operator <(Degree a_LHS, Degree a_RHS) { return a_LHS.Value < a_RHS.Value; }

		/// <summary>
		/// Determines if the first Degree object is greater than or equal to the second Degree object.
		/// </summary>
		/// <param name="a_LHS">The left hand side Degree object.</param>
		/// <param name="a_RHS">The right hand side Degree object.</param>
		/// <returns>Rue if the first Degree object is greater than or equal to the second one, false otherwise.</returns>
		public static bool operator >=(Degree a_LHS, Degree a_RHS) { return a_LHS.Value >= a_RHS.Value; }

		/// <summary>
		/// Determines if the first Degree object is less than or equal to the second Degree object.
		/// </summary>
		/// <param name="a_LHS">The left hand side Degree object.</param>
		/// <param name="a_RHS">The right hand side Degree object.</param>
		/// <returns>Rue if the first Degree object is less than or equal to the second one, false otherwise.</returns>
		public static bool operator <=(Degree a_LHS, Degree a_RHS) { return a_LHS.Value <= a_RHS.Value; }

		/// <summary>
		/// Adds a given Degree object to another Degree object.
		/// </summary>
		/// <param name="a_LHS">The left hand side Degree object.</param>
		/// <param name="a_RHS">The right hand side Degree object.</param>
		/// <returns>A Degree object representing the values of the adding of the two given Degree objects.</returns>
		public static Degree operator +(Degree a_LHS, Degree a_RHS) {
			Degree temp;

			temp.Value = a_LHS.Value + a_RHS.Value;

			return temp;
		}

		/// <summary>
		/// Subtracts a given Degree object from another Degree object.
		/// </summary>
		/// <param name="a_LHS">The left hand side Degree object.</param>
		/// <param name="a_RHS">The right hand side Degree object.</param>
		/// <returns>A Degree object representing the values of the subtracting of the two given Degree objects.</returns>
		public static Degree operator -(Degree a_LHS, Degree a_RHS) {
			Degree temp;

			temp.Value = a_LHS.Value - a_RHS.Value;

			return temp;
		}

		/// <summary>
		/// Multiplies a given Degree object with another Degree object.
		/// </summary>
		/// <param name="a_LHS">The left hand side Degree object.</param>
		/// <param name="a_RHS">The right hand side Degree object.</param>
		/// <returns>A Degree object representing the values of the multipling of the two given Degree objects.</returns>
		public static Degree operator *(Degree a_LHS, Degree a_RHS) {
			Degree temp;

			// Only the numbers are multiplied, giving a plain Degree with no squared unit.
			temp.Value = a_LHS.Value * a_RHS.Value;

			return temp;
		}

		/// <summary>
		/// Divides a given Degree object by another Degree object.
		/// </summary>
		/// <param name="a_LHS">The left hand side Degree object.</param>
		/// <param name="a_RHS">The right hand side Degree object.</param>
		/// <returns>A Degree object representing the values of the dividing of the two given Degree objects.</returns>
		public static Degree operator /(Degree a_LHS, Degree a_RHS) {
			Degree temp;

			// Division by zero follows IEEE rules and yields Infinity or NaN, not an exception.
			temp.Value = a_LHS.Value / a_RHS.Value;

			return temp;
		}

		public static Degree operator +(Degree a_RHS) {
			// The parameter is a copy, so the caller's value is never changed.
			a_RHS.Value = +a_RHS.Value;

			return a_RHS;
		}

		public static Degree operator -(Degree a_RHS) {
			// Negates a copy. The caller's value stays unchanged.
			a_RHS.Value = -a_RHS.Value;

			return a_RHS;
		}

		public static Degree operator ++(Degree a_RHS) {
			// Adds one degree. C# uses the returned copy for both the prefix and postfix forms.
			a_RHS.Value = a_RHS.Value + 1;

			return a_RHS;
		}

		public static Degree operator --(Degree a_RHS) {
			// Subtracts one degree from a copy. Both the prefix and postfix forms use the returned
			// value.
			a_RHS.Value = a_RHS.Value - 1;

			return a_RHS;
		}
		#endregion

		#region Mathmatical functions
		/// <summary>
		/// Evaluates the sine value for the current Degree object as a double.
		/// </summary>
		/// <returns>A double value that is the sine for this Degree object.</returns>
		public double Sin() { return Math.Sin(Value * 0.017453292519943295); }

		/// <summary>
		/// Evaluates the cosine value for the current Degree object as a double.
		/// </summary>
		/// <returns>A double value that is the cosine for this Degree object.</returns>
		public double Cos() { return Math.Cos(Value * 0.017453292519943295); }

		/// <summary>
		/// Calculates the sine and cosine values for the current Degree object in the given doubles.
		/// </summary>
		/// <param name="a_Sin">A double object that will be given the sine value for the current Degree object.</param>
		/// <param name="a_Cos">A double object that will be given the cosine value for the current Degree object.</param>
		public void SinCos(out double a_Sin, out double a_Cos) {
			// Exact multiples of 90 get exact results so that cos(90) comes out as 0 rather than a
			// tiny residue. For example, 450 gives Quadrant 5, and 5 % 4 = 1, so sin is 1 and cos
			// is 0. Negative multiples leave a negative remainder, which matches no case, so they
			// use the general path. NaN never equals anything, so it also falls through.
			int Quadrant = (int)(Value / 90);

			if (Value == Quadrant * 90) {
				Quadrant %= 4;

				switch (Quadrant) {
					case 0: {
						a_Sin = 0;
						a_Cos = 1;
						return;
					}

					case 1: {
						a_Sin = 1;
						a_Cos = 0;
						return;
					}

					case 2: {
						a_Sin = 0;
						a_Cos = -1;
						return;
					}

					case 3: {
						a_Sin = -1;
						a_Cos = 0;
						return;
					}

					case 4: {
						a_Sin = 0;
						a_Cos = 1;
						return;
					}
				}
			}

			// 0.017453292519943295 is pi/180, so 90 degrees becomes pi/2 radians.
			double Radians = Value * 0.017453292519943295;

			a_Sin = Math.Sin(Radians);
			a_Cos = Math.Cos(Radians);
		}

		/// <summary>
		/// Evaluates the Tangent for the current Degree object as a double.
		/// </summary>
		/// <returns>A double value that is the tangent for this Degree object.</returns>
		public double Tan() { return Math.Tan(Value * 0.017453292519943295); }

		/// <summary>
		/// Evaluates the cotangent for the current Degree object as a double.
		/// </summary>
		/// <returns>A double value that is the cotangent for this Degree object.</returns>
		public double Cotan() { return 1 / Math.Tan(Value * 0.017453292519943295); }

		/// <summary>
		/// Evaluates the Asin as a Degree object.
		/// </summary>
		/// <param name="a_Value">The full precision double value to evaluate for a Degree value.</param>
		/// <returns>A Degree object that is the evaluated Asin.</returns>
		public static Degree Asin(double a_Value) {
			Degree temp;

			// Inputs outside [-1, 1] yield NaN. Valid results lie in [-90, 90], for example
			// Asin(1) = 90.
			temp.Value = Math.Asin(a_Value) * 57.29577951308232;

			return temp;
		}

		/// <summary>
		/// Evaluates the Acos as a Degree object.
		/// </summary>
		/// <param name="a_Value">The full precision double value to evaluate for a Degree value.</param>
		/// <returns>A Degree object that is the evaluated Acos.</returns>
		public static Degree Acos(double a_Value) {
			Degree temp;

			// Inputs outside [-1, 1] yield NaN. Valid results lie in [0, 180].
			temp.Value = Math.Acos(a_Value) * 57.29577951308232;

			return temp;
		}

		/// <summary>
		/// Evaluates the Atan as a Degree object.
		/// </summary>
		/// <param name="a_Value">The full precision double value to evaluate for a Degree value.</param>
		/// <returns>A Degree object that is the evaluated Atan.</returns>
		public static Degree Atan(double a_Value) {
			Degree temp;

			// Results lie in (-90, 90). Infinite inputs give exactly -90 or 90.
			temp.Value = Math.Atan(a_Value) * 57.29577951308232;

			return temp;
		}
		#endregion

		#region Overrided functions
		public override bool Equals(object a_RHS) {
			if (a_RHS == null) {
				return false;
			}

			if (!(a_RHS is Degree)) {
				return false;
			}

			// This compares exactly, while == allows a 1e-12 tolerance, so two values within 1e-12
			// of each other are == but not Equals.
			return Value == ((Degree)a_RHS).Value;
		}

		/// <summary>
		/// Evaluates the Degree object and represents it as a string.
		/// </summary>
		/// <returns>A string representing the value of the Degree object.</returns>
		public override string ToString() {
			// NaN formats as an empty string rather than "NaN".
			if (Double.IsNaN(Value)) {
				return String.Empty;
			}

			// Formats with the current culture and appends the degree suffix from the unit table.
			string ReturnValue = Value.ToString() + UnitStrings.Table[(int)UnitStringTableIndex.DegreeAbrv];

			return ReturnValue;
		}
		#endregion

		#region IComparable Members
		/// <summary>
		/// A null argument sorts before every Degree.
		/// </summary>
		public int CompareTo(object a_RHS) {
			if (a_RHS == null) {
				return 1;
			}

			if (!(a_RHS is Degree)) {
				ArgumentException ex = new ArgumentException("Given object is not a Degree.");
				throw ex;
			}

			Degree RHS = (Degree)a_RHS;

			// The helper is checked first, so values it considers equal compare as 0 even when <
			// would hold.
			if (ComparisonHelper.Equal(this.Value, RHS.Value)) {
				return 0;
			}

			if (this.Value < RHS.Value) {
				return -1;
			}

			if (this.Value > RHS.Value) {
				return 1;
			}

			// Reached only when neither < nor > holds and the helper reported the values unequal.
			// With doubles, that happens when a NaN is on either side.
			return this.Value.CompareTo(RHS.Value);
		}
		#endregion

		#region IFormattable Members
		/// <summary>
		/// The format and provider go straight to the double. No unit suffix is appended here,
		/// unlike ToString().
		/// </summary>
		public string ToString(string a_Format, IFormatProvider a_FormatProvider) {
			if (Double.IsNaN(Value)) {
				return String.Empty;
			}

			return Value.ToString(a_Format, a_FormatProvider);
		}

		/// <summary>
		/// Evaluates the Degree object and represents it as a string.
		/// </summary>
		/// <returns>A string representing the value of the Degree object, formatted using the specified parameters.</returns>
		public string ToString(string a_Format) {
			// NaN gives an empty string. Other values are formatted without a unit suffix.
			if (Double.IsNaN(Value)) {
				return String.Empty;
			}

			return Value.ToString(a_Format);
		}

		/// <summary>
		/// Evaluates the Degree object and represents it as a string.
		/// </summary>
		/// <returns>A string representing the value of the Degree object.</returns>
		public string ToString(IFormatProvider a_FormatProvider) {
			// The provider is ignored. Output uses the current culture plus the degree suffix.
			return ToString();
		}
		#endregion

		#region IConvertible Members
		public TypeCode GetTypeCode() {
			// Reports Double, because the struct's only data is a double.
			return Convert.GetTypeCode(Value);
		}

		sbyte IConvertible.ToSByte(IFormatProvider a_FormatProvider) {
			return Convert.ToSByte(Value);
		}

		short IConvertible.ToInt16(IFormatProvider a_FormatProvider) {
			return Convert.ToInt16(Value);
		}

		int IConvertible.ToInt32(IFormatProvider a_FormatProvider) {
			// Convert rounds to the nearest integer, with ties going to even, and throws
			// OverflowException when the value is out of range or NaN.
			return Convert.ToInt32(Value);
		}

		long IConvertible.ToInt64(IFormatProvider a_FormatProvider) {
			return Convert.ToInt64(Value);
		}

		byte IConvertible.ToByte(IFormatProvider a_FormatProvider) {
			return Convert.ToByte(Value);
		}

		ushort IConvertible.ToUInt16(IFormatProvider a_FormatProvider) {
			return Convert.ToUInt16(Value);
		}

		uint IConvertible.ToUInt32(IFormatProvider a_FormatProvider) {
			return Convert.ToUInt32(Value);
		}

		ulong IConvertible.ToUInt64(IFormatProvider a_FormatProvider) {
			return Convert.ToUInt64(Value);
		}

		float IConvertible.ToSingle(IFormatProvider a_FormatProvider) {
			return Convert.ToSingle(Value);
		}

		double IConvertible.ToDouble(IFormatProvider a_FormatProvider) {
			return Convert.ToDouble(Value);
		}

		decimal IConvertible.ToDecimal(IFormatProvider a_FormatProvider) {
			return Convert.ToDecimal(Value);
		}

		bool IConvertible.ToBoolean(IFormatProvider a_FormatProvider) {
			// Any nonzero value, including NaN, converts to true.
			return Convert.ToBoolean(Value);
		}

		char IConvertible.ToChar(IFormatProvider a_FormatProvider) {
			// Convert.ToChar(double) always throws InvalidCastException.
			return Convert.ToChar(Value);
		}

		DateTime IConvertible.ToDateTime(IFormatProvider a_FormatProvider) {
			// Convert.ToDateTime(double) always throws InvalidCastException.
			return Convert.ToDateTime(Value);
		}

		object IConvertible.ToType(Type a_ConversionType, IFormatProvider a_FormatProvider) {
			return ConversionHelper.ToType(this, a_ConversionType, a_FormatProvider);
		}
		#endregion

		#region Static Parse methods
		/// <summary>
		/// Evaluates the given string into a Degree object.
		/// </summary>
		/// <param name="a_StringToParse">A culture independent representation of a number.</param>
		/// <returns>A new Degree object equal to the number specified by the given string.</returns>
		public static Degree Parse(string a_StringToParse) {
			// Trim throws NullReferenceException on a null string before any parsing happens.
			a_StringToParse = a_StringToParse.Trim();

			// A string ending in any of the three degree entries is read as a plain number of
			// degrees once its unit is removed. These suffixes are checked before the radian ones.
			if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Degree]) ||
				a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.DegreeAbrv2]) ||
				a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.DegreeAbrv])) {
				string ToParse = UnitStrings.RemoveUnitString(a_StringToParse);

				Degree Temp;

				// Double.Parse here uses the current culture, so the decimal separator depends on
				// the thread's culture.
				Temp.Value = Double.Parse(ToParse);

				return Temp;
			}

			// Enables more complex Parsing
			if (a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.Radian]) ||
				a_StringToParse.EndsWith(UnitStrings.Table[(int)UnitStringTableIndex.RadianAbrv])) {
				Radian Temp;

				// Radian.Parse handles the radian suffix, and the implicit Radian-to-Degree
				// conversion then scales the result by 180/pi.
				Temp = Radian.Parse(a_StringToParse);

				return (Degree)Temp;
			}

			Degree RealTemp;

			// Text with no recognised suffix is taken as degrees.
			RealTemp.Value = Double.Parse(a_StringToParse);

			return RealTemp;
		}

		/// <summary>
		/// Evaluates the given string into a Degree object.
		/// </summary>
		/// <param name="a_StringToParse">The string representation of the Degree objects to convert.</param>
		/// <param name="a_FormatProvider">Provides culture-specific formatting for the a_StringToParse.</param>
		/// <returns>A new Degree object equal to the number specified by the given string.</returns>
		public static Degree Parse(string a_StringToParse, IFormatProvider a_FormatProvider) {
			Degree Temp;

			// The overloads that take a provider or styles strip no unit suffix, so text such as a
			// formatted ToString() result makes Double.Parse throw FormatException.
			Temp.Value = Double.Parse(a_StringToParse, a_FormatProvider);

			return Temp;
		}

		/// <summary>
		/// Evaluates the given string into a Degree object.
		/// </summary>
		/// <param name="a_StringToParse">The string representation of the Degree objects to convert.</param>
		/// <param name="a_NumberStyles">A bitwise combination of enumeration values that indicates the permitted format of s.</param>
		/// <returns>>A new Degree object equal to the number specified by the given string.</returns>
		public static Degree Parse(string a_StringToParse, NumberStyles a_NumberStyles) {
			Degree Temp;

			Temp.Value = Double.Parse(a_StringToParse, a_NumberStyles);

			return Temp;
		}

		/// <summary>
		/// Evaluates the given string into a Degree object.
		/// </summary>
		/// <param name="a_StringToParse">The string representation of the Degree objects to convert.</param>
		/// <param name="a_NumberStyles">A bitwise combination of enumeration values that indicates the permitted format of s.</param>
		/// <param name="a_FormatProvider">Provides culture-specific formatting for the a_StringToParse.</param>
		/// <returns>A new Degree value equal to the number specified by the given string.s.</returns>
		public static Degree Parse(string a_StringToParse, NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider) {
			Degree Temp;

			Temp.Value = Double.Parse(a_StringToParse, a_NumberStyles, a_FormatProvider);

			return Temp;
		}
		#endregion
	}
	#endregion
}
