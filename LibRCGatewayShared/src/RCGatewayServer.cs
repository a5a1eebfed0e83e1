/*
 * Declares the compression codes and the single remote method of IGatewayCommand. A command name
 * and a typed, CRC-tagged input buffer go in, and a typed, CRC-tagged output buffer plus message
 * text come back.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

using System.Runtime.Remoting;
using System.Security.Policy;
using System.Xml.Serialization;

namespace LibRCGatewayShared
{
    public enum CompressionType
    {
        Unknown     = 0,
        None        = 1,
        QZip        = 2,
        GZip        = 3,
        BZip        = 4,
    }

    public interface IGatewayCommand
    {
        bool Command(String a_Command, CompressionType a_InputObjectCompressionType, byte[] a_InputObject, Int64 a_InputObjectCRC, 
                                        out CompressionType a_OutputObjectCompressionType, out byte[] a_OutputObject, out Int64 a_OutputObjectCRC, out String a_OutputMessages);
    }
}
