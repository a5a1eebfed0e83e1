using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LibControls;
using LibControls.Grids;
using LibControls.Maps;
using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Geometry;
using LibCore.Helpers;
using LibCore.Units;
using LibLayerPlugins;
using LibPluginInterfaces.Layer;
using LibPointCollections.CoordinateSystems;
using LibPointCollections.Geo;
using LibPopulationEngine;
using LibRasterEngine;
using LibVectorEngine;
using XMLSettings;
using Xunit;

namespace SolraLia.Tests
{
    // LibLayerPlugins: the layer catalogue built from the MapLayerDisplayable layers, and the
    // terrain layer of the sample data (SolraLia/Data, group "3 sec" around 40N 75W) on the map.
    public class LayersTests
    {
        // SolraLia.ini beside the program names the data folder, as the program reads it.
        private static void UseSampleData()
        {
            string data = null;
            for (string dir = AppDomain.CurrentDomain.BaseDirectory; dir != null && data == null; dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar)))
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
            // The shipped MainSettings name the vector folder beside the terrain. The manager keeps
            // the folder it was made with (another class may have made it first), so the sample's
            // folder is scanned by name.
            AppSettings.Set(AppSettingsTypeEnum.Main, "VectorData.Folder", Path.Combine(data, "Vector"));
            if (!VectorDataManager.Instance.GetVectorDataNames().Contains("Roads"))
                VectorDataManager.Instance.Scan(Path.Combine(data, "Vector"));
        }

        private static int CountPixels(MapControl2D a_Map, Func<Color, bool> a_Test)
        {
            int count = 0;
            using (Bitmap image = (Bitmap)a_Map.GetCurrentMapImage())
                for (int y = 0; y < image.Height; y++)
                    for (int x = 0; x < image.Width; x++)
                        if (a_Test(image.GetPixel(x, y)))
                            count++;
            return count;
        }

        [Fact]
        public void CatalogueHoldsTheLayersAndTheTerrainLayerDrawsOnTheMap()
        {
            UseSampleData();
            // As at start: the manager finds the layer plugins and lists those marked displayable.
            typeof(LibLayerPlugins.Layer).ToString();
            MapLayersManager.PopulateLayerManager();
            MapLayersManager manager = MapLayersManager.Instance;
            MapLayerDescriptor terrain = manager.GetLayerDescriptor("Terrain 3 sec");
            Assert.True(terrain != null, "The terrain group of the sample is not in the catalogue");
            Assert.Equal("LibLayerPlugins.RasterLayer", terrain.PluginImplementor);
            Assert.NotNull(manager.GetLayerDescriptor("Radio Layer"));
            // The base layer and the label layer are not displayable.
            Assert.False(manager.IsExistingLayerName("Layer"));

            using (MapControl2D map = new MapControl2D())
            {
                map.Size = new Size(200, 150);
                map.SetMapCenterAndZoomLevel(new LatLon(40.0, -75.0), 4);
                ILayerPlugin layer = map.CreateAndAddLayerToMap("Terrain 3 sec");
                Assert.NotNull(layer);

                // The sample's heights (about 100 to 250 m) are coloured over the whole view.
                int coloured = CountPixels(map, c => c.ToArgb() != Color.White.ToArgb());
                Assert.True(coloured > map.Width * map.Height * 9 / 10, coloured + " coloured pixels");
            }
        }

        [Fact]
        public void VectorLayerDrawsTheSampleRoadsFromTheirDescriptor()
        {
            UseSampleData();
            MapLayersManager.PopulateLayerManager();
            Assert.Equal("LibLayerPlugins.VectorLayer", MapLayersManager.Instance.GetLayerDescriptor("Roads").PluginImplementor);
            using (MapControl2D map = new MapControl2D())
            {
                map.Size = new Size(200, 150);
                map.SetMapCenterAndZoomLevel(new LatLon(40.0, -75.0), 4);
                Assert.NotNull(map.CreateAndAddLayerToMap("Roads"));
                // The descriptor's default style draws the two lines in red.
                int red = CountPixels(map, c => c.R > 200 && c.G < 60 && c.B < 60);
                Assert.True(red > 100, red + " red pixels");
            }
        }

        // A map raising the mouse move the window raises when the mouse passes over it.
        private class MouseMap : MapControl2D
        {
            public void MoveMouse(MouseEventArgs a_EventArgs) { OnMouseMove(a_EventArgs); }
        }

        [Fact]
        public void MapHandsTheLayersDataUnderTheMouseToTheMapInspector()
        {
            UseSampleData();
            MapLayersManager.PopulateLayerManager();
            // As at start (the main window's start may have set it up already).
            MapInspector.SetupInspector(new Form(), null);
            object inspector = typeof(MapInspector).GetField("m_CollectionInspectorControl", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            CollectionGrid grid = (CollectionGrid)typeof(CollectionInspectorControl).GetField("m_CollectionGrid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(inspector);
            using (MouseMap map = new MouseMap())
            {
                map.Size = new Size(200, 150);
                map.SetMapCenterAndZoomLevel(new LatLon(40.0, -75.0), 4);
                ILayerPlugin terrain = map.CreateAndAddLayerToMap("Terrain 3 sec");
                MouseEventArgs mouse = new MouseEventArgs(MouseButtons.None, 0, 120, 40, 0);
                map.MoveMouse(mouse);
                // The inspector lists the terrain's elevation under the mouse, as the layer gives it.
                object elevation = ((Collection)terrain.GetDataAtPosition(mouse).Object).GetObject("keyRasterValue");
                Assert.False(string.IsNullOrEmpty(elevation as string));
                Assert.Equal(elevation, grid.DataCollection?.GetObject("keyRasterValue"));
            }
        }

        private static double Sum(GeoMatrixF a_Matrix)
        {
            double sum = 0;
            foreach (float value in a_Matrix.Matrix)
                sum += value;
            return sum;
        }

        [Fact]
        public void PopulationLayerShowsThePopulationOfTheRaceFlagsChosenLast()
        {
            UseSampleData();
            LatLonCoordinateSystem view = new LatLonCoordinateSystem(new LatLonBoundingBox(new LatLon(40.5, -75.5), new LatLon(39.5, -74.5)), new Size(100, 100), true);
            PopulationLayer layer = new PopulationLayer();
            layer.CoordinateSystem = view;
            using (Bitmap image = new Bitmap(100, 100))
            using (Graphics graphics = Graphics.FromImage(image))
            {
                layer.Draw(graphics);
                double white = Sum(layer.AreaMatrix);
                // As in the property grid: the flags change, the view stays.
                layer.PopulationRaceFlags = PopulationRaceEnum.Total;
                layer.Draw(graphics);

                GeoMatrixF total = new GeoMatrixF(view);
                PopulationEngine.Instance.FillPopulatinMatrix(total, PopulationRaceEnum.Total);
                Assert.True(Sum(total) > white, Sum(total) + " total, " + white + " white");
                Assert.Equal(Sum(total), Sum(layer.AreaMatrix));
            }
        }

        [Fact]
        public void RadialScaleRingPassesThroughItsPointsOneStepOutInEveryDirection()
        {
            LatLonCoordinateSystem view = new LatLonCoordinateSystem(new LatLonBoundingBox(new LatLon(41.0, -76.0), new LatLon(39.0, -74.0)), new Size(200, 200), true);
            RadialScaleLayer layer = new RadialScaleLayer();
            layer.CoordinateSystem = view;
            layer.RadiusStepInKm = 50;
            using (Bitmap image = new Bitmap(200, 200))
            using (Graphics graphics = Graphics.FromImage(image))
            {
                graphics.Clear(Color.White);
                layer.Draw(graphics);
                // The first ring (50 km) is drawn through the points 50 km north, east, south and west.
                foreach (double bearing in new[] { 0d, 90d, 180d, 270d })
                {
                    Point p = view.GetIndex((PointD)GeoCalc.GetLatLonFromBearing(new LatLon(40.0, -75.0), (Kilometer)50d, (Degree)bearing, GeoCalcMethodEnum.Ellipsoid));
                    bool red = false;
                    for (int y = p.Y - 1; y <= p.Y + 1; y++)
                        for (int x = p.X - 1; x <= p.X + 1; x++)
                            red |= image.GetPixel(x, y).R > 200 && image.GetPixel(x, y).G < 60;
                    Assert.True(red, "no ring at " + p + ", bearing " + bearing);
                }
            }
        }
    }
}
