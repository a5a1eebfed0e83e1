/*
 * A TreeList whose nodes carry a HeteroData in their Tag, keyed by the constants below, and whose
 * focused node is mirrored into an optional PropertyGridControlDesigner. Focusing a node, through
 * the AfterFocusNode handler or through SelectNode, leads to ShowObject. ShowObject reads the
 * node's type and, for WholeObject nodes, hands the designer the object, name, image index, two
 * back colors and help reference; any other type clears it. Nodes are created as
 * ExtendedTreeListNode so each can carry its own height. RaiseCalcNodeHeight reports that height,
 * and a height change triggers a relayout.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using LibInterfaces;
using LibCore.Data;

namespace LibControls {
  public partial class ObjectBrowserControl : TreeList {
    /// <summary>
    /// Keys into each node's HeteroData. Code that fills the tree must store values under these
    /// same keys, with the types the getters cast to (Color for the back colors, Boolean for the
    /// toolbar flag).
    /// </summary>
    public const string c_keyOBNodeName = "OBNodeName";
    public const string c_keyOBNodeType = "OBNodeType";
    public const string c_keyOBNodeImageIndex = "OBNodeImageIndex";
    public const string c_keyOBNodeObject = "OBNodeObject";
    public const string c_keyOBNodeEditor = "OBNodeEditor";
    public const string c_keyOBNodeBackColor1 = "OBNodeBackColor1";
    public const string c_keyOBNodeBackColor2 = "OBNodeBackColor2";
    public const string c_keyOBNodeEnableObjectToolbar = "OBNodeEnableObjectToolbar";
    public const string c_keyOBNodeObjectHelpRef = "OBNodeObjectHelpRef";

    /// <summary>
    /// Null when the control is built with the parameterless constructor; then ShowObject and
    /// ClearPropertyGridAndLabel change nothing outside the tree.
    /// </summary>
    private PropertyGridControlDesigner m_AssociatedPropertyGridControl;
    
    // ---------------------------------------------------
    public ObjectBrowserControl() {
      InitializeComponent();
    }
    
    public ObjectBrowserControl(PropertyGridControlDesigner a_AssociatedPropertyGridControl) : this() {
      m_AssociatedPropertyGridControl = a_AssociatedPropertyGridControl;
    }
    // ---------------------------------------------------

    protected override TreeListNode CreateNode(int nodeID, TreeListNodes owner) {
      return new ExtendedTreeListNode(nodeID, owner);
    }

    /// <summary>
    /// A height change needs a full layout pass; other change types go straight to the base class.
    /// </summary>
    protected override void InternalNodeChanged(TreeListNode node, NodeChangeTypeEnum changeType) {
      if (changeType == NodeChangeTypeEnum.NodeHeight) {
        this.LayoutChanged(); // redraw the TreeList for setting new node Height
      }

      base.InternalNodeChanged(node, changeType);
    }
    
    /// <summary>
    /// Nodes that are not ExtendedTreeListNode keep the base class's height calculation.
    /// </summary>
    protected override void RaiseCalcNodeHeight(TreeListNode node, ref int nodeHeight) {
      if (node is ExtendedTreeListNode) {
        nodeHeight = (node as ExtendedTreeListNode).Height;
      } else {
        base.RaiseCalcNodeHeight(node, ref nodeHeight);
      }
    }

    public virtual int DefaultNodesHeight {
      get { return 18; }
    }

    /// <summary>
    /// Each of these getters maps a null HeteroData to a default: None, null, -1, Color.Empty,
    /// false or null.
    /// </summary>
    private ObjectBrowserNodeTypeEnum GetObjectBrowserNodeType(HeteroData a_NodeHeteroData) {
      if (a_NodeHeteroData == null) return ObjectBrowserNodeTypeEnum.None;
      ObjectBrowserNodeTypeEnum l_ObjectBrowserNodeType = a_NodeHeteroData.GetEnum<ObjectBrowserNodeTypeEnum>(c_keyOBNodeType);
      return l_ObjectBrowserNodeType;
    }

    private string GetObjectBrowserNodeName(HeteroData a_NodeHeteroData) {
      if (a_NodeHeteroData == null) return null;
      String l_ObjectBrowserNodeName = a_NodeHeteroData.GetString(c_keyOBNodeName);
      return l_ObjectBrowserNodeName;
    }

    private Int32 GetObjectBrowserNodeImageIndex(HeteroData a_NodeHeteroData) {
      if (a_NodeHeteroData == null) return -1;
      Int32 l_ObjectBrowserNodeImageIndex = a_NodeHeteroData.GetInt32(c_keyOBNodeImageIndex);
      return l_ObjectBrowserNodeImageIndex;
    }

    private HeteroData GetNodeHeteroData(TreeListNode a_Node) {
      if (a_Node != null) {
        return a_Node.Tag as HeteroData;
      }
      return null;
    }

    private Object GetNodeObject(HeteroData a_NodeHeteroData) {
      if (a_NodeHeteroData == null) return null;
      Object l_Object = a_NodeHeteroData.GetData(c_keyOBNodeObject);
      return l_Object;
    }

    /// <summary>
    /// Focuses the node and shows its object directly; a node without a HeteroData in its Tag
    /// leaves the property grid as it was.
    /// </summary>
    public void SelectNode(TreeListNode a_Node) {
      this.SetFocusedNode(a_Node);
      ShowObject(GetNodeHeteroData(a_Node));
    }

    /// <summary>
    /// A missing entry gives Color.Empty. An entry of another type throws on the cast, which
    /// ShowObject catches and logs before clearing the property grid.
    /// </summary>
    private Color GetNodeBackColor1(HeteroData a_NodeHeteroData) {
      if (a_NodeHeteroData == null) return Color.Empty;
      Object l_dataObject = a_NodeHeteroData.GetData(c_keyOBNodeBackColor1);
      if (l_dataObject == null) return Color.Empty;
      Color l_NodeBackColor1 = (Color)l_dataObject;
      return l_NodeBackColor1;
    }

    private Color GetNodeBackColor2(HeteroData a_NodeHeteroData) {
      if (a_NodeHeteroData == null) return Color.Empty;
      Object l_dataObject = a_NodeHeteroData.GetData(c_keyOBNodeBackColor2);
      if (l_dataObject == null) return Color.Empty;
      Color l_NodeBackColor2 = (Color)l_dataObject;
      return l_NodeBackColor2;
    }

    private Boolean GetNodeEnableObjectToolbar(HeteroData a_NodeHeteroData) {
      if (a_NodeHeteroData == null) return false;
      Object l_dataObject = a_NodeHeteroData.GetData(c_keyOBNodeEnableObjectToolbar);
      if (l_dataObject == null) return false;
      Boolean l_NodeEnableObjectToolbar = (Boolean)l_dataObject;
      return l_NodeEnableObjectToolbar;
    }

    /// <summary>
    /// Uses as rather than a cast, so an entry that is not a string yields null instead of
    /// throwing.
    /// </summary>
    private String GetNodeObjectHelpRef(HeteroData a_NodeHeteroData) {
      if (a_NodeHeteroData == null) return null;
      Object l_dataObject = a_NodeHeteroData.GetData(c_keyOBNodeObjectHelpRef);
      if (l_dataObject == null) return null;
      String l_NodeObjectHelpRef = l_dataObject as String;
      return l_NodeObjectHelpRef;
    }

    private void ClearPropertyGridAndLabel() {
      if (m_AssociatedPropertyGridControl == null) return;
      m_AssociatedPropertyGridControl.Clear();
    }

    /// <summary>
    /// Any exception from the getters or from IntroduceObject is logged, and then the grid is
    /// cleared.
    /// </summary>
    private void ShowObject(HeteroData a_NodeHeteroData) {
      if (a_NodeHeteroData == null) return;
      try {
        ObjectBrowserNodeTypeEnum l_ObjectBrowserNodeType = GetObjectBrowserNodeType(a_NodeHeteroData);
        // Only WholeObject nodes are shown; every other type, None included, empties the grid.
        if (l_ObjectBrowserNodeType == ObjectBrowserNodeTypeEnum.WholeObject) {
          if (m_AssociatedPropertyGridControl != null) {
            m_AssociatedPropertyGridControl.IntroduceObject(GetNodeObject(a_NodeHeteroData),
              GetObjectBrowserNodeName(a_NodeHeteroData), GetObjectBrowserNodeImageIndex(a_NodeHeteroData),
              GetNodeBackColor1(a_NodeHeteroData), GetNodeBackColor2(a_NodeHeteroData),
              GetNodeObjectHelpRef(a_NodeHeteroData));
          }
        } else {
          ClearPropertyGridAndLabel();
        }
      } catch (System.Exception l_Exception) {
        LibCore.Log.Error("Exception thrown in ObjectBrowserControl.ShowObject", l_Exception);
        ClearPropertyGridAndLabel();
      }
    }
    
    /// <summary>
    /// A node whose Tag is missing or is not a HeteroData is skipped without clearing, so the grid
    /// keeps showing the previously focused object.
    /// </summary>
    private void ObjectBrowserControl_AfterFocusNode(object sender, NodeEventArgs e) {
      if (e == null) return;
      if (e.Node == null) return;
      if (e.Node.Tag == null) return;
      HeteroData l_NodeHeteroData = e.Node.Tag as HeteroData;
      if (l_NodeHeteroData == null) return;
      ShowObject(l_NodeHeteroData);
    }

    private void ObjectBrowserControl_Enter(object sender, EventArgs e) {
    }
  }
}
