using System;
using System.Collections.Generic;
using System.Drawing;
using LibCore;
using LibCore.Geo;
using LibCore.Helpers;
using LibCore.Units;
using LibPointCollections.Geo;
using LibPointCollections.CoordinateSystems;

namespace LibRasterEngine
{
    /// <summary>
    /// Singleton class which manages all Raster Terrain Data
    /// </summary>
    public class RasterTerrain
    {
        private Dictionary<string, RasterTerrainGroup> m_RasterGroups;
        private bool m_IsInitialized;


        #region constructors
        /// <summary>
        /// Creates the Terrain Service
        /// </summary>
        public RasterTerrain()
        {          
            // Initialize the Terrain Services
            this.Initialize();
        }
        #endregion

        #region Singleton Members

        /// <summary>
        /// TerrainStore private static member instance.
        /// </summary>
        private static RasterTerrain m_SingletonInstance = null;

        /// <summary>
        ///TerrainStore singleton static sync root
        /// </summary>
        private static volatile object m_SyncRoot = new Object();

        /// <summary>
        /// TerrainStore static singleton instance (thread safe)
        /// </summary>
        public static RasterTerrain Instance
        {
            get
            {
                // DoubleLocking to avoid locking every time the Instance is referenced
                if (m_SingletonInstance == null)
                {
                    // The constructor runs Initialize, so the first access reads the ini file and
                    // all group files while holding this lock.
                    lock (m_SyncRoot)
                    {
                        // Checked again inside the lock because another thread may have created
                        // the instance while this one waited.
                        if (m_SingletonInstance == null)
                            m_SingletonInstance = new RasterTerrain();
                    }
                }

                // The instance is returned even when Initialize failed, so callers must handle an
                // empty group list.
                return m_SingletonInstance;
            }
        }
        #endregion


        public string RootTerrainFolder
        {
            get
            {
                // Get the Fallback Data folder
                string DataFolder = null;
                try
                {
                    // The ini file is looked for in the program folder and read again on every
                    // access to this property.
                    string IniFile = System.IO.Path.Combine(FileHelper.GetProgramPath(), "SolraLia.ini");
                    if (FileHelper.IsExisting(IniFile))
                    {
                        // The DataFolder value runs up to the next CRLF, so a last line without a
                        // line break may not be found.
                        string IniContent = StringHelper.ReadFromFile(IniFile);

                        // Extract the Data folder from the ini file
                        DataFolder = StringHelper.GetKeyValue(IniContent, "DataFolder", "=", "\r\n");
                    }
                }
                catch // eat all eventual exceptions
                { }

                // Fail ?
                if (string.IsNullOrEmpty(DataFolder))
                    return null;

                // OK
                return System.IO.Path.Combine(DataFolder, "Raster", "Terrain");
            }
        }

        /// <summary>
        /// Initialize the Terrain Service
        /// </summary>
        public void Initialize()
        {
            // Do not initialize more than once
            if (m_IsInitialized)
                return;

            // Get the Root folder for terrain data
            string RootTerrainFolder = this.RootTerrainFolder;

            // Test the existance of this folder
            if (!FileHelper.IsExistingFolder(RootTerrainFolder))
            {
                // m_IsInitialized stays false and m_RasterGroups stays null, so a later Initialize
                // call tries again and the other members treat the service as empty.
                Log.Error("Missing the Terrain Data Folder");
                return;
            }

            // Create the Dictionary which will hold all Raster Terrain Groups, mapped by thei Group Unique Name
            this.m_RasterGroups = new Dictionary<string, RasterTerrainGroup>();

            // Load all Terrain Groups
            List<string> GroupFilePaths = null;
            FileHelper.GetFilesFromFolders(RootTerrainFolder, new string[] { "*.grp" }, out GroupFilePaths);
            if ((GroupFilePaths == null) || (GroupFilePaths.Count == 0))
            {
                // The dictionary now exists but is empty, and the service is not marked
                // initialized, so a later Initialize call rebuilds it.
                Log.Error("No Terrain Groups defined");
                return;
            }

            // For all group files
            foreach (string file in GroupFilePaths)
            {
                RasterTerrainGroup Group = new RasterTerrainGroup(file);

                // Valide the Group
                if (string.IsNullOrEmpty(Group.Name))
                {
                    Log.Error("The Terrain Groups file " + file + " does not specify a group Name");
                    // A group without a name cannot be looked up, so it is left out.
                    continue;
                }

                // Make sure that this group name is unique!!!
                if (this.m_RasterGroups.ContainsKey(Group.Name))
                {
                    // When names repeat, the first file listed keeps the name and later files are
                    // skipped, so the winner depends on the order GetFilesFromFolders returns.
                    Log.Error("Terrain Groups with name " + Group.Name + " is already defined!");
                    continue;
                }

                // Add this Raster Group to the Terrain Directory, mapped to it's group name
                this.m_RasterGroups.Add(Group.Name, Group);
            }

            // Done
            this.m_IsInitialized = true;
        }

        /// <summary>
        /// Gets the names of all Terrain Groups
        /// </summary>
        /// <returns></returns>
        public List<string> GetGroups()
        {
            // Create the Result
            List<string> Result = new List<string>();

            // Do need to ensure data must be init
            if (this.m_RasterGroups != null)
                Result.AddRange(this.m_RasterGroups.Keys);

            // Done
            return Result;
        }

        /// <summary>
        /// Indicates if Raster Terrain for the given group exists
        /// </summary>
        /// <param name="a_Group"></param>
        /// <returns></returns>
        public bool ContainsGroup(string a_Group)
        {
            if (this.m_RasterGroups == null)
                return false;

            // A null group name makes Dictionary.ContainsKey throw rather than return false.
            return this.m_RasterGroups.ContainsKey(a_Group);
        }

        /// <summary>
        /// Gets the name of the default group
        /// </summary>
        /// <returns></returns>
        public string GetDefaultGroup()
        {
            // Loads with this name fail unless some .grp file declares exactly this group name.
            return "3 sec";
        }

        /// <summary>
        /// Implements a multi-group Terrain Grid-loader.
        /// Provided a GeoMatrix of any resolution, this loader will automatically translate coordinates from the 
        /// source CS to the target CS, and iterate through all the terrain data of a given Raster Terrain Group
        /// to extract the best available points, according to their resolution with respect to the geomatrix resolution.
        /// </summary>
        /// <param name="a_GroupName">The Terrain Group Name to When Loading</param>
        /// <param name="a_FinalGeoMatrix">The GeoMatrix used to store the final data</param>
        /// <returns>True when succeeding</returns>
        public bool LoadRasterMatrix(string a_GroupName, GeoMatrixF a_FinalGeoMatrix)
        {
            // Initialize the whole Matrix with NaN
            a_FinalGeoMatrix.FillNaN();

            // The matrix is already filled with NaN here, so every false return leaves it all NaN,
            // not partly loaded.
            if (m_RasterGroups == null)
                return false;

            // Load is based on the underlying Group Loader
            RasterTerrainGroup Group = null;
            // A null group name makes Dictionary.TryGetValue throw rather than return false.
            m_RasterGroups.TryGetValue(a_GroupName, out Group);
            if (Group == null)
                return false;

            return Group.LoadRasterMatrix(a_FinalGeoMatrix);
        }

        /// <summary>
        /// Implements a multi-group Terrain Grid-loader.
        /// Provided a GeoMatrix of any resolution, this loader will automatically translate coordinates from the 
        /// source CS to the target CS, and iterate through all the terrain data of a given Raster Terrain Group
        /// to extract the best available points, according to their resolution with respect to the geomatrix resolution.
        /// </summary>
        /// <param name="a_GroupName">The Terrain Group Name to When Loading</param>
        /// <param name="a_FinalRasterMatrix">The Raster Matrix used to store the final data</param>
        /// <returns>True when succeeding</returns>
        public bool LoadRasterMatrix(string a_GroupName, RasterMatrix a_FinalRasterMatrix)
        {
            // Initialize the whole Matrix with NaN
            a_FinalRasterMatrix.FillNaN();

            // The matrix is already filled with NaN here, so every false return leaves it all NaN,
            // not partly loaded.
            if (m_RasterGroups == null)
                return false;

            // Load is based on the underlying Group Loader
            RasterTerrainGroup Group = null;
            m_RasterGroups.TryGetValue(a_GroupName, out Group);
            if (Group == null)
                return false;

            return Group.LoadRasterMatrix(a_FinalRasterMatrix);
        }

        /// <summary>
        /// Returns the (first-phase) Best Resolution for a given Terrain Group
        /// </summary>
        /// <returns></returns>
        public double GetBestGroupResolutionInSec(string a_GroupName)
        {
            // Default: Per Contract, 3 sec is our best FIRST PHASE resolution
            double Result = 3.0;

            // Falls back to 3 arc-seconds when the service is not initialized or the group is
            // unknown.
            if (m_RasterGroups == null)
                return Result;

            // Normally, this should never happen
            RasterTerrainGroup Group = null;
            m_RasterGroups.TryGetValue(a_GroupName, out Group);
            if (Group != null)
                Result = Group.GetBestGroupResolutionInSec();

            return Result;
        }

        /// <summary>
        /// Same as <see cref="GetBestGroupResolutionInSec"/>, but using degrees as units
        /// </summary>
        /// <returns></returns>
        public double GetBestGroupResolutionInDeg(string a_GroupName)
        {
            // Convert into Degrees
            return GetBestGroupResolutionInSec(a_GroupName) / 3600.0;
        }

        /// <summary>
        /// Static utility function which calculates the average terrain height in a given direction within
        /// the area covered by a range window.
        /// This function is usefull because E4 needs to know the average terrain height inside a given 
        /// range window to perform its job
        /// </summary>
        /// <returns></returns>
        public static double CalculateAverageTerrain(LatLon a_Point, Degree a_Bearing, Kilometer a_StartDistance, Kilometer a_EndDistance)
        {
            // The target coordinate system is a box around the specified location
            LatLonBoundingBox TargetBB = new LatLonBoundingBox(a_Point, a_EndDistance + (Kilometer)1.0);

            // Get the TOP resolution group, and it's resolution
            string GroupName = RasterTerrain.Instance.GetDefaultGroup();
            // This spacing is fixed at 3 arc-seconds and is not read from the group's own best
            // resolution.
            double Resolution = 3.0;

            // Calculate the number of points to extract from the Profiler
            int NumPointsX = (int)(TargetBB.Width * 3600 / Resolution);
            // Grid size is the box extent (treated as degrees) at 3 arc-second spacing, so 0.1
            // degree gives 0.1 * 3600 / 3 = 120 points.
            int NumPointsY = (int)(TargetBB.Height * 3600 / Resolution);

            // ...And at least 8 and at most 2000 points on an axis, in case the window would be only represented
            // by a single terrain point
            if (NumPointsX < 8)
                NumPointsX = 8;
            // The cap keeps the loaded matrix at no more than 2000 x 2000 cells, whatever the end
            // distance.
            if (NumPointsX > 2000)
                NumPointsX = 2000;
            if (NumPointsY < 8)
                NumPointsY = 8;
            if (NumPointsY > 2000)
                NumPointsY = 2000;

            // Set the CS which correspond to hi-res within the boundary box
            LatLonCoordinateSystem SearchCS = new LatLonCoordinateSystem(TargetBB, new Size(NumPointsX, NumPointsY), false);

            // Now we own enough information to load a Terrain Matrix.
            RasterMatrix Matrix = RasterCompatibilityHelper.LoadMatrix(GroupName, SearchCS);

            // Get the Matrix data
            float[,] Matrixdata = Matrix.Matrix;

            // Build a Terrain Profile for analysing terrain around the target window
            LatLon StartPoint = GeoCalc.GetLatLonFromBearing(a_Point, a_StartDistance, a_Bearing, GeoCalcMethodEnum.Ellipsoid);
            // Both points lie on the same bearing from a_Point, so the profile runs outward from
            // start distance to end distance.
            LatLon EndPoint = GeoCalc.GetLatLonFromBearing(a_Point, a_EndDistance, a_Bearing, GeoCalcMethodEnum.Ellipsoid);

            // Calculate the length of the line between start and end points
            Kilometer Distance = GeoCalc.GetDistance(StartPoint, EndPoint, GeoCalcMethodEnum.Ellipsoid);
            // One profile sample per 0.1 km of path, so a 5 km window gives 50 samples; a window
            // shorter than 0.1 km gives zero samples.
            int NumTerrainpoints = (int)(Distance.Value / 0.1);

            // Build a Terrain Profile for the Radio H-Line
            TerrainProfile Profile = new TerrainProfile(NumTerrainpoints, 10, false, GeoCalcMethodEnum.Ellipsoid, 0.0);

            // Fill the Profile from our Terrain data
            Matrix.GetTerrainProfileData(StartPoint, EndPoint, NumTerrainpoints, GeoCalcMethodEnum.Ellipsoid, Profile, false, 0, 0);

            // Done
            return Profile.Average(0, Profile.NumPoints - 1);
        }
    }
}
