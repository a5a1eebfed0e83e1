// Stands in for DevExpress.XtraNavBar: an explorer bar stacking its groups, each a caption bar that expands or
// collapses the group's control container.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraNavBar
{
    public enum NavBarGroupStyle { Default, SmallIconsText, LargeIconsText, SmallIconsList, LargeIconsList, ControlContainer }
    public enum NavBarImage { Default, Small, Large }
    public enum NavBarViewKind { Default, ExplorerBar, SideBar, NavigationPane }

    public class OptionsNavPane
    {
        public int ExpandedWidth { get; set; }
        public bool ShowExpandButton { get; set; } = true;
    }

    /// <summary>Holds the controls of one group.</summary>
    public class NavBarGroupControlContainer : Panel { }

    public class NavBarGroup : Component
    {
        private string m_Caption = "";
        private bool m_Expanded;
        private bool m_Visible = true;
        private NavBarGroupControlContainer m_ControlContainer;
        private int m_GroupClientHeight;

        internal NavBarControl NavBar { get; set; }

        public string Name { get; set; } = "";
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public NavBarGroupStyle GroupStyle { get; set; }
        /// <summary>
        /// GroupStyle, GroupCaptionUseImage, the image indexes and SmallImage are only stored.
        /// Captions are drawn as text alone, and every group is handled as a control container
        /// whatever its style. DevExpress draws the images and item links that these styles call
        /// for.
        /// </summary>
        public NavBarImage GroupCaptionUseImage { get; set; }
        public int LargeImageIndex { get; set; } = -1;
        public int SmallImageIndex { get; set; } = -1;
        public Image SmallImage { get; set; }

        public string Caption { get { return m_Caption; } set { m_Caption = value ?? ""; NavBar?.LayoutGroups(); } }
        public bool Expanded { get { return m_Expanded; } set { m_Expanded = value; NavBar?.LayoutGroups(); } }
        public bool Visible { get { return m_Visible; } set { m_Visible = value; NavBar?.LayoutGroups(); } }

        public NavBarGroupControlContainer ControlContainer
        {
            get { return m_ControlContainer; }
            set
            {
                m_ControlContainer = value;
                if (value != null && m_GroupClientHeight > 0)
                    value.Height = m_GroupClientHeight;
                NavBar?.LayoutGroups();
            }
        }

        /// <summary>Height of the group's client area (its control container).</summary>
        public int GroupClientHeight
        {
            get { return m_GroupClientHeight; }
            set
            {
                m_GroupClientHeight = value;
                if (m_ControlContainer != null)
                    m_ControlContainer.Height = value;
                NavBar?.LayoutGroups();
            }
        }
    }

    public class NavGroupCollection : CollectionBase
    {
        private readonly NavBarControl m_Owner;

        internal NavGroupCollection(NavBarControl a_Owner)
        {
            m_Owner = a_Owner;
        }

        public NavBarGroup this[int a_Index] { get { return (NavBarGroup)List[a_Index]; } }

        public int Add(NavBarGroup a_Group) { return List.Add(a_Group); }

        public void AddRange(NavBarGroup[] a_Groups)
        {
            foreach (NavBarGroup l_Group in a_Groups)
                List.Add(l_Group);
        }

        protected override void OnInsertComplete(int a_Index, object a_Value)
        {
            ((NavBarGroup)a_Value).NavBar = m_Owner;
            m_Owner.LayoutGroups();
        }

        protected override void OnRemoveComplete(int a_Index, object a_Value)
        {
            ((NavBarGroup)a_Value).NavBar = null;
            m_Owner.LayoutGroups();
        }
    }

    /// <summary>Groups one below the other: a caption bar (click to expand/collapse) and, when expanded, the container.</summary>
    public class NavBarControl : Control, ISupportInitialize
    {
        /// <summary>
        /// The caption height is fixed here, whereas in DevExpress it follows the paint style and
        /// caption font.
        /// </summary>
        private const int c_CaptionHeight = 24;
        private int m_InitCount;
        private NavBarGroup m_ActiveGroup;

        public NavBarControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            Groups = new NavGroupCollection(this);
        }

        public NavGroupCollection Groups { get; }
        public OptionsNavPane OptionsNavPane { get; } = new OptionsNavPane();
        /// <summary>
        /// View, BorderStyle, GroupBackgroundImage, PaintStyleKind and OptionsNavPane are only
        /// stored. The stub always draws one flat explorer-bar look with no border and no skin.
        /// </summary>
        public object View { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public int ExplorerBarGroupInterval { get; set; } = 4;
        public int ExplorerBarGroupOuterIndent { get; set; } = 4;
        public Image GroupBackgroundImage { get; set; }
        public NavBarViewKind PaintStyleKind { get; set; }

        public NavBarGroup ActiveGroup
        {
            get { return m_ActiveGroup; }
            set { m_ActiveGroup = value; if (value != null) value.Expanded = true; }
        }

        /// <summary>Places the containers of the expanded groups under their captions.</summary>
        internal void LayoutGroups()
        {
            // The stub has no scroll bar, so groups that reach below the client area are cut off,
            // while the DevExpress explorer bar scrolls.
            if (m_InitCount > 0)
                return;
            int l_Top = ExplorerBarGroupOuterIndent;
            int l_Width = Math.Max(0, ClientSize.Width - 2 * ExplorerBarGroupOuterIndent);
            foreach (NavBarGroup l_Group in Groups)
            {
                NavBarGroupControlContainer l_Container = l_Group.ControlContainer;
                if (!l_Group.Visible)
                {
                    if (l_Container != null)
                        l_Container.Visible = false;
                    continue;
                }
                l_Top += c_CaptionHeight;
                if (l_Container != null)
                {
                    l_Container.Visible = l_Group.Expanded;
                    if (l_Group.Expanded)
                    {
                        l_Container.SetBounds(ExplorerBarGroupOuterIndent, l_Top, l_Width, l_Container.Height);
                        l_Top += l_Container.Height;
                    }
                }
                l_Top += ExplorerBarGroupInterval;
            }
            Invalidate();
        }

        /// <summary>Caption bar of each visible group.</summary>
        private Rectangle CaptionBounds(NavBarGroup a_Group)
        {
            int l_Top = ExplorerBarGroupOuterIndent;
            foreach (NavBarGroup l_Group in Groups)
            {
                if (!l_Group.Visible)
                    continue;
                if (l_Group == a_Group)
                    return new Rectangle(ExplorerBarGroupOuterIndent, l_Top, Math.Max(0, ClientSize.Width - 2 * ExplorerBarGroupOuterIndent), c_CaptionHeight);
                l_Top += c_CaptionHeight;
                if (l_Group.Expanded && l_Group.ControlContainer != null)
                    l_Top += l_Group.ControlContainer.Height;
                l_Top += ExplorerBarGroupInterval;
            }
            return Rectangle.Empty;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutGroups();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (NavBarGroup l_Group in Groups)
            {
                if (!l_Group.Visible)
                    continue;
                Rectangle l_Caption = CaptionBounds(l_Group);
                Color l_Back = l_Group.Appearance.BackColor.IsEmpty ? SystemColors.ActiveCaption : l_Group.Appearance.BackColor;
                using (Brush l_Brush = new SolidBrush(l_Back))
                    e.Graphics.FillRectangle(l_Brush, l_Caption);
                Color l_Fore = l_Group.Appearance.ForeColor.IsEmpty ? SystemColors.ActiveCaptionText : l_Group.Appearance.ForeColor;
                TextRenderer.DrawText(e.Graphics, (l_Group.Expanded ? "▾ " : "▸ ") + l_Group.Caption, l_Group.Appearance.GetFont(), Rectangle.Inflate(l_Caption, -4, 0), l_Fore,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            foreach (NavBarGroup l_Group in Groups)
            {
                if (l_Group.Visible && CaptionBounds(l_Group).Contains(e.Location))
                {
                    l_Group.Expanded = !l_Group.Expanded;
                    if (l_Group.Expanded)
                        m_ActiveGroup = l_Group;
                    return;
                }
            }
        }

        public void BeginInit() { m_InitCount++; }

        public void EndInit()
        {
            if (m_InitCount > 0)
                m_InitCount--;
            LayoutGroups();
        }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    /// <summary>Names the paint style of a nav bar (the stand-in draws one style).</summary>
    public class SkinExplorerBarViewInfoRegistrator
    {
        public SkinExplorerBarViewInfoRegistrator() { }
    }

    public class StandardSkinExplorerBarViewInfoRegistrator : SkinExplorerBarViewInfoRegistrator
    {
        public StandardSkinExplorerBarViewInfoRegistrator(string a_SkinName)
        {
            // The skin name is only kept and nothing paints with it, whereas DevExpress uses it to
            // choose the skin the view is drawn with.
            SkinName = a_SkinName;
        }

        public string SkinName { get; }
    }
}
