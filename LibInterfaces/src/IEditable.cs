/*
 * Contract for objects that react to keyboard, mouse and drag-and-drop input, with every handler
 * but the drop returning a bool; each mouse handler also has an overload taking a cursor tool
 * object.
 */
using System;
using System.Windows.Forms;

namespace LibInterfaces
{
	/// <summary>
	/// Editable objects.
	/// </summary>
	public interface IEditable
	{
		/// <summary>
		/// The interface gives the bool results no meaning of their own, so callers and
		/// implementers must agree on it.
		/// </summary>
		bool OnKeyDown(KeyEventArgs a_KeyEventArgs);
		bool OnKeyPress(KeyPressEventArgs a_KeyPressEventArgs);
		bool OnKeyUp(KeyEventArgs a_KeyEventArgs);
	
		bool OnMouseDown(MouseEventArgs  a_MouseEventArgs);
		bool OnMouseUp(MouseEventArgs a_MouseEventArgs);
		bool OnMouseMove(MouseEventArgs a_MouseEventArgs);

		bool OnMouseWheel(MouseEventArgs a_MouseEventArgs);
		bool OnMouseHover(MouseEventArgs a_MouseEventArgs);
		bool OnMouseEnter(EventArgs a_EventArgs);
		bool OnMouseLeave(EventArgs a_EventArgs);

		bool OnDoubleClick(MouseEventArgs a_MouseEventArgs);
		/// <summary>
		/// These overloads mirror the plain mouse handlers above, adding an untyped cursor tool
		/// argument.
		/// </summary>
		bool OnMouseDown(MouseEventArgs a_MouseEventArgs, object a_CursorTool);
		bool OnMouseUp(MouseEventArgs a_MouseEventArgs, object a_CursorTool);
		bool OnMouseMove(MouseEventArgs a_MouseEventArgs, object a_CursorTool);
		bool OnMouseWheel(MouseEventArgs a_MouseEventArgs, object a_CursorTool);
		bool OnMouseHover(MouseEventArgs a_MouseEventArgs, object a_CursorTool);
		bool OnMouseEnter(EventArgs a_EventArgs, object a_CursorTool);
		bool OnMouseLeave(EventArgs a_EventArgs, object a_CursorTool);

		bool OnDoubleClick(MouseEventArgs a_MouseEventArgs, object a_CursorTool);

		/// <summary>
		/// Drag-over receives both the drag arguments and separate mouse arguments, while drop
		/// takes only the drag arguments and returns nothing.
		/// </summary>
		bool OnDragOver(DragEventArgs a_DragEventArgs, MouseEventArgs a_MouseEventArgs);
		void OnDragDrop(DragEventArgs a_DragEventArgs);
		
	}
}
