/*
 * Radio browser view kinds: grid or tree list, each in generic, propagation and interference
 * forms, used to choose layout categories.
 */
using System.ComponentModel;
using System.Xml.Serialization;

using LibRadioEngineering.Interfaces;

namespace LibRadioControls
{
    public enum RadioBrowserViewType
    {
         [Browsable(false)]       
        None = 0,

        Grid_Generic =      1,     
        Grid_Propagation =  3,     
        Grid_Interference = 5,     
       
        TreeList_Generic =      16,        
        TreeList_Propagation =  48,   
        TreeList_Interference = 80
    }
}
