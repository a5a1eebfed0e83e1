/*
 * Calling the empty LoadNow forces this assembly to load at that point.
 */
namespace LibRasterEngine
{
	/// <summary>
	/// this class is used to force jit compile at the right time.
	/// </summary>
	public class LoadLibrary
	{
		public static void LoadNow()
		{
		}
	}
}
