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
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }
    public enum SplitFixedPanel { None, Panel1, Panel2 }
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }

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
            Dock = DockStyle.Fill;
        }
    }

    /// <summary>Two panels and a splitter; SplitterPosition is the size of the fixed panel (Panel1 unless FixedPanel is Panel2).</summary>
    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        private readonly SplitGroupPanel m_Panel1 = new SplitGroupPanel();
        private readonly SplitGroupPanel m_Panel2 = new SplitGroupPanel();
        private int m_SplitterPosition = -1;
        private SplitFixedPanel m_FixedPanel = SplitFixedPanel.Panel1;
        private SplitPanelVisibility m_PanelVisibility;
        private BorderStyles m_BorderStyle;

        public SplitContainerControl()
        {
            base.Panel1.Controls.Add(m_Panel1);
            base.Panel2.Controls.Add(m_Panel2);
            Orientation = Orientation.Vertical;
            base.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            SplitterMoved += OnSplitterMovedByUser;
        }

        public new SplitGroupPanel Panel1 { get { return m_Panel1; } }
        public new SplitGroupPanel Panel2 { get { return m_Panel2; } }

        /// <summary>True: panels side by side; false: one above the other.</summary>
        public bool Horizontal
        {
            get { return Orientation == Orientation.Vertical; }
            set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; ApplySplitterPosition(); }
        }

        public int SplitterPosition
        {
            get
            {
                // Until shown the wanted position stands; the real one comes with the first layout.
                if (!IsHandleCreated && m_SplitterPosition >= 0)
                    return m_SplitterPosition;
                int l_Total = Orientation == Orientation.Vertical ? Width : Height;
                return m_FixedPanel == SplitFixedPanel.Panel2 ? l_Total - SplitterDistance - SplitterWidth : SplitterDistance;
            }
            set { m_SplitterPosition = value; ApplySplitterPosition(); }
        }

        public new SplitFixedPanel FixedPanel
        {
            get { return m_FixedPanel; }
            set
            {
                m_FixedPanel = value;
                base.FixedPanel = value == SplitFixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2 :
                    value == SplitFixedPanel.Panel1 ? System.Windows.Forms.FixedPanel.Panel1 : System.Windows.Forms.FixedPanel.None;
                ApplySplitterPosition();
            }
        }

        public SplitPanelVisibility PanelVisibility
        {
            get { return m_PanelVisibility; }
            set
            {
                m_PanelVisibility = value;
                Panel2Collapsed = value == SplitPanelVisibility.Panel1;
                Panel1Collapsed = value == SplitPanelVisibility.Panel2;
            }
        }

        public new BorderStyles BorderStyle
        {
            get { return m_BorderStyle; }
            set
            {
                m_BorderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        /// <summary>Puts the splitter where SplitterPosition says, measured from the fixed side.</summary>
        private void ApplySplitterPosition()
        {
            if (m_SplitterPosition < 0)
                return;
            int l_Total = Orientation == Orientation.Vertical ? Width : Height;
            int l_Distance = m_FixedPanel == SplitFixedPanel.Panel2 ? l_Total - m_SplitterPosition - SplitterWidth : m_SplitterPosition;
            int l_Max = l_Total - Panel2MinSize - SplitterWidth;
            if (l_Max < Panel1MinSize)
                return;
            SplitterDistance = Math.Max(Panel1MinSize, Math.Min(l_Max, l_Distance));
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Until the control is shown its size comes from its parent's layout; keep the wanted position.
            if (!IsHandleCreated)
                ApplySplitterPosition();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ApplySplitterPosition();
        }

        private void OnSplitterMovedByUser(object a_Sender, SplitterEventArgs a_Args)
        {
            if (IsHandleCreated)
                m_SplitterPosition = SplitterPosition;
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { ApplySplitterPosition(); }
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
        public static DialogResult Show(IWin32Window a_Owner, string a_Text, string a_Caption, MessageBoxButtons a_Buttons, MessageBoxIcon a_Icon)
        {
            return MessageBox.Show(a_Owner, a_Text, a_Caption, a_Buttons, a_Icon);
        }
    }
}
