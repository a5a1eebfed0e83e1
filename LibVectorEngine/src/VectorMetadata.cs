using System;
using System.Collections;

using LibGeotools.Data;

namespace LibVectorEngine
{
	/// <summary>
	/// Holds one dBase record for a geometry and the index of the field used as its label.
	/// </summary>
	public class VectorMetadata
	{
		protected ArrayList m_Metadata;
		protected DbaseFileHeader m_DbaseFileHeader;
		protected int m_LabelIndex=-1;

		public string Label
		{
			get
			{
				// An index of -1 means no label field, which gives an empty label. A non-string
				// value gives null through the as cast.
				if (m_LabelIndex != -1)
				{
					return m_Metadata[m_LabelIndex] as string;
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// Default constructor for Vector Metadata.
		/// Takes in a_Metadata, a_DbaseFileHeader, and a string that represents the name of the DataSource.
		/// </summary>
		public VectorMetadata(ArrayList a_Metadata, DbaseFileHeader a_DbaseFileHeader, string a_DataSourceName)
		{
			m_Metadata = a_Metadata;
			m_DbaseFileHeader = a_DbaseFileHeader;

			m_LabelIndex = GetLabelIndex(a_DataSourceName);
		}

		/// <summary>
		/// Creates Vector Metadata with an explicitly given index of the label field.
		/// </summary>
		public VectorMetadata(ArrayList a_Metadata, DbaseFileHeader a_DbaseFileHeader, int a_LabelIndex)
		{
			m_Metadata = a_Metadata;
			m_DbaseFileHeader = a_DbaseFileHeader;
			m_LabelIndex = a_LabelIndex;
		}

		/// <summary>
		/// Given a string, it looks through dbase header to see if a field with similar name exists.
		/// Returns -1 if no string field with a matching name is found.
		/// </summary>
		protected int GetLabelIndex(string a_PossibleName)
		{
			// Determine which field to pick to use to write the label
			for(int i=0; i<m_DbaseFileHeader.NumFields; i++)
			{
				LibGeotools.Data.DbaseFieldDescriptor descriptor = m_DbaseFileHeader.Fields[i];
				if (descriptor.Type == typeof(System.String))
				{
					// These are just some guesses on what would be a likely nmame for a label.
					if (string.Compare(descriptor.Name, "name", true) == 0)
						return i;
					else if (string.Compare(descriptor.Name, a_PossibleName, true) == 0)
					{
						return i;
					}
					else if (LibCore.Helpers.StringHelper.CompareWithoutSuffix(descriptor.Name, a_PossibleName))
					{
						return i;
					}
				}
			}
			return -1;
		}
	}
}
