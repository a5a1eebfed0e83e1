using System;

namespace LibPropagation
{
    /// <summary>
    /// This holds the bar bounds, the current value and the related matrix. No range checks are
    /// made between the min, max and value.
    /// </summary>
    public class ProgressBarEventArgs : EventArgs
    {
        #region Private Data

        /// <summary>
        /// Minimum value for the progress bar
        /// </summary>
        private int m_min;

        /// <summary>
        /// Maximum value for the progress bar
        /// </summary>
        private int m_max;

        /// <summary>
        /// Current value for the progress bar
        /// </summary>
        private int m_value;

        /// <summary>
        /// Propagation Matrix
        /// </summary>
        private object m_matrix;

        /// <summary>
        /// Minimum value of the progress bar
        /// </summary>
        public int Min
        {
            get { return m_min; }
            set { m_min = value; }
        }

        /// <summary>
        /// Maximum value of the progress bar
        /// </summary>
        public int Max
        {
            get { return m_max; }
            set { m_max = value; }
        }

        /// <summary>
        /// Current progress bar value
        /// </summary>
        public int Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// Propagation Matrix id
        /// </summary>
        public object Matrix
        {
            get { return m_matrix; }
            set { m_matrix = value; }
        }
        #endregion

        #region Constructor
        public ProgressBarEventArgs()
        {
        }
        #endregion
    }
}
