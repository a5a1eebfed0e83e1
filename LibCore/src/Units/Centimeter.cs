using System;

namespace LibCore.Units
{
	/// <summary>
	/// Represents a length measurement in Centimeters. The other length units convert from it
	/// with their explicit operators.
	/// </summary>
	[Serializable]
	public struct Centimeter
	{
		/// <summary>
		/// This field contains the intrinsic value for Centimeter.
		/// </summary>
		public double Value;

		public static implicit operator Centimeter(double a_Value)
		{
			Centimeter retVal;
			retVal.Value = a_Value;
			return retVal;
		}

		public static explicit operator double(Centimeter a_Value)
		{
			return a_Value.Value;
		}

		/// <summary>
		/// Reads a number of centimeters, with or without the centimeter unit string ("2.5 cm").
		/// An empty string gives NaN.
		/// </summary>
		public static Centimeter Parse(string a_StringToParse)
		{
			Centimeter retVal;
			string text = UnitStrings.RemoveUnitString(a_StringToParse);
			retVal.Value = string.IsNullOrEmpty(text) ? double.NaN : double.Parse(text);
			return retVal;
		}

		public override string ToString()
		{
			return double.IsNaN(Value) ? string.Empty : Value.ToString() + " " + UnitStrings.Table[(int)UnitStringTableIndex.CentimeterAbrv];
		}
	}
}
