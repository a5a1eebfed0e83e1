using System;
using System.IO;
using System.Xml.Serialization;
using LibCore;
using LibCore.Geo;
using LibCore.Helpers;
using LibCore.Units;
using LibRadioDatabases;
using LibRadioEngineering.Antenna;
using LibRadioEngineering.Calculators;
using Xunit;

namespace SolraLia.Tests
{
    // LibRadioDatabases and LibRadioEngineering: a radio with an antenna pattern read
    // from a .PT2 file, and the free-space loss.
    public class RadioTests
    {
        // A small PT2 file: header keys, then one radial per line, HORZ/VERT in
        // hundredths of a degree and FIELD in thousandths of the full field.
        private const string c_Pt2 =
            "MAKE: RadioTests\r\nMODEL: CARDIOID\r\nGAIN: 6.0\r\nFREQ: 450.0\r\nRADIALS: 4\r\n" +
            "RADIAL VALUES\r\n" +
            "HORZ:0 VERT:0 FIELD:1000\r\n" +
            "HORZ:9000 VERT:0 FIELD:707\r\n" +
            "HORZ:18000 VERT:0 FIELD:200\r\n" +
            "HORZ:27000 VERT:0 FIELD:707\r\n";

        [Fact]
        public void RadioGetsItsAntennaPatternFromAPt2FileThroughTheManager()
        {
            // <folder>/<make>/<model>.PT2, the folder named by the AntennaData.Source setting.
            string l_Folder = Path.Combine(Path.GetTempPath(), "SolraLiaRadioTests", "AntennaPatterns");
            Directory.CreateDirectory(Path.Combine(l_Folder, "RadioTests"));
            File.WriteAllText(Path.Combine(l_Folder, "RadioTests", "CARDIOID.PT2"), c_Pt2);
            AppSettings.Set(AppSettingsTypeEnum.Main, "AntennaData.Source", l_Folder);
            // The manager is made once per process; if another test made it first, add the folder.
            if (AntennaPatternManager.Instance.AntennaPatternFolder != l_Folder)
            {
                AntennaPatternManager.Instance.PopulateRepository(l_Folder);
            }
            Assert.Contains("CARDIOID", AntennaPatternManager.Instance.GetAntennaPatternModels("RadioTests"));

            BaseRadio l_Radio = new BaseRadio();
            l_Radio.Frequency = (Megahertz)450.0;
            l_Radio.LocationLatLon = new LatLon(40.0, -75.0);
            l_Radio.ERP = (Watt)100.0;
            l_Radio.AntennaGain = (dBd)6.0;
            l_Radio.AntennaMake = "RadioTests";
            l_Radio.AntennaModel = "CARDIOID";

            AntennaPattern l_Pattern = l_Radio.AntennaPattern;
            Assert.Equal(450.0, l_Pattern.Frequency.Value);
            Assert.Equal(100.0, l_Radio.ERP.Value);
            Assert.Equal(40.0, l_Radio.LocationLatLon.Lat);
            Assert.Equal(4, l_Pattern.HPattern.PolarPointsList.Count);
            Assert.False(l_Pattern.IsHPatternOmniDirectional);

            // Relative field at 90 and 180 degrees as listed, 135 halfway between them; the gain
            // there is 6 dB + 20 log10(0.2) = -7.979 dB.
            Assert.Equal(0.707, l_Pattern.GetAntennaField(90.0, 0.0), 9);
            Assert.Equal(0.2, l_Pattern.GetAntennaField(180.0, 0.0), 9);
            Assert.Equal(0.4535, l_Pattern.GetAntennaField(135.0, 0.0), 9);
            Assert.Equal(-7.979, l_Pattern.Gain.Value + 20.0 * Math.Log10(l_Pattern.GetAntennaField(180.0, 0.0)), 3);

            // The pattern editor's Save and Open (.apb) keep the pattern.
            string l_Apb = Path.Combine(l_Folder, "CARDIOID.apb");
            SerializationHelper.SaveToFile(l_Apb, l_Pattern);
            AntennaPattern l_Loaded = SerializationHelper.LoadFromFile(l_Apb) as AntennaPattern;
            Assert.NotNull(l_Loaded);
            Assert.Equal(0.2, l_Loaded.GetAntennaField(180.0, 0.0), 9);
        }

        [Fact]
        public void TurningACopiedPatternLeavesTheOriginalTurnedAsItWas()
        {
            // A radio's copy clones its pattern; the copy's antenna is then turned on its own.
            AntennaPattern l_Pattern = new AntennaPattern();
            Assert.True(l_Pattern.Parse_PT2(c_Pt2));
            l_Pattern.HPatternRotation = (Degree)90.0;
            AntennaPattern l_Copy = l_Pattern.Clone();
            l_Copy.HPatternRotation = (Degree)180.0;

            // Turned by 90 degrees the main lobe points east and the back lobe (0.2) west, -90.
            Assert.Equal(1.0, l_Pattern.GetAntennaField(90.0, 0.0), 9);
            Assert.Equal(0.2, l_Pattern.GetAntennaField(-90.0, 0.0), 9);
            Assert.Equal(1.0, l_Copy.GetAntennaField(180.0, 0.0), 9);
        }

        [Fact]
        public void MovingACopiedRadioToAnotherFrequencyLeavesTheOriginalsReceivers()
        {
            // As Duplicate, or a proposed radio copied for its next frequency: the copy goes to 461 MHz.
            ULS_Radio l_Radio = new ULS_Radio();
            l_Radio.Frequency = (Megahertz)460.125;
            ULS_Radio l_Copy = (ULS_Radio)l_Radio.Clone();
            l_Copy.Frequency = (Megahertz)461.0;

            Assert.Equal(460.125, l_Radio.FixedRadioRX.Frequency.Value, 9);
            Assert.Equal(461.0, l_Copy.FixedRadioRX.Frequency.Value, 9);
            Assert.NotSame(l_Radio.MobileRadio, l_Copy.MobileRadio);
        }

        [Fact]
        public void RadioWrittenAsXmlIsReadBackWithItsFrequency()
        {
            // XmlSerializer wraps the radio's elements in <BaseRadio>; the call sign and licensee,
            // not set, are written as empty elements.
            BaseRadio l_Radio = new BaseRadio();
            l_Radio.Frequency = (Megahertz)450.0;
            l_Radio.LocationLatLon = new LatLon(40.0, -75.0);
            XmlSerializer l_Serializer = new XmlSerializer(typeof(BaseRadio));
            StringWriter l_Xml = new StringWriter();
            l_Serializer.Serialize(l_Xml, l_Radio);

            BaseRadio l_Read = (BaseRadio)l_Serializer.Deserialize(new StringReader(l_Xml.ToString()));
            Assert.Equal(450.0, l_Read.Frequency.Value);
            Assert.Equal(40.0, l_Read.LocationLatLon.Lat, 9);
        }

        [Fact]
        public void FreeSpaceLossFor100MHzOver10km()
        {
            // 32.45 + 20 log10(100) + 20 log10(10) = 32.45 + 40 + 20 = 92.45 dB.
            dB l_Loss = PathLoss.GetFreeSpaceLoss((Megahertz)100.0, (Kilometer)10.0);
            Assert.Equal(92.45, l_Loss.Value, 9);
        }
    }
}
