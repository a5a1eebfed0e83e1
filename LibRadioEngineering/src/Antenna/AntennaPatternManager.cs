/*
 * Keeps a process-wide index of antenna pattern files, laid out as one subfolder per manufacturer
 * holding .PT2 files named after their models. The singleton scans the folder when it is first
 * used and then watches it with a FileMonitor, whose events add index entries, drop them or evict
 * cached patterns. GetAntennaPattern uses the index to turn a make and model into a newly loaded
 * AntennaPattern.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LibCore;
using LibCore.Helpers;

namespace LibRadioEngineering.Antenna
{
    public class AntennaPatternManager
    {

		#region Singleton

        /// <summary>
        /// Double-checked in Instance; volatile, so a thread that skips the lock sees a fully built
        /// manager.
        /// </summary>
        private static volatile AntennaPatternManager m_SingletonInstance = null;

		#endregion

        #region Singleton
        private static volatile object m_SyncRoot = new Object();
        #endregion

        private string m_AntennaPatternFolder;
        /// <summary>
        /// Maps a full file path to a loaded pattern; the file handlers evict an entry when its
        /// file changes, is replaced or is removed.
        /// </summary>
        private Dictionary<string, AntennaPattern> m_CachedAntennaPatterns = new Dictionary<string, AntennaPattern>();
        /// <summary>
        /// Maps manufacturer (subfolder name) to model (file name without extension) to full path.
        /// The default comparer makes both lookups case-sensitive.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> m_AntennaPatternRepository = new Dictionary<string, Dictionary<string, string>>();
        private FileMonitor m_FileMonitor = new FileMonitor();

        private AntennaPatternManager()
        {
            // Reading the AntennaPatternFolder property here also fills m_AntennaPatternFolder,
            // which the file handlers read directly.
            PopulateRepository(AntennaPatternFolder);
            Initialize();
        }
       
        private void Initialize()
        {                        
            // Created and Changed both go to OnFileChanged, which tells them apart by ChangeType.
            m_FileMonitor.Changed += OnFileChanged;
            m_FileMonitor.Created += OnFileChanged;
            m_FileMonitor.Deleted += OnFileDeleted;
            m_FileMonitor.Renamed += OnFileRenamed;
        }
       
        /// <summary>
        /// Uses the "AntennaData.Source" setting, with a default folder under Program Files. A
        /// non-empty path is kept and returned even if the folder does not exist; that case is only
        /// logged.
        /// </summary>
        public string AntennaPatternFolder
        {
            get
            {
                if (string.IsNullOrEmpty(m_AntennaPatternFolder))
                {
                    string defaultFolder =  FileHelper.FullPath( Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"LorbeBex\Data\AntennaPatterns\");

                    m_AntennaPatternFolder = AppSettings.Get("AntennaData.Source", defaultFolder);
                    
                    if (string.IsNullOrEmpty(m_AntennaPatternFolder))
                    {
                        Log.Error("Missing Antenna Pattern Folder. Check 'AntennaData.Source' in the Application Settings File");
                    }
                    if(!FileHelper.IsExistingFolder(m_AntennaPatternFolder))
                    {
                        Log.Error("Missing Antenna Pattern Folder " + m_AntennaPatternFolder + ". Check 'AntennaData.Source' in the Application Settings File");
                    }
                }
                return m_AntennaPatternFolder;   
            }
        }
        
        public static AntennaPatternManager Instance
        {
            get
            {
                if (m_SingletonInstance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_SingletonInstance == null)
                            m_SingletonInstance = new AntennaPatternManager();
                    }
                }
                return m_SingletonInstance;
            }
        }

        /// <summary>
        /// Each direct subfolder becomes a manufacturer, even with no .PT2 files, and gets its own
        /// monitor filter; the root then gets a "*.*" filter and the monitor starts. Names go in
        /// through Dictionary.Add, so a name already present throws ArgumentException, as a second
        /// call on the same folder would. A missing or empty root is only logged and leaves the
        /// repository empty.
        /// </summary>
        public void PopulateRepository(string a_AntennaPatternFolder)
        {
            DirectoryInfo di = new DirectoryInfo(a_AntennaPatternFolder);

            if (di == null || !di.Exists)
            {
                Log.Error("Cannot the find Antenna Pattern Repository folder: " + di);
                return;
            }


            DirectoryInfo[] subfolders = di.GetDirectories("*.*");

            if (subfolders == null || subfolders.Length == 0)
            {
                Log.Error("The Antenna Pattern Repository "+ di + " is empty.");
                return;
            }


            Dictionary<string, string> antennaPatternModelDictionary;

            FileInfo[] antennaFiles;

            foreach (DirectoryInfo dirInfo in subfolders)
            {
                if(dirInfo == null)
                {
                    continue;
                }

                antennaPatternModelDictionary = new Dictionary<string,string>();

                antennaFiles = dirInfo.GetFiles("*.PT2");

                if (antennaFiles != null && antennaFiles.Length > 0)
                {
                    foreach (FileInfo fileInfo in antennaFiles)
                    {
                        antennaPatternModelDictionary.Add(FileHelper.FileNameWithoutExtnsion(fileInfo.Name), fileInfo.FullName);
                    }
                }

                m_AntennaPatternRepository.Add(dirInfo.Name, antennaPatternModelDictionary);
                m_FileMonitor.AddFilter(dirInfo.FullName, "*.PT2");
            }

            m_FileMonitor.AddFilter(a_AntennaPatternFolder, "*.*");
            m_FileMonitor.Start();

        }

        public List<string> GetAntennaPatternManufacturers()
        {
            return new List<string>(m_AntennaPatternRepository.Keys);
        }

        /// <summary>
        /// Returns null, not an empty list, for an unknown manufacturer or one with no models.
        /// </summary>
        public List<string> GetAntennaPatternModels(string a_Manufacturer)
        {
            
            if (!m_AntennaPatternRepository.ContainsKey(a_Manufacturer))
            {
                return null;
            }
            
            Dictionary<string, string> antennaModelDictionary = m_AntennaPatternRepository[a_Manufacturer];
            if(antennaModelDictionary == null || antennaModelDictionary.Count ==0)
            {
                return null;
            }                        

            return new List<string>(antennaModelDictionary.Keys); 

        }

        private string GetManufacturerFromFullFileName(string a_FullFileName)
        {   
            return FileHelper.GetLastSubFolder(a_FullFileName);
        }

        private void AddAntennaPatternToCache(string a_FullFileName, AntennaPattern a_AntennaPattern)
        {            
            m_CachedAntennaPatterns[a_FullFileName] = a_AntennaPattern;
        }

        private void RemoveAntennaPatternFromCache(string a_FullFileName)
        {
            if (m_CachedAntennaPatterns.ContainsKey(a_FullFileName))
            {
                m_CachedAntennaPatterns.Remove(a_FullFileName);
            }
        }
    
        /// <summary>
        /// Handles a created file or the new name of a renamed file. The file is ignored unless its
        /// manufacturer folder exists under the pattern root and was indexed at start-up, so new
        /// manufacturer folders are not picked up. If the model is already indexed, the file is
        /// treated as replaced and only its cache entry is dropped.
        /// </summary>
        private void AddNewAntennaPatternFile(string a_FullFileName)
        {
            string manufacturer = GetManufacturerFromFullFileName(a_FullFileName);

            if (!FileHelper.IsExistingFolder(FileHelper.FullPath(m_AntennaPatternFolder, manufacturer)))
            {
                return;
            }

            string model = FileHelper.FileNameWithoutExtnsion(a_FullFileName);

            if (string.IsNullOrEmpty(model))
            {
                return;
            }

            Dictionary<string, string> manufacturerModels;

            if (!m_AntennaPatternRepository.TryGetValue(manufacturer, out manufacturerModels) || manufacturerModels == null)
            {
                return;
            }

            if (manufacturerModels.ContainsKey(model))
            {
                RemoveAntennaPatternFromCache(a_FullFileName);
                return;
            }

            manufacturerModels.Add(model, a_FullFileName);
        }

        /// <summary>
        /// Removes the model and its cache entry; an unknown manufacturer or model is ignored, so
        /// repeated delete events change nothing.
        /// </summary>
        private void RemoveAntennaPatternFile(string a_FullFileName)
        {
            string manufacturer = GetManufacturerFromFullFileName(a_FullFileName);

            string model = FileHelper.FileNameWithoutExtnsion(a_FullFileName);

            if (string.IsNullOrEmpty(model))
            {
                return;
            }

            Dictionary<string, string> manufacturerModels;

            if (!m_AntennaPatternRepository.TryGetValue(manufacturer, out manufacturerModels) || manufacturerModels == null || !manufacturerModels.ContainsKey(model))
            {
                return;
            }

            manufacturerModels.Remove(model);
            RemoveAntennaPatternFromCache(a_FullFileName);        
        }

        /// <summary>
        /// The index entry stays and only the cached copy is dropped.
        /// </summary>
        private void AntennaPatternFileChanged(string a_FullFileName)
        {
            RemoveAntennaPatternFromCache(a_FullFileName);            
        }

        /// <summary>
        /// Removes the old name first, then adds the new one under its own folder. If the new name
        /// matches a model already indexed, only the cache eviction happens.
        /// </summary>
        private void FileRenamed(string a_NewFullFileName, string a_OldFullFileName)
        {
            RemoveAntennaPatternFile(a_OldFullFileName);
            AddNewAntennaPatternFile(a_NewFullFileName);
        }

     
       
        /// <summary>
        /// Returns null for an empty name or any name not in the index; lookups are exact and
        /// case-sensitive.
        /// </summary>
        private string GetAntennaFullFileName(string a_AntennaMake, string a_AntennaModel)
        {
            if(string.IsNullOrEmpty(a_AntennaMake))
            {
                return null;
            }
            
            if(string.IsNullOrEmpty(a_AntennaModel))
            {
                return null;
            }

            

            if(m_AntennaPatternRepository.ContainsKey(a_AntennaMake))
            {
                Dictionary<string, string> dic = m_AntennaPatternRepository[a_AntennaMake];
                if (dic != null && dic.ContainsKey(a_AntennaModel))
                {
                    return dic[a_AntennaModel];
                }
            }


            return null;   
        }


        /// <summary>
        /// Never returns null. A known make and model loads the file anew on each call, and
        /// anything else gives an empty, omnidirectional pattern. Either way the caller's make and
        /// model are set on the result, so ToString shows them even when no file was found.
        /// </summary>
        public AntennaPattern GetAntennaPattern(string a_AntennaMake, string a_AntennaModel)
        {
            AntennaPattern antennaPattern = null;

            string antennaFullFileName = GetAntennaFullFileName(a_AntennaMake, a_AntennaModel);
            if (!string.IsNullOrEmpty(antennaFullFileName))
            {
                antennaPattern = new AntennaPattern(antennaFullFileName);
            }
            else
            {
                antennaPattern = new AntennaPattern();
            }

            if (antennaPattern != null)
            {
                antennaPattern.Make = a_AntennaMake;
                antennaPattern.Model = a_AntennaModel;
            }

            return antennaPattern;
        }

        #region Notification Handlers

        private void OnFileChanged(object source, FileSystemEventArgs e)
        {
            if (e.ChangeType == WatcherChangeTypes.Created)
            {
                AddNewAntennaPatternFile(e.FullPath);
                return;
            }

            if(e.ChangeType == WatcherChangeTypes.Changed)
            {
                AntennaPatternFileChanged(e.FullPath);
                return;
            }
        }

        protected void OnFileRenamed(object source, RenamedEventArgs e)
        {
            FileRenamed(e.FullPath, e.OldFullPath);
        }
        
        private void OnFileDeleted(object source, FileSystemEventArgs e)
        {
            RemoveAntennaPatternFile(e.FullPath);
        }

        #endregion


        /// <summary>
        /// Builds the singleton, which scans the folder, and asks for each manufacturer's models
        /// without checking the lists.
        /// </summary>
        public static void Test()
        {
            List<string> manufacturers = Instance.GetAntennaPatternManufacturers();

            foreach (string manufacturer in manufacturers)
            {                
                List<string> models = Instance.GetAntennaPatternModels(manufacturer);
            }
        }   
    }
}
