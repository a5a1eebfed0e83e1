// Stands in for DevExpress.XtraReports.UI (DevExpress reports; no report engine is rebuilt): bands and XR
// controls hold what the designer code and data bindings give them; XtraReport.CreateDocument lays the
// report's text out band by band (page header, group header, one detail band per data record, page
// footer, margin bands) into its PrintingSystem, whose preview shows it and ExportToPdf writes it as PDF.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    /// <summary>
    /// Report controls form a tree: each control collection's insert hook sets the added child's
    /// Parent. Most appearance getters return the control's own value and otherwise fall back to
    /// its parent's, or to a default at the root. Borders also checks a style from the report's
    /// style sheet, looked up by StyleName, before falling back. To print, Print adds text, line or
    /// image bricks to a page's list. It places them at bounds from BoundsIn, or for tables at row
    /// heights and cell widths scaled from their sizes, and then recurses into the children. At
    /// that point a binding, if one is set, reads the current record's field in place of the fixed
    /// text or image.
    /// </summary>
    public enum XRDockStyle { None, Top, Fill }
    /// <summary>
    /// Only three cases here; the DevExpress enum also has BeforeBandExceptFirstEntry and
    /// AfterBandExceptLastEntry.
    /// </summary>
    public enum PageBreak { None, BeforeBand, AfterBand }

    /// <summary>Which values a control takes from its parent (true) instead of its own.</summary>
    public class StyleUsing
    {
        /// <summary>
        /// These flags are stored but no getter in this stub reads them, so a parent's value is
        /// inherited whenever the control's own is unset; in DevExpress, clearing a flag makes the
        /// control keep its own value instead.
        /// </summary>
        public bool UseBackColor { get; set; } = true;
        public bool UseBorderColor { get; set; } = true;
        public bool UseBorders { get; set; } = true;
        public bool UseFont { get; set; } = true;
        public bool UseForeColor { get; set; } = true;
    }

    /// <summary>Binds a control property ("Text", "Image") to a field of the report's current record.</summary>
    public class XRBinding
    {
        public XRBinding(string a_PropertyName, object a_DataSource, string a_DataMember)
            : this(a_PropertyName, a_DataSource, a_DataMember, "") { }

        public XRBinding(string a_PropertyName, object a_DataSource, string a_DataMember, string a_FormatString)
        {
            PropertyName = a_PropertyName;
            DataSource = a_DataSource;
            DataMember = a_DataMember;
            FormatString = a_FormatString;
        }

        public string PropertyName { get; }
        public object DataSource { get; }
        public string DataMember { get; }
        public string FormatString { get; }

        /// <summary>The bound field's value in a record (the last part of a dotted member if the whole is not found).</summary>
        internal object GetValue(object a_Record)
        {
            if (a_Record == null || string.IsNullOrEmpty(DataMember))
                return null;
            PropertyDescriptorCollection l_Properties = TypeDescriptor.GetProperties(a_Record);
            PropertyDescriptor l_Property = l_Properties.Find(DataMember, true);
            if (l_Property == null && DataMember.Contains("."))
                l_Property = l_Properties.Find(DataMember.Substring(DataMember.LastIndexOf('.') + 1), true);
            return l_Property != null ? l_Property.GetValue(a_Record) : null;
        }

        internal string GetText(object a_Record)
        {
            object l_Value = GetValue(a_Record);
            if (l_Value == null || l_Value is DBNull)
                return "";
            if (!string.IsNullOrEmpty(FormatString))
            {
                try { return string.Format(FormatString, l_Value); }
                catch (FormatException) { }
            }
            return l_Value.ToString();
        }
    }

    public class XRBindingCollection : CollectionBase
    {
        public XRBinding this[int a_Index] { get { return (XRBinding)List[a_Index]; } }

        public void Add(XRBinding a_Binding) { List.Add(a_Binding); }

        public void Add(string a_PropertyName, object a_DataSource, string a_DataMember)
        {
            List.Add(new XRBinding(a_PropertyName, a_DataSource, a_DataMember));
        }

        public void AddRange(XRBinding[] a_Bindings)
        {
            foreach (XRBinding l_Binding in a_Bindings)
                List.Add(l_Binding);
        }

        internal XRBinding Find(string a_PropertyName)
        {
            foreach (XRBinding l_Binding in List)
                if (string.Equals(l_Binding.PropertyName, a_PropertyName, StringComparison.OrdinalIgnoreCase))
                    return l_Binding;
            return null;
        }
    }

    public class XRControlStyle
    {
        /// <summary>
        /// Only a name and borders here, and only Borders consults a style; a DevExpress style also
        /// carries colors, font, padding and text alignment, which its controls apply.
        /// </summary>
        public string Name { get; set; } = "";
        public BorderSide? Borders { get; set; }
    }

    public class XRControlStyleSheet : CollectionBase
    {
        public void AddRange(XRControlStyle[] a_Styles)
        {
            foreach (XRControlStyle l_Style in a_Styles)
                List.Add(l_Style);
        }

        internal XRControlStyle Find(string a_Name)
        {
            foreach (XRControlStyle l_Style in List)
                if (l_Style.Name == a_Name)
                    return l_Style;
            return null;
        }
    }

    public class XRControlCollection : CollectionBase
    {
        private readonly XRControl m_Owner;

        internal XRControlCollection(XRControl a_Owner)
        {
            m_Owner = a_Owner;
        }

        public XRControl this[int a_Index] { get { return (XRControl)List[a_Index]; } }

        public void Add(XRControl a_Control) { List.Add(a_Control); }

        public void AddRange(XRControl[] a_Controls)
        {
            foreach (XRControl l_Control in a_Controls)
                List.Add(l_Control);
        }

        protected override void OnInsertComplete(int a_Index, object a_Value)
        {
            ((XRControl)a_Value).Parent = m_Owner;
        }
    }

    /// <summary>Base of bands and report controls: position, size, text, looks and bindings.</summary>
    public class XRControl : Component
    {
        private Font m_Font;
        private Color m_BackColor = Color.Empty, m_ForeColor = Color.Empty, m_BorderColor = Color.Empty;
        private BorderSide? m_Borders;
        private TextAlignment? m_TextAlignment;
        private PaddingInfo? m_Padding;
        private XRControlCollection m_Controls;

        public XRControl() { }

        public string Name { get; set; } = "";
        public virtual string Text { get; set; } = "";
        public Point Location { get; set; }
        public Size Size { get; set; } = new Size(100, 23);
        public XRDockStyle Dock { get; set; }
        public bool KeepTogether { get; set; }
        /// <summary>
        /// Stored only: printing here keeps each control at its set size whatever its text, while
        /// in DevExpress CanGrow lets a control, and the band holding it, grow to fit its content.
        /// </summary>
        public bool CanGrow { get; set; } = true;
        public string StyleName { get; set; } = "";
        public XRControl Parent { get; internal set; }
        public StyleUsing ParentStyleUsing { get; } = new StyleUsing();
        public XRBindingCollection DataBindings { get; } = new XRBindingCollection();

        public XRControlCollection Controls
        {
            get { return m_Controls ?? (m_Controls = new XRControlCollection(this)); }
        }

        public Font Font
        {
            get { return m_Font ?? (Parent != null ? Parent.Font : null) ?? PrintingSystem.DefaultFont; }
            set { m_Font = value; }
        }

        public Color BackColor
        {
            get { return !m_BackColor.IsEmpty ? m_BackColor : Parent != null && !(this is Band) ? Parent.BackColor : Color.Transparent; }
            set { m_BackColor = value; }
        }

        public Color ForeColor
        {
            get { return !m_ForeColor.IsEmpty ? m_ForeColor : Parent != null ? Parent.ForeColor : Color.Black; }
            set { m_ForeColor = value; }
        }

        public Color BorderColor
        {
            get { return !m_BorderColor.IsEmpty ? m_BorderColor : Parent != null ? Parent.BorderColor : Color.Black; }
            set { m_BorderColor = value; }
        }

        public BorderSide Borders
        {
            get
            {
                if (m_Borders.HasValue)
                    return m_Borders.Value;
                XRControlStyle l_Style = string.IsNullOrEmpty(StyleName) ? null : Report?.StyleSheet.Find(StyleName);
                if (l_Style != null && l_Style.Borders.HasValue)
                    return l_Style.Borders.Value;
                return Parent != null && !(Parent is Band) ? Parent.Borders : BorderSide.None;
            }
            set { m_Borders = value; }
        }

        public TextAlignment TextAlignment
        {
            get { return m_TextAlignment ?? (Parent != null ? Parent.TextAlignment : TextAlignment.TopLeft); }
            set { m_TextAlignment = value; }
        }

        public PaddingInfo Padding
        {
            get { return m_Padding ?? (Parent != null && !(Parent is Band) ? Parent.Padding : new PaddingInfo()); }
            set { m_Padding = value; }
        }

        internal XtraReport Report
        {
            get
            {
                XRControl l_Control = this;
                while (l_Control != null && !(l_Control is XtraReport))
                    l_Control = l_Control.Parent;
                return (XtraReport)l_Control;
            }
        }

        /// <summary>Adds this control's bricks for a record, at an offset (1/100 inch) on the page.</summary>
        internal virtual void Print(List<Brick> a_Bricks, PointF a_Origin, RectangleF a_Bounds, object a_Record)
        {
            // Only a "Text" binding is read here (and "Image" in the picture box), so bindings of
            // any other property are ignored; DevExpress applies each bound property.
            XRBinding l_Binding = DataBindings.Find("Text");
            string l_Text = l_Binding != null ? l_Binding.GetText(a_Record) : Text;
            PaddingInfo l_Padding = Padding;
            a_Bricks.Add(new TextBrick
            {
                Rect = a_Bounds, Text = l_Text, Font = Font, ForeColor = ForeColor, BackColor = BackColor, Padding = l_Padding,
                BorderColor = BorderColor, Sides = Borders, StringFormat = ToStringFormat(TextAlignment)
            });
            PrintChildren(a_Bricks, new PointF(a_Bounds.X, a_Bounds.Y), a_Record);
        }

        internal void PrintChildren(List<Brick> a_Bricks, PointF a_Origin, object a_Record)
        {
            if (m_Controls == null)
                return;
            foreach (XRControl l_Child in m_Controls)
                l_Child.Print(a_Bricks, a_Origin, l_Child.BoundsIn(this, a_Origin), a_Record);
        }

        /// <summary>Where the control lies inside its parent (docked ones take the parent's width).</summary>
        internal RectangleF BoundsIn(XRControl a_Parent, PointF a_Origin)
        {
            float l_ParentWidth = a_Parent is Band l_Band ? l_Band.ContentWidth : a_Parent.Size.Width;
            if (Dock == XRDockStyle.Fill)
                return new RectangleF(a_Origin.X, a_Origin.Y, l_ParentWidth, a_Parent is Band l_FillBand ? l_FillBand.Height : a_Parent.Size.Height);
            if (Dock == XRDockStyle.Top)
                return new RectangleF(a_Origin.X, a_Origin.Y, l_ParentWidth, Size.Height);
            return new RectangleF(a_Origin.X + Location.X, a_Origin.Y + Location.Y, Size.Width, Size.Height);
        }

        internal static BrickStringFormat ToStringFormat(TextAlignment a_Alignment)
        {
            switch (a_Alignment)
            {
                case TextAlignment.MiddleLeft: return new BrickStringFormat(StringAlignment.Near, StringAlignment.Center);
                case TextAlignment.MiddleCenter: return new BrickStringFormat(StringAlignment.Center, StringAlignment.Center);
                case TextAlignment.MiddleRight: return new BrickStringFormat(StringAlignment.Far, StringAlignment.Center);
                default: return new BrickStringFormat(StringAlignment.Near, StringAlignment.Near);
            }
        }
    }

    public class XRLabel : XRControl
    {
        public bool Multiline { get; set; }
    }

    public class XRTableCell : XRLabel { }

    /// <summary>Shows the page number ("Page n of m", filled in when the pages are known).</summary>
    public class XRPageInfo : XRLabel
    {
        internal override void Print(List<Brick> a_Bricks, PointF a_Origin, RectangleF a_Bounds, object a_Record)
        {
            int l_Start = a_Bricks.Count;
            base.Print(a_Bricks, a_Origin, a_Bounds, a_Record);
            ((TextBrick)a_Bricks[l_Start]).IsPageInfo = true;
        }
    }

    public class XRLine : XRControl
    {
        internal override void Print(List<Brick> a_Bricks, PointF a_Origin, RectangleF a_Bounds, object a_Record)
        {
            bool l_Vertical = a_Bounds.Height > a_Bounds.Width;
            RectangleF l_Line = l_Vertical
                ? new RectangleF(a_Bounds.X + a_Bounds.Width / 2, a_Bounds.Y, 0, a_Bounds.Height)
                : new RectangleF(a_Bounds.X, a_Bounds.Y + a_Bounds.Height / 2, a_Bounds.Width, 0);
            a_Bricks.Add(new TextBrick { Rect = l_Line, Sides = l_Vertical ? BorderSide.Left : BorderSide.Top, BorderColor = ForeColor });
        }
    }

    public class XRPanel : XRControl
    {
        internal override void Print(List<Brick> a_Bricks, PointF a_Origin, RectangleF a_Bounds, object a_Record)
        {
            a_Bricks.Add(new TextBrick { Rect = a_Bounds, BackColor = BackColor, BorderColor = BorderColor, Sides = Borders });
            PrintChildren(a_Bricks, new PointF(a_Bounds.X, a_Bounds.Y), a_Record);
        }
    }

    public class XRPictureBox : XRControl
    {
        public Image Image { get; set; }
        public ImageSizeMode Sizing { get; set; }

        internal override void Print(List<Brick> a_Bricks, PointF a_Origin, RectangleF a_Bounds, object a_Record)
        {
            XRBinding l_Binding = DataBindings.Find("Image");
            Image l_Image = l_Binding != null ? l_Binding.GetValue(a_Record) as Image : Image;
            a_Bricks.Add(new ImageBrick { Rect = a_Bounds, Image = l_Image, SizeMode = Sizing, BorderColor = BorderColor, Sides = Borders });
        }
    }

    public class XRTableCellCollection : CollectionBase
    {
        private readonly XRTableRow m_Row;

        internal XRTableCellCollection(XRTableRow a_Row) { m_Row = a_Row; }

        public XRTableCell this[int a_Index] { get { return (XRTableCell)List[a_Index]; } }

        public void Add(XRTableCell a_Cell) { List.Add(a_Cell); }

        public void AddRange(XRTableCell[] a_Cells)
        {
            foreach (XRTableCell l_Cell in a_Cells)
                List.Add(l_Cell);
        }

        protected override void OnInsertComplete(int a_Index, object a_Value) { ((XRControl)a_Value).Parent = m_Row; }
    }

    public class XRTableRowCollection : CollectionBase
    {
        private readonly XRTable m_Table;

        internal XRTableRowCollection(XRTable a_Table) { m_Table = a_Table; }

        public XRTableRow this[int a_Index] { get { return (XRTableRow)List[a_Index]; } }

        public void AddRange(XRTableRow[] a_Rows)
        {
            foreach (XRTableRow l_Row in a_Rows)
                List.Add(l_Row);
        }

        protected override void OnInsertComplete(int a_Index, object a_Value) { ((XRControl)a_Value).Parent = m_Table; }
    }

    /// <summary>Cells side by side in the row, each as wide as its Size; the row's height from its Size.</summary>
    public class XRTableRow : XRControl
    {
        public XRTableRow() { Cells = new XRTableCellCollection(this); }

        public XRTableCellCollection Cells { get; }

        internal override void Print(List<Brick> a_Bricks, PointF a_Origin, RectangleF a_Bounds, object a_Record)
        {
            float l_Total = 0;
            foreach (XRTableCell l_Cell in Cells)
                l_Total += l_Cell.Size.Width;
            // Cells share the row's width in the proportion of their own widths.
            float l_Scale = l_Total > 0 ? a_Bounds.Width / l_Total : 1;
            float l_X = a_Bounds.X;
            foreach (XRTableCell l_Cell in Cells)
            {
                float l_Width = l_Cell.Size.Width * l_Scale;
                l_Cell.Print(a_Bricks, a_Origin, new RectangleF(l_X, a_Bounds.Y, l_Width, a_Bounds.Height), a_Record);
                l_X += l_Width;
            }
        }
    }

    public class XRTable : XRControl, ISupportInitialize
    {
        public XRTable() { Rows = new XRTableRowCollection(this); }

        public XRTableRowCollection Rows { get; }

        public void BeginInit() { }
        public void EndInit() { }

        internal override void Print(List<Brick> a_Bricks, PointF a_Origin, RectangleF a_Bounds, object a_Record)
        {
            float l_Total = 0;
            foreach (XRTableRow l_Row in Rows)
                l_Total += l_Row.Size.Height;
            float l_Scale = l_Total > 0 && Dock == XRDockStyle.Fill ? a_Bounds.Height / l_Total : 1;
            float l_Y = a_Bounds.Y;
            foreach (XRTableRow l_Row in Rows)
            {
                float l_Height = l_Row.Size.Height * l_Scale;
                l_Row.Print(a_Bricks, a_Origin, new RectangleF(a_Bounds.X, l_Y, a_Bounds.Width, l_Height), a_Record);
                l_Y += l_Height;
            }
        }
    }

    public class Band : XRControl
    {
        public int Height { get; set; } = 100;

        internal float ContentWidth { get { return Report != null ? Report.ContentWidth : Size.Width; } }

        /// <summary>Height the band takes: its own, or more where its controls reach lower.</summary>
        internal float PrintHeight
        {
            get
            {
                float l_Height = Height;
                foreach (XRControl l_Control in Controls)
                    if (l_Control.Dock == XRDockStyle.None)
                        l_Height = Math.Max(l_Height, l_Control.Location.Y + l_Control.Size.Height);
                return l_Height;
            }
        }
    }

    public class DetailBand : Band
    {
        public PageBreak PageBreak { get; set; }
    }

    public class PageHeaderBand : Band { }
    public class PageFooterBand : Band { }
    public class GroupHeaderBand : Band { }
    public class TopMarginBand : Band { }
    public class BottomMarginBand : Band { }

    public class BandCollection : CollectionBase
    {
        private readonly XtraReport m_Report;

        internal BandCollection(XtraReport a_Report) { m_Report = a_Report; }

        public Band this[int a_Index] { get { return (Band)List[a_Index]; } }

        public void AddRange(Band[] a_Bands)
        {
            foreach (Band l_Band in a_Bands)
                List.Add(l_Band);
        }

        internal T Find<T>() where T : Band
        {
            foreach (Band l_Band in List)
                if (l_Band is T l_Found)
                    return l_Found;
            return null;
        }

        protected override void OnInsertComplete(int a_Index, object a_Value) { ((XRControl)a_Value).Parent = m_Report; }
    }
}
