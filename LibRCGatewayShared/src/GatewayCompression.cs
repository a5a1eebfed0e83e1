/*
 * Serializes an object with BinaryFormatter and optionally compresses it with SharpZipLib GZip or
 * BZip2. Compressed output starts with the original length as a 4-byte integer, and
 * DeCompressGatewayObject reverses the whole process. The compression type is passed by ref
 * because the compressor can downgrade it to None. That happens when the serialized data is under
 * 32 bytes or compression would make it larger. The caller must give the decompressor that final
 * type together with the buffer.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace LibRCGatewayShared
{
    public class GatewayCompression
    {
        /// <summary>
        /// Results come back only through the ref parameters, and on return a_CompressionType names
        /// the format a_OutputObjectBuffer is in. For example, a 20-byte serialized object comes
        /// back unchanged with the type set to None.
        /// </summary>
        public static void CompressGatewayObject(Object a_InputObject, ref CompressionType a_CompressionType, ref byte[] a_OutputObjectBuffer)
        {
            byte[] BufferData = null;
            byte[] BufferCompressed = null;

            int Length;

            //serialize
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter serializer = new BinaryFormatter();

                serializer.Serialize(ms, a_InputObject);
                BufferData = ms.ToArray();
            }

            LibCore.Helpers.FileHelper.WriteBufferToFile(BufferData, "c:\\RCGatewayBuffer.bin", false);

            //return uncompressed
            if (a_CompressionType == CompressionType.None)
            {
                a_OutputObjectBuffer = BufferData;
                return;
            }

            //don't compress if the buffer is already small
            if (BufferData.Length < 32)
            {
                a_CompressionType = CompressionType.None;
                a_OutputObjectBuffer = BufferData;
                return;
            }

            // For a type value other than None, GZip or BZip, a_OutputObjectBuffer is left as the
            // caller passed it.
            if (a_CompressionType == CompressionType.GZip || a_CompressionType == CompressionType.BZip)
            {
                using (MemoryStream ms = new MemoryStream((int)(BufferData.Length * 1.5)))
                {
                    //store the length of the original buffer
                    byte[] Length_Bytes = BitConverter.GetBytes(BufferData.Length);
                    // These 4 bytes hold the uncompressed length in the machine's byte order;
                    // DeCompressGatewayObject reads them back to size its buffer exactly.
                    ms.Write(Length_Bytes, 0, 4);

                    //compress it
                    Stream OutData = null;

                    if (a_CompressionType == CompressionType.GZip)
                    {
                        OutData = new ICSharpCode.SharpZipLib.GZip.GZipOutputStream(ms);
                    }
                    else if (a_CompressionType == CompressionType.BZip)
                    {
                        OutData = new ICSharpCode.SharpZipLib.BZip2.BZip2OutputStream(ms);
                    }

                    if (OutData != null)
                    {
                        OutData.Write(BufferData, 0, BufferData.Length);
                        OutData.Flush();

                        // Position here includes the 4-byte length prefix, so the size check below
                        // compares the full output against the raw serialized data.
                        Length = (int)ms.Position;

                        OutData.Close();

                        //check whether it is bigger than the original
                        if (Length > BufferData.Length)
                        {
                            a_CompressionType = CompressionType.None;
                            a_OutputObjectBuffer = BufferData;
                            return;
                        }

                        BufferCompressed = ms.ToArray();
                    }
                } //using end

                a_OutputObjectBuffer = BufferCompressed;//use the compressed buffer as an output
            }
        }

        /// <summary>
        /// a_CompressionType must be the value CompressGatewayObject left in its ref parameter,
        /// since a downgraded buffer carries no length prefix.
        /// </summary>
        public static Object DeCompressGatewayObject(CompressionType a_CompressionType, byte[] a_CompressedObjectBuffer)
        {
            byte[] BufferData = null;

            if (a_CompressionType == CompressionType.None)
            {
                BufferData = a_CompressedObjectBuffer;
            }
            else if (a_CompressionType == CompressionType.GZip || a_CompressionType == CompressionType.BZip)
            {
                // Depends on the prefix written by the compressor; a buffer shorter than 4 bytes
                // makes BitConverter throw.
                int LengthUncompressed = BitConverter.ToInt32(a_CompressedObjectBuffer, 0);
                BufferData = new byte[LengthUncompressed];

                using (MemoryStream ms = new MemoryStream(a_CompressedObjectBuffer))
                {
                    // Skips the length prefix so the decompressor starts at the first compressed
                    // byte.
                    ms.Seek(4, SeekOrigin.Begin);

                    Stream InData = null;

                    if (a_CompressionType == CompressionType.GZip)
                    {
                        InData = new ICSharpCode.SharpZipLib.GZip.GZipInputStream(ms);
                    }
                    else if (a_CompressionType == CompressionType.BZip)
                    {
                        InData = new ICSharpCode.SharpZipLib.BZip2.BZip2InputStream(ms);
                    }

                    if (InData != null)
                    {
                        //uncompress
                        int offset = 0;
                        int TotalLength = LengthUncompressed;//we know how long the uncompressed array will be.  It is preserved in the first four bytes to avoid buffer growth
                        int ReadLength = TotalLength;
                        int count;

                        // Read may return fewer bytes than asked, so the loop advances offset and
                        // shrinks ReadLength until the stream reports its end, never writing past
                        // the preallocated array.
                        while ((count = InData.Read(BufferData, offset, ReadLength)) > 0)
                        {
                            offset += count;
                            ReadLength -= count;
                        }
                    }
                } //using end
            }

            //deserialize
            Object OutputObject = null;

            // BufferData is still null only for an unrecognised compression type, and then null is
            // returned.
            if (BufferData != null)
            {
                using (MemoryStream ms = new MemoryStream(BufferData))
                {
                    BinaryFormatter serializer = new BinaryFormatter();
                    // The binder decides how type names recorded in the stream are resolved to
                    // types during deserialization.
                    serializer.Binder = new LibCore.Helpers.SerializationTypesBinder();
                    OutputObject = (Object)serializer.Deserialize(ms);
                }
            }

            return OutputObject;
        }

    } //end of class
}
