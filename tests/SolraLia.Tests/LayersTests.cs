using System;
using System.Drawing;
using System.IO;
using LibControls.Maps;
using LibCore.Geo;
using LibCore.Helpers;
using LibPluginInterfaces.Layer;
using LibRasterEngine;
using Xunit;

namespace SolraLia.Tests
{
    // 007_LibLayerPlugins: the layer catalogue built from the MapLayerDisplayable layers, and the
    // terrain layer of the sample data (022_SolraLia/Data, group "3 sec" around 40N 75W) on the map.
    public class LayersTests
    {
        // SolraLia.ini beside the program names the data folder, as the program reads it.
        private static void UseSampleData()
        {
            string data = null;
            for (string dir = AppDomain.CurrentDomain.BaseDirectory; dir != null && data == null; dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar)))
            {
                foreach (string candidate in new[] { Path.Combine(dir, "Data"), Path.Combine(dir, "022_SolraLia", "Data") })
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
            Assert.NotNull(manager.GetLayerDescriptor("Vector Layer"));
            // The base layer and the label layer are not displayable.
            Assert.False(manager.IsExistingLayerName("Layer"));

            using (MapControl2D map = new MapControl2D())
            {
                map.Size = new Size(200, 150);
                map.SetMapCenterAndZoomLevel(new LatLon(40.0, -75.0), 4);
                ILayerPlugin layer = map.CreateAndAddLayerToMap("Terrain 3 sec");
                Assert.NotNull(layer);

                // The sample's heights (about 100 to 250 m) are coloured over the whole view.
                using (Bitmap image = (Bitmap)map.GetCurrentMapImage())
                {
                    int coloured = 0;
                    for (int y = 0; y < image.Height; y += 5)
                        for (int x = 0; x < image.Width; x += 5)
                            if (image.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                                coloured++;
                    Assert.True(coloured > (image.Width / 5) * (image.Height / 5) * 9 / 10, coloured + " coloured samples");
                }
            }
        }
    }
}
