// Stands in for LibGeotools (the maker's renamed GeoTools.NET geometry library): hands the work on to NetTopologySuite.
using System;
using System.Collections;
using NetTopologySuite.IO.Esri.Dbf;
using NetTopologySuite.IO.Esri.Dbf.Fields;

namespace LibGeotools.Data
{
	/// <summary>
	/// Reads a dBase (.dbf) file: its header, and its records one ArrayList of field values each.
	/// </summary>
	public class DbaseFileReader : IEnumerable
	{
		private readonly string m_Filename;

		public DbaseFileReader(string a_Filename)
		{
			m_Filename = a_Filename;
		}

		public DbaseFileHeader GetHeader()
		{
			using (DbfReader reader = new DbfReader(m_Filename))
			{
				DbaseFieldDescriptor[] fields = new DbaseFieldDescriptor[reader.Fields.Count];
				for (int i = 0; i < fields.Length; i++)
					fields[i] = new DbaseFieldDescriptor(reader.Fields[i]);
				return new DbaseFileHeader(reader.RecordCount, fields);
			}
		}

		public IEnumerator GetEnumerator()
		{
			using (DbfReader reader = new DbfReader(m_Filename))
			{
				while (reader.Read())
				{
					ArrayList record = new ArrayList(reader.Fields.Count);
					foreach (DbfField field in reader.Fields)
						record.Add(field.Value);
					yield return record;
				}
			}
		}
	}

	public class DbaseFileHeader
	{
		private readonly int m_NumRecords;
		private readonly DbaseFieldDescriptor[] m_Fields;

		internal DbaseFileHeader(int a_NumRecords, DbaseFieldDescriptor[] a_Fields)
		{
			m_NumRecords = a_NumRecords;
			m_Fields = a_Fields;
		}

		public int NumRecords { get { return m_NumRecords; } }
		public int NumFields { get { return m_Fields.Length; } }
		public DbaseFieldDescriptor[] Fields { get { return m_Fields; } }
	}

	public class DbaseFieldDescriptor
	{
		private readonly string m_Name;
		private readonly Type m_Type;

		internal DbaseFieldDescriptor(DbfField a_Field)
		{
			m_Name = a_Field.Name;
			switch (a_Field.FieldType)
			{
				case DbfType.Character: m_Type = typeof(string); break;
				case DbfType.Date: m_Type = typeof(DateTime); break;
				case DbfType.Logical: m_Type = typeof(bool); break;
				default: m_Type = typeof(double); break;
			}
		}

		public string Name { get { return m_Name; } }
		/// <summary>The .NET type of the field (numbers as double).</summary>
		public Type Type { get { return m_Type; } }
	}
}
