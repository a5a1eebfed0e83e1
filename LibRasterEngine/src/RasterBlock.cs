/*
 * Holds one raster tile as a float matrix with its source, date, position in a base raster buffer
 * and a list of resolution offsets. Setting a new coordinate system resizes the matrix through
 * Create. Shrink passes the block to RasterFile under a per-instance lock.
 */
using System;
using System.Collections;
using LibPointCollections.CoordinateSystems;
using LibCore.Data;
using LibPointCollections.Geo;
using LibCore;

namespace LibRasterEngine
{
	internal class RasterBlock: GeoMatrixF, ICloneable, IShrinkable
	{
		protected string m_RasterSource;

		protected int m_CurrentResolutionIndex = 0;

		protected DateTime m_RasterDate = DateTime.Today;

		protected ArrayList m_ResolutionOffsetMap = new ArrayList();

		protected long m_BaseRasterBufferOffset;

		protected int m_BaseRasterHeight;

		protected int m_BaseRasterWidth;

		private object m_ShrinkLock = new object();

		/// <summary>
		/// Null values and values equal to the current system are ignored. Otherwise a clone is
		/// stored, so later changes to the caller's object do not reach this block.
		/// </summary>
		public override LatLonCoordinateSystem CoordinateSystem 
		{
			set
			{
				if (value == null) return;
				if (value.Equals(m_CoordinateSystem) == true) return;
				m_CoordinateSystem = value.Clone() as LatLonCoordinateSystem;
				Create();
			}
		}

		public long BaseRasterBufferOffset
		{
			get { return m_BaseRasterBufferOffset; }
			set { m_BaseRasterBufferOffset = value;  }
		}

		public int BaseRasterHeight
		{
			get { return m_BaseRasterHeight; }
			set { m_BaseRasterHeight = value; }
		}

		public int BaseRasterWidth
		{
			get { return m_BaseRasterWidth; }
			set { m_BaseRasterWidth = value;  }
		}

		public ArrayList ResolutionOffsetMap
		{
			get { return m_ResolutionOffsetMap; }
			set { m_ResolutionOffsetMap = value; }
		}

		/// <summary>
		/// Indexes into ResolutionOffsetMap. Values at or above the map's Count are silently
		/// ignored.
		/// </summary>
		public int CurrentResolutionIndex
		{
			set 
			{
				if (value < m_ResolutionOffsetMap.Count)
				{
					m_CurrentResolutionIndex = value;
				}
			}
			get { return m_CurrentResolutionIndex; }
		}

		public string RasterSource
		{
			set { m_RasterSource = value; }
			get { return m_RasterSource; }
		}

		public double ResolutionSeconds
		{
			// Scales Step by 3600; for example, a Step of 0.0025 gives 9.
			get { return m_CoordinateSystem.Step * 3600; }
		}

		public DateTime RasterDate
		{
			get { return m_RasterDate; }
			set { m_RasterDate = value; }
		}

		public bool LoadingComplete
		{
			get
			{
				// True only when the current index points at the last entry of the offset map.
				if (m_CurrentResolutionIndex == (m_ResolutionOffsetMap.Count - 1)) return true;
				return false; // Resolution maps are serving on a best effort basis. The resolution chain may contain less items than expected
			}
		}
		
		/// <summary>
		/// Copies date, source, buffer offset and base dimensions. The resolution map and current
		/// index are not copied, so the copy starts with an empty map and index 0.
		/// </summary>
		protected RasterBlock(RasterBlock a_RasterBlock): base(a_RasterBlock)
		{
			m_RasterDate = a_RasterBlock.m_RasterDate;
			m_RasterSource = a_RasterBlock.m_RasterSource;
			m_BaseRasterBufferOffset = a_RasterBlock.m_BaseRasterBufferOffset;
			m_BaseRasterHeight = a_RasterBlock.m_BaseRasterHeight;
			m_BaseRasterWidth = a_RasterBlock.m_BaseRasterWidth;
		}

		public RasterBlock(LatLonCoordinateSystem a_CoordinateSystem)
			: base(a_CoordinateSystem)
		{
		}

		protected override void Create()
		{
			// Reallocates only when the row or column count differs, so values already in a matrix
			// of the same size are kept.
			if (m_Matrix == null || m_Matrix.GetLength(0) != m_CoordinateSystem.NumYPoints || m_Matrix.GetLength(1) != m_CoordinateSystem.NumXPoints)
			{
				m_Matrix = new float[m_CoordinateSystem.NumYPoints, m_CoordinateSystem.NumXPoints];
			}
		}

		public void SetMatrix(float[,] a_Matrix)
		{
			// Stores the caller's array reference without checking its size against the coordinate
			// system.
			m_Matrix = a_Matrix;
		}

		public bool Shrink()
		{
			// Keeps two Shrink calls on the same block from running at once; calls on different
			// blocks are not serialized.
			lock (m_ShrinkLock)
			{
				return RasterFile.ShrinkRasterBlock(this);
			}
		}

		public bool CanDispose()
		{
			return false;
		}


		public object Clone()
		{
			return new RasterBlock(this);
		}
	}
}
