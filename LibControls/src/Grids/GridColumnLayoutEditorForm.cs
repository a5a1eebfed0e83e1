/*
 * Shows a GridColumnLayoutEditor under a bold title in a fixed dialog. The editor gets a fresh
 * layout that holds the same descriptors in a new list. Adding, removing or reordering there
 * leaves the caller's layout alone. OnFormClosed copies the editor's selection back only when the
 * dialog ends with OK.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LibControls.Grids
{
	//##################################################################################################################
	/// <summary>
	/// The dialog around a GridColumnLayoutEditor: the editor's OK and Cancel close it with that
	/// result; the editor works on a copy of the layout's columns, which only OK hands back.
	/// </summary>
	public class GridColumnLayoutEditorForm : Form
	{
		public GridColumnLayoutEditorForm(List<string> a_ListOfSupportedObjectTypeNames, string a_TitleBarText, string a_FormTitle, GridViewLayout a_GridViewLayout)
		{
			Text = a_TitleBarText;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
			MinimizeBox = false;
			MaximizeBox = false;

			Label titleLabel = new Label();
			titleLabel.Text = a_FormTitle;
			titleLabel.Font = new Font(Font, FontStyle.Bold);
			titleLabel.Dock = DockStyle.Top;
			titleLabel.Height = 20;

			m_GridViewLayout = a_GridViewLayout;
			// An empty name array means the constructor looks nothing up, so the list starts empty
			// before the copy.
			GridViewLayout editedLayout = new GridViewLayout(new string[0], false);
			editedLayout.Name = a_GridViewLayout.Name;
			editedLayout.GridColumnDescriptorsList.AddRange(a_GridViewLayout.GridColumnDescriptorsList);

			m_GridColumnLayoutEditor = new GridColumnLayoutEditor();
			m_GridColumnLayoutEditor.Initialize(a_ListOfSupportedObjectTypeNames, editedLayout);
			m_GridColumnLayoutEditor.Dock = DockStyle.Fill;
			// The client area is the editor's own size plus the title strip.
			ClientSize = new Size(m_GridColumnLayoutEditor.Width, m_GridColumnLayoutEditor.Height + titleLabel.Height);

			Controls.Add(m_GridColumnLayoutEditor);
			// The label is added after the Fill-docked editor. WinForms docks later-added controls
			// first, so the label takes the top 20 pixels and the editor fills the rest.
			Controls.Add(titleLabel);
		}
		//-------------------------------------------------------------------------------------------------------------
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
			{
				// Cleared and refilled in place, so anyone holding the original list reference
				// sees the new columns and order.
				m_GridViewLayout.GridColumnDescriptorsList.Clear();
				m_GridViewLayout.GridColumnDescriptorsList.AddRange(m_GridColumnLayoutEditor.ListOfSelectedFields);
			}
			base.OnFormClosed(e);
		}
		//-------------------------------------------------------------------------------------------------------------
		private GridColumnLayoutEditor m_GridColumnLayoutEditor;
		private GridViewLayout m_GridViewLayout;
	}
	//##################################################################################################################
}
