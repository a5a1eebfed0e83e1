/*
 * Makes a deep copy of an object graph. It binary-serializes the object into a memory stream,
 * rewinds the stream, and deserializes a new graph from it, so every type in the graph must be
 * serializable or Serialize throws.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace LibCore.Helpers
{
    public class DuplicateHelper
    {
        public static object Duplicate(object a_OriginalObejct)
        {
            MemoryStream l_MemoryStream = new MemoryStream();
            BinaryFormatter l_BinaryFormatter = new BinaryFormatter();

            l_BinaryFormatter.Serialize(l_MemoryStream, a_OriginalObejct);
            // Without this rewind, Deserialize would start reading at the end of the stream.
            l_MemoryStream.Position = 0; 
            object l_DuplicatedObject;
            l_DuplicatedObject = l_BinaryFormatter.Deserialize(l_MemoryStream);
            l_MemoryStream.Close(); 
            return l_DuplicatedObject;
        }
    }
}
