/*
 * Selection scope values Active, Checked and All, stored as int.
 */
using LibRadioEngineering.Interfaces;

namespace LibRadioControls
{
    public enum WithSelectionTypeEnum : int
    {
        Active = 1,
        Checked = 2,
        All = 3
    }   
}
