/*
 * Lazily creates one process-wide engine that opens the default population database read-only. The
 * constructor looks for SolraLia.ini in the program folder, reads its DataFolder key and opens
 * Raster\Population\Population.dat under that folder. If the ini file or the key is missing, if
 * the data file is absent, or if anything throws, DefaultPopulationDatabase stays null.
 */
using System;
using LibPointCollections.Geo;
using LibCore.Helpers;

namespace LibPopulationEngine
{
    public class PopulationEngine
    {
        private static volatile PopulationEngine m_SingletonInstance = null;
        private static volatile object m_SyncRoot = new Object();
        public static PopulationEngine Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both saw null from each building an
                // instance; volatile keeps the published reference visible.
                if (m_SingletonInstance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_SingletonInstance == null)
                            m_SingletonInstance = new PopulationEngine();
                    }
                }

                return m_SingletonInstance;
            }
        }

        PopulationDatabase m_PopulationDatabase;
        public PopulationDatabase DefaultPopulationDatabase { get { return m_PopulationDatabase; } }

        private PopulationEngine()
        {
            try
            {
                string fullFileName = null;
                string dataFolder = null;

                // First check valid SolraLia configuration file
                string configFileName = System.IO.Path.Combine(LibCore.Helpers.FileHelper.GetProgramPath(), "SolraLia.ini");

                if (FileHelper.IsExisting(configFileName))
                {
                    string keyFile = StringHelper.ReadFromFile(configFileName);
                    dataFolder = StringHelper.GetKeyValue(keyFile, "DataFolder", "=", "\r\n");
                }

                if (!string.IsNullOrEmpty(dataFolder))
                {
                    fullFileName = FileHelper.FullFileName(dataFolder, "\\Raster\\Population\\Population.dat");
                }

                // Only an existing data file is opened, so an absent dataset leaves the engine
                // without a database instead of creating one.
                if (!string.IsNullOrEmpty(fullFileName) && FileHelper.IsExisting(fullFileName))
                {
                    // Create instance of default population database
                    m_PopulationDatabase = new PopulationDatabase(fullFileName, true);
                    m_PopulationDatabase.Open();
                }
            }
            catch
            {
            }

        }

        public bool FillPopulatinMatrix(GeoMatrixF a_Matrix, PopulationRaceEnum a_PopulationRaceFlags)
        {
            // With no database, the matrix is left untouched and true is still returned.
            if (m_PopulationDatabase != null)
            {
                return m_PopulationDatabase.FillPopulatinMatrix(a_Matrix, a_PopulationRaceFlags);
            }
            return true;
        }
    }
}
