/*
 * Returns the first 12 bytes that CPUInfoCYRETIX.GetCPUInfo writes into a 20-byte buffer, decoded
 * as ASCII text.
 */
using LibCore_CYRETIX;

using System.Text;

namespace LibCore
{
    public class CPUInfo
    {
        unsafe public static string GetCPUVendor()
        {
            string retVal = null;

            byte[] buff = new byte[20];
            lock (buff)
            {
                // The buffer is pinned so the native call gets a fixed address while it writes.
                fixed (byte* pBuff = buff)
                {
                    CPUInfoCYRETIX.GetCPUInfo(pBuff);
                }

                ASCIIEncoding encoding = new ASCIIEncoding();
                retVal = encoding.GetString(buff, 0, 12);
            }

            return retVal;
        }
    }
}
