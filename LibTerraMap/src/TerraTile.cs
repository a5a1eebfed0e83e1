using System ;
using System.Drawing ;

namespace LibTerraMap
{
	//----------------------------------------------------------------------
	/// <summary>
	/// One Terra-Server tile: its cache record and, once loaded, its image.
	/// </summary>
	//----------------------------------------------------------------------
	public class TerraTile
	{
		//----------------------------------------------------------------------
		/// <summary>
		/// Cache record of the tile. A field, so that the cache can set its offset and size in place.
		/// </summary>
		//----------------------------------------------------------------------
		public TileInfo TileInfo ;

		private Image m_TileImage ;

		//----------------------------------------------------------------------
		/// <summary>
		/// Tile image; null until loaded. The receiver of a tile disposes it.
		/// </summary>
		//----------------------------------------------------------------------
		public Image TileImage
		{
			get { return m_TileImage ; }
			set { m_TileImage = value ; }
		}

		public TerraTile()
		{
			TileInfo = TileInfo.Empty ;
		}

		public TerraTile(TileInfo a_TileInfo)
		{
			TileInfo = a_TileInfo ;
		}
	}
}
