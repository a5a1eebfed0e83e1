/*
 * Lets the user build and arrange the child layers of a main ILayerPlugin. On load, the left tree
 * is filled with every layer plugin type marked displayable, with one child per data source it
 * offers; each child's Tag holds the implementor name and the data source. Double-click, the add
 * button, or dragging a node onto the right list all reach CreateLayer, which creates and
 * initializes the plugin and appends it to MainLayer. The right list is bound to MainLayer and
 * rebound after each change. Remove, move and properties commands act on the focused right-hand
 * node, and remove-selected and move skip the "Composite Matrix Layer".
 */
#region using
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Imaging;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using LibCore;
using LibCore.Helpers;
using LibPluginInterfaces.Layer;
using LibPluginEngine;
using LibPluginInterfaces;
using LibCore.Data;
using DevExpress.XtraPrinting.Preview;
#endregion

namespace LibControls.Maps
{
  public partial class MapLayerManagerControl : DevExpress.XtraEditors.XtraUserControl
  {
    #region Data Members

    /// <summary>
    /// Mirrors the checked state of m_PermCheckEdit, which starts hidden.
    /// </summary>
    bool m_MakeChangesPerm = false;
    /// <summary>
    /// Holds the layers shown in the right list; indexed both by layer name and by tree node Id.
    /// </summary>
    protected ILayerPlugin m_MainLayer;
    /// <summary>
    /// Set to false while CreateLayer runs and while the property dialog is open; read through
    /// CanAutoClose.
    /// </summary>
    private bool m_CanAutoClose = true;

    #endregion

    /// <summary>
    /// Used both to list layer plugins and to create one by implementor name.
    /// </summary>
    Type m_LayerPluginType = typeof( ILayerPlugin );

    #region Constructor, Destructor, and Setup

    public MapLayerManagerControl()
    {
      InitializeComponent();
    }

    private void SetDefaultCursor()
    {
      this.Cursor = Cursors.Default;
    }

    public bool CanAutoClose
    {
      get
      {
        return m_CanAutoClose;
      }
    }

    public ILayerPlugin MainLayer
    {
      get
      {
        return m_MainLayer;
      }
      set
      {
        // Handlers are detached from the old layer before the field changes, then the list is
        // rebound and handlers are attached to the new layer. Detaching after the assignment would
        // target the new layer instead.
        EventHelper.UnregisterEventHandlers( m_MainLayer, this );

        m_MainLayer = value;
        SetupMapLayersManagerTree();

        EventHelper.RegisterEventHandlers( m_MainLayer, this );
      }
    }

    #endregion

    /// <summary>
    /// Helper to fetch all the data sources of a given layer type. For example just call GridLayer.GetAllLayerDataSources
    /// to get all the data sources that can be utilized by the main layer of a certain type that is the Matrix Layer.
    /// </summary>
    /// <param name="a_FullLayerType"></param>
    /// <returns></returns>
    public static DataRepository GetAllLayerDataSources( string a_FullLayerType )
    {
      // An unknown type name logs and returns null, which SetupMapLayersTree treats the same as a
      // type with no data sources.
      Type layerType = TypeHelper.FindType( a_FullLayerType );
      if( layerType == null )
      {
        Log.Error( "Cannot find" + a_FullLayerType + " class" );
        return null;
      }
      try
      {
        // Looks for a static non-public method with this exact name. If the type declares none,
        // methodInfo is null and the method falls through to return null.
        MethodInfo methodInfo = layerType.GetMethod( "internalGetAllLayerDataSources", BindingFlags.Static | BindingFlags.NonPublic );
        if( methodInfo != null )
        {
          // Invoked with no target and no arguments because the method is static and
          // parameterless; a result that is not a DataRepository becomes null through the as cast.
          DataRepository repository = methodInfo.Invoke( null, null ) as DataRepository;
          return repository;
        }
      }
      catch( Exception exc )
      {
        // Exceptions thrown by the invoked method are logged and swallowed, so callers only ever
        // see null.
        Log.Error( "Exception thrown at GetAllLayerDataSources", exc );
      }

      return null;
    }

    #region Map Layer Tree related code

    /// <summary>
    /// Rebuilds the left tree of available layer types from the plugin registry; it is called from
    /// Load only.
    /// </summary>
    protected void SetupMapLayersTree()
    {
      SuspendLayout();

      m_MapLayersTreeView.BeginInit();
      // Unbound load, because nodes are appended by hand with their text in the single "Layer"
      // column.
      m_MapLayersTreeView.BeginUnboundLoad();
      m_MapLayersTreeView.ClearNodes();

      foreach( PluginDescriptor pluginDescriptor in PluginManager.Instance.GetPlugins( m_LayerPluginType ) )
      {
        MapLayerDisplayableAttribute[] mladArray = pluginDescriptor.PluginImplementorType.GetCustomAttributes( typeof( MapLayerDisplayableAttribute ), false ) as MapLayerDisplayableAttribute[];
        // A type qualifies only with exactly one MapLayerDisplayableAttribute whose display flag
        // is set; zero or several attributes skip it.
        if( mladArray != null && mladArray.Length == 1 && mladArray[0].DisplayInMapLayerControl )
        {
          // When a type has data sources, this root keeps a null Tag, so adding the root itself
          // passes null to CreateLayer, which returns without creating anything.
          TreeListNode rootNode = m_MapLayersTreeView.AppendNode( new object[] { mladArray[0].AddLayerName }, null );

          DataRepository repository = GetAllLayerDataSources( pluginDescriptor.PluginImplementorName );
          if( repository != null && repository.Count > 0 )
          {
            foreach( DataSource dataSource in repository )
            {
              if( dataSource != null )
              {
                // The child Tag is the two-element array CreateLayer expects: index 0 is the
                // implementor name, index 1 the DataSource. Null entries in the repository are
                // skipped.
                TreeListNode child = m_MapLayersTreeView.AppendNode( new object[] { dataSource.Name }, rootNode.Id );
                child.Tag = new object[] { pluginDescriptor.PluginImplementorName, dataSource };
              }
            }
          }
          // this is a bit ugly! If a plugin does not provide a data source at the moment
          // we tag the root node itself, otherwise we cannot create that type of layer.
          // instead we allow for null data sources.
          else
          {
            rootNode.Tag = new object[] { pluginDescriptor.PluginImplementorName, null };
          }
        }
      }

      m_MapLayersTreeView.ExpandAll();
      m_MapLayersTreeView.EndInit();
      m_MapLayersTreeView.EndUnboundLoad();

      ResumeLayout( false );
    }

    /// <summary>
    /// Binds the right list to MainLayer. A null MainLayer clears the nodes but does not assign a
    /// data source.
    /// </summary>
    protected void SetupMapLayersManagerTree()
    {
      SuspendLayout();

      m_LayerManagerTreeList.BeginInit();
      m_LayerManagerTreeList.ClearNodes();
      if( MainLayer != null )
      {
        m_LayerManagerTreeList.DataSource = MainLayer;
      }
      m_LayerManagerTreeList.EndInit();

      ResumeLayout( false );
    }

    /// <summary>
    /// Matches the display text of the left tree, which is either a plugin's AddLayerName or a data
    /// source name.
    /// </summary>
    public TreeListNode FindLayerNode( string a_LayerName )
    {
      return m_MapLayersTreeView.FindNodeByFieldValue( "Layer", a_LayerName );
    }

    #endregion

    #region Drag and Drop / Copy and Paste related code

    private void m_LayerManagerTreeList_DragDrop( object sender, DragEventArgs e )
    {
      if( !( sender is TreeList ) )
      {
        return;
      }

      // Rejects the drop only when several formats are offered and the first is not TreeListNode;
      // a single-format payload goes on to GetData.
      string[] formats = e.Data.GetFormats();
      if( formats != null && formats.Length > 1 && formats[0].CompareTo( "DevExpress.XtraTreeList.Nodes.TreeListNode" ) != 0 )
      {
        return;
      }

      TreeListNode dragItem = e.Data.GetData( typeof( TreeListNode ) ) as TreeListNode;
      // Column 0 holds the dragged node's display text; an empty text ends the drop without adding
      // anything.
      string dragItemText = dragItem.GetValue( 0 ) as string;
      if( string.IsNullOrEmpty( dragItemText ) )
      {
        return;
      }
      object[] dragItemValue = dragItem.Tag as object[];

      // e.X and e.Y are screen coordinates, so they are converted to client coordinates before the
      // hit test.
      TreeListHitInfo hitInfo = m_LayerManagerTreeList.CalcHitInfo( m_LayerManagerTreeList.PointToClient( new Point( e.X, e.Y ) ) );
      TreeListNode dropNode = hitInfo.Node;
      // Index among the top-level nodes, or -1 when the drop lands below the last row.
      int dropNodeIndex = dropNode != null ? m_LayerManagerTreeList.Nodes.IndexOf( dropNode ) : -1;

      // Only drops on an expand button, a cell or empty space add a layer; other hit areas do
      // nothing but reset the cursor.
      if( hitInfo.HitInfoType == HitInfoType.Button || hitInfo.HitInfoType == HitInfoType.Cell || hitInfo.HitInfoType == HitInfoType.Empty )
      {
        AddLayer( dragItemText, dragItemValue );

        // Now relocate the new node to a position where it started:
        RefreshAfterDataSourceChanges();
        // When dropped on a row, the newly appended last node takes that row's index. For example,
        // dropping on index 1 with four layers moves the new fifth node to index 1.
        if( dropNode != null )
        {
          m_LayerManagerTreeList.SetNodeIndex( m_LayerManagerTreeList.Nodes.LastNode, dropNodeIndex );
        }
      }
      SetDefaultCursor();
    }

    /// <summary>
    /// Creates the layer, rebinds the list, and resets the cursor that DragEnter may have set to
    /// No.
    /// </summary>
    public void AddLayer( string a_LayerName, object[] a_LayerParameters )
    {
      CreateLayer( a_LayerParameters );
      RefreshAfterDataSourceChanges();
      SetDefaultCursor();
    }

    /// <summary>
    /// Clearing DataSource inside Begin/EndInit drops the old nodes; reassigning MainLayer makes
    /// the list rebuild from the layer's current contents. This runs after every insert, remove,
    /// clear and move.
    /// </summary>
    private void RefreshAfterDataSourceChanges()
    {
      m_LayerManagerTreeList.BeginInit();
      m_LayerManagerTreeList.DataSource = null;
      m_LayerManagerTreeList.EndInit();
      m_LayerManagerTreeList.DataSource = MainLayer;
    }

    private TreeListNode GetDragNode( IDataObject data )
    {
      return data.GetData( typeof( TreeListNode ) ) as TreeListNode;
    }

    /// <summary>
    /// Only TreeListNode payloads get the Copy effect; anything else shows the No cursor until
    /// SetDefaultCursor runs.
    /// </summary>
    private void m_LayerManagerTreeList_DragEnter( object sender, DragEventArgs e )
    {
      TreeListNode draggedNode = GetDragNode( e.Data );
      if( draggedNode != null )
      {
        e.Effect = DragDropEffects.Copy;
        return;
      }
      Cursor = Cursors.No;
    }

    public void AddLayer( TreeList a_Sender, TreeListNode a_TreeListItem )
    {
      // Simulates a drop 3 pixels in from the bottom-left corner of the right list. The point is
      // converted to screen coordinates because the drop handler converts it back with
      // PointToClient.
      Point dropPoint = m_LayerManagerTreeList.PointToScreen( new Point( 3, ( m_LayerManagerTreeList.Height - 3 ) ) );
      // Wrapping the node in a DataObject lets the handler's GetFormats and GetData find it. If
      // the point falls on a row rather than empty space, the new node is moved to that row's
      // index.
      m_LayerManagerTreeList_DragDrop( a_Sender, new DragEventArgs( new DataObject( a_TreeListItem ), 0, dropPoint.X, dropPoint.Y, DragDropEffects.Copy, DragDropEffects.Copy ) ); // DropItem near the bottom left of the tree list
    }

    /// <summary>
    /// Expects [implementor name, DataSource or null]; a null array or one with fewer than two
    /// elements returns with nothing changed.
    /// </summary>
    public void CreateLayer( object[] a_Parameters )
    {
      if( a_Parameters == null || a_Parameters.Length < 2 )
      {
        return;
      }

      m_CanAutoClose = false;

      // keep it in a separated variable.
      string pluginImplementorName = a_Parameters[0] as string;

      DataSource dataSource = a_Parameters[1] as DataSource;

      // create a plugin
      IPlugin plugin = PluginManager.Instance.GetPluginInstance( m_LayerPluginType, pluginImplementorName );
      if( plugin == null )
      {
        m_CanAutoClose = true;
        return;
      }

      try
      {
        // A false return from Initialize leaves MainLayer unchanged. Inserting at Count appends,
        // so the new layer is always last.
        if( plugin.Initialize( new object[] { dataSource } ) )
        {
          MainLayer.Insert( m_MainLayer.Count, plugin );
        }
      }
      catch( Exception exc )
      {
        // Exceptions from Initialize or Insert are logged, not rethrown, so the flag below is
        // still restored.
        Log.Exception( "Cannot create a layer. Exception thrown: \r\n" + exc.ToString() );
      }
      m_CanAutoClose = true;
    }

    #endregion

    #region Pop-up menu

    private void m_LayerManagerTreeList_MouseUp( object sender, MouseEventArgs e )
    {
      // Reacts only to a plain right click while the list is in its regular state, not while
      // editing or dragging.
      if( e.Button == MouseButtons.Right && Control.ModifierKeys == 0 && m_LayerManagerTreeList.State == DevExpress.XtraTreeList.TreeListState.Regular )
      {
        Point mousePosition = new Point( e.X, e.Y );
        TreeListHitInfo hitInfo = m_LayerManagerTreeList.CalcHitInfo( mousePosition );

        if( hitInfo.HitInfoType == HitInfoType.Cell )
        {
          // remember the position, so we can restore the focus later
          m_FocusedNode = m_LayerManagerTreeList.FocusedNode;
          m_LayerManagerTreeList.FocusedNode = hitInfo.Node;
          m_RestoreFocusedNode = true;
        }

        // The menu also opens over empty space; its commands then act on whatever node already has
        // focus.
        InitializePopupMenu();
        m_PopupMenu.ShowPopup( Control.MousePosition );
      }
    }

    /// <summary>
    /// Set when a right click moved focus for the popup menu.
    /// </summary>
    bool m_RestoreFocusedNode;

    private void m_PopupMenu_CloseUp( object sender, EventArgs e )
    {
      if( m_RestoreFocusedNode && m_LayerManagerTreeList.FocusedNode != null )
      {
        m_LayerManagerTreeList.FocusedNode = m_FocusedNode;
      }
    }

    TreeListNode m_FocusedNode;

    /// <summary>
    /// With no layers, Move Up, Move Down and Properties are hidden, while Remove Layer and Remove
    /// All stay visible. Items are looked up by Name in the menu's bar manager.
    /// </summary>
    private void InitializePopupMenu()
    {
      DevExpress.XtraBars.BarItemVisibility itemsVisibility;

      // Hide commands that aren't applicable to a dashboard with no layers.
      if( m_LayerManagerTreeList.Nodes.Count > 0 )
      {
        itemsVisibility = DevExpress.XtraBars.BarItemVisibility.Always;
      }
      else
      {
        itemsVisibility = DevExpress.XtraBars.BarItemVisibility.Never;
      }

      DevExpress.XtraBars.BarItem moveUpItem = this.m_PopupMenu.Manager.Items[m_PupupMenuItem_MoveUp.Name];
      moveUpItem.Visibility = itemsVisibility;

      DevExpress.XtraBars.BarItem moveDownItem = this.m_PopupMenu.Manager.Items[m_PupupMenuItem_MoveDown.Name];
      moveDownItem.Visibility = itemsVisibility;

      DevExpress.XtraBars.BarItem editPropertiesItem = this.m_PopupMenu.Manager.Items[m_PupupMenuItem_Properties.Name];
      editPropertiesItem.Visibility = itemsVisibility;
    }

    private void m_PupupMenuItem_Properties_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
    {
      TreeListNode selectedNode = m_LayerManagerTreeList.FocusedNode;
      if( selectedNode == null )
      {
        return;
      }

      // Column 1 is tlcName, bound to the layer's Name field, which MainLayer's string indexer
      // looks up.
      string layerName = selectedNode.GetValue( 1 ) as string;
      if( string.IsNullOrEmpty( layerName ) )
      {
        InvalidOperationException ioe = new InvalidOperationException( "Unable to obtain the name of the layer." );
        Log.Error( "Throwing InvalidOperationException in ShowSelectedLayerProperties().", ioe );
        throw ioe;
      }

      ILayerPlugin layer = MainLayer[layerName];
      if( layer == null )
      {
        InvalidOperationException ioe = new InvalidOperationException( "Unable to find the ILayerPlugin '" + layerName + "'." );
        Log.Error( "Throwing InvalidOperationException in ShowSelectedLayerProperties().", ioe );
        throw ioe;
      }

      // Blocks auto-close while the modal property editor is open.
      m_CanAutoClose = false;
      ObjectPropertyDialog.EditObject( layer );
      m_CanAutoClose = true;
    }

    #endregion

    #region UI

    private void MapLayersForm_Deactivate( object sender, EventArgs e )
    {
      // Closes whichever form raised the event.
      Form senderForm = sender as Form;
      if( senderForm != null )
      {
        senderForm.Close();
      }
    }

    private void RemoveSelectedLayer()
    {
      TreeListNode selectedNode = m_LayerManagerTreeList.FocusedNode;
      if( selectedNode == null )
      {
        return;
      }

      // The node Id is used as the index into MainLayer, which relies on node order matching layer
      // order after each rebind.
      ILayerPlugin layer = MainLayer[selectedNode.Id];
      if( layer == null || layer.Name == "Composite Matrix Layer" )
      {
        Log.Error( "Cannot remove the selected layer" );
        return;
      }

      MainLayer.Remove( layer );
      RefreshAfterDataSourceChanges();
    } // RemoveSelectedLayer

    private void RemoveAllLayers()
    {
      // Clears every layer, including the "Composite Matrix Layer" that RemoveSelectedLayer
      // refuses to remove.
      MainLayer.Clear();
      RefreshAfterDataSourceChanges();
    }

    /// <summary>
    /// Maps a node to its layer through the node Id index; returns null for a null node or when no
    /// layer exists at that index.
    /// </summary>
    private string GetLayerNameFromNode( TreeListNode l_Node )
    {
      if( l_Node == null )
      {
        return null;
      }

      ILayerPlugin layer = MainLayer[l_Node.Id];
      if( layer == null )
      {
        return null;
      }
      return layer.Name;
    }

    private void MoveSelectedLayerUp()
    {
      TreeListNode selectedNode = m_LayerManagerTreeList.FocusedNode;
      if( selectedNode == null )
      {
        return;
      }

      string layerName = GetLayerNameFromNode( selectedNode );
      if( layerName == null )
      {
        return;
      }

      if( layerName == "Composite Matrix Layer" )
      {
        return;
      }

      // Ids 0 and 1 are not moved up. For example, Id 2 can move to 1, but the layer at Id 1 never
      // swaps with Id 0.
      if( selectedNode.Id <= 1 )
      {
        return;
      }

      MainLayer.MoveUp( layerName );
      // Focus moves to the previous node before the rebind.
      m_LayerManagerTreeList.FocusedNode = selectedNode.PrevNode;
      RefreshAfterDataSourceChanges();
    }

    private void MoveSelectedLayerDown()
    {
      TreeListNode selectedNode = m_LayerManagerTreeList.FocusedNode;
      if( selectedNode == null )
      {
        return;
      }

      string layerName = GetLayerNameFromNode( selectedNode );
      if( layerName == null )
      {
        return;
      }

      if( layerName == "Composite Matrix Layer" )
      {
        return;
      }

      MainLayer.MoveDown( layerName );
      // Focus moves to the next node; for the last node this is null.
      m_LayerManagerTreeList.FocusedNode = selectedNode.NextNode;
      RefreshAfterDataSourceChanges();
    }

    #region Pop-up menu handlers

    private void m_PupupMenuItem_MoveDown_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
    {
      MoveSelectedLayerDown();
    }

    private void m_PupupMenuItem_MoveUp_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
    {
      MoveSelectedLayerUp();
    }

    private void m_PupupMenuItem_RemoveLayer_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
    {
      RemoveSelectedLayer();
    }

    private void m_PupupMenuItem_RemoveAll_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
    {
      RemoveAllLayers();
    }

    #endregion

    private void MapLayerManagerControl_Load( object sender, EventArgs e )
    {
      // The left tree is built once here.
      SetupMapLayersTree();
    }

    private void m_MapLayersTreeView_MouseDoubleClick( object sender, MouseEventArgs e )
    {
      AddLayerToList();
    }

    private void m_MapLayersTreeView_FocusedNodeChanged( object sender, FocusedNodeChangedEventArgs e )
    {

    }

    private void m_AddLayerButton_Click( object sender, EventArgs e )
    {
      AddLayerToList();
    }

    private void m_RemoveLayer_Click( object sender, EventArgs e )
    {
      RemoveSelectedLayer();
    }

    private void m_MapLayersTreeView_MouseUp( object sender, MouseEventArgs e )
    {
      // Unlike the right list, any modifier keys are accepted here.
      if( e.Button == MouseButtons.Right && m_MapLayersTreeView.State == DevExpress.XtraTreeList.TreeListState.Regular )
      {
        Point mousePosition = new Point( e.X, e.Y );
        TreeListHitInfo hitInfo = m_MapLayersTreeView.CalcHitInfo( mousePosition );

        if( hitInfo.HitInfoType == HitInfoType.Cell )
        {
          m_MapLayersTreeView.FocusedNode = hitInfo.Node;
        }

        InitializeAllLayersPopupMenu();
        m_AllLayersPopupMenu.ShowPopup( Control.MousePosition );
      }
    }

    private void InitializeAllLayersPopupMenu()
    {
      // On any changes we first clear the links.
      m_AllLayersPopupMenu.ClearLinks();
      // get the focused row
      object focusedRow = m_MapLayersTreeView.FocusedNode != null ? m_MapLayersTreeView.FocusedNode.GetValue( 0 ) : null;

      // add extra handling for some vector layers and only for the managable stuff
      if( focusedRow is string )
      {
        string focusedString = focusedRow as string;
        if( !string.IsNullOrEmpty( focusedString ) )
        {
          // Matches the root node whose AddLayerName is "Vector Layer"; no other node gets a menu
          // item.
          if( focusedString == "Vector Layer" )
          {
            DevExpress.XtraBars.BarButtonItem wizardModeItem = new DevExpress.XtraBars.BarButtonItem( this.m_BarManager, "Setup Vector Data" );
            wizardModeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( OnSetupVectorDataClick );
            m_AllLayersPopupMenu.AddItem( wizardModeItem );
          }
        }
      }
    }

    private void OnSetupVectorDataClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
    {
      SetupVectorData();
    }

    private void SetupVectorData()
    {
      // Modal dialog; the left tree is not rebuilt afterwards in this control.
      SetupVectorLayerDataForm form = new SetupVectorLayerDataForm();
      form.ShowDialog();
    }

    private void m_MoveLayerUpButton_Click( object sender, EventArgs e )
    {
      // The move already rebinds the list; this adds a list refresh and a redraw of the main
      // layer.
      MoveSelectedLayerUp();
      RefreshLayersAndTreeList();
    }

    private void m_MoveLayerDownButton_Click( object sender, EventArgs e )
    {
      MoveSelectedLayerDown();
      RefreshLayersAndTreeList();
    }

    private void m_Apply2ButtonClick_Click( object sender, EventArgs e )
    {
      // Only refreshes the list and redraws the main layer.
      RefreshLayersAndTreeList();
    }

    private void m_PermCheckEdit_CheckedChanged( object sender, EventArgs e )
    {
      if( m_PermCheckEdit.Checked )
      {
        m_MakeChangesPerm = true;
        return;
      }
      m_MakeChangesPerm = false;
    }

    // Need to hide the buttons if Composite Matrix Layer is selected,
    // show them again every time a different layer is selected
    private void m_LayerManagerTreeList_FocusedNodeChanged( object sender, FocusedNodeChangedEventArgs e )
    {
      TreeListNode selectedNode = m_LayerManagerTreeList.FocusedNode;
      if( selectedNode == null )
      {
        return;
      }

      // If the node has no matching layer, the buttons keep their previous visibility.
      string layerName = GetLayerNameFromNode( selectedNode );
      if( layerName == null )
      {
        return;
      }

      if( layerName == "Composite Matrix Layer" )
      {
        m_MoveLayerUpButton.Hide();
        m_MoveLayerDownButton.Hide();
        m_RemoveLayerButton.Hide();
      }
      else
      {
        m_MoveLayerUpButton.Show();
        m_MoveLayerDownButton.Show();
        m_RemoveLayerButton.Show();
      }
    }

    private void m_EnterMapLayerManagerControl( object sender, EventArgs e )
    {
      // Runs each time the control receives focus.
      SelectLastTreeListNode();
    }

    private void SelectLastTreeListNode()
    {
      TreeListNode selectedNode = m_LayerManagerTreeList.FocusedNode;
      if( selectedNode == null )
      {
        // With nothing focused the list stays unfocused. Otherwise focus jumps to the last
        // top-level node, which is the newest layer because CreateLayer appends.
        return;
      }
      int count = m_LayerManagerTreeList.Nodes.Count;
      if( count > 0 )
      {
        m_LayerManagerTreeList.SetFocusedNode( m_LayerManagerTreeList.Nodes[count - 1] );
      }
    }

    private void AddLayerToList()
    {
      // Only the first selected node is used. A root whose type has data sources carries a null
      // Tag, so nothing is created for it.
      if( m_MapLayersTreeView.Selection.Count > 0 )
      {
        AddLayer( m_MapLayersTreeView.Selection[0].GetValue( 0 ) as string, m_MapLayersTreeView.Selection[0].Tag as object[] );
        SelectLastTreeListNode();
      }
    }

    private void RefreshLayersAndTreeList()
    {
      // Now refresh the layer manager Tree List
      m_LayerManagerTreeList.BeginInit();
      m_LayerManagerTreeList.EndInit();

      // now refresh the visibility states of all the layers
      m_MainLayer.Redraw();
    }

    #endregion

    private void riCheckEdit_CheckStateChanged( object sender, EventArgs e )
    {
      // now refresh the visibility states of all the layers
      RefreshLayersAndTreeList();
    }

    private void MapLayerManagerControl_VisibleChanged( object sender, EventArgs e )
    {

    }
  }
}
