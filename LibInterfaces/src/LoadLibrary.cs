using LibCore;

namespace LibInterfaces
{
	/// <summary>
	/// Class that enables you to load the library
	/// </summary>
	public class LoadLibrary
	{
		/// <summary>
		/// The body is empty, so calling this does nothing except make sure this assembly is
		/// loaded.
		/// </summary>
		public static void LoadNow()
		{

		}
	}
}
