/*
 * Draws a hue/saturation disc, turns mouse positions into colours, and turns the current colour
 * back into a marker position. The disc bitmap depends only on the brightness and the diameter, so
 * it is cached in m_Wheel. OnPaint rebuilds it when the size changes, or after the HSVColor setter
 * has dropped it for a new brightness. A left-button press or drag calls PickColor, which replaces
 * m_HSVColor, repaints and raises ColorChanged. Setting HSVColor from code raises no event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LibCore;

namespace LibControls.ColorSelector
{
	//##################################################################################################################
	/// <summary>
	/// A hue/saturation wheel: the angle is the hue, the distance from the centre the saturation,
	/// at the brightness of HSVColor. Clicking or dragging picks a colour and raises ColorChanged.
	/// </summary>
	public class ColorWheelControl : UserControl
	{
		public ColorWheelControl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}
		//-------------------------------------------------------------------------------------------------------------
		public event EventHandler ColorChanged;
		//-------------------------------------------------------------------------------------------------------------
		public HSBColor HSVColor
		{
			get { return m_HSVColor; }
			set
			{
				// Only a brightness change invalidates the cached disc; a new hue or saturation
				// just moves the marker.
				if (value.Brightness != m_HSVColor.Brightness && m_Wheel != null)
				{
					m_Wheel.Dispose();
					m_Wheel = null;
				}
				m_HSVColor = value;
				Invalidate();
			}
		}
		//-------------------------------------------------------------------------------------------------------------
		private Rectangle WheelRectangle
		{
			get
			{
				// The disc is the largest square that fits, less 8 pixels, which leaves 4 pixels
				// on each side for the 8-pixel marker drawn at the rim; it is never below 1.
				// Example: a 200 x 150 client gives diameter 142 placed at (29, 4).
				int diameter = Math.Max(1, Math.Min(ClientSize.Width, ClientSize.Height) - 8);
				return new Rectangle((ClientSize.Width - diameter) / 2, (ClientSize.Height - diameter) / 2, diameter, diameter);
			}
		}
		//-------------------------------------------------------------------------------------------------------------
		private Bitmap CreateWheel(Rectangle a_Rectangle)
		{
			Bitmap wheel = new Bitmap(a_Rectangle.Width, a_Rectangle.Height);
			double radius = a_Rectangle.Width / 2.0;
			for (int y = 0; y < wheel.Height; y++)
			{
				for (int x = 0; x < wheel.Width; x++)
				{
					// dy is flipped because screen y grows downward, so hue 0 lies to the right of
					// the centre and hues increase counter-clockwise. Pixels outside the circle
					// are skipped.
					double dx = x - radius, dy = radius - y;
					double distance = Math.Sqrt(dx * dx + dy * dy);
					if (distance > radius)
						continue;
					// Atan2 gives -180 to 180 degrees; adding 360 and taking the remainder maps
					// this to 0 up to under 360, and truncation gives 0..359. Example: a pixel
					// below-right at 45 degrees gives -45, then 315.
					int hue = (int)((Math.Atan2(dy, dx) * 180.0 / Math.PI + 360.0) % 360.0);
					int saturation = (int)(distance / radius * 100.0);
					wheel.SetPixel(x, y, new HSBColor(hue, saturation, m_HSVColor.Brightness).ToColor());
				}
			}
			return wheel;
		}
		//-------------------------------------------------------------------------------------------------------------
		private void PickColor(Point a_Location)
		{
			Rectangle wheel = WheelRectangle;
			double radius = wheel.Width / 2.0;
			double dx = a_Location.X - wheel.X - radius, dy = wheel.Y + radius - a_Location.Y;
			// Clamping to the radius means a drag outside the disc still picks the hue in that
			// direction, at full saturation 100.
			double distance = Math.Min(radius, Math.Sqrt(dx * dx + dy * dy));
			int hue = (int)((Math.Atan2(dy, dx) * 180.0 / Math.PI + 360.0) % 360.0);
			m_HSVColor = new HSBColor(hue, (int)(distance / radius * 100.0), m_HSVColor.Brightness);
			Invalidate();
			if (ColorChanged != null)
				ColorChanged(this, EventArgs.Empty);
		}
		//-------------------------------------------------------------------------------------------------------------
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle rectangle = WheelRectangle;
			// The wheel rectangle is square, so comparing widths catches every resize that changes
			// the disc size.
			if (m_Wheel == null || m_Wheel.Width != rectangle.Width)
			{
				if (m_Wheel != null)
					m_Wheel.Dispose();
				m_Wheel = CreateWheel(rectangle);
			}
			e.Graphics.DrawImage(m_Wheel, rectangle.Location);

			double radius = rectangle.Width / 2.0;
			double angle = m_HSVColor.Hue * Math.PI / 180.0;
			double distance = m_HSVColor.Saturation / 100.0 * radius;
			// The inverse of PickColor: the hue becomes an angle again and the saturation a
			// fraction of the radius. y subtracts the sine because screen y grows downward.
			int x = (int)(rectangle.X + radius + Math.Cos(angle) * distance);
			int y = (int)(rectangle.Y + radius - Math.Sin(angle) * distance);
			e.Graphics.DrawEllipse(Pens.Black, x - 4, y - 4, 8, 8);
			e.Graphics.DrawEllipse(Pens.White, x - 3, y - 3, 6, 6);
		}
		//-------------------------------------------------------------------------------------------------------------
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left)
				PickColor(e.Location);
		}
		//-------------------------------------------------------------------------------------------------------------
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left)
				PickColor(e.Location);
		}
		//-------------------------------------------------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			if (disposing && m_Wheel != null)
				m_Wheel.Dispose();
			base.Dispose(disposing);
		}
		//-------------------------------------------------------------------------------------------------------------
		private HSBColor m_HSVColor = new HSBColor(0, 0, 100);
		private Bitmap m_Wheel;
	}
	//##################################################################################################################
}
