// Stands in for DevExpress.XtraTreeList.Nodes (DevExpress TreeList nodes): a node holds its cell values
// (by column AbsoluteIndex), Tag, images, expanded state and child nodes; the stand-in TreeList shows them.
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>
    /// A node keeps its cell values in an array indexed by column AbsoluteIndex. The array grows
    /// when a value is written past its end, and reading an index it does not hold gives null.
    /// Every change is reported to the owning tree through NodeChanged, and setting a value also
    /// writes it back through the tree before that report. The child collection is created on first
    /// read, and a node marked pending loads its virtual children from the tree at that moment, so
    /// even reading HasChildren triggers the load. Node collections tell the tree about each
    /// removal: Remove and Clear also remove the node's data record, while DropNodes only detaches
    /// the nodes so the tree can build them again.
    /// </summary>
    public class TreeListNode
    {
        private readonly TreeListNodes m_Owner;
        private TreeListNodes m_Nodes;
        private object[] m_Values = new object[0];
        private bool m_Expanded;

        public TreeListNode(int a_Id, TreeListNodes a_Owner)
        {
            Id = a_Id;
            m_Owner = a_Owner;
        }

        public int Id { get; }
        internal TreeListNodes Owner { get { return m_Owner; } }
        public TreeList TreeList { get { return m_Owner != null ? m_Owner.TreeList : null; } }
        public TreeListNode ParentNode { get { return m_Owner != null ? m_Owner.ParentNode : null; } }
        internal int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }
        public int ImageIndex { get; set; } = -1;
        public int StateImageIndex { get; set; } = -1;

        /// <summary>Data object of a bound or virtual node (the list item or the virtual object).</summary>
        internal object DataRecord { get; set; }
        /// <summary>Virtual nodes load their children on first need.</summary>
        internal bool ChildrenPending { get; set; }

        public object Tag { get; set; }

        public TreeListNodes Nodes
        {
            get
            {
                if (m_Nodes == null)
                    m_Nodes = new TreeListNodes(TreeList, this);
                if (ChildrenPending)
                {
                    ChildrenPending = false;
                    TreeList?.LoadVirtualChildren(this);
                }
                return m_Nodes;
            }
        }

        public bool HasChildren { get { return Nodes.Count > 0; } }

        public bool Expanded
        {
            get { return m_Expanded; }
            set
            {
                if (m_Expanded == value)
                    return;
                m_Expanded = value;
                Changed(NodeChangeTypeEnum.Expanded);
            }
        }

        public TreeListNode NextNode
        {
            get
            {
                int l_Index = m_Owner == null ? -1 : m_Owner.IndexOf(this);
                return l_Index >= 0 && l_Index + 1 < m_Owner.Count ? m_Owner[l_Index + 1] : null;
            }
        }

        public TreeListNode PrevNode
        {
            get
            {
                int l_Index = m_Owner == null ? -1 : m_Owner.IndexOf(this);
                return l_Index > 0 ? m_Owner[l_Index - 1] : null;
            }
        }

        public object GetValue(int a_ColumnIndex)
        {
            return a_ColumnIndex >= 0 && a_ColumnIndex < m_Values.Length ? m_Values[a_ColumnIndex] : null;
        }

        internal object GetValue(TreeListColumn a_Column)
        {
            return a_Column == null ? null : GetValue(a_Column.AbsoluteIndex);
        }

        public void SetValue(int a_ColumnIndex, object a_Value)
        {
            if (a_ColumnIndex < 0)
                return;
            SetValueCore(a_ColumnIndex, a_Value);
            TreeList?.WriteBack(this, a_ColumnIndex, a_Value);
            Changed(NodeChangeTypeEnum.Values);
        }

        internal void SetValue(TreeListColumn a_Column, object a_Value)
        {
            if (a_Column != null)
                SetValue(a_Column.AbsoluteIndex, a_Value);
        }

        internal void SetValueCore(int a_ColumnIndex, object a_Value)
        {
            if (a_ColumnIndex >= m_Values.Length)
                Array.Resize(ref m_Values, a_ColumnIndex + 1);
            m_Values[a_ColumnIndex] = a_Value;
        }

        /// <summary>The node's values in column (AbsoluteIndex) order.</summary>
        internal object[] GetValues()
        {
            return (object[])m_Values.Clone();
        }

        public string GetDisplayText(int a_ColumnIndex)
        {
            TreeList l_TreeList = TreeList;
            TreeListColumn l_Column = null;
            if (l_TreeList != null)
                foreach (TreeListColumn l_Each in l_TreeList.Columns)
                    if (l_Each.AbsoluteIndex == a_ColumnIndex)
                        l_Column = l_Each;
            object l_Value = GetValue(a_ColumnIndex);
            return l_Column != null ? l_Column.GetDisplayText(l_Value) : Convert.ToString(l_Value);
        }

        internal void ExpandAll()
        {
            Expanded = true;
            foreach (TreeListNode l_Child in Nodes)
                l_Child.ExpandAll();
        }

        /// <summary>Tells the tree that the node changed, so it lays out and redraws.</summary>
        public void Changed(NodeChangeTypeEnum a_ChangeType)
        {
            TreeList?.NodeChanged(this, a_ChangeType);
        }
    }

    public class TreeListNodes : IEnumerable
    {
        private readonly List<TreeListNode> m_List = new List<TreeListNode>();

        public TreeListNodes(TreeList a_TreeList, TreeListNode a_ParentNode)
        {
            TreeList = a_TreeList;
            ParentNode = a_ParentNode;
        }

        public TreeList TreeList { get; }
        public TreeListNode ParentNode { get; }
        public int Count { get { return m_List.Count; } }
        public TreeListNode this[int a_Index] { get { return m_List[a_Index]; } }
        public TreeListNode FirstNode { get { return m_List.Count > 0 ? m_List[0] : null; } }
        public TreeListNode LastNode { get { return m_List.Count > 0 ? m_List[m_List.Count - 1] : null; } }

        public int IndexOf(TreeListNode a_Node) { return m_List.IndexOf(a_Node); }

        public void Remove(TreeListNode a_Node)
        {
            if (!m_List.Remove(a_Node))
                return;
            TreeList?.NodeRemoved(a_Node);
            TreeList?.RemoveRecord(a_Node);
        }

        /// <summary>As Remove for every node: bound nodes take their items out of the bound list.</summary>
        public void Clear()
        {
            TreeListNode[] l_Removed = m_List.ToArray();
            DropNodes();
            foreach (TreeListNode l_Node in l_Removed)
                TreeList?.RemoveRecord(l_Node);
        }

        /// <summary>Drops the nodes only, as the tree does when it builds them again from its list.</summary>
        internal void DropNodes()
        {
            TreeListNode[] l_Removed = m_List.ToArray();
            m_List.Clear();
            foreach (TreeListNode l_Node in l_Removed)
                TreeList?.NodeRemoved(l_Node);
        }

        internal void AddNode(TreeListNode a_Node) { m_List.Add(a_Node); }

        internal void Move(TreeListNode a_Node, int a_Index)
        {
            if (!m_List.Remove(a_Node))
                return;
            m_List.Insert(Math.Max(0, Math.Min(a_Index, m_List.Count)), a_Node);
        }

        internal void Sort(Comparison<TreeListNode> a_Comparison)
        {
            // Stable: equal values keep their order.
            List<TreeListNode> l_Copy = new List<TreeListNode>(m_List);
            m_List.Sort((a, b) =>
            {
                int l_Result = a_Comparison(a, b);
                return l_Result != 0 ? l_Result : l_Copy.IndexOf(a).CompareTo(l_Copy.IndexOf(b));
            });
        }

        public IEnumerator GetEnumerator() { return m_List.GetEnumerator(); }
    }
}
