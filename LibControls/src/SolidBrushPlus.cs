/*
 * Holds one colour for a brush so it can be edited in a property grid through the colour selector
 * editor, cloned, and serialized by hand as a schema number plus the colour. The default colour
 * has alpha 50 of 255, so it draws mostly transparent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
using LibCore;

namespace LibControls
{
	/// <summary>
	/// Class to hold a solid brush: one colour, by default with alpha 50 like the hatched brush.
	/// </summary>
	[Serializable, TypeConverter(typeof(PropertyGridSorter))]
	public class SolidBrushPlus : ICloneable, ISerializable
	{
		#region Constants
		public const int c_Schema = 1;
		#endregion
		#region Private Data
		private Color m_Color = Color.FromArgb(50, Color.BlanchedAlmond);
		#endregion
		#region Construction
		public SolidBrushPlus()
		{
		}

		public SolidBrushPlus(Color a_Color)
		{
			m_Color = a_Color;
		}

		/// <summary>
		/// This copy constructor backs Clone. Color is a value type, so the copy shares nothing
		/// with rhs.
		/// </summary>
		public SolidBrushPlus(SolidBrushPlus rhs)
		{
			m_Color = rhs.m_Color;
		}

		Object ICloneable.Clone() { return Clone(); }

		public SolidBrushPlus Clone()
		{
			return new SolidBrushPlus(this);
		}
		#endregion
		#region Properties
		[Description("Color")]
		[Editor(typeof(UIModalEditor), typeof(UITypeEditor)),
		Category("Brush Properties"),
		DisplayName("Color"), PropertyGridOrder(0),
		Browsable(true), UIEditor("LibControls.ColorSelector.ColorSelectorControl", "Color Selector", true, "LibControls.ColorSelector.ColorSelectorControl.PaintValue")]
		public Color Color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}
		#endregion
		#region Serialization and ToString override
		/// <summary>
		/// This serialization constructor reads the same two names that GetObjectData writes, so
		/// renaming a name in one place means renaming it in the other.
		/// </summary>
		protected SolidBrushPlus(SerializationInfo info, StreamingContext context)
		{
			int schema = info.GetInt32("c_Schema");
			m_Color = (Color)info.GetValue("m_Color", typeof(Color));
		}

		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("c_Schema", SolidBrushPlus.c_Schema);
			info.AddValue("m_Color", m_Color);
		}

		/// <summary>
		/// Returns the same text whatever the colour is.
		/// </summary>
		public override string ToString()
		{
			return "Solid Brush";
		}
		#endregion
	}
}
