namespace LibControls.Maps
{
  partial class MapLayerManagerControl
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( MapLayerManagerControl ) );
      this.m_LayerManager_BarManager = new DevExpress.XtraBars.BarManager( this.components );
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.m_ImageList = new System.Windows.Forms.ImageList( this.components );
      this.m_PupupMenuItem_Properties = new DevExpress.XtraBars.BarButtonItem();
      this.m_PupupMenuItem_MoveDown = new DevExpress.XtraBars.BarButtonItem();
      this.m_PupupMenuItem_MoveUp = new DevExpress.XtraBars.BarButtonItem();
      this.m_PupupMenuItem_RemoveLayer = new DevExpress.XtraBars.BarButtonItem();
      this.m_PupupMenuItem_RemoveAll = new DevExpress.XtraBars.BarButtonItem();
      this.m_PopupMenu = new DevExpress.XtraBars.PopupMenu( this.components );
      this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
      this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
      this.m_MapLayersTreeView = new DevExpress.XtraTreeList.TreeList();
      this.m_LayerColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      this.m_MoveLayerDownButton = new DevExpress.XtraEditors.SimpleButton();
      this.m_MoveLayerUpButton = new DevExpress.XtraEditors.SimpleButton();
      this.m_RemoveLayerButton = new DevExpress.XtraEditors.SimpleButton();
      this.m_AddLayerButton = new DevExpress.XtraEditors.SimpleButton();
      this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
      this.m_PermCheckEdit = new DevExpress.XtraEditors.CheckEdit();
      this.m_Apply2ButtonClick = new DevExpress.XtraEditors.SimpleButton();
      this.m_LayerManagerTreeList = new DevExpress.XtraTreeList.TreeList();
      this.tlcVisible = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.riCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      this.tlcName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.tlcAlpha = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.riAlphaSlider = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
      this.treeListBindingSource = new System.Windows.Forms.BindingSource( this.components );
      this.riColorEditor = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
      this.riSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
      this.riAlphaSelector = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
      this.m_BarManager = new DevExpress.XtraBars.BarManager( this.components );
      this.bar1 = new DevExpress.XtraBars.Bar();
      this.bar2 = new DevExpress.XtraBars.Bar();
      this.m_StatusBar = new DevExpress.XtraBars.Bar();
      this.m_StatusBarMessage = new DevExpress.XtraBars.BarStaticItem();
      this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
      this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
      this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
      this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
      this.m_AllLayersPopupMenu = new DevExpress.XtraBars.PopupMenu( this.components );
      this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
      ( (System.ComponentModel.ISupportInitialize)( this.m_LayerManager_BarManager ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.m_PopupMenu ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.splitContainerControl1 ) ).BeginInit();
      this.splitContainerControl1.SuspendLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.panelControl2 ) ).BeginInit();
      this.panelControl2.SuspendLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.m_MapLayersTreeView ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.panelControl1 ) ).BeginInit();
      this.panelControl1.SuspendLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.panelControl3 ) ).BeginInit();
      this.panelControl3.SuspendLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.m_PermCheckEdit.Properties ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.m_LayerManagerTreeList ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.riCheckEdit ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.riAlphaSlider ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.treeListBindingSource ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.riColorEditor ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.riSpinEdit ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.riAlphaSelector ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.m_BarManager ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.m_AllLayersPopupMenu ) ).BeginInit();
      this.SuspendLayout();
      // 
      // m_LayerManager_BarManager
      // 
      this.m_LayerManager_BarManager.DockControls.Add( this.barDockControlTop );
      this.m_LayerManager_BarManager.DockControls.Add( this.barDockControlBottom );
      this.m_LayerManager_BarManager.DockControls.Add( this.barDockControlLeft );
      this.m_LayerManager_BarManager.DockControls.Add( this.barDockControlRight );
      this.m_LayerManager_BarManager.Form = this;
      this.m_LayerManager_BarManager.Images = this.m_ImageList;
      this.m_LayerManager_BarManager.Items.AddRange( new DevExpress.XtraBars.BarItem[] {
            this.m_PupupMenuItem_Properties,
            this.m_PupupMenuItem_MoveDown,
            this.m_PupupMenuItem_MoveUp,
            this.m_PupupMenuItem_RemoveLayer,
            this.m_PupupMenuItem_RemoveAll} );
      this.m_LayerManager_BarManager.MaxItemId = 7;
      // 
      // m_ImageList
      // 
      this.m_ImageList.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "m_ImageList.ImageStream" ) ) );
      this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
      this.m_ImageList.Images.SetKeyName( 0, "" );
      this.m_ImageList.Images.SetKeyName( 1, "" );
      this.m_ImageList.Images.SetKeyName( 2, "" );
      this.m_ImageList.Images.SetKeyName( 3, "" );
      this.m_ImageList.Images.SetKeyName( 4, "" );
      this.m_ImageList.Images.SetKeyName( 5, "GreenRightArrow16x16.png" );
      this.m_ImageList.Images.SetKeyName( 6, "GreenLeftArrow16x16.png" );
      // 
      // m_PupupMenuItem_Properties
      // 
      this.m_PupupMenuItem_Properties.Caption = "Properties";
      this.m_PupupMenuItem_Properties.Id = 1;
      this.m_PupupMenuItem_Properties.ImageIndex = 4;
      this.m_PupupMenuItem_Properties.Name = "m_PupupMenuItem_Properties";
      this.m_PupupMenuItem_Properties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.m_PupupMenuItem_Properties_ItemClick );
      // 
      // m_PupupMenuItem_MoveDown
      // 
      this.m_PupupMenuItem_MoveDown.Caption = "Move Down";
      this.m_PupupMenuItem_MoveDown.Id = 3;
      this.m_PupupMenuItem_MoveDown.ImageIndex = 0;
      this.m_PupupMenuItem_MoveDown.Name = "m_PupupMenuItem_MoveDown";
      this.m_PupupMenuItem_MoveDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.m_PupupMenuItem_MoveDown_ItemClick );
      // 
      // m_PupupMenuItem_MoveUp
      // 
      this.m_PupupMenuItem_MoveUp.Caption = "Move Up";
      this.m_PupupMenuItem_MoveUp.Id = 4;
      this.m_PupupMenuItem_MoveUp.ImageIndex = 1;
      this.m_PupupMenuItem_MoveUp.Name = "m_PupupMenuItem_MoveUp";
      this.m_PupupMenuItem_MoveUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.m_PupupMenuItem_MoveUp_ItemClick );
      // 
      // m_PupupMenuItem_RemoveLayer
      // 
      this.m_PupupMenuItem_RemoveLayer.Caption = "Remove Layer";
      this.m_PupupMenuItem_RemoveLayer.Id = 5;
      this.m_PupupMenuItem_RemoveLayer.ImageIndex = 2;
      this.m_PupupMenuItem_RemoveLayer.Name = "m_PupupMenuItem_RemoveLayer";
      this.m_PupupMenuItem_RemoveLayer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.m_PupupMenuItem_RemoveLayer_ItemClick );
      // 
      // m_PupupMenuItem_RemoveAll
      // 
      this.m_PupupMenuItem_RemoveAll.Caption = "Remove All";
      this.m_PupupMenuItem_RemoveAll.Id = 6;
      this.m_PupupMenuItem_RemoveAll.Name = "m_PupupMenuItem_RemoveAll";
      this.m_PupupMenuItem_RemoveAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.m_PupupMenuItem_RemoveAll_ItemClick );
      // 
      // m_PopupMenu
      // 
      this.m_PopupMenu.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_PupupMenuItem_RemoveLayer),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.m_PupupMenuItem_RemoveAll, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_PupupMenuItem_MoveUp, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_PupupMenuItem_MoveDown),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_PupupMenuItem_Properties, true)} );
      this.m_PopupMenu.Manager = this.m_LayerManager_BarManager;
      this.m_PopupMenu.Name = "m_PopupMenu";
      this.m_PopupMenu.CloseUp += new System.EventHandler( this.m_PopupMenu_CloseUp );
      // 
      // splitContainerControl1
      // 
      this.splitContainerControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
      this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Top;
      this.splitContainerControl1.Location = new System.Drawing.Point( 0, 49 );
      this.splitContainerControl1.Name = "splitContainerControl1";
      this.splitContainerControl1.Panel1.Controls.Add( this.panelControl2 );
      this.splitContainerControl1.Panel1.Controls.Add( this.panelControl1 );
      this.splitContainerControl1.Panel1.Text = "splitContainerControl1_Panel1";
      this.splitContainerControl1.Panel2.Controls.Add( this.panelControl3 );
      this.splitContainerControl1.Panel2.Controls.Add( this.m_LayerManagerTreeList );
      this.splitContainerControl1.Panel2.Text = "splitContainerControl1_Panel2";
      this.splitContainerControl1.Size = new System.Drawing.Size( 521, 358 );
      this.splitContainerControl1.SplitterPosition = 270;
      this.splitContainerControl1.TabIndex = 5;
      this.splitContainerControl1.Text = "splitContainerControl1";
      // 
      // panelControl2
      // 
      this.panelControl2.Controls.Add( this.m_MapLayersTreeView );
      this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl2.Location = new System.Drawing.Point( 0, 0 );
      this.panelControl2.Name = "panelControl2";
      this.panelControl2.Size = new System.Drawing.Size( 230, 350 );
      this.panelControl2.TabIndex = 12;
      // 
      // m_MapLayersTreeView
      // 
      this.m_MapLayersTreeView.Columns.AddRange( new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.m_LayerColumn} );
      this.m_MapLayersTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_MapLayersTreeView.Location = new System.Drawing.Point( 2, 2 );
      this.m_MapLayersTreeView.Name = "m_MapLayersTreeView";
      this.m_MapLayersTreeView.OptionsBehavior.DragNodes = true;
      this.m_MapLayersTreeView.Size = new System.Drawing.Size( 226, 346 );
      this.m_MapLayersTreeView.TabIndex = 9;
      this.m_MapLayersTreeView.MouseUp += new System.Windows.Forms.MouseEventHandler( this.m_MapLayersTreeView_MouseUp );
      this.m_MapLayersTreeView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler( this.m_MapLayersTreeView_MouseDoubleClick );
      this.m_MapLayersTreeView.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler( this.m_MapLayersTreeView_FocusedNodeChanged );
      // 
      // m_LayerColumn
      // 
      this.m_LayerColumn.Caption = "Layer";
      this.m_LayerColumn.FieldName = "Layer";
      this.m_LayerColumn.Name = "m_LayerColumn";
      this.m_LayerColumn.OptionsColumn.AllowEdit = false;
      this.m_LayerColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
      this.m_LayerColumn.Visible = true;
      this.m_LayerColumn.VisibleIndex = 0;
      // 
      // panelControl1
      // 
      this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControl1.Controls.Add( this.m_MoveLayerDownButton );
      this.panelControl1.Controls.Add( this.m_MoveLayerUpButton );
      this.panelControl1.Controls.Add( this.m_RemoveLayerButton );
      this.panelControl1.Controls.Add( this.m_AddLayerButton );
      this.panelControl1.Dock = System.Windows.Forms.DockStyle.Right;
      this.panelControl1.Location = new System.Drawing.Point( 230, 0 );
      this.panelControl1.Name = "panelControl1";
      this.panelControl1.Size = new System.Drawing.Size( 36, 350 );
      this.panelControl1.TabIndex = 11;
      // 
      // m_MoveLayerDownButton
      // 
      this.m_MoveLayerDownButton.ImageIndex = 0;
      this.m_MoveLayerDownButton.ImageList = this.m_ImageList;
      this.m_MoveLayerDownButton.Location = new System.Drawing.Point( 6, 221 );
      this.m_MoveLayerDownButton.Name = "m_MoveLayerDownButton";
      this.m_MoveLayerDownButton.Size = new System.Drawing.Size( 25, 23 );
      this.m_MoveLayerDownButton.TabIndex = 14;
      this.m_MoveLayerDownButton.Text = "+ ";
      this.m_MoveLayerDownButton.Click += new System.EventHandler( this.m_MoveLayerDownButton_Click );
      // 
      // m_MoveLayerUpButton
      // 
      this.m_MoveLayerUpButton.ImageIndex = 1;
      this.m_MoveLayerUpButton.ImageList = this.m_ImageList;
      this.m_MoveLayerUpButton.Location = new System.Drawing.Point( 6, 191 );
      this.m_MoveLayerUpButton.Name = "m_MoveLayerUpButton";
      this.m_MoveLayerUpButton.Size = new System.Drawing.Size( 25, 23 );
      this.m_MoveLayerUpButton.TabIndex = 13;
      this.m_MoveLayerUpButton.Text = "+ ";
      this.m_MoveLayerUpButton.Click += new System.EventHandler( this.m_MoveLayerUpButton_Click );
      // 
      // m_RemoveLayerButton
      // 
      this.m_RemoveLayerButton.ImageIndex = 6;
      this.m_RemoveLayerButton.ImageList = this.m_ImageList;
      this.m_RemoveLayerButton.Location = new System.Drawing.Point( 6, 150 );
      this.m_RemoveLayerButton.Name = "m_RemoveLayerButton";
      this.m_RemoveLayerButton.Size = new System.Drawing.Size( 25, 23 );
      this.m_RemoveLayerButton.TabIndex = 12;
      this.m_RemoveLayerButton.Text = "- ";
      this.m_RemoveLayerButton.Click += new System.EventHandler( this.m_RemoveLayer_Click );
      // 
      // m_AddLayerButton
      // 
      this.m_AddLayerButton.ImageIndex = 5;
      this.m_AddLayerButton.ImageList = this.m_ImageList;
      this.m_AddLayerButton.Location = new System.Drawing.Point( 6, 120 );
      this.m_AddLayerButton.Name = "m_AddLayerButton";
      this.m_AddLayerButton.Size = new System.Drawing.Size( 25, 23 );
      this.m_AddLayerButton.TabIndex = 11;
      this.m_AddLayerButton.Text = "+ ";
      this.m_AddLayerButton.Click += new System.EventHandler( this.m_AddLayerButton_Click );
      // 
      // panelControl3
      // 
      this.panelControl3.AutoSize = true;
      this.panelControl3.Controls.Add( this.m_PermCheckEdit );
      this.panelControl3.Controls.Add( this.m_Apply2ButtonClick );
      this.panelControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelControl3.Location = new System.Drawing.Point( 0, 310 );
      this.panelControl3.Name = "panelControl3";
      this.panelControl3.Size = new System.Drawing.Size( 237, 40 );
      this.panelControl3.TabIndex = 7;
      // 
      // m_PermCheckEdit
      // 
      this.m_PermCheckEdit.Location = new System.Drawing.Point( 8, 10 );
      this.m_PermCheckEdit.Name = "m_PermCheckEdit";
      this.m_PermCheckEdit.Properties.Caption = " Make Permanent";
      this.m_PermCheckEdit.Size = new System.Drawing.Size( 114, 19 );
      this.m_PermCheckEdit.TabIndex = 8;
      this.m_PermCheckEdit.Visible = false;
      this.m_PermCheckEdit.CheckedChanged += new System.EventHandler( this.m_PermCheckEdit_CheckedChanged );
      // 
      // m_Apply2ButtonClick
      // 
      this.m_Apply2ButtonClick.Location = new System.Drawing.Point( 149, 10 );
      this.m_Apply2ButtonClick.Name = "m_Apply2ButtonClick";
      this.m_Apply2ButtonClick.Size = new System.Drawing.Size( 83, 23 );
      this.m_Apply2ButtonClick.TabIndex = 7;
      this.m_Apply2ButtonClick.Text = "Apply";
      this.m_Apply2ButtonClick.Click += new System.EventHandler( this.m_Apply2ButtonClick_Click );
      // 
      // m_LayerManagerTreeList
      // 
      this.m_LayerManagerTreeList.AllowDrop = true;
      this.m_LayerManagerTreeList.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 236 ) ) ) ), ( (int)( ( (byte)( 246 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.Empty.BackColor2 = System.Drawing.Color.White;
      this.m_LayerManagerTreeList.Appearance.Empty.Options.UseBackColor = true;
      this.m_LayerManagerTreeList.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 247 ) ) ) ), ( (int)( ( (byte)( 251 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 247 ) ) ) ), ( (int)( ( (byte)( 251 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
      this.m_LayerManagerTreeList.Appearance.EvenRow.Options.UseBackColor = true;
      this.m_LayerManagerTreeList.Appearance.EvenRow.Options.UseBorderColor = true;
      this.m_LayerManagerTreeList.Appearance.EvenRow.Options.UseForeColor = true;
      this.m_LayerManagerTreeList.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
      this.m_LayerManagerTreeList.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
      this.m_LayerManagerTreeList.Appearance.FocusedCell.Options.UseBackColor = true;
      this.m_LayerManagerTreeList.Appearance.FocusedCell.Options.UseForeColor = true;
      this.m_LayerManagerTreeList.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 38 ) ) ) ), ( (int)( ( (byte)( 109 ) ) ) ), ( (int)( ( (byte)( 189 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 59 ) ) ) ), ( (int)( ( (byte)( 139 ) ) ) ), ( (int)( ( (byte)( 206 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
      this.m_LayerManagerTreeList.Appearance.FocusedRow.Options.UseBackColor = true;
      this.m_LayerManagerTreeList.Appearance.FocusedRow.Options.UseBorderColor = true;
      this.m_LayerManagerTreeList.Appearance.FocusedRow.Options.UseForeColor = true;
      this.m_LayerManagerTreeList.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 104 ) ) ) ), ( (int)( ( (byte)( 184 ) ) ) ), ( (int)( ( (byte)( 251 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 104 ) ) ) ), ( (int)( ( (byte)( 184 ) ) ) ), ( (int)( ( (byte)( 251 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
      this.m_LayerManagerTreeList.Appearance.FooterPanel.Options.UseBackColor = true;
      this.m_LayerManagerTreeList.Appearance.FooterPanel.Options.UseBorderColor = true;
      this.m_LayerManagerTreeList.Appearance.FooterPanel.Options.UseForeColor = true;
      this.m_LayerManagerTreeList.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 104 ) ) ) ), ( (int)( ( (byte)( 184 ) ) ) ), ( (int)( ( (byte)( 251 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 104 ) ) ) ), ( (int)( ( (byte)( 184 ) ) ) ), ( (int)( ( (byte)( 251 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.GroupButton.Options.UseBackColor = true;
      this.m_LayerManagerTreeList.Appearance.GroupButton.Options.UseBorderColor = true;
      this.m_LayerManagerTreeList.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 170 ) ) ) ), ( (int)( ( (byte)( 216 ) ) ) ), ( (int)( ( (byte)( 254 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 170 ) ) ) ), ( (int)( ( (byte)( 216 ) ) ) ), ( (int)( ( (byte)( 254 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
      this.m_LayerManagerTreeList.Appearance.GroupFooter.Options.UseBackColor = true;
      this.m_LayerManagerTreeList.Appearance.GroupFooter.Options.UseBorderColor = true;
      this.m_LayerManagerTreeList.Appearance.GroupFooter.Options.UseForeColor = true;
      this.m_LayerManagerTreeList.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 139 ) ) ) ), ( (int)( ( (byte)( 201 ) ) ) ), ( (int)( ( (byte)( 254 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 139 ) ) ) ), ( (int)( ( (byte)( 201 ) ) ) ), ( (int)( ( (byte)( 254 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
      this.m_LayerManagerTreeList.Appearance.HeaderPanel.Options.UseBackColor = true;
      this.m_LayerManagerTreeList.Appearance.HeaderPanel.Options.UseBorderColor = true;
      this.m_LayerManagerTreeList.Appearance.HeaderPanel.Options.UseForeColor = true;
      this.m_LayerManagerTreeList.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 105 ) ) ) ), ( (int)( ( (byte)( 170 ) ) ) ), ( (int)( ( (byte)( 225 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.HideSelectionRow.BorderColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 83 ) ) ) ), ( (int)( ( (byte)( 155 ) ) ) ), ( (int)( ( (byte)( 215 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 236 ) ) ) ), ( (int)( ( (byte)( 246 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.HideSelectionRow.Options.UseBackColor = true;
      this.m_LayerManagerTreeList.Appearance.HideSelectionRow.Options.UseBorderColor = true;
      this.m_LayerManagerTreeList.Appearance.HideSelectionRow.Options.UseForeColor = true;
      this.m_LayerManagerTreeList.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 104 ) ) ) ), ( (int)( ( (byte)( 184 ) ) ) ), ( (int)( ( (byte)( 251 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.HorzLine.Options.UseBackColor = true;
      this.m_LayerManagerTreeList.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 236 ) ) ) ), ( (int)( ( (byte)( 246 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.OddRow.BorderColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 236 ) ) ) ), ( (int)( ( (byte)( 246 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
      this.m_LayerManagerTreeList.Appearance.OddRow.Options.UseBackColor = true;
      this.m_LayerManagerTreeList.Appearance.OddRow.Options.UseBorderColor = true;
      this.m_LayerManagerTreeList.Appearance.OddRow.Options.UseForeColor = true;
      this.m_LayerManagerTreeList.Appearance.Preview.Font = new System.Drawing.Font( "Verdana", 7.5F );
      this.m_LayerManagerTreeList.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 83 ) ) ) ), ( (int)( ( (byte)( 155 ) ) ) ), ( (int)( ( (byte)( 215 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.Preview.Options.UseFont = true;
      this.m_LayerManagerTreeList.Appearance.Preview.Options.UseForeColor = true;
      this.m_LayerManagerTreeList.Appearance.Row.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 247 ) ) ) ), ( (int)( ( (byte)( 251 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.Row.ForeColor = System.Drawing.Color.Black;
      this.m_LayerManagerTreeList.Appearance.Row.Options.UseBackColor = true;
      this.m_LayerManagerTreeList.Appearance.Row.Options.UseForeColor = true;
      this.m_LayerManagerTreeList.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 83 ) ) ) ), ( (int)( ( (byte)( 155 ) ) ) ), ( (int)( ( (byte)( 215 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
      this.m_LayerManagerTreeList.Appearance.SelectedRow.Options.UseBackColor = true;
      this.m_LayerManagerTreeList.Appearance.SelectedRow.Options.UseForeColor = true;
      this.m_LayerManagerTreeList.Appearance.TreeLine.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 59 ) ) ) ), ( (int)( ( (byte)( 133 ) ) ) ), ( (int)( ( (byte)( 195 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.TreeLine.Options.UseBackColor = true;
      this.m_LayerManagerTreeList.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 104 ) ) ) ), ( (int)( ( (byte)( 184 ) ) ) ), ( (int)( ( (byte)( 251 ) ) ) ) );
      this.m_LayerManagerTreeList.Appearance.VertLine.Options.UseBackColor = true;
      this.m_LayerManagerTreeList.Columns.AddRange( new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcVisible,
            this.tlcName,
            this.tlcAlpha} );
      this.m_LayerManagerTreeList.DataBindings.Add( new System.Windows.Forms.Binding( "Tag", this.treeListBindingSource, "DataSource", true ) );
      this.m_LayerManagerTreeList.DataSource = this.treeListBindingSource;
      this.m_LayerManagerTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_LayerManagerTreeList.Location = new System.Drawing.Point( 0, 0 );
      this.m_LayerManagerTreeList.MenuManager = this.m_LayerManager_BarManager;
      this.m_LayerManagerTreeList.Name = "m_LayerManagerTreeList";
      this.m_LayerManagerTreeList.OptionsBehavior.AllowExpandOnDblClick = false;
      this.m_LayerManagerTreeList.OptionsBehavior.AutoChangeParent = false;
      this.m_LayerManagerTreeList.OptionsBehavior.ExpandNodeOnDrag = false;
      this.m_LayerManagerTreeList.OptionsBehavior.MoveOnEdit = false;
      this.m_LayerManagerTreeList.OptionsBehavior.ResizeNodes = false;
      this.m_LayerManagerTreeList.OptionsBehavior.UseTabKey = true;
      this.m_LayerManagerTreeList.OptionsView.ShowFocusedFrame = false;
      this.m_LayerManagerTreeList.OptionsView.ShowIndentAsRowStyle = true;
      this.m_LayerManagerTreeList.OptionsView.ShowIndicator = false;
      this.m_LayerManagerTreeList.OptionsView.ShowRoot = false;
      this.m_LayerManagerTreeList.RepositoryItems.AddRange( new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riColorEditor,
            this.riCheckEdit,
            this.riSpinEdit,
            this.riAlphaSelector,
            this.riAlphaSlider} );
      this.m_LayerManagerTreeList.Size = new System.Drawing.Size( 237, 350 );
      this.m_LayerManagerTreeList.TabIndex = 6;
      this.m_LayerManagerTreeList.TreeLevelWidth = 12;
      this.m_LayerManagerTreeList.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Percent50;
      this.m_LayerManagerTreeList.MouseUp += new System.Windows.Forms.MouseEventHandler( this.m_LayerManagerTreeList_MouseUp );
      this.m_LayerManagerTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler( this.m_LayerManagerTreeList_FocusedNodeChanged );
      this.m_LayerManagerTreeList.DragDrop += new System.Windows.Forms.DragEventHandler( this.m_LayerManagerTreeList_DragDrop );
      this.m_LayerManagerTreeList.DragEnter += new System.Windows.Forms.DragEventHandler( this.m_LayerManagerTreeList_DragEnter );
      // 
      // tlcVisible
      // 
      this.tlcVisible.Caption = "√";
      this.tlcVisible.ColumnEdit = this.riCheckEdit;
      this.tlcVisible.FieldName = "Visible";
      this.tlcVisible.Name = "tlcVisible";
      this.tlcVisible.OptionsColumn.AllowMove = false;
      this.tlcVisible.OptionsColumn.AllowMoveToCustomizationForm = false;
      this.tlcVisible.OptionsColumn.AllowSize = false;
      this.tlcVisible.OptionsColumn.AllowSort = false;
      this.tlcVisible.OptionsColumn.FixedWidth = true;
      this.tlcVisible.OptionsColumn.ShowInCustomizationForm = false;
      this.tlcVisible.Visible = true;
      this.tlcVisible.VisibleIndex = 0;
      this.tlcVisible.Width = 20;
      // 
      // riCheckEdit
      // 
      this.riCheckEdit.AutoHeight = false;
      this.riCheckEdit.Name = "riCheckEdit";
      this.riCheckEdit.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Inactive;
      this.riCheckEdit.CheckStateChanged += new System.EventHandler( this.riCheckEdit_CheckStateChanged );
      // 
      // tlcName
      // 
      this.tlcName.Caption = "Layer Name";
      this.tlcName.FieldName = "Name";
      this.tlcName.MinWidth = 64;
      this.tlcName.Name = "tlcName";
      this.tlcName.OptionsColumn.AllowEdit = false;
      this.tlcName.OptionsColumn.AllowMove = false;
      this.tlcName.OptionsColumn.AllowSize = false;
      this.tlcName.OptionsColumn.AllowSort = false;
      this.tlcName.Visible = true;
      this.tlcName.VisibleIndex = 1;
      this.tlcName.Width = 90;
      // 
      // tlcAlpha
      // 
      this.tlcAlpha.Caption = "Alpha";
      this.tlcAlpha.ColumnEdit = this.riAlphaSlider;
      this.tlcAlpha.FieldName = "Alpha";
      this.tlcAlpha.MinWidth = 42;
      this.tlcAlpha.Name = "tlcAlpha";
      this.tlcAlpha.OptionsColumn.AllowMove = false;
      this.tlcAlpha.OptionsColumn.AllowSize = false;
      this.tlcAlpha.OptionsColumn.FixedWidth = true;
      this.tlcAlpha.Visible = true;
      this.tlcAlpha.VisibleIndex = 2;
      this.tlcAlpha.Width = 80;
      // 
      // riAlphaSlider
      // 
      this.riAlphaSlider.Maximum = 255;
      this.riAlphaSlider.Name = "riAlphaSlider";
      this.riAlphaSlider.TickStyle = System.Windows.Forms.TickStyle.Both;
      // 
      // treeListBindingSource
      // 
      this.treeListBindingSource.DataSource = typeof( DevExpress.XtraTreeList.TreeList );
      // 
      // riColorEditor
      // 
      this.riColorEditor.AutoHeight = false;
      this.riColorEditor.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
      this.riColorEditor.Name = "riColorEditor";
      this.riColorEditor.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
      // 
      // riSpinEdit
      // 
      this.riSpinEdit.AutoHeight = false;
      this.riSpinEdit.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
      this.riSpinEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.riSpinEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.riSpinEdit.Mask.EditMask = "##";
      this.riSpinEdit.Name = "riSpinEdit";
      // 
      // riAlphaSelector
      // 
      this.riAlphaSelector.AutoHeight = false;
      this.riAlphaSelector.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
      this.riAlphaSelector.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.riAlphaSelector.IsFloatValue = false;
      this.riAlphaSelector.Mask.EditMask = "N00";
      this.riAlphaSelector.MaxValue = new decimal( new int[] {
            255,
            0,
            0,
            0} );
      this.riAlphaSelector.Name = "riAlphaSelector";
      this.riAlphaSelector.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
      // 
      // m_BarManager
      // 
      this.m_BarManager.Bars.AddRange( new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2,
            this.m_StatusBar} );
      this.m_BarManager.DockControls.Add( this.barDockControl1 );
      this.m_BarManager.DockControls.Add( this.barDockControl2 );
      this.m_BarManager.DockControls.Add( this.barDockControl3 );
      this.m_BarManager.DockControls.Add( this.barDockControl4 );
      this.m_BarManager.Form = this;
      this.m_BarManager.Items.AddRange( new DevExpress.XtraBars.BarItem[] {
            this.m_StatusBarMessage} );
      this.m_BarManager.MainMenu = this.bar2;
      this.m_BarManager.MaxItemId = 7;
      this.m_BarManager.StatusBar = this.m_StatusBar;
      // 
      // bar1
      // 
      this.bar1.BarName = "Custom 2";
      this.bar1.DockCol = 0;
      this.bar1.DockRow = 1;
      this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
      this.bar1.Text = "Custom 2";
      this.bar1.Visible = false;
      // 
      // bar2
      // 
      this.bar2.BarName = "Custom 3";
      this.bar2.DockCol = 0;
      this.bar2.DockRow = 0;
      this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
      this.bar2.OptionsBar.MultiLine = true;
      this.bar2.OptionsBar.UseWholeRow = true;
      this.bar2.Text = "Custom 3";
      this.bar2.Visible = false;
      // 
      // m_StatusBar
      // 
      this.m_StatusBar.BarName = "Custom 4";
      this.m_StatusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
      this.m_StatusBar.DockCol = 0;
      this.m_StatusBar.DockRow = 0;
      this.m_StatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
      this.m_StatusBar.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_StatusBarMessage)} );
      this.m_StatusBar.OptionsBar.AllowQuickCustomization = false;
      this.m_StatusBar.OptionsBar.DrawDragBorder = false;
      this.m_StatusBar.OptionsBar.UseWholeRow = true;
      this.m_StatusBar.Text = "Custom 4";
      // 
      // m_StatusBarMessage
      // 
      this.m_StatusBarMessage.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
      this.m_StatusBarMessage.Id = 0;
      this.m_StatusBarMessage.Name = "m_StatusBarMessage";
      this.m_StatusBarMessage.RightIndent = 2;
      this.m_StatusBarMessage.TextAlignment = System.Drawing.StringAlignment.Near;
      this.m_StatusBarMessage.Width = 32;
      // 
      // m_AllLayersPopupMenu
      // 
      this.m_AllLayersPopupMenu.Manager = this.m_LayerManager_BarManager;
      this.m_AllLayersPopupMenu.Name = "m_AllLayersPopupMenu";
      // 
      // barButtonItem1
      // 
      this.barButtonItem1.Id = -1;
      this.barButtonItem1.Name = "barButtonItem1";
      // 
      // MapLayerManagerControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add( this.splitContainerControl1 );
      this.Controls.Add( this.barDockControlLeft );
      this.Controls.Add( this.barDockControlRight );
      this.Controls.Add( this.barDockControlBottom );
      this.Controls.Add( this.barDockControlTop );
      this.Controls.Add( this.barDockControl3 );
      this.Controls.Add( this.barDockControl4 );
      this.Controls.Add( this.barDockControl2 );
      this.Controls.Add( this.barDockControl1 );
      this.Name = "MapLayerManagerControl";
      this.Size = new System.Drawing.Size( 521, 453 );
      this.Load += new System.EventHandler( this.MapLayerManagerControl_Load );
      this.VisibleChanged += new System.EventHandler( this.MapLayerManagerControl_VisibleChanged );
      this.Enter += new System.EventHandler( this.m_EnterMapLayerManagerControl );
      ( (System.ComponentModel.ISupportInitialize)( this.m_LayerManager_BarManager ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.m_PopupMenu ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.splitContainerControl1 ) ).EndInit();
      this.splitContainerControl1.ResumeLayout( false );
      ( (System.ComponentModel.ISupportInitialize)( this.panelControl2 ) ).EndInit();
      this.panelControl2.ResumeLayout( false );
      ( (System.ComponentModel.ISupportInitialize)( this.m_MapLayersTreeView ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.panelControl1 ) ).EndInit();
      this.panelControl1.ResumeLayout( false );
      ( (System.ComponentModel.ISupportInitialize)( this.panelControl3 ) ).EndInit();
      this.panelControl3.ResumeLayout( false );
      ( (System.ComponentModel.ISupportInitialize)( this.m_PermCheckEdit.Properties ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.m_LayerManagerTreeList ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.riCheckEdit ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.riAlphaSlider ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.treeListBindingSource ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.riColorEditor ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.riSpinEdit ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.riAlphaSelector ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.m_BarManager ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.m_AllLayersPopupMenu ) ).EndInit();
      this.ResumeLayout( false );
    }

    #endregion

    private DevExpress.XtraBars.BarManager m_LayerManager_BarManager;
    private DevExpress.XtraBars.PopupMenu m_PopupMenu;
    private DevExpress.XtraBars.BarButtonItem m_PupupMenuItem_MoveDown;
    private DevExpress.XtraBars.BarButtonItem m_PupupMenuItem_MoveUp;
    private DevExpress.XtraBars.BarButtonItem m_PupupMenuItem_RemoveLayer;
    private DevExpress.XtraBars.BarButtonItem m_PupupMenuItem_RemoveAll;
    private DevExpress.XtraBars.BarButtonItem m_PupupMenuItem_Properties;
    private System.Windows.Forms.ImageList m_ImageList;
    private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
    private DevExpress.XtraTreeList.TreeList m_LayerManagerTreeList;
    private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVisible;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit riCheckEdit;
    private DevExpress.XtraTreeList.Columns.TreeListColumn tlcName;
    private DevExpress.XtraTreeList.Columns.TreeListColumn tlcAlpha;
    private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit riAlphaSelector;
    private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit riColorEditor;
    private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit riSpinEdit;
    private DevExpress.XtraBars.BarManager m_BarManager;
    private DevExpress.XtraBars.Bar bar1;
    private DevExpress.XtraBars.Bar bar2;
    private DevExpress.XtraBars.Bar m_StatusBar;
    private DevExpress.XtraBars.BarDockControl barDockControl1;
    private DevExpress.XtraBars.BarDockControl barDockControl2;
    private DevExpress.XtraBars.BarDockControl barDockControl3;
    private DevExpress.XtraBars.BarDockControl barDockControl4;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.XtraEditors.SimpleButton m_RemoveLayerButton;
    private DevExpress.XtraEditors.SimpleButton m_AddLayerButton;
    private DevExpress.XtraEditors.PanelControl panelControl2;
    private DevExpress.XtraTreeList.TreeList m_MapLayersTreeView;
    private DevExpress.XtraTreeList.Columns.TreeListColumn m_LayerColumn;
    private DevExpress.XtraBars.BarStaticItem m_StatusBarMessage;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar riAlphaSlider;
    private DevExpress.XtraBars.PopupMenu m_AllLayersPopupMenu;
    private DevExpress.XtraEditors.SimpleButton m_MoveLayerDownButton;
    private DevExpress.XtraEditors.SimpleButton m_MoveLayerUpButton;
    private DevExpress.XtraBars.BarButtonItem barButtonItem1;
    private DevExpress.XtraEditors.SimpleButton m_Apply2ButtonClick;
    private DevExpress.XtraEditors.CheckEdit m_PermCheckEdit;
    private DevExpress.XtraEditors.PanelControl panelControl3;
    private System.Windows.Forms.BindingSource treeListBindingSource;
  }
}
