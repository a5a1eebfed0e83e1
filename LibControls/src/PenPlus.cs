/*
 * Holds a pen's settings as plain values so they can be cloned, serialized and edited in a
 * property grid in a fixed order, and builds a new GDI+ pen from them on request. Serialization
 * writes a schema number and the four fields under named keys, and the protected constructor reads
 * the same keys back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Security.Permissions;
using LibCore;

namespace LibControls
{
	/// <summary>
	/// A serializable pen: colour, width, dash style and an enabled flag, with the GDI+ pen built
	/// from them.
	/// </summary>
	[Serializable, TypeConverter(typeof(PropertyGridSorter))]
	public class PenPlus : ICloneable, ISerializable
	{
		public const int c_Schema = 1;

		#region Construction
		public PenPlus(Color a_Color, float a_Width, DashStyle a_DashStyle)
		{
			m_Color = a_Color;
			m_Width = a_Width;
			m_DashStyle = a_DashStyle;
		}

		public PenPlus(PenPlus a_RHS)
			: this(a_RHS.m_Color, a_RHS.m_Width, a_RHS.m_DashStyle)
		{
			m_Enabled = a_RHS.m_Enabled;
		}

		Object ICloneable.Clone() { return Clone(); }

		public PenPlus Clone()
		{
			return new PenPlus(this);
		}
		#endregion

		#region Properties
		[Category("Pen Properties"), DisplayName("Enabled"), PropertyGridOrder(0), Browsable(true)]
		public bool Enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		[Category("Pen Properties"), DisplayName("Color"), PropertyGridOrder(1), Browsable(true)]
		public Color Color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		[Category("Pen Properties"), DisplayName("Width"), PropertyGridOrder(2), Browsable(true)]
		public float Width
		{
			get { return m_Width; }
			set { m_Width = value; }
		}

		[Category("Pen Properties"), DisplayName("Dash Style"), PropertyGridOrder(3), Browsable(true)]
		public DashStyle DashStyle
		{
			get { return m_DashStyle; }
			set { m_DashStyle = value; }
		}

		/// <summary>
		/// A new GDI+ pen of the current properties on each read: the contours dispose it after drawing.
		/// </summary>
		[Browsable(false)]
		public Pen Pen
		{
			get
			{
				// The pen is not cached, so changed settings apply to the next read; each returned
				// pen belongs to the caller to dispose.
				Pen l_Pen = new Pen(m_Color, m_Width);
				l_Pen.DashStyle = m_DashStyle;
				return l_Pen;
			}
		}
		#endregion

		#region Serialization and ToString override
		protected PenPlus(SerializationInfo info, StreamingContext context)
		{
			// These keys must match those written in GetObjectData; a missing key throws during
			// deserialization.
			int schema = info.GetInt32("c_Schema");
			m_Enabled = info.GetBoolean("m_Enabled");
			m_Color = (Color)info.GetValue("m_Color", typeof(Color));
			m_Width = info.GetSingle("m_Width");
			m_DashStyle = (DashStyle)info.GetValue("m_DashStyle", typeof(DashStyle));
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The schema number is written first so readers can tell which layout follows.
			info.AddValue("c_Schema", PenPlus.c_Schema);
			info.AddValue("m_Enabled", m_Enabled);
			info.AddValue("m_Color", m_Color);
			info.AddValue("m_Width", m_Width);
			info.AddValue("m_DashStyle", m_DashStyle);
		}

		public override string ToString()
		{
			// Fixed text shown wherever the pen is turned into a string, whatever its settings.
			return "Pen";
		}
		#endregion

		#region Private Data
		/// <summary>
		/// New pens are enabled unless copied from a disabled one.
		/// </summary>
		private bool m_Enabled = true;
		private Color m_Color;
		private float m_Width;
		private DashStyle m_DashStyle;
		#endregion
	}
}
