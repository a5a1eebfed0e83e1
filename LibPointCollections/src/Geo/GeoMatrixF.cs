using System;
using System.Drawing;
using LibCore.Geo;
using LibCore.Geometry;
using LibPointCollections.CoordinateSystems;

namespace LibPointCollections.Geo
{
	/// <summary>
	/// A float value for every point of a lat/lon grid. The values are held as [y, x]: row 0 is the
	/// top (north) row, column 0 the left (west) column, as the coordinate system indexes them.
	/// </summary>
	[Serializable]
	public class GeoMatrixF
	{
		protected float[,] m_Matrix;
		protected LatLonCoordinateSystem m_CoordinateSystem;

		private string m_Name = String.Empty;
		private object m_Parent;

		private float m_Min = float.NaN;
		private float m_Max = float.NaN;
		private float m_Average = float.NaN;
		private bool m_StatisticsDirty = true;

		public GeoMatrixF()
		{
		}

		public GeoMatrixF(LatLonCoordinateSystem a_CoordinateSystem)
		{
			m_CoordinateSystem = a_CoordinateSystem;
			Create();
		}

		/// <summary>
		/// Copy: the same grid (a clone of the coordinate system) and a copy of the values.
		/// </summary>
		public GeoMatrixF(GeoMatrixF a_GeoMatrix)
		{
			if (a_GeoMatrix.m_CoordinateSystem != null)
			{
				m_CoordinateSystem = (LatLonCoordinateSystem)a_GeoMatrix.m_CoordinateSystem.Clone();
			}
			float[,] l_Matrix = a_GeoMatrix.Matrix;
			if (l_Matrix != null)
			{
				m_Matrix = (float[,])l_Matrix.Clone();
			}
			m_Name = a_GeoMatrix.m_Name;
		}

		/// <summary>
		/// Allocates the values for the current coordinate system.
		/// </summary>
		protected virtual void Create()
		{
			if (m_CoordinateSystem != null)
			{
				m_Matrix = new float[m_CoordinateSystem.NumYPoints, m_CoordinateSystem.NumXPoints];
			}
			m_StatisticsDirty = true;
		}

		public virtual LatLonCoordinateSystem CoordinateSystem
		{
			get { return m_CoordinateSystem; }
			set
			{
				m_CoordinateSystem = value;
				Create();
			}
		}

		public virtual float[,] Matrix
		{
			get { return m_Matrix; }
			set
			{
				m_Matrix = value;
				m_StatisticsDirty = true;
			}
		}

		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		/// <summary>
		/// The object holding this matrix (a propagation or interference result).
		/// </summary>
		public object Parent
		{
			get { return m_Parent; }
			set { m_Parent = value; }
		}

		public int NumLatPoints { get { return m_Matrix == null ? 0 : m_Matrix.GetLength(0); } }
		public int NumLonPoints { get { return m_Matrix == null ? 0 : m_Matrix.GetLength(1); } }

		public bool IsEmpty { get { return m_Matrix == null || m_Matrix.Length == 0; } }

		#region Values
		public float GetValue(int a_XIndex, int a_YIndex)
		{
			return m_Matrix[a_YIndex, a_XIndex];
		}

		public void SetValue(int a_XIndex, int a_YIndex, float a_Value)
		{
			m_Matrix[a_YIndex, a_XIndex] = a_Value;
			m_StatisticsDirty = true;
		}

		/// <summary>
		/// The value of the grid point holding the coordinate (lon, lat); NaN outside the matrix.
		/// </summary>
		public float GetValue(double a_X, double a_Y)
		{
			int l_X, l_Y;
			if (!GetIndex(a_X, a_Y, out l_X, out l_Y))
			{
				return float.NaN;
			}
			return m_Matrix[l_Y, l_X];
		}

		public float GetValue(PointD a_Point)
		{
			return GetValue(a_Point.X, a_Point.Y);
		}

		public float GetValue(LatLon a_LatLon)
		{
			return GetValue(a_LatLon.Lon, a_LatLon.Lat);
		}

		/// <summary>
		/// The value at a point, bilinearly interpolated between the four grid points around it when
		/// a_Interpolate is set; NaN outside the matrix.
		/// </summary>
		public float GetValue(LatLon a_LatLon, bool a_Interpolate)
		{
			if (!a_Interpolate)
			{
				return GetValue(a_LatLon.Lon, a_LatLon.Lat);
			}

			int l_X, l_Y;
			if (!GetIndex(a_LatLon.Lon, a_LatLon.Lat, out l_X, out l_Y))
			{
				return float.NaN;
			}
			int l_X1 = Math.Min(l_X + 1, NumLonPoints - 1);
			int l_Y1 = Math.Min(l_Y + 1, NumLatPoints - 1);
			double l_FX = l_X1 == l_X ? 0.0 : (a_LatLon.Lon - m_CoordinateSystem.GetXCoordinate(l_X)) / m_CoordinateSystem.XStep;
			double l_FY = l_Y1 == l_Y ? 0.0 : (m_CoordinateSystem.GetYCoordinate(l_Y) - a_LatLon.Lat) / m_CoordinateSystem.YStep;
			l_FX = Math.Max(0.0, Math.Min(1.0, l_FX));
			l_FY = Math.Max(0.0, Math.Min(1.0, l_FY));

			double l_Top = m_Matrix[l_Y, l_X] * (1.0 - l_FX) + m_Matrix[l_Y, l_X1] * l_FX;
			double l_Bottom = m_Matrix[l_Y1, l_X] * (1.0 - l_FX) + m_Matrix[l_Y1, l_X1] * l_FX;
			return (float)(l_Top * (1.0 - l_FY) + l_Bottom * l_FY);
		}

		/// <summary>
		/// Adds a_Value to the grid point holding (a_Lat, a_Lon); points outside the matrix are ignored.
		/// </summary>
		public void AddValue(double a_Lat, double a_Lon, float a_Value)
		{
			int l_X, l_Y;
			if (GetIndex(a_Lon, a_Lat, out l_X, out l_Y))
			{
				m_Matrix[l_Y, l_X] += a_Value;
				m_StatisticsDirty = true;
			}
		}

		public void Fill(float a_Value)
		{
			if (m_Matrix == null)
			{
				return;
			}
			int l_NumY = m_Matrix.GetLength(0);
			int l_NumX = m_Matrix.GetLength(1);
			for (int y = 0; y < l_NumY; y++)
			{
				for (int x = 0; x < l_NumX; x++)
				{
					m_Matrix[y, x] = a_Value;
				}
			}
			m_StatisticsDirty = true;
		}

		public void FillNaN()
		{
			Fill(float.NaN);
		}

		private bool GetIndex(double a_X, double a_Y, out int a_XIndex, out int a_YIndex)
		{
			a_XIndex = a_YIndex = -1;
			if (m_Matrix == null || m_CoordinateSystem == null)
			{
				return false;
			}
			m_CoordinateSystem.GetIndex(a_X, a_Y, out a_XIndex, out a_YIndex);
			return a_XIndex >= 0 && a_XIndex < m_Matrix.GetLength(1) && a_YIndex >= 0 && a_YIndex < m_Matrix.GetLength(0);
		}
		#endregion

		#region Statistics
		/// <summary>
		/// The smallest and largest finite values (NaN when there are none).
		/// </summary>
		public void GetMinMaxValues(out float a_Min, out float a_Max)
		{
			float l_Average;
			GetStatistics(out a_Min, out a_Max, out l_Average);
		}

		/// <summary>
		/// Computes Min, Max and Average over the finite values.
		/// </summary>
		public void CalculateMinMaxAverage()
		{
			GetStatistics(out m_Min, out m_Max, out m_Average);
			m_StatisticsDirty = false;
		}

		public float Min { get { UpdateStatistics(); return m_Min; } }
		public float Max { get { UpdateStatistics(); return m_Max; } }
		public float Average { get { UpdateStatistics(); return m_Average; } }

		private void UpdateStatistics()
		{
			if (m_StatisticsDirty)
			{
				CalculateMinMaxAverage();
			}
		}

		private void GetStatistics(out float a_Min, out float a_Max, out float a_Average)
		{
			a_Min = a_Max = a_Average = float.NaN;
			float[,] l_Matrix = Matrix;
			if (l_Matrix == null)
			{
				return;
			}
			double l_Sum = 0.0;
			int l_Count = 0;
			foreach (float l_Value in l_Matrix)
			{
				if (float.IsNaN(l_Value) || float.IsInfinity(l_Value))
				{
					continue;
				}
				if (l_Count == 0 || l_Value < a_Min) a_Min = l_Value;
				if (l_Count == 0 || l_Value > a_Max) a_Max = l_Value;
				l_Sum += l_Value;
				l_Count++;
			}
			if (l_Count > 0)
			{
				a_Average = (float)(l_Sum / l_Count);
			}
		}
		#endregion

		#region Copy and shift
		/// <summary>
		/// Copies the values into the grid points of a_Destination that lie inside this matrix.
		/// </summary>
		public void CopyTo(GeoMatrixF a_Destination)
		{
			CopyTo(a_Destination, false);
		}

		/// <summary>
		/// Copies the values into the grid points of a_Destination that lie inside this matrix; with
		/// a_SkipNaN, NaN values leave the destination as it was (so several sources can be merged).
		/// </summary>
		public void CopyTo(GeoMatrixF a_Destination, bool a_SkipNaN)
		{
			float[,] l_Source = Matrix;
			float[,] l_Destination = a_Destination.Matrix;
			LatLonCoordinateSystem l_DestinationCS = a_Destination.CoordinateSystem;
			if (l_Source == null || l_Destination == null || m_CoordinateSystem == null || l_DestinationCS == null)
			{
				return;
			}

			int l_NumY = l_Destination.GetLength(0);
			int l_NumX = l_Destination.GetLength(1);
			int l_SourceNumY = l_Source.GetLength(0);
			int l_SourceNumX = l_Source.GetLength(1);
			int[] l_XIndices = new int[l_NumX];
			for (int x = 0; x < l_NumX; x++)
			{
				l_XIndices[x] = m_CoordinateSystem.GetXIndex(l_DestinationCS.GetXCoordinate(x) + m_CoordinateSystem.XStep / 2);
			}
			for (int y = 0; y < l_NumY; y++)
			{
				int l_SourceY = m_CoordinateSystem.GetYIndex(l_DestinationCS.GetYCoordinate(y) - m_CoordinateSystem.YStep / 2);
				if (l_SourceY < 0 || l_SourceY >= l_SourceNumY)
				{
					continue;
				}
				for (int x = 0; x < l_NumX; x++)
				{
					int l_SourceX = l_XIndices[x];
					if (l_SourceX < 0 || l_SourceX >= l_SourceNumX)
					{
						continue;
					}
					float l_Value = l_Source[l_SourceY, l_SourceX];
					if (a_SkipNaN && float.IsNaN(l_Value))
					{
						continue;
					}
					l_Destination[y, x] = l_Value;
				}
			}
			a_Destination.m_StatisticsDirty = true;
		}

		/// <summary>
		/// Moves the block of a_NumXPoints by a_NumYPoints values at a_SrcPointIndex to a_DestPointIndex
		/// (as when the grid is panned); the parts of the block outside the matrix are dropped.
		/// </summary>
		public virtual void Shift(Point a_SrcPointIndex, Point a_DestPointIndex, int a_NumXPoints, int a_NumYPoints)
		{
			if (m_Matrix == null)
			{
				return;
			}
			float[,] l_Source = (float[,])m_Matrix.Clone();
			int l_NumY = m_Matrix.GetLength(0);
			int l_NumX = m_Matrix.GetLength(1);
			for (int y = 0; y < a_NumYPoints; y++)
			{
				int l_SrcY = a_SrcPointIndex.Y + y;
				int l_DestY = a_DestPointIndex.Y + y;
				if (l_SrcY < 0 || l_SrcY >= l_NumY || l_DestY < 0 || l_DestY >= l_NumY)
				{
					continue;
				}
				for (int x = 0; x < a_NumXPoints; x++)
				{
					int l_SrcX = a_SrcPointIndex.X + x;
					int l_DestX = a_DestPointIndex.X + x;
					if (l_SrcX < 0 || l_SrcX >= l_NumX || l_DestX < 0 || l_DestX >= l_NumX)
					{
						continue;
					}
					m_Matrix[l_DestY, l_DestX] = l_Source[l_SrcY, l_SrcX];
				}
			}
			m_StatisticsDirty = true;
		}
		#endregion
	}
}
