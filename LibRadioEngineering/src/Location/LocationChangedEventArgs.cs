/*
 * Event data for a change to one location parameter. It records which LocationParameterEnum value
 * changed and passes the old and new values to ValueChangedEventArgs.
 */
using System;

using LibCore.EventArguments;

namespace LibRadioEngineering.Location
{
    public class LocationChangedEventArgs : ValueChangedEventArgs
    {
        /// <summary>
        /// Set only at construction and exposed with no setter, so handlers cannot change which
        /// parameter is reported.
        /// </summary>
        private LocationParameterEnum m_LocationParameterChanged;
        /// <summary>
        /// Indicates the location parameter change that triggered this event;
        /// the base <see cref="ValueChangedEventArgs.OldValue"/> and 
        /// <see cref="ValueChangedEventArgs.NewValue"/> contain the respective values
        /// </summary>
        public LocationParameterEnum PropertyChanged
        {
            get { return m_LocationParameterChanged; }
        }

        /// <summary>
        /// Chains to the full constructor with null old and new values, for notices that only name
        /// the changed parameter.
        /// </summary>
        public LocationChangedEventArgs(
            LocationParameterEnum a_LocationParameterEnum)
            : this(
            a_LocationParameterEnum,
            null,
            null)
        {
        }

        public LocationChangedEventArgs(
            LocationParameterEnum a_LocationParameterEnum,
            Object a_OldValue,
            Object a_NewValue)
            : base(
            a_OldValue,
            a_NewValue)
        {
            m_LocationParameterChanged = a_LocationParameterEnum;
        }                                                                 
    }

}
