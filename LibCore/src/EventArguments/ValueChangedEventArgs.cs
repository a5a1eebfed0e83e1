#region Using directives.

using System;

#endregion

namespace LibCore.EventArguments
{
	/// <summary>
	/// Summary description for ValueChangedEventArgs.
	/// </summary>
	public class ValueChangedEventArgs : System.EventArgs
	{
        #region Instance variables.

        /// <summary>
        /// Both values are stored exactly as passed in; either may be null. Nothing checks that
        /// they differ, so old and new can be equal.
        /// </summary>
        private object m_OldValue;
        private object m_NewValue;

        #endregion

        #region Class Accessor Functions

        /// <summary>
        /// Gets the Old value.
        /// </summary>
        /// <value>The old value.</value>
        public object OldValue 
        {
			get 
			{
				return m_OldValue; 
			}
        } // End property: OldValue.

        /// <summary>
        /// Gets the New value.
        /// </summary>
        /// <value>The new value.</value>
        public object NewValue 
        {
			get 
			{
				return m_NewValue; 
			}
        } // End property: NewValue.

		#endregion

        #region Constructors and destructors

        /// <summary>
        /// Parameterised constructor.
        /// </summary>
        /// <param name="a_OldValue">The old value.</param>
        /// <param name="a_NewValue">The new value.</param>
        public ValueChangedEventArgs( object a_OldValue, object a_NewValue )
        {
			  // There are no setters, so handlers can read the values but cannot replace them.
			  m_OldValue = a_OldValue;
			  m_NewValue = a_NewValue;
        }// End constructor: ValueChangedEventArgs.

		#endregion
	}
}
