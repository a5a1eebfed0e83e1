using LibCore;

using LibPropagation;
using LibRasterEngine;

namespace SolraLia
{
    public static class SolraLiaColorTables
    {
        /// <summary>
        /// This function is for demonstration purposes only!  Real applications SHOULD save color tables and
        /// reload them when a program loads!
        /// </summary>
        public static void SetupDefaultColorTables()
        {
            // All defaults come from the propagation library; no saved tables are read here.
            DefaultPropagationColorTables.SetupDefaultColorTables();
        }
    }
}
