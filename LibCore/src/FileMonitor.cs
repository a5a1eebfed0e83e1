using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.IO;
using System.Collections;


namespace LibCore
{
	/// <summary>
	/// Monitors files and folders and fires events when they change.
	/// </summary>
	public class FileMonitor
	{
        #region File change events
        /// <summary>
        ///Occurs when a file/directory change matches the filter
        /// </summary>
		[IODescription("Occurs when a file/directory change matches the filter")]
        public event FileSystemEventHandler Changed;

		protected void FireChangedEvent(FileSystemEventArgs a_EventArgs)
		{
			if(Changed != null) 
			{
				Changed(this, a_EventArgs);
			}
		}

        /// <summary>
        ///Occurs when a file/directory creation matches the filter
        /// </summary>
		[IODescription("Occurs when a file/directory creation matches the filter")]
		public event FileSystemEventHandler Created;

		protected void FireCreatedEvent(FileSystemEventArgs a_EventArgs)
		{
			if(Created != null) 
			{
				Created(this, a_EventArgs);
			}
		}

        /// <summary>
        ///Occurs when a file/directory deletion matches the filter
        /// </summary>
		[IODescription("Occurs when a file/directory deletion matches the filter")]
		public event FileSystemEventHandler Deleted;

		protected void FireDeletedEvent(FileSystemEventArgs a_EventArgs)
		{
			if(Deleted != null) 
			{
				Deleted(this, a_EventArgs);
			}
		}

		[Browsable(false)]
		public event ErrorEventHandler Error;

		protected void FireErrorEvent(ErrorEventArgs a_EventArgs)
		{
			if(Error != null) 
			{
				Error(this, a_EventArgs);
			}
		}

        /// <summary>
        ///Occurs when a file/directory rename matches the filter
        /// </summary>
		[IODescription("Occurs when a file/directory rename matches the filter")]
		public event RenamedEventHandler Renamed;

		protected void FireRenamedEvent(RenamedEventArgs a_EventArgs)
		{
			if(Renamed != null) 
			{
				Renamed(this, a_EventArgs);
			}
		}
		#endregion File change events

		#region Members
		/// <summary>
		/// Set by Start and Stop. Start keeps it false until every watcher is enabled.
		/// </summary>
		bool		m_IsActive = false;

		/// <summary>
		/// Keeps a list of monitored files, the key is the monitored file a 
		/// value is a list of watchers that are watchers relevant to this file.
		/// </summary>
		private	Hashtable m_MonitoredFileList = new Hashtable();

		/// <summary>
		/// Hashtable list of all watchers setup for this notification handling.
		/// Multiple tiles have an individual watcher, filtered watchers are
		/// associated with a path (folder) with a filter.  The key for these
		/// watchers is the folder name + filter, the value is the watcer.
		/// </summary>
		private	Hashtable m_FolderWatchers = new Hashtable();

		/// <summary>
		///	List of files and the last time they were written.
		///	Files do not get removed from this list if the notification
		///	handler is stopped and restarted.
		/// </summary>
		private	Hashtable m_FilesLastChangedInfo = new Hashtable();
		#endregion Members

		#region Ctor
		public FileMonitor()
		{
		}
		#endregion Ctor

		#region Public Methods
		/// <summary>
		///	Add a specific monitored file
		/// </summary>
		/// <param name="a_FullFileName"></param>
		public void AddFile(string a_FullFileName)
		{
			string FullFileName = a_FullFileName.ToLower();
			string FolderName = Path.GetDirectoryName(FullFileName);

			///Look for a watcher that has been setup for individual files
			///in this folder.
			string Key = IndividualFilesFolderWatcherKey(FolderName);
			// The key is built with IndividualFilesFolderWatcherKey, so it must match the key
			// RemoveFile looks for.
			if (m_FolderWatchers.Contains(Key)==true)
			{
				if (m_MonitoredFileList.Contains(FullFileName) == false)
				{
					// The value stored is the folder's individual-files watcher.
					m_MonitoredFileList.Add(FullFileName, m_FolderWatchers[Key]);
				}
			}
			else
			{
				
				///Setup the watcher.
				///  FileSystemWatcher:Filter IS CASE-SENSITIVE!!!!!
				///  http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpref/html/frlrfsystemiofilesystemwatcherclassfilterpropertytopic.asp
				FileSystemWatcher Watcher				= new FileSystemWatcher(Path.GetDirectoryName(a_FullFileName), "*.*");
				Watcher.NotifyFilter					= NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite;
				Watcher.Changed	+= new FileSystemEventHandler(OnFileChanged);
				Watcher.Created	+= new FileSystemEventHandler(OnFileCreated);
				Watcher.Deleted	+= new FileSystemEventHandler(OnFileDeleted);
				Watcher.Renamed	+= new RenamedEventHandler(OnFileRenamed);
				Watcher.EnableRaisingEvents = m_IsActive;

				///Add the watcher to the list of active filewatchers
				m_FolderWatchers.Add(Key, Watcher);

				///Add the file to the list of files
				m_MonitoredFileList.Add(FullFileName, Watcher);
			}
		}

		/// <summary>
		///	Remove a  monitored file
		/// </summary>
		/// <param name="a_FullFileName"></param>
		public void RemoveFile(string a_FullFileName)
		{
			string FullFileName = a_FullFileName.ToLower();

			// The value stored by AddFile is the folder's watcher; a file that was never added
			// gives null and the method returns at this point.
			FileSystemWatcher Watcher = (m_MonitoredFileList[FullFileName] as FileSystemWatcher);
			if (Watcher == null)
			{
				return;
			}

			///remove the file from the monitored file list
			m_MonitoredFileList.Remove(FullFileName);
			
			string FolderName = Path.GetDirectoryName(FullFileName);
			string Key = IndividualFilesFolderWatcherKey(FolderName);
			if (m_FolderWatchers.Contains(Key) == true && m_MonitoredFileList.ContainsValue(Watcher) == false)
			{
				m_FolderWatchers.Remove(Key);
				Watcher.Dispose();
			}

		}

		/// <summary>
		/// Builds the key of a filtered folder watcher.
		/// </summary>
		/// <param name="a_FullFolderName"></param>
		/// <param name="a_FolderFilter"></param>
		private string FilteredFolderWatcherKey(string a_FullFolderName, string a_FolderFilter)
		{
			return(a_FullFolderName + "_Filter_" + a_FolderFilter);
		}

		/// <summary>
		/// Builds the key of the watcher for individual files in a folder.
		/// </summary>
		/// <param name="a_FullFolderName"></param>
		/// <returns></returns>
		private string IndividualFilesFolderWatcherKey(string a_FullFolderName)
		{
			// Must stay in the same form as FilteredFolderWatcherKey with the filter
			// "_IndividualFiles", so that both kinds of key share one table.
			return(a_FullFolderName + "_Filter__IndividualFiles");
		}

		/// <summary>
		/// Detemines if the Watcher is a filtered folder watcher because
		/// we use a combination of keys for Filtered and Unfiltered Folders
		///	so we do not know for sure that the key we get back is for the
		/// watcher for unfiltered.
		///
		/// Folder Name_Filter_File_Filter_Original_Link_Name.ext
		/// Folder Name_Filter__IndividualFiles
		/// </summary>
		/// <param name="a_FileSystemWatcher"></param>
		/// <returns></returns>
		private bool IsFilteredFolderWatcher(FileSystemWatcher a_FileSystemWatcher)
		{
			string Key = FilteredFolderWatcherKey(a_FileSystemWatcher.Path, a_FileSystemWatcher.Filter);

			return(m_FolderWatchers.Contains(Key));
		}

        
        /// <summary>
		/// Adds another filer to a watched directory.  Adding a filter does not
		/// change the event association from the WatchFolder method.  Registering
		/// events with AddFilter is additive to any event setting done by WatchFolder.
		/// </summary>
		/// <param name="a_FullFolderName"></param>
		/// <param name="a_FolderFilter"></param>
		/// <remarks>This function does not change the notification types this folder watcher has been requested for.</remarks>
		public void AddFilter(string a_FullFolderName, string a_FolderFilter)
		{
			string FullFolderName;
			// The folder is normalized to a lower-case full path ending in a backslash, so
			// different spellings of the same folder give one key.
			if(a_FullFolderName.EndsWith(@"\"))
			{
				FullFolderName = Path.GetFullPath(a_FullFolderName).ToLower();
			}
			else
			{
				FullFolderName = Path.GetFullPath(a_FullFolderName).ToLower() + @"\";
			}

			string Key = FilteredFolderWatcherKey(FullFolderName, a_FolderFilter);
			///
			///Setup the watcher.  Is shared by all callers so it never gets removed until
			///the service is shut down.
			///
			if (m_FolderWatchers.Contains(Key)==false)
			{
				///
				///Setup the watcher
				///
				///
				///  FileSystemWatcher:Filter IS CASE-SENSITIVE!!!!!
				///  http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpref/html/frlrfsystemiofilesystemwatcherclassfilterpropertytopic.asp
				FileSystemWatcher FolderWatcher				= new FileSystemWatcher(Path.GetFullPath(a_FullFolderName), a_FolderFilter);
				
				FolderWatcher.NotifyFilter					= NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite;
				FolderWatcher.Changed	+= new FileSystemEventHandler(OnFileChanged);
				FolderWatcher.Created	+= new FileSystemEventHandler(OnFileCreated);
				FolderWatcher.Deleted	+= new FileSystemEventHandler(OnFileDeleted);
				FolderWatcher.Renamed	+= new RenamedEventHandler(OnFileRenamed);

				///Add the watcher to the list of active file watchers
				m_FolderWatchers.Add(Key, FolderWatcher);
			}
		}

		/// <param name="a_FullFolderName"></param>
		/// <param name="a_FolderFilter"></param>
		public void RemoveFilter(string a_FullFolderName, string a_FolderFilter)
		{
		}

		/// <summary>
		/// Stops all the filewatchers, removes all file and resets the monitored
		/// folder watchers list.
		/// </summary>
		public void Clear()
		{
			FileSystemWatcher	FileWatcher = null;
			// Events are turned off before the watchers are disposed, so none fire during
			// teardown.
			Stop();

			// Only FileSystemWatcher values are disposed.
			foreach (DictionaryEntry DictionaryEntry in m_FolderWatchers)
			{
				FileWatcher = DictionaryEntry.Value as FileSystemWatcher;
				if(FileWatcher != null)
				{
					FileWatcher.Dispose();
				}
			}

			m_FolderWatchers.Clear();
			m_MonitoredFileList.Clear();
		}

		public void Start()
		{
			FileSystemWatcher	FileWatcher = null;
			// The monitor reads as inactive while the watchers are being enabled.
			m_IsActive = false;

			foreach (DictionaryEntry DictionaryEntry in m_FolderWatchers)
			{
				FileWatcher = DictionaryEntry.Value as FileSystemWatcher;
				if(FileWatcher != null)
				{
					FileWatcher.EnableRaisingEvents = true;
				}
			}

			m_IsActive = true;
		}

		public void Stop()
		{
			FileSystemWatcher	FileWatcher = null;
			m_IsActive = false;

			foreach (DictionaryEntry DictionaryEntry in m_FolderWatchers)
			{
				FileWatcher = DictionaryEntry.Value as FileSystemWatcher;
				if(FileWatcher != null)
				{
					FileWatcher.EnableRaisingEvents = false;
				}
			}
		}

		public bool IsActive()
		{
			return(m_IsActive);
		}

		public bool IsMonitoredFile(string a_FullFileName)
		{
			///If there is not a watcher for individual files every file is monitored
			string Key = IndividualFilesFolderWatcherKey(Path.GetDirectoryName(a_FullFileName));
			// A folder with no individual-file watcher counts every file in it as monitored, which
			// covers the filtered folder watchers.
			if(m_FolderWatchers.Contains(Key)==false)
			{
				return(true);
			}
			else
			{
				// The lookup is lower-cased to match how AddFile stored the name.
				return(m_MonitoredFileList.ContainsKey(a_FullFileName.ToLower()));
			}
		}
		#endregion Public Methods

		#region FileSystemWatcher
		/// <summary>
		/// A file has been created - fire event
		/// </summary>
		private void OnFileCreated(object source, FileSystemEventArgs e)
		{
			if(IsMonitoredFile(e.FullPath))
			{
				FireCreatedEvent(e);
			}
		}
		
		/// <summary>
		/// A file has changed - fire event
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		private void OnFileChanged(object source, FileSystemEventArgs e)
		{
			if(IsMonitoredFile(e.FullPath))
			{
				bool	Changed;
				// The lookup uses the path as reported, but entries are stored under their
				// lower-cased name. A path with any upper-case letters misses every time and
				// always counts as changed.
				if(m_FilesLastChangedInfo.ContainsKey(e.FullPath))
				{
					///Cast to access object
					FileLastChangedInfo FileLastChangedInfoAccess = (m_FilesLastChangedInfo[e.FullPath] as FileLastChangedInfo);

					///If the entry is not the right type treat the file as changed
					if(FileLastChangedInfoAccess != null)
					{
						// This filters out repeat change events where the write time and size have
						// not moved.
						Changed = FileLastChangedInfoAccess.IsChanged();
					}
					else
					{
						Changed = true;
					}
				}
				else
				{
					///Init
					FileLastChangedInfo FileLastChangedInfo = new FileLastChangedInfo(e.FullPath);

					///Register it now
					m_FilesLastChangedInfo[FileLastChangedInfo.FullFileName] = FileLastChangedInfo;
					
					Changed = true;
				}

				///Fire the event
				if(Changed == true)
				{
					FireChangedEvent(e);
				}
			}
		}

		/// <summary>
		/// A file has been renamed - fire event
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		protected void OnFileRenamed(object source, RenamedEventArgs e)
		{
			if(IsMonitoredFile(e.FullPath))
			{
				FireRenamedEvent(e);
			}
		}

		/// <summary>
		/// A file has been deleted - fire event
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		private void OnFileDeleted(object source, FileSystemEventArgs e)
		{
			if(IsMonitoredFile(e.FullPath))
			{
				FireDeletedEvent(e);
			}
		}
		#endregion FileSystemWatcher
	}


	public class ResultAvailableEventArgs : EventArgs
	{
		#region Properties
		/// <summary>
		/// Public fields sit beside the read-only properties, so the values can still be set
		/// directly.
		/// </summary>
		public object m_ResultantObject;

		public object ResultantObject 
		{
			get {return(m_ResultantObject);}
		}

		public string m_ResultMessage;

		public string ResultMessage 
		{
			get {return(m_ResultMessage);}
		}
		#endregion

		#region CTOR
		public ResultAvailableEventArgs(object a_ResultantObject)
		{
			m_ResultantObject = a_ResultantObject;
		}

		public ResultAvailableEventArgs(object a_ResultantObject, string a_ResultMessage)
		{
			m_ResultantObject = a_ResultantObject;
			m_ResultMessage = a_ResultMessage;
		}
		#endregion 
	}



	public class GenericEventArgs : EventArgs
	{
		#region Properties
		private object m_Object;
		public object Object 
		{
			get {return(m_Object);}
		}
		#endregion

		#region CTOR
		public GenericEventArgs(object a_Object)
		{
			m_Object = a_Object;
		}
		#endregion 
	}

}
