/*
 * Reads a text descriptor file of key=value entries and turns it into the data-file path,
 * data-source name and drawing style of one vector data set. The constructor returns early at the
 * first missing piece and logs an error, so IsDataAvailable stays false unless every step
 * succeeds. VectorDataManager checks that flag before it registers anything.
 */
using System;
using System.Drawing;

using LibCore;
using LibCore.Helpers;
using LibCore.Graphics;

namespace LibVectorEngine
{
	[System.ComponentModel.TypeConverter(typeof(PropertyGridSorter))]
	public class VectorDataDescriptor
	{
		//-------------------------------------------------------------------------------------
		#region Properties

		private bool m_IsDataAvailable = false;
		public bool IsDataAvailable
		{
			get
			{
				return m_IsDataAvailable;
			}

			set
			{
				m_IsDataAvailable = value;
			}
		}

		private string m_VectorFullFileName;
		public string VectorFullFileName
		{
			get
			{
				return m_VectorFullFileName;
			}

			set
			{
				m_VectorFullFileName = value;
			}
		}

		private string m_DataSourceName;
		public string DataSourceName
		{
			get
			{
				return m_DataSourceName;
			}

			set
			{
				m_DataSourceName = value;
			}
		}


		private DrawingStyle m_DrawingStyle;
		public DrawingStyle DrawingStyle
		{
			get
			{
				return m_DrawingStyle;
			}

			set
			{
				m_DrawingStyle = value;
			}
		}
		#endregion // Properties

		//-------------------------------------------------------------------------------------
		#region Constructor

		public VectorDataDescriptor(string a_FullFileName)
		{
			string V_TxtString = null;
			if(FileHelper.IsExisting(a_FullFileName))
			{
				V_TxtString = StringHelper.ReadFromFile(a_FullFileName);
			}

			// A missing descriptor and an empty one both end here, so no fields are filled.
			if (string.IsNullOrEmpty(V_TxtString))
			{
				Log.Error("Vector data descriptor " + a_FullFileName + " does not exist.");
				return;
			}

			// Entries are split on "=" between key and value and on CRLF between entries.
			string V_VectorFullFileName =
				StringHelper.GetKeyValue(V_TxtString, "DataFile", "=", "\r\n");

			if (!string.IsNullOrEmpty(V_VectorFullFileName))
			{
				// A leading "." marks a path relative to the descriptor's folder. For example,
				// with DataFile=.\roads in C:\vec\a.vec, the "." is dropped and "\roads" is joined
				// to C:\vec.
				if (V_VectorFullFileName.StartsWith("."))
				{
					string V_Folder = System.IO.Path.GetDirectoryName(a_FullFileName);
					V_VectorFullFileName = FileHelper.FullFileName(V_Folder, V_VectorFullFileName.Substring(1));
				}
            }

            // The path is stored before the existence check, so a failed descriptor still reports
            // which data file it looked for.
            m_VectorFullFileName = V_VectorFullFileName;
            if (!LibCore.Helpers.FileHelper.IsExisting(m_VectorFullFileName))
            {
                Log.Error("Vector data file " + m_VectorFullFileName + " does not exist.");
                return;
            }

			m_DataSourceName =
				StringHelper.GetKeyValue(V_TxtString, "DataSourceName", "=", "\r\n");

			if (string.IsNullOrEmpty(m_DataSourceName))
			{
				Log.Error("Vector Data Source name in " + m_VectorFullFileName + " is missing.");
				return;
			}

			Color V_DefaultColor = Color.FromArgb(255, 255, 0, 0);
            Color V_PointColor = Color.Brown;

			m_DrawingStyle = new DrawingStyle(V_DefaultColor);
            m_DrawingStyle = new DrawingStyle(V_PointColor);
			// The pen is two units wide and, like Color, uses the opaque red default. This
			// overrides the colour given to the DrawingStyle constructor.
			m_DrawingStyle.Pen = new Pen(V_DefaultColor, 2);
			m_DrawingStyle.Font = new Font("Tahoma", 8);
			m_DrawingStyle.Color = V_DefaultColor;

			// Set only here, after the data file and the source name have both been found.
			m_IsDataAvailable = true;
		}
		#endregion // Constructor
	}
}
