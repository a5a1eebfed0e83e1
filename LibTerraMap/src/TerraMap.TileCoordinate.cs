using System ;
using LibCore ;
using LibCore.Geo ;
using LibCore.Helpers ;
using System.Runtime.InteropServices ;
using LibTerraMap.com.terraserver_usa ;

namespace LibTerraMap
{
	//----------------------------------------------------------------------
	/// <summary>
	/// Civilian Terra-Server Tile Coordinate
	/// </summary>
	//----------------------------------------------------------------------
	[Serializable, StructLayout(LayoutKind.Explicit, Pack=1)]
	public partial struct TileCoordinate
	{
		//----------------------------------------------------------------------
		/// <summary>
		/// Tile Type.
		/// </summary>
		//----------------------------------------------------------------------
		[FieldOffset(0)]
		public byte TileTypeEnum ;


		//----------------------------------------------------------------------
		/// <summary>
		/// Tile Resolution Level.
		/// </summary>
		//----------------------------------------------------------------------
		[FieldOffset(1)]
		public byte TileResolutionEnum ;


		//----------------------------------------------------------------------
		/// <summary>
		/// Zone Letter.
		/// </summary>
		//----------------------------------------------------------------------
		[FieldOffset(2)]
		public byte TileZoneLetter ;


		//----------------------------------------------------------------------
		/// <summary>
		/// Zone Number
		/// </summary>
		//----------------------------------------------------------------------
		[FieldOffset(3)]
		public byte TileZoneNumber ;


		//----------------------------------------------------------------------
		/// <summary>
		/// Offset Northing (North/South).
		/// </summary>
		//----------------------------------------------------------------------
		[FieldOffset(4)]
		public UInt16 TileOffsetNorthing ;


		//----------------------------------------------------------------------
		/// <summary>
		/// Offset Easting (West/East).
		/// </summary>
		//----------------------------------------------------------------------
		[FieldOffset(6)]
		public UInt16 TileOffsetEasting ;


		public static readonly TileCoordinate Empty ;


		//----------------------------------------------------------------------
		//----------------------------------------------------------------------
		#region Constructors
		//----------------------------------------------------------------------
		//----------------------------------------------------------------------

		//----------------------------------------------------------------------
		/// <summary>
		/// Initialize with a UTM Coordinate.
		/// </summary> 
		/// <param name="a_UTMCoordinate">UTM Coordinate.</param>
		/// <param name="a_Resolution">Resolution in meters per pixel.</param>
		//----------------------------------------------------------------------
		public TileCoordinate(UTM a_UTMCoordinate, int a_Resolution)
		{
			// The zone letter defaults to 78 here and in Initialize, and ToString prints it as a
			// character. SetTileCoordinate does not set type or resolution; type stays 0 and
			// resolution is taken from a_Resolution.
			TileTypeEnum = 0 ;
			TileResolutionEnum = (byte) TileResolution.MetersToScale(a_Resolution) ;

			TileZoneLetter = 78 ;
			TileZoneNumber = 0 ;
			TileOffsetNorthing = 0 ;
			TileOffsetEasting = 0 ;

			SetTileCoordinate(a_UTMCoordinate, a_Resolution) ;
		}

		//----------------------------------------------------------------------
		/// <summary>
		/// Construct a tile coordinate from TileID.
		/// </summary>
		/// <param name="a_TileID">Tile ID Object</param>
		//----------------------------------------------------------------------
		public TileCoordinate(TileId a_TileID)
		{
			// Theme, Scene and Scale are stored by numeric cast. X and Y must fit 16 bits and
			// Scene must fit a byte, or the casts truncate them.
			TileTypeEnum = (byte) a_TileID.Theme ;
			TileOffsetEasting = (UInt16) a_TileID.X ;
			TileOffsetNorthing = (UInt16) a_TileID.Y ;

			TileZoneLetter = 78 ;
			TileZoneNumber = (byte) a_TileID.Scene ;
			TileResolutionEnum = (byte) a_TileID.Scale ;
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
		/// Initialize a tile coordinate.
		/// </summary>
		//----------------------------------------------------------------------
		public void Initialize()
		{
			TileTypeEnum = 0 ;
			TileResolutionEnum = 0 ;

			TileZoneLetter = 78 ;
			TileZoneNumber = 0 ;
			TileOffsetNorthing = 0 ;
			TileOffsetEasting = 0 ;
		}


		public void SetTileCoordinate(UTM a_UTMCoordinate, int a_ResolutionMeterPerPixel)
		{
			// A tile's ground size is 200 times the meters-per-pixel value. Example: at 4 m per
			// pixel a tile spans 800 m, so northing 4,500,000 gives offset 5625 and easting
			// 500,000 gives 625. The cast drops fractions.
			Double l_TileDimensionX = 200 * a_ResolutionMeterPerPixel ;
			Double l_TileDimensionY = 200 * a_ResolutionMeterPerPixel;

			// Only zone, northing and easting change; type, resolution and zone letter keep their
			// current values.
			TileZoneNumber = a_UTMCoordinate.ZoneNumber ;
			TileOffsetNorthing = (UInt16) (a_UTMCoordinate.Northing / l_TileDimensionY) ;
			TileOffsetEasting = (UInt16) (a_UTMCoordinate.Easting / l_TileDimensionX) ;
		}


		public TileId GetMapPointTileID()
		{
			TileId l_TileId = new TileId() ;

			l_TileId.X = TileOffsetEasting ;
			l_TileId.Y = TileOffsetNorthing ;
			l_TileId.Theme = (Theme) TileTypeEnum ;
			l_TileId.Scene = TileZoneNumber ;
			l_TileId.Scale = ((Scale) TileResolutionEnum) ;

			return l_TileId ;
		}


		//----------------------------------------------------------------------
		/// <summary>
		/// Output current record in string form.
		/// </summary>
		/// <returns>Output as string.</returns>
		//----------------------------------------------------------------------
		public override string ToString()
		{
			// D formats pad but never cut: zone 10, northing 22500 and easting 250 print as
			// Z=10_Y=22500_X=0250. Values wider than the pad print in full.
			return string.Format(
				"T={0,1}_R={1:D2}_L={2}_Z={3:D2}_Y={4:D5}_X={5:D4}",
				TileTypeEnum,
				TileResolution.SclaleToMeters(TileResolutionEnum),
				(char) TileZoneLetter,
				TileZoneNumber,
				TileOffsetNorthing,
				TileOffsetEasting) ;
		}


		//----------------------------------------------------------------------
		/// <summary>
		/// Load from a string.
		/// </summary>
		/// <param name="a_InputString">Source String</param>
		//----------------------------------------------------------------------
		public void FromString(string a_InputString)
		{
			string l_ParsedString ;
			l_ParsedString = StringHelper.GetKeyValue(a_InputString, "T", "=", "_") ;
			TileTypeEnum = Convert.ToByte(l_ParsedString) ;

			l_ParsedString = StringHelper.GetKeyValue(a_InputString, "R", "=", "_") ;
			TileResolutionEnum = (byte) (TileResolution.MetersToScale(Convert.ToInt32(l_ParsedString))) ;

			l_ParsedString = StringHelper.GetKeyValue(a_InputString, "L", "=", "_") ;
			// Only the first character of the L value is kept, and an empty value throws.
			TileZoneLetter = (byte)(l_ParsedString[0]) ;

			l_ParsedString = StringHelper.GetKeyValue(a_InputString, "Z", "=", "_") ;
			TileZoneNumber = Convert.ToByte(l_ParsedString) ;

			l_ParsedString = StringHelper.GetKeyValue(a_InputString, "Y", "=", "_") ;
			TileOffsetNorthing = Convert.ToUInt16(l_ParsedString) ;

			l_ParsedString = StringHelper.GetKeyValue(a_InputString, "X", "=", "_") ;
			TileOffsetEasting = Convert.ToUInt16(l_ParsedString) ;
		}

		//----------------------------------------------------------------------
		/// <summary>
		/// Overload the Equals operator.
		/// </summary>
		/// <param name="a_RHS">Right-hand side tile coordinate.</param>
		/// <returns>True if identical, false otherwise.</returns>
		//----------------------------------------------------------------------
		public override bool Equals(object a_RHS)
		{
			// The argument must be a boxed TileCoordinate; the cast throws for any other type and
			// for null.
			return Equals((TileCoordinate) a_RHS) ;
		}


		//----------------------------------------------------------------------
		/// <summary>
		/// Override the hash method so that we can hash these ommides.
		/// </summary>
		/// <returns>Hash of this Object.</returns>
		//----------------------------------------------------------------------
		public override int GetHashCode()
		{
			// This is the XOR of all six fields, so the hash never exceeds 65535, and swapping
			// northing and easting gives the same hash. Example: letter 78, zone 10, northing 100,
			// easting 200 and the rest 0 give 232.
			return (int)(TileTypeEnum^TileResolutionEnum^TileZoneLetter^TileZoneNumber^TileOffsetNorthing^TileOffsetEasting) ;
		}


		//----------------------------------------------------------------------
		/// <summary>
		/// The packed coordinate read as a single 64-bit value.
		/// </summary>
		//----------------------------------------------------------------------
		public static unsafe implicit operator UInt64(TileCoordinate a_TileCoordinate)
		{
			// Reads the 8 packed bytes in machine byte order, so on little-endian systems
			// TileTypeEnum is the lowest byte. Changing any field offset changes this value.
			return *(UInt64*) &a_TileCoordinate ;
		}


		//----------------------------------------------------------------------
		//----------------------------------------------------------------------
		#endregion
	}
}
