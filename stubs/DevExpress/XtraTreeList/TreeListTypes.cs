// Stands in for the DevExpress.XtraTreeList option, appearance, hit-info and event types (DevExpress TreeList):
// plain holders read by the stand-in TreeList (TreeList.cs) when it lays out, draws and raises its events.
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Holds the option sets, named appearances, hit-test results, event arguments and delegates
    /// that a TreeList reads and raises, plus the unbound column type. Option properties only store
    /// values, starting from the defaults set here. Each appearance property fetches its object
    /// from the base collection by its own name. The virtual-tree info objects carry a data object
    /// in and take the answer back: a handler fills CellData with the cell value, or Children with
    /// the child data objects. CustomDrawNodeCellEventArgs lets a handler replace CellText and set
    /// Handled, and reads its Graphics from the cache.
    /// </summary>
    public enum LineStyle { None, Percent50, Solid }
    public enum NodeChangeTypeEnum { Tag, NodeHeight, Expanded, Values }
    public enum TreeListState { Regular, NodeDragging }
    public enum HitInfoType { None, Empty, Column, Button, SelectImage, Cell }

    public class TreeListAppearanceCollection : BaseAppearanceCollection
    {
        public AppearanceObject Empty { get { return Get("Empty"); } }
        public AppearanceObject EvenRow { get { return Get("EvenRow"); } }
        public AppearanceObject FocusedCell { get { return Get("FocusedCell"); } }
        public AppearanceObject FocusedRow { get { return Get("FocusedRow"); } }
        public AppearanceObject FooterPanel { get { return Get("FooterPanel"); } }
        public AppearanceObject GroupButton { get { return Get("GroupButton"); } }
        public AppearanceObject GroupFooter { get { return Get("GroupFooter"); } }
        public AppearanceObject HeaderPanel { get { return Get("HeaderPanel"); } }
        public AppearanceObject HideSelectionRow { get { return Get("HideSelectionRow"); } }
        public AppearanceObject HorzLine { get { return Get("HorzLine"); } }
        public AppearanceObject OddRow { get { return Get("OddRow"); } }
        public AppearanceObject Preview { get { return Get("Preview"); } }
        public AppearanceObject Row { get { return Get("Row"); } }
        public AppearanceObject SelectedRow { get { return Get("SelectedRow"); } }
        public AppearanceObject TreeLine { get { return Get("TreeLine"); } }
        public AppearanceObject VertLine { get { return Get("VertLine"); } }
    }

    public class TreeListOptionsView
    {
        public bool AutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowColumns { get; set; } = true;
        public bool ShowFocusedFrame { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowIndentAsRowStyle { get; set; }
        public bool ShowIndicator { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
    }

    public class TreeListOptionsBehavior
    {
        public bool AllowExpandOnDblClick { get; set; } = true;
        public bool AutoChangeParent { get; set; } = true;
        public bool AutoFocusNewNode { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public bool DragNodes { get; set; }
        public bool Editable { get; set; } = true;
        public bool ExpandNodeOnDrag { get; set; } = true;
        public bool MoveOnEdit { get; set; } = true;
        public bool ResizeNodes { get; set; } = true;
        public bool UseTabKey { get; set; }
    }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool InvertSelection { get; set; }
        public bool MultiSelect { get; set; }
        public bool UseIndicatorForSelection { get; set; }
    }

    /// <summary>What lies under a point of the tree.</summary>
    public class TreeListHitInfo
    {
        internal TreeListHitInfo(HitInfoType a_Type, TreeListNode a_Node, TreeListColumn a_Column)
        {
            HitInfoType = a_Type;
            Node = a_Node;
            Column = a_Column;
        }

        public HitInfoType HitInfoType { get; }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode a_Node) { Node = a_Node; }
        public TreeListNode Node { get; }
    }

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode a_OldNode, TreeListNode a_Node) : base(a_Node) { OldNode = a_OldNode; }
        public TreeListNode OldNode { get; }
    }

    public class GetStateImageEventArgs : NodeEventArgs
    {
        public GetStateImageEventArgs(TreeListNode a_Node, int a_ImageIndex) : base(a_Node) { NodeImageIndex = a_ImageIndex; }
        public int NodeImageIndex { get; set; }
    }

    public class CellValueChangedEventArgs : NodeEventArgs
    {
        public CellValueChangedEventArgs(TreeListNode a_Node, TreeListColumn a_Column, object a_Value) : base(a_Node)
        {
            Column = a_Column;
            Value = a_Value;
        }
        public TreeListColumn Column { get; }
        public object Value { get; }
    }

    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        public CustomDrawNodeCellEventArgs(GraphicsCache a_Cache, Rectangle a_Bounds, AppearanceObject a_Appearance,
            TreeListNode a_Node, TreeListColumn a_Column, string a_CellText)
        {
            Cache = a_Cache;
            Bounds = a_Bounds;
            Appearance = a_Appearance;
            Node = a_Node;
            Column = a_Column;
            CellText = a_CellText;
        }
        public GraphicsCache Cache { get; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public string CellText { get; set; }
        public bool Handled { get; set; }
    }

    /// <summary>Virtual mode: asks for the cell value of a data object (Node) in a column.</summary>
    public class VirtualTreeGetCellValueInfo
    {
        public VirtualTreeGetCellValueInfo(object a_Node, TreeListColumn a_Column) { Node = a_Node; Column = a_Column; }
        public object Node { get; }
        public TreeListColumn Column { get; }
        public object CellData { get; set; }
    }

    /// <summary>Virtual mode: asks for the child data objects of a data object (Node).</summary>
    public class VirtualTreeGetChildNodesInfo
    {
        public VirtualTreeGetChildNodesInfo(object a_Node) { Node = a_Node; }
        public object Node { get; }
        public System.Collections.IEnumerable Children { get; set; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
    public delegate void VirtualTreeGetCellValueEventHandler(object sender, VirtualTreeGetCellValueInfo e);
    public delegate void VirtualTreeGetChildNodesEventHandler(object sender, VirtualTreeGetChildNodesInfo e);
}

namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType { Bound, Integer, String, Boolean }
}
