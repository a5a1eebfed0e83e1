using System;

namespace LibCore.Geometry
{
    /// <summary>
    /// A point with double precision coordinates (for geographic points X holds the longitude and Y the latitude).
    /// </summary>
    [Serializable]
    public struct PointD
    {
        /// <summary>The point (0, 0).</summary>
        public static readonly PointD Empty = new PointD();

        private double m_X;
        private double m_Y;

        public PointD(double a_X, double a_Y)
        {
            m_X = a_X;
            m_Y = a_Y;
        }

        public double X
        {
            get { return m_X; }
            set { m_X = value; }
        }

        public double Y
        {
            get { return m_Y; }
            set { m_Y = value; }
        }

        public override string ToString()
        {
            return "{X=" + m_X + ",Y=" + m_Y + "}";
        }
    }
}
