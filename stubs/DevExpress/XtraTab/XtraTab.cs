// Stands in for DevExpress.XtraTab: a TabControl whose page collection also keeps hidden pages (PageVisible),
// with page-changing/changed events, a close button on the selected tab and hit testing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    [Flags]
    public enum TabButtons { None = 0, Prev = 1, Next = 2, Close = 4, Default = 8 }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage a_PrevPage, XtraTabPage a_Page)
        {
            PrevPage = a_PrevPage;
            Page = a_Page;
        }

        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }

    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage a_PrevPage, XtraTabPage a_Page) : base(a_PrevPage, a_Page) { }

        public bool Cancel { get; set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    public class XtraTabPage : TabPage
    {
        private bool m_PageVisible = true;
        private Image m_Image;

        internal XtraTabControl TabControl { get; set; }

        /// <summary>False hides the tab while the page stays in TabPages.</summary>
        public bool PageVisible
        {
            get { return m_PageVisible; }
            set
            {
                if (m_PageVisible == value)
                    return;
                m_PageVisible = value;
                TabControl?.TabPages.UpdateVisibility(this);
            }
        }

        public Image Image
        {
            get { return m_Image; }
            set { m_Image = value; TabControl?.LayoutChanged(); }
        }

        public string Tooltip
        {
            get { return ToolTipText; }
            set { ToolTipText = value; }
        }
    }

    /// <summary>All pages of the control in order, the hidden ones too.</summary>
    public class XtraTabPageCollection : IEnumerable
    {
        private readonly XtraTabControl m_Owner;
        private readonly List<XtraTabPage> m_Pages = new List<XtraTabPage>();

        internal XtraTabPageCollection(XtraTabControl a_Owner)
        {
            m_Owner = a_Owner;
        }

        public int Count { get { return m_Pages.Count; } }
        public XtraTabPage this[int a_Index] { get { return m_Pages[a_Index]; } }

        public XtraTabPage Add()
        {
            XtraTabPage l_Page = new XtraTabPage();
            Add(l_Page);
            return l_Page;
        }

        public void Add(XtraTabPage a_Page)
        {
            if (m_Pages.Contains(a_Page))
                return;
            m_Pages.Add(a_Page);
            a_Page.TabControl = m_Owner;
            UpdateVisibility(a_Page);
        }

        public void AddRange(XtraTabPage[] a_Pages)
        {
            foreach (XtraTabPage l_Page in a_Pages)
                Add(l_Page);
        }

        public void Remove(XtraTabPage a_Page)
        {
            if (a_Page == null || !m_Pages.Remove(a_Page))
                return;
            a_Page.TabControl = null;
            m_Owner.BaseTabPages.Remove(a_Page);
            m_Owner.SyncSelection();
        }

        public bool Contains(XtraTabPage a_Page) { return m_Pages.Contains(a_Page); }
        public int IndexOf(XtraTabPage a_Page) { return m_Pages.IndexOf(a_Page); }

        /// <summary>Moves a page to a new position.</summary>
        public void Move(int a_NewIndex, XtraTabPage a_Page)
        {
            if (!m_Pages.Remove(a_Page))
                return;
            m_Pages.Insert(Math.Max(0, Math.Min(m_Pages.Count, a_NewIndex)), a_Page);
            if (m_Owner.BaseTabPages.Contains(a_Page))
            {
                bool l_Selected = m_Owner.SelectedTabPage == a_Page;
                m_Owner.BaseTabPages.Remove(a_Page);
                UpdateVisibility(a_Page);
                if (l_Selected)
                    m_Owner.SelectedTabPage = a_Page;
            }
        }

        /// <summary>Shows or hides the tab of a page, keeping the order of the visible tabs.</summary>
        internal void UpdateVisibility(XtraTabPage a_Page)
        {
            TabControl.TabPageCollection l_Tabs = m_Owner.BaseTabPages;
            bool l_Shown = l_Tabs.Contains(a_Page);
            if (!a_Page.PageVisible)
            {
                if (l_Shown)
                {
                    l_Tabs.Remove(a_Page);
                    m_Owner.SyncSelection();
                }
                return;
            }
            if (l_Shown)
                return;
            int l_VisibleIndex = 0;
            foreach (XtraTabPage l_Page in m_Pages)
            {
                if (l_Page == a_Page)
                    break;
                if (l_Tabs.Contains(l_Page))
                    l_VisibleIndex++;
            }
            if (l_VisibleIndex >= l_Tabs.Count)
                l_Tabs.Add(a_Page);
            else
                l_Tabs.Insert(l_VisibleIndex, a_Page);
        }

        /// <summary>A page put in by Controls.Add directly.</summary>
        internal void Adopt(XtraTabPage a_Page)
        {
            if (m_Pages.Contains(a_Page))
                return;
            m_Pages.Add(a_Page);
            a_Page.TabControl = m_Owner;
        }

        public IEnumerator GetEnumerator() { return m_Pages.GetEnumerator(); }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private const int c_CloseSize = 12;
        private XtraTabPage m_SelectedPage;
        private TabPage m_ChangingRaised;
        private TabButtons m_HeaderButtons = TabButtons.Default;
        private DefaultBoolean m_ShowToolTips = DefaultBoolean.Default;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
            DrawMode = TabDrawMode.OwnerDrawFixed;
            Padding = new Point(12, 3);
        }

        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;
        public event EventHandler CloseButtonClick;

        public new XtraTabPageCollection TabPages { get; }

        internal TabPageCollection BaseTabPages { get { return base.TabPages; } }

        public new AppearanceObject Appearance { get; } = new AppearanceObject();
        public BorderStyles BorderStyle { get; set; }
        public DefaultBoolean ShowHeaderFocus { get; set; }

        public XtraTabPage SelectedTabPage
        {
            get
            {
                int l_Index = SelectedIndex;
                return l_Index >= 0 && l_Index < base.TabPages.Count ? base.TabPages[l_Index] as XtraTabPage : null;
            }
            set
            {
                if (value == null || !base.TabPages.Contains(value) || value == m_SelectedPage)
                    return;
                if (!RaiseChanging(value))
                    return;
                m_ChangingRaised = value;
                SelectedTab = value;
                m_ChangingRaised = null;
                SyncSelection();
            }
        }

        public TabButtons HeaderButtons
        {
            get { return m_HeaderButtons; }
            set { m_HeaderButtons = value; LayoutChanged(); }
        }

        public DefaultBoolean MultiLine
        {
            get { return Multiline ? DefaultBoolean.True : DefaultBoolean.False; }
            set { Multiline = value == DefaultBoolean.True; }
        }

        public new DefaultBoolean ShowToolTips
        {
            get { return m_ShowToolTips; }
            set { m_ShowToolTips = value; base.ShowToolTips = value != DefaultBoolean.False; }
        }

        private bool ShowsClose { get { return (m_HeaderButtons & TabButtons.Close) == TabButtons.Close; } }

        public void LayoutChanged()
        {
            Invalidate();
        }

        public XtraTabHitInfo CalcHitInfo(Point a_Point)
        {
            XtraTabHitInfo l_Info = new XtraTabHitInfo();
            for (int l_Index = 0; l_Index < base.TabPages.Count; l_Index++)
                if (GetTabRect(l_Index).Contains(a_Point))
                    l_Info.Page = base.TabPages[l_Index] as XtraTabPage;
            return l_Info;
        }

        private Rectangle CloseBounds(int a_Index)
        {
            Rectangle l_Tab = GetTabRect(a_Index);
            return new Rectangle(l_Tab.Right - c_CloseSize - 3, l_Tab.Top + (l_Tab.Height - c_CloseSize) / 2, c_CloseSize, c_CloseSize);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0 || e.Index >= base.TabPages.Count)
                return;
            TabPage l_Page = base.TabPages[e.Index];
            Rectangle l_Bounds = e.Bounds;
            Image l_Image = (l_Page as XtraTabPage)?.Image;
            int l_Left = l_Bounds.Left + 3;
            if (l_Image != null)
            {
                int l_Size = Math.Min(16, l_Bounds.Height - 2);
                e.Graphics.DrawImage(l_Image, new Rectangle(l_Left, l_Bounds.Top + (l_Bounds.Height - l_Size) / 2, l_Size, l_Size));
                l_Left += l_Size + 2;
            }
            bool l_Close = ShowsClose && e.Index == SelectedIndex;
            int l_Right = l_Close ? CloseBounds(e.Index).Left : l_Bounds.Right - 2;
            TextRenderer.DrawText(e.Graphics, l_Page.Text, Font, new Rectangle(l_Left, l_Bounds.Top, Math.Max(0, l_Right - l_Left), l_Bounds.Height),
                SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            if (l_Close)
            {
                Rectangle l_Cross = Rectangle.Inflate(CloseBounds(e.Index), -3, -3);
                e.Graphics.DrawLine(SystemPens.ControlText, l_Cross.Left, l_Cross.Top, l_Cross.Right, l_Cross.Bottom);
                e.Graphics.DrawLine(SystemPens.ControlText, l_Cross.Left, l_Cross.Bottom, l_Cross.Right, l_Cross.Top);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && ShowsClose && SelectedIndex >= 0 && CloseBounds(SelectedIndex).Contains(e.Location))
            {
                CloseButtonClick?.Invoke(this, EventArgs.Empty);
                return;
            }
            base.OnMouseDown(e);
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (e.Cancel || e.TabPage == m_SelectedPage || e.TabPage == m_ChangingRaised)
                return;
            e.Cancel = !RaiseChanging(e.TabPage as XtraTabPage);
        }

        /// <summary>Asks SelectedPageChanging; false when a handler cancels.</summary>
        private bool RaiseChanging(XtraTabPage a_Page)
        {
            TabPageChangingEventArgs l_Args = new TabPageChangingEventArgs(m_SelectedPage, a_Page);
            SelectedPageChanging?.Invoke(this, l_Args);
            return !l_Args.Cancel;
        }

        /// <summary>Raises SelectedPageChanged when the shown page differs from the last one reported.</summary>
        internal void SyncSelection()
        {
            XtraTabPage l_Previous = m_SelectedPage;
            m_SelectedPage = SelectedTabPage;
            if (l_Previous != m_SelectedPage)
                SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(l_Previous, m_SelectedPage));
            Invalidate();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SyncSelection();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is XtraTabPage l_Page)
                TabPages.Adopt(l_Page);
            if (m_SelectedPage == null && SelectedTabPage != null)
                SyncSelection();
        }

        /// <summary>Raised only for a page that left TabPages, not for one hidden or moved.</summary>
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            if (!(e.Control is XtraTabPage l_Page) || !TabPages.Contains(l_Page))
                base.OnControlRemoved(e);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    public class XtraTabHitInfo
    {
        public XtraTabPage Page { get; set; }
    }
}
