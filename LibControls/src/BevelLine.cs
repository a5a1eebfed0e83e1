using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LibControls
{
	//##################################################################################################################
	/// <summary>
	/// An etched (bevelled) separator line filling the control, shaded from dark to light in the
	/// direction of Angle (degrees).
	/// </summary>
	[Designer(typeof(BevelLineDesigner))]
	public class BevelLine : Control
	{
		public BevelLine()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.Selectable, false);
			TabStop = false;
		}
		//-------------------------------------------------------------------------------------------------------------
		[DefaultValue(0)]
		public int Angle
		{
			get { return m_Angle; }
			set { m_Angle = value; Invalidate(); }
		}
		//-------------------------------------------------------------------------------------------------------------
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (Width < 1 || Height < 1)
				return;
			// Shadow to highlight across the line, in the direction of Angle (90: top dark, bottom light).
			using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, SystemColors.ControlDark, SystemColors.ControlLightLight, m_Angle))
			{
				e.Graphics.FillRectangle(brush, ClientRectangle);
			}
		}
		//-------------------------------------------------------------------------------------------------------------
		private int m_Angle;
	}
	//##################################################################################################################
}
