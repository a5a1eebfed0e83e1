/*
 * Packs a block buffer as a 4-byte original length followed by a GZip or BZip2 stream, and unpacks
 * it again. Compress stores the input as is, and rewrites the caller's compression type to None,
 * when compression is off, when the input is under 32 bytes, or when the output would not be
 * smaller; callers must store that updated type with the data. DeCompress reads the length header
 * to size its output buffer.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.BZip2;


namespace LibPopulationEngine
{
    public class PopulationCompression
    {
        public static void Compress(byte[] a_InputBuffer, ref CompressionType a_CompressionType, out byte[] a_OutputCompressedBuffer)
        {
            if (a_CompressionType == CompressionType.None)
            {
                a_OutputCompressedBuffer = a_InputBuffer;
                return;
            }

            // Too small buffer to bother compressing
            if (a_InputBuffer.Length < 32)
            {
                a_CompressionType = CompressionType.None;
                a_OutputCompressedBuffer = a_InputBuffer;
                return;
            }

            a_OutputCompressedBuffer = null;
            if (a_CompressionType == CompressionType.GZip ||
                a_CompressionType == CompressionType.BZip)
            {
                using (MemoryStream outputStream = new MemoryStream(a_InputBuffer.Length * 3 / 2))
                {
                    {
                        // The original length goes first, in BitConverter's platform byte order,
                        // so DeCompress can allocate the output before inflating.
                        byte[] bytes = BitConverter.GetBytes(a_InputBuffer.Length);
                        outputStream.Write(bytes, 0, 4);

                        Stream inputStream = null;
                        if (a_CompressionType == CompressionType.GZip)
                        {
                            inputStream = new GZipOutputStream(outputStream);
                        }
                        else
                        {
                            inputStream = new BZip2OutputStream(outputStream);
                        }
                        inputStream.Write(a_InputBuffer, 0, a_InputBuffer.Length);
                        inputStream.Flush();
                        // The position includes the 4-byte header, so a 100-byte input that
                        // reaches position 100 counts as no gain and falls back to None.
                        int iPosition = (int)outputStream.Position;
                        inputStream.Close();


                        if (iPosition >= a_InputBuffer.Length)
                        {
                            a_CompressionType = CompressionType.None;
                            a_OutputCompressedBuffer = a_InputBuffer;
                            return;
                        }
                        else
                        {
                            a_OutputCompressedBuffer = outputStream.ToArray();
                        }

                    }

                }
            }


        }

        public static void DeCompress(CompressionType a_CompressionType, byte[] a_CompressedBuffer, ref byte[] a_DecompressedBuffer, out int a_DecompressedDatSize)
        {
            // Both outputs are reset first, so a type other than None, GZip or BZip returns a null
            // buffer and a size of 0.
            a_DecompressedBuffer = null;
            a_DecompressedDatSize = 0;

            if (a_CompressionType == CompressionType.None)
            {
                a_DecompressedBuffer = a_CompressedBuffer;
                a_DecompressedDatSize = a_CompressedBuffer.Length;
                return;
            }



            if (a_CompressionType == CompressionType.GZip ||
                a_CompressionType == CompressionType.BZip)
            {
                // This reads back the length header written by Compress; the compressed stream
                // starts after it, hence the seek to offset 4.
                int iDecompressedSize = BitConverter.ToInt32(a_CompressedBuffer, 0);
                if (a_DecompressedBuffer == null || iDecompressedSize > a_DecompressedBuffer.Length)
                {
                    a_DecompressedBuffer = new byte[iDecompressedSize];
                }

                using (MemoryStream outputStream = new MemoryStream(a_CompressedBuffer))
                {
                    outputStream.Seek(4, SeekOrigin.Begin);
                    Stream inputStream = null;
                    if (a_CompressionType == CompressionType.GZip)
                    {
                        inputStream = new GZipInputStream(outputStream);
                    }
                    else if (a_CompressionType == CompressionType.BZip)
                    {
                        inputStream = new BZip2InputStream(outputStream);
                    }

                    if (inputStream != null)
                    {
                        int iCopiedSize = 0;
                        int iLeftToCopy = iDecompressedSize;
                        int iCopy;
                        // Read may return fewer bytes than asked for, so the loop keeps filling
                        // from the current offset until the stream returns 0 or nothing is left to
                        // copy.
                        while ((iCopy = inputStream.Read(a_DecompressedBuffer, iCopiedSize, iLeftToCopy)) > 0)
                        {
                            iCopiedSize += iCopy;
                            iLeftToCopy -= iCopy;
                        }
                    }

                }
                // The reported size is the header value, not the count of bytes actually read.
                a_DecompressedDatSize = iDecompressedSize;
            }
        }

    }

    /// <summary>
    /// AppendBlock writes these numeric values as one byte per block and LoadBlock casts them back,
    /// so existing data files depend on them staying unchanged.
    /// </summary>
    public enum CompressionType { Unknown = 0, None = 1, QZip = 2, GZip = 3, BZip = 4 };

}
