/*
 * These xUnit tests drive LibRadioControls Windows Forms controls the way the program's menus and
 * buttons do. Each test hosts a control in a Form, pumps the message loop with
 * Application.DoEvents, and reaches private fields and handlers through reflection. Tests that
 * need terrain, map layers or default propagation objects first call StartAsTheProgramDoes, which
 * must run before any code that reads RasterTerrain or the default objects. The helpers RadioAt460
 * and ShowCalculatedPathProfile build the radios and calculated profiles that several tests share.
 * Interference tests wait on TaskItem flags or a task group event, always with a bounded wait.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using LibControls;
using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Helpers;
using LibControls.Maps;
using LibCore.Units;
using LibPropagation;
using LibRadioControls;
using LibRadioDatabases;
using LibRadioEngineering.Interfaces;
using LibRasterEngine;
using Xunit;

namespace SolraLia.Tests
{
    // LibRadioControls: the propagation wizard walks its pages, and the radio browser shows
    // the radios of a .rtx file.
    public class RadioControlsTests
    {
        // As at start: SolraLia.ini beside the program names the sample data folder, the terrain
        // and the map layer catalogue are loaded, then the default propagation objects.
        private static void StartAsTheProgramDoes()
        {
            // Stays null until some level of the search finds a folder holding Raster\Terrain,
            // which is also what ends the outer loop.
            string data = null;
            // Walks up from the base directory. TrimEnd matters: GetDirectoryName of
            // "C:\a\bin\Debug\" is "C:\a\bin\Debug", so without the trim the first step would not
            // move up. At the root GetDirectoryName returns null, which ends the loop.
            for (string dir = AppDomain.CurrentDomain.BaseDirectory; dir != null && data == null; dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar)))
            {
                // Two candidates are tried per level, Data and SolraLia\Data. The break leaves
                // only this foreach, and the outer condition data == null then stops the climb.
                foreach (string candidate in new[] { Path.Combine(dir, "Data"), Path.Combine(dir, "SolraLia", "Data") })
                    if (Directory.Exists(Path.Combine(candidate, "Raster", "Terrain"))) { data = candidate; break; }
            }
            // If no level up to the root holds terrain data, the test stops here rather than
            // failing later inside the terrain code.
            Assert.NotNull(data);
            string ini = Path.Combine(FileHelper.GetProgramPath(), "SolraLia.ini");
            // The key, separator and line end passed here match the single line written below.
            // With no ini file the folder is null and the file gets written.
            string folder = File.Exists(ini) ? StringHelper.GetKeyValue(File.ReadAllText(ini), "DataFolder", "=", "\r\n") : null;
            // An ini that already names a folder with terrain is kept as it is, even if that
            // folder differs from the one found above.
            if (folder == null || !Directory.Exists(Path.Combine(folder, "Raster", "Terrain")))
                File.WriteAllText(ini, "DataFolder=" + data + "\r\n");
            // Terrain is loaded first. ShowCalculatedPathProfile later takes its default group as
            // the profile's data source.
            RasterTerrain.Instance.Initialize();
            // Naming a type from LibLayerPlugins loads that assembly before the layer manager is
            // populated. The string itself is thrown away.
            typeof(LibLayerPlugins.Layer).ToString();
            // Builds the map layer catalogue.
            MapLayersManager.PopulateLayerManager();
            // The default radios are made by type name from LibRadioDatabases, loaded by then.
            typeof(BaseRadio).ToString();
            // Comes last, after LibRadioDatabases is loaded through BaseRadio above.
            DefaultPropagationObjectsManager.Instance.Initialize();
        }

        /// <summary>
        /// Steps the propagation wizard forward from its first page until the navigator reports the
        /// last page.
        /// </summary>
        [Fact]
        public void PropagationWizardStepsFromTheFirstPageToTheLast()
        {
            // The wizard pages draw on terrain, layers and default objects, so the program's start
            // sequence runs first.
            StartAsTheProgramDoes();
            using (Form l_Host = new Form())
            {
                // Gives the docked wizard room to lay out its pages.
                l_Host.Size = new System.Drawing.Size(1000, 700);
                Band l_Band = new Band(BandType.BAND_UHF);
                MacroPropagationStudy l_Study = new MacroPropagationStudy(PropagationStudyTypeEnum.FieldStrength, "US", l_Band);
                // The navigator is looked up by name in the assembly that holds FinalWizardPage.
                // GetType returns null when no such type is there, and the next line turns that
                // into a readable failure.
                Type l_NavigatorType = typeof(FinalWizardPage).Assembly.GetType("LibRadioControls.PropagationWizardNavigator");
                Assert.True(l_NavigatorType != null, "PropagationWizardNavigator is not built into LibRadioControls yet");
                // CreateInstance picks the constructor that takes (study, band, culture) in that
                // order.
                IWizardNavigator l_Navigator = (IWizardNavigator)Activator.CreateInstance(l_NavigatorType, l_Study, l_Band, new CultureInfo("en-US"));
                WizardControl l_Wizard = new WizardControl(l_Navigator);
                l_Wizard.Dock = DockStyle.Fill;
                l_Host.Controls.Add(l_Wizard);
                // Showing the form and pumping messages creates the handles and the first page
                // before anything reads CurrentPage.
                l_Host.Show();
                Application.DoEvents();

                // The navigator must start on the page whose descriptor is marked first.
                Assert.True(l_Navigator.CurrentPage.WizardPageDescriptor.IsFirstPage);
                // The title pane reads its page beside the program.
                Assert.True(File.Exists(l_Navigator.WizardFullFileName(l_Navigator.WizardTitleHTMLFileName, false)));
                // Keeps each page name before moving on, so repeats can be spotted afterwards.
                List<string> l_Visited = new List<string>();
                // At most 20 steps. A navigator that never reaches its last page ends the loop,
                // and the assertion below then fails instead of the test hanging.
                for (int i = 0; i < 20 && !l_Navigator.CurrentPage.WizardPageDescriptor.IsLastPage; i++)
                {
                    l_Visited.Add(l_Navigator.CurrentPage.Name);
                    l_Wizard.DisplayNextPage();
                    Application.DoEvents();
                }

                // The last page is the final page, reached after at least the overview, the
                // calculations and the composite map.
                Assert.True(l_Navigator.CurrentPage.WizardPageDescriptor.IsLastPage);
                // The last page's content control has to be the FinalWizardPage itself.
                Assert.IsType<FinalWizardPage>(l_Navigator.CurrentPage.WizardContentControl);
                // At least three pages come before the last one.
                Assert.True(l_Visited.Count >= 3);
                // No page may come twice. The visits A, B, A would give a set of 2 against a list
                // of 3.
                Assert.Equal(l_Visited.Count, new HashSet<string>(l_Visited).Count);
            }
        }

        /// <summary>
        /// Builds the analyzer from a band name and a country code and checks the study it creates
        /// internally.
        /// </summary>
        [Fact]
        public void PropagationAnalyzerMadeFromABandAndACountryStudiesThem()
        {
            // The band and country constructor, with the names the main window passes on.
            StartAsTheProgramDoes();
            // The Band is turned into a string by Band's explicit conversion, so this uses the
            // (string, string) constructor.
            using (LibRadioControls.Propagation.PropagationAnalyzerControl l_Analyzer = new LibRadioControls.Propagation.PropagationAnalyzerControl((string)new Band(BandType.BAND_UHF), "US"))
            {
                // The study is private and is read through reflection by its field name.
                MacroPropagationStudy l_Study = (MacroPropagationStudy)typeof(LibRadioControls.Propagation.PropagationAnalyzerControl).GetField("m_MacroPropagationStudy", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(l_Analyzer);
                // A band-and-country analyzer is expected to study field strength.
                Assert.Equal(PropagationStudyTypeEnum.FieldStrength, l_Study.PropagationStudyType);
                Assert.Equal(BandType.BAND_UHF, l_Study.Band.BandType);
                Assert.Equal("US", l_Study.Country);
            }
        }

        /// <summary>
        /// Opens the modulation editor dialog with "FM" and presses OK without changing anything.
        /// </summary>
        [Fact]
        public void ModalEditorOkHandsBackTheEditedObject()
        {
            // As the radio tree's "Select Modulation Type": an editor dialog that sets no parent property.
            using (UIModalEditorDialog l_Dialog = UIModalEditorDialog.EditObject("LibRadioControls.ModulationEditor", "Select Modulation Type", true, "FM", new System.Drawing.Point(100, 100)))
            {
                // Show rather than ShowDialog, so the handler can be called without a modal loop
                // blocking the test.
                l_Dialog.Show();
                // Calls the OK handler directly. The null sender is accepted because nothing here
                // reads it.
                typeof(UIModalEditorDialog).GetMethod("m_OKButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(l_Dialog, new object[] { null, EventArgs.Empty });
                // OK has to set DialogResult, and EditedObject must still be the "FM" passed in,
                // since the editor sets no parent property.
                Assert.Equal(DialogResult.OK, l_Dialog.DialogResult);
                Assert.Equal("FM", l_Dialog.EditedObject);
            }
        }

        /// <summary>
        /// Writes three radios to a .rtx file and loads it through the browser's private
        /// LoadFromFile.
        /// </summary>
        [Fact]
        public void RadioBrowserShowsTheRadiosOfAnRtxFile()
        {
            // A .rtx file is a List<IRadio> written with the BinaryFormatter, as the browser saves it.
            List<IRadio> l_Radios = new List<IRadio>();
            // Three radios, numbered i = 0, 1, 2.
            for (int i = 0; i < 3; i++)
            {
                BaseRadio l_Radio = new BaseRadio();
                // Call signs WQT100, WQT101 and WQT102.
                l_Radio.CallSign = "WQT" + (100 + i);
                // 451.0, 451.0125 and 451.025 MHz, spaced 12.5 kHz apart.
                l_Radio.Frequency = (Megahertz)(451.0 + i * 0.0125);
                // Latitudes 40.0, 40.1 and 40.2 at 75 W.
                l_Radio.LocationLatLon = new LatLon(40.0 + i * 0.1, -75.0);
                l_Radios.Add(l_Radio);
            }
            // A fixed temp name, so each run overwrites the file left by the last one.
            string l_File = Path.Combine(Path.GetTempPath(), "SolraLiaRadioControlsTests.rtx");
            // FileMode.Create truncates an existing file before the list is written.
            using (FileStream l_Stream = new FileStream(l_File, FileMode.Create))
                new BinaryFormatter().Serialize(l_Stream, l_Radios);

            using (Form l_Host = new Form())
            {
                RadioBrowser l_Browser = new RadioBrowser();
                l_Browser.Dock = DockStyle.Fill;
                l_Host.Controls.Add(l_Browser);
                l_Host.Show();
                // The browser is shown and laid out before loading, as it would be when its Open
                // menu is used.
                Application.DoEvents();

                // The browser's Open menu item ends in LoadFromFile(name) once a file is picked.
                MethodInfo l_Load = typeof(RadioBrowser).GetMethod("LoadFromFile", BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(string) }, null);
                // LoadFromFile is found by its exact (string) signature, so another overload with
                // a different parameter list is not picked up.
                l_Load.Invoke(l_Browser, new object[] { l_File });
                Application.DoEvents();

                // ObjectArray is where the browser keeps the radios it has loaded.
                List<IRadio> l_Shown = l_Browser.ObjectArray;
                Assert.NotNull(l_Shown);
                // All three radios come back in their written order.
                Assert.Equal(3, l_Shown.Count);
                Assert.Equal(new[] { "WQT100", "WQT101", "WQT102" }, l_Shown.ConvertAll(r => r.CallSign).ToArray());
                // The second radio is 451.0 + 1 × 0.0125 = 451.0125 MHz, compared to six decimals
                // to absorb double rounding.
                Assert.Equal(451.0125, l_Shown[1].Frequency.Value, 6);

                // The grid view has one row per radio.
                DevExpress.XtraGrid.Views.Grid.GridView l_View = (DevExpress.XtraGrid.Views.Grid.GridView)typeof(RadioBrowser)
                    .GetField("m_MainGridView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(l_Browser);
                // The grid's row count must match the list, one row per radio.
                Assert.Equal(3, l_View.RowCount);
            }
        }

        /// <summary>
        /// Sets a rotation on a pattern opened from a .PT2 file, saves it to .apb, then opens the
        /// .apb again.
        /// </summary>
        [Fact]
        public void AntennaPatternEditorKeepsTheRotationThroughSaveAndOpen()
        {
            // A small PT2 file, opened as the editor's Open does for a .PT2.
            string l_Pt2 = Path.Combine(Path.GetTempPath(), "SolraLiaRadioControlsTests.PT2");
            // The header says RADIALS: 4, and exactly four radial lines follow, with field values
            // of 1000, 707, 200 and 707.
            File.WriteAllText(l_Pt2, "MAKE: RadioControlsTests\r\nMODEL: CARDIOID\r\nGAIN: 6.0\r\nFREQ: 450.0\r\nRADIALS: 4\r\n" +
                "RADIAL VALUES\r\nHORZ:0 VERT:0 FIELD:1000\r\nHORZ:9000 VERT:0 FIELD:707\r\n" +
                "HORZ:18000 VERT:0 FIELD:200\r\nHORZ:27000 VERT:0 FIELD:707\r\n");
            // The .apb file sits beside the .PT2 under the same name.
            string l_Apb = Path.ChangeExtension(l_Pt2, ".apb");
            using (Form l_Host = new Form())
            {
                LibRadioControls.Editors.AntennaPatternEditor l_Editor = new LibRadioControls.Editors.AntennaPatternEditor();
                l_Host.Controls.Add(l_Editor);
                l_Host.Show();
                // The pattern is built straight from the .PT2 path and handed to the editor.
                l_Editor.EditObject = new LibRadioEngineering.Antenna.AntennaPattern(l_Pt2);
                // The azimuth box sets Azimuth; Save writes EditObject to the .apb.
                l_Editor.Azimuth = 90.0;
                // Saved after the azimuth is set, so the rotation the file holds is 90.
                SerializationHelper.SaveToFile(l_Apb, l_Editor.EditObject);

                // Open with another azimuth in the box: the saved rotation comes back.
                l_Editor.Azimuth = 45.0;
                // Setting EditObject from the loaded file has to replace the 45 in the box with
                // the rotation stored in the pattern.
                l_Editor.EditObject = SerializationHelper.LoadFromFile(l_Apb);
                // The editor and the pattern must both report 90, not the 45 typed just before
                // opening.
                Assert.Equal(90.0, l_Editor.Azimuth);
                Assert.Equal(90.0, ((LibRadioEngineering.Antenna.AntennaPattern)l_Editor.EditObject).HPatternRotation.Value);
            }
        }

        /// <summary>
        /// Fills start, end and count but no step, then generates the list of frequencies.
        /// </summary>
        [Fact]
        public void FrequencyRangeWithATypedCountEndsOnTheEndFrequency()
        {
            // Add Frequency Range: 100 to 101 MHz in 5 frequencies gives a 250 kHz step.
            using (FrequencyRangeEditorForm l_Form = new FrequencyRangeEditorForm())
            {
                // Reads one of the form's private TextEdit boxes by its field name.
                Func<string, DevExpress.XtraEditors.TextEdit> l_Box = n => (DevExpress.XtraEditors.TextEdit)typeof(FrequencyRangeEditorForm)
                    .GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(l_Form);
                // All four boxes are emptied first, so a default step left in a box cannot compete
                // with the typed count.
                foreach (string l_Name in new[] { "m_txtStartFrequency", "m_txtEndFrequency", "m_txtStep", "m_txtNumSteps" })
                    l_Box(l_Name).Text = string.Empty;
                l_Box("m_txtStartFrequency").Text = "100";
                l_Box("m_txtEndFrequency").Text = "101";
                // Five frequencies over 1 MHz means four gaps: 1 / (5 - 1) = 0.25 MHz.
                l_Box("m_txtNumSteps").Text = "5";

                // Expected: 100, 100.25, 100.5, 100.75 and 101.
                List<Megahertz> l_List = l_Form.GenerateRangeFrequencyList();
                Assert.Equal(5, l_List.Count);
                Assert.Equal(100.0, l_List[0].Value, 6);
                // The fifth value has to land exactly on the end frequency, within six decimals.
                Assert.Equal(101.0, l_List[4].Value, 6);
            }
        }

        /// <summary>
        /// Fills the editor from a comma-separated string, then appends one frequency as the pool
        /// hand-off does.
        /// </summary>
        [Fact]
        public void FrequenciesAddedFromThePoolStartOnTheirOwnLine()
        {
            // The box as EditObject fills it, then Add Frequencies From Pool hands over 451 MHz.
            using (Form l_Host = new Form())
            {
                LibRadioControls.Editors.NewProposedFrequenciesEditor l_Editor = new LibRadioControls.Editors.NewProposedFrequenciesEditor();
                l_Host.Controls.Add(l_Editor);
                // EditObject takes the frequencies as one comma-separated string.
                l_Editor.EditObject = "450.1,450.2";
                // AppendFrequencies is private and takes the plain doubles that the pool passes
                // on.
                typeof(LibRadioControls.Editors.NewProposedFrequenciesEditor).GetMethod("AppendFrequencies", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(l_Editor, new object[] { new List<double> { 451.0 } });

                // The text box that shows the frequencies, read by its field name.
                TextBox l_Text = (TextBox)typeof(LibRadioControls.Editors.NewProposedFrequenciesEditor)
                    .GetField("m_FrequencyText", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(l_Editor);
                // Counts the non-empty lines: 450.1, 450.2 and 451.0. Had 451.0 been joined onto
                // the last line, the count would be 2.
                Assert.Equal(3, l_Text.Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length);
                // The parsed selection keeps the order and the values of all three.
                Assert.Equal(new[] { 450.1, 450.2, 451.0 }, l_Editor.GetSelectedFrequencies().ConvertAll(f => f.Value).ToArray());
            }
        }

        // A radio on 460.125 MHz at the given latitude, 75.02 W.
        private static BaseRadio RadioAt460(Band a_Band, double a_Latitude)
        {
            // The radio is built for the given band. Callers pass the study's band.
            BaseRadio l_Radio = new BaseRadio(a_Band);
            l_Radio.LocationLatLon = new LatLon(a_Latitude, -75.02);
            l_Radio.Frequency = (Megahertz)460.125;
            return l_Radio;
        }

        // As Add Path Profile Study with 150 MHz, zone 1 and ratio 0.6 (the defaults), 33.93 km:
        // the profile is shown in its control on a_Host and calculated.
        private static PathProfileControl ShowCalculatedPathProfile(Form a_Host, PathProfile a_Profile)
        {
            // Needs RasterTerrain to be initialized, so each caller runs StartAsTheProgramDoes
            // first.
            a_Profile.TerrainDataSource = RasterTerrain.Instance.GetDefaultGroup();
            // 150 MHz, the frequency that the Fresnel radius check below is worked from.
            a_Profile.Frequency = (Megahertz)150.0;
            PathProfileControl l_Control = new PathProfileControl(a_Profile);
            a_Host.Controls.Add(l_Control);
            a_Host.Show();
            // Set by the calculated event. The handler is attached before the endpoints are set,
            // so an event raised by setting them cannot be missed.
            bool l_Drawn = false;
            a_Profile.PathProfileCalculatedEvent += (s, e) => l_Drawn = true;
            // Start at 40.0 N 75.1667 W, end at 39.8333 N 74.8333 W. That is about 18.5 km
            // north–south and 28.5 km east–west, roughly 33.9 km in all.
            a_Profile.StartLocationLatLon = new LatLon(40.0, -75.0 - 1.0 / 6);
            a_Profile.EndLocationLatLon = new LatLon(39.0 + 5.0 / 6, -74.0 - 5.0 / 6);
            // Pumps messages every 100 ms for up to 600 rounds, about 60 s, until the event fires.
            for (int i = 0; i < 600 && !l_Drawn; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
            Assert.True(l_Drawn, "the profile was not calculated");
            return l_Control;
        }

        /// <summary>
        /// Checks that the Fresnel curve drops one zone radius in metres, times the 0.6 ratio,
        /// below the line at mid-path.
        /// </summary>
        [Fact]
        public void PathProfileFresnelCurveLiesTheZoneRadiusInMetersBelowTheLineAtMidPath()
        {
            StartAsTheProgramDoes();
            PathProfile l_Profile = new PathProfile();
            using (Form l_Host = new Form())
            {
                PathProfileControl l_Control = ShowCalculatedPathProfile(l_Host, l_Profile);

                // One span: the line runs from StartRCAMSL to EndRCAMSL. Mid-path the zone radius is
                // 17.32*sqrt(16.97*16.97/(0.15*33.93)), about 130 m.
                Assert.Equal(0, l_Profile.ObstructionPoints.NumPoints);
                // The plotted Fresnel points are read from the control's private list.
                ZedGraph.PointPairList l_Curve = (ZedGraph.PointPairList)typeof(PathProfileControl)
                    .GetField("m_FresnelZoneDataList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(l_Control);
                // The point at index Count / 2 stands for mid-path.
                ZedGraph.PointPair l_Mid = l_Curve[l_Curve.Count / 2];
                // The X of the last point is the path length, in the same units as the X of the
                // mid point.
                double l_Length = l_Curve[l_Curve.Count - 1].X;
                // Linear interpolation of the line's height at the mid point's X, between
                // StartRCAMSL and EndRCAMSL.
                double l_Line = l_Profile.StartRCAMSL.Value + (l_Profile.EndRCAMSL.Value - l_Profile.StartRCAMSL.Value) * l_Mid.X / l_Length;
                // Dividing by the 0.6 ratio gives the full zone radius, which should be about 130
                // m. A curve in feet would sit near 427 and fall outside 125–135.
                Assert.InRange((l_Line - l_Mid.Y) / 0.6, 125.0, 135.0);
            }
        }

        /// <summary>
        /// Clears a calculated profile and checks that the plotted line and the 34 km axis do not
        /// stay behind.
        /// </summary>
        [Fact]
        public void PathProfileClearedShowsNeitherTheOldLineNorTheOldScale()
        {
            StartAsTheProgramDoes();
            PathProfile l_Profile = new PathProfile();
            using (Form l_Host = new Form())
            {
                PathProfileControl l_Control = ShowCalculatedPathProfile(l_Host, l_Profile);
                // Reads any private field of the control by its name.
                Func<string, object> l_Field = n => typeof(PathProfileControl).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(l_Control);
                // A reference to the list object is kept, so the check below sees whether that
                // same list is emptied.
                ZedGraph.PointPairList l_Line = (ZedGraph.PointPairList)l_Field("m_TxRxLineDataList");
                // A calculated profile plots the line with four points.
                Assert.Equal(4, l_Line.Count);

                // File > Clear Current Study: the 34 km line and scale go with the profile.
                typeof(PathProfileControl).GetMethod("m_MenuItem_Clear_ItemClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(l_Control, new object[] { null, null });
                // The list held before clearing must now be empty, not merely replaced inside the
                // control.
                Assert.Empty(l_Line);
                // An axis maximum under 30 km shows that the scale no longer spans the old 34 km
                // path.
                Assert.True(((ZedGraph.GraphPane)l_Field("m_TerrainPane")).XAxis.Scale.Max < 30.0);
            }
        }

        /// <summary>
        /// Creates two profiles, focuses the second, renames it, and removes the active one.
        /// </summary>
        [Fact]
        public void PathProfileRemovedIsTheHighlightedOneWhenAnotherHasItsName()
        {
            PathProfileStudy l_Study = new PathProfileStudy();
            using (Form l_Host = new Form())
            {
                PathProfileTreeViewControl l_TreeView = new PathProfileTreeViewControl();
                Panel l_Panel = new Panel();
                l_Host.Controls.Add(l_TreeView);
                l_Host.Controls.Add(l_Panel);
                // The tree is tied to the study, and to the panel where profile controls are
                // shown.
                l_TreeView.Initialize(l_Study, l_Panel);
                l_Host.Show();
                // Two profiles are created, so the collection holds two entries before the
                // removal.
                l_TreeView.CreateSinglePathProfile();
                l_TreeView.CreateSinglePathProfile();
                DevExpress.XtraTreeList.TreeList l_Tree = (DevExpress.XtraTreeList.TreeList)typeof(PathProfileTreeViewControl)
                    .GetField("m_TreeList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(l_TreeView);
                // Focusing the second node makes its profile the active one.
                l_Tree.FocusedNode = l_Tree.Nodes[1];
                // The first profile object is kept so the remaining entry can be compared by
                // identity.
                PathProfile l_First = l_Study.PathProfileCollection.CollectionList[0];

                // "Profile 2" renamed "Profile" in its Name field, then Remove Profile.
                l_TreeView.GetActivePathProfileControl().PathProfile.Name = "Profile";
                // Removes whatever profile is active after the rename.
                l_TreeView.RemoveActiveProfile();
                // Exactly the first profile object must remain, so removal has to go by the
                // focused profile rather than by a name match.
                Assert.Equal(new[] { l_First }, l_Study.PathProfileCollection.CollectionList.ToArray());
            }
        }

        /// <summary>
        /// Picks the second combiner in the selector pane, presses Add, and checks the result and
        /// the popup.
        /// </summary>
        [Fact]
        public void CompositeFSSelectorAddKeepsThePickedCombinerAndClosesThePopup()
        {
            using (Form l_Host = new Form())
            {
                // The pane sits in a DevExpress popup container, which Add is expected to hide.
                DevExpress.XtraBars.PopupControlContainer l_Popup = new DevExpress.XtraBars.PopupControlContainer();
                CompositeFSSelectorPane l_Pane = new CompositeFSSelectorPane();
                l_Popup.Controls.Add(l_Pane);
                l_Host.Controls.Add(l_Popup);
                l_Host.Show();
                ((ListBox)l_Pane.Controls.Find("m_FSCombinerMethodListBox", true)[0]).SelectedIndex = 1;
                ((Button)l_Pane.Controls.Find("m_AddButton", true)[0]).PerformClick();
                // The second list entry is expected to be MinFS. The ?. gives null when nothing is
                // selected, so the assert fails rather than throws.
                Assert.Equal("MinFS", l_Pane.SelectedFSCombinerInfo?.TypeName);
                // The popup must be hidden once Add is clicked.
                Assert.False(l_Popup.Visible);
            }
        }

        /// <summary>
        /// Sets known to-one and from-one percentages on an interferer, exports all rows, and looks
        /// for the values in the XML.
        /// </summary>
        [Fact]
        public void InterferenceExportPutsTheIxPercentagesUnderTheScreensColumns()
        {
            StartAsTheProgramDoes();
            Band l_Band = new Band(BandType.BAND_UHF);
            MacroPropagationStudy l_Study = new MacroPropagationStudy(PropagationStudyTypeEnum.Interference, "US", l_Band);
            using (Form l_Host = new Form())
            using (InterferenceAnalyzerControl l_Analyzer = new InterferenceAnalyzerControl(l_Study))
            {
                l_Analyzer.Dock = DockStyle.Fill;
                l_Host.Controls.Add(l_Analyzer);
                l_Host.Show();
                // The analyzer is shown and laid out before radios are appended.
                Application.DoEvents();

                // The proposed radio and the interferer share 460.125 MHz. They are 0.07° of
                // latitude apart, about 7.8 km.
                BaseRadio l_Radio = new BaseRadio(l_Band);
                l_Radio.Name = "Proposed";
                l_Radio.LocationLatLon = new LatLon(40.03, -75.02);
                l_Radio.Frequency = (Megahertz)460.125;
                BaseRadio l_IxRadio = new BaseRadio(l_Band);
                l_IxRadio.CallSign = "KQA101";
                l_IxRadio.LocationLatLon = new LatLon(40.1, -75.02);
                l_IxRadio.Frequency = (Megahertz)460.125;
                // Appending to the analyzed browser gives the radio its entry in
                // PropagationStudy_Analyzed, which the next line reads.
                l_Analyzer.AnalyzedRadioBrowser.AppendData(new List<IRadio> { l_Radio }, true);
                SingleRadioPropagation l_Proposed = l_Study.PropagationStudy_Analyzed.Get(l_Radio);
                // The interfering study points back to the proposed propagation and to the macro
                // study.
                l_Proposed.InterferingStudy = new InterferingStudy(l_Proposed);
                l_Proposed.InterferingStudy.MyMacroPropagationStudy = l_Study;
                l_Proposed.InterferingStudy.AppendRadioList(new List<IRadio> { l_IxRadio }, true);
                // The screen shows the to-one percentage under "Ix Caused" and the from-one under "Ix Received".
                SingleRadioPropagation l_Ix = l_Proposed.InterferingStudy.Get(l_IxRadio);
                // 40 and 12.5 are distinct, so swapped columns would show up in the asserts.
                l_Ix.SetInterferenceMatrix_ToOne(new InterferenceMatrix { PercentInterference = (Percent)40.0 });
                l_Ix.SetInterferenceMatrix_FromOne(new InterferenceMatrix { PercentInterference = (Percent)12.5 });

                // Export to Excel > All ends in Export(name, All) once a file is picked.
                string l_File = Path.Combine(Path.GetTempPath(), "SolraLiaInterferenceExport.xml");
                // Export is private and takes the file name and the selection kind.
                typeof(InterferenceAnalyzerControl).GetMethod("Export", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(l_Analyzer, new object[] { l_File, WithSelectionTypeEnum.All });

                System.Xml.XmlDocument l_Xml = new System.Xml.XmlDocument();
                l_Xml.Load(l_File);
                // The XPath finds the row holding a cell "KQA101" and its cell whose Column
                // attribute is "Ix Caused". The percentage comes out as "40", not "40.0".
                Assert.Equal("40", l_Xml.SelectSingleNode("//Row[Cell='KQA101']/Cell[@Column='Ix Caused']").InnerText);
                // The from-one value goes under "Ix Received".
                Assert.Equal("12.5", l_Xml.SelectSingleNode("//Row[Cell='KQA101']/Cell[@Column='Ix Received']").InnerText);
            }
        }

        /// <summary>
        /// Prints an overview PDF for two proposed radios, then a one-to-one report, and reads the
        /// text back.
        /// </summary>
        [Fact]
        public void InterferenceOverviewGivesEachProposedRadioItsHeaderAndItsOwnInterferers()
        {
            StartAsTheProgramDoes();
            Band l_Band = new Band(BandType.BAND_UHF);
            MacroPropagationStudy l_Study = new MacroPropagationStudy(PropagationStudyTypeEnum.Interference, "US", l_Band);
            List<SingleRadioPropagation> l_Proposed = new List<SingleRadioPropagation>();
            // Two proposed radios, each paired with an interferer of its own.
            foreach (double l_Frequency in new[] { 460.125, 460.5 })
            {
                BaseRadio l_Radio = new BaseRadio(l_Band);
                l_Radio.LocationLatLon = new LatLon(40.03, -75.02);
                l_Radio.Frequency = (Megahertz)l_Frequency;
                BaseRadio l_IxRadio = new BaseRadio(l_Band);
                // 460.125 is below 460.2 and gets KQA101. 460.5 gets KQA114.
                l_IxRadio.CallSign = l_Frequency < 460.2 ? "KQA101" : "KQA114";
                l_IxRadio.LocationLatLon = new LatLon(40.1, -75.02);
                // Each interferer sits 12.5 kHz above its proposed radio.
                l_IxRadio.Frequency = (Megahertz)(l_Frequency + 0.0125);
                // Built directly, not through the macro study, so these propagations live only in
                // this list.
                SingleRadioPropagation l_Prop = new SingleRadioPropagation(l_Radio);
                l_Prop.InterferingStudy = new InterferingStudy(l_Prop);
                l_Prop.InterferingStudy.MyMacroPropagationStudy = l_Study;
                l_Prop.InterferingStudy.AppendRadioList(new List<IRadio> { l_IxRadio }, true);
                l_Proposed.Add(l_Prop);
            }
            // Printing > With Checked Proposed > Overview: the dialog's OK writes the PDF.
            string l_File = Path.Combine(Path.GetTempPath(), "SolraLiaIxOverview.pdf");
            using (IxPrintingForm l_Form = new IxPrintingForm())
            {
                // The form prints the proposed propagations it is given, in list order.
                l_Form.ListProposedRadiosProp = l_Proposed;
                ((TextBox)typeof(IxPrintingForm).GetField("m_FileNameText", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(l_Form)).Text = l_File;
                // The OK handler writes the PDF to the name in the file box.
                typeof(IxPrintingForm).GetMethod("m_OKButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(l_Form, new object[] { null, EventArgs.Empty });
            }
            // The PDF's texts in order: each proposed frequency, then its own interferer only.
            List<string> l_Texts = new List<string>();
            // Picks up literal-string text operators for the two frequencies and the KQA call
            // signs. Text drawn in any other form would not match.
            foreach (System.Text.RegularExpressions.Match l_Match in System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(l_File), @"\((460\.125|460\.5|KQA1\d\d)\) Tj"))
                l_Texts.Add(l_Match.Groups[1].Value);
            // Each frequency has to come right before its own interferer, and never before the
            // other radio's interferer.
            Assert.Equal(new[] { "460.125", "KQA101", "460.5", "KQA114" }, l_Texts.ToArray());

            // One to one: the proposed radio's call sign is printed as the existing one's is.
            ((BaseRadio)l_Proposed[0].Radio).CallSign = "WQP500";
            // Pairs the first proposed radio with its first interferer. The third argument is
            // null.
            TwoInterferingRadios l_Pair = new TwoInterferingRadios(l_Proposed[0], l_Proposed[0].InterferingStudy.GetSingleRadioPropagationList(true)[0], null);
            // Writes to the same file, replacing the overview.
            new LibRadioControls.Interference.InterferenceReport1To1(new List<TwoInterferingRadios> { l_Pair }).ExportToPdf(l_File);
            // The proposed radio's new call sign must appear as a text operator, the same way an
            // existing radio's does.
            Assert.Contains("(WQP500) Tj", File.ReadAllText(l_File));
        }

        /// <summary>
        /// Runs the receiving stage and the three matrix stages for a proposed radio whose
        /// InterferingStudy is null.
        /// </summary>
        [Fact]
        public void InterferenceCalculationPassesByAProposedRadioWithoutAnInterferingStudy()
        {
            // A checked proposed radio that has no interfering study: each stage skips its interferers.
            StartAsTheProgramDoes();
            Band l_Band = new Band(BandType.BAND_UHF);
            MacroPropagationStudy l_Study = new MacroPropagationStudy(PropagationStudyTypeEnum.Interference, "US", l_Band);
            // This propagation gets no InterferingStudy, unlike the ones in the other interference
            // tests.
            SingleRadioPropagation l_Proposed = new SingleRadioPropagation(RadioAt460(l_Band, 40.03));
            using (LibRadioControls.Interference.InterferenceCalculatorControl l_Calculator = new LibRadioControls.Interference.InterferenceCalculatorControl())
            {
                l_Calculator.MacroPropagationStudy = l_Study;
                l_Calculator.SelectedRadioList = new List<SingleRadioPropagation> { l_Proposed };
                // The receiving stage, as preparation starts it; then the interference matrices, with
                // the radio's receiving matrix in place.
                typeof(LibRadioControls.Interference.InterferenceCalculatorControl).GetMethod("CalculateReceivingIxMatricesAnContours", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(l_Calculator, null);
                // The matrix stages below read this receiving matrix, so it is created from the
                // study defaults first.
                l_Proposed.CreateFSMatrix_ReceivingIxAtProposed(l_Study.PropagationStudyDefaults.DefaultFSMatrixDescriptor_ReceivingIX);
                Assert.NotNull(l_Proposed.GetFSMatrix_ReceivingIxAtProposed());
                // There are no asserts after this point; the test passes only if none of the three
                // stages throws.
                l_Calculator.CalculateIxMatrixFromAllInterfering(l_Proposed);
                l_Calculator.CalculateIxMatrixFromEachInterfering(l_Proposed);
                l_Calculator.CalculateIxMatrixFromProposedToEachInterfering(l_Proposed);
            }
        }

        /// <summary>
        /// Cancels once during preparation and once during the receiving FS stage, and checks that
        /// no later stage starts.
        /// </summary>
        [Fact]
        public void InterferenceCalculationCancelledGoesNoFurther()
        {
            // Calculate, then Cancel at once, while the preparation runs: no FS stage is started.
            StartAsTheProgramDoes();
            Band l_Band = new Band(BandType.BAND_UHF);
            MacroPropagationStudy l_Study = new MacroPropagationStudy(PropagationStudyTypeEnum.Interference, "US", l_Band);
            SingleRadioPropagation l_Proposed = new SingleRadioPropagation(RadioAt460(l_Band, 40.03));
            // Here the proposed radio does have an interfering study, holding one radio about 7.8
            // km north.
            l_Proposed.InterferingStudy = new InterferingStudy(l_Proposed);
            l_Proposed.InterferingStudy.MyMacroPropagationStudy = l_Study;
            l_Proposed.InterferingStudy.AppendRadioList(new List<IRadio> { RadioAt460(l_Band, 40.1) }, true);
            Type l_Type = typeof(LibRadioControls.Interference.InterferenceCalculatorControl);
            using (InterferenceAnalyzerControl l_Analyzer = new InterferenceAnalyzerControl(l_Study))
            using (LibRadioControls.Interference.InterferenceCalculatorControl l_Calculator = new LibRadioControls.Interference.InterferenceCalculatorControl())
            {
                l_Calculator.MacroPropagationStudy = l_Study;
                l_Calculator.InterferenceAnalyzerControl = l_Analyzer;
                l_Calculator.SelectedRadioList = new List<SingleRadioPropagation> { l_Proposed };
                // Reads a private field of the calculator by name.
                Func<string, object> l_Field = n => l_Type.GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(l_Calculator);
                // Invokes a private click handler with a null sender and empty event arguments.
                Action<string> l_Click = n => l_Type.GetMethod(n, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(l_Calculator, new object[] { null, EventArgs.Empty });
                // Calculate starts the preparation, and Cancel follows straight after.
                l_Click("OnCalculateButtonClick");
                l_Click("m_CancelCalculationButton_Click");
                TaskItem l_Preparation = (TaskItem)l_Field("m_TaskItem_PrepareForInterferenceCalculations");
                // Waits up to 1000 × 10 ms, about 10 s, for the preparation task to finish.
                for (int i = 0; i < 1000 && !l_Preparation.IsDone; i++)
                    System.Threading.Thread.Sleep(10);
                // The preparation task must be marked cancelled, not merely done.
                Assert.True(l_Preparation.Cancelled);
                // The task group name still names the interference stage, so no FS stage took its
                // place.
                Assert.StartsWith("Interference Calculations", (string)l_Field("m_TaskGroupUniqueName"));

                // Cancel while the receiving FS matrices are calculated: the causing stage is not started.
                Assert.True(l_Study.PrepareForInterferenceCalculations(l_Proposed));
                // Starts the receiving FS stage, which sets the current task group name.
                l_Type.GetMethod("CalculateReceivingIxMatricesAnContours", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(l_Calculator, null);
                System.Threading.ManualResetEvent l_Ended = new System.Threading.ManualResetEvent(false);
                // Attached before Cancel, so a group that completes quickly still sets the event.
                TaskManager.Instance.GetTaskGroup((string)l_Field("m_TaskGroupUniqueName")).TaskGroupCompletedEvent += (g, e) => l_Ended.Set();
                l_Click("m_CancelCalculationButton_Click");
                // Waits up to 10 s for the receiving group to complete after the cancel.
                Assert.True(l_Ended.WaitOne(10000));
                // The name is still that of the receiving stage, so the causing stage was never
                // started.
                Assert.StartsWith("FS Calculations (Receiving Ix)", (string)l_Field("m_TaskGroupUniqueName"));
            }
        }

        /// <summary>
        /// Starts a mobile calculation on the analyzer's default study and cancels it at once.
        /// </summary>
        [Fact]
        public void MobileInterferenceCancelStopsTheCalculation()
        {
            // The mobile study's own default set; Calculate, then the Cancel button at once.
            StartAsTheProgramDoes();
            // The analyzer is built with null and makes its own study, read just below.
            using (MobileInterferenceAnalyzerSimpleControl l_Analyzer = new MobileInterferenceAnalyzerSimpleControl(null))
            using (LibRadioControls.Interference.MobileIxCalculatorControl l_Calculator = new LibRadioControls.Interference.MobileIxCalculatorControl())
            {
                Type l_Type = typeof(LibRadioControls.Interference.MobileIxCalculatorControl);
                MacroPropagationStudy l_Study = (MacroPropagationStudy)typeof(MobileInterferenceAnalyzerSimpleControl).GetField("m_MacroPropagationStudy", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(l_Analyzer);
                l_Calculator.MacroPropagationStudy = l_Study;
                // The single default set of the study's mobile matrix is the only one calculated.
                l_Calculator.SelectedMobileIxTxRxSets = new List<MobileIxTxRxSet> { l_Study.SingleMobileInterferenceStudy.MobileIxMatrix.MobileIxTxRxSet };
                l_Calculator.MobileInterferenceAnalyzerSimpleControl = l_Analyzer;
                l_Type.GetMethod("OnCalculateButtonClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(l_Calculator, new object[] { null, EventArgs.Empty });
                object l_Cancel = l_Type.GetField("m_CancelCalculationButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(l_Calculator);
                // Control.OnClick raises the button's Click handlers directly. Unlike
                // PerformClick, it does not check whether the button can be selected.
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(l_Cancel, new object[] { EventArgs.Empty });
                TaskItem l_Task = (TaskItem)l_Type.GetField("m_TaskItem_MobileToBaseIxCalculations", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(l_Calculator);
                // Waits up to 3000 × 10 ms, about 30 s, for the mobile-to-base task.
                for (int i = 0; i < 3000 && !l_Task.IsDone; i++)
                    System.Threading.Thread.Sleep(10);
                Assert.True(l_Task.IsDone);
                // A null percent matrix shows that the cancelled run stored no result.
                Assert.Null(l_Study.SingleMobileInterferenceStudy.MobileIxMatrix.IxPercentMatrix);
            }
        }

        /// <summary>
        /// Appends a proposed radio to an analyzer that is never shown and makes its propagation
        /// active.
        /// </summary>
        [Fact]
        public void ShowFootprintRadiosKeepsTheProposedList()
        {
            // Show Footprint Radios swaps only the interfering list; the Proposed list, filled
            // without showing a window, still holds its radio.
            StartAsTheProgramDoes();
            // The 800 band, matching the radio's 822.5375 MHz.
            Band l_Band = new Band(BandType.BAND_800);
            MacroPropagationStudy l_Study = new MacroPropagationStudy(PropagationStudyTypeEnum.Interference, "US", l_Band);
            using (InterferenceAnalyzerControl l_Analyzer = new InterferenceAnalyzerControl(l_Study))
            {
                // Vacated radios are turned on before the radio is appended.
                l_Study.ShowVacatedRadios = true;
                BaseRadio l_Radio = new BaseRadio(l_Band);
                l_Radio.Name = "Proposed";
                l_Radio.LocationLatLon = new LatLon(40.05, -75.05);
                l_Radio.Frequency = (Megahertz)822.5375;
                l_Analyzer.AnalyzedRadioBrowser.AppendData(new List<IRadio> { l_Radio }, true);
                // The propagation just appended must still be found and made active, so the call
                // has to return true.
                Assert.True(l_Analyzer.AnalyzedRadioBrowser.SetActiveSingleRadioPropagation(l_Study.PropagationStudy_Analyzed.Get(l_Radio)));
            }
        }

        /// <summary>
        /// Checks that the property grid drops an item once it is deleted or cleared.
        /// </summary>
        [Fact]
        public void PopulationCounterGridLetsGoOfADeletedOrClearedItem()
        {
            // Two items dropped in, the second clicked (the grid shows it): Delete, Delete, then Clear All.
            using (Form l_Host = new Form())
            using (PopulationCountingControl l_Control = new PopulationCountingControl())
            {
                l_Host.Controls.Add(l_Control);
                Func<string, object> l_Field = n => typeof(PopulationCountingControl).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(l_Control);
                Action<string, object[]> l_Call = (n, a) => typeof(PopulationCountingControl).GetMethod(n, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(l_Control, a);
                // The list of dropped geometries, and the grid that shows the selected one.
                ListBox l_List = (ListBox)l_Field("m_GeometriesList");
                PropertyGrid l_Grid = (PropertyGrid)l_Field("m_PropertyGrid");
                // Drops two point geometries at 75 W 40 N, then clicks the list and selects the
                // second item.
                Action l_DropTwo = () =>
                {
                    for (int i = 0; i < 2; i++)
                        l_Call("OnDragDrop", new object[] { new DragEventArgs(new DataObject(new LibGeotools.Geometries.Point(new LibGeotools.Geometries.Coordinate(-75.0, 40.0), new LibGeotools.Geometries.PrecisionModel(), 0)), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
                    l_Call("OnListMouseDown", new object[] { l_List, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                    // Selecting index 1 is what puts the second geometry into the grid.
                    l_List.SelectedIndex = 1;
                };
                l_DropTwo();
                // The grid's object has to be the list's selected item itself.
                object l_Deleted = l_Grid.SelectedObject;
                Assert.Same(l_List.SelectedItem, l_Deleted);
                // After one delete the grid must no longer show the deleted geometry.
                l_Call("OnDelete", new object[] { null, EventArgs.Empty });
                Assert.NotSame(l_Deleted, l_Grid.SelectedObject);
                // The second delete empties the list, so the grid must show nothing at all.
                l_Call("OnDelete", new object[] { null, EventArgs.Empty });
                Assert.Null(l_Grid.SelectedObject);
                // Refills the list, so Clear All starts from two items with one of them shown.
                l_DropTwo();
                l_Call("OnClearAll", new object[] { null, EventArgs.Empty });
                // Clear All must leave the grid with no object.
                Assert.Null(l_Grid.SelectedObject);
            }
        }
    }
}
