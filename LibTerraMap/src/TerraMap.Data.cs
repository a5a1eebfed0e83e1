using System ;
using System.IO ;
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
	/// Resolution Range
	/// </summary>
	//----------------------------------------------------------------------
	internal enum ResolutionRangeEnum
	{
		/// <summary>
		/// None is the zero value, so a default-initialized range reads as None.
		/// </summary>
		None,
		Millimiter,
		Meter,
		Kilometer
	}


	//----------------------------------------------------------------------
	/// <summary>
	/// Terra Server Theme Types
	/// </summary>
	//----------------------------------------------------------------------
	public enum TerraTheme
	{
		/// <summary>
		/// Values run 0, 1, 2 in the same order as the web service's Theme enum, so a numeric cast
		/// between the two keeps its meaning. MapImageTypeEnum takes its values from these members,
		/// so reordering them changes both enums.
		/// </summary>
		Photo,
		Topo,
		Relief
	}


	//----------------------------------------------------------------------
	/// <summary>
	/// The type of tile cache to use.
	/// </summary>
	//----------------------------------------------------------------------
	public enum TileCacheType
	{
		/// <summary>
		/// Numbering starts at 1, so a zero (default) value matches neither member and can be told
		/// apart from a chosen cache type.
		/// </summary>
		SingleFile = 1,
		MultipleFiles = 2
	}


	//----------------------------------------------------------------------
	/// <summary>
	/// Resolution types
	/// </summary>
	//----------------------------------------------------------------------
	public enum TerraScale
	{
		//----------------------------------------------------------------------
		/// <summary>
		/// 1-meter per pixel resolution
		/// </summary>
		//----------------------------------------------------------------------
		Scale1m = 10,

		//----------------------------------------------------------------------
		/// <summary>
		/// 2-meter per pixel resolution
		/// </summary>
		//----------------------------------------------------------------------
		Scale2m = 11,

		//----------------------------------------------------------------------
		/// <summary>
		/// 4-meter per pixel resolution
		/// </summary>
		//----------------------------------------------------------------------
		Scale4m = 12,

		//----------------------------------------------------------------------
		/// <summary>
		/// 8-meter per pixel resolution
		/// </summary>
		//----------------------------------------------------------------------
		Scale8m = 13,

		//----------------------------------------------------------------------
		/// <summary>
		/// 16-meter per pixel resolution
		/// </summary>
		//----------------------------------------------------------------------
		Scale16m = 14,

		//----------------------------------------------------------------------
		/// <summary>
		/// 32-meter per pixel resolution
		/// </summary>
		//----------------------------------------------------------------------
		Scale32m = 15,

		//----------------------------------------------------------------------
		/// <summary>
		/// 64-meter per pixel resolution
		/// </summary>
		//----------------------------------------------------------------------
		Scale64m = 16,

		//----------------------------------------------------------------------
		/// <summary>
		/// 128-meter per pixel resolution
		/// </summary>
		//----------------------------------------------------------------------
		Scale128m = 17,

		//----------------------------------------------------------------------
		/// <summary>
		/// 256-meter per pixel resolution
		/// </summary>
		//----------------------------------------------------------------------
		Scale256m = 18,

		//----------------------------------------------------------------------
		/// <summary>
		/// 512-meter per pixel resolution
		/// </summary>
		//----------------------------------------------------------------------
		Scale512m = 19
	} ;



	//----------------------------------------------------------------------
	/// <summary>
	/// Map Image Type
	/// </summary>
	//----------------------------------------------------------------------
	public enum MapImageTypeEnum
	{
		/// <summary>
		/// Each member equals the TerraTheme member of the same name, so a MapImageTypeEnum can be
		/// cast to TerraTheme and back without a lookup table.
		/// </summary>
		Photo = TerraTheme.Photo,
		Topo = TerraTheme.Topo,
		Relief = TerraTheme.Relief
	} ;



	//----------------------------------------------------------------------
	/// <summary>
	/// Delegate type to generate terra map images.
	/// </summary>
	//----------------------------------------------------------------------
	public delegate System.Drawing.Image GenerateTerraImageDelegate(
		CoordinateSystem a_CoordinateSystem,
		MapImageTypeEnum a_ImageType,
		ThreadOperationState a_ThreadOperation) ;


	//----------------------------------------------------------------------
	/// <summary>
	/// Delegate type to download a cell area.
	/// </summary>
	//----------------------------------------------------------------------
	public delegate void DownloadAreaDelegate(
		LatLonBoundingBox a_MapExtent,
		TerraTheme a_Theme,
		TerraScale a_Scale,
		DirectoryInfo a_CacheDirectory,
		string a_CacheFileName,
		ImageFormat a_StorageImageFormat,
		ThreadOperationState a_OperationState) ;


	//----------------------------------------------------------------------
	/// <summary>
	/// Delegate type to download a zone.
	/// </summary>
	//----------------------------------------------------------------------
	public delegate void DownloadZoneDelegate(
		int a_ZoneNumber,
		TerraTheme a_Theme,
		TerraScale a_Scale,
		DirectoryInfo a_CacheDirectory,
		ThreadOperationState a_OperationState) ;
}
