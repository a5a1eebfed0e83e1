/*
 * Contract for drawing onto a Graphics surface using a caller-supplied, untyped coordinate system.
 */
using System.Drawing;
using LibCore;

namespace LibInterfaces
{
	public interface IDrawableCanvas
	{
		void Draw(Graphics a_Graphics, object a_CoordinateSystem);
	}
}
