/*
 * LoadNow is empty; calling it just makes the runtime load this assembly.
 */
using LibMapPoint;

namespace LibLayerPlugins
{
    public class LoadLibrary
    {
        public static void LoadNow()
        {
        }
    }
}
