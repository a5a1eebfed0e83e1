using System.Windows.Forms;

namespace LibControls
{
	//##################################################################################################################
	/// <summary>
	/// Informs the user with a message and an OK button.
	/// </summary>
	public static class MessageDialog
	{
		public static DialogResult Show(string a_Text, string a_Caption)
		{
			return MessageBox.Show(a_Text, a_Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
	//##################################################################################################################
}
