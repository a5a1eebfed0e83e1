using System.Runtime.CompilerServices;

namespace LibGraphics
{
	/// <summary>
	/// Loads the Shared Library.
	/// </summary>
	public class LoadLibrary
	{
		/// <summary>
		/// Loads the Shared Library.
		/// </summary>
		public static void LoadNow()
		{
			// Calling this does nothing beyond making the runtime load this assembly.
			return;
		} // End LoadNow()
	} // End of LoadLibrary Class
} // End of LibGraphics Namespace
