/*
 * Mirrors the CAT file header byte for byte: a 70-byte text field followed by ten single-byte
 * fields in declaration order. ReadHeader rewinds the stream and fills a copy of Empty from it.
 * HeaderString turns the fixed buffer into a string.
 */
using System.Runtime.InteropServices;
using System.IO;

using LibCore.Helpers;


namespace LibRasterEngine.CATFile
{
  [StructLayout(LayoutKind.Sequential)]
  unsafe public struct CATFileHeader
  {
    unsafe public fixed byte m_HeaderString[70];
    public byte HeaderDelimiter;
    public byte AddressLength;
    public byte BlockResolutionInMin;
    public byte IncMinLat;
    public byte IncMinLon;
    public byte IncMaxLat;
    public byte IncMaxLon;
    public byte DeadZoneFlag;
    public byte MinMaxLatLonSigns;
    public byte FormatIndicator;

    public static readonly CATFileHeader Empty;

    #region properties

    private const int C_CAT_FILE_HEADER_STRING_MAX_LEN = 70;
    public string HeaderString
    {
      get
      {
        fixed (byte* strPtr = m_HeaderString)
        {
          return StringHelper.MarshalToString(strPtr);
        }
      }
    }
    #endregion
    #region static methods
    /// <summary>
    /// The marshalled size is 80 bytes: 70 text bytes plus ten byte fields, with no padding between
    /// them.
    /// </summary>
    public static int StructureSize = Marshal.SizeOf(typeof(CATFileHeader));

    public static CATFileHeader ReadHeader(Stream a_Stream)
    {
      a_Stream.Position = 0;

      CATFileHeader result = CATFileHeader.Empty;
      BinaryFileHelper.ReadStructure<CATFileHeader>(a_Stream, ref result);

      return result;
    }
    #endregion
  }
}
