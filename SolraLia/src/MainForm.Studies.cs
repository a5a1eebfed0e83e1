/*
 * Turns menu, toolbar and start-dialog choices into study documents inside m_MainDocumentView.
 * Most click handlers do not build anything themselves: they pass a creator method to
 * SetupTimerExecutionMethod with the value 100, so the creator runs later. Each creator takes an
 * existing MacroPropagationStudy, or builds a new one when given null. For a new study it either
 * asks for country and band through CountryBandSelectorForm or, for path profiles, uses the shared
 * m_Band. It then wraps the study in an editor control, advances a per-kind counter used in the
 * tab title, and opens it as a tabbed document or a document panel. Saved studies, from a file or
 * from the clipboard, are routed to a creator by their AssociatedUIEditorFullClassName, and a
 * window-list menu tracks panels through item Tags.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using LibCore.Helpers;
using LibMapPoint;
using LibCore.Data;
using LibCore;
using LibControls;
using LibPopulationEngine;
using LibPropagation;
using LibRadioControls;
using LibRadioControls.Propagation;
using LibRasterEngine;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using DevExpress.XtraTreeList;
using LibControls.Maps;



namespace SolraLia
{
    /// <summary>
    /// This is the main Form of the SolraLia.
    /// </summary>
    public partial class MainForm : DevExpress.XtraEditors.XtraForm
    {
        #region GUI

        #region Helpers
        #region Studies

        /// <summary>
        /// Opens the given Macro Propagation Study in a composite map control
        /// inside a tabbed document.
        /// </summary>
        public void CreateAdvancedPropagationStudy(MacroPropagationStudy a_MacroPropagationStudy)
        {
            // The given study goes straight into a CompositeMapControl with no country/band
            // dialog, so the caller must supply the study.
            CompositeMapControl controlToOpen = new CompositeMapControl(a_MacroPropagationStudy);
            m_InterferenceCount++;
            // The "#0" format always prints at least one digit and no grouping, e.g. a count of 3
            // gives "Advanced Propagation Study #3".
            String sTabName = "Advanced Propagation Study #" + m_PropagationCount.ToString("#0");
            m_MainDocumentView.CreateTabbedDocument(controlToOpen, sTabName, "Advanced Interference Analyzer Group");
        }
        /// <summary>
        /// This program opens the add site wizard.
        /// </summary>
        public void CreatePropagationWizard()
        {
            // Passing null makes the overload below ask the user for a country and band and build
            // a new field-strength study.
            CreatePropagationWizard(null);
        }
        /// <summary>
        /// This program opens the add site wizard.  If passed an existing MacroPropagationStudy it 
        /// will just open that existing study in a wizard window.
        /// </summary>
        public void CreatePropagationWizard(MacroPropagationStudy a_MacroPropagationStudy)
        {
            // Only a brand-new study needs the selector. Cancelling it returns before any control,
            // tab or counter change is made.
            if (a_MacroPropagationStudy == null)
            {
                CountryBandSelectorForm countryBandSelector = new CountryBandSelectorForm();
                DialogResult result = countryBandSelector.ShowDialog();
                if (result != DialogResult.OK)
                    return;

                // The new study is typed FieldStrength and takes its country and band from the
                // dialog, not from m_Band.
                a_MacroPropagationStudy = new MacroPropagationStudy(PropagationStudyTypeEnum.FieldStrength, countryBandSelector.Country, countryBandSelector.Band);
            }
            Screen s = Screen.FromPoint(this.PointToScreen(this.Location));
            int iWindowWidth = s.Bounds.Width;
            int iWindowHeight = s.Bounds.Height;
            CultureInfo oldCulture = CultureInfo.CurrentCulture;
            WizardControl wizard = null;

            // The navigator receives the study, its band as a separate argument and the culture
            // current at this moment, before the wizard control is built around it.
            IWizardNavigator wizardForIO = new PropagationWizardNavigator(a_MacroPropagationStudy, a_MacroPropagationStudy.Band, oldCulture);
            wizard = new WizardControl(wizardForIO);

            Size initialFloatingFormSize = new Size((int)(iWindowWidth * 0.8), (int)(iWindowHeight * 0.8));

            Size size = m_MainDocumentView.Size;
            // The size is taken from the document view minus 25 on each axis and then held to at
            // least 725 x 625. For example, a 1000 x 700 view gives 975 x 675 unchanged, while a
            // 700 x 600 view gives 675 x 575, raised to 725 x 625.
            initialFloatingFormSize = new Size(size.Width - 25, m_MainDocumentView.Size.Height - 25);

            if (initialFloatingFormSize.Width < 725)
                initialFloatingFormSize.Width = 725;
            if (initialFloatingFormSize.Height < 625)
                initialFloatingFormSize.Height = 625;
            Point floatingFormLocation = new Point(10, 10);
            m_MainDocumentView.GetMaximumFloatingFormBounds();

            // The counter is advanced before the title is built, so the title shows the new value.
            // The "#0 " format adds a trailing space, e.g. count 2 gives "Propagation Study #2 "
            // followed by the band name, a space and the country.
            m_PropagationCount++;
            String sTabName = "Propagation Study #" + m_PropagationCount.ToString("#0 ") + a_MacroPropagationStudy.Band.BandName.ToString() + " " + a_MacroPropagationStudy.Country;
            m_MainDocumentView.CreateTabbedDocument(wizard, sTabName, "Propagation Designer Group");
        }

        /// <summary>
        /// This program opens the Add Interference Wizard.
        /// </summary>
        public void CreateInterferenceAnalyzer()
        {
            // Null means a new interference study is built from the country and band the user
            // picks.
            CreateInterferenceAnalyzer(null);
        }
        /// <summary>
        /// This program opens the Add Interference Wizard If passed an existing MacroPropagationStudy it 
        /// will just open that existing study in a wizard window
        /// </summary>
        public void CreateInterferenceAnalyzer(MacroPropagationStudy a_MacroPropagationStudy)
        {
            // As with the propagation wizard, cancelling the selector leaves everything untouched.
            // A passed-in study skips the dialog and keeps its own type.
            if (a_MacroPropagationStudy == null)
            {
                CountryBandSelectorForm countryBandSelector = new CountryBandSelectorForm();
                DialogResult result = countryBandSelector.ShowDialog();
                if (result != DialogResult.OK)
                    return;

                a_MacroPropagationStudy = new MacroPropagationStudy(PropagationStudyTypeEnum.Interference, countryBandSelector.Country, countryBandSelector.Band);
            }
            // Unlike the wizard paths, the study goes directly into an InterferenceAnalyzerControl
            // with no navigator or culture.
            InterferenceAnalyzerControl interferenceAnalyzerControl = new InterferenceAnalyzerControl(a_MacroPropagationStudy);

            m_InterferenceCount++;
            // This title uses Band.ToString() rather than Band.BandName. m_InterferenceCount is
            // shared with the workspace, easy and advanced-study-open paths, so their numbers
            // interleave.
            String sTabName = "Interference Analyzer#" + m_InterferenceCount.ToString("#0 ") + a_MacroPropagationStudy.Band.ToString() + " " + a_MacroPropagationStudy.Country;
            m_MainDocumentView.CreateTabbedDocument(interferenceAnalyzerControl, sTabName, "Interference Analyzer Group");
        }

        /// <summary>
        /// This program opens the Add Mobile Interference Wizard.
        /// </summary>
        public void CreateMobileInterferenceAnalyzer()
        {
            // Null is passed straight through. The mobile analyzer does not show the country/band
            // selector.
            CreateMobileInterferenceAnalyzer(null);
        }
        /// <summary>
        /// This program opens the Add Mobile Interference Wizard If passed an existing MacroPropagationStudy it 
        /// will just open that existing study in a wizard window
        /// </summary>
        public void CreateMobileInterferenceAnalyzer(MacroPropagationStudy a_MacroPropagationStudy)
        {
            // The control is built before the null check, so it receives the study argument as
            // given, null included.
            MobileInterferenceAnalyzerSimpleControl mobileInterferenceAnalyzerControl = new MobileInterferenceAnalyzerSimpleControl(a_MacroPropagationStudy);
            String sTabName = null;
            // A null study has no band or country to show, so the title carries only the number.
            if (a_MacroPropagationStudy == null)
            {
                sTabName = "Mobile Interference Analyzer#" + m_MobileInterferenceCount.ToString("#0");
            }
            else
            {
                // Here "#0" has no trailing space, so the band text follows the number directly.
                sTabName = "Mobile Interference Analyzer#" + m_MobileInterferenceCount.ToString("#0") + a_MacroPropagationStudy.Band.ToString() + " " + a_MacroPropagationStudy.Country;
            }

            // The counter advances after the title is built, so a title shows the value from
            // before this call.
            m_MobileInterferenceCount++;
            m_MainDocumentView.CreateTabbedDocument(mobileInterferenceAnalyzerControl, sTabName, "Mobile Interference Analyzer Group");
        }
        
        /// <summary>
        /// This program opens the Add Interference Wizard in the workspace.
        /// </summary>
        public void CreateInterferenceAnalyzerInWorkspace()
        {
            // Null means the user is asked for country and band before the panel opens.
            CreateInterferenceAnalyzerInWorkspace(null);
        }
        /// <summary>
        /// This program opens the Add Interference Wizard If passed an existing MacroPropagationStudy it 
        /// will just open that existing study in a wizard window
        /// </summary>
        public void CreateInterferenceAnalyzerInWorkspace(MacroPropagationStudy a_MacroPropagationStudy)
        {
            if (a_MacroPropagationStudy == null)
            {
                CountryBandSelectorForm countryBandSelector = new CountryBandSelectorForm();
                DialogResult result = countryBandSelector.ShowDialog();
                if (result != DialogResult.OK)
                    return;

                // The same interference study as CreateInterferenceAnalyzer, but shown in a
                // document panel instead of a tab.
                a_MacroPropagationStudy = new MacroPropagationStudy(PropagationStudyTypeEnum.Interference, countryBandSelector.Country, countryBandSelector.Band);
            }
            InterferenceAnalyzerControl interferenceAnalyzerControl = new InterferenceAnalyzerControl(a_MacroPropagationStudy);

            m_InterferenceCount++;
            // The title uses Band.BandName and "#0" with no space after the number.
            String sTabName = "Interference Analyzer#" + m_InterferenceCount.ToString("#0") + a_MacroPropagationStudy.Band.BandName.ToString() + " " + a_MacroPropagationStudy.Country;
            // CreateDocumentPanel gets a fixed 800 x 800 size and a true flag, where the tabbed
            // variants pass no size.
            m_MainDocumentView.CreateDocumentPanel(interferenceAnalyzerControl, sTabName, "Interference Analyzer Group", new Size(800, 800), true);
        }
        /// <summary>
        /// Builds the simplified interference wizard. A new study is marked IsStudyAdvanced =
        /// false, while a study passed in keeps whatever flag it already had.
        /// </summary>
        public void CreateEasyInterferenceAnalyzer(MacroPropagationStudy a_MacroPropagationStudy)
        {
            if (a_MacroPropagationStudy == null)
            {
                CountryBandSelectorForm countryBandSelector = new CountryBandSelectorForm();
                DialogResult result = countryBandSelector.ShowDialog();
                if (result != DialogResult.OK)
                    return;

                a_MacroPropagationStudy = new MacroPropagationStudy(PropagationStudyTypeEnum.Interference, countryBandSelector.Country, countryBandSelector.Band);
                a_MacroPropagationStudy.IsStudyAdvanced = false;

            }
            Screen s = Screen.FromPoint(this.PointToScreen(this.Location));
            int iWindowWidth = s.Bounds.Width;
            int iWindowHeight = s.Bounds.Height;
            CultureInfo oldCulture = CultureInfo.CurrentCulture;
            WizardControl wizard = null;

            // The easy navigator takes the study and the culture but no separate band argument,
            // unlike PropagationWizardNavigator.
            IWizardNavigator wizardForIO = new EasyInterferenceWizardNavigator(a_MacroPropagationStudy, oldCulture);
            wizard = new WizardControl(wizardForIO);

            Size initialFloatingFormSize = new Size((int)(iWindowWidth * 0.8), (int)(iWindowHeight * 0.8));

            Size size = m_MainDocumentView.Size;
            // The same sizing rule as the propagation wizard: view size minus 25, held to at least
            // 725 x 625.
            initialFloatingFormSize = new Size(size.Width - 25, m_MainDocumentView.Size.Height - 25);

            if (initialFloatingFormSize.Width < 725)
                initialFloatingFormSize.Width = 725;
            if (initialFloatingFormSize.Height < 625)
                initialFloatingFormSize.Height = 625;
            Point floatingFormLocation = new Point(10, 10);
            m_MainDocumentView.GetMaximumFloatingFormBounds();
            
            // This shares m_InterferenceCount with the other interference analyzers. Its title
            // uses "Interference Analyzer #" with a space before the number.
            m_InterferenceCount++;
            String sTabName = "Interference Analyzer #" + m_InterferenceCount.ToString("#0 ") + a_MacroPropagationStudy.Band.BandName.ToString() + " " + a_MacroPropagationStudy.Country;
            m_MainDocumentView.CreateTabbedDocument(wizard, sTabName, "Interference Analyzer Group");
        }

        public void CreateEasyInterferenceAnalyzer()
        {
            // Parameterless form, used where a TimerExecutionMethodType delegate or the new-study
            // dialog needs a no-argument method.
            CreateEasyInterferenceAnalyzer(null);
        }

        /// <summary>
        /// This program opens the Add Path Profile Wizard.
        /// </summary>
        public void CreatePathProfileAnalyzer()
        {
            // Null leads to a new path profile study built from the shared m_Band.
            CreatePathProfileAnalyzer(null);

        }
        /// <summary>
        /// This program opens the Add Path Profile Wizard If passed an existing MacroPropagationStudy it 
        /// will just open that existing study in a wizard window
        /// </summary>
        public void CreatePathProfileAnalyzer(MacroPropagationStudy a_MacroPropagationStudy)
        {
            // No dialog is shown. The new study has a null country and takes m_Band as it stands,
            // including any BandType change made by OpenNewStudy or any band set from a menu
            // caption.
            if (a_MacroPropagationStudy == null)
            {
                a_MacroPropagationStudy = new MacroPropagationStudy(PropagationStudyTypeEnum.PathProfile,null, m_Band);
            }
            PathProfileAnalyzerControl pathProfileAnalyzerControl = new PathProfileAnalyzerControl(a_MacroPropagationStudy);

            m_PathProfileCount++;
            // The tabbed variant's title includes "Group", unlike the workspace variant's "Path
            // Profile #".
            String sTabName = "Path Profile Group#" + m_PathProfileCount.ToString("#0");
            m_MainDocumentView.CreateTabbedDocument(pathProfileAnalyzerControl, sTabName, "Path Profile Group");
        }

        /// <summary>
        /// This program opens the Add Path Profile Wizard in the workspace.
        /// </summary>
        public void CreatePathProfileAnalyzerInWorkspace()
        {
            // Null leads to a new path profile study built from m_Band.
            CreatePathProfileAnalyzerInWorkspace(null);

        }
        /// <summary>
        /// This program opens the Add Path Profile Wizard If passed an existing MacroPropagationStudy it 
        /// will just open that existing study in a wizard window
        /// </summary>
        public void CreatePathProfileAnalyzerInWorkspace(MacroPropagationStudy a_MacroPropagationStudy)
        {
            if (a_MacroPropagationStudy == null)
            {
                // Built the same way as in CreatePathProfileAnalyzer: PathProfile type, null
                // country, the current m_Band.
                a_MacroPropagationStudy = new MacroPropagationStudy(PropagationStudyTypeEnum.PathProfile,null, m_Band);
            }
            PathProfileAnalyzerControl pathProfileAnalyzerControl = new PathProfileAnalyzerControl(a_MacroPropagationStudy);

            m_PathProfileCount++;
            String sTabName = "Path Profile #" + m_PathProfileCount.ToString("#0");
            // Opened as an 800 x 800 document panel rather than a tab, in the same "Path Profile
            // Group".
            m_MainDocumentView.CreateDocumentPanel(pathProfileAnalyzerControl, sTabName, "Path Profile Group", new Size(800, 800), true);
        }

        /// <summary>
        /// Adds a window-list button for a panel. The button's Tag holds the panel itself, which is
        /// how both the click handler and the closing handler find the pairing later.
        /// </summary>
        private void AddControlToWindowList(LibControls.DocumentView.DocumentPanel a_Panel)
        {
            DevExpress.XtraBars.BarButtonItem item = new DevExpress.XtraBars.BarButtonItem();
            // Each item takes the current m_ControlID and the field then advances, so items added
            // through here get distinct Ids.
            item.Id = m_ControlID;
            item.Caption = a_Panel.Title;
            item.ImageIndex = -1;
            item.Name = a_Panel.Title;
            item.Tag = a_Panel;
            m_ControlID++;
            // Subscribing to the panel's closing event lets its menu entry be removed when the
            // panel goes away.
            a_Panel.OnClosing += new LibControls.DocumentView.DocumentPanel.ClosingEventHandler(ControlPanel_OnClosing);

            item.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(WindowListItem_ItemClick);
            bbiWindowList.AddItem(item);
        }
    
        /// <summary>
        /// Brings the panel stored in the clicked item's Tag back into view.
        /// </summary>
        private void WindowListItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            LibControls.DocumentView.DocumentPanel panel = e.Item.Tag as LibControls.DocumentView.DocumentPanel;

            // Items whose Tag is not a DocumentPanel are ignored.
            if (panel == null)
                return;

            // A hidden panel is made visible first, so that SetFocus acts on a shown panel.
            if (panel.Visible == false)
            {
                panel.Visible = true;
            }
            panel.SetFocus();
        }

        /// <summary>
        /// Removes the window-list entry whose Tag refers to the closing panel.
        /// </summary>
        private void ControlPanel_OnClosing(object sender, EventArgs e)
        {
            LibControls.DocumentView.DocumentPanel panel = sender as LibControls.DocumentView.DocumentPanel;

            if (panel == null)
                return;
            foreach (BarItemLink link in bbiWindowList.ItemLinks)
            {
                // Matching is by reference to the same panel object, not by title, so two panels
                // with equal titles stay distinct.
                if (link.Item.Tag == panel)
                {
                    bbiWindowList.RemoveLink(link);
                    // Returning right after the removal removes at most one link and stops the
                    // loop from continuing over the link collection it has just changed.
                    return;
                }
            }
        }

        #endregion
        #region ~Helpers

        #region Buttons
        #region Study

        private void barButton_Test_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TestFunction();
        }

        private void m_MenuButton_Study_Add2DMap_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Map creation is handed to SetupTimerExecutionMethod instead of being called here, so
            // the click handler returns before the map is built.
            SetupTimerExecutionMethod(new TimerExecutionMethodType(this.Create2DMap), 100);
        }

        private void m_MenuButton_Study_AddRoadMap_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetupTimerExecutionMethod(new TimerExecutionMethodType(this.CreateRoadMap), 100);
        }

        #endregion

        #region Maps
        private void m_MenuButton_Maps_Add2DMap_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetupTimerExecutionMethod(new TimerExecutionMethodType(this.Create2DMap), 100);
        }
        private void m_MenuButton_Maps_AddRoadMap_ItemClick_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetupTimerExecutionMethod(new TimerExecutionMethodType(this.CreateRoadMap), 100);
        }
        private void m_MenuButton_RadioBrowser_AddRadioBrowser_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.CreateRadioBrowser();
        }

        #endregion

        #region Toolbar

        private void m_FileToolbar_Settings_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SimpleSettings frm = new SimpleSettings();
            frm.ShowDialog();
        }

        #endregion Toolbar

        #region Propagation
        private void m_MenuButtonPropagationWizard_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The caption is upper-cased and converted to a Band through Band's conversion from a
            // string, e.g. a caption "Abc" is converted as "ABC". m_Band is shared, so later path
            // profile studies also use this band.
            m_Band =(Band)e.Item.Caption.ToUpper();
            SetupTimerExecutionMethod(new TimerExecutionMethodType(this.CreatePropagationWizard), 100);
            
        }

        private void m_MenuButton_Propagation_AddPropagationStudy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // This and CreatePropagationStudy_ItemClick both schedule
            // CreateAdvancedPropagationStudy through the timer helper.
            SetupTimerExecutionMethod(new TimerExecutionMethodType(this.CreateAdvancedPropagationStudy), 100);
        }

        #endregion Propagation

        #endregion

        #region File

        private void m_FileToolbar_Save_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            DialogResult result = saveFileDialog.ShowDialog();
        }

        #region Propagation

        private void CreatePropagationStudy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetupTimerExecutionMethod(new TimerExecutionMethodType(this.CreateAdvancedPropagationStudy), 100);
        }

        private void m_MenuButton_Propagation_AddSimplePropagationStudy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        private void m_MenuButton_Propagation_AddAntennaPattern_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The antenna pattern designer is also scheduled through the timer helper rather than
            // opened inline.
            SetupTimerExecutionMethod(new TimerExecutionMethodType(this.CreateAntennaPatternDesigner), 100);
        }

        #endregion Propagation	

        private void m_MenuHelp_UserManual_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Starts IExplore.exe by executable name with the help address as its argument, so
            // that executable must be resolvable on the machine.
            Process.Start("IExplore.exe", "http://wiki.lorbebex.example");

        }

        private void m_EditToolbar_Paste_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PasteFromClipboard();
        }
        #endregion

        #region Inspectors
        private void m_MenuButton_Inspectors_MessageViewer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only BarCheckItem sources are handled. The item's Checked state after the click
            // decides whether the message viewer is shown or hidden.
            BarCheckItem menuButton = e.Item as BarCheckItem;

            if (menuButton != null)
            {
                MessageViewer.SetVisibility(menuButton.Checked);
            }
        }
        #endregion

        private void bbiUpdate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            UpdateProgram();
        }



        #region Help

        private void m_MenuHelp_Contents_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Process.Start("IExplore.exe", "http://wiki.lorbebex.example");
        }

        #endregion

        #region Close

        private void m_FileMenu_Exit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Close();
        }

        #endregion

        private void m_MenuButton_Insert_TextRegion_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CreateTextRegion();
        }

        private void m_MenuButton_Insert_ScreenClippingSolraLia_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            InsertScreenClipping(false);
        }

        private void m_MenuButton_Tools_ScreenClipper_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ActivateScreenClipper();
        }

        /// <summary>
        /// Shows the study selector and schedules the matching creator. Options are compared with
        /// ==, an exact, case-sensitive string match, so each text must equal what
        /// StudySelectorForm returns.
        /// </summary>
        public void OpenNewStudy()
        {      
            StudySelectorForm form = new StudySelectorForm();
            DialogResult result = form.ShowDialog();

            // Any result other than OK, or an option matching none of the strings below, leaves
            // the program unchanged.
            if (result == DialogResult.OK)
            {
                // Each matching branch schedules its creator and returns, so at most one study is
                // started per call.
                if (form.SelectedOption == "AddPropagationStudyQuick")
                {
                    SetupTimerExecutionMethod(new TimerExecutionMethodType(this.CreatePropagationWizard), 100);
                    return;
                }
                if (form.SelectedOption == "AddPropagationStudyAdvanced")
                {
                    // The no-argument CreateAdvancedPropagationAnalyzer passes null and true to
                    // its two-argument overload.
                    SetupTimerExecutionMethod(new TimerExecutionMethodType(this.CreateAdvancedPropagationAnalyzer), 100);
                    return;
                }
                if (form.SelectedOption == "AddInterferenceStudyQuick")
                {
                    SetupTimerExecutionMethod(new TimerExecutionMethodType(this.CreateEasyInterferenceAnalyzer), 100);
                        return;
                }
                // The option text here reads "AddInterfaceStudyAdvanced", and it must match the
                // selector's value exactly as written.
                if (form.SelectedOption == "AddInterfaceStudyAdvanced")
                {
                    // This mutates the shared m_Band in place. Later path profile studies built
                    // from m_Band also see BandType.None.
                    m_Band.BandType = BandType.None;
                    // This is scheduled only after the band type change, so the analyzer starts
                    // after m_Band already holds BandType.None.
                    SetupTimerExecutionMethod(new TimerExecutionMethodType(this.CreateInterferenceAnalyzer), 100);
                    return;
                }
                if (form.SelectedOption == "AddMobileInterferenceStudyQuick")
                {
                    SetupTimerExecutionMethod(new TimerExecutionMethodType(this.CreateMobileInterferenceAnalyzer), 100);
                    return;
                }

                if (form.SelectedOption == "Add800MHzVacatedSpectrumStudy")
                {
                    SetupTimerExecutionMethod(new TimerExecutionMethodType(this.CreateInterferenceAnalyzer800Vacated), 100);
                        return;
                }
                if (form.SelectedOption == "AddPathProfileGroup")
                {
                    // This is the last check, so it needs no return.
                    SetupTimerExecutionMethod(new TimerExecutionMethodType(this.CreatePathProfileAnalyzer), 100);
                }
            }
        }
        #endregion File	

        private void m_FileToolbar_New_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The New toolbar button goes through the same study selector as OpenNewStudy.
            OpenNewStudy();
            return;
           
        }
        private void bbiWindows_GetItemData(object sender, EventArgs e)
        {
            foreach (Control c in m_MainDocumentView.Controls)
            {
            }
        }

        private void bbiWindowList_ItemPress(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        private void m_MenuHelp_About_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            About aboutForm = new About();
            // Show is modeless, so the main form stays usable and each click opens another About
            // window.
            aboutForm.Show();
        }

        private void m_MenuButton_Propagation_AddPropagationWizardStudy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // This uses the same scheduled wizard path as the "AddPropagationStudyQuick" option in
            // OpenNewStudy.
            SetupTimerExecutionMethod(new TimerExecutionMethodType(this.CreatePropagationWizard), 100);
        }

        private void m_MenuButton_Inspectors_TaskViewer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The task browser's visibility follows the check item's Checked state, and other item
            // types are ignored.
            BarCheckItem menuButton = e.Item as BarCheckItem;

            if (menuButton != null)
            {
                TaskInspector.SetTaskBrowserVisibility(menuButton.Checked);
            }
        }

        private void m_MenuButton_Inspectors_MapInspector_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            BarCheckItem menuButton = e.Item as BarCheckItem;

            if (menuButton != null)
            {
                // The map inspector is shown or hidden to match the check item's state.
                MapInspector.SetVisibility(menuButton.Checked);
            }
        }

        private void m_MenuButton_Inspectors_PropertyInspector_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            BarCheckItem menuButton = e.Item as BarCheckItem;
        }

        /// <summary>
        /// Lets the user pick a saved study file, loads it and opens it in the editor its data
        /// names. It returns the chosen path, or null when nothing was loaded.
        /// </summary>
        public String OpenStudy()
        {
            // Opens a Saved Study
            MacroPropagationStudy loadedStudy = null;

            String strFilter = "rcstudy";
            String strProcess = "rcstudy";
            // Builds the dialog filter, e.g. "(rcstudy Files *.rcstudy)|*.rcstudy|(All Files
            // *.*)|*.*": pairs of a label and a pattern separated by "|".
            String strREFilterAll = @"(" + strProcess + @" Files *." + strFilter + @")|*." + strFilter + @"|(All Files *.*)|*.*";
            String fullPathAndFileName;

            String strLastGoodFullFileName = MacroPropagationStudy.LastOpenedStudyFullFileName;
            // The last opened file name seeds the open dialog. If none is recorded, the method
            // returns null without showing any dialog.
            if (!String.IsNullOrEmpty(strLastGoodFullFileName))
            {
                fullPathAndFileName = LibCore.Helpers.FileHelper.SelectFileName_Open(strLastGoodFullFileName, "Open Study ...", strFilter, strREFilterAll);

                // DoEvents lets pending window messages, such as repainting after the dialog
                // closes, run before the possibly slow load.
                System.Windows.Forms.Application.DoEvents();

                loadedStudy = MacroPropagationStudy.Load(fullPathAndFileName);

                // A failed load is logged and returns null, and the remembered last file name
                // stays as it was.
                if (loadedStudy == null)
                {
                    Log.Error("Cannot open Study " + fullPathAndFileName);
                    return null;
                }

                // The editor is chosen by comparing the stored class name with each control's full
                // type name. A name matching none of them falls through to the propagation wizard.
                if (loadedStudy.AssociatedUIEditorFullClassName == typeof(InterferenceAnalyzerControl).FullName)
                {
                    CreateInterferenceAnalyzer(loadedStudy);
                }
                else if (loadedStudy.AssociatedUIEditorFullClassName == typeof(PathProfileAnalyzerControl).FullName)
                {
                    CreatePathProfileAnalyzer(loadedStudy);
                }
                else if (loadedStudy.AssociatedUIEditorFullClassName == typeof(PropagationAnalyzerControl).FullName)
                {
                    // Loaded advanced propagation studies pass false as the second argument, while
                    // the no-argument menu path passes true.
                    CreateAdvancedPropagationAnalyzer(loadedStudy, false);
                }
                else if (loadedStudy.AssociatedUIEditorFullClassName == typeof(MobileInterferenceAnalyzerSimpleControl).FullName)
                {
                    CreateMobileInterferenceAnalyzer(loadedStudy);
                }

                else
                {
                    CreatePropagationWizard(loadedStudy);
                }
                
                // The remembered file name is updated only after a successful load and dispatch,
                // so the next open starts from this file.
                MacroPropagationStudy.LastOpenedStudyFullFileName = fullPathAndFileName;
                return fullPathAndFileName;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Uses the same editor dispatch as OpenStudy, but takes the study from the clipboard and
        /// records no file name.
        /// </summary>
        public void OpenStudyFromClipboard()
        {
            // Opens a Saved Study
            MacroPropagationStudy loadedStudy = null;

            // DoEvents lets pending UI messages run before the clipboard is read.
            System.Windows.Forms.Application.DoEvents();

            loadedStudy = MacroPropagationStudy.LoadFromClipboard();

            // A null result is logged, and no document is opened.
            if (loadedStudy == null)
            {
                LibCore.Log.Error("Cannot open Study from Clipboard ");
                return;
            }

            if (loadedStudy.AssociatedUIEditorFullClassName == typeof(InterferenceAnalyzerControl).FullName)
            {
                CreateInterferenceAnalyzer(loadedStudy);
            }
            else if (loadedStudy.AssociatedUIEditorFullClassName == typeof(PathProfileAnalyzerControl).FullName)
            {
                CreatePathProfileAnalyzer(loadedStudy);
            }
            else if (loadedStudy.AssociatedUIEditorFullClassName == typeof(PropagationAnalyzerControl).FullName)
            {
                CreateAdvancedPropagationAnalyzer(loadedStudy, false);
            }
            else if (loadedStudy.AssociatedUIEditorFullClassName == typeof(MobileInterferenceAnalyzerSimpleControl).FullName)
            {
                CreateMobileInterferenceAnalyzer(loadedStudy);
            }

            else
            {
                CreatePropagationWizard(loadedStudy);
            }

            return;
        }

        private void m_FileToolbar_OpenStudy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenStudy();
        }

        #endregion File
        #region Task
        private void m_OpenMessageViewerButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Always shows the message viewer, whatever any check item's state is.
            MessageViewer.SetVisibility(true);
        }
        #endregion

        #region Inspectors

        private void m_MenuButton_Inspectors_MapProfile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The profile inspector's visibility follows the check item, and other item types are
            // ignored.
            BarCheckItem menuButton = e.Item as BarCheckItem;

            if (menuButton != null)
            {
                PropagationMatrixProfileInspactor.SetVisibility(menuButton.Checked);
            }
        }
        #endregion

        #region RadioBrowser

        private void m_MainMenu_RadioBrowser_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // True makes the Radio Browser ask for country and band first.
            InitRadioBrowser(true);
        }

        #endregion

        private void m_MainMenu_SaveActiveStudy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The direct cast means a null active control stays null and is skipped, while a
            // non-UserControl object would throw InvalidCastException.
            UserControl study = (UserControl)m_MainDocumentView.GetActiveTabbedDocumentControl();
            if (study != null)
            {
                // Passing the name "Save" to ObjectHelper.ExecuteMethod lets any study control
                // type take part without a shared interface.
                ObjectHelper.ExecuteMethod("Save", study);
            }
        }

        /// <summary>
        /// Hosts a RadioBrowser in a ControlHoldingForm that is 680 x 500, centred on this form and
        /// kept at least 10 from the left and top edges.
        /// </summary>
        private void InitRadioBrowser(bool a_ShowCountryBandSelectorForm)
        {
            int iFormWidth = 680;
            int iFormHeight = 500;
            // For example, an 800-wide form gives x = (800 - 680) / 2 = 60, while a 600-wide form
            // gives -40, which is raised to 10. A 500-high form gives y = 0, raised to 10.
            int x = ((this.Width - iFormWidth) / 2);
            if (x < 10)
                x = 10;
            int y = ((this.Height - iFormHeight) / 2);
            if (y < 10)
                y = 10;
            Rectangle rect = new Rectangle(x, y, iFormWidth, iFormHeight);

            RadioBrowser rb = new RadioBrowser();
            rb.m_Exclude_Roving = false;

            // With false, the browser keeps its own country and band. With true, cancelling the
            // selector returns before any holder window is created.
            if (a_ShowCountryBandSelectorForm)
            {
                CountryBandSelectorForm countryBandSelector = new CountryBandSelectorForm();
                DialogResult result = countryBandSelector.ShowDialog();
                if (result != DialogResult.OK)
                    return;

                rb.Country = countryBandSelector.Country;
                rb.Band = countryBandSelector.Band;
            }
            LibControls.ControlHoldingForm holder = new LibControls.ControlHoldingForm();

            // Setting Owner makes the holder an owned form of the main window, so it stays above
            // it and minimizes with it.
            holder.Owner = this;
            holder.IntroduceControl(rb, "Radio Browser", "Radio Browser", rect, true);

        }

        private void m_MenuButton_Interference_AddPathProfileStudy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetupTimerExecutionMethod(new TimerExecutionMethodType(this.CreatePathProfileAnalyzer), 100);
        }

        private void m_MenuButton_Interference_AddEasyInterferenceStudy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetupTimerExecutionMethod(new TimerExecutionMethodType(this.CreateEasyInterferenceAnalyzer), 100);
        }

        private void m_MainDocumentView_Load(object sender, EventArgs e)
        {
        }

        private void m_MenuButton_Interference_AddPathProfileStudyToWorkspace_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The path profile study opens as a workspace panel instead of a tab, again through
            // the timer helper.
            SetupTimerExecutionMethod(new TimerExecutionMethodType(this.CreatePathProfileAnalyzerInWorkspace), 100);
        }

        private void m_MenuButton_Interference_AddInterferenceStudyToWorkspace_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetupTimerExecutionMethod(new TimerExecutionMethodType(this.CreateInterferenceAnalyzerInWorkspace), 100);
        }

        private void m_MenuButton_Test_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TestFunction();

        }

        private void OnMenuButtonClick_Inspectors_ObjectInspector(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            BarCheckItem menuButton = e.Item as BarCheckItem;

            if (menuButton != null)
            {
                // The object inspector is reached through its shared Instance, and its visibility
                // follows the check item.
                ObjectInspectorForm.Instance.SetVisibility(menuButton.Checked);
            }
        }


        private void m_MenuButton_Interference_AddMobileIxStudy_Simple_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A mobile study from this menu starts with a null study, so its title has only a
            // number.
            SetupTimerExecutionMethod(new TimerExecutionMethodType(this.CreateMobileInterferenceAnalyzer), 100);
        }

        private void OnAddAdvancedPropagationAnalyzer(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Like the propagation wizard menu, the upper-cased caption sets the shared m_Band
            // before the analyzer is scheduled.
            m_Band = (Band)e.Item.Caption.ToUpper();
            SetupTimerExecutionMethod(new TimerExecutionMethodType(this.CreateAdvancedPropagationAnalyzer), 100);
        }

        public void CreateAdvancedPropagationAnalyzer()
        {
            // The menu path passes a null study and true, while loaded studies come in through
            // OpenStudy with false.
            CreateAdvancedPropagationAnalyzer(null, true);
        }
        #endregion
    }

}
