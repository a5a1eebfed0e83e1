/*
 * Abstract contract for raster codecs that turn compressed bytes into float grids and write grids
 * out compressed.
 */
using System.IO;

namespace LibRasterEngine
{
    public abstract class BaseRasterCompression
    {
        public abstract float[,] Decompress(float[,] a_Raster, byte[] a_CompressedRaster, int a_DecompressedBufferSize);
        public abstract bool Compress(ref float[,] a_UncompressedRaster, BinaryWriter a_DataWriter);
    }
}
