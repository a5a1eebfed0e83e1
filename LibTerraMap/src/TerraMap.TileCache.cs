/*
 * Keeps terra server tiles in a pair of files that share one base path: an image file (.img)
 * holding JPEG data appended back to back, and an index file (.ind) of fixed-size TileInfo records
 * giving each tile's coordinate, offset and size in the image file. Create or Open must run before
 * any other member. Open rebuilds an in-memory hashtable keyed by TileCoordinate from the index
 * records, and those tiles carry no image yet. AddTile appends to both files and to the hashtable,
 * flushing every few additions. GetTile looks the coordinate up, checks the recorded size and
 * year, and reads the image bytes back from the stored offset.
 */
using System ;
using System.IO ;
using System.Collections ;
using System.Drawing ;
using System.Runtime.Serialization.Formatters.Binary ;
using System.Web.Services ;
using System.Drawing.Imaging ;

using LibCore ;
using LibCore.Exceptions ;
using LibCore.Helpers ;
using LibCore.Geo ;

using LibPointCollections ;
using LibPointCollections.CoordinateSystems ;

using LibTerraMap.com.terraserver_usa ;



namespace LibTerraMap
{
	//----------------------------------------------------------------------
	/// <summary>
	/// This class provides caching functionality for a set of terra
	/// server tiles.
	/// </summary>
	//----------------------------------------------------------------------
	public class TileCache
	{
		/// <summary>
		/// Image data stream; tiles are appended at its end and read back by seeking to the offset
		/// held in their TileInfo.
		/// </summary>
		private FileStream m_FileTileImages ;
		/// <summary>
		/// Index stream holding TileInfo.Size-byte records in the order the tiles were added.
		/// </summary>
		private FileStream m_FileTileInfos ;
		/// <summary>
		/// Additions since the last Flush; Flush resets it to 0 whether or not flushing succeeds.
		/// </summary>
		private int m_FileFlushCounter ;
		private static readonly string m_ImageExtension = ".img" ;
		private static readonly string m_IndexExtension = ".ind" ;
		/// <summary>
		/// AddTile flushes only when the counter exceeds this value, so with 16 a flush follows
		/// every 17th addition.
		/// </summary>
		private static readonly int m_FileFlushCounterThreshold = 16 ;

		//----------------------------------------------------------------------
		/// <summary>
		/// Tile Coordinate Index.
		/// </summary>
		//----------------------------------------------------------------------
		private Hashtable m_TileCoordinateIndex = new Hashtable(64000) ;

		//----------------------------------------------------------------------
		//----------------------------------------------------------------------
		#region Properties
		//----------------------------------------------------------------------
		//----------------------------------------------------------------------
		
		//----------------------------------------------------------------------
		/// <summary>
		/// Has a file been opended successfully.
		/// </summary>
		//----------------------------------------------------------------------
		public bool IsOpen
		{
			get
			{
				// Close does not set the streams to null, so this still reports true after Close.
				return m_FileTileImages != null && m_FileTileInfos != null ;
			}
		}


		//----------------------------------------------------------------------
		/// <summary>
		/// Is this cache empty?
		/// </summary>
		//----------------------------------------------------------------------
		public bool IsEmpty
		{
			get
			{
				// A cache with no index records counts as empty even if the image file has data;
				// LoadInfoFile uses this to skip reading.
				if (m_FileTileImages == null || m_FileTileInfos == null) return true ;
				if (m_FileTileInfos.Length == 0) return true ;
				
				return false ;
			}
		}


		//----------------------------------------------------------------------
		//----------------------------------------------------------------------
		#endregion
		
		//----------------------------------------------------------------------
		//----------------------------------------------------------------------
		#region Constructors
		//----------------------------------------------------------------------
		//----------------------------------------------------------------------

		//----------------------------------------------------------------------
		/// <summary>
		/// Constructor
		/// </summary>
		//----------------------------------------------------------------------
		public TileCache()
		{
		}

		//----------------------------------------------------------------------
		//----------------------------------------------------------------------
		#endregion
		
		//----------------------------------------------------------------------
		//----------------------------------------------------------------------
		#region Other Methods
		//----------------------------------------------------------------------
		//----------------------------------------------------------------------

		//----------------------------------------------------------------------
		/// <summary>
		/// Close the tile cache.
		/// </summary>
		//----------------------------------------------------------------------
		public void Close()
		{
			// The hashtable is cleared before flushing, so cached tile objects are dropped even if
			// a later step throws; both streams are used without a null check, so the cache must
			// have been created or opened.
			m_TileCoordinateIndex.Clear() ;
			Flush() ;
			m_FileTileImages.Close() ;
			m_FileTileInfos.Close() ;
		}


		//----------------------------------------------------------------------
		/// <summary>
		/// Create a tile cache at the specified location.
		/// </summary>
		/// <param name="a_TileCacheFile">Tile cache file.</param> 
		//----------------------------------------------------------------------
		public void Create(string a_TileCacheFile)
		{
			// FileMode.Create truncates any existing files with this base name, and unlike Open no
			// index records are loaded.
			FileInfo l_ImageFileInfo = new FileInfo(a_TileCacheFile + m_ImageExtension) ;
			m_FileTileImages = new FileStream(
				l_ImageFileInfo.FullName,
				FileMode.Create, FileAccess.ReadWrite) ;

			FileInfo l_IndexFileInfo = new FileInfo(a_TileCacheFile + m_IndexExtension) ;
			m_FileTileInfos = new FileStream(
				l_IndexFileInfo.FullName,
				FileMode.Create, FileAccess.ReadWrite) ;
		}


		//----------------------------------------------------------------------
		/// <summary>
		/// Open (or create) a tile cache at the specified location.
		/// </summary>
		/// <param name="a_TileCacheFile">Tile cache file.</param>
		//----------------------------------------------------------------------
		public void Open(string a_TileCacheFile)
		{
			// OpenOrCreate keeps existing content, so tiles added in earlier sessions become
			// reachable once LoadInfoFile has run.
			FileInfo l_ImageFileInfo = new FileInfo(a_TileCacheFile + m_ImageExtension) ;
			m_FileTileImages = new FileStream(
				l_ImageFileInfo.FullName,
				FileMode.OpenOrCreate, FileAccess.ReadWrite) ;

			FileInfo l_IndexFileInfo = new FileInfo(a_TileCacheFile + m_IndexExtension) ;
			m_FileTileInfos = new FileStream(
				l_IndexFileInfo.FullName,
				FileMode.OpenOrCreate, FileAccess.ReadWrite) ;

			// Both streams must be set before this call, since IsEmpty checks them first.
			LoadInfoFile() ;
		}


		//----------------------------------------------------------------------
		/// <summary>
		/// Flush the data to the file.
		/// </summary>
		//----------------------------------------------------------------------
		public void Flush()
		{
			// Any exception from flushing either stream is swallowed; the finally block resets the
			// counter on both paths.
			try
			{
				m_FileTileImages.Flush() ;
				m_FileTileInfos.Flush() ;
				m_FileFlushCounter = 0 ;
			}
			catch {}
			finally
			{
				m_FileFlushCounter = 0 ;
			}
		}

		//----------------------------------------------------------------------
		/// <summary>
		/// Write a tile to the the tile cache.
		/// </summary>
		/// <param name="a_TerraTile">Terra tile to write.</param>
		//----------------------------------------------------------------------
		public void AddTile(TerraTile a_TerraTile)
		{
			// Both streams are moved to their ends so the new image and its record are appended,
			// wherever an earlier GetTile left the position.
			m_FileTileImages.Seek(0, SeekOrigin.End) ;
			m_FileTileInfos.Seek(0, SeekOrigin.End) ;

			// The offset is taken before saving, so it points at the first byte of this tile's
			// JPEG data.
			a_TerraTile.TileInfo.TileOffset = (UInt64) m_FileTileImages.Position ;
			// With no image nothing is written and the size below comes out 0, which GetTile later
			// treats as no tile.
			if (a_TerraTile.TileImage != null)
			{
				a_TerraTile.TileImage.Save(m_FileTileImages, ImageFormat.Jpeg) ;
			}
			// The size is the number of bytes Save wrote; for example, offset 4096 and position
			// 10240 after saving give a size of 6144.
			a_TerraTile.TileInfo.TileSize = (UInt32) m_FileTileImages.Position -
				a_TerraTile.TileInfo.TileOffset ;

			// The record is built only after TileOffset and TileSize are set, so the index file
			// carries both.
			byte[] l_TileInfoBuffer = a_TerraTile.TileInfo.Bytes ;
			m_FileTileInfos.Write(l_TileInfoBuffer, 0, l_TileInfoBuffer.Length) ;

			m_FileFlushCounter ++ ;
			if (m_FileFlushCounter > m_FileFlushCounterThreshold) Flush() ;

			// Hashtable.Add throws on a coordinate that is already present, and by then the image
			// data and index record have already been appended.
			m_TileCoordinateIndex.Add(a_TerraTile.TileInfo.TileCoordinate, a_TerraTile) ;
		}


		//----------------------------------------------------------------------
		/// <summary>
		/// Is the tile with the given coordinate in the cache?
		/// </summary>
		/// <returns>True if cached, false otherwise.</returns>
		//----------------------------------------------------------------------
		public bool IsTileInCache(TileCoordinate a_TileCoordinate)
		{
			// Only the in-memory hashtable is consulted; neither file is read.
			return m_TileCoordinateIndex.Contains(a_TileCoordinate) ;
		}


		//----------------------------------------------------------------------
		/// <summary>
		/// Get a tile from the cache if they it has cached.
		/// </summary>
		/// <returns>A terra tile if it existis, null otherwise</returns>
		//----------------------------------------------------------------------
		public TerraTile GetTile(TileCoordinate a_TileCoordinate)
		{
			TerraTile l_TerraTile = null ;

			try
			{
				// First see if we have the tile cached.
				l_TerraTile = (TerraTile) m_TileCoordinateIndex[a_TileCoordinate] ;
				// The Hashtable indexer gives null for a coordinate that is not present.
				if (l_TerraTile == null) return null ;

				// Validate Tile Size The image location.
				if (l_TerraTile.TileInfo.TileSize > 1000000)
				{
					// Keeps only the low 32 bits of the stored size, so 0x100001000 becomes 0x1000
					// (4096); the change is made on the TileInfo held in the hashtable.
					l_TerraTile.TileInfo.TileSize = l_TerraTile.TileInfo.TileSize & 4294967295 ;
				}
				// Entries with no image data, a size still above 1000000 bytes, or a capture year
				// before 1970 are reported as not cached.
				if (l_TerraTile.TileInfo.TileSize == 0 || l_TerraTile.TileInfo.TileSize > 1000000 || l_TerraTile.TileInfo.TileYear < 1970)
				{
					return null ;
				}
			}
			catch
			{
				// Failure to cache here is not an exception.
				return null ;
			}

			// We have a tile, try to read the image.
			try
			{
				// The image stream position is shared, so the seek and the read are kept together
				// under one lock among GetTile callers.
				lock(this)
				{
					m_FileTileImages.Seek((long) l_TerraTile.TileInfo.TileOffset, SeekOrigin.Begin) ;
					byte[] l_TileBuffer = new byte[l_TerraTile.TileInfo.TileSize] ;
					m_FileTileImages.Read(l_TileBuffer, 0, (int) l_TerraTile.TileInfo.TileSize);
					MemoryStream l_TileBufferStream = new MemoryStream(l_TileBuffer);
					// The decoded image replaces any image the cached tile already held, and the
					// same TerraTile instance stored in the hashtable is returned.
					l_TerraTile.TileImage = Image.FromStream(l_TileBufferStream);
				}
			}
			catch (Exception l_ThrownException)
			{
				// Otherwise we have an exception.
				Log.Error("Caught Exception in GetTile(), rethrowing.", l_ThrownException) ;
				// Read or decode failures are logged and passed on to the caller, unlike the
				// lookup failures above, which return null.
				throw l_ThrownException ;
			}
			return l_TerraTile ;
		}


		//----------------------------------------------------------------------
		/// <summary>
		/// Load the tile infos from the index file into the coordinate index.
		/// </summary>
		//----------------------------------------------------------------------
		private void LoadInfoFile()
		{
			// There is nothing to load when no index records exist.
			if (IsEmpty) return ;

			// Seek to 0
			m_FileTileInfos.Seek(0, SeekOrigin.Begin) ;
			int l_TileInfoSize = TileInfo.Size ;
			byte[] l_TileInfoBuffer = new byte[l_TileInfoSize] ;
			// Integer division drops a trailing partial record; with 58-byte records, a 1000-byte
			// index gives 17 entries and the last 14 bytes are ignored.
			int l_InfoCounter = (int) (m_FileTileInfos.Length / l_TileInfoSize) ;
			for (int i=0; i < l_InfoCounter; i++)
			{
				// The same buffer is reused for every record, and each TileInfo is built from it
				// before the next read.
				m_FileTileInfos.Read(l_TileInfoBuffer, 0, l_TileInfoSize) ;
				TileInfo l_TileInfo = new TileInfo(l_TileInfoBuffer) ;
				// A duplicate coordinate in the index file makes Hashtable.Add throw, which stops
				// the load partway through.
				m_TileCoordinateIndex.Add(l_TileInfo.TileCoordinate, new TerraTile(l_TileInfo)) ;
			}
		}


		//----------------------------------------------------------------------
		/// <summary>
		/// Rename a cache file if it is present.
		/// </summary>
		/// <param name="a_FolderInfo">Folder information.</param>
		/// <param name="a_OldFileFullNameWithoutExtension">Old base filename.</param>
		/// <param name="a_NewFileFullNameWithoutExtension">New base filename.</param>
		//----------------------------------------------------------------------
		public static void RenameCacheFilesIfNecessary(
			DirectoryInfo a_FolderInfo,
			string a_OldFileFullNameWithoutExtension,
			string a_NewFileFullNameWithoutExtension)
		{
			string l_BaseFolderPath = a_FolderInfo.FullName ;
			// Paths are built by concatenation, so a trailing backslash is ensured first.
			if (!l_BaseFolderPath.EndsWith("\\")) l_BaseFolderPath += "\\" ;

			string l_OldImagePath = l_BaseFolderPath + a_OldFileFullNameWithoutExtension + m_ImageExtension ;
			string l_NewImagePath = l_BaseFolderPath + a_NewFileFullNameWithoutExtension + m_ImageExtension ;

			string l_OldIndexPath = l_BaseFolderPath + a_OldFileFullNameWithoutExtension + m_IndexExtension ;
			string l_NewIndexPath = l_BaseFolderPath + a_NewFileFullNameWithoutExtension + m_IndexExtension ;

			FileInfo l_OldImageFileInfo = new FileInfo(l_OldImagePath) ;
			// The image and index files are moved independently; a missing old file is skipped,
			// and MoveTo throws if the new name already exists.
			if (l_OldImageFileInfo.Exists) l_OldImageFileInfo.MoveTo(l_NewImagePath) ;

			FileInfo l_OldIndexFileInfo = new FileInfo(l_OldIndexPath) ;
			if (l_OldIndexFileInfo.Exists) l_OldIndexFileInfo.MoveTo(l_NewIndexPath) ;
		}


		//----------------------------------------------------------------------
		//----------------------------------------------------------------------
		#endregion
	}
}
