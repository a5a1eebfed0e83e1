/*
 * Stores values keyed by angle in degrees in a list kept in angle order. SetPoint places each
 * point by binary search, so lookups by angle stay valid. GetValue and GetValueD return the stored
 * value on an exact angle match, or interpolate linearly between the neighbouring points. Past the
 * last stored angle, the interpolation wraps around to the first point. The same static angle
 * comparer orders both insertion and lookup.
 */
#region Imports

using System;
using System.Collections.Generic;
using LibCore_CYRETIX;

#endregion

namespace LibCore.Data
{
    // ***************************************************
    // Name: PolarPointList2D
    //
    // This class is based on
    //   www.velocityreviews.com/forums/t632069-sorteddictionary-floating-point-keys.html
    // KeyedCollection Class
    // http://msdn.microsoft.com/en-us/library/ms132438.aspx
    // ***************************************************

    [Serializable]
    public class PolarPointList2D
    {
        #region Variables Declaration

        /// <summary>
        /// The list must stay sorted by angle, because every lookup goes through BinarySearch with
        /// the angle comparer.
        /// </summary>
        private List<PolarPoint2D> m_PolarPointsList = new List<PolarPoint2D>(360);
        /// <summary>
        /// A static field is not serialized in any case; one comparer is shared by all instances.
        /// </summary>
        [NonSerialized] private static readonly PolarPoint2D_AngleComparer m_AngleComparer = new PolarPoint2D_AngleComparer();

        #endregion

        #region Properties

        public List<PolarPoint2D> PolarPointsList
        {
            get { return m_PolarPointsList; }
            // An assigned list must already be in angle order, or Sort must be called before
            // lookups.
            set { m_PolarPointsList = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// True only for an exact angle match under the comparer; angles that would be interpolated
        /// give false.
        /// </summary>
        public bool Contains(double a_Angle)
        {
            int index = GetPointIndex(a_Angle);
            return index >= 0;
        }

        public void SetPoint(PolarPoint2D a_Point)
        {
            // Yields the index of an equal angle, or the bitwise complement of the index where the
            // point would go to keep the order.
            int index = m_PolarPointsList.BinarySearch(a_Point, m_AngleComparer);

            if ((index >= 0) && (index < m_PolarPointsList.Count))
            {
                PolarPoint2D currentPointOnKey = m_PolarPointsList[index];
                // An existing angle is overwritten rather than duplicated.
                m_PolarPointsList[index] = a_Point;
            }
            else
            {
                // For example, with angles {10, 20, 30}, inserting 25 gives index ~2, so neg_index
                // is 2 and the point goes between 20 and 30.
                int neg_index = ~index;
                if ((neg_index > 0) && (neg_index < m_PolarPointsList.Count))
                {
                    m_PolarPointsList.Insert(neg_index, a_Point);
                }
                else if (neg_index >= m_PolarPointsList.Count)
                {
                    // This also covers an empty list, where neg_index and Count are both 0.
                    m_PolarPointsList.Add(a_Point);
                }
                else if (neg_index <= 0)
                {
                    // Reached when the new angle is below every stored angle.
                    m_PolarPointsList.Insert(0, a_Point);
                }
            }
        }


        public void SetPoint(double a_Angle, double a_Value)
        {
            SetPoint(new PolarPoint2D(a_Angle, a_Value));
        }

        public double GetValue(double a_Angle)
        {
            // A negative result is the complement of the insertion position, and the branches
            // below read it that way.
            int index = GetPointIndex(a_Angle);

            if (index >= 0)
            {
                PolarPoint2D exactPoint = m_PolarPointsList[index];
                return exactPoint.Value;
            }
            else if (~index == 0)
            {
                PolarPoint2D exactPoint = m_PolarPointsList[~index];
                return exactPoint.Value;
            }
            else
            {
                int negIndex = ~index;
                if ((negIndex > 0) && (negIndex < m_PolarPointsList.Count))
                {
                    PolarPoint2D leftPoint = m_PolarPointsList[negIndex - 1];

                    PolarPoint2D rightPoint = m_PolarPointsList[negIndex];

                    return MathCYRETIX.LinearInterpolation(leftPoint.Angle, leftPoint.Value,
                                                       rightPoint.Angle, rightPoint.Value, a_Angle);
                }
                else if (negIndex == m_PolarPointsList.Count)
                {
                    PolarPoint2D leftPoint = m_PolarPointsList[negIndex - 1];

                    PolarPoint2D rightPoint = m_PolarPointsList[0];
                    // Shifting the first point by one turn lets the interpolation span the wrap.
                    // For example, with points at 0° and 270°, a query at 315 interpolates between
                    // 270 and 360.
                    rightPoint.Angle += 360.0;

                    return MathCYRETIX.LinearInterpolation(leftPoint.Angle, leftPoint.Value,
                                                       rightPoint.Angle, rightPoint.Value, a_Angle);
                }
                else if (negIndex == 0)
                {
                    System.Diagnostics.Debugger.Break();
                    return m_PolarPointsList[negIndex].Value;
                }
                else
                {
                    PolarPoint2D leftPoint = PolarPoint2D.Empty;

                    PolarPoint2D rightPoint = PolarPoint2D.Empty;

                    System.Diagnostics.Debugger.Break();
                    return MathCYRETIX.LinearInterpolation(leftPoint.Angle, leftPoint.Value,
                                                       rightPoint.Angle, rightPoint.Value, a_Angle);
                }
            }
        }

        /// <summary>
        /// Works like GetValue, except that an angle below the first stored angle is not clamped
        /// and falls to the last branch.
        /// </summary>
        public double GetValueD(double a_Angle)
        {
            int index = GetPointIndex(a_Angle);

            if (index >= 0)
                return m_PolarPointsList[index].Value;

            //
            // return interpolated value
            int neg_index = ~index;

            if ((neg_index > 0) && (neg_index < m_PolarPointsList.Count))
            {
                PolarPoint2D leftPoint = m_PolarPointsList[neg_index - 1];

                PolarPoint2D rightPoint = m_PolarPointsList[neg_index];

                return MathCYRETIX.LinearInterpolation(leftPoint.Angle, leftPoint.Value,
                                                   rightPoint.Angle, rightPoint.Value, a_Angle);
            }
            else if (neg_index == m_PolarPointsList.Count)
            {
                PolarPoint2D leftPoint = m_PolarPointsList[neg_index - 1];

                PolarPoint2D rightPoint = m_PolarPointsList[0];
                rightPoint.Angle += 360.0;

                return MathCYRETIX.LinearInterpolation(leftPoint.Angle, leftPoint.Value,
                                                   rightPoint.Angle, rightPoint.Value, a_Angle);
            }
            else
            {
                PolarPoint2D leftPoint = PolarPoint2D.Empty;

                PolarPoint2D rightPoint = PolarPoint2D.Empty;
                System.Diagnostics.Debugger.Break();
                return MathCYRETIX.LinearInterpolation(leftPoint.Angle, leftPoint.Value,
                                                   rightPoint.Angle, rightPoint.Value, a_Angle);
            }
        }

        /// <summary>
        /// The probe point carries only the angle, since the comparer orders by angle. With angles
        /// {10, 20, 30}, a query for 25 returns ~2, which is -3.
        /// </summary>
        public int GetPointIndex(double a_Angle)
        {
            PolarPoint2D poPoint = new PolarPoint2D(a_Angle);
            return m_PolarPointsList.BinarySearch(poPoint, m_AngleComparer);
        }

        public void Sort()
        {
            // Restores the order that BinarySearch needs, for example after a list is assigned
            // through PolarPointsList.
            m_PolarPointsList.Sort(m_AngleComparer);
        }

        #endregion
    }
}
