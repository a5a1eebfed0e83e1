using System;
using System.Runtime.InteropServices;

namespace LibRasterEngine
{
    public class Bzip2
    {
        [DllImport("libbz2.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe int BZ2_bzBuffToBuffDecompress(byte* dest, uint* destLen, byte* source, uint sourceLen, int small, int verbosity);
        [DllImport("libbz2.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe int BZ2_bzBuffToBuffCompress(byte* dest, uint* destLen, byte* source, uint sourceLen, int blockSize100k, int verbosity, int workFactor);

        /// <summary>
        /// Compresses with 500 k blocks, no verbose output and the default work factor; returns the
        /// libbz2 status code, and the output is trimmed to the real compressed length.
        /// </summary>
        public static unsafe int Compress(byte[] a_Source, ref byte[] a_Dest)
        {
            int l_Result = 0;
            // Reserves twice the input size plus 600 bytes, which covers the growth bzip2 allows
            // for data that does not compress, including its fixed stream overhead.
            uint l_RealDestLength = (UInt32)(a_Source.Length * 2.0) + 600;
            a_Dest = new byte[l_RealDestLength];

            fixed (byte* l_Dest = a_Dest)
            {
                fixed (byte* l_Source = a_Source)
                {
                    l_Result = BZ2_bzBuffToBuffCompress(l_Dest, &l_RealDestLength, l_Source, (UInt32)a_Source.Length, 5, 0, 0);
                }
            }

            //Result memory block
            byte[] l_Ret = new byte[l_RealDestLength];
            // The native call updated l_RealDestLength to the bytes actually written, so only
            // those are kept.
            System.Array.Copy(a_Dest, l_Ret, l_RealDestLength);
            a_Dest = l_Ret;

            return l_Result;
        }

        /// <summary>
        /// Note that last parameter l_DecompressedSize shall be initialized with the original uncompressed data size!
        /// </summary>
        public static unsafe int Decompress(byte[] a_Source, ref byte[] a_Dest, UInt32 l_DecompressedSize)
        {
            int l_Result = 0;
            uint l_RealDestLength = l_DecompressedSize;

            // In order to innovate in this area and make it more performant, we resize once the memory
            if (a_Dest == null || a_Dest.Length < l_DecompressedSize)
                a_Dest = new byte[l_DecompressedSize];

            fixed (byte* l_Dest = a_Dest)
            {
                fixed (byte* l_Source = a_Source)
                {
                    l_Result = BZ2_bzBuffToBuffDecompress(l_Dest, &l_RealDestLength, l_Source, (UInt32)a_Source.Length, 0, 0);
                }
            }
            return l_Result;
        }

        /// <summary>
        /// Same as Decompress but returns the number of bytes written, not the status; on failure the negative libbz2 status is returned.
        /// </summary>
        public static unsafe int DecompressBZ2(byte[] a_Source, ref byte[] a_Dest, UInt32 l_DecompressedSize)
        {
            uint l_RealDestLength = l_DecompressedSize;
            int l_Result = 0;

            // In order to innovate in this area and make it more performant, we resize once the memory
            if (a_Dest == null || a_Dest.Length < l_DecompressedSize)
                a_Dest = new byte[l_DecompressedSize];

            fixed (byte* l_Dest = a_Dest)
            {
                fixed (byte* l_Source = a_Source)
                {
                    l_Result = BZ2_bzBuffToBuffDecompress(l_Dest, &l_RealDestLength, l_Source, (UInt32)a_Source.Length, 0, 0);
                }
            }

            if (l_Result != 0)
                return l_Result;

            return (int)l_RealDestLength;
        }
    }
}
