using System;
using System.Drawing;

using LibCore;
using LibCore.Geo;

namespace LibInterfaces
{
	/// <summary>
	/// Object that contains point and area data.
	/// </summary>
	public interface IPointArea
	{
		LibCore.Graphics.DrawingStyle DrawingStyle
		{
			get;
			set;
		}

		object GeometryCollection
		{
			get;
			set;
		}

		bool Visible
		{
			get;
			set;
		}

		/// <summary>
		/// Areas, points and labels are drawn by separate calls, so the caller decides the layer
		/// order.
		/// </summary>
		void DrawArea(Graphics a_Graphics);

		void DrawPoint(Graphics a_Graphics);

		void DrawLabel(Graphics a_Graphics);
	}
}
