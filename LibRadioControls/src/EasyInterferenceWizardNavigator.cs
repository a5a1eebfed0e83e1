/*
 * Builds and drives a step-by-step wizard for an interference study: overview, proposed radios,
 * frequencies, interference settings, four matrix pages, contours, calculation, interference map
 * and a final page. The constructor takes the study and a culture, copies the study band, and
 * loads localized page names that serve both as page titles and as the keys that navigation and
 * the before-shown hook compare against. PreInstantiatePages builds every page in display order,
 * and the before-shown hook stays inert until that finishes. The pages share the study and band,
 * and the calculation page stores the analyzer and calculator that the map page and radio
 * generation use later, so creation order matters. Showing the calculation page regenerates
 * proposed radios, showing the map page refreshes the analyzer, and saving and cleanup are handed
 * to the study.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;
using LibRadioControls.Wizards;
using LibControls;
using LibRadioEngineering.Interfaces;
using LibCore.Data;

namespace LibRadioControls
{
    /// <summary>
    /// The page names held in the m_WizardPage_ fields double as lookup keys: CreateNextPage and
    /// InitializeCurrentWizradControlBeforeShown compare them with CurrentPageName or a page's
    /// Name, so each page must be built with the same field it is later matched by.
    /// </summary>
    public class EasyInterferenceWizardNavigator : WizardNavigator
    {
        /// <summary>
        /// Localized page names, assigned once by SetupLocalizedStrings and passed to each
        /// WizardPageDescriptor; string equality on these values decides navigation and per-page
        /// behaviour.
        /// </summary>
        private string m_WizardPage_Overview;
        private string m_WizardPage_Proposed;
        private string m_WizardPage_Frequencies;
        private string m_WizardPage_InterferenceSettings;
        private string m_WizardPage_MatrixAreaExtent;
        private string m_WizardPage_MatrixSettings;
        private string m_WizardPage_MatrixTerrain;
        private string m_WizardPage_MatrixPropagationModel;
        private string m_WizardPage_PropagationContours;
        private string m_WizardPage_CalculationPage;
        private string m_WizardPage_InterferenceMapPage;
        private string m_WizardPage_FinalPage;
        /// <summary>
        /// Folder prefix joined to every title, help and content file name by plain concatenation,
        /// so it must already carry any trailing path separator.
        /// </summary>
        private string m_WizardPage_HelpFileFolders;

        /// <summary>
        /// The single study that every page edits and that Save, SaveStudy and DestroyWizardContent
        /// act on; the constructor refuses null.
        /// </summary>
        private LibPropagation.MacroPropagationStudy m_MacroPropagationStudy;
        /// <summary>
        /// Created by CreateCalculationPage and then used by CreateInterferenceMapPage,
        /// GenerateProposed and the map-page hook; all of them dereference it, so the calculation
        /// page has to be built first.
        /// </summary>
        private InterferenceAnalyzerControl m_InterferenceAnalyzerControl;

        /// <summary>
        /// Radios produced by the latest successful GenerateProposed pass; it stays null until a
        /// pass yields at least one radio.
        /// </summary>
        private List<LibPropagation.SingleRadioPropagation> m_SelectedRadioList;
        public List<LibPropagation.SingleRadioPropagation> SelectedRadioList
        {
            get { return m_SelectedRadioList; }
            // The setter also hands the same list to the calculator control so both stay in step;
            // assigning before CreateCalculationPage has run throws NullReferenceException because
            // the calculator field is still null.
            set
            {
                m_SelectedRadioList = value;
                m_InterferenceCalculatorControl.SelectedRadioList = value;
            }
        }

        /// <summary>
        /// Replaced whenever CreateCalculationPage runs, including when CreateNextPage reaches the
        /// calculation step, so the SelectedRadioList setter always writes to the most recently
        /// built calculator.
        /// </summary>
        private LibRadioControls.Interference.InterferenceCalculatorControl m_InterferenceCalculatorControl;
        /// <summary>
        /// Built by CreateProposedPage; GenerateProposed reads NewProposedRadioProperties from it,
        /// so the proposed page must exist before the calculation page is shown.
        /// </summary>
        private NewProposedRadioGeneratorControl m_ProposedRadioGeneratorControl;
        /// <summary>
        /// Built by CreateFrequenciesPage and handed to the calculator in CreateCalculationPage, so
        /// the frequencies page must be created earlier in the sequence.
        /// </summary>
        private Editors.NewProposedFrequenciesEditor m_NewProposedFrequenciesEditor;

        // Default Settings
        private string m_Country;

        // Wizard Page Creation

        public EasyInterferenceWizardNavigator(LibPropagation.MacroPropagationStudy a_MacroPropagationStudy, CultureInfo a_CultureInfo)
        {
            m_MacroPropagationStudy = a_MacroPropagationStudy;
            // A null study stops construction immediately, since the band copy below and every
            // page builder read from it.
            if (m_MacroPropagationStudy == null)
            {
                throw new Exception("Should nevere be here");
            }

            // The band reference is copied once; editors and matrix descriptors receive this copy,
            // so a later reassignment of the study's Band is not seen by pages built afterwards.
            m_Band = m_MacroPropagationStudy.Band;

            // Runs last so the page names and help folder are set before any page builder can use
            // them.
            this.SetupLocalizedStrings(a_CultureInfo);
        }

        /// <summary>
        /// True until PreInstantiatePages finishes; while set, the before-shown hook and
        /// AcceptChangesFromPreviousPage return at once, so building pages does not trigger radio
        /// generation or analyzer updates.
        /// </summary>
        private bool m_InPageCreationPhase = true;
        /// <summary>
        /// Field initializers run before the constructor body, so this null is overwritten by the
        /// constructor's copy of the study band.
        /// </summary>
        public Band m_Band = null;

        /// <summary>
        /// Read-only HTML page marked as the first page; its title, help and content files all come
        /// from the localized help folder.
        /// </summary>
        private WizardPage CreateOverviewPage()
        {
            WizardPageDescriptor wizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_Overview);
            wizardPageDescriptor.NameNodeImageIndex = 8;
            wizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceOverviewTitleHtm;
            wizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceOverviewHelpHtm;
            wizardPageDescriptor.IsFirstPage = true;

            WizardPage wizardPage = new WizardPage(wizardPageDescriptor);
            
            string fullFileName = this.WizardFullFileName(m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceOverviewContentHtm, true);
            // The content file is loaded into an HTML editor that is locked against editing, so
            // the overview only displays text.
            LibControls.Editors.HTMLEditor hTMLEditor = new LibControls.Editors.HTMLEditor(fullFileName);
            hTMLEditor.IsReadOnly = true;

            wizardPage.WizardContentControl = hTMLEditor;

            return wizardPage;
        }



        /// <summary>
        /// Builds the proposed-radio page and keeps its generator control in a field for
        /// GenerateProposed.
        /// </summary>
        private WizardPage CreateProposedPage()
        {
            WizardPageDescriptor wizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_Proposed);
            wizardPageDescriptor.NameNodeImageIndex = 11;
            wizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceProposedTitleHtm;
            wizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceProposedHelpHtm;
            wizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceProposedDetailedHelpHtm;

            WizardPage wizardPage = new WizardPage(wizardPageDescriptor);

            m_ProposedRadioGeneratorControl = new NewProposedRadioGeneratorControl(m_MacroPropagationStudy);
            // Seeds the generator with the default frequency list for the study's current band.
            m_ProposedRadioGeneratorControl.InitializeDefaultFrequencyList(m_MacroPropagationStudy.Band);
            wizardPage.WizardContentControl = m_ProposedRadioGeneratorControl;

            return wizardPage;
        }


        /// <summary>
        /// Builds the frequencies editor and gives it a fresh SingleRadioPropagation whose radio is
        /// a new BaseRadio on m_Band, so the editor starts from a scratch radio rather than one
        /// taken from the study.
        /// </summary>
        private WizardPage CreateFrequenciesPage()
        {
            WizardPageDescriptor wizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_Frequencies);
            wizardPageDescriptor.NameNodeImageIndex = 12;
            wizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceProposedTitleHtm;
            wizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceProposedHelpHtm;
            wizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceProposedDetailedHelpHtm;

            WizardPage wizardPage = new WizardPage(wizardPageDescriptor);

            m_NewProposedFrequenciesEditor = new Editors.NewProposedFrequenciesEditor();
            LibPropagation.SingleRadioPropagation singleRadioPropagation = new LibPropagation.SingleRadioPropagation();
            singleRadioPropagation.Radio = new LibRadioDatabases.BaseRadio(m_Band);
            m_NewProposedFrequenciesEditor.ActiveSingleRadioPropagation = singleRadioPropagation;

            wizardPage.WizardContentControl = m_NewProposedFrequenciesEditor;

            return wizardPage;
        }

        /// <summary>
        /// Edits the study's default interference settings when they exist; if
        /// DefaultInterferenceSettings is null the editor is still shown, only without an edit
        /// object.
        /// </summary>
        private WizardPage CreatePropagationStudySettingsPage()
        {
            WizardPageDescriptor wizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_InterferenceSettings);
            wizardPageDescriptor.NameNodeImageIndex = 13;
            wizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceSettingsTitleHtm;
            wizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceSettingsHelpHtm;
            wizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceSettingsDetailedHelpHtm;

            WizardPage wizardPage = new WizardPage(wizardPageDescriptor);

            InterferenceSettingsEditor settingsEditor = new InterferenceSettingsEditor();
            settingsEditor.m_Band = m_Band;
            LibPropagation.IInterferenceSettings interferenceSettings = m_MacroPropagationStudy.PropagationStudyDefaults.DefaultInterferenceSettings;
            if (interferenceSettings != null)
            {
                settingsEditor.EditObject = interferenceSettings;
            }

            wizardPage.WizardContentControl = settingsEditor;

            return wizardPage;
        }


        /// <summary>
        /// First of four pages sharing the untranslated group name "Interference Matrix"; this
        /// page, the settings page and the propagation-model page all work on
        /// DefaultFSMatrixDescriptor_ReceivingIX.
        /// </summary>
        private WizardPage CreatePropagationMatrixAreaExtent()
        {
            WizardPageDescriptor wizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_MatrixAreaExtent);
            wizardPageDescriptor.GroupName = "Interference Matrix";
            wizardPageDescriptor.NameNodeImageIndex = 1;
            wizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceMatrixAreaExtentTitleHtm;
            wizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceMatrixAreaExtentHelpHtm;
            wizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceMatrixAreaExtentDetailedHelpHtm;

            WizardPage wizardPage = new WizardPage(wizardPageDescriptor);

            AreaExtentEditor areaExtentEditor = new AreaExtentEditor();
            areaExtentEditor.m_Band = m_Band;
            LibPropagation.PropagationMatrixDescriptor propagationMatrixDescriptor = m_MacroPropagationStudy.PropagationStudyDefaults.DefaultFSMatrixDescriptor_ReceivingIX;
            if (propagationMatrixDescriptor != null)
            {
                // Writes m_Band into the shared descriptor before binding so descriptor and editor
                // agree on the band; the settings and propagation-model pages repeat the same
                // write.
                propagationMatrixDescriptor.m_Band = m_Band;
                // Binds through the parent descriptor plus the member name instead of passing the
                // member value itself.
                areaExtentEditor.IntroduceThroughParentObject(propagationMatrixDescriptor, "AreaExtent");
            }

            wizardPage.WizardContentControl = areaExtentEditor;

            return wizardPage;
        }



        /// <summary>
        /// Binds the editor to the descriptor's PropagationMatrixSettings object, the same
        /// descriptor instance the area-extent page works on.
        /// </summary>
        private WizardPage CreatePropagationMatrixSettings()
        {
            WizardPageDescriptor wizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_MatrixSettings);
            wizardPageDescriptor.GroupName = "Interference Matrix";
            wizardPageDescriptor.NameNodeImageIndex = 1;
            wizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceMatrixSettingsTitleHtm;
            wizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceMatrixSettingsHelpHtm;
            wizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceMatrixSettingsHelpHtm;

            WizardPage wizardPage = new WizardPage(wizardPageDescriptor);

            MatrixSettingsEditor matrixSettingsEditor = new MatrixSettingsEditor();
            matrixSettingsEditor.m_Band = m_Band;
            LibPropagation.PropagationMatrixDescriptor propagationMatrixDescriptor = m_MacroPropagationStudy.PropagationStudyDefaults.DefaultFSMatrixDescriptor_ReceivingIX;
            if (propagationMatrixDescriptor != null)
            {
                propagationMatrixDescriptor.m_Band = m_Band;
                matrixSettingsEditor.EditObject = propagationMatrixDescriptor.PropagationMatrixSettings;
            }

            wizardPage.WizardContentControl = matrixSettingsEditor;

            return wizardPage;
        }

        /// <summary>
        /// Takes its descriptor from DefaultMatrixDescriptions rather than the receiving descriptor
        /// and binds its PropagationTerrainDescriptor member; when GetFirtsObject yields null the
        /// editor is shown unbound.
        /// </summary>
        private WizardPage CreatePropagationMatrixTerrain()
        {
            WizardPageDescriptor wizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_MatrixTerrain);
            wizardPageDescriptor.GroupName = "Interference Matrix";
            wizardPageDescriptor.NameNodeImageIndex = 1;
            wizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceMatrixTerrainTitleHtm;
            wizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceMatrixTerrainHelpHtm;
            wizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceMatrixTerrainDetailedHelpHtm;

            WizardPage wizardPage = new WizardPage(wizardPageDescriptor);

            MatrixTerrainSettingsEditor matrixTerrainSettingsEditor = new MatrixTerrainSettingsEditor();
            matrixTerrainSettingsEditor.m_Band = m_Band;
            LibPropagation.PropagationMatrixDescriptor propagationMatrixDescriptor = m_MacroPropagationStudy.PropagationStudyDefaults.DefaultMatrixDescriptions.GetFirtsObject();
            if (propagationMatrixDescriptor != null)
            {
                matrixTerrainSettingsEditor.IntroduceThroughParentObject(propagationMatrixDescriptor, "PropagationTerrainDescriptor");
            }

            wizardPage.WizardContentControl = matrixTerrainSettingsEditor;

            return wizardPage;
        }

        /// <summary>
        /// Edits the PropagationModelProperties member of the receiving descriptor shared with the
        /// area-extent and settings pages.
        /// </summary>
        private WizardPage CreatePropagationMatrixPropagationModel()
        {
            WizardPageDescriptor wizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_MatrixPropagationModel);
            wizardPageDescriptor.GroupName = "Interference Matrix";
            wizardPageDescriptor.NameNodeImageIndex = 1;
            wizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceMatrixPropagationModelIxReceivedTitleHtm;
            wizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceMatrixPropagationModelIxReceivedHelpHtm;
            wizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceMatrixPropagationModelIxReceivedDetailedHelpHtm;

            WizardPage wizardPage = new WizardPage(wizardPageDescriptor);

            LibRadioControls.Editors.PropagationPropertiesEditor propagationModelProperties = new LibRadioControls.Editors.PropagationPropertiesEditor();
            propagationModelProperties.m_Band = m_Band;
            LibPropagation.PropagationMatrixDescriptor propagationMatrixDescriptor = m_MacroPropagationStudy.PropagationStudyDefaults.DefaultFSMatrixDescriptor_ReceivingIX;
            if (propagationMatrixDescriptor != null)
            {
                propagationMatrixDescriptor.m_Band = m_Band;
                propagationModelProperties.IntroduceThroughParentObject(propagationMatrixDescriptor, "PropagationModelProperties");
            }

            wizardPage.WizardContentControl = propagationModelProperties;

            return wizardPage;
        }

        /// <summary>
        /// The contour designer receives m_Band and is then set up against the whole study rather
        /// than one descriptor.
        /// </summary>
        private WizardPage CreatePropagationContours()
        {
            WizardPageDescriptor wizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_PropagationContours);
            wizardPageDescriptor.NameNodeImageIndex = 2;
            wizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceContoursTitleHtm;
            wizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceContoursHelpHtm;
            wizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceContoursDetailedHelpHtm;
            WizardPage wizardPage = new WizardPage(wizardPageDescriptor);

            PropagationContourDesigner contourDesigner = new PropagationContourDesigner();
            contourDesigner.m_Band = m_Band;
            contourDesigner.Setup(m_MacroPropagationStudy, true);

            wizardPage.WizardContentControl = contourDesigner;

            return wizardPage;
        }


        /// <summary>
        /// Creates a new analyzer and calculator and stores both in fields, replacing any earlier
        /// pair; the calculator is wired to the study, the current radio list, that analyzer, the
        /// frequencies editor and the host wizard control.
        /// </summary>
        private WizardPage CreateCalculationPage()
        {
            WizardPageDescriptor wizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_CalculationPage);
            wizardPageDescriptor.NameNodeImageIndex = 12;
            wizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceCalculationPageTitleHtm;
            wizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceCalculationPageHelpHtm;
            wizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceCalculationPageDetailedHelpHtm;

            WizardPage wizardPage = new WizardPage(wizardPageDescriptor);

            // Create Studies and Analysis

            m_InterferenceAnalyzerControl = new InterferenceAnalyzerControl(m_MacroPropagationStudy);

            m_InterferenceCalculatorControl = new LibRadioControls.Interference.InterferenceCalculatorControl();
            m_InterferenceCalculatorControl.IsPageOfEasyInterface = true;
            m_InterferenceCalculatorControl.MacroPropagationStudy = m_MacroPropagationStudy;
            // During PreInstantiatePages nothing has assigned m_SelectedRadioList yet, so the
            // calculator starts with null; GenerateProposed later fills it through the
            // SelectedRadioList setter.
            m_InterferenceCalculatorControl.SelectedRadioList = m_SelectedRadioList;
            m_InterferenceCalculatorControl.InterferenceAnalyzerControl = m_InterferenceAnalyzerControl;
            // Requires CreateFrequenciesPage to have run; otherwise the calculator receives a null
            // editor.
            m_InterferenceCalculatorControl.NewProposedFrequenciesEditor = m_NewProposedFrequenciesEditor;
            m_InterferenceCalculatorControl.WizardControl = this.WizardControl;

            wizardPage.WizardContentControl = m_InterferenceCalculatorControl;

            return wizardPage;

        }

        /// <summary>
        /// Shows the analyzer created by CreateCalculationPage, so building this page before the
        /// calculation page throws NullReferenceException.
        /// </summary>
        private WizardPage CreateInterferenceMapPage()
        {
            WizardPageDescriptor wizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_InterferenceMapPage);
            wizardPageDescriptor.NameNodeImageIndex = 4;
            wizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceIxMapTitleHtm;
            wizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceIxMapHelpHtm;
            wizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceIxMapDetailedHelpHtm;

            WizardPage wizardPage = new WizardPage(wizardPageDescriptor);

            // Re-points the shared analyzer at the study held by the navigator.
            m_InterferenceAnalyzerControl.MacroPropagationStudy = m_MacroPropagationStudy;
            m_InterferenceCalculatorControl.WizardControl = this.WizardControl;

            wizardPage.WizardContentControl = m_InterferenceAnalyzerControl;

            return wizardPage;
        }

        /// <summary>
        /// Marked as the last page; hands the study and host wizard control to a FinalWizardPage.
        /// </summary>
        private WizardPage CreateFinalPage()
        {
            WizardPageDescriptor wizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_FinalPage);
            wizardPageDescriptor.NameNodeImageIndex = 10;
            wizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceFinalPageTitleHtm;
            wizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceFinalPageHelpHtm;
            wizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardPageEasyInterferenceFinalPageDetailedHelpHtm;
            wizardPageDescriptor.IsLastPage = true;

            WizardPage wizardPage = new WizardPage(wizardPageDescriptor);

            FinalWizardPage finalPage = new FinalWizardPage();
            finalPage.MacroPropagationStudy = m_MacroPropagationStudy;
            finalPage.WizardControl = this.WizardControl;

            wizardPage.WizardContentControl = finalPage;

            return wizardPage;
        }


        #region WizardPage Interface

        /// <summary>
        /// Falls back to a new non-advanced interference study when none is held, then lets the
        /// base class carry on with initialization.
        /// </summary>
        public override void InitializeWizard()
        {
            if (m_MacroPropagationStudy == null)
            {
                m_MacroPropagationStudy = new LibPropagation.MacroPropagationStudy(LibPropagation.PropagationStudyTypeEnum.Interference);
                m_MacroPropagationStudy.IsStudyAdvanced = false;
            }

            base.InitializeWizard();
        }

        /// <summary>
        /// Builds a separate overview page instance for m_FirstPage; CreateNextPage returns
        /// FirstPage while no page is current.
        /// </summary>
        public override void InstantiateFirstPage()
        {
            m_FirstPage = this.CreateOverviewPage();
        }

        private void InitialzieCompositeMapPageBeforeShown(UserControl a_UserControl, WizardPage a_WizardPage)
        {
            CompositeMapControl compositeMapControl = a_UserControl as CompositeMapControl;
            if (compositeMapControl == null)
            {
                return;
            }

            compositeMapControl.SetupCompositeMap();

        }


        private void InitialziePropagationCalculationsPageBeforeShown(UserControl a_UserControl, WizardPage a_WizardPage)
        {
            RadioBrowserAndCalculator radioBrowserAndCalculator = a_UserControl as RadioBrowserAndCalculator;
            if (radioBrowserAndCalculator == null)
            {
                return;
            }

            radioBrowserAndCalculator.IntroduceDataFromStudy();

        }

        #region PreInstantiatePages and all these pages

        /// <summary>
        /// Builds all twelve pages in display order and adds each to the base collection. The order
        /// matters: the calculation page needs the frequencies editor built two steps before it,
        /// and the map page needs the analyzer the calculation page has just created.
        /// </summary>
        public override bool PreInstantiatePages()
        {
            m_InPageCreationPhase = true;

            this.SetWizardPageToCollection(this.CreateOverviewPage());
            this.SetWizardPageToCollection(this.CreateProposedPage());
            this.SetWizardPageToCollection(this.CreateFrequenciesPage());
            this.SetWizardPageToCollection(this.CreatePropagationStudySettingsPage());
            this.SetWizardPageToCollection(this.CreatePropagationMatrixAreaExtent());
            this.SetWizardPageToCollection(this.CreatePropagationMatrixSettings());
            this.SetWizardPageToCollection(this.CreatePropagationMatrixTerrain());
            this.SetWizardPageToCollection(this.CreatePropagationMatrixPropagationModel());
            this.SetWizardPageToCollection(this.CreatePropagationContours());
            this.SetWizardPageToCollection(this.CreateCalculationPage());
            this.SetWizardPageToCollection(this.CreateInterferenceMapPage());
            this.SetWizardPageToCollection(this.CreateFinalPage());

            // Cleared only after every page exists, which arms the before-shown hook; an exception
            // in any page builder leaves the flag set and the hook inert.
            m_InPageCreationPhase = false;

            return true;
        }

        #endregion

        /// <summary>
        /// Wizard-level title file, built from the localized help folder in the same way as the
        /// page files.
        /// </summary>
        public override string WizardTitleHTMLFileName
        {
            get
            {
                return m_WizardPage_HelpFileFolders + Wizards_WebPageAddr.WizardEasyInterferenceTitleHtm;
            }
        }


        /// <summary>
        /// Reports false whatever page is current.
        /// </summary>
        public override bool IsFinalPage
        {
            get
            {
                return false;
            }
        }


        #region Important methods

        /// <summary>
        /// Returns a newly built page for the step after CurrentPageName. Example: for a matrix
        /// study that also has contours, Overview leads to AreaExtent, then MatrixSettings,
        /// MatrixTerrain, MatrixPropagationModel, PropagationContours and the calculation page; a
        /// contour-only study jumps from Overview straight to PropagationContours. Any other
        /// current page, or a study with neither matrices nor contours at Overview, gives null.
        /// </summary>
        public override WizardPage CreateNextPage()
        {
            // With no current page, navigation starts from the page stored by
            // InstantiateFirstPage.
            if (string.IsNullOrEmpty(this.CurrentPageName) == true)
            {
                return this.FirstPage;
            }

            WizardPage nextWizardPage = null;

            // Matrices take precedence: a study with both matrices and contours goes through the
            // matrix pages before reaching contours.
            if (this.CurrentPageName == m_WizardPage_Overview)
            {
                if (m_MacroPropagationStudy.IsStudyWithMatrices == true)
                {
                    nextWizardPage = this.CreatePropagationMatrixAreaExtent();
                }
                else if (m_MacroPropagationStudy.IsStudyWithContours == true)
                {
                    nextWizardPage = this.CreatePropagationContours();
                }
            }
            else if (this.CurrentPageName == m_WizardPage_MatrixAreaExtent)
            {
                 nextWizardPage = this.CreatePropagationMatrixSettings();
            }
            else if (this.CurrentPageName == m_WizardPage_MatrixSettings)
            { 
                 nextWizardPage = this.CreatePropagationMatrixTerrain();
            }
            else if (this.CurrentPageName == m_WizardPage_MatrixTerrain)
            {
                nextWizardPage = this.CreatePropagationMatrixPropagationModel();
            }
            else if (this.CurrentPageName == m_WizardPage_MatrixPropagationModel)
            {
                // A matrix-only study stops after the propagation-model page, because null is
                // returned when contours are off.
                if (m_MacroPropagationStudy.IsStudyWithContours == true)
                {
                    nextWizardPage = this.CreatePropagationContours();
                }
            }
            else if (this.CurrentPageName == m_WizardPage_PropagationContours)
            {
                // Reaching the calculation step rebuilds the analyzer and calculator, replacing
                // the fields that GenerateProposed and the map page then use.
                nextWizardPage = this.CreateCalculationPage();
            }

            return nextWizardPage;
        }

        public override void AcceptChangesFromPreviousPage()
        {
            if (m_InPageCreationPhase == true)
            {
                return;
            }

            UserControl userControl = this.PreviousPageControl;
            WizardPage wizardPage = this.PreviousPage;

            if (userControl == null)
            {
                return;
            }

            if (wizardPage == null)
            {
                return;
            }
        }

        /// <summary>
        /// Turns the proposed-radio settings into radios in the analyzed study. Nothing happens
        /// unless the properties exist and carry at least one frequency; an empty FrequencyList,
        /// for example, leaves both the study and SelectedRadioList untouched. Returned radios are
        /// converted to SingleRadioPropagation entries and assigned through SelectedRadioList,
        /// which also updates the calculator.
        /// </summary>
        private void GenerateProposed()
        {
            LibPropagation.ProposedRadioProperties proposedRadioProperties = m_ProposedRadioGeneratorControl.NewProposedRadioProperties;

            if (proposedRadioProperties != null)
            {
                if (proposedRadioProperties.FrequencyList != null)
                {
                    if (proposedRadioProperties.FrequencyList.Count > 0)
                    {
                        // The radios of the earlier pass go first, so regenerating replaces them.
                        m_MacroPropagationStudy.PropagationStudy_Analyzed.RemoveRadios(m_SelectedRadioList, LibPropagation.GridListStateEnum.Selected);
                        // Generation goes through the analyzer, so CreateCalculationPage must have
                        // run before this is reached.
                        List<LibRadioEngineering.Interfaces.IRadio> radios = m_InterferenceAnalyzerControl.GenerateNewRadios(proposedRadioProperties);
                        if (radios != null)
                        {
                            // A null or empty result leaves SelectedRadioList as it was.
                            if (radios.Count > 0)
                            {
                                this.SelectedRadioList = m_MacroPropagationStudy.PropagationStudy_Analyzed.ConvertToSingleRadioPropagationList(radios);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Hook run before a page is displayed. It does nothing while pages are being created, or
        /// when the current control or page is missing. Showing the calculation page regenerates
        /// proposed radios every time, so coming back to it after editing the proposed page
        /// replaces the previous set; showing the map page refreshes the analyzer with the
        /// calculation results.
        /// </summary>
        public override void InitializeCurrentWizradControlBeforeShown()
        {
            if (m_InPageCreationPhase == true)
            {
                return;
            }

            UserControl userControl = this.CurrentPageControl;
            WizardPage wizardPage = this.CurrentPage;

            if (userControl == null)
            {
                return;
            }

            if (wizardPage == null)
            {
                return;
            }

            // Matching is by localized name, so this test must use the same field the calculation
            // page was built with.
            if (wizardPage.Name == m_WizardPage_CalculationPage)
            {
                this.GenerateProposed();
            }

            if (wizardPage.Name == m_WizardPage_InterferenceMapPage)
            {
                m_InterferenceAnalyzerControl.UpdateAfterCalculationsAreDone();
            }

        }


        /// <summary>
        /// Hands cleanup to the study held since construction.
        /// </summary>
        public override void DestroyWizardContent()
        {
            m_MacroPropagationStudy.Destroy();
        }


        private IRadio CreateNewDefaultRadio()
        {
            return m_MacroPropagationStudy.PropagationStudyDefaults.CreateNewDefaultRadio();
        }


        /// <summary>
        /// Persists the study through its own Save method.
        /// </summary>
        public override void Save()
        {
            m_MacroPropagationStudy.Save();
        }

        /// <summary>
        /// Only the exact, case-sensitive title "SaveObjectToClipboard" copies the study to the
        /// clipboard; any other string, for instance "saveobjecttoclipboard", is used as the saved
        /// study's title.
        /// </summary>
        public override void SaveStudy(string a_StudyTilte)
        {
            if (string.Equals(a_StudyTilte, "SaveObjectToClipboard") == true)
            {
                m_MacroPropagationStudy.SaveToClipboard();
            }
            else
            {
                m_MacroPropagationStudy.SaveStudy(a_StudyTilte);
            }
        }

        #endregion

        #endregion

        #region Wizard Language Pages

        /// <summary>
        /// Picks Portuguese (Brazil) resources when the culture name is "pt-BR" and English for
        /// every other culture, for example "en-GB" or "pt-PT". Both branches fill the same fields,
        /// and the Frequencies page name is the same literal in both. A null culture throws
        /// NullReferenceException when Name is read.
        /// </summary>
        private void SetupLocalizedStrings(CultureInfo a_CultureInfo)
        {

            string language = a_CultureInfo.Name;

            // The comparison ignores case under the current culture's rules, so "PT-br" also
            // selects Portuguese.
            if (String.Equals(language, "pt-BR",
                StringComparison.CurrentCultureIgnoreCase) == true)
            {
                #region Set Pt Language

                m_WizardPage_Overview = Wizards_ptBR.Overview;
                m_WizardPage_Proposed = Wizards_ptBR.Proposed;
                m_WizardPage_Frequencies = "Frequencies";
                m_WizardPage_InterferenceSettings = Wizards_ptBR.InterferenceSettings;
                m_WizardPage_MatrixAreaExtent = Wizards_ptBR.MatrixAreaExtent;
                m_WizardPage_MatrixSettings = Wizards_ptBR.MatrixSettings;
                m_WizardPage_MatrixTerrain = Wizards_ptBR.MatrixTerrain;
                m_WizardPage_MatrixPropagationModel = Wizards_ptBR.MatrixPropagationModel;
                m_WizardPage_PropagationContours = Wizards_ptBR.PropagationContours;
                m_WizardPage_CalculationPage = Wizards_ptBR.CalculationPage;
                m_WizardPage_InterferenceMapPage = Wizards_ptBR.InterferenceMapPage;
                m_WizardPage_FinalPage = Wizards_ptBR.FinalPage;
                // The Portuguese help folder comes from HelpFileFolders and the English one below
                // from Help; both end up in m_WizardPage_HelpFileFolders and prefix every help and
                // content file name.
                m_WizardPage_HelpFileFolders = Wizards_ptBR.HelpFileFolders;
                #endregion
            }
            else
            {
                #region Set En Language 

                m_WizardPage_Overview = Wizards_enUS.Overview;
                m_WizardPage_Proposed = Wizards_enUS.Proposed;
                m_WizardPage_Frequencies = "Frequencies";
                m_WizardPage_InterferenceSettings = Wizards_enUS.InterferenceSettings;
                m_WizardPage_MatrixAreaExtent = Wizards_enUS.MatrixAreaExtent;
                m_WizardPage_MatrixSettings = Wizards_enUS.MatrixSettings;
                m_WizardPage_MatrixTerrain = Wizards_enUS.MatrixTerrain;
                m_WizardPage_MatrixPropagationModel = Wizards_enUS.MatrixPropagationModel;
                m_WizardPage_PropagationContours = Wizards_enUS.PropagationContours;
                m_WizardPage_CalculationPage = Wizards_enUS.CalculationPage;
                m_WizardPage_InterferenceMapPage = Wizards_enUS.InterferenceMapPage;
                m_WizardPage_FinalPage = Wizards_enUS.FinalPage;
                m_WizardPage_HelpFileFolders = Wizards_enUS.Help;
                #endregion
            }
        }


        #endregion

    }


}
