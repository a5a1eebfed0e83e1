/*
 * Drives an interference-analysis wizard on top of WizardNavigator. Each Create method builds a
 * WizardPage from a descriptor that holds a localized name, a tree image index and help HTML paths
 * under the culture's help folder. It then attaches an editor bound to a part of the study's
 * PropagationStudyDefaults. The localized page names, set once in the constructor, serve both as
 * page titles and as the keys CreateNextPage compares with CurrentPageName to pick the next page,
 * so they must exist before any page is built. Pages are either all built up front by
 * PreInstantiatePages or created one at a time by CreateNextPage. Saving and teardown are
 * delegated to the study.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;
using DevExpress.XtraTreeList;
using LibCore;
using LibCore.Data;
using LibControls;
using LibPropagation;
using LibRadioEngineering;
using LibRadioControls.Interference;
using System.Windows.Forms;

namespace LibRadioControls
{
  public class InterferenceWizardNavigator : WizardNavigator
  {
    // Localized Strings
    private String m_WizardPage_Overview;
    /// <summary>
    /// Each page-name field is both the descriptor title and the key CreateNextPage matches against
    /// CurrentPageName, so two pages whose localized text were equal could not be told apart.
    /// </summary>
    private String m_WizardPage_InterferenceSettings;
    private String m_WizardPage_MatrixAreaExtent;
    private String m_WizardPage_MatrixSettings;
    private String m_WizardPage_MatrixTerrain;
    private String m_WizardPage_MatrixPropagationModel;
    private String m_WizardPage_PropagationContours;
    private String m_WizardPage_InterferenceMatrix;
    private String m_WizardPage_InterferenceCalculations;
    /// <summary>
    /// Folder prefix joined to every title, help and content HTML file name below; it is empty
    /// until SetupLocalizedStrings runs.
    /// </summary>
    private String m_WizardPage_HelpFileFolders;

    /// <summary>
    /// Filled only by CreateNewDefaultRadio, with the band of the radio it just created; it stays
    /// null until then.
    /// </summary>
    public Band m_Band = null;
    private MacroPropagationStudy m_MacroPropagationStudy = null;
    private InterferenceAnalyzerControl m_InterferenceAnalyzerControl = null;
    /// <summary>
    /// Radio list handed to the calculator page; it may still be null when that page is built.
    /// </summary>
    private List<SingleRadioPropagation> m_SelectedRadioList = null;
    /// <summary>
    /// Reassigned every time CreateInterferenceCalculationsPage runs, so it refers to the most
    /// recently built calculator control.
    /// </summary>
    private InterferenceCalculatorControl m_InterferenceCalculatorControl = null;

    public List<SingleRadioPropagation> SelectedRadioList
    {
      get
      {
        return m_SelectedRadioList;
      }
      // Stores the list and, if the calculator page already exists, pushes it there as well; if
      // the page is built later it copies the stored list, so either order of assignment reaches
      // the calculator.
      set
      {
        m_SelectedRadioList = value;
        if (m_InterferenceCalculatorControl != null)
        {
          m_InterferenceCalculatorControl.SelectedRadioList = value;
        }
      }
    }

    /// <summary>
    /// Localized strings are set here because every page builder and CreateNextPage read them. The
    /// study is not checked here; InitializeWizard rejects a null study.
    /// </summary>
    public InterferenceWizardNavigator(MacroPropagationStudy a_MacroPropagationStudy, InterferenceAnalyzerControl a_InterferenceAnalyzerControl, CultureInfo a_CultureInfo)
    {
      m_MacroPropagationStudy = a_MacroPropagationStudy;
      m_InterferenceAnalyzerControl = a_InterferenceAnalyzerControl;
      SetupLocalizedStrings(a_CultureInfo);
    }

    WizardPage CreateOverviewPage()
    {
      WizardPageDescriptor l_Page1Descriptor = new WizardPageDescriptor(m_WizardPage_Overview);

      // The overview is flagged as first page and, unlike the other pages, sets no detailed-help
      // file.
      l_Page1Descriptor.NameNodeImageIndex = 8;
      l_Page1Descriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceOverviewTitleHtm;
      l_Page1Descriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceOverviewHelpHtm;
      l_Page1Descriptor.IsFirstPage = true;

      LibControls.WizardPage l_WizardPage = new LibControls.WizardPage(l_Page1Descriptor);

      // The content page is resolved through WizardFullFileName, and the editor is read-only, so
      // the overview only displays text.
      String l_HTMLFileName = WizardFullFileName(m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceOverviewContentHtm, true);
      LibControls.Editors.HTMLEditor l_HTMLEditor = new LibControls.Editors.HTMLEditor(l_HTMLFileName);
      l_HTMLEditor.IsReadOnly = true;
      l_WizardPage.WizardContentControl = l_HTMLEditor;

      return l_WizardPage;
    }

    WizardPage CreatePropagationStudySettingsPage()
    {
      WizardPageDescriptor l_Page1Descriptor = new WizardPageDescriptor(m_WizardPage_InterferenceSettings);

      l_Page1Descriptor.NameNodeImageIndex = 13;
      l_Page1Descriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceSettingsTitleHtm;
      l_Page1Descriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceSettingsHelpHtm;
      l_Page1Descriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceSettingsDetailedHelpHtm;

      LibControls.WizardPage l_WizardPage = new LibControls.WizardPage(l_Page1Descriptor);

      InterferenceSettingsEditor l_InterferenceSettingsEditor = new InterferenceSettingsEditor();
      IInterferenceSettings l_InterferenceSettings = m_MacroPropagationStudy.PropagationStudyDefaults.DefaultInterferenceSettings;

      // The editor is bound by parent object plus property name, so edits go back into
      // PropagationStudyDefaults.DefaultInterferenceSettings. When that property is null the
      // editor is left unbound, but the page is still returned.
      if (l_InterferenceSettings != null)
      {
        l_InterferenceSettingsEditor.IntroduceThroughParentObject(m_MacroPropagationStudy.PropagationStudyDefaults, "DefaultInterferenceSettings");
      }

      l_WizardPage.WizardContentControl = l_InterferenceSettingsEditor;
      return l_WizardPage;
    } // private WizardPage CreatePropagationStudySettingsPage()

    WizardPage CreatePropagationMatrixAreaExtent()
    {
      WizardPageDescriptor l_Page1Descriptor = new WizardPageDescriptor(m_WizardPage_MatrixAreaExtent);

      // The four matrix pages share this GroupName, which groups them together in the wizard.
      l_Page1Descriptor.GroupName = "Interference Matrix";
      l_Page1Descriptor.NameNodeImageIndex = 1;
      l_Page1Descriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceMatrixAreaExtentTitleHtm;
      l_Page1Descriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceMatrixAreaExtentHelpHtm;
      l_Page1Descriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceMatrixAreaExtentDetailedHelpHtm;

      LibControls.WizardPage l_WizardPage = new LibControls.WizardPage(l_Page1Descriptor);

      AreaExtentEditor l_AreaExtentEditor = new AreaExtentEditor();
      // Area extent, resolution and propagation model all bind to the same receiving-interference
      // matrix descriptor, so these pages edit one object.
      PropagationMatrixDescriptor l_PropagationMatrixDescriptor = m_MacroPropagationStudy.PropagationStudyDefaults.DefaultFSMatrixDescriptor_ReceivingIX;

      if (l_PropagationMatrixDescriptor != null)
      {
        l_AreaExtentEditor.IntroduceThroughParentObject(l_PropagationMatrixDescriptor, "AreaExtent");
      }

      l_WizardPage.WizardContentControl = l_AreaExtentEditor;
      return l_WizardPage;
    } // private WizardPage CreatePropagationMatrixAreaExtent()

    WizardPage CreatePropagationMatrixResolution()
    {
      WizardPageDescriptor l_Page1Descriptor = new WizardPageDescriptor(m_WizardPage_MatrixSettings);

      l_Page1Descriptor.GroupName = "Interference Matrix";
      l_Page1Descriptor.NameNodeImageIndex = 1;
      l_Page1Descriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceMatrixSettingsTitleHtm;
      l_Page1Descriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceMatrixSettingsHelpHtm;
      l_Page1Descriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceMatrixSettingsHelpHtm;

      LibControls.WizardPage l_WizardPage = new LibControls.WizardPage(l_Page1Descriptor);

      MatrixSettingsEditor l_AreaExtentEditor = new MatrixSettingsEditor();

      PropagationMatrixDescriptor l_PropagationMatrixDescriptor = m_MacroPropagationStudy.PropagationStudyDefaults.DefaultFSMatrixDescriptor_ReceivingIX;
      if (l_PropagationMatrixDescriptor != null)
      {
        // Binds the MatrixSettingsEditor to the descriptor's PropagationMatrixSettings property,
        // despite the local variable's name.
        l_AreaExtentEditor.IntroduceThroughParentObject(l_PropagationMatrixDescriptor, "PropagationMatrixSettings");
      }

      l_WizardPage.WizardContentControl = l_AreaExtentEditor;
      return l_WizardPage;
    } // private WizardPage CreatePropagationMatrixResolution()

    WizardPage CreatePropagationMatrixTerrain()
    {
      WizardPageDescriptor l_Page1Descriptor = new WizardPageDescriptor(m_WizardPage_MatrixTerrain);

      l_Page1Descriptor.GroupName = "Interference Matrix";
      l_Page1Descriptor.NameNodeImageIndex = 1;
      l_Page1Descriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceMatrixTerrainTitleHtm;
      l_Page1Descriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceMatrixTerrainHelpHtm;
      l_Page1Descriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceMatrixTerrainDetailedHelpHtm;

      LibControls.WizardPage l_WizardPage = new LibControls.WizardPage(l_Page1Descriptor);

      MatrixTerrainSettingsEditor l_MatrixTerrainSettingsEditor = new MatrixTerrainSettingsEditor();

      // Unlike the other matrix pages, terrain binds to the first entry of
      // DefaultMatrixDescriptions rather than to DefaultFSMatrixDescriptor_ReceivingIX.
      PropagationMatrixDescriptor l_PropagationMatrixDescriptor = m_MacroPropagationStudy.PropagationStudyDefaults.DefaultMatrixDescriptions.GetFirtsObject();
      if (l_PropagationMatrixDescriptor != null)
      {
        l_MatrixTerrainSettingsEditor.IntroduceThroughParentObject(l_PropagationMatrixDescriptor, "PropagationTerrainDescriptor");
      }

      l_WizardPage.WizardContentControl = l_MatrixTerrainSettingsEditor;
      return l_WizardPage;
    } // private WizardPage CreatePropagationMatrixTerrain()

    WizardPage CreatePropagationMatrixPropagationModel()
    {
      WizardPageDescriptor l_Page1Descriptor = new WizardPageDescriptor(m_WizardPage_MatrixPropagationModel);

      l_Page1Descriptor.GroupName = "Interference Matrix";
      l_Page1Descriptor.NameNodeImageIndex = 1;
      l_Page1Descriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceMatrixPropagationModelIxReceivedTitleHtm;
      l_Page1Descriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceMatrixPropagationModelIxReceivedHelpHtm;
      l_Page1Descriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceMatrixPropagationModelIxReceivedDetailedHelpHtm;

      LibControls.WizardPage l_WizardPage = new LibControls.WizardPage(l_Page1Descriptor);

      LibRadioControls.Editors.PropagationPropertiesEditor l_PropagationPropertiesEditor = new LibRadioControls.Editors.PropagationPropertiesEditor();

      PropagationMatrixDescriptor l_PropagationMatrixDescriptor = m_MacroPropagationStudy.PropagationStudyDefaults.DefaultFSMatrixDescriptor_ReceivingIX;

      if (l_PropagationMatrixDescriptor != null)
      {
        l_PropagationPropertiesEditor.IntroduceThroughParentObject(l_PropagationMatrixDescriptor, "PropagationModelProperties");
      }

      l_WizardPage.WizardContentControl = l_PropagationPropertiesEditor;
      return l_WizardPage;
    } // private WizardPage CreatePropagationMatrixPropagationModel()

    WizardPage CreatePropagationContours()
    {
      WizardPageDescriptor l_Page1Descriptor = new WizardPageDescriptor(m_WizardPage_PropagationContours);

      l_Page1Descriptor.NameNodeImageIndex = 2;
      l_Page1Descriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceContoursTitleHtm;
      l_Page1Descriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceContoursHelpHtm;
      l_Page1Descriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceContoursDetailedHelpHtm;

      LibControls.WizardPage l_WizardPage = new LibControls.WizardPage(l_Page1Descriptor);

      PropagationContourDesigner l_PropagationContourDesigner = new PropagationContourDesigner();
      // The contour designer gets the whole study through Setup, with a true flag, instead of a
      // property binding.
      l_PropagationContourDesigner.Setup(m_MacroPropagationStudy, true);

      l_WizardPage.WizardContentControl = l_PropagationContourDesigner;
      return l_WizardPage;
    } // private WizardPage CreatePropagationContours()

    WizardPage CreateInterferenceCalculationsPage()
    {
      WizardPageDescriptor l_Page1Descriptor = new WizardPageDescriptor(m_WizardPage_InterferenceCalculations);

      l_Page1Descriptor.NameNodeImageIndex = 12;
      l_Page1Descriptor.PageTitleHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceCalculationsTitleHtm;
      l_Page1Descriptor.PageHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceCalculationsHelpHtm;
      l_Page1Descriptor.PageDetailedHelpHTMLFileName = m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardPageAdvancedInterferenceCalculationsDetailedHelpHtm;
      // Marked as the last page; CreateNextPage returns null after it.
      l_Page1Descriptor.IsLastPage = true;

      LibControls.WizardPage l_WizardPage = new LibControls.WizardPage(l_Page1Descriptor);
      // A new calculator replaces the field. It receives the study, the current radio list, the
      // analyzer control and the host WizardControl before it is placed on the page.
      m_InterferenceCalculatorControl = new LibRadioControls.Interference.InterferenceCalculatorControl();
      m_InterferenceCalculatorControl.MacroPropagationStudy = m_MacroPropagationStudy;
      m_InterferenceCalculatorControl.SelectedRadioList = m_SelectedRadioList;
      m_InterferenceCalculatorControl.InterferenceAnalyzerControl = m_InterferenceAnalyzerControl;
      m_InterferenceCalculatorControl.WizardControl = WizardControl;

      l_WizardPage.WizardContentControl = m_InterferenceCalculatorControl;
      return l_WizardPage;
    } // private WizardPage CreateInterferenceCalculationsPage()

    private void InitialzieCompositeMapPageBeforeShown(UserControl a_UserControl, LibControls.WizardPage a_WizardPage)
    {
      // Does nothing unless the page's control is a CompositeMapControl; otherwise it builds the
      // composite map before display.
      CompositeMapControl l_TransmitterControl = a_UserControl as CompositeMapControl;
      if (l_TransmitterControl == null)
      {
        return;
      }
      else
      {
        l_TransmitterControl.SetupCompositeMap();
      }
    }

    private void InitialziePropagationCalculationsPageBeforeShown(UserControl a_UserControl, LibControls.WizardPage a_WizardPage)
    {
      // Only a RadioBrowserAndCalculator control is refreshed from the study; any other control
      // type is ignored.
      RadioBrowserAndCalculator l_RadioBrowserAndCalculator = a_UserControl as RadioBrowserAndCalculator;

      if (l_RadioBrowserAndCalculator == null)
      {
        return;
      }
      else
      {
        l_RadioBrowserAndCalculator.IntroduceDataFromStudy();
      }
    }

    public override void InitializeWizard()
    {
      // Every page builder dereferences the study, so initialization stops here before the base
      // class can build pages.
      if (m_MacroPropagationStudy == null)
      {
        throw new Exception("Should nevere be here!!!!");
      }
      base.InitializeWizard();
    }

    public override void InstantiateFirstPage()
    {
      // Builds a fresh overview instance, separate from the one PreInstantiatePages adds to the
      // collection.
      m_FirstPage = CreateOverviewPage();
    }

    public override bool PreInstantiatePages()
    {
      // Adds all eight pages in wizard order whatever the values of IsStudyWithMatrices and
      // IsStudyWithContours. Building the calculations page here also sets
      // m_InterferenceCalculatorControl. CreateNextPage never yields the settings page, so that
      // page appears only through this collection.
      SetWizardPageToCollection(CreateOverviewPage());
      SetWizardPageToCollection(CreatePropagationStudySettingsPage());
      SetWizardPageToCollection(CreatePropagationMatrixAreaExtent());
      SetWizardPageToCollection(CreatePropagationMatrixResolution());
      SetWizardPageToCollection(CreatePropagationMatrixTerrain());
      SetWizardPageToCollection(CreatePropagationMatrixPropagationModel());
      SetWizardPageToCollection(CreatePropagationContours());
      SetWizardPageToCollection(CreateInterferenceCalculationsPage());
      return true;
    }

    public override string WizardTitleHTMLFileName
    {
      // Wizard-level title page under the same culture help folder as the pages.
      get { return m_WizardPage_HelpFileFolders + LibRadioControls.Wizards.Wizards_WebPageAddr.WizardAdvancedInterferenceTitleHtm; }
    }

    /// <summary>
    /// Always reports false, whatever page is shown.
    /// </summary>
    public override bool IsFinalPage { get { return false; } }

    /// <summary>
    /// Moves through Overview, then the matrix pages if IsStudyWithMatrices, then Contours if
    /// IsStudyWithContours, then Calculations. Null means there is no next page. That happens when
    /// the study has neither matrices nor contours, and after the calculations page.
    /// </summary>
    public override LibControls.WizardPage CreateNextPage()
    {
      // With no current page yet, navigation starts at the base FirstPage.
      if (String.IsNullOrEmpty(CurrentPageName))
      {
        return FirstPage;
      }

      LibControls.WizardPage l_WizardPage = null;

      // Pages are matched by their localized display name. For example, with the enUS strings,
      // leaving the page titled Wizards_enUS.MatrixTerrain builds the propagation model page. Any
      // unmatched name, including the settings and calculations pages, leaves the result null.
      if (CurrentPageName == m_WizardPage_Overview)
      {
        if (m_MacroPropagationStudy.IsStudyWithMatrices)
        {
          l_WizardPage = CreatePropagationMatrixAreaExtent();
        }
        else if (m_MacroPropagationStudy.IsStudyWithContours)
        {
          l_WizardPage = CreatePropagationContours();
        }
      }
      else if (CurrentPageName == m_WizardPage_MatrixAreaExtent)
      {
        l_WizardPage = CreatePropagationMatrixResolution();
      }
      else if (CurrentPageName == m_WizardPage_MatrixSettings)
      {
        l_WizardPage = CreatePropagationMatrixTerrain();
      }
      else if (CurrentPageName == m_WizardPage_MatrixTerrain)
      {
        l_WizardPage = CreatePropagationMatrixPropagationModel();
      }
      else if (CurrentPageName == m_WizardPage_MatrixPropagationModel)
      {
        // After the last matrix page, contours come next only when the study has them; otherwise
        // the flow goes straight to calculations.
        if (m_MacroPropagationStudy.IsStudyWithContours)
        {
          l_WizardPage = CreatePropagationContours();
        }
        else
        {
          l_WizardPage = CreateInterferenceCalculationsPage();
        }
      }
      else if (CurrentPageName == m_WizardPage_PropagationContours)
      {
        l_WizardPage = CreateInterferenceCalculationsPage();
      }
      return l_WizardPage;
    }

    public override void AcceptChangesFromPreviousPage()
    {
      UserControl l_UserControl = PreviousPageControl;
      LibControls.WizardPage l_WizardPage = PreviousPage;

      if (l_UserControl == null)
      {
        return;
      }

      if (l_WizardPage == null)
      {
        return;
      }
    }

    public override void InitializeCurrentWizradControlBeforeShown()
    {
      UserControl l_UserControl = CurrentPageControl;
      LibControls.WizardPage l_WizardPage = CurrentPage;

      if (l_UserControl == null)
      {
        return;
      }
    }

    public override void DestroyWizardContent()
    {
      // Releases the study's resources; it assumes the study passed to the constructor is
      // non-null.
      m_MacroPropagationStudy.Destroy();
    }

    LibRadioEngineering.Interfaces.IRadio CreateNewDefaultRadio()
    {
      // The radio comes from the study defaults. Caching its Band in the public m_Band means
      // m_Band always reflects the most recently created default radio.
      LibRadioEngineering.Interfaces.IRadio l_DefaultRadio = m_MacroPropagationStudy.PropagationStudyDefaults.CreateNewDefaultRadio();

      m_Band = l_DefaultRadio.Band;

      return l_DefaultRadio;
    }

    public override void Save()
    {
      // Persists the study as a whole; the pages' editors have already written into its defaults
      // through their bindings.
      m_MacroPropagationStudy.Save();
    }

    private void SetupLocalizedStrings(CultureInfo a_CultureInfo)
    {
      // Only a culture named pt-BR, in any letter case, picks the Portuguese resources. Every
      // other culture, including neutral pt or pt-PT, falls back to enUS.
      String l_CultureName = a_CultureInfo.Name;

      if (String.Equals(l_CultureName, "pt-BR", StringComparison.CurrentCultureIgnoreCase))
      {
        m_WizardPage_Overview = LibRadioControls.Wizards.Wizards_ptBR.Overview;
        m_WizardPage_InterferenceSettings = LibRadioControls.Wizards.Wizards_ptBR.InterferenceSettings;
        m_WizardPage_MatrixAreaExtent = LibRadioControls.Wizards.Wizards_ptBR.MatrixAreaExtent;
        m_WizardPage_MatrixSettings = LibRadioControls.Wizards.Wizards_ptBR.MatrixSettings;
        m_WizardPage_MatrixTerrain = LibRadioControls.Wizards.Wizards_ptBR.MatrixTerrain;
        m_WizardPage_MatrixPropagationModel = LibRadioControls.Wizards.Wizards_ptBR.MatrixPropagationModel;
        m_WizardPage_PropagationContours = LibRadioControls.Wizards.Wizards_ptBR.PropagationContours;
        m_WizardPage_InterferenceMatrix = LibRadioControls.Wizards.Wizards_ptBR.InterferenceMatrix;
        m_WizardPage_InterferenceCalculations = LibRadioControls.Wizards.Wizards_ptBR.InterferenceCalculations;
        m_WizardPage_HelpFileFolders = LibRadioControls.Wizards.Wizards_ptBR.HelpFileFolders;
      }
      else
      {
        m_WizardPage_Overview = LibRadioControls.Wizards.Wizards_enUS.Overview;
        m_WizardPage_InterferenceSettings = LibRadioControls.Wizards.Wizards_enUS.InterferenceSettings;
        m_WizardPage_MatrixAreaExtent = LibRadioControls.Wizards.Wizards_enUS.MatrixAreaExtent;
        m_WizardPage_MatrixSettings = LibRadioControls.Wizards.Wizards_enUS.MatrixSettings;
        m_WizardPage_MatrixTerrain = LibRadioControls.Wizards.Wizards_enUS.MatrixTerrain;
        m_WizardPage_MatrixPropagationModel = LibRadioControls.Wizards.Wizards_enUS.MatrixPropagationModel;
        m_WizardPage_PropagationContours = LibRadioControls.Wizards.Wizards_enUS.PropagationContours;
        m_WizardPage_InterferenceMatrix = LibRadioControls.Wizards.Wizards_enUS.InterferenceMatrix;
        m_WizardPage_InterferenceCalculations = LibRadioControls.Wizards.Wizards_enUS.InterferenceCalculations;
        // The enUS help folder is read from the Help resource entry, while pt-BR reads
        // HelpFileFolders.
        m_WizardPage_HelpFileFolders = LibRadioControls.Wizards.Wizards_enUS.Help;
      }
    } // private void SetupLocalizedStrings(CultureInfo a_CultureInfo)

  } // public class InterferenceWizardNavigator : WizardNavigator
} // namespace LibRadioControls
