using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace LibCore
{
	/// <summary>
	/// Typed reading of the fields of a <see cref="SerializationInfo"/> in a deserialization
	/// constructor. Like SerializationInfo, reading a missing field throws SerializationException.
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

		public object Get(string a_Name) { return m_Info.GetValue(a_Name, typeof(object)); }
		public bool GetBool(string a_Name) { return m_Info.GetBoolean(a_Name); }
		public int GetInt32(string a_Name) { return m_Info.GetInt32(a_Name); }
		public uint GetUInt32(string a_Name) { return m_Info.GetUInt32(a_Name); }
		public float GetFloat(string a_Name) { return m_Info.GetSingle(a_Name); }
		public double GetDouble(string a_Name) { return m_Info.GetDouble(a_Name); }
		public string GetString(string a_Name) { return m_Info.GetString(a_Name); }
		public Color GetColor(string a_Name) { return (Color)m_Info.GetValue(a_Name, typeof(Color)); }
	}
}
