/*
 * Keeps a process-wide registry of vector data sets, built from the *.vec descriptor files in one
 * configured folder. The first access to Instance scans that folder, parses each file into a
 * VectorDataDescriptor and, when it is valid, creates a VectorDataSource for it. File-monitor
 * events keep the two dictionaries in step with the folder: a change is handled as a remove
 * followed by an add, and a rename removes the old path and adds the new one. Every read or write
 * of the dictionaries is guarded by m_SyncRoot, which is also the singleton lock.
 */
using System.Collections.Generic;
using System.IO;

using LibCore;
using LibCore.Data;
using LibCore.Units;

namespace LibVectorEngine
{
	public class VectorDataManager
	{
		#region Properties

		private string m_VectorFolderFullName;
		public string VectorDataFolder
		{
			get
			{
				// The setting is read lazily and read again on each access while it stays empty.
				// Errors are only logged, so callers may still get an empty or nonexistent path.
				if (string.IsNullOrEmpty(m_VectorFolderFullName))
				{
					m_VectorFolderFullName = AppSettings.Get("VectorData.Folder", "");

					if (string.IsNullOrEmpty(m_VectorFolderFullName))
					{
						Log.Error("Missing Vector Data Folder. Check 'VectorData.Folder' in the Application Settings File.");
					}
				}

				if (!LibCore.Helpers.FileHelper.IsExistingFolder(m_VectorFolderFullName))
				{
					Log.Error("The Vector Data Folder " + m_VectorFolderFullName + " is missing. Check 'VectorData.Folder' in the Application Settings File.");
				}

				return m_VectorFolderFullName;
			}
		}

		//---------------------------------------------------------------

		private Dictionary<string, VectorDataSource> m_VectorDataSources = new Dictionary<string, VectorDataSource>();
		/// <summary>
		/// This returns the live dictionary, keyed by data-source name; callers that read it
		/// outside m_SyncRoot are not synchronised with monitor events.
		/// </summary>
		public Dictionary<string, VectorDataSource> VectorDataSources
		{
			get
			{
				return m_VectorDataSources;
			}
		}
		//---------------------------------------------------------------

		private Dictionary<string, VectorDataDescriptor> m_VectorDataDescriptors = new Dictionary<string, VectorDataDescriptor>();
		/// <summary>
		/// This is keyed by the descriptor's full file path, which lets the file-monitor handlers
		/// map a path back to its data-source name.
		/// </summary>
		public Dictionary<string, VectorDataDescriptor> VectorDataDescriptors
		{
			get
			{
				return m_VectorDataDescriptors;
			}
		}
		//---------------------------------------------------------------
		private FileMonitor m_FileMonitor = new FileMonitor();		// Can't be null


		#endregion	// Properties

		//---------------------------------------------------------------
		#region Constructors

		private VectorDataManager()
		{
			Scan(VectorDataFolder);
			Initialize();
		}

		private void Initialize()
		{
			m_FileMonitor.Changed += OnFileChanged;
			m_FileMonitor.Created += OnFileChanged;
			m_FileMonitor.Deleted += OnFileDeleted;
			m_FileMonitor.Renamed += OnFileRenamed;
		}

		#endregion	// Constructors

		//---------------------------------------------------------------
		#region Singleton

		private static volatile VectorDataManager m_SingletonInstance = null;
		private static volatile object m_SyncRoot = new object();

		/// <summary>
		/// Singleton Access
		/// </summary>
		public static VectorDataManager Instance
		{
			get
			{
				// Double-checked locking on the same m_SyncRoot that AddNewFile locks. The
				// constructor's nested lock is re-entered by the same thread, because Monitor
				// locks are reentrant.
				if (m_SingletonInstance == null)
				{
					lock (m_SyncRoot)
					{
						if (m_SingletonInstance == null)
						{
							m_SingletonInstance = new VectorDataManager();
						}
					}
				}

				return m_SingletonInstance;
			}
		}
		#endregion // Singleton

		//---------------------------------------------------------------
		#region Scan

		public void Scan(string a_VectorFolder)
		{
			DirectoryInfo V_DirectoryInfo = new DirectoryInfo(a_VectorFolder);
			if (V_DirectoryInfo == null || !V_DirectoryInfo.Exists)
			{
				Log.Error("Cannot find Vector Data Repository folder: " + a_VectorFolder);
				return;
			}

			FileInfo[] V_FileInfos = V_DirectoryInfo.GetFiles("*.vec");

			// An empty folder is only logged; the loop below does nothing, and the monitor is
			// still started so that later files are picked up.
			if (V_FileInfos == null || V_FileInfos.Length == 0)
			{
				Log.Error("No Vector data is available in " + a_VectorFolder);
			}

			foreach (FileInfo V_FileInfo in V_FileInfos)
			{
				AddNewFile(V_FileInfo.FullName);
			}

			// The monitor is not started when the folder is missing, so later additions are not
			// picked up.
			m_FileMonitor.AddFilter(a_VectorFolder, "*.vec");
			m_FileMonitor.Start();
		}
		#endregion // Scan

		//---------------------------------------------------------------
		#region Access to Data Store

		public List<string> GetVectorDataNames()
		{
			List<string> V_Names = null;

			lock (m_SyncRoot)
			{
				// The keys are copied under the lock, so callers can enumerate the list while
				// monitor events change the dictionary.
				V_Names = new List<string>(m_VectorDataSources.Keys);
			}

			return V_Names;
		}


		public DataRepository GetVectorDataRepository()
		{
			// A fresh repository is built on every call, holding only the non-null sources present
			// at that moment.
			DataRepository V_DataRepository = new DataRepository();

			lock (m_SyncRoot)
			{
				foreach (DataSource V_DataSource in m_VectorDataSources.Values)
				{
					if (V_DataSource != null)
					{
						V_DataRepository.Add(V_DataSource);
					}
				}
			}

			return V_DataRepository;
		}

		private string GetDataSourceNameFromFullFileName(string a_FullFileName)
		{
			// Returns null for a path that was never registered, for example a descriptor that
			// failed to parse; RemoveFile then does nothing.
			string V_DataSourceName = null;

			lock (m_SyncRoot)
			{
				if (m_VectorDataDescriptors.ContainsKey(a_FullFileName))
				{
					VectorDataDescriptor V_VectorDataDescriptor = m_VectorDataDescriptors[a_FullFileName];
					if (V_VectorDataDescriptor != null)
					{
						V_DataSourceName = V_VectorDataDescriptor.DataSourceName;
					}
				}
			}

			return V_DataSourceName;
		}

		#endregion // Access to Data Store

		//---------------------------------------------------------------
		#region File changes

		private void AddNewFile(string a_FullFileName)
		{
			// Parsing happens outside the lock; only the registration below is serialised.
			VectorDataDescriptor V_VectorDataDescriptor =
				new VectorDataDescriptor(a_FullFileName);

			if (V_VectorDataDescriptor.IsDataAvailable)
			{
				lock (m_SyncRoot)
				{
					string V_FullFileName = V_VectorDataDescriptor.DataSourceName;
					string V_NewFullFileName = V_FullFileName;
					int V_NameControl = 1;
					// Duplicate names get a numeric suffix. If "Roads" is taken, the loop tries
					// "Roads1" and leaves V_NameControl at 2. If "Roads1" is also taken, it tries
					// "Roads2" and leaves it at 3. Any value above 1 therefore means the name was
					// changed.
					while (m_VectorDataSources.ContainsKey(V_NewFullFileName))
					{
						V_NewFullFileName = V_FullFileName + V_NameControl.ToString();
						V_NameControl++;
					}

					if (V_NameControl > 1)
					{
						V_VectorDataDescriptor.DataSourceName = V_NewFullFileName;
						Log.Error("The Vector Data Source Name " + V_FullFileName + " is already registered. The new data resources is registered as " + V_NewFullFileName);
					}

					VectorDataSource V_VectorDataSource =
						CreateVectorDataSource(V_VectorDataDescriptor);

					if (V_VectorDataSource != null)
					{
						m_VectorDataSources.Add(V_VectorDataSource.Name, V_VectorDataSource);
					}

					// Dictionary.Add throws if this path is already registered. FileChanged and
					// FileRenamed remove the entry first for that reason.
					m_VectorDataDescriptors.Add(a_FullFileName, V_VectorDataDescriptor);
				}
			}
		}

		private void RemoveFile(string a_FullFileName)
		{
			// The name is looked up and the entries are removed under two separate lock
			// acquisitions.
			string V_DataSourceName = GetDataSourceNameFromFullFileName(a_FullFileName);
			if (!string.IsNullOrEmpty(V_DataSourceName))
			{
				lock (m_SyncRoot)
				{
					m_VectorDataSources.Remove(V_DataSourceName);
					m_VectorDataDescriptors.Remove(a_FullFileName);
				}
			}
		}

		private void FileChanged(string a_FullFileName)
		{
			// Re-adding re-parses the descriptor, so an edited file can end up with a different,
			// deduplicated name.
			RemoveFile(a_FullFileName);
			AddNewFile(a_FullFileName);
		}

		private void FileRenamed(string a_NewFullFileName, string a_OldFullFileName)
		{
			RemoveFile(a_OldFullFileName);
			AddNewFile(a_NewFullFileName);
		}


		#endregion // File changes

		//---------------------------------------------------------------
		#region Create a DataSource

		public VectorDataSource CreateVectorDataSource(VectorDataDescriptor a_VectorDataDescriptor)
		{
			// Every source gets the same fixed Kilometer bounds, 0 to 1000 and 0 to 2000, whatever
			// the descriptor says. Its first argument is the data-source name prefixed with
			// "Node".
			VectorDataSource V_VectorDataSource = new VectorDataSource("Node" + a_VectorDataDescriptor.DataSourceName,
				a_VectorDataDescriptor.DataSourceName,
				a_VectorDataDescriptor.VectorFullFileName,
				(Kilometer)0, (Kilometer)1000,
				(Kilometer)0, (Kilometer)2000, a_VectorDataDescriptor.DrawingStyle);

			return V_VectorDataSource;
		}

		#endregion	// Create a DataSource


		//---------------------------------------------------------------
		#region FileMoniotor management

		private void OnFileChanged(object source, FileSystemEventArgs e)
		{
			// Both branches wait, with a limit of 5000, for the writer to finish before the file
			// is parsed. Other change types are ignored here.
			if (e.ChangeType == WatcherChangeTypes.Created)
			{
				LibCore.Helpers.FileHelper.WaitForFileToBeWritten(e.FullPath, 5000);
				AddNewFile(e.FullPath);
			}

			else if (e.ChangeType == WatcherChangeTypes.Changed)
			{
				LibCore.Helpers.FileHelper.WaitForFileToBeWritten(e.FullPath, 5000);
				FileChanged(e.FullPath);
			}
		}

		protected void OnFileRenamed(object source, RenamedEventArgs e)
		{
			// The old path is unregistered and the new path is parsed as if it were a new file.
			FileRenamed(e.FullPath, e.OldFullPath);
		}

		private void OnFileDeleted(object source, FileSystemEventArgs e)
		{
			// Only a path that was registered as a valid descriptor is removed.
			RemoveFile(e.FullPath);
		}

		#endregion // FileMoniotor management

		//---------------------------------------------------------------
		#region Test

		public static void Test()
		{
			// The first use of Instance here triggers the folder scan; each registered name is
			// then written to the debug log.
			List<string> V_Names = VectorDataManager.Instance.GetVectorDataNames();
			foreach (string V_Name in V_Names)
			{
				Log.Debug(V_Name);
			}
		}
		#endregion // Test
	}
}
