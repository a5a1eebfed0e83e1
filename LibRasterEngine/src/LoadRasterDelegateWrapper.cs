/*
 * Bundles a raster description, a load delegate and a destination matrix, so the load can be
 * started later through a method that takes no arguments.
 */
using LibPointCollections.Geo;


namespace LibRasterEngine
{
  internal class LoadRasterDelegateWrapper
  {
    protected volatile RasterInfo m_RasterInfo;
    protected volatile LoadRasterDelegate m_LoadRasterDelegate;
    protected volatile GeoMatrixF m_DestinationMatrix;


    public LoadRasterDelegateWrapper(RasterInfo a_RasterInfo, LoadRasterDelegate a_LoadRasterDelegate,
                                     GeoMatrixF a_DestinationMatrix)
    {
      m_RasterInfo = a_RasterInfo;
      m_LoadRasterDelegate = a_LoadRasterDelegate;
      m_DestinationMatrix = a_DestinationMatrix;
    }

    public void StartLoadingRaster()
    {
      m_LoadRasterDelegate(m_RasterInfo, m_DestinationMatrix);

      // Dropping all three references once the delegate returns lets the raster info and the
      // matrix be collected.
      m_RasterInfo = null;
      m_LoadRasterDelegate = null;
      m_DestinationMatrix = null;
    }
  }
}
