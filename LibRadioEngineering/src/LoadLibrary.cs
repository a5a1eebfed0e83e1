/*
 * An empty class whose constructor and static LoadNow method do nothing.
 */
namespace LibRadioEngineering
{
	public class LoadLibrary
	{
        public LoadLibrary()
        {
        }

        public static void LoadNow()
        {
        }
    }
}
