/*
 * Lets the user describe a proposed radio for a propagation study. An editor shows a
 * ProposedRadioProperties object, and a grid lists the frequencies to consider, backed by a
 * one-column DataTable keyed on frequency. The constructor copies country and band from the study
 * and builds the designer controls, then Initialize creates a blank properties object and its
 * editor. InitializeDefaultFrequencyList must run before any frequency button is used, because it
 * creates the table that the import, range and removal handlers write to. Toolbar actions copy an
 * existing radio into the properties or record a frequency selection from a pool, and
 * ValidateUserInput checks the properties before use.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;

using LibCore;
using LibCore.Data;

using LibPropagation;

using LibMapPoint;

using LibRadioEngineering.Interfaces;

using LibRadioControls.Interference;

namespace LibRadioControls
{
	/// <summary>
	/// The frequency group starts hidden and the pool toolbar item is set to never show, so by
	/// default the user sees only the property editor and the Query Existing button.
	/// </summary>
	public class NewProposedRadioGeneratorControl : DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary>
		/// Owns the bar manager, which is created with this container, so disposing it in Dispose
		/// also releases the toolbar.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private DevExpress.XtraEditors.GroupControl m_PropertyGridGroup;
		private DevExpress.XtraEditors.GroupControl m_FrequencyPanel;
		private DevExpress.XtraGrid.GridControl m_FrequencyGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView m_GridView;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton m_AddFrequencyRangeButton;
		private DevExpress.XtraEditors.SimpleButton m_ImportFromFile;
		private DevExpress.XtraEditors.SimpleButton m_ClearSelectedFrequenciesButton;
		private DevExpress.XtraEditors.SimpleButton m_ClearAllFrequenciesButton;



		private DevExpress.XtraBars.BarManager m_BarManager;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem m_MenuButton_QueryExisting;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraGrid.Columns.GridColumn m_FrequencyGridColumn;
		private DevExpress.XtraEditors.SimpleButton btnAddFrequenciesFromExternalTable;
		private DevExpress.XtraBars.BarButtonItem m_MenuButton_SelectFromPool;
		/// <summary>
		/// The object being edited. It is replaced when the editor selects another object or a
		/// caller assigns NewProposedRadioProperties, and it is never null once construction
		/// finishes.
		/// </summary>
		private ProposedRadioProperties m_NewProposedRadioProperties;
		private ProposedRadioPropertiesEditor m_NewProposedRadioPropertiesEditor;
		/// <summary>
		/// Both are created on the first call to PopulateFrequencyDataSet and kept for the
		/// control's life. The grid is bound to the table through the set and the table name.
		/// </summary>
		private DataSet m_FrequencyDataSet;
		private DataTable m_FrequencyDataTable;

        /// <summary>
        /// Taken from the study at construction and used to seed each fresh properties object.
        /// </summary>
        private string m_Country = "";
        private MacroPropagationStudy m_MacroPropagationStudy;
		/// <summary>
		/// Replaced by InitializeDefaultFrequencyList and passed to the pool dialog as the band to
		/// show.
		/// </summary>
		private LibCore.Data.Band m_Band = (LibCore.Data.Band)(string)null;

        /// <summary>
        /// The study fields are set before Initialize because Initialize copies m_Country and
        /// m_Band into the first properties object. InitializeComponent must also come first, since
        /// the editor is added to m_PropertyGridGroup, which that method creates.
        /// </summary>
        public NewProposedRadioGeneratorControl(MacroPropagationStudy a_MacroPropagationStudy)
        {
            m_MacroPropagationStudy = a_MacroPropagationStudy;
            m_Country = m_MacroPropagationStudy.Country;
            m_Band = m_MacroPropagationStudy.Band;

			InitializeComponent();
			Initialize();
        }
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing && (components != null))
            {
                components.Dispose();
            }
			
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.m_PropertyGridGroup = new DevExpress.XtraEditors.GroupControl();
            this.m_FrequencyPanel = new DevExpress.XtraEditors.GroupControl();
            this.m_FrequencyGrid = new DevExpress.XtraGrid.GridControl();
            this.m_GridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_FrequencyGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnAddFrequenciesFromExternalTable = new DevExpress.XtraEditors.SimpleButton();
            this.m_ClearSelectedFrequenciesButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_ClearAllFrequenciesButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_AddFrequencyRangeButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_ImportFromFile = new DevExpress.XtraEditors.SimpleButton();
            this.m_BarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.m_MenuButton_QueryExisting = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_SelectFromPool = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_PropertyGridGroup)).BeginInit();
            this.m_PropertyGridGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_FrequencyPanel)).BeginInit();
            this.m_FrequencyPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_FrequencyGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_GridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).BeginInit();
            this.SuspendLayout();
            // 
            // m_PropertyGridGroup
            // 
            this.m_PropertyGridGroup.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_PropertyGridGroup.AppearanceCaption.ForeColor = System.Drawing.Color.RoyalBlue;
            this.m_PropertyGridGroup.AppearanceCaption.Options.UseFont = true;
            this.m_PropertyGridGroup.AppearanceCaption.Options.UseForeColor = true;
            this.m_PropertyGridGroup.Controls.Add(this.m_FrequencyPanel);
            this.m_PropertyGridGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_PropertyGridGroup.Location = new System.Drawing.Point(0, 28);
            this.m_PropertyGridGroup.Name = "m_PropertyGridGroup";
            this.m_PropertyGridGroup.Padding = new System.Windows.Forms.Padding(8);
            this.m_PropertyGridGroup.Size = new System.Drawing.Size(385, 606);
            this.m_PropertyGridGroup.TabIndex = 0;
            this.m_PropertyGridGroup.Text = "   Proposed Radio Properties";
            // 
            // m_FrequencyPanel
            // 
            this.m_FrequencyPanel.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.m_FrequencyPanel.Appearance.Options.UseForeColor = true;
            this.m_FrequencyPanel.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_FrequencyPanel.AppearanceCaption.ForeColor = System.Drawing.Color.IndianRed;
            this.m_FrequencyPanel.AppearanceCaption.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.m_FrequencyPanel.AppearanceCaption.Options.UseFont = true;
            this.m_FrequencyPanel.AppearanceCaption.Options.UseForeColor = true;
            this.m_FrequencyPanel.Controls.Add(this.m_FrequencyGrid);
            this.m_FrequencyPanel.Controls.Add(this.panelControl1);
            this.m_FrequencyPanel.Location = new System.Drawing.Point(86, 232);
            this.m_FrequencyPanel.Name = "m_FrequencyPanel";
            this.m_FrequencyPanel.Padding = new System.Windows.Forms.Padding(8);
            this.m_FrequencyPanel.Size = new System.Drawing.Size(299, 332);
            this.m_FrequencyPanel.TabIndex = 2;
            this.m_FrequencyPanel.Text = "  Frequencies to consider";
            this.m_FrequencyPanel.Visible = false;
            // 
            // m_FrequencyGrid
            // 
            this.m_FrequencyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_FrequencyGrid.EmbeddedNavigator.Name = "";
            this.m_FrequencyGrid.Location = new System.Drawing.Point(8, 173);
            this.m_FrequencyGrid.MainView = this.m_GridView;
            this.m_FrequencyGrid.Name = "m_FrequencyGrid";
            this.m_FrequencyGrid.Size = new System.Drawing.Size(283, 151);
            this.m_FrequencyGrid.TabIndex = 1;
            this.m_FrequencyGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_GridView});
            // 
            // m_GridView
            // 
            this.m_GridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_FrequencyGridColumn});
            this.m_GridView.GridControl = this.m_FrequencyGrid;
            this.m_GridView.IndicatorWidth = 32;
            this.m_GridView.Name = "m_GridView";
            this.m_GridView.NewItemRowText = "Enter new Frequency here";
            this.m_GridView.OptionsCustomization.AllowColumnMoving = false;
            this.m_GridView.OptionsCustomization.AllowColumnResizing = false;
            this.m_GridView.OptionsSelection.MultiSelect = true;
            this.m_GridView.OptionsView.EnableAppearanceEvenRow = true;
            this.m_GridView.OptionsView.EnableAppearanceOddRow = true;
            this.m_GridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.m_GridView.OptionsView.ShowGroupPanel = false;
            this.m_GridView.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.OnDrawRowIndicator);
            this.m_GridView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.m_GridView_InitNewRow);
            // 
            // m_FrequencyGridColumn
            // 
            this.m_FrequencyGridColumn.Caption = "Frequency";
            this.m_FrequencyGridColumn.FieldName = "Frequency";
            this.m_FrequencyGridColumn.Name = "m_FrequencyGridColumn";
            this.m_FrequencyGridColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.m_FrequencyGridColumn.Visible = true;
            this.m_FrequencyGridColumn.VisibleIndex = 0;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnAddFrequenciesFromExternalTable);
            this.panelControl1.Controls.Add(this.m_ClearSelectedFrequenciesButton);
            this.panelControl1.Controls.Add(this.m_ClearAllFrequenciesButton);
            this.panelControl1.Controls.Add(this.m_AddFrequencyRangeButton);
            this.panelControl1.Controls.Add(this.m_ImportFromFile);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(8, 27);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(283, 146);
            this.panelControl1.TabIndex = 0;
            // 
            // btnAddFrequenciesFromExternalTable
            // 
            this.btnAddFrequenciesFromExternalTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddFrequenciesFromExternalTable.Image = LibRadioControls.Properties.Resources.Plus16x16;
            this.btnAddFrequenciesFromExternalTable.Location = new System.Drawing.Point(10, 32);
            this.btnAddFrequenciesFromExternalTable.Name = "btnAddFrequenciesFromExternalTable";
            this.btnAddFrequenciesFromExternalTable.Size = new System.Drawing.Size(263, 23);
            this.btnAddFrequenciesFromExternalTable.TabIndex = 4;
            this.btnAddFrequenciesFromExternalTable.Text = "Add Frequencies from Table";
            this.btnAddFrequenciesFromExternalTable.Click += new System.EventHandler(this.btnAddFrequenciesFromExternalTable_Click);
            // 
            // m_ClearSelectedFrequenciesButton
            // 
            this.m_ClearSelectedFrequenciesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ClearSelectedFrequenciesButton.Image = LibRadioControls.Properties.Resources.VerySmallRedCross16x16;
            this.m_ClearSelectedFrequenciesButton.Location = new System.Drawing.Point(10, 85);
            this.m_ClearSelectedFrequenciesButton.Name = "m_ClearSelectedFrequenciesButton";
            this.m_ClearSelectedFrequenciesButton.Size = new System.Drawing.Size(263, 23);
            this.m_ClearSelectedFrequenciesButton.TabIndex = 2;
            this.m_ClearSelectedFrequenciesButton.Text = "Remove Selected Frequencies";
            this.m_ClearSelectedFrequenciesButton.Click += new System.EventHandler(this.m_ClearSelectedFrequenciesButton_Click);
            // 
            // m_ClearAllFrequenciesButton
            // 
            this.m_ClearAllFrequenciesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ClearAllFrequenciesButton.Image = LibRadioControls.Properties.Resources.VerySmallRedCross16x16;
            this.m_ClearAllFrequenciesButton.Location = new System.Drawing.Point(10, 113);
            this.m_ClearAllFrequenciesButton.Name = "m_ClearAllFrequenciesButton";
            this.m_ClearAllFrequenciesButton.Size = new System.Drawing.Size(263, 23);
            this.m_ClearAllFrequenciesButton.TabIndex = 3;
            this.m_ClearAllFrequenciesButton.Text = "Remove All Frequencies";
            this.m_ClearAllFrequenciesButton.Click += new System.EventHandler(this.m_ClearAllFrequenciesButton_Click);
            // 
            // m_AddFrequencyRangeButton
            // 
            this.m_AddFrequencyRangeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_AddFrequencyRangeButton.Image = LibRadioControls.Properties.Resources.Plus16x16;
            this.m_AddFrequencyRangeButton.Location = new System.Drawing.Point(10, 59);
            this.m_AddFrequencyRangeButton.Name = "m_AddFrequencyRangeButton";
            this.m_AddFrequencyRangeButton.Size = new System.Drawing.Size(263, 23);
            this.m_AddFrequencyRangeButton.TabIndex = 1;
            this.m_AddFrequencyRangeButton.Text = "Add Frequency Range";
            this.m_AddFrequencyRangeButton.Click += new System.EventHandler(this.m_AddFrequencyRangeButton_Click);
            // 
            // m_ImportFromFile
            // 
            this.m_ImportFromFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ImportFromFile.Image = LibRadioControls.Properties.Resources.Open16x16;
            this.m_ImportFromFile.Location = new System.Drawing.Point(10, 6);
            this.m_ImportFromFile.Name = "m_ImportFromFile";
            this.m_ImportFromFile.Size = new System.Drawing.Size(263, 23);
            this.m_ImportFromFile.TabIndex = 0;
            this.m_ImportFromFile.Text = "Import Frequencies From External Source";
            this.m_ImportFromFile.Click += new System.EventHandler(this.m_ImportFromFile_Click);
            // 
            // m_BarManager
            // 
            this.m_BarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.m_BarManager.DockControls.Add(this.barDockControlTop);
            this.m_BarManager.DockControls.Add(this.barDockControlBottom);
            this.m_BarManager.DockControls.Add(this.barDockControlLeft);
            this.m_BarManager.DockControls.Add(this.barDockControlRight);
            this.m_BarManager.Form = this;
            this.m_BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_MenuButton_QueryExisting,
            this.m_MenuButton_SelectFromPool});
            this.m_BarManager.MaxItemId = 2;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Caption, this.m_MenuButton_QueryExisting, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Caption, this.m_MenuButton_SelectFromPool, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Custom 2";
            // 
            // m_MenuButton_QueryExisting
            // 
            this.m_MenuButton_QueryExisting.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.m_MenuButton_QueryExisting.Caption = "Query Existing";
            this.m_MenuButton_QueryExisting.Glyph = LibRadioControls.Properties.Resources.Find16x16;
            this.m_MenuButton_QueryExisting.Id = 0;
            this.m_MenuButton_QueryExisting.Name = "m_MenuButton_QueryExisting";
            this.m_MenuButton_QueryExisting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_QueryExisting_ItemClick);
            // 
            // m_MenuButton_SelectFromPool
            // 
            this.m_MenuButton_SelectFromPool.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.m_MenuButton_SelectFromPool.Caption = "Select Frequencies from Pool";
            this.m_MenuButton_SelectFromPool.Glyph = LibRadioControls.Properties.Resources.ComStudyTower;
            this.m_MenuButton_SelectFromPool.Id = 1;
            this.m_MenuButton_SelectFromPool.Name = "m_MenuButton_SelectFromPool";
            this.m_MenuButton_SelectFromPool.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.m_MenuButton_SelectFromPool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_SelectFromPool_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(385, 28);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 634);
            this.barDockControlBottom.Size = new System.Drawing.Size(385, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 28);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 606);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(385, 28);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 606);
            // 
            // NewProposedRadioGeneratorControl
            // 
            this.Controls.Add(this.m_PropertyGridGroup);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "NewProposedRadioGeneratorControl";
            this.Size = new System.Drawing.Size(385, 634);
            ((System.ComponentModel.ISupportInitialize)(this.m_PropertyGridGroup)).EndInit();
            this.m_PropertyGridGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_FrequencyPanel)).EndInit();
            this.m_FrequencyPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_FrequencyGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_GridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Reads and writes the same field as NewProposedRadioProperties. Its setter only stores
		/// the object: it does not rebind the editor and does not replace null.
		/// </summary>
		public ProposedRadioProperties ProposedRadioProperties
		{
			get { return m_NewProposedRadioProperties; }
			set { m_NewProposedRadioProperties = value; }
		}

		/// <summary>
		/// Passing null makes IntroduceNewProposedRadioProperties build a fresh object for the
		/// study's country and band, and create the editor.
		/// </summary>
		private void Initialize()
		{
			IntroduceNewProposedRadioProperties(null);
		}

		/// <summary>
		/// Makes the given object the one being edited. Null means start over with a new object.
		/// </summary>
		private void IntroduceNewProposedRadioProperties(ProposedRadioProperties a_NewProposedRadioProperties)
		{
			m_NewProposedRadioProperties = a_NewProposedRadioProperties;
			if (m_NewProposedRadioProperties == null)
			{
				m_NewProposedRadioProperties = new ProposedRadioProperties();

				// Before the new object is assigned this property returns the same field, so these
				// lines and the next two set country and band on the same new instance.
				ProposedRadioProperties.Country = m_Country;
				ProposedRadioProperties.Band = m_Band;
				m_NewProposedRadioProperties.Country = m_Country;
				m_NewProposedRadioProperties.Band = m_Band;

				// The editor is created and added to the group only when no properties object is
				// supplied, which happens first through Initialize. A non-null object passed
				// before that point would reach a null editor below.
				m_NewProposedRadioPropertiesEditor = new ProposedRadioPropertiesEditor();
				m_NewProposedRadioPropertiesEditor.Dock = DockStyle.Fill;
				m_NewProposedRadioPropertiesEditor.NewObjectSelectedEvent += new EventHandler(OnNewObjectSelected);
				m_PropertyGridGroup.Controls.Add(m_NewProposedRadioPropertiesEditor);
			}
			// Runs on both paths, so assigning properties through NewProposedRadioProperties
			// rebinds the existing editor and never adds a second one.
			m_NewProposedRadioPropertiesEditor.EditObject = m_NewProposedRadioProperties;
		}

		/// <summary>
		/// Resets the properties' frequency list to a single entry, the band's MediumFrequency, and
		/// shows it in the grid. For example, a band whose MediumFrequency is 100 gives a one-row
		/// grid reading 100. The first call also creates the table and the grid binding.
		/// </summary>
		public void InitializeDefaultFrequencyList(LibCore.Data.Band a_Band)
		{
			m_Band = a_Band;

			// Replaces, rather than appends to, whatever list the properties held before.
			m_NewProposedRadioProperties.FrequencyList = new System.Collections.Generic.List<LibCore.Units.Megahertz>(1);
			m_NewProposedRadioProperties.FrequencyList.Add(m_Band.MediumFrequency);

			PopulateFrequencyDataSet(m_NewProposedRadioProperties.FrequencyList);
		}

		/// <summary>
		/// Builds the data set, the table and the grid binding on the first call only. Later calls
		/// reuse them and just refill the rows.
		/// </summary>
		private void PopulateFrequencyDataSet(System.Collections.Generic.List<LibCore.Units.Megahertz> a_FrequencyList)
		{
			if (m_FrequencyDataSet == null)
			{
				m_FrequencyDataSet = new DataSet();
			}

			if (m_FrequencyDataTable == null)
			{
				m_FrequencyDataTable = m_FrequencyDataSet.Tables.Add("FrequencyTable");
				DataColumn column1 = m_FrequencyDataTable.Columns.Add("Frequency", typeof(LibCore.Units.Megahertz));
				// Making Frequency the primary key is what lets Rows.Find detect duplicates.
				// Adding a frequency already present would throw a constraint exception, so every
				// insert path checks Find first.
				m_FrequencyDataTable.PrimaryKey = new DataColumn[] { column1 };

				m_FrequencyGrid.DataMember = "FrequencyTable";
				m_FrequencyGrid.DataSource = m_FrequencyDataSet;
			}

			// Grid repainting is suspended while rows change, so the grid redraws once at
			// EndUpdate.
			m_FrequencyGrid.BeginUpdate();
			// Refilling always starts from an empty table; a null list leaves the grid empty
			// rather than keeping old rows.
			m_FrequencyDataTable.Rows.Clear();

			if (a_FrequencyList != null)
			{
				foreach (LibCore.Units.Megahertz frequency in a_FrequencyList)
				{
					// The Find check also drops repeats within the list itself, so a list of 100,
					// 100, 105 gives two rows.
					if (m_FrequencyDataTable.Rows.Find(frequency) == null)
					{
						DataRow aDataRowInserted = m_FrequencyDataTable.NewRow();
						aDataRowInserted[m_FrequencyGridColumn.FieldName] = frequency;
						m_FrequencyDataTable.Rows.Add(aDataRowInserted);
					}
				}
			}
			m_FrequencyGrid.EndUpdate();
		}

		/// <summary>
		/// Unlike ProposedRadioProperties, setting this rebinds the editor. A null value yields a
		/// fresh object rather than a null field.
		/// </summary>
		public ProposedRadioProperties NewProposedRadioProperties
		{
			get
			{
				return m_NewProposedRadioProperties;
			}
			set
			{
				IntroduceNewProposedRadioProperties(value);
			}
		}

		private System.Collections.Generic.List<LibCore.Units.Megahertz> GetCurrentListOfFrequencies()
		{
			// Returns null, never an empty list, when there are no rows; callers must handle null.
			if (m_FrequencyDataTable.Rows == null)
			{
				return null;
			}
			if (m_FrequencyDataTable.Rows.Count == 0)
			{
				return null;
			}

			// The capacity equals the row count, and the list keeps the table's row order.
			System.Collections.Generic.List<LibCore.Units.Megahertz> returnValue = new System.Collections.Generic.List<LibCore.Units.Megahertz>(m_FrequencyDataTable.Rows.Count);
			foreach (DataRow row in m_FrequencyDataTable.Rows)
			{
				// Column 0 is the Frequency column, the table's only column.
				returnValue.Add((LibCore.Units.Megahertz)row[0]);
			}
			return returnValue;
		}

		/// <summary>
		/// Numbers each data row in the grid's left indicator column and widens that column so the
		/// number fits.
		/// </summary>
		private void OnDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
		{
			int rowHandle = e.RowHandle;
			// Negative handles, such as the new-item row, keep their default text. Data rows show
			// a 1-based number, so handle 0 is drawn as "1".
			if (rowHandle >= 0)
			{
				rowHandle++;
				e.Info.DisplayText = rowHandle.ToString();
			}

			// With the image index at -1 no image is drawn in the indicator, leaving only the
			// number.
			e.Info.ImageIndex = -1;

			// Roughly 8 pixels per character plus a 10 pixel margin: "100" needs 3*8+10 = 34,
			// wider than the initial 32, so the indicator grows. It only ever grows and never
			// shrinks back.
			int max = e.Info.DisplayText.Length * 8 + 10;
			if (max > m_GridView.IndicatorWidth)
			{
				m_GridView.IndicatorWidth = max;
			}
		}

        /// <summary>
        /// Opens the existing-radio selection form. A null result leaves the properties as they
        /// were.
        /// </summary>
        private void m_MenuButton_QueryExisting_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // In an advanced study the search runs with no band and an empty country, so it is not
            // limited to this study's band and country.
            LibCore.Data.Band band = new LibCore.Data.Band(LibCore.Data.BandType.None);
            string country = "";
            if (m_MacroPropagationStudy.IsStudyAdvanced==false)
            {
                band = m_MacroPropagationStudy.Band;
                country = m_MacroPropagationStudy.Country;
            }
            IRadio existingRadio = SelectExistingRadioForm.SelectExistingRadio(country, band);
			if (existingRadio != null)
			{
				// Copies the chosen radio's values into the current properties object. The editor
				// is then refreshed so it shows those values.
				m_NewProposedRadioProperties.FromRadio(existingRadio);
				m_NewProposedRadioPropertiesEditor.UpdateEditObjectControl();
			}
        }

        /// <summary>
        /// Wired to InitNewRow, so it runs when the user starts entering a value in the "Enter new
        /// Frequency here" row at the bottom of the grid.
        /// </summary>
        private void m_GridView_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            // Here, we have initialize the cell value 
            DataRow dataRow = m_GridView.GetDataRow(e.RowHandle);
            // The new row's cell starts at the default Megahertz value rather than DBNull.
            dataRow[m_FrequencyGridColumn.FieldName] = default(LibCore.Units.Megahertz);
        }
        /// <summary>
        /// Asks for a workbook and appends the values in its Frequencies column on Sheet1 to the
        /// grid, skipping values already listed. The last file opened in the radio browser, read
        /// from AppSettings, seeds the dialog's starting file and default extension. If that key is
        /// unset, the empty default yields no extension.
        /// </summary>
        private void m_ImportFromFile_Click(object sender, EventArgs e)
        {
            string worksheetNamePrefix = "Sheet1";
            string columnName = "Frequencies";
            string radioBrowserFileName = AppSettings.Get("RadioBrowser.LastOpenedFullFileName", string.Empty);
            string radioExportExtension = System.IO.Path.GetExtension(radioBrowserFileName);
            // With no previously opened file to take an extension from, the dialog falls back to
            // the "*.rx" pattern.
            if (string.IsNullOrEmpty(radioExportExtension))
            {
                radioExportExtension = "*.rx";
            }


            // Only .xls is offered by name, which matches the Excel 8.0 reader used in
            // LoadFromExcelDocument.
            string filter = "Microsoft Excel Document (*.xls)|*.xls|All files (*.*)|*.*";

            string a_ExcelFileName = LibCore.Helpers.FileHelper.SelectFileName_Open(
                radioBrowserFileName,
                "Select Radio Transmitter File to Load",
                radioExportExtension,
                filter);

            // An empty name, as from a cancelled dialog, skips the import entirely.
            if (!string.IsNullOrEmpty(a_ExcelFileName))
            {
                // Failures from opening the workbook are swallowed here, so the user gets no
                // message. Errors after the connection opens are logged inside
                // LoadFromExcelDocument.
                try
				{
					LoadFromExcelDocument(a_ExcelFileName, worksheetNamePrefix, columnName);
				}
                catch
                {
                }
            }
            // Called whether the dialog was cancelled, the import failed or rows were added.
            ReEvaluateBandAfterFrequencyChanges();
        }

        /// <summary>
        /// Reads the first column of the query result, one frequency per row, and appends the
        /// values to the frequency table.
        /// </summary>
        private void LoadFromExcelDocument(string a_ExcelFullFileName, string a_SpreadsheetName, string a_ColumnName)
        {
            // The path goes straight into the connection string, and the Jet provider with Excel
            // 8.0 reads only the .xls format.
            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + a_ExcelFullFileName + ";Extended Properties=Excel 8.0;";
            OleDbConnection conn = new OleDbConnection(connectionString);
            conn.Open();

            OleDbDataAdapter Adap = new OleDbDataAdapter();
            // The sheet must be named "Sheet1" and hold a column headed "Frequencies". The
            // worksheet is addressed as [Sheet1$], the OLE DB syntax for a whole sheet.
            OleDbCommand AdapCmd = new OleDbCommand("SELECT +" + a_ColumnName + " FROM [" + a_SpreadsheetName + "$]", conn);
            Adap.SelectCommand = AdapCmd;
            // Fill puts the sheet's rows into the first table of this set, which is why only
            // Tables[0] is read.
            DataSet RXPData = new DataSet("ExcelDocument");
            try
            {
                Adap.Fill(RXPData);

                if (RXPData.Tables.Count > 0)
                {
                    DataTable theRXPDataTable = RXPData.Tables[0];
                    if (theRXPDataTable.Rows != null && theRXPDataTable.Rows.Count > 0)
                    {
                        // The inner finally ends the grid update even when a parse fails, before
                        // the outer catch logs the error.
                        m_FrequencyGrid.BeginUpdate();
                        try
                        {
                        foreach (DataRow theImportedRow in theRXPDataTable.Rows)
                        {
                            DataRow aDataRowInserted = m_FrequencyDataTable.NewRow();
                            // Each cell is read as text and parsed. A value that fails to parse
                            // throws into the catch below, and rows already added before it stay
                            // in the table.
                            LibCore.Units.Megahertz freqToAdd = LibCore.Units.Megahertz.Parse(theImportedRow[0].ToString());
                            // Frequencies already in the grid, and repeats within the sheet, are
                            // skipped so the primary key is not violated. A new row is only added
                            // when no match is found.
                            if (m_FrequencyDataTable.Rows.Find(freqToAdd) == null)
                            {
                                aDataRowInserted[0] = freqToAdd;
                                m_FrequencyDataTable.Rows.Add(aDataRowInserted);
                            }
                        }
                        }
                        finally
                        {
                        m_FrequencyGrid.EndUpdate();
                        }
                    }
                }
            }
            catch (Exception excp)
            {
                LibCore.Log.Error("ERROR: Problem loading data from " + a_ExcelFullFileName, excp);
            }
            // Reached after a logged load error too, since that catch does not rethrow. An
            // exception from Open escapes before this point and is left to the caller.
            conn.Close();
        }

        /// <summary>
        /// Adds the frequencies returned by the range editor form, skipping any already present. If
        /// the form returns 100, 100.5 and 101 and 100.5 is already listed, two rows are added.
        /// </summary>
        private void m_AddFrequencyRangeButton_Click(object sender, EventArgs e)
        {
			// A null or empty result, such as from a cancelled dialog, leaves the grid unchanged.
			System.Collections.Generic.List<LibCore.Units.Megahertz> frequencies = FrequencyRangeEditorForm.ShowFrequencyRangeEditorForm();
			if (frequencies != null)
			{
				if (frequencies.Count > 0)
				{
					m_FrequencyGrid.BeginUpdate();
					foreach (LibCore.Units.Megahertz currentInsertFrequency in frequencies)
					{
						// A row object is made for every frequency but added only when Find
						// returns null. The unadded rows are never attached to the table.
						DataRow aDataRowInserted = m_FrequencyDataTable.NewRow();
						if (m_FrequencyDataTable.Rows.Find(currentInsertFrequency) == null)
						{
							aDataRowInserted[0] = currentInsertFrequency;
							m_FrequencyDataTable.Rows.Add(aDataRowInserted);
						}
					}
					m_FrequencyGrid.EndUpdate();
					ReEvaluateBandAfterFrequencyChanges();
				}
			}
        }

        private void ReEvaluateBandAfterFrequencyChanges()
        {
        }

        /// <summary>
        /// Removes the selected rows through the grid view, which deletes them from the bound
        /// DataTable.
        /// </summary>
        private void ClearSelectedFrequencies()
        {
            // The focused handle is read before any deletion, since deleting rows moves the focus.
            int focusedRow = m_GridView.FocusedRowHandle;
            // A single row with a positive focused handle clears the whole table instead of
            // deleting through the view.
            if (m_GridView.RowCount == 1 && focusedRow > 0)
            {
                ClearAllFrequencies();
            }
            else
            {
                // Adds the focused row to any multi-row selection before deleting. Handle 0, the
                // first row, is not added here and is deleted only if it is already selected.
                if (focusedRow > 0)
                {
                    m_GridView.SelectRow(focusedRow);
                }
                m_FrequencyGrid.BeginUpdate();
                m_GridView.DeleteSelectedRows();
                m_FrequencyGrid.EndUpdate();
                // ReEvaluateBandAfterFrequencyChanges is called only while rows remain after the
                // deletion.
                if (m_FrequencyDataTable.Rows.Count > 0)
                {
                    ReEvaluateBandAfterFrequencyChanges();
                }
            }
        }

        /// <summary>
        /// Empties the table in one step, and the grid redraws once at EndUpdate.
        /// </summary>
        private void ClearAllFrequencies()
        {
            m_FrequencyGrid.BeginUpdate();
            m_FrequencyDataTable.Rows.Clear();
            m_FrequencyGrid.EndUpdate();
        }

        private void m_ClearSelectedFrequenciesButton_Click(object sender, EventArgs e)
        {
            ClearSelectedFrequencies();
        }

        private void m_ClearAllFrequenciesButton_Click(object sender, EventArgs e)
        {
            ClearAllFrequencies();
        }

        /// <summary>
        /// Returns true only if location, antenna height, ERP and band are all set. Each failure is
        /// both logged and shown in a dialog titled New Proposed Radio validation.
        /// </summary>
        public bool ValidateUserInput()
        {
            // Checks run in a fixed order and stop at the first failure, so the user sees one
            // message at a time.
            if (m_NewProposedRadioProperties.LocationLatLon.IsEmpty)
            {
                LibCore.Log.Error("A valid location is required");
                LibControls.MessageDialog.Show("A valid location is required", "New Proposed Radio validation");
                return false;
            }

            // Zero counts as missing, as does NaN.
            if (m_NewProposedRadioProperties.AntennaHeight.IsNaN() || m_NewProposedRadioProperties.AntennaHeight == 0.0)
            {
                LibCore.Log.Error("A valid Antenna Height is required");
                LibControls.MessageDialog.Show("A valid Antenna Height is required", "New Proposed Radio validation");
                return false;
            }

            if (m_NewProposedRadioProperties.ERP.IsNaN() || m_NewProposedRadioProperties.ERP == 0.0)
            {
                LibCore.Log.Error("A valid ERP is required");
                LibControls.MessageDialog.Show("A valid ERP is required", "New Proposed Radio validation");
                return false;
            }

            // A band of type None is rejected.
            if (m_NewProposedRadioProperties.Band.BandType == LibCore.Data.BandType.None)
            {
                if (m_NewProposedRadioProperties.Band.BandType == LibCore.Data.BandType.None)
                {
                    LibCore.Log.Error("A valid Band is required");
                    LibControls.MessageDialog.Show("A valid Band is required", "New Proposed Radio validation");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Raised by the editor when it switches to another object. If that object is null or not a
        /// ProposedRadioProperties, _Object is null, and the setter then replaces it with a fresh
        /// object.
        /// </summary>
        private void OnNewObjectSelected(object sender, EventArgs e)
        {
            ProposedRadioProperties _Object = m_NewProposedRadioPropertiesEditor.EditObject as ProposedRadioProperties;
            if (_Object != null && NewProposedRadioProperties != null)
            {
                // Carries the pool selection over to the newly selected object before it replaces
                // the current one, so choosing another object keeps the selected frequencies.
                _Object.SelectedFrequencyItemList = NewProposedRadioProperties.SelectedFrequencyItemList;
            }
            NewProposedRadioProperties = _Object;
        }

        private void m_GridView_RowUpdated(object sender, EventArgs mod_row)
        {
            // When the focused cell is edited to an empty value, the row is deleted instead of
            // being kept.
            if (m_GridView.FocusedValue != null && m_GridView.FocusedValue.ToString() == String.Empty)
            {
                ClearSelectedFrequencies();
            }
            else
            {
                // Update managed data with edited value.
                m_GridView.UpdateCurrentRow();
                m_GridView.SynchronizeVisual(m_GridView.SourceView);
                ReEvaluateBandAfterFrequencyChanges();
            }
        }

        private void btnAddFrequenciesFromExternalTable_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the frequency table form for the current band. On OK, it stores the chosen
        /// frequencies on the properties both as a text line and as item lists.
        /// </summary>
        private void m_MenuButton_SelectFromPool_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
			Interference.FrequencyTableForm frequencyTableForm = new Interference.FrequencyTableForm();
			frequencyTableForm.Band = m_Band;
			DialogResult result = frequencyTableForm.ShowDialog();
			if (result == DialogResult.OK)
            {
				System.Collections.Generic.List<double> selectedFrequencies = frequencyTableForm.GetSelectedFrequencies();
                if (selectedFrequencies != null)
					if (selectedFrequencies.Count > 0)
					{
						// Builds a comma-separated line such as "98.1, 101.35", using at most five
						// decimals with no trailing zeros.
						StringBuilder frequencyLine = new StringBuilder();
						int index = 0;
						foreach (double frequency in selectedFrequencies)
						{
							if (index > 0)
							{
								frequencyLine.Append(", ");
							}
							// The "0.#####" format rounds to five decimals, so 98.100001 prints as
							// 98.1.
							frequencyLine.Append(frequency.ToString("0.#####"));
							index++;
						}
						// Writing FrequencyLine alone does not change what the editor shows, so
						// the refresh that follows is needed.
						m_NewProposedRadioProperties.FrequencyLine = frequencyLine.ToString();
						m_NewProposedRadioPropertiesEditor.UpdateEditObjectControl();
                    }
                // Runs whenever the dialog returns OK, even when no frequencies were chosen, so an
                // empty pool selection replaces the earlier one.
                m_SelectedFrequencyItemList = frequencyTableForm.GetSelectedFrequencyItems();
                m_NewProposedRadioProperties.SelectedFrequencyItemList = frequencyTableForm.GetSelectedFrequencyItems();
                ((ProposedRadioProperties)m_NewProposedRadioPropertiesEditor.EditObject).SelectedFrequencyItemList = frequencyTableForm.GetSelectedFrequencyItems();
            }
        }

        /// <summary>
        /// Holds the pool item selection from the most recent OK in the frequency table form.
        /// </summary>
        private System.Collections.Generic.List<LibPropagation.FrequencyTables.FrequencyItem> m_SelectedFrequencyItemList;
        private System.Collections.Generic.List<LibPropagation.FrequencyTables.FrequencyItem> m_SelectedPoolFreqncyItems;
    }
}
