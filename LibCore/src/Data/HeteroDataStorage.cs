using System;
using System.Collections.Generic;

namespace LibCore.Data
{
	/// <summary>
	/// A <see cref="HeteroData"/> per key object (e.g. the extra column values of a grid row).
	/// A HeteroData made on demand is announced through InitializeHeteroDataEvent.
	/// </summary>
	[Serializable]
	public class HeteroDataStorage
	{
		private Dictionary<object, HeteroData> m_DataStorage = new Dictionary<object, HeteroData>();

		[field: NonSerialized]
		public event InitializeHeteroDataEventHandler InitializeHeteroDataEvent;

		public Dictionary<object, HeteroData> DataStorageDictionary
		{
			get { return m_DataStorage; }
		}

		public bool ContainsKey(object a_KeyObject)
		{
			return a_KeyObject != null && m_DataStorage.ContainsKey(a_KeyObject);
		}

		public void Clear()
		{
			m_DataStorage.Clear();
		}

		/// <summary>
		/// The HeteroData of the key object, made (and announced) when missing; null for a null key.
		/// </summary>
		public HeteroData GetHeteroDataObject(object a_KeyObject)
		{
			if (a_KeyObject == null) return null;
			HeteroData data;
			if (!m_DataStorage.TryGetValue(a_KeyObject, out data))
			{
				data = new HeteroData();
				m_DataStorage[a_KeyObject] = data;
				if (InitializeHeteroDataEvent != null)
				{
					InitializeHeteroDataEvent(a_KeyObject, new InitializeHeteroDataEventArgs(data));
				}
			}
			return data;
		}

		public void SetData(object a_KeyObject, string a_FieldName, object a_Data)
		{
			HeteroData data = GetHeteroDataObject(a_KeyObject);
			if (data != null) data.SetData(a_FieldName, a_Data);
		}

		public object GetData(object a_KeyObject, string a_FieldName)
		{
			HeteroData data = GetHeteroDataObject(a_KeyObject);
			return data == null ? null : data.GetData(a_FieldName);
		}

		/// <summary>
		/// Keeps the data of the listed objects only, making it for the ones that have none.
		/// </summary>
		public void Synchronyze<T>(List<T> a_Objects)
		{
			HashSet<object> keep = new HashSet<object>();
			if (a_Objects != null)
			{
				foreach (T item in a_Objects)
				{
					if (item != null) keep.Add(item);
				}
			}
			foreach (object key in new List<object>(m_DataStorage.Keys))
			{
				if (!keep.Contains(key)) m_DataStorage.Remove(key);
			}
			foreach (object key in keep)
			{
				GetHeteroDataObject(key);
			}
		}
	}
}
