// Stands in for DevExpress.XtraTreeList.Columns (DevExpress TreeList columns): a column's caption, field,
// width, order, format, editor and options, held for the stand-in TreeList that lays out and draws them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Data;

namespace DevExpress.XtraTreeList.Columns
{
    /// <summary>
    /// Columns keep their caption, field name, width, visible position, sort order, format, editor
    /// and options. Changing the caption, width or visible index asks the owning TreeList to lay
    /// out again, and changing the sort order asks it to sort again. When a column is added to the
    /// collection, the collection sets its owner and, if it has no AbsoluteIndex yet, gives it its
    /// place in the list; nodes look up their cell values by that index. Removing a column
    /// renumbers every remaining column from zero. Making a column visible puts it after the
    /// highest visible index among the owner's columns.
    /// </summary>
    public enum FixedStyle { None, Left, Right }

    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class TreeListColumn : Component
    {
        private int m_VisibleIndex = -1;
        private int m_Width = 75;
        private string m_Caption = "";
        private SortOrder m_SortOrder = SortOrder.None;

        public TreeListColumn()
        {
            AppearanceCell.OwnerInitializing = AppearanceHeader.OwnerInitializing = () => TreeList != null && TreeList.Initializing;
        }

        internal TreeList TreeList { get; set; }

        public string Name { get; set; } = "";
        public string FieldName { get; set; } = "";
        public int AbsoluteIndex { get; set; } = -1;
        public FormatInfo Format { get; } = new FormatInfo();
        public RepositoryItem ColumnEdit { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public FixedStyle Fixed { get; set; }
        public bool AllowIncrementalSearch { get; set; } = true;
        public int MinWidth { get; set; } = 20;
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();

        public string Caption
        {
            get { return m_Caption; }
            set { m_Caption = value ?? ""; Changed(); }
        }

        public int Width
        {
            get { return m_Width; }
            set { m_Width = Math.Max(value, MinWidth); Changed(); }
        }

        /// <summary>Position among the shown columns; -1 hides the column.</summary>
        public int VisibleIndex
        {
            get { return m_VisibleIndex; }
            set { m_VisibleIndex = value < 0 ? -1 : value; Changed(); }
        }

        public bool Visible
        {
            get { return m_VisibleIndex >= 0; }
            set
            {
                if (value == Visible)
                    return;
                if (!value)
                    VisibleIndex = -1;
                else
                {
                    int l_Next = 0;
                    if (TreeList != null)
                        foreach (TreeListColumn l_Column in TreeList.Columns)
                            if (l_Column.m_VisibleIndex >= l_Next)
                                l_Next = l_Column.m_VisibleIndex + 1;
                    VisibleIndex = l_Next;
                }
            }
        }

        public SortOrder SortOrder
        {
            get { return m_SortOrder; }
            set { m_SortOrder = value; TreeList?.SortChanged(this); }
        }

        /// <summary>Clears the sort order without resorting (another column takes over the sort).</summary>
        internal SortOrder SortOrderNoSort { set { m_SortOrder = value; } }

        /// <summary>The text a node shows in this column.</summary>
        internal string GetDisplayText(object a_Value)
        {
            if (ColumnEdit != null && !(a_Value is bool))
                return ColumnEdit.GetDisplayText(a_Value);
            return Format.GetDisplayText(a_Value);
        }

        private void Changed()
        {
            TreeList?.LayoutChanged();
        }

        public override string ToString() { return string.IsNullOrEmpty(m_Caption) ? FieldName : m_Caption; }
    }

    public class TreeListColumnCollection : IEnumerable
    {
        private readonly List<TreeListColumn> m_List = new List<TreeListColumn>();
        private readonly TreeList m_TreeList;

        internal TreeListColumnCollection(TreeList a_TreeList)
        {
            m_TreeList = a_TreeList;
        }

        public int Count { get { return m_List.Count; } }
        public TreeListColumn this[int a_Index] { get { return m_List[a_Index]; } }

        internal TreeListColumn ByFieldName(string a_FieldName)
        {
            return m_List.Find(c => string.Equals(c.FieldName, a_FieldName, StringComparison.OrdinalIgnoreCase));
        }

        public TreeListColumn Add()
        {
            TreeListColumn l_Column = new TreeListColumn();
            Add(l_Column);
            return l_Column;
        }

        public void Add(TreeListColumn a_Column)
        {
            if (a_Column.AbsoluteIndex < 0)
                a_Column.AbsoluteIndex = m_List.Count;
            a_Column.TreeList = m_TreeList;
            m_List.Add(a_Column);
            m_TreeList.LayoutChanged();
        }

        public void AddRange(TreeListColumn[] a_Columns)
        {
            foreach (TreeListColumn l_Column in a_Columns)
                Add(l_Column);
        }

        public TreeListColumn ColumnByName(string a_Name)
        {
            return m_List.Find(c => c.Name == a_Name);
        }

        public void RemoveAt(int a_Index)
        {
            m_List[a_Index].TreeList = null;
            m_List.RemoveAt(a_Index);
            for (int i = 0; i < m_List.Count; i++)
                m_List[i].AbsoluteIndex = i;
            m_TreeList.LayoutChanged();
        }

        public IEnumerator GetEnumerator() { return m_List.GetEnumerator(); }
    }
}
