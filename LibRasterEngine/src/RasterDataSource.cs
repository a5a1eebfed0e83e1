/*
 * Describes a raster source as string key/value settings on DataSource, with typed Path and
 * Default properties over its indexer. The first two constructors end by opening a RasterFile at
 * Path and calling LoadBase, so Path must already be set by then. The third constructor sets only
 * the node name, the name and Default, and leaves RasterDataFile null.
 */
using System;
using LibPointCollections;
using LibPointCollections.Geo;
using LibPointCollections.CoordinateSystems;
using LibCore;
using LibCore.Geo;
using LibCore.Geometry;
using LibCore.Data;

namespace LibRasterEngine
{
	public class RasterDataSource : DataSource
	{
		private RasterFile m_RasterDataFile;

		public string Path
		{
			get
			{
				return this["Path"];
			}
			set
			{
				this["Path"] = value;
			}
		}

		public bool Default
		{
			get
			{
				// A missing value reads as false; any other text must parse with bool.Parse, or
				// the getter throws.
				if( ( this["Default"] == null ) )
				{
					return false;
				}
				return bool.Parse(this["Default"]);
			}
			set
			{
				this["Default"] = value.ToString();
			}
		}

		internal RasterFile RasterDataFile
		{
			get
			{
				return m_RasterDataFile;
			}
		}

		public RasterDataSource(string a_NodeName, string a_Name, string a_Path, bool a_Default) :
			base(a_NodeName)
		{
			Name = a_Name;
			Path = a_Path;
			Default = a_Default;
			InitializeRasterFile();
		}

		public RasterDataSource(DataSource a_DataSource) :
			base(a_DataSource.NodeName)
		{
			CopyDataSource(a_DataSource);
			InitializeRasterFile();
		}

		public RasterDataSource(string a_NodeName, string a_Name, bool a_Default) : 
			base()
		{
			m_NodeName = a_NodeName;
			Name = a_Name;
			Default = a_Default;
		}

		/// <summary>
		/// Copies the pairs by position, so the key and value arrays must line up; a count mismatch
		/// is logged and thrown.
		/// </summary>
		private void CopyDataSource(DataSource a_DataSource)
		{
			string[] keys = a_DataSource.GetAllKeys();
			string[] values = a_DataSource.GetAllValues();

			if (keys.Length != values.Length)
			{
				ArgumentException ex = new ArgumentException("The number of Keys and Values do not match.");
				Log.Error("Throwing Arguement Exception in RasterDataSource Copy Constructor.",ex);
				throw ex;
			}

			for (int i = 0; i < keys.Length; i++)
			{
				Add(keys[i],values[i]);
			}
		}

		private void InitializeRasterFile()
		{
			m_RasterDataFile = new RasterFile(Path,false);
			m_RasterDataFile.LoadBase();
		}
	}
}
