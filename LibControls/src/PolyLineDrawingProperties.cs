/*
 * Holds the drawing settings for a polyline and exposes them to a property grid through attributed
 * properties. The settings are an outer pen and an inner pen wrapped in PenPlus, a fill brush, a
 * font and a name. The pens start out null: the private _OuterPen and _InnerPen getters create
 * default pens on first write, while the public getters report fixed fallback values until then.
 * Copying and cloning share the pen, brush and font objects rather than duplicating them. Saving
 * and loading go through ISerializable, with string keys that GetObjectData and the serialization
 * constructor must keep in step. FontPlus is a plain serializable description of a font, its color
 * and a halo, and it can build a Font on demand.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Drawing.Design;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using LibInterfaces;
using LibCore;

namespace LibControls
{
	#region PolyLineDrawingProperties
	/// <summary>
	/// Declares a polyline properties suitable for drawing
	/// </summary>
	[Serializable()]
    [TypeConverter(typeof(PropertyGridSorter))]
	public class PolyLineDrawingProperties : ICloneable, ISerializable
	{
		#region Declarations
		/// <summary>
		/// Schema number saved with every object under the key c_Schema.
		/// </summary>
		public const int c_Schema = 1;
		#endregion

		#region Properties
        /// <summary>
        /// Name of the setting
        /// </summary>
        [Browsable(false)]
		public string Name { get { return m_Name; } set { m_Name = value; } }
        /// <summary>
        /// The pen used to draw the outerline around PolyLineString
        /// </summary>
        #region The pen used to draw the outerline around PolyLineString
        [Browsable(false)]
        public Pen OuterPen
        {
            // Returns null, not a default pen, while no outer pen has been created, so drawing
            // code must check for null.
            get
            {
                if (m_OuterPen == null) { return null; }
                return m_OuterPen.Pen;
            }
        }
        #endregion
        /// <summary>
        /// The pen used to draw the innerline on the PolyLineString
        /// </summary>
        #region The pen used to draw the innerline on the PolyLineString
        [Browsable(false)]
        public Pen InnerPen
        {
            // Null until an inner pen exists, as with OuterPen.
            get
            {
                if (m_InnerPen == null) { return null; }
                return m_InnerPen.Pen;
            }
        }
        #endregion

        #region Private Properties
        [Browsable(false)]
        private Pen _OuterPen
        {
            // On first access, creates the default outer pen: DarkGoldenrod at alpha 200, width 3,
            // solid. Setters can then use m_OuterPen straight after reading this property without
            // a null check.
            get
            {
                if (m_OuterPen == null) { m_OuterPen = new PenPlus(Color.FromArgb(200, Color.DarkGoldenrod), 3, DashStyle.Solid); }
                return m_OuterPen.Pen;
            }
        }

        [Browsable(false)]
        private Pen _InnerPen
        {
            get
            {
                // On first access, creates the default inner pen: white, width 1, solid.
                if (m_InnerPen == null) { m_InnerPen = new PenPlus(Color.White, 1, DashStyle.Solid); }
                return m_InnerPen.Pen;
            }
        }
        #endregion

        #region PropertyGridProperties (Inner and Outer Lines Selected Individually)
        /// <summary>
        /// Determine if the outer pen is enabled
        /// </summary>
        [Browsable(true), Category("Outer Line"), DisplayName("Outer Line: Enabled"), Description("Is the Outer Line Enabled"), PropertyGridOrder(0)]
        public bool OuterPenEnabled
        {
            // Reports false while no pen exists, and the setter below does nothing in that case.
            // Enabling therefore only takes effect once a color, dash style or width write,
            // randomizing, copying or loading has supplied the pen.
            get
            {
                if (m_OuterPen == null) { return false; }
                return m_OuterPen.Enabled;
            }
            set
            {
                if (m_OuterPen != null)
                {
                    m_OuterPen.Enabled = value;
                }
            }
        }
        [Browsable(true), Category("Outer Line"), Editor(typeof(UIModalEditor), typeof(UITypeEditor)), DisplayName("Outer Line: Color"), Description("Outer Line Color"), UIEditor("LibControls.ColorSelector.ColorSelectorControl", "Color Selector", true, "LibControls.ColorSelector.ColorSelectorControl.PaintValue"), PropertyGridOrder(1)]
        public Color OuterPenColor
        {
            get
            {
                if (m_OuterPen == null)
                { return Color.Black; }
                return m_OuterPen.Color;
            }
            // Reading _OuterPen first guarantees that m_OuterPen exists. The color is then set
            // both on the Pen that getter returns and on the PenPlus itself.
            set
            {
                _OuterPen.Color = value; m_OuterPen.Color = value;
            }
        }

        [Browsable(true), Category("Outher Line"), Editor(typeof(DashStyleSelector), typeof(UITypeEditor)), DisplayName("Outer Line: Dash Style"), Description("Dash Style of the Outer Line"), PropertyGridOrder(2)]
        public DashStyle OuterPenDashStyle
        {
            // Custom is what the grid shows while no pen exists. It is not the style a newly
            // created pen gets, which is Solid.
            get
            {
                if (m_OuterPen == null) { return DashStyle.Custom; }
                return m_OuterPen.DashStyle;
            }
            set { _OuterPen.DashStyle = value; m_OuterPen.DashStyle = value; }
        }

        [Browsable(true), Category("Outer Line"), DisplayName("Outer Line: Width"), Description("Width of the Outer Line"), PropertyGridOrder(6)]
        public float OuterPenWidth
        {
            // Zero while no pen exists, although the first write creates a pen whose width starts
            // at 3.
            get
            {
                if (m_OuterPen == null)
                {
                    return 0;
                }
                return m_OuterPen.Width;
            }
            set { _OuterPen.Width = value; m_OuterPen.Width = value; }
        }

        [Browsable(true), Category("Inner Line"), DisplayName("Inner Line: Enabled"), Description("Is the Inner Line Enabled"), PropertyGridOrder(3)]
        public bool InnerPenEnabled
        {
            get
            {
                if (m_InnerPen == null) { return false; }
                return m_InnerPen.Enabled;
            }
            set
            {
                if (m_InnerPen != null)
                {
                    m_InnerPen.Enabled = value;
                }
            }
        }
        [Browsable(true), Category("Inner Line"), Editor(typeof(UIModalEditor), typeof(UITypeEditor)), DisplayName("Inner Line: Color"), Description("Inner Line Color"), UIEditor("LibControls.ColorSelector.ColorSelectorControl", "Color Selector", true, "LibControls.ColorSelector.ColorSelectorControl.PaintValue"), PropertyGridOrder(4)]
        public Color InnerPenColor
        {
            get
            {
                if (m_InnerPen == null)
                { return Color.Black; }
                return m_InnerPen.Color;
            }
            set
            {
                // Same order as the outer color: the lazy getter creates the pen before m_InnerPen
                // is used.
                _InnerPen.Color = value; m_InnerPen.Color = value;
            }
        }

        [Browsable(true), Category("Inner Line"), Editor(typeof(DashStyleSelector), typeof(UITypeEditor)), DisplayName("Inner Line: Dash Style"), Description("Dash Style of the Inner Line"), PropertyGridOrder(5)]
        public DashStyle InnerPenDashStyle
        {
            get
            {
                if (m_InnerPen == null) { return DashStyle.Custom; }
                return m_InnerPen.DashStyle;
            }
            set { _InnerPen.DashStyle = value; m_InnerPen.DashStyle = value; }
        }

        [Browsable(true), Category("Inner Line"), DisplayName("Inner Line: Width"), Description("Width of the Inner Line"), PropertyGridOrder(6)]
        public float PenWidth
        {
            get
            {
                if (m_InnerPen == null)
                {
                    return 0;
                }
                return m_InnerPen.Width;
            }
            set { _InnerPen.Width = value; _OuterPen.Width = value+2;
            }
        }

        [Browsable(true), Category("Fill Brush"), DisplayName("Fill Brush"), Description("Fill Brush Properties"), PropertyGridOrder(7)]
        public BrushPlus FillBrushPlus { get { return m_FillBrushPlus; } set { m_FillBrushPlus = value; } }

        [Browsable(true), Category("Font"), DisplayName("Font"), Description("Font"), PropertyGridOrder(2)]
        public Font Font { get { return m_Font; }
            set
            {
                m_Font = value;
            }
        }
        #endregion
        #endregion

        #region Fields

        /// <summary>
        /// The fill defaults to BlanchedAlmond at alpha 50 of 255, so it is mostly transparent.
        /// </summary>
        private BrushPlus m_FillBrushPlus = new BrushPlus(Color.FromArgb(50, Color.BlanchedAlmond));
        /// <summary>
        /// m_FontPlus and m_Font are kept separately: the grid edits only m_Font, and both are
        /// copied and saved.
        /// </summary>
        private FontPlus m_FontPlus = new FontPlus("Trebuchet MS", 10f, Color.Black, Color.White);
        private Font m_Font = new Font("Trebuchet MS", 13f);

        #endregion

		#region Constructors and Destructurs
        /// <summary>
        /// Basic default contructor
        /// </summary>
		public PolyLineDrawingProperties() { }
        /// <summary>
        /// Constructor that optionally randomizes the inner and out pen colors
        /// </summary>
        /// <param name="a_RandomizeColors"></param>
        public PolyLineDrawingProperties(bool a_RandomizeColors)
        {
            // Without randomizing, both pens stay null until a setter, copying or loading creates
            // them.
            if (a_RandomizeColors)
            {
                RandomizeColors();
            }
        }
        /// <summary>
        /// Copy contructor
        /// </summary>
        /// <param name="rhs"></param>
        public PolyLineDrawingProperties(PolyLineDrawingProperties rhs)
        {
            // Assigns references, so the copy shares its PenPlus, BrushPlus, FontPlus and Font
            // objects with rhs. Changing a pen's color through one object changes it for the
            // other.
            m_OuterPen = rhs.m_OuterPen;
            m_InnerPen = rhs.m_InnerPen;
            m_FillBrushPlus = rhs.m_FillBrushPlus;
            m_FontPlus = rhs.m_FontPlus;
            m_Font = rhs.m_Font;
            m_Name = rhs.m_Name;
        }
		#endregion
        #region ICloneable Members
        /// <summary>
        /// Forwards to the typed Clone, so both routes give the same shared-reference copy.
        /// </summary>
        object ICloneable.Clone() { return Clone(); }
        /// <summary>
        /// Derived clone mechanism
        /// </summary>
        /// <returns></returns>
        public PolyLineDrawingProperties Clone() { return new PolyLineDrawingProperties(this); }
        #endregion
		#region Serialization
		/// <summary>
		/// Runs after the field initializers, so the brush, FontPlus and font defaults already
		/// exist before saved values replace them.
		/// </summary>
		protected PolyLineDrawingProperties(SerializationInfo info, StreamingContext context)
		{
			int l_Schema = info.GetInt32("c_Schema");
            // A stored null comes back as null, so a pen that was never created before saving
            // loads as null, and the lazy defaults apply again on the next write.
            m_OuterPen = info.GetValue("m_OuterPen", typeof(PenPlus)) as PenPlus;
            m_InnerPen = info.GetValue("m_InnerPen", typeof(PenPlus)) as PenPlus;
            m_FillBrushPlus = info.GetValue("m_FillBrush", typeof(BrushPlus)) as BrushPlus;
            m_FontPlus = info.GetValue("m_FontPlus", typeof(FontPlus)) as FontPlus;
            // The name and font were stored later; data saved without them keeps the defaults.
            SerializationData l_Data = new SerializationData(info);
            m_Name = l_Data.GetString("m_Name");
            if (l_Data.IsFieldAvailable("m_FontName"))
            {
                // The style and unit were written as enum values, and they are cast back to
                // FontStyle and GraphicsUnit to rebuild the Font.
                m_Font = new Font(l_Data.GetString("m_FontName"), l_Data.GetFloat("m_FontSize"), (FontStyle)l_Data.Get("m_FontStyle"), (GraphicsUnit)l_Data.Get("m_FontUnit"));
            }
		}
		
		/// <summary>
		/// Under code access security, callers need serialization formatter permission to invoke
		/// this method.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Every key written here must match the one read in the serialization constructor; for
			// example, the brush is stored as m_FillBrush, not m_FillBrushPlus.
			info.AddValue("c_Schema", c_Schema);
            info.AddValue("m_OuterPen",m_OuterPen);
            info.AddValue("m_InnerPen", m_InnerPen);
            info.AddValue("m_FillBrush", m_FillBrushPlus);
            info.AddValue("m_FontPlus", m_FontPlus);
            info.AddValue("m_Name", m_Name);
            // The font is kept as its plain values, which a saved file may hold where a Font may not.
            // A font cleared in the property grid (null) is not written, and reads back as the default.
            if (m_Font != null)
            {
                info.AddValue("m_FontName", m_Font.Name);
                info.AddValue("m_FontSize", m_Font.Size);
                info.AddValue("m_FontStyle", m_Font.Style);
                info.AddValue("m_FontUnit", m_Font.Unit);
            }
		}
		#endregion
		#region Overrides
		/// <summary>
		/// Returns the name, which is null until one is assigned or loaded.
		/// </summary>
		public override string ToString() { return m_Name; }
		#endregion
        #region Private Methods
        private void RandomizeColors()
        {
            // Next(0, 255) excludes its upper bound, so each channel falls between 0 and 254, and
            // FromArgb with three values gives full opacity. The widths 3 and 1 match the lazy
            // defaults.
            Random l_Random = new Random();
            m_OuterPen = new PenPlus(Color.FromArgb(l_Random.Next(0, 255), l_Random.Next(0, 255), l_Random.Next(0, 255)), 3, DashStyle.Solid);
            m_InnerPen = new PenPlus(Color.FromArgb(l_Random.Next(0, 255), l_Random.Next(0, 255), l_Random.Next(0, 255)), 1, DashStyle.Solid);
        }
        #endregion
		#region Members
		private string m_Name;
        /// <summary>
        /// Each pen stays null until a setter, RandomizeColors, the copy constructor or loading
        /// assigns it, and every public getter above checks for that.
        /// </summary>
        private PenPlus m_OuterPen;
        private PenPlus m_InnerPen;
		#endregion
	}
	#endregion
    #region Font Plus
    /// <summary>
    /// Has no custom serialization, so every field below is stored as is.
    /// </summary>
    [Serializable]
    public class FontPlus
    {
        #region Properties
        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public Color HaloColor
        {
            get { return m_HaloColor; }
            set { m_HaloColor = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public float Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        public bool Bold
        {
            get { return m_Bold; }
            set { m_Bold = value; }
        }

        public bool Italic
        {
            get { return m_Italic; }
            set { m_Italic = value; }
        }

        public bool Underline
        {
            get { return m_Underline; }
            set { m_Underline = value; }
        }

        public bool DrawHalo
        {
            get { return m_DrawHalo; }
            set { m_DrawHalo = value; }
        }

        public FontStyle FontStyle
        {
            get
            {
                // Builds the flags from the three booleans: Bold and Underline set gives
                // Bold|Underline, and none set gives Regular.
                FontStyle l_Style = FontStyle.Regular;
                if (m_Bold) { l_Style |= FontStyle.Bold; }
                if (m_Italic) { l_Style |= FontStyle.Italic; }
                if (m_Underline) { l_Style |= FontStyle.Underline; }
                return l_Style;
            }
            set
            {
                // Only three flags are read, so other flags such as Strikeout are dropped. Setting
                // Bold|Strikeout and reading back gives Bold.
                m_Bold = (value & FontStyle.Bold) != 0 ? true : false;
                m_Italic = (value & FontStyle.Italic) != 0 ? true : false;
                m_Underline = (value & FontStyle.Underline) != 0 ? true : false;
            }
        }

        public Font Font
        {
            get
            {
                // Builds a new Font on every read from the name, size and style only, leaving out
                // the colors and halo. The caller owns it and should dispose it, since Font holds
                // a GDI+ handle.
                Font l_Font = new Font(m_Name, m_Size, FontStyle);
                return l_Font;
            }
        }
        #endregion
        #region Members
        private Color m_Color = Color.Black;
        private Color m_HaloColor = Color.White;
        private bool m_Bold;
        private bool m_Italic;
        private bool m_Underline;
        private bool m_DrawHalo;
        /// <summary>
        /// With the default constructor, the font is Tahoma at size 10, regular, black on a white
        /// halo that is not drawn.
        /// </summary>
        private string m_Name = "Tahoma";
        private float m_Size = 10;
        #endregion
        #region Constructors
        public FontPlus()
        {
        }

        /// <summary>
        /// Leaves the halo off and the style regular.
        /// </summary>
        public FontPlus(string a_Name, float a_Size, Color a_Color)
        {
            m_Name = a_Name;
            m_Size = a_Size;
            m_Color = a_Color;
        }

        /// <summary>
        /// Supplying a halo color also turns the halo on.
        /// </summary>
        public FontPlus(string a_Name, float a_Size, Color a_Color, Color a_HaloColor)
        {
            m_Name = a_Name;
            m_Size = a_Size;
            m_Color = a_Color;
            m_HaloColor = a_HaloColor;
            m_DrawHalo = true;
        }

        public FontPlus(string a_Name, float a_Size, Color a_Color, Color a_HaloColor, bool a_DrawHalo, bool a_Bold, bool a_Italic, bool a_Underline)
        {
            m_Name = a_Name;
            m_Size = a_Size;
            m_Color = a_Color;
            m_HaloColor = a_HaloColor;
            m_DrawHalo = a_DrawHalo;
            m_Bold = a_Bold;
            m_Italic = a_Italic;
            m_Underline = a_Underline;
        }
        #endregion
        /// <summary>
        /// Copies every field; they are all value types or a string, so the copy shares nothing
        /// mutable with rhs.
        /// </summary>
        public FontPlus(FontPlus rhs)
        {
            m_Name = rhs.m_Name;
            m_Size = rhs.m_Size;
            m_Color = rhs.m_Color;
            m_HaloColor = rhs.m_HaloColor;
            m_DrawHalo = rhs.m_DrawHalo;
            m_Bold = rhs.m_Bold;
            m_Italic = rhs.m_Italic;
            m_Underline = rhs.m_Underline;
        }
    }
    #endregion
}
