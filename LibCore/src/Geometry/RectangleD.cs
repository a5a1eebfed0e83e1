/*
 * A value-type rectangle of doubles, stored as a corner plus a size, with derived edges and
 * centre, inclusive containment and overlap tests, and a union. Because it is a struct, changing a
 * copy read from a property does not change the source.
 */
using System;

namespace LibCore.Geometry
{
    /// <summary>
    /// A rectangle with double precision coordinates; Y grows downwards, like System.Drawing.RectangleF.
    /// </summary>
    [Serializable]
    public struct RectangleD
    {
        private double m_X;
        private double m_Y;
        private double m_Width;
        private double m_Height;

        public RectangleD(double a_X, double a_Y, double a_Width, double a_Height)
        {
            m_X = a_X;
            m_Y = a_Y;
            m_Width = a_Width;
            m_Height = a_Height;
        }

        public double X { get { return m_X; } set { m_X = value; } }
        public double Y { get { return m_Y; } set { m_Y = value; } }
        public double Width { get { return m_Width; } set { m_Width = value; } }
        public double Height { get { return m_Height; } set { m_Height = value; } }

        /// <summary>
        /// Right and Bottom are derived, so a negative Width gives a Right smaller than X.
        /// </summary>
        public double Right { get { return m_X + m_Width; } }
        public double Bottom { get { return m_Y + m_Height; } }

        public double CenterX { get { return m_X + m_Width / 2.0; } }
        public double CenterY { get { return m_Y + m_Height / 2.0; } }

        /// <summary>Top left corner.</summary>
        public PointD Location { get { return new PointD(m_X, m_Y); } }

        /// <summary>Bottom right corner.</summary>
        public PointD BottomRightLocation { get { return new PointD(Right, Bottom); } }

        /// <summary>True when a_Rect lies wholly inside this rectangle.</summary>
        public bool Contains(RectangleD a_Rect)
        {
            // Edges are inclusive, so a rectangle equal to this one counts as contained.
            return m_X <= a_Rect.m_X && a_Rect.Right <= Right && m_Y <= a_Rect.m_Y && a_Rect.Bottom <= Bottom;
        }

        /// <summary>True when the two rectangles overlap or touch.</summary>
        public bool IntersectsWith(RectangleD a_Rect)
        {
            // Touching edges count as overlap: (0,0,1,1) and (1,0,1,1) intersect even though they
            // share only the line x=1.
            return a_Rect.m_X <= Right && m_X <= a_Rect.Right && a_Rect.m_Y <= Bottom && m_Y <= a_Rect.Bottom;
        }

        /// <summary>The smallest rectangle holding both.</summary>
        public static RectangleD Union(RectangleD a_A, RectangleD a_B)
        {
            // Example: (0,0,2,2) and (1,1,3,1) give x1 0, y1 0, x2 4 and y2 2, so the union is
            // (0,0,4,2).
            double x1 = Math.Min(a_A.m_X, a_B.m_X);
            double y1 = Math.Min(a_A.m_Y, a_B.m_Y);
            double x2 = Math.Max(a_A.Right, a_B.Right);
            double y2 = Math.Max(a_A.Bottom, a_B.Bottom);
            return new RectangleD(x1, y1, x2 - x1, y2 - y1);
        }
    }
}
