using System;
using System.IO;
using LibCore.Geo;
using LibCore.Helpers;
using LibCore.Units;
using LibPointCollections.CoordinateSystems;
using LibPointCollections.Geo;
using LibRasterEngine;
using Xunit;

namespace SolraLia.Tests
{
    // LibRasterEngine: terrain read from the sample shipped in SolraLia/Data
    // (group "3 sec": blocks of 0.1 x 0.1 degree at 3", over 39.5-40.5N 74.5-75.5W).
    public class RasterTests
    {
        private const string c_Group = "3 sec";

        // The made-up heights the sample was generated from, in whole metres.
        private static double SampleHeight(double a_Lat, double a_Lon)
        {
            double hill = 80 * Math.Exp(-(Math.Pow((a_Lat - 40.02) / 0.04, 2) + Math.Pow((a_Lon + 75.03) / 0.05, 2)));
            double valley = 40 * Math.Exp(-Math.Pow((a_Lon + 74.93) / 0.02, 2));
            return Math.Round(120 + 150 * (a_Lat - 39.9) + hill - valley);
        }

        // SolraLia.ini beside the program names the data folder, as the program reads it.
        private static void UseSampleData()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string data = null;
            for (; dir != null && data == null; dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar)))
            {
                foreach (string candidate in new[] { Path.Combine(dir, "Data"), Path.Combine(dir, "SolraLia", "Data") })
                    if (Directory.Exists(Path.Combine(candidate, "Raster", "Terrain"))) { data = candidate; break; }
            }
            Assert.NotNull(data);
            string ini = Path.Combine(FileHelper.GetProgramPath(), "SolraLia.ini");
            string folder = File.Exists(ini) ? StringHelper.GetKeyValue(File.ReadAllText(ini), "DataFolder", "=", "\r\n") : null;
            if (folder == null || !Directory.Exists(Path.Combine(folder, "Raster", "Terrain")))
                File.WriteAllText(ini, "DataFolder=" + data + "\r\n");
            RasterTerrain.Instance.Initialize();
        }

        [Fact]
        public void TerrainGroupServesTheSampleHeights()
        {
            UseSampleData();
            Assert.True(RasterTerrain.Instance.ContainsGroup(c_Group));
            Assert.Equal(3.0, RasterTerrain.Instance.GetBestGroupResolutionInSec(c_Group));

            // A 3" grid over parts of all four blocks.
            LatLonCoordinateSystem cs = new LatLonCoordinateSystem(40.05, -75.05, 39.95, -74.95, 1.0 / 1200, 1.0 / 1200);
            GeoMatrixF matrix = new GeoMatrixF(cs);
            Assert.True(RasterTerrain.Instance.LoadRasterMatrix(c_Group, matrix));

            int exact = 0;
            for (int y = 0; y < cs.NumYPoints; y++)
                for (int x = 0; x < cs.NumXPoints; x++)
                {
                    double expected = SampleHeight(cs.GetYCoordinate(y), cs.GetXCoordinate(x));
                    float value = matrix.GetValue(x, y);
                    Assert.InRange(value, expected - 3, expected + 3);
                    if (value == expected) exact++;
                }
            Assert.True(exact > cs.NumXPoints * cs.NumYPoints * 9 / 10);
            Assert.Equal(SampleHeight(40.0, -75.0), matrix.GetValue(new LatLon(40.0, -75.0)));

            // A RasterMatrix made from the loaded matrix moves its values on Shift: 10 columns west.
            RasterMatrix raster = new RasterMatrix(matrix);
            raster.Shift(new System.Drawing.Point(10, 0), new System.Drawing.Point(0, 0), cs.NumXPoints - 10, cs.NumYPoints);
            for (int x = 0; x < cs.NumXPoints - 10; x++)
                Assert.Equal(matrix.GetValue(x + 10, 40), raster.Matrix[40, x]);

            // Outside the sample there is no terrain.
            GeoMatrixF outside = new GeoMatrixF(new LatLonCoordinateSystem(41.05, -75.05, 40.95, -74.95, 1.0 / 1200, 1.0 / 1200));
            RasterTerrain.Instance.LoadRasterMatrix(c_Group, outside);
            Assert.True(float.IsNaN(outside.GetValue(new LatLon(41.0, -75.0))));
        }

        [Fact]
        public void TerrainProfileFollowsTheSample()
        {
            UseSampleData();
            LatLon start = new LatLon(40.03, -75.07);
            LatLon end = new LatLon(39.97, -74.94);
            TerrainProfile profile = new TerrainProfile(10, 10, false, GeoCalcMethodEnum.Ellipsoid, 0.0);
            Assert.True(profile.ExtractTerrainProfile(start, end, (Meter)100.0, 0.0, false, "Terrain " + c_Group, GeoCalcMethodEnum.Ellipsoid));

            // About 13 km at 100 m: one height per point, each the sample's height at that point
            // within the 3" grid (nearest grid point, about 90 m).
            Assert.InRange(profile.NumTerrainPoints, 120, 140);
            for (int i = 0; i < profile.NumTerrainPoints; i++)
            {
                LatLon point = profile.ProfilePoints[profile.FirstTerrainPointIndex + i];
                double expected = SampleHeight(point.Lat, point.Lon);
                Assert.InRange(profile.GetEvelationAtPoint(i).Value, expected - 5, expected + 5);
            }
        }
    }
}
