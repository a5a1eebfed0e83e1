/*
 * Holds a constructor and a static LoadNow method that both do nothing.
 */
namespace LibMapPoint
{
    public class LoadLibrary
    {
        public LoadLibrary()
        { }

        public static void LoadNow()
        { }
    }
}
