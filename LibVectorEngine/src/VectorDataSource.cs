using System;
using System.IO;

using LibCore.Data;
using LibCore.Units;
using LibCore.Graphics;

namespace LibVectorEngine
{
	#region VectorDataSource Class

	public class VectorDataSource : DataSource
	{
		#region Constants
		protected const string m_ShapefileExtension = ".shp";
		protected const string m_DBaseExtension = ".dbf";
		#endregion // Constants

		#region Private Variables
		/// <summary>
		/// Shapefile info, could be null if vector source is not shapefile.
		/// </summary>
		protected FileInfo m_ShapefileInfo;
		/// <summary>
		/// Shapefile attribute file info, could be null if vector source is not shapefile, or
		/// there is no DBase file.
		/// </summary>
		protected FileInfo m_DBaseFileInfo;
		/// <summary>
		/// Vector Data access class to handle loading and querying vector data.
		/// </summary>
		private VectorDataAccessor m_VectorDataAccessor;
		#endregion // Private Variables

		#region Public Properties
		/// <summary>
		/// Gets or Sets Vector Source.
		/// </summary>
		public string VectorSource
		{
			get
			{
				return this["VectorSource"];
			}
			set
			{
				this["VectorSource"] = value;
			}
		}
		public string TableName
		{
			get
			{
				return this["TableName"];
			}
			set
			{
				this["TableName"] = value;
			}
		}
		public string GeometryColumnName
		{
			get
			{
				return this["GeometryColumnName"];
			}
			set
			{
				this["GeometryColumnName"] = value;
			}
		}
		/// <summary>
		/// Gets or Sets Minimum Resolution, in Km/cm, to show labels for this Vector Source.
		/// </summary>
		public Kilometer MinResolutionForLabels
		{
			get
			{
				return Kilometer.Parse(this["MinResolutionForLabels"]);
			}
			set
			{
				this["MinResolutionForLabels"] = value.ToString();
			}
		}
		/// <summary>
		/// Gets or Sets Maximum Resolutions, in Km/cm, to show labels for this Vector Source.
		/// </summary>
		public Kilometer MaxResolutionForLabels
		{
			get
			{
				return Kilometer.Parse(this["MaxResolutionForLabels"]);
			}
			set
			{
				this["MaxResolutionForLabels"] = value.ToString();
			}
		}
		/// <summary>
		/// Gets or Sets Minimum Resolution, in Km/cm, to draw vector data from this Vector Source.
		/// </summary>
		public Kilometer MinResolutionForDrawing
		{
			get
			{
				return Kilometer.Parse(this["MinResolutionForDrawing"]);
			}
			set
			{
				this["MinResolutionForDrawing"] = value.ToString();
			}
		}
		/// <summary>
		/// Gets or Sets Maximum Resolution, in Km/cm, to to draw vector data from this Vector Source.
		/// </summary>
		public Kilometer MaxResolutionForDrawing
		{
			get
			{
				return Kilometer.Parse(this["MaxResolutionForDrawing"]);
			}
			set
			{
				this["MaxResolutionForDrawing"] = value.ToString();
			}
		}
		#endregion // Public Properties

		#region Protected Properties
		/// <summary>
		/// Returns true of vector source refers to a Shapefile.
		/// </summary>
		internal bool IsShapefile
		{
			get
			{
				if (m_ShapefileInfo == null)
				{
					return false;
				}
				return m_ShapefileInfo.Exists;
			}
		}
		/// <summary>
		/// Returns FileInfo of the Shapfile current instance of Vector Source maps to.
		/// </summary>
		internal FileInfo ShapefileInfo
		{
			get
			{
				return m_ShapefileInfo;
			}
		}
		/// <summary>
		/// Returns true if the Vector Source points to a Shapefile and has a DBase file associated with it.
		/// </summary>
		internal bool HasDBaseFile
		{
			get
			{
				if (m_DBaseFileInfo == null)
				{
					return false;
				}
				return m_DBaseFileInfo.Exists;
			}
		}
		/// <summary>
		/// Returns FileInfo of the DBase File associated with the current instance of Vector Source
		/// points to a Shapefile.
		/// </summary>
		internal FileInfo DBaseFileInfo
		{
			get
			{
				return m_DBaseFileInfo;
			}
		}
		/// <summary>
		/// Returns true if the Vector Source points to a PostGIS Database.
		/// </summary>
		internal bool IsDatabaseConnection
		{
			get
			{
				// A source counts as a database only when both the table and the geometry column
				// are set. The first constructor leaves them unset.
				return this.TableName != null && this.GeometryColumnName != null;
			}
		}
		/// <summary>
		/// Vector Data Acessor instance ot use to load and query vector data for the current Vector Data Source.
		/// </summary>
		internal VectorDataAccessor VectorDataAccessor
		{
			get
			{
				// Lazily creates the accessor on first use, which loads the whole shapefile then.
				// It is not thread-safe.
				if (m_VectorDataAccessor == null)
				{
					m_VectorDataAccessor = new VectorDataAccessor(this);
				}
				return m_VectorDataAccessor;
			}
		}
		#endregion // Protected Properties

		#region Construction
		public VectorDataSource(string a_NodeName, string a_Name, string a_VectorSource, Kilometer a_MinResolutionForLabels, Kilometer a_MaxResolutionForLabels, Kilometer a_MinResolutionForDrawing, Kilometer a_MaxResolutionForDrawing, DrawingStyle a_DrawingStyle) 
			: base(a_NodeName, a_DrawingStyle)
		{
			this.Name = a_Name;
			VectorSource = a_VectorSource;
			MinResolutionForLabels = a_MinResolutionForLabels;
			MaxResolutionForLabels = a_MaxResolutionForLabels;
			MinResolutionForDrawing = a_MinResolutionForDrawing;
			MaxResolutionForDrawing = a_MaxResolutionForDrawing;
			Initalize();
		}
		/// <summary>
		/// This overload does not call Initalize, so no shapefile info is set, and database
		/// settings decide the access path.
		/// </summary>
		public VectorDataSource(string a_NodeName, string a_Name, string a_VectorSource, string a_TableName, string a_GeometryColumnName, Kilometer a_MinResolutionForLabels, Kilometer a_MaxResolutionForLabels, Kilometer a_MinResolutionForDrawing, Kilometer a_MaxResolutionForDrawing, DrawingStyle a_DrawingStyle) 
			: base(a_NodeName, a_DrawingStyle)
		{
			this.Name = a_Name;
			VectorSource = a_VectorSource;
			TableName = a_TableName;
			GeometryColumnName = a_GeometryColumnName;
			MinResolutionForLabels = a_MinResolutionForLabels;
			MaxResolutionForLabels = a_MaxResolutionForLabels;
			MinResolutionForDrawing = a_MinResolutionForDrawing;
			MaxResolutionForDrawing = a_MaxResolutionForDrawing;
		}

		public VectorDataSource(DataSource a_DataSource) : base(a_DataSource.NodeName)
		{
			CopyDataSource(a_DataSource);
			Initalize();
		}

		/// <summary>
		/// Used for one-off file export. Any extension is replaced by .shp and .dbf, and no
		/// resolution ranges or name are set.
		/// </summary>
		public VectorDataSource(string a_VectorFullFileName)
		{
			m_ShapefileInfo = new FileInfo(Path.ChangeExtension(a_VectorFullFileName, m_ShapefileExtension));
			m_DBaseFileInfo = new FileInfo(Path.ChangeExtension(a_VectorFullFileName, m_DBaseExtension));
		}

		#endregion // Construction
		
		#region Copy Constructor Method
		/// <summary>
		/// Copy Constructor.
		/// </summary>
		private void CopyDataSource(DataSource a_DataSource)
		{
			string[] keys = a_DataSource.GetAllKeys();
			string[] values = a_DataSource.GetAllValues();

			// Keys and values are paired by position, so a length mismatch would misassign
			// settings.
			if (keys.Length != values.Length)
			{
				ArgumentException ex = new ArgumentException("The number of Keys and Values do not match.");
				LibCore.Log.Error("Throwing Arguement Exception in VectorDataSource Copy Constructor.", ex);
				throw ex;

			}

			for(int i=0; i<keys.Length; i++)
			{
				this.Add(keys[i], values[i]);
			}
			this.m_DataDrawingStyle = a_DataSource.DrawingStyle;
		}
		#endregion // Copy Constructor Method

		#region Initialize Method
		private void Initalize()
		{
			// Determine if the vector source is pointing to a file or folder.
			if (VectorSource.EndsWith(m_ShapefileExtension))
			{
				m_ShapefileInfo = new FileInfo(VectorSource);
				// Replace changes every ".shp" occurrence in the path, not only the extension.
				string dbaseFileName = VectorSource.Replace(m_ShapefileExtension, m_DBaseExtension);
				m_DBaseFileInfo = new FileInfo(dbaseFileName);
			}
		}
		#endregion // Initialize Method

	} // End of VectorDataSource class
	#endregion // VectorDataSource Class
}
