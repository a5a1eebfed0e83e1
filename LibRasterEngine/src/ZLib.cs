using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip.Compression;

namespace LibRasterEngine
{
	/// <summary>
	/// zlib's compress and uncompress (RFC 1950 streams) over SharpZipLib's Deflater and Inflater.
	/// a_DestLen gives the room in a_Dest and returns the number of bytes written; the result is
	/// zlib's status code.
	/// </summary>
	public class ZLib
	{
		public const int Z_OK = 0;
		public const int Z_DATA_ERROR = -3;
		public const int Z_BUF_ERROR = -5;

		public static int compress(byte[] a_Dest, ref int a_DestLen, byte[] a_Source, int a_SourceLen)
		{
			Deflater l_Deflater = new Deflater(Deflater.DEFAULT_COMPRESSION, false);
			l_Deflater.SetInput(a_Source, 0, a_SourceLen);
			l_Deflater.Finish();

			int l_Length = 0;
			while (!l_Deflater.IsFinished && l_Length < a_DestLen)
			{
				l_Length += l_Deflater.Deflate(a_Dest, l_Length, a_DestLen - l_Length);
			}
			if (!l_Deflater.IsFinished)
			{
				return Z_BUF_ERROR;
			}
			a_DestLen = l_Length;
			return Z_OK;
		}

		public static int uncompress(byte[] a_Dest, ref int a_DestLen, byte[] a_Source, int a_SourceLen)
		{
			Inflater l_Inflater = new Inflater(false);
			l_Inflater.SetInput(a_Source, 0, a_SourceLen);

			int l_Length = 0;
			try
			{
				while (!l_Inflater.IsFinished && l_Length < a_DestLen)
				{
					int l_Read = l_Inflater.Inflate(a_Dest, l_Length, a_DestLen - l_Length);
					if (l_Read == 0 && (l_Inflater.IsNeedingInput || l_Inflater.IsNeedingDictionary))
					{
						return Z_DATA_ERROR;
					}
					l_Length += l_Read;
				}
			}
			catch (SharpZipBaseException)
			{
				return Z_DATA_ERROR;
			}
			if (!l_Inflater.IsFinished)
			{
				return Z_BUF_ERROR;
			}
			a_DestLen = l_Length;
			return Z_OK;
		}
	}
}
