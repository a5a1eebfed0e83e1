/*
 * Offers a static LoadNow whose body is empty, so calling it does nothing.
 */
using LibControls;

namespace LibRadioControls
{
    public class LoadLibrary
    {
        public static void LoadNow()
        {

        }
    }
}
