/*
 * Builds a rounded-rectangle outline as a single closed GraphicsPath and then outlines and/or
 * fills it on the caller's Graphics. The path is assembled clockwise from the top-left corner as
 * four straight edges alternating with four corner arcs.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LibCore
{
	/// <summary>
	/// Summary description for DrawShapes.
	/// </summary>
	public static class DrawShapes
	{
		/// <summary>
		/// Each corner arc uses a bounding square 2 × a_Radius on a side, so a radius of 5 gives 10
		/// × 10 corner squares.
		/// </summary>
		public static void DrawRoundedRect(System.Drawing.Graphics a_Graphics, Pen a_Pen, Brush a_FillBrush, float X, float Y, float width, float height, float a_Radius)
		{
			using( GraphicsPath l_GraphicsPath = new GraphicsPath() )
			{	
				// Segments run top, right, bottom, left; GraphicsPath joins the end of each
				// segment to the start of the next with a straight line.
				l_GraphicsPath.AddLine(X + a_Radius, Y, X + width - (a_Radius * 2), Y); 
				l_GraphicsPath.AddArc(X + width - (a_Radius * 2), Y, a_Radius * 2, a_Radius * 2, 270, 90); 
				l_GraphicsPath.AddLine(X + width, Y + a_Radius, X + width, Y + height - (a_Radius * 2)); 
				l_GraphicsPath.AddArc(X + width - (a_Radius * 2), Y + height - (a_Radius * 2), a_Radius * 2, a_Radius * 2, 0, 90); 
				l_GraphicsPath.AddLine(X + width - (a_Radius * 2), Y + height, X + a_Radius, Y + height); 
				l_GraphicsPath.AddArc(X, Y + height - (a_Radius * 2), a_Radius * 2, a_Radius * 2, 90, 90); 
				l_GraphicsPath.AddLine(X, Y + height - (a_Radius * 2), X, Y + a_Radius); 
				l_GraphicsPath.AddArc(X, Y, a_Radius * 2, a_Radius * 2, 180, 90); 
				l_GraphicsPath.CloseFigure(); 

				if( a_Pen != null )
					a_Graphics.DrawPath(a_Pen, l_GraphicsPath); 

				// The fill comes after the outline, so it paints over the inner half of the pen
				// stroke. A null pen or brush skips that step, and if both are null nothing is
				// drawn.
				if( a_FillBrush != null )
					a_Graphics.FillPath(a_FillBrush, l_GraphicsPath); 
			}
		}
	}
}
