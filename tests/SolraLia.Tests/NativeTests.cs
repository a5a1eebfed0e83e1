using System;
using System.IO;
using LibCore;
using LibCore.Geo;
using LibCore_CYRETIX;
using Xunit;

namespace SolraLia.Tests
{
    // The native calls under Mono: kernel32's profile functions (stubs/win32), the LibCore_CYRETIX routines
    // and LibCore_CPP's UTM conversion.
    public class NativeTests
    {
        private const double EarthRadiusInKm = 6370.143852;

        [Fact]
        public void IniFileReadsAValueThroughTheProfileFunctions()
        {
            string l_Folder = Path.Combine(Path.GetTempPath(), "SolraLiaNativeTests");
            Directory.CreateDirectory(l_Folder);
            string l_IniFile = Path.Combine(l_Folder, "SolraLia.ini");
            File.WriteAllText(l_IniFile, "[Settings]\r\nDataFolder=/tmp/SolraLiaData\r\nLevel = 12\r\n");

            INIFile l_Ini = new INIFile(l_IniFile);
            l_Ini.WithSection("Settings");
            Assert.Equal("/tmp/SolraLiaData", l_Ini.GetKeyData_String("DataFolder", ""));
            Assert.Equal(12, l_Ini.GetKeyData_Int32("Level", 0));
            Assert.Equal("none", l_Ini.GetKeyData_String("Missing", "none"));
        }

        [Fact]
        public void GreatCircleDistanceAndBearingMatchAHandComputedCase()
        {
            // From (0, 0) to (45 N, 90 E): cos c = sin 0 sin 45 + cos 0 cos 45 cos 90 = 0, so the
            // arc is 90 degrees, R * pi / 2; the bearing is atan2(sin 90 cos 45, sin 45) = 45.
            Assert.Equal(EarthRadiusInKm * Math.PI / 2.0, GeoCalcCYRETIX.GetDistance(0.0, 0.0, 45.0, 90.0), 6);
            Assert.Equal(45.0, GeoCalcCYRETIX.GetBearing(0.0, 0.0, 45.0, 90.0), 9);
        }

        [Fact]
        public void LatLonToUtmOnACentralMeridian()
        {
            // On the equator at 3 E, the central meridian of zone 31: easting 500 km, northing 0.
            UTM l_Utm = GeoCalc.LatLonToUTM(new LatLon(0.0, 3.0));
            Assert.Equal(31, l_Utm.ZoneNumber);
            Assert.Equal('N', l_Utm.ZoneCode);
            Assert.Equal(500000.0, l_Utm.Easting.Value, 3);
            Assert.Equal(0.0, l_Utm.Northing.Value, 3);
        }
    }
}
