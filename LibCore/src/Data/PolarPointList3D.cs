/*
 * Stores values sampled over a sphere as a list of planes kept sorted by zenith angle, each plane
 * holding a 2D polar point list keyed by azimuth. GetPlaneIndex binary-searches that list, and
 * SetPoint and GetValue both use its result: a non-negative index is an existing plane, and a
 * negative one is the complement of where a new plane belongs. SetPoint inserts new planes at that
 * spot so the order holds. GetValue reads an exact plane or blends the two planes around the
 * requested zenith angle.
 */
using System;
using System.Collections.Generic;

namespace LibCore.Data
{
	//-------------------------------------------------------------------
	[Serializable]
	public class PolarPointList3D
	{
		private List<PolarPlane2D> m_PolarPlanes = new List<PolarPlane2D>(180);
		/// <summary>
		/// Not serialized, so it is null after deserialization; GetPlaneIndex recreates it before
		/// use.
		/// </summary>
		[NonSerialized]
		private PolarPlane2D_AngleComparer m_ZenithAngleComparer = new PolarPlane2D_AngleComparer();

		//-------------------------------------------------------------------
		private List<PolarPlane2D> PolarPlanes
		{
			get { return m_PolarPlanes; }
			set { m_PolarPlanes = value; }
		}

		//-------------------------------------------------------------------
		public bool ContainsPlane(double a_ZenithAngle)
		{
			int xIndex = GetPlaneIndex(a_ZenithAngle);
			return (xIndex >= 0);

		}//ContainsPlane()

		//-------------------------------------------------------------------
		public void SetPoint(double a_ZenithAngle, PolarPoint2D a_Point)
		{
			int xIndex = GetPlaneIndex(a_ZenithAngle);

			if ((xIndex >= 0) && (xIndex < m_PolarPlanes.Count))//plane exists
			{
				PolarPlane2D xPlane = m_PolarPlanes[xIndex];
				xPlane.PlanePointList.SetPoint(a_Point);
			}
			else//Plane doesnt exist
			{
				PolarPlane2D xPlane = new PolarPlane2D(a_ZenithAngle);
				xPlane.PlanePointList.SetPoint(a_Point);

				// BinarySearch returned the complement of the insertion point; e.g. with planes at
				// 10 and 30, a new angle of 20 gives ~1, so the plane goes at index 1 and the list
				// stays sorted.
				int xInsertIndex = ~xIndex;
				if (xInsertIndex < m_PolarPlanes.Count)
				{
					m_PolarPlanes.Insert(xInsertIndex, xPlane);
				}
				else if(xInsertIndex >= m_PolarPlanes.Count)
				{
					m_PolarPlanes.Add(xPlane);
				}
			}

		}//SetPoint()

		//-------------------------------------------------------------------
		public void SetPoint(double a_ZenithAngle, double a_AzimuthAngle, double a_Value)
		{
			SetPoint(a_ZenithAngle, new PolarPoint2D(a_AzimuthAngle, a_Value));

		}//SetPoint()

		//-------------------------------------------------------------------
		public double GetValue(double a_ZenithAngle, double a_AzimuthAngle)
		{
			int xIndex = GetPlaneIndex(a_ZenithAngle);

			if ((xIndex >= 0) && (xIndex < m_PolarPlanes.Count))
			{
				PolarPlane2D xPlane = m_PolarPlanes[xIndex];
				return xPlane.PlanePointList.GetValue(a_AzimuthAngle);
			}
			else
			{
				// Between two planes the result comes from LinearInterpolation over zenith angle,
				// fed each neighbour's value at the same azimuth; e.g. with planes at 10 and 20, a
				// query at 15 gives insertion index 1, so planes 0 and 1 are used.
				int xInsertionIndex = ~xIndex;

				// Index 0 means below the first plane and Count means above the last, which
				// includes an empty list, so those cases fall through to NaN.
				if ((xInsertionIndex > 0) && (xInsertionIndex < m_PolarPlanes.Count))
				{
					PolarPlane2D xPrevPlane = m_PolarPlanes[xInsertionIndex - 1];
					PolarPlane2D xNextPlane = m_PolarPlanes[xInsertionIndex];

					double xAngleLow = xPrevPlane.ZenithAngle;
					double xValueLow = xPrevPlane.PlanePointList.GetValue(a_AzimuthAngle);

					double xAngleHigh = xNextPlane.ZenithAngle;
					double xValueHigh = xNextPlane.PlanePointList.GetValue(a_AzimuthAngle);


					return LibCore_CYRETIX.MathCYRETIX.LinearInterpolation(xAngleLow, xValueLow, xAngleHigh, xValueHigh, a_ZenithAngle);
				}
			}

			//Out of range
			return double.NaN;
		}

		//-------------------------------------------------------------------
		public int GetPlaneIndex(double a_ZenithAngle)
		{
			// A throwaway plane serves as the search key, since the comparer only looks at zenith
			// angle.
			PolarPlane2D xPlane = new PolarPlane2D(a_ZenithAngle);
			if (m_ZenithAngleComparer == null)
			{
				m_ZenithAngleComparer = new PolarPlane2D_AngleComparer();
			}
			int xIndex = m_PolarPlanes.BinarySearch(xPlane, m_ZenithAngleComparer);
			return xIndex;
		}
	}

	//-------------------------------------------------------------------
	[Serializable]
	public class PolarPlane2D
	{
		private double m_ZenithAngle;
		private PolarPointList2D m_PlanePointList;

		//-------------------------------------------------------------------
		public double ZenithAngle
		{
			get { return m_ZenithAngle; }
			set { m_ZenithAngle = value; }
		}

		//-------------------------------------------------------------------
		public PolarPointList2D PlanePointList
		{
			// Created on first access, so a plane built from an angle alone can take points right
			// away.
			get
			{
				if (m_PlanePointList == null)
				{
					m_PlanePointList = new PolarPointList2D();
				}

				return m_PlanePointList;
			}
			set { m_PlanePointList = value; }
		}

		//-------------------------------------------------------------------
		public PolarPlane2D(double a_ZenithAngle)
		{
			m_ZenithAngle = a_ZenithAngle;
		}

		//-------------------------------------------------------------------
		public PolarPlane2D(double a_ZenithAngle, PolarPointList2D a_PolarPointList2D)
		{
			m_ZenithAngle = a_ZenithAngle;
			m_PlanePointList = a_PolarPointList2D;
		}
	}

	//-------------------------------------------------------------------
	public class PolarPlane2D_AngleComparer : IComparer<PolarPlane2D>
	{
		#region IComparer<PolarPlane2D> Members

		public int Compare(PolarPlane2D l, PolarPlane2D r)
		{
			double xLeft = l.ZenithAngle;
			double xRight = r.ZenithAngle;

			// Angles closer than 1e-9 count as the same plane, so near-equal zenith angles reuse
			// one plane instead of adding a duplicate.
			if (Math.Abs(xLeft - xRight) < 1e-9)
			{
				return 0; //equal
			}
			else if (xLeft < xRight)
			{
				return -1;
			}
			else
			{
				return 1;
			}
		}

		#endregion
	}//end of class PolarPlane2D_AngleComparer
}
