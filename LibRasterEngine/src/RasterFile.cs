using System;
using System.Collections;
using System.IO;
using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Geometry;
using LibCore.Helpers;
using LibPointCollections.CoordinateSystems;
using LibPointCollections.Geo;

namespace LibRasterEngine
{
	/// <summary>
	/// A raster data source folder: Raster.ini (DataType=Byte|Int16|Single, Compression=ZLib|BZip2;
	/// Int16 and ZLib when missing), Raster.idx and Raster.dat, all little-endian.
	/// Raster.idx: int32 block count, then per block the finest grid (double top lat, left lon,
	/// bottom lat, right lon, x step, y step in degrees), int32 base width and height in points,
	/// int64 raster date (DateTime.ToBinary), int32 level count and one int64 Raster.dat offset per
	/// level, coarsest (the base raster) first.
	/// Raster.dat: the base raster as [int32 length][int32 packed length][ZLib or BZip2 of the
	/// RasterHelper packing], each finer level as the Compression record that halves it. Level n
	/// keeps every second point of level n+1, so all levels share the block's NW corner.
	/// </summary>
	internal class RasterFile
	{
		private const int c_MaxBaseRasterSize = 16;

		private string m_Path;
		private RTree m_RasterBlocks;
		private Type m_DataType = typeof(short);
		private byte m_CompressionType = 2;
		private Compression m_Compression;

		public RTree RasterBlocks
		{
			get { return m_RasterBlocks; }
		}

		private string IndexFileName { get { return FileHelper.FullFileName(m_Path, "Raster.idx"); } }
		private string DataFileName { get { return FileHelper.FullFileName(m_Path, "Raster.dat"); } }

		public RasterFile(string a_Path, bool a_LoadBase)
		{
			m_Path = a_Path;
			m_RasterBlocks = new RTree(new RectangleD(0, 0, 0, 0), typeof(RasterBlock));

			string l_IniFileName = FileHelper.FullFileName(m_Path, "Raster.ini");
			string l_Info = FileHelper.IsExisting(l_IniFileName) ? StringHelper.ReadFromFile(l_IniFileName) : null;
			string l_DataType = StringHelper.GetKeyValue(l_Info, "DataType", "=", "\r\n;");
			if (String.Compare(l_DataType, "Byte", true) == 0)
				m_DataType = typeof(byte);
			else if (String.Compare(l_DataType, "Single", true) == 0)
				m_DataType = typeof(float);
			if (String.Compare(StringHelper.GetKeyValue(l_Info, "Compression", "=", "\r\n;"), "BZip2", true) == 0)
				m_CompressionType = 1;
			// Floats are stored as wavelets, bytes and shorts as their missing points.
			m_Compression = new Compression(m_DataType, m_DataType != typeof(float), m_CompressionType);

			if (a_LoadBase)
				LoadBase();
		}

		/// <summary>
		/// Reads the index and files every block in RasterBlocks at its base resolution; the base
		/// rasters themselves are read when first needed (LoadDelayedBaseRasterBlocks).
		/// </summary>
		public void LoadBase()
		{
			if (!FileHelper.IsExisting(IndexFileName))
			{
				Log.Error("Missing raster index " + IndexFileName);
				return;
			}

			ArrayList l_Blocks = new ArrayList();
			using (BinaryReader l_Reader = new BinaryReader(new FileStream(IndexFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
			{
				int l_Count = l_Reader.ReadInt32();
				for (int i = 0; i < l_Count; i++)
				{
					double l_Top = l_Reader.ReadDouble();
					double l_Left = l_Reader.ReadDouble();
					double l_Bottom = l_Reader.ReadDouble();
					double l_Right = l_Reader.ReadDouble();
					double l_XStep = l_Reader.ReadDouble();
					double l_YStep = l_Reader.ReadDouble();
					int l_BaseWidth = l_Reader.ReadInt32();
					int l_BaseHeight = l_Reader.ReadInt32();
					DateTime l_Date = DateTime.FromBinary(l_Reader.ReadInt64());
					ArrayList l_OffsetMap = new ArrayList();
					int l_Levels = l_Reader.ReadInt32();
					for (int j = 0; j < l_Levels; j++)
						l_OffsetMap.Add(l_Reader.ReadInt64());

					// The base grid steps are the finest ones doubled once per finer level.
					double l_Factor = Math.Pow(2, l_Levels - 1);
					RasterBlock l_RasterBlock = new RasterBlock(CreateCoordinateSystem(l_Top, l_Left, l_XStep * l_Factor, l_YStep * l_Factor, l_BaseWidth, l_BaseHeight));
					l_RasterBlock.SetMatrix(null);
					l_RasterBlock.BaseRasterWidth = l_BaseWidth;
					l_RasterBlock.BaseRasterHeight = l_BaseHeight;
					l_RasterBlock.BaseRasterBufferOffset = (long)l_OffsetMap[0];
					l_RasterBlock.ResolutionOffsetMap = l_OffsetMap;
					l_RasterBlock.RasterDate = l_Date;
					l_RasterBlock.RasterSource = m_Path;
					l_Blocks.Add(new object[] { new LatLonBoundingBox(new LatLon(l_Top, l_Left), new LatLon(l_Bottom, l_Right)).ToCornerOriginRectangleD(), l_RasterBlock });
				}
			}

			if (l_Blocks.Count == 0)
				return;
			RectangleD l_Extent = (RectangleD)((object[])l_Blocks[0])[0];
			foreach (object[] l_Entry in l_Blocks)
				l_Extent = RectangleD.Union(l_Extent, (RectangleD)l_Entry[0]);
			m_RasterBlocks = new RTree(l_Extent, typeof(RasterBlock));
			foreach (object[] l_Entry in l_Blocks)
				m_RasterBlocks.Insert((RectangleD)l_Entry[0], l_Entry[1]);
		}

		public LatLonBoundingBox BoundingBox()
		{
			return m_RasterBlocks.GetRasterDataBoundingBox();
		}

		public bool IsOverlappingWith(LatLonCoordinateSystem a_CoordinateSystem)
		{
			return m_RasterBlocks.IsOverlappingArea(a_CoordinateSystem.Extent.ToCornerOriginRectangleD());
		}

		/// <summary>
		/// Reads the base raster of every block that holds none (new, or shrunk since).
		/// </summary>
		public void LoadDelayedBaseRasterBlocks(RasterBlock[] a_RasterBlocks)
		{
			foreach (RasterBlock l_RasterBlock in a_RasterBlocks)
			{
				lock (l_RasterBlock)
				{
					if (l_RasterBlock.Matrix != null)
						continue;
					byte[] l_Packed;
					int l_PackedLength;
					lock (this)
					{
						using (BinaryReader l_Reader = OpenData(l_RasterBlock.BaseRasterBufferOffset))
						{
							int l_Length = l_Reader.ReadInt32();
							l_PackedLength = l_Reader.ReadInt32();
							byte[] l_Compressed = l_Reader.ReadBytes(l_Length);
							l_Packed = new byte[l_PackedLength];
							if (m_CompressionType == 2)
							{
								int l_DestLength = l_PackedLength;
								ZLib.uncompress(l_Packed, ref l_DestLength, l_Compressed, l_Compressed.Length);
							}
							else
							{
								Bzip2.Decompress(l_Compressed, ref l_Packed, (uint)l_PackedLength);
							}
						}
					}
					float[,] l_Matrix = null;
					RasterHelper.RestoreOriginalMatrix(ref l_Packed, l_PackedLength, ref l_Matrix);
					l_RasterBlock.SetMatrix(l_Matrix);
				}
			}
		}

		/// <summary>
		/// Brings the block to its next finer level: the level's points are read and put between
		/// the block's points, and the grid steps halve.
		/// </summary>
		public void GrowRasterBlock(RasterBlock a_RasterBlock)
		{
			if (a_RasterBlock.LoadingComplete)
				return;
			if (a_RasterBlock.Matrix == null)
				LoadDelayedBaseRasterBlocks(new RasterBlock[] { a_RasterBlock });

			int l_Level = a_RasterBlock.CurrentResolutionIndex + 1;
			byte[] l_Compressed;
			int l_DecompressedSize = 0;
			lock (this)
			{
				using (BinaryReader l_Reader = OpenData((long)a_RasterBlock.ResolutionOffsetMap[l_Level]))
				{
					int l_Length = l_Reader.ReadInt32();
					if (m_DataType == typeof(short))
						l_DecompressedSize = l_Reader.ReadInt32();
					l_Compressed = l_Reader.ReadBytes(l_Length);
				}
			}
			float[,] l_Matrix = m_Compression.Decompress(a_RasterBlock.Matrix, l_Compressed, l_DecompressedSize);

			LatLonCoordinateSystem l_CoordinateSystem = a_RasterBlock.CoordinateSystem;
			a_RasterBlock.CoordinateSystem = CreateCoordinateSystem(l_CoordinateSystem.Top, l_CoordinateSystem.Left,
				l_CoordinateSystem.XStep / 2, l_CoordinateSystem.YStep / 2, l_Matrix.GetLength(1), l_Matrix.GetLength(0));
			a_RasterBlock.SetMatrix(l_Matrix);
			a_RasterBlock.CurrentResolutionIndex = l_Level;
		}

		/// <summary>
		/// Drops the block back to its base level; the base raster is read again when next needed.
		/// </summary>
		public static bool ShrinkRasterBlock(RasterBlock a_RasterBlock)
		{
			if (a_RasterBlock.CurrentResolutionIndex == 0 && a_RasterBlock.Matrix == null)
				return false;
			LatLonCoordinateSystem l_CoordinateSystem = a_RasterBlock.CoordinateSystem;
			double l_Factor = Math.Pow(2, a_RasterBlock.CurrentResolutionIndex);
			a_RasterBlock.CoordinateSystem = CreateCoordinateSystem(l_CoordinateSystem.Top, l_CoordinateSystem.Left,
				l_CoordinateSystem.XStep * l_Factor, l_CoordinateSystem.YStep * l_Factor,
				a_RasterBlock.BaseRasterWidth, a_RasterBlock.BaseRasterHeight);
			a_RasterBlock.SetMatrix(null);
			a_RasterBlock.CurrentResolutionIndex = 0;
			return true;
		}

		/// <summary>
		/// Fills the points of a_DestMatrix that the blocks cover, each block grown until it is as
		/// fine as a_ResolutionInSec or has no finer level.
		/// </summary>
		public void GetRaster(GeoMatrixF a_DestMatrix, double a_ResolutionInSec)
		{
			RasterBlock[] l_RasterBlocks = (RasterBlock[])m_RasterBlocks.GetIntersect(a_DestMatrix.CoordinateSystem.Extent.ToCornerOriginRectangleD());
			LoadDelayedBaseRasterBlocks(l_RasterBlocks);
			foreach (RasterBlock l_RasterBlock in l_RasterBlocks)
			{
				lock (l_RasterBlock)
				{
					while (l_RasterBlock.ResolutionSeconds > a_ResolutionInSec && !l_RasterBlock.LoadingComplete)
						GrowRasterBlock(l_RasterBlock);
					CacheManager.Instance.AddToCache(l_RasterBlock, l_RasterBlock);
					l_RasterBlock.CopyTo(a_DestMatrix, true);
				}
			}
		}

		/// <summary>
		/// Appends the block, with all its coarser levels, to Raster.dat and its record to Raster.idx.
		/// </summary>
		public void SaveRasterBlock(RasterBlock a_RasterBlock)
		{
			LatLonCoordinateSystem l_CoordinateSystem = a_RasterBlock.CoordinateSystem;
			float[,] l_Raster = (float[,])a_RasterBlock.Matrix.Clone();
			ArrayList l_OffsetMap = new ArrayList();

			lock (this)
			{
				using (BinaryWriter l_Writer = new BinaryWriter(new FileStream(DataFileName, FileMode.Append, FileAccess.Write, FileShare.Read)))
				{
					// Each record holds the points the next coarser level leaves out; wavelets need
					// even sizes.
					while (Math.Max(l_Raster.GetLength(0), l_Raster.GetLength(1)) > c_MaxBaseRasterSize &&
						(m_DataType != typeof(float) || (l_Raster.GetLength(0) % 2 == 0 && l_Raster.GetLength(1) % 2 == 0)))
					{
						l_OffsetMap.Insert(0, l_Writer.BaseStream.Position);
						m_Compression.Compress(ref l_Raster, l_Writer);
					}

					l_OffsetMap.Insert(0, l_Writer.BaseStream.Position);
					byte[] l_Packed = null;
					int l_PackedLength;
					RasterHelper.PrepareForCompression(l_Raster, ref l_Packed, out l_PackedLength);
					byte[] l_Compressed;
					if (m_CompressionType == 2)
					{
						int l_Length = l_PackedLength + l_PackedLength / 10 + 64;
						l_Compressed = new byte[l_Length];
						ZLib.compress(l_Compressed, ref l_Length, l_Packed, l_PackedLength);
						Array.Resize(ref l_Compressed, l_Length);
					}
					else
					{
						l_Compressed = null;
						Bzip2.Compress(l_Packed, ref l_Compressed);
					}
					l_Writer.Write(l_Compressed.Length);
					l_Writer.Write(l_PackedLength);
					l_Writer.Write(l_Compressed);
				}

				using (BinaryWriter l_Writer = new BinaryWriter(new FileStream(IndexFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read)))
				{
					int l_Count = 0;
					if (l_Writer.BaseStream.Length >= 4)
						l_Count = new BinaryReader(l_Writer.BaseStream).ReadInt32();
					l_Writer.Seek(0, SeekOrigin.Begin);
					l_Writer.Write(l_Count + 1);
					l_Writer.Seek(0, SeekOrigin.End);
					l_Writer.Write(l_CoordinateSystem.Top);
					l_Writer.Write(l_CoordinateSystem.Left);
					l_Writer.Write(l_CoordinateSystem.Bottom);
					l_Writer.Write(l_CoordinateSystem.Right);
					l_Writer.Write(l_CoordinateSystem.XStep);
					l_Writer.Write(l_CoordinateSystem.YStep);
					l_Writer.Write(l_Raster.GetLength(1));
					l_Writer.Write(l_Raster.GetLength(0));
					l_Writer.Write(a_RasterBlock.RasterDate.ToBinary());
					l_Writer.Write(l_OffsetMap.Count);
					foreach (long l_Offset in l_OffsetMap)
						l_Writer.Write(l_Offset);
				}
			}

			a_RasterBlock.BaseRasterWidth = l_Raster.GetLength(1);
			a_RasterBlock.BaseRasterHeight = l_Raster.GetLength(0);
			a_RasterBlock.BaseRasterBufferOffset = (long)l_OffsetMap[0];
			a_RasterBlock.ResolutionOffsetMap = l_OffsetMap;
			a_RasterBlock.CurrentResolutionIndex = l_OffsetMap.Count - 1;
			m_RasterBlocks.Insert(l_CoordinateSystem.Extent.ToCornerOriginRectangleD(), a_RasterBlock);
		}

		private BinaryReader OpenData(long a_Offset)
		{
			FileStream l_Stream = new FileStream(DataFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			l_Stream.Seek(a_Offset, SeekOrigin.Begin);
			return new BinaryReader(l_Stream);
		}

		/// <summary>
		/// The grid of a_NumXPoints by a_NumYPoints points from the NW point (a_Top, a_Left).
		/// </summary>
		private static LatLonCoordinateSystem CreateCoordinateSystem(double a_Top, double a_Left, double a_XStep, double a_YStep, int a_NumXPoints, int a_NumYPoints)
		{
			return new LatLonCoordinateSystem(a_Top, a_Left, a_Top - (a_NumYPoints - 1) * a_YStep, a_Left + (a_NumXPoints - 1) * a_XStep, a_XStep, a_YStep);
		}
	}
}
