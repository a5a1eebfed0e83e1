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
		/// parameters declared pointer-sized, as the native calls take them.
		/// </summary>
		[DllImport("USER32.DLL")]
		public static extern IntPtr SendMessage(IntPtr a_HWND, Int32 a_MSG, IntPtr a_wParam, IntPtr a_lParam);

		[DllImport("USER32.DLL")]
		public static extern bool PostMessage(IntPtr a_HWND, Int32 a_MSG, IntPtr a_wParam, IntPtr a_lParam);
		
		/// <summary>
		/// All members are static, so no instance is ever created.
		/// </summary>
		private MessageHelper()
		{
		}
	}
}
