/*
 * Keeps one process-wide registry of raster data sources. At first use it fills the registry by
 * scanning the DataFolder named in SolraLia.ini, or failing that, from the stored repository with
 * repaired paths. LoadRaster first copies whatever resolution the intersecting blocks already hold
 * into a GeoMatrixF. It then refines those blocks pass by pass, handing each pass to the
 * RasterInfo callback until every block reaches the requested step. Point queries grow the blocks
 * around a point to full detail and return the first non-NaN value. Each block is locked while it
 * is grown or read.
 */
using System;
using System.IO;
using LibCore.Data;
using LibCore.Geometry;
using LibCore.Helpers;
using LibPointCollections.CoordinateSystems;
using LibPointCollections.Geo;

namespace LibRasterEngine
{
    public sealed class RasterEngine
    {
        /// <summary>
        /// Named repository shared through DataRepository.Instance under the class name; every
        /// lookup below indexes it by source name and casts the entry to RasterDataSource.
        /// </summary>
        private DataRepository m_RasterDataRepository = DataRepository.Instance(typeof(RasterEngine).Name);
        private string m_DefaultRasterSource = string.Empty;
        /// <summary>
        /// Volatile so the unlocked first check in Instance sees an engine that another thread has
        /// fully constructed.
        /// </summary>
        private static volatile RasterEngine m_SingletonInstance = null; //Static singleton variable
        private static volatile Object m_SyncRoot = new Object(); //an object to prevent multiple threads from creating the instance.

        /// <summary>
        /// Separate lock objects let raster loading callbacks, named-source value queries and saves
        /// each serialize among themselves without blocking one another.
        /// </summary>
        private static Object m_SyncObject_StartLoadingRaster = new object();
        private static Object m_SyncObject_GetRasterValue = new object();
        private static Object m_SyncObject_SaveRaster = new object();

        /// <summary>
        /// Maps a RasterInfo to a thread; StartLoadingRaster stops refining when its entry is
        /// absent, and Wait joins the thread stored here.
        /// </summary>
        private System.Collections.Hashtable m_ThreadTable = new System.Collections.Hashtable();

        /// <summary>
        /// Read fresh from the repository keys on each access, so sources added or cleared later
        /// show up.
        /// </summary>
        public string[] RasterSources { get { return m_RasterDataRepository.GetAllKeys(); } }

        public string DefaultRasterSource { get { return m_DefaultRasterSource; } }

        public DataRepository RasterDataRepository { get { return m_RasterDataRepository; } }

        /// <summary>
        /// Non-static, private constructor (privatized because Singleton)
        /// </summary>
        private RasterEngine()
        {
            InitializeEngine();
        }

        /// <summary>
        /// Gets the single RasterEngine instance; on first use it is created and initialized
        /// by locating the raster source folder and instantiating available raster file data sources.
        /// </summary>
        public static RasterEngine Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the engine exists,
                // and the inner one keeps two racing threads from both constructing it.
                if (m_SingletonInstance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_SingletonInstance == null)
                            m_SingletonInstance = new RasterEngine();
                    }
                }
                return m_SingletonInstance;
            }
        }

        private void FlushCache()
        {
            CacheManager.Instance.FlushCache();
        }

        private string ReplacementPath(string l_OriginalPath, string l_DataFolder)
        {
            // Rebuilds a missing source path as DataFolder\Raster plus the last folder name of the
            // old path, so a moved data folder is found again.
            if (String.IsNullOrEmpty(l_DataFolder))
                return l_OriginalPath;
            // For example, Old\Raster\Landuse with data folder Data becomes Data\Raster\Landuse.
            return Path.Combine(Path.Combine(l_DataFolder, "Raster"), Path.GetFileName(l_OriginalPath));
        }

        /// <summary>
        /// Scans each subfolder of the Raster directory that holds a Raster.dat file, and registers
        /// it only when its name matches one of the recognized folder names, ignoring case. Returns
        /// true when at least one source was added.
        /// </summary>
        private Boolean CollectRasterDataSources(string a_RasterDataFolder)
        {
            a_RasterDataFolder = Path.Combine(a_RasterDataFolder, "Raster");

            Boolean l_IsOK = false;

            if (!String.IsNullOrEmpty(a_RasterDataFolder))
            {
                DirectoryInfo l_RasterFolderInfo = new DirectoryInfo(a_RasterDataFolder);
                if (l_RasterFolderInfo.Exists)
                {
                    DirectoryInfo[] l_DataFolders = l_RasterFolderInfo.GetDirectories();
                    if ((l_DataFolders != null) && (l_DataFolders.Length > 0))
                    {
                        Int32 index = 0;
                        RasterDataSource rasterDataSource;
                        foreach (DirectoryInfo entry in l_DataFolders)
                        {
                            if (entry.Exists)
                            {
                                FileInfo[] files = entry.GetFiles("Raster.dat");
                                if (files != null && files.Length > 0)
                                {
                                    String name = null;
                                    Boolean bigEndian = false;

                                    // The folder name maps to a display name; any other folder
                                    // gets no name and is skipped even when it has a Raster.dat.
                                    if (String.Compare(entry.Name, "Global 30 Second Terrain", true) == 0)
                                        name = "Global 30 Second";
                                    else if (String.Compare(entry.Name, "US 3 Second Terrain", true) == 0)
                                    {
                                        name = "US 3 Second";
                                        // Only this source is opened as big-endian.
                                        bigEndian = true;
                                    }
                                    else if (String.Compare(entry.Name, "NY 1 Second Terrain", true) == 0)
                                        name = "NY 1 Second";
                                    else if (String.Compare(entry.Name, "Landuse", true) == 0)
                                        name = "Landuse";
                                    else if (String.Compare(entry.Name, "Brazil 3'' Terrain", true) == 0)
                                        name = "Brazil 3'' Terrain";

                                    if (name != null)
                                    {
                                        rasterDataSource = new RasterDataSource("DataSource_" + entry.Name.Trim(), name, entry.FullName, bigEndian);
                                        // Clearing only before the first match leaves the stored
                                        // entries untouched when no folder is recognized, so the
                                        // fallback in InitializeEngine still has them.
                                        if (index == 0)
                                            m_RasterDataRepository.Clear();

                                        // This is a case-sensitive substring test, unlike the
                                        // case-insensitive comparison above, and it makes this
                                        // source the default whenever it is found.
                                        if (entry.Name.Contains("US 3 Second Terrain"))
                                            m_DefaultRasterSource = rasterDataSource.Name;

                                        m_RasterDataRepository.Add(rasterDataSource);
                                        l_IsOK = true;
                                        index += 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return l_IsOK;
        }
        /// <summary>
        /// Prefers sources found under DataFolder from SolraLia.ini; on any failure or no match
        /// it falls back to the stored repository and repairs paths that no longer exist.
        /// </summary>
        private void InitializeEngine()
        {
            // Stays null when the ini file is missing, and in that case ReplacementPath below
            // leaves stored paths as they are.
            String l_RasterDataFolder = null;
            try
            {
                string l_INIFilePath = Path.Combine(FileHelper.GetProgramPath(), "SolraLia.ini");
                if (FileHelper.IsExisting(l_INIFilePath))
                {
                    string l_INIFileInfo = StringHelper.ReadFromFile(l_INIFilePath);
                    l_RasterDataFolder = StringHelper.GetKeyValue(l_INIFileInfo, "DataFolder", "=", "\r\n");
                    // Success returns straight away, after choosing the first found source as
                    // default if none was chosen, so the fallback below runs only when the scan
                    // finds nothing.
                    if (CollectRasterDataSources(l_RasterDataFolder))
                    {
                        if (String.IsNullOrEmpty(m_DefaultRasterSource) && m_RasterDataRepository.Count > 0 && m_RasterDataRepository[0] != null)
                            m_DefaultRasterSource = m_RasterDataRepository[0].Name;
                        return;
                    }
                }
            }
            catch
            {
            }

            // This fallback is reached when the ini file is missing, the scan matches nothing, or
            // anything above throws. Entries are converted to RasterDataSource objects before
            // being iterated as such.
            m_RasterDataRepository.ConvertDataSources(typeof(RasterDataSource));
            foreach (RasterDataSource l_DataSource in m_RasterDataRepository)
            {
                if (l_DataSource != null)
                {
                    DirectoryInfo l_RasterFolderInfo = new DirectoryInfo(l_DataSource.Path);
                    // A stored folder that no longer exists is logged and moved under the current
                    // data folder; the new path is not checked again here.
                    if (!l_RasterFolderInfo.Exists)
                    {
                        LibCore.Log.Error("The Raster folder " + l_DataSource.Path + " does not exist");
                        l_DataSource.Path = ReplacementPath(l_DataSource.Path, l_RasterDataFolder);
                        if (l_DataSource.Path == null)
                            LibCore.Log.Error("Cannot find raster folder at " + l_RasterDataFolder);
                    }
                    // When several entries are flagged Default, the last one in iteration order
                    // wins.
                    if (l_DataSource.Default)
                        m_DefaultRasterSource = l_DataSource.Name;
                }
            }
            if (m_DefaultRasterSource == null || m_DefaultRasterSource == String.Empty)
            {
                // Without a flagged default, the first entry is used. With an empty repository an
                // error is logged and the engine is still constructed with an empty default name.
                if (m_RasterDataRepository.Count > 0 && m_RasterDataRepository[0] != null)
                    m_DefaultRasterSource = m_RasterDataRepository[0].Name;
                else
                {
                    InvalidOperationException l_InvalidOperationException
                        = new InvalidOperationException("No Raster Data Sources found.");
                    LibCore.Log.Error("Throwing Invalid Operation Exception in InitializeEngine().", l_InvalidOperationException);
                }
            }
        }

        /// <summary>
        /// Key lookup in the repository; ContainsDataSource instead compares each key with the name
        /// ignoring case.
        /// </summary>
        public Boolean Contains(String a_RasterSource)
        {
            return m_RasterDataRepository.ContainsKey(a_RasterSource);
        }

        /// <summary>
        /// Returns false for an unknown source and also when anything inside throws.
        /// </summary>
        public Boolean IsOverlappingArea(LatLonBoundingBox a_AreaExtent, String a_RasterSource)
        {
            try
            {
                if (m_RasterDataRepository.ContainsKey(a_RasterSource))
                {
                    RasterFile l_RasterFile = ((RasterDataSource)m_RasterDataRepository[a_RasterSource]).RasterDataFile;
                    return l_RasterFile.RasterBlocks.IsOverlappingArea(a_AreaExtent.ToCornerOriginRectangleD());
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Makes one refinement pass: each intersecting block that is coarser than the desired
        /// resolution and not yet complete is grown once and re-cached, then every block is copied
        /// into the destination. Returns false while any block still needs more passes.
        /// </summary>
        private Boolean GetRaster(GeoMatrixF a_DestMatrix, RasterInfo a_RasterInfo, Double a_DesiredResolutionSeconds)
        {
            RasterFile l_RasterFile = ((RasterDataSource)m_RasterDataRepository[a_RasterInfo.RasterSourceName]).RasterDataFile;

            RectangleD l_AreaExtent = a_DestMatrix.CoordinateSystem.AsRectangleD;
            Boolean l_RasterLoaded = true;
            // Moves the low X and Y edges out by 0.5 while the far edges stay put, because width
            // and height grow by the same amount; e.g. X 10 with width 2 becomes X 9.5 with width
            // 2.5, still ending at 12.
            l_AreaExtent.X -= 0.5;
            l_AreaExtent.Y -= 0.5;
            l_AreaExtent.Width += 0.5;
            l_AreaExtent.Height += 0.5;
            if (l_RasterFile != null)
            {
                RasterBlock[] l_RasterBlockList = (RasterBlock[])l_RasterFile.RasterBlocks.GetIntersect(l_AreaExtent);
                // Blocks whose base data was deferred are loaded before they are grown or copied.
                l_RasterFile.LoadDelayedBaseRasterBlocks(l_RasterBlockList);
                foreach (RasterBlock l_RasterBlock in l_RasterBlockList)
                {
                    // The block lock keeps a concurrent grow or point query from changing the
                    // block while it is refined and copied.
                    lock (l_RasterBlock)
                    {
                        if (l_RasterBlock.ResolutionSeconds > a_DesiredResolutionSeconds
                            && !l_RasterBlock.LoadingComplete)
                        {
                            l_RasterFile.GrowRasterBlock(l_RasterBlock);
                            CacheManager.Instance.AddToCache(l_RasterBlock, l_RasterBlock);
                        }
                        l_RasterBlock.CopyTo(a_DestMatrix);
                        // Checked again after growing, since one grow step may still leave the
                        // block coarser than requested.
                        if (l_RasterBlock.ResolutionSeconds > a_DesiredResolutionSeconds
                            && !l_RasterBlock.LoadingComplete)
                            l_RasterLoaded = false;
                    }
                }
            }
            return l_RasterLoaded;
        }

        /// <summary>
        /// Repeats refinement passes on the calling thread, passing the matrix to the RasterInfo
        /// callback after each pass, until GetRaster reports every block done.
        /// </summary>
        void StartLoadingRaster(RasterInfo a_RasterInfo, GeoMatrixF a_DestMatrix)
        {
            Boolean l_RasterLoaded = false;
            // The step is in degrees, but blocks report resolution in seconds; a step of 1/1200
            // degree gives 3 seconds.
            Double l_DesiredResolutionSeconds = a_RasterInfo.LatLonCoordinateSystem.Step * 3600;
            FlushCache();

            while (!l_RasterLoaded)
            {
                l_RasterLoaded = GetRaster(a_DestMatrix, a_RasterInfo, l_DesiredResolutionSeconds);
                // Leaves before the callback whenever the raster info has no entry in the thread
                // table, so that pass result is not delivered.
                if (!m_ThreadTable.ContainsKey(a_RasterInfo))
                    return;
                lock (m_SyncObject_StartLoadingRaster)
                {
                    // The shared lock lets only one callback run at a time across all loads.
                    a_RasterInfo.RasterLoadedCallback(a_DestMatrix.Matrix);
                }
            }
            LibCore.Log.Debug("TimerLog Raster" + LibCore.TimerLog.Instance.ToString());
            // Removal goes through a synchronized wrapper over the same table, so concurrent
            // removals do not corrupt it.
            if (m_ThreadTable.ContainsKey(a_RasterInfo))
            {
                System.Collections.Hashtable synchronizedTable = System.Collections.Hashtable.Synchronized(m_ThreadTable);
                synchronizedTable.Remove(a_RasterInfo);
            }
        }

        /// <summary>
        /// Fast first fill: copies blocks at whatever resolution they currently hold, without
        /// growing them, and registers each with the cache.
        /// </summary>
        private void GetFirstRaster(GeoMatrixF a_DestMatrix, RasterInfo a_RasterInfo)
        {
            RasterFile l_RasterFile = ((RasterDataSource)m_RasterDataRepository[a_RasterInfo.RasterSourceName]).RasterDataFile;

            RectangleD l_AreaExtent = a_DestMatrix.CoordinateSystem.AsRectangleD;
            l_AreaExtent.X -= 0.5;
            l_AreaExtent.Y -= 0.5;
            l_AreaExtent.Width += 0.5;
            l_AreaExtent.Height += 0.5;
            if (l_RasterFile != null)
            {
                RasterBlock[] l_RasterBlockList = (RasterBlock[])l_RasterFile.RasterBlocks.GetIntersect(l_AreaExtent);
                l_RasterFile.LoadDelayedBaseRasterBlocks(l_RasterBlockList);
                foreach (RasterBlock l_RasterBlock in l_RasterBlockList)
                {
                    LibCore.Data.CacheManager.Instance.AddToCache(l_RasterBlock, l_RasterBlock);
                    l_RasterBlock.CopyTo(a_DestMatrix);
                }
            }
        }

        /// <summary>
        /// Point query on the default source: the zero-size rectangle selects blocks containing the
        /// point, and each is grown until loading completes. Returns the first non-NaN value, or
        /// NaN when no block covers the point or every block yields NaN.
        /// </summary>
        public float GetRasterValue(LibCore.Geo.LatLon a_LatLonPoint)
        {
            float l_Result = float.NaN;

            // Locks the engine itself, while the named-source overload uses its own lock object,
            // so the two overloads do not wait for each other.
            lock (this)
            {
                RasterFile l_RasterDataFile = ((RasterDataSource)m_RasterDataRepository[m_DefaultRasterSource]).RasterDataFile;
                RasterBlock[] l_RasterBlockList = (RasterBlock[])l_RasterDataFile.RasterBlocks.GetIntersect(new RectangleD(a_LatLonPoint.LonCornerOrigin, a_LatLonPoint.LatCornerOrigin, 0, 0));
                if (l_RasterBlockList.Length > 0)
                {
                    l_RasterDataFile.LoadDelayedBaseRasterBlocks(l_RasterBlockList);
                    foreach (RasterBlock l_RasterBlock in l_RasterBlockList)
                    {
                        // Both overloads take the block lock before the file lock, keeping one
                        // lock order between them.
                        lock (l_RasterBlock)
                        {
                            lock (l_RasterDataFile)
                            {
                                // Grows the block to full detail before reading, unlike area
                                // loads, which stop at the requested resolution.
                                while (!l_RasterBlock.LoadingComplete)
                                {
                                    l_RasterDataFile.GrowRasterBlock(l_RasterBlock);
                                }

                                l_Result = l_RasterBlock.GetValue(a_LatLonPoint.Lon, a_LatLonPoint.Lat);
                                if (!Single.IsNaN(l_Result))
                                    break;
                            }
                        }
                    }
                }
            }
            return l_Result;
        }

        /// <summary>
        /// Same as the default-source overload but for a named source. The query rectangle is 0.1
        /// wide and high from the point's corner origin, so neighbouring blocks can also be
        /// selected.
        /// </summary>
        public float GetRasterValue(LibCore.Geo.LatLon a_LatLonPoint, String a_RatserSource)
        {
            float l_Result = float.NaN;

            lock (m_SyncObject_GetRasterValue)
            {
                RasterFile l_RasterDataFile = ((RasterDataSource)m_RasterDataRepository[a_RatserSource]).RasterDataFile;
                RasterBlock[] l_RasterBlockList = (RasterBlock[])l_RasterDataFile.RasterBlocks.GetIntersect(new RectangleD(a_LatLonPoint.LonCornerOrigin, a_LatLonPoint.LatCornerOrigin, 0.1, 0.1));
                if (l_RasterBlockList.Length > 0)
                {
                    l_RasterDataFile.LoadDelayedBaseRasterBlocks(l_RasterBlockList);
                    foreach (RasterBlock l_RasterBlock in l_RasterBlockList)
                    {
                        lock (l_RasterBlock)
                        {
                            lock (l_RasterDataFile)
                            {
                                while (!l_RasterBlock.LoadingComplete)
                                {
                                    l_RasterDataFile.GrowRasterBlock(l_RasterBlock);
                                }

                                l_Result = l_RasterBlock.GetValue(a_LatLonPoint.Lon, a_LatLonPoint.Lat);
                                if (!Single.IsNaN(l_Result))
                                    break;
                            }
                        }
                    }
                }
            }
            return l_Result;
        }

        /// <summary>
        /// Wraps the matrix in a new block tagged with the source name and hands it to the raster
        /// file for saving; an unknown source name does nothing.
        /// </summary>
        public void SaveRaster(GeoMatrixF a_AreaMatrix, String a_RasterSource)
        {
            lock (m_SyncObject_SaveRaster)
            {
                if (m_RasterDataRepository.ContainsKey(a_RasterSource))
                {
                    RasterFile l_RasterDataFile = ((RasterDataSource)m_RasterDataRepository[a_RasterSource]).RasterDataFile;
                    RasterBlock l_RasterBlock = new RasterBlock(a_AreaMatrix.CoordinateSystem);
                    l_RasterBlock.RasterSource = a_RasterSource;
                    // Copies as many elements as the new block's matrix holds, so the area matrix
                    // must be at least that large or Array.Copy throws.
                    Array.Copy(a_AreaMatrix.Matrix, l_RasterBlock.Matrix, l_RasterBlock.Matrix.Length);
                    l_RasterDataFile.SaveRasterBlock(l_RasterBlock);
                }
            }
        }

        /// <summary>
        /// Synchronous load: the first fill gives immediate data, then StartLoadingRaster refines
        /// it in place, so the returned array is the same one passed to the callbacks.
        /// </summary>
        internal float[,] LoadRaster(RasterInfo a_RasterInfo)
        {
            GeoMatrixF l_FirstMatrix = new GeoMatrixF(a_RasterInfo.LatLonCoordinateSystem);
            GetFirstRaster(l_FirstMatrix, a_RasterInfo);
            StartLoadingRaster(a_RasterInfo, l_FirstMatrix);
            return l_FirstMatrix.Matrix;
        }

        /// <summary>
        /// Joins the thread registered for this raster info; zero means wait without limit, and
        /// with no entry it returns at once.
        /// </summary>
        internal void Wait(int a_Milliseconds, RasterInfo a_RasterInfo)
        {
            System.Threading.Thread l_Thread = (System.Threading.Thread)m_ThreadTable[a_RasterInfo];
            if (l_Thread != null)
            {
                if (a_Milliseconds == 0)
                    l_Thread.Join();
                else
                    l_Thread.Join(a_Milliseconds);
            }
        }

        internal void Wait(RasterInfo a_RasterInfo)
        {
            Wait(0, a_RasterInfo);
        }

        public Boolean ContainsDataSource(String a_DataSourceNameToFind)
        {
            String[] l_AvailableDataSources = RasterSources;
            if (l_AvailableDataSources != null && l_AvailableDataSources.Length > 0)
                foreach (String l_Dataources in RasterSources)
                    if (String.Compare(l_Dataources, a_DataSourceNameToFind, true) == 0)
                        return true;
            return false;
        }

        /// <summary>
        /// Builds a RasterMatrix for the box grown by the given distance, with the grid capped at
        /// about 4000 by 4000 points.
        /// </summary>
        public static RasterMatrix LoadRasterMatrix(LatLonBoundingBox a_DesiredBoundingBox, String a_DesiredTerrainSource, Double a_DesiredResolutionInSec, LibCore.Units.Kilometer a_ExpandingDistance)
        {
            String l_DesiredTerrainSource = a_DesiredTerrainSource;
            String[] l_Tokens = l_DesiredTerrainSource.Split(new char[1] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string l_Token in l_Tokens)
                if (LibCore.Helpers.StringHelper.IsNumeric(l_Token))
                {
                    double step = Convert.ToDouble(l_Token);
                    break;
                }

            LatLonBoundingBox l_ExtendedBoundingBox = a_DesiredBoundingBox;

            // Only a positive distance grows the box; otherwise the requested box is used as is.
            if (a_ExpandingDistance > 0)
                l_ExtendedBoundingBox = l_ExtendedBoundingBox.Expand(a_ExpandingDistance);

            // Resolution arrives in arc seconds while the coordinate system takes degrees, so 3
            // seconds becomes 3/3600 degree.
            LatLonCoordinateSystem l_LatLonCoordinateSystem
                = new LatLonCoordinateSystem(l_ExtendedBoundingBox, a_DesiredResolutionInSec / 3600);

            // Above 16,000,000 points the step is scaled so the longer side drops to about 4000
            // points; e.g. 8000 by 3000 points doubles the step, giving about 4000 by 1500.
            long l_Threshold = (long)4000 * 4000;
            if (l_LatLonCoordinateSystem.NumXPoints * l_LatLonCoordinateSystem.NumYPoints > l_Threshold)
            {
                double l_AdjStep;
                if (l_LatLonCoordinateSystem.NumXPoints > l_LatLonCoordinateSystem.NumYPoints)
                    l_AdjStep = l_LatLonCoordinateSystem.Step * ((double)l_LatLonCoordinateSystem.NumXPoints / 4000);
                else
                    l_AdjStep = l_LatLonCoordinateSystem.Step * ((double)l_LatLonCoordinateSystem.NumYPoints / 4000);
                l_LatLonCoordinateSystem = new LatLonCoordinateSystem(l_ExtendedBoundingBox, l_AdjStep);
            }

            RasterMatrix l_RasterMatrix = new RasterMatrix(l_LatLonCoordinateSystem, a_DesiredTerrainSource);
            float[,] l_ArrayToSave = l_RasterMatrix.Matrix;

            // The matrix is indexed Y first, then X, and the logged resolution is converted back
            // to seconds.
            LibCore.Log.Debug(">> Raster Matrix Loaded:  #Y = " + l_ArrayToSave.GetLength(0) + " x #X = " + l_ArrayToSave.GetLength(1) + "Resolution = " + l_LatLonCoordinateSystem.Step * 3600 );

            return l_RasterMatrix;
        }

        public LatLonBoundingBox BoundingBox(String a_RasterSource)
        {
            RasterFile l_RasterFile = ((RasterDataSource)m_RasterDataRepository[a_RasterSource]).RasterDataFile;
            return l_RasterFile.BoundingBox();
        }

        /// <summary>
        /// Acts on the shared CacheManager instance, not on any single source.
        /// </summary>
        public void ClearCache()
        {
            LibCore.Data.CacheManager.Instance.Clear();
        }
    }
}
