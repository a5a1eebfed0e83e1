using System.Windows.Forms;

namespace LibCore
{
	/// <summary>
	/// Shows a message box; a_IsError picks the error icon over the information icon.
	/// </summary>
	public static class MessageBoxIndirect
	{
		public static DialogResult Show(string a_Text, string a_Caption, bool a_IsError)
		{
			return MessageBox.Show(a_Text, a_Caption, MessageBoxButtons.OK,
				a_IsError ? MessageBoxIcon.Error : MessageBoxIcon.Information);
		}
	}
}
