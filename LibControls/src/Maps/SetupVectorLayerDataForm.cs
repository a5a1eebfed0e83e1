/*
 * Modal dialog that edits one application setting, the vector data folder, through a text box and
 * a folder browser. The text box starts from the stored value. OK saves the value only if the
 * folder exists, and then closes the dialog. Cancel closes it without saving.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LibCore;

namespace LibControls.Maps
{
	//##################################################################################################################
	/// <summary>
	/// Sets the folder the vector engine reads its data from (setting "VectorData.Folder").
	/// </summary>
	public class SetupVectorLayerDataForm : Form
	{
		/// <summary>
		/// Shared key for the read in the constructor and the write in OnOkClick; both must use the
		/// same string.
		/// </summary>
		private const string c_VectorDataFolderSetting = "VectorData.Folder";

		public SetupVectorLayerDataForm()
		{
			Text = "Setup Vector Data";
			ClientSize = new Size(420, 80);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;

			Label label = new Label() { Text = "Vector data folder:", Location = new Point(8, 10), AutoSize = true };
			// With no stored setting the box starts empty, which fails the existence check on OK
			// until a folder is chosen.
			m_FolderTextBox = new TextBox() { Location = new Point(8, 28), Width = 320, Text = AppSettings.Get(c_VectorDataFolderSetting, "") };
			Button browseButton = new Button() { Text = "...", Location = new Point(334, 26), Width = 78 };
			browseButton.Click += new EventHandler(OnBrowseClick);
			Button okButton = new Button() { Text = "OK", Location = new Point(254, 52), Width = 75 };
			// The OK button has no DialogResult of its own, so the dialog stays open until
			// OnOkClick sets one.
			okButton.Click += new EventHandler(OnOkClick);
			// Setting DialogResult on this button makes WinForms close the modal dialog on click,
			// with no handler and no save.
			Button cancelButton = new Button() { Text = "Cancel", Location = new Point(337, 52), Width = 75, DialogResult = DialogResult.Cancel };
			AcceptButton = okButton;
			CancelButton = cancelButton;
			Controls.AddRange(new Control[] { label, m_FolderTextBox, browseButton, okButton, cancelButton });
		}
		//-------------------------------------------------------------------------------------------------------------
		private void OnBrowseClick(object a_Sender, EventArgs a_EventArgs)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				// The browser opens at whatever the text box holds, including a folder typed by
				// hand.
				dialog.SelectedPath = m_FolderTextBox.Text;
				// When the browser is cancelled, the text box keeps its previous value.
				if (dialog.ShowDialog(this) == DialogResult.OK)
					m_FolderTextBox.Text = dialog.SelectedPath;
			}
		}
		//-------------------------------------------------------------------------------------------------------------
		private void OnOkClick(object a_Sender, EventArgs a_EventArgs)
		{
			// Text for a missing folder, including empty text, shows a message and leaves the
			// dialog open with nothing saved.
			if (!Directory.Exists(m_FolderTextBox.Text))
			{
				MessageDialog.Show("The folder does not exist.", "Setup Vector Data");
				return;
			}
			// Written to the Main settings only after the check has passed.
			AppSettings.Set(AppSettingsTypeEnum.Main, c_VectorDataFolderSetting, m_FolderTextBox.Text);
			// Assigning DialogResult to a modal form closes it and returns OK to the caller of
			// ShowDialog.
			DialogResult = DialogResult.OK;
		}
		//-------------------------------------------------------------------------------------------------------------
		private TextBox m_FolderTextBox;
	}
	//##################################################################################################################
}
