/*
 * Part of the application's main window: a single, lazily created form that builds its designer
 * controls while hidden, sets default units, runs startup initialization and then uses a one-shot
 * timer to run a deferred method such as the license prompt. The stored timer method is shared
 * state between SetupTimerExecutionMethod and OnMainTimerTick, and it must be set before each
 * timer start. Progress-bar services can be called from any thread and move the work onto the UI
 * thread, batching increments through a shared counter. Helper methods wrap new map, road map,
 * radio browser and antenna pattern editor controls in document panels or a holding form. The
 * remaining methods run fixed workloads against the raster, population, allocation and propagation
 * libraries and report counts or elapsed times.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors.Controls;

using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Helpers;
using LibPointCollections;
using LibPointCollections.CoordinateSystems;
using LibPointCollections.Geo;
using LibRasterEngine;
using LibControls;
using LibControls.Maps;
using LibControls.DocumentView;
using LibMapPoint;
using LibPopulationEngine;
using LibPluginEngine;
using LibPluginInterfaces;
using LibPropagation;
using LibRadioEngineering;
using LibRadioEngineering.Antenna;
using LibRadioDatabases;
using LibRadioControls;
using LibRadioControls.Editors;
using LibRCGatewayShared;
using LibLayerPlugins;

namespace SolraLia
{
    public partial class MainForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Multiply degrees by this to get radians, for example 90 × π/180 ≈ 1.5708; c_RadToDeg
        /// below is its inverse, so applying both returns the input up to rounding.
        /// </summary>
        const double c_DegToRad = Math.PI / 180.0;
        const double c_RadToDeg = 180.0 / Math.PI;
        #region Class Variables
        /// <summary>
        /// Backing field for Instance; it stays null until the first access to Instance creates the
        /// form, after which every access returns this same object.
        /// </summary>
        private static MainForm  m_MainForm = null;
        private int  m_ControlID = 5000;
        static private int m_PropagationCount = 0;
        static private int m_InterferenceCount = 0;
        static private int m_MobileInterferenceCount = 0;
        static private int m_PathProfileCount = 0;
        /// <summary>
        /// Incremented by CreateRoadMap before each title is built, so the first road map is titled
        /// "Road Map #1"; being static, the numbering is shared by every MainForm instance.
        /// </summary>
        static private int m_RoadMapCount = 0;
        #endregion
        #region Public Variables
        /// <summary>
        /// Band given to each RadioBrowser that CreateRadioBrowser opens; it is read at creation
        /// time, so reassigning this field later does not change browsers already open.
        /// </summary>
        public Band             m_Band;
        #endregion

        #region Local Control Variables
        /// <summary>
        /// Designer-created controls follow; none exists until InitializeComponent runs in the
        /// constructor, so nothing may touch them before that call.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.LookAndFeel.DefaultLookAndFeel m_MainDefaultLookAndFeel;
        private DevExpress.XtraBars.BarManager m_BarManager;
        private DevExpress.XtraBars.BarButtonItem m_MainMenu_New;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.Bar m_FileToolbar;
        private DevExpress.XtraBars.Bar m_MainFormStatusBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem m_MainMenu_Exit;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarStaticItem m_MainFormStatusMessage;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        /// <summary>
        /// Status-bar progress item; ProgressBarValue and ProgressBarIncrementValue write its
        /// EditValue, which ProgressBarIncrementValue unboxes as an int, while ProgressBarMin and
        /// ProgressBarMax set the range on repositoryItemProgressBar1.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem MainProgressBar;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar2;
        private DevExpress.XtraBars.BarButtonItem m_MenuHelp_UserManual;
        private DevExpress.XtraBars.BarButtonItem m_MenuHelp_About;
        private DevExpress.XtraBars.BarButtonItem bbiSiteManager;
        private DevExpress.XtraBars.Docking.DockManager m_MainDockingManager;
        private DevExpress.XtraBars.Docking.DockPanel toolBox;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraBars.Docking.DockPanel layerManager;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer1;
        private DevExpress.XtraBars.Docking.DockPanel siteManager;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer2;
        private DevExpress.XtraBars.Docking.DockPanel consoleManager;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer3;
        private DevExpress.XtraGrid.GridControl siteGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraBars.Docking.DockPanel pcSiteManager;
        private DevExpress.XtraGrid.GridControl consoleGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem22;
        private DevExpress.XtraBars.BarButtonItem barButtonItem23;
        private DevExpress.XtraBars.BarButtonItem barButtonItem24;
        private DevExpress.XtraBars.BarButtonItem barButtonItem25;
        private DevExpress.XtraBars.BarMdiChildrenListItem barMdiChildrenListItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem26;
        private DevExpress.XtraBars.Docking.DockPanel dockProperties;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer4;
        private DevExpress.XtraLayout.LayoutControl layoutProperty;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraBars.BarButtonItem bbiColorEditor;
        private DevExpress.XtraBars.BarButtonItem bbiRefresh;
        private DevExpress.XtraBars.BarButtonItem bbiPropMap;
        private DevExpress.XtraBars.BarButtonItem bbiExportToImage;
        private DevExpress.XtraBars.BarButtonItem m_TestMenuButton;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem20;
        private DevExpress.XtraBars.BarButtonItem barButtonItem27;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.BarStaticItem barStaticItem3;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Study_Add2DMap;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Study_AddRadioBrowser;
        private DevExpress.XtraBars.BarButtonItem bbiAddPropagationStudy;
        private DevExpress.XtraBars.BarButtonItem barButtonItem21;
        private DevExpress.XtraBars.BarButtonItem barButtonItem28;
        private DevExpress.XtraBars.BarSubItem barSubItem5;
        private DevExpress.XtraBars.BarSubItem barSubItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem30;
        private DevExpress.XtraBars.BarSubItem barSubItem7;
        private DevExpress.XtraBars.BarSubItem barSubItem8;
        private DevExpress.XtraBars.BarSubItem barSubItem9;
        private DevExpress.XtraBars.BarSubItem barSubItem10;
        private DevExpress.XtraBars.BarButtonItem barButtonItem31;
        private DevExpress.XtraBars.BarButtonItem barButtonItem32;
        private DevExpress.XtraBars.BarButtonItem barButtonItem33;
        private DevExpress.XtraBars.BarButtonItem barButtonItem34;
        private DevExpress.XtraBars.BarSubItem barSubItem11;
        private DevExpress.XtraBars.BarButtonItem barButtonItem35;
        private DevExpress.XtraBars.BarButtonItem barButtonItem36;
        private DevExpress.XtraBars.BarButtonItem barButtonItem37;
        private DevExpress.XtraBars.Bar m_StudyToolbar;
        private DevExpress.XtraBars.BarSubItem m_RadioBrowserToolbarMenu;
        private DevExpress.XtraBars.BarSubItem m_PropagationStudiesToolbarMenu;
        private DevExpress.XtraBars.BarButtonItem barButtonItem38;
        private DevExpress.XtraBars.BarButtonItem barButtonItem39;
        private DevExpress.XtraBars.BarButtonItem barButtonItem40;
        private DevExpress.XtraBars.BarSubItem m_InterferenceStudiesToolbarMenu;
        private DevExpress.XtraBars.BarSubItem m_PathProfilesToolbarMenu;
        private DevExpress.XtraBars.BarSubItem m_InspectorsToolbarMenu;
        private DevExpress.XtraBars.BarButtonItem m_MenuHelp_Contents;
        private DevExpress.XtraBars.BarButtonItem m_MenuHelp_HowTo;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Study_AddRoadMap;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Maps_Add2DMap;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Maps_AddRoadMap_ItemClick;
        private System.Windows.Forms.ImageList m_MainFormlImageList;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_RadioBrowser_AddRadioBrowser;
        private DevExpress.XtraBars.BarCheckItem m_MenuButton_Inspectors_MapInspector;
        private DevExpress.XtraBars.BarCheckItem m_MenuButton_Inspectors_MessageViewer;
        private DevExpress.XtraBars.BarCheckItem m_MenuButton_Inspectors_TaskViewer;
        private DevExpress.XtraBars.BarButtonItem m_MainMenu_Configuration;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Propagation_AddPropagationStudy;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Propagation_AddPropagationWizardStudy;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Interference_AddInterferenceStudy;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Interference_AddEasyInterferenceStudy;
        private DevExpress.XtraBars.BarSubItem m_AppearanceMenu;
        private DevExpress.XtraBars.BarCheckItem m_Appearance_FormSkin;
        private DevExpress.XtraBars.BarCheckItem m_Appearance_Flat;
        private DevExpress.XtraBars.BarCheckItem m_Appearance_UltraFlat;
        private DevExpress.XtraBars.BarCheckItem m_Appearance_Style3D;
        private DevExpress.XtraBars.BarCheckItem m_Appearance_Office2003;
        private DevExpress.XtraBars.BarCheckItem m_Appearance_XP;
        private DevExpress.XtraBars.BarSubItem m_AppearanceSubMenu_Skins;
        private DevExpress.XtraBars.BarCheckItem m_Appearance_Caramel;
        private DevExpress.XtraBars.BarCheckItem m_Appearance_Lilac;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraBars.BarCheckItem m_Appearance_Blue;
        private DevExpress.XtraBars.BarCheckItem m_Appearance_AsphaltWorld;
        private DevExpress.XtraBars.BarCheckItem m_Appearance_iMaginary;
        /// <summary>
        /// Host for the document panels that Create2DMap, CreateRoadMap and CreateRadioBrowser
        /// build through CreateDocumentPanel.
        /// </summary>
        private DocumentView m_MainDocumentView;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem m_EditToolbar_Cut;
        private DevExpress.XtraBars.BarButtonItem m_EditToolbar_Copy;
        private DevExpress.XtraBars.BarButtonItem m_EditToolbar_Paste;
        private DevExpress.XtraBars.BarButtonItem m_EditToolbar_Delete;
        /// <summary>
        /// Drives OnMainTimerTick, which stops it on its first tick, so each start runs the pending
        /// method once.
        /// </summary>
        private System.Windows.Forms.Timer m_MainTimer;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Propagation_AddSimplePropagationStudy;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Propagation_AddAntennaPattern;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Insert_ScreenClippingSolraLia;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Insert_TextRegion;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Insert_ScreenClippingDesktop;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Tools_ScreenClipper;
        private DevExpress.XtraBars.BarMdiChildrenListItem bbiWindows;
        private DevExpress.XtraBars.BarSubItem bbiWindowList;
        private DevExpress.XtraBars.BarButtonItem bbiBlackAppearance;
        private DevExpress.XtraBars.BarCheckItem m_Appearance_Black;
        private DevExpress.XtraBars.BarCheckItem m_MenuButton_Inspectors_PropertyInspector;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem m_MainMenu_OpenStudy;
        private LibControls.ObjectInspector objectInspector1;
        private DevExpress.XtraBars.BarButtonItem m_OpenMessageViewerButton;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarToolbarsListItem barToolbarsListItem1;
        private DevExpress.XtraEditors.SplitContainerControl m_SplitContainerControl;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Inspectors_MapProfile;
        private DevExpress.XtraBars.BarCheckItem m_MenuButton_Inspectors_MatrixProfile;
        private DevExpress.XtraBars.BarSubItem barSubItem12;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraBars.BarSubItem barSubItem13;
        private DevExpress.XtraBars.BarSubItem barSubItem15;
        private DevExpress.XtraBars.BarButtonItem barButtonItem12;
        private DevExpress.XtraBars.BarButtonItem m_MainMenu_RadioBrowser;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Interference_AddPathProfileStudy;
        private DevExpress.XtraBars.BarSubItem barSubItem14;
        private DevExpress.XtraBars.BarButtonItem barButtonItem14;
        private DevExpress.XtraBars.BarSubItem barSubItem16;
        private DevExpress.XtraBars.BarButtonItem m_MainMenu_SaveActiveStudy;
        private DevExpress.XtraBars.BarButtonItem m_MainMenu_SaveWorkSpace;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Test;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Inspectors_ObjectInspector;
        private DevExpress.XtraBars.BarCheckItem m_MenuCheckButton_Inspectors_ObjectInspector;
        private DevExpress.XtraBars.BarSubItem m_MenuPropagationWizard;
        private DevExpress.XtraBars.BarButtonItem m_MenuButtonPropagationWizardFM;
        private DevExpress.XtraBars.BarButtonItem m_MenuButtonPropagationWizardTV;
        private DevExpress.XtraBars.BarButtonItem m_MenuButtonPropagationWizardVHFLo;
        private DevExpress.XtraBars.BarButtonItem m_MenuButtonPropagationWizardVHFHi;
        private DevExpress.XtraBars.BarButtonItem m_MenuButtonPropagationWizardUHF;
        private DevExpress.XtraBars.BarButtonItem m_MenuButtonPropagationWizard800;
        private DevExpress.XtraBars.BarButtonItem m_MenuButtonPropagationWizardMW;
        private DevExpress.XtraBars.BarSubItem m_MenuInterferenceWizard;
        private DevExpress.XtraBars.BarButtonItem m_MenuButtonInterferenceWizardFM;
        private DevExpress.XtraBars.BarButtonItem m_MenuButtonInterferenceWizardTV;
        private DevExpress.XtraBars.BarButtonItem m_MenuButtonInterferenceWizardVHFLo;
        private DevExpress.XtraBars.BarButtonItem m_MenuButtonInterferenceWizardVHFHi;
        private DevExpress.XtraBars.BarButtonItem m_MenuButtonInterferenceWizardUHF;
        private DevExpress.XtraBars.BarButtonItem m_MenuButtonInterferenceWizard800;
        private DevExpress.XtraBars.BarButtonItem m_MenuButtonInterferenceWizardMW;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Interference_AddMobileIxStudy_Simple;
        private DevExpress.XtraBars.BarSubItem barSubItem17;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_AdvancedPropagation_FM;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_AdvancedPropagation_TV;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_AdvancedPropagation_VHFLo;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_AdvancedPropagation_VHFHi;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_AdvancedPropagation_UHF;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_AdvancedPropagation_800;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_AdvancedPropagation_MW;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_PopulationCounter;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_RadioWorkspace;
        private RadioWorkspace m_RadioWorkspace;
        private LibControls.ControlHoldingForm m_ControlHoldingForm;
        private DevExpress.XtraBars.BarButtonItem m_MenuInterferenceWizardButton;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Interference_AddInterferenceStudyButton;
        private DevExpress.XtraBars.BarButtonItem m_MenuPropagationWizardButton;
        private DevExpress.XtraBars.BarButtonItem m_MenuAddPropagationStudyAdvancedButton;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_AdvancedPropagation_All;
        private DevExpress.XtraBars.BarButtonItem m_MainMenu_RadioBrowserAll;
        private DevExpress.XtraBars.BarSubItem barSubItem18;
        private DevExpress.XtraBars.BarCheckItem m_DefaultUnit_Metric;
        private DevExpress.XtraBars.BarCheckItem m_DefaultUnit_English;
        private DevExpress.XtraBars.BarSubItem barSubItem19;
        private DevExpress.XtraBars.BarCheckItem m_DefaultUnit_dBu;
        private DevExpress.XtraBars.BarCheckItem m_DefaultUnit_dBm;
        private DevExpress.XtraBars.BarCheckItem m_DefaultUnit_dBw;
        private DevExpress.XtraBars.BarCheckItem m_DefaultUnit_uV;
        private DevExpress.XtraBars.BarCheckItem m_DefaultUnit_uVm;
        private DevExpress.XtraBars.BarCheckItem m_MenuButton_Inspectors_Exception;
        private DevExpress.XtraBars.BarButtonItem m_MenuButton_Interference_Add800VacatedStudy;
        #endregion

        #region Support Variables
        /// <summary>
        /// The one method OnMainTimerTick runs on the next tick; it is cleared after that run, so
        /// it has to be set again before the timer is restarted.
        /// </summary>
        private TimerExecutionMethodType  m_TimerExecutionMethodDelegate;
        /// <summary>
        /// Progress gathered from worker-thread calls of ProgressBarIncrementValue and not yet
        /// posted to the UI thread; reset to zero on each post and on each UI-thread update.
        /// </summary>
        private int                       incrementValue = 0;
        private bool                     m_InUnitChange  = false;
        #endregion

        #region Test Code
        /// <summary>
        /// Copies the "US 3 Second" raster database into "Global 30 Second" tile by tile: the
        /// source bounding box is widened with ExpandToRoundedBoundaries(1.0), then rows run from
        /// the top latitude down to the bottom and, within each row, from the left longitude to the
        /// right, both ends inclusive.
        /// </summary>
        private void TestRasterEngine()
        {
            // Disables the shared CacheManager for the rest of the run; nothing here turns it back
            // on.
            CacheManager.Instance.Disabled = true;

            string database = "US 3 Second";
            string databaseNew = "Global 30 Second";
            LatLonBoundingBox bb = RasterEngine.Instance.BoundingBox(database);
            LatLonBoundingBox compassBB = bb.ExpandToRoundedBoundaries(1.0);
            int lb = (int)compassBB.Bottom;
            int tb = (int)compassBB.Top;
            int lr = (int)compassBB.Left;
            int lt = (int)compassBB.Right;
            double delta = 1.0 / 1200.0;
            // delta ends as 1 − 1/1200 = 1199/1200 ≈ 0.99917 degrees, so each box reaches just
            // short of the next whole-degree line on both axes.
            delta = 1.0 - delta;
            double lonDelta = delta;
            LatLon ll;
            LatLon tr;
            LatLonBoundingBox bbt;
            RasterMatrix rm = null;

            for (int i = tb; i >= lb; i--)
            {
                for (int j = lr; j <= lt; j++)
                {
                    // For i = 42 and j = −71 the box runs from (42, −71) to (41.00083, −70.00083):
                    // latitude decreases and longitude increases from the starting corner.
                    ll = new LatLon(i, j);
                    tr = new LatLon(i - delta, j + lonDelta);
                    bbt = new LatLonBoundingBox(ll, tr);
                    // Each tile is loaded and saved at once, and rm is overwritten by the next
                    // tile.
                    rm = RasterEngine.LoadRasterMatrix(bbt, database, 3.0, 0);
                    RasterEngine.Instance.SaveRaster(rm, databaseNew);
                }

                // The engine cache is cleared once per finished row rather than after each tile.
                RasterEngine.Instance.ClearCache();
            }
        }

        static public void GetLatLonFromBearingAndDistance(
            double a_Lat1,
            double a_Lon1,
            double a_Bearing,
            double a_DistanceInKm,
            out double a_Lat2,
            out double a_Lon2                                
            )
        {
            a_Lat2 = 0;
            a_Lon2 = 0;
        }

        #endregion

        private void Nop1()
        {
            // Empty Function
        }

        /// <summary>
        /// Returns 6 × i + 2; for example i = 3 gives 5 × 3 + 2 + 3 = 20.
        /// </summary>
        private int test12sub(int i)
        {
            int j;

            j = 5 * i + 2 + i;

            return j;
        }

        #region 
        /// <summary>
        /// Lazily creates the single MainForm on first use and returns the same object afterwards;
        /// the gateway address is read and written to the console on every access, not just the
        /// first.
        /// </summary>
        public static MainForm Instance
        {
            get
            {
                string url = GatewayServices.GatewayServiceAddress;
                Console.WriteLine(url);

                if (m_MainForm == null)
                {
                    m_MainForm = new MainForm();
                }
                return m_MainForm;
            }
        }
        #endregion

        #region Import Population Data
        /// <summary>
        /// Runs the population importer over a fixed source data file, writing into a fixed folder
        /// with the "*.bin" file mask; the importer appends its report to resultsString, whose
        /// 1000-character capacity is only a starting size.
        /// </summary>
        private void ImportPopulationData()
        {
            // ImportPopulationData
            StringBuilder resultsString = new StringBuilder(1000);

            PopulationDatabase.ImportPopulationData(
                @"C:\Population2000\Population2000.dat",
                @"C:\Population2000DataBlocks",
                "*.bin",
                resultsString
                );

            // The message box appears only after ImportPopulationData returns; an exception from
            // the import skips it.
            MessageBox.Show(resultsString.ToString(), "Population import is completed");
        }
        #endregion

        #region TestPopulation

        /// <summary>
        /// Opens the population database at a fixed path and calls TotalPopulation three times in a
        /// row on the same open instance; each result overwrites p, so only the last is kept.
        /// </summary>
        private void TestPopulation()
        {
            double p;
            PopulationDatabase pd = new PopulationDatabase(
                @"C:\Population2000\Population2000.dat", 
                true
                );
            pd.Open();
            p = pd.TotalPopulation();
            p = pd.TotalPopulation();
            p = pd.TotalPopulation();

            Nop.Line();
        }
        #endregion

        /// <summary>
        /// Asks WaterExclusion whether the point at latitude 42.0, longitude −69.0 is water and
        /// logs the true or false answer.
        /// </summary>
        private void TestFunction()
        {
            WaterExclusion we = new WaterExclusion();
            bool isWater = we.IsWater(new LatLon(42.0, -69.0));
            Log.Info("Is Water = " + isWater.ToString());
        }
        
        #region Test Radio Allocations

        /// <summary>
        /// Times the creation of 1,000,000 TestRadio objects in a list pre-sized for 10,000,000;
        /// the loop counter is declared outside the try so the handler can report how far the loop
        /// got.
        /// </summary>
        public void TestRadioAllocationsA()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            int i = 0;
            List<TestRadio> l = null;

            try
            {
                l = new List<TestRadio>(10000000);

                for (i = 0; i < 1000000; i++)
                {
                    TestRadio a = new TestRadio();
                    l.Add(a);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the list or the loop, such as running out of memory, lands
                // here; the index reached and the elapsed time are printed, then control falls
                // through to the final report with whatever was added.
                Console.WriteLine("Last Object = " + i.ToString());

                long t = sw.ElapsedMilliseconds;

                Console.WriteLine(t.ToString());
            }

            // The stopwatch stops only here, so the reported time includes any handler work.
            sw.Stop();
            Console.WriteLine(l.Count.ToString() + " objects created in " + sw.ElapsedMilliseconds.ToString() + " ms");
        }

        /// <summary>
        /// Same measurement as TestRadioAllocationsA, but with 5,000,000 ULS_Radio objects in a
        /// list pre-sized for 10,000,000.
        /// </summary>
        public void TestRadioAllocations()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            int i = 0;
            List<ULS_Radio> l = null;

            try
            {
                l = new List<ULS_Radio>(10000000);

                for (i = 0; i < 5000000; i++)
                {
                    ULS_Radio a = new ULS_Radio();
                    l.Add(a);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Last Object = " + i.ToString());

                long t = sw.ElapsedMilliseconds;

                Console.WriteLine(t.ToString());
            }

            sw.Stop();
            Console.WriteLine(l.Count.ToString() + " objects created in " + sw.ElapsedMilliseconds.ToString() + " ms");
        }

        #endregion
        
        #region Test Function
        /// <summary>
        /// Fetches the "MobileSet" entry and increments its AreaRadiusNew; the cast throws
        /// InvalidCastException if that entry holds some other type.
        /// </summary>
        private static void TestFunction(HeteroData a_HeteroParameters)
        {
            MobileIxTxRxSet l_MobileIxTxRxSet = (MobileIxTxRxSet)a_HeteroParameters["MobileSet"];

            l_MobileIxTxRxSet.AreaRadiusNew++;
        }

        /// <summary>
        /// Performs the same increment as TestFunction but receives the set directly, with no
        /// HeteroData lookup or cast.
        /// </summary>
        private static void TestFunction2(MobileIxTxRxSet l_MobileIxTxRxSet)
        {
            l_MobileIxTxRxSet.AreaRadiusNew++;
        }
        #endregion

        #region TestHeteroParameters
        /// <summary>
        /// Builds a HeteroData with initial size 10 and five entries, one of them the
        /// MobileIxTxRxSet under "MobileSet", then calls TestFunction 1,638,400 times between a
        /// START box and an END box that shows the elapsed milliseconds; AreaRadiusNew ends up
        /// raised by that count.
        /// </summary>
        private static void TestHeteroParameters()
        {
            MobileIxTxRxSet l_MobileIxTxRxSet = new MobileIxTxRxSet();
            HeteroData hetParams = new HeteroData(10);
            hetParams.Add("Test1", 0.0);
            hetParams.Add("Test2", "string");
            hetParams.Add("MobileSet", l_MobileIxTxRxSet);
            hetParams.Add("Test3", 0.0);
            hetParams.Add("Test4", 0.0);

            int iterations = 1638400;

            SystemMessageBox.ShowInfo("START", "Start");
            Stopwatch sw = new Stopwatch();
            // Only the loop is timed; building the entries and showing the START box both happen
            // before the stopwatch starts.
            sw.Start();
            for (int i = 0; i < iterations; i++)
            {
                TestFunction(hetParams);
            }

            sw.Stop();
            SystemMessageBox.ShowInfo("END", sw.ElapsedMilliseconds.ToString());
        }
        #endregion

        #region CompareDoubleTiming
        /// <summary>
        /// stateInfo must be a boxed int: unboxing throws InvalidCastException for any other type
        /// and NullReferenceException for null. It is passed as the last argument of each of
        /// 1,000,000 TestProfile calls, and the elapsed milliseconds are shown at the end.
        /// </summary>
        private static void TestLR(object stateInfo)
        {
            int terrainParam = (int)stateInfo;

            SystemMessageBox.ShowInfo("START", "Start");
            Stopwatch sw = new Stopwatch();
            sw.Start();
            for (int i = 0; i < 1000000; i++)
            {
                LongleyRiceTest.TestProfile(1, 90, 90, terrainParam);
            }

            sw.Stop();
            SystemMessageBox.ShowInfo("END", sw.ElapsedMilliseconds.ToString());
        }
        #endregion
        /// <summary>
        /// The form is built while hidden. InitializeComponent has to run before SetDefaultUnits
        /// and SolraLiaInitialization because both use controls that it creates.
        /// </summary>
        public MainForm()
		{
            Log.Info("Initializing MainForm");

            // Set Form Visibility to false to stop it from being displayed
            Visible = false;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            Log.Info("MainForm initialized");

            SetDefaultUnits();

            Log.Info("Default Units Set");

            SolraLiaInitialization();

            Log.Info("SolraLia Initialized");

            // Start the process of showing the license agreement
            // Delay the process for a little while to allow the form to finish loading completely
            SetupTimerExecutionMethod(ShowLicenseAgreement, 200);

            // Any exception from CheckAndUpdateLoginProgram is caught and discarded, so a failure
            // there never stops the form from being constructed; the license timer has already
            // been set up by this point.
            try
            {
                CheckAndUpdateLoginProgram();
            }
            catch
            {
            }
		}

        private void MainForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs the stored timer method once. Off the UI thread it re-invokes itself through Invoke
        /// and returns; on the UI thread it stops the timer before calling the method, so no
        /// further tick fires for the same method.
        /// </summary>
        private void OnMainTimerTick(object sender, EventArgs e)
        {
            if (InvokeRequired == true)
            {
                Invoke(new EventHandlerPrototype(OnMainTimerTick));
                return;
            }

            m_MainTimer.Stop();

            m_TimerExecutionMethodDelegate();
            // The field is cleared after the call, so a tick with nothing set would throw
            // NullReferenceException at the call above; every restart of the timer needs a new
            // method set first.
            m_TimerExecutionMethodDelegate = null;
        }

        #region GUI Services - For Help and Progress Providers

        /// <summary>
        /// Uses Invoke, which waits until the UI thread has set the value; ProgressBarMin,
        /// ProgressBarMax and ProgressBarIncrementValue instead post with BeginInvoke and return at
        /// once.
        /// </summary>
        public void ProgressBarValue(int value)
        {
            if (InvokeRequired)
            {
                ProgressBarDelegate d = new ProgressBarDelegate(ProgressBarValue);
                Invoke(d, new object[] { value });
                return;
            }

            MainProgressBar.EditValue = value;
        }

        /// <summary>
        /// Sets the lower bound on repositoryItemProgressBar1; from a worker thread the change is
        /// queued with BeginInvoke and the caller does not wait for it.
        /// </summary>
        public void ProgressBarMin(int value)
        {
            if (InvokeRequired)
            {
                ProgressBarDelegate d = new ProgressBarDelegate(ProgressBarMin);
                BeginInvoke(d, new object[] { value });
                return;
            }

            repositoryItemProgressBar1.Minimum = value;
        }

        public void ProgressBarMax(int value)
        {
            if (InvokeRequired)
            {
                ProgressBarDelegate d = new ProgressBarDelegate(ProgressBarMax);
                BeginInvoke(d, new object[] { value });
                return;
            }

            repositoryItemProgressBar1.Maximum = value;
        }

        /// <summary>
        /// Off the UI thread, increments are batched: each call adds its value to incrementValue
        /// while the total is below 1000, and the first call that finds it at 1000 or more resets
        /// it and posts a fixed increment of 1000 in place of its own value. With 250 per call,
        /// calls one to four bring it to 1000 and call five posts 1000.
        /// </summary>
        public void ProgressBarIncrementValue(int value)
        {
            if (InvokeRequired)
            {
                if (incrementValue < 1000)
                {
                    incrementValue += value;
                    return;
                }
                else
                {
                    ProgressBarDelegate d = new ProgressBarDelegate(ProgressBarIncrementValue);
                    incrementValue = 0;
                    BeginInvoke(d, new object[] { 1000 });
                    return;
                }
            }

            // On the UI thread the value is added directly; EditValue must already hold an int,
            // since unboxing null or another type throws. Resetting incrementValue also drops any
            // batched amount not yet posted.
            int index = (int)MainProgressBar.EditValue;
            MainProgressBar.EditValue = index + value;
            incrementValue = 0;
        }
        #endregion

        #region Maps And Map Construction
        /// <summary>
        /// Builds a 2D map from two layers found by name in a new MapLayersControl: "US 3 Second",
        /// which becomes the active data layer, and "Road Layer". Both names must be found, since a
        /// null node makes node.Tag throw NullReferenceException.
        /// </summary>
        private void Create2DMap()
        {
            // Application.DoEvents between the steps lets pending window messages, such as
            // repaints, run while the map is assembled.
            Application.DoEvents();
            MapControl2D m2d = MapControl2DHelper.CreateMapControl2D();
            MapLayersControl mlc = new MapLayersControl();
            Application.DoEvents();

            // Add Terrain Layer
            TreeListNode node = mlc.FindLayerNode("US 3 Second");
            // The layer description is the node's Tag taken as object[]; a Tag of any other type
            // reaches AddLayer as null.
            m2d.AddLayer(node.Tag as object[]);
            m2d.ActiveDataLayerName = "US 3 Second";
            Application.DoEvents();

            // Add Road Layer
            TreeListNode node1 = mlc.FindLayerNode("Road Layer");
            m2d.AddLayer(node1.Tag as object[]);
            Application.DoEvents();

            // Create Titled Document
            DocumentPanel window = m_MainDocumentView.CreateDocumentPanel(
                m2d,
                MainFormHelper.GetTitleForType("Terrain Map"),
                "Map Group",
                new Size(600, 600),
                true
                );
            // EndInit runs only after the control has been placed in its document panel.
            m2d.EndInit();
            Application.DoEvents();

            // Adds the new panel to the window list.
            AddControlToWindowList(window);
        }

        /// <summary>
        /// Creates a RoadMap in a 600×600 "Road Group" document panel titled from the static
        /// counter; the counter is incremented first and "#0" prints at least one digit, so titles
        /// read "Road Map #1", "Road Map #2" and so on.
        /// </summary>
        public void CreateRoadMap()
        {
            RoadMap rm = new RoadMap();
            m_RoadMapCount++;
            string t = "Road Map #" + m_RoadMapCount.ToString("#0");

            // Create Titled Document
            DocumentPanel window = m_MainDocumentView.CreateDocumentPanel(
                rm,
                t,
                "Road Group",
                new Size(600, 600),
                true
                );
            Application.DoEvents();
        }

        #endregion

        #region Public Browser Services
        /// <summary>
        /// Opens a RadioBrowser with no country set and the form's current m_Band in a 900×800
        /// panel of the "Radio Browser Group", then adds the panel to the window list.
        /// </summary>
        public void CreateRadioBrowser()
        {
            RadioBrowser rbt = new RadioBrowser();
            rbt.Country = null;
            rbt.Band = m_Band;

            DocumentPanel window = m_MainDocumentView.CreateDocumentPanel(
                rbt,
                MainFormHelper.GetTitleForType("Radio Browser"),
                "Radio Browser Group",
                new Size(900, 800),
                true
                );

            AddControlToWindowList(window);
        }
        #endregion

        #region Create Antenna Pattern Editor Document
        /// <summary>
        /// Opens an editor on a new AntennaPattern in a separate ControlHoldingForm owned by this
        /// form; the 500×600 rectangle is centred on the main form's size, with both offsets held
        /// to at least 10.
        /// </summary>
        public void CreateAntennaPatternDesigner()
        {
            AntennaPatternEditor ape = new AntennaPatternEditor();
            AntennaPattern pattern = new AntennaPattern();
            ape.EditObject = pattern;

            int width = 500;
            int height = 600;
            // Integer division: a 1200-pixel-wide form gives (1200 − 500) / 2 = 350, while a
            // 400-pixel one gives −50, which is raised to 10 below.
            int leftOffset = (Width - width) / 2;

            if (leftOffset < 10)
            {
                leftOffset = 10;
            }

            // Same rule vertically: a 700-pixel-high form gives (700 − 600) / 2 = 50, and anything
            // under 620 pixels ends at 10.
            int topOffset = (Height - height) / 2;

            if (topOffset < 10)
            {
                topOffset = 10;
            }

            Rectangle rp = new Rectangle(leftOffset,
                                         topOffset,
                                         width,
                                         height);

            ControlHoldingForm form = new ControlHoldingForm();
            // Setting Owner keeps the editor window in front of this form and minimizes and closes
            // it along with this form.
            form.Owner = this;
            form.IntroduceControl((Control)ape, "Antenna Pattern Editor", "Antenna Pattern Editor", rp, true);
        }
        #endregion

        #region Create Advanced Propagation Studies

        /// <summary>
        /// Starts an advanced propagation study with no existing study; the cast gives the null a
        /// type, so the call binds to the overload that takes a MacroPropagationStudy.
        /// </summary>
        public void CreateAdvancedPropagationStudy()
        {
            CreateAdvancedPropagationStudy((MacroPropagationStudy)null);
        }

        #endregion
    }
}
