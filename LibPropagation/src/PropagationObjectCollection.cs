/*
 * Keeps objects of a reference type in two containers: a list in insertion order and a dictionary
 * keyed by string. Set, Delete and Clear change both together, so list order and key lookup stay
 * in step. Add reads the object's Name, makes it unique among the keys with a numeric suffix,
 * writes it back and stores the object under it through Set. All instances with the same element
 * type share one static lock, which most methods that change or copy both containers take. Get,
 * IndexOf, the Contains checks and SetFirtsObject run without it.
 */
using System;
using System.Collections.Generic;
using LibCore;
using LibCore.Helpers;

namespace LibPropagation
{
	[Serializable]
	public class PropagationObjectCollection<T> : ICloneable
	where T : class
	{
		/// <summary>
		/// Static, so one lock object is shared by every instance with the same T, not one per
		/// collection.
		/// </summary>
		private static object m_SyncLock = new object();

		private List<T> m_CollectionList;

		private Dictionary<string, T> m_CollectionDictionary;

		private bool m_Enabled = true;

		public bool Enabled
		{
			get
			{
				return this.m_Enabled;
			}
			set
			{
				this.m_Enabled = value;
			}
		}

		public List<T> CollectionList
		{
			get
			{
				return this.m_CollectionList;
			}
		}

		public Dictionary<string, T> CollectionDictionary
		{
			get
			{
				return this.m_CollectionDictionary;
			}
		}

		public int Count
		{
			get
			{
				return this.m_CollectionList.Count;
			}
		}

		public PropagationObjectCollection()
		{
			this.m_Enabled = true;
			this.m_CollectionList = new List<T>(16);
			this.m_CollectionDictionary = new Dictionary<string, T>(16);
		}

		public PropagationObjectCollection(int a_Capacity)
		{
			this.m_Enabled = true;
			this.m_CollectionList = new List<T>(a_Capacity);
			this.m_CollectionDictionary = new Dictionary<string, T>(a_Capacity);
		}

		/// <summary>
		/// Shallow copy: new list and dictionary containers that hold the same element references
		/// as rhs.
		/// </summary>
		public PropagationObjectCollection(PropagationObjectCollection<T> rhs)
		{
			lock (PropagationObjectCollection<T>.m_SyncLock)
			{
				if (rhs.m_CollectionList != null)
				{
					this.m_CollectionList = new List<T>(rhs.Count);
					this.m_CollectionList.AddRange(rhs.m_CollectionList);
				}
				if (rhs.m_CollectionDictionary != null)
				{
					this.m_CollectionDictionary = new Dictionary<string, T>(rhs.Count);
					foreach (KeyValuePair<string, T> m_CollectionDictionary in rhs.m_CollectionDictionary)
					{
						this.m_CollectionDictionary.Add(m_CollectionDictionary.Key, m_CollectionDictionary.Value);
					}
				}
			}
		}

		public virtual void Destroy()
		{
		}

		object ICloneable.Clone()
		{
			return new PropagationObjectCollection<T>(this);
		}

		public PropagationObjectCollection<T> Clone()
		{
			return new PropagationObjectCollection<T>(this);
		}

		public bool IsEmpty()
		{
			return this.m_CollectionList == null || this.m_CollectionList.Count == 0;
		}

		/// <summary>
		/// Replacing an existing key puts the new object at the old object's list position, so
		/// order is kept. If the old object is no longer in the list, nothing changes and an error
		/// is logged.
		/// </summary>
		public void Set(string a_Key, T a_Object)
		{
			if (string.IsNullOrEmpty(a_Key))
			{
				Log.Error("Key cannot be an empty string in Set(key, object)");
				return;
			}
			lock (PropagationObjectCollection<T>.m_SyncLock)
			{
				if (this.m_CollectionDictionary.ContainsKey(a_Key))
				{
					T previousObject = this.m_CollectionDictionary[a_Key];
					int index = this.m_CollectionList.IndexOf(previousObject);
					if (index >= 0)
					{
						this.m_CollectionList[index] = a_Object;
						this.m_CollectionDictionary[a_Key] = a_Object;
					}
					else
					{
						Log.Error("Error in PropagationObjectCollection.Set(...). Cannot Find a prevoius object linked to the expected key.");
					}
				}
				else
				{
					this.m_CollectionDictionary.Add(a_Key, a_Object);
					this.m_CollectionList.Add(a_Object);
				}
			}
		}

		/// <summary>
		/// Returns default(T), which is null for this reference type, when the key is null, empty
		/// or not present.
		/// </summary>
		public T Get(string a_Key)
		{
			if (this.m_CollectionDictionary == null)
			{
				return default(T);
			}
			if (string.IsNullOrEmpty(a_Key))
			{
				return default(T);
			}
			if (this.m_CollectionDictionary.ContainsKey(a_Key))
			{
				return this.m_CollectionDictionary[a_Key];
			}
			return default(T);
		}

		public T GetFirtsObject()
		{
			if (this.IsEmpty())
			{
				return default(T);
			}
			T firstObject = default(T);
			lock (PropagationObjectCollection<T>.m_SyncLock)
			{
				firstObject = this.m_CollectionList[0];
			}
			return firstObject;
		}

		/// <summary>
		/// Writes only the list slot and leaves the dictionary unchanged, so the new first object
		/// has no key unless it is added elsewhere.
		/// </summary>
		public void SetFirtsObject(T a_FisrtObject)
		{
			if (this.m_CollectionList == null)
			{
				this.m_CollectionList = new List<T>();
			}
			if (this.m_CollectionList.Count == 0)
			{
				this.m_CollectionList.Add(a_FisrtObject);
				return;
			}
			this.m_CollectionList[0] = a_FisrtObject;
		}

		/// <summary>
		/// Returns null when the collection is empty, but an empty list when no element is a TT.
		/// </summary>
		public List<TT> GetCollectionObjects<TT>()
		where TT : class
		{
			if (this.IsEmpty())
			{
				return null;
			}
			List<TT> objects = null;
			lock (PropagationObjectCollection<T>.m_SyncLock)
			{
				objects = new List<TT>(this.m_CollectionList.Count);
				foreach (T item in this.m_CollectionList)
				{
					if (item is TT)
					{
						objects.Add(item as TT);
					}
				}
			}
			return objects;
		}

		public bool ContainsKey(string a_Key)
		{
			return this.m_CollectionDictionary.ContainsKey(a_Key);
		}

		public bool ContainsValue(T a_Value)
		{
			return this.m_CollectionList.Contains(a_Value);
		}

		public void Delete(string a_Key)
		{
			lock (PropagationObjectCollection<T>.m_SyncLock)
			{
				// A missing key gives -1 here, and the delete then does nothing.
				int index = this.IndexOf(a_Key);
				if (index >= 0)
				{
					this.m_CollectionList.RemoveAt(index);
					this.m_CollectionDictionary.Remove(a_Key);
				}
			}
		}

		public void Clear()
		{
			if (this.IsEmpty())
			{
				return;
			}
			lock (PropagationObjectCollection<T>.m_SyncLock)
			{
				this.m_CollectionList.Clear();
				this.m_CollectionDictionary.Clear();
			}
		}

		/// <summary>
		/// Finds the object by key, then searches the list for it by equality, so the cost grows
		/// with the length of the list.
		/// </summary>
		public int IndexOf(string a_Key)
		{
			T item;
			if (!this.m_CollectionDictionary.TryGetValue(a_Key, out item))
			{
				return -1;
			}
			return this.m_CollectionList.IndexOf(item);
		}

		/// <summary>
		/// The suffix is raised before it is first used, so the first candidate is "&lt;name&gt;
		/// 2". For example, with "Mast" and "Mast 2" taken, the result is "Mast 3".
		/// </summary>
		public string GetUniqueObjectName(string a_ProposedName)
		{
			if (!this.m_CollectionDictionary.ContainsKey(a_ProposedName))
			{
				return a_ProposedName;
			}
			string uniqueName;
			int suffix = 1;
			do
			{
				suffix = suffix + 1;
				uniqueName = string.Format("{0} {1}", a_ProposedName, suffix);
			}
			while (this.m_CollectionDictionary.ContainsKey(uniqueName));
			return uniqueName;
		}

		public void Add(T a_Object)
		{
			if ((object)a_Object == null)
			{
				Log.Error("Cannot add null object to PropagationObjectCollection");
				return;
			}
			// The name is read and written through the object's Name property. An object with a
			// null or empty name is rejected and an error is logged.
			string propertyValue = ObjectHelper.GetPropertyValue(a_Object, "Name") as string;
			if (string.IsNullOrEmpty(propertyValue))
			{
				Log.Error("Cannot add Object to PropagationObjectCollection without a valid Name");
				return;
			}
			string uniqueObjectName = this.GetUniqueObjectName(propertyValue);
			ObjectHelper.SetPropertyValue(a_Object, "Name", uniqueObjectName);
			this.Set(uniqueObjectName, a_Object);
		}
	}
}
