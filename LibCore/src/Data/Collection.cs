using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LibCore.Data
{
	/// <summary>
	/// Objects kept under string keys, each in a <see cref="CollectionDataHolder"/>. An entry may
	/// hold another Collection, which makes a tree of categories.
	/// </summary>
	[Serializable]
	public class Collection : Dictionary<string, CollectionDataHolder>
	{
		public Collection()
		{
		}

		protected Collection(SerializationInfo a_Info, StreamingContext a_Context)
			: base(a_Info, a_Context)
		{
		}

		public CollectionDataHolder GetDataHolder(string a_Key)
		{
			CollectionDataHolder holder;
			if (a_Key == null || !TryGetValue(a_Key, out holder)) return null;
			return holder;
		}

		/// <summary>
		/// The object under the key; null when the key is missing.
		/// </summary>
		public object GetObject(string a_Key)
		{
			CollectionDataHolder holder = GetDataHolder(a_Key);
			return holder == null ? null : holder.Object;
		}

		public CollectionDataHolder GetFirstDataHolder()
		{
			foreach (CollectionDataHolder holder in Values) return holder;
			return null;
		}

		public object GetFirstObject()
		{
			CollectionDataHolder holder = GetFirstDataHolder();
			return holder == null ? null : holder.Object;
		}

		public CollectionDataHolder SetObject(string a_Key, object a_Object)
		{
			return SetObject(a_Object, a_Key, a_Key, null, null);
		}

		public CollectionDataHolder SetObject(string a_Key, object a_Object, string a_Name)
		{
			return SetObject(a_Object, a_Key, a_Name, null, null);
		}

		public CollectionDataHolder SetObject(object a_Object, string a_Key, string a_Name, string a_Description)
		{
			return SetObject(a_Object, a_Key, a_Name, a_Description, null);
		}

		/// <summary>
		/// Stores the object under the key, replacing what was there; a_Properties is a ';' separated
		/// "Name=Value" list for the holder. Returns null for an empty key.
		/// </summary>
		public CollectionDataHolder SetObject(object a_Object, string a_Key, string a_Name, string a_Description, string a_Properties)
		{
			if (string.IsNullOrEmpty(a_Key)) return null;
			CollectionDataHolder holder = new CollectionDataHolder(a_Object, a_Name, a_Description);
			holder.SetProperties(a_Properties);
			this[a_Key] = holder;
			return holder;
		}

		/// <summary>
		/// The Collection stored under the key; with a_CreateIfMissing a new one is stored when there is none.
		/// </summary>
		public Collection GetSubCollection(string a_Key, bool a_CreateIfMissing)
		{
			Collection collection = GetObject(a_Key) as Collection;
			if (collection == null && a_CreateIfMissing)
			{
				collection = new Collection();
				SetObject(a_Key, collection, a_Key);
			}
			return collection;
		}

		/// <summary>
		/// A Collection under the key with the given name, description and properties (the one already there is kept).
		/// </summary>
		public Collection CreateSubCollection(string a_Key, string a_Name, string a_Description, string a_Properties)
		{
			Collection collection = GetObject(a_Key) as Collection;
			if (collection == null)
			{
				collection = new Collection();
				SetObject(collection, a_Key, a_Name, a_Description, a_Properties);
			}
			return collection;
		}

		/// <summary>
		/// Adds the entries of a_Collection (null is allowed); existing keys are replaced only with a_Overwrite.
		/// </summary>
		public void Append(Collection a_Collection, bool a_Overwrite)
		{
			if (a_Collection == null) return;
			foreach (KeyValuePair<string, CollectionDataHolder> pair in a_Collection)
			{
				if (a_Overwrite || !ContainsKey(pair.Key)) this[pair.Key] = pair.Value;
			}
		}

		/// <summary>
		/// Moves the entry to a new key; optionally renames the holder and the object's Name too.
		/// False when the old key is missing or the new one is taken.
		/// </summary>
		public bool Rename(string a_OldKey, string a_NewKey, bool a_RenameHolder, bool a_RenameObject)
		{
			if (string.IsNullOrEmpty(a_NewKey)) return false;
			CollectionDataHolder holder = GetDataHolder(a_OldKey);
			if (holder == null || ContainsKey(a_NewKey)) return false;
			Remove(a_OldKey);
			this[a_NewKey] = holder;
			if (a_RenameHolder) holder.Name = a_NewKey;
			if (a_RenameObject) LibCore.Helpers.ObjectHelper.SetObjectName(holder.Object, a_NewKey);
			return true;
		}
	}
}
