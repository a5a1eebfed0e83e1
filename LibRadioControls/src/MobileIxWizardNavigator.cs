/*
 * Runs a six-page wizard for mobile interference work over one shared MacroPropagationStudy:
 * overview, interference settings, three "Interference Matrix" pages (resolution, terrain,
 * propagation model) and calculations. Each private factory pairs a WizardPageDescriptor with a
 * content control. The descriptor holds a localized name and help HTML paths. The control is
 * either read-only HTML or an editor given objects from the study's PropagationStudyDefaults. Page
 * order is written twice: once in PreInstantiatePages, and once in CreateNextPage, which picks the
 * next factory by matching CurrentPageName against the localized names. The constructor fills
 * those names first. Save and DestroyWizardContent hand off to the same study.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using LibControls;
using LibControls.Editors;
using LibRadioControls.Wizards;
using LibRadioControls.Editors;
using LibCore;
using LibCore.Data;
using LibMapPoint;
using LibSharedHelpers;
using LibPropagation;
using LibRadioControls.Interference;

namespace LibRadioControls
{
    /// <summary>
    /// MobileIxWizardNavigator inherits from WizardNavigator to supply the features necessary for the progression
    /// through the list of pages of the mobile interference wizard.
    /// </summary>
    public class MobileIxWizardNavigator : WizardNavigator
    {
        /// <summary>
        /// Localized page names, filled once by SetupLocalizedStrings. Each serves as a
        /// descriptor's name and as the key that CreateNextPage compares with CurrentPageName, so
        /// each page needs a distinct value.
        /// </summary>
        string m_WizardPage_Overview;
        string m_WizardPage_InterferenceSettings;
        string m_WizardPage_MatrAdvancedInterference;
        string m_WizardPage_MatrixTerrain;
        string m_WizardPage_MatrixPropagationModel;
        string m_WizardPage_InterferenceCalculations;

        /// <summary>
        /// Folder prefix joined by plain string concatenation to every title, help and content HTML
        /// file name. Any separator between folder and file must therefore come from these strings
        /// themselves.
        /// </summary>
        string m_WizardPage_HelpFileFolders;

        /// <summary>
        /// The shared study. Its PropagationStudyDefaults supply the objects shown on the settings
        /// and matrix pages, and it is also passed to the calculator control. It is saved by Save
        /// and destroyed by DestroyWizardContent.
        /// </summary>
        MacroPropagationStudy m_MacroPropagationStudy;
        /// <summary>
        /// Passed unchanged, along with the analyzer control below, to each calculator control the
        /// calculations page builds.
        /// </summary>
        List<MobileIxTxRxSet> m_SelectedMobileIxTxRxSets;
        MobileInterferenceAnalyzerSimpleControl m_InterferenceAnalyzerControl;

        /// <summary>
        /// Holds the calculator of the most recently built calculations page. PreInstantiatePages
        /// and CreateNextPage each build a new one, and each replaces the previous reference.
        /// </summary>
        MobileIxCalculatorControl m_InterferenceCalculatorControl;

        /// <summary>
        /// Band of the radio most recently made by CreateNewDefaultRadio; it stays null until that
        /// method runs.
        /// </summary>
        public Band m_Band = null;

        //*************************************************************************************
        // Base Constructor
        //
        /// <summary>
        /// Constructor for a MobileIxWizardNavigator.  
        /// </summary>
        public MobileIxWizardNavigator(MacroPropagationStudy a_MacroPropagationStudy, List<MobileIxTxRxSet> a_SelectedMobileIxTxRxSets,
            MobileInterferenceAnalyzerSimpleControl a_InterferenceAnalyzerControl, CultureInfo a_CultureInfo)
        {
            // Only stores references. A null study is not rejected here; InitializeWizard is where
            // it fails.
            m_MacroPropagationStudy = a_MacroPropagationStudy;
            m_SelectedMobileIxTxRxSets = a_SelectedMobileIxTxRxSets;
            m_InterferenceAnalyzerControl = a_InterferenceAnalyzerControl;

            // This must run before any page factory, because every descriptor name and help path
            // reads the fields it sets.
            SetupLocalizedStrings(a_CultureInfo);
        } // end MobileIxWizardNavigator.

        //*************************************************************************************
        // CreateOverviewPage
        //
        private WizardPage CreateOverviewPage()
        {
            // This page alone is flagged IsFirstPage and has no detailed help file. It shows HTML
            // content instead of an editor.
            WizardPageDescriptor webPageDescriptor = new WizardPageDescriptor(m_WizardPage_Overview);

            // Image access
            webPageDescriptor.NameNodeImageIndex = 8;
            webPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageAdvancedInterferenceOverviewTitleHtm;
            webPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageAdvancedInterferenceOverviewHelpHtm;
            webPageDescriptor.IsFirstPage = true;

            WizardPage firstPage = new WizardPage(webPageDescriptor);

            // WizardContentControl
            string path = WizardFullFileName(m_WizardPage_HelpFileFolders +
                Wizards_WebPageAddr.WizardPageAdvancedInterferenceOverviewContentHtm, true);
            // The content path goes through WizardFullFileName with the same folder prefix.
            // IsReadOnly keeps the overview text from being edited.
            HTMLEditor webPage = new HTMLEditor(path);
            webPage.IsReadOnly = true;
            firstPage.WizardContentControl = webPage;

            return firstPage;
        } // end CreateOverviewPage.


        private WizardPage CreatePropagationStudySettingsPage()
        {
            WizardPageDescriptor webPageDescriptor = new WizardPageDescriptor(m_WizardPage_InterferenceSettings);
            webPageDescriptor.NameNodeImageIndex = 13;
            webPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + 
                Wizards_WebPageAddr.WizardPageAdvancedInterferenceSettingsTitleHtm;
            webPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + 
                Wizards_WebPageAddr.WizardPageAdvancedInterferenceSettingsHelpHtm;
            webPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + 
                Wizards_WebPageAddr.WizardPageAdvancedInterferenceSettingsDetailedHelpHtm;

            WizardPage newPage = new WizardPage(webPageDescriptor);

            InterferenceSettingsEditor editor = new InterferenceSettingsEditor();
            // Default interference settings come from the study. When they are null, the editor is
            // still placed on the page but has no EditObject.
            IInterferenceSettings a_Defaults = m_MacroPropagationStudy.PropagationStudyDefaults.DefaultInterferenceSettings;
            if (a_Defaults != null)
            {
                editor.EditObject = a_Defaults;
            }

            newPage.WizardContentControl = editor; // Adding WizardContentControl to this.

            return newPage;
        } // end CreatePropagationStudySettingsPage.


        //*************************************************************************************
        // CreatePropagationMatrixResolution
        //
        private WizardPage CreatePropagationMatrixResolution()
        {
            // Shares its GroupName and image index 1 with the terrain and propagation model pages.
            WizardPageDescriptor webPageDescriptor = new WizardPageDescriptor(m_WizardPage_MatrAdvancedInterference);
            webPageDescriptor.GroupName = "Interference Matrix";
            webPageDescriptor.NameNodeImageIndex = 1;
            webPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + 
            Wizards_WebPageAddr.WizardPageAdvancedInterferenceMatrixSettingsTitleHtm;
            webPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + 
                Wizards_WebPageAddr.WizardPageAdvancedInterferenceMatrixSettingsHelpHtm;
            // Detailed help points at the same file as the short help above.
            webPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + 
                Wizards_WebPageAddr.WizardPageAdvancedInterferenceMatrixSettingsHelpHtm;

            WizardPage newPage = new WizardPage(webPageDescriptor);

            MatrixSettingsEditor editor = new MatrixSettingsEditor();

            // The editor receives the descriptor's PropagationMatrixSettings object, not the
            // descriptor itself; with a null descriptor it gets nothing.
            PropagationMatrixDescriptor a_Defaults =
                m_MacroPropagationStudy.PropagationStudyDefaults.DefaultFSMatrixDescriptor_ReceivingIX;
            if (a_Defaults != null)
            {
                editor.EditObject = a_Defaults.PropagationMatrixSettings;
            }

            newPage.WizardContentControl = editor; // Adding WizardContentControl to this.

            return newPage;
        } // end CreatePropagationMatrixResolution.


        //*************************************************************************************
        // CreatePropagationMatrixTerrain
        //
        private WizardPage CreatePropagationMatrixTerrain()
        {
            WizardPageDescriptor webPageDescriptor = new WizardPageDescriptor(m_WizardPage_MatrixTerrain);
            webPageDescriptor.GroupName = "Interference Matrix";
            webPageDescriptor.NameNodeImageIndex = 1;
            webPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + 
                Wizards_WebPageAddr.WizardPageAdvancedInterferenceMatrixTerrainTitleHtm;
            webPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + 
                Wizards_WebPageAddr.WizardPageAdvancedInterferenceMatrixTerrainHelpHtm;
            webPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + 
                Wizards_WebPageAddr.WizardPageAdvancedInterferenceMatrixTerrainDetailedHelpHtm;

            WizardPage newPage = new WizardPage(webPageDescriptor);

            MatrixTerrainSettingsEditor editor = new MatrixTerrainSettingsEditor();

            // The resolution and propagation model pages read
            // DefaultFSMatrixDescriptor_ReceivingIX, but this page takes the first entry of
            // DefaultMatrixDescriptions. It is null-checked before use.
            PropagationMatrixDescriptor a_Defaults =
                m_MacroPropagationStudy.PropagationStudyDefaults.DefaultMatrixDescriptions.GetFirtsObject();
            if (a_Defaults != null)
            {
                // The editor is given the parent descriptor plus a member name string, not the
                // terrain object directly.
                editor.IntroduceThroughParentObject(a_Defaults, "PropagationTerrainDescriptor");
            }

            newPage.WizardContentControl = editor; // Adding WizardContentControl to this.

            return newPage;
        } // end CreatePropagationMatrixTerrain.


        //*************************************************************************************
        // CreatePropagationMatrixPropagationModel
        //
        private WizardPage CreatePropagationMatrixPropagationModel()
        {
            WizardPageDescriptor webPageDescriptor = new WizardPageDescriptor(m_WizardPage_MatrixPropagationModel);
            webPageDescriptor.GroupName = "Interference Matrix";
            webPageDescriptor.NameNodeImageIndex = 1;
            webPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + 
                Wizards_WebPageAddr.WizardPageAdvancedInterferenceMatrixPropagationModelIxReceivedTitleHtm;
            webPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + 
                Wizards_WebPageAddr.WizardPageAdvancedInterferenceMatrixPropagationModelIxReceivedHelpHtm;
            webPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + 
                Wizards_WebPageAddr.WizardPageAdvancedInterferenceMatrixPropagationModelIxReceivedDetailedHelpHtm;

            WizardPage newPage = new WizardPage(webPageDescriptor);

            PropagationPropertiesEditor editor = new PropagationPropertiesEditor();
            
            // This is the same descriptor the resolution page uses, so both pages work on one
            // DefaultFSMatrixDescriptor_ReceivingIX instance.
            PropagationMatrixDescriptor a_Defaults = 
                m_MacroPropagationStudy.PropagationStudyDefaults.DefaultFSMatrixDescriptor_ReceivingIX;
            if (a_Defaults != null)
            {
                // As with the terrain page, the editor gets the parent descriptor and a member
                // name string.
                editor.IntroduceThroughParentObject(a_Defaults, "PropagationModelProperties");
            }

            newPage.WizardContentControl = editor; // Adding WizardContentControl to this.

            return newPage;
        } // end CreatePropagationMatrixPropagationModel.


        //*************************************************************************************
        // CreateInterferenceCalculationsPage
        //
        private WizardPage CreateInterferenceCalculationsPage()
        {
            WizardPageDescriptor webPageDescriptor = new WizardPageDescriptor(m_WizardPage_InterferenceCalculations);
            webPageDescriptor.NameNodeImageIndex = 12;
            webPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + 
                Wizards_WebPageAddr.WizardPageAdvancedInterferenceCalculationsTitleHtm;
            webPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + 
                Wizards_WebPageAddr.WizardPageAdvancedInterferenceCalculationsHelpHtm;
            webPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + 
                Wizards_WebPageAddr.WizardPageAdvancedInterferenceCalculationsDetailedHelpHtm;
            // Marks this as the wizard's last page; CreateNextPage returns null once it is
            // current.
            webPageDescriptor.IsLastPage = true;

            WizardPage newPage = new WizardPage(webPageDescriptor);
            // A new calculator is created on every call, so the field always refers to the latest
            // calculations page.
            m_InterferenceCalculatorControl = new MobileIxCalculatorControl();
            m_InterferenceCalculatorControl.MacroPropagationStudy = m_MacroPropagationStudy;
            m_InterferenceCalculatorControl.SelectedMobileIxTxRxSets = m_SelectedMobileIxTxRxSets;
            m_InterferenceCalculatorControl.MobileInterferenceAnalyzerSimpleControl = m_InterferenceAnalyzerControl;
            // Takes whatever WizardControl the base navigator holds at the moment the page is
            // built.
            m_InterferenceCalculatorControl.WizardControl = WizardControl;
            
            newPage.WizardContentControl = m_InterferenceCalculatorControl;

            return newPage;
        } // end CreateInterferenceCalculationsPage.
        //*************************************************************************************
        // InitialzieCompositeMapPageBeforeShown
        //
        private void InitialzieCompositeMapPageBeforeShown(UserControl a_UserControl, WizardPage a_WizardPage)
        {
        } // end InitialzieCompositeMapPageBeforeShown.

        //*************************************************************************************
        //  InitialziePropagationCalculationsPageBeforeShown
        //
        private void InitialziePropagationCalculationsPageBeforeShown(UserControl a_UserControl, WizardPage a_WizardPage)
        {
        } // end InitialziePropagationCalculationsPageBeforeShown.


        //*************************************************************************************
        // Initialize all data members.
        //
        public override void InitializeWizard()
        {
            // The guard runs before base initialization. A navigator built with a null study stops
            // here, before any page factory dereferences the study.
            if (m_MacroPropagationStudy == null)
            {
                throw (new Exception("Should nevere be here!!!!"));
            }
            base.InitializeWizard();
        } // end InitializeWizard.


        //*************************************************************************************
        // InstantiateFirstPage.
        //
        // Instantiate the first page to let the NavigationTree build itself.
        //
        public override void InstantiateFirstPage()
        {
            // Builds its own overview page instance for the base class's FirstPage, separate from
            // the one PreInstantiatePages registers.
            m_FirstPage = CreateOverviewPage();
        } // end InstantiateFirstPage.


        //*************************************************************************************
        // PreInstantiatePages.
        //
        // Preinstantiates all pages of the wizard.
        //
        public override bool PreInstantiatePages()
        {
            // Registers pages in wizard order. This order mirrors the chain in CreateNextPage, so
            // adding or moving a page means changing both.
            SetWizardPageToCollection(CreateOverviewPage());
            SetWizardPageToCollection(CreatePropagationStudySettingsPage());
            SetWizardPageToCollection(CreatePropagationMatrixResolution());
            SetWizardPageToCollection(CreatePropagationMatrixTerrain());
            SetWizardPageToCollection(CreatePropagationMatrixPropagationModel());
            SetWizardPageToCollection(CreateInterferenceCalculationsPage());
            // Always returns true.
            return true;
        } // end PreInstantiatePages.


        //*************************************************************************************
        // WizardTitleHTMLFileName
        //
        public override string WizardTitleHTMLFileName
        {
            get
            {
                // Same folder-prefix concatenation as the page paths, giving the wizard-level
                // title file.
                return (m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardAdvancedInterferenceTitleHtm);
            }
        } // end WizardTitleHTMLFileName.


        //*************************************************************************************
        // IsFinalPage
        //
        public override bool IsFinalPage
        {
            // Returns false for every page, including the calculations page marked IsLastPage.
            get { return false; }
        } // end IsFinalPage.


        //*************************************************************************************
        // CreateNextPage
        //
        public override WizardPage CreateNextPage()
        {
            // With no current page (null or empty name), the existing FirstPage is returned rather
            // than a freshly built overview.
            if (String.IsNullOrEmpty(CurrentPageName))
            {
                return FirstPage;
            }

            WizardPage newWizardPage = null;
            // Each branch maps the current page's localized name to the factory for the following
            // page. For example, when CurrentPageName equals m_WizardPage_MatrixTerrain, the
            // propagation model page is built.
            if (CurrentPageName == m_WizardPage_Overview)
            {
                newWizardPage = CreatePropagationStudySettingsPage();
            }
            else if (CurrentPageName == m_WizardPage_InterferenceSettings)
            {
                newWizardPage = CreatePropagationMatrixResolution();
            }
            else if (CurrentPageName == m_WizardPage_MatrAdvancedInterference)
            {
                newWizardPage = CreatePropagationMatrixTerrain();
            }
            else if (CurrentPageName == m_WizardPage_MatrixTerrain)
            {
                newWizardPage = CreatePropagationMatrixPropagationModel();
            }
            else if (CurrentPageName == m_WizardPage_MatrixPropagationModel)
            {
                newWizardPage = CreateInterferenceCalculationsPage();
            }
            // Returns null when the current page is the calculations page, or when its name
            // matches none of the branches.
            return newWizardPage;
        } // end CreateNextPage.


        //*************************************************************************************
        // AcceptChangesFromPreviousPage
        //
        public override void AcceptChangesFromPreviousPage()
        {
            // Reads the base class's previous page and its control, and returns without acting if
            // either is null.
            UserControl previousPageControl = PreviousPageControl;
            WizardPage  previousWizardPage  = PreviousPage;
            if (previousPageControl == null) return;
            if (previousWizardPage == null) return;
            if (previousWizardPage.Name == "Page Name")
            {
            }
        } // end AcceptChangesFromPreviousPage.

        //*************************************************************************************
        // InitializeCurrentWizradControlBeforeShown
        //
        public override void InitializeCurrentWizradControlBeforeShown()
        {
            // Reads the current page and its control from the base class, and returns when the
            // control is null.
            UserControl currentPageControl = CurrentPageControl;
            WizardPage currentWizardPage = CurrentPage;
            if (currentPageControl == null) return;
        } // end InitializeCurrentWizradControlBeforeShown

        //*************************************************************************************
        // DestroyWizardContent
        //
        public override void DestroyWizardContent()
        {
            // Hands off to the shared study, whose default objects the page editors and the
            // calculator were given.
            m_MacroPropagationStudy.Destroy();
        } // end DestroyWizardContent.

        //*************************************************************************************
        // CreateNewDefaultRadio.
        //
        //
        /// <summary>
        /// Creates a new default radio from the propagation study defaults and keeps its band. Other information besides radio (like antenna) will 
        /// continue with default values.
        /// </summary>
        /// <returns>Returns a radio object.</returns>
        private LibRadioEngineering.Interfaces.IRadio CreateNewDefaultRadio()
        {
            // The radio comes from the study defaults. Only its band is kept here; antenna and
            // other settings stay at their defaults.
            LibRadioEngineering.Interfaces.IRadio newRadio = m_MacroPropagationStudy.PropagationStudyDefaults.CreateNewDefaultRadio();
            // Overwrites m_Band on every call, so the field reflects only the latest radio.
            m_Band = newRadio.Band;
            return newRadio;
        } // end CreateNewDefaultRadio.

        public override void Save()
        {
            // Saving is delegated entirely to the shared study.
            m_MacroPropagationStudy.Save();
        }

        //*****************************************************************************
        // SetupLocalizedStrings
        //
        private void SetupLocalizedStrings(CultureInfo a_CultureInfo)
        {
            // Only a culture named pt-BR, compared ignoring case under the current culture,
            // selects the Portuguese strings. Any other culture, such as pt-PT or the invariant
            // culture with an empty name, uses English. A null culture throws here.
            String locale = a_CultureInfo.Name;
            if (String.Equals(locale, "pt-BR",
                StringComparison.CurrentCultureIgnoreCase))
            {
                m_WizardPage_Overview = Wizards_ptBR.Overview;
                m_WizardPage_InterferenceSettings = Wizards_ptBR.InterferenceSettings;
                m_WizardPage_MatrAdvancedInterference = Wizards_ptBR.MatrixSettings;
                m_WizardPage_MatrixTerrain = Wizards_ptBR.MatrixTerrain;
                m_WizardPage_MatrixPropagationModel = Wizards_ptBR.MatrixPropagationModel;
                m_WizardPage_InterferenceCalculations = Wizards_ptBR.InterferenceCalculations;
                m_WizardPage_HelpFileFolders = Wizards_ptBR.HelpFileFolders;
            }
            else
            {
                m_WizardPage_Overview = Wizards_enUS.Overview;
                m_WizardPage_InterferenceSettings = Wizards_enUS.InterferenceSettings;
                m_WizardPage_MatrAdvancedInterference = Wizards_enUS.MatrixSettings;
                m_WizardPage_MatrixTerrain = Wizards_enUS.MatrixTerrain;
                m_WizardPage_MatrixPropagationModel = Wizards_enUS.MatrixPropagationModel;
                m_WizardPage_InterferenceCalculations = Wizards_enUS.InterferenceCalculations;
                // The English help folder comes from the member named Help, while the Portuguese
                // branch uses HelpFileFolders.
                m_WizardPage_HelpFileFolders = Wizards_enUS.Help;
            }
        } // end SetupLocalizedStrings.

    } // end class.
} // end namespace
