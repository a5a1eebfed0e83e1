/*
 * Loads and queries vector geometries for one VectorDataSource, either from a shapefile held in
 * memory or from a PostGIS table. The constructor picks the path. On the shapefile path,
 * geometries are read once and indexed in a quadtree by envelope, with each dbase row attached as
 * VectorMetadata in UserData. On the database path it only creates the connection, which is opened
 * on the first query. GetVectorData uses the same source flags to dispatch each envelope request
 * to the quadtree lookup or to a bounding-box SQL query that returns WKB. Both query methods log
 * failures and return null instead of throwing.
 */
using System;
using System.Collections;

using LibCore;

using LibGeotools.Data;
using LibGeotools.Geometries;

using Npgsql;

namespace LibVectorEngine
{
	#region VectorDataAccessor

	/// <summary>
	/// Data access class for vector engine.
	/// </summary>
	internal class VectorDataAccessor
	{
		#region Fields
		/// <summary>
		/// Its IsShapefile and IsDatabaseConnection flags decide the branch both here and again on
		/// every query.
		/// </summary>
		private VectorDataSource m_VectorDataSource;
		/// <summary>
		/// Kept in shapefile order, so geometry i is paired with dbase record i.
		/// </summary>
		protected GeometryCollection m_Geometries;
		/// <summary>
		/// Keyed by each geometry's envelope. Query results are filtered by envelope only, and no
		/// exact geometric intersection test is applied afterwards.
		/// </summary>
		protected LibGeotools.Index.Quadtree.Quadtree m_IndexedGeometries;
		/// <summary>
		/// Created without being opened. QueryPostGIS opens it when needed and leaves it open
		/// between queries.
		/// </summary>
		protected NpgsqlConnection m_PostGISConnection;
		protected LibGeotools.Data.DbaseFileHeader m_DbaseFileHeader;
		#endregion // Fields

		#region Constructor
		/// <summary>
		/// Loading is eager. IsShapefile is tested first, so a source with an existing .shp that
		/// also has table and column names set takes the shapefile path.
		/// </summary>
		public VectorDataAccessor(VectorDataSource a_VectorDataSource)
		{
			m_VectorDataSource = a_VectorDataSource;

			if (m_VectorDataSource.IsShapefile)
			{
				LoadVectorDataFromShapefile();
			}
			else if (m_VectorDataSource.IsDatabaseConnection)
			{
				SetupDatabaseConnection();
			}
			else
			{
				NotSupportedException ex = new NotSupportedException("The specified Vector Data Source is not supported.");
				Log.Error("Throwing Not Supported Exception in VectorDataAccessor Constructor.", ex);
				throw ex;
			}

		}
		#endregion // Constructor

		#region File based access
		/// <summary>
		/// Loads the geometries and also relevant fields from the dbase.
		/// Also indexes the geometry collection with bounding box that has attached metadata.
		/// </summary>
		protected void LoadVectorDataFromShapefile()
		{
			// Open up Shapefile and remember geometries.
			ShapefileReader shapeReader = new ShapefileReader(m_VectorDataSource.ShapefileInfo.FullName, new GeometryFactory());
			// Stays null when the source has no dbase file.
			DbaseFileReader dbaseReader = null;

			m_Geometries = shapeReader.ReadAll();
			m_IndexedGeometries = new LibGeotools.Index.Quadtree.Quadtree();

			bool hasDBaseFile = m_VectorDataSource.HasDBaseFile;

			// Read dbase file if it exists for the vector source.
			if (hasDBaseFile)
			{
				dbaseReader = new DbaseFileReader(m_VectorDataSource.DBaseFileInfo.FullName);
				m_DbaseFileHeader = dbaseReader.GetHeader();
				
				// A count mismatch is only logged, and loading continues.
				if (m_DbaseFileHeader.NumRecords != m_Geometries.GetNumGeometries())
				{
					Log.Error("Number of records in the DBase file does not match the number of geometries in the Shapefile.");
				}

				// A positional counter pairs records with geometries: the first record goes to
				// geometry 0, the second to geometry 1, and so on.
				int i=0;
				foreach(ArrayList record in dbaseReader)
				{
					LibGeotools.Geometries.Geometry geometry = m_Geometries.GetGeometryN(i);
					geometry.UserData = new VectorMetadata(record, m_DbaseFileHeader, m_VectorDataSource.Name);
					// Insertion happens after UserData is set, so query results already carry
					// their metadata.
					m_IndexedGeometries.Insert(geometry.GetEnvelopeInternal(), geometry);
					i++;
				}
			}
			else
			{
				// Without a dbase file, geometries are indexed with null UserData, so
				// GetVectorLabels in VectorEngine produces no labels for them.
				foreach(LibGeotools.Geometries.Geometry geometry in m_Geometries)
				{
					m_IndexedGeometries.Insert(geometry.GetEnvelopeInternal(), geometry);
				}
			}
		}
		#endregion // File based access

		#region Postgis based access
		protected void SetupDatabaseConnection()
		{
			// The VectorSource string is used as the Npgsql connection string.
			m_PostGISConnection = new NpgsqlConnection(m_VectorDataSource.VectorSource);
		}
		#endregion // Postgis based access

		#region Data Access Methods for Vector Data and Labels

		/// <summary>
		/// Checks the connection constructed in the class constructor to determine (Shapefile vs. PostGIS), and 
		/// calls appropriate method to query vector data.
		/// </summary>
		public GeometryCollection GetVectorData(Envelope a_Envelope)
		{
			// A null or null-state envelope returns null before any data source is touched.
			if (a_Envelope == null || a_Envelope.IsNull())
			{
				return null;
			}

			if (m_VectorDataSource.IsShapefile)
			{
				return QueryShapefile(a_Envelope);
			}
			else if (m_VectorDataSource.IsDatabaseConnection)
			{
				return QueryPostGIS(a_Envelope);
			}
			else
			{
				NotSupportedException ex = new NotSupportedException("The current Vector Data Source is not supported.");
				Log.Error("Throwing Not Supported Exception in GetVectorData().", ex);
				throw ex;
			}
		}

		#endregion // Data Access Methods for Vector Data and Labels

		#region Query Methods for retrieving Vector Data

		/// <summary>
		/// Query shapefile to retrieve geometries and accompanying data.
		/// Needs use quadtree index, once built to retrieve.
		/// </summary>
		protected GeometryCollection QueryShapefile(Envelope a_Envelope)
		{
			try
			{
				LibCore.PerfTimer timer = new LibCore.PerfTimer();
				timer.Start();
				
				ArrayList vectorData = null;
				// Null here means the constructor took the database branch. The exception below is
				// caught by this method's own handler and becomes a null result.
				if (m_IndexedGeometries != null)
				{
					vectorData = m_IndexedGeometries.Query(a_Envelope);
				}
				else
				{
					InvalidOperationException ex = new InvalidOperationException("No Vector Data available.");
					Log.Error("Throwing exception in GetVectorData().", ex);
					throw ex;
				}

				Log.Debug("Finding " + vectorData.Count + " results of Vector Data took " + timer.Stop());

				if (vectorData == null)
				{
					return null;
				}
				else if (vectorData.Count > 0)
				{
					// The ArrayList of hits is copied into a new GeometryCollection. When there
					// are no hits, the method returns null rather than an empty collection.
					Geometry[] geometries = GeometryFactory.ToGeometryArray(vectorData);
					GeometryFactory geometryFactory = new GeometryFactory();
					GeometryCollection geometryCollection = geometryFactory.CreateGeometryCollection(geometries);

					return geometryCollection;
				}
				else
				{
					return null;
				}
			}
			catch(Exception ex)
			{
				// Every failure ends here as a logged error and a null result, including the
				// missing-index case above.
				Log.Error("Caught Exception while retrieving Vector Data.", ex);
				return null;
			}
		}

		/// <summary>
		/// Intersects given array of geometries with the geometry provided to intersect.
		/// </summary>
		private ArrayList Intersect(Geometry[] a_GeometryArray, Geometry a_IntersectingGeometry)
		{
			// Keeps only intersections that have at least one point. A disjoint pair yields an
			// empty geometry with zero points, which is dropped. Capacity is preset to the input
			// length.
			ArrayList geometryCollection = new ArrayList(a_GeometryArray.Length);

			foreach(Geometry geometry in a_GeometryArray)
			{
				Geometry intersection = geometry.Intersection(a_IntersectingGeometry);
				if (intersection != null && intersection.GetNumPoints() > 0)
				{
					geometryCollection.Add(intersection);
				}
			}
			return geometryCollection;
		}

		/// <summary>
		/// Queries the PostGIS table for the geometries that overlap the bounding box of the given envelope.
		/// </summary>
		protected GeometryCollection QueryPostGIS(Envelope a_Envelope)
		{
			NpgsqlDataReader reader = null;
			try
			{
				LibCore.PerfTimer timer = new LibCore.PerfTimer();
				timer.Start();

				GeometryFactory geometryFactory = new GeometryFactory();
				ArrayList vectorData = new ArrayList();

				// The invariant culture makes every locale write decimals with a dot, so 12.5 is
				// never rendered as "12,5" inside the SQL.
				System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
				// Corners are written as (MinX MaxY, MaxX MinY). For example, x from 0 to 10 and y
				// from 20 to 30 gives 'BOX3D(0 30,10 20)'::box3d.
				string bbox = "'BOX3D(" + a_Envelope.MinimumX.ToString(inv) + " " + a_Envelope.MaximumY.ToString(inv) + "," + a_Envelope.MaximumX.ToString(inv) + " " + a_Envelope.MinimumY.ToString(inv) + ")'::box3d";
			
				// Opens only when not already open, so one connection is reused across queries.
				if (m_PostGISConnection.State != System.Data.ConnectionState.Open)
				{
					m_PostGISConnection.Open();
				}
				NpgsqlCommand cmd = m_PostGISConnection.CreateCommand();
				// Following query returns WKB data.
				cmd.CommandText = "SELECT AsBinary(" + m_VectorDataSource.GeometryColumnName + ", 'NDR')::bytea FROM " + m_VectorDataSource.TableName + " WHERE " + m_VectorDataSource.GeometryColumnName + " && GeometryFromText(" + bbox + ", 0);";
				// The && operator selects rows whose geometry bounding box overlaps the box.
				// AsBinary with 'NDR' returns little-endian WKB, and the box geometry gets SRID 0.
				reader = cmd.ExecuteReader();
				Log.Debug("Vector Data Query took " + timer.Stop() + " ms for: " + cmd.CommandText);

				timer.Start();
				int count = 0;
				long byteCount=0;
				while (reader.Read())
				{
					count++;
					// Calling GetBytes with a null buffer returns the field length. The second
					// call copies the bytes, so a 21-byte 2D WKB point gets a 21-byte array.
					long bytes = reader.GetBytes(0, 0, null, 0, 0);
					byte[] data = new byte[bytes];
					reader.GetBytes(0, 0, data, 0, data.Length);
					vectorData.Add(geometryFactory.CreateFromWKB(data));
					byteCount += bytes;
				}
				// The reader is closed before returning so the shared connection is free for the
				// next command.
				reader.Close();
				Log.Debug("Retrieving and parsing " + count + " rows with size " + byteCount + " bytes of Vector Data took " + timer.Stop() + " ms.");

				// Unlike QueryShapefile, zero matching rows produce an empty collection, not null.
				return geometryFactory.CreateGeometryCollection(GeometryFactory.ToGeometryArray(vectorData));

			}
			catch(Exception ex)
			{
				Log.Error("Caught Exception while querying Vector Data.", ex);
				// Only the reader is closed on failure, and the connection stays open for later
				// calls.
				if (reader != null && !reader.IsClosed)
				{
					reader.Close();
				}
				return null;
			}
		}

		#endregion // Query Methods for retrieving Vector Data
	}

	#endregion // VectorDataAccessor
}
