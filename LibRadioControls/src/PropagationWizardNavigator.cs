/*
 * Builds and drives a localized multi-page wizard that edits and runs a macro propagation study.
 * The constructor loads culture-specific page names and a help-file prefix, and these names do
 * double duty as page titles and as the keys that CreateNextPage and the before-shown hook compare
 * against CurrentPageName. Each Create method builds a descriptor, wraps it in a WizardPage and
 * attaches an editor bound to parts of the shared m_MacroPropagationStudy. CreateNextPage picks
 * the next page from the study's IsStudyWithMatrices and IsStudyWithContours flags. Save,
 * clipboard export and teardown are all passed on to the study.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;

using LibCore;
using LibCore.Data;

using LibPropagation;

using LibGeotools;
using LibMapPoint;
using LibPluginInterfaces;
using LibInterfaces;
using LibControls;
using LibOpenGL;
using LibPointCollections;
using LibRasterEngine;
using LibRadioEngineering;
using LibRadioEngineering.Interfaces;
using LibRadioControls.Wizards;

namespace LibRadioControls
{
    public class PropagationWizardNavigator : WizardNavigator
    {
        /// <summary>
        /// Localized page names, filled by SetupLocalizedStrings; each one is both the displayed
        /// title and the key that CreateNextPage uses to tell which page is current, so two pages
        /// must never share a name.
        /// </summary>
        private string m_WizardPage_Overview;
        private string m_WizardPage_MatrixGeneralSettings;
        private string m_WizardPage_MatrixAreaExtent;
        private string m_WizardPage_MatrixSettings;
        private string m_WizardPage_MatrixTerrain;
        private string m_WizardPage_MatrixPropagationModel;
        private string m_WizardPage_PropagationContours;
        private string m_WizardPage_RadioTransmittersCalculations;
        private string m_WizardPage_CompositeMap;
        private string m_WizardPage_FinalPage;

        /// <summary>
        /// Folder prefix joined to every help and title file name by plain string concatenation, so
        /// it must already end with whatever separator the file names need.
        /// </summary>
        private string m_WizardPage_HelpFileFolders;

        /// <summary>
        /// The study that every page edits; it is set once in the constructor, and InitializeWizard
        /// refuses to run while it is null.
        /// </summary>
        private MacroPropagationStudy m_MacroPropagationStudy;
        public string m_BandName;
        /// <summary>
        /// The null string is cast to string so that the field goes through the same string-to-Band
        /// conversion the constructor uses.
        /// </summary>
        public Band m_Band = (string)null;

        public PropagationWizardNavigator(MacroPropagationStudy a_MacroPropagationStudy, Band a_Band, System.Globalization.CultureInfo a_CultureInfo)
        {
            // The band is rebuilt from its name rather than kept as the object passed in, so a
            // null a_Band throws here before anything else is set.
            m_BandName = a_Band.BandName;
            m_Band = m_BandName;
            m_MacroPropagationStudy = a_MacroPropagationStudy;

            // This must run before any page is created, because every page name and help path
            // comes from the fields it fills.
            SetupLocalizedStrings(a_CultureInfo);
        }

        #region " Customized Wizard "
        /// <summary>
        /// Builds the opening page, marks it as first, and shows a read-only HTML document from the
        /// help folder as its content.
        /// </summary>
        private WizardPage CreateOverviewPage()
        {

            string l_OverviewContentFullFileName;
            WizardPageDescriptor l_WizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_Overview);

            l_WizardPageDescriptor.NameNodeImageIndex = 8;

            l_WizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationOverviewTitleHtm;
            l_WizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationOverviewHelpHtm;

            l_WizardPageDescriptor.IsFirstPage = true;

            WizardPage l_WizardPage = new WizardPage(l_WizardPageDescriptor);

            l_OverviewContentFullFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationOverviewContentHtm;
            // The concatenated relative name is resolved to a full path before the HTML editor is
            // asked to load it.
            l_OverviewContentFullFileName = WizardFullFileName(l_OverviewContentFullFileName, true);

            LibControls.Editors.HTMLEditor l_HTMLEditor = new LibControls.Editors.HTMLEditor(l_OverviewContentFullFileName);
            l_HTMLEditor.IsReadOnly = true;
            l_HTMLEditor.ScrollBarsEnabled = true;
            l_WizardPage.WizardContentControl = l_HTMLEditor;

            return l_WizardPage;
        }

        /// <summary>
        /// Unlike the matrix pages, this editor is given the settings object directly through
        /// EditObject rather than through a parent descriptor; if the study has no general
        /// settings, the editor is attached empty.
        /// </summary>
        private WizardPage CreatePropagationGeneralSettingsPage()
        {
            WizardPageDescriptor l_WizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_MatrixGeneralSettings);
            l_WizardPageDescriptor.NameNodeImageIndex = 13;
            l_WizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationGeneralSettingsTitleHtm;
            l_WizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationGeneralSettingsHelpHtm;
            l_WizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationGeneralSettingsDetailedHelpHtm;
            WizardPage l_WizardPage = new WizardPage(l_WizardPageDescriptor);

            PropagationGeneralSettingsEditor l_CategoryObjectEditor = new PropagationGeneralSettingsEditor();
            l_CategoryObjectEditor.m_Band = m_Band;
            IPropagationGeneralSettings l_PropagationGeneralSettings = m_MacroPropagationStudy.PropagationStudyDefaults.PropagationGeneralSettings;
            if (l_PropagationGeneralSettings != null)
            {
                l_CategoryObjectEditor.EditObject = l_PropagationGeneralSettings;
            }

            l_WizardPage.WizardContentControl = l_CategoryObjectEditor;
            return l_WizardPage;
        }

        /// <summary>
        /// The four matrix pages share the "Propagation Matrix" group, and each fetches the first
        /// default matrix descriptor again when it is built.
        /// </summary>
        private WizardPage CreatePropagationMatrixAreaExtent()
        {
            WizardPageDescriptor l_WizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_MatrixAreaExtent);

            l_WizardPageDescriptor.GroupName = "Propagation Matrix";

            l_WizardPageDescriptor.NameNodeImageIndex = 1;
            l_WizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationMatrixAreaExtentTitleHtm;
            l_WizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationMatrixAreaExtentHelpHtm;
            l_WizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationMatrixAreaExtentDetailedHelpHtm;
            WizardPage l_WizardPage = new WizardPage(l_WizardPageDescriptor);

            AreaExtentEditor l_CategoryObjectEditor = new AreaExtentEditor();
            l_CategoryObjectEditor.m_Band = m_Band;
            // When the study has no default matrix descriptor, the editor is still placed on the
            // page but is never bound to any data.
            PropagationMatrixDescriptor l_PropagationMatrixDescriptor = m_MacroPropagationStudy.PropagationStudyDefaults.DefaultMatrixDescriptions.GetFirtsObject();
            if (l_PropagationMatrixDescriptor != null)
            {
                // The editor is bound through the parent descriptor, and the key string selects
                // which member of that descriptor it edits; the later matrix pages pass different
                // keys on the same kind of descriptor.
                l_CategoryObjectEditor.IntroduceThroughParentObject(l_PropagationMatrixDescriptor, "AreaExtent");
            }

            l_WizardPage.WizardContentControl = l_CategoryObjectEditor;
            return l_WizardPage;
        }

        /// <summary>
        /// Builds the matrix settings page, the one whose name CreateNextPage treats as coming
        /// after the area extent page.
        /// </summary>
        private WizardPage CreatePropagationMatrixResolution()
        {
            WizardPageDescriptor l_WizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_MatrixSettings);

            l_WizardPageDescriptor.GroupName = "Propagation Matrix";

            l_WizardPageDescriptor.NameNodeImageIndex = 1;
            l_WizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationMatrixSettingsTitleHtm;
            l_WizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationMatrixSettingsHelpHtm;
            // The detailed-help slot reuses the same help file as the ordinary help slot on this
            // page.
            l_WizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationMatrixSettingsHelpHtm;
            WizardPage l_WizardPage = new WizardPage(l_WizardPageDescriptor);

            MatrixSettingsEditor l_CategoryObjectEditor = new MatrixSettingsEditor();
            l_CategoryObjectEditor.m_Band = m_Band;
            PropagationMatrixDescriptor l_PropagationMatrixDescriptor = m_MacroPropagationStudy.PropagationStudyDefaults.DefaultMatrixDescriptions.GetFirtsObject();
            if (l_PropagationMatrixDescriptor != null)
            {
                // Binds the matrix settings editor to the descriptor's "PropagationMatrixSettings"
                // member.
                l_CategoryObjectEditor.IntroduceThroughParentObject(l_PropagationMatrixDescriptor, "PropagationMatrixSettings");
            }

            l_WizardPage.WizardContentControl = l_CategoryObjectEditor;
            return l_WizardPage;
        }

        /// <summary>
        /// Builds the terrain page and binds its editor to the same first descriptor under the
        /// "PropagationTerrainDescriptor" key.
        /// </summary>
        private WizardPage CreatePropagationMatrixTerrain()
        {
            WizardPageDescriptor l_WizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_MatrixTerrain);

            l_WizardPageDescriptor.GroupName = "Propagation Matrix";

            l_WizardPageDescriptor.NameNodeImageIndex = 1;
            l_WizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationMatrixTerrainTitleHtm;
            l_WizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationMatrixTerrainHelpHtm;
            l_WizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationMatrixTerrainDetailedHelpHtm;
            WizardPage l_WizardPage = new WizardPage(l_WizardPageDescriptor);

            MatrixTerrainSettingsEditor l_CategoryObjectEditor = new MatrixTerrainSettingsEditor();
            l_CategoryObjectEditor.m_Band = m_Band;
            PropagationMatrixDescriptor l_PropagationMatrixDescriptor = m_MacroPropagationStudy.PropagationStudyDefaults.DefaultMatrixDescriptions.GetFirtsObject();
            if (l_PropagationMatrixDescriptor != null)
            {
                l_CategoryObjectEditor.IntroduceThroughParentObject(l_PropagationMatrixDescriptor, "PropagationTerrainDescriptor");
            }

            l_WizardPage.WizardContentControl = l_CategoryObjectEditor;
            return l_WizardPage;
        }

        /// <summary>
        /// Builds the propagation-model page, the last page in the matrix group; what follows it
        /// depends on the study's contour flag.
        /// </summary>
        private WizardPage CreatePropagationMatrixPropagationModel()
        {
            WizardPageDescriptor l_WizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_MatrixPropagationModel);

            l_WizardPageDescriptor.GroupName = "Propagation Matrix";

            l_WizardPageDescriptor.NameNodeImageIndex = 1;
            l_WizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationMatrixPropagationModelTitleHtm;
            l_WizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationMatrixPropagationModelHelpHtm;
            l_WizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationMatrixPropagationModelDetailedHelpHtm;
            WizardPage l_WizardPage = new WizardPage(l_WizardPageDescriptor);

            LibRadioControls.Editors.PropagationPropertiesEditor l_CategoryObjectEditor = new LibRadioControls.Editors.PropagationPropertiesEditor();
            l_CategoryObjectEditor.m_Band = m_Band;
            PropagationMatrixDescriptor l_PropagationMatrixDescriptor = m_MacroPropagationStudy.PropagationStudyDefaults.DefaultMatrixDescriptions.GetFirtsObject();
            if (l_PropagationMatrixDescriptor != null)
            {
                l_CategoryObjectEditor.IntroduceThroughParentObject(l_PropagationMatrixDescriptor, "PropagationModelProperties");
            }

            l_WizardPage.WizardContentControl = l_CategoryObjectEditor;
            return l_WizardPage;
        }

        /// <summary>
        /// The contour designer is given the whole study instead of a single descriptor; the second
        /// Setup argument is passed as true here.
        /// </summary>
        private WizardPage CreatePropagationContours()
        {
            WizardPageDescriptor l_WizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_PropagationContours);
            l_WizardPageDescriptor.NameNodeImageIndex = 2;
            l_WizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationContoursTitleHtm;
            l_WizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationContoursHelpHtm;
            l_WizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationContoursDetailedHelpHtm;
            WizardPage l_WizardPage = new WizardPage(l_WizardPageDescriptor);

            PropagationContourDesigner l_PropagationContourDesigner = new PropagationContourDesigner();
            l_PropagationContourDesigner.Setup(m_MacroPropagationStudy, true);

            l_WizardPage.WizardContentControl = l_PropagationContourDesigner;
            return l_WizardPage;
        }

        /// <summary>
        /// Builds the transmitter and calculation page. Country and band come from the study
        /// itself, not from m_Band.
        /// </summary>
        private WizardPage CreatePropagationCalculations()
        {
            WizardPageDescriptor l_WizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_RadioTransmittersCalculations);

            l_WizardPageDescriptor.NameNodeImageIndex = 0;
            l_WizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationRadioTxAndCalculationsTitleHtm;
            l_WizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationRadioTxAndCalculationsHelpHtm;
            l_WizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationRadioTxAndCalculationsDetailedHelpHtm;

            WizardPage l_WizardPage = new WizardPage(l_WizardPageDescriptor);

            RadioBrowserAndCalculator l_RadioBrowserAndCalculator = new RadioBrowserAndCalculator();
            l_RadioBrowserAndCalculator.MacroPropagationStudy = m_MacroPropagationStudy;
            l_RadioBrowserAndCalculator.RadioBrowser.Country = m_MacroPropagationStudy.Country;
            l_RadioBrowserAndCalculator.RadioBrowser.Band = m_MacroPropagationStudy.Band;
            // The study's data is loaded into the control here, and loaded again by
            // InitialziePropagationCalculationsPageBeforeShown each time the page is about to
            // appear.
            l_RadioBrowserAndCalculator.IntroduceDataFromStudy();
            l_WizardPage.WizardContentControl = l_RadioBrowserAndCalculator;

            // Requests for a new radio from the browser are routed to CreateNewDefaultRadio, so
            // new radios take the study's defaults.
            l_RadioBrowserAndCalculator.RadioBrowser.CreateNewRadio = CreateNewDefaultRadio;
            
            return l_WizardPage;
        }

        /// <summary>
        /// Builds the composite map page; it is explicitly not the last page, since CreateNextPage
        /// still leads on to the final page.
        /// </summary>
        private WizardPage CreateCompositeMap()
        {
            WizardPageDescriptor l_WizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_CompositeMap);
            l_WizardPageDescriptor.NameNodeImageIndex = 4;
            l_WizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationCompositeMapTitleHtm;
            l_WizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationCompositeMapHelpHtm;
            l_WizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationCompositeMapDetailedHelpHtm;
            l_WizardPageDescriptor.IsLastPage = false;

            WizardPage l_WizardPage = new WizardPage(l_WizardPageDescriptor);
            CompositeMapControl l_CompositeMapControl = new CompositeMapControl(m_MacroPropagationStudy);
            l_WizardPage.WizardContentControl = l_CompositeMapControl;

            // The map control is also published as the wizard's result control, so it is reachable
            // apart from page navigation.
            ResultPageControl = l_CompositeMapControl;
            return l_WizardPage;
        }
        
        /// <summary>
        /// Builds the closing page, the only one marked IsLastPage; it gets the study and the
        /// hosting WizardControl so it can work on both.
        /// </summary>
        private WizardPage CreateFinalPage()
        {
            WizardPageDescriptor l_WizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_FinalPage);
            l_WizardPageDescriptor.NameNodeImageIndex = 10;
            l_WizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationFinalPageTitleHtm;
            l_WizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationFinalPageHelpHtm;
            l_WizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPagePropagationFinalPageDetailedHelpHtm;
            l_WizardPageDescriptor.IsLastPage = true;

            WizardPage l_WizardPage = new WizardPage(l_WizardPageDescriptor);

            FinalWizardPage l_FinalWizardPage = new FinalWizardPage();
            l_FinalWizardPage.MacroPropagationStudy = m_MacroPropagationStudy;
            l_FinalWizardPage.WizardControl = WizardControl;

            l_WizardPage.WizardContentControl = l_FinalWizardPage;
            return l_WizardPage;
        }

        /// <summary>
        /// The control arrives typed only as UserControl; if it is not a CompositeMapControl,
        /// nothing is done rather than throwing.
        /// </summary>
        private void InitialzieCompositeMapPageBeforeShown(UserControl a_UserControl, WizardPage a_WizardPage)
        {
            CompositeMapControl l_CompositeMapControl = a_UserControl as CompositeMapControl;
            if (l_CompositeMapControl == null)
            {
                return;
            }
            
            // The map is set up just before display, so it reflects the calculations made on the
            // earlier pages.
            l_CompositeMapControl.SetupCompositeMap();
        }

        /// <summary>
        /// Refreshes the calculation page from the study on each display, so changes made on the
        /// matrix or contour pages appear when the user returns to it.
        /// </summary>
        private void InitialziePropagationCalculationsPageBeforeShown(UserControl a_UserControl, WizardPage a_WizardPage)
        {
            RadioBrowserAndCalculator l_RadioBrowserAndCalculator = a_UserControl as RadioBrowserAndCalculator;
            if (l_RadioBrowserAndCalculator == null)
            {
                return;
            }

            l_RadioBrowserAndCalculator.IntroduceDataFromStudy();
        }
        #endregion
        #region " Methods "
        /// <summary>
        /// Stops early with an exception when no study was supplied, before the base class starts
        /// building pages.
        /// </summary>
        public override void InitializeWizard()
        {
            if (m_MacroPropagationStudy == null)
            {
                throw new Exception("Should nevere be here!!!!");
            }
            base.InitializeWizard();
        }

        /// <summary>
        /// Fills m_FirstPage with a new overview page; CreateNextPage returns it whenever there is
        /// no current page name yet.
        /// </summary>
        public override void InstantiateFirstPage()
        {
            m_FirstPage = CreateOverviewPage();
        }

        /// <summary>
        /// Adds eight pages to the collection ahead of time, from overview to composite map, in
        /// that order; the general settings page and the final page are not among them, and the
        /// method returns true in every case.
        /// </summary>
        public override bool PreInstantiatePages()
        {
            SetWizardPageToCollection(CreateOverviewPage());
            SetWizardPageToCollection(CreatePropagationMatrixAreaExtent());
            SetWizardPageToCollection(CreatePropagationMatrixResolution());
            SetWizardPageToCollection(CreatePropagationMatrixTerrain());
            SetWizardPageToCollection(CreatePropagationMatrixPropagationModel());
            SetWizardPageToCollection(CreatePropagationContours());
            SetWizardPageToCollection(CreatePropagationCalculations());
            SetWizardPageToCollection(CreateCompositeMap());
            return true;
        }

        /// <summary>
        /// The wizard's title file resolves under the same localized help folder as the page files.
        /// </summary>
        public override string WizardTitleHTMLFileName
        {
            get
            {
                return m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPropagationTitleHtm;
            }
        }

        /// <summary>
        /// Always false for this navigator, whichever page is showing.
        /// </summary>
        public override bool IsFinalPage
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Works as a state machine keyed on the current page name and builds a new page on each
        /// call. For example, a study with contours but no matrices goes Overview, then Contours,
        /// then Calculations, then Composite Map, then Final; a name that matches no branch, such
        /// as the final page, yields null.
        /// </summary>
        public override WizardPage CreateNextPage()
        {
            if (string.IsNullOrEmpty(CurrentPageName))
            {
                return FirstPage;
            }

            WizardPage l_NextPage = null;

            if (CurrentPageName == m_WizardPage_Overview)
            {
                // Matrices take precedence: a study with both matrices and contours first goes
                // through the four matrix pages and only reaches contours after the model page.
                if (m_MacroPropagationStudy.IsStudyWithMatrices)
                {
                    l_NextPage = CreatePropagationMatrixAreaExtent();
                }
                else if (m_MacroPropagationStudy.IsStudyWithContours)
                {
                    l_NextPage = CreatePropagationContours();
                }
                else
                {
                    l_NextPage = CreatePropagationCalculations();
                }
            }
            else if (CurrentPageName == m_WizardPage_MatrixAreaExtent)
            {
                l_NextPage = CreatePropagationMatrixResolution();
            }
            else if (CurrentPageName == m_WizardPage_MatrixSettings)
            {
                l_NextPage = CreatePropagationMatrixTerrain();
            }
            else if (CurrentPageName == m_WizardPage_MatrixTerrain)
            {
                l_NextPage = CreatePropagationMatrixPropagationModel();
            }
            else if (CurrentPageName == m_WizardPage_MatrixPropagationModel)
            {
                if (m_MacroPropagationStudy.IsStudyWithContours)
                {
                    l_NextPage = CreatePropagationContours();
                }
                else
                {
                    l_NextPage = CreatePropagationCalculations();
                }
            }
            else if (CurrentPageName == m_WizardPage_PropagationContours)
            {
                l_NextPage = CreatePropagationCalculations();
            }
            else if (CurrentPageName == m_WizardPage_RadioTransmittersCalculations)
            {
                l_NextPage = CreateCompositeMap();
            }
            else if (CurrentPageName == m_WizardPage_CompositeMap)
            {
                l_NextPage = CreateFinalPage();
            }
            // Null here means no further page is defined after the current one.
            return l_NextPage;
        }

        /// <summary>
        /// Both the previous control and the previous page must exist before the page name is
        /// checked.
        /// </summary>
        public override void AcceptChangesFromPreviousPage()
        {
            UserControl l_PreviousPageControl = PreviousPageControl;
            WizardPage l_PreviousPage = PreviousPage;
            if (l_PreviousPageControl == null)
            {
                return;
            }
            if (l_PreviousPage == null)
            {
                return;
            }

            if (l_PreviousPage.Name == "Page Name")
            {
            }
        }

        /// <summary>
        /// Runs page-specific refresh hooks before a page is displayed; pages without a hook are
        /// shown as they are.
        /// </summary>
        public override void InitializeCurrentWizradControlBeforeShown()
        {
            UserControl l_CurrentPageControl = CurrentPageControl;
            WizardPage l_CurrentPage = CurrentPage;
            if (l_CurrentPageControl == null)
            {
                return;
            }
            if (l_CurrentPage == null)
            {
                return;
            }
            
            // Page names decide which hook runs, so they must match the names the Create methods
            // used when they built the pages.
            if (l_CurrentPage.Name == m_WizardPage_RadioTransmittersCalculations)
            {
                InitialziePropagationCalculationsPageBeforeShown(l_CurrentPageControl, l_CurrentPage);
            }
            else if (l_CurrentPage.Name == m_WizardPage_CompositeMap)
            {
                InitialzieCompositeMapPageBeforeShown(l_CurrentPageControl, l_CurrentPage);
            }
        }

        /// <summary>
        /// Teardown is handed entirely to the study.
        /// </summary>
        public override void DestroyWizardContent()
        {
            m_MacroPropagationStudy.Destroy();
        }

        /// <summary>
        /// Used as the radio browser's CreateNewRadio callback; the study's defaults produce the
        /// new radio.
        /// </summary>
        private IRadio CreateNewDefaultRadio()
        {
            IRadio l_Radio = m_MacroPropagationStudy.PropagationStudyDefaults.CreateNewDefaultRadio();
            return l_Radio;
        }

        public override void Save()
        {
            m_MacroPropagationStudy.Save();
        }

        /// <summary>
        /// The exact, case-sensitive title "SaveObjectToClipboard" acts as a marker that sends the
        /// study to the clipboard; any other title, null included, is passed to SaveStudy as the
        /// study's title.
        /// </summary>
        public override void SaveStudy(string a_StudyTitle)
        {
            if (string.Equals(a_StudyTitle, "SaveObjectToClipboard"))
            {
                m_MacroPropagationStudy.SaveToClipboard();
            }
            else
            {
                m_MacroPropagationStudy.SaveStudy(a_StudyTitle);
            }
        }

        #endregion

        /// <summary>
        /// Only the culture name "pt-BR", in any letter case, picks the Portuguese resources; every
        /// other culture, including the invariant one whose name is empty, falls through to the
        /// English set.
        /// </summary>
        private void SetupLocalizedStrings(System.Globalization.CultureInfo a_CultureInfo)
        {
            string l_LangName = a_CultureInfo.Name;

            if (string.Equals(l_LangName, "pt-BR", StringComparison.CurrentCultureIgnoreCase))
            {
                m_WizardPage_Overview = Wizards_ptBR.Overview;
                m_WizardPage_MatrixGeneralSettings = Wizards_ptBR.PropagationGeneralSettings;
                m_WizardPage_MatrixAreaExtent = Wizards_ptBR.MatrixAreaExtent;
                m_WizardPage_MatrixSettings = Wizards_ptBR.MatrixSettings;
                m_WizardPage_MatrixTerrain = Wizards_ptBR.MatrixTerrain;
                m_WizardPage_MatrixPropagationModel = Wizards_ptBR.MatrixPropagationModel;
                m_WizardPage_PropagationContours = Wizards_ptBR.PropagationContours;
                m_WizardPage_RadioTransmittersCalculations = Wizards_ptBR.RadioTransmittersCalculations;
                m_WizardPage_CompositeMap = Wizards_ptBR.CompositeMap;
                m_WizardPage_FinalPage = Wizards_ptBR.FinalPage;

                // Returning here keeps the English assignments below from overwriting the
                // Portuguese values.
                m_WizardPage_HelpFileFolders = Wizards_ptBR.HelpPtBR;
                return;
            }

            m_WizardPage_Overview = Wizards_enUS.Overview;
            m_WizardPage_MatrixGeneralSettings = Wizards_enUS.PropagationGeneralSettings;
            m_WizardPage_MatrixAreaExtent = Wizards_enUS.MatrixAreaExtent;
            m_WizardPage_MatrixSettings = Wizards_enUS.MatrixSettings;
            m_WizardPage_MatrixTerrain = Wizards_enUS.MatrixTerrain;
            m_WizardPage_MatrixPropagationModel = Wizards_enUS.MatrixPropagationModel;
            m_WizardPage_PropagationContours = Wizards_enUS.PropagationContours;
            m_WizardPage_RadioTransmittersCalculations = Wizards_enUS.RadioTransmittersCalculations;
            m_WizardPage_CompositeMap = Wizards_enUS.CompositeMap;
            m_WizardPage_FinalPage = Wizards_enUS.FinalPage;
            m_WizardPage_HelpFileFolders = Wizards_enUS.Help;
        }
    }
}
