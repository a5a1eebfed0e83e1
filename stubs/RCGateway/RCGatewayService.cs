// Stands in for the RC Gateway server: the remoted IGatewayCommand object, decoding the request and
// encoding the answer with the shared GatewayCompression/GatewayCRC as GatewayHelper does on the client.
using System;
using LibCore;
using LibRCGatewayShared;

namespace RCGateway
{
    public class RCGatewayService : MarshalByRefObject, IGatewayCommand
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public bool Command(String a_Command, CompressionType a_InputObjectCompressionType, byte[] a_InputObject, Int64 a_InputObjectCRC,
                            out CompressionType a_OutputObjectCompressionType, out byte[] a_OutputObject, out Int64 a_OutputObjectCRC, out String a_OutputMessages)
        {
            a_OutputObjectCompressionType = CompressionType.None;
            a_OutputObject = null;
            a_OutputObjectCRC = 0;
            a_OutputMessages = null;

            try
            {
                if (GatewayCRC.CRC64(a_InputObject) != a_InputObjectCRC)
                {
                    a_OutputMessages = "CRC mismatch in the request of " + a_Command;
                    return false;
                }

                object l_Input = (a_InputObject == null) ? null : GatewayCompression.DeCompressGatewayObject(a_InputObjectCompressionType, a_InputObject);
                object l_Output = null;
                string l_Message = null;

                switch (a_Command)
                {
                    case GatewayServices.c_QueryRadios:
                        l_Output = GatewayData.QueryRadios(l_Input as QueryRequest, out l_Message);
                        break;
                    case GatewayServices.c_GetOnlineRadioDatabases:
                        l_Output = GatewayData.GetOnlineRadioDatabases();
                        break;
                    case GatewayServices.c_GetUserArea:
                        l_Output = GatewayData.GetUserArea(l_Input as string, out l_Message);
                        break;
                    case GatewayServices.c_GetContourTable:
                        l_Output = GatewayData.GetContourTable();
                        break;
                    default:
                        l_Message = "Unknown command " + a_Command;
                        break;
                }

                Log.Info("RCGateway " + a_Command + ": " + (l_Message ?? "ok"));
                a_OutputMessages = l_Message;
                if (l_Output == null)
                {
                    return false;
                }

                a_OutputObjectCompressionType = CompressionType.GZip;
                GatewayCompression.CompressGatewayObject(l_Output, ref a_OutputObjectCompressionType, ref a_OutputObject);
                a_OutputObjectCRC = GatewayCRC.CRC64(a_OutputObject);
                return true;
            }
            catch (Exception l_Exception)
            {
                Log.Error("RCGateway " + a_Command + " failed", l_Exception);
                a_OutputMessages = a_Command + " failed: " + l_Exception.Message;
                return false;
            }
        }
    }
}
