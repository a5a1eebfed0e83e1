/*
 * Runs the RCGateway server as a child process. Through GatewayHelper, on the address
 * GatewayFixture writes into the program's settings, it checks the answers for radio queries, user
 * areas and the contour table, and the database lists the program builds from its data file. xUnit
 * creates the fixture once for the Gateway collection, before any class in it. So the server has
 * printed its listening line and its address is recorded before the first call, and it is killed
 * after the last. The expected call signs, counts and contour levels come from the server's data
 * file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using LibCore;
using LibCore.Data;
using LibPropagation;
using LibRadioDatabases;
using LibRadioEngineering.Interfaces;
using LibRCGatewayShared;
using Xunit;

namespace SolraLia.Tests
{
    // The RC Gateway stand-in (stubs/RCGateway) as a child process on a free loopback port; the
    // program's side reaches it through GatewayServices/GatewayHelper like the studies do.
    public class GatewayFixture : IDisposable
    {
        public readonly string Address;
        private readonly Process m_Server;

        public GatewayFixture()
        {
            // BaseDirectory ends with a separator, and GetDirectoryName would then return the same
            // folder, so the separator is trimmed before each step up toward the folder that holds
            // stubs/RCGateway.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs", "RCGateway")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            // The first RCGateway.exe under any build folder of bin is taken; First throws
            // InvalidOperationException if none has been built yet.
            string exe = Directory.GetFiles(Path.Combine(dir, "stubs", "RCGateway", "bin"), "RCGateway.exe", SearchOption.AllDirectories).First();

            // Binding to port 0 lets the operating system choose a free loopback port; the
            // listener is stopped again so the child process can bind that port itself.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // Under Mono the exe cannot be started directly, so the current runtime executable is
            // launched with the quoted exe path as its first argument; in both cases the port is
            // the last argument.
            bool mono = Type.GetType("Mono.Runtime") != null;
            ProcessStartInfo start = new ProcessStartInfo(mono ? Process.GetCurrentProcess().MainModule.FileName : exe,
                (mono ? "\"" + exe + "\" " : "") + port);
            // Redirecting standard output needs UseShellExecute off.
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            m_Server = Process.Start(start);
            // ReadLine blocks until the server prints its first line, so no test can call the
            // gateway before the server reports that it is listening.
            string line = m_Server.StandardOutput.ReadLine();
            Assert.Contains("listening", line);

            Address = "tcp://127.0.0.1:" + port + "/RCGatewayService";
            // GatewayServices reads the address from this setting, so it must be stored before any
            // test touches GatewayServices.
            AppSettings.Set(AppSettingsTypeEnum.Main, "GatewayServiceAddress.Address", Address);
        }

        public void Dispose()
        {
            // WaitForExit after Kill makes sure the process has ended, and its port is free,
            // before the test run finishes.
            m_Server.Kill();
            m_Server.WaitForExit();
        }
    }

    // One stand-in for every class that needs it: the program keeps the first gateway address it reads.
    [CollectionDefinition("Gateway")]
    public class GatewayCollection : ICollectionFixture<GatewayFixture>
    {
    }

    /// <summary>
    /// Tests in one xUnit collection do not run in parallel with each other, and they share the
    /// single GatewayFixture instance.
    /// </summary>
    [Collection("Gateway")]
    public class GatewayTests
    {
        private readonly GatewayFixture m_Gateway;

        public GatewayTests(GatewayFixture a_Gateway)
        {
            m_Gateway = a_Gateway;
        }

        [Fact]
        public void QueryRadiosAnswersTheStationsInTheFrequencyRangeAndRadius()
        {
            // The first assertion checks that the program picked up this fixture's address; the
            // query below reads the address back through GatewayServices.
            Assert.Equal(m_Gateway.Address, GatewayServices.GatewayServiceAddress);

            // As InterferenceHelper.ExtractInterferors builds it: a frequency range, a circle, the
            // "Granted" and "ULS 800" databases.
            RadioQueryDefinition query = new RadioQueryDefinition();
            query.FrequencyEnabled = true;
            // The frequency is a "low - high" range in MHz. The location is a centre latitude and
            // longitude with a radius in km, all given as strings.
            query.Frequency = "460.0000000 - 460.5000000";
            query.LocationEnabled = true;
            query.LocationLat = "40";
            query.LocationLon = "-75";
            query.LocationRadius = "50.0000000";
            // Databases are picked by their display names. Those not matched keep their default
            // Enabled value.
            foreach (RadioDatabase database in query.DatabasesToQuery.RadioDatabases)
            {
                if (database.DisplayName.Contains("Granted") || database.DisplayName.Contains("ULS 800"))
                {
                    database.Enabled = true;
                }
            }

            string messages;
            // The answer comes back as an object. as string gives null for anything else, and the
            // NotNull assertion catches that.
            string answer = GatewayHelper.CallRemoteFunction(GatewayServices.GatewayServiceAddress, GatewayServices.c_QueryRadios, query.QueryRequest, out messages) as string;
            Assert.NotNull(answer);
            List<IRadio> radios = new List<IRadio>();
            // ImportRadiosFromText parses the text rows into radio objects and returns false if it
            // cannot.
            Assert.True(RadioDatabaseHelper.ImportRadiosFromText(answer, radios));

            // 460.0 and 460.5 MHz are inside the range; KQA104 lies in the square's corner beyond
            // 50 km, KQA114 at 460.501 MHz, KPEN501 in a database not asked for.
            Assert.Equal(new[] { "KQA101", "KQA102", "KQA103", "KQA112", "KQA113" }, radios.Select(r => r.CallSign).OrderBy(c => c).ToArray());
            // The messages out parameter carries the server's count of matches, here the five
            // radios listed above.
            Assert.Equal("5 radios", messages);
        }

        [Fact]
        public void QueryRadiosAppliesTheOtherFieldsOfTheRequest()
        {
            // As VacatedSpectrum/BEACalculator ask: the "Vacated" database, an expiry date range, a market.
            QueryRequest request = new QueryRequest();
            request.GetQueryField(AvailableQueryFields.c_Frequency).Value = "806-824";
            request.GetQueryField(AvailableQueryFields.c_ExpirationDate).Value = "01/01/2009,03/30/2009";
            request.GetQueryField(AvailableQueryFields.c_Market).Value = "bea 10";
            // Only fields that were given a value are enabled, so frequency, expiration date and
            // market are the only conditions sent.
            foreach (QueryField field in request.QueryFields)
            {
                field.Enabled = !string.IsNullOrEmpty(field.Value);
            }
            foreach (RadioDatabase database in request.DatabasesToQuery.RadioDatabases)
            {
                database.Enabled = database.DisplayName.Contains("Vacated");
            }

            string messages;
            string answer = GatewayHelper.CallRemoteFunction(m_Gateway.Address, GatewayServices.c_QueryRadios, request, out messages) as string;
            // Each CRLF-separated row is split on '^'. Field 7, counting from zero, holds the call
            // sign, as the expected values show.
            string[] callsigns = answer.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Select(r => r.Split('^')[7]).ToArray();
            Assert.Equal(new[] { "WNVA401", "WNVA402" }, callsigns);

            // The next request (an interferer query after a footprint test) starts without these conditions.
            Assert.False(new QueryRequest().GetQueryField(AvailableQueryFields.c_ExpirationDate).Enabled);
        }

        [Fact]
        public void AMarketNumberMatchesThatMarketOnly()
        {
            // Market 1 is not market 10 or 11, which the Granted radios are in.
            QueryRequest request = new QueryRequest();
            request.GetQueryField(AvailableQueryFields.c_Market).Value = "1";
            // Here the market field is enabled by hand, and every other field keeps the default of
            // a new QueryRequest.
            request.GetQueryField(AvailableQueryFields.c_Market).Enabled = true;
            foreach (RadioDatabase database in request.DatabasesToQuery.RadioDatabases)
            {
                database.Enabled = database.DisplayName.Contains("Granted");
            }

            string messages;
            GatewayHelper.CallRemoteFunction(m_Gateway.Address, GatewayServices.c_QueryRadios, request, out messages);
            // Only the message is checked. "0 radios" shows that "1" is compared as a whole market
            // number, not as a prefix of 10 or 11.
            Assert.Equal("0 radios", messages);
        }

        [Fact]
        public void OnlineRadioDatabasesAreTheDatabasesOfTheDataFilePerCountryAndBand()
        {
            // as QueryRequest, CountryCodes and the country/band selector fetch them
            RadioDatabasesCollection collection = new RadioDatabasesCollection(true, "");
            // The databases appear in the data file's order, and each one carries its country and
            // its comma-separated band list.
            Assert.Equal(new[] { "GRANTED", "ULS800", "VACATED", "PENDING", "CA_GRANTED" }, collection.RadioDatabases.Select(d => d.DatabaseName).ToArray());
            RadioDatabase granted = collection.RadioDatabases[0];
            Assert.Equal("USA:Granted", granted.DisplayName);
            Assert.Equal("US", granted.RadioCountry);
            Assert.Equal("UHF,VHFHi,800,FM", granted.Frequency_Bands);

            // The filter works in place: PENDING and CA_GRANTED are dropped because they fail the
            // US country or the 800 band test, leaving the three that pass both.
            Assert.True(collection.FilterDatabasesForCountryAndBand("US", new Band("800")));
            Assert.Equal(new[] { "GRANTED", "ULS800", "VACATED" }, collection.RadioDatabases.Select(d => d.DatabaseName).ToArray());
        }

        [Fact]
        public void StandardRadioDatabasesListsTheSameDatabases()
        {
            // StandardRadioDatabases must expose the same five databases, in the same order, as
            // the collection built above.
            RadioDatabasesCollection collection = new StandardRadioDatabases().RadioDatabasesCollection;
            Assert.NotNull(collection);
            Assert.Equal(new[] { "GRANTED", "ULS800", "VACATED", "PENDING", "CA_GRANTED" }, collection.RadioDatabases.Select(d => d.DatabaseName).ToArray());
        }

        [Fact]
        public void UserAreaAndContourTableComeFromTheDataFile()
        {
            string messages;
            // The user ID string selects the stored area; the answer is a UserAreaController that
            // must be valid and must contain 40 N 75 W.
            UserAreaController area = GatewayHelper.CallRemoteFunction(m_Gateway.Address, GatewayServices.c_GetUserArea, "00010005", out messages) as UserAreaController;
            Assert.NotNull(area);
            Assert.True(area.IsValidArea());
            Assert.True(area.IsWithinUserArea(new LibCore.Geo.LatLon(40.0, -75.0)));
            // An ID with no stored area gives null, and the reason is reported only through the
            // messages text.
            Assert.Null(GatewayHelper.CallRemoteFunction(m_Gateway.Address, GatewayServices.c_GetUserArea, "00020009", out messages));
            Assert.Equal("No user area for user 00020009", messages);

            string table = GatewayHelper.CallRemoteFunction(m_Gateway.Address, GatewayServices.c_GetContourTable, string.Empty, out messages) as string;
            // The table is eight CRLF-separated rows. Row 6 parses to ID 7 at 39 dBu in the FCC
            // chart group for UHF.
            string[] rows = table.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(8, rows.Length);
            ContourTranslation uhf = new ContourTranslation(rows[6]);
            Assert.Equal(7, uhf.Id);
            Assert.Equal(39.0, uhf.LevelDbu);
            Assert.Equal("FCC", uhf.ContourChartsGroup);
            Assert.Equal(BandType.BAND_UHF, uhf.Band.BandType);

            // A study's contour defaults look the table up by the country code the selector gives.
            ContourTranslationTable.SetupContourTranslationTable(table);
            // The lookup goes by country code and band index, not by row position. For the USA
            // code and UHF it gives 41 dBu, so it reaches another row than ID 7.
            Assert.Equal(41.0, ContourTranslationTable.GetContourTranslation(CountryCodes.GetCountryCode("USA"), new Band(BandType.BAND_UHF).BandIndex).LevelDbu);
        }
    }
}
