/*
 * Carries event data naming which path parameter changed and, optionally, the radio change that
 * went with it; both values are set once in the constructor and exposed only through read-only
 * properties.
 */
using System;
using System.IO;

namespace LibRadioEngineering.Path
{
    public class RF_PathChangedEventArgs : EventArgs
    {
        private RF_PathParameterEnum m_PathParameterChanged;
        /// <summary>
        /// Stays null when the one-argument constructor is used.
        /// </summary>
        private LibRadioEngineering.Radio.RadioChangedEventArgs m_RadioChangedEventArgs;

        public RF_PathParameterEnum PropertyChanged
        {
            get { return m_PathParameterChanged; }
        }
        /// <summary>
        /// Check for null before use, since path-only changes leave this unset.
        /// </summary>
        public LibRadioEngineering.Radio.RadioChangedEventArgs RadioChangedEventArgs
        {
            get { return m_RadioChangedEventArgs; }
        }

        /// <summary>
        /// Chains to the two-argument constructor with null radio arguments.
        /// </summary>
        public RF_PathChangedEventArgs(RF_PathParameterEnum a_PathParameterEnum)
            : this(a_PathParameterEnum, null)
        {
        }
        public RF_PathChangedEventArgs(RF_PathParameterEnum a_PathParameterEnum, LibRadioEngineering.Radio.RadioChangedEventArgs a_RadioChangedEventArgs)
        {
            m_PathParameterChanged = a_PathParameterEnum;
            m_RadioChangedEventArgs = a_RadioChangedEventArgs;
        }
    }
}
