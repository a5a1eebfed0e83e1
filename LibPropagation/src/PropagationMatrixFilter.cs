/*
 * Decides whether a grid point should be skipped during propagation matrix calculation by reading
 * another matrix's field strength at that point. A point is skipped when the value there is NaN or
 * below MinFSConsidered. With no filtering matrix set, nothing is skipped.
 */
using System;
using LibCore.Geo;
using LibPointCollections.Geo;

namespace LibPropagation
{
    /// <summary>
    /// Skips points whose field strength in a filtering matrix is missing or below a minimum value.
    /// </summary>
    [Serializable]
    public class PropagationMatrixFilter : IPropagationFilter, ICloneable
    {
        private PropagationMatrix m_FilteringFSMatrix = null;
        /// <summary>
        /// Cached inner grid of m_FilteringFSMatrix, kept in step by the FilteringFSMatrix setter
        /// so SkipPoint avoids a property call per point.
        /// </summary>
        private GeoMatrixF m_GeoMatrix = null;
        private float m_MinFSConsidered = 0.0f;

        public PropagationMatrix FilteringFSMatrix
        {
            get
            {
                return this.m_FilteringFSMatrix;
            }
            set
            {
                // Assigning null also clears the cached grid.
                this.m_FilteringFSMatrix = value;
                // Lets set the matrix value so to save on func calls.
                this.m_GeoMatrix = this.m_FilteringFSMatrix != null ? this.m_FilteringFSMatrix.Matrix : null;
            }
        }

        public float MinFSConsidered
        {
            get
            {
                return this.m_MinFSConsidered;
            }
            set
            {
                this.m_MinFSConsidered = value;
            }
        }

        public PropagationMatrixFilter(PropagationMatrix a_FilteringFSMatrix, float a_MinFSConsidered)
        {
            this.FilteringFSMatrix = a_FilteringFSMatrix;
            this.MinFSConsidered = a_MinFSConsidered;
        }

        /// <summary>
        /// Both copies refer to the same PropagationMatrix object; only the threshold is
        /// independent.
        /// </summary>
        public PropagationMatrixFilter(PropagationMatrixFilter rhs)
        {
            this.m_FilteringFSMatrix = rhs.m_FilteringFSMatrix;
            this.m_GeoMatrix = rhs.m_GeoMatrix;
            this.m_MinFSConsidered = rhs.m_MinFSConsidered;
        }

        #region ICloneable Members

        public object Clone()
        {
            return new PropagationMatrixFilter(this);
        }

        #endregion

        #region IPropFilter Members

        /// <summary>
        /// Example with a threshold of 20: a value of 19.5 is skipped, 20 is kept, and NaN (no
        /// coverage) is always skipped.
        /// </summary>
        public bool SkipPoint(LatLon a_LatLon)
        {
            if (this.m_FilteringFSMatrix == null)
            {
                return false;
            }

            float fsForPoint = this.m_GeoMatrix.GetValue(a_LatLon);

            if (float.IsNaN(fsForPoint))
            {
                return true;
            }

            return (fsForPoint < this.m_MinFSConsidered);
        }

        #endregion
    }
}
