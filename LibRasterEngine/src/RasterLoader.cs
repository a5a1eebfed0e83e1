/*
 * Delegate signatures for loading a raster into a matrix and receiving a loaded float raster.
 */
using LibCore;
using LibPointCollections.CoordinateSystems;
using LibPointCollections.Geo;
using LibCore.Data;
using ICSharpCode.SharpZipLib.Zip;



namespace LibRasterEngine
{
	public delegate void LoadRasterDelegate(RasterInfo a_RasterInfo, GeoMatrixF a_DestMatrix);
	public delegate void RasterLoadedCallback(float[,] a_Raster);
}
