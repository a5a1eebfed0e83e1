using System;
using System.Text;
using System.IO;
using ICSharpCode.SharpZipLib.GZip;


namespace LibRasterEngine
{
  public class GZip
  {
    /// <summary>
    /// Compresses the input shape
    /// If successful compression outputs the number of bytes of the compressed data, -1 if error occurs
    /// NOTE: the output contains 4 extra bytes. the first four bytes are the size of the uncompressed input 
    /// </summary>
    /// <param name="a_Source"></param>
    /// <param name="a_Dest"></param>
    /// <returns></returns>
    public static int Compress(byte[] a_Source, int a_SourceOffset, int a_SourceLength, ref byte[] a_Dest)
    {
      // Output buffer sized at 1.5 times the input length. It is enlarged after compression when the
      // 4-byte prefix, the gzip header and incompressible data do not fit.
      int result = a_SourceLength * 3 / 2;

      if (a_Dest != null && a_Dest.Length < result)
      {
        a_Dest = null;
      }

      if (a_Dest == null)
      {
        a_Dest = new byte[result];
      }

      // The prefix records a_SourceLength, the size of the compressed slice. Decompress trusts
      // this value as the output size.
      byte[] data1Bytes = (BitConverter.GetBytes(a_SourceLength));
      using (MemoryStream msOut = new MemoryStream())
      {
        msOut.Write(data1Bytes, 0, 4);

        using (GZipOutputStream stream1 = new GZipOutputStream(msOut))
        {
          // Keeps msOut open after gzip disposal, so Position can still be read for the byte
          // count.
          stream1.IsStreamOwner = false;
          stream1.Write(a_Source, a_SourceOffset, a_SourceLength);
        }

        // Returned count includes the 4-byte length prefix.
        result = (int)msOut.Position;

        if (a_Dest.Length < result)
        {
          a_Dest = new byte[result];
        }
        Array.Copy(msOut.GetBuffer(), 0, a_Dest, 0, result);
      }

      return result;
    }

    /// <summary>
    /// decompresses the input and outputs the uncompressed byte count
    /// NOTE: the input contains 4 extra bytes. the first four bytes are the size of the uncompressed input 
    /// </summary>
    /// <param name="a_Source"></param>
    /// <param name="a_Dest"></param>
    public static int Decompress(byte[] a_Source, int a_SourceOffset, int a_SourceLength, ref byte[] a_Dest)
    {
      // Returns the declared size. A caller-provided buffer may receive fewer bytes if the stream
      // ends early, and that case is not reported.
      int result = BitConverter.ToInt32(a_Source, a_SourceOffset); // uncompressed size

      if (result < 0)
      {
        throw new InvalidDataException("Invalid uncompressed size in compressed data.");
      }

      if (a_Dest != null && a_Dest.Length < result)
      {
        a_Dest = null;
      }
      
      using (MemoryStream inStream = new MemoryStream(a_Source))
      {
        // Skips the 4-byte length prefix.
        inStream.Seek(a_SourceOffset + 4, SeekOrigin.Begin);
        using (Stream inStram = new GZipInputStream(inStream))
        {
          if (a_Dest == null)
          {
            // the output buffer grows with the data actually decompressed
            a_Dest = ReadDecompressed(inStram, result);
          }
          else
          {
            int totalRead = 0;
            int read;
            while (totalRead < result && (read = inStram.Read(a_Dest, totalRead, result - totalRead)) > 0)
            {
              totalRead += read;
            }
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Grows the output in 80 KB chunks up to a_Length and throws if the stream ends first. No
    /// buffer is preallocated, so a large declared size cannot by itself allocate that much memory.
    /// </summary>
    private static byte[] ReadDecompressed(Stream a_Stream, int a_Length)
    {
      using (MemoryStream outStream = new MemoryStream())
      {
        byte[] chunk = new byte[81920];
        int read;
        while (outStream.Length < a_Length &&
               (read = a_Stream.Read(chunk, 0, (int)Math.Min(chunk.Length, a_Length - outStream.Length))) > 0)
        {
          outStream.Write(chunk, 0, read);
        }

        if (outStream.Length < a_Length)
        {
          throw new InvalidDataException("Compressed data is shorter than its declared uncompressed size.");
        }

        return outStream.ToArray();
      }
    }

  }
}
