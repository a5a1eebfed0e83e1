using System;
using System.Drawing;
using System.ComponentModel;
using LibInterfaces;

namespace LibGraphics.Drawing
{
	/// <summary>
	/// Contains an <c>Alpha</c> property and a <c>Visible</c> property that many classes will need.
	/// </summary>
	[Serializable]
	public abstract class DrawableObject : IDrawable
	{
		/// <summary>
		/// Stores in one spot the Main Category used in the Properties Grid.  This is used in all the Drawable Objects, since they use the Alpha.
		/// </summary>
		protected const string m_MainCategory = "Layer";
				
		//#########################################################################
		//INTERFACE IMPLEMENTATION
		/// <summary>
		/// Draws the object, or requests that it be re-Drawn.
		/// </summary>
		/// <param name="a_Graphics"></param>
		public abstract void Draw(Graphics a_Graphics);
		
		
		// The value used for Alpha blending
		/// <summary>The value used for Alpha blending</summary>
		protected byte m_Alpha = 255;

		/// <summary>
		/// Gets or sets the value for the Alpha channel.
		/// </summary>
		[Category("Layer")]
		[Browsable(true)]
		[DefaultValue((byte)255)]
		[Description("Value used for Alpha blending.")]
		public virtual byte Alpha
		{
			get
			{
				return this.m_Alpha;
			}

			set
			{
				this.m_Alpha = value;
			}
		}
		/// <summary>
		/// Returns the Alpha value as a float between 0 and 1.
		/// </summary>
		[Browsable(false)]
		public virtual float NormalizedAlpha
		{
			get
			{
				// Divides by 255 so 255 maps to 1.0 and 128 maps to about 0.502.
				return (float)this.m_Alpha / 255.0f;
			}

			set
			{
				// The float-to-byte cast truncates, so 0.5 becomes 127 rather than 128. Values
				// outside 0..1 are not clamped before the cast.
				this.Alpha = (byte)(value*255.0f);
			}
		}

		
		//--------------------
		// The name of this Drawable Object
		/// <summary>The name of this Drawable Object</summary>
		protected string m_Name = "Drawable Object";

		/// <summary>
		/// Gets or sets the Drawable Object's name.
		/// </summary>
		[Category("Layer")]
		[Browsable(true)]
		public virtual string Name
		{
			get
			{
				return this.m_Name;
			}

			set
			{
				this.m_Name = value;
			}
		}
		//--------------------
		// uh..  a visibility flag..
		/// <summary>A visibility flag for the DrawableObject</summary>
		protected bool m_Visible = true;

		/// <summary>
		/// Gets or sets the drawable object's visibility flag.
		/// </summary>
		[DefaultValue(true)]
		[Browsable(true)]
		[Category("Layer")]
		[Description("Determines whether the layer is visible or hidden.")]
		public virtual bool Visible
		{
			get
			{
				return this.m_Visible;
			}

			set
			{
				if( this.m_Visible != value )
				{
					this.m_Visible = value;
				}
			}
		}


		/// <summary>
		/// Constructor for a drawable object... not that useful since it is abstract.
		/// </summary>
		public DrawableObject(string a_Name)
		{
			this.m_Name = a_Name;
		}
		
		//#########################################################################
		//#########################################################################
		
		/// <summary>
		/// Transforms the (one-dimensional) PenWidth to world coordinates.
		/// </summary>
		/// <param name="a_Graphics">Valid graphics object</param>
		/// <param name="a_Pen">A Pen with valid width (preferably copy of pen that had pen-up or pen-down called)</param>
		public static void TransformPenWidth(Graphics a_Graphics, Pen a_Pen)
		{
			// Maps the device origin into world space, moves it by the pen width and maps it back.
			// The X distance from the origin is then the width in the other space, so any
			// translation in the transform cancels out.
			PointF[] t_PenPos = new PointF[1];
			t_PenPos[0] = new PointF(0.0f,0.0f);
			a_Graphics.TransformPoints(System.Drawing.Drawing2D.CoordinateSpace.Device,
				System.Drawing.Drawing2D.CoordinateSpace.World, t_PenPos);

			t_PenPos[0].X += a_Pen.Width;
			a_Graphics.TransformPoints(System.Drawing.Drawing2D.CoordinateSpace.World,
				System.Drawing.Drawing2D.CoordinateSpace.Device, t_PenPos);

			// Only the X offset is kept, so a transform with different X and Y scales or a
			// rotation gives the horizontal scale alone. The pen passed in is changed in place.
			a_Pen.Width = t_PenPos[0].X;
		} // End TransformPenWidth()

		/// <summary>
		/// Figures out where to put the Top Left corner so the drawn string will be centered in the graphics object.
		/// </summary>
		/// <param name="a_Graphics">Valid graphics object</param>
		/// <param name="a_String">String to be centered</param>
		/// <param name="a_StringFont">Font the string is in.</param>
		/// <returns>A <c>PointF</c> that describes where the top-left corner should be so the object is centered.</returns>
		public static PointF GetStringTopLeftPoint(Graphics a_Graphics, string a_String, Font a_StringFont)
		{
			SizeF t_TextSize = a_Graphics.MeasureString(a_String, a_StringFont);
			// The centre comes from the clip bounds' width and height, not their position, so it
			// is only centred when the clip starts at the origin. The minus one nudges it one unit
			// up and left.
			PointF t_TextCenter = new PointF((a_Graphics.ClipBounds.Width/2.0f)-1.0f, (a_Graphics.ClipBounds.Height/2.0f)-1.0f);
			SizeF t_HalfSizeOfText = new SizeF(t_TextSize.Width/2.0f, t_TextSize.Height/2.0f);
			PointF t_TopLeftPoint = new PointF(t_TextCenter.X-t_HalfSizeOfText.Width, t_TextCenter.Y-t_HalfSizeOfText.Height);
			return t_TopLeftPoint;
		} // End GetStringTopLeftPoint()
		
		/// <summary>
		/// Transform the given font size to Point, as the <b>a_Graphics</b> sees it.
		/// </summary>
		/// <param name="a_Graphics">Valid graphics object</param>
		/// <param name="a_FontFamily">The new font's font family</param>
		/// <param name="a_FontSize_pt">The desired size of the new font in point</param>
		/// <returns>Font that will */look/* the <b>a_FontsSize</b> on device.</returns>
		public static Font TransformFont(Graphics a_Graphics, FontFamily a_FontFamily, float a_FontSize_pt)
		{
			// Set the graphics unit to point.
			GraphicsUnit t_OriginalUnit = a_Graphics.PageUnit;
			// Page space is forced to points so the requested size is measured in points before it
			// is mapped into world space.
			if( t_OriginalUnit != GraphicsUnit.Point )
			{
				a_Graphics.PageUnit = GraphicsUnit.Point;
			} // End if its not point ... make it so.
		
			PointF[] t_PointFSize = new PointF[1];
			t_PointFSize[0] = new PointF(0.0f,0.0f);
			a_Graphics.TransformPoints(System.Drawing.Drawing2D.CoordinateSpace.Page,
				System.Drawing.Drawing2D.CoordinateSpace.World, t_PointFSize);
			// Both axes get the size so that Y is still usable when X comes out negative, for
			// example when the transform mirrors X.
			t_PointFSize[0].X += a_FontSize_pt;
			t_PointFSize[0].Y += a_FontSize_pt;
			a_Graphics.TransformPoints(System.Drawing.Drawing2D.CoordinateSpace.World,
				System.Drawing.Drawing2D.CoordinateSpace.Page, t_PointFSize);

			// Put graphics back to the original PageUnit.
			a_Graphics.PageUnit = t_OriginalUnit;
			float t_FontSize = t_PointFSize[0].X;
			// A negative X means the world transform flips horizontally, so the Y value is used
			// instead. If both axes are flipped, the result stays negative.
			if( t_FontSize < 0 )
			{
				t_FontSize = t_PointFSize[0].Y;
			}
			// The size is in world units, so the font renders at the requested point size under
			// the current transform.
			return new Font(a_FontFamily, t_FontSize, GraphicsUnit.World);
		} // End TransformFont()

	} // End of DrawableObject
} // End of namespace
