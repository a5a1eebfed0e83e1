#pragma warning disable 1591

namespace LibCore.Units
{

	using System;
	using System.ComponentModel;
	using LibCore.Helpers;

	/// <summary>
	/// This structure will encapsulate the Foot class.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(UnitConverter))]
	public struct Foot : IComparable, IFormattable, IConvertible
	{
		#region Attribuets
		/// <summary>
		/// The Max Value for a Foot.
		/// </summary>
		public const double MaxValue = Double.MaxValue;

		/// <summary>
		/// The Min Value for a Foot.
		/// </summary>
		public const double MinValue = Double.MinValue;

		/// <summary>
		/// An undefined or not a number value.
		/// </summary>
		public const double NaN = Double.NaN;
		#endregion

		/// <summary>
		/// The number value of the structure.
		/// </summary>
		public double Value;
		#region Conversion constructors
		/// <exclude/>
		public static implicit operator Foot(double a_Value)
		{
			// Assigning Value alone makes l_Ret definitely assigned only because Value is the sole
			// field; adding another field would stop every method built this way from compiling.
			Foot l_Ret;
			l_Ret.Value = a_Value;
			return l_Ret;
		}

		/// <exclude/>
		public static explicit operator double(Foot a_Value)
		{
			return a_Value.Value;
		}

		/// <exclude/>
		public static explicit operator Foot(Inch a_Value)
		{
			Foot l_Ret;
			// 24 inches times 1/12 gives 2 feet.
			l_Ret.Value = a_Value.Value * (1 / 12d);
			return l_Ret;
		}

		/// <exclude/>
		public static explicit operator Foot(Yard a_Value)
		{
			Foot l_Ret;
			// 2 yards times 3 gives 6 feet.
			l_Ret.Value = a_Value.Value * (3d);
			return l_Ret;
		}

		/// <exclude/>
		public static explicit operator Foot(Mile a_Value)
		{
			Foot l_Ret;
			// A mile is 5280 feet, so 0.5 mile gives 2640 feet.
			l_Ret.Value = a_Value.Value * (5280d);
			return l_Ret;
		}

		/// <exclude/>
		public static explicit operator Foot(Millimeter a_Value)
		{
			Foot l_Ret;
			// A foot is 304.8 mm, so 609.6 mm gives 2 feet.
			l_Ret.Value = a_Value.Value * (1 / 304.8);
			return l_Ret;
		}

		/// <exclude/>
		public static explicit operator Foot(Centimeter a_Value)
		{
			Foot l_Ret;
			// A foot is 30.48 cm, so 91.44 cm gives 3 feet.
			l_Ret.Value = a_Value.Value * (1 / 30.48);
			return l_Ret;
		}

		/// <exclude/>
		public static explicit operator Foot(Meter a_Value)
		{
			Foot l_Ret;
			// A foot is 0.3048 m, so 1 meter gives about 3.2808 feet.
			l_Ret.Value = a_Value.Value * (1 / 0.3048);
			return l_Ret;
		}

		/// <exclude/>
		public static explicit operator Foot(Kilometer a_Value)
		{
			Foot l_Ret;
			// A kilometer is 1000 meters, so 1 km gives about 3280.84 feet.
			l_Ret.Value = a_Value.Value * (1000 / 0.3048);
			return l_Ret;
		}

		#endregion
		#region Methods
		/// <summary>
		/// Indicates whether this instance of Foot is not a number.
		/// </summary>
		/// <returns>
		/// <b>true</b> if this instance of Foot is not a number; otherwise, <b>false</b>.
		/// </returns>
		public bool IsNaN()
		{
			return Double.IsNaN(Value);
		}

		/// <summary>
		/// Indicates this instance of a Foot is evaluated to be equal to positive or negative infinity.
		/// </summary>
		/// <returns>
		/// <b>true</b> if this instance of a Foot is positive or negative infinity; otherwise, <b>false</b>.
		/// </returns>
		public bool IsInfinity()
		{
			return Double.IsInfinity(Value);
		}

		/// <summary>
		/// Indicates this instance of a Foot is evaluated to be equal to negative infinity.
		/// </summary>
		/// <returns>
		/// <b>true</b> if this instance of a Foot is negative infinity; otherwise, <b>false</b>.
		/// </returns>
		public bool IsNegativeInfinity()
		{
			return Double.IsNegativeInfinity(Value);
		}

		/// <summary>
		/// Indicates this instance of a Foot is evaluated to be equal to postive infinity.
		/// </summary>
		/// <returns>
		/// <b>true</b> if this instance of a Foot is postive infinity; otherwise, <b>false</b>.
		/// </returns>
		public bool IsPositiveInfinity()
		{
			return Double.IsPositiveInfinity(Value);
		}
		#endregion

		#region Comparison Operators
		/// <exclude/>
		public static bool operator ==(Foot a_LHS, Foot a_RHS)
		{
			// Values closer than 1E-12 count as equal here, while Equals and the ordering
			// operators compare exactly. A NaN operand is never equal, since the difference is
			// NaN.
			return Math.Abs(a_LHS.Value - a_RHS.Value) < 1E-12;
		}

		/// <exclude/>
		public static bool operator !=(Foot a_LHS, Foot a_RHS)
		{
			return !(a_LHS == a_RHS);
		}

		/// <exclude/>
		public static bool operator >(Foot a_LHS, Foot a_RHS)
		{
			return a_LHS.Value > a_RHS.Value;
		}

		/// <exclude/>
		public static bool operator <(Foot a_LHS, Foot a_RHS)
		{
			return a_LHS.Value < a_RHS.Value;
		}

		/// <exclude/>
		public static bool operator >=(Foot a_LHS, Foot a_RHS)
		{
			return a_LHS.Value >= a_RHS.Value;
		}

		/// <exclude/>
		public static bool operator <=(Foot a_LHS, Foot a_RHS)
		{
			return a_LHS.Value <= a_RHS.Value;
		}
		#endregion
		#region Math Operators
		/// <exclude/>
		public static Foot operator +(Foot a_LHS, Foot a_RHS)
		{
			Foot l_Ret;
			l_Ret.Value = a_LHS.Value + a_RHS.Value;
			return l_Ret;
		}

		/// <exclude/>
		public static Foot operator -(Foot a_LHS, Foot a_RHS)
		{
			Foot l_Ret;
			l_Ret.Value = a_LHS.Value - a_RHS.Value;
			return l_Ret;
		}

		/// <exclude/>
		public static Foot operator *(Foot a_LHS, Foot a_RHS)
		{
			Foot l_Ret;
			// The result is a Foot holding the plain product of the two values; no area unit is
			// formed.
			l_Ret.Value = a_LHS.Value * a_RHS.Value;
			return l_Ret;
		}

		/// <exclude/>
		public static Foot operator /(Foot a_LHS, Foot a_RHS)
		{
			Foot l_Ret;
			// Division by zero follows double rules and yields infinity or NaN rather than
			// throwing.
			l_Ret.Value = a_LHS.Value / a_RHS.Value;
			return l_Ret;
		}

		/// <exclude/>
		public static Foot operator +(Foot a_RHS)
		{
			a_RHS.Value = a_RHS.Value;
			return a_RHS;
		}

		/// <exclude/>
		public static Foot operator -(Foot a_RHS)
		{
			a_RHS.Value = -a_RHS.Value;
			return a_RHS;
		}

		/// <exclude/>
		public static Foot operator ++(Foot a_RHS)
		{
			// a_RHS is a copy, so changing it leaves the caller's operand untouched; ++ and --
			// step by one foot.
			a_RHS.Value = a_RHS.Value + 1;
			return a_RHS;
		}

		/// <exclude/>
		public static Foot operator --(Foot a_RHS)
		{
			a_RHS.Value = a_RHS.Value - 1;
			return a_RHS;
		}
		#endregion
		#region Overrides
		/// <summary>
		/// Determines whether the specified <see cref="LibCore.Units.Foot"/> instance is equal to the 
		/// current instance.
		/// </summary>
		/// <param name="a_RHS">The <see cref="LibCore.Units.Foot"/> instance.</param>
		/// <returns><b>true</b> if a_RHS is equal to the current instance; otherwise, <b>false</b>.</returns>
		override public bool Equals(object a_RHS)
		{
			if (a_RHS == null)
				return false;
			if (!(a_RHS is Foot))
				return false;
			// This compares exactly, unlike ==; a NaN Value is never equal, even to itself.
			return this.Value == ((Foot)a_RHS).Value;
		}

		/// <summary>
		/// Returns a human readable String value of the current instance.
		/// </summary>
		/// <returns>A human readable value of the current instance.</returns>
		public override string ToString()
		{
			if (double.IsNaN(Value))
				return string.Empty;
			else
				return Value.ToString() + " " + UnitStrings.Table[(ushort)42];
		}
		#endregion

		#region Parsing Members
		/// <summary>
		/// This method will parse a human readable string representation of a Foot into its
		/// numeric counterpart.  This will accept Units in the string representation.
		/// </summary>
		/// <param name="a_StringToParse">The string to parse into a Foot.</param>
		/// <returns>A Foot that this string represents.</returns>
		public static Foot Parse(string a_StringToParse)
		{
			// A null argument throws here, before the empty check.
			a_StringToParse = a_StringToParse.Trim();

			Foot l_Ret;

			if (ConversionHelper.IsEmptyString(a_StringToParse))
			{
				// When the helper reports the text empty, the result is NaN, which ToString
				// renders as string.Empty.
				l_Ret.Value = double.NaN;
				return l_Ret;
			}

			Millimeter l_Millimeter;
			// The first suffix that matches decides the unit. Reordering these checks can change
			// which parser gets a string whose ending matches more than one suffix.
			if (a_StringToParse.EndsWith(UnitStrings.Table[(ushort)30]) ||
				a_StringToParse.EndsWith(UnitStrings.Table[(ushort)31]))
			{
				l_Millimeter = Millimeter.Parse(a_StringToParse);
				return (Foot)l_Millimeter;
			}

			Centimeter l_Centimeter;
			if (a_StringToParse.EndsWith(UnitStrings.Table[(ushort)32]) ||
				a_StringToParse.EndsWith(UnitStrings.Table[(ushort)33]))
			{
				l_Centimeter = Centimeter.Parse(a_StringToParse);
				return (Foot)l_Centimeter;
			}

			Kilometer l_Kilometer;
			if (a_StringToParse.EndsWith(UnitStrings.Table[(ushort)36]) ||
				a_StringToParse.EndsWith(UnitStrings.Table[(ushort)37]))
			{
				l_Kilometer = Kilometer.Parse(a_StringToParse);
				return (Foot)l_Kilometer;
			}

			Meter l_Meter;
			if (a_StringToParse.EndsWith(UnitStrings.Table[(ushort)34]) ||
				a_StringToParse.EndsWith(UnitStrings.Table[(ushort)35]))
			{
				l_Meter = Meter.Parse(a_StringToParse);
				return (Foot)l_Meter;
			}

			Inch l_Inch;
			if (a_StringToParse.EndsWith(UnitStrings.Table[(ushort)38]) ||
				a_StringToParse.EndsWith(UnitStrings.Table[(ushort)39]) ||
				a_StringToParse.EndsWith(UnitStrings.Table[(ushort)40]))
			{
				l_Inch = Inch.Parse(a_StringToParse);
				return (Foot)l_Inch;
			}

			string l_NoUnit;
			Foot l_Foot;
			if (a_StringToParse.EndsWith(UnitStrings.Table[(ushort)41]) ||
				a_StringToParse.EndsWith(UnitStrings.Table[(ushort)42]) ||
				a_StringToParse.EndsWith(UnitStrings.Table[(ushort)43]))
			{
				// Feet need no conversion, so only the suffix is stripped before the number is
				// read.
				l_NoUnit = UnitStrings.RemoveUnitString(a_StringToParse);
				l_Foot.Value = double.Parse(l_NoUnit);
				return l_Foot;
			}

			Yard l_Yard;
			if (a_StringToParse.EndsWith(UnitStrings.Table[(ushort)44]) ||
				a_StringToParse.EndsWith(UnitStrings.Table[(ushort)45]))
			{
				l_Yard = Yard.Parse(a_StringToParse);
				return (Foot)l_Yard;
			}

			Mile l_Mile;
			if (a_StringToParse.EndsWith(UnitStrings.Table[(ushort)46]) ||
				a_StringToParse.EndsWith(UnitStrings.Table[(ushort)47]) ||
				a_StringToParse.EndsWith(UnitStrings.Table[(ushort)48]))
			{
				l_Mile = Mile.Parse(a_StringToParse);
				return (Foot)l_Mile;
			}

			// With no known suffix the whole text must be a plain number, or Double.Parse throws
			// FormatException.
			l_Foot.Value = Double.Parse(a_StringToParse);
			return l_Foot;
		}

		/// <summary>
		/// Converts a specified string representation of numeric values into
		/// its Foot equivilant.
		/// </summary>
		/// <param name="a_StringToParse">A string to convert into a Foot.</param>
		/// <param name="a_FormatProvider">System.IFormatProvider.</param>
		/// <returns>A Foot equivilent to the value given in the 
		/// provided string based on the provided IFormatProvider.</returns>
		/// <remarks>
		/// The IFormatProvider (or System.IFormatProvider) allows for 
		/// internatianalization of both the Parse and ToString methods.
		/// </remarks>
		public static Foot Parse(string a_StringToParse, IFormatProvider a_FormatProvider)
		{
			Foot l_Ret;
			// Unlike Parse(string), this and the overloads below accept no unit suffix; the text
			// must be a bare number.
			l_Ret.Value = double.Parse(a_StringToParse, a_FormatProvider);
			return l_Ret;
		}

		/// <summary>
		/// Converts a specified string representation of a number into
		/// its Foot equivilant.
		/// </summary>
		/// <param name="a_StringToParse">The string to convert.</param>
		/// <param name="a_NumberStyles">System.Globalization.NumberStyles</param>
		/// <returns>A Foot equivilent to the value given in the
		/// provided string.</returns>
		/// <remarks>
		/// The System.Globalization.NumberStyles enumeration allows you to 
		/// define the style of numbers that Parse will accept.
		/// </remarks>
		public static Foot Parse(string a_StringToParse, System.Globalization.NumberStyles a_NumberStyles)
		{
			Foot l_Ret;
			l_Ret.Value = double.Parse(a_StringToParse, a_NumberStyles);
			return l_Ret;
		}

		/// <summary>
		/// Converts a specified string representation of a number into
		/// its Foot equivilant.
		/// </summary>
		/// <param name="a_StringToParse">A string to convert into a Foot</param>
		/// <param name="a_NumberStyles">System.Globalization.NumberStyles.</param>
		/// <param name="a_FormatProvider">System.IFormatProvider.</param>
		/// <returns>A Foot equivilent to the value given in the 
		/// provided string based on the provided IFormatProvider and 
		/// NumberStyles.</returns>
		/// <remarks>
		/// The IFormatProvider (or System.IFormatProvider) allows for 
		/// internatianalization of both the Parse and ToString methods.
		/// The System.Globalization.NumberStyles enumeration allows you to 
		/// define the style of numbers that Parse will accept.
		/// </remarks>
		public static Foot Parse(string a_StringToParse, System.Globalization.NumberStyles a_NumberStyles, IFormatProvider a_FormatProvider)
		{
			Foot l_Ret;
			l_Ret.Value = double.Parse(a_StringToParse, a_NumberStyles, a_FormatProvider);
			return l_Ret;
		}
		#endregion

		#region IComparable Members

		public int CompareTo(object a_RHS)
		{
			if (a_RHS == null)
			{
				return 1; // The current object is greater than a null value;
			}

			if (!(a_RHS is Foot))
			{
				ArgumentException l_AE = new ArgumentException("Given object is not a Foot.");
				throw l_AE;
			}

			Foot l_Compare = (Foot)a_RHS;

			if (ComparisonHelper.Equal(Value, l_Compare.Value))
				return 0; // They are equal

			if (Value < l_Compare.Value)
				return -1;

			if (Value > l_Compare.Value)
				return 1;

			if (double.IsNaN(Value) || double.IsNaN(l_Compare.Value))
				return Value.CompareTo(l_Compare.Value);

			// With doubles, neither < nor > holds only for equal values or a NaN operand. NaN is
			// handled above, so this is reached when the helper does not report equal values equal.
			InvalidOperationException l_Except =
				new InvalidOperationException("Error comparing objects.");

			throw l_Except;
		}

		#endregion

		#region IFormattable Members

		public string ToString(string a_Format, IFormatProvider a_FormatProvider)
		{
			// Unlike ToString(), this adds no unit suffix.
			if (double.IsNaN(Value))
				return string.Empty;
			else
				return Value.ToString(a_Format, a_FormatProvider);
		}

		#endregion

		#region IConvertable Members

		public TypeCode GetTypeCode()
		{
			// This reports the code of the underlying double, TypeCode.Double.
			return Convert.GetTypeCode(this.Value);
		}

		public string ToString(string a_Format)
		{
			if (double.IsNaN(Value))
				return string.Empty;
			else
				return Value.ToString(a_Format);
		}

		public string ToString(IFormatProvider a_FormatProvider)
		{
			// The provider is ignored, so the result is the same as ToString(), including the unit
			// suffix.
			return this.ToString();
		}

		sbyte IConvertible.ToSByte(IFormatProvider a_FormatProvider)
		{
			// Convert rounds to the nearest integer, with ties to even. It throws
			// OverflowException for NaN or out-of-range values, and the other integer conversions
			// below follow the same rule.
			return Convert.ToSByte(this.Value);
		}

		Int16 IConvertible.ToInt16(IFormatProvider a_FormatProvider)
		{
			return Convert.ToInt16(this.Value);
		}

		Int32 IConvertible.ToInt32(IFormatProvider a_FormatProvider)
		{
			return Convert.ToInt32(this.Value);
		}

		Int64 IConvertible.ToInt64(IFormatProvider a_FormatProvider)
		{
			return Convert.ToInt64(this.Value);
		}

		byte IConvertible.ToByte(IFormatProvider a_FormatProvider)
		{
			return Convert.ToByte(this.Value);
		}

		UInt16 IConvertible.ToUInt16(IFormatProvider a_FormatProvider)
		{
			return Convert.ToUInt16(this.Value);
		}

		UInt32 IConvertible.ToUInt32(IFormatProvider a_FormatProvider)
		{
			return Convert.ToUInt32(this.Value);
		}

		UInt64 IConvertible.ToUInt64(IFormatProvider a_FormatProvider)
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
			// Any nonzero value, NaN included, gives true.
			return Convert.ToBoolean(this.Value);
		}

		char IConvertible.ToChar(IFormatProvider a_FormatProvider)
		{
			// Convert.ToChar and Convert.ToDateTime do not accept a double and throw
			// InvalidCastException.
			return Convert.ToChar(this.Value);
		}

		DateTime IConvertible.ToDateTime(IFormatProvider a_FormatProvider)
		{
			return Convert.ToDateTime(this.Value);
		}

		object IConvertible.ToType(Type a_ConversionType, IFormatProvider a_FormatProvider)
		{
			return ConversionHelper.ToType(this, a_ConversionType, a_FormatProvider);
		}

		#endregion

	}

}
