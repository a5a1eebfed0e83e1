/*
 * Reads a terrain group description file and, when the group is enabled, scans each subfolder of
 * the group root for raster data sources, keyed in a dictionary by source name. LoadRasterMatrix
 * later fills a caller's matrix from every source whose data file overlaps its coordinate system.
 * Sources are loaded only by the file-taking constructor on an enabled group; otherwise the
 * dictionary stays null and LoadRasterMatrix returns false.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;

using LibPointCollections.Geo;
using LibPointCollections.CoordinateSystems;

using LibCore;
using LibCore.Helpers;

namespace LibRasterEngine
{
    public class RasterTerrainGroup
    {
        private string m_Name;
        private string m_GroupRootFolder;
        /// <summary>
        /// Default used when no group file is read or the file gives a non-positive value.
        /// </summary>
        private double m_BestResolutionInSec = 3.0;
        private bool m_Enabled;
        private bool m_IsInitialized;
        private Dictionary<string, RasterDataSource> m_DataSources;

        public string Name { get { return m_Name; } set { m_Name = value; } }
        public bool Enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public string GroupRootFolder { get { return m_GroupRootFolder; } set { m_GroupRootFolder = value; } }
        /// <summary>
        /// Reads and writes the same field that GetBestGroupResolutionInSec returns, despite the
        /// different name.
        /// </summary>
        public double MinResolutionInSec { get { return m_BestResolutionInSec; } set { m_BestResolutionInSec = value; } }

        /// <summary>
        /// Leaves the data source dictionary null, so LoadRasterMatrix on this instance returns
        /// false.
        /// </summary>
        public RasterTerrainGroup() { }

        public RasterTerrainGroup(string a_GroupFullFileName)
        {
            Initialize(a_GroupFullFileName);
        }

        private void Initialize(string a_GroupFullFileName)
        {
            string strInit = StringHelper.ReadFromFile(a_GroupFullFileName);

            this.m_Name = StringHelper.GetKeyValue(strInit, "Name", "=", "\r\n;");
            this.m_Enabled = StringHelper.GetKeyValue_Bool(strInit, "Enabled", "=", "\r\n;");
            this.m_GroupRootFolder = StringHelper.GetKeyValue(strInit, "GroupRootFolder", "=", "\r\n;");

            // A group file without GroupRootFolder uses its own directory as the root, so
            // Terrain\Group.ini gives Terrain.
            if (String.IsNullOrEmpty(this.m_GroupRootFolder))
            {
                this.m_GroupRootFolder = Path.GetDirectoryName(a_GroupFullFileName);
            }

            // The resolution is parsed with the en-US culture instead of the current thread
            // culture.
            CultureInfo enUs = new CultureInfo("En-Us", true);

            m_BestResolutionInSec = StringHelper.GetKeyValue_Double(enUs, strInit, "BestResolutionInSec", "=", "\r\n;");
            // Zero or negative resolutions fall back to 3.0 seconds, so a parsed -1 becomes 3.0.
            if (m_BestResolutionInSec <= 0)
            {
                m_BestResolutionInSec = 3.0;
            }

            if (this.m_Enabled)
            {
                LoadDataSources();
            }
        }

        private void LoadDataSources()
        {
            DirectoryInfo[] subDirectories = null;

            DirectoryInfo dirInfo = new DirectoryInfo(this.m_GroupRootFolder);

            // Throws if the root folder does not exist; a root with no subfolders logs an error
            // and leaves the dictionary null.
            subDirectories = dirInfo.GetDirectories();

            if (subDirectories == null || subDirectories.Length == 0)
            {
                Log.Error("Missing Terrain Group Folders");
                return;
            }
            else
            {
                if (this.m_DataSources == null)
                    this.m_DataSources = new Dictionary<string, RasterDataSource>();
            }

            foreach (DirectoryInfo subFolder in subDirectories)
            {
                string path = subFolder.FullName;

                string rasterInfoFileName = FileHelper.FullFileName(path, "Raster.ini");

                // A subfolder counts only when Raster.ini exists and is non-empty and both
                // Raster.dat and Raster.idx are present; a folder lacking the ini is skipped
                // silently, while a missing dat or idx is logged.
                if (FileHelper.IsExisting(rasterInfoFileName))
                {
                    String rasterInfo = StringHelper.ReadFromFile(rasterInfoFileName);

                    if (!String.IsNullOrEmpty(rasterInfo))
                    {
                        string datafileName = FileHelper.FullFileName(path, "Raster.dat");
                        string indexfileName = FileHelper.FullFileName(path, "Raster.idx");

                        if (FileHelper.IsExisting(datafileName) == true && FileHelper.IsExisting(indexfileName) == true)
                        {
                            string name;
                            name = StringHelper.GetKeyValue(rasterInfo, "Name", "=", "\r\n;");

                            // Without a Name key the folder name is used, so a folder named Alps
                            // yields the name Alps.
                            if (String.IsNullOrEmpty(name))
                            {
                                name = FileHelper.GetLastSubFolder(path);
                            }

                            RasterDataSource rasterDataSource = new RasterDataSource("DataSource_" + name, name, path, false);
                            // Dictionary.Add throws if two subfolders produce sources with the
                            // same Name, which stops the scan.
                            m_DataSources.Add(rasterDataSource.Name, rasterDataSource);
                        }
                        else
                        {
                            Log.Error("Missing Raster file in " + path + " folder");
                        }
                    }
                }
            }

            this.m_IsInitialized = true;
        }

        #region Local RasterInfo

        /// <summary>
        /// Returns false when the matrix or its coordinate system is null, or when no sources were
        /// loaded; otherwise true, even if no source overlapped.
        /// </summary>
        public bool LoadRasterMatrix(GeoMatrixF a_FinalGeoMatrix)
        {
            if (a_FinalGeoMatrix == null || a_FinalGeoMatrix.CoordinateSystem == null)
                return false;

            // The target is NaN-filled before the source check, so it is already filled when the
            // method then returns false.
            a_FinalGeoMatrix.FillNaN();

            float[,] matrix = a_FinalGeoMatrix.Matrix;
            int lat = a_FinalGeoMatrix.NumLatPoints;
            int lon = a_FinalGeoMatrix.NumLonPoints;

            // A working matrix built from the target is passed to each overlapping source and then
            // copied into the target.
            GeoMatrixF sourcematrix = new GeoMatrixF(a_FinalGeoMatrix);
            sourcematrix.FillNaN();
            float[,] rasterMatrix = sourcematrix.Matrix;

            LatLonCoordinateSystem mainCoordinateSystem = a_FinalGeoMatrix.CoordinateSystem;

            // Finest grid step converted from degrees to arc-seconds: steps of 0.001 and 0.0005
            // give 0.0005 * 3600 = 1.8.
            double baseResInSec = Math.Min(mainCoordinateSystem.XStep, mainCoordinateSystem.YStep) * 3600.0;

            if (m_DataSources == null)
                return false;

            // Sources are applied in dictionary enumeration order, all reusing the same working
            // matrix.
            foreach (RasterDataSource rasterLayer in m_DataSources.Values)
            {
                if (rasterLayer.RasterDataFile.IsOverlappingWith(mainCoordinateSystem))
                {
                    rasterLayer.RasterDataFile.GetRaster(sourcematrix, baseResInSec);

                    sourcematrix.CopyTo(a_FinalGeoMatrix, true);
                }
            }

            return true;
        }
        #endregion

        public double GetBestGroupResolutionInSec()
        {
            return m_BestResolutionInSec;
        }

    }
}
