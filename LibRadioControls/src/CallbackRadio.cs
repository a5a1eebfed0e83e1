/*
 * Delegate types for creating a radio, reporting an integer progress value for a radio, and
 * running an action on one.
 */
using System;

using LibRadioEngineering.Interfaces;

namespace LibRadioControls
{
    public delegate LibRadioEngineering.Interfaces.IRadio CreateNewRadioDelegate();
    public delegate void SetRadioObjectProgressDelegate(LibRadioEngineering.Interfaces.IRadio a_Radio, Int32 value);
    public delegate void RadioActionDelegate(LibRadioEngineering.Interfaces.IRadio a_Radio);
       
}
