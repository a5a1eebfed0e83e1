using System;

namespace LibPropagation
{
    /// <summary>
    /// Class that defines a combiner Code code.
    /// </summary>

    [Serializable()]
    [System.ComponentModel.TypeConverter(typeof(LibCore.PropertyGridSorter))]
    [LibCore.AdditionalClassInformationAttribute("Code", 7, false)]
    public class CombinerCode
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CombinerCode()
        {

        }
    }
}
