/*
 * Declares a static LoadNow method whose body performs no work.
 */
namespace LibPluginInterfaces
{
    public class LoadLibrary
    {
        public static void LoadNow()
        {
        }
    }
}
