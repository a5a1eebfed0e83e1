/*
 * Builds a fixed-layout modal window with a property grid on the given object and a Close button;
 * the static EditObject shows it and then disposes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LibControls
{
	//##################################################################################################################
	/// <summary>
	/// A modal dialog editing an object's properties in a property grid; changes apply at once.
	/// </summary>
	public class ObjectPropertyDialog : Form
	{
		private ObjectPropertyDialog(object a_Object)
		{
			Text = "Properties";
			Size = new Size(350, 450);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			MinimizeBox = false;
			MaximizeBox = false;

			PropertyGridPlus propertyGrid = new PropertyGridPlus();
			propertyGrid.Dock = DockStyle.Fill;
			propertyGrid.SelectedObject = a_Object;

			Button closeButton = new Button();
			closeButton.Text = "Close";
			closeButton.DialogResult = DialogResult.OK;
			closeButton.Dock = DockStyle.Bottom;
			AcceptButton = closeButton;

			// The button, added later, docks first at the bottom, and the grid fills the space
			// that is left.
			Controls.Add(propertyGrid);
			Controls.Add(closeButton);
		}
		//-------------------------------------------------------------------------------------------------------------
		public static DialogResult EditObject(object a_Object)
		{
			using (ObjectPropertyDialog dialog = new ObjectPropertyDialog(a_Object))
			{
				// Close and Enter return OK; closing from the title bar returns Cancel, but edits
				// already made to the object remain.
				return dialog.ShowDialog();
			}
		}
	}
	//##################################################################################################################
}
