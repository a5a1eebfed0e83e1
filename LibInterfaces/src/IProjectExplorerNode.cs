/*
 * Contract for a uniquely named, input-handling node supplying its parent as a string, image,
 * transparent colour, text and popup menu.
 */
using System.Drawing;

namespace LibInterfaces
{
	public interface IProjectExplorerNode : IEditable, IUniquelyNamed
	{


		string GetParentNode();

		Image GetNodeImage();

		Color GetNodeImageTransparentColor();

		string GetNodeText();

		object GetPopupMenu(object a_ToolbarsManager);	
	}
}
