/*
 * LoadNow has an empty body; calling it only touches this assembly's type.
 */
using LibCore;

namespace LibVectorEngine
{
	public class LoadLibrary
	{
		public static void LoadNow()
		{
		}
	}
}
