using System;

namespace LibCore.Units
{
	/// <summary>存储单位转换变换相关的操作代码。此类不可被继承。</summary>
	internal sealed class ConversionConstants
	{
		/// <summary>皮(pico):10^(-12)</summary>
		private const Double BaseToPico = 1E+12D;
		/// <summary>纳(nano):10^(-9)</summary>
		private const Double BaseToNano = 1E+9D;
		/// <summary>微(micro):10^(-6)</summary>
		private const Double BaseToMicro = 1E+6D;
		/// <summary>毫(milli):10^(-3)</summary>
		private const Double BaseToMilli = 1E+3D;
		/// <summary>厘(centi):10^(-2)</summary>
		private const Double BaseToCenti = 1E+2D;
		/// <summary>分(deci):10^(-1)</summary>
		private const Double BaseToDeci = 1E+1D;
		/// <summary>系数：十(deka/deca):10^(-1)</summary>
		private const Double BaseToDeka = 0.1D;
		/// <summary>百(hecto):10^(-2)</summary>
		private const Double BaseToHecto = 0.01D;
		/// <summary>千(kilo):10^(-3)</summary>
		private const Double BaseToKilo = 0.001D;
		/// <summary>兆(mega):10^(-6)</summary>
		private const Double BaseToMega = 0.000001D;
		/// <summary>吉(giga):10^(-9)</summary>
		private const Double BaseToGiga = 0.000000001D;
		/// <summary>太(tera):10^(-12)</summary>
		private const Double BaseToTera = 0.000000000001D;
		/// <summary>皮(pico):10^(-12)</summary>
		private const Double PicoToBase = 1E-12D;
		/// <summary>纳(nano):10^(-9)</summary>
		private const Double NanoToBase = 1E-9D;
		/// <summary>微(micro):10^(-6)</summary>
		private const Double MicroToBase = 1E-6D;
		/// <summary>毫(milli):10^(-3)</summary>
		private const Double MilliToBase = 1.0D / BaseToMilli;
		/// <summary>厘(centi):10^(-2)</summary>
		private const Double CentiToBase = 1.0D / BaseToCenti;
		/// <summary>分(deci):10^(-1)</summary>
		private const Double DeciToBase = 1.0D / BaseToDeci;
		/// <summary>系数：十(deka/deca):10/1=10</summary>
		private const Double DekaToBase = 10.0D;
		/// <summary>百(hecto):10^2</summary>
		private const Double HectoToBase = 100.0D;
		/// <summary>千(kilo):10^3</summary>
		private const Double KiloToBase = 1000.0D;
		/// <summary>兆(mega):10^6</summary>
		private const Double MegaToBase = 1E+6D;
		/// <summary>吉(giga):10^9</summary>
		private const Double GigaToBase = 1E+9D;
		/// <summary>太(tera):10^12</summary>
		private const Double TeraToBase = 1E+12D;
		/// <summary>Inch to Foot: 1 英寸 = 0.08333333333333333  英尺;</summary>
		public const Double InchToFoot = 1.0D / (12.0D);
		/// <summary>Inch to Yard: 1 英寸 = 0.027777777777777776  码;</summary>
		public const Double InchToYard = 1.0D / (36.0D);
		/// <summary>Inch to Mile: 1 英寸 = 1.5782828282828283e-05  英里;</summary>
		public const Double InchToMile = 1.0D / (63360.0D);
		/// <summary>Foot to Inch: 1 英尺 = 12  英寸;</summary>
		public const Double FootToInch = 1.0D * (12.0D);
		/// <summary>Foot to Yard: 1 英尺 = 0.3333333333333333  码;</summary>
		public const Double FootToYard = 1.0D / (3.0D);
		/// <summary>Foot to Mile: 1 英尺 = 0.0001893939393939394  英里;</summary>
		public const Double FootToMile = 1.0D / (5280.0D);
		/// <summary>Yard to Inch: 1 码 = 36  英寸;</summary>
		public const Double YardToInch = 1.0D * (36.0D);
		/// <summary>Yard to Foot: 1 码 = 3  英尺;</summary>
		public const Double YardToFoot = 1.0D * (3.0D);
		/// <summary>Yard to Mile: 1 码 = 0.0005681818181818182  英里;</summary>
		public const Double YardToMile = 1.0D / (1760.0D);
		/// <summary>Mile to Inch: 1 英里 = 63360  英寸;</summary>
		public const Double MileToInch = 1.0D * (63360.0D);
		/// <summary>Mile to Foot: 1 英里 = 5280  英尺;</summary>
		public const Double MileToFoot = 1.0D * (5280.0D);
		/// <summary>Mile to Yard: 1 英里 = 1760  码;</summary>
		public const Double MileToYard = 1.0D * (1760.0D);
		/// <summary>Inch to Millimeter: 1 英寸 = 25.4  毫米;</summary>
		public const Double InchToMillimeter = 1.0D * (25.4D);
		/// <summary>Inch to Centimeter: 1 英寸 = 2.54  厘米;</summary>
		public const Double InchToCentimeter = 1.0D * (2.54D);
		/// <summary>Inch to Meter: 1 英寸 = 0.0254  米;</summary>
		public const Double InchToMeter = 0.0254D;
		/// <summary>Inch to Kilometer: 1 英寸 = 2.5399999999999997e-05  千米;</summary>
		public const Double InchToKilometer = 2.5399999999999997E-05D;
		/// <summary>Foot to Millimeter: 1 英尺 = 304.79999999999995  毫米;</summary>
		public const Double FootToMillimeter = 1.0D * (304.79999999999995D);
		/// <summary>Foot to Centimeter: 1 英尺 = 30.479999999999997  厘米;</summary>
		public const Double FootToCentimeter = 1.0D * (30.479999999999997D);
		/// <summary>Foot to Meter: 1 英尺 = 0.30479999999999996  米;</summary>
		public const Double FootToMeter = 0.30479999999999996D;
		/// <summary>Foot to Kilometer: 1 英尺 = 0.00030479999999999993  千米;</summary>
		public const Double FootToKilometer = 0.00030479999999999993D;
		/// <summary>Yard to Millimeter: 1 码 = 914.4  毫米;</summary>
		public const Double YardToMillimeter = 1.0D * (914.4D);
		/// <summary>Yard to Centimeter: 1 码 = 91.44  厘米;</summary>
		public const Double YardToCentimeter = 1.0D * (91.44D);
		/// <summary>Yard to Meter: 1 码 = 0.9144  米;</summary>
		public const Double YardToMeter = 0.9144D;
		/// <summary>Yard to Kilometer: 1 码 = 0.0009143999999999999  千米;</summary>
		public const Double YardToKilometer = 0.0009143999999999999D;
		/// <summary>Mile to Millimeter: 1 英里 = 1 609 344  毫米;</summary>
		public const Double MileToMillimeter = 1.0D * (1609344D);
		/// <summary>Mile to Centimeter: 1 英里 = 160 934.40000000002  厘米;</summary>
		public const Double MileToCentimeter = 1.0D * (160934.40000000002D);
		/// <summary>Mile to Meter: 1 英里 = 1 609.344  米;</summary>
		public const Double MileToMeter = 1.0D * (1609.344D);
		/// <summary>Mile to Kilometer: 1 英里 = 1.6093439999999999  千米;</summary>
		public const Double MileToKilometer = 1.0D * (1.6093439999999999D);
		/// <summary>Millimeter to Inch: 1 毫米 = 0.03937007874015748  英寸;</summary>
		public const Double MillimeterToInch = 0.03937007874015748D;
		/// <summary>Millimeter to Foot: 1 毫米 = 0.0032808398950131233  英尺;</summary>
		public const Double MillimeterToFoot = 0.0032808398950131233D;
		/// <summary>Millimeter to Yard: 1 毫米 = 0.0010936132983377076  码;</summary>
		public const Double MillimeterToYard = 0.0010936132983377076D;
		/// <summary>Millimeter to Mile: 1 毫米 = 6.21371192237334e-07  英里;</summary>
		public const Double MillimeterToMile = 6.21371192237334E-07D;
		/// <summary>Centimeter to Inch: 1 厘米 = 0.39370078740157477  英寸;</summary>
		public const Double CentimeterToInch = 0.39370078740157477D;
		/// <summary>Centimeter to Foot: 1 厘米 = 0.032808398950131226  英尺;</summary>
		public const Double CentimeterToFoot = 0.032808398950131226D;
		/// <summary>Centimeter to Yard: 1 厘米 = 0.010936132983377077  码;</summary>
		public const Double CentimeterToYard = 0.010936132983377077D;
		/// <summary>Centimeter to Mile: 1 厘米 = 6.213711922373339e-06  英里;</summary>
		public const Double CentimeterToMile = 6.213711922373339E-06D;
		/// <summary>Meter to Inch: 1 米 = 39.37007874015748  英寸;</summary>
		public const Double MeterToInch = 1.0D * (39.370078740157483D);
		/// <summary>Meter to Foot: 1 米 = 3.2808398950131235  英尺;</summary>
		public const Double MeterToFoot = 1.0D * (3.2808398950131235D);
		/// <summary>Meter to Yard: 1 米 = 1.0936132983377078  码;</summary>
		public const Double MeterToYard = 1.0D * (1.0936132983377078D);
		/// <summary>Meter to Mile: 1 米 = 0.000621371192237334  英里;</summary>
		public const Double MeterToMile = 0.000621371192237334D;
		/// <summary>Kilometer to Inch: 1 千米 = 39370.07874015748  英寸;</summary>
		public const Double KilometerToInch = 1.0D * (39370.078740157483D);
		/// <summary>Kilometer to Foot: 1 千米 = 3280.839895013123  英尺;</summary>
		public const Double KilometerToFoot = 1.0D * (3280.839895013123D);
		/// <summary>Kilometer to Yard: 1 千米 = 1093.6132983377076  码;</summary>
		public const Double KilometerToYard = 1.0D * (1093.6132983377076D);
		/// <summary>Kilometer to Mile: 1 千米 = 0.621371192237334  英里;</summary>
		public const Double KilometerToMile = 0.621371192237334D;
		/// <summary>Millimeter to Centimeter: 1 毫米 = 0.1  厘米;</summary>
		public const Double MillimeterToCentimeter = 1.0D / (10.0D);
		/// <summary>Millimeter to Meter: 1 毫米 = 0.001  米;</summary>
		public const Double MillimeterToMeter = 1.0D / (1000.0D);
		/// <summary>Millimeter to Kilometer: 1 毫米 = 1e-06  千米;</summary>
		public const Double MillimeterToKilometer = 1.0D / (1000000.0D);
		/// <summary>Centimeter to Millimeter: 1 厘米 = 10  毫米;</summary>
		public const Double CentimeterToMillimeter = 1.0D * (10.0D);
		/// <summary>Centimeter to Meter: 1 厘米 = 0.01  米;</summary>
		public const Double CentimeterToMeter = 1.0D / (100.0D);
		/// <summary>Centimeter to Kilometer: 1 厘米 = 1e-05  千米;</summary>
		public const Double CentimeterToKilometer = 1.0D / (100000.0D);
		/// <summary>Meter to Millimeter: 1 米 = 1000  毫米;</summary>
		public const Double MeterToMillimeter = 1.0D * (1000.0D);
		/// <summary>Meter to Centimeter: 1 米 = 100  厘米;</summary>
		public const Double MeterToCentimeter = 1.0D * (100.0D);
		/// <summary>Meter to Kilometer: 1 米 = 0.001  千米;</summary>
		public const Double MeterToKilometer = 1.0D / (1000.0D);
		/// <summary>Kilometer to Millimeter: 1 千米 = 1 000 000  毫米;</summary>
		public const Double KilometerToMillimeter = 1.0D * (1000000.0D);
		/// <summary>Kilometer to Centimeter: 1 千米 = 100 000  厘米;</summary>
		public const Double KilometerToCentimeter = 1.0D * (100000.0D);
		/// <summary>Kilometer to Meter: 1 千米 = 1 000  米;</summary>
		public const Double KilometerToMeter = 1.0D * (1000.0D);
		/// <summary>Hz to Kilohertz: 1 Hz = 0.001  KHz;</summary>
		public const Double HertzToKilohertz = 1.0D / (1000.0D);
		/// <summary>Hz to Megahertz: 1 Hz = 1e-06  MHz;</summary>
		public const Double HertzToMegahertz = 1.0D / (1000000.0D);
		/// <summary>Hz to Gigahertz: 1 Hz = 1e-09  GHz;</summary>
		public const Double HertzToGigahertz = 1.0D / (1000000000.0D);
		/// <summary>Kilohertz to Hz: 1 KHz = 1000  Hz;</summary>
		public const Double KilohertzToHertz = 1.0D * (1000.0D);
		/// <summary>Kilohertz to Megahertz: 1 KHz = 0.001  MHz;</summary>
		public const Double KilohertzToMegahertz = 1.0D / (1000.0D);
		/// <summary>Kilohertz to Gigahertz: 1 KHz = 1.0000000000000002e-06  GHz;</summary>
		public const Double KilohertzToGigahertz = 1.0000000000000002E-06D;
		/// <summary>Megahertz to Hz: 1 MHz = 1000000  Hz;</summary>
		public const Double MegahertzToHertz = 1.0D * (1000000.0D);
		/// <summary>Megahertz to Kilohertz: 1 MHz = 1000  KHz;</summary>
		public const Double MegahertzToKilohertz = 1.0D * (1000.0D);
		/// <summary>Megahertz to Gigahertz: 1 MHz = 0.001  GHz;</summary>
		public const Double MegahertzToGigahertz = 1.0D / (1000.0D);
		/// <summary>Gigahertz to Hz: 1 GHz = 1000000000  Hz;</summary>
		public const Double GigahertzToHertz = 1.0D * (1000000000.0D);
		/// <summary>Gigahertz to Kilohertz: 1 GHz = 1000000  KHz;</summary>
		public const Double GigahertzToKilohertz = 1.0D * (1000000.0D);
		/// <summary>Gigahertz to Megahertz: 1 GHz = 1000  MHz;</summary>
		public const Double GigahertzToMegahertz = 1.0D * (1000.0D);
		/// <summary>Mw to W: 1 mW = 0.001  W;</summary>
		public const Double MilliwattToWatt = 1.0D / (1000.0D);
		/// <summary>Mw to kW: 1 mW = 1e-06  kW;</summary>
		public const Double MilliwattToKilowatt = 1.0D / (1000000.0D);
		/// <summary>Mw to MW: 1 mW = 1e-09  MW;</summary>
		public const Double MilliwattToMegawatt = 1.0D / (1000000000.0D);
		/// <summary>W to mW: 1 W = 1000  mW;</summary>
		public const Double WattToMilliwatt = 1.0D * (1000.0D);
		/// <summary>W to kW: 1 W = 0.001  kW;</summary>
		public const Double WattToKilowatt = 1.0D / (1000.0D);
		/// <summary>W to MW: 1 W = 1e-06  MW;</summary>
		public const Double WattToMegawatt = 1.0D / (1000000.0D);
		/// <summary>kW to mW: 1 kW = 1000000  mW;</summary>
		public const Double KilowattToMilliwatt = 1.0D * (1000000.0D);
		/// <summary>kW to W: 1 kW = 1000  W;</summary>
		public const Double KilowattToWatt = 1.0D * (1000.0D);
		/// <summary>kW to MW: 1 kW = 0.001  MW;</summary>
		public const Double KilowattToMegawatt = 1.0D / (1000.0D);
		/// <summary>MW to mW: 1 MW = 1000000000  mW;</summary>
		public const Double MegawattToMilliwatt = 1.0D * (1000000000.0D);
		/// <summary>MW to W: 1 MW = 1000000  W;</summary>
		public const Double MegawattToWatt = 1.0D * (1000000.0D);
		/// <summary>MW to kW: 1 MW = 1000  kW</summary>
		public const Double MegawattToKilowatt = 1.0D * (1000.0D);
		/// <summary>μv to mv: 1 μv = 0.001  mv;</summary>
		public const Double MicrovoltToMillivolt = 1.0D / (1000.0D);
		/// <summary>μv to v: 1 μv = 1e-06  v;</summary>
		public const Double MicrovoltToVolt = 1.0D / (1000000.0D);
		/// <summary>mv to μv: 1 mv = 1000  μv;</summary>
		public const Double MillivoltToMicrovolt = 1.0D * (1000.0D);
		/// <summary>mv to v: 1 mv = 0.001  v;</summary>
		public const Double MillivoltToVolt = 1.0D / (1000.0D);
		/// <summary>v to μv: 1 v = 1000000  μv;</summary>
		public const Double VoltToMicrovolt = 1.0D * (1000000.0D);
		/// <summary>v to mv: 1 v = 1000  mv;</summary>
		public const Double VoltToMillivolt = 1.0D * (1000.0D);
		/// <summary>天线增益转换dBd -> db</summary>
		public const Double dBdTodBi = 2.15;
		/// <summary>天线增益转换db -> dBd</summary>
		public const Double dBiTodBd = -2.15;
		/// <summary>
		/// The pi literal here is the same double value as Math.PI, so multiplying by this factor
		/// matches converting with Math.PI directly. For example, 3.1415926535897931 rad times
		/// 180/pi gives 180 degrees, up to rounding in the last bit.
		/// </summary>
		public const Double RadianToDegree = 180.00D / 3.1415926535897931D;
		/// <summary>
		/// This is the reciprocal of RadianToDegree. A value sent through both factors in turn can
		/// differ from the input in the last bit, because each factor is rounded to a double on its
		/// own. For example, 180 degrees times pi/180 gives about 3.14159265 rad.
		/// </summary>
		public const Double DegreeToRadian = 3.1415926535897931D / 180.00D;
		/// <summary>
		/// Each time factor moves by a power of 1000 between nanoseconds, microseconds,
		/// milliseconds and seconds. Multiply the value in the source unit by the factor. For
		/// example, 2500 ns times 1/1000 gives 2.5 µs.
		/// </summary>
		public const Double NanosecondToMicrosecond = 1.0D / (1000.0D);
		/// <summary>
		/// This factor is written as a literal that sits one step above 1e-6, not as 1.0/1000000.0.
		/// It therefore differs in the last bit from MicrosecondToSecond, even though both describe
		/// a step of 10^-6. Results that compare one path with the other for exact equality can
		/// disagree. KilohertzToGigahertz has the same form.
		/// </summary>
		public const Double NanosecondToMillisecond = 1.0000000000000002E-06D;
		/// <summary>
		/// The divisor 1e9 is exact in a double, so the quotient is the nearest double to 1e-9. For
		/// example, 1500000000 ns gives 1.5 s.
		/// </summary>
		public const Double NanosecondToSecond = 1.0D / (1000000000.0D);
		public const Double MicrosecondToNanosecond = 1.0D * (1000.0D);
		public const Double MicrosecondToMillisecond = 1.0D / (1000.0D);
		/// <summary>
		/// This factor has the same value as NanosecondToMillisecond would have if it were computed
		/// as a quotient. The two factors show how one decimal step can end up as two slightly
		/// different doubles.
		/// </summary>
		public const Double MicrosecondToSecond = 1.0D / (1000000.0D);
		/// <summary>
		/// The multiplying factors in this block are exact integers in a double, so scaling up adds
		/// no rounding of its own. For example, 3 ms times 1000000 gives 3000000 ns exactly.
		/// </summary>
		public const Double MillisecondToNanosecond = 1.0D * (1000000.0D);
		public const Double MillisecondToMicrosecond = 1.0D * (1000.0D);
		public const Double MillisecondToSecond = 1.0D / (1000.0D);
		/// <summary>
		/// A large count of seconds times 1e9 stays finite for any realistic time span. It only
		/// reaches infinity above about 1.8e299 s, and a NaN or infinite input passes through
		/// unchanged in kind.
		/// </summary>
		public const Double SecondToNanosecond = 1.0D * (1000000000.0D);
		public const Double SecondToMicrosecond = 1.0D * (1000000.0D);
		/// <summary>
		/// For example, 0.25 s times 1000 gives 250 ms. Multiplying by this factor and then by
		/// MillisecondToSecond brings back the input only up to rounding, because 1/1000 is not
		/// exact in binary.
		/// </summary>
		public const Double SecondToMillisecond = 1.0D * (1000.0D);
		/// <summary>初始化<see cref="ConversionConstants"/>类的新实例。</summary>
		private ConversionConstants()
		{ }
	}
}
