using System;
using System.Collections;

using LibCore;
using LibCore.Data;
using LibCore.Graphics;
using LibCore.Units;

using LibGeotools.Geometries;

namespace LibVectorEngine
{
	#region Vector Engine

	/// <summary>
	/// Process-wide single engine. All callers share one repository, and each data source keeps its
	/// loaded geometries through its cached accessor.
	/// </summary>
	public sealed class VectorEngine
	{
		#region Singelton Pattern Implementation

		/// <summary>
		/// Singleton instance of <see cref="VectorEngine"/>.
		/// </summary>
		private static volatile VectorEngine m_SingletonInstance = null;
		/// <summary>
		/// Object used to synchronize multithreaded access to the <see cref="VectorEngine"/> singleton instance.
		/// </summary>
		private static volatile object m_SyncRoot=new object();

		/// <summary>
		/// Create an instance of <see cref="VectorEngine"/>.
		/// </summary>
		private VectorEngine()
		{
			// The repository must be fetched before InitializeEngine, which converts its entries
			// in place.
			m_VectorDataRepository = VectorDataManager.Instance.GetVectorDataRepository();
			InitializeEngine();
		}

		/// <summary>
		/// Gets a singleton instance of <see cref="VectorEngine"/>.
		/// </summary>
		public static VectorEngine Instance
		{
			get
			{
				// Double-checked locking. The volatile field keeps a second thread from seeing a
				// partly built engine, and the inner check stops two threads from both
				// constructing one.
				if (m_SingletonInstance == null)
				{
					lock (m_SyncRoot)
					{
						if (m_SingletonInstance == null)
						{
							m_SingletonInstance = new VectorEngine();
						}
					}
				}
				return m_SingletonInstance;
			}
		}


		#endregion // Singelton Pattern Implementation


		#region Fields
		
		/// <summary>
		/// Vector data repository.
		/// </summary>
		private LibCore.Data.DataRepository m_VectorDataRepository;
		
		#endregion // Fields

		#region Properties

		/// <summary>
		/// Returns an array of available <see cref="VectorSource"/> names.
		/// </summary>
		public string[] VectorSources
		{
			get
			{
				// Returns the repository keys, which are the names accepted by GetVectorData and
				// GetVectorLabels.
				return m_VectorDataRepository.GetAllKeys();
			}
		}
		#endregion // Properties

		#region Public Methods

		#region Vector Data

		/// <summary>
		/// Get vector data from a given vector source with the specified envelope and resolution.
		/// </summary>
		/// <param name="a_VectorSourceName">Name of the vector source.</param>
		/// <param name="a_Envelope">The bounding box within which to retrieve the vector data.</param>
		/// <param name="a_CurrentResolution">The current resolution in Km/cm to use in retrieving the vector data.</param>
		public GeometryCollection GetVectorData(string a_VectorSourceName, Envelope a_Envelope, Kilometer a_CurrentResolution)
		{
			DrawingStyle labelDrawingStyle;
			return GetVectorData(a_VectorSourceName, a_Envelope, a_CurrentResolution, out labelDrawingStyle);
		}

		/// <summary>
		/// Get vector data from a given vector source with the specified envelope and resolution.
		/// </summary>
		/// <param name="a_VectorSourceName">Name of the vector source.</param>
		/// <param name="a_Envelope">The bounding box within which to retrieve the vector data.</param>
		/// <param name="a_CurrentResolution">The current resolution in Km/cm to use in retrieving the vector data.</param>
		public GeometryCollection GetVectorData(string a_VectorSourceName, Envelope a_Envelope, Kilometer a_CurrentResolution, out DrawingStyle a_LabelDrawingStyle)
		{
			// A LinkedDataSource is searched in enumeration order, and the first member whose
			// drawing range contains the resolution wins. Members that overlap later in the order
			// are never used.
			DataSource dataSource = m_VectorDataRepository[a_VectorSourceName];
			if (dataSource is LinkedDataSource)
			{
				LinkedDataSource linkedDataSource = (LinkedDataSource) dataSource;
				foreach(VectorDataSource vectorSource in linkedDataSource)
				{
					// Both bounds are exclusive. A resolution exactly equal to Min or Max draws
					// nothing from that source.
					if (a_CurrentResolution > vectorSource.MinResolutionForDrawing && a_CurrentResolution < vectorSource.MaxResolutionForDrawing)
					{
						a_LabelDrawingStyle = vectorSource.DrawingStyle;
						// The label style returned is the style of the same member that supplied
						// the geometries, so labels and data stay paired.
						return vectorSource.VectorDataAccessor.GetVectorData(a_Envelope);
					}
				}
			}
			else if (dataSource is VectorDataSource)
			{
				VectorDataSource vectorSource = (VectorDataSource) dataSource;
				if (a_CurrentResolution > vectorSource.MinResolutionForDrawing && a_CurrentResolution < vectorSource.MaxResolutionForDrawing)
				{
					a_LabelDrawingStyle = vectorSource.DrawingStyle;
					return vectorSource.VectorDataAccessor.GetVectorData(a_Envelope);
				}
			}
			// No matching source, or an unknown name, gives null data and a null style. Callers
			// must check before labelling.
			a_LabelDrawingStyle = null;
			return null;
		}
		
		/// <summary>
		/// Creates a <see cref="VectorSource"/> object from the file specified.
		/// This function does not register the given file with the <see cref="VectorEngine"/>.
		/// </summary>
		public GeometryCollection GetVectorDataFromFile(string a_VectorFullFileName, Envelope a_Envelope, Kilometer a_CurrentResolution)
		{
			// A new source and accessor are built on every call. The shapefile is read and indexed
			// each time, and nothing is cached or registered.
			VectorDataSource vectorSource = new VectorDataSource(a_VectorFullFileName);
			return vectorSource.VectorDataAccessor.GetVectorData(a_Envelope);
		}

		#endregion // Vector Data

		#region Vector Labels

		/// <summary>
		/// Get vector labels for the specified Vector Source, Envelope, and Resolution.
		/// </summary>
		/// <param name="a_VectorSourceName">Name of the vector source.</param>
		/// <param name="a_Envelope">Envelope in which the vector data needs to be retrieved.</param>
		/// <param name="a_CurrentResolution">Resolution at which to retrieve the vector data.</param>
		/// <param name="a_LabelPriority">Priority of the label for pre processing.</param>
		public ArrayList GetVectorLabels(string a_VectorSourceName, Envelope a_Envelope, Kilometer a_CurrentResolution, LibLabelEngine.LabelPriority a_LabelPriority)
		{
			if (a_VectorSourceName == null)
			{
				ArgumentNullException ex = new ArgumentNullException("a_VectorSourceName", "Vector Source Name can not be null.");
				Log.Error("Throwing Argument Null Exception in GetVectorLabels().", ex);
				throw ex;
			}
			if (a_Envelope == null)
			{
				ArgumentNullException ex = new ArgumentNullException("a_Envelope", "Envelope can not be null.");
				Log.Error("Throwing Argument Null Exception in GetVectorLabels().", ex);
				throw ex;
			}
			DataSource dataSource = m_VectorDataRepository[a_VectorSourceName];
			ArrayList labels =new ArrayList();
			if (dataSource is LinkedDataSource)
			{
				LinkedDataSource linkedDataSource = (LinkedDataSource) dataSource;
				foreach(VectorDataSource vectorSource in linkedDataSource)
				{
					// Labels use their own resolution range, separate from drawing. Unlike
					// drawing, every matching linked member contributes labels, not just the
					// first.
					if (a_CurrentResolution > vectorSource.MinResolutionForLabels && a_CurrentResolution < vectorSource.MaxResolutionForLabels)
					{
						ArrayList sourceLabels = GetVectorLabels(vectorSource.VectorDataAccessor.GetVectorData(a_Envelope), vectorSource.DrawingStyle, a_LabelPriority);
						if (sourceLabels != null)
						{
							labels.AddRange(sourceLabels);
						}
					}
				}
				// For a linked source the result is an empty list, never null, even if no member
				// matched.
				return labels;
			}
			else if (dataSource is VectorDataSource)
			{
				VectorDataSource vectorSource = (VectorDataSource) dataSource;
				if (a_CurrentResolution > vectorSource.MinResolutionForLabels && a_CurrentResolution < vectorSource.MaxResolutionForLabels)
				{
					return GetVectorLabels(vectorSource.VectorDataAccessor.GetVectorData(a_Envelope), vectorSource.DrawingStyle, a_LabelPriority);
				}
				// A single source outside its label range returns null rather than an empty list,
				// unlike the linked case.
				return null;
			}
			return null;
		}

		/// <summary>
		/// Builds one LabelInfo per geometry with a non-empty label. Null geometries give null, but
		/// a null style throws.
		/// </summary>
		public ArrayList GetVectorLabels(GeometryCollection a_VectorGeometries, DrawingStyle a_LabelStyle, LibLabelEngine.LabelPriority a_LabelPriority)
		{
			if (a_VectorGeometries == null)
			{
				return null;
			}
			else if (a_LabelStyle == null)
			{
				ArgumentNullException ex = new ArgumentNullException("a_LabelStyle", "Specified Label Style can not be null.");
				Log.Error("Throwing Argument Null Exception in GetVectorLabels().", ex);
				throw ex;
			}

			System.Collections.ArrayList vectorLabels = new System.Collections.ArrayList();

			// Only the first geometry's UserData is checked. The loop assumes every geometry
			// carries VectorMetadata, which holds for shapefiles loaded with a dBase file. PostGIS
			// geometries carry none, so they yield no labels.
			if (a_VectorGeometries.GetNumGeometries() > 0
				&& a_VectorGeometries[0].UserData != null
				&& a_VectorGeometries[0].UserData.GetType() == typeof(VectorMetadata))
			{
				foreach(LibGeotools.Geometries.Geometry geometry in a_VectorGeometries)
				{
					VectorMetadata metadata = (VectorMetadata) geometry.UserData;
					// Geometries whose label field is missing or empty produce no label.
					if (metadata.Label != string.Empty && metadata.Label != null)
					{
						vectorLabels.Add(new LibLabelEngine.LabelInfo(metadata.Label, a_LabelStyle, a_LabelPriority, geometry));
					}
				}
			}
			
			return vectorLabels;
		}

		/// <summary>
		/// Gets the vector geometry collection and labels for the given vector source name and style.
		/// Queries the vector source to retrieve vector data, then parse the result to create labelInfo.
		/// Then update the given geometry collection and labelinfo objects with respective data.
		/// </summary>
		public void GetVectorDataAndLabels(string a_VectorSourceName, Envelope a_Envelope, Kilometer a_CurrentResolution, LibLabelEngine.LabelPriority a_LabelPriority, out GeometryCollection a_VectorData, out ArrayList a_VectorLabels)
		{
			DrawingStyle labelDrawingStyle;
			a_VectorData = GetVectorData(a_VectorSourceName, a_Envelope, a_CurrentResolution, out labelDrawingStyle);
			if (a_VectorData == null)
			{
				// When nothing is in range, labels are an empty list so callers can iterate
				// without a null check.
				a_VectorLabels = new ArrayList();
				return;
			}
			a_VectorLabels = GetVectorLabels(a_VectorData, labelDrawingStyle, a_LabelPriority);
		}

		#endregion // Vector Labels

		#region Vector Drawing Style

		/// <summary>
		/// Gets a clone of <see cref="DrawingStyle"/> of the specified vector source.
		/// </summary>
		public DrawingStyle GetVectorDrawingStyle(string a_VectorSourceName)
		{
			return GetVectorDrawingStyle(m_VectorDataRepository[a_VectorSourceName]);
		}

		/// <summary>
		/// Gets a clone of <see cref="DrawingStyle"/> of the specified vector datasource.
		/// </summary>
		public DrawingStyle GetVectorDrawingStyle(DataSource a_DataSource)
		{
			if (a_DataSource == null)
			{
				return null;
			}
			// The style comes from DrawingStyle as stored.
			return a_DataSource.DrawingStyle;
		}

		#endregion // Vector Drawing Style

		#endregion //Public Methods

		#region Private Methods
		private void InitializeEngine()
		{
			// Turns generic repository entries into VectorDataSource instances so the casts in the
			// lookups succeed.
			m_VectorDataRepository.ConvertDataSources(typeof(VectorDataSource));
		}
		#endregion // Private Methods
	}

	#endregion // Vector Engine
}
