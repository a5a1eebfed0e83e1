/*
 * Derives a 64-bit check value from bytes: each byte is weighted by its index, divided by 255
 * times the count, and summed as a double, whose raw bit pattern is returned as a long; a null or
 * empty buffer gives 0.
 */
using System ;

using System.Security .Cryptography ;
using LibCore;

namespace LibRCGatewayShared
{
  /// <summary>
  /// Gets a CRC check value from a byte array.
  /// </summary>
  public class GatewayCRC
  {
    public static long CRC64( byte[] a_Buffer, int a_Offset, int a_Count )      
    {
      if ( a_Buffer == null || a_Buffer.Length == 0 )
      {
        return 0;
      }

      double sum = 0 ;
      double denom = 255 * a_Count ;
      for ( int i = 0; i < a_Count; i++ )
      {
        sum += a_Buffer[ i + a_Offset] * i / denom ;
      }

      return BitConverter.DoubleToInt64Bits( sum) ;
    }

    public static long CRC64( byte[] a_Buffer )
    {
      if ( a_Buffer == null || a_Buffer.Length == 0 )
      {
        return 0;
      }

      double sum = 0 ;
      double denom = 255 * a_Buffer.Length ;
      for ( int i = 0; i < a_Buffer.Length; i++ )
      {
        // For {0,255} the divisor is 510 and the sum is 0 + 255*1/510 = 0.5; the byte at index 0
        // always adds zero.
        sum += a_Buffer[ i] * i / denom ;
      }

      return BitConverter.DoubleToInt64Bits( sum) ;
    }

  }
}
