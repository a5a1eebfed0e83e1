// Stands in for DevExpress.XtraTreeList.Blending (alpha-blended TreeList look): holds the tree and the
// alpha values per element; the stand-in applies them to the tree's appearances' back colours.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraTreeList.Blending
{
    public class TreeListAlphaStyles
    {
        private readonly Dictionary<string, int> m_Values = new Dictionary<string, int>();

        internal XtraTreeListBlending Owner { get; set; }

        public void AddReplace(string a_Element, int a_Alpha)
        {
            m_Values[a_Element] = a_Alpha;
            Owner?.Apply();
        }

        internal IEnumerable<KeyValuePair<string, int>> Values { get { return m_Values; } }
    }

    public class XtraTreeListBlending : Component
    {
        private TreeList m_TreeList;

        public XtraTreeListBlending()
        {
            AlphaStyles.Owner = this;
        }

        public TreeListAlphaStyles AlphaStyles { get; } = new TreeListAlphaStyles();

        public TreeList TreeListControl
        {
            get { return m_TreeList; }
            set { m_TreeList = value; Apply(); }
        }

        /// <summary>Sets the alpha of each named appearance's back colour that has one.</summary>
        internal void Apply()
        {
            if (m_TreeList == null)
                return;
            foreach (KeyValuePair<string, int> l_Value in AlphaStyles.Values)
            {
                System.Reflection.PropertyInfo l_Property = typeof(TreeListAppearanceCollection).GetProperty(l_Value.Key);
                AppearanceObject l_Appearance = l_Property?.GetValue(m_TreeList.Appearance, null) as AppearanceObject;
                if (l_Appearance != null && !l_Appearance.BackColor.IsEmpty)
                    l_Appearance.BackColor = Color.FromArgb(System.Math.Max(0, System.Math.Min(255, l_Value.Value)), l_Appearance.BackColor);
            }
            m_TreeList.Invalidate();
        }
    }
}
