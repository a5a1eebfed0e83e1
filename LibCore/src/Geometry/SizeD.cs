/*
 * A plain width and height pair of doubles. As a struct its default is 0 by 0, and nothing stops
 * negative or NaN values.
 */
using System;

namespace LibCore.Geometry
{
    /// <summary>
    /// A width and height with double precision.
    /// </summary>
    [Serializable]
    public struct SizeD
    {
        private double m_Width;
        private double m_Height;

        public SizeD(double a_Width, double a_Height)
        {
            m_Width = a_Width;
            m_Height = a_Height;
        }

        public double Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        public double Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }
    }
}
