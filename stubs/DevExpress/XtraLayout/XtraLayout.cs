// Stands in for DevExpress.XtraLayout: a LayoutControl laying out its Root group's items as rows of caption and control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int a_Left, int a_Right, int a_Top, int a_Bottom)
        {
            Left = a_Left;
            Right = a_Right;
            Top = a_Top;
            Bottom = a_Bottom;
        }

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}

namespace DevExpress.XtraLayout
{
    public class OptionsView
    {
        public bool AllowHotTrack { get; set; }
    }

    /// <summary>An item or group of a layout.</summary>
    public class BaseLayoutItem : Component
    {
        private string m_Text = "";
        private bool m_TextVisible = true;

        public string Name { get; set; } = "";
        public LayoutControlGroup Parent { get; set; }
        /// <summary>
        /// Location, Size, Padding and Spacing are only stored. Rebuild never reads them and lays
        /// items out as rows in tree order, whereas DevExpress positions and sizes items by them.
        /// </summary>
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Utils.Padding Padding { get; set; }
        public Utils.Padding Spacing { get; set; }
        public bool AllowHide { get; set; } = true;
        public string CustomizationFormText { get; set; } = "";

        public string Text { get { return m_Text; } set { m_Text = value ?? ""; Changed(); } }
        public bool TextVisible { get { return m_TextVisible; } set { m_TextVisible = value; Changed(); } }

        /// <summary>The layout control showing this item.</summary>
        internal virtual LayoutControl Owner { get { return Parent?.Owner; } }

        protected void Changed()
        {
            Owner?.Rebuild();
        }
    }

    /// <summary>An item showing a control with its caption.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        private Control m_Control;

        public Control Control
        {
            get { return m_Control; }
            set
            {
                if (m_Control != null && value != m_Control && m_Control.Parent != null)
                    m_Control.Parent.Controls.Remove(m_Control);
                m_Control = value;
                Changed();
            }
        }
    }

    public class LayoutControlGroup : BaseLayoutItem, ISupportInitialize
    {
        private readonly List<BaseLayoutItem> m_Items = new List<BaseLayoutItem>();
        private LayoutControl m_Owner;

        public bool AllowCustomizeChildren { get; set; } = true;

        internal override LayoutControl Owner { get { return m_Owner ?? base.Owner; } }

        internal void SetOwner(LayoutControl a_Owner) { m_Owner = a_Owner; }

        internal List<BaseLayoutItem> Items { get { return m_Items; } }

        public LayoutControlItem AddItem()
        {
            LayoutControlItem l_Item = new LayoutControlItem();
            l_Item.Parent = this;
            m_Items.Add(l_Item);
            Changed();
            return l_Item;
        }

        public void Remove(BaseLayoutItem a_Item)
        {
            if (m_Items.Remove(a_Item))
                Changed();
        }

        public void Clear()
        {
            m_Items.Clear();
            Changed();
        }

        public void BeginInit() { }
        public void EndInit() { Changed(); }
    }

    /// <summary>Shows the items of Root, one row each: caption at left, control filling the rest.</summary>
    public class LayoutControl : Panel, ISupportInitialize
    {
        private readonly TableLayoutPanel m_Table = new TableLayoutPanel();
        private LayoutControlGroup m_Root;
        private int m_InitCount;

        public LayoutControl()
        {
            m_Table.Dock = DockStyle.Fill;
            m_Table.AutoScroll = true;
            m_Table.ColumnCount = 2;
            m_Table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            m_Table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            Controls.Add(m_Table);
            Root = new LayoutControlGroup();
        }

        /// <summary>
        /// OptionsView and AllowCustomizationMenu are only stored and nothing in the stub reads
        /// them, so it has no hot-tracking and no customization menu.
        /// </summary>
        public OptionsView OptionsView { get; } = new OptionsView();
        public bool AllowCustomizationMenu { get; set; } = true;

        public LayoutControlGroup Root
        {
            get { return m_Root; }
            set
            {
                m_Root?.SetOwner(null);
                m_Root = value;
                m_Root?.SetOwner(this);
                Rebuild();
            }
        }

        /// <summary>Every item and group of the layout (a copy, so items may be removed while it is walked).</summary>
        public List<BaseLayoutItem> Items
        {
            get
            {
                List<BaseLayoutItem> l_Items = new List<BaseLayoutItem>();
                if (m_Root != null)
                    Collect(m_Root, l_Items);
                return l_Items;
            }
        }

        private static void Collect(LayoutControlGroup a_Group, List<BaseLayoutItem> a_Items)
        {
            a_Items.Add(a_Group);
            foreach (BaseLayoutItem l_Item in a_Group.Items)
            {
                if (l_Item is LayoutControlGroup l_Group)
                    Collect(l_Group, a_Items);
                else
                    a_Items.Add(l_Item);
            }
        }

        public void BeginInit() { m_InitCount++; }

        public void EndInit()
        {
            if (m_InitCount > 0)
                m_InitCount--;
            Rebuild();
        }

        /// <summary>Sizes the caption column to the longest caption.</summary>
        public void BestFit()
        {
            // This only asks the table to lay out again. Items are not resized to a best size as
            // in DevExpress; the caption column already sizes itself because it is AutoSize.
            m_Table.PerformLayout();
        }

        /// <summary>Lays the rows out again from Root.</summary>
        internal void Rebuild()
        {
            if (m_InitCount > 0)
                return;
            m_Table.SuspendLayout();
            List<Control> l_Captions = new List<Control>();
            foreach (Control l_Old in m_Table.Controls)
                if (l_Old is Label && l_Old.Tag == this)
                    l_Captions.Add(l_Old);
            m_Table.Controls.Clear();
            foreach (Control l_Old in l_Captions)
                l_Old.Dispose();
            m_Table.RowStyles.Clear();
            int l_Row = 0;
            if (m_Root != null && m_Root.TextVisible && m_Root.Text.Length > 0)
            {
                Label l_Caption = new Label { Tag = this, Text = m_Root.Text, AutoSize = true, Font = new Font(Font, FontStyle.Bold), Margin = new System.Windows.Forms.Padding(3, 6, 3, 3) };
                m_Table.Controls.Add(l_Caption, 0, l_Row);
                m_Table.SetColumnSpan(l_Caption, 2);
                m_Table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                l_Row++;
            }
            // Nested groups get no caption or frame of their own. Only Root's text becomes a
            // heading row, and the controls of groups at any depth form one flat list of rows.
            // DevExpress instead draws each group with its own caption and border.
            foreach (BaseLayoutItem l_Item in Items)
            {
                LayoutControlItem l_ControlItem = l_Item as LayoutControlItem;
                if (l_ControlItem == null || l_ControlItem.Control == null)
                    continue;
                if (l_ControlItem.TextVisible)
                    m_Table.Controls.Add(new Label { Tag = this, Text = l_ControlItem.Text, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new System.Windows.Forms.Padding(3, 6, 3, 3) }, 0, l_Row);
                Control l_Control = l_ControlItem.Control;
                l_Control.Dock = DockStyle.None;
                l_Control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                m_Table.Controls.Add(l_Control, l_ControlItem.TextVisible ? 1 : 0, l_Row);
                if (!l_ControlItem.TextVisible)
                    m_Table.SetColumnSpan(l_Control, 2);
                m_Table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                l_Row++;
            }
            m_Table.RowCount = l_Row + 1;
            m_Table.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            m_Table.ResumeLayout();
        }
    }
}
