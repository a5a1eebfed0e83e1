/*
 * Hosts an interference study screen: a browser of proposed radios and a browser of interfering
 * radios sit above a map, and a toolbar starts interference calculations, rankings, contour,
 * footprint and BEA studies, Excel export and PDF printing. Both constructors run
 * InitializeComponent and then Initialize. Initialize adopts or creates a MacroPropagationStudy,
 * gives it to both browsers, and builds a MapControl2D with named layers inside m_MapPanel. Menu
 * handlers take proposed radios from the analyzed browser as the active radio, the checked radios
 * or all radios, run the chosen work, then call UpdateUserInterface to rebuild both tree lists and
 * redraw the map, and reselect a radio. Drawing helpers push data into map layers by layer name
 * and property name, so those strings must match the layer plugins. Rankings, footprint, BEA and
 * contour studies run on the UI thread and use Application.DoEvents to keep their progress forms
 * painting.
 */
#region Imports

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;

using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using LibCore;
using LibCore.Helpers;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Units;

using LibControls;
using LibControls.Misc;

using LibPointCollections.Geo;
using LibPointCollections.CoordinateSystems;

using LibPluginInterfaces;
using LibPluginInterfaces.Layer;

using LibRadioEngineering.Interfaces;
using LibRadioEngineering;

using LibPropagation;
using LibPropagation.FrequencyTables;

using LibRadioControls.Interference;



using LibControls.Maps;
using LibInterfaces;

#endregion Imports

namespace LibRadioControls
{
    /// <summary>
    /// Enables interference calculation
    /// </summary>
    public class InterferenceAnalyzerControl : UserControl
    {

        #region Protected Data
        /// <summary>
        /// Container built in InitializeComponent; the bar manager is created with it, so disposing
        /// this container also disposes the bar manager.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Top-docked panel that holds both radio browsers. ToggleLayout moves it between this
        /// control and a floating form, and the collapsible splitter hides and shows it.
        /// </summary>
        private PanelControl m_RadioListsPanel;
        /// <summary>
        /// Splitter between the lists panel and the map. Its ControlToHide is m_RadioListsPanel,
        /// and ToggleLayout hides it while the panel floats.
        /// </summary>
        private CollapsibleSplitter m_CollapsibleMapSplitter;
        /// <summary>
        /// Fill-docked host for the map that Initialize creates. Its Layout event arms the idle
        /// handler that takes the map out of its suppressed state.
        /// </summary>
        private PanelControl m_MapPanel;
        /// <summary>
        /// Places the two browser group boxes side by side, with the proposed list in Panel1 and a
        /// splitter position of 395.
        /// </summary>
        private SplitContainerControl m_RadioListsSplitterControl;
        /// <summary>
        /// Caption box " Proposed Frequencies" around the analyzed browser.
        /// </summary>
        private GroupControl groupControl1;
        /// <summary>
        /// Caption box " Interfering Frequencies" around the interfering browser and the hidden
        /// matrix selector.
        /// </summary>
        private GroupControl groupControl2;
        /// <summary>
        /// Browser of proposed radios. Every menu action takes its active, checked or all selection
        /// from it, and generated or cloned radios are appended to it.
        /// </summary>
        private AnalyzedRadioBrowser m_AnalyzedRadioBrowser;

        /// <summary>
        /// Owns both bars and every menu item; bar1 is the top toolbar and bar3 is set as the
        /// status bar.
        /// </summary>
        private BarManager m_BarManager;
        /// <summary>
        /// Top toolbar that holds the database picker and every menu and button.
        /// </summary>
        private Bar bar1;
        /// <summary>
        /// Bottom status bar; no items are linked to it.
        /// </summary>
        private Bar bar3;
        /// <summary>
        /// The four dock areas the bar manager uses to place bars along the edges of this control.
        /// </summary>
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        /// <summary>
        /// Browser of interfering radios. ClearAll and ContourIxStudy empty it, and the footprint
        /// check item refreshes it.
        /// </summary>
        private InterferingRadioBrowser m_InterferingRadioBrowser;
        /// <summary>
        /// "Add Proposed" button. It opens the generator dialog and passes the result to
        /// GenerateNewRadios.
        /// </summary>
        private BarButtonItem m_MenuButtonItem_NewProposedGenerator;
        /// <summary>
        /// "Calculate Interference" submenu with the active, checked and all entries. The study
        /// constructor hides it for vacated-spectrum studies.
        /// </summary>
        private BarSubItem m_ManuCalculateInterferene;
        private BarButtonItem m_MenuButtonItem_CalculateIxActive;
        /// <summary>
        /// Created and registered with the bar manager, but linked to no bar or submenu and given
        /// no click handler.
        /// </summary>
        private BarButtonItem m_MenuButtonItem_CalculateIxHighlighted;
        private BarButtonItem m_MenuButtonItem_CalculateIxChecked;
        private BarButtonItem m_MenuButtonItem_CalculateIxAll;
        /// <summary>
        /// First toolbar item: a popup editor whose text is "Databases for Querying Interferors".
        /// No event handler is attached to it in InitializeComponent.
        /// </summary>
        private BarEditItem barEditItem1;
        /// <summary>
        /// Popup editor type behind barEditItem1. Its text editor is disabled, so only the combo
        /// button responds.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        /// <summary>
        /// "Rank Frequencies" submenu that holds the three ranking entries.
        /// </summary>
        private BarSubItem barSubItem2;
        /// <summary>
        /// Ranking entries for the active, checked and all proposed radios. Each one builds a list
        /// and calls AnalyzeInterferingForListOfProposedRadios.
        /// </summary>
        private BarButtonItem m_MenuItem_AnalyzeInterferingForActiveProosedRadio;
        private BarButtonItem m_MenuItem_AnalyzeInterferingForCheckedProposedRadios;
        private BarButtonItem m_MenuItem_AnalyzeInterferingForAllProposedRadios;
        /// <summary>
        /// "Layout" button that floats or re-docks the radio lists panel through ToggleLayout.
        /// </summary>
        private BarButtonItem m_MenuButtonItem_Layout;
        /// <summary>
        /// The open, save and close study items are registered with the bar manager, but they are
        /// linked to no bar and given no click handler.
        /// </summary>
        private BarButtonItem m_MenuItem_OpenIxStudy;
        private BarButtonItem m_MenuItem_SaveIxStudy;
        private BarButtonItem m_MenuItem_CloseIxStudy;
        private BarButtonItem barButtonItem1;
        /// <summary>
        /// Matrix view selector with three items valued 0, 1 and 2. InitializeComponent and the
        /// band-name constructor both set it invisible.
        /// </summary>
        private ImageComboBoxEdit m_MatrixSelectorComboBox;
        /// <summary>
        /// "File" submenu with three selection submenus, each holding one "Export To Excel" entry.
        /// </summary>
        private BarSubItem barSubItem3;
        private BarSubItem barSubItem4;
        private BarSubItem barSubItem5;
        /// <summary>
        /// The export entries for the active, checked and all proposed radios each call ExportToXLS
        /// with the matching WithSelectionTypeEnum value.
        /// </summary>
        private BarButtonItem m_mnuExportToExcel_Active;
        private BarButtonItem m_mnuExportToExcel_Checked;
        private BarSubItem barSubItem6;
        private BarButtonItem m_mnuExportToExcel_All;
        /// <summary>
        /// "Printing" submenu with three selection submenus, each holding one "Print To PDF" entry.
        /// </summary>
        private BarSubItem barSubItem7;
        private BarSubItem barSubItem8;
        /// <summary>
        /// The print entries call PrintTo with Active, Checked or All, each with the PDF format.
        /// </summary>
        private BarButtonItem m_mnuPrintTpPDF_Active;
        private BarSubItem barSubItem9;
        private BarButtonItem m_mnuPrintTpPDF_WithChecked;
        private BarSubItem barSubItem10;
        private BarButtonItem m_mnuPrintTpPDF_All;
        /// <summary>
        /// "Footprint Study" button. The study constructor keeps it only for vacated-spectrum
        /// studies.
        /// </summary>
        private BarButtonItem m_MenuButton_CalculateFootprint;
        /// <summary>
        /// Check item that copies its state into the study's ShowVacatedRadios. It is shown only
        /// for vacated-spectrum studies.
        /// </summary>
        private BarCheckItem m_MenuButton_ShowFootprintRadios;
        private BarButtonItem barButtonItem2;
        private BarCheckItem barCheckItem1;
        /// <summary>
        /// "BEA Study" submenu. Its three entries call BEATest with the active radio, the checked
        /// radios or all radios.
        /// </summary>
        private BarSubItem barSubItem1;
        private BarButtonItem m_MenuButton_BEATestForActive;
        private BarButtonItem m_MenuButton_BEATestForChecked;
        private BarButtonItem m_MenuButton_BEATestForAll;
        /// <summary>
        /// "Contour Study" submenu. Its three entries call ContourIxStudy with the active, checked
        /// or all proposed radios.
        /// </summary>
        private BarSubItem barSubItem11;
        private BarButtonItem m_ContourStudyForActiveProposed;
        private BarButtonItem m_ContourStudyForCheckedProposed;
        private BarButtonItem m_ContourStudyForAllProposed;
        private BarButtonItem barButtonItem3;
        /// <summary>
        /// "Add Frequencies" button. For the active radio it assigns or clones a radio for each
        /// frequency chosen in NewProposedFrequenciesForm.
        /// </summary>
        private BarButtonItem m_MenuButton_Addfrequencies;

        /// <summary>
        /// Study shared by both browsers, the map and the dialogs. The study constructor sets it,
        /// or Initialize creates one for the band-name constructor.
        /// </summary>
        private MacroPropagationStudy m_MacroPropagationStudy;
        /// <summary>
        /// Map created once by Initialize. A non-null value is what tells Initialize that setup is
        /// already done.
        /// </summary>
        private MapControl2D m_MapControl2D;

        /// <summary>
        /// Reused for every calculation. While it is visible, ShowInterferenceSettingsForm refuses
        /// to start another calculation.
        /// </summary>
        private InterferenceSettingsForm m_InterferenceSettingsForm;
        /// <summary>
        /// A new form is stored here on each ranking run, replacing the previous reference.
        /// </summary>
        private AnalyzeInterferingProgressForm m_AnalyzeInterferingProgressForm;
        /// <summary>
        /// Created on the first ToggleLayout and kept for later toggles, so the floating window is
        /// reused.
        /// </summary>
        private InterferenceAnalyzerLeftPanelForm m_InterferenceAnalyzerLeftPanelForm;

        /// <summary>
        /// True while OnIdle is subscribed to Application.Idle, so the handler is added at most
        /// once at a time.
        /// </summary>
        private bool m_IsOnIdleActive;

        /// <summary>
        /// Printing dialog reused by every PrintTo call; Clearup resets it before each use.
        /// </summary>
        private IxPrintingForm m_IxPrintingForm;
        /// <summary>
        /// PDF path that PrintInOwnThread writes to and OnPrintingDone opens.
        /// </summary>
        private string m_PrintFileName;
        /// <summary>
        /// Report that PrintInOwnThread exports to PDF.
        /// </summary>
        private InterferenceReport1To1 m_InterferenceReport1To1;
        /// <summary>
        /// Map view that PrintTo saves before printing and restores after its dialog;
        /// OnPrintingDone restores it as well.
        /// </summary>
        private LatLonCoordinateSystem m_OriginalMapCoordinateSystem;
        /// <summary>
        /// Contour settings dialog reused by ContourIxStudy, which gives it the current study
        /// before every showing.
        /// </summary>
        private ContourIxSettingsForm m_ContourIxSettingsForm;
        #endregion Protected Data

        /// <summary>
        /// Disposes the container, and with it the bar manager, only on an explicit Dispose and not
        /// from a finalizer. The base call then disposes the child controls; the map is among them
        /// because it sits inside m_MapPanel.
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
        /// Builds the static layout: the lists panel docked at the top, the splitter below it, the
        /// map panel filling the rest, and the bar manager with its top toolbar and bottom status
        /// bar. The order of Controls.Add sets the docking order, so the fill-docked map panel,
        /// added first, gets only the space the splitter, lists panel and bar dock areas leave.
        /// Browser default bands and row data are loaded from the resource file. Most menu items
        /// get their click handlers here. The BeginInit and SuspendLayout pairs hold back layout
        /// until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InterferenceAnalyzerControl));
            this.m_RadioListsPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_RadioListsSplitterControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.m_AnalyzedRadioBrowser = new LibRadioControls.AnalyzedRadioBrowser();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.m_MatrixSelectorComboBox = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_InterferingRadioBrowser = new LibRadioControls.InterferingRadioBrowser();
            this.m_MapPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_CollapsibleMapSplitter = new LibControls.Misc.CollapsibleSplitter();
            this.m_BarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemPopupContainerEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.m_MenuButtonItem_NewProposedGenerator = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_Addfrequencies = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.m_MenuItem_AnalyzeInterferingForActiveProosedRadio = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuItem_AnalyzeInterferingForCheckedProposedRadios = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuItem_AnalyzeInterferingForAllProposedRadios = new DevExpress.XtraBars.BarButtonItem();
            this.m_ManuCalculateInterferene = new DevExpress.XtraBars.BarSubItem();
            this.m_MenuButtonItem_CalculateIxActive = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButtonItem_CalculateIxChecked = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButtonItem_CalculateIxAll = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem11 = new DevExpress.XtraBars.BarSubItem();
            this.m_ContourStudyForActiveProposed = new DevExpress.XtraBars.BarButtonItem();
            this.m_ContourStudyForCheckedProposed = new DevExpress.XtraBars.BarButtonItem();
            this.m_ContourStudyForAllProposed = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.m_MenuButton_BEATestForActive = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_BEATestForChecked = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_BEATestForAll = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_CalculateFootprint = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButton_ShowFootprintRadios = new DevExpress.XtraBars.BarCheckItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.m_mnuExportToExcel_Active = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.m_mnuExportToExcel_Checked = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem6 = new DevExpress.XtraBars.BarSubItem();
            this.m_mnuExportToExcel_All = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem7 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem8 = new DevExpress.XtraBars.BarSubItem();
            this.m_mnuPrintTpPDF_Active = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem9 = new DevExpress.XtraBars.BarSubItem();
            this.m_mnuPrintTpPDF_WithChecked = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem10 = new DevExpress.XtraBars.BarSubItem();
            this.m_mnuPrintTpPDF_All = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuButtonItem_Layout = new DevExpress.XtraBars.BarButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.m_MenuButtonItem_CalculateIxHighlighted = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuItem_OpenIxStudy = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuItem_SaveIxStudy = new DevExpress.XtraBars.BarButtonItem();
            this.m_MenuItem_CloseIxStudy = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.m_RadioListsPanel)).BeginInit();
            this.m_RadioListsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_RadioListsSplitterControl)).BeginInit();
            this.m_RadioListsSplitterControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_MatrixSelectorComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_MapPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // m_RadioListsPanel
            // 
            this.m_RadioListsPanel.Controls.Add(this.m_RadioListsSplitterControl);
            this.m_RadioListsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_RadioListsPanel.Location = new System.Drawing.Point(0, 26);
            this.m_RadioListsPanel.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.m_RadioListsPanel.Name = "m_RadioListsPanel";
            this.m_RadioListsPanel.Padding = new System.Windows.Forms.Padding(3);
            this.m_RadioListsPanel.Size = new System.Drawing.Size(1235, 255);
            this.m_RadioListsPanel.TabIndex = 0;
            // 
            // m_RadioListsSplitterControl
            // 
            this.m_RadioListsSplitterControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_RadioListsSplitterControl.Location = new System.Drawing.Point(3, 3);
            this.m_RadioListsSplitterControl.Name = "m_RadioListsSplitterControl";
            // 
            // m_RadioListsSplitterControl.Panel1
            // 
            this.m_RadioListsSplitterControl.Panel1.Controls.Add(this.groupControl1);
            this.m_RadioListsSplitterControl.Panel1.Text = "Panel1";
            // 
            // m_RadioListsSplitterControl.Panel2
            // 
            this.m_RadioListsSplitterControl.Panel2.Controls.Add(this.groupControl2);
            this.m_RadioListsSplitterControl.Panel2.Text = "Panel2";
            this.m_RadioListsSplitterControl.Size = new System.Drawing.Size(1229, 249);
            this.m_RadioListsSplitterControl.SplitterPosition = 395;
            this.m_RadioListsSplitterControl.TabIndex = 0;
            this.m_RadioListsSplitterControl.Text = "splitContainerControl1";
            // 
            // groupControl1
            // 
            this.groupControl1.AppearanceCaption.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold);
            this.groupControl1.AppearanceCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.AppearanceCaption.Options.UseForeColor = true;
            this.groupControl1.Controls.Add(this.m_AnalyzedRadioBrowser);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Padding = new System.Windows.Forms.Padding(3);
            this.groupControl1.Size = new System.Drawing.Size(391, 245);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = " Proposed Frequencies";
            // 
            // m_AnalyzedRadioBrowser
            // 
            this.m_AnalyzedRadioBrowser.AllowDrop = true;
            this.m_AnalyzedRadioBrowser.DefaultQueryBand = ((LibCore.Data.Band)(resources.GetObject("m_AnalyzedRadioBrowser.DefaultQueryBand")));
            this.m_AnalyzedRadioBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_AnalyzedRadioBrowser.ExtendedRowData = ((LibCore.Data.HeteroDataStorage)(resources.GetObject("m_AnalyzedRadioBrowser.ExtendedRowData")));
            this.m_AnalyzedRadioBrowser.InterferenceAnalyzerControl = null;
            this.m_AnalyzedRadioBrowser.Location = new System.Drawing.Point(3, 25);
            this.m_AnalyzedRadioBrowser.MacroPropagationStudy = null;
            this.m_AnalyzedRadioBrowser.MenuBarVisibility = false;
            this.m_AnalyzedRadioBrowser.Name = "m_AnalyzedRadioBrowser";
            this.m_AnalyzedRadioBrowser.Size = new System.Drawing.Size(385, 217);
            this.m_AnalyzedRadioBrowser.TabIndex = 0;

            // 
            // groupControl2
            // 
            this.groupControl2.AppearanceCaption.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold);
            this.groupControl2.AppearanceCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.groupControl2.AppearanceCaption.Options.UseFont = true;
            this.groupControl2.AppearanceCaption.Options.UseForeColor = true;
            this.groupControl2.Controls.Add(this.m_MatrixSelectorComboBox);
            this.groupControl2.Controls.Add(this.m_InterferingRadioBrowser);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Location = new System.Drawing.Point(0, 0);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Padding = new System.Windows.Forms.Padding(3);
            this.groupControl2.Size = new System.Drawing.Size(824, 245);
            this.groupControl2.TabIndex = 2;
            this.groupControl2.Text = " Interfering Frequencies";
            // 
            // m_MatrixSelectorComboBox
            // 
            this.m_MatrixSelectorComboBox.Location = new System.Drawing.Point(147, 2);
            this.m_MatrixSelectorComboBox.Name = "m_MatrixSelectorComboBox";
            this.m_MatrixSelectorComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_MatrixSelectorComboBox.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Current Radio Receiving Ix from Proposed", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Current Radio Causing Ix to Proposed", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Marked Radios Causing Ix to Proposed", 2, -1)});
            this.m_MatrixSelectorComboBox.Size = new System.Drawing.Size(247, 20);
            this.m_MatrixSelectorComboBox.TabIndex = 2;
            this.m_MatrixSelectorComboBox.Visible = false;
            this.m_MatrixSelectorComboBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.m_MatrixSelectorComboBox_EditValueChanging);
            // 
            // m_InterferingRadioBrowser
            // 
            this.m_InterferingRadioBrowser.AllowDrop = true;
            this.m_InterferingRadioBrowser.DefaultQueryBand = ((LibCore.Data.Band)(resources.GetObject("m_InterferingRadioBrowser.DefaultQueryBand")));
            this.m_InterferingRadioBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_InterferingRadioBrowser.ExtendedRowData = ((LibCore.Data.HeteroDataStorage)(resources.GetObject("m_InterferingRadioBrowser.ExtendedRowData")));
            this.m_InterferingRadioBrowser.InterferenceAnalyzerControl = null;
            this.m_InterferingRadioBrowser.Location = new System.Drawing.Point(3, 25);
            this.m_InterferingRadioBrowser.MacroPropagationStudy = null;
            this.m_InterferingRadioBrowser.MenuBarVisibility = false;
            this.m_InterferingRadioBrowser.Name = "m_InterferingRadioBrowser";
            this.m_InterferingRadioBrowser.Size = new System.Drawing.Size(818, 217);
            this.m_InterferingRadioBrowser.TabIndex = 1;
            // 
            // m_MapPanel
            // 
            this.m_MapPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_MapPanel.Location = new System.Drawing.Point(0, 289);
            this.m_MapPanel.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.m_MapPanel.Name = "m_MapPanel";
            this.m_MapPanel.Padding = new System.Windows.Forms.Padding(3);
            this.m_MapPanel.Size = new System.Drawing.Size(1235, 302);
            this.m_MapPanel.TabIndex = 3;
            this.m_MapPanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.OnMapPanelLayout);
            // 
            // m_CollapsibleMapSplitter
            // 
            this.m_CollapsibleMapSplitter.AnimationDelay = 20;
            this.m_CollapsibleMapSplitter.AnimationStep = 20;
            this.m_CollapsibleMapSplitter.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
            this.m_CollapsibleMapSplitter.ControlToHide = this.m_RadioListsPanel;
            this.m_CollapsibleMapSplitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_CollapsibleMapSplitter.ExpandParentForm = false;
            this.m_CollapsibleMapSplitter.Location = new System.Drawing.Point(0, 281);
            this.m_CollapsibleMapSplitter.Name = "m_CollapsibleVerticalSplitter";
            this.m_CollapsibleMapSplitter.TabIndex = 2;
            this.m_CollapsibleMapSplitter.TabStop = false;
            this.m_CollapsibleMapSplitter.UseAnimations = false;
            this.m_CollapsibleMapSplitter.VisualStyle = LibControls.Misc.VisualStyles.XP;
            // 
            // m_BarManager
            // 
            this.m_BarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar3});
            this.m_BarManager.DockControls.Add(this.barDockControlTop);
            this.m_BarManager.DockControls.Add(this.barDockControlBottom);
            this.m_BarManager.DockControls.Add(this.barDockControlLeft);
            this.m_BarManager.DockControls.Add(this.barDockControlRight);
            this.m_BarManager.Form = this;
            this.m_BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_MenuButtonItem_NewProposedGenerator,
            this.m_ManuCalculateInterferene,
            this.m_MenuButtonItem_CalculateIxActive,
            this.m_MenuButtonItem_CalculateIxHighlighted,
            this.m_MenuButtonItem_CalculateIxAll,
            this.m_MenuButtonItem_CalculateIxChecked,
            this.barEditItem1,
            this.barSubItem2,
            this.m_MenuItem_AnalyzeInterferingForActiveProosedRadio,
            this.m_MenuItem_AnalyzeInterferingForCheckedProposedRadios,
            this.m_MenuItem_AnalyzeInterferingForAllProposedRadios,
            this.m_MenuButtonItem_Layout,
            this.barButtonItem1,
            this.m_MenuItem_OpenIxStudy,
            this.m_MenuItem_SaveIxStudy,
            this.m_MenuItem_CloseIxStudy,
            this.barSubItem3,
            this.barSubItem4,
            this.barSubItem5,
            this.barSubItem6,
            this.m_mnuExportToExcel_Active,
            this.m_mnuExportToExcel_Checked,
            this.m_mnuExportToExcel_All,
            this.barSubItem7,
            this.barSubItem8,
            this.barSubItem9,
            this.barSubItem10,
            this.m_mnuPrintTpPDF_Active,
            this.m_mnuPrintTpPDF_WithChecked,
            this.m_mnuPrintTpPDF_All,
            this.barButtonItem2,
            this.barCheckItem1,
            this.m_MenuButton_CalculateFootprint,
            this.m_MenuButton_ShowFootprintRadios,
            this.barSubItem1,
            this.m_MenuButton_BEATestForActive,
            this.m_MenuButton_BEATestForChecked,
            this.m_MenuButton_BEATestForAll,
            this.barSubItem11,
            this.m_ContourStudyForActiveProposed,
            this.m_ContourStudyForCheckedProposed,
            this.m_ContourStudyForAllProposed,
            this.barButtonItem3,
            this.m_MenuButton_Addfrequencies});
            this.m_BarManager.MaxItemId = 55;
            ((DevExpress.XtraEditors.Container.ComponentEditorContainer)(this.m_BarManager)).RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPopupContainerEdit1});
            this.m_BarManager.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.barEditItem1, false),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_MenuButtonItem_NewProposedGenerator, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_MenuButton_Addfrequencies, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem2, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_ManuCalculateInterferene, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem11, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_MenuButton_CalculateFootprint, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_MenuButton_ShowFootprintRadios, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem3, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem7, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_MenuButtonItem_Layout, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Custom 2";
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "DatabasesForInterferors";
            this.barEditItem1.Edit = this.repositoryItemPopupContainerEdit1;
            this.barEditItem1.EditValue = "Databases for Querying Interferors";
            this.barEditItem1.Id = 11;
            this.barEditItem1.Name = "barEditItem1";
            this.barEditItem1.Width = 90;
            // 
            // repositoryItemPopupContainerEdit1
            // 
            this.repositoryItemPopupContainerEdit1.AutoHeight = false;
            this.repositoryItemPopupContainerEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemPopupContainerEdit1.Name = "repositoryItemPopupContainerEdit1";
            this.repositoryItemPopupContainerEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // m_MenuButtonItem_NewProposedGenerator
            // 
            this.m_MenuButtonItem_NewProposedGenerator.Caption = "Add Proposed";
            this.m_MenuButtonItem_NewProposedGenerator.Glyph = global::LibRadioControls.Properties.Resources.RadioWave16x16;
            this.m_MenuButtonItem_NewProposedGenerator.Id = 5;
            this.m_MenuButtonItem_NewProposedGenerator.Name = "m_MenuButtonItem_NewProposedGenerator";
            this.m_MenuButtonItem_NewProposedGenerator.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButtonItem_NewProposedGenerator_ItemClick);
            // 
            // m_MenuButton_Addfrequencies
            // 
            this.m_MenuButton_Addfrequencies.Caption = "Add Frequencies";
            this.m_MenuButton_Addfrequencies.Glyph = global::LibRadioControls.Properties.Resources.Plus16x16;
            this.m_MenuButton_Addfrequencies.Id = 54;
            this.m_MenuButton_Addfrequencies.Name = "m_MenuButton_Addfrequencies";
            this.m_MenuButton_Addfrequencies.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_Addfrequencies_ItemClick);
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "Rank Frequencies";
            this.barSubItem2.Glyph = global::LibRadioControls.Properties.Resources.RedTransmitter16x16;
            this.barSubItem2.Id = 12;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuItem_AnalyzeInterferingForActiveProosedRadio),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuItem_AnalyzeInterferingForCheckedProposedRadios),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuItem_AnalyzeInterferingForAllProposedRadios)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // m_MenuItem_AnalyzeInterferingForActiveProosedRadio
            // 
            this.m_MenuItem_AnalyzeInterferingForActiveProosedRadio.Caption = "Rank Interfering Frequencies for Active \'Proposed\' Radio";
            this.m_MenuItem_AnalyzeInterferingForActiveProosedRadio.Glyph = global::LibRadioControls.Properties.Resources.RedTransmitter16x16;
            this.m_MenuItem_AnalyzeInterferingForActiveProosedRadio.Id = 13;
            this.m_MenuItem_AnalyzeInterferingForActiveProosedRadio.Name = "m_MenuItem_AnalyzeInterferingForActiveProosedRadio";
            this.m_MenuItem_AnalyzeInterferingForActiveProosedRadio.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuItem_AnalyzeInterferingForActiveProosedRadio_ItemClick);
            // 
            // m_MenuItem_AnalyzeInterferingForCheckedProposedRadios
            // 
            this.m_MenuItem_AnalyzeInterferingForCheckedProposedRadios.Caption = "Rank Interfering for Checked \'Proposed\' Radio(s)";
            this.m_MenuItem_AnalyzeInterferingForCheckedProposedRadios.Glyph = global::LibRadioControls.Properties.Resources.RedTransmitter16x16;
            this.m_MenuItem_AnalyzeInterferingForCheckedProposedRadios.Id = 14;
            this.m_MenuItem_AnalyzeInterferingForCheckedProposedRadios.Name = "m_MenuItem_AnalyzeInterferingForCheckedProposedRadios";
            this.m_MenuItem_AnalyzeInterferingForCheckedProposedRadios.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuItem_AnalyzeInterferingForCheckedProposedRadios_ItemClick);
            // 
            // m_MenuItem_AnalyzeInterferingForAllProposedRadios
            // 
            this.m_MenuItem_AnalyzeInterferingForAllProposedRadios.Caption = "Rank Interfering Frequencies for All \'Proposed\' Radios";
            this.m_MenuItem_AnalyzeInterferingForAllProposedRadios.Glyph = global::LibRadioControls.Properties.Resources.RedTransmitter16x16;
            this.m_MenuItem_AnalyzeInterferingForAllProposedRadios.Id = 15;
            this.m_MenuItem_AnalyzeInterferingForAllProposedRadios.Name = "m_MenuItem_AnalyzeInterferingForAllProposedRadios";
            this.m_MenuItem_AnalyzeInterferingForAllProposedRadios.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuItem_AnalyzeInterferingForAllProposedRadios_ItemClick);
            // 
            // m_ManuCalculateInterferene
            // 
            this.m_ManuCalculateInterferene.Caption = "Calculate Interference";
            this.m_ManuCalculateInterferene.Glyph = global::LibRadioControls.Properties.Resources.Calculator16x16G;
            this.m_ManuCalculateInterferene.Id = 6;
            this.m_ManuCalculateInterferene.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButtonItem_CalculateIxActive),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButtonItem_CalculateIxChecked),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButtonItem_CalculateIxAll)});
            this.m_ManuCalculateInterferene.Name = "m_ManuCalculateInterferene";
            // 
            // m_MenuButtonItem_CalculateIxActive
            // 
            this.m_MenuButtonItem_CalculateIxActive.Caption = "Calculate Interference for Active \'Proposed\' Radio";
            this.m_MenuButtonItem_CalculateIxActive.Id = 7;
            this.m_MenuButtonItem_CalculateIxActive.Name = "m_MenuButtonItem_CalculateIxActive";
            this.m_MenuButtonItem_CalculateIxActive.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButtonItem_CalculateIxActive_ItemClick);
            // 
            // m_MenuButtonItem_CalculateIxChecked
            // 
            this.m_MenuButtonItem_CalculateIxChecked.Caption = "Calculate Interference for Checked \'Proposed\' Radio(s)";
            this.m_MenuButtonItem_CalculateIxChecked.Id = 10;
            this.m_MenuButtonItem_CalculateIxChecked.Name = "m_MenuButtonItem_CalculateIxChecked";
            this.m_MenuButtonItem_CalculateIxChecked.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButtonItem_CalculateIxChecked_ItemClick);
            // 
            // m_MenuButtonItem_CalculateIxAll
            // 
            this.m_MenuButtonItem_CalculateIxAll.Caption = "Calculate Interference for All \'Proposed\' Radios";
            this.m_MenuButtonItem_CalculateIxAll.Id = 9;
            this.m_MenuButtonItem_CalculateIxAll.Name = "m_MenuButtonItem_CalculateIxAll";
            this.m_MenuButtonItem_CalculateIxAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButtonItem_CalculateIxAll_ItemClick);
            // 
            // barSubItem11
            // 
            this.barSubItem11.Caption = "Contour Study";
            this.barSubItem11.Glyph = global::LibRadioControls.Properties.Resources.Calculator16x16G;
            this.barSubItem11.Id = 48;
            this.barSubItem11.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_ContourStudyForActiveProposed),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_ContourStudyForCheckedProposed),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_ContourStudyForAllProposed)});
            this.barSubItem11.Name = "barSubItem11";
            // 
            // m_ContourStudyForActiveProposed
            // 
            this.m_ContourStudyForActiveProposed.Caption = "Contour Study for Active Proposed";
            this.m_ContourStudyForActiveProposed.Id = 49;
            this.m_ContourStudyForActiveProposed.Name = "m_ContourStudyForActiveProposed";
            this.m_ContourStudyForActiveProposed.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_ContourStudyForActiveProposed_ItemClick);
            // 
            // m_ContourStudyForCheckedProposed
            // 
            this.m_ContourStudyForCheckedProposed.Caption = "Contour Study for Checked Proposed";
            this.m_ContourStudyForCheckedProposed.Id = 50;
            this.m_ContourStudyForCheckedProposed.Name = "m_ContourStudyForCheckedProposed";
            this.m_ContourStudyForCheckedProposed.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_ContourStudyForCheckedProposed_ItemClick);
            // 
            // m_ContourStudyForAllProposed
            // 
            this.m_ContourStudyForAllProposed.Caption = "Contour Study for All Proposed";
            this.m_ContourStudyForAllProposed.Id = 51;
            this.m_ContourStudyForAllProposed.Name = "m_ContourStudyForAllProposed";
            this.m_ContourStudyForAllProposed.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_ContourStudyForAllProposed_ItemClick);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "BEA Study";
            this.barSubItem1.Glyph = global::LibRadioControls.Properties.Resources.Calculator16x16G;
            this.barSubItem1.Id = 43;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_BEATestForActive),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_BEATestForChecked),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuButton_BEATestForAll)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // m_MenuButton_BEATestForActive
            // 
            this.m_MenuButton_BEATestForActive.Caption = "BEA Test for Active Radio";
            this.m_MenuButton_BEATestForActive.Id = 44;
            this.m_MenuButton_BEATestForActive.Name = "m_MenuButton_BEATestForActive";
            this.m_MenuButton_BEATestForActive.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_BEATestForActive_ItemClick);
            // 
            // m_MenuButton_BEATestForChecked
            // 
            this.m_MenuButton_BEATestForChecked.Caption = "BEA Test for Checked Radios";
            this.m_MenuButton_BEATestForChecked.Id = 45;
            this.m_MenuButton_BEATestForChecked.Name = "m_MenuButton_BEATestForChecked";
            this.m_MenuButton_BEATestForChecked.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_BEATestForChecked_ItemClick);
            // 
            // m_MenuButton_BEATestForAll
            // 
            this.m_MenuButton_BEATestForAll.Caption = "BEA Test for All Radios";
            this.m_MenuButton_BEATestForAll.Id = 46;
            this.m_MenuButton_BEATestForAll.Name = "m_MenuButton_BEATestForAll";
            this.m_MenuButton_BEATestForAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_BEATestForAll_ItemClick);
            // 
            // m_MenuButton_CalculateFootprint
            // 
            this.m_MenuButton_CalculateFootprint.Caption = "Footprint Study";
            this.m_MenuButton_CalculateFootprint.Glyph = global::LibRadioControls.Properties.Resources.Calculator16x16G;
            this.m_MenuButton_CalculateFootprint.Id = 39;
            this.m_MenuButton_CalculateFootprint.Name = "m_MenuButton_CalculateFootprint";
            this.m_MenuButton_CalculateFootprint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_CalculateFootprint_ItemClick);
            // 
            // m_MenuButton_ShowFootprintRadios
            // 
            this.m_MenuButton_ShowFootprintRadios.Caption = "Show Footprint Radios";
            this.m_MenuButton_ShowFootprintRadios.Id = 40;
            this.m_MenuButton_ShowFootprintRadios.Name = "m_MenuButton_ShowFootprintRadios";
            this.m_MenuButton_ShowFootprintRadios.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButton_ShowFootprintRadios_CheckedChanged);

            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "File";
            this.barSubItem3.Glyph = global::LibRadioControls.Properties.Resources.FileAndClipboardMenu16x16;
            this.barSubItem3.Id = 22;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem5),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem6)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barSubItem4
            // 
            this.barSubItem4.Caption = "With Active Proposed";
            this.barSubItem4.Id = 23;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuExportToExcel_Active)});
            this.barSubItem4.Name = "barSubItem4";
            // 
            // m_mnuExportToExcel_Active
            // 
            this.m_mnuExportToExcel_Active.Caption = "Export To Excel";
            this.m_mnuExportToExcel_Active.Id = 26;
            this.m_mnuExportToExcel_Active.Name = "m_mnuExportToExcel_Active";
            this.m_mnuExportToExcel_Active.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_mnuExportToExcel_Active_ItemClick);
            // 
            // barSubItem5
            // 
            this.barSubItem5.Caption = "With Checked Proposed";
            this.barSubItem5.Id = 24;
            this.barSubItem5.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuExportToExcel_Checked)});
            this.barSubItem5.Name = "barSubItem5";
            // 
            // m_mnuExportToExcel_Checked
            // 
            this.m_mnuExportToExcel_Checked.Caption = "Export To Excel";
            this.m_mnuExportToExcel_Checked.Id = 27;
            this.m_mnuExportToExcel_Checked.Name = "m_mnuExportToExcel_Checked";
            this.m_mnuExportToExcel_Checked.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_mnuExportToExcel_Checked_ItemClick);
            // 
            // barSubItem6
            // 
            this.barSubItem6.Caption = "With All Proposed";
            this.barSubItem6.Id = 25;
            this.barSubItem6.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuExportToExcel_All)});
            this.barSubItem6.Name = "barSubItem6";
            // 
            // m_mnuExportToExcel_All
            // 
            this.m_mnuExportToExcel_All.Caption = "Export To Excel";
            this.m_mnuExportToExcel_All.Id = 28;
            this.m_mnuExportToExcel_All.Name = "m_mnuExportToExcel_All";
            this.m_mnuExportToExcel_All.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_mnuExportToExcel_All_ItemClick);
            // 
            // barSubItem7
            // 
            this.barSubItem7.Caption = "Printing";
            this.barSubItem7.Glyph = global::LibRadioControls.Properties.Resources.Print16x16;
            this.barSubItem7.Id = 29;
            this.barSubItem7.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem8),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem9),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem10)});
            this.barSubItem7.Name = "barSubItem7";
            // 
            // barSubItem8
            // 
            this.barSubItem8.Caption = "With Active Proposed";
            this.barSubItem8.Id = 31;
            this.barSubItem8.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuPrintTpPDF_Active)});
            this.barSubItem8.Name = "barSubItem8";
            // 
            // m_mnuPrintTpPDF_Active
            // 
            this.m_mnuPrintTpPDF_Active.Caption = "Print To PDF";
            this.m_mnuPrintTpPDF_Active.Id = 34;
            this.m_mnuPrintTpPDF_Active.Name = "m_mnuPrintTpPDF_Active";
            this.m_mnuPrintTpPDF_Active.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_mnuPrintTpPDF_Active_ItemClick);
            // 
            // barSubItem9
            // 
            this.barSubItem9.Caption = "With Checked Proposed";
            this.barSubItem9.Id = 32;
            this.barSubItem9.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuPrintTpPDF_WithChecked)});
            this.barSubItem9.Name = "barSubItem9";
            // 
            // m_mnuPrintTpPDF_WithChecked
            // 
            this.m_mnuPrintTpPDF_WithChecked.Caption = "Print To PDF";
            this.m_mnuPrintTpPDF_WithChecked.Id = 35;
            this.m_mnuPrintTpPDF_WithChecked.Name = "m_mnuPrintTpPDF_WithChecked";
            this.m_mnuPrintTpPDF_WithChecked.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_mnuPrintTpPDF_WithChecked_ItemClick);
            // 
            // barSubItem10
            // 
            this.barSubItem10.Caption = "Wit All Proposed";
            this.barSubItem10.Id = 33;
            this.barSubItem10.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuPrintTpPDF_All)});
            this.barSubItem10.Name = "barSubItem10";
            // 
            // m_mnuPrintTpPDF_All
            // 
            this.m_mnuPrintTpPDF_All.Caption = "Print To PDF";
            this.m_mnuPrintTpPDF_All.Id = 36;
            this.m_mnuPrintTpPDF_All.Name = "m_mnuPrintTpPDF_All";
            this.m_mnuPrintTpPDF_All.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_mnuPrintTpPDF_All_ItemClick);
            // 
            // m_MenuButtonItem_Layout
            // 
            this.m_MenuButtonItem_Layout.Caption = "Layout";
            this.m_MenuButtonItem_Layout.Glyph = global::LibRadioControls.Properties.Resources.Layout16x16;
            this.m_MenuButtonItem_Layout.Id = 16;
            this.m_MenuButtonItem_Layout.Name = "m_MenuButtonItem_Layout";
            this.m_MenuButtonItem_Layout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_MenuButtonItem_Layout_ItemClick);
            // 
            // bar3
            // 
            this.bar3.BarName = "Custom 4";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Custom 4";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            // 
            // m_MenuButtonItem_CalculateIxHighlighted
            // 
            this.m_MenuButtonItem_CalculateIxHighlighted.Caption = "Calculate Highlighted \'Proposed\' Radios";
            this.m_MenuButtonItem_CalculateIxHighlighted.Id = 8;
            this.m_MenuButtonItem_CalculateIxHighlighted.Name = "m_MenuButtonItem_CalculateIxHighlighted";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "d";
            this.barButtonItem1.Id = 17;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // m_MenuItem_OpenIxStudy
            // 
            this.m_MenuItem_OpenIxStudy.Caption = "Open Interference Study";
            this.m_MenuItem_OpenIxStudy.Glyph = global::LibRadioControls.Properties.Resources.Open16x16;
            this.m_MenuItem_OpenIxStudy.Id = 19;
            this.m_MenuItem_OpenIxStudy.Name = "m_MenuItem_OpenIxStudy";
            // 
            // m_MenuItem_SaveIxStudy
            // 
            this.m_MenuItem_SaveIxStudy.Caption = "Save Interference Study";
            this.m_MenuItem_SaveIxStudy.Glyph = global::LibRadioControls.Properties.Resources.Save16x16;
            this.m_MenuItem_SaveIxStudy.Id = 20;
            this.m_MenuItem_SaveIxStudy.Name = "m_MenuItem_SaveIxStudy";
            // 
            // m_MenuItem_CloseIxStudy
            // 
            this.m_MenuItem_CloseIxStudy.Caption = "Close Interference Study";
            this.m_MenuItem_CloseIxStudy.Glyph = global::LibRadioControls.Properties.Resources.CloseSquare16x16;
            this.m_MenuItem_CloseIxStudy.Id = 21;
            this.m_MenuItem_CloseIxStudy.Name = "m_MenuItem_CloseIxStudy";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Calculated Footprint";
            this.barButtonItem2.Id = 37;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barCheckItem1
            // 
            this.barCheckItem1.Caption = "Show Footprint Radios";
            this.barCheckItem1.Id = 38;
            this.barCheckItem1.Name = "barCheckItem1";
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Add Frequencies";
            this.barButtonItem3.Id = 53;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // InterferenceAnalyzerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_MapPanel);
            this.Controls.Add(this.m_CollapsibleMapSplitter);
            this.Controls.Add(this.m_RadioListsPanel);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "InterferenceAnalyzerControl";
            this.Size = new System.Drawing.Size(1235, 613);
            this.Load += new System.EventHandler(this.OnLoaded);
            ((System.ComponentModel.ISupportInitialize)(this.m_RadioListsPanel)).EndInit();
            this.m_RadioListsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_RadioListsSplitterControl)).EndInit();
            this.m_RadioListsSplitterControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_MatrixSelectorComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_MapPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #region Public Properties

        /// <summary>
        /// Setting the study updates only this field and, when it exists, the map. The two browsers
        /// keep the study they were given in Initialize, and IntroducePropagationStudy is not
        /// called again.
        /// </summary>
        public MacroPropagationStudy MacroPropagationStudy
        {
            get { return m_MacroPropagationStudy; }
            set
            {
                // The study is passed on to the map only once the map exists. Initialize assigns
                // it to the map itself when the map is created.
                if (m_MapControl2D != null)
                {
                    m_MapControl2D.MacroPropagationStudy = value;
                }
                m_MacroPropagationStudy = value;
            }

        }

        /// <summary>
        /// The setter only stores the reference. The drawing helpers below all read the map from
        /// this field and look up "Matrix Layer" and "Radio Layer" by name, so a map assigned here
        /// is used only through the layers it actually has.
        /// </summary>
        public MapControl2D MapControl2D
        {
            get { return m_MapControl2D; }
            set
            {
                m_MapControl2D = value;
            }
        }

        /// <summary>
        /// Read-only access to the browser created in InitializeComponent, so callers cannot
        /// replace it.
        /// </summary>
        public AnalyzedRadioBrowser AnalyzedRadioBrowser
        {
            get { return m_AnalyzedRadioBrowser; }
        }


        /// <summary>
        /// Read-only access to the interfering browser created in InitializeComponent.
        /// </summary>
        public InterferingRadioBrowser InterferingRadioBrowser
        {
            get { return m_InterferingRadioBrowser; }
        }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// No study is stored before Initialize runs, so a new interference study is built for the
        /// named band. Unlike the study constructor, this one changes no menu visibility, so the
        /// calculation menu and both footprint items stay visible.
        /// </summary>
        public InterferenceAnalyzerControl(string a_BandName)
        {
            InitializeComponent();
            Initialize(a_BandName);
            m_MatrixSelectorComboBox.Visible = false;
        }

        /// <summary>
        /// a_MacroPropagationStudy must not be null, because its Band is read before any check.
        /// </summary>
        public InterferenceAnalyzerControl(MacroPropagationStudy a_MacroPropagationStudy)
        {
            // The study is stored before Initialize runs, so Initialize uses this study instead of
            // creating a default one.
            m_MacroPropagationStudy = a_MacroPropagationStudy;
            InitializeComponent();
            Initialize(a_MacroPropagationStudy.Band.BandName);

            // Vacated-spectrum studies hide the interference calculation menu. All other studies
            // hide the two footprint items.
            if (a_MacroPropagationStudy.Is800VacatedSpectrumStudy)
            {
                m_ManuCalculateInterferene.Visibility = BarItemVisibility.Never;
            }
            else
            {
                m_MenuButton_ShowFootprintRadios.Visibility = BarItemVisibility.Never;
                m_MenuButton_CalculateFootprint.Visibility = BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// Calls the band-name overload with null. A new study would be built only if none is
        /// stored yet, and it would receive a null band name.
        /// </summary>
        private void Initialize()
        {
            Initialize(null);
        }

        private void Initialize(string a_BandName)
        {
            // Initialize runs once per instance. An existing map control means the layers,
            // browsers and study wiring are already set up.
            if (m_MapControl2D != null)
            {
                return;
            }

            // Only the band-name constructor reaches this point with no study, so it gets a new
            // interference study for that band.
            if (m_MacroPropagationStudy == null)
            {
                m_MacroPropagationStudy = new MacroPropagationStudy(PropagationStudyTypeEnum.Interference, null, a_BandName);
            }

            // Both browsers share the same study object that the map is given below.
            m_AnalyzedRadioBrowser.MacroPropagationStudy = m_MacroPropagationStudy;
            m_InterferingRadioBrowser.MacroPropagationStudy = m_MacroPropagationStudy;
            // Records this control's full type name on the study as the name of the editor class
            // tied to it.
            m_MacroPropagationStudy.AssociatedUIEditorFullClassName = typeof(InterferenceAnalyzerControl).FullName;


            // The map is first parented to this control and kept hidden. It is moved into
            // m_MapPanel and made visible only after its layers and docking are set.
            m_MapControl2D = new MapControl2D();
            m_MapControl2D.Visible = false;
            m_MapControl2D.Parent = this;
            // The map starts suppressed and stays so until OnIdle releases it after the first
            // visible layout.
            m_MapControl2D.InSuppressedState = true;
            m_MapControl2D.MacroPropagationStudy = m_MacroPropagationStudy;

            // Setup required layers
            ILayerPlugin l_Layer;

            // Layers are added in this order: Composite Matrix, Matrix, Road, Terrain 3 sec, Radio
            // and Linear Scale. Each call overwrites l_Layer, and only the terrain result is used.
            l_Layer = m_MapControl2D.CreateAndAddLayerToMap("Composite Matrix Layer");

            l_Layer = m_MapControl2D.CreateAndAddLayerToMap("Matrix Layer");
            
            l_Layer = m_MapControl2D.CreateAndAddLayerToMap("Road Layer");
            
            // The plugin may not be created, so the transparency is set only when the layer
            // exists.
            l_Layer = m_MapControl2D.CreateAndAddLayerToMap("Terrain 3 sec");
            if (l_Layer != null)
            {
                l_Layer.Alpha = 42;
            }
            
            l_Layer = m_MapControl2D.CreateAndAddLayerToMap("Radio Layer");
            
            l_Layer = m_MapControl2D.CreateAndAddLayerToMap("Linear Scale Layer");

            // "Matrix Layer" must match the layer name created above and the names looked up in
            // DisplaySingleMatrix and GetMapImage, since layers are found by string.
            m_MapControl2D.ActiveDataLayerName = "Matrix Layer";
            
            // The map fills its host panel and is made visible only here, after all layers are in
            // place.
            m_MapControl2D.Location = new System.Drawing.Point(0, 0);
            m_MapControl2D.Name = "m_MapControl";
            m_MapControl2D.Resizing = true;
            m_MapControl2D.TabIndex = 0;
            m_MapControl2D.Dock = DockStyle.Fill;
            m_MapControl2D.Visible = true;

            // The map gets the 3D terrain surface provider and a place lookup routine as
            // delegates.
            m_MapControl2D.Provide3DMapSurfaceMethod = Map3DSurfaceProviders.Provide3DMapTerrainSurface;
            m_MapControl2D.LookupPlaceMethod = LibMapPoint.MapPointHelper.LocationLookup;

            m_MapPanel.Controls.Add(m_MapControl2D);


            // Each browser gets a back-reference to this control and to the map. Only the analyzed
            // browser is given a propagation study, PropagationStudy_Analyzed.
            m_AnalyzedRadioBrowser.InterferenceAnalyzerControl = this;
            m_AnalyzedRadioBrowser.IntroduceMapControl(m_MapControl2D);
            m_AnalyzedRadioBrowser.IntroducePropagationStudy(m_MacroPropagationStudy.PropagationStudy_Analyzed);

            m_InterferingRadioBrowser.InterferenceAnalyzerControl = this;
            m_InterferingRadioBrowser.IntroduceMapControl(m_MapControl2D);

            // Fills both tree lists and redraws. The map is still in its suppressed state at this
            // point.
            UpdateUserInterface();

            // Processes pending window messages once before the constructor returns.
            Application.DoEvents();
        }

        /// <summary>
        /// Asks the map's main layer to redraw. Before Initialize has created the map this does
        /// nothing.
        /// </summary>
        public void RedrawMap()
        {
            if (m_MapControl2D != null)
            {
                m_MapControl2D.MainLayer.Redraw();
            }
        }

        /// <summary>
        /// Signature used to marshal UpdateUserInterface through Invoke.
        /// </summary>
        public delegate void UpdateUserInterfacePrototype();

        public void UpdateUserInterface()
        {
            // Callers can be on a worker thread, so the call is re-issued synchronously on the UI
            // thread before any control is touched.
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateUserInterfacePrototype(UpdateUserInterface));
                return;
            }

            // The analyzed list is rebuilt before the interfering list, and afterwards focus
            // returns to the analyzed browser before the map redraws.
            m_AnalyzedRadioBrowser.UpdateTreeList();
            m_InterferingRadioBrowser.UpdateTreeList();

            if (m_InterferenceSettingsForm != null)
            {
                // Hiding the settings form here also ends the "calculation in process" guard in
                // ShowInterferenceSettingsForm.
                m_InterferenceSettingsForm.Visible = false;
            }
            m_AnalyzedRadioBrowser.Focus();

            RedrawMap();
        }


        public void UpdateAfterCalculationsAreDone()
        {
            // Like UpdateUserInterface, this is marshalled to the UI thread before refreshing.
            if (this.InvokeRequired)
            {
                this.Invoke(new VoidPrototype(UpdateAfterCalculationsAreDone));
                return;
            }

            UpdateUserInterface();

            // After a calculation, the first radio the settings form reports as calculated becomes
            // the active radio with its interference matrix. If none was calculated, the current
            // selection stays as it is.
            if (m_InterferenceSettingsForm != null)
            {
                SingleRadioPropagation l_SingleRadioPropagation;
                l_SingleRadioPropagation = m_InterferenceSettingsForm.GetFirstCalculatedRadio();
                if (l_SingleRadioPropagation != null)
                {
                    m_AnalyzedRadioBrowser.SetActiveRadioAndInterferenceMatrix(l_SingleRadioPropagation);
                }
            }
        }



        public void SetupMap()
        {
            if (m_MapControl2D == null)
            {
                return;
            }

            if (m_MacroPropagationStudy == null)
            {
                return;
            }

            PropagationStudyBase l_PropagationStudyBase;

            l_PropagationStudyBase = m_MacroPropagationStudy.PropagationStudy_Analyzed;
        }

        /// <summary>
        /// Setup Contour for both Interference Formats
        /// </summary>
        public void SetupContoursForActiveExistingRadio(SingleRadioPropagation a_ExistingSingleRadioPropagation)
        {
            // Each guard returns without touching the map, so the Radio Layer keeps whatever
            // contours it had before.
            if (m_MacroPropagationStudy == null)
            {
                return;
            }

            if (m_MacroPropagationStudy.PropagationStudy_Analyzed == null)
            {
                return;
            }

            if (a_ExistingSingleRadioPropagation == null)
            {
                return;
            }


            // Up to four contours are collected: Service and Interfering in each direction between
            // the existing radio and its parent proposed radio.
            List<IDrawableCanvas> l_IDrawableCanvasList = new List<IDrawableCanvas>();

            SingleRadioPropagation l_ProposedSingleRadioPropagation;
            // The existing radio's parent is taken as its proposed radio. It can be null, and it
            // is then passed to GetRegisteredContour as it is.
            l_ProposedSingleRadioPropagation = a_ExistingSingleRadioPropagation.ParentSingleRadioPropagation;

            ContourStudySettings l_ContourStudySettings;
            l_ContourStudySettings = m_MacroPropagationStudy.ContourStudySettings;
            if (l_ContourStudySettings == null)
            {
                return;
            }

            ContourBase l_Contour1;
            // First pair: contours registered with the existing radio first and the proposed radio
            // second, Service and then Interfering.
            l_Contour1 = l_ContourStudySettings.GetRegisteredContour(a_ExistingSingleRadioPropagation, l_ProposedSingleRadioPropagation, ContourTypeEnum.Service);
            if (l_Contour1 != null)
            {
                l_IDrawableCanvasList.Add(l_Contour1);
            }

            ContourBase l_Contour2;
            l_Contour2 = l_ContourStudySettings.GetRegisteredContour(a_ExistingSingleRadioPropagation, l_ProposedSingleRadioPropagation, ContourTypeEnum.Interfering);
            if (l_Contour2 != null)
            {
                l_IDrawableCanvasList.Add(l_Contour2);
            }

            SingleRadioPropagation l_ExistingSingleRadioPropagation;
            // The parent is read again into a second local. When it is not null, the second pair
            // swaps the argument order and asks for contours registered with the parent first.
            l_ExistingSingleRadioPropagation = a_ExistingSingleRadioPropagation.ParentSingleRadioPropagation;

            if (l_ExistingSingleRadioPropagation != null)
            {
                ContourBase l_Contour3;
                l_Contour3 = l_ContourStudySettings.GetRegisteredContour(l_ExistingSingleRadioPropagation, a_ExistingSingleRadioPropagation, ContourTypeEnum.Service);
                if (l_Contour3 != null)
                {
                    l_IDrawableCanvasList.Add(l_Contour3);
                }

                ContourBase l_Contour4;
                l_Contour4 = l_ContourStudySettings.GetRegisteredContour(l_ExistingSingleRadioPropagation, a_ExistingSingleRadioPropagation, ContourTypeEnum.Interfering);
                if (l_Contour4 != null)
                {
                    l_IDrawableCanvasList.Add(l_Contour4);
                }
            }

            // When no contour was found, nothing is pushed, so the layer keeps its previous
            // contours.
            if (l_IDrawableCanvasList != null && l_IDrawableCanvasList.Count > 0)
            {
                ILayerPlugin l_ILayerPlugin;
                l_ILayerPlugin = m_MapControl2D.MainLayer["Radio Layer"] as ILayerPlugin;
                if (l_ILayerPlugin == null)
                {
                    return;
                }

                // The layer property is set by name, so "RadioContours" must match the property
                // the Radio Layer plugin exposes.
                ObjectHelper.SetPropertyValue(l_ILayerPlugin, "RadioContours", l_IDrawableCanvasList);
            }
        }
        #endregion Public Methods

        #region Private Methods

        private void ShowInterferenceSettingsForm(List<SingleRadioPropagation> a_SelectedProposedSinglePropagationRadioList)
        {

            // A null or empty selection is refused with a message, so the settings form never
            // starts with no radios.
            if ((a_SelectedProposedSinglePropagationRadioList == null) || (a_SelectedProposedSinglePropagationRadioList.Count == 0))
            {
                MessageDialog.Show("At least one proposed radio has to be selected", "Cannot calculate Interference");
                return;
            }

            // A single settings form is reused. While it is visible a calculation is taken to be
            // running, and UpdateUserInterface hides it again, which allows the next calculation.
            if (m_InterferenceSettingsForm == null)
            {
                m_InterferenceSettingsForm = new InterferenceSettingsForm();
            }

            if (m_InterferenceSettingsForm.Visible)
            {
                MessageDialog.Show("A previous Calculation is in process.", "Cannot start new Interference Calculation");
                return;
            }

            // Show is modeless, so this method, and the menu handler that called it, return while
            // the form stays open.
            m_InterferenceSettingsForm.Initialize(m_MacroPropagationStudy, a_SelectedProposedSinglePropagationRadioList, this);
            m_InterferenceSettingsForm.Show();
        }


        /// <summary>
        /// Opens the generator dialog for the current study. A null result, for example from a
        /// cancelled dialog, generates nothing.
        /// </summary>
        private void m_MenuButtonItem_NewProposedGenerator_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ProposedRadioProperties l_ProposedRadioProperties;

            l_ProposedRadioProperties = NewProposedRadioGeneratorDialog.ShowNewProposedRadioGeneratorDialog(m_MacroPropagationStudy);


            if (l_ProposedRadioProperties != null)
            {
                GenerateNewRadios(l_ProposedRadioProperties);
            }
        }

        /// <summary>
        /// Generate proposed radios either one or several depending on whether a scan has been provided
        /// </summary>
        public List<IRadio> GenerateNewRadios(ProposedRadioProperties a_NewProposedRadioProperties)
        {
            // Returns null when the properties are null or the band is not found. Otherwise it
            // returns the generated radios, which have already been appended to the analyzed
            // browser.
            if (a_NewProposedRadioProperties == null)
            {
                return null;
            }


            Band l_Band;
            l_Band = a_NewProposedRadioProperties.Band;
            // When the band type is None, generation stops with a logged error and null is
            // returned.
            if (l_Band.BandType == BandType.None)
            {
                Log.Error("A valid Band is required.");
                return null;
            }


            List<Megahertz> l_FrequencyList;
            l_FrequencyList = a_NewProposedRadioProperties.FrequencyList;
            if (l_FrequencyList == null)
            {
                l_FrequencyList = new List<Megahertz>();
            }
            if (l_FrequencyList.Count == 0)
            {
                // An empty list gets one -1 entry, so exactly one radio is still generated; the
                // check further down turns any non-positive value into an unnamed radio with a NaN
                // frequency. When the properties hold an empty list rather than null, the -1 goes
                // into that same list object.
                l_FrequencyList.Add(-1);
            }

            List<IRadio> l_IRadioList;
            l_IRadioList = new List<IRadio>();
            List<FrequencyItem> l_FrequencyItemList;
            l_FrequencyItemList = a_NewProposedRadioProperties.SelectedFrequencyItemList;

            IRadio l_NewProposedRadio;
            foreach (Megahertz l_Megahertz in l_FrequencyList)
            {
                // A default radio for the band is requested for each frequency, and the
                // assignments below then override its fields.
                l_NewProposedRadio = DefaultPropagationObjectsManager.Instance.GetDefaultNewRadio(l_Band, true);
                

                // Exceptions are copied from the frequency item whose frequency equals this
                // radio's. If several items match, the last one wins, and radios with no match
                // keep the default radio's values.
                if (l_FrequencyItemList != null && l_FrequencyItemList.Count > 0)
                {
                    foreach (FrequencyItem l_FrequencyItem in l_FrequencyItemList)
                    {
                        if (l_FrequencyItem.Frequency == l_Megahertz)
                        {
                            l_NewProposedRadio.Exceptions = l_FrequencyItem.Exceptions;
                            l_NewProposedRadio.ShortExceptions = l_FrequencyItem.ShortExceptions;
                        }
                    }
                }

                // These nine properties are copied from the dialog result to every generated
                // radio, so all radios of one call get the same licensee, place, antenna, ERP and
                // modulation values.
                l_NewProposedRadio.Licensee = a_NewProposedRadioProperties.Licensee;
                l_NewProposedRadio.LocationLatLon = a_NewProposedRadioProperties.LocationLatLon;
                l_NewProposedRadio.City = a_NewProposedRadioProperties.City;
                l_NewProposedRadio.State = a_NewProposedRadioProperties.State;
                l_NewProposedRadio.Country = a_NewProposedRadioProperties.Country;
                l_NewProposedRadio.AntennaHeightAGL = a_NewProposedRadioProperties.AntennaHeight;
                l_NewProposedRadio.AntennaPattern = a_NewProposedRadioProperties.AntennaPattern;
                l_NewProposedRadio.ERP = a_NewProposedRadioProperties.ERP;
                l_NewProposedRadio.Modulation = a_NewProposedRadioProperties.Modulation;

                if (l_Megahertz > 0.0)
                {
                    // Positive frequencies become the radio name with up to six decimals, so
                    // 851.0125 gives "851.0125" and 851 gives "851".
                    l_NewProposedRadio.Name = l_Megahertz.ToString("0.######");
                    l_NewProposedRadio.Frequency = l_Megahertz;
                }
                else
                {
                    l_NewProposedRadio.Name = string.Empty;
                    l_NewProposedRadio.Frequency = double.NaN;
                }

                l_IRadioList.Add(l_NewProposedRadio);
            }

            // All radios are appended in one call after the loop, so an exception inside the loop
            // appends none of them.
            m_AnalyzedRadioBrowser.AppendData(l_IRadioList, true);

            return l_IRadioList;
        }


        /// <summary>
        /// Hands the matrix and color table to "Matrix Layer" through SetupLayerData under the keys
        /// "DataSourceMatrix" and "ColorTable"; these key strings must match what the layer plugin
        /// reads. It needs the map built by Initialize, and it does nothing when that layer is
        /// missing.
        /// </summary>
        public void DisplaySingleMatrix(GeoMatrixF a_Matrix, ColorTable a_ColorTable, bool a_SetMapCenter)
        {
            ILayerPlugin l_ILayerPlugin;
            l_ILayerPlugin = m_MapControl2D.MainLayer["Matrix Layer"];

            if (l_ILayerPlugin != null)
            {
                Dictionary<string, object> l_SetupData = new Dictionary<string, object>();
                l_SetupData.Add("DataSourceMatrix", a_Matrix);
                l_SetupData.Add("ColorTable", a_ColorTable);
                l_ILayerPlugin.SetupLayerData(l_SetupData);

                if (a_SetMapCenter)
                {
                    // A null matrix is still passed to the layer, which clears it, but centring is
                    // skipped.
                    if (a_Matrix != null)
                    {
                        // The map is recentred only when the matrix centre lies outside the
                        // current extent, so a matrix that is already in view does not move the
                        // map.
                        if (!m_MapControl2D.CoordinateSystem.Extent.Contains((LatLon)a_Matrix.CoordinateSystem.CenterLocation))
                        {
                            m_MapControl2D.MapCenter = (LatLon)a_Matrix.CoordinateSystem.CenterLocation;
                        }
                    }
                }
            }
        }


        public Image GetMapImage(LatLonCoordinateSystem a_CoordinateSystem, GeoMatrixF a_Matrix, ColorTable a_ColorTable)
        {
            // This leaves the map on the given coordinate system. PrintTo saves the previous one
            // beforehand and restores it once the printing dialog closes.
            m_MapControl2D.CoordinateSystem = a_CoordinateSystem;

            ILayerPlugin l_ILayerPlugin;
            l_ILayerPlugin =  m_MapControl2D.MainLayer["Matrix Layer"];

            if (l_ILayerPlugin != null)
            {
                Dictionary<string, object> l_SetupData = new Dictionary<string, object>();
                l_SetupData.Add("DataSourceMatrix", a_Matrix);
                l_SetupData.Add("ColorTable", a_ColorTable);
                l_ILayerPlugin.SetupLayerData(l_SetupData);

            }

            // The image is rendered with the same coordinate system that was just assigned to the
            // map.
            return m_MapControl2D.GetMapImage(a_CoordinateSystem);
        }

        public Image GetContourMapImage(SingleRadioPropagation a_ExistingSingleRadioPropagation, bool l_ProposedCausingIx)
        {

            // A null radio, a radio with no parent, or missing contour settings returns null
            // before the Radio Layer is touched.
            if (a_ExistingSingleRadioPropagation == null)
            {
                return null;
            }

            List<IDrawableCanvas> l_IDrawableCanvasList = new List<IDrawableCanvas>();
            // A second list keeps the same contours typed as ContourBase, because the extent below
            // needs GetBoundingBox.
            List<ContourBase> l_ContourBaseList = new List<ContourBase>();

            SingleRadioPropagation l_ProposedSingleRadioPropagation;
            l_ProposedSingleRadioPropagation = a_ExistingSingleRadioPropagation.ParentSingleRadioPropagation;

            if (l_ProposedSingleRadioPropagation == null)
            {
                return null;
            }



            ContourStudySettings l_ContourStudySettings;
            l_ContourStudySettings = m_MacroPropagationStudy.ContourStudySettings;
            if (l_ContourStudySettings == null)
            {
                return null;
            }

            // When the proposed radio causes interference, the existing radio's Interfering contour
            // is paired with the proposed radio's Service one. Otherwise the roles swap: the
            // existing radio's Service contour is paired with the proposed radio's Interfering one.
            if (l_ProposedCausingIx)
            {
                ContourBase l_Contour2;
                l_Contour2 = l_ContourStudySettings.GetRegisteredContour(a_ExistingSingleRadioPropagation, l_ProposedSingleRadioPropagation, ContourTypeEnum.Interfering);
                if (l_Contour2 != null)
                {
                    l_IDrawableCanvasList.Add(l_Contour2);
                    l_ContourBaseList.Add(l_Contour2);
                }
            }
            else
            {

                ContourBase l_Contour1;
                l_Contour1 = l_ContourStudySettings.GetRegisteredContour(a_ExistingSingleRadioPropagation, l_ProposedSingleRadioPropagation, ContourTypeEnum.Service);
                if (l_Contour1 != null)
                {
                    l_IDrawableCanvasList.Add(l_Contour1);
                    l_ContourBaseList.Add(l_Contour1);
                }

            }


            if (l_ProposedSingleRadioPropagation != null)
            {

                if (l_ProposedCausingIx)
                {
                    ContourBase l_Contour3;
                    l_Contour3 = l_ContourStudySettings.GetRegisteredContour(l_ProposedSingleRadioPropagation, a_ExistingSingleRadioPropagation, ContourTypeEnum.Service);
                    if (l_Contour3 != null)
                    {
                        l_IDrawableCanvasList.Add(l_Contour3);
                        l_ContourBaseList.Add(l_Contour3);
                    }
                }
                else
                {
                    ContourBase l_Contour4;
                    l_Contour4 = l_ContourStudySettings.GetRegisteredContour(l_ProposedSingleRadioPropagation, a_ExistingSingleRadioPropagation, ContourTypeEnum.Interfering);
                    if (l_Contour4 != null)
                    {
                        l_IDrawableCanvasList.Add(l_Contour4);
                        l_ContourBaseList.Add(l_Contour4);
                    }

                }
            }

            if (l_IDrawableCanvasList != null || l_IDrawableCanvasList.Count > 0)
            {
                ILayerPlugin l_ILayerPlugin;
                l_ILayerPlugin = m_MapControl2D.MainLayer["Radio Layer"] as ILayerPlugin;
                if (l_ILayerPlugin != null)
                {
                    // The property is cleared before the new list is assigned, so the layer always
                    // sees two assignments, even when the new list holds the same contours as
                    // before.
                    ObjectHelper.SetPropertyValue(l_ILayerPlugin, "RadioContours", null);
                    ObjectHelper.SetPropertyValue(l_ILayerPlugin, "RadioContours", l_IDrawableCanvasList);
                }
            }


            // An image is produced only when both directions gave a contour, one from each branch
            // above. With one or none, the contours are still pushed to the layer but null is
            // returned.
            if (l_ContourBaseList == null || l_ContourBaseList.Count != 2)
            {
                return null;
            }


            LatLonBoundingBox l_Extent;
            // The extent starts as the first contour's box. Expand with the second box returns the
            // enlarged box, which replaces l_Extent.
            l_Extent = l_ContourBaseList[0].GetBoundingBox();
            l_Extent = l_Extent.Expand(l_ContourBaseList[1].GetBoundingBox());

            double l_Padding;
            l_Padding = 25; // in kilometers

            l_Extent.Expand(l_Padding);

            // The image is 800 by 800 pixels over that extent. Unlike GetMapImage, this does not
            // assign the coordinate system to the map; it only renders with it.
            LatLonCoordinateSystem l_CoordinateSystem = new LatLonCoordinateSystem(l_Extent, new Size(800, 800), true);


            return m_MapControl2D.GetMapImage(l_CoordinateSystem);
        }


        public void DisplayRadioLabels(SingleRadioPropagation a_SingleRadioPropagation)
        {
            if (a_SingleRadioPropagation == null)
            {
                return;
            }

            // The label of the radio itself comes first, followed by the labels of its interfering
            // radios. The capacity of 100 only sizes the list at the start.
            List<MapLabel> l_MapLabelList = new List<MapLabel>(100);

            MapLabel l_ExistingRadioMapLabel;
            // The radio's own label comes from the analyzed study, while the interferer labels
            // come from the radio's own InterferingStudy.
            l_ExistingRadioMapLabel = m_MacroPropagationStudy.PropagationStudy_Analyzed.ExtractRadioLabel(a_SingleRadioPropagation);

            if (l_ExistingRadioMapLabel != null)
            {
                l_MapLabelList.Add(l_ExistingRadioMapLabel);
            }

            InterferingStudy l_InterferingStudy;
            l_InterferingStudy = a_SingleRadioPropagation.InterferingStudy;
            if (l_InterferingStudy != null)
            {
                List<SingleRadioPropagation> l_SingleRadioPropagationList;
                // The false flag is passed as it stands; Export calls the same method with true.
                l_SingleRadioPropagationList = l_InterferingStudy.GetSingleRadioPropagationList(false);
                if (l_SingleRadioPropagationList != null)
                {
                    List<MapLabel> l_MapLabelList2 = l_InterferingStudy.ExtractRadioLabels(l_SingleRadioPropagationList);
                    if (l_MapLabelList2 != null)
                    {
                        l_MapLabelList.AddRange(l_MapLabelList2);
                    }
                }
            }
            
            ILayerPlugin l_ILayerPlugin;
            l_ILayerPlugin = m_MapControl2D.MainLayer["Radio Layer"];

            // Without a Radio Layer the labels shown on the map stay as they were, and the list
            // built above is dropped.
            if (l_ILayerPlugin == null)
            {
                return;
            }

            // This replaces the layer's whole label list rather than adding to it.
            ObjectHelper.SetPropertyValue(l_ILayerPlugin, "RadioLabels", l_MapLabelList);
        }

        /// <summary>
        /// a_SingleRadioPropagation must not be null, because after the study guards it is read
        /// without a check.
        /// </summary>
        public void SetupRadioContours(SingleRadioPropagation a_SingleRadioPropagation)
        {
            if (m_MacroPropagationStudy == null)
            {
                return;
            }

            if (m_MacroPropagationStudy.PropagationStudy_Analyzed == null)
            {
                return;
            }

            List<IDrawableCanvas> l_IDrawableCanvasList = new List<IDrawableCanvas>();

            // Each vacated radio adds its 22 dBu contour when one exists. The radio's own
            // propagation contours are added after them.
            if (a_SingleRadioPropagation.VacatedRadios != null)
            {
                ContourBase l_Contour22;
                foreach (SingleRadioPropagation l_VacatedSingleRadioPropagation in a_SingleRadioPropagation.VacatedRadios)
                {
                    l_Contour22 = VacatedSpectrum.Get22dBuContour(l_VacatedSingleRadioPropagation);
                    if (l_Contour22 != null)
                    {
                        l_IDrawableCanvasList.Add(l_Contour22);
                    }
                }

            }

            if (a_SingleRadioPropagation.PropagationContoursCollection != null)
            {
                foreach (ContourBase l_Contour in a_SingleRadioPropagation.PropagationContoursCollection.CollectionList)
                {
                    l_IDrawableCanvasList.Add(l_Contour);
                }
            }

            
            // propagate to the UI
            ILayerPlugin l_ILayerPlugin;
            l_ILayerPlugin = m_MapControl2D.MainLayer["Radio Layer"];
            if (l_ILayerPlugin == null)
            {
                return;
            }

            // The layer's contour list is replaced as a whole, so contours from a previously shown
            // radio disappear.
            ObjectHelper.SetPropertyValue(l_ILayerPlugin, "RadioContours", l_IDrawableCanvasList);

        }

        public void CenterMapOnRadio(SingleRadioPropagation a_SingleRadioPropagation, bool a_OnlyIfNotVisible)
        {
            if (a_SingleRadioPropagation == null)
            {
                return;
            }

            IRadio l_Radio;
            l_Radio = a_SingleRadioPropagation.Radio;
            if (l_Radio == null)
            {
                return;
            }

            bool l_IsRadioLocationContainedInTheCurrentExtent;
            // Example: a radio inside the current extent with a_OnlyIfNotVisible true leaves the
            // map where it is, while the same radio with false recentres the map on it.
            l_IsRadioLocationContainedInTheCurrentExtent = m_MapControl2D.CoordinateSystem.Extent.Contains(a_SingleRadioPropagation.Radio.LocationLatLon);

            // When the radio is already inside the extent and only hidden radios should move the
            // map, nothing happens. In every other case the map is centred on the radio.
            if (l_IsRadioLocationContainedInTheCurrentExtent && a_OnlyIfNotVisible)
            {
            }
            else
            {
                // The assignment is skipped when the map is already centred there.
                if(m_MapControl2D.MapCenter != a_SingleRadioPropagation.Radio.LocationLatLon)
                {
                    m_MapControl2D.MapCenter =  a_SingleRadioPropagation.Radio.LocationLatLon;
                }
            }
        }


        #endregion Private Methods



       

        /// <summary>
        /// The active radio, if any, becomes a one-item list. With no active radio, null reaches
        /// ShowInterferenceSettingsForm, which shows its "At least one proposed radio" message.
        /// </summary>
        private void m_MenuButtonItem_CalculateIxActive_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<SingleRadioPropagation> l_SelectedProposedSinglePropagationRadioList = null;

            SingleRadioPropagation l_ActiveSingleRadioPropagation;
            l_ActiveSingleRadioPropagation = m_AnalyzedRadioBrowser.GetActiveSingleRadioPropagation();


            if (l_ActiveSingleRadioPropagation != null)
            {
                l_SelectedProposedSinglePropagationRadioList = new List<SingleRadioPropagation>();
                l_SelectedProposedSinglePropagationRadioList.Add(l_ActiveSingleRadioPropagation);
            }
            ShowInterferenceSettingsForm(l_SelectedProposedSinglePropagationRadioList);
        }


        /// <summary>
        /// The checked radios go straight to the settings form, and its guard deals with a null or
        /// empty list.
        /// </summary>
        private void m_MenuButtonItem_CalculateIxChecked_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<SingleRadioPropagation> l_SelectedProposedSinglePropagationRadioList;

            l_SelectedProposedSinglePropagationRadioList = m_AnalyzedRadioBrowser.GetCheckedSingleRadios();


            ShowInterferenceSettingsForm(l_SelectedProposedSinglePropagationRadioList);
        }

        /// <summary>
        /// Every radio in the analyzed browser is passed on; an empty browser ends at the same
        /// message.
        /// </summary>
        private void m_MenuButtonItem_CalculateIxAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<SingleRadioPropagation> l_SelectedProposedSinglePropagationRadioList;

            l_SelectedProposedSinglePropagationRadioList = m_AnalyzedRadioBrowser.GetAllSingleRadios();


            ShowInterferenceSettingsForm(l_SelectedProposedSinglePropagationRadioList);
        }

        public void Save()
        {
            // A Text of "SaveObjectToClipboard" sends the study to the clipboard. Any other Text
            // value is passed to SaveStudy as the target.
            if (m_MacroPropagationStudy != null)
            {
                string s = this.Text;
                if (string.Equals(s, "SaveObjectToClipboard"))
                {
                    m_MacroPropagationStudy.SaveToClipboard();
                }
                else
                {
                    m_MacroPropagationStudy.SaveStudy(this.Text);
                }
            }
        }


        /// <summary>
        /// Ranks the active radio only. With no active radio nothing happens and no message
        /// appears, unlike the checked and all entries.
        /// </summary>
        private void m_MenuItem_AnalyzeInterferingForActiveProosedRadio_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SingleRadioPropagation l_SingleRadioPropagation;
            l_SingleRadioPropagation = m_AnalyzedRadioBrowser.GetActiveSingleRadioPropagation();


            if (l_SingleRadioPropagation != null)
            {
                List<SingleRadioPropagation> l_SingleRadioPropagationList = new List<SingleRadioPropagation>(1);
                l_SingleRadioPropagationList.Add(l_SingleRadioPropagation);

                AnalyzeInterferingForListOfProposedRadios(l_SingleRadioPropagationList);
            }
        }

        /// <summary>
        /// The checked radios go straight through; the ranking method shows a message when the list
        /// is null or empty.
        /// </summary>
        private void m_MenuItem_AnalyzeInterferingForCheckedProposedRadios_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<SingleRadioPropagation> l_SingleRadioPropagationList;
            l_SingleRadioPropagationList = m_AnalyzedRadioBrowser.GetCheckedSingleRadios();

            AnalyzeInterferingForListOfProposedRadios(l_SingleRadioPropagationList);
        }

        /// <summary>
        /// Every proposed radio is ranked, and an empty browser ends at the ranking method's
        /// message.
        /// </summary>
        private void m_MenuItem_AnalyzeInterferingForAllProposedRadios_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<SingleRadioPropagation> l_SingleRadioPropagationList;
            l_SingleRadioPropagationList = m_AnalyzedRadioBrowser.GetAllSingleRadios();

            AnalyzeInterferingForListOfProposedRadios(l_SingleRadioPropagationList);
        }


        /// <summary>
        /// The footprint handler calls this too, inside its own progress form and try block.
        /// </summary>
        private void AnalyzeInterferingForListOfProposedRadios(List<SingleRadioPropagation> a_SingleRadioPropagationList)
        {
            if (a_SingleRadioPropagationList == null || a_SingleRadioPropagationList.Count == 0)
            {
                MessageDialog.Show("No Proposed radio(s) are selected", "Cannot Analyze Interfering Radios");
                return;
            }

            // The analysis runs synchronously on the UI thread. DoEvents lets the progress form
            // paint before the analysis starts and lets it disappear once it ends.
            m_AnalyzeInterferingProgressForm = new AnalyzeInterferingProgressForm();
            m_AnalyzeInterferingProgressForm.Show();

            Application.DoEvents();

            m_AnalyzeInterferingProgressForm.AnalyzeInterferingRadios(this, a_SingleRadioPropagationList);

            Application.DoEvents();

            m_AnalyzeInterferingProgressForm.Hide();

            Application.DoEvents();


            // The rank is refreshed before the tree lists are rebuilt. The first radio of the list
            // is then made active, and the guard above ensures that list has at least one entry.
            m_AnalyzedRadioBrowser.UpdateReceiveInterferenceRank();
            UpdateUserInterface();
            m_AnalyzedRadioBrowser.SetActiveRadio(a_SingleRadioPropagationList[0]);
        }

        private void m_MenuButtonItem_Layout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ToggleLayout();
        }

        private void ToggleLayout()
        {
            // The floating form's Visible flag decides the direction. When it is hidden, the panel
            // goes into the form and the form is shown; when it is visible, the form is hidden and
            // the panel comes back.
            if (m_InterferenceAnalyzerLeftPanelForm == null)
            {
                m_InterferenceAnalyzerLeftPanelForm = new InterferenceAnalyzerLeftPanelForm();
            }


            if (!m_InterferenceAnalyzerLeftPanelForm.Visible)
            {
                // The size is computed only the first time the panel moves into the floating form.
                // It adds the form's non-client border to the panel size: a 1235x255 panel on a
                // form of 300x200 with a 284x162 client area gives 1251x293.
                if (m_InterferenceAnalyzerLeftPanelForm.Controls.Contains(m_RadioListsPanel) == false)
                {
                    int l_FormWidth;
                    l_FormWidth = m_RadioListsPanel.Width;
                    l_FormWidth = l_FormWidth + m_InterferenceAnalyzerLeftPanelForm.Width;
                    l_FormWidth = l_FormWidth - m_InterferenceAnalyzerLeftPanelForm.ClientRectangle.Width;

                    int l_FormHeight;
                    l_FormHeight = m_RadioListsPanel.Height;
                    l_FormHeight = l_FormHeight + m_InterferenceAnalyzerLeftPanelForm.Height;
                    l_FormHeight = l_FormHeight - m_InterferenceAnalyzerLeftPanelForm.ClientRectangle.Height;



                    // The form is centred on the main form. If it is larger than the main form,
                    // the negative offset is replaced with the fixed position 100, 200.
                    int l_LeftX;
                    l_LeftX = (MainFormReference.MainForm.Width - l_FormWidth) / 2;

                    int l_LeftY;
                    l_LeftY = (MainFormReference.MainForm.Height - l_FormHeight) / 2;

                    if (l_LeftX < 0)
                    {
                        l_LeftX = 100;
                    }

                    if (l_LeftY < 0)
                    {
                        l_LeftY = 200;
                    }

                    Rectangle l_FormRect;
                    l_FormRect = new Rectangle(l_LeftX, l_LeftY, l_FormWidth, l_FormHeight);

                    // IntroduceControl hands the panel to the floating form together with a
                    // caption, a name and the computed rectangle. The splitter is hidden because
                    // the panel it collapses is no longer here.
                    m_InterferenceAnalyzerLeftPanelForm.IntroduceControl(m_RadioListsPanel, "Interference Analyzer", "InterferenceAnalyzerBrowserForm", l_FormRect, true);
                    m_CollapsibleMapSplitter.Visible = false;
                }
                
                // Example: float, re-dock, float again. The re-dock gave the panel back to this
                // control, so on the second float the containment check is false and size and
                // position are computed again.
                m_InterferenceAnalyzerLeftPanelForm.ShowForm();
            }
            else
            {
                // Adding the panel back to this control removes it from the floating form and
                // docks it at the top again. The splitter is shown again because it collapses this
                // panel.
                m_InterferenceAnalyzerLeftPanelForm.HideForm();
                m_RadioListsPanel.Dock = DockStyle.Top;
                this.Controls.Add(m_RadioListsPanel);
                m_CollapsibleMapSplitter.Visible = true;
                m_RadioListsPanel.Visible = true;
            }
        }


        /// <summary>
        /// Clears only the interfering browser. The proposed list and the map are left as they are.
        /// </summary>
        public void ClearAll()
        {
            m_InterferingRadioBrowser.ClearAll();
        }

        private void m_MatrixSelectorComboBox_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
        }

        /// <summary>
        /// The map is created in the suppressed state. It is released only on the first idle pass
        /// after the panel lays out while this control is visible, so it does not draw while the
        /// layout is still settling. The flag keeps the Idle handler from being subscribed more
        /// than once.
        /// </summary>
        private void OnMapPanelLayout(Object sender, LayoutEventArgs e)
        {
            if (this.Visible)
            {
                if (!m_IsOnIdleActive)
                {
                    Application.Idle += OnIdle;
                    m_IsOnIdleActive = true;
                }
            }
        }

        /// <summary>
        /// Runs once: it unsubscribes itself and clears the flag, so a later layout can arm it
        /// again, and then lets the map draw.
        /// </summary>
        void OnIdle(object sender, System.EventArgs a)
        {
            if (m_IsOnIdleActive)
            {
                Application.Idle -= OnIdle;
                m_IsOnIdleActive = false;
                m_MapControl2D.InSuppressedState = false;
            }
        }

        List<SingleRadioPropagation> GetProposedRadios(WithSelectionTypeEnum a_WithSelectionType)
        {
            List<SingleRadioPropagation> l_SingleRadioPropagationList = null;

            // Active uses the highlighted radios. Any other enum value returns null, which Export
            // and PrintTo treat as nothing to do.
            switch (a_WithSelectionType)
            {
                case WithSelectionTypeEnum.Active:
                    l_SingleRadioPropagationList = m_AnalyzedRadioBrowser.GetHighligetdRadios();
                    break;


                case WithSelectionTypeEnum.Checked:
                    // Checked and All use GetCheckedRadios and GetAllRadios, not the
                    // GetCheckedSingleRadios and GetAllSingleRadios that the calculation menus
                    // use.
                    l_SingleRadioPropagationList = m_AnalyzedRadioBrowser.GetCheckedRadios();
                    break;

                case WithSelectionTypeEnum.All:
                    l_SingleRadioPropagationList = m_AnalyzedRadioBrowser.GetAllRadios();
                    break;
            }

            return l_SingleRadioPropagationList;

        }

        private void Export(string a_FullFileName, WithSelectionTypeEnum a_WithSelectionType)
        {
            List<SingleRadioPropagation> l_SingleRadioPropagationList;
            l_SingleRadioPropagationList = GetProposedRadios(a_WithSelectionType);
                
            // Only null is refused. An empty list still builds the columns and writes a file with
            // no data rows.
            if (l_SingleRadioPropagationList == null)
            {
                return;
            }

            List<SingleRadioPropagation> l_InterferingSingleRadioPropagationList;

            // A TreeList that is never placed on a form serves only as the export source, and its
            // column settings shape the exported sheet.
            TreeList l_TreeListForExport = new TreeList();

            // The proposed frequency uses "#.####" and the interfering one "0.####"; for values of
            // 1 or more both give the same text, for example 851.0125. The VisibleIndex values
            // skip 4, so "Callsign" comes directly after "Ix Rec.".
            TreeListColumn l_Frequency = l_TreeListForExport.Columns.Add();
            l_Frequency.Caption = "Frequency";
            l_Frequency.Format.FormatType = FormatType.Numeric;
            l_Frequency.Format.FormatString = "#.####";
            l_Frequency.OptionsColumn.FixedWidth = true;
            l_Frequency.VisibleIndex = 1;
            l_Frequency.Width = 40;

            TreeListColumn l_Exceptions = l_TreeListForExport.Columns.Add();
            l_Exceptions.Caption = "Exceptions";
            l_Exceptions.Format.FormatType = FormatType.None;
            l_Exceptions.OptionsColumn.FixedWidth = true;
            l_Exceptions.VisibleIndex = 2;
            l_Exceptions.Width = 40;

            TreeListColumn l_IxReceived = l_TreeListForExport.Columns.Add();
            l_IxReceived.Caption = "Ix Rec.";
            l_IxReceived.OptionsColumn.FixedWidth = true;
            l_IxReceived.VisibleIndex = 3;
            l_IxReceived.Width = 40;

            TreeListColumn l_CallSign = l_TreeListForExport.Columns.Add();
            l_CallSign.Caption = "Callsign";
            l_CallSign.OptionsColumn.FixedWidth = true;
            l_CallSign.VisibleIndex = 5;
            l_CallSign.Width = 50;

            TreeListColumn l_InterferingFrequency = l_TreeListForExport.Columns.Add();
            l_InterferingFrequency.Caption = "Frequency";
            l_InterferingFrequency.Format.FormatType = FormatType.Numeric;
            l_InterferingFrequency.Format.FormatString = "0.####";
            l_InterferingFrequency.OptionsColumn.FixedWidth = true;
            l_InterferingFrequency.VisibleIndex = 6;
            l_InterferingFrequency.Width = 40;

            TreeListColumn l_StationClass = l_TreeListForExport.Columns.Add();
            l_StationClass.Caption = "Class";
            l_StationClass.OptionsColumn.FixedWidth = true;
            l_StationClass.VisibleIndex = 7;
            l_StationClass.Width = 15;

            TreeListColumn l_DeltaFrequency = l_TreeListForExport.Columns.Add();
            l_DeltaFrequency.Caption = "δF [kHz]";
            // Only the δF and distance columns get FieldName and Name; the other columns are known
            // by their position alone.
            l_DeltaFrequency.FieldName = "DeltaFrequency";
            l_DeltaFrequency.Name = "m_DeltaFrequency";
            l_DeltaFrequency.Format.FormatType = FormatType.Numeric;
            l_DeltaFrequency.Format.FormatString = "0.###";
            l_DeltaFrequency.OptionsColumn.FixedWidth = true;
            l_DeltaFrequency.VisibleIndex = 8;
            l_DeltaFrequency.Width = 40;

            TreeListColumn l_Distance = l_TreeListForExport.Columns.Add();
            l_Distance.Caption = "Dist. [km]";
            l_Distance.FieldName = "Distance";
            l_Distance.Name = "m_Distance";
            l_Distance.Format.FormatType = FormatType.Numeric;
            l_Distance.Format.FormatString = "0.##";
            l_Distance.OptionsColumn.FixedWidth = true;
            l_Distance.VisibleIndex = 9;
            l_Distance.Width = 40;

            TreeListColumn l_IxCaused = l_TreeListForExport.Columns.Add();
            l_IxCaused.Caption = "Ix Caused";
            l_IxCaused.Format.FormatString = "0.##";
            l_IxCaused.OptionsColumn.FixedWidth = true;
            l_IxCaused.VisibleIndex = 10;
            l_IxCaused.Width = 40;

            TreeListColumn l_IxReceived0 = l_TreeListForExport.Columns.Add();
            l_IxReceived0.Caption = "Ix Received";
            l_IxReceived0.Format.FormatString = "0.##";
            l_IxReceived0.OptionsColumn.FixedWidth = true;
            l_IxReceived0.VisibleIndex = 11;
            l_IxReceived0.Width = 40;

            // Every node is appended between these Begin calls and the matching End calls after
            // the loop, and the export runs only after both are closed.
            l_TreeListForExport.BeginUpdate();
            l_TreeListForExport.BeginUnboundLoad();


            InterferingStudy l_InterferingStudy;
            string l_PercentInterferenceString1;
            string l_PercentInterferenceString2;
            string l_PercentInterferenceString3;

            InterferenceMatrix l_IxMatrixA2B;
            Object l_DeltaFrequencyValue;
            Object l_DistanceValue;


            // Each proposed radio produces one row per interfering radio, or one short row with
            // only its own columns when it has no interferers.
            foreach (SingleRadioPropagation l_SingleRadioPropagation in l_SingleRadioPropagationList)
            {
                l_PercentInterferenceString1 = string.Empty;
                // The proposed radio's own percentage, from GetInterferenceMatrix_FromMany, is
                // worked out once and repeated on every row of its group.
                l_IxMatrixA2B = l_SingleRadioPropagation.GetInterferenceMatrix_FromMany();

                if (l_IxMatrixA2B != null)
                {
                    // A NaN percentage leaves the cell empty rather than showing "NaN".
                    if (!double.IsNaN(l_IxMatrixA2B.PercentInterference.Value))
                    {
                        l_PercentInterferenceString1 = l_IxMatrixA2B.PercentInterference.ToString("0.##");
                    }
                }

                l_InterferingSingleRadioPropagationList = null;
                l_InterferingStudy = l_SingleRadioPropagation.InterferingStudy;

                if (l_InterferingStudy != null)
                {
                    l_InterferingSingleRadioPropagationList = l_InterferingStudy.GetSingleRadioPropagationList(true);
                }

                // A null InterferingStudy or an empty interferer list leads to the short row
                // below.
                if (l_InterferingSingleRadioPropagationList != null && l_InterferingSingleRadioPropagationList.Count > 0)
                {
                    foreach (SingleRadioPropagation l_InterferingSingleRadioPropagation in l_InterferingSingleRadioPropagationList)
                    {
                        // δF and distance are read from the study's per-radio data under the keys
                        // "DeltaFrequency" and "Distance", and they are written as whatever
                        // objects come back.
                        l_DeltaFrequencyValue = l_InterferingStudy.GetHeteroData(l_InterferingSingleRadioPropagation.Radio, "DeltaFrequency");
                        l_DistanceValue = l_InterferingStudy.GetHeteroData(l_InterferingSingleRadioPropagation.Radio, "Distance");
                        
                        // Kilometer distances are written as text with at most two decimals, so
                        // 12.345 km becomes "12.35". Other values, including null, are exported
                        // unchanged.
                        if (l_DistanceValue is Kilometer)
                        {
                            Kilometer l_KilometerDistance = (Kilometer)l_DistanceValue;
                            l_DistanceValue = l_KilometerDistance.ToString("0.##");
                        }

                        

                        l_PercentInterferenceString2 = string.Empty;
                        InterferenceMatrix l_IxMatrixB2A;
                        // Two more percentages per interferer come from its
                        // GetInterferenceMatrix_FromOne and GetInterferenceMatrix_ToOne, and each
                        // stays empty when its matrix is null or its value is NaN.
                        l_IxMatrixB2A = l_InterferingSingleRadioPropagation.GetInterferenceMatrix_FromOne();
                        if (l_IxMatrixB2A != null && !double.IsNaN(l_IxMatrixB2A.PercentInterference.Value))
                        {
                            l_PercentInterferenceString2 = l_IxMatrixB2A.PercentInterference.ToString("0.##");
                        }


                        l_PercentInterferenceString3 = string.Empty;
                        InterferenceMatrix l_IxMatrixA2BFrom1;
                        l_IxMatrixA2BFrom1 = l_InterferingSingleRadioPropagation.GetInterferenceMatrix_ToOne();
                        if (l_IxMatrixA2BFrom1 != null && !double.IsNaN(l_IxMatrixA2BFrom1.PercentInterference.Value))
                        {
                            l_PercentInterferenceString3 = l_IxMatrixA2BFrom1.PercentInterference.ToString("0.##");
                        }

                       

                        // The values fill columns in the order they were added with Columns.Add,
                        // not by VisibleIndex. The ten entries here match the ten columns from
                        // Frequency through Ix Received, so adding or reordering a column means
                        // changing this array and the short one below. As on the screen, the to-one
                        // percentage goes under "Ix Caused" and the from-one under "Ix Received".
                        l_TreeListForExport.AppendNode(new object[] {  l_SingleRadioPropagation.Radio.Frequency.Value,
                                                                       l_SingleRadioPropagation.Radio.ShortExceptions,
                                                                       l_PercentInterferenceString1,
                                                                       l_InterferingSingleRadioPropagation.Radio.CallSign,
                                                                       l_InterferingSingleRadioPropagation.Radio.Frequency,
                                                                       l_InterferingSingleRadioPropagation.Radio.StationClassCode,
                                                                       l_DeltaFrequencyValue,
                                                                       l_DistanceValue,
                                                                       l_PercentInterferenceString3,
                                                                       l_PercentInterferenceString2 }, null);
                    }
                }
                else
                {
                    // The short row fills only the first three columns, and the remaining seven
                    // stay empty.
                    l_TreeListForExport.AppendNode(new object[] {  l_SingleRadioPropagation.Radio.Frequency.Value,
                                                                   l_SingleRadioPropagation.Radio.ShortExceptions,
                                                                   l_PercentInterferenceString1 }, null);

                }

                // An empty node after each proposed radio separates its group of rows in the
                // exported sheet.
                l_TreeListForExport.AppendNode(null, null);
            }

            // The loads are closed before the export so that every appended node is in the list
            // when it is written.
            l_TreeListForExport.EndUnboundLoad();
            l_TreeListForExport.EndUpdate();

            // The file extension chooses the format: any extension containing "xls" goes to Excel
            // and any containing "xml" to XML. No file is written for other extensions.
            if (Path.GetExtension(a_FullFileName).Contains("xls"))
            {
                l_TreeListForExport.ExportToXls(a_FullFileName);
            }
            else if (Path.GetExtension(a_FullFileName).Contains("xml"))
            {
                l_TreeListForExport.ExportToXml(a_FullFileName);
            }

        }

        /// <summary>
        /// The filter offers .xls, .xml and all files. Choosing "All files" with another extension,
        /// such as report.csv, builds the rows in Export but writes nothing.
        /// </summary>
        private void ExportToXLS(WithSelectionTypeEnum l_WithSelectionType)
        {

            System.Windows.Forms.SaveFileDialog l_SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            l_SaveFileDialog.Filter = "Excel (*.xls)|*.xls|XML (*.xml)|*.xml|All files (*.*)|*.*";
            DialogResult l_DialogResult = l_SaveFileDialog.ShowDialog();
            if (l_DialogResult == DialogResult.OK)
            {
                string l_FullFileName;
                l_FullFileName = l_SaveFileDialog.FileName;


                if (!string.IsNullOrEmpty(l_FullFileName))
                {
                    try
                    {
                        // Export errors are only logged, so the user sees no message when an
                        // export fails.
                        Export(l_FullFileName, l_WithSelectionType);
                    }
                    catch (Exception e)
                    {
                        Log.Error("Error during export", e);
                    }
                }
            }

        }


        /// <summary>
        /// The three export entries differ only in the selection they pass.
        /// </summary>
        private void m_mnuExportToExcel_Active_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExportToXLS(WithSelectionTypeEnum.Active);
            return;
        }



        private void m_mnuExportToExcel_Checked_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExportToXLS(WithSelectionTypeEnum.Checked);
            return;
        }

        private void m_mnuExportToExcel_All_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExportToXLS(WithSelectionTypeEnum.All);
            return;
        }

        /// <summary>
        /// Returns true and marks the task completed only when the export succeeds. On an exception
        /// the error is logged, Completed is not called, and false is returned.
        /// </summary>
        private object PrintInOwnThread(TaskItem a_TaskItem)
        {
            try
            {
                // Reads m_InterferenceReport1To1 and m_PrintFileName, so both must be set before
                // this runs.
                m_InterferenceReport1To1.ExportToPdf(m_PrintFileName);
                a_TaskItem.Completed();
                return true;
            }
            catch (Exception E)
            {
                Log.Error("Exception thrown during Printing", E);

            }

            return false;
        }

        private void OnPrintingDone(TaskItem a_TaskItemSender, System.EventArgs a_EventArgs)
        {
            if (this.InvokeRequired)
            {
                // Invoke passes a fresh EventArgs, so the second pass never receives a null
                // argument.
                this.Invoke(new TaskItemEventHandler(OnPrintingDone), new object[] { a_TaskItemSender, new System.EventArgs() });
                return;
            }

            // A null sender ends the call before the map, the printing form or the file is
            // touched.
            if (a_TaskItemSender == null)
            {
                return;
            }

            if (a_EventArgs == null)
            {
                a_EventArgs = new System.EventArgs();
            }

            // Runs on the UI thread after the background PDF export. It restores the saved map
            // view, hides the printing form and opens the file named in m_PrintFileName.
            m_MapControl2D.InImageFactoryMode = true;
            m_MapControl2D.CoordinateSystem = m_OriginalMapCoordinateSystem;
            m_MapControl2D.Refresh();
            m_IxPrintingForm.Hide();

            Process p = new Process();
            try
            {
                p.StartInfo.FileName = m_PrintFileName;
                p.Start();
                // The process is started without waiting for it to exit. Any error, including a
                // missing file, is swallowed.
                p.WaitForInputIdle();
            }
            catch 
            {
            }

            return;


        }


        

        /// <summary>
        /// The only value, PDF, starts at 1, so the enum's default value of 0 matches no named
        /// member.
        /// </summary>
        private enum PrintToFormat
        {
            PDF = 1,
        }


        private void PrintTo(WithSelectionTypeEnum a_WithSelectionType, PrintToFormat a_PrintToFormat)
        {
            List<SingleRadioPropagation> l_SingleRadioPropagationList;
            l_SingleRadioPropagationList = GetProposedRadios(a_WithSelectionType);

            // Unlike Export, an empty list is refused here as well as a null one.
            if (l_SingleRadioPropagationList == null || l_SingleRadioPropagationList.Count == 0)
            {
                return;
            }

            // The current view is saved and image factory mode is switched on before the printing
            // form runs, because the form renders map images through this control. The view is
            // restored right after the dialog returns, whatever the result.
            m_OriginalMapCoordinateSystem = m_MapControl2D.CoordinateSystem;
            m_MapControl2D.InImageFactoryMode = true;



            if (m_IxPrintingForm == null)
            {
                m_IxPrintingForm = new IxPrintingForm();
            }

            // The reused form is reset with Clearup before this control and the selected radios
            // are handed to it.
            m_IxPrintingForm.Clearup();
            m_IxPrintingForm.InterferenceAnalyzerControl = this;
            m_IxPrintingForm.ListProposedRadiosProp = l_SingleRadioPropagationList;

            DialogResult l_DialogResult;
            // ShowDialog blocks until the form closes, so the view is restored below only after
            // all images have been rendered.
            l_DialogResult = m_IxPrintingForm.ShowDialog();

            m_MapControl2D.InImageFactoryMode = false;
            m_MapControl2D.CoordinateSystem = m_OriginalMapCoordinateSystem;
            m_MapControl2D.Refresh();

            // The finished file is opened with its associated application only on OK. A failure to
            // start that process is ignored.
            if (l_DialogResult == DialogResult.OK)
            {
                Process p = new Process();
                try
                {
                    // The path comes from the form's FileName, not from m_PrintFileName.
                    p.StartInfo.FileName = m_IxPrintingForm.FileName;
                    p.Start();
                    p.WaitForInputIdle();
                }
                catch 
                {
                }
            }
        }
        


        /// <summary>
        /// The three print entries differ only in the selection they pass, and all of them request
        /// PDF.
        /// </summary>
        private void m_mnuPrintTpPDF_Active_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PrintTo(WithSelectionTypeEnum.Active, PrintToFormat.PDF);
            return;
        }

        private void m_mnuPrintTpPDF_WithChecked_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PrintTo(WithSelectionTypeEnum.Checked, PrintToFormat.PDF);
        }

        private void m_mnuPrintTpPDF_All_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PrintTo(WithSelectionTypeEnum.All, PrintToFormat.PDF);
        }

        /// <summary>
        /// Works on the active radio only; with no active radio the click does nothing.
        /// </summary>
        private void m_MenuButton_CalculateFootprint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SingleRadioPropagation l_SingleRadioPropagation;
            l_SingleRadioPropagation = m_AnalyzedRadioBrowser.GetActiveSingleRadioPropagation();

            if (l_SingleRadioPropagation != null)
            {
                // This progress form covers the whole footprint run, and the ranking step shows
                // its own progress form on top of it.
                ProgressForm l_ProgressForm = new ProgressForm();
                l_ProgressForm.Show();
                Application.DoEvents();

                try
                {
                    // Interfering radios are ranked first unless the radio is already a 22 dBu
                    // contour case. The footprint test then runs even if ranking fails, because
                    // both steps share one try block.
                    if (!VacatedSpectrum.Is22dBuContour(l_SingleRadioPropagation))
                    {
                        List<SingleRadioPropagation> l_SingleRadioPropagationList;
                        l_SingleRadioPropagationList = new List<SingleRadioPropagation>(1);
                        l_SingleRadioPropagationList.Add(l_SingleRadioPropagation);
                        AnalyzeInterferingForListOfProposedRadios(l_SingleRadioPropagationList);
                    }
                    Application.DoEvents();
                   
                    VacatedSpectrum.FootprintTest(l_SingleRadioPropagation);

                }
                catch (Exception E)
                {
                    Log.Error("Error while calculating vacated spectum Footprint", E);
                }

                l_ProgressForm.Hide();
                Application.DoEvents();

                // The active radio is set again before and after the tree lists are rebuilt, so
                // the selection and the map follow the same radio.
                m_AnalyzedRadioBrowser.SetActiveSingleRadioPropagation(l_SingleRadioPropagation);
                UpdateUserInterface();
                m_AnalyzedRadioBrowser.SetActiveRadio(l_SingleRadioPropagation);
                RedrawMap();
            }
        }

        private void m_MenuButton_ShowFootprintRadios_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The flag is kept on the study, so the interfering list and the active radio are
            // refreshed to apply it at once.
            m_MacroPropagationStudy.ShowVacatedRadios = m_MenuButton_ShowFootprintRadios.Checked;

            m_InterferingRadioBrowser.UpdateTreeList();

            SingleRadioPropagation l_SingleRadioPropagation = m_AnalyzedRadioBrowser.GetActiveSingleRadioPropagation();
            if (l_SingleRadioPropagation != null)
            {
                m_AnalyzedRadioBrowser.SetActiveRadio(l_SingleRadioPropagation);
            }
        }

        private void OnLoaded(object sender, EventArgs e)
        {
            // Re-applying the active radio on load draws its data on the map the first time the
            // control appears.
            SingleRadioPropagation l_SingleRadioPropagation = m_AnalyzedRadioBrowser.GetActiveSingleRadioPropagation();
            if (l_SingleRadioPropagation != null)
            {
                m_AnalyzedRadioBrowser.SetActiveRadio(l_SingleRadioPropagation);
            }
        }


      

        private void BEATest(List<SingleRadioPropagation> a_Radios)
        {
            SingleRadioPropagation l_ActiveSingleRadioPropagation;
            l_ActiveSingleRadioPropagation = m_AnalyzedRadioBrowser.GetActiveSingleRadioPropagation();
            
            // An active radio is required even though the list is passed in. It is the radio that
            // gets reselected at the end, and with none the whole test is skipped.
            if (l_ActiveSingleRadioPropagation == null)
            {
                return;
            }

            ProgressForm l_ProgressForm = new ProgressForm();
            l_ProgressForm.Show();
            Application.DoEvents();

            // Null entries are skipped. A failure on one radio is logged and the loop goes on to
            // the next.
            foreach (SingleRadioPropagation l_SingleRadioPropagation in a_Radios)
            {

                if (l_SingleRadioPropagation != null)
                {
                    try
                    {
                        // A new BEACalculator is created for each radio, so each Resolve runs on
                        // its own calculator instance.
                        BEACalculator l_BEACalculator = new BEACalculator();
                        l_BEACalculator.Resolve(l_SingleRadioPropagation);
                        
                        Application.DoEvents();

                    }
                    catch (Exception E)
                    {
                        Log.Error("Error while resolving BEA for " + l_SingleRadioPropagation.Radio.Name,  E);
                    }
                }
            }

            l_ProgressForm.Hide();
            Application.DoEvents();

            // The radio that was active before the run is restored around the refresh, as in the
            // footprint handler.
            m_AnalyzedRadioBrowser.SetActiveSingleRadioPropagation(l_ActiveSingleRadioPropagation);
            UpdateUserInterface();
            m_AnalyzedRadioBrowser.SetActiveRadio(l_ActiveSingleRadioPropagation);
            RedrawMap();
        }


        /// <summary>
        /// Resolves BEA for the active radio alone under its own progress form, then runs the same
        /// refresh sequence as BEATest.
        /// </summary>
        private void m_MenuButton_CalculateBEA_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SingleRadioPropagation l_SingleRadioPropagation;
            l_SingleRadioPropagation = m_AnalyzedRadioBrowser.GetActiveSingleRadioPropagation();

            if (l_SingleRadioPropagation != null)
            {
                ProgressForm l_ProgressForm = new ProgressForm();
                l_ProgressForm.Show();
                Application.DoEvents();

                try
                {

                    

                    BEACalculator l_BEACalculator = new BEACalculator();
                    l_BEACalculator.Resolve(l_SingleRadioPropagation);

                    Application.DoEvents();

                 

                }
                catch (Exception E)
                {
                    Log.Error("Error while resolving BEA", E);
                }

                l_ProgressForm.Hide();
                Application.DoEvents();

                m_AnalyzedRadioBrowser.SetActiveSingleRadioPropagation(l_SingleRadioPropagation);
                UpdateUserInterface();
                m_AnalyzedRadioBrowser.SetActiveRadio(l_SingleRadioPropagation);
                RedrawMap();
            }
        }

        private void m_MenuButton_BEATestForActive_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            // The list always holds one entry, even when that entry is null.
            List<SingleRadioPropagation> l_SelectedSingleRadioPropagationRadioList = new List<SingleRadioPropagation>();
            SingleRadioPropagation l_ActiveSingleRadioPropagation;
            l_ActiveSingleRadioPropagation = m_AnalyzedRadioBrowser.GetActiveSingleRadioPropagation();

            // The active radio may be null here. BEATest then returns before the loop.
            l_SelectedSingleRadioPropagationRadioList.Add(l_ActiveSingleRadioPropagation);

            
            BEATest(l_SelectedSingleRadioPropagationRadioList);
        }

        /// <summary>
        /// The checked radios go to BEATest unchanged.
        /// </summary>
        private void m_MenuButton_BEATestForChecked_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<SingleRadioPropagation> l_SelectedSingleRadioPropagationRadioList;
            l_SelectedSingleRadioPropagationRadioList = m_AnalyzedRadioBrowser.GetCheckedSingleRadios();

            

            BEATest(l_SelectedSingleRadioPropagationRadioList);
        }

        private void m_MenuButton_BEATestForAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<SingleRadioPropagation> l_SelectedSingleRadioPropagationRadioList;
            l_SelectedSingleRadioPropagationRadioList = m_AnalyzedRadioBrowser.GetAllSingleRadios();

     

            BEATest(l_SelectedSingleRadioPropagationRadioList);
        }

        #region Contour Studies

        private void m_ContourStudyForAllProposed_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<SingleRadioPropagation> l_Radios;
            l_Radios = m_AnalyzedRadioBrowser.GetAllSingleRadios();

            ContourIxStudy(l_Radios);
        }

        private void m_ContourStudyForCheckedProposed_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<SingleRadioPropagation> l_Radios;
            l_Radios = m_AnalyzedRadioBrowser.GetCheckedSingleRadios();

            ContourIxStudy(l_Radios);
        }

        /// <summary>
        /// Like the BEA entry, this builds a one-item list that may hold null. ContourIxStudy skips
        /// null entries and returns early when no radio is active.
        /// </summary>
        private void m_ContourStudyForActiveProposed_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<SingleRadioPropagation> l_Radios = new List<SingleRadioPropagation>();
            SingleRadioPropagation l_Radio;
            l_Radio = m_AnalyzedRadioBrowser.GetActiveSingleRadioPropagation();

            l_Radios.Add(l_Radio);

            ContourIxStudy(l_Radios);
        }


        /// <summary>
        /// Steps in order: require an active radio, show the settings dialog, clear the interfering
        /// browser, write the chosen databases into the shared settings, run one ContourIx over
        /// every radio under a progress form, then refresh and reselect.
        /// </summary>
        private void ContourIxStudy(List<SingleRadioPropagation> a_Radios)
        {
            SingleRadioPropagation l_ActiveSingleRadioPropagation;
            l_ActiveSingleRadioPropagation = m_AnalyzedRadioBrowser.GetActiveSingleRadioPropagation();

            if (l_ActiveSingleRadioPropagation == null)
            {
                return;
            }

            if (m_ContourIxSettingsForm == null)
            {
                m_ContourIxSettingsForm = new ContourIxSettingsForm();
            }

            // The reused dialog is given the current study before every showing.
            m_ContourIxSettingsForm.MacroPropagationStudy = m_MacroPropagationStudy;
            DialogResult l_ContourIXSettingsForm;
            l_ContourIXSettingsForm = m_ContourIxSettingsForm.ShowDialog();

            if (l_ContourIXSettingsForm != DialogResult.OK)
            {
                return;
            }

            // Interfering results are cleared before the study. They stay cleared even if the user
            // then picks no database and the method returns.
            if (m_InterferingRadioBrowser != null)
            {
                m_InterferingRadioBrowser.ClearAll();
                m_InterferingRadioBrowser.Initialize();
            }
            
            System.Windows.Forms.Application.DoEvents();

            List<string> l_SelectedDatabases;
            l_SelectedDatabases = m_ContourIxSettingsForm.SelectedDatabases();

            if (l_SelectedDatabases == null || l_SelectedDatabases.Count == 0)
            {
                return;
            }

            // The chosen databases are written into the shared contour settings before the
            // ContourIx instance is built from those settings.
            m_MacroPropagationStudy.ContourStudySettings.DatabasesToQuery = l_SelectedDatabases;

            ProgressForm l_ProgressForm = new ProgressForm();
            l_ProgressForm.Show();
            Application.DoEvents();

            // One ContourIx instance, built from the updated settings, serves every radio in the
            // list.
            ContourIx l_ContourIx = new ContourIx(m_MacroPropagationStudy.ContourStudySettings);

            int l_CurrentNo = 1;

            

            foreach (SingleRadioPropagation l_SingleRadioPropagation in a_Radios)
            {
                // Cancelling stops the loop before the next radio; the radio already in progress
                // finishes.
                if (l_ProgressForm.IsCanceled || l_ProgressForm == null)
                {
                    break;
                }

                if (l_SingleRadioPropagation != null)
                {
                    if (l_ProgressForm != null)
                    {
                        // The total is the full list count, null entries included. With one null
                        // among five radios, the text ends at "(4 of 5)".
                        int l_TotalNum = a_Radios.Count;
                        string l_Frequency = l_SingleRadioPropagation.Radio.Name.ToString();
                        // The radio name stands in for the frequency in the progress text, such as
                        // "Frequency 851.0125 MHz  (2 of 5)". The counter counts only non-null
                        // radios.
                        l_ProgressForm.UserMessage = string.Format("Frequency {0} MHz  ({1} of {2})", l_Frequency, l_CurrentNo++, l_TotalNum);
                    }

                    try
                    {
                        l_ContourIx.ContourStudy(l_SingleRadioPropagation);
                        Application.DoEvents();


                    }
                    catch (Exception E)
                    {
                        // An error in one radio's study is logged and the loop continues with the
                        // next radio.
                        Log.Error("Error in Contour Study for " + l_SingleRadioPropagation.Radio.Name, E);
                    }
                }
            }

            l_ProgressForm.Hide();
            Application.DoEvents();

            // The radio that was active before the study is made active again after the results
            // are refreshed.
            m_AnalyzedRadioBrowser.SetActiveSingleRadioPropagation(l_ActiveSingleRadioPropagation);
            UpdateUserInterface();
            m_AnalyzedRadioBrowser.SetActiveRadio(l_ActiveSingleRadioPropagation);
            RedrawMap();
        }

        #endregion Contour Studies

        /// <summary>
        /// Works from the active radio only; with no active radio nothing opens.
        /// </summary>
        private void m_MenuButton_Addfrequencies_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SingleRadioPropagation l_SingleRadioPropagation;
            l_SingleRadioPropagation = m_AnalyzedRadioBrowser.GetActiveSingleRadioPropagation();

            if (l_SingleRadioPropagation == null)
            {
                return;
            }

            NewProposedFrequenciesForm l_NewProposedFrequenciesForm = new NewProposedFrequenciesForm(l_SingleRadioPropagation);
            DialogResult l_DialogResult;
            l_DialogResult = l_NewProposedFrequenciesForm.ShowDialog();

            if (l_DialogResult == DialogResult.OK)
            {
                // A cancelled dialog or an empty selection appends nothing and leaves the active
                // radio unchanged.
                List<Megahertz> l_SelectedFrequencies = l_NewProposedFrequenciesForm.GetSelectedFrequencies();
                List<IRadio> l_NewRadios = new List<IRadio>();
                if (l_SelectedFrequencies != null && l_SelectedFrequencies.Count > 0)
                {
                    int l_FrequencyIndex = 0;

                    IRadio l_NewRadio = l_SingleRadioPropagation.Radio;

                    // A radio without a usable frequency (NaN or negative) takes the first
                    // selected frequency itself instead of being cloned. For example, a NaN radio
                    // given [851.0125, 852.5] becomes 851.0125, and only one clone, at 852.5, is
                    // appended.
                    if (double.IsNaN(l_SingleRadioPropagation.Radio.Frequency.Value) || l_SingleRadioPropagation.Radio.Frequency.Value < 0)
                    {
                        l_SingleRadioPropagation.Radio.Frequency = l_SelectedFrequencies[0];
                        l_FrequencyIndex++;
                    }

                    while (l_FrequencyIndex < l_SelectedFrequencies.Count)
                    {
                        // Every further frequency gets a clone of the active radio, named with up
                        // to four decimals, so 852.5 is named "852.5".
                        l_NewRadio = l_SingleRadioPropagation.Radio.Clone() as IRadio;
                        // Names here keep four decimals, while GenerateNewRadios keeps six. So
                        // 851.00001 is named "851" here but "851.00001" there.
                        l_NewRadio.Name = l_SelectedFrequencies[l_FrequencyIndex].ToString("0.####");
                        l_NewRadio.Frequency = l_SelectedFrequencies[l_FrequencyIndex];
                        l_NewRadios.Add(l_NewRadio);

                        l_FrequencyIndex++;
                    }

                    // Only the clones are appended; the active radio is changed in place. When a
                    // single frequency replaced a NaN, the list passed here is empty.
                    m_AnalyzedRadioBrowser.AppendData(l_NewRadios, true);
                }
            }

        }
    }
}
