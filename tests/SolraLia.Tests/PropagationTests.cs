/*
 * Runs LibPropagation's matrix, study, path profile, interference, contour, cable, combiner and
 * population code over the shipped terrain, charts and databases, and checks the results against
 * values known from that data. Each test that needs data first calls UseProgramData, which changes
 * the process-wide working folder, may rewrite SolraLia.ini, and initializes the terrain, the
 * default propagation objects and the offline contour table. Classes that are reached by name are
 * created with PropagationType and New and then driven through dynamic, so a wrong member name
 * fails only when its line runs. Radios come from CreateRadio, and the tests override its fixed
 * values where a case needs another frequency, band or place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Helpers;
using LibCore.Units;
using LibGeotools.Geometries;
using LibPopulationEngine;
using LibPointCollections.CoordinateSystems;
using LibPointCollections.Geo;
using LibPropagation;
using LibRadioDatabases;
using LibRadioEngineering.Interfaces;
using LibRasterEngine;
using Xunit;

namespace SolraLia.Tests
{
    // LibPropagation: field strength matrices, studies and path profiles over the terrain
    // sample (SolraLia/Data, group "3 sec" around 40N 75W) and the chart set shipped in
    // SolraLia/PropagationCharts. The study classes are reached by name, as the program's
    // default objects manager reaches them. Ranking
    // asks the RC Gateway stand-in (GatewayFixture).
    [Collection("Gateway")]
    public class PropagationTests
    {
        /// <summary>
        /// Centre of the matrix, interference and mobile tests; points around it are found by
        /// bearing and distance from here.
        /// </summary>
        private static readonly LatLon c_Site = new LatLon(40.0, -75.0);
        /// <summary>
        /// The enum serves only to find the LibPropagation assembly that every name lookup below
        /// searches.
        /// </summary>
        private static readonly Assembly s_Propagation = typeof(PropagationStudyTypeEnum).Assembly;

        /// <summary>
        /// Resolves a class by its full name. The assertion turns a missing class into a failure
        /// that names it, instead of a null reference later on.
        /// </summary>
        private static Type PropagationType(string a_Name)
        {
            Type type = s_Propagation.GetType("LibPropagation." + a_Name);
            Assert.True(type != null, "LibPropagation." + a_Name + " is not built");
            return type;
        }

        /// <summary>
        /// Picks the constructor that matches the argument types at run time. The dynamic result
        /// binds each later member access at run time too.
        /// </summary>
        private static dynamic New(string a_Name, params object[] a_Arguments)
        {
            return Activator.CreateInstance(PropagationType(a_Name), a_Arguments);
        }

        // The program reads .\PropagationCharts from its working folder and the data folder
        // from SolraLia.ini beside it.
        private static void UseProgramData()
        {
            // Walks up from the test binary's folder until some parent holds
            // SolraLia/PropagationCharts. The loop stops at the root, where GetDirectoryName gives
            // null or empty.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string part = null;
            for (; !string.IsNullOrEmpty(dir) && part == null; dir = Path.GetDirectoryName(dir))
            {
                string candidate = Path.Combine(dir, "SolraLia");
                if (Directory.Exists(Path.Combine(candidate, "PropagationCharts")))
                    part = candidate;
            }
            Assert.NotNull(part);
            // Charts and other relative paths are read from the working folder. This setting lasts
            // for the whole process, and later tests rely on it for the TSB88 and NXDN folders.
            Environment.CurrentDirectory = part;

            string data = Path.Combine(part, "Data");
            // An existing ini is kept if its DataFolder holds Raster/Terrain. Otherwise it is
            // overwritten with the sample folder, written with the same "=" and "\r\n" delimiters
            // the read uses.
            string ini = Path.Combine(FileHelper.GetProgramPath(), "SolraLia.ini");
            string folder = File.Exists(ini) ? StringHelper.GetKeyValue(File.ReadAllText(ini), "DataFolder", "=", "\r\n") : null;
            if (folder == null || !Directory.Exists(Path.Combine(folder, "Raster", "Terrain")))
                File.WriteAllText(ini, "DataFolder=" + data + "\r\n");
            // Runs only after the ini is settled, so the terrain initialization sees the folder
            // written above.
            RasterTerrain.Instance.Initialize();

            // As the program starts: the default propagation objects and the offline contour table.
            dynamic defaults = PropagationType("DefaultPropagationObjectsManager").GetProperty("Instance").GetValue(null, null);
            defaults.Initialize(new Band(BandType.BAND_UHF));
            ContourTranslationTable.SetupContourTranslationTableOffLine();
        }

        private static BaseRadio CreateRadio(string a_Name, LatLon a_Location)
        {
            // Every radio starts in the UHF band at 453 MHz, 100 W ERP and 30 m above ground. The
            // save and load test checks that 453 MHz survives the round trip.
            BaseRadio radio = new BaseRadio(new Band(BandType.BAND_UHF));
            radio.Name = a_Name;
            radio.LocationLatLon = a_Location;
            radio.Frequency = (Megahertz)453.0;
            radio.ERP = (Watt)100.0;
            radio.AntennaHeightAGL = (Meter)30.0;
            return radio;
        }

        // A proposed radio at 460.125 MHz, 9 km from KQA101, in a new US UHF interference study.
        private static dynamic ProposedInUhfInterferenceStudy(out dynamic a_Study)
        {
            // Hands the new study back through the out parameter and returns the proposed radio's
            // analyzed propagation. Two ranking tests share this setup.
            a_Study = New("MacroPropagationStudy", PropagationStudyTypeEnum.Interference, "US", new Band(BandType.BAND_UHF));
            BaseRadio radio = CreateRadio("Proposed", new LatLon(40.03, -75.05));
            radio.Frequency = (Megahertz)460.125;
            return a_Study.CreateDefaultSingleRadioPropagation_Analyzed(radio);
        }

        [Fact]
        public void FieldStrengthFallsWithDistance()
        {
            UseProgramData();
            BaseRadio radio = CreateRadio("Test site", c_Site);

            // The descriptor asks for a full talk-out calculation without landuse attenuation, at
            // the resolution given as a string, over an 8 km radius around the site.
            dynamic descriptor = New("PropagationMatrixDescriptor");
            descriptor.PropagationMatrixSettings = New("PropagationMatrixSettings");
            descriptor.PropagationMatrixSettings.TalkOutMatrix = true;
            descriptor.PropagationMatrixSettings.QuickCalculationMode = false;
            descriptor.PropagationMatrixSettings.LanduseAttenuation = false;
            descriptor.ResolutionString = "10 \"";
            descriptor.AreaExtent = New("UserPointAndRadiusAreaExtent", c_Site, (Kilometer)8.0);
            descriptor.Radio = radio;
            // Uses the default terrain group with the arguments passed as they stand; chart-based
            // properties follow the radio's band.
            descriptor.PropagationTerrainDescriptor = New("PropagationTerrainDescriptor", RasterTerrain.Instance.GetDefaultGroup(), (Kilometer)0.1, 1.333);
            descriptor.PropagationModelProperties = New("ChartBasedPropagationProperties", radio.Band);

            dynamic propagation = New("PropagationMatrix", radio, descriptor);
            // The calculation runs synchronously and reports success as a bool, which the matrix
            // read below depends on.
            Assert.True((bool)propagation.CalculateMatrix(null));
            GeoMatrixF matrix = propagation.Matrix;
            Assert.NotNull(matrix);

            // Three bearings, each sampled at five distances from 1 to 7 km, all inside the 8 km
            // extent.
            foreach (double bearing in new[] { 0.0, 90.0, 200.0 })
            {
                // Starting at +infinity lets the 1 km value pass the first comparison; after that,
                // each value must be strictly below the one before.
                float previous = float.PositiveInfinity;
                foreach (double km in new[] { 1.0, 2.5, 4.0, 5.5, 7.0 })
                {
                    LatLon point = GeoCalc.GetLatLonFromBearing(c_Site, (Kilometer)km, (Degree)bearing, GeoCalcMethodEnum.Ellipsoid);
                    float fs = matrix.GetValue(point);
                    Assert.False(float.IsNaN(fs), "no field strength at " + km + " km, " + bearing + " deg");
                    Assert.True(fs < previous, "field strength does not fall at " + km + " km, " + bearing + " deg");
                    previous = fs;
                }
            }
        }

        [Fact]
        public void StudySavedToAFileLoadsBackWithItsRadios()
        {
            UseProgramData();
            // A field strength study with two analyzed radios; the save and load round trip must
            // keep its settings, its radios and their back references.
            dynamic study = New("MacroPropagationStudy", PropagationStudyTypeEnum.FieldStrength, "US", new Band(BandType.BAND_UHF));
            study.AssociatedUIEditorFullClassName = "LibRadioControls.PropagationAnalyzerControl";
            BaseRadio north = CreateRadio("North", new LatLon(40.05, -75.0));
            // Only North gets a contour ID. The check below expects South's untouched ID to load
            // back as 0.
            north.ContourID = 7;
            Assert.NotNull((object)study.CreateDefaultSingleRadioPropagation_Analyzed(north));
            Assert.NotNull((object)study.CreateDefaultSingleRadioPropagation_Analyzed(CreateRadio("South", new LatLon(39.95, -75.0))));

            // The Guid in "N" form gives a unique name, so runs do not clash. The finally block
            // deletes the file even when an assertion fails.
            string file = Path.Combine(Path.GetTempPath(), "PropagationTests_" + Guid.NewGuid().ToString("N") + ".rcstudy");
            try
            {
                study.SaveStudy(file);
                Assert.True(File.Exists(file));

                // Load is static, so it is invoked through reflection with no target object.
                dynamic loaded = PropagationType("MacroPropagationStudy").GetMethod("Load").Invoke(null, new object[] { file });
                Assert.NotNull((object)loaded);
                Assert.Equal(PropagationStudyTypeEnum.FieldStrength, (PropagationStudyTypeEnum)loaded.PropagationStudyType);
                Assert.Equal("US", (string)loaded.Country);
                Assert.Equal(BandType.BAND_UHF, (BandType)loaded.Band.BandType);
                Assert.Equal((string)study.AssociatedUIEditorFullClassName, (string)loaded.AssociatedUIEditorFullClassName);
                // Both sub-studies of the loaded study must point back to the loaded object, not
                // to the study that was saved.
                Assert.Same((object)loaded, (object)loaded.PropagationStudy_Analyzed.MyMacroPropagationStudy);
                Assert.Same((object)loaded, (object)loaded.PathProfileStudy.MyMacroPropagationStudy);

                Assert.Equal(2, (int)loaded.PropagationStudy_Analyzed.Count);
                // Each loaded radio must be one of the two saved, must still have its analyzed
                // propagation, and must keep 453 MHz.
                foreach (dynamic radio in loaded.PropagationStudy_Analyzed.RadioList)
                {
                    Assert.Contains((string)radio.Name, new[] { "North", "South" });
                    Assert.NotNull((object)loaded.GetSingleRadioPropagation_Analyzed(radio));
                    Assert.Equal(453.0, (double)radio.Frequency.Value, 6);
                    Assert.Equal((string)radio.Name == "North" ? 7 : 0, (int)radio.ContourID);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void PathProfileIsComputedBetweenTwoPoints()
        {
            UseProgramData();
            dynamic study = New("MacroPropagationStudy", PropagationStudyTypeEnum.PathProfile, "US", new Band(BandType.BAND_UHF));
            dynamic profile = study.PathProfileStudy.CreateProfile();

            // The profile signals its result through events. Both success and failure set the same
            // handle, so the wait ends either way. The 60 s timeout turns a hang into a failure.
            ManualResetEvent done = new ManualResetEvent(false);
            profile.PathProfileCalculatedEvent += new EventHandler((s, e) => done.Set());
            profile.PathProfileFailedEvent += new EventHandler((s, e) => done.Set());

            // The test makes no explicit start call: it waits right after setting the terrain, the
            // start radio and the end point.
            profile.TerrainDataSource = RasterTerrain.Instance.GetDefaultGroup();
            profile.StartRadio = CreateRadio("Start", new LatLon(40.03, -75.07));
            profile.EndLocationLatLon = new LatLon(39.97, -74.94);
            Assert.True(done.WaitOne(60000), "the profile was not calculated");

            // About 13 km at 100 m spacing.
            Assert.InRange((double)profile.Length.Value, 12.0, 14.0);
            TerrainProfile terrain = profile.TerrainProfile;
            Assert.InRange(terrain.NumTerrainPoints, 120, 140);
            // Every terrain sample must lie within 50 to 300 m.
            for (int i = 0; i < terrain.NumTerrainPoints; i++)
                Assert.InRange(terrain.GetEvelationAtPoint(i).Value, 50.0, 300.0);
            Assert.NotNull((object)profile.ObstructionPoints);
        }

        [Fact]
        public void PathProfileIsComputedAgainAfterClear()
        {
            // As the path profile's Clear menu item, then a new start and end.
            UseProgramData();
            dynamic study = New("MacroPropagationStudy", PropagationStudyTypeEnum.PathProfile, "US", new Band(BandType.BAND_UHF));
            dynamic profile = study.PathProfileStudy.CreateProfile();
            // Clear runs on a fresh profile before any point is set, as the menu item would, and
            // the calculation must still succeed afterwards.
            profile.Clear();

            bool failed = false;
            ManualResetEvent done = new ManualResetEvent(false);
            profile.PathProfileCalculatedEvent += new EventHandler((s, e) => done.Set());
            // The failure handler records the failure before it releases the wait, so the
            // assertion below can tell a failure from a finished calculation.
            profile.PathProfileFailedEvent += new EventHandler((s, e) => { failed = true; done.Set(); });

            profile.TerrainDataSource = RasterTerrain.Instance.GetDefaultGroup();
            profile.StartRadio = CreateRadio("Start", new LatLon(40.03, -75.07));
            profile.EndLocationLatLon = new LatLon(39.97, -74.94);
            Assert.True(done.WaitOne(60000), "the profile was not calculated");
            Assert.False(failed, "the profile calculation failed");
            Assert.InRange(((TerrainProfile)profile.TerrainProfile).NumTerrainPoints, 120, 140);
        }

        [Fact]
        public void CoChannelInterfererGivesInterferenceAtTheProposedRadio()
        {
            UseProgramData();
            // As at start: the ACPR tables from .\TSB88 and .\NXDN, loaded in the background.
            if (!LibPropagation.TSB88.ACPRManager.Instance.IsDataAvailable())
                LibPropagation.TSB88.ACPRManager.PopulateACPRManagerInSeparateThread();
            int files = Directory.GetFiles("TSB88", "*.acp").Length + Directory.GetFiles("NXDN", "*.acp").Length;
            for (int i = 0; i < 300 && LibPropagation.TSB88.ACPRManager.Instance.GetModulationTypes().Count < files; i++)
                Thread.Sleep(100);

            dynamic study = New("MacroPropagationStudy", PropagationStudyTypeEnum.Interference, "US", new Band(BandType.BAND_UHF));
            BaseRadio radio = CreateRadio("Proposed", c_Site);
            // The interferer sits 5 km east and shares the proposed radio's frequency and
            // modulation, a co-channel case.
            BaseRadio ixRadio = CreateRadio("Interfering", GeoCalc.GetLatLonFromBearing(c_Site, (Kilometer)5.0, (Degree)90.0, GeoCalcMethodEnum.Ellipsoid));
            radio.Frequency = ixRadio.Frequency = (Megahertz)460.1375;
            radio.Modulation = ixRadio.Modulation = "FM 12.5 kHz";
            dynamic proposed = study.CreateDefaultSingleRadioPropagation_Analyzed(radio);
            // The interfering study is wired up by hand: it takes the proposed radio, a back
            // reference to the study, and the one interferer.
            proposed.InterferingStudy = New("InterferingStudy", proposed);
            proposed.InterferingStudy.MyMacroPropagationStudy = study;
            proposed.InterferingStudy.AppendRadioList(new List<IRadio> { ixRadio }, true);

            // The calculator's stages, one after another: prepare, receiving, causing, interference.
            Assert.True((bool)study.PrepareForInterferenceCalculations(proposed));
            dynamic ix = proposed.InterferingStudy.GetSingleRadioPropagationList(true)[0];
            Assert.True((bool)proposed.GetFSMatrix_ReceivingIxAtProposed().CalculateMatrix(null));
            Assert.True((bool)ix.GetFSMatrix_ReceivingIxAtInterfering().CalculateMatrix(null));
            // The service field strength considered by the interference settings becomes the
            // filter threshold on the receiving matrix at the proposed radio. The causing matrix
            // is limited by that filter before it is calculated.
            float considered = (float)proposed.GetInterferenceMatrix_FromMany().InterferenceSettings.ServiceFSConsidered.Value;
            ix.GetFSMatrix_InterferingCausingIxAtProposed().PropagationMatrixDescriptor.PropagationFilter = New("PropagationMatrixFilter", proposed.GetFSMatrix_ReceivingIxAtProposed(), considered);
            Assert.True((bool)ix.GetFSMatrix_InterferingCausingIxAtProposed().CalculateMatrix(null));
            Assert.True((bool)ix.GetFSMatrix_ProposedCausingIxAtInterfering().CalculateMatrix(null));
            // The control only runs the three final interference steps and is disposed by the
            // using block.
            using (var calculator = new LibRadioControls.Interference.InterferenceCalculatorControl())
            {
                calculator.CalculateIxMatrixFromAllInterfering(proposed);
                calculator.CalculateIxMatrixFromEachInterfering(proposed);
                calculator.CalculateIxMatrixFromProposedToEachInterfering(proposed);
            }
            // Both the combined interference at the proposed radio and the single interferer's
            // interference must be above zero.
            Assert.True((double)proposed.GetInterferenceMatrix_FromMany().PercentInterference.Value > 0.0);
            Assert.True((double)ix.GetInterferenceMatrix_FromOne().PercentInterference.Value > 0.0);

            // A radio nobody ranked is ranked in its preparation (as the wizard's): KQA101 at 460.125 MHz.
            radio = CreateRadio("Lone", new LatLon(40.03, -75.05));
            radio.Frequency = (Megahertz)460.125;
            dynamic lone = study.CreateDefaultSingleRadioPropagation_Analyzed(radio);
            Assert.True((bool)study.PrepareForInterferenceCalculations(lone));
            // The preparation of a radio with no interferers given must find exactly one: KQA101.
            // It must also set a rank that is not NaN.
            SingleRadioPropagation kqa101 = Assert.Single((List<SingleRadioPropagation>)lone.InterferingStudy.GetSingleRadioPropagationList(true));
            Assert.Equal("KQA101", kqa101.Radio.CallSign);
            Assert.False(((Percent)lone.IxRank).IsNaN());
        }

        [Fact]
        public void MobileIxMatrixMadeFromATxRxSetCalculates()
        {
            // A mobile-to-base matrix made for a tx/rx set alone takes its defaults from a study of its own.
            UseProgramData();
            // The new set covers 2 km around the site and the existing set 1 km around a point
            // nearby; only the existing mobile transmitter's frequency is set.
            MobileIxTxRxSet set = new MobileIxTxRxSet();
            set.CenterLocationNew = c_Site;
            set.AreaRadiusNew = (Kilometer)2;
            set.CenterLocationExisting = new LatLon(40.01, -75.01);
            set.AreaRadiusExisting = (Kilometer)1;
            set.MobileTxExisting.Frequency = (Megahertz)463.8125;
            MobileIxMatrix mobileIx = new MobileIxMatrix(set);
            Assert.True((bool)mobileIx.CalculateMatrix(null));
            // The site lies inside the new area, so the interference percentage there must be a
            // number.
            Assert.False(float.IsNaN(mobileIx.IxPercentMatrix.GetValue(c_Site)));
        }

        [Fact]
        public void RankingAsksTheGatewayForInterferersWithoutAContourStudy()
        {
            // As Rank Interfering Frequencies on a new study: no contour study has selected databases.
            UseProgramData();
            dynamic study;
            dynamic proposed = ProposedInUhfInterferenceStudy(out study);
            study.AnalyzeInterferingRadiosAndRankThem(proposed);

            // KQA101 at 460.125 MHz, about 9 km away; KQA105 lies 25 kHz off.
            List<string> calls = new List<string>();
            foreach (IRadio ix in proposed.InterferingStudy.GetRadioList())
                calls.Add(ix.CallSign);
            // The expected list holds exactly one call sign in this order, so KQA105 must not be
            // ranked.
            Assert.Equal(new[] { "KQA101" }, calls.ToArray());
        }

        [Fact]
        public void ContourStudyMadeFromLevelsFindsTheInterfererAndItsDistance()
        {
            // As the interference analyzer's contour study, the ContourIx made from levels and databases.
            UseProgramData();
            dynamic study;
            SingleRadioPropagation proposed = ProposedInUhfInterferenceStudy(out study);
            // ContourStudy fills the proposed radio's interfering study and sets the smallest
            // distance to a causing radio, both checked below.
            new ContourIx(37, 19, System.Drawing.Color.Green, System.Drawing.Color.Red, 100, new List<string> { "GRANTED" }).ContourStudy(proposed);

            // KQA101 at 460.125 MHz, about 9 km away.
            Assert.Equal("KQA101", Assert.Single(proposed.InterferingStudy.GetRadioList()).CallSign);
            Assert.False(proposed.DistanceSmallestProposedAndCausing.IsNaN());
        }

        [Fact]
        public void VacatedStudyRankingFindsTheVacatedStationInTheFootprint()
        {
            // As Footprint Study in the 800 MHz vacated spectrum study.
            UseProgramData();
            Band band = new Band(BandType.BAND_800);
            dynamic study = New("MacroPropagationStudy", PropagationStudyTypeEnum.Interference, "US", band);
            study.Is800VacatedSpectrumStudy = true;
            // Built without CreateRadio, which fixes the UHF band and 453 MHz; this radio needs
            // the 800 MHz band and frequency.
            BaseRadio radio = new BaseRadio(band);
            radio.Name = "Proposed";
            radio.LocationLatLon = new LatLon(40.05, -75.05);
            radio.Frequency = (Megahertz)821.0125;
            radio.ERP = (Watt)100.0;
            radio.AntennaHeightAGL = (Meter)30.0;
            dynamic proposed = study.CreateDefaultSingleRadioPropagation_Analyzed(radio);
            study.AnalyzeInterferingRadiosAndRankThem(proposed);

            // WNVA401, vacated on 821.0125 MHz, 5.6 km north; the test leaves no list without the
            // proposed radio's 22 dBu contour.
            List<SingleRadioPropagation> vacated = proposed.VacatedRadios;
            Assert.NotNull(vacated);
            SingleRadioPropagation wnva401 = Assert.Single(vacated);
            Assert.Equal("WNVA401", wnva401.Radio.CallSign);

            // Show Footprint Radios reads δF and distance (40.10N 75.05W: 0.05° of latitude north)
            // through the footprint radio's interfering study of the proposed radio.
            InterferingStudy ixStudy = wnva401.InterferingStudy;
            Assert.NotNull(ixStudy);
            Assert.Same(proposed, ixStudy.SingleRadioPropagationReceivingIx);
            // The vacated station is on 821.0125 MHz, the same as the proposed radio, so δF is 0
            // kHz.
            Assert.Equal(0.0, ((Kilohertz)ixStudy.GetHeteroData(wnva401.Radio, "DeltaFrequency")).Value, 6);
            // 0.05° of latitude is about 0.05 × 111.2 ≈ 5.56 km, checked to two decimals.
            Assert.Equal(5.56, ((Kilometer)ixStudy.GetHeteroData(wnva401.Radio, "Distance")).Value, 2);
        }

        [Fact]
        public void BEACheckFailsWhenTheBEAHoldingTheWholeContourHasNoStation()
        {
            // As the vacated study's BEA check: the 40 dBu contour lies wholly inside BEA 10 of the
            // shipped FCC-BEA shapes, and no station on 460.15 MHz is in BEA 10 (KQA105 is in BEA 11).
            UseProgramData();
            dynamic study = New("MacroPropagationStudy", PropagationStudyTypeEnum.Interference, "US", new Band(BandType.BAND_UHF));
            BaseRadio radio = CreateRadio("Proposed", new LatLon(40.05, -75.05));
            radio.Frequency = (Megahertz)460.15;
            SingleRadioPropagation proposed = study.CreateDefaultSingleRadioPropagation_Analyzed(radio);

            // Resolve must report false and leave the status at Failed, because the BEA holding
            // the contour has no station on this frequency.
            Assert.False(new BEACalculator().Resolve(proposed));
            Assert.Equal(BEAStatusEnum.Failed, proposed.BEAStatus);

            // The same contour made from its descriptor alone, its radio set afterwards.
            PropagationContour alone = new PropagationContour(new PropagationContourDescriptor(40, "FCC"));
            alone.Radio = radio;
            Assert.True((bool)alone.Calculate(null));
            Assert.Equal(BEACalculator.GetBEAContour(proposed).ContourDataSet.Tables["ContourData"].Rows.Count, alone.ContourDataSet.Tables["ContourData"].Rows.Count);
        }

        [Fact]
        public void CoaxCableLossIsReadAtItsOwnFrequency()
        {
            // 1/2" F type (index 2): 1.05 dB/100m at 10 MHz, 16.9 at 2000 MHz.
            CoaxCable cable = new CoaxCable();
            // 1.05 dB per 100 m over 100 m gives 1.05. At 2000 MHz, 16.9 dB per 100 m over 50 m
            // gives 8.45, so the loss scales with length.
            Assert.Equal(1.05, cable.CalculateCoaxAttenuation(2, 10f, 100.0), 4);
            Assert.Equal(8.45, cable.CalculateCoaxAttenuation(2, 2000f, 50.0), 4);
        }

        private static PropagationMatrix CombinerInput(float a_Value, int a_Index)
        {
            // A 3 × 3 grid over 10–11N, 20–21E filled with one value, so the test point 10.5N
            // 20.5E reads that value. The MLS index tags the matrix, and CombinerMLS returns it:
            // strong's index 2 below.
            GeoMatrixF grid = new GeoMatrixF(new LatLonCoordinateSystem(new LatLon(11.0, 20.0), new LatLon(10.0, 21.0), 3, 3, false));
            grid.Fill(a_Value);
            PropagationMatrix matrix = new PropagationMatrix();
            matrix.Matrix = grid;
            matrix.RadioMLSIndex = a_Index;
            return matrix;
        }

        [Fact]
        public void CombinersTreatTheErrorCodeAsNoValue()
        {
            LatLon point = new LatLon(10.5, 20.5);
            PropagationMatrix error = CombinerInput(Combiner.c_ErrorCode, 0);
            PropagationMatrix none = CombinerInput(float.NaN, 1);
            PropagationMatrix strong = CombinerInput(40f, 2);

            // The error code counts as no value. Error plus NaN gives NaN, while error plus 40
            // gives the index of the matrix with the value.
            Assert.True(float.IsNaN(new CombinerMLS().Combine(point, new List<PropagationMatrix> { error, none })));
            Assert.Equal(2f, new CombinerMLS().Combine(point, new List<PropagationMatrix> { error, strong }));
            // The difference combiner gives NaN whenever one input holds the error code, whatever
            // the order.
            Assert.True(float.IsNaN(new CombinerDiff().Combine(point, new List<PropagationMatrix> { error, strong })));
            Assert.True(float.IsNaN(new CombinerDiff().Combine(point, new List<PropagationMatrix> { strong, error })));
        }

        [Fact]
        public void PopulationCounterCountsTheShippedCensusPointsInsideAnArea()
        {
            // As Tools > Population Counter: an area dropped in, counted through the population
            // database that SolraLia.ini's data folder holds.
            UseProgramData();
            // With i from 0 to 36, the last point equals the first, closing the ring. The
            // coordinates are x = longitude, y = latitude.
            CoordinateCollection ring = new CoordinateCollection(37);
            for (int i = 0; i <= 36; i++)
                ring.Add(new Coordinate(-75.0 + 0.176 * Math.Cos(i * Math.PI / 18), 40.0 + 0.135 * Math.Sin(i * Math.PI / 18)));
            GeometryFactory factory = new GeometryFactory();
            PopulationGeometry area = new PopulationGeometry(factory.CreatePolygon(factory.CreateLinearRing(ring)), "15 km around the site", PopulationRaceEnum.Total);
            // Calculate fills the area and the population from the population database in the data
            // folder the ini names.
            Assert.True(area.Calculate());
            Assert.InRange(area.AreaSqKm, 650.0, 760.0);
            Assert.True(area.Population > 0);
        }
    }
}
