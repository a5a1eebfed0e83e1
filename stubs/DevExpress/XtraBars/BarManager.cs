// Stands in for DevExpress.XtraBars.BarManager and its bars, dock controls and popup menus: the bars
// become a MenuStrip, ToolStrips and a StatusStrip in the dock controls of the form.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom }

    [Flags]
    public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, All = 31 }

    /// <summary>
    /// These options are only stored and nothing here reads them, so UseWholeRow, MultiLine,
    /// DrawSizeGrip, Hidden and the rest change nothing. DevExpress applies them to the bar's
    /// layout, drawing and customization.
    /// </summary>
    public class BarOptions
    {
        public bool UseWholeRow { get; set; }
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool MultiLine { get; set; }
        public bool RotateWhenVertical { get; set; } = true;
        public bool DisableCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool DrawSizeGrip { get; set; }
        public bool Hidden { get; set; }
    }

    /// <summary>A menu bar, toolbar or status bar of a manager.</summary>
    public class Bar
    {
        private bool m_Visible = true;
        internal ToolStrip m_Strip;

        public Bar()
        {
            ItemLinks = new BarItemLinkCollection();
            LinksPersistInfo = new LinksInfo(ItemLinks);
            ItemLinks.Changed += (s, e) => Rebuild();
        }

        public BarManager Manager { get; internal set; }
        public string BarName { get; set; } = "";
        public string Text { get; set; } = "";
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public Point FloatLocation { get; set; }
        public int Offset { get; set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LinksInfo LinksPersistInfo { get; }
        public BarItemLinkCollection ItemLinks { get; }

        public bool Visible
        {
            get { return m_Visible; }
            set
            {
                m_Visible = value;
                if (m_Strip != null)
                {
                    m_Strip.Visible = value;
                    Manager?.SizeDockControl(m_Strip.Parent as BarDockControl);
                }
            }
        }

        internal bool IsMainMenu { get { return Manager != null && Manager.MainMenu == this; } }
        internal bool IsStatusBar { get { return Manager != null && Manager.StatusBar == this; } }

        /// <summary>A new strip showing the bar's links.</summary>
        internal ToolStrip CreateStrip()
        {
            ToolStrip l_Strip = IsMainMenu ? new MenuStrip() : IsStatusBar ? new StatusStrip() : new ToolStrip();
            l_Strip.Text = Text;
            l_Strip.GripStyle = ToolStripGripStyle.Hidden;
            if (DockStyle == BarDockStyle.Left || DockStyle == BarDockStyle.Right)
                l_Strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            Appearance.ApplyTo(l_Strip);
            l_Strip.Visible = m_Visible;
            m_Strip = l_Strip;
            ItemLinks.Fill(l_Strip.Items, IsMainMenu, IsStatusBar);
            return l_Strip;
        }

        private void Rebuild()
        {
            if (m_Strip == null)
                return;
            m_Strip.SuspendLayout();
            BarItemLinkCollection.Clear(m_Strip.Items);
            ItemLinks.Fill(m_Strip.Items, IsMainMenu, IsStatusBar);
            m_Strip.ResumeLayout();
        }
    }

    public class Bars : CollectionBase
    {
        private readonly BarManager m_Manager;

        internal Bars(BarManager a_Manager) { m_Manager = a_Manager; }

        public void AddRange(Bar[] a_Bars)
        {
            foreach (Bar l_Bar in a_Bars)
            {
                l_Bar.Manager = m_Manager;
                List.Add(l_Bar);
            }
        }
    }

    public class BarItems : CollectionBase
    {
        private readonly BarManager m_Manager;

        internal BarItems(BarManager a_Manager) { m_Manager = a_Manager; }

        /// <summary>The item of that name, or null.</summary>
        public BarItem this[string a_Name]
        {
            get
            {
                foreach (BarItem l_Item in List)
                    if (l_Item.Name == a_Name)
                        return l_Item;
                return null;
            }
        }

        internal int Add(BarItem a_Item)
        {
            a_Item.Manager = m_Manager;
            return List.Add(a_Item);
        }

        public void AddRange(BarItem[] a_Items)
        {
            foreach (BarItem l_Item in a_Items)
                Add(l_Item);
        }
    }

    /// <summary>The strip area along one side of the form that holds the bars docked there.</summary>
    public class BarDockControl : Panel
    {
        public BarManager Manager { get; set; }
    }

    public class BarDockControls : CollectionBase
    {
        private static readonly DockStyle[] s_Sides = { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };
        private readonly BarManager m_Manager;

        internal BarDockControls(BarManager a_Manager) { m_Manager = a_Manager; }

        /// <summary>Adds a dock control; the designer adds them top, bottom, left, right.</summary>
        public int Add(BarDockControl a_Control)
        {
            a_Control.Manager = m_Manager;
            if (a_Control.Dock == DockStyle.None && Count < s_Sides.Length)
                a_Control.Dock = s_Sides[Count];
            if (a_Control.Dock == DockStyle.Top || a_Control.Dock == DockStyle.Bottom)
                a_Control.Height = 0;
            else
                a_Control.Width = 0;
            return List.Add(a_Control);
        }

        internal BarDockControl Find(DockStyle a_Side)
        {
            foreach (BarDockControl l_Control in List)
                if (l_Control.Dock == a_Side)
                    return l_Control;
            return null;
        }
    }

    /// <summary>Holds the bars and items of a form and shows the bars as strips once initialised.</summary>
    public class BarManager : DevExpress.XtraEditors.Container.ComponentEditorContainer, ISupportInitialize
    {
        private int m_InitCount;
        private Control m_Form;

        public BarManager()
        {
            Bars = new Bars(this);
            Items = new BarItems(this);
            DockControls = new BarDockControls(this);
        }

        public BarManager(IContainer a_Container) : this() { a_Container?.Add(this); }

        public Bars Bars { get; }
        public BarItems Items { get; }
        public BarDockControls DockControls { get; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public object Images { get; set; }
        public int MaxItemId { get; set; }
        public bool ShowFullMenus { get; set; }
        /// <summary>
        /// These three flags are only stored. The stub offers no customization and no dragging of
        /// bars, so setting them has no effect.
        /// </summary>
        public bool AllowCustomization { get; set; } = true;
        public bool AllowMoveBarOnToolbar { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;

        public Control Form
        {
            get { return m_Form; }
            set
            {
                m_Form = value;
                if (m_InitCount == 0)
                    Build();
            }
        }

        public void BeginInit() { m_InitCount++; }

        public void EndInit()
        {
            if (--m_InitCount <= 0)
            {
                m_InitCount = 0;
                Build();
            }
        }

        /// <summary>Makes a strip for each bar and puts it into the dock control of its side.</summary>
        private void Build()
        {
            if (m_Form == null)
                return;
            foreach (BarDockControl l_Control in DockControls)
                foreach (Control l_Strip in new ArrayList(l_Control.Controls))
                    if (l_Strip is ToolStrip)
                    {
                        BarItemLinkCollection.Clear(((ToolStrip)l_Strip).Items);
                        l_Strip.Dispose();
                    }
            List<Bar> l_Bars = new List<Bar>();
            foreach (Bar l_Bar in Bars)
                l_Bars.Add(l_Bar);
            // Within a side, the highest row is docked first, so row 0 ends up outermost.
            l_Bars.Sort((a, b) => a.DockRow != b.DockRow ? b.DockRow.CompareTo(a.DockRow) : b.DockCol.CompareTo(a.DockCol));
            // Each strip docks across the whole side, so bars that share a DockRow still get a row
            // each here. DevExpress places bars of the same row side by side, ordered by DockCol.
            foreach (Bar l_Bar in l_Bars)
            {
                BarDockControl l_Control = GetDockControl(l_Bar.DockStyle);
                ToolStrip l_Strip = l_Bar.CreateStrip();
                l_Strip.Dock = l_Control.Dock;
                l_Strip.SizeChanged += (s, e) => SizeDockControl(l_Control);
                l_Control.Controls.Add(l_Strip);
                if (l_Strip is MenuStrip && m_Form is Form && ((Form)m_Form).MainMenuStrip == null)
                    ((Form)m_Form).MainMenuStrip = (MenuStrip)l_Strip;
            }
            foreach (BarDockControl l_Control in DockControls)
                SizeDockControl(l_Control);
        }

        private BarDockControl GetDockControl(BarDockStyle a_Style)
        {
            // Any style other than Bottom, Left or Right, BarDockStyle.None included, lands in the
            // top dock control here. DevExpress floats a bar whose DockStyle is None at its
            // FloatLocation.
            DockStyle l_Side = a_Style == BarDockStyle.Bottom ? DockStyle.Bottom : a_Style == BarDockStyle.Left ? DockStyle.Left :
                a_Style == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
            BarDockControl l_Control = DockControls.Find(l_Side);
            if (l_Control == null)
            {
                l_Control = new BarDockControl();
                l_Control.Dock = l_Side;
                DockControls.Add(l_Control);
            }
            if (l_Control.Parent == null)
                m_Form.Controls.Add(l_Control);
            return l_Control;
        }

        /// <summary>Fits a dock control to the strips it shows.</summary>
        internal void SizeDockControl(BarDockControl a_Control)
        {
            if (a_Control == null)
                return;
            bool l_Horizontal = a_Control.Dock == DockStyle.Top || a_Control.Dock == DockStyle.Bottom;
            int l_Size = 0;
            foreach (Bar l_Bar in Bars)
                if (l_Bar.m_Strip != null && l_Bar.m_Strip.Parent == a_Control && l_Bar.Visible)
                    l_Size += l_Horizontal ? l_Bar.m_Strip.Height : l_Bar.m_Strip.Width;
            if (l_Horizontal)
                a_Control.Height = l_Size;
            else
                a_Control.Width = l_Size;
            a_Control.Visible = l_Size > 0;
        }
    }

    /// <summary>A context menu of bar item links.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip m_Menu;

        public PopupMenu()
        {
            ItemLinks = new BarItemLinkCollection();
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public PopupMenu(IContainer a_Container) : this() { a_Container?.Add(this); }

        public event EventHandler CloseUp;

        public BarManager Manager { get; set; }
        public string Name { get; set; } = "";
        public LinksInfo LinksPersistInfo { get; }
        public BarItemLinkCollection ItemLinks { get; }

        public void BeginInit() { }
        public void EndInit() { }

        public BarItemLink AddItem(BarItem a_Item)
        {
            if (a_Item.Manager == null)
                a_Item.Manager = Manager;
            return ItemLinks.Add(a_Item);
        }

        public void ClearLinks() { ItemLinks.Clear(); }

        /// <summary>Shows the links as a context menu at a screen point.</summary>
        public void ShowPopup(Point a_ScreenPoint)
        {
            if (m_Menu == null)
            {
                m_Menu = new ContextMenuStrip();
                m_Menu.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            }
            BarItemLinkCollection.Clear(m_Menu.Items);
            ItemLinks.Fill(m_Menu.Items, true, false);
            m_Menu.Show(a_ScreenPoint);
        }

        protected override void Dispose(bool a_Disposing)
        {
            if (a_Disposing && m_Menu != null)
            {
                BarItemLinkCollection.Clear(m_Menu.Items);
                m_Menu.Dispose();
                m_Menu = null;
            }
            base.Dispose(a_Disposing);
        }
    }

    /// <summary>A panel shown as a drop-down; HidePopup closes it.</summary>
    public class PopupControlContainer : Panel
    {
        public void HidePopup()
        {
            ToolStripDropDown l_DropDown = null;
            for (Control l_Parent = Parent; l_Parent != null && l_DropDown == null; l_Parent = l_Parent.Parent)
                l_DropDown = l_Parent as ToolStripDropDown;
            if (l_DropDown != null)
                l_DropDown.Close();
            else
                Hide();
        }
    }
}
