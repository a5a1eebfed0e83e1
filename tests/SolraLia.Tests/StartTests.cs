using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Units;
using LibControls;
using LibPointCollections.Geo;
using LibPropagation;
using LibPropagation.TSB88;
using LibRadioControls;
using LibRadioEngineering;
using XMLSettings;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

// The main window's tests run after the other classes (see StartTestsLast).
[assembly: TestCollectionOrderer("SolraLia.Tests.StartTestsLast", "SolraLia.Tests")]

namespace SolraLia.Tests
{
    // SolraLia: the program's start and the jobs of its main window. MainForm.Instance runs the
    // 23 start steps; the licence agreement then comes up and is accepted as a user would, by
    // clicking "I Agree". Closing the main window comes last (ExitLast).
    [TestCaseOrderer("SolraLia.Tests.ExitLast", "SolraLia.Tests")]
    public class StartTests
    {
        private static MainForm s_Form;

        /// <summary>The main window, started once and shown.</summary>
        private static MainForm Started()
        {
            if (s_Form == null)
            {
                // The start asks the gateway: keep it on the loopback (GatewayTests may have set its
                // stand-in's address already).
                if (!AppSettings.Get("GatewayServiceAddress.Address", "").Contains("//127.0.0.1:"))
                    AppSettings.Set(AppSettingsTypeEnum.Main, "GatewayServiceAddress.Address", "tcp://127.0.0.1:22166/RCGatewayService");

                // The agreement shows until it is accepted; an earlier run may have accepted it.
                AppSettings.Set(AppSettingsTypeEnum.User, "Application.ShowLicenseAgreement", true);

                MainForm form = MainForm.Instance;
                bool clicked = false;
                using (Answer<LicenseAgreement>(a => { a.AcceptButton.PerformClick(); clicked = true; }))
                {
                    form.Show();
                    Pump(() => !AppSettings.Get("Application.ShowLicenseAgreement", true));
                }
                Assert.True(clicked);
                Assert.False(AppSettings.Get("Application.ShowLicenseAgreement", true));
                s_Form = form;
            }
            s_Form.Show();
            return s_Form;
        }

        /// <summary>Answers the dialog of type T when it comes up, as the user would.</summary>
        private static Timer Answer<T>(Action<T> a_Answer) where T : Form
        {
            Timer clicker = new Timer();
            clicker.Interval = 50;
            clicker.Tick += delegate
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog != null)
                {
                    clicker.Stop();
                    a_Answer(dialog);
                }
            };
            clicker.Start();
            return clicker;
        }

        /// <summary>Lets the program run until a_Done holds (or a_Seconds have passed).</summary>
        private static void Pump(Func<bool> a_Done, int a_Seconds = 60)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!a_Done() && watch.Elapsed < TimeSpan.FromSeconds(a_Seconds))
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>Clicks a menu entry on the form's bars, e.g. "File", "Default Units", "Metric".</summary>
        private static ToolStripMenuItem Click(Form a_Form, params string[] a_Path)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)Find(a_Form, a_Path);
            item.PerformClick();
            Application.DoEvents();
            return item;
        }

        private static ToolStripDropDownItem Find(Form a_Form, params string[] a_Path)
        {
            IEnumerable<ToolStripItem> items = BarItems(a_Form);
            ToolStripDropDownItem item = null;
            foreach (string caption in a_Path)
            {
                item = items.OfType<ToolStripDropDownItem>().First(i => i.Available && i.Text == caption);
                items = item.DropDownItems.Cast<ToolStripItem>();
            }
            return item;
        }

        /// <summary>The items on the form's own bars (not those of the controls in its documents).</summary>
        private static IEnumerable<ToolStripItem> BarItems(Form a_Form)
        {
            return a_Form.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<ToolStrip>()).SelectMany(s => s.Items.Cast<ToolStripItem>());
        }

        private static Form Shown(string a_Title)
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text.StartsWith(a_Title));
        }

        [Fact]
        public void MainFormStartsAndShowsItsMenus()
        {
            MainForm form = Started();
            Assert.Equal("SolraLia Ver. 1.1.0.1", form.Text);
            Assert.True(form.Visible);

            // The menus on the form's bars, as the user sees them.
            List<string> captions = BarItems(form).Where(i => i.Available && !string.IsNullOrEmpty(i.Text)).Select(i => i.Text).ToList();
            foreach (string menu in new string[] { "File", "Propagation", "Interference", "Path profiles", "Tools", "Inspectors", "Help" })
                Assert.Contains(captions, c => c.StartsWith(menu, StringComparison.OrdinalIgnoreCase));
        }

        [Fact]
        public void UserAreaFileIsReadBackOnlyWithTheSameUserId()
        {
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "StartTests.uar");
            LibRCGatewayShared.UserAreaController area = new LibRCGatewayShared.UserAreaController();
            area.AddContinentalUSA();

            EncriptingHelper.SaveToFile(area, file, "00010005");
            LibRCGatewayShared.UserAreaController back = EncriptingHelper.LoadFromFile(file, "00010005") as LibRCGatewayShared.UserAreaController;
            Assert.NotNull(back);
            Assert.True(back.IsValidArea());
            Assert.True(back.IsWithinUserArea(new LibCore.Geo.LatLon(40.0, -75.0)));
            Assert.Null(EncriptingHelper.LoadFromFile(file, "00010006"));
            System.IO.File.Delete(file);
        }

        [Fact]
        public void NewStudyOpensTheKindChosenInTheStudySelector()
        {
            MainForm form = Started();
            using (Answer<StudySelectorForm>(s => { ((ListBox)s.Controls["m_OptionsList"]).SelectedItem = "Path Profile Group"; s.AcceptButton.PerformClick(); }))
                form.OpenNewStudy();
            Pump(() => MainFormDocumentViewRef.Reference.GetActiveTabbedDocumentControl() is PathProfileAnalyzerControl);
            Assert.IsType<PathProfileAnalyzerControl>(MainFormDocumentViewRef.Reference.GetActiveTabbedDocumentControl());
        }

        [Fact]
        public void UnitItemsSetTheDefaultUnitsAndTheUserSetting()
        {
            MainForm form = Started();
            foreach (string unit in new[] { "English", "Metric" })
            {
                Click(form, "File", "Default Units", unit);
                Assert.Equal(unit, DefaultUnits.DefaultUnit.ToString());
                Assert.Equal(unit, AppSettings.Get("MainForm.DefaultUnit", ""));
            }
            foreach (string unit in new[] { "dBm", "dBu" })
            {
                Click(form, "File", "Field Strength Units", unit);
                Assert.Equal(unit, DefaultUnits.DefaultFieldUnit.ToString());
                Assert.Equal(unit, AppSettings.Get("MainForm.DefaultFieldUnit", ""));
            }
        }

        [Fact]
        public void RadioWorkspaceItemShowsTheWorkspaceAndASecondClickHidesIt()
        {
            MainForm form = Started();
            Click(form, "Tools", "Radio Workspace");
            Assert.NotNull(Shown("Radio Workspace"));
            Click(form, "Tools", "Radio Workspace");
            Assert.Null(Shown("Radio Workspace"));
        }

        [Fact]
        public void EachInspectorItemShowsItsWindowAndChecksItself()
        {
            MainForm form = Started();
            List<ToolStripMenuItem> items = Find(form, "Inspectors").DropDownItems.OfType<ToolStripMenuItem>().Where(i => i.Available).ToList();
            Assert.Equal(4, items.Count);
            foreach (ToolStripMenuItem item in items)
            {
                // Start from a hidden window (an earlier run may have left it shown).
                if (item.Checked)
                    item.PerformClick();
                item.PerformClick();
                Assert.True(item.Checked, item.Text);
                Assert.True(Shown(item.Text) != null, item.Text + " is not shown");
                item.PerformClick();
            }
        }

        [Fact]
        public void HelpAboutShowsTheProgramAndContentsStartsTheBrowser()
        {
            MainForm form = Started();
            Click(form, "Help", "About");
            Form about = Shown("About SolraLia");
            Assert.NotNull(about);
            Assert.Contains(about.Controls.OfType<Label>(), l => l.Text == form.Text);
            about.Close();

            // Contents starts the browser (the IExplore stand-in beside the exe, started from the exe's
            // folder as the README starts the program) with the help address.
            Environment.CurrentDirectory = System.IO.Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
            Click(form, "Help", "Contents");
            string browser = null;
            Pump(() => (browser = BrowserCommandLine()) != null);
            Assert.Contains("IExplore.exe", browser);
            Assert.Contains("http://wiki.lorbebex.example", browser);
            Assert.False(form.IsDisposed);
        }

        /// <summary>The command line of the browser stand-in this process started (which is ended), or null.</summary>
        private static string BrowserCommandLine()
        {
            string parent = Process.GetCurrentProcess().Id.ToString();
            foreach (string dir in System.IO.Directory.GetDirectories("/proc"))
            {
                int pid;
                string line = null;
                if (!int.TryParse(System.IO.Path.GetFileName(dir), out pid))
                    continue;
                try
                {
                    string stat = System.IO.File.ReadAllText(dir + "/stat");
                    // stat: pid (name) state ppid ...
                    if (stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1] != parent)
                        continue;
                    line = System.IO.File.ReadAllText(dir + "/cmdline").Replace('\0', ' ');
                }
                catch (Exception) { continue; }
                if (line.Contains("IExplore.exe"))
                {
                    Process.GetProcessById(pid).Kill();
                    return line;
                }
            }
            return null;
        }

        [Fact]
        public void ScreenClipperShowsTheScreenAsItIs()
        {
            MainForm form = Started();
            Pump(() => false, 1);
            Click(form, "Tools", "Screen Clipper");
            Form clipper = Shown("Screen Clipper");
            Assert.NotNull(clipper);
            // The still holds the main window's pixels (menus, captions), not one blank colour.
            Bitmap still = (Bitmap)clipper.BackgroundImage;
            Rectangle window = Rectangle.Intersect(form.Bounds, new Rectangle(Point.Empty, still.Size));
            HashSet<int> colours = new HashSet<int>();
            for (int y = window.Top; y < window.Bottom; y += 3)
                for (int x = window.Left; x < window.Right; x += 3)
                    colours.Add(still.GetPixel(x, y).ToArgb());
            clipper.Close();
            Assert.True(colours.Count > 10, colours.Count + " colours");
        }

        [Fact]
        public void ClosingSavesBoundsUnitsAndSkinAndTheNextStartRestoresTheSkin()
        {
            MainForm form = Started();
            // Units, skin and bounds other than those an earlier close saved.
            SettingsKey saved = new SettingsFile(SettingsFileType.User).Key;
            string unit = saved["MainForm"].GetSetting("DefaultFieldUnit") == "dBm" ? "dBw" : "dBm";
            string skin = saved["LookAndFeel"].GetSetting("SkinName") == "Caramel" ? "iMaginary" : "Caramel";
            Click(form, "File", "Field Strength Units", unit);
            Click(form, "Tools", "Appearance", "Skins", skin);
            form.Bounds = new Rectangle(saved["MainForm"].GetSetting("Left", 0) == 40 ? 60 : 40, 30, 900, 700);
            Rectangle bounds = form.Bounds;

            Click(form, "File", "Exit");
            Assert.True(form.IsDisposed);
            saved = new SettingsFile(SettingsFileType.User).Key;
            Assert.Equal(bounds, new Rectangle(saved["MainForm"].GetSetting("Left", 0), saved["MainForm"].GetSetting("Top", 0),
                saved["MainForm"].GetSetting("Width", 0), saved["MainForm"].GetSetting("Height", 0)));
            Assert.Equal(unit, saved["MainForm"].GetSetting("DefaultFieldUnit"));
            Assert.Equal(skin, saved["LookAndFeel"].GetSetting("SkinName"));

            // The next start is a new process: the default look, no closing under way.
            UserLookAndFeel.Default.SetDefaultStyle();
            TaskManager.ApplicationClosing = false;
            MainForm next = new MainForm();
            Assert.Equal(skin, next.UserLookAndFeel.ActiveSkinName);
            Assert.True(((ToolStripMenuItem)Find(next, "Tools", "Appearance", "Skins", skin)).Checked);
        }

        [Fact]
        public void MobileToBaseInterferenceIsFoundNearTheExistingAreaOnly()
        {
            // The start loads the ACPR tables and the default objects (last the proposed radio's).
            Started();
            Pump(() => ACPRManager.Instance.IsDataAvailable() && DefaultPropagationObjectsManager.Instance.GetDefaultProposedRadioProperties(false) != null);

            // As the mobile study's control sets up a new study, on two areas of the terrain sample
            // 12.5 kHz apart; the existing base lies inside the new area.
            MacroPropagationStudy study = new MacroPropagationStudy(PropagationStudyTypeEnum.Interference, null, Band.DefaultBand);
            MobileIxTxRxSet set = new MobileIxTxRxSet();
            set.CenterLocationNew = new LatLon(40.0, -75.0);
            set.AreaRadiusNew = (Kilometer)8;
            set.CenterLocationExisting = new LatLon(40.05, -75.05);
            set.AreaRadiusExisting = (Kilometer)3;
            foreach (MobileTX tx in new[] { set.MobileTxNew, set.MobileTxExisting })
            {
                tx.Band = new Band(BandType.BAND_UHF);
                tx.Modulation = "FM 12.5 kHz";
                tx.ERP = (Watt)50;
                tx.AntennaHeightAGL = (Meter)2;
            }
            set.MobileTxNew.Frequency = (Megahertz)463.8;
            set.MobileTxExisting.Frequency = (Megahertz)463.8125;
            set.MobileRxNew.AntennaHeight = set.MobileRxExisting.AntennaHeight = (Meter)2;

            // As the calculator form's task runs it.
            MobileIxMatrix mobileIx = study.SingleMobileInterferenceStudy.MobileIxMatrix;
            mobileIx.MobileIxTxRxSet = set;
            ((PropagationMatrix)mobileIx).CalculateMatrix(null);

            GeoMatrixF percent = mobileIx.IxPercentMatrix;
            Assert.NotNull(percent);
            Assert.True(percent.GetValue(new LatLon(40.045, -75.045)) > 0);
            Assert.Equal(0, percent.GetValue(new LatLon(39.97, -74.97)));
        }
    }

    /// <summary>
    /// Runs the main window's tests after the other classes: once shown, the message viewer takes
    /// each log line on the UI thread, which the other classes don't pump while they wait.
    /// </summary>
    public class StartTestsLast : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> a_Collections)
        {
            return new DefaultTestCollectionOrderer().OrderTestCollections(a_Collections).OrderBy(c => c.DisplayName.EndsWith(".StartTests"));
        }
    }

    /// <summary>Runs the test that closes the main window after the others of its class.</summary>
    public class ExitLast : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> a_TestCases) where TTestCase : ITestCase
        {
            return a_TestCases.OrderBy(c => c.TestMethod.Method.Name.StartsWith("Closing"));
        }
    }
}
