using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace LibCore
{
	/// <summary>
	/// Typed reading of the fields of a <see cref="SerializationInfo"/> in a deserialization
	/// constructor. A field the stream does not hold reads as the type's default (null, 0, false),
	/// so older streams and fields no longer written still load.
	/// </summary>
	public class SerializationData
	{
		private readonly SerializationInfo m_Info;

		public SerializationData(SerializationInfo a_Info)
		{
			m_Info = a_Info;
		}

		public bool IsFieldAvailable(string a_Name)
		{
			foreach (SerializationEntry entry in m_Info)
			{
				if (entry.Name == a_Name) return true;
			}
			return false;
		}

		public object Get(string a_Name) { return IsFieldAvailable(a_Name) ? m_Info.GetValue(a_Name, typeof(object)) : null; }
		public bool GetBool(string a_Name) { return IsFieldAvailable(a_Name) && m_Info.GetBoolean(a_Name); }
		public int GetInt32(string a_Name) { return IsFieldAvailable(a_Name) ? m_Info.GetInt32(a_Name) : 0; }
		public uint GetUInt32(string a_Name) { return IsFieldAvailable(a_Name) ? m_Info.GetUInt32(a_Name) : 0; }
		public float GetFloat(string a_Name) { return IsFieldAvailable(a_Name) ? m_Info.GetSingle(a_Name) : 0; }
		public double GetDouble(string a_Name) { return IsFieldAvailable(a_Name) ? m_Info.GetDouble(a_Name) : 0; }
		public string GetString(string a_Name) { return IsFieldAvailable(a_Name) ? m_Info.GetString(a_Name) : null; }
		public Color GetColor(string a_Name) { return IsFieldAvailable(a_Name) ? (Color)m_Info.GetValue(a_Name, typeof(Color)) : Color.Empty; }
	}
}
