/*
 * Declares an empty static LoadNow method; calling it does no work.
 */
using LibCore;

using LibRasterEngine;

using LibRadioEngineering.Interfaces;

namespace LibPropagation
{
    //==========================================================================
    public class LoadLibrary
    {
		public static void LoadNow()
		{
		}
    }
}
