using System;

namespace LibCore.Units
{
	/// <summary>
	/// The unit string table, indexed by <see cref="UnitStringTableIndex"/>: the names the unit
	/// types print and parse, plus the operator and Parse method names UnitConverter looks up.
	/// </summary>
	public static class UnitStrings
	{
		/// <summary>
		/// One entry per UnitStringTableIndex value, in the same order.
		/// </summary>
		public static readonly string[] Table = new string[]
		{
			"op_Implicit", "op_Explicit", "Parse",
			"degrees", "°", "deg",
			"radians", "rad",
			"decibels", "dB", "dBµ", "dBd", "dBi", "dBm",
			"microvolts", "µV",
			"microvolts per meter", "µV/m",
			"millivolts", "mV",
			"volts", "V",
			"hertz", "Hz",
			"kilohertz", "kHz",
			"megahertz", "MHz",
			"gigahertz", "GHz",
			"millimeters", "mm",
			"centimeters", "cm",
			"meters", "m",
			"kilometers", "km",
			"inches", "in", "\"",
			"feet", "ft", "'",
			"yards", "yd",
			"miles", "mi", "Mi", "mile", "Miles",
			"milliwatts", "mW",
			"watts", "W",
			"kilowatts", "kW",
			"megawatts", "MW",
			"nanoseconds", "ns",
			"microseconds", "µs",
			"milliseconds", "ms",
			"seconds", "s",
			"percent", "%",
			"dBW",
			"µV/m/m"
		};

		/// <summary>
		/// Removes the longest unit string of the table that the text ends with, and the spaces around the number.
		/// "5 km" gives "5", "-3.5dBm" gives "-3.5".
		/// </summary>
		public static string RemoveUnitString(string a_String)
		{
			if (a_String == null) return null;
			string text = a_String.Trim();
			string longest = string.Empty;
			for (int i = (int)UnitStringTableIndex.Degree; i < Table.Length; i++)
			{
				if (Table[i].Length > longest.Length && text.EndsWith(Table[i], StringComparison.Ordinal)) longest = Table[i];
			}
			return text.Substring(0, text.Length - longest.Length).Trim();
		}
	}
}
