using System;
using LibCore.Geo;
using LibCore.Units;

namespace LibPointCollections.Geo
{
	/// <summary>
	/// Values along a great-circle line: for each point its lat/lon (ProfilePoints), its value
	/// (ProfileData) and, when kept, its distance from the first point (ProfilePointDistances).
	/// The buffers grow by QuantumPercent of their size when more room is needed.
	/// </summary>
	[Serializable]
	public class GeoProfile
	{
		protected int m_NumPoints;
		protected float[] m_ProfileData;
		protected LatLon[] m_ProfilePoints;
		protected double[] m_PointDistances;
		protected bool m_MaintainPointDistances;
		protected int m_QuantumPercent;
		protected GeoCalcMethodEnum m_GeoCalcMethod;
		protected Kilometer m_TotalLength;
		protected Degree m_Bearing;
		protected Kilometer m_DistanceBetweenPoints;

		public GeoProfile(int a_Capacity, int a_QuantumPercent, bool a_MaintainProfilePointOffsets, GeoCalcMethodEnum a_GeoCalcMethod)
		{
			m_QuantumPercent = a_QuantumPercent;
			m_MaintainPointDistances = a_MaintainProfilePointOffsets;
			m_GeoCalcMethod = a_GeoCalcMethod;
			Allocate(Math.Max(a_Capacity, 2), false);
		}

		public int NumPoints
		{
			get { return m_NumPoints; }
			set { m_NumPoints = value; }
		}

		public float[] ProfileData { get { return m_ProfileData; } }
		public LatLon[] ProfilePoints { get { return m_ProfilePoints; } }
		public Kilometer TotalLength { get { return m_TotalLength; } }

		/// <summary>
		/// Distance of each point from the first, in km.
		/// </summary>
		public double[] ProfilePointDistances
		{
			get
			{
				if (m_MaintainPointDistances)
				{
					return m_PointDistances;
				}
				double[] l_Distances = new double[m_NumPoints];
				for (int i = 0; i < m_NumPoints; i++)
				{
					l_Distances[i] = i * m_DistanceBetweenPoints.Value;
				}
				return l_Distances;
			}
		}

		/// <summary>
		/// Makes room for a_Capacity points before the buffers are filled; with a_KeepData the
		/// values already held stay.
		/// </summary>
		public void BeginEdit(int a_Capacity, bool a_KeepData)
		{
			if (m_ProfileData == null || m_ProfileData.Length < a_Capacity)
			{
				int l_Capacity = m_ProfileData == null ? a_Capacity :
					Math.Max(a_Capacity, m_ProfileData.Length + m_ProfileData.Length * m_QuantumPercent / 100);
				Allocate(l_Capacity, a_KeepData);
			}
		}

		/// <summary>
		/// Ends filling: the point distances are brought up to date when they are kept.
		/// </summary>
		public void EndEdit()
		{
			if (m_MaintainPointDistances && m_NumPoints > 0)
			{
				for (int i = 0; i < m_NumPoints; i++)
				{
					m_PointDistances[i] = GeoCalc.GetDistance(m_ProfilePoints[0], m_ProfilePoints[i], m_GeoCalcMethod).Value;
				}
			}
		}

		public void ClearData()
		{
			m_NumPoints = 0;
			Array.Clear(m_ProfileData, 0, m_ProfileData.Length);
			Array.Clear(m_PointDistances, 0, m_PointDistances.Length);
		}

		/// <summary>
		/// Places a_NumPoints points evenly on the great circle from a_Start to a_End, from index
		/// a_FirstPointIndex on, and sets the length, bearing and spacing of the line.
		/// </summary>
		public void SetGCProfileCoordinates(LatLon a_Start, LatLon a_End, GeoCalcMethodEnum a_GeoCalcMethod, int a_FirstPointIndex, int a_NumPoints)
		{
			BeginEdit(a_FirstPointIndex + a_NumPoints, true);
			GeoCalc.SetGCProfileCoordinates(a_Start, a_End, a_GeoCalcMethod, a_FirstPointIndex, a_NumPoints, m_ProfilePoints);
			GeoCalc.GetBearingAndDistance(a_Start, a_End, a_GeoCalcMethod, out m_Bearing, out m_TotalLength);
			if (a_NumPoints > 1)
			{
				m_DistanceBetweenPoints = (Kilometer)(m_TotalLength.Value / (a_NumPoints - 1));
			}
			m_GeoCalcMethod = a_GeoCalcMethod;
		}

		/// <summary>
		/// The mean of the values from index a_Start to a_End inclusive, NaN values left out.
		/// </summary>
		public double Average(int a_Start, int a_End)
		{
			double l_Sum = 0.0;
			int l_Count = 0;
			for (int i = Math.Max(a_Start, 0); i <= a_End && i < m_ProfileData.Length; i++)
			{
				if (!float.IsNaN(m_ProfileData[i]))
				{
					l_Sum += m_ProfileData[i];
					l_Count++;
				}
			}
			return l_Count > 0 ? l_Sum / l_Count : double.NaN;
		}

		private void Allocate(int a_Capacity, bool a_KeepData)
		{
			float[] l_Data = new float[a_Capacity];
			LatLon[] l_Points = new LatLon[a_Capacity];
			double[] l_Distances = new double[a_Capacity];
			if (a_KeepData && m_ProfileData != null)
			{
				Array.Copy(m_ProfileData, l_Data, m_ProfileData.Length);
				Array.Copy(m_ProfilePoints, l_Points, m_ProfilePoints.Length);
				Array.Copy(m_PointDistances, l_Distances, m_PointDistances.Length);
			}
			m_ProfileData = l_Data;
			m_ProfilePoints = l_Points;
			m_PointDistances = l_Distances;
		}
	}
}
