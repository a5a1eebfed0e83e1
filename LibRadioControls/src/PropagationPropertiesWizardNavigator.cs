/*
 * Builds and sequences the pages of a wizard that edits the propagation settings of a macro
 * propagation study. The constructor picks localized page names and a help folder from the
 * culture. Those names are page titles and also the keys that CreateNextPage compares with
 * CurrentPageName to choose the next page. Each Create method builds a descriptor whose help HTML
 * paths are the help folder plus a file name, wraps it in a WizardPage, and attaches an editor
 * bound to part of the study's defaults. Save and teardown are passed straight to the study.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using LibControls;
using LibControls.Editors;
using LibPropagation;
using LibRadioEngineering.Interfaces;
using control = LibControls;
using LibRadioControls.Wizards;

namespace LibRadioControls
{
    public class PropagationPropertiesWizardNavigator : WizardNavigator
    {
        /// <summary>
        /// Localized page names filled by SetupLocalizedStrings. CreateNextPage tells pages apart
        /// only by comparing these strings with CurrentPageName, so each must differ from the
        /// others.
        /// </summary>
        private string m_WizardPage_Overview;
        private string m_WizardPage_MatrixAreaExtent;
        private string m_WizardPage_MatrPropagationProperties;
        private string m_WizardPage_MatrixTerrain;
        private string m_WizardPage_MatrixPropagationModel;
        private string m_WizardPage_PropagationContours;
        /// <summary>
        /// Folder prefix joined onto every help, title and content HTML file name. pt-BR takes
        /// HelpFileFolders; every other culture takes Help.
        /// </summary>
        private string m_WizardPage_HelpFileFolders;

        /// <summary>
        /// Study whose defaults back every editor page. InitializeWizard throws when it is null,
        /// and Save and DestroyWizardContent forward to it.
        /// </summary>
        private MacroPropagationStudy m_MacroPropagationStudy;
        private InterferenceAnalyzerControl m_InterferenceAnalyzerControl;

        private List<SingleRadioPropagation> m_SelectedRadioList;        
        public List<SingleRadioPropagation> SelectedRadioList
        {
            get { return m_SelectedRadioList; }
            set { m_SelectedRadioList = value; }
        }

        private CompositeMapControl m_CompositeMapControl;

        /// <summary>
        /// The culture must be non-null because SetupLocalizedStrings reads its Name. The names are
        /// set here, before any page exists, because every page builder and CreateNextPage depend
        /// on them.
        /// </summary>
        public PropagationPropertiesWizardNavigator(MacroPropagationStudy a_MacroPropagationStudy, CompositeMapControl a_CompositeMapControl, CultureInfo a_CultureInfo)
        {
            m_MacroPropagationStudy = a_MacroPropagationStudy;
            m_CompositeMapControl = a_CompositeMapControl;
            SetupLocalizedStrings(a_CultureInfo);
        }

        /// <summary>
        /// The overview is flagged IsFirstPage, has no group, and shows HTML read-only. Its title
        /// and help names stay folder-relative strings, while its content path is first passed
        /// through base.WizardFullFileName.
        /// </summary>
        private WizardPage CreateOverviewPage()
        {
            WizardPageDescriptor l_WizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_Overview);
            l_WizardPageDescriptor.NameNodeImageIndex = 8;
            l_WizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPagePropagationPropertiesOverviewTitleHtm;
            l_WizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPagePropagationPropertiesOverviewHelpHtm;
            l_WizardPageDescriptor.IsFirstPage = true;
            WizardPage l_WizardPage = new WizardPage(l_WizardPageDescriptor);

            string l_FileName = base.WizardFullFileName(m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPagePropagationPropertiesOverviewContentHtm, true);

            HTMLEditor l_GridTree = new HTMLEditor(l_FileName);
            l_GridTree.IsReadOnly = true;
            l_WizardPage.WizardContentControl = l_GridTree;


            return l_WizardPage;
        }

        /// <summary>
        /// Area extent page in the Interference Matrix group. The editor is bound through the
        /// parent descriptor and the member name "AreaExtent" rather than being handed the member's
        /// value.
        /// </summary>
        private WizardPage CreatePropagationMatrixAreaExtent()
        {
            WizardPageDescriptor a_WizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_MatrixAreaExtent);
            a_WizardPageDescriptor.GroupName = "Interference Matrix";
            a_WizardPageDescriptor.NameNodeImageIndex = 1;
            a_WizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPagePropagationPropertiesMatrixAreaExtentTitleHtm;
            a_WizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPagePropagationPropertiesMatrixAreaExtentHelpHtm;
            a_WizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPagePropagationPropertiesMatrixAreaExtentDetailedHelpHtm;
 
            WizardPage l_WizardPage = new WizardPage(a_WizardPageDescriptor);

            AreaExtentEditor l_AreaExtentEditor = new AreaExtentEditor();

            PropagationMatrixDescriptor l_PropagationMatrixDescriptor =
                m_MacroPropagationStudy.PropagationStudyDefaults.DefaultFSMatrixDescriptor_ReceivingIX;
            // With no default receiving descriptor, the page is still returned, holding an unbound
            // editor instead of failing.
            if (l_PropagationMatrixDescriptor != null)
            {
                l_AreaExtentEditor.IntroduceThroughParentObject(l_PropagationMatrixDescriptor, "AreaExtent");
            }

            l_WizardPage.WizardContentControl = l_AreaExtentEditor;

            return l_WizardPage;
        }

        /// <summary>
        /// The settings page stored under m_WizardPage_MatrPropagationProperties takes its name
        /// from the MatrixSettings resource. Help and detailed help both use the MatrixSettingsHelp
        /// file. Unlike the other matrix pages, the editor is given the PropagationMatrixSettings
        /// object directly through EditObject.
        /// </summary>
        private WizardPage CreatePropagationMatrixResolution()
        {
            WizardPageDescriptor a_WizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_MatrPropagationProperties);
            a_WizardPageDescriptor.GroupName = "Interference Matrix";
            a_WizardPageDescriptor.NameNodeImageIndex = 1;
            a_WizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPagePropagationPropertiesMatrixSettingsTitleHtm;
            a_WizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPagePropagationPropertiesMatrixSettingsHelpHtm;
            a_WizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPagePropagationPropertiesMatrixSettingsHelpHtm;
            WizardPage l_WizardPage = new WizardPage(a_WizardPageDescriptor);

            MatrixSettingsEditor l_MatrixSettingsEditor = new MatrixSettingsEditor();
            PropagationMatrixDescriptor l_PropagationMatrixDescriptor = m_MacroPropagationStudy.PropagationStudyDefaults.DefaultFSMatrixDescriptor_ReceivingIX;
            if (l_PropagationMatrixDescriptor != null)
            {
                l_MatrixSettingsEditor.EditObject = l_PropagationMatrixDescriptor.PropagationMatrixSettings;
            }

            l_WizardPage.WizardContentControl = l_MatrixSettingsEditor;

            return l_WizardPage;
        }

        /// <summary>
        /// Terrain page, bound to the member "PropagationTerrainDescriptor". It reads its
        /// descriptor from DefaultMatrixDescriptions.GetFirtsObject(), not from the
        /// DefaultFSMatrixDescriptor_ReceivingIX default that the other matrix pages use.
        /// </summary>
        private WizardPage CreatePropagationMatrixTerrain()
        {
            WizardPageDescriptor a_WizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_MatrixTerrain);
            a_WizardPageDescriptor.GroupName = "Interference Matrix";
            a_WizardPageDescriptor.NameNodeImageIndex = 1;
            a_WizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPagePropagationPropertiesMatrixTerrainTitleHtm;
            a_WizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPagePropagationPropertiesMatrixTerrainHelpHtm;
            a_WizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPagePropagationPropertiesMatrixTerrainDetailedHelpHtm;

            WizardPage l_WizardPage = new WizardPage(a_WizardPageDescriptor);
            
            MatrixTerrainSettingsEditor l_MatrixTerrainSettingsEditor = new MatrixTerrainSettingsEditor();

            PropagationMatrixDescriptor l_PropagationMatrixDescriptor =
                m_MacroPropagationStudy.PropagationStudyDefaults.DefaultMatrixDescriptions.GetFirtsObject();
            if (l_PropagationMatrixDescriptor != null)
            {
                l_MatrixTerrainSettingsEditor.IntroduceThroughParentObject(l_PropagationMatrixDescriptor, "PropagationTerrainDescriptor");
            }

            l_WizardPage.WizardContentControl = l_MatrixTerrainSettingsEditor;

            return l_WizardPage;
        }

        /// <summary>
        /// Propagation model page, bound to the member "PropagationModelProperties" of the
        /// receiving descriptor. Its HTML files are the IxReceived variants.
        /// </summary>
        private WizardPage CreatePropagationMatrixPropagationModel()
        {
            WizardPageDescriptor a_WizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_MatrixPropagationModel);
            a_WizardPageDescriptor.GroupName = "Interference Matrix";
            a_WizardPageDescriptor.NameNodeImageIndex = 1;
            a_WizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPagePropagationPropertiesMatrixPropagationModelIxReceivedTitleHtm;
            a_WizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPagePropagationPropertiesMatrixPropagationModelIxReceivedHelpHtm;
            a_WizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPagePropagationPropertiesMatrixPropagationModelIxReceivedDetailedHelpHtm;
            
            WizardPage l_WizardPage = new WizardPage(a_WizardPageDescriptor);

            LibRadioControls.Editors.PropagationPropertiesEditor l_PropagationPropertiesEditor =
                new LibRadioControls.Editors.PropagationPropertiesEditor();

            PropagationMatrixDescriptor l_PropagationMatrixDescriptor =
                m_MacroPropagationStudy.PropagationStudyDefaults.DefaultFSMatrixDescriptor_ReceivingIX;
            if (l_PropagationMatrixDescriptor != null)
            {
                l_PropagationPropertiesEditor.IntroduceThroughParentObject(l_PropagationMatrixDescriptor, "PropagationModelProperties");
            }

            l_WizardPage.WizardContentControl = l_PropagationPropertiesEditor;

            return l_WizardPage;
        }

        /// <summary>
        /// The contours page is outside the Interference Matrix group and uses image index 2. Its
        /// designer receives the whole study in Setup instead of a single descriptor.
        /// </summary>
        private WizardPage CreatePropagationContours()
        {
            WizardPageDescriptor a_WizardPageDescriptor = new WizardPageDescriptor(m_WizardPage_PropagationContours);
            a_WizardPageDescriptor.NameNodeImageIndex = 2;
            a_WizardPageDescriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPagePropagationPropertiesContoursTitleHtm;
            a_WizardPageDescriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPagePropagationPropertiesContoursHelpHtm;
            a_WizardPageDescriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPagePropagationPropertiesContoursDetailedHelpHtm;
            WizardPage l_WizardPage = new WizardPage(a_WizardPageDescriptor);

            PropagationContourDesigner l_PropagationContourDesigner = new PropagationContourDesigner();
            l_PropagationContourDesigner.Setup(m_MacroPropagationStudy,true);

            l_WizardPage.WizardContentControl = l_PropagationContourDesigner;

            return l_WizardPage;
        }

        private void InitialzieCompositeMapPageBeforeShown(UserControl a_UserControl, WizardPage a_WizardPage)
        {
            CompositeMapControl l_CompositeMapControl = a_UserControl as CompositeMapControl;
            if (l_CompositeMapControl == null)
            {
                return;
            }

            l_CompositeMapControl.SetupCompositeMap();
        }

        private void InitialziePropagationCalculationsPageBeforeShown(UserControl a_UserControl, WizardPage a_WizardPage)
        {
            RadioBrowserAndCalculator l_RadioBrowserAndCalculator = a_UserControl as RadioBrowserAndCalculator;
            if (l_RadioBrowserAndCalculator == null)
            {
                return;
            }

            l_RadioBrowserAndCalculator.IntroduceDataFromStudy();
        }

        /// <summary>
        /// The guard runs before base initialization, so no page is ever built against a null
        /// study.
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
        /// Fills the base field that FirstPage exposes, which CreateNextPage returns before any
        /// page is current.
        /// </summary>
        public override void InstantiateFirstPage()
        {
            m_FirstPage = CreateOverviewPage();
        }

        /// <summary>
        /// Registers all six pages with the base collection in wizard order, whatever the study's
        /// matrix and contour flags. Each Create call makes a new page and editor, so these
        /// instances are separate from the ones CreateNextPage returns. Always reports success.
        /// </summary>
        public override bool PreInstantiatePages()
        {
            base.SetWizardPageToCollection(this.CreateOverviewPage());
            base.SetWizardPageToCollection(this.CreatePropagationMatrixAreaExtent());
            base.SetWizardPageToCollection(this.CreatePropagationMatrixResolution());
            base.SetWizardPageToCollection(this.CreatePropagationMatrixTerrain());
            base.SetWizardPageToCollection(this.CreatePropagationMatrixPropagationModel());
            base.SetWizardPageToCollection(this.CreatePropagationContours());
            return true;
        }

        /// <summary>
        /// Wizard-level title file under the same localized help folder as the pages.
        /// </summary>
        public override string WizardTitleHTMLFileName
        {
            get { return m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPropagationPropertiesTitleHtm; }
        }

        /// <summary>
        /// Always false, so no page of this wizard is ever reported as the final page.
        /// </summary>
        public override bool IsFinalPage
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Chooses the next page by matching the current page's localized name. A study with
        /// matrices and contours runs Overview, AreaExtent, Settings, Terrain, Model, Contours,
        /// then null. A study with only contours goes from Overview to Contours. A study with
        /// neither gets null after Overview.
        /// </summary>
        public override WizardPage CreateNextPage()
        {
            // A null or empty current name means nothing is shown yet, so the prebuilt first page
            // is returned instead of a new one.
            if (string.IsNullOrEmpty(this.CurrentPageName))
            {
               return this.FirstPage;
            }

            WizardPage l_NewWizardPage = null;
            if (this.CurrentPageName == m_WizardPage_Overview)
            {
                // Matrices take precedence. A study with both flags reaches contours only after
                // the model page.
                if (m_MacroPropagationStudy.IsStudyWithMatrices)
                {
                    l_NewWizardPage = CreatePropagationMatrixAreaExtent();
                }
                else if (m_MacroPropagationStudy.IsStudyWithContours)
                {
                    l_NewWizardPage = CreatePropagationContours();
                }
            }

            else if (this.CurrentPageName == m_WizardPage_MatrixAreaExtent)
            {
                l_NewWizardPage = this.CreatePropagationMatrixResolution();
            }

            else if (this.CurrentPageName == m_WizardPage_MatrPropagationProperties)
            {
                l_NewWizardPage = this.CreatePropagationMatrixTerrain();
            }

            else if (this.CurrentPageName == m_WizardPage_MatrixTerrain)
            {
                l_NewWizardPage = this.CreatePropagationMatrixPropagationModel();
            }

            else if (this.CurrentPageName == m_WizardPage_MatrixPropagationModel && m_MacroPropagationStudy.IsStudyWithContours)
            {
                l_NewWizardPage = this.CreatePropagationContours();
            }

            // Null whenever no branch matched, including after the contours page and for any
            // unrecognized name.
            return l_NewWizardPage;
        }

        public override void AcceptChangesFromPreviousPage()
        {
            UserControl l_PreviousPageControl = this.PreviousPageControl;
            WizardPage l_PreviousWizardPage = this.PreviousPage;

            if (l_PreviousPageControl == null)
            {
                return;
            }

            if (l_PreviousWizardPage == null)
            {
                return;
            }
        }

        public override void InitializeCurrentWizradControlBeforeShown()
        {
            UserControl l_UserControl = this.CurrentPageControl;
            WizardPage l_WizardPage = this.CurrentPage;

            if (l_UserControl == null)
            {
                return;
            }
        }

        /// <summary>
        /// Teardown is delegated to the study's own Destroy; no page or editor is disposed here.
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
        /// Persisting is entirely the study's job; the navigator holds no state of its own to save.
        /// </summary>
        public override void Save()
        {
            m_MacroPropagationStudy.Save();
        }

        /// <summary>
        /// Selects one of two resource sets by culture name, compared ignoring case. "pt-br"
        /// matches, but neutral "pt" or "pt-PT" fall through to the en-US strings.
        /// </summary>
        private void SetupLocalizedStrings(CultureInfo a_CultureInfo)
        {
            string l_CultureName = a_CultureInfo.Name;

            if (string.Equals(l_CultureName,"pt-BR",StringComparison.CurrentCultureIgnoreCase))
            {
                m_WizardPage_Overview = LibRadioControls.Wizards.Wizards_ptBR.Overview;
                m_WizardPage_MatrixAreaExtent = LibRadioControls.Wizards.Wizards_ptBR.MatrixAreaExtent;
                m_WizardPage_MatrPropagationProperties = LibRadioControls.Wizards.Wizards_ptBR.MatrixSettings;
                m_WizardPage_MatrixTerrain = LibRadioControls.Wizards.Wizards_ptBR.MatrixTerrain;
                m_WizardPage_MatrixPropagationModel = LibRadioControls.Wizards.Wizards_ptBR.MatrixPropagationModel;
                m_WizardPage_PropagationContours = LibRadioControls.Wizards.Wizards_ptBR.PropagationContours;
                m_WizardPage_HelpFileFolders = LibRadioControls.Wizards.Wizards_ptBR.HelpFileFolders;
                // The early return keeps the en-US assignments below from overwriting the pt-BR
                // names.
                return;
            }

            m_WizardPage_Overview = LibRadioControls.Wizards.Wizards_enUS.Overview;
            m_WizardPage_MatrixAreaExtent = LibRadioControls.Wizards.Wizards_enUS.MatrixAreaExtent;
            m_WizardPage_MatrPropagationProperties = LibRadioControls.Wizards.Wizards_enUS.MatrixSettings;
            m_WizardPage_MatrixTerrain = LibRadioControls.Wizards.Wizards_enUS.MatrixTerrain;
            m_WizardPage_MatrixPropagationModel = LibRadioControls.Wizards.Wizards_enUS.MatrixPropagationModel;
            m_WizardPage_PropagationContours = LibRadioControls.Wizards.Wizards_enUS.PropagationContours;
            m_WizardPage_HelpFileFolders = LibRadioControls.Wizards.Wizards_enUS.Help;
        }
    }
}
