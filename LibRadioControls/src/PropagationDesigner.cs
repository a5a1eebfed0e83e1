/*
 * Builds a propagation-study editor on top of the designer's panels: three radio browsers in the
 * left nav bar, an object-browser tree in the upper right pane, and a property grid and map
 * controls in the inspector tabs below it. The study-type constructor creates the
 * MacroPropagationStudy before building the UI, because the tree's default nodes read the study's
 * defaults. Selecting a row in the analyzed browser finds or creates that radio's
 * SingleRadioPropagation, rewrites the Radio Propagation branch of the tree and refreshes
 * whichever map tab is showing. Each tree node carries a HeteroData tag whose keys set its icon,
 * cell style and bound object, and a second HeteroData maps fixed node names to their nodes so
 * they can be found again. A single result MapControl2D is moved into whichever empty result-map
 * tab gets selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Drawing;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using LibControls;
using LibControls.Maps;
using LibCore;
using LibCore.Data;
using LibPropagation;
using LibRadioEngineering;
using LibRadioEngineering.Interfaces;

namespace LibRadioControls
{
    public partial class PropagationDesigner : XtraUserControl
    {
        #region  Visual Settings

        /// <summary>
        /// Indices into m_ImageList, which the designer fills with entries 0 to 25. They are stored
        /// in each node tag under "OBNodeImageIndex" and read back by OnGetStateImage, so they must
        /// stay inside that range.
        /// </summary>
        const int c_ImageIndex_FSMatrix     = 16 ;
        const int c_ImageIndex_Radio        = 22 ;
        const int c_ImageIndex_Defaults     = 23 ;
        const int c_ImageIndex_Controur     = 24 ;
        const int c_ImageIndex_CompositeMap = 21 ;
        /// <summary>
        /// Index 25 is the only image-list entry with a key, "SingleRadioPropagation16x16.png". It
        /// is used as the icon of the Radio Propagation root node.
        /// </summary>
        const int c_ImageIndex_SingleFSMap = 25 ;

        /// <summary>
        /// Keys into m_ObjectBrowserNodes. InitializeObjectBrowser stores each fixed tree node
        /// under one of these names, and PresentActiveRadioToUI looks the same names up later to
        /// update those nodes in place.
        /// </summary>
        const string c_OBNode_Defaults = "Defaults" ;
        const string c_OBNode_Defaults_Radio = "Defaults_Radio" ;
        const string c_OBNode_Defaults_Matrices = "Defaults_Matrices" ;
        const string c_OBNode_Defaults_Contours = "Defaults_Contours" ;
        const string c_OBNode_CompositeStudy = "CompositeStudy" ;
        const string c_OBNode_CompositeMatrix = "CompositeMatrix" ;
        const string c_OBNode_RadioPropagation = "RadioPropagation" ;
        const string c_OBNode_RadioPropagation_Radio = "RadioPropagation_Radio" ;
        const string c_OBNode_RadioPropagation_Matrices = "RadioPropagation_Matrices" ;
        const string c_OBNode_RadioPropagation_Contours = "RadioPropagation_Contours" ;

        /// <summary>
        /// Key in a node's HeteroData tag whose value is one of the c_CellStyle_* names below.
        /// ObjectBrowserCustomDrawNodeCell reads it to choose the font and colours for the node.
        /// </summary>
        const string c_KeyCellStyle = "CellStyle" ;

        /// <summary>
        /// Style names are matched in two ways when cells are drawn: by exact equality for colours,
        /// and by substring for fonts. Any name containing "SubGroup" gets the sub-group font and
        /// any other name containing "Group" gets the group font, so a renamed style must keep that
        /// substring or it will be drawn as an item.
        /// </summary>
        const string c_CellStyle_DefaultsGroup = "DefaultsGroup" ;
        const string c_CellStyle_DefaultsSubGroup = "DefaultsSubGroup" ;
        const string c_CellStyle_DefaultsItem = "DefaultItem" ;

        const string c_CellStyle_RadioGroup = "RadioGroup" ;
        const string c_CellStyle_RadioSubGroup = "RadioSubGroup" ;
        const string c_CellStyle_RadioItem = "RadioItem" ;

        const string c_CellStyle_CompositeGroup = "CompositeGroup" ;
        const string c_CellStyle_CompositeSubGroup = "CompositeSubGroup" ;
        const string c_CellStyle_CompositeItem = "CompositeItem" ;

        /// <summary>
        /// Colour pairs that are written into item-node tags under "OBNodeBackColor1" and
        /// "OBNodeBackColor2". PropagationCollectionToTreeNodes stores them only when both colours
        /// of a pair are non-empty.
        /// </summary>
        readonly Color c_CellStyleColor1_DefaultsItem = Color.FromArgb(246, 249, 255) ;
        readonly Color c_CellStyleColor2_DefaultsItem = Color.FromArgb(238, 253, 254) ;

        readonly Color c_CellStyleColor1_RadioItem = Color.FromArgb(250, 255, 245);
        readonly Color c_CellStyleColor2_RadioItem = Color.FromArgb(242, 254, 230);

        readonly Color c_CellStyleColor1_CompositeItem = Color.FromArgb(255, 251, 223);
        readonly Color c_CellStyleColor2_CompositeItem = Color.FromArgb(255, 245, 181);

        /// <summary>
        /// The control owns both fonts. They are assigned to cell appearances while the tree draws,
        /// and they are disposed only in DisposeResources, so they have to stay alive as long as
        /// the tree can paint.
        /// </summary>
        Font m_GroupFont = new Font("Tahoma", 8.5f, FontStyle.Bold) ;
        Font m_SubGroupFont = new Font("Tahoma", 8.5f, FontStyle.Bold) ;

        #endregion 

        #region  Construction / De-construction 

        /// <summary>
        /// Lays out only the designer controls. The radio browsers, maps, property grid and object
        /// browser are created by InitializeUI, which this constructor does not call, so members
        /// that use those fields need the study-type constructor.
        /// </summary>
        public PropagationDesigner()
        {
            // Turns off the DoubleBuffer style. UpdateStyles applies the change before
            // InitializeComponent creates any children.
            SetStyle(ControlStyles.DoubleBuffer, false);
            UpdateStyles();

            InitializeComponent();
        }

        /// <summary>
        /// Called from Dispose in the designer part on every call, whatever the disposing flag is.
        /// It releases the two fonts created in the field initializers.
        /// </summary>
        private void DisposeResources()
        {
            m_GroupFont.Dispose() ;
            m_SubGroupFont.Dispose() ;
        }
        #endregion 

        #region  Initialization 


        /// <summary>
        /// Chains to the parameterless constructor first, so every designer control already exists
        /// before the study and the run-time UI are built.
        /// </summary>
        public PropagationDesigner(PropagationStudyTypeEnum a_PropagationStudyType)        :
            this()
        {
            // The study must exist before InitializeUI runs, because InitializeObjectBrowser reads
            // m_MacroPropagationStudy.PropagationStudyDefaults to bind the default nodes. Swapping
            // these two calls would dereference a null study.
            InitialzieMacroStudy(a_PropagationStudyType) ;
            InitializeUI() ;
        }

        /// <summary>
        /// Holds the study model behind the UI. It is created once per control, from the study type
        /// passed to the constructor.
        /// </summary>
        MacroPropagationStudy           m_MacroPropagationStudy ;

        private void InitialzieMacroStudy(PropagationStudyTypeEnum a_PropagationStudyType)
        {
            m_MacroPropagationStudy = new MacroPropagationStudy(a_PropagationStudyType) ;
        }
          
        /// <summary>
        /// One browser per nav-bar group. GetRadioBrowserByGridView tells them apart by their
        /// grid's DefaultView.
        /// </summary>
        RadioBrowser                    m_RadioBrowser_NewProposed ;
        RadioBrowser                    m_RadioBrowser_Analyzed ;
        RadioBrowser                    m_RadioBrowser_Interfering ;

        /// <summary>
        /// Creates the three browsers and docks each one to fill its holder panel, so the Location
        /// and Size values set here are replaced by docking. Only the analyzed browser subscribes
        /// to row-count and selection events, so only that list drives the study and the tree.
        /// </summary>
        private void InitializeRadioBrowsers()
        {
            m_RadioBrowser_NewProposed = new RadioBrowser()     ;
            m_RadioBrowser_Analyzed = new RadioBrowser()     ;
            m_RadioBrowser_Interfering = new RadioBrowser()     ;
     
            m_RadioBrowser_Analyzed.Location = new Point(13, 48);
            m_RadioBrowser_Analyzed.Name = "m_RadioBrowser_Analyzed";
            m_RadioBrowser_Analyzed.Size = new Size(215, 422) ;
            m_RadioBrowser_Analyzed.TabIndex = 0;
            m_RadioBrowser_Analyzed.ShowProgress = true ;
            m_RadioBrowser_Analyzed.Dock = DockStyle.Fill ;
            m_RadioBrowser_Analyzed.SubscribeForEvent_RowCountChanged(OnRowCountChanged_Analyzed)  ;
            m_RadioBrowser_Analyzed.SubscribeForEvent_SelectionChanged(OnGridSelectionChanged_Analyzed) ;

            m_RadioBrowser_NewProposed.Location = new Point(13, 48);
            m_RadioBrowser_NewProposed.Name = "m_RadioBrowser_NewProposed";
            m_RadioBrowser_NewProposed.Size = new Size(215, 422) ;
            m_RadioBrowser_NewProposed.TabIndex = 1;
            m_RadioBrowser_NewProposed.ShowProgress = true ;
            m_RadioBrowser_NewProposed.Dock = DockStyle.Fill ;

            m_RadioBrowser_Interfering.Location = new Point(13, 48);
            m_RadioBrowser_Interfering.Name = "m_RadioBrowser_Interfering";
            m_RadioBrowser_Interfering.Size = new Size(215, 422) ;
            m_RadioBrowser_Interfering.TabIndex = 1;
            m_RadioBrowser_Interfering.ShowProgress = true ;
            m_RadioBrowser_Interfering.Dock = DockStyle.Fill ;

            // These heights replace the designer values (210, 170 and 109) for the three groups.
            // Each one is set before its browser is added to its holder panel.
            m_NavBarGroup_NewProposed.GroupClientHeight = 220 ;
            m_RadioBrowser_NewProposed.StatusBarVisibility = false ;
            m_PanelRadioBrowserHolder_NewProposed.Controls.Add(m_RadioBrowser_NewProposed) ;

            m_NavBarGroup_Analyzed.GroupClientHeight = 230 ;
            m_RadioBrowser_Analyzed.StatusBarVisibility = false ;
            m_PanelRadioBrowserHolder_Analyzed.Controls.Add(m_RadioBrowser_Analyzed) ;

            m_NavBarGroup_Interferors.GroupClientHeight = 230 ;
            m_RadioBrowser_Interfering.StatusBarVisibility = false ;
            m_PanelRadioBrowserHolder_Interferors.Controls.Add(m_RadioBrowser_Interfering) ;
     
        }

        /// <summary>
        /// The property grid is handed to the ObjectBrowserControl at construction. UpdateMapPages
        /// later reads the grid's SelectedObject to decide which matrix the FS Map tab shows.
        /// </summary>
        PropertyGridControlDesigner     m_PropertyGridControl;
        ObjectBrowserControl            m_ObjectBrowserControl;
        DevExpress.XtraTreeList.Columns.TreeListColumn m_ObjectBrowserMainColumn;
        DevExpress.XtraTreeList.Columns.TreeListColumn m_ObjectBrowserAuxColumn;

        /// <summary>
        /// Name-to-node index for the fixed tree nodes, filled in InitializeObjectBrowser under the
        /// c_OBNode_* keys.
        /// </summary>
        HeteroData                      m_ObjectBrowserNodes ;
             
        /// <summary>
        /// Builds every run-time control inside one SuspendLayout/ResumeLayout pair. The radio
        /// browsers and maps come first, then the property grid, because the object browser needs
        /// the grid in its constructor. The tree is added to the vertical splitter's top panel only
        /// after its nodes exist.
        /// </summary>
        private void InitializeUI()
        {
            SuspendLayout() ;
             
            InitializeRadioBrowsers()   ;
            InitializeMaps()            ;

            m_PropertyGridControl = new PropertyGridControlDesigner();
            m_PropertyGridControl.Dock = DockStyle.Fill;
            m_PropertyGridControl.Visible = true;
            m_PropertiesContentPanelControl.Controls.Add(m_PropertyGridControl) ;

            m_ObjectBrowserControl = new ObjectBrowserControl(m_PropertyGridControl) ;

            // Column order matters: Name is added first and Aux second. PresentActiveRadioToUI
            // writes the radio name with SetValue(1, ...), which targets this second "Info"
            // column.
            m_ObjectBrowserMainColumn = new global::DevExpress.XtraTreeList.Columns.TreeListColumn();
            m_ObjectBrowserMainColumn.Caption = "Name";
            m_ObjectBrowserMainColumn.FieldName = "Name";
            m_ObjectBrowserMainColumn.Name = "m_NameColumn";
            m_ObjectBrowserMainColumn.OptionsColumn.AllowEdit = false;
            m_ObjectBrowserMainColumn.OptionsColumn.AllowMove = false;
            m_ObjectBrowserMainColumn.OptionsColumn.ReadOnly = true;
            m_ObjectBrowserMainColumn.OptionsColumn.AllowSize = true;
            m_ObjectBrowserMainColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            m_ObjectBrowserMainColumn.VisibleIndex = 0;
            m_ObjectBrowserMainColumn.Width = 160;

            m_ObjectBrowserAuxColumn = new global::DevExpress.XtraTreeList.Columns.TreeListColumn();
            m_ObjectBrowserAuxColumn.Caption = "Info";
            m_ObjectBrowserAuxColumn.FieldName = "Aux";
            m_ObjectBrowserAuxColumn.Name = "m_AuxColumn";
            m_ObjectBrowserAuxColumn.OptionsColumn.AllowEdit = false;
            m_ObjectBrowserAuxColumn.OptionsColumn.AllowMove = false;
            m_ObjectBrowserAuxColumn.OptionsColumn.ReadOnly = true;
            m_ObjectBrowserAuxColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            m_ObjectBrowserAuxColumn.VisibleIndex = 1;
           

            m_ObjectBrowserControl.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[]        {
			    this.m_ObjectBrowserMainColumn,
			    this.m_ObjectBrowserAuxColumn});

            m_ObjectBrowserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            m_ObjectBrowserControl.Location = new System.Drawing.Point(0, 0);
            m_ObjectBrowserControl.Name = "m_ObjectBrowserControl";
            m_ObjectBrowserControl.OptionsBehavior.DragNodes = false;
            m_ObjectBrowserControl.RowHeight = c_ImageIndex_Radio ;
            m_ObjectBrowserControl.OptionsSelection.EnableAppearanceFocusedCell = false;
            m_ObjectBrowserControl.OptionsSelection.EnableAppearanceFocusedRow = true;
            m_ObjectBrowserControl.OptionsView.ShowFocusedFrame = false;
            
            // The tree shows node icons as state images from the same ImageList the bar manager
            // uses. The image for each node is supplied by OnGetStateImage from the node's tag.
            m_ObjectBrowserControl.StateImageList = m_ImageList;

            m_ObjectBrowserControl.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_ObjectBrowserControl.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(OnGetStateImage) ;
            m_ObjectBrowserControl.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Percent50 ;

            //
            //  Appearance 
            //
            m_ObjectBrowserControl.OptionsView.ShowIndicator = false;

            // Custom drawing takes each node's colours from the style name in its tag, so nodes
            // get their look without per-node appearance objects.
            m_ObjectBrowserControl.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(ObjectBrowserCustomDrawNodeCell);

            m_ObjectBrowserControl.Appearance.Empty.BackColor = Color.FromArgb(254, 253, 250) ;

            InitializeObjectBrowser() ;

            m_SplitContainerControl_V1 .Panel1.Controls.Add(m_ObjectBrowserControl) ;

            ResumeLayout() ;
        }

        MapControl2D     m_ResultantMapControl ;
        LibControls.Maps.MapControl2D             m_TerrainMapControl;

        /// <summary>
        /// Creates the two map controls. The terrain map goes into the Terrain Map tab, and the
        /// result map starts in the FS Map tab but is moved by UpdateMapPages. The terrain map gets
        /// terrain, road and point-area layers. The result map gets matrix, road and radio layers,
        /// and DisplayMatrix later finds its matrix layer as "Matrix Layer".
        /// </summary>
        private void InitializeMaps()
        {
            m_TerrainMapControl = new LibControls.Maps.MapControl2D();
            m_ResultantMapControl = new LibControls.Maps.MapControl2D();
            // 
            // m_TerrainMapControl
            // 
            this.m_TerrainMapControl.Location = new System.Drawing.Point(3, 3);
            this.m_TerrainMapControl.Name = "m_TerrainMapControl";
            this.m_TerrainMapControl.Resizing = true;
            this.m_TerrainMapControl.Size = new System.Drawing.Size(309, 222);
            this.m_TerrainMapControl.TabIndex = 0;
            this.m_TerrainMapControl.Dock = DockStyle.Fill;
            // 
            // m_ResultantMapControl
            // 
            this.m_ResultantMapControl.Location = new System.Drawing.Point(3, 3);
            this.m_ResultantMapControl.Name = "m_ResultantMapControl";
            this.m_ResultantMapControl.Resizing  = true ;
            this.m_ResultantMapControl.Size = new System.Drawing.Size(314, 292);
            this.m_ResultantMapControl.TabIndex = 1;
            this.m_ResultantMapControl.Dock = DockStyle.Fill;
            // 
            // m_TabPage_Inspectors_TerrainMap
            // 
            this.m_TabPage_Inspectors_TerrainMap.Controls.Add(this.m_TerrainMapControl);

            m_TabPage_Inspectrs_FSMap.Controls.Add(this.m_ResultantMapControl);
            // A MapLayersControl is created only to look up layer definitions by name. Each found
            // node's Tag is passed as an object array to AddLayer, and the road definition is
            // reused for both maps.
            MapLayersControl   layersNodeControl = new MapLayersControl();
            DevExpress.XtraTreeList.Nodes.TreeListNode terrainNode = layersNodeControl.FindLayerNode("Terrain 3 sec") ;
            m_TerrainMapControl .AddLayer (terrainNode .Tag as object []) ;
            DevExpress.XtraTreeList.Nodes.TreeListNode roadNode = layersNodeControl.FindLayerNode("Road Layer") ;
            m_TerrainMapControl.AddLayer(roadNode.Tag as object[]);
            m_TerrainMapControl.AddLayer("LibLayerPlugins.PointAreaLayer") ;

            m_ResultantMapControl.AddLayer("LibLayerPlugins.MatrixLayer") ;
            m_ResultantMapControl.AddLayer(roadNode.Tag as object[]);
            m_ResultantMapControl.AddLayer("LibLayerPlugins.RadioLayer");
       
        }
             
       
        /// <summary>
        /// Builds three root branches: Propagation Study Defaults (Radio, Matrices, Contours),
        /// Radio Propagation (Radio, Matrices, Contours) and Composite Study (Composite Matrix).
        /// Default matrices and contours get one child per dictionary entry. The Radio Propagation
        /// children start empty and are filled by PresentActiveRadioToUI.
        /// </summary>
        private void InitializeObjectBrowser()
        {
            m_ObjectBrowserNodes  = new HeteroData(64) ;

            //  Initial node #1
            m_ObjectBrowserControl.BeginInit();
            // Nodes appended between BeginUnboundLoad and EndUnboundLoad are loaded as one batch
            // instead of one at a time.
            m_ObjectBrowserControl.BeginUnboundLoad();

            // A null parent makes this a root node. Child nodes below pass their parent's Id
            // instead.
            DevExpress.XtraTreeList.Nodes.TreeListNode rootNode_Defaults = m_ObjectBrowserControl.AppendNode(new object[]    {
                "Propagation Study Defaults"
            },
                null);
            m_ObjectBrowserNodes .SetData(c_OBNode_Defaults , rootNode_Defaults ) ;
            rootNode_Defaults.Expanded = false;

            ((ExtendedTreeListNode)m_ObjectBrowserControl.Nodes[0]).Height = 55 ;
            HeteroData heteroData = new HeteroData() ;  
            heteroData.SetData("OBNodeName", "Propagation Study Defaults");
            heteroData.SetData("OBNodeImageIndex", c_ImageIndex_Defaults);
            heteroData.SetData(c_KeyCellStyle, c_CellStyle_DefaultsGroup);
            heteroData.SetData("OBNodeType", ObjectBrowserNodeTypeEnum.WholeObject);
            // "OBNodeType" and "OBNodeObject" bind the node to a model object. Here the node is
            // bound to the whole defaults object of the study.
            heteroData.SetData("OBNodeObject", m_MacroPropagationStudy.PropagationStudyDefaults);
            rootNode_Defaults.Tag = heteroData;

            DevExpress.XtraTreeList.Nodes.TreeListNode rootNode_Defaults_Radio = m_ObjectBrowserControl.AppendNode(new object[]    {
                "Radio" }, 
                rootNode_Defaults.Id);
            m_ObjectBrowserNodes.SetData(c_OBNode_Defaults_Radio, rootNode_Defaults_Radio); 
            heteroData = new HeteroData();
            heteroData.SetData("OBNodeName", "Default Radio");
            heteroData.SetData("OBNodeImageIndex", c_ImageIndex_Radio);
            heteroData.SetData(c_KeyCellStyle, c_CellStyle_DefaultsItem);
            heteroData.SetData("OBNodeBackColor1", c_CellStyleColor1_DefaultsItem);
            heteroData.SetData("OBNodeBackColor2", c_CellStyleColor2_DefaultsItem);
            heteroData.SetData("OBNodeType", ObjectBrowserNodeTypeEnum.WholeObject);
            heteroData.SetData("OBNodeObject", m_MacroPropagationStudy.PropagationStudyDefaults.NewRadio);
            rootNode_Defaults_Radio.Tag = heteroData;

            DevExpress.XtraTreeList.Nodes.TreeListNode rootNode_Defaults_Matrices = m_ObjectBrowserControl.AppendNode(new object[]    {
                "Matrices" }, 
                rootNode_Defaults.Id);
            m_ObjectBrowserNodes.SetData(c_OBNode_Defaults_Matrices, rootNode_Defaults_Matrices);
            heteroData = new HeteroData();
            heteroData.SetData("OBNodeName", "Default Matrices");
            heteroData.SetData("OBNodeImageIndex", c_ImageIndex_FSMatrix);
            heteroData.SetData(c_KeyCellStyle, c_CellStyle_DefaultsSubGroup);
            rootNode_Defaults_Matrices.Tag = heteroData;

            // Adds one child under Default Matrices for each named matrix descriptor in the
            // defaults. An empty dictionary leaves the sub-group without children.
            PropagationCollectionToTreeNodes<PropagationMatrixDescriptor>(m_MacroPropagationStudy.PropagationStudyDefaults.DefaultMatrixDescriptions.CollectionDictionary,
                m_ObjectBrowserControl,
                rootNode_Defaults_Matrices,
                c_ImageIndex_FSMatrix,
                c_CellStyle_DefaultsItem ,
                c_CellStyleColor1_DefaultsItem,
                c_CellStyleColor2_DefaultsItem);

            DevExpress.XtraTreeList.Nodes.TreeListNode rootNode_Defaults_Contours = m_ObjectBrowserControl.AppendNode(new object[]    {
                "Contours" }, 
                rootNode_Defaults.Id);
            m_ObjectBrowserNodes.SetData(c_OBNode_Defaults_Contours, rootNode_Defaults_Contours);
            heteroData = new HeteroData();
            heteroData.SetData("OBNodeName", "Default Contours");
            heteroData.SetData("OBNodeImageIndex", c_ImageIndex_Controur);
            heteroData.SetData(c_KeyCellStyle, c_CellStyle_DefaultsSubGroup);
            rootNode_Defaults_Contours.Tag = heteroData;

            PropagationCollectionToTreeNodes<IContourDescriptor>(m_MacroPropagationStudy.PropagationStudyDefaults.DefaultContourDescriptions.CollectionDictionary,
                m_ObjectBrowserControl,
                rootNode_Defaults_Contours,
                c_ImageIndex_Controur,
                c_CellStyle_DefaultsItem,
                c_CellStyleColor1_DefaultsItem,
                c_CellStyleColor2_DefaultsItem);

            DevExpress.XtraTreeList.Nodes.TreeListNode rootNode_RadioPropagation = m_ObjectBrowserControl.AppendNode(new object[]    {
                "Radio Propagation" ,
                 
            },
                    null);
            m_ObjectBrowserNodes.SetData(c_OBNode_RadioPropagation, rootNode_RadioPropagation);
            heteroData = new HeteroData();
            heteroData.SetData("OBNodeName", "Radio Propagation");
            heteroData.SetData("OBNodeImageIndex", c_ImageIndex_SingleFSMap );
            heteroData.SetData(c_KeyCellStyle, c_CellStyle_RadioGroup);
            rootNode_RadioPropagation.Tag = heteroData;

            DevExpress.XtraTreeList.Nodes.TreeListNode rootNode_RadioPropagation_Radio = m_ObjectBrowserControl.AppendNode(new object[]    {
                "Radio" }, 
                rootNode_RadioPropagation.Id);
            m_ObjectBrowserNodes.SetData(c_OBNode_RadioPropagation_Radio, rootNode_RadioPropagation_Radio);
            heteroData = new HeteroData();
            heteroData.SetData("OBNodeName", "Radio");
            heteroData.SetData("OBNodeImageIndex", c_ImageIndex_Radio );
            heteroData.SetData(c_KeyCellStyle, c_CellStyle_RadioItem);
            rootNode_RadioPropagation_Radio.Tag = heteroData;

            DevExpress.XtraTreeList.Nodes.TreeListNode rootNode_RadioPropagation_Matrices = m_ObjectBrowserControl.AppendNode(new object[]    {
                "Matrices" }, 
                rootNode_RadioPropagation.Id);
            m_ObjectBrowserNodes.SetData(c_OBNode_RadioPropagation_Matrices, rootNode_RadioPropagation_Matrices);
            heteroData = new HeteroData();
            heteroData.SetData("OBNodeName", "Matrices");
            heteroData.SetData("OBNodeImageIndex", c_ImageIndex_FSMatrix );
            heteroData.SetData(c_KeyCellStyle, c_CellStyle_RadioSubGroup);
            rootNode_RadioPropagation_Matrices.Tag = heteroData;

            DevExpress.XtraTreeList.Nodes.TreeListNode rootNode_RadioPropagation_Contours = m_ObjectBrowserControl.AppendNode(new object[]    {
                "Contours" }, 
                rootNode_RadioPropagation.Id);
            m_ObjectBrowserNodes.SetData(c_OBNode_RadioPropagation_Contours, rootNode_RadioPropagation_Contours);
            heteroData = new HeteroData();
            heteroData.SetData("OBNodeName", "Contours");
            heteroData.SetData("OBNodeImageIndex", c_ImageIndex_Controur);
            heteroData.SetData(c_KeyCellStyle, c_CellStyle_RadioSubGroup);
            rootNode_RadioPropagation_Contours.Tag = heteroData;

            m_ObjectBrowserControl.EndUnboundLoad();
            m_ObjectBrowserControl.EndInit();

            // Selects the first root, the Defaults node, once the batched load is done. The
            // Composite Study branch is appended after this, outside the batch.
            m_ObjectBrowserControl.SelectNode(m_ObjectBrowserControl.Nodes[0]);

            //  Initial node #2
            DevExpress.XtraTreeList.Nodes.TreeListNode rootNode_CompositeStudy = m_ObjectBrowserControl.AppendNode(new object[]    {
                "Composite Study" ,
                 
            },
                    null);
            m_ObjectBrowserNodes.SetData(c_OBNode_CompositeStudy, rootNode_CompositeStudy );
            heteroData = new HeteroData();
            heteroData.SetData("OBNodeName", "Composite Study Parameters");
            heteroData.SetData("OBNodeImageIndex", c_ImageIndex_CompositeMap );
            heteroData.SetData(c_KeyCellStyle, c_CellStyle_CompositeGroup);
            rootNode_CompositeStudy.Tag = heteroData;

            DevExpress.XtraTreeList.Nodes.TreeListNode node_CompositeStudy_Matrix = m_ObjectBrowserControl.AppendNode(new object[]    {
                "Composite Matrix" }, 
                rootNode_CompositeStudy.Id);
            m_ObjectBrowserNodes.SetData(c_OBNode_CompositeMatrix, node_CompositeStudy_Matrix);
            heteroData = new HeteroData();
            heteroData.SetData("OBNodeName", "Composite Matrix");
            heteroData.SetData("OBNodeImageIndex", c_ImageIndex_Radio );
            heteroData.SetData(c_KeyCellStyle, c_CellStyle_CompositeItem);
            heteroData.SetData("OBNodeType", ObjectBrowserNodeTypeEnum.WholeObject);
            heteroData.SetData("OBNodeObject", m_MacroPropagationStudy.PropagationStudyDefaults.NewRadio);
            node_CompositeStudy_Matrix.Tag = heteroData;

        }

        /// <summary>
        /// Appends one child under l_RootNode for each dictionary entry, in enumeration order. The
        /// key is both the displayed Name and the tag's "OBNodeName", and the value is stored as
        /// "OBNodeObject". A null or empty collection, or a null root, adds nothing. It is static,
        /// so it uses only its parameters and the constant style key.
        /// </summary>
        static private void PropagationCollectionToTreeNodes<T>(
            Dictionary<string, T> a_Collection, 
            ObjectBrowserControl a_ObjectBrowser , 
            DevExpress.XtraTreeList.Nodes.TreeListNode l_RootNode, 
            int a_ImageIndex,
            string a_ItemStyle,
            Color a_BackColor1,
            Color a_BackColor2)
            where T : class
        {
            if (a_Collection == null || a_Collection.Count == 0)
                return;
            if (l_RootNode == null)
                return ;
         
            foreach (KeyValuePair<string, T> kvp in a_Collection)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode node = a_ObjectBrowser.AppendNode(new object[]    {
                    kvp.Key }, 
                    l_RootNode.Id);
     
                HeteroData heteroData = new HeteroData();
                heteroData.SetData("OBNodeName", kvp.Key);
                heteroData.SetData("OBNodeImageIndex", a_ImageIndex);
                heteroData.SetData(c_KeyCellStyle, a_ItemStyle );
                // Color.IsEmpty is true only for the default Color value, so colours built with
                // Color.FromArgb always pass. A default Color in either argument stores neither
                // colour.
                if (!a_BackColor1.IsEmpty && !a_BackColor2.IsEmpty )
                {
                    heteroData.SetData("OBNodeBackColor1", a_BackColor1);
                    heteroData.SetData("OBNodeBackColor2", a_BackColor2);
                }
                heteroData.SetData("OBNodeType", ObjectBrowserNodeTypeEnum.WholeObject);
                heteroData.SetData("OBNodeObject", kvp.Value);
                node.Tag = heteroData;
            }
        }

        /// <summary>
        /// Get Image index of Object Browser node
        /// </summary>
        private void OnGetStateImage(object sender, DevExpress.XtraTreeList.GetStateImageEventArgs e)
        {
            // Nodes without a HeteroData tag get index -1, so no state image is drawn for them.
            // Tagged nodes use the index stored when the node was built.
            HeteroData tagData = e.Node.Tag as HeteroData ;
            if (tagData == null)
            {
                e.NodeImageIndex = -1;
                return;
            }
            e.NodeImageIndex =  tagData.GetInt32("OBNodeImageIndex");
        }

        /// <summary>
        /// Sets the cell font and colours from the node's style name. The font is chosen first by
        /// substring, the focused node is handled next, and the colours come last by exact name.
        /// </summary>
        private void ObjectBrowserCustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            HeteroData tagData = e.Node.Tag as HeteroData;
            if (tagData == null)
            {
                return;
            }
            string l_Style = tagData.GetString(c_KeyCellStyle);
            if (string.IsNullOrEmpty(l_Style))
            {
                return;
            }

            bool l_IsexceptionStyle = false ;
            // "SubGroup" must be tested before "Group", because every sub-group name also contains
            // "Group". For example, "DefaultsSubGroup" gets m_SubGroupFont, "DefaultsGroup" gets
            // m_GroupFont, and "RadioItem" keeps the default font.
            if (l_Style.Contains("SubGroup"))
            {
                e.Appearance.Font = m_SubGroupFont;
                l_IsexceptionStyle = true;
            }
            else if (l_Style.Contains("Group"))
            {
                e.Appearance.Font = m_GroupFont;
                l_IsexceptionStyle = true;
            }

            // For the focused node, only group and sub-group cells get the blue highlight
            // gradient. Focused item cells return with their colours untouched, so they keep the
            // tree's own focused-row look.
            if (e.Node == m_ObjectBrowserControl.FocusedNode)
            {
                if (l_IsexceptionStyle)
                {
                    e.Appearance.ForeColor = Color.FromArgb(250, 250, 250) ;
                    e.Appearance.BackColor = Color.FromArgb(86, 161, 255) ;
                    e.Appearance.BackColor2 = Color.FromArgb(16, 16, 64)  ;
                    e.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                }
                return;
            }
         
            // Each named style has its own colour pair with a vertical gradient. A name that
            // matches none of them falls through to the brown-on-white appearance in the final
            // branch.
            if (l_Style == c_CellStyle_DefaultsGroup)
            {
                e.Appearance.ForeColor = Color.DarkBlue;
                e.Appearance.BackColor = Color.FromArgb(234, 251, 253) ;
                e.Appearance.BackColor2 = Color.FromArgb(192, 228, 245);
                e.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            }
            else if (l_Style == c_CellStyle_DefaultsSubGroup)
            {
                e.Appearance.ForeColor = Color.FromArgb(86, 86, 76);
                e.Appearance.BackColor = Color.FromArgb(234, 250, 252);
                e.Appearance.BackColor2 = Color.FromArgb(201, 238, 255);
                e.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            }
            else if(l_Style == c_CellStyle_DefaultsItem)
            {
                e.Appearance.ForeColor = Color.FromArgb(51, 51, 97);
                e.Appearance.BackColor = Color.FromArgb(246, 249, 255);
                e.Appearance.BackColor2 = Color.FromArgb(238, 253, 254) ;
                e.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            }
            else if(l_Style  == c_CellStyle_RadioGroup)
            {
                e.Appearance.ForeColor = Color.DarkBlue ;
                e.Appearance.ForeColor = Color.FromArgb(91, 106, 83);
                e.Appearance.BackColor = Color.FromArgb(221, 246, 165);
                e.Appearance.BackColor2 = Color.FromArgb(212, 234, 156) ;
                e.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            }
            else if(l_Style == c_CellStyle_RadioSubGroup)
            {
                e.Appearance.ForeColor = Color.FromArgb(91, 106, 83);
                e.Appearance.BackColor = Color.FromArgb(227, 252, 171);
                e.Appearance.BackColor2 = Color.FromArgb(220, 243, 164);
                e.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            }
            else if(l_Style == c_CellStyle_RadioItem)
            {
                e.Appearance.ForeColor = Color.FromArgb(91, 106, 83);
                e.Appearance.BackColor = Color.FromArgb(253, 254, 238) ;
                e.Appearance.BackColor2 = Color.FromArgb(245, 248, 232) ;
                e.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            }
            else if(l_Style == c_CellStyle_CompositeGroup)
            {
                e.Appearance.ForeColor = Color.DarkBlue ;
                e.Appearance.BackColor = Color.FromArgb(255,245,181) ;
                e.Appearance.BackColor2 = Color.FromArgb(255,236, 109) ;
                e.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            }
            else if(l_Style  == c_CellStyle_CompositeSubGroup)
            {
                e.Appearance.ForeColor = Color.DarkBlue;
                e.Appearance.BackColor = Color.FromArgb(255,245,181) ;
                e.Appearance.BackColor2 = Color.FromArgb(255,243,172) ;
                e.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            }
            else if(l_Style == c_CellStyle_CompositeItem)
            {
                e.Appearance.ForeColor = Color.DarkBlue;
                e.Appearance.BackColor = Color.FromArgb(255,251,223) ;
                e.Appearance.BackColor2 = Color.FromArgb(255,245,181) ;
                e.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            }
            else
            {
                e.Appearance.ForeColor = Color.FromArgb(140, 116, 100);
                e.Appearance.BackColor = Color.FromArgb(255, 255, 255) ;
                e.Appearance.BackColor2 = Color.FromArgb(255, 255, 255) ;
                e.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            }
            return;
        }
       
        #endregion 

        #region  Overiidings 
        /// <summary>
        /// With an empty body the control never paints its own background. What shows there comes
        /// from the child controls drawn over it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            return ;
        }

        #endregion

        #region  Event hanlers and utilties 

        private void m_NavBarControl_Left_ClientSizeChanged(object sender, EventArgs e)
       {
       }

        private void m_CheckBox_NewProposedRadio_AddToAnalyzed_CheckedChanged(object sender, EventArgs e)
        {

        }
        private void m_CheckBox_NewProposedRadio_AddToInterfering_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Maps a grid view back to the browser that owns it by comparing it with each browser's
        /// RadioBrowserGrid.DefaultView, checking analyzed, then proposed, then interfering. Any
        /// other view, including null when no default view is null, returns null.
        /// </summary>
        public RadioBrowser GetRadioBrowserByGridView(DevExpress.XtraGrid.Views.Grid.GridView a_GridView)
        {
            if (m_RadioBrowser_Analyzed.RadioBrowserGrid.DefaultView == a_GridView)
                return m_RadioBrowser_Analyzed ;
            if (m_RadioBrowser_NewProposed.RadioBrowserGrid.DefaultView == a_GridView)
                return m_RadioBrowser_NewProposed ;
            if (m_RadioBrowser_Interfering.RadioBrowserGrid.DefaultView == a_GridView)
                return m_RadioBrowser_Interfering ;
            return null ;

        }
        /// <summary>
        /// Returns the active radio of whichever browser owns the given view, or null if no browser
        /// matches.
        /// </summary>
        public IRadio GetActiveRadio(DevExpress.XtraGrid.Views.Grid.GridView a_GridView)
        {
            RadioBrowser l_RadioBrowser = GetRadioBrowserByGridView(a_GridView);
            if (l_RadioBrowser == null)
                return null;
            return l_RadioBrowser.GetActiveRadio() ;
        }

        /// <summary>
        /// Reads the analyzed browser directly, so it relies on InitializeUI having created that
        /// browser.
        /// </summary>
        public IRadio GetActiveAnalyzedRadio()
        {
            return m_RadioBrowser_Analyzed.GetActiveRadio();
        }
 
        /// <summary>
        /// Subscribed only on the analyzed browser. Whenever its row count changes, the study's
        /// analyzed radio list is synchronized with the browser's current IRadioObjectList, found
        /// through the sending grid view.
        /// </summary>
        private void OnRowCountChanged_Analyzed(object sender, EventArgs e)
        {
            RadioBrowser l_RadioBrowser = GetRadioBrowserByGridView(sender as DevExpress.XtraGrid.Views.Grid.GridView);
            if (l_RadioBrowser != null)
            {
                m_MacroPropagationStudy.SyznchronyzeRadioObjects_Analyzed(l_RadioBrowser.IRadioObjectList);
            }
        }
        /// <summary>
        /// When the analyzed selection changes, this gets the active radio, asks the study for that
        /// radio's existing SingleRadioPropagation, and creates a default one when none exists. If
        /// both steps return null it logs and leaves the tree and maps unchanged. A sender that is
        /// not a GridView, or no active radio, also returns quietly.
        /// </summary>
        private void OnGridSelectionChanged_Analyzed(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView l_GridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (l_GridView == null)
                return;
            IRadio l_IRadio = GetActiveRadio(l_GridView);
            if (l_IRadio == null)       
                return ;
            SingleRadioPropagation l_SingleRadioPropagation = m_MacroPropagationStudy.GetSingleRadioPropagation_Analyzed(l_IRadio);
            if (l_SingleRadioPropagation == null)
                l_SingleRadioPropagation = m_MacroPropagationStudy.CreateDefaultSingleRadioPropagation_Analyzed(l_IRadio) ;
            if (l_SingleRadioPropagation == null)
            {
                Log.Exception("Cannot get/create  SingleRadioPropagation object for Radio " + l_IRadio.Name);
                return;
            }
            PresentActiveRadioToUI(l_SingleRadioPropagation) ;
 
        }

        /// <summary>
        /// The radio and propagation shown most recently. UpdateMapPages uses m_ActiveRadio to
        /// centre the terrain map.
        /// </summary>
        IRadio                          m_ActiveRadio ;
        SingleRadioPropagation          m_ActiveRadioPropagation ;

        /// <summary>
        /// Collapses the Defaults branch, records the active radio, writes its name into the Info
        /// column of the Radio Propagation nodes, and binds the Radio node to the radio. It then
        /// rebuilds the Matrices children and refreshes the visible map tab and the tree. It
        /// expects the Defaults node to be present in m_ObjectBrowserNodes, which
        /// InitializeObjectBrowser ensures.
        /// </summary>
        private void PresentActiveRadioToUI(SingleRadioPropagation a_SingleRadioPropagation)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode rootNode_Defaults = m_ObjectBrowserNodes.GetData(c_OBNode_Defaults) as DevExpress.XtraTreeList.Nodes.TreeListNode;
            rootNode_Defaults.Expanded = false;

            m_ActiveRadio = a_SingleRadioPropagation .Radio ;
            m_ActiveRadioPropagation = a_SingleRadioPropagation ;
            string l_NodeValue = m_ActiveRadio.Name;

            HeteroData l_NodeData = null;
            //  Update Radio 
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode node = m_ObjectBrowserNodes.GetData(c_OBNode_RadioPropagation) as DevExpress.XtraTreeList.Nodes.TreeListNode;
                if (node != null)
                {
                    // Column 1 is the Aux ("Info") column, so the group row shows the radio name
                    // next to its fixed "Radio Propagation" caption.
                    node.SetValue(1, l_NodeValue);
                }
                node = m_ObjectBrowserNodes.GetData(c_OBNode_RadioPropagation_Radio) as DevExpress.XtraTreeList.Nodes.TreeListNode;
                if (node != null)
                {
                    node.SetValue(1, l_NodeValue);
                    l_NodeData = node.Tag as HeteroData;
                    if (l_NodeData != null)
                    {
                        l_NodeData .SetData("OBNodeType", ObjectBrowserNodeTypeEnum.WholeObject);
                        l_NodeData .SetData("OBNodeObject", a_SingleRadioPropagation.Radio );
                    }
                }

                node = m_ObjectBrowserNodes.GetData(c_OBNode_RadioPropagation_Radio) as DevExpress.XtraTreeList.Nodes.TreeListNode;
                if (node != null)
                {
                    node.SetValue(1, l_NodeValue);
                    l_NodeData = node.Tag as HeteroData;
                    if (l_NodeData != null)
                    {
                        l_NodeData.SetData("OBNodeType", ObjectBrowserNodeTypeEnum.WholeObject);
                        l_NodeData.SetData("OBNodeObject", a_SingleRadioPropagation.Radio);
                    }
                }

                node = m_ObjectBrowserNodes.GetData(c_OBNode_RadioPropagation_Matrices) as DevExpress.XtraTreeList.Nodes.TreeListNode;
                if (node != null)
                {
                    node.SetValue(1, l_NodeValue);
                    l_NodeData = node.Tag as HeteroData;
                    if (l_NodeData != null)
                    {
                        // Clearing first makes the Matrices children reflect only the selected
                        // radio. Without it, selecting radio A and then radio B would list both
                        // radios' matrices.
                        node.Nodes.Clear();
                        PropagationCollectionToTreeNodes<PropagationMatrix>(a_SingleRadioPropagation.PropagationMatricesCollection.CollectionDictionary,
                            m_ObjectBrowserControl,
                            node,
                            c_ImageIndex_FSMatrix,
                            c_CellStyle_RadioItem ,
                            c_CellStyleColor1_RadioItem, c_CellStyleColor2_RadioItem );
                    }
                }
            } 

            // Refreshes whichever inspector tab is currently shown, so a visible map follows the
            // new radio without a tab switch.
            UpdateMapPages(m_TabControl_Inspectors.SelectedTabPage);
            m_ObjectBrowserControl.Refresh();

           
        }

        /// <summary>
        /// The Properties tab needs no update. The Terrain Map tab only recentres on the active
        /// radio, or stays put when there is none. Any other tab receives the result map if it has
        /// no controls, and only the FS Map tab supplies a matrix, taken from the property grid's
        /// selection when that selection is a PropagationMatrix.
        /// </summary>
        private void UpdateMapPages(DevExpress.XtraTab.XtraTabPage a_ActiveTabPage)
        {
            if (a_ActiveTabPage == m_TabPage_Inspectors_ObjectProperties )
                return;
            if (a_ActiveTabPage == m_TabPage_Inspectors_TerrainMap )
            {
                if (m_ActiveRadio != null)
                    m_TerrainMapControl.MapCenter = m_ActiveRadio.LocationLatLon;
                return ;
            }
            if (a_ActiveTabPage.Controls.Count == 0)
            {
                // Adding a control to another tab's collection takes it out of its previous
                // parent. Going from FS Map to Composite Map therefore moves the result map into
                // Composite Map and leaves FS Map empty, and returning moves it back.
                a_ActiveTabPage.Controls.Add(m_ResultantMapControl) ;
            }
            PropagationMatrix l_PropagationMatrix = null;
            if (a_ActiveTabPage == m_TabPage_Inspectrs_FSMap)
            {
                // Any selected object that is not a PropagationMatrix gives null here, and
                // DisplayMatrix then leaves the map as it was.
                l_PropagationMatrix = m_PropertyGridControl.SelectedObject as PropagationMatrix;
            }
             
            DisplayMatrix(m_ResultantMapControl, l_PropagationMatrix ) ;       
        }

        /// <summary>
        /// Needs a map, a matrix, a layer named "Matrix Layer" and a non-null GeoMatrixF. If any of
        /// them is missing the map is left unchanged. Otherwise it passes the matrix and its
        /// descriptor's FS colour table to the layer and recentres the map.
        /// </summary>
        private void DisplayMatrix(MapControl2D a_MapControl, PropagationMatrix a_PropagationMatrix)
        {
            if (a_MapControl == null)
                return ;
            if (a_PropagationMatrix == null)
                return;

            LibPluginInterfaces.Layer.ILayerPlugin l_MatrixLayer = a_MapControl.MainLayer["Matrix Layer"];
            if (l_MatrixLayer != null)
            {
                // SetupLayerData receives its inputs as a name-keyed dictionary. The keys
                // "DataSourceMatrix" and "ColorTable" are the names this layer is given its data
                // under.
                Dictionary<string, object> l_PluginInitProps = new Dictionary<string, object>()   ;
                LibPointCollections.Geo.GeoMatrixF l_GeoMatrixF = null ;
                ColorTable l_ColorTable = null ;
                if (a_PropagationMatrix != null)
                {
                    l_GeoMatrixF = a_PropagationMatrix.Matrix;
                    if (l_GeoMatrixF == null)
                        return;
                    l_ColorTable = a_PropagationMatrix .PropagationMatrixDescriptor .FSColorTable ;
               
                }
                l_PluginInitProps.Add("DataSourceMatrix", l_GeoMatrixF) ;
                l_PluginInitProps.Add("ColorTable", l_ColorTable) ;

                l_MatrixLayer.SetupLayerData(l_PluginInitProps);

                // Recentres on the centre of the matrix's coordinate-system extent, so the newly
                // drawn matrix is in view.
                if (l_GeoMatrixF != null)
                    a_MapControl.MapCenter = l_GeoMatrixF.CoordinateSystem.Extent.CenterLocation;
                else if (a_PropagationMatrix != null && a_PropagationMatrix.PropagationMatrixDescriptor != null && a_PropagationMatrix.PropagationMatrixDescriptor.Radio != null)
                a_MapControl.MapCenter = a_PropagationMatrix.PropagationMatrixDescriptor.Radio.LocationLatLon;
                
            }
        }

        /// <summary>
        /// Runs on every inspector tab change, passing the newly selected page so the map refresh
        /// applies to the page that is now visible.
        /// </summary>
        private void m_TabControl_Inspectors_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            UpdateMapPages(e.Page) ;
        }

        /// <summary>
        /// Wired in InitializeComponent to the toolbar's Calculate button.
        /// </summary>
        private void m_BarButton_Calculate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CalculateStudy() ;
        }

        private void CalculateStudy()
        {

        }

           
        #endregion 
    }
}
