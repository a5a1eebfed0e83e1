/*
 * Event data for progress reports: a current value inside a min-to-max range, short text for the
 * current step, and a general description. Every value is fixed by the constructor, and every
 * property is read-only. PercentProgressIndicator derives a percentage from the three numbers.
 */
namespace LibCore
{
    using System;

    public class ProgressEventArgs : EventArgs
    {
        // Fields
        private double m_CurProgressIndicator;
        private string m_CurProgressText;
        private double m_MinProgressIndicator;
        private double m_MaxProgressIndicator;
        private string m_ProgressDescription;

        // Properties
        public double CurProgressIndicator
        {
            get { return this.m_CurProgressIndicator; }
        }

        /// <summary>
        /// a value from 0 to 100
        /// </summary>
        public double PercentProgressIndicator
        {
            // Gives the current value's position in the range as a percentage, for example min 0,
            // max 200, current 50 gives 50/200*100 = 25. It stays within 0 to 100 only while
            // current lies between min and max. With min equal to max, the double division yields
            // NaN or an infinity instead of throwing.
            get { return ((m_CurProgressIndicator - m_MinProgressIndicator) / (m_MaxProgressIndicator - m_MinProgressIndicator) * 100.0); }
        }

        public string CurProgressText
        {
            get { return this.m_CurProgressText; }
        }

        public double MinProgressIndicator
        {
            get { return this.m_MinProgressIndicator; }
        }

        public double MaxProgressIndicator
        {
            get { return this.m_MaxProgressIndicator; }
        }

        public string ProgressDescription
        {
            get { return this.m_ProgressDescription; }
        }

        public ProgressEventArgs(  double a_CurProgressIndicator, string a_CurProgressText
                                 , double a_MinProgressIndicator, double a_MaxProgressIndicator
                                 , string a_ProgressDescription) : base()
        {
            this.m_CurProgressIndicator = a_CurProgressIndicator;
            this.m_CurProgressText = a_CurProgressText;
            this.m_MinProgressIndicator = a_MinProgressIndicator;
            this.m_MaxProgressIndicator = a_MaxProgressIndicator;
            this.m_ProgressDescription = a_ProgressDescription;
        }
    }
}
