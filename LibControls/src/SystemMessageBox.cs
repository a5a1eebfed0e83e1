using System.Windows.Forms;
using LibCore;

namespace LibControls
{
	//##################################################################################################################
	/// <summary>
	/// Message boxes of the program; each message is logged as well. "NR" shows OK only and
	/// returns nothing.
	/// </summary>
	public static class SystemMessageBox
	{
		public static void ShowErrorNR(string a_Text, string a_Caption)
		{
			Log.Error(a_Caption + ": " + a_Text);
			MessageBox.Show(a_Text, a_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		//-------------------------------------------------------------------------------------------------------------
		public static void ShowInfo(string a_Text, string a_Caption)
		{
			Log.Info(a_Caption + ": " + a_Text);
			MessageBox.Show(a_Text, a_Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
	//##################################################################################################################
}
