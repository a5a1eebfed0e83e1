using System;
using System.Collections.Generic;

using LibCore.Data;

namespace LibCore.Data
{
    /// <summary>A structure with polar coordinates of a point in the plane.</summary>
    [Serializable]
    public struct PolarPoint2D
    {
        /// <summary>The angle (in radians and measured clockwise) of the point.</summary>
        public double m_Angle;

        /// <summary>The value of the point.</summary>
        public double m_Value;

        /// <summary>The empty <see cref="PolarPoint2D"/> structure.</summary>
        public static readonly PolarPoint2D Empty;

        /// <summary>The angle (in radians and measured clockwise) of the point.</summary>
        public double Angle
        {
            get { return m_Angle; }
            set { m_Angle = value; }
        }

        /// <summary>The value of the point.</summary>
        public double Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        /// <summary>The suggested dictionary key is the angle (in radians).</summary>
        public double DictionaryKey
        {
            // The key is the raw angle, so 0 and 2π are distinct keys even though they point the
            // same way.
            get { return m_Angle; }
        }

        /// <summary>Returns a dictionary key computed from the specified angle (clockwise in radians).
        /// Given <paramref name="a_Angle"/> to compute a key for.</summary>
        public static double GetDictionaryKey(double a_Angle)
        {
            // No normalisation or rounding is applied; keys for the same angle must be bitwise
            // equal doubles to match.
            return a_Angle;
        }

        /// <summary>Creates a polar point from the given values.</summary>
        /// <param name="a_Angle">The angle (in radians and measured clockwise).</param>
        /// <param name="a_Value">The value at the point.</param>
        public PolarPoint2D(double a_Angle,
                            double a_Value)
        {
            m_Angle = a_Angle;
            m_Value = a_Value;
        }

        /// <summary>Creates a polar point from the given angle with a value of 0.</summary>
        /// <param name="a_Angle">The angle (in radians and measured clockwise).</param>
        public PolarPoint2D(double a_Angle)
        {
            m_Angle = a_Angle;
            m_Value = 0.0;
        }
    }

    /// <summary>Compares polar 2-dimensional points by their angle.</summary>
    public class PolarPoint2D_AngleComparer : IComparer<PolarPoint2D>
    {
        /// <summary>Compares two instances of the struct <see cref="PolarPoint2D"/> by angle value.</summary>
        /// <returns>
        /// <br/> Less than zero: <paramref name="l"/> is less than <paramref name="r"/>.
        /// <br/> Zero: <paramref name="l"/> is equal to <paramref name="r"/>.
        /// <br/> Greater than zero: <paramref name="l"/> is greater than <paramref name="r"/>.</returns>
        public int Compare(PolarPoint2D l,
                           PolarPoint2D r)
        {
            double lv = l.Angle;
            double rv = r.Angle;

            // Make sure, some round-kind-of error doesn't return 1 in this case.
            if (Math.Abs(lv - rv) < 0.000000001)
            {
                return 0;
            }

            // Any NaN angle fails both tests and yields 1, so NaN compares greater in either
            // order.
            return (lv < rv ? -1 : 1);
        }
    }

    /// <summary>
    /// Informs about newly added HeteroData, expects more initialization in an eventhandler.
    /// </summary>
    public class InitializeHeteroDataEventArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor; handlers receive the same instance and finish initialising
        /// it in place.
        /// </summary>
        private HeteroData m_HeteroData;
        #region Properties
        /// <summary>
        /// Gets <see cref="HeteroData"/> that is initialized.
        /// </summary>
        public HeteroData HeteroData
        {
            get { return m_HeteroData; }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of <see cref="InitializeHeteroDataEventArgs"/> class
        /// with the specified <see cref="HeteroData"/>.
        /// </summary>
        /// <param name="a_HeteroData"></param>
        public InitializeHeteroDataEventArgs(HeteroData a_HeteroData)
        {
            this.m_HeteroData = a_HeteroData;
        }
        #endregion
    }
}
