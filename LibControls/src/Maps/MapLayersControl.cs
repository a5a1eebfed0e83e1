/*
 * Shows the layers in MapLayersManager's LayersCollection as a tree and passes a double-clicked
 * node's name and tag to an associated MapLayerManagerControl. The constructor and the Load
 * handler both rebuild the tree with a recursive walk that makes group nodes for nested
 * collections and tagged leaf nodes for everything else. Double-clicks do nothing until a host
 * sets AssociatedMapLayerManagerControl. A static helper finds a non-public static method by
 * reflection and returns its DataRepository result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using LibCore;
using LibCore.Data;
using LibInterfaces;
using LibPluginInterfaces.Layer;
using LibCore.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace LibControls.Maps {
    public class MapLayersControl : UserControl {
        /// <summary>
        /// Receives double-clicked layers. It stays null until a host sets it, and while it is null
        /// double-clicks are ignored.
        /// </summary>
        private MapLayerManagerControl m_AssociatedMapLayerManagerControl;
        private IContainer components;
        private BarManager m_BarManager;
        private Bar bar1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem barButtonItem1;
        private SplitContainerControl splitContainerControl1;
        private DevExpress.XtraTreeList.TreeList m_MapLayersTreeView;
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_LayerColumn;
        private Type m_LayerPluginType = typeof(ILayerPlugin);

        public MapLayersControl() {
            InitializeComponent();

            SetupLayerTree();
        }

        public MapLayerManagerControl AssociatedMapLayerManagerControl {
            get { return m_AssociatedMapLayerManagerControl; }
            // Not validated. A new value takes effect on the next double-click.
            set { m_AssociatedMapLayerManagerControl = value; }
        }

        /// <summary>
        /// Finds a static non-public parameterless method by name on the named type. Returns null
        /// if the type or method is missing, the result is not a DataRepository, or the call
        /// throws.
        /// </summary>
        public static DataRepository GetAllLayerDataSources(string a_FullLayerType) {
            // A name that cannot be resolved is logged and returns null before any reflection
            // runs.
            Type t = TypeHelper.FindType(a_FullLayerType);
            if (t == null) {
                Log.Error("Cannot find" + a_FullLayerType + " class");
                return null;
            }

            try {
                // Because the flags are Static and NonPublic, a public or instance method with
                // this name is not found and the call returns null.
                MethodInfo mi = t.GetMethod("internalGetAllLayerDataSources", BindingFlags.Static | BindingFlags.NonPublic);
                if (mi == null) {
                    return null;
                }

                // The target is null because the method is static, and it takes no arguments. The
                // "as" turns a result of any other type into null instead of throwing.
                return mi.Invoke(null, null) as DataRepository;
            } catch (Exception e) {
                // Exceptions thrown inside the invoked method arrive wrapped by reflection and are
                // only logged here.
                Log.Error("Exception thrown at GetAllLayerDataSources", e);
            }

            return null;
        }

        /// <summary>
        /// Each non-null holder becomes one node. Holders wrapping a Collection are groups that
        /// recurse one level deeper. Any other holder is a leaf whose Tag is { implementor class
        /// name, holder object }, and the double-click handler relies on that shape. Null holders
        /// are skipped.
        /// </summary>
        private void RecursiveLayerTreeNodesSetup(Collection l_Collection, DevExpress.XtraTreeList.Nodes.TreeListNode a_CurTreeListNode) {
            foreach (CollectionDataHolder ch in l_Collection.Values) {
                if (ch != null) {
                    // A holder counts as a group only when its object is a Collection. Group nodes
                    // get no Tag.
                    Collection chCol = ch.Object as Collection;
                    if (chCol != null) {
                        DevExpress.XtraTreeList.Nodes.TreeListNode tln = m_MapLayersTreeView.AppendNode(new object[] { ch.Name }, a_CurTreeListNode);

                        RecursiveLayerTreeNodesSetup(chCol, tln);
                    } else {
                        DevExpress.XtraTreeList.Nodes.TreeListNode tln = m_MapLayersTreeView.AppendNode(new object[] { ch.Name }, a_CurTreeListNode);
                        string className = ch.GetProperty_String("PluginImplementorName");
                        // A holder named "Roads" becomes a root or child node showing "Roads",
                        // with Tag { its PluginImplementorName value, its object }.
                        tln.Tag = new object[] { className, ch.Object };
                    }
                }
            }
        }
        /// <summary>
        /// Runs from both the constructor and Load. ClearNodes stops the second run from
        /// duplicating every node. The unbound-load bracket batches the appends into one update.
        /// </summary>
        protected void SetupLayerTree() {
            m_MapLayersTreeView.BeginUnboundLoad();
            m_MapLayersTreeView.ClearNodes();

            // Passing a null parent puts the top-level holders at the tree root.
            RecursiveLayerTreeNodesSetup(MapLayersManager.Instance.LayersCollection, null);

            m_MapLayersTreeView.ExpandAll();

            m_MapLayersTreeView.EndUnboundLoad();
        }
        private void MapLayersControl_Load(object sender, EventArgs e) {
            SetupLayerTree();
        }

        private void m_MapLayersTreeView_DoubleClick(object sender, EventArgs e) {
            // The Count check guards against an empty selection. Only the first selected node is
            // used.
            if (this.AssociatedMapLayerManagerControl != null && m_MapLayersTreeView.Selection.Count > 0) {
                // Column 0 holds the layer name. Group nodes have no Tag, so they pass null as the
                // second argument.
                this.AssociatedMapLayerManagerControl.AddLayer(m_MapLayersTreeView.Selection[0].GetValue(0) as string, m_MapLayersTreeView.Selection[0].Tag as object[]);
            }
        }

        /// <summary>
        /// Group nodes carry their name in the same column, so a group whose name matches can be
        /// returned as well.
        /// </summary>
        public DevExpress.XtraTreeList.Nodes.TreeListNode FindLayerNode(string a_LayerName) {
            // "Layer" must match m_LayerColumn.FieldName, or the lookup finds nothing.
            return m_MapLayersTreeView.FindNodeByFieldValue("Layer", a_LayerName);
        }

        protected override void Dispose(bool disposing) {
            // The components container is released only on an explicit Dispose, not from
            // finalization.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a single unbound, read-only string column named "Layer", turns on node dragging,
        /// and wires the DoubleClick and Load handlers. BeginInit and EndInit bracket the setup so
        /// the controls apply their settings once.
        /// </summary>
        private void InitializeComponent() {
            this.m_BarManager = new BarManager();
            this.bar1 = new Bar();
            this.barButtonItem1 = new BarButtonItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.splitContainerControl1 = new SplitContainerControl();
            this.m_MapLayersTreeView = new DevExpress.XtraTreeList.TreeList();
            this.m_LayerColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((ISupportInitialize)(this.m_BarManager)).BeginInit();
            ((ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((ISupportInitialize)(this.m_MapLayersTreeView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_BarManager
            // 
            this.m_BarManager.Bars.AddRange(new Bar[] {
            this.bar1});
            this.m_BarManager.DockControls.Add(this.barDockControlTop);
            this.m_BarManager.DockControls.Add(this.barDockControlBottom);
            this.m_BarManager.DockControls.Add(this.barDockControlLeft);
            this.m_BarManager.DockControls.Add(this.barDockControlRight);
            this.m_BarManager.Form = this;
            this.m_BarManager.Items.AddRange(new BarItem[] {
            this.barButtonItem1});
            this.m_BarManager.MaxItemId = 1;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = BarDockStyle.Top;
            this.bar1.FloatLocation = new Point(424, 133);
            this.bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.barButtonItem1)});
            this.bar1.Offset = 1;
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.RotateWhenVertical = false;
            this.bar1.Text = "Custom 1";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Add Layer";
            this.barButtonItem1.Enabled = false;
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = DockStyle.Fill;
            this.splitContainerControl1.Location = new Point(0, 24);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.m_MapLayersTreeView);
            this.splitContainerControl1.Panel1.Text = "splitContainerControl1_Panel1";
            this.splitContainerControl1.Panel2.Text = "splitContainerControl1_Panel2";
            this.splitContainerControl1.Size = new Size(536, 517);
            this.splitContainerControl1.SplitterPosition = 314;
            this.splitContainerControl1.TabIndex = 7;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // m_MapLayersTreeView
            // 
            this.m_MapLayersTreeView.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.m_MapLayersTreeView.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.m_LayerColumn});
            this.m_MapLayersTreeView.Location = new Point(3, 3);
            this.m_MapLayersTreeView.Name = "m_MapLayersTreeView";
            this.m_MapLayersTreeView.OptionsBehavior.DragNodes = true;
            this.m_MapLayersTreeView.Size = new Size(243, 507);
            this.m_MapLayersTreeView.TabIndex = 7;
            this.m_MapLayersTreeView.DoubleClick += new EventHandler(this.m_MapLayersTreeView_DoubleClick);
            // 
            // m_LayerColumn
            // 
            this.m_LayerColumn.Caption = "Layer";
            this.m_LayerColumn.FieldName = "Layer";
            this.m_LayerColumn.Name = "m_LayerColumn";
            this.m_LayerColumn.OptionsColumn.AllowEdit = false;
            this.m_LayerColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.m_LayerColumn.VisibleIndex = 0;
            // 
            // MapLayersControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "MapLayersControl";
            this.Size = new Size(536, 541);
            this.Load += new EventHandler(this.MapLayersControl_Load);
            ((ISupportInitialize)(this.m_BarManager)).EndInit();
            ((ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.m_MapLayersTreeView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
