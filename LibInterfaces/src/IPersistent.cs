/*
 * Contract for writing and restoring state through the SerializationInfo and StreamingContext pair
 * used by .NET serialization.
 */
using System.Runtime.Serialization;

namespace LibInterfaces
{
	public interface IPersistent
	{
		void Serialize(SerializationInfo a_SerializationInfo, StreamingContext a_StreamingContext);
		void Deserialize(SerializationInfo a_SerializationInfo, StreamingContext a_StreamingContext);
	}
}
