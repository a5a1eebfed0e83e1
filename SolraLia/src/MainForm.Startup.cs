/*
 * Builds the main window's startup and shutdown behaviour, the menu handlers that open analysis
 * documents, and the unit-preference menus. SolraLiaInitialization runs the startup steps in a
 * fixed order: it publishes the form and document view globally, loads libraries, settings,
 * terrain and plugins, queues background loaders, and closes helper windows. Most "add study" menu
 * handlers do not build documents directly; they record a delegate and a delay through
 * SetupTimerExecutionMethod and start m_MainTimer. The m_InUnitChange flag is shared by the unit
 * handlers so that check-state changes they make themselves are ignored. MainForm_FormClosing
 * saves window bounds, look and feel, default objects and user settings, which the next startup
 * reads back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Deployment.Application;

using LibCore;
using LibCore.Data;
using LibCore.Helpers;
using LibPropagation;
using LibControls;
using LibControls.Helpers;
using LibControls.DocumentView;
using LibControls.Maps;
using LibControls.Helpers;
using LibRadioControls;
using LibRadioControls.Propagation;
using LibPropagation.TSB88;
using LibRasterEngine;
using LibPluginEngine;
using LibPluginInterfaces;
using LibPluginInterfaces.Layer;


using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;


namespace SolraLia
{
    public partial class MainForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Opens a propagation study as a tabbed document in m_MainDocumentView. When a study is
        /// passed in, it is used as given and both the selector and m_Band are left alone.
        /// </summary>
        public void CreateAdvancedPropagationAnalyzer(MacroPropagationStudy a_MacroPropagationStudy, 
            bool a_ShowCountryBandSelectorForm)
        {
            // A null study is built here as a field-strength study. With the selector, a cancelled
            // dialog ends the method before anything is created or counted.
            if (a_MacroPropagationStudy == null)
            {
                if (a_ShowCountryBandSelectorForm == true)
                {
                    CountryBandSelectorForm CountryBandSelectorForm = new CountryBandSelectorForm();
                    DialogResult DialogResult = CountryBandSelectorForm.ShowDialog();
                    if (DialogResult != DialogResult.OK)
                        return;

                    // The country and band come from the dialog. The shared m_Band is not changed
                    // on this path.
                    a_MacroPropagationStudy = new MacroPropagationStudy(PropagationStudyTypeEnum.FieldStrength, CountryBandSelectorForm.Country, CountryBandSelectorForm.Band);
                }
                else
                {
                    // Without the selector, the shared m_Band is reset to None and the study
                    // gets no country.
                    m_Band.BandType = BandType.None;
                    a_MacroPropagationStudy = new MacroPropagationStudy(PropagationStudyTypeEnum.FieldStrength, null, m_Band);
                }
            }

            Screen MainFormScreen = Screen.FromPoint(this.PointToScreen(this.Location));
            int l_Width = MainFormScreen.Bounds.Width;
            int l_Height = MainFormScreen.Bounds.Height;

            PropagationAnalyzerControl PropagationAnalyzerControl = new PropagationAnalyzerControl(a_MacroPropagationStudy, 
                (string)a_MacroPropagationStudy.Band, a_MacroPropagationStudy.Country);

            Size l_Size = new Size((int)(l_Width * .80), (int)(l_Height * .80));

            Size l_MaximumAreaSize = m_MainDocumentView.Size;
            l_Size = new Size(l_MaximumAreaSize.Width - 25, m_MainDocumentView.Size.Height - 25);

            if (l_Size.Width < 725)
                l_Size.Width = 725;

            if (l_Size.Height < 625)
                l_Size.Height = 625;

            Point l_Location = new Point(10, 10);

            m_MainDocumentView.GetMaximumFloatingFormBounds();

            // m_PropagationCount only grows, so tab names stay unique while the form lives. For
            // example, a count of 2 with a band named X gives "Propagation Study #2 X", because
            // the "#0 " format adds the trailing space.
            m_PropagationCount++;
            string l_Name = "Propagation Study #" + m_PropagationCount.ToString("#0 ") + a_MacroPropagationStudy.Band.BandName.ToString();
            m_MainDocumentView.CreateTabbedDocument(PropagationAnalyzerControl, l_Name, "Propagation Designer Group");
        }

        private void m_MenuButton_PopulationCounter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PopulationCountingForm.Instance.SetVisibility(true);
        }

        /// <summary>
        /// Creates the radio workspace and its owner-held floating window with a 680 by 500 area,
        /// centred on the form's size. An offset below 10 is clamped to 10. For example, a form
        /// 1000 wide gives X = (1000 - 680) / 2 = 160, while a form 600 wide gives -40, which
        /// becomes 10.
        /// </summary>
        void InitClipboardWindow()
        {
            int l_Width1 = 680;
            int l_Height1 = 500;

            int l_X = (this.Width - l_Width1) / 2;
            if (l_X < 10)
                l_X = 10;

            int l_Y = (this.Height - l_Height1) / 2;
            if (l_Y < 10)
                l_Y = 10;

            Rectangle l_Bounds = new Rectangle(l_X, l_Y, l_Width1, l_Height1);

            m_RadioWorkspace = new RadioWorkspace();
            // The workspace gets the same Band object as the form, so later changes to m_Band's
            // BandType reach it too.
            m_RadioWorkspace.m_Band = m_Band;
            m_RadioWorkspace.m_Exclude_Roving = false;

            m_ControlHoldingForm = new ControlHoldingForm();
            m_ControlHoldingForm.Owner = this;
            m_ControlHoldingForm.MinimizeBox = true;
            m_ControlHoldingForm.IntroduceControl(m_RadioWorkspace, 
                "Radio Workspace", "Radio Workspace", l_Bounds, true);
        }

        /// <summary>
        /// Each click moves through a cycle: the first click creates the window, a click while it
        /// is visible hides it, and a click while it is hidden shows both the workspace and its
        /// holding form.
        /// </summary>
        private void m_RadioWorkspace_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (m_RadioWorkspace == null && m_ControlHoldingForm == null)
            {
                InitClipboardWindow();
                return;
            }

            if (m_ControlHoldingForm.Visible == true)
            {
                m_ControlHoldingForm.Hide();
                return;
            }

            m_RadioWorkspace.Show();
            m_ControlHoldingForm.Show();
        }

        private void m_MenuPropagationWizard_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }
        
        private void m_MenuItemAddPropagationStudyQuick_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The wizard is built later by the timer, 100 ms after the click, through the delegate
            // stored by SetupTimerExecutionMethod.
            SetupTimerExecutionMethod(new TimerExecutionMethodType(CreatePropagationWizard), 100);
        }

        private void m_MenuItemAddPropagationStudyAdvanced_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetupTimerExecutionMethod(new TimerExecutionMethodType(CreateAdvancedPropagationAnalyzer), 100);
        }

        private void m_MenuButtonInterferenceWizard_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetupTimerExecutionMethod(new TimerExecutionMethodType(CreateEasyInterferenceAnalyzer), 100);
        }

        private void m_MenuButton_Interference_AddInterferenceStudy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // m_Band is reset before the timer fires, so the deferred analyzer sees BandType.None.
            m_Band.BandType = BandType.None;
            SetupTimerExecutionMethod(new TimerExecutionMethodType(CreateInterferenceAnalyzer), 100);
        }

        private void m_MenuButton_AdvancedPropagation_All_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Clearing m_Band here also affects the radio workspace, because it holds the same
            // Band object.
            m_Band.BandType = BandType.None;
            SetupTimerExecutionMethod(new TimerExecutionMethodType(CreateAdvancedPropagationAnalyzer), 100);
        }

        private void m_MainMenu_RadioBrowserAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            InitRadioBrowser(false);
        }

        /// <summary>
        /// Keeps the Metric and English check items mutually exclusive and stores the choice in the
        /// user settings. m_InUnitChange makes this handler ignore calls made while it is changing
        /// the other item's check state.
        /// </summary>
        private void OnUnitChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (m_InUnitChange == true)
                return;

            m_InUnitChange = true;

            DevExpress.XtraBars.BarCheckItem BarCheckItem = e.Item as DevExpress.XtraBars.BarCheckItem;

            // Metric is chosen only when the clicked item is the Metric item and it ends up
            // checked. Every other case selects English. For example, clicking an already checked
            // Metric item unchecks it, so the else branch sets English and clears Metric.
            if (e.Item.Name == "m_DefaultUnit_Metric" && BarCheckItem.Checked == true)
            {
                DefaultUnits.DefaultUnit = DefaultUnitEnum.Metric;
                m_DefaultUnit_English.Checked = false;
            }
            else
            {
                DefaultUnits.DefaultUnit = DefaultUnitEnum.English;
                m_DefaultUnit_Metric.Checked = false;
            }

            AppSettings.Set(AppSettingsTypeEnum.User, "MainForm.DefaultUnit", DefaultUnits.DefaultUnit.ToString());

            m_InUnitChange = false;
        }

        /// <summary>
        /// Restores the saved length and field units at startup. Any stored length value other than
        /// Metric's name is treated as English.
        /// </summary>
        void SetDefaultUnits()
        {
            string l_DefaultUnit = AppSettings.Get("MainForm.DefaultUnit", DefaultUnitEnum.Metric.ToString());
            bool l_Metric = (l_DefaultUnit == DefaultUnitEnum.Metric.ToString());
            m_DefaultUnit_Metric.Checked = l_Metric;
            m_DefaultUnit_English.Checked = (!l_Metric);

            DefaultUnits.DefaultUnit = (l_Metric == true) ? DefaultUnitEnum.Metric : DefaultUnitEnum.English;

            // All field-unit items are cleared first, so that SetDefaultFieldUnit leaves exactly
            // one checked. An unrecognised stored value leaves none checked.
            ClearFieldUnits();

            string l_DefaultFieldUnit = AppSettings.Get("MainForm.DefaultFieldUnit", DefaultFieldUnitEnum.dBu.ToString());
            SetDefaultFieldUnit(l_DefaultFieldUnit);
        }

        /// <summary>
        /// m_InUnitChange is raised while the five items are unchecked, so OnFieldUnitChanged
        /// ignores those changes.
        /// </summary>
        void ClearFieldUnits()
        {
            m_InUnitChange = true;

            m_DefaultUnit_dBu.Checked = false;
            m_DefaultUnit_dBm.Checked = false;
            m_DefaultUnit_dBw.Checked = false;
            m_DefaultUnit_uV.Checked = false;
            m_DefaultUnit_uVm.Checked = false;

            m_InUnitChange = false;
        }

        /// <summary>
        /// Makes the five field-unit items act as a radio group and stores the choice under
        /// MainForm.DefaultFieldUnit.
        /// </summary>
        private void OnFieldUnitChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (m_InUnitChange == true)
                return;

            // ClearFieldUnits lowers m_InUnitChange again when it finishes, so the flag is raised
            // once more before the clicked item is re-checked.
            ClearFieldUnits();
            m_InUnitChange = true;

            // An item name matching none of these leaves every item unchecked and DefaultFieldUnit
            // unchanged, but that unchanged value is still saved below.
            if (e.Item.Name == "m_DefaultUnit_dBu")
            {
                DefaultUnits.DefaultFieldUnit = DefaultFieldUnitEnum.dBu;
                m_DefaultUnit_dBu.Checked = true;
            }
            else if (e.Item.Name == "m_DefaultUnit_dBm")
            {
                DefaultUnits.DefaultFieldUnit = DefaultFieldUnitEnum.dBm;
                m_DefaultUnit_dBm.Checked = true;
            }
            else if (e.Item.Name == "m_DefaultUnit_dBw")
            {
                DefaultUnits.DefaultFieldUnit = DefaultFieldUnitEnum.dBw;
                m_DefaultUnit_dBw.Checked = true;
            }
            else if (e.Item.Name == "m_DefaultUnit_uV")
            {
                DefaultUnits.DefaultFieldUnit = DefaultFieldUnitEnum.uV;
                m_DefaultUnit_uV.Checked = true;
            }
            else if (e.Item.Name == "m_DefaultUnit_uVm")
            {
                DefaultUnits.DefaultFieldUnit = DefaultFieldUnitEnum.uVm;
                m_DefaultUnit_uVm.Checked = true;
            }

            AppSettings.Set(AppSettingsTypeEnum.User, "MainForm.DefaultFieldUnit", DefaultUnits.DefaultFieldUnit.ToString());
            
            m_InUnitChange = false;
        }

        /// <summary>
        /// Matches the stored setting text exactly and case-sensitively. Any other string changes
        /// neither DefaultUnits nor the check items.
        /// </summary>
        void SetDefaultFieldUnit(string a_DefaultFieldUnit)
        {
            if (a_DefaultFieldUnit == "dBu")
            {
                DefaultUnits.DefaultFieldUnit = DefaultFieldUnitEnum.dBu;
                m_DefaultUnit_dBu.Checked = true;
            }
            else if (a_DefaultFieldUnit == "dBm")
            {
                DefaultUnits.DefaultFieldUnit = DefaultFieldUnitEnum.dBm;
                m_DefaultUnit_dBm.Checked = true;
            }
            else if (a_DefaultFieldUnit == "dBw")
            {
                DefaultUnits.DefaultFieldUnit = DefaultFieldUnitEnum.dBw;
                m_DefaultUnit_dBw.Checked = true;
            }
            else if (a_DefaultFieldUnit == "uV")
            {
                DefaultUnits.DefaultFieldUnit = DefaultFieldUnitEnum.uV;
                m_DefaultUnit_uV.Checked = true;
            }
            else if (a_DefaultFieldUnit == "uVm")
            {
                DefaultUnits.DefaultFieldUnit = DefaultFieldUnitEnum.uVm;
                m_DefaultUnit_uVm.Checked = true;
            }
        }

        private void m_MenuButton_Interference_Add800VacatedStudy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The band is set to 800 before the deferred call, although
            // CreateInterferenceAnalyzer800Vacated builds its own Band object.
            m_Band.BandType = BandType.BAND_800;
            SetupTimerExecutionMethod(new TimerExecutionMethodType(CreateInterferenceAnalyzer800Vacated), 100);
        }

        /// <summary>
        /// Parameterless overload, so it can be wrapped in a TimerExecutionMethodType delegate.
        /// </summary>
        public void CreateInterferenceAnalyzer800Vacated()
        {
            CreateInterferenceAnalyzer800Vacated(null);
        }

        /// <summary>
        /// Opens an interference analyzer flagged as an 800 vacated-spectrum study. A null study is
        /// created for country "US" with a new 800 band. A study that is passed in keeps its own
        /// band and country, but it is still flagged.
        /// </summary>
        public void CreateInterferenceAnalyzer800Vacated(MacroPropagationStudy a_MacroPropagationStudy)
        {
            Band Band = new Band(BandType.BAND_800);

            if (a_MacroPropagationStudy == null)
                a_MacroPropagationStudy = new MacroPropagationStudy(PropagationStudyTypeEnum.Interference, "US", Band);

            a_MacroPropagationStudy.Is800VacatedSpectrumStudy = true;

            InterferenceAnalyzerControl InterferenceAnalyzerControl = new InterferenceAnalyzerControl(a_MacroPropagationStudy);

            // The tab name always uses the local 800 Band, even for a study passed in. For
            // example, count 3 gives "Interference Analyzer#3 " followed by the band text, a
            // space, and the study's country.
            m_InterferenceCount++;
            string l_Name = "Interference Analyzer#" + m_InterferenceCount.ToString("#0 ") + Band.ToString()
                + " " + a_MacroPropagationStudy.Country;

            m_MainDocumentView.CreateTabbedDocument(InterferenceAnalyzerControl, l_Name, "Interference Analyzer Group");
        }

        /// <summary>
        /// The numbered Log.Info markers record how far startup got, so the last marker written
        /// shows the step that was running when a failure occurred.
        /// </summary>
        void SolraLiaInitialization()
        {
            Stopwatch SW = new Stopwatch();
            SW.Start();

            // The global references are set first, because later steps run with the form and its
            // document view already published.
            MainFormReference.MainForm = this;
            MainFormDocumentViewRef.Reference = m_MainDocumentView;
            Log.Info("1");

            string l_Version = "1.1.0.1";
            if (string.IsNullOrEmpty(l_Version))
                l_Version = "N/A";

            string l_Text = "SolraLia Ver. " + l_Version;
            this.Text = l_Text;
            Log.Info("2");

            LoadLibraries.Load();
            Log.Info("3");

            SolraLiaSettings.Initialize();
            Log.Info("4");

            // Queued to the thread pool and not awaited, so the user-area lookup runs alongside
            // the remaining steps.
            SetupUserAreaControllerInIndependentThread();
            Log.Info("5");

            SetupMainFormCoordinates();
            Log.Info("6");

            this.TopLevel = true;

            DefaultObjectsManager.Load();
            Log.Info("7");

            MessageViewer.SetupMessageViewer(this, m_MainFormStatusMessage, m_MenuButton_Inspectors_MessageViewer);
            Log.Info("8");

            // Command-line processing runs after the settings are initialized and before terrain
            // and plugins load.
            ProcessCommandLineParamaters();
            Log.Info("9");

            SolraLiaColorTables.SetupDefaultColorTables();
            Log.Info("10");

            RasterTerrain.Instance.Initialize();
            Log.Info("11");

            PluginManager.Instance.GetPlugins(typeof(ILayerPlugin));
            Log.Info("12");

            DockingHelper.MainForm = this;
            DockingHelper.MainFormDockManager = m_MainDockingManager;
            Log.Info("13");

            LoadContourTable();
            Log.Info("14");

            MapInspector.SetupInspector(this, m_MenuButton_Inspectors_MapInspector);
            Log.Info("15");

            PropagationMatrixProfileInspactor.SetupInspector(this, m_MenuButton_Inspectors_MatrixProfile);
            Log.Info("16");

            ObjectInspectorForm.Instance.SetupObjectInspector(m_MenuCheckButton_Inspectors_ObjectInspector);
            Log.Info("17");

            ExceptionInspector.Instance.SetupInspector(m_MenuButton_Inspectors_Exception);
            Log.Info("18");

            // The default objects, layer manager and ACPR manager also load on other threads, so
            // they may still be loading when this method returns.
            SolraLiaDefaultObjects.LoadInInIndependentThread();
            Log.Info("19");

            // Helper windows are closed once most of the main form's setup is complete.
            CloseLoginProgram();
            MapLayersManager.PopulateLayerManagerInIndependentThread();
            Log.Info("20");

            ACPRManager.PopulateACPRManagerInSeparateThread();
            Log.Info("21");

            MainMenuCustomInitialization();
            Log.Info("22");

            CreateShortcutIfMissing();
            m_MainDocumentView.HideWorkspace();

            // The logged time covers only the synchronous work, not the background loaders.
            SW.Stop();
            Log.Debug("The MainForm is initialized for " + SW.ElapsedMilliseconds.ToString() + "ms.");

            Log.Info("23");
        }

        /// <summary>
        /// Overwrites the program's executable with a file of the same base name and a .lgn
        /// extension. This happens only when both files exist and the executable's last-write time
        /// falls on one fixed day.
        /// </summary>
        void CheckAndUpdateLoginProgram()
        {
            string l_LoginFileName = FileHelper.GetProgramBasedFileName(".lgn");
            FileInfo LoginFileInfo = new FileInfo(l_LoginFileName);
            if (LoginFileInfo.Exists == false)
                return;

            string l_ExeFileName = FileHelper.GetProgramBasedFileName(".exe");
            FileInfo ExeFileInfo = new FileInfo(l_ExeFileName);

            if (ExeFileInfo.Exists == false)
                return;

            DateTime l_LastWriteTime = ExeFileInfo.LastWriteTime;

            if (l_LastWriteTime.Year == 2008)
            {
                if (ExeFileInfo.LastWriteTime.Month == 11)
                {
                    if (ExeFileInfo.LastWriteTime.Day == 26)
                    {
                        // A failed copy, for example because the executable is locked, is ignored,
                        // and the method simply returns.
                        try
                        {
                            File.Copy(l_LoginFileName, l_ExeFileName, true);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        private void CheckApplication()
        {
        }

        void MainMenuCustomInitialization()
        {
            // The test menu button is visible only when a debugger is attached.
            if (Debugger.IsAttached == false)
            {
                m_MenuButton_Test.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            else
            {
                m_MenuButton_Test.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            // The look and feel saved at close, and its check mark in the Appearance menu.
            SetupAppearanceMenu();
        }

        /// <summary>
        /// Restores the bounds that MainForm_FormClosing saved under the key "MainForm".
        /// </summary>
        void SetupMainFormCoordinates()
        {
            Rectangle l_Bounds = AppSettings.GetControlBounds("MainForm");
            this.Bounds = l_Bounds;
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // ApplicationClosing is set first, before the document view closes.
                TaskManager.ApplicationClosing = true;
                // The steps run in order, so an exception at any step skips the later ones,
                // including CommitUserSettings. The empty catch never cancels the close.
                m_MainDocumentView.OnClosing();
                AppSettings.SetControlBounds(this.Bounds, "MainForm");
                AppSettings.SetLookAndFeel(UserLookAndFeel.ActiveStyle.ToString(), UserLookAndFeel.ActiveSkinName,
                    UserLookAndFeel.UseWindowsXPTheme, UserLookAndFeel.UseDefaultLookAndFeel);
                DefaultObjectsManager.Save();
                AppSettings.CommitUserSettings();
            }
            catch
            {
            }
        }

        void PasteFromClipboard()
        {
            m_MainDocumentView.ActivateCursorAndPaste();
        }

        void CreateTextRegion()
        {
            m_MainDocumentView.CreateHTMLEditor((KeyEventArgs)null);
        }

        void InsertScreenClipping(bool a_HideSolraLia)
        {
            ScreenClippingForm.ShowForm();
            return;
        }

        void ActivateScreenClipper()
        {
            ScreenClippingForm.ShowForm();
            return;
        }

        /// <summary>
        /// Only one delegate slot exists. A second call before the timer fires replaces the stored
        /// delegate and restarts the timer with the new interval.
        /// </summary>
        void SetupTimerExecutionMethod(TimerExecutionMethodType a_TimerExecutionMethodDelegate, int l_DeleayInMillisec)
        {
            m_TimerExecutionMethodDelegate = a_TimerExecutionMethodDelegate;
            m_MainTimer.Interval = l_DeleayInMillisec;
            m_MainTimer.Start();
        }
        
        /// <summary>
        /// Shows the agreement until it is accepted once. OK saves false so the agreement is not
        /// shown again, and any other result exits the application.
        /// </summary>
        void ShowLicenseAgreement()
        {
            bool l_ShowLicenseAgreement = AppSettings.Get("Application.ShowLicenseAgreement", true);
            if (l_ShowLicenseAgreement == true)
            {
                LicenseAgreement LicenseAgreement = new LicenseAgreement();
                if (LicenseAgreement.ShowDialog() == DialogResult.OK)
                {
                    AppSettings.Set(AppSettingsTypeEnum.User, "Application.ShowLicenseAgreement", false);
                }
                else
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Does nothing unless the application was installed through ClickOnce network deployment.
        /// </summary>
        void UpdateProgram()
        {
            if (ApplicationDeployment.IsNetworkDeployed == false)
                return;

            ApplicationDeployment l_CurrentApplicationDeployment = ApplicationDeployment.CurrentDeployment;
            bool l_UpdateAvailable = l_CurrentApplicationDeployment.CheckForUpdate();
            if (l_UpdateAvailable == true)
            {
                DialogResult l_Result = MessageBox.Show("There is an update available. Do you wish" +
                    " to download and restart the application?",
                    "Update Available", MessageBoxButtons.YesNo);

                // Only an explicit Yes continues to the download. The application restarts only
                // when Update reports that it applied an update.
                if (l_Result == DialogResult.No)
                    return;

                bool l_Updated = l_CurrentApplicationDeployment.Update();
                if (l_Updated == true)
                    Application.Restart();
            }
            else
            {
                MessageBox.Show("You are on the current version.",
                    "No Update Available");
            }
        }

        void CreateShortcutIfMissing()
        {
        }

        void ProcessCommandLineParamaters()
        {
            string[] l_CommandLineArgs = Environment.GetCommandLineArgs();
            if (l_CommandLineArgs == null || l_CommandLineArgs.Length <= 0)
            {
                Log.Debug("No CommandLineArgs provided");
            }
            else
            {
                foreach (string CommandArg in Environment.GetCommandLineArgs())
                {
                    if (CommandArg.StartsWith("@Run") == true)
                        SetupUser(CommandArg);
                }
            }
        }

        /// <summary>
        /// Reads the hexadecimal value for key "A" using the given delimiters, parses it as a
        /// UInt32, and looks up the atom with that id. The cast to ushort keeps only the low 16
        /// bits. The atom's text is accepted as the user profile only if it contains the program's
        /// file name without its extension.
        /// </summary>
        void SetupUser(string a_CommandArgWithAtomID)
        {
            if (string.IsNullOrEmpty(a_CommandArgWithAtomID))
                return;

            string AtomIDString = null;

            try
            {
                AtomIDString = StringHelper.GetKeyValue(a_CommandArgWithAtomID, "A", "=:", ")");
                if (string.IsNullOrEmpty(AtomIDString) == false)
                {
                    UInt32 l_AtomID = StringHelper.HexStringToUInt32(AtomIDString);
                    string UserProfileString = WinAPIAtom.GetAtomValue((ushort)l_AtomID);
                    if (string.IsNullOrEmpty(UserProfileString) == false)
                    {
                        string l_ProgramFileNameWithoutExtension = FileHelper.GetProgramFileNameWithoutExtension();
                        if (string.IsNullOrEmpty(l_ProgramFileNameWithoutExtension) == false)
                        {
                            if (UserProfileString.Contains(l_ProgramFileNameWithoutExtension) == true)
                            {
                                UserLoginData.UserProfileString = UserProfileString;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                Log.Error("Exception thrown in MainForm.");
            }
        }

        /// <summary>
        /// Finds the login and bootstrap windows by class name and posts WM_CLOSE to each.
        /// PostMessage does not wait for them to close, and a window that is not found is skipped.
        /// </summary>
        void CloseLoginProgram()
        {
            try
            {
                int l_WindowHwnd = WinAPI.FindWindow("RAppWindow_Login", null);
                if (l_WindowHwnd != 0)
                {
                    MessageHelper.PostMessage((IntPtr)l_WindowHwnd, (int)LibCore.WinAPI.WindowsMessages.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                }

                int l_BootstrapWindowHwnd = WinAPI.FindWindow("RAppWindow_SolraLiaBootstrap", null);
                if (l_BootstrapWindowHwnd != 0)
                {
                    MessageHelper.PostMessage((IntPtr)l_BootstrapWindowHwnd, (int)LibCore.WinAPI.WindowsMessages.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                }
            }
            catch
            {
            }
        }

        private void SetupUserAreaControllerInIndependentThread()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(SetupUserAreaControllerInSeparateThread), null);
        }

        /// <summary>
        /// Static and run on a pool thread, so it reaches shared state only through static members.
        /// Without valid login data and without a debugger, the user id string stays null and is
        /// still sent to the gateway.
        /// </summary>
        static private void SetupUserAreaControllerInSeparateThread(Object a_Object)
        {
            LibRCGatewayShared.UserAreaController UserAreaController = null;
            string l_UserIDString = null;

            if (UserLoginData.IsValid == false)
            {
                if (Debugger.IsAttached == true)
                {
                    UserLoginData.CompanyID = 1;
                    UserLoginData.PersonID = 5;
                    l_UserIDString = UserLoginData.UserIDString;
                }
            }
            else
            {
                l_UserIDString = UserLoginData.UserIDString;
            }

            string l_ErrorInformation;
            try
            {
                string l_GatewayServiceAddress = LibRCGatewayShared.GatewayServices.GatewayServiceAddress;
                UserAreaController = LibRCGatewayShared.GatewayHelper.CallRemoteFunction(l_GatewayServiceAddress,
                    "GetUserArea", l_UserIDString, out l_ErrorInformation) as LibRCGatewayShared.UserAreaController;

                // An area the gateway returns but IsValidArea rejects is treated the same as no
                // answer, so the local file fallback is used.
                if (UserAreaController != null)
                {
                    if (UserAreaController.IsValidArea() == false)
                        UserAreaController = null;
                }
            }
            catch (System.Exception E)
            {
                Log.Error("Exception thrown while retreiving User Area from the gateway: ", E);
                UserAreaController = null;
            }

            string l_UserAreaControllerFileName = FileHelper.GetProgramBasedFileName(".uar");

            // The fallback order is the encrypted .uar file, keyed by the user id string, and then
            // a new controller holding only the continental USA. A successful gateway result is
            // written to the same file, so it can be used the next time the gateway is
            // unavailable.
            if (UserAreaController == null)
            {
                if (FileHelper.IsExisting(l_UserAreaControllerFileName) == true)
                {
                    UserAreaController = EncriptingHelper.LoadFromFile(l_UserAreaControllerFileName, UserLoginData.UserIDString) as LibRCGatewayShared.UserAreaController;
                }

                if (UserAreaController == null)
                {
                    UserAreaController = new LibRCGatewayShared.UserAreaController();
                    UserAreaController.AddContinentalUSA();
                }
            }
            else
            {
                EncriptingHelper.SaveToFile(UserAreaController, l_UserAreaControllerFileName, UserLoginData.UserIDString);
            }
        }

        /// <summary>
        /// Tries the gateway's contour table first. A null or empty reply, or an exception, falls
        /// back to the offline table. The error text returned by the gateway is not used.
        /// </summary>
        void LoadContourTable()
        {
            bool l_OnlineContourTableIsLoaded = false;
            string l_ErrorInformation;

            try
            {
                string l_URL = LibRCGatewayShared.GatewayServices.GatewayServiceAddress;
                string l_OnlineContourTable =
                    LibRCGatewayShared.GatewayHelper.CallRemoteFunction(l_URL,
                    "GetContourTable", string.Empty, out l_ErrorInformation) as string;

                if (string.IsNullOrEmpty(l_OnlineContourTable) == false)
                {
                    LibPropagation.ContourTranslationTable.SetupContourTranslationTable(l_OnlineContourTable);
                    l_OnlineContourTableIsLoaded = true;
                    Log.Info("The Online Contour Table is successfully loaded.");
                }
            }
            catch (System.Exception E)
            {
                Log.Error("Exception thrown while retreiving the Online ContourTable from the gateway: ", E);
            }

            if (l_OnlineContourTableIsLoaded == false)
            {
                // A failure of the offline load is logged, and no contour table is set up by this
                // method.
                try
                {
                    LibPropagation.ContourTranslationTable.SetupContourTranslationTableOffLine();
                    Log.Info("The Offline Contour Table is successfully loaded.");
                }
                catch
                {
                    Log.Error("Exception thrown while retreiving the Offline ContourTable");
                }
            }
        }

        /// <summary>
        /// Standard designer dispose: the components container is released only on an explicit
        /// dispose, and the base form is always disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
