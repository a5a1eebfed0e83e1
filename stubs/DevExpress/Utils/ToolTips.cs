// Stands in for DevExpress.Utils tooltips (SuperToolTip, its items, ToolTipController).
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class ToolTipItem
    {
        public string Text { get; set; } = "";
        public int LeftIndent { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem { }

    public class ToolTipSeparatorItem : ToolTipItem { }

    public class ToolTipItemCollection : CollectionBase
    {
        public int Add(ToolTipItem a_Item) { return List.Add(a_Item); }
    }

    /// <summary>A tooltip made of title, text and separator items.</summary>
    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();

        /// <summary>The items as plain text, one line each.</summary>
        public override string ToString()
        {
            StringBuilder l_Text = new StringBuilder();
            foreach (ToolTipItem l_Item in Items)
            {
                if (l_Text.Length > 0)
                    l_Text.AppendLine();
                l_Text.Append(l_Item is ToolTipSeparatorItem ? "" : l_Item.Text);
            }
            return l_Text.ToString();
        }
    }

    /// <summary>Shows super tooltips on controls through a WinForms ToolTip.</summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip m_ToolTip = new ToolTip();

        public ToolTipController() { }
        public ToolTipController(IContainer a_Container) { a_Container?.Add(this); }

        public int AutoPopDelay { get { return m_ToolTip.AutoPopDelay; } set { m_ToolTip.AutoPopDelay = value; } }

        /// <summary>
        /// This stub hands the items to a plain WinForms ToolTip as lines of text, with separators
        /// as empty lines. DevExpress draws a super tooltip with a formatted title and separator
        /// lines.
        /// </summary>
        public void SetSuperTip(Control a_Control, SuperToolTip a_Tip)
        {
            m_ToolTip.SetToolTip(a_Control, a_Tip == null ? null : a_Tip.ToString());
        }

        protected override void Dispose(bool a_Disposing)
        {
            if (a_Disposing)
                m_ToolTip.Dispose();
            base.Dispose(a_Disposing);
        }
    }
}
