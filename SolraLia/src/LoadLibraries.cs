/*
 * Preloads libraries through LoadLibrary.LoadNow and rethrows any failure as a plain Exception
 * whose message embeds the full inner exception text.
 */
using System;

using LibLayerPlugins;

using LibRadioDatabases;

namespace SolraLia
{
    public class LoadLibraries
    {
        private LoadLibraries()
        {
        }
        public static void Load()
        {
            try
            {
                LoadLibrary.LoadNow();
            }
            catch (Exception ex)
            {
                throw new Exception("Cannot PreLoad a Library:\r\n" + ex.ToString());
            }
        }
    }
}
