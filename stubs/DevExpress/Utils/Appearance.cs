// Stands in for DevExpress.Utils appearance objects (AppearanceObject, options, text options, format info, enums).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

    /// <summary>Which appearance values are in use.</summary>
    public class AppearanceOptions
    {
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }

        /// <summary>String format for drawing text with these options.</summary>
        public StringFormat GetStringFormat()
        {
            StringFormat l_Format = new StringFormat();
            l_Format.Alignment = ToAlignment(HAlignment);
            l_Format.LineAlignment = VAlignment == VertAlignment.Top ? StringAlignment.Near :
                VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (WordWrap != WordWrap.Wrap)
                l_Format.FormatFlags |= StringFormatFlags.NoWrap;
            l_Format.Trimming = StringTrimming.EllipsisCharacter;
            return l_Format;
        }

        internal static StringAlignment ToAlignment(HorzAlignment a_Alignment)
        {
            return a_Alignment == HorzAlignment.Center ? StringAlignment.Center :
                a_Alignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
        }

        internal static HorizontalAlignment ToHorizontal(HorzAlignment a_Alignment)
        {
            return a_Alignment == HorzAlignment.Center ? HorizontalAlignment.Center :
                a_Alignment == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }
    }

    /// <summary>Display/edit format: a format type and a .NET format string.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";

        public string GetDisplayText(object a_Value)
        {
            if (a_Value == null || a_Value is DBNull)
                return "";
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString))
            {
                if (a_Value is IFormattable l_Formattable && FormatString.IndexOf('{') < 0)
                    return l_Formattable.ToString(FormatString, null);
                if (FormatString.IndexOf('{') >= 0)
                {
                    try { return string.Format(FormatString, a_Value); }
                    catch (FormatException) { }
                }
            }
            return a_Value.ToString();
        }
    }

    /// <summary>Colours, font, image and text options of an element; a value counts when set (a colour set while its control is initialised only with its Options.UseXxx).</summary>
    public class AppearanceObject
    {
        private Color m_BackColor = Color.Empty, m_BackColor2 = Color.Empty, m_ForeColor = Color.Empty, m_BorderColor = Color.Empty;
        private Font m_Font;
        private Image m_Image;

        public AppearanceObject() { }

        public event EventHandler Changed;

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        /// <summary>True while the owning control is being initialised (BeginInit to EndInit).</summary>
        internal Func<bool> OwnerInitializing { get; set; }

        /// <summary>A colour set counts by itself, except during the owner's initialisation, where only Options.UseXxx says.</summary>
        private bool SetsOptions { get { return OwnerInitializing == null || !OwnerInitializing(); } }

        public Color BackColor { get { return m_BackColor; } set { m_BackColor = value; if (SetsOptions) Options.UseBackColor = !value.IsEmpty; OnChanged(); } }
        public Color BackColor2 { get { return m_BackColor2; } set { m_BackColor2 = value; OnChanged(); } }
        public Color ForeColor { get { return m_ForeColor; } set { m_ForeColor = value; if (SetsOptions) Options.UseForeColor = !value.IsEmpty; OnChanged(); } }
        public Color BorderColor { get { return m_BorderColor; } set { m_BorderColor = value; if (SetsOptions) Options.UseBorderColor = !value.IsEmpty; OnChanged(); } }
        public Font Font { get { return m_Font; } set { m_Font = value; Options.UseFont = value != null; OnChanged(); } }
        public LinearGradientMode GradientMode { get; set; }
        public Image Image { get { return m_Image; } set { m_Image = value; Options.UseImage = value != null; OnChanged(); } }
        public int ImageIndex { get; set; } = -1;
        public ContentAlignment ImageAlign { get; set; }

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Puts the used values onto a control.</summary>
        public void ApplyTo(Control a_Control)
        {
            if (a_Control == null)
                return;
            if (Options.UseBackColor && !m_BackColor.IsEmpty && m_BackColor.A == 255)
                a_Control.BackColor = m_BackColor;
            if (Options.UseForeColor && !m_ForeColor.IsEmpty)
                a_Control.ForeColor = m_ForeColor;
            if (Options.UseFont && m_Font != null)
                a_Control.Font = m_Font;
        }

        public Font GetFont()
        {
            return m_Font ?? Control.DefaultFont;
        }

        public void DrawBackground(GraphicsCache a_Cache, Rectangle a_Bounds)
        {
            if (m_BackColor.IsEmpty || a_Bounds.Width <= 0 || a_Bounds.Height <= 0)
                return;
            if (!m_BackColor2.IsEmpty)
            {
                using (Brush l_Brush = new LinearGradientBrush(a_Bounds, m_BackColor, m_BackColor2, GradientMode))
                    a_Cache.Graphics.FillRectangle(l_Brush, a_Bounds);
            }
            else
            {
                using (Brush l_Brush = new SolidBrush(m_BackColor))
                    a_Cache.Graphics.FillRectangle(l_Brush, a_Bounds);
            }
        }

        public void DrawString(GraphicsCache a_Cache, string a_Text, Rectangle a_Bounds)
        {
            using (Brush l_Brush = new SolidBrush(m_ForeColor.IsEmpty ? SystemColors.WindowText : m_ForeColor))
            using (StringFormat l_Format = TextOptions.GetStringFormat())
                a_Cache.Graphics.DrawString(a_Text ?? "", GetFont(), l_Brush, a_Bounds, l_Format);
        }
    }

    /// <summary>Base of the named appearance sets (Row, HeaderPanel, …) of grids, trees and bars.</summary>
    public class BaseAppearanceCollection
    {
        private readonly System.Collections.Generic.Dictionary<string, AppearanceObject> m_Items =
            new System.Collections.Generic.Dictionary<string, AppearanceObject>();

        /// <summary>Handed to each appearance of the set: true while the owning control is being initialised.</summary>
        internal Func<bool> OwnerInitializing { get; set; }

        /// <summary>The appearance stored under a name, created on first use.</summary>
        protected AppearanceObject Get(string a_Name)
        {
            AppearanceObject l_Appearance;
            if (!m_Items.TryGetValue(a_Name, out l_Appearance))
            {
                l_Appearance = new AppearanceObject { OwnerInitializing = OwnerInitializing };
                m_Items.Add(a_Name, l_Appearance);
            }
            return l_Appearance;
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>Wraps the Graphics that custom-draw handlers paint on.</summary>
    public class GraphicsCache
    {
        /// <summary>
        /// In this stub GraphicsCache only wraps a Graphics. The DevExpress GraphicsCache also has
        /// its own drawing methods and is disposable.
        /// </summary>
        public GraphicsCache(Graphics a_Graphics)
        {
            Graphics = a_Graphics;
        }

        public Graphics Graphics { get; }
    }
}
