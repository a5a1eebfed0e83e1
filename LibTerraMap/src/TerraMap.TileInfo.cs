/*
 * Describes one cached tile as a packed record with explicit layout: its TileCoordinate, capture
 * year, north-west and south-east corners, and the offset and size of its image bytes in the
 * cache's image file. An instance is filled from web-service TileMeta data, from the key=value
 * string form that ToString writes, or from a raw byte buffer such as one index-file record.
 * TileCache writes these records and reads them back in Size-byte steps. GetTileExtendOnLayer
 * turns the two corners into a pixel rectangle on a coordinate system.
 */
using System ;
using System.IO ;
using System.Drawing ;
using System.Runtime.InteropServices ;
using System.Runtime.Serialization.Formatters.Binary ;
using System.Web.Services ;
using System.Drawing.Imaging ;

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
	/// Civilian Terra-Server tile attributes.
	/// </summary>
	//----------------------------------------------------------------------
	[Serializable, StructLayout(LayoutKind.Explicit, Pack=1)]
	public partial struct TileInfo
	{
		//----------------------------------------------------------------------
		/// <summary>
		/// Tile Coordinate Part.
		/// </summary>
		//----------------------------------------------------------------------
		[FieldOffset(0)]
		public TileCoordinate TileCoordinate ;


		//----------------------------------------------------------------------
		/// <summary>
		/// Terrain Capture Year
		/// </summary>
		//----------------------------------------------------------------------
		[FieldOffset(8)]
		public UInt16 TileYear ;


		//----------------------------------------------------------------------
		/// <summary>
		/// Northwest Corner Latitude/Longitude
		/// </summary>
		//----------------------------------------------------------------------
		[FieldOffset(10)]
		public LatLon NWCorner ;


		//----------------------------------------------------------------------
		/// <summary>
		/// Southeast Corner Latitude/Longitude
		/// </summary>
		//----------------------------------------------------------------------
		[FieldOffset(26)]
		public LatLon SECorner ;


		//----------------------------------------------------------------------
		/// <summary>
		/// Tile Offset in Index File
		/// </summary>
		//----------------------------------------------------------------------
		[FieldOffset(42)]
		public UInt64 TileOffset ;


		//----------------------------------------------------------------------
		/// <summary>
		/// Tile Size in Index File.
		/// </summary>
		//----------------------------------------------------------------------
		[FieldOffset(50)]
		public UInt64 TileSize ;


		//----------------------------------------------------------------------
		/// <summary>
		/// Empty tile info structure (all zeroes)
		/// </summary>
		//----------------------------------------------------------------------
		public static readonly TileInfo Empty ;



		//----------------------------------------------------------------------
		//----------------------------------------------------------------------
		#region Constructors
		//----------------------------------------------------------------------
		//----------------------------------------------------------------------

		//----------------------------------------------------------------------
		/// <summary>
		/// Initialize a TileInfo with a tile coordinate instance.
		/// </summary>
		/// <param name="a_TileCoordinate">Tile Coordinate.</param>
		//----------------------------------------------------------------------
		public TileInfo(TileCoordinate a_TileCoordinate)
		{
			// A struct constructor must assign every field before it calls instance members or
			// returns, so each constructor first sets all fields to empty values.
			TileCoordinate = LibTerraMap.TileCoordinate.Empty ;
			TileYear = 0 ;
			NWCorner = LatLon.Empty ;
			SECorner = LatLon.Empty ;
			TileOffset = 0 ;
			TileSize = 0 ;

			// TileOffset and TileSize stay 0 until TileCache.AddTile fills them.
			TileCoordinate = a_TileCoordinate ;
		}


		//----------------------------------------------------------------------
		/// <summary>
		/// Copy tile coordinates from a Tile Meta data object.
		/// </summary>
		/// <param name="a_TileMeta">Tile Meta Data Information.</param>
		//----------------------------------------------------------------------
		public TileInfo(TileMeta a_TileMeta)
		{
			TileCoordinate = LibTerraMap.TileCoordinate.Empty ;
			TileYear = 0;
			NWCorner = LatLon.Empty ;
			SECorner = LatLon.Empty ;
			TileOffset = 0 ;
			TileSize = 0 ;

			// SetInfo can run only because all fields are already assigned; the coordinate's type
			// and resolution bytes keep their values from TileCoordinate.Empty, since SetInfo does
			// not set them.
			SetInfo(a_TileMeta) ;
		}


		//----------------------------------------------------------------------
		/// <summary>
		/// Load from a string.
		/// </summary>
		/// <param name="a_InputString">Source String</param>
		//----------------------------------------------------------------------
		public TileInfo(string a_InputString)
		{
			TileCoordinate = LibTerraMap.TileCoordinate.Empty ;
			TileYear = 0;
			NWCorner = LatLon.Empty ;
			SECorner = LatLon.Empty ;
			TileOffset = 0 ;
			TileSize = 0 ;

			// Offset and size are not part of the string form, so they stay 0 here.
			FromString(a_InputString) ;
		}


		//----------------------------------------------------------------------
		/// <summary>
		/// Load from a binary buffer.
		/// </summary>
		/// <param name="a_InputBuffer">Input Buffer</param>
		//----------------------------------------------------------------------
		public TileInfo(byte[] a_InputBuffer)
		{
			TileCoordinate = LibTerraMap.TileCoordinate.Empty ;
			TileYear = 0;
			NWCorner = LatLon.Empty ;
			SECorner = LatLon.Empty ;
			TileOffset = 0 ;
			TileSize = 0 ;

			// Assigning Bytes takes the field values from the buffer, which TileCache supplies as
			// one Size-byte index record.
			Bytes = a_InputBuffer ;
		}
		
		//----------------------------------------------------------------------
		//----------------------------------------------------------------------
		#endregion
		
		//----------------------------------------------------------------------
		//----------------------------------------------------------------------
		#region Static Members
		//----------------------------------------------------------------------
		//----------------------------------------------------------------------

		//----------------------------------------------------------------------
		/// <summary>
		/// Size of a Tile Info Structure.
		/// </summary>
		//----------------------------------------------------------------------
		public static int Size
		{
			get
			{
				// The size follows the explicit field offsets, and LoadInfoFile divides the index
				// file length by it, so changing any field offset changes how existing index files
				// are read.
				return Marshal.SizeOf(typeof(TileInfo)) ;
			}
		}

		//----------------------------------------------------------------------
		//----------------------------------------------------------------------
		#endregion
		
		//----------------------------------------------------------------------
		//----------------------------------------------------------------------
		#region Other Methods
		//----------------------------------------------------------------------
		//----------------------------------------------------------------------

		public void SetInfo(TileMeta a_TileMeta)
		{
			// Only the zone number, northing and easting are copied from the tile id; TileOffset
			// and TileSize keep their current values.
			TileCoordinate.TileZoneNumber = (byte) a_TileMeta.Id.Scene ;
			TileCoordinate.TileOffsetNorthing = (UInt16) a_TileMeta.Id.Y ;
			TileCoordinate.TileOffsetEasting = (UInt16) a_TileMeta.Id.X ;
			// The year is narrowed to 16 bits; TileCache.GetTile treats any year before 1970 as
			// invalid.
			TileYear = (UInt16) a_TileMeta.Capture.Year ;

			// Corners are stored as LatLon values built from the service's latitude and longitude.
			NWCorner = new LatLon(a_TileMeta.NorthWest.Lat, a_TileMeta.NorthWest.Lon) ;
			SECorner = new LatLon(a_TileMeta.SouthEast.Lat, a_TileMeta.SouthEast.Lon) ;
		}


		public void FromString(string a_InputString)
		{
			// The coordinate keys are parsed first from the same string, then D for the year and
			// NW and SE for the corners in hex form.
			TileCoordinate.FromString(a_InputString) ;

			string l_YearString = StringHelper.GetKeyValue(a_InputString, "D", "=", "_") ;
			TileYear = Convert.ToUInt16(l_YearString) ;

			string l_StringNW = StringHelper.GetKeyValue(a_InputString, "NW", "=", "_") ;
			// FromString is called on the field itself, so the parsed corner is stored in place.
			NWCorner.FromString(LatLon.HexStringFormat, l_StringNW) ;

			string l_StringSE = StringHelper.GetKeyValue(a_InputString, "SE", "=", ".") ;
			SECorner.FromString(LatLon.HexStringFormat, l_StringSE) ;
		}


		public override string ToString()
		{
			// The coordinate's own string comes first, then the year padded to four digits, so 998
			// gives D=0998.
			return string.Format(
				"{0}_D={1:D4}_NW={2}_SE={3}",
				TileCoordinate,
				TileYear,
				NWCorner.ToString(LatLon.HexStringFormat),
				SECorner.ToString(LatLon.HexStringFormat)) ;
		}


		public System.Drawing.Rectangle GetTileExtendOnLayer(CoordinateSystem a_CoordinateSystem)
		{
			LatLon l_NWCorner = NWCorner ;
			LatLon l_SECorner = SECorner ;
			int l_MinX ;
			int l_MinY ;
			int l_MaxX ;
			int l_MaxY ;

			// The NW corner gives the rectangle's origin and the SE corner the opposite point;
			// indices (100,40) and (300,240) give Rectangle(100,40,200,200).
			a_CoordinateSystem.GetIndex(l_NWCorner.Lon, l_NWCorner.Lat, out l_MinX, out l_MinY) ;
			a_CoordinateSystem.GetIndex(l_SECorner.Lon, l_SECorner.Lat, out l_MaxX, out l_MaxY) ;
			// Math.Abs keeps width and height non-negative whichever way the layer's axes run, but
			// the origin always stays at the NW corner's index.
			return new System.Drawing.Rectangle(l_MinX, l_MinY, Math.Abs(l_MaxX- l_MinX),
				Math.Abs(l_MaxY - l_MinY)) ;
		}


		//----------------------------------------------------------------------
		/// <summary>
		/// Override the hash method so that we can hash these ommides.
		/// </summary>
		/// <returns>Hash of this Object.</returns>
		//----------------------------------------------------------------------
		public override int GetHashCode()
		{
			// Only the coordinate is hashed, so records that differ only in year, corners or
			// offset get the same hash.
			return TileCoordinate.GetHashCode() ;
		}


		//----------------------------------------------------------------------
		//----------------------------------------------------------------------
		#endregion
	}
}
