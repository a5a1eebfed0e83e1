/*
 * Makes one remote gateway call. It compresses the input, gets a remoting proxy for
 * IGatewayCommand at the given address, sends the command along with a CRC64 of the input buffer,
 * and decompresses the reply. Any exception, or a null proxy, ends in the fallback message and a
 * logged error, and the method returns null.
 */
using System;

namespace LibRCGatewayShared
{
    public static class GatewayHelper
    {

        /// <summary>
        /// Returns null both when the call fails and when the gateway answers with a false result.
        /// In the second case a_OutputMessages holds the gateway's log text.
        /// </summary>
        public static Object CallRemoteFunction(String a_GatewayAddress, String a_Command, Object a_InputObject, out string a_OutputMessages)
        {
            a_OutputMessages = null;

            try
            {
                LibCore.Log.Info("Gateway address: " + a_GatewayAddress);

                if (string.IsNullOrEmpty(a_GatewayAddress))
                {
                    a_OutputMessages = "Invalid Gateway Address";
                    return null;
                }

                //compress the data

                CompressionType InObjTyp = CompressionType.None;
                byte[] InObjBuff = null;

                if (a_InputObject != null)
                {
                    // GZip is only requested here; CompressGatewayObject may change InObjTyp to
                    // None, and the changed value is the one sent.
                    InObjTyp = CompressionType.GZip;
                    GatewayCompression.CompressGatewayObject(a_InputObject, ref InObjTyp, ref InObjBuff);
                }

                //open the connection

                Object OutputObject = null;

                {
                    // Activator.GetObject only builds a proxy and does not connect, so an
                    // unreachable gateway shows up as an exception from Command, which the catch
                    // below handles.
                    IGatewayCommand Gwy = (IGatewayCommand)Activator.GetObject(typeof(IGatewayCommand), a_GatewayAddress);

                    if (Gwy != null)
                    {
                        CompressionType OutObjTyp;
                        byte[] OutObjBuf;
                        long OutObjCRC;
                        string OutLog;

                        //make the call
                        bool RetVal = Gwy.Command(a_Command, InObjTyp, InObjBuff, GatewayCRC.CRC64(InObjBuff), out OutObjTyp, out OutObjBuf, out OutObjCRC, out OutLog);

                        if (RetVal == true)
                        {
                            //uncompress

                            OutputObject = GatewayCompression.DeCompressGatewayObject(OutObjTyp, OutObjBuf);
                        }
                        
                        // Set whether or not the call succeeded, so the caller gets the gateway's
                        // messages even when the returned object is null.
                        a_OutputMessages = OutLog;

                        return OutputObject;
                    }

                }

            }
            catch (Exception)
            {
            }

            a_OutputMessages = "Cannot communicate with the Gateway " + a_GatewayAddress;
            LibCore.Log.Error("Error in GatewayHelper.CallRemoteFunction("+a_GatewayAddress+",...)");
            return null;
        } //end


    } //end
}
