/*
 * Builds a two-level map from each immediate subfolder of a repository folder to the files in it,
 * keyed by file name without extension and holding the full path, then keeps that map current from
 * file-system events. The constructor fills the map through PopulateRepository, which also
 * registers watch filters and starts the FileMonitor; Initialize then wires the monitor's Created,
 * Changed, Deleted and Renamed events to handlers that add entries, evict cached objects or remove
 * entries. Derived classes supply the folder and filter through the two abstract settings readers,
 * and read files back through GetRepositoryObject, which turns a subfolder name and a file name
 * into a loaded object.
 */
using System;
using System.IO;
using System.Collections.Generic;

using LibCore.Helpers;
namespace LibCore
{
    //--------------------------------------------------------------------------------
    /// <summary>
    /// Keeps a repository of files grouped by the sub folders of a repository folder
    /// and keeps it up to date while the folder is watched.
    /// </summary>
    //--------------------------------------------------------------------------------
    public abstract class FileManager
    {
        /// <summary>
        /// Outer key is the subfolder's DirectoryInfo.Name; inner key is the file name without
        /// extension and the value is the file's full path. A file that is not in this map cannot
        /// be loaded by GetRepositoryObject.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> m_FileRepository = new Dictionary<string, Dictionary<string, string>>();
        private string m_FileRepositoryFolder = null;
        private string m_RepositoryFileFilter = null;

        /// <summary>
        /// Keyed by full file path. Every read checks for null first, so while this stays null each
        /// request in GetRepositoryObject loads from file and RemoveObjectFromCache does nothing.
        /// </summary>
        private Dictionary<string, object> m_Cache = null;
        private FileMonitor m_FileMonitor = new FileMonitor();

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Ctor 
        /// </summary>
        /// 
        //--------------------------------------------------------------------------------
        protected FileManager()
        {
            // The FileRepositoryFolder getter calls the abstract ReadRepositoryFolderFromSettings,
            // so the derived override runs here, before the derived constructor body, and must not
            // rely on fields that body sets. The monitor is started inside PopulateRepository
            // before Initialize subscribes the handlers, so events raised in between reach no
            // handler.
            PopulateRepository(FileRepositoryFolder);
            Initialize();
        }
        //--------------------------------------------------------------------------------
        /// <summary>
        /// Reads the repository folder from the settings
        /// </summary>
        //--------------------------------------------------------------------------------
        public abstract string ReadRepositoryFolderFromSettings();
        //--------------------------------------------------------------------------------
        /// <summary>
        /// Reads the repository file filter from the settings
        /// </summary>
        //--------------------------------------------------------------------------------
        public abstract string ReadRepositoryFileFilterFromSettings();
        //--------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------
        protected void Initialize()
        {
            //register File Monitor Events
            m_FileMonitor.Changed += new FileSystemEventHandler(OnFileChanged);
            // Created and Changed share one handler, which tells them apart by ChangeType.
            m_FileMonitor.Created += new FileSystemEventHandler(OnFileChanged);
            m_FileMonitor.Deleted += new FileSystemEventHandler(OnFileDeleted);
            m_FileMonitor.Renamed += new RenamedEventHandler(OnFileRenamed);
        }
        //--------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------
        public string FileRepositoryFolder
        {
            get
            {
                // The settings value is read once and kept; if the reader returns null, it is read
                // again on the next access.
                if (m_FileRepositoryFolder == null)
                    m_FileRepositoryFolder = ReadRepositoryFolderFromSettings();

                return m_FileRepositoryFolder;
            }
            // Setting this does not rescan or re-watch, but RegisterNewFile reads this field for
            // its folder check, so a new value changes which created files are accepted.
            set { m_FileRepositoryFolder = value; }
        }//---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
        public string RepositoryFileFilter
        {
            get
            {
                if (m_RepositoryFileFilter == null)
                    m_RepositoryFileFilter = ReadRepositoryFileFilterFromSettings();

                return m_RepositoryFileFilter;
            }
            // Setting this after construction does not change the filters already given to the
            // monitor or the files already listed.
            set { m_RepositoryFileFilter = value; }
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Populates the Repository dictionary with file names 
        /// </summary>
        //--------------------------------------------------------------------------------
        //      m_FileRepository  structure is as follows
        //
        //                                    Type                                   Example
        //---------------------------------------------------------------------------------------------
        // Dictionary<string, Dictionary<string, sting>>        m_FileRepository       
        //               <string, Dictionary<string, string>>   <sub_folder_name>      of the repository folder 
        //               <string, string>                       <file_name>            @file_path 
        //                                                                             e.g "C:\ProgramData\<Repository_Folder>\sub_fldr_name\file_name.ext"
        //---------------------------------------------------------------------------------------------
        public void PopulateRepository(string a_RepositoryFolder)
        {
            DirectoryInfo l_RepositoryFolderInfo = new DirectoryInfo(a_RepositoryFolder);
            if (l_RepositoryFolderInfo == null)
            {
                Log.Exception("Cannot find Repository folder: " + a_RepositoryFolder);
                return;
            }

            //get all the folders(1-depth) in the repository folder
            DirectoryInfo[] l_SubDirectories = l_RepositoryFolderInfo.GetDirectories("*.*");
            // With no subfolders the method returns before any watch filter is added and before
            // the monitor is started, so nothing is watched and the map stays empty.
            if (l_SubDirectories == null || l_SubDirectories.Length == 0)
                return;

            //repeate for all the folders found in the repository folder
            foreach (DirectoryInfo l_FolderInfo in l_SubDirectories)
            {
                // m_FileRepository.Add throws if a subfolder name is already a key, so calling
                // this a second time on the same folder fails on the first subfolder.
                if (l_FolderInfo != null)
                {
                    // One inner map per subfolder, added even when it holds no matching files, so
                    // an empty subfolder still appears in GetLevel1Folders.
                    Dictionary<string, string> l_Dict = new Dictionary<string, string>(); //<file_name,@file_path>

                    //get all the files in the folder folder.
                    FileInfo[] l_FoundFiles = l_FolderInfo.GetFiles(RepositoryFileFilter);
                    // Reading RepositoryFileFilter above also fills m_RepositoryFileFilter, which
                    // the AddFilter call below reads directly; this order must be kept.
                    // Dictionary.Add throws on a duplicate key, so two files such as Blue.a and
                    // Blue.b, which both reduce to Blue, stop population.
                    if (l_FoundFiles != null && l_FoundFiles.Length > 0)
                    {
                        //populate the file_name, file_path within the subfolder
                        foreach (FileInfo l_File in l_FoundFiles)
                            l_Dict.Add(FileHelper.FileNameWithoutExtnsion(l_File.Name), l_File.FullName);
                    }
                    //add the sub folder name and its files to the main repository dictionary
                    m_FileRepository.Add(l_FolderInfo.Name, l_Dict);

                    //add it to the watch
                    m_FileMonitor.AddFilter(l_FolderInfo.FullName, m_RepositoryFileFilter);
                }
            }

            //add the repository folder to the watch
            m_FileMonitor.AddFilter(a_RepositoryFolder, "*.*");

            //when all the folders are found start listening for folder id event (e.g create, delete)
            m_FileMonitor.Start();
        }
        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
        protected List<string> GetLevel1Folders()
        {
            // A copy of the keys, so callers can change the list without touching the map.
            return new List<string>(m_FileRepository.Keys);
        }
        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
        protected List<string> GetLevel2FileNames(string a_Level1FolderName)
        {
            // Both an unknown subfolder and one with no files give null, not an empty list, so
            // callers must check for null.
            if (!m_FileRepository.ContainsKey(a_Level1FolderName))
                return null;

            Dictionary<string, string> l_FileRepository_Level2 = m_FileRepository[a_Level1FolderName];
            if (l_FileRepository_Level2 == null || l_FileRepository_Level2.Count == 0)
                return null;

            return new List<string>(l_FileRepository_Level2.Keys);
        }
        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
        private string GetLevel1NameFromFullFileName(string a_FullFileName)
        {
            // The subfolder key is whatever FileHelper.GetLastSubFolder returns for the path; it
            // must match a DirectoryInfo.Name key stored by PopulateRepository, or the file is
            // ignored.
            return FileHelper.GetLastSubFolder(a_FullFileName);
        }
        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
        private void AddObjectToCache(string a_FullFileName, object a_Object)
        {
            // Overwrites any object already cached for the same path.
            m_Cache[a_FullFileName] = a_Object;
        }

        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
        private void RemoveObjectFromCache(string a_FullFileName)
        {
            // Null-safe, so eviction from the event handlers works even when no cache exists.
            if (m_Cache != null && m_Cache.ContainsKey(a_FullFileName))
                m_Cache.Remove(a_FullFileName);
        }
        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
        private void RegisterNewFile(string a_FullFileName)
        {
            string l_Level1_Name = GetLevel1NameFromFullFileName(a_FullFileName);
            // Uses the field, not the property; the constructor already filled it through the
            // getter. A path whose parent is not an existing folder under the repository is
            // dropped.
            if (!FileHelper.IsExistingFolder(FileHelper.FullPath(m_FileRepositoryFolder, l_Level1_Name)))
                return;

            string l_FileNameNoExtsn = FileHelper.FileNameWithoutExtnsion(a_FullFileName);
            // An empty name would make an empty key, so such paths are skipped.
            if (!string.IsNullOrEmpty(l_FileNameNoExtsn))//make sure that level2 value was found
            {
                // A subfolder created after PopulateRepository finds no entry, because only
                // subfolders found at start were added, and is ignored.
                Dictionary<string, string> l_FileRepository_Level2 = null;
                m_FileRepository.TryGetValue(l_Level1_Name, out l_FileRepository_Level2);
                // A subfolder created after PopulateRepository has no inner map, so files in it
                // are never registered.
                if (l_FileRepository_Level2 != null)
                {
                    //if the file already exists then remove it from the cache.
                    if (l_FileRepository_Level2.ContainsKey(l_FileNameNoExtsn))
                    {
                        // For a name already listed, only the cached object is evicted; the stored
                        // path is not replaced, so a Created event for a listed file leaves its
                        // entry as it was.
                        RemoveObjectFromCache(a_FullFileName);
                        return;
                    }

                    //add it
                    l_FileRepository_Level2.Add(l_FileNameNoExtsn, a_FullFileName);
                }
            }
        }
        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
        private void RemoveFile(string a_FullFileName)
        {
            // No folder check here, unlike RegisterNewFile; a path in an unknown subfolder finds
            // no inner map and is ignored.
            string l_Level1_Name = GetLevel1NameFromFullFileName(a_FullFileName);

            string l_FileNameNoExtsn = FileHelper.FileNameWithoutExtnsion(a_FullFileName);
            if (!string.IsNullOrEmpty(l_FileNameNoExtsn))//make sure that level2 value was found
            {
                // No folder check here, unlike RegisterNewFile; a deleted path in an unknown
                // subfolder finds no entry and is ignored.
                Dictionary<string, string> l_FileRepository_Level2 = null;
                m_FileRepository.TryGetValue(l_Level1_Name, out l_FileRepository_Level2);
                if (l_FileRepository_Level2 != null && l_FileRepository_Level2.ContainsKey(l_FileNameNoExtsn))
                {
                    // Both the entry and any cached object for the path go, so a later request for
                    // this name gets a new default object instead of file contents.
                    l_FileRepository_Level2.Remove(l_FileNameNoExtsn);
                    RemoveObjectFromCache(a_FullFileName);
                }
            }
        }
        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
        private void FileChanged(string a_FullFileName)
        {
            // A change keeps the same path and name, so the map stays as it is; only the cached
            // object is evicted, so the next request reloads from disk.
            RemoveObjectFromCache(a_FullFileName);
        }
        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
        private void FileRenamed(string a_NewFullFileName, string a_OldFullFileName)
        {
            // The old entry is removed before the new one is added. For example, Warm\Blue renamed
            // to Warm\Teal drops key Blue and adds key Teal with the new path; a rename onto a
            // name already listed only evicts the cache for the new path.
            RemoveFile(a_OldFullFileName);
            RegisterNewFile(a_NewFullFileName);
        }
        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
        private string GetFullFileName(string a_Level1Folder, string a_Level2FileName)
        {
            //given l1 and l2
            //answer the file name.
            if (string.IsNullOrEmpty(a_Level1Folder))
                return null;

            if (string.IsNullOrEmpty(a_Level2FileName))
                return null;

            //get the second level repository
            if (m_FileRepository.ContainsKey(a_Level1Folder))
            {
                Dictionary<string, string> l_FileRepository_Level2 = m_FileRepository[a_Level1Folder];
                if (l_FileRepository_Level2 != null && l_FileRepository_Level2.ContainsKey(a_Level2FileName))
                {
                    return l_FileRepository_Level2[a_Level2FileName];
                }
            }
            return null;
        }
        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
        protected virtual T GetRepositoryObject<T>(string a_Level1Name, string a_Level2Name) where T : FileRepositoryObject, new()
        {
            // The local names mention color tables, but the method works for any
            // FileRepositoryObject type T.
            T l_DefaultColorTable = default(T);
            string l_ColorTableFileName = GetFullFileName(a_Level1Name, a_Level2Name);
            if (string.IsNullOrEmpty(l_ColorTableFileName))
            {
                // An unknown subfolder or file name gives a new default T that loads nothing, not
                // null.
                l_DefaultColorTable = new T();
            }
            else
            {
                if (m_Cache != null && m_Cache.ContainsKey(l_ColorTableFileName))
                {
                    try
                    {
                        // If the cached object is not a T, the as-cast gives null and the code
                        // falls through to load from file; a hit returns the result of Duplicate
                        // on the cached object, not the cached object itself.
                        l_DefaultColorTable = m_Cache[l_ColorTableFileName] as T;
                        if (l_DefaultColorTable != null)
                            return l_DefaultColorTable.Duplicate() as T;
                    }
                    catch (Exception)
                    {
                        // Any exception from the cast or from Duplicate is swallowed, and the
                        // object is then loaded from file as on a cache miss.
                        l_DefaultColorTable = default(T);
                    }
                }

                l_DefaultColorTable = new T();
                // Exceptions from LoadFromFile are not caught here and reach the caller.
                l_DefaultColorTable.LoadFromFile(l_ColorTableFileName);
            }
            return l_DefaultColorTable;
        }
        #region File Monitor Events Handlers

        //---------------------------------------------------------------------------------
        /// <summary>
        /// This event is raised in case of a File Change or File creation
        /// </summary>
        /// 
        //---------------------------------------------------------------------------------
        private void OnFileChanged(object source, FileSystemEventArgs e)
        {
            // Any other change type reaching this handler is ignored.
            if (e.ChangeType == WatcherChangeTypes.Created)
            {
                RegisterNewFile(e.FullPath);
            }
            else if (e.ChangeType == WatcherChangeTypes.Changed)
            {
                FileChanged(e.FullPath);
            }
        }
        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
        protected void OnFileRenamed(object source, RenamedEventArgs e)
        {
            // The new path is passed first, matching the parameter order of FileRenamed.
            FileRenamed(e.FullPath, e.OldFullPath);
        }
        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
        private void OnFileDeleted(object source, FileSystemEventArgs e)
        {
            // Deletion removes the entry by subfolder and name taken from the path, whatever
            // extension the deleted file had.
            RemoveFile(e.FullPath);
        }
        #endregion
    }
}
