using System ;
using System.Drawing ;
using System.IO ;

using LibCore ;

using LibTerraMap.com.terraserver_usa ;

namespace LibTerraMap
{
	//----------------------------------------------------------------------
	/// <summary>
	/// Process-wide tile source: serves tiles from the tile cache named CacheName in CacheDirectory,
	/// and fetches the others from the Terra-Server service, adding them to the cache.
	/// </summary>
	//----------------------------------------------------------------------
	public sealed class TerraEngine
	{
		private static volatile TerraEngine m_SingletonInstance = null ;
		private static object m_SyncRoot = new object() ;

		private TerraService m_TerraService = new TerraService() ;
		private TileCache m_TileCache = null ;
		private DirectoryInfo m_CacheDirectory = null ;
		private string m_CacheName = "TerraCache" ;

		private TerraEngine()
		{
		}

		public static TerraEngine Instance
		{
			get
			{
				if (m_SingletonInstance == null)
				{
					lock (m_SyncRoot)
					{
						if (m_SingletonInstance == null) m_SingletonInstance = new TerraEngine() ;
					}
				}
				return m_SingletonInstance ;
			}
		}

		//----------------------------------------------------------------------
		/// <summary>
		/// Folder of the tile cache; with no folder, or one that does not exist, nothing is cached.
		/// </summary>
		//----------------------------------------------------------------------
		public DirectoryInfo CacheDirectory
		{
			get { return m_CacheDirectory ; }
			set
			{
				lock (this)
				{
					CloseCache() ;
					m_CacheDirectory = value ;
				}
			}
		}

		//----------------------------------------------------------------------
		/// <summary>
		/// Base name of the cache files (.img and .ind) in CacheDirectory.
		/// </summary>
		//----------------------------------------------------------------------
		public string CacheName
		{
			get { return m_CacheName ; }
			set
			{
				lock (this)
				{
					CloseCache() ;
					m_CacheName = value ;
				}
			}
		}

		//----------------------------------------------------------------------
		/// <summary>
		/// Gets a tile with its image. With a_LoadImage false the tile only has to be in the cache:
		/// a tile already cached is not read and null is returned.
		/// </summary>
		//----------------------------------------------------------------------
		public TerraTile GetTile(TileCoordinate a_TileCoordinate, bool a_LoadImage)
		{
			lock (this)
			{
				TileCache l_TileCache = GetTileCache() ;
				bool l_IsCached = l_TileCache != null && l_TileCache.IsTileInCache(a_TileCoordinate) ;
				if (l_IsCached)
				{
					if (!a_LoadImage) return null ;
					TerraTile l_CachedTile = l_TileCache.GetTile(a_TileCoordinate) ;
					if (l_CachedTile != null) return l_CachedTile ;
				}

				TileId l_TileId = a_TileCoordinate.GetMapPointTileID() ;
				TerraTile l_TerraTile = new TerraTile(new TileInfo(m_TerraService.GetTileMetaFromTileId(l_TileId))) ;
				// The meta data leaves theme and scale out; the requested coordinate has them.
				l_TerraTile.TileInfo.TileCoordinate = a_TileCoordinate ;

				byte[] l_ImageBytes = m_TerraService.GetTile(l_TileId) ;
				if (l_ImageBytes == null || l_ImageBytes.Length == 0) return null ;
				// The stream must stay open as long as the image lives.
				l_TerraTile.TileImage = Image.FromStream(new MemoryStream(l_ImageBytes)) ;

				// A cached entry that could not be served stays as it is.
				if (l_TileCache != null && !l_IsCached) l_TileCache.AddTile(l_TerraTile) ;
				return l_TerraTile ;
			}
		}

		private TileCache GetTileCache()
		{
			if (m_TileCache == null && m_CacheDirectory != null && m_CacheName != null)
			{
				m_CacheDirectory.Refresh() ;
				if (!m_CacheDirectory.Exists) return null ;
				try
				{
					TileCache l_TileCache = new TileCache() ;
					l_TileCache.Open(Path.Combine(m_CacheDirectory.FullName, m_CacheName)) ;
					m_TileCache = l_TileCache ;
				}
				catch (Exception ex)
				{
					Log.Error("Cannot open the tile cache in " + m_CacheDirectory.FullName, ex) ;
				}
			}
			return m_TileCache ;
		}

		private void CloseCache()
		{
			if (m_TileCache != null)
			{
				m_TileCache.Close() ;
				m_TileCache = null ;
			}
		}
	}
}
