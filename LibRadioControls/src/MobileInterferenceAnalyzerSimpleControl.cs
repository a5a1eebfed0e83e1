using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LibCore;
using LibCore.Geo;
using LibCore.Units;
using LibCore.Helpers;
using LibPointCollections;
using LibPointCollections.Geo;
using LibPointCollections.CoordinateSystems;
using LibPluginInterfaces.Layer;
using LibPluginInterfaces;
using LibRadioEngineering;
using LibControls;
using LibControls.Maps;
using LibRadioDatabases;
using LibPropagation;

namespace LibRadioControls
{
    // -------------------------------------------------------------------------
    public class MobileInterferenceAnalyzerSimpleControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl m_ObjectEditorPanel;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar m_MenuBar;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private LibControls.Misc.CollapsibleSplitter collapsibleSplitter1;
        private DevExpress.XtraBars.BarButtonItem m_btnCalculateMobileToBaseIx;
        private DevExpress.XtraEditors.PanelControl m_MapPanel;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem m_MenuItem_View_FSTalkbackFromProposed;
        private DevExpress.XtraBars.BarButtonItem m_MenuItem_View_FSTalkbackFromExisting;
        private DevExpress.XtraBars.BarButtonItem m_MenuItem_View_IxPercentMatrixMobileToBase;

        private MacroPropagationStudy m_MacroPropagationStudy;
        private LibControls.Maps.MapControl2D m_MapControl2D;
        private PropertyGridPlus m_ObjectEditor;
        private MobileIxTxRxSet m_MobileIxTxRxSet;
        private TaskItem m_CurrentCalculationProcessTaskItem;
        private MobileIxSettingsAndCalculationsForm m_CalculatorForm;
        private bool m_IsOnIdleActive;

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_ObjectEditorPanel = new DevExpress.XtraEditors.PanelControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.m_MenuBar = new DevExpress.XtraBars.Bar();
            this.m_btnCalculateMobileToBaseIx = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.m_MenuItem_View_FSTalkbackFromProposed = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuItem_View_FSTalkbackFromExisting = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuItem_View_IxPercentMatrixMobileToBase = new DevExpress.XtraBars.BarButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.collapsibleSplitter1 = new LibControls.Misc.CollapsibleSplitter();
            this.m_MapPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_ObjectEditorPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_MapPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ObjectEditorPanel
            // 
            this.m_ObjectEditorPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_ObjectEditorPanel.Location = new System.Drawing.Point(0, 25);
            this.m_ObjectEditorPanel.Name = "m_ObjectEditorPanel";
            this.m_ObjectEditorPanel.Size = new System.Drawing.Size(319, 551);
            this.m_ObjectEditorPanel.TabIndex = 0;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.m_MenuBar,
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_btnCalculateMobileToBaseIx,
            this.barSubItem1,
            this.m_MenuItem_View_FSTalkbackFromProposed,
            this.m_MenuItem_View_FSTalkbackFromExisting,
            this.m_MenuItem_View_IxPercentMatrixMobileToBase});
            this.barManager1.MaxItemId = 5;
            this.barManager1.StatusBar = this.bar3;
            // 
            // m_MenuBar
            // 
            this.m_MenuBar.BarName = "Tools";
            this.m_MenuBar.DockCol = 0;
            this.m_MenuBar.DockRow = 0;
            this.m_MenuBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.m_MenuBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_btnCalculateMobileToBaseIx),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1)});
            this.m_MenuBar.OptionsBar.AllowQuickCustomization = false;
            this.m_MenuBar.OptionsBar.UseWholeRow = true;
            this.m_MenuBar.Text = "Tools";
            // 
            // m_btnCalculateMobileToBaseIx
            // 
            this.m_btnCalculateMobileToBaseIx.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.m_btnCalculateMobileToBaseIx.Caption = "Calculate Mobile-to-Base Ix";
            this.m_btnCalculateMobileToBaseIx.Id = 0;
            this.m_btnCalculateMobileToBaseIx.Name = "m_btnCalculateMobileToBaseIx";
            this.m_btnCalculateMobileToBaseIx.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_btnCalculateMobileToBaseIx_ItemClick);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.barSubItem1.Caption = "View";
            this.barSubItem1.Id = 1;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuItem_View_FSTalkbackFromProposed),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuItem_View_FSTalkbackFromExisting),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuItem_View_IxPercentMatrixMobileToBase)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // m_MenuItem_View_FSTalkbackFromProposed
            // 
            this.m_MenuItem_View_FSTalkbackFromProposed.Caption = "FS TalkBack from Proposed";
            this.m_MenuItem_View_FSTalkbackFromProposed.Id = 2;
            this.m_MenuItem_View_FSTalkbackFromProposed.Name = "m_MenuItem_View_FSTalkbackFromProposed";
            this.m_MenuItem_View_FSTalkbackFromProposed.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuItem_View_FSTalkbackFromProposed_ItemClick);
            // 
            // m_MenuItem_View_FSTalkbackFromExisting
            // 
            this.m_MenuItem_View_FSTalkbackFromExisting.Caption = "FS TalkBack from Existing";
            this.m_MenuItem_View_FSTalkbackFromExisting.Id = 3;
            this.m_MenuItem_View_FSTalkbackFromExisting.Name = "m_MenuItem_View_FSTalkbackFromExisting";
            this.m_MenuItem_View_FSTalkbackFromExisting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuItem_View_FSTalkbackFromExisting_ItemClick);
            // 
            // m_MenuItem_View_IxPercentMatrixMobileToBase
            // 
            this.m_MenuItem_View_IxPercentMatrixMobileToBase.Caption = "Mobile to Base Interference";
            this.m_MenuItem_View_IxPercentMatrixMobileToBase.Id = 4;
            this.m_MenuItem_View_IxPercentMatrixMobileToBase.Name = "m_MenuItem_View_IxPercentMatrixMobileToBase";
            this.m_MenuItem_View_IxPercentMatrixMobileToBase.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuItem_View_IxPercentMatrixMobileToBase_ItemClick);
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // collapsibleSplitter1
            // 
            this.collapsibleSplitter1.AnimationDelay = 20;
            this.collapsibleSplitter1.AnimationStep = 20;
            this.collapsibleSplitter1.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
            this.collapsibleSplitter1.ControlToHide = this.m_ObjectEditorPanel;
            this.collapsibleSplitter1.ExpandParentForm = false;
            this.collapsibleSplitter1.Location = new System.Drawing.Point(319, 25);
            this.collapsibleSplitter1.Name = "collapsibleSplitter1";
            this.collapsibleSplitter1.TabIndex = 4;
            this.collapsibleSplitter1.TabStop = false;
            this.collapsibleSplitter1.UseAnimations = false;
            this.collapsibleSplitter1.VisualStyle = LibControls.Misc.VisualStyles.Mozilla;
            // 
            // m_MapPanel
            // 
            this.m_MapPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_MapPanel.Location = new System.Drawing.Point(327, 25);
            this.m_MapPanel.Name = "m_MapPanel";
            this.m_MapPanel.Size = new System.Drawing.Size(286, 551);
            this.m_MapPanel.TabIndex = 5;
            this.m_MapPanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.OnMapPanelLayout);
            // 
            // MobileInterferenceAnalyzerSimpleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_MapPanel);
            this.Controls.Add(this.collapsibleSplitter1);
            this.Controls.Add(this.m_ObjectEditorPanel);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "MobileInterferenceAnalyzerSimpleControl";
            this.Size = new System.Drawing.Size(613, 598);
            ((System.ComponentModel.ISupportInitialize)(this.m_ObjectEditorPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_MapPanel)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Before Initialize has created the map, the setter only stores the study. After that, it
        /// also passes the study to the map.
        /// </summary>
        public MacroPropagationStudy MacroPropagationStudy
        {
            get { return m_MacroPropagationStudy; }
            set
            {
                if (m_MapControl2D != null)
                {
                    m_MapControl2D.MacroPropagationStudy = value;
                }

                m_MacroPropagationStudy = value;

                if (value != null)
                {
                    m_MobileIxTxRxSet = value.SingleMobileInterferenceStudy.MobileIxMatrix.MobileIxTxRxSet;
                    if (m_ObjectEditor != null)
                    {
                        m_ObjectEditor.SelectedObject = m_MobileIxTxRxSet;
                    }
                }
            }
        }

        // -------------------------------------------------------------------------
        public MobileInterferenceAnalyzerSimpleControl()
        {
            // A fresh study and a default set must exist before Initialize runs, because
            // Initialize uses the study and binds the editor to the set.
            InitializeComponent();

            InitializeMobileIxData(null);

            this.Initialize();

            // This must come after Initialize, because it writes to the object editor and the map
            // control that Initialize creates.
            this.LoadLastUsedData();
        }

        // -------------------------------------------------------------------------
        public MobileInterferenceAnalyzerSimpleControl(MacroPropagationStudy a_MacroPropagationStudy)
        {
            InitializeComponent();

            InitializeMobileIxData(a_MacroPropagationStudy);

            this.Initialize();

            // Last-used settings are restored only when no study is supplied. A supplied study
            // keeps its own settings.
            if (a_MacroPropagationStudy == null)
            {
                this.LoadLastUsedData();
            }
        }

        // -------------------------------------------------------------------------
        private void Initialize()
        {
            // Initialize runs once. An existing map control means setup has already been done.
            if (m_MapControl2D != null)
            {
                return;
            }

            // Records in the study which editor class goes with it.
            m_MacroPropagationStudy.AssociatedUIEditorFullClassName = typeof(MobileInterferenceAnalyzerSimpleControl).FullName;

            // ------------------------------------------
            // Setup Object Editor.
            #region Setup Object Editor.
            m_ObjectEditor = new PropertyGridPlus();
            m_ObjectEditor.Dock = DockStyle.Fill;
            m_ObjectEditorPanel.Controls.Add(m_ObjectEditor);
            m_ObjectEditor.SelectedObject = m_MobileIxTxRxSet;
            #endregion Setup Object Editor.
            // ------------------------------------------

            #region Setup Map Control 2D
            m_MapControl2D = new LibControls.Maps.MapControl2D();
            m_MapControl2D.Visible = false;
            // Reparent to hide the map control window.
            m_MapControl2D.Parent = this;

            // Drawing stays suppressed until OnIdle lifts it after the first layout while visible.
            m_MapControl2D.InSuppressedState = true;

            // The layer names are looked up by string later: "Matrix Layer" in DisplaySingleMatrix
            // and Save, and "Radio Layer" in DisplayRadioLabels. Renaming a layer here means
            // changing those lookups too.
            ILayerPlugin matrixLayer = m_MapControl2D.CreateAndAddLayerToMap("Matrix Layer");
            ILayerPlugin roadLayer = m_MapControl2D.CreateAndAddLayerToMap("Road Layer");
            ILayerPlugin terrainLayer = m_MapControl2D.CreateAndAddLayerToMap("Terrain 3 sec");
            terrainLayer.Alpha = 42;
            ILayerPlugin radioLayer = m_MapControl2D.CreateAndAddLayerToMap("Radio Layer");
            ILayerPlugin linearScaleLayer = m_MapControl2D.CreateAndAddLayerToMap("Linear Scale Layer");

            m_MapControl2D.ActiveDataLayerName = "Matrix Layer";

            m_MapControl2D.Location = new System.Drawing.Point(0, 0);
            m_MapControl2D.Name = "m_MapControl";
            m_MapControl2D.Resizing = true;
            m_MapControl2D.TabIndex = 0;
            m_MapControl2D.Dock = DockStyle.Fill;
            // The map is shown only after its layers and properties are set.
            m_MapControl2D.Visible = true;

            m_MapControl2D.Provide3DMapSurfaceMethod = Map3DSurfaceProviders.Provide3DMapTerrainSurface;
            m_MapControl2D.LookupPlaceMethod = LibMapPoint.MapPointHelper.LocationLookup;
            m_MapPanel.Controls.Add(m_MapControl2D);

            // When the study has no coordinate system, the map keeps its own default.
            if (m_MacroPropagationStudy.MapCoordinateSystem != null)
            {
                m_MapControl2D.CoordinateSystem = m_MacroPropagationStudy.MapCoordinateSystem;
            }
            // Lets the map just added to the panel handle its pending messages before the first
            // matrix is shown.
            Application.DoEvents();
            #endregion Setup Map Control 2D

            // Expand Top Level Items.
            m_ObjectEditor.ExpandAllGridItems();

            // Draws nothing when the study has no Ix percent matrix yet.
            ShowMobileIxMatrix();

            Application.DoEvents();
        }

        // -------------------------------------------------------------------------
        public void RedrawMap()
        {
            if (m_MapControl2D != null)
            {
                // Before Initialize there is no map, so the call does nothing.
                m_MapControl2D.MainLayer.Redraw();
            }
        }

        // -------------------------------------------------------------------------
        private void InitializeMobileIxData(MacroPropagationStudy a_MacroPropagationStudy)
        {
            if (a_MacroPropagationStudy != null)
            {
                m_MacroPropagationStudy = a_MacroPropagationStudy;
                // The editor and the study share the same set object, so grid edits change the
                // study's inputs directly.
                m_MobileIxTxRxSet = m_MacroPropagationStudy.SingleMobileInterferenceStudy.MobileIxMatrix.MobileIxTxRxSet;
            }
            else
            {
                m_MacroPropagationStudy = new MacroPropagationStudy(PropagationStudyTypeEnum.Interference, null, LibCore.Data.Band.DefaultBand);
                m_MacroPropagationStudy.PropagationStudyDefaults.DefaultInterferenceSettings.IxColorTable = DefaultPropagationColorTables.GetDefaultColorTable("ColorTablesCategory_MobileToBase", true);

                m_MobileIxTxRxSet = new MobileIxTxRxSet();

                // Both centres are on the same meridian, 10 arc-minutes of latitude apart (about
                // 18.5 km). With 30 km radii each, the two areas overlap.
                m_MobileIxTxRxSet.CenterLocationNew = new LatLon("29-05-00.0 N", "80-55-00.0 W");
                m_MobileIxTxRxSet.AreaRadiusNew = (Kilometer)30;
                m_MobileIxTxRxSet.MobileTxNew.Band = new LibCore.Data.Band(LibCore.Data.BandType.BAND_UHF);
                m_MobileIxTxRxSet.MobileTxNew.Frequency = (Megahertz)463.8;
                m_MobileIxTxRxSet.MobileTxNew.ERP = (Watt)50;
                m_MobileIxTxRxSet.MobileTxNew.AntennaHeightAGL = (Meter)2;
                m_MobileIxTxRxSet.MobileRxNew.AntennaHeight = (Meter)2;

                m_MobileIxTxRxSet.CenterLocationExisting = new LatLon("28-55-00.0 N", "80-55-00.0 W");
                m_MobileIxTxRxSet.AreaRadiusExisting = (Kilometer)30;
                m_MobileIxTxRxSet.MobileTxExisting.Band = new LibCore.Data.Band(LibCore.Data.BandType.BAND_UHF);
                // 463.8125 MHz against the proposed 463.8 MHz puts the two systems 12.5 kHz apart.
                m_MobileIxTxRxSet.MobileTxExisting.Frequency = (Megahertz)463.8125;
                m_MobileIxTxRxSet.MobileTxExisting.ERP = (Watt)50;
                m_MobileIxTxRxSet.MobileTxExisting.AntennaHeightAGL = (Meter)2;
                m_MobileIxTxRxSet.MobileRxExisting.AntennaHeight = (Meter)2;

                // Attaches the default set to the study, so the calculation and a saved study use
                // it.
                m_MacroPropagationStudy.SingleMobileInterferenceStudy.MobileIxMatrix.MobileIxTxRxSet = m_MobileIxTxRxSet;
            }
        }

        #region Menu Handlers

        #region Calculations Menu

        // -------------------------------------------------------------------------
        private void m_btnCalculateMobileToBaseIx_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.CalculateMobileToBaseIx();
        }

        // -------------------------------------------------------------------------
        private void CalculateMobileToBaseIx()
        {
            // The calculator form takes a list, but this screen always passes exactly one set.
            List<MobileIxTxRxSet> mobileIxTxRxSets = new List<MobileIxTxRxSet>(1);
            mobileIxTxRxSets.Add(m_MobileIxTxRxSet);

            // The form is created once and then reused. Later runs re-initialize it, so edits made
            // since the last run are picked up.
            if (m_CalculatorForm == null)
            {
                m_CalculatorForm = MobileIxSettingsAndCalculationsForm.ShowForm(m_MacroPropagationStudy, mobileIxTxRxSets, this);
            }
            else
            {
                m_CalculatorForm.Initialize(m_MacroPropagationStudy, mobileIxTxRxSets, this);
            }

            m_CalculatorForm.Show();
        }

        // -------------------------------------------------------------------------
        private void OnTaskCompletedEvent_CalculateMobileToBaseIx(TaskItem a_TaskItem, EventArgs a_EventArgs)
        {
            if (a_TaskItem == null)
            {
                Log.Error("Invalid TaskItem in OnTaskCompletedEvent(...)");
                return;
            }
        }

        // -------------------------------------------------------------------------
        private void OnTaskCancelledEvent_CalculateMobileToBaseIx(TaskItem a_TaskItem, EventArgs a_EventArgs)
        {
            if (a_TaskItem == null)
            {
                Log.Error("Invalid TaskItem in OnTaskCancelledEvent_CalculateMobileToBaseIx(...)");
                return;
            }
        }

        // -------------------------------------------------------------------------
        private void OnTaskProgressEvent_CalculateMobileToBaseIx(TaskItem a_TaskItem, EventArgs a_EventArgs)
        {
            if (a_TaskItem == null)
            {
                Log.Error("Invalid TaskItem in OnTaskProgressEvent_CalculateMobileToBaseIx(...)");
                return;
            }
        }

        #endregion Calculations Menu

        #endregion Menu Handlers

        #region Display Method

        // -------------------------------------------------------------------------
        public void DisplaySingleMatrix(GeoMatrixF a_Matrix, ColorTable a_ColorTable, bool a_SetMapCenter)
        {
            // If "Matrix Layer" is missing, nothing is drawn and the radio labels are not
            // refreshed.
            ILayerPlugin matrixLayer = m_MapControl2D.MainLayer["Matrix Layer"];
            if (matrixLayer != null)
            {
                Dictionary<string, object> layerData = new Dictionary<string, object>();
                // The layer reads these keys. A null matrix is still passed on; only the centring
                // below is skipped for it.
                layerData.Add("DataSourceMatrix", a_Matrix);
                layerData.Add("ColorTable", a_ColorTable);

                matrixLayer.SetupLayerData(layerData);

                // Set the map center to the matrix center.
                if (a_SetMapCenter && (a_Matrix != null))
                {
                    // The map is recentred only when the matrix centre lies outside the current
                    // extent. Otherwise the user's view is left as it is.
                    if (!m_MapControl2D.CoordinateSystem.Extent.Contains((LatLon)a_Matrix.CoordinateSystem.CenterLocation))
                    {
                        m_MapControl2D.MapCenter = (LatLon)a_Matrix.CoordinateSystem.CenterLocation;
                    }
                }

                // Labels are rebuilt with every matrix, so they follow edits to the two centre
                // locations.
                DisplayRadioLabels();
            }
        }

        // -------------------------------------------------------------------------
        public void UpdateAfterCalculationsAreDone()
        {
            // Call back from the MobileIX Calculation Form.

            // This is being called from a different thread. Need to call the correct thread.
            if (this.InvokeRequired)
            {
                // Invoke waits until the UI thread has finished, so the calling thread returns
                // only after the form is hidden and the matrix is shown.
                this.Invoke(new VoidPrototype(UpdateAfterCalculationsAreDone));
                return;
            }

            // This is null if the calculator was never opened.
            if (m_CalculatorForm != null)
            {
                // Hide the form if it has not already been hidden or closed.
                m_CalculatorForm.Hide();
            }

            ShowMobileIxMatrix();
        }

        // -------------------------------------------------------------------------
        public void ShowTalkBackNewMatrix()
        {
            MobileIxMatrix mobileIxMatrix = this.m_MacroPropagationStudy.SingleMobileInterferenceStudy.MobileIxMatrix;
            // Any missing piece returns silently and leaves the current map display unchanged.
            if (mobileIxMatrix == null)
            {
                return;
            }

            if (mobileIxMatrix.TalkBackMatrixNew == null)
            {
                return;
            }

            GeoMatrixF matrix = mobileIxMatrix.TalkBackMatrixNew.Matrix;
            if (matrix == null)
            {
                return;
            }

            // Talk-back matrices use the FS colour table, and the interference matrix uses the Ix
            // table. Save relies on this split.
            ColorTable colorTable = m_MacroPropagationStudy.PropagationStudyDefaults.DefaultInterferenceSettings.FSColorTable;
            DisplaySingleMatrix(matrix, colorTable, true);
        }

        // -------------------------------------------------------------------------
        public void ShowMobileIxMatrix()
        {
            if (m_MacroPropagationStudy == null)
            {
                return;
            }

            if (m_MacroPropagationStudy.SingleMobileInterferenceStudy == null)
            {
                return;
            }

            MobileIxMatrix localIxMatrix = m_MacroPropagationStudy.SingleMobileInterferenceStudy.MobileIxMatrix;
            if (localIxMatrix == null)
            {
                return;
            }

            GeoMatrixF ixMatrix = localIxMatrix.IxPercentMatrix;

            if (ixMatrix == null)
            {
                return;
            }

            ColorTable colorTable = m_MacroPropagationStudy.PropagationStudyDefaults.DefaultInterferenceSettings.IxColorTable;

            DisplaySingleMatrix(ixMatrix, colorTable, true);
        }


        #endregion Display Method

        #region ServiceAreaBoundaryMatrix Menu Handlers

        // -------------------------------------------------------------------------
        private void m_MenuItem_View_FSTalkbackFromProposed_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowTalkBackNewMatrix();
        }

        // -------------------------------------------------------------------------
        private void m_MenuItem_View_FSTalkbackFromExisting_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same steps as ShowTalkBackNewMatrix, but for the existing area's talk-back matrix.
            MobileIxMatrix mobileIxMatrix = this.m_MacroPropagationStudy.SingleMobileInterferenceStudy.MobileIxMatrix;
            if (mobileIxMatrix == null)
            {
                return;
            }

            if (mobileIxMatrix.TalkBackMatrixExisting == null)
            {
                return;
            }

            GeoMatrixF matrix = mobileIxMatrix.TalkBackMatrixExisting.Matrix;
            if (matrix == null)
            {
                return;
            }

            ColorTable colorTable = m_MacroPropagationStudy.PropagationStudyDefaults.DefaultInterferenceSettings.FSColorTable;
            DisplaySingleMatrix(matrix, colorTable, true);
        }

        // -------------------------------------------------------------------------
        private void m_MenuItem_View_IxPercentMatrixMobileToBase_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowMobileIxMatrix();
        }

        #endregion ServiceAreaBoundaryMatrix Menu Handlers

        #region Window Energy and Raster Pattern Handling to Show Results

        #region Map Functions

        // -------------------------------------------------------------------------
        public void DisplayRadioLabels()
        {
            // Always holds two labels, one for each area centre.
            List<MapLabel> mapLabels = new List<MapLabel>(100);

            MapLabel mapLabel;

            mapLabel = new MapLabel("Proposed", m_MobileIxTxRxSet.CenterLocationNew, true, null);
            mapLabels.Add(mapLabel);

            mapLabel = new MapLabel("Existing", m_MobileIxTxRxSet.CenterLocationExisting, true, null);
            mapLabels.Add(mapLabel);

            ILayerPlugin radioLabelLayer = m_MapControl2D.MainLayer["Radio Layer"];
            if (radioLabelLayer == null)
            {
                return;
            }

            // The labels are set by property name. The layer must expose a writable "RadioLabels"
            // property that accepts this list.
            ObjectHelper.SetPropertyValue(radioLabelLayer, "RadioLabels", mapLabels);
        }

        #endregion Map Functions
        #endregion Window Energy and Raster Pattern Handling to Show Results

        #region Persistence Methods
        /// <summary>
        /// Save This object and contents
        /// </summary>
        public void Save()
        {
            ILayerPlugin matrixLayer = m_MapControl2D.MainLayer["Matrix Layer"];

            if (m_MacroPropagationStudy != null)
            {
                if (matrixLayer.ColorTable != null)
                {
                    // A table named "Mobile-to-Base" is written back as the Ix table, and any
                    // other name as the FS table. This keeps a user's edits to whichever table is
                    // on display.
                    if (matrixLayer.ColorTable.Name == "Mobile-to-Base")
                    {
                        m_MacroPropagationStudy.PropagationStudyDefaults.DefaultInterferenceSettings.IxColorTable = matrixLayer.ColorTable;
                    }
                    else
                    {
                        m_MacroPropagationStudy.PropagationStudyDefaults.DefaultInterferenceSettings.FSColorTable = matrixLayer.ColorTable;
                    }
                }

                // The study stores the map's current coordinate system, so the view can be
                // restored when the study is reopened.
                m_MacroPropagationStudy.MapCoordinateSystem = m_MapControl2D.CoordinateSystem;

                // Text doubles as the save target. The literal "SaveObjectToClipboard" sends the
                // study to the clipboard, and any other value is used as the file path.
                string fileToSave = this.Text;

                if (string.Equals(fileToSave, "SaveObjectToClipboard"))
                {
                    m_MacroPropagationStudy.SaveToClipboard();
                }
                else
                {
                    m_MacroPropagationStudy.SaveStudy(fileToSave);
                }
            }
        }
        #endregion Persistence Methods


        #region Methods
        // -------------------------------------------------------------------------
        public void OnClosing()
        {
            // Saves the current set and map coordinate system as the defaults for the next start.
            SaveLastUsedData();
        }
        #endregion Methods

        // -------------------------------------------------------------------------
        private void SaveLastUsedData()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();

            // These keys must match the ones read in LoadLastUsedData.
            dict.Add("MobileIxTxRxSet", m_MobileIxTxRxSet);
            dict.Add("MapCoordinateSystem", m_MapControl2D.CoordinateSystem);

            // Same folder and file name as LoadLastUsedData. The folder is created only here, on
            // save.
            string fileFolder = FileHelper.GetMyDocumentsSubFolder(@"SolraLia\Defaults");
            FileHelper.CreateFolderIfMissing(fileFolder);

            string filePath = Path.Combine(fileFolder, "MobileToBase.def");

            SerializationHelper.SaveToFile(filePath, dict);
        }

        // -------------------------------------------------------------------------
        private void LoadLastUsedData()
        {
            string fileFolder = FileHelper.GetMyDocumentsSubFolder(@"SolraLia\Defaults");
            string filePath = Path.Combine(fileFolder, "MobileToBase.def");

            // With no defaults file, the values from InitializeMobileIxData stay in place.
            if (FileHelper.IsExisting(filePath))
            {
                // Any error while reading is swallowed, so a damaged defaults file does not stop
                // the control from opening.
                try
                {
                    Dictionary<string, object> dict = SerializationHelper.LoadFromFile(filePath) as Dictionary<string, object>;
                    if (dict != null)
                    {
                        object value;

                        // Each key is optional. A missing key keeps the current value.
                        if (dict.TryGetValue("MobileIxTxRxSet", out value))
                        {
                            m_MobileIxTxRxSet = value as MobileIxTxRxSet;
                            m_MacroPropagationStudy.SingleMobileInterferenceStudy.MobileIxMatrix.MobileIxTxRxSet = m_MobileIxTxRxSet;
                            m_ObjectEditor.SelectedObject = m_MobileIxTxRxSet;
                        }

                        if (dict.TryGetValue("MapCoordinateSystem", out value))
                        {
                            m_MapControl2D.CoordinateSystem = value as LatLonCoordinateSystem;
                        }
                    }
                }
                catch
                { }
            }
        }

        // -------------------------------------------------------------------------
        private void OnMapPanelLayout(object sender, LayoutEventArgs e)
        {
            // This avoids the problem of the map's first render being cut off on the 
            // right side of the map.
            if (Visible && !m_IsOnIdleActive)
            {
                // The flag keeps a single idle handler attached, however many layout passes happen
                // before the application goes idle.
                Application.Idle += new EventHandler(OnIdle);
                m_IsOnIdleActive = true;
            }
        }

        // -------------------------------------------------------------------------
        private void OnIdle(object sender, EventArgs a)
        {
            if (m_IsOnIdleActive)
            {
                // Removing a new delegate for the same method detaches the one added earlier, so
                // the handler runs once per hookup.
                Application.Idle -= new EventHandler(OnIdle);
                m_IsOnIdleActive = false;

                // Lifts the suppression set in Initialize, now that the panel has been laid out.
                m_MapControl2D.InSuppressedState = false;
            }
        }
    }
}
