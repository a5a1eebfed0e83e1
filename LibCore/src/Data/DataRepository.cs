using System;
using System.Collections;
using System.Collections.Generic;
using XMLSettings;

namespace LibCore.Data
{
	/// <summary>
	/// An ordered list of <see cref="DataSource"/> objects looked up by Name. A repository got
	/// through Instance(name) is shared and stored in the main settings (key DataRepository.name),
	/// so its sources come back on the next start.
	/// </summary>
	public class DataRepository : IEnumerable
	{
		private const string c_SettingsKeyName = "DataRepository";
		private static readonly Dictionary<string, DataRepository> s_Instances = new Dictionary<string, DataRepository>();

		private readonly List<DataSource> m_DataSources = new List<DataSource>();
		private readonly string m_RepositoryName;

		/// <summary>
		/// A repository that is not stored.
		/// </summary>
		public DataRepository()
		{
		}

		private DataRepository(string a_RepositoryName)
		{
			m_RepositoryName = a_RepositoryName;
			SettingsKey key = GetSettingsKey(false);
			if (key == null) return;
			foreach (string nodeName in key.GetSubKeyNames())
			{
				try
				{
					m_DataSources.Add(new DataSource(key.OpenSubKey(nodeName)));
				}
				catch (Exception ex)
				{
					Log.Error("Cannot read data source " + nodeName + " of repository " + a_RepositoryName, ex);
				}
			}
		}

		/// <summary>
		/// The shared repository of the given name, read from the settings on first use.
		/// </summary>
		public static DataRepository Instance(string a_RepositoryName)
		{
			lock (s_Instances)
			{
				DataRepository repository;
				if (!s_Instances.TryGetValue(a_RepositoryName, out repository))
				{
					repository = new DataRepository(a_RepositoryName);
					s_Instances.Add(a_RepositoryName, repository);
				}
				return repository;
			}
		}

		public int Count
		{
			get { return m_DataSources.Count; }
		}

		public DataSource this[int a_Index]
		{
			get { return m_DataSources[a_Index]; }
		}

		/// <summary>
		/// The data source with the given Name; null when there is none.
		/// </summary>
		public DataSource this[string a_Name]
		{
			get { return m_DataSources.Find(delegate(DataSource a_DataSource) { return a_DataSource.Name == a_Name; }); }
		}

		public bool ContainsKey(string a_Name)
		{
			return this[a_Name] != null;
		}

		/// <summary>
		/// Names of all data sources.
		/// </summary>
		public string[] GetAllKeys()
		{
			return m_DataSources.ConvertAll(delegate(DataSource a_DataSource) { return a_DataSource.Name; }).ToArray();
		}

		/// <summary>
		/// Adds the data source, replacing one of the same Name; a stored repository also writes it to the settings.
		/// </summary>
		public void Add(DataSource a_DataSource)
		{
			if (a_DataSource == null) return;
			int index = m_DataSources.FindIndex(delegate(DataSource a_Existing) { return a_Existing.Name == a_DataSource.Name; });
			if (index >= 0) m_DataSources[index] = a_DataSource;
			else m_DataSources.Add(a_DataSource);

			SettingsKey key = GetSettingsKey(true);
			// A source with no node name (e.g. a raster group) is not stored.
			if (key != null && !string.IsNullOrEmpty(a_DataSource.NodeName)) a_DataSource.WriteToSettings(key.CreateSubKey(a_DataSource.NodeName));
		}

		public void Clear()
		{
			m_DataSources.Clear();
			SettingsKey key = GetSettingsKey(false);
			if (key != null) key.RemoveSubKeys();
		}

		/// <summary>
		/// Replaces every data source by one of a_DataSourceType, built with its (DataSource) constructor.
		/// </summary>
		public void ConvertDataSources(Type a_DataSourceType)
		{
			for (int i = 0; i < m_DataSources.Count; i++)
			{
				if (a_DataSourceType.IsInstanceOfType(m_DataSources[i])) continue;
				m_DataSources[i] = (DataSource)Activator.CreateInstance(a_DataSourceType, new object[] { m_DataSources[i] });
			}
		}

		public IEnumerator GetEnumerator()
		{
			return m_DataSources.GetEnumerator();
		}

		private SettingsKey GetSettingsKey(bool a_CreateIfMissing)
		{
			if (m_RepositoryName == null) return null;
			try
			{
				// One key per repository, "DataRepository_<name>", as the settings dialog lists it.
				string path = c_SettingsKeyName + "_" + m_RepositoryName;
				return a_CreateIfMissing ? AppSettings.MainSettings.CreateSubKey(path) : AppSettings.MainSettings.OpenSubKey(path);
			}
			catch (Exception ex)
			{
				Log.Error("Cannot access the settings of repository " + m_RepositoryName, ex);
				return null;
			}
		}
	}
}
