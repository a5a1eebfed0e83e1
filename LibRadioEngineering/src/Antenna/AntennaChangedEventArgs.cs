/*
 * Event data for a change to one antenna parameter. It records which AntennaParameterEnum value
 * changed and passes the old and new values to ValueChangedEventArgs.
 */
using System;
using LibCore.EventArguments;

namespace LibRadioEngineering.Antenna
{
   public class AntennaChangedEventArgs : ValueChangedEventArgs 
   {
      private AntennaParameterEnum m_AntennaParameterChanged;
      public virtual AntennaParameterEnum PropertyChanged
      {
         get { return m_AntennaParameterChanged; }
      }

      /// <summary>
      /// Chains to the three-argument constructor with null old and new values, for raising a
      /// change where only the parameter matters.
      /// </summary>
      public AntennaChangedEventArgs(
         AntennaParameterEnum a_AntennaParameterEnum)
         : this(
         a_AntennaParameterEnum, 
         null, 
         null)
      {
      }

      /// <summary>
      /// Overload constructor taking the value changed event info
      /// and setting the 
      /// AntennaParameterChanged
      /// </summary>
      public AntennaChangedEventArgs(
         AntennaParameterEnum a_AntennaParameterEnum,
         Object a_OldValue,
         Object a_NewValue)
         : base(
         a_OldValue,
         a_NewValue)
      {
         m_AntennaParameterChanged = a_AntennaParameterEnum;
      }
   }
}
