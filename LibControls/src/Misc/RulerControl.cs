/*
 * Paints a ruler along the control's width or height. PixelsPerUnit turns the scale mode, the
 * screen or fixed DPI and the zoom into pixels per unit. OnPaint walks from the start edge,
 * placing a full-depth numbered mark every MajorInterval units with shorter division marks between
 * them; DrawMark places each mark across the depth according to the alignment. When mouse tracking
 * is on, WndProc records the cursor's position along the ruler on mouse moves and clears it when
 * the mouse leaves, and OnPaint draws that position as a red full-depth mark. Every property
 * setter repaints.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LibControls.Misc
{
	//##################################################################################################################
	/// <summary>
	/// A ruler: major marks every MajorInterval units of ScaleMode (numbered from StartValue),
	/// Divisions divisions between them, scaled by ZoomFactor; optionally marks the mouse position.
	/// </summary>
	public class RulerControl : Control
	{
		public RulerControl()
		{
			// The control paints itself fully, double-buffered, and repaints on resize because
			// mark positions depend on the ruler's length.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		#region Properties ----------------------------------------------------------------------------------------------
		public RulerOrientationEnum Orientation { get { return m_Orientation; } set { m_Orientation = value; Invalidate(); } }
		public RulerAlignmentEnum RulerAlignment { get { return m_RulerAlignment; } set { m_RulerAlignment = value; Invalidate(); } }
		public RulerScaleModeEnum ScaleMode { get { return m_ScaleMode; } set { m_ScaleMode = value; Invalidate(); } }
		public int MajorInterval { get { return m_MajorInterval; } set { m_MajorInterval = Math.Max(1, value); Invalidate(); } }
		public int Divisions { get { return m_Divisions; } set { m_Divisions = Math.Max(1, value); Invalidate(); } }
		/// <summary>Length of the middle mark: the ruler's depth divided by this.</summary>
		public int MiddleMarkFactor { get { return m_MiddleMarkFactor; } set { m_MiddleMarkFactor = Math.Max(1, value); Invalidate(); } }
		/// <summary>Length of a division mark: the ruler's depth divided by this.</summary>
		public int DivisionMarkFactor { get { return m_DivisionMarkFactor; } set { m_DivisionMarkFactor = Math.Max(1, value); Invalidate(); } }
		public int StartValue { get { return m_StartValue; } set { m_StartValue = value; Invalidate(); } }
		public double ZoomFactor { get { return m_ZoomFactor; } set { m_ZoomFactor = value > 0 ? value : 1; Invalidate(); } }
		/// <summary>When set, units are real lengths on the screen (from its DPI); else 96 DPI is assumed.</summary>
		public bool ActualSize { get { return m_ActualSize; } set { m_ActualSize = value; Invalidate(); } }
		public bool VerticalNumbers { get { return m_VerticalNumbers; } set { m_VerticalNumbers = value; Invalidate(); } }
		/// <summary>
		/// Resetting the position keeps a stale red mark from showing when tracking is turned back
		/// on.
		/// </summary>
		public bool MouseTrackingOn { get { return m_MouseTrackingOn; } set { m_MouseTrackingOn = value; m_MousePosition = -1; Invalidate(); } }

		#endregion

		#region Implementation ------------------------------------------------------------------------------------------
		private double PixelsPerUnit(Graphics a_Graphics)
		{
			// Uses the DPI of the ruler's own direction; with ActualSize off, a fixed 96 makes the
			// ruler look the same on every screen.
			double dpi = m_ActualSize ? (m_Orientation == RulerOrientationEnum.Horizontal ? a_Graphics.DpiX : a_Graphics.DpiY) : 96.0;
			double perUnit;
			// At 96 DPI a point is 96 / 72 = 1.33 pixels, a millimetre 96 / 25.4 = 3.78 and a
			// centimetre 37.8; any other mode uses the DPI itself per unit. A ZoomFactor of 2
			// doubles each of these.
			switch (m_ScaleMode)
			{
				case RulerScaleModeEnum.Points:      perUnit = dpi / 72.0; break;
				case RulerScaleModeEnum.Pixels:      perUnit = 1.0; break;
				case RulerScaleModeEnum.Centimetres: perUnit = dpi / 2.54; break;
				case RulerScaleModeEnum.Millimetres: perUnit = dpi / 25.4; break;
				default:                             perUnit = dpi; break;
			}
			return perUnit * m_ZoomFactor;
		}
		//-------------------------------------------------------------------------------------------------------------
		private void DrawMark(Graphics a_Graphics, Pen a_Pen, float a_Position, float a_Length, int a_Depth)
		{
			float start;
			switch (m_RulerAlignment)
			{
				case RulerAlignmentEnum.TopOrLeft: start = 0; break;
				// The mark sits at one edge of the depth, in the centre, or at the other edge: for
				// a depth of 30 and a length of 6, Middle gives 12 to 18 and BottomOrRight gives
				// 24 to 30.
				case RulerAlignmentEnum.Middle:    start = (a_Depth - a_Length) / 2; break;
				default:                           start = a_Depth - a_Length; break;
			}
			// A horizontal ruler draws upright marks; a vertical one draws level marks.
			if (m_Orientation == RulerOrientationEnum.Horizontal)
				a_Graphics.DrawLine(a_Pen, a_Position, start, a_Position, start + a_Length);
			else
				a_Graphics.DrawLine(a_Pen, start, a_Position, start + a_Length, a_Position);
		}

		#endregion

		#region Overrides -----------------------------------------------------------------------------------------------
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			bool horizontal = m_Orientation == RulerOrientationEnum.Horizontal;
			int length = horizontal ? Width : Height;
			int depth = horizontal ? Height : Width;
			double majorPixels = PixelsPerUnit(g) * m_MajorInterval;
			// With less than one pixel per major interval only the background is drawn; this also
			// keeps the loop below from running an enormous number of times.
			if (majorPixels < 1)
				return;
			double divisionPixels = majorPixels / m_Divisions;

			using (Pen pen = new Pen(ForeColor))
			using (Brush brush = new SolidBrush(ForeColor))
			using (StringFormat format = new StringFormat())
			{
				if (!horizontal && m_VerticalNumbers)
					format.FormatFlags = StringFormatFlags.DirectionVertical;
				// With the defaults at 96 DPI, major marks fall every 133.3 pixels and are
				// labelled 0, 100, 200 …; a mark exactly at the far edge is still drawn because
				// the test allows equality.
				for (int major = 0; major * majorPixels <= length; major++)
				{
					float position = (float)(major * majorPixels);
					DrawMark(g, pen, position, depth, depth);
					string label = (m_StartValue + major * m_MajorInterval).ToString();
					if (horizontal)
						g.DrawString(label, Font, brush, position + 1, 0, format);
					else
						g.DrawString(label, Font, brush, 0, position + 1, format);
					for (int division = 1; division < m_Divisions; division++)
					{
						float divisionPosition = (float)(position + division * divisionPixels);
						// Only an even division count has a middle mark. With 10 divisions the 5th
						// mark is depth / 3 long and the others depth / 5, so 10 and 6 pixels on a
						// 30-pixel ruler.
						bool middle = (m_Divisions % 2 == 0) && (division == m_Divisions / 2);
						DrawMark(g, pen, divisionPosition, (float)depth / (middle ? m_MiddleMarkFactor : m_DivisionMarkFactor), depth);
					}
				}
				// A position of -1 means nothing is tracked, so no mark is drawn.
				if (m_MouseTrackingOn && m_MousePosition >= 0)
					DrawMark(g, Pens.Red, m_MousePosition, depth, depth);
			}
			ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Flat);
		}
		//-------------------------------------------------------------------------------------------------------------
		protected override void WndProc(ref Message m)
		{
			if (m_MouseTrackingOn)
			{
				if (m.Msg == (int)Msg.WM_MOUSEMOVE)
				{
					// The position comes from the current cursor position rather than from the
					// message's parameters.
					Point point = PointToClient(Cursor.Position);
					m_MousePosition = (m_Orientation == RulerOrientationEnum.Horizontal) ? point.X : point.Y;
					Invalidate();
				}
				else if (m.Msg == (int)Msg.WM_MOUSELEAVE || m.Msg == (int)Msg.WM_NCMOUSELEAVE)
				{
					// Leaving either the client or the non-client area clears the mark.
					m_MousePosition = -1;
					Invalidate();
				}
			}
			// Messages are always passed on, so tracking never swallows normal mouse handling.
			base.WndProc(ref m);
		}

		#endregion

		#region Data members --------------------------------------------------------------------------------------------
		private RulerOrientationEnum m_Orientation = RulerOrientationEnum.Horizontal;
		private RulerAlignmentEnum m_RulerAlignment = RulerAlignmentEnum.BottomOrRight;
		private RulerScaleModeEnum m_ScaleMode = RulerScaleModeEnum.Points;
		private int m_MajorInterval = 100;
		private int m_Divisions = 10;
		private int m_MiddleMarkFactor = 3;
		private int m_DivisionMarkFactor = 5;
		private int m_StartValue;
		private double m_ZoomFactor = 1;
		private bool m_ActualSize = true;
		private bool m_VerticalNumbers = true;
		private bool m_MouseTrackingOn;
		private int m_MousePosition = -1;

		#endregion
	}
	//##################################################################################################################
}
