using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LibCore.Helpers
{
	/// <summary>
	/// Classes to support sending and receiving windows messages.
	/// </summary>
	public class MessageHelper
	{
		/// <summary>
		/// Direct imports of the User32 message calls, with the window handle and message
		/// parameters declared as fixed-width unsigned integers.
		/// </summary>
		[DllImport("USER32.DLL")]
		public static extern UInt64 SendMessage(UInt32 a_HWND, Int32 a_MSG, UInt32 a_wParam, UInt64 a_lParam);

		[DllImport("USER32.DLL")]
		public static extern UInt64 PostMessage(UInt32 a_HWND, Int32 a_MSG, UInt32 a_wParam, UInt64 a_lParam);
		
		/// <summary>
		/// All members are static, so no instance is ever created.
		/// </summary>
		private MessageHelper()
		{
		}
	}
}
