using System;


using LibCore.EventArguments;

namespace LibRadioEngineering.Site
{
    /// <summary>
    /// Carries which site parameter changed, with the old and new values kept in the base class.
    /// </summary>
    public class SiteChangedEventArgs : ValueChangedEventArgs
    {
        private SiteParameterEnum m_SiteParameterChanged;
        /// <summary>
        /// Indicates the site parameter change that triggered this event;
        /// the base <see cref="ValueChangedEventArgs.OldValue"/> and 
        /// <see cref="ValueChangedEventArgs.NewValue"/> contain the respective values
        /// </summary>
        public SiteParameterEnum PropertyChanged
        {
            get { return m_SiteParameterChanged; }
        }

        /// <summary>
        /// Old and new values are passed as null when only the kind of change matters.
        /// </summary>
        public SiteChangedEventArgs(
            SiteParameterEnum a_SiteParameterEnum)
            : this(
            a_SiteParameterEnum,
            null,
            null)
        {
        }

        /// <summary>
        /// Overload constructor taking the value changed event info
        /// and setting the 
        /// SiteParameterChanged
        /// </summary>
        public SiteChangedEventArgs(
            SiteParameterEnum a_SiteParameterEnum,
            Object a_OldValue,
            Object a_NewValue)
            : base(
            a_OldValue,
            a_NewValue)
        {
            // Set after the base constructor has stored the old and new values.
            m_SiteParameterChanged = a_SiteParameterEnum;
        }
    }
}
