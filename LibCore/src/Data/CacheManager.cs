using System;
using System.Collections.Generic;

namespace LibCore.Data
{
	/// <summary>
	/// Keeps objects that grew beyond their base size (e.g. raster blocks loaded at a finer
	/// resolution); flushing shrinks every <see cref="IShrinkable"/> one back and forgets them all.
	/// </summary>
	public class CacheManager
	{
		private static readonly CacheManager s_Instance = new CacheManager();

		private readonly Dictionary<object, object> m_Cache = new Dictionary<object, object>();
		private bool m_Disabled;

		private CacheManager()
		{
		}

		public static CacheManager Instance
		{
			get { return s_Instance; }
		}

		/// <summary>
		/// While disabled nothing is added to the cache.
		/// </summary>
		public bool Disabled
		{
			get { return m_Disabled; }
			set { m_Disabled = value; }
		}

		public void AddToCache(object a_Key, object a_Value)
		{
			if (m_Disabled || a_Key == null) return;
			lock (m_Cache)
			{
				m_Cache[a_Key] = a_Value;
			}
		}

		/// <summary>
		/// Shrinks every cached IShrinkable object and empties the cache.
		/// </summary>
		public void FlushCache()
		{
			List<object> values;
			lock (m_Cache)
			{
				values = new List<object>(m_Cache.Values);
				m_Cache.Clear();
			}
			foreach (object value in values)
			{
				IShrinkable shrinkable = value as IShrinkable;
				if (shrinkable == null) continue;
				try
				{
					shrinkable.Shrink();
				}
				catch (Exception ex)
				{
					Log.Error("Cannot shrink cached object", ex);
				}
			}
		}

		public void Clear()
		{
			FlushCache();
		}
	}
}
