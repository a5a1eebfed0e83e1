using System;
using System.IO;
using System.Threading;
using LibCore;
using LibCore.Units;
using XMLSettings;
using Xunit;

namespace SolraLia.Tests
{
    // LibCore: the rules the jobs rest on.
    public class CoreTests
    {
        [Fact]
        public void Crc32OfAStringWeightsEachUnitByItsIndex()
        {
            // The plugin engine keys each plugin file by this checksum of its name.
            Assert.Equal(131u, new CRC32("AB").CRC);
            Assert.Equal(0u, new CRC32((string)null).CRC);
            Assert.Equal(9u, new CRC32(new byte[] { 1, 2, 3 }).CRC);
        }

        [Fact]
        public void SettingWrittenThroughAppSettingsIsReadBackFromTheMainSettingsFile()
        {
            // The main settings file sits beside the running program: <program>.MainSettings.xml
            // (under dotnet test that is the test host); a file made here is removed again.
            string file = Path.ChangeExtension(System.Windows.Forms.Application.ExecutablePath, "MainSettings.xml");
            bool existed = File.Exists(file);
            try
            {
                string value = "127.0.0.1:" + Environment.TickCount;
                AppSettings.Set(AppSettingsTypeEnum.Main, "CoreTests.Probe.Address", value);
                Assert.Equal(value, AppSettings.Get("CoreTests.Probe.Address", "missing"));
                AppSettings.CommitChanges();

                // A second SettingsFile reads the same file from disk.
                SettingsKey probe = new SettingsFile(SettingsFileType.Main).Key["CoreTests/Probe"];
                Assert.NotNull(probe);
                Assert.Equal(value, probe.GetSetting("Address"));
                Assert.Equal(7, probe.GetSetting("NotStored", 7));
                // A key not in the file yet is handed out to store into, as the gateway and map settings do.
                AppSettings.MainSettings["CoreTests/Unstored"].StoreSetting("Region", 2);
                Assert.Equal(2, AppSettings.MainSettings["CoreTests/Unstored"].GetSetting("Region", 1));
                // A dock panel's float size, location and bounds are kept in their ToString form.
                AppSettings.Set(AppSettings.MainSettings, "CoreTests.Probe.Size", new System.Drawing.Size(3, 4));
                Assert.Equal(new System.Drawing.Size(3, 4), AppSettings.Get("CoreTests.Probe.Size", new System.Drawing.Size(1, 1)));
                AppSettings.Set(AppSettings.MainSettings, "CoreTests.Probe.Point", new System.Drawing.Point(-5, 6));
                Assert.Equal(new System.Drawing.Point(-5, 6), AppSettings.Get("CoreTests.Probe.Point", new System.Drawing.Point(1, 1)));
                AppSettings.Set(AppSettings.MainSettings, "CoreTests.Probe.Bounds", new System.Drawing.Rectangle(1, 2, 3, 4));
                Assert.Equal(new System.Drawing.Rectangle(1, 2, 3, 4), AppSettings.Get("CoreTests.Probe.Bounds", System.Drawing.Rectangle.Empty));
            }
            finally
            {
                if (!existed) File.Delete(file);
            }
        }

        [Fact]
        public void LengthsParseWithTheirUnitStrings()
        {
            // Distances typed with a unit are converted through the unit string table.
            Assert.Equal(4.02336, Kilometer.Parse("2.5 mi").Value, 6);
            Assert.Equal(1.5, Meter.Parse("150 cm").Value, 9);
            Assert.Equal(0.5, Kilometer.Parse("500 m").Value, 9);
            Assert.Equal("12", UnitStrings.RemoveUnitString(" 12 km "));
        }

        [Fact]
        public void FieldStrengthsParseIntoDbwByTheirUnitStrings()
        {
            // A dBµ level is converted at 155 MHz; a watt value is no dBµ level and is refused.
            Assert.Equal(dBw.Convert((dBµ)60.0, (Megahertz)155).Value, dBw.Parse("60 dBµ").Value, 9);
            Assert.Throws<NotSupportedException>(() => dBw.Parse("10 W"));
            // With the field unit dBw, a contour level is shown as "-100 dBw" and read back from that text.
            Assert.Equal(-100.0, dBw.Parse("-100 dBw").Value);
            Assert.Equal(-100.0, dBw.Parse("-100 dBW").Value);
        }

        [Fact]
        public void PolygonFillChoiceOfADrawingStyleIsSavedAndRestored()
        {
            // A data source writes its style under its settings key and reads it back; the
            // polygons are filled with the brush, so no image is set.
            SettingsKey key = new SettingsKey(new System.Xml.XmlDocument().CreateElement("DrawingStyle"), true);
            LibCore.Graphics.DrawingStyle style = new LibCore.Graphics.DrawingStyle(new System.Drawing.Pen(System.Drawing.Color.Red), true, 3, 2);
            style.SaveToSettings(key);
            LibCore.Graphics.DrawingStyle restored = new LibCore.Graphics.DrawingStyle(new System.Drawing.Pen(System.Drawing.Color.Red), false, 3, 2);
            restored.RestoreFromSettings(key);
            Assert.True(restored.FillPolygons);

            // Fill turned off later is saved over the earlier choice.
            style.FillPolygons = false;
            style.SaveToSettings(key);
            restored.RestoreFromSettings(key);
            Assert.False(restored.FillPolygons);
        }

        [Fact]
        public void LinkedDataSourceFindsAndRemovesAMemberByItsNodeName()
        {
            // A linked source is written and read back under each member's node name.
            LibCore.Data.LinkedDataSource roads = new LibCore.Data.LinkedDataSource("Roads", "All roads");
            LibCore.Data.DataSource highways = new LibCore.Data.DataSource("Highways");
            highways.Name = "State highways";
            roads.AddLinkedDataSource(highways);
            Assert.Same(highways, roads.GetLinkedDataSource("DataSource_Highways"));
            roads.RemoveLinkedDataSource("DataSource_Highways");
            Assert.Equal(0, roads.CountLinkedDataSources);
        }

        [Fact]
        public void ReceiverLevelPowersCompareByTheirOwnSize()
        {
            // -100 dBm and -93 dBm are 1E-13 W and about 5E-13 W: seven decibels apart.
            Watt weak = (Watt)(dBm)(-100.0), strong = (Watt)(dBm)(-93.0);
            Assert.False(weak == strong);
            Assert.True(weak != strong);
            Assert.True(weak == (Watt)1E-13);
            Assert.True((Watt)50.0 == (Watt)(Milliwatt)50000.0);
        }

        [Fact]
        public void DefaultBandChosenIsTheOneReadBack()
        {
            // New studies, radios and mobiles start with the default band; the choice is put back after.
            LibCore.Data.Band before = LibCore.Data.Band.DefaultBand;
            try
            {
                LibCore.Data.Band.DefaultBand = new LibCore.Data.Band("VHFHi");
                Assert.Equal("VHFHi", LibCore.Data.Band.DefaultBand.BandName);
            }
            finally
            {
                LibCore.Data.Band.DefaultBand = before;
            }
        }

        [Fact]
        public void HeightsWithAnEmptyValueSortWithTheEmptyOneFirst()
        {
            // The radio grid sorts its GAMSL column through CompareTo; a radio made with no ground
            // elevation holds an empty (NaN) height.
            Meter[] heights = { 24.0, Meter.Parse(""), 21.0 };
            Array.Sort(heights);
            Assert.True(double.IsNaN(heights[0].Value));
            Assert.Equal(21.0, heights[1].Value);
            Assert.Equal(24.0, heights[2].Value);
        }

        [Fact]
        public void WorkItemsGroupRunsEveryItemOnPoolThreadsWithinItsConcurrency()
        {
            // TaskGroup runs each calculation as a work item of such a group.
            ThreadPoolPlus pool = new ThreadPoolPlus();
            IWorkItemsGroup group = pool.CreateWorkItemsGroup(2);
            int running = 0, maxRunning = 0, done = 0;
            IWorkItemResult[] results = new IWorkItemResult[8];
            for (int i = 0; i < results.Length; i++)
            {
                results[i] = group.QueueWorkItem(delegate(object a_State)
                {
                    int now = Interlocked.Increment(ref running);
                    lock (results) maxRunning = Math.Max(maxRunning, now);
                    Thread.Sleep(20);
                    Interlocked.Decrement(ref running);
                    Interlocked.Increment(ref done);
                    return (int)a_State * 10;
                }, i, WorkItemPriority.Normal);
            }
            group.WaitForIdle();
            Assert.Equal(8, done);
            Assert.True(maxRunning <= 2 && maxRunning >= 1);
            Assert.Equal(70, results[7].GetResult());
            pool.Shutdown();
        }

        [Fact]
        public void RadiusTypedInMiReadsAsMiles()
        {
            // The Maximum Radius row reads typed text through the Kilometer type converter; its help names "Mi".
            object radius = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Kilometer)).ConvertFromString("20 Mi");
            Assert.Equal(32.19, ((Kilometer)radius).Value, 2);
        }

        [Fact]
        public void SecurityPolicyListingIsHandedToTheCaller()
        {
            // Each policy level is listed with its named permission sets, such as FullTrust.
            string policy = LibCore.Helpers.SecurityHelper.GetSecurityPolicy();
            Assert.Contains("PermissionLevel ", policy);
            Assert.Contains("\tFullTrust", policy);
        }

        [Fact]
        public void LoadFromFileReadsTheProgramsObjectsAndNoOtherFrameworkTypes()
        {
            // A saved combiner, with the delegate it holds, loads back; a saved DataTable or
            // framework delegate is refused, and LoadFromFile gives null as on any read error.
            string file = Path.GetTempFileName();
            try
            {
                LibCore.Helpers.SerializationHelper.SaveToFile(file, new LibPropagation.CombinerMax());
                LibPropagation.Combiner combiner = LibCore.Helpers.SerializationHelper.LoadFromFile(file) as LibPropagation.Combiner;
                Assert.Equal("Combine", combiner.CombineMatrixValuesMethod.Method.Name);
                Assert.Same(combiner, combiner.CombineMatrixValuesMethod.Target);

                LibCore.Helpers.SerializationHelper.SaveToFile(file, new System.Data.DataTable("Plain"));
                Assert.Null(LibCore.Helpers.SerializationHelper.LoadFromFile(file));
                LibCore.Helpers.SerializationHelper.SaveToFile(file, new Comparison<string>(string.Compare));
                Assert.Null(LibCore.Helpers.SerializationHelper.LoadFromFile(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void TwoThreadsLoggingAtOnceKeepEveryRecordWhole()
        {
            // Two profile calculations on pool threads log at once, after the program's start has
            // logged; each record lands whole in the log file and in the message viewer's list.
            string file = Path.GetTempFileName();
            Logger logger = new Logger(file);
            logger.Info("Started");
            Exception failure = null;
            ThreadStart log = delegate
            {
                try
                {
                    for (int i = 0; i < 20000; i++)
                        logger.Error("Thread " + Thread.CurrentThread.ManagedThreadId + " record " + i);
                }
                catch (Exception e)
                {
                    failure = e;
                }
            };
            Thread first = new Thread(log), second = new Thread(log);
            first.Start(); second.Start();
            first.Join(); second.Join();
            logger.CloseLogFile();
            string[] lines = File.ReadAllLines(file);
            File.Delete(file);

            Assert.Null(failure);
            Assert.Equal(40001, logger.LogList.Count);
            Assert.Equal(40001, lines.Length);
            Assert.All(lines, l => Assert.Matches(@"^Log .*\|(Info|Error) +\|(Started|Thread \d+ record \d+)\|$", l));
        }
    }
}
