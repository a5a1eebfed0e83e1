/*
 * Classifies a point as water when the terrain raster gives it an elevation of exactly zero. On
 * first use, IsWater loads a terrain matrix covering a box of 1 km radius around the point. It
 * loads a new one whenever a later point falls outside the current matrix extent, so one instance
 * can be queried over a wide area. LoadBorder fills a static collection, shared by all instances,
 * from a shapefile under the vector data folder.
 */
using System;
using LibGeotools.Geometries;
using LibGeotools.Data;
using LibRasterEngine;
using LibPointCollections.CoordinateSystems;
using LibPointCollections.Geo;
using LibCore;
using LibCore.Units;

namespace LibPropagation
{
	public class WaterExclusion
	{
		private static GeometryCollection m_BorderGeometyCollection;

		private RasterMatrix m_TerrainMatrix;

		public WaterExclusion()
		{ }

		public WaterExclusion(LatLonBoundingBox a_BoundingBox)
		{
			LoadTerrainMatrix(a_BoundingBox);
		}

		public void LoadTerrainMatrix(LatLonBoundingBox a_BoundingBox)
		{
			string groupName = RasterTerrain.Instance.GetDefaultGroup();
			if (!RasterTerrain.Instance.ContainsGroup(groupName) &&
				!RasterEngine.Instance.Contains(groupName))
			{
				groupName = RasterTerrain.Instance.GetDefaultGroup();
			}
			// With no default group the method returns and leaves any previously loaded matrix in
			// place.
			if (string.IsNullOrEmpty(groupName))
				return;
			double targetResolutionInDeg = RasterTerrain.Instance.GetBestGroupResolutionInDeg(groupName);
			LatLonCoordinateSystem coordinateSystem = new LatLonCoordinateSystem(a_BoundingBox, targetResolutionInDeg);

			m_TerrainMatrix = RasterCompatibilityHelper.LoadMatrix(groupName, coordinateSystem);
			var geoMatrix = m_TerrainMatrix.Matrix;
		}

		private static void LoadBorder()
		{
			string s_RootFolder = AppSettings.Get("VectorData.Folder", "");
			// Returns without error, leaving the static collection as it was, when the folder
			// setting is empty or the shapefile is absent.
			if (string.IsNullOrEmpty(s_RootFolder))
				return;
			string s_BorderShapeFilename = System.IO.Path.Combine(s_RootFolder, @"USBorders\USBorders.shp");
			if (!System.IO.File.Exists(s_BorderShapeFilename))
				return;
			ShapefileReader shapeFileReader = new ShapefileReader(s_BorderShapeFilename, new GeometryFactory());
			m_BorderGeometyCollection = shapeFileReader.ReadAll();
		}

		public bool IsWater(LibCore.Geo.LatLon a_Point)
		{
			if (m_TerrainMatrix == null)
			{
				LatLonBoundingBox boundingBox = new LatLonBoundingBox(a_Point, (Kilometer) 1.0);
				LoadTerrainMatrix(boundingBox);
			}
			if (m_TerrainMatrix != null)
			{
				if (!m_TerrainMatrix.CoordinateSystem.Extent.Contains(a_Point))
				{
					LatLonBoundingBox boundingBox = new LatLonBoundingBox(a_Point, (Kilometer) 1.0);
					LoadTerrainMatrix(boundingBox);
				}
			}
			
			if (m_TerrainMatrix != null)
			{
				float elev = m_TerrainMatrix.GetValue(a_Point, false);
				// A NaN elevation counts as not water, as does any non-zero height.
				if (!float.IsNaN(elev) && Math.Abs(elev) == 0)
				{
					return true;
				}
			}

			return false;
		}
	}
}
