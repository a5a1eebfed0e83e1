/*
 * Loads a named raster matrix for a lat/lon grid, from a matching terrain group if one exists,
 * otherwise from the raster engine.
 */
using System;

using LibCore.Helpers;
using LibCore.Geometry;

using LibPointCollections.Geo;
using LibPointCollections.CoordinateSystems;


namespace LibRasterEngine
{
  public static class RasterCompatibilityHelper
  {
    public static RasterMatrix LoadMatrix(string a_RasterName, LatLonCoordinateSystem a_CoordinateSystem)
    {
      string rasterName = a_RasterName;
      int index;
      // Names like "Terrain X" are cut to the text after the first space, "X"; other names pass
      // unchanged.
      if (rasterName.StartsWith("Terrain"))
      {
        index = rasterName.IndexOf(' ');
        if (index > 0)
        {
          rasterName = a_RasterName.Substring(index + 1);
        }
      }

      RasterMatrix result = null;
      if (RasterTerrain.Instance.ContainsGroup(rasterName) == true)
      {
        GeoMatrixF matrix = new GeoMatrixF(a_CoordinateSystem);
        RasterTerrain.Instance.LoadRasterMatrix(rasterName, matrix);

        result = new RasterMatrix(matrix);
      }
      else
      {
        // Step times 3600 converts degrees to arc-seconds, so a 0.001-degree step requests 3.6
        // seconds.
        result = RasterEngine.LoadRasterMatrix(a_CoordinateSystem.Extent, rasterName,
                                               a_CoordinateSystem.Step * 3600, 0);
        float[,] data = result.Matrix;
      }

      return result;
    }
  }
}
