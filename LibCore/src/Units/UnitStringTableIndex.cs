/*
 * Consecutive positions 0 to 70: the first three name operator and parse-method entries, and the
 * rest name units and their abbreviations, with several members sharing one unit under Abrv2 to
 * Abrv4 suffixes. Because the values are positional, inserting a member in the middle shifts every
 * later number, so new entries go at the end, as dBw (69) and MicrovoltPerMeterPerMeter (70) do
 * after Percent.
 */
namespace LibCore.Units
{
	public enum UnitStringTableIndex
	{
		ImplicitOperatorName = 0,
		ExplicitOperatorName = 1,
		ParseMethodName = 2,
		Degree = 3,
		DegreeAbrv = 4,
		DegreeAbrv2 = 5,
		Radian = 6,
		RadianAbrv = 7,
		Decibel = 8,
		dB = 9,
		dBµ = 10,
		dBd = 11,
		dBi = 12,
		dBm = 13,
		Microvolt = 14,
		MicrovoltAbrv = 15,
		MicrovoltPerMeter = 16,
		MicrovoltPerMeterAbrv = 17,
		Millivolt = 18,
		MillivoltAbrv = 19,
		Volt = 20,
		VoltAbrv = 21,
		Hertz = 22,
		HertzAbrv = 23,
		Kilohertz = 24,
		KilohertzAbrv = 25,
		Megahertz = 26,
		MegahertzAbrv = 27,
		Gigahertz = 28,
		GigahertzAbrv = 29,
		Millimeter = 30,
		MillimeterAbrv = 31,
		Centimeter = 32,
		CentimeterAbrv = 33,
		Meter = 34,
		MeterAbrv = 35,
		Kilometer = 36,
		KilometerAbrv = 37,
		Inch = 38,
		InchAbrv = 39,
		InchAbrv2 = 40,
		Foot = 41,
		FootAbrv = 42,
		FootAbrv2 = 43,
		Yard = 44,
		YardAbrv = 45,
		Mile = 46,
		MileAbrv = 47,
		MileAbrv2 = 48,
		MileAbrv3 = 49,
		MileAbrv4 = 50,
		Milliwatt = 51,
		MilliwattAbrv = 52,
		Watt = 53,
		WattAbrv = 54,
		Kilowatt = 55,
		KilowattAbrv = 56,
		Megawatt = 57,
		MegawattAbrv = 58,
		Nanosecond = 59,
		NanosecondAbrv = 60,
		Microsecond = 61,
		MicrosecondAbrv = 62,
		Millisecond = 63,
		MillisecondAbrv = 64,
		Second = 65,
		SecondAbrv = 66,
		Percent = 67,
		PercentAbrv = 68,
		dBw = 69,
		MicrovoltPerMeterPerMeter = 70
	}
}
