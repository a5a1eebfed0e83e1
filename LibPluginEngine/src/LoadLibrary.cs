/*
 * Declares a static LoadNow method whose empty body does nothing.
 */
namespace LibPluginEngine
{
    public class LoadLibrary
    {
        public static void LoadNow()
        {}
    }
}
