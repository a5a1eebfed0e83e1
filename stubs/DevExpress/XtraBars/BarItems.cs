// Stands in for DevExpress.XtraBars bar items (buttons, check items, sub-menus, static and editor items) and
// their links; each link shows as a ToolStripItem in a menu, toolbar, status bar or popup menu.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    [Flags]
    public enum BarLinkUserDefines { None = 0, Caption = 1, PaintStyle = 4, Width = 8 }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing }
    public enum BarItemPaintStyle { Standard, CaptionInMenu, CaptionGlyph }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarStaticItemSize { None, Content, Spring }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        /// <summary>
        /// This stub's ItemClickEventArgs carries only the item; the DevExpress one also carries
        /// the link that was clicked.
        /// </summary>
        public ItemClickEventArgs(BarItem a_Item) { Item = a_Item; }

        public BarItem Item { get; }
    }

    /// <summary>A key combination that clicks an item.</summary>
    public class BarShortcut
    {
        public BarShortcut(Keys a_Key) { Key = a_Key; }
        public Keys Key { get; }
    }

    /// <summary>Designer form of a link: the item and how it shows in its bar or menu.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem a_Item) : this(a_Item, false) { }
        public LinkPersistInfo(BarItem a_Item, bool a_BeginGroup) { Item = a_Item; BeginGroup = a_BeginGroup; }

        public LinkPersistInfo(BarLinkUserDefines a_UserDefine, BarItem a_Item, BarItemPaintStyle a_PaintStyle)
            : this(a_Item, false)
        {
            UserDefine = a_UserDefine;
            PaintStyle = a_PaintStyle;
        }

        /// <summary>
        /// The a_MostRecentlyUsed argument is dropped here and in the overloads below, as is
        /// a_KeyTip, while the DevExpress LinkPersistInfo keeps both.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines a_UserDefine, bool a_MostRecentlyUsed, BarItem a_Item, bool a_BeginGroup)
            : this(a_Item, a_BeginGroup)
        {
            UserDefine = a_UserDefine;
        }

        public LinkPersistInfo(BarLinkUserDefines a_UserDefine, BarItem a_Item, string a_Caption, bool a_BeginGroup,
            bool a_Visible, bool a_MostRecentlyUsed, int a_Width)
            : this(a_Item, a_BeginGroup)
        {
            UserDefine = a_UserDefine;
            Caption = a_Caption;
            Visible = a_Visible;
            Width = a_Width;
        }

        public LinkPersistInfo(BarLinkUserDefines a_UserDefine, BarItem a_Item, string a_Caption, bool a_BeginGroup,
            bool a_Visible, bool a_MostRecentlyUsed, int a_Width, string a_KeyTip, BarItemPaintStyle a_PaintStyle)
            : this(a_UserDefine, a_Item, a_Caption, a_BeginGroup, a_Visible, a_MostRecentlyUsed, a_Width)
        {
            PaintStyle = a_PaintStyle;
        }

        public BarItem Item { get; }
        public bool BeginGroup { get; }
        public BarLinkUserDefines UserDefine { get; }
        public BarItemPaintStyle PaintStyle { get; }
        public string Caption { get; }
        public bool Visible { get; } = true;
        public int Width { get; }
    }

    /// <summary>The designer's link list of a bar, sub-menu or popup menu; turns into its ItemLinks.</summary>
    public class LinksInfo : CollectionBase
    {
        private readonly BarItemLinkCollection m_Links;

        internal LinksInfo(BarItemLinkCollection a_Links) { m_Links = a_Links; }

        public void AddRange(LinkPersistInfo[] a_Infos)
        {
            foreach (LinkPersistInfo l_Info in a_Infos)
            {
                List.Add(l_Info);
                m_Links.Add(new BarItemLink(l_Info));
            }
        }
    }

    /// <summary>One appearance of an item in a bar or menu.</summary>
    public class BarItemLink
    {
        private bool m_Visible = true;
        internal readonly List<ToolStripItem> m_Views = new List<ToolStripItem>();

        internal BarItemLink(BarItem a_Item) { Item = a_Item; }

        internal BarItemLink(LinkPersistInfo a_Info) : this(a_Info.Item)
        {
            BeginGroup = a_Info.BeginGroup;
            m_Visible = a_Info.Visible;
            if ((a_Info.UserDefine & BarLinkUserDefines.PaintStyle) != 0)
                PaintStyle = a_Info.PaintStyle;
            if ((a_Info.UserDefine & BarLinkUserDefines.Caption) != 0)
                UserCaption = a_Info.Caption;
            if ((a_Info.UserDefine & BarLinkUserDefines.Width) != 0)
                UserWidth = a_Info.Width;
        }

        public BarItem Item { get; }
        internal bool BeginGroup { get; set; }
        internal BarItemPaintStyle PaintStyle { get; set; }
        internal string UserCaption { get; set; }
        internal int UserWidth { get; set; }

        public string Caption { get { return string.IsNullOrEmpty(UserCaption) ? Item.Caption : UserCaption; } }

        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; UpdateViews(); }
        }

        internal void UpdateViews()
        {
            foreach (ToolStripItem l_View in m_Views)
                Item.UpdateView(l_View, this);
        }
    }

    /// <summary>The links of a bar, sub-menu or popup menu.</summary>
    public class BarItemLinkCollection : IEnumerable
    {
        private readonly List<BarItemLink> m_Links = new List<BarItemLink>();

        /// <summary>Raised when links are added or removed.</summary>
        internal event EventHandler Changed;

        internal BarItemLink Add(BarItem a_Item)
        {
            return Add(new BarItemLink(a_Item));
        }

        internal BarItemLink Add(BarItemLink a_Link)
        {
            m_Links.Add(a_Link);
            a_Link.Item.m_Links.Add(a_Link);
            Changed?.Invoke(this, EventArgs.Empty);
            return a_Link;
        }

        internal void Remove(BarItemLink a_Link)
        {
            if (m_Links.Remove(a_Link))
            {
                a_Link.Item.m_Links.Remove(a_Link);
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void Clear()
        {
            foreach (BarItemLink l_Link in m_Links)
                l_Link.Item.m_Links.Remove(l_Link);
            m_Links.Clear();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// This stub's collection offers only enumeration, over a copy of the list. The DevExpress
        /// BarItemLinkCollection also has Count, an indexer and a public Add.
        /// </summary>
        public IEnumerator GetEnumerator() { return m_Links.ToArray().GetEnumerator(); }

        /// <summary>Puts a view of every link into a strip's or menu's item list.</summary>
        internal void Fill(ToolStripItemCollection a_Items, bool a_InMenu, bool a_InStatusBar)
        {
            foreach (BarItemLink l_Link in m_Links)
            {
                if (l_Link.BeginGroup && a_Items.Count > 0)
                    a_Items.Add(new ToolStripSeparator());
                ToolStripItem l_View = l_Link.Item.CreateView(l_Link, a_InMenu, a_InStatusBar);
                l_View.Tag = l_Link;
                l_Link.m_Views.Add(l_View);
                l_Link.Item.UpdateView(l_View, l_Link);
                a_Items.Add(l_View);
            }
        }

        /// <summary>Takes the views out of a list again, so their links forget them.</summary>
        internal static void Clear(ToolStripItemCollection a_Items)
        {
            ToolStripItem[] l_Views = new ToolStripItem[a_Items.Count];
            a_Items.CopyTo(l_Views, 0);
            a_Items.Clear();
            foreach (ToolStripItem l_View in l_Views)
            {
                BarItemLink l_Link = l_View.Tag as BarItemLink;
                if (l_Link != null)
                    l_Link.m_Views.Remove(l_View);
                ToolStripDropDownItem l_DropDown = l_View as ToolStripDropDownItem;
                if (l_DropDown != null)
                    Clear(l_DropDown.DropDownItems);
                l_View.Dispose();
            }
        }
    }

    /// <summary>Base of all bar items: caption, image, visibility and the click events.</summary>
    public class BarItem : Component
    {
        private string m_Caption = "";
        private bool m_Enabled = true;
        private BarItemVisibility m_Visibility;
        private Image m_Glyph;
        private int m_ImageIndex = -1;
        private string m_Hint = "";
        private int m_Width;
        private BarItemLinkAlignment m_Alignment;
        internal readonly List<BarItemLink> m_Links = new List<BarItemLink>();

        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;

        public BarManager Manager { get; set; }
        public string Name { get; set; } = "";
        public int Id { get; set; }
        public object Tag { get; set; }
        public string Description { get; set; } = "";
        public BorderStyles Border { get; set; }
        public BarShortcut ItemShortcut { get; set; }

        public string Caption { get { return m_Caption; } set { m_Caption = value ?? ""; OnItemChanged(); } }
        public bool Enabled { get { return m_Enabled; } set { m_Enabled = value; OnItemChanged(); } }
        public BarItemVisibility Visibility { get { return m_Visibility; } set { m_Visibility = value; OnItemChanged(); } }
        public Image Glyph { get { return m_Glyph; } set { m_Glyph = value; OnItemChanged(); } }
        public int ImageIndex { get { return m_ImageIndex; } set { m_ImageIndex = value; OnItemChanged(); } }
        public string Hint { get { return m_Hint; } set { m_Hint = value ?? ""; OnItemChanged(); } }
        public BarItemLinkAlignment Alignment { get { return m_Alignment; } set { m_Alignment = value; OnItemChanged(); } }

        private SuperToolTip m_SuperTip;
        public SuperToolTip SuperTip { get { return m_SuperTip; } set { m_SuperTip = value; OnItemChanged(); } }

        /// <summary>The width shown, or the one set while the item is not shown.</summary>
        public int Width
        {
            get
            {
                foreach (BarItemLink l_Link in m_Links)
                    foreach (ToolStripItem l_View in l_Link.m_Views)
                        if (l_View.Width > 0)
                            return l_View.Width;
                return m_Width;
            }
            set { m_Width = value; OnItemChanged(); }
        }

        internal int SetWidth { get { return m_Width; } }

        /// <summary>Shows the changed item in all its links.</summary>
        protected void OnItemChanged()
        {
            foreach (BarItemLink l_Link in m_Links.ToArray())
                l_Link.UpdateViews();
        }

        /// <summary>A fully transparent glyph (the project's placeholder images): the button shows its caption.</summary>
        private static bool IsBlank(Image a_Image)
        {
            Bitmap l_Bitmap = a_Image as Bitmap;
            if (l_Bitmap == null)
                return false;
            for (int y = 0; y < l_Bitmap.Height; y++)
                for (int x = 0; x < l_Bitmap.Width; x++)
                    if (l_Bitmap.GetPixel(x, y).A != 0)
                        return false;
            return true;
        }

        internal Image GetImage()
        {
            if (m_Glyph != null)
                return m_Glyph;
            ImageList l_Images = Manager == null ? null : Manager.Images as ImageList;
            if (l_Images != null && m_ImageIndex >= 0 && m_ImageIndex < l_Images.Images.Count)
                return l_Images.Images[m_ImageIndex];
            return null;
        }

        internal void RaiseItemPress()
        {
            ItemPress?.Invoke(this, new ItemClickEventArgs(this));
        }

        /// <summary>What a click on a link does: press, then click.</summary>
        internal virtual void PerformClick()
        {
            RaiseItemPress();
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }

        /// <summary>A new view of a link: a menu entry, a toolbar button or a status label.</summary>
        internal virtual ToolStripItem CreateView(BarItemLink a_Link, bool a_InMenu, bool a_InStatusBar)
        {
            ToolStripItem l_View = a_InMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            l_View.Click += (s, e) => PerformClick();
            return l_View;
        }

        /// <summary>Puts the item's state onto a view.</summary>
        internal virtual void UpdateView(ToolStripItem a_View, BarItemLink a_Link)
        {
            a_View.Text = a_Link.Caption;
            a_View.Enabled = m_Enabled;
            a_View.Available = a_Link.Visible && m_Visibility == BarItemVisibility.Always;
            a_View.Alignment = m_Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            // No automatic tooltip of the caption: an item with no hint shows none.
            a_View.AutoToolTip = false;
            a_View.ToolTipText = m_Hint.Length > 0 ? m_Hint : (m_SuperTip == null ? "" : m_SuperTip.ToString());
            Image l_Image = GetImage();
            a_View.Image = l_Image;
            if (!(a_View is ToolStripMenuItem))
            {
                bool l_Caption = a_Link.PaintStyle == BarItemPaintStyle.CaptionGlyph;
                a_View.DisplayStyle = l_Image == null || IsBlank(l_Image) ? ToolStripItemDisplayStyle.Text :
                    l_Caption ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
            }
            ToolStripMenuItem l_MenuItem = a_View as ToolStripMenuItem;
            // Here a shortcut takes effect only through a menu entry, and only for keys WinForms
            // accepts as menu shortcuts. The DevExpress BarManager also handles the shortcuts of
            // items that are shown only on toolbars.
            if (l_MenuItem != null && ItemShortcut != null && ToolStripManager.IsValidShortcut(ItemShortcut.Key))
                l_MenuItem.ShortcutKeys = ItemShortcut.Key;
        }
    }

    public class BarBaseButtonItem : BarItem
    {
        public bool ActAsDropDown { get; set; }
    }

    public class BarButtonItem : BarBaseButtonItem
    {
        public BarButtonItem() { }

        public BarButtonItem(BarManager a_Manager, string a_Caption)
        {
            Caption = a_Caption;
            a_Manager?.Items.Add(this);
        }
    }

    /// <summary>An item with a check mark; a click toggles it (within its group when it has one).</summary>
    public class BarCheckItem : BarBaseButtonItem
    {
        private bool m_Checked;

        public event ItemClickEventHandler CheckedChanged;

        public int GroupIndex { get; set; }
        public bool AllowAllUp { get; set; }

        public bool Checked
        {
            get { return m_Checked; }
            set
            {
                if (m_Checked == value)
                    return;
                m_Checked = value;
                if (value && GroupIndex != 0 && Manager != null)
                {
                    foreach (BarItem l_Item in Manager.Items)
                    {
                        BarCheckItem l_Other = l_Item as BarCheckItem;
                        if (l_Other != null && l_Other != this && l_Other.GroupIndex == GroupIndex)
                            l_Other.Checked = false;
                    }
                }
                OnItemChanged();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this));
            }
        }

        internal override void PerformClick()
        {
            if (!(m_Checked && GroupIndex != 0 && !AllowAllUp))
                Checked = !m_Checked;
            base.PerformClick();
        }

        internal override void UpdateView(ToolStripItem a_View, BarItemLink a_Link)
        {
            base.UpdateView(a_View, a_Link);
            if (a_View is ToolStripMenuItem)
                ((ToolStripMenuItem)a_View).Checked = m_Checked;
            else if (a_View is ToolStripButton)
                ((ToolStripButton)a_View).Checked = m_Checked;
        }
    }

    /// <summary>An item that opens a list of further items.</summary>
    public class BarCustomContainerItem : BarItem
    {
        internal override ToolStripItem CreateView(BarItemLink a_Link, bool a_InMenu, bool a_InStatusBar)
        {
            ToolStripDropDownItem l_View = a_InMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            FillDropDown(l_View.DropDownItems);
            l_View.DropDownOpening += (s, e) =>
            {
                RaiseItemPress();
                OnOpening(l_View.DropDownItems);
            };
            return l_View;
        }

        /// <summary>The first content of a view's drop-down.</summary>
        internal virtual void FillDropDown(ToolStripItemCollection a_Items) { }

        /// <summary>Brings a drop-down up to date just before it opens.</summary>
        internal virtual void OnOpening(ToolStripItemCollection a_Items) { }

        /// <summary>An empty entry that lets an empty list open.</summary>
        internal static void AddPlaceholder(ToolStripItemCollection a_Items)
        {
            if (a_Items.Count == 0)
                a_Items.Add(new ToolStripMenuItem() { Available = false });
        }
    }

    /// <summary>A sub-menu holding links to other items.</summary>
    public class BarSubItem : BarCustomContainerItem
    {
        public BarSubItem()
        {
            ItemLinks = new BarItemLinkCollection();
            LinksPersistInfo = new LinksInfo(ItemLinks);
            ItemLinks.Changed += (s, e) => RebuildViews();
        }

        public LinksInfo LinksPersistInfo { get; }
        public BarItemLinkCollection ItemLinks { get; }

        public BarItemLink AddItem(BarItem a_Item)
        {
            if (a_Item.Manager == null)
                a_Item.Manager = Manager;
            return ItemLinks.Add(a_Item);
        }
        public void RemoveLink(BarItemLink a_Link) { ItemLinks.Remove(a_Link); }

        internal override void FillDropDown(ToolStripItemCollection a_Items)
        {
            ItemLinks.Fill(a_Items, true, false);
            AddPlaceholder(a_Items);
        }

        private void RebuildViews()
        {
            foreach (BarItemLink l_Link in m_Links.ToArray())
                foreach (ToolStripItem l_View in l_Link.m_Views.ToArray())
                {
                    ToolStripDropDownItem l_DropDown = (ToolStripDropDownItem)l_View;
                    BarItemLinkCollection.Clear(l_DropDown.DropDownItems);
                    FillDropDown(l_DropDown.DropDownItems);
                }
        }
    }

    /// <summary>A list of the MDI child windows of the manager's form; choosing one activates it.</summary>
    public class BarMdiChildrenListItem : BarCustomContainerItem
    {
        public event EventHandler GetItemData;

        internal override void FillDropDown(ToolStripItemCollection a_Items) { AddPlaceholder(a_Items); }

        internal override void OnOpening(ToolStripItemCollection a_Items)
        {
            GetItemData?.Invoke(this, EventArgs.Empty);
            BarItemLinkCollection.Clear(a_Items);
            Form l_Form = Manager == null ? null : Manager.Form as Form;
            if (l_Form != null && l_Form.IsMdiContainer)
            {
                foreach (Form l_Child in l_Form.MdiChildren)
                {
                    Form l_Target = l_Child;
                    ToolStripMenuItem l_Entry = new ToolStripMenuItem(l_Child.Text);
                    l_Entry.Checked = l_Child == l_Form.ActiveMdiChild;
                    l_Entry.Click += (s, e) => l_Target.Activate();
                    a_Items.Add(l_Entry);
                }
            }
            AddPlaceholder(a_Items);
        }
    }

    /// <summary>A list of the manager's toolbars with check marks that show or hide them.</summary>
    public class BarToolbarsListItem : BarCustomContainerItem
    {
        internal override void FillDropDown(ToolStripItemCollection a_Items) { AddPlaceholder(a_Items); }

        internal override void OnOpening(ToolStripItemCollection a_Items)
        {
            BarItemLinkCollection.Clear(a_Items);
            if (Manager != null)
            {
                foreach (Bar l_Bar in Manager.Bars)
                {
                    if (l_Bar == Manager.MainMenu || l_Bar == Manager.StatusBar)
                        continue;
                    Bar l_Target = l_Bar;
                    ToolStripMenuItem l_Entry = new ToolStripMenuItem(l_Bar.Text);
                    l_Entry.Checked = l_Bar.Visible;
                    l_Entry.Click += (s, e) => l_Target.Visible = !l_Target.Visible;
                    a_Items.Add(l_Entry);
                }
            }
            AddPlaceholder(a_Items);
        }
    }

    /// <summary>A text (and image) in a bar, mostly a status bar panel.</summary>
    public class BarStaticItem : BarItem
    {
        private StringAlignment m_TextAlignment = StringAlignment.Near;
        private BarStaticItemSize m_AutoSize = BarStaticItemSize.Content;

        public StringAlignment TextAlignment { get { return m_TextAlignment; } set { m_TextAlignment = value; OnItemChanged(); } }
        public BarStaticItemSize AutoSize { get { return m_AutoSize; } set { m_AutoSize = value; OnItemChanged(); } }
        public int RightIndent { get; set; }

        internal override ToolStripItem CreateView(BarItemLink a_Link, bool a_InMenu, bool a_InStatusBar)
        {
            return new ToolStripStatusLabel();
        }

        internal override void UpdateView(ToolStripItem a_View, BarItemLink a_Link)
        {
            base.UpdateView(a_View, a_Link);
            ToolStripStatusLabel l_Label = (ToolStripStatusLabel)a_View;
            l_Label.TextAlign = m_TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter :
                m_TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            l_Label.Spring = m_AutoSize == BarStaticItemSize.Spring;
            int l_Width = a_Link.UserWidth > 0 ? a_Link.UserWidth : SetWidth;
            l_Label.AutoSize = m_AutoSize != BarStaticItemSize.None || l_Width <= 0;
            if (!l_Label.AutoSize)
                l_Label.Width = l_Width;
            l_Label.BorderSides = Border == BorderStyles.NoBorder ? ToolStripStatusLabelBorderSides.None : ToolStripStatusLabelBorderSides.All;
        }
    }

    /// <summary>An editor (made from a repository item) inside a bar.</summary>
    public class BarEditItem : BarItem
    {
        private object m_EditValue;
        private RepositoryItem m_Edit;

        public event EventHandler EditValueChanged;

        /// <summary>
        /// AutoFillWidth is only stored in this stub; in DevExpress it stretches the editor over
        /// the free width of its bar.
        /// </summary>
        public bool AutoFillWidth { get; set; }

        /// <summary>The editor settings; views made afterwards use them.</summary>
        public RepositoryItem Edit { get { return m_Edit; } set { m_Edit = value; } }

        public object EditValue
        {
            get { return m_EditValue; }
            set
            {
                if (Equals(m_EditValue, value))
                    return;
                m_EditValue = value;
                OnItemChanged();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Refresh() { OnItemChanged(); }

        internal override ToolStripItem CreateView(BarItemLink a_Link, bool a_InMenu, bool a_InStatusBar)
        {
            ToolStripControlHost l_Host = new ToolStripControlHost(CreateEditor());
            l_Host.AutoSize = false;
            // Mono's host disposes its editor even from the finalizer, off the UI thread and after the display is
            // gone: a host is disposed with its bar or when its links are rebuilt, and never finalized.
            GC.SuppressFinalize(l_Host);
            return l_Host;
        }

        private Control CreateEditor()
        {
            if (m_Edit == null)
                return new TextBox();
            BaseEdit l_Editor = m_Edit.CreateEditor();
            l_Editor.EditValueChanged += (s, e) => EditValue = l_Editor.EditValue;
            return l_Editor;
        }

        internal override void UpdateView(ToolStripItem a_View, BarItemLink a_Link)
        {
            ToolStripControlHost l_Host = (ToolStripControlHost)a_View;
            a_View.Enabled = Enabled;
            a_View.Available = a_Link.Visible && Visibility == BarItemVisibility.Always;
            a_View.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            int l_Width = a_Link.UserWidth > 0 ? a_Link.UserWidth : SetWidth;
            l_Host.Width = l_Width > 0 ? l_Width : 100;
            Control l_Editor = l_Host.Control;
            BaseEdit l_Edit = l_Editor as BaseEdit;
            if (l_Edit != null)
            {
                if (!Equals(l_Edit.EditValue, m_EditValue))
                    l_Edit.EditValue = m_EditValue;
            }
            else
                l_Editor.Text = m_EditValue == null ? "" : m_EditValue.ToString();
        }
    }
}
