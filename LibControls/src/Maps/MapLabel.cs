/*
 * Holds a text, a lat/lon position, a frame flag and an optional font, and paints the text just
 * below and to the right of the position's pixel on a GDI+ surface.
 */
using System.Drawing;
using LibCore.Geo;
using LibPointCollections.CoordinateSystems;

namespace LibControls.Maps
{
	//##################################################################################################################
	/// <summary>
	/// A text drawn on the map beside a lat/lon location (radio labels of the radio layer).
	/// </summary>
	public class MapLabel
	{
		public MapLabel(string a_Text, LatLon a_Location, bool a_DrawFrame, Font a_Font)
		{
			m_Text = a_Text;
			m_Location = a_Location;
			m_DrawFrame = a_DrawFrame;
			m_Font = a_Font;
		}
		//-------------------------------------------------------------------------------------------------------------
		public string Text
		{
			get { return m_Text; }
		}
		//-------------------------------------------------------------------------------------------------------------
		public LatLon Location
		{
			get { return m_Location; }
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Draws the text to the lower right of the location's pixel, framed on a white box when set.
		/// </summary>
		public void Draw(Graphics a_Graphics, CoordinateSystem a_CoordinateSystem)
		{
			// A null surface, a null coordinate system or empty text draws nothing, without an
			// error.
			if (a_Graphics == null || a_CoordinateSystem == null || string.IsNullOrEmpty(m_Text))
				return;
			// A null font from the constructor falls back to the system default at draw time.
			Font font = m_Font ?? SystemFonts.DefaultFont;
			Point pixel = a_CoordinateSystem.GetIndex(m_Location);
			SizeF size = a_Graphics.MeasureString(m_Text, font);
			// The box is offset by 4 pixels on each axis and sized to the measured text. For
			// example, a location mapped to pixel (100, 50) gives a box whose top-left corner is
			// (104, 54).
			RectangleF box = new RectangleF(pixel.X + 4, pixel.Y + 4, size.Width, size.Height);
			if (m_DrawFrame)
			{
				// The fill and outline come before DrawString, so the text stays on top of the
				// white box.
				a_Graphics.FillRectangle(Brushes.White, box);
				a_Graphics.DrawRectangle(Pens.Black, box.X, box.Y, box.Width, box.Height);
			}
			a_Graphics.DrawString(m_Text, font, Brushes.Black, box.Location);
		}
		//-------------------------------------------------------------------------------------------------------------
		private string m_Text;
		private LatLon m_Location;
		private bool m_DrawFrame;
		private Font m_Font;
	}
	//##################################################################################################################
}
