// Stands in for the DevExpress container controls and simple controls: XtraForm, XtraUserControl, PanelControl,
// GroupControl, SplitContainerControl, LabelControl, SimpleButton, list boxes, scroll bars, XtraMessageBox.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Imitates the DevExpress container controls and simple controls on top of plain Windows Forms
    /// controls. Each class derives from the matching WinForms control and maps DevExpress-style
    /// settings, such as Appearance, BorderStyles and alignments, onto that control's own
    /// properties. GroupControl, SplitContainerControl and ImageListBoxControl paint or lay out
    /// their additions themselves.
    /// </summary>
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }
    public enum SplitFixedPanel { None, Panel1, Panel2 }
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }

    /// <summary>
    /// A plain Form with nothing added, so it paints no skin, unlike the DevExpress XtraForm, which
    /// can draw its title bar and frame with the active skin.
    /// </summary>
    public class XtraForm : Form { }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>A panel with a DevExpress border style and appearance.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles m_BorderStyle;

        public PanelControl()
        {
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            BorderStyle = BorderStyles.Default;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);

        public new BorderStyles BorderStyle
        {
            get { return m_BorderStyle; }
            set
            {
                m_BorderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None :
                    value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A panel with a caption bar showing its Text.</summary>
    public class GroupControl : PanelControl
    {
        private bool m_ShowCaption = true;

        public GroupControl()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            AppearanceCaption.Changed += (s, e) => Invalidate();
        }

        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();

        public bool ShowCaption
        {
            get { return m_ShowCaption; }
            set { m_ShowCaption = value; PerformLayout(); Invalidate(); }
        }

        private int CaptionHeight { get { return m_ShowCaption ? AppearanceCaption.GetFont().Height + 6 : 0; } }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle l_Rectangle = base.DisplayRectangle;
                int l_Caption = CaptionHeight;
                return new Rectangle(l_Rectangle.X, l_Rectangle.Y + l_Caption, l_Rectangle.Width, Math.Max(0, l_Rectangle.Height - l_Caption));
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        /// <summary>
        /// When AppearanceCaption leaves a color empty, the caption here is filled with fixed
        /// system colors, unlike the DevExpress GroupControl, which takes them from the skin.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!m_ShowCaption)
                return;
            Rectangle l_Caption = new Rectangle(0, 0, ClientSize.Width, CaptionHeight);
            Color l_Back = AppearanceCaption.BackColor.IsEmpty ? SystemColors.ControlDark : AppearanceCaption.BackColor;
            using (Brush l_Brush = new SolidBrush(l_Back))
                e.Graphics.FillRectangle(l_Brush, l_Caption);
            Color l_Fore = AppearanceCaption.ForeColor.IsEmpty ? SystemColors.ControlLightLight : AppearanceCaption.ForeColor;
            TextRenderer.DrawText(e.Graphics, Text, AppearanceCaption.GetFont(), Rectangle.Inflate(l_Caption, -4, 0), l_Fore,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>One side of a SplitContainerControl.</summary>
    public class SplitGroupPanel : GroupControl
    {
        public SplitGroupPanel()
        {
            ShowCaption = false;
            BorderStyle = BorderStyles.NoBorder;
        }
    }

    /// <summary>Two panels (its only children) and a splitter between them that a person drags; SplitterPosition is the
    /// size of the fixed panel (Panel1 unless FixedPanel is Panel2; with None both panels keep their share on resize).</summary>
    public class SplitContainerControl : ContainerControl, ISupportInitialize
    {
        private const int c_SplitterWidth = 5;
        private const int c_MinPanelSize = 25;

        private readonly SplitGroupPanel m_Panel1 = new SplitGroupPanel();
        private readonly SplitGroupPanel m_Panel2 = new SplitGroupPanel();
        private int m_SplitterPosition = 100;
        private bool m_Horizontal = true;
        private SplitFixedPanel m_FixedPanel = SplitFixedPanel.Panel1;
        private SplitPanelVisibility m_PanelVisibility;
        private BorderStyles m_BorderStyle;
        private Rectangle m_SplitterBounds = Rectangle.Empty;
        private int m_LaidOutTotal = -1;
        private int m_DragOffset = -1;

        public SplitContainerControl()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            Controls.Add(m_Panel1);
            Controls.Add(m_Panel2);
        }

        public SplitGroupPanel Panel1 { get { return m_Panel1; } }
        public SplitGroupPanel Panel2 { get { return m_Panel2; } }

        /// <summary>True: panels side by side; false: one above the other.</summary>
        public bool Horizontal
        {
            get { return m_Horizontal; }
            set { m_Horizontal = value; LayoutPanels(); }
        }

        public int SplitterPosition
        {
            get { return m_SplitterPosition; }
            set { m_SplitterPosition = value; LayoutPanels(); }
        }

        public SplitFixedPanel FixedPanel
        {
            get { return m_FixedPanel; }
            set { m_FixedPanel = value; LayoutPanels(); }
        }

        public SplitPanelVisibility PanelVisibility
        {
            get { return m_PanelVisibility; }
            set
            {
                m_PanelVisibility = value;
                m_Panel1.Visible = value != SplitPanelVisibility.Panel2;
                m_Panel2.Visible = value != SplitPanelVisibility.Panel1;
                LayoutPanels();
            }
        }

        public BorderStyles BorderStyle
        {
            get { return m_BorderStyle; }
            set
            {
                m_BorderStyle = value;
                Padding = new Padding(value == BorderStyles.NoBorder ? 0 : 1);
                Invalidate();
            }
        }

        /// <summary>Panel1's size, leaving each panel its minimum size where there is room.</summary>
        private int Clamp(int a_First, int a_Total)
        {
            return Math.Max(0, Math.Min(a_Total - c_SplitterWidth - c_MinPanelSize, Math.Max(c_MinPanelSize, a_First)));
        }

        /// <summary>Width (or height) of the area the two panels and the splitter share.</summary>
        private int Total(Rectangle a_Area)
        {
            return m_Horizontal ? a_Area.Width : a_Area.Height;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutPanels();
        }

        /// <summary>The panels take their sizes at once, also while the designer code suspends layout, so the
        /// anchored controls it then places in them keep their distances to the panels' edges.</summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutPanels();
        }

        /// <summary>Places the panels and the splitter; without FixedPanel both keep their share of a new size once shown.</summary>
        private void LayoutPanels()
        {
            Rectangle l_Area = new Rectangle(Padding.Left, Padding.Top, Math.Max(0, ClientSize.Width - Padding.Horizontal),
                Math.Max(0, ClientSize.Height - Padding.Vertical));
            int l_Total = Total(l_Area);
            if (m_FixedPanel == SplitFixedPanel.None && IsHandleCreated && m_LaidOutTotal > 0 && l_Total != m_LaidOutTotal)
                m_SplitterPosition = Clamp(m_SplitterPosition, m_LaidOutTotal) * l_Total / m_LaidOutTotal;
            m_LaidOutTotal = IsHandleCreated ? l_Total : -1;
            m_SplitterBounds = Rectangle.Empty;
            if (m_PanelVisibility != SplitPanelVisibility.Both)
            {
                (m_PanelVisibility == SplitPanelVisibility.Panel1 ? m_Panel1 : m_Panel2).Bounds = l_Area;
                return;
            }
            int l_First = m_FixedPanel == SplitFixedPanel.Panel2 ? l_Total - m_SplitterPosition - c_SplitterWidth : m_SplitterPosition;
            l_First = Clamp(l_First, l_Total);
            int l_Second = Math.Max(0, l_Total - l_First - c_SplitterWidth);
            if (m_Horizontal)
            {
                m_Panel1.Bounds = new Rectangle(l_Area.X, l_Area.Y, l_First, l_Area.Height);
                m_SplitterBounds = new Rectangle(l_Area.X + l_First, l_Area.Y, c_SplitterWidth, l_Area.Height);
                m_Panel2.Bounds = new Rectangle(m_SplitterBounds.Right, l_Area.Y, l_Second, l_Area.Height);
            }
            else
            {
                m_Panel1.Bounds = new Rectangle(l_Area.X, l_Area.Y, l_Area.Width, l_First);
                m_SplitterBounds = new Rectangle(l_Area.X, l_Area.Y + l_First, l_Area.Width, c_SplitterWidth);
                m_Panel2.Bounds = new Rectangle(l_Area.X, m_SplitterBounds.Bottom, l_Area.Width, l_Second);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            PerformLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Padding.Left > 0)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && m_SplitterBounds.Contains(e.Location))
                m_DragOffset = m_Horizontal ? e.X - m_SplitterBounds.X : e.Y - m_SplitterBounds.Y;
        }

        /// <summary>Shows the splitter cursor over the splitter; while dragging, moves the splitter with the mouse.</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_DragOffset < 0)
            {
                Cursor = m_SplitterBounds.Contains(e.Location) ? (m_Horizontal ? Cursors.VSplit : Cursors.HSplit) : Cursors.Default;
                return;
            }
            int l_Total = Total(new Rectangle(0, 0, ClientSize.Width - Padding.Horizontal, ClientSize.Height - Padding.Vertical));
            int l_First = (m_Horizontal ? e.X - Padding.Left : e.Y - Padding.Top) - m_DragOffset;
            l_First = Clamp(l_First, l_Total);
            m_SplitterPosition = m_FixedPanel == SplitFixedPanel.Panel2 ? l_Total - l_First - c_SplitterWidth : l_First;
            PerformLayout();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            m_DragOffset = -1;
            base.OnMouseUp(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (m_DragOffset < 0)
                Cursor = Cursors.Default;
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { LayoutPanels(); }
    }

    /// <summary>A label whose look comes from Appearance; sizes itself to its text unless AutoSizeMode is None.</summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode m_AutoSizeMode;
        private BorderStyles m_BorderStyle;

        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) => ApplyAppearance();
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        public ImageAlignToText ImageAlignToText { get; set; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return m_AutoSizeMode; }
            set
            {
                m_AutoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
                FitHeight();
            }
        }

        public new BorderStyles BorderStyle
        {
            get { return m_BorderStyle; }
            set
            {
                m_BorderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None :
                    value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        private void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            if (Appearance.Image != null)
                Image = Appearance.Image;
            if (Appearance.Options.UseTextOptions || Appearance.TextOptions.HAlignment != HorzAlignment.Default || Appearance.TextOptions.VAlignment != VertAlignment.Default)
            {
                int l_Column = Appearance.TextOptions.HAlignment == HorzAlignment.Center ? 1 : Appearance.TextOptions.HAlignment == HorzAlignment.Far ? 2 : 0;
                int l_Row = Appearance.TextOptions.VAlignment == VertAlignment.Center ? 1 : Appearance.TextOptions.VAlignment == VertAlignment.Bottom ? 2 : 0;
                TextAlign = (ContentAlignment)(1 << (l_Row * 4 + l_Column));
            }
            FitHeight();
        }

        /// <summary>Vertical auto size: the height follows the wrapped text.</summary>
        private void FitHeight()
        {
            if (m_AutoSizeMode != LabelAutoSizeMode.Vertical || Width <= 0)
                return;
            Size l_Size = TextRenderer.MeasureText(Text, Font, new Size(Width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak);
            Height = l_Size.Height + Padding.Vertical;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitHeight();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            FitHeight();
        }
    }

    /// <summary>A push button with DevExpress appearance, tooltip and focus settings.</summary>
    public class SimpleButton : Button
    {
        private ToolTip m_ToolTipControl;
        private string m_ToolTip = "";
        private HorzAlignment m_ImageAlignment;
        private BorderStyles m_ButtonStyle;

        public SimpleButton()
        {
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);

        public bool AllowFocus
        {
            get { return GetStyle(ControlStyles.Selectable); }
            set { SetStyle(ControlStyles.Selectable, value); }
        }

        public HorzAlignment ImageAlignment
        {
            get { return m_ImageAlignment; }
            set
            {
                m_ImageAlignment = value;
                ImageAlign = value == HorzAlignment.Near ? ContentAlignment.MiddleLeft : value == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
                if (value == HorzAlignment.Near)
                    TextImageRelation = TextImageRelation.ImageBeforeText;
                else if (value == HorzAlignment.Far)
                    TextImageRelation = TextImageRelation.TextBeforeImage;
            }
        }

        public BorderStyles ButtonStyle
        {
            get { return m_ButtonStyle; }
            set
            {
                m_ButtonStyle = value;
                FlatStyle = value == BorderStyles.Default || value == BorderStyles.Style3D ? FlatStyle.Standard : FlatStyle.Flat;
                if (value == BorderStyles.NoBorder)
                    FlatAppearance.BorderSize = 0;
            }
        }

        /// <summary>
        /// The tooltip here is a WinForms ToolTip created for each button, not one shown through a
        /// DevExpress tooltip controller as in the DevExpress SimpleButton.
        /// </summary>
        public string ToolTip
        {
            get { return m_ToolTip; }
            set
            {
                m_ToolTip = value ?? "";
                if (m_ToolTipControl == null)
                    m_ToolTipControl = new ToolTip();
                m_ToolTipControl.SetToolTip(this, m_ToolTip);
            }
        }

        protected override void Dispose(bool a_Disposing)
        {
            if (a_Disposing)
                m_ToolTipControl?.Dispose();
            base.Dispose(a_Disposing);
        }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A list item with an image index.</summary>
    public class ImageListBoxItem
    {
        public ImageListBoxItem(object a_Value, int a_ImageIndex)
        {
            Value = a_Value;
            ImageIndex = a_ImageIndex;
        }

        public object Value { get; set; }
        public int ImageIndex { get; set; }

        public override string ToString() { return Value == null ? "" : Value.ToString(); }
    }

    public class ImageListBoxItemCollection : IEnumerable
    {
        private readonly ListBox.ObjectCollection m_Items;

        internal ImageListBoxItemCollection(ListBox.ObjectCollection a_Items)
        {
            m_Items = a_Items;
        }

        public int Count { get { return m_Items.Count; } }
        public int Add(object a_Value, int a_ImageIndex) { return m_Items.Add(new ImageListBoxItem(a_Value, a_ImageIndex)); }
        public void Clear() { m_Items.Clear(); }
        public IEnumerator GetEnumerator() { return m_Items.GetEnumerator(); }
    }

    /// <summary>A list box drawing each item's image from ImageList before its text.</summary>
    public class ImageListBoxControl : ListBoxControl
    {
        /// <summary>
        /// Only a WinForms ImageList is measured and drawn here. Any other image source leaves the
        /// items without images and the item height unchanged, unlike the DevExpress control, which
        /// also accepts image sources such as an ImageCollection.
        /// </summary>
        private object m_ImageList;

        public ImageListBoxControl()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            Items = new ImageListBoxItemCollection(base.Items);
        }

        public new ImageListBoxItemCollection Items { get; }

        public object ImageList
        {
            get { return m_ImageList; }
            set
            {
                m_ImageList = value;
                if (value is ImageList l_Images)
                    ItemHeight = Math.Max(Font.Height, l_Images.ImageSize.Height + 2);
                Invalidate();
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < base.Items.Count)
            {
                ImageListBoxItem l_Item = base.Items[e.Index] as ImageListBoxItem;
                int l_TextLeft = e.Bounds.Left + 2;
                if (l_Item != null && m_ImageList is ImageList l_Images && l_Item.ImageIndex >= 0 && l_Item.ImageIndex < l_Images.Images.Count)
                {
                    l_Images.Draw(e.Graphics, e.Bounds.Left + 1, e.Bounds.Top + (e.Bounds.Height - l_Images.ImageSize.Height) / 2, l_Item.ImageIndex);
                    l_TextLeft += l_Images.ImageSize.Width + 2;
                }
                Rectangle l_TextBounds = new Rectangle(l_TextLeft, e.Bounds.Top, Math.Max(0, e.Bounds.Right - l_TextLeft), e.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, Convert.ToString(base.Items[e.Index]), e.Font, l_TextBounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    public class VScrollBar : System.Windows.Forms.VScrollBar { }

    public class HScrollBar : System.Windows.Forms.HScrollBar { }

    public static class XtraMessageBox
    {
        /// <summary>
        /// Shows the standard Windows message box, unlike the DevExpress XtraMessageBox, which
        /// shows its own skinned dialog.
        /// </summary>
        public static DialogResult Show(IWin32Window a_Owner, string a_Text, string a_Caption, MessageBoxButtons a_Buttons, MessageBoxIcon a_Icon)
        {
            return MessageBox.Show(a_Owner, a_Text, a_Caption, a_Buttons, a_Icon);
        }
    }
}
