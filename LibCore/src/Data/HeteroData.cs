using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LibCore.Data
{
	/// <summary>
	/// A bag of values of any type under string keys. Reading a missing key gives null (or the
	/// type's default from the typed getters).
	/// </summary>
	[Serializable]
	public class HeteroData : Dictionary<string, object>
	{
		public HeteroData()
		{
		}

		public HeteroData(int a_Capacity)
			: base(a_Capacity)
		{
		}

		protected HeteroData(SerializationInfo a_Info, StreamingContext a_Context)
			: base(a_Info, a_Context)
		{
		}

		/// <summary>
		/// The value under the key; null when missing. Setting stores or replaces it.
		/// </summary>
		public new object this[string a_Key]
		{
			get { return GetData(a_Key); }
			set { SetData(a_Key, value); }
		}

		public void SetData(string a_Key, object a_Data)
		{
			base[a_Key] = a_Data;
		}

		public object GetData(string a_Key)
		{
			object data;
			return a_Key != null && TryGetValue(a_Key, out data) ? data : null;
		}

		/// <summary>
		/// The value as text; null when missing.
		/// </summary>
		public string GetString(string a_Key)
		{
			object data = GetData(a_Key);
			return data == null ? null : data.ToString();
		}

		/// <summary>
		/// The value as a number; 0 when missing.
		/// </summary>
		public int GetInt32(string a_Key)
		{
			object data = GetData(a_Key);
			return data == null ? 0 : Convert.ToInt32(data);
		}

		/// <summary>
		/// The value as the enum T (stored as T, a number or its name); default(T) when missing.
		/// </summary>
		public T GetEnum<T>(string a_Key)
		{
			object data = GetData(a_Key);
			if (data == null) return default(T);
			if (data is T) return (T)data;
			if (data is string) return (T)Enum.Parse(typeof(T), (string)data);
			return (T)Enum.ToObject(typeof(T), data);
		}
	}
}
