/*
 * Names the commands the gateway accepts and works out which gateway address to use. Once
 * m_WorkingGatewayConnection is set, GatewayServiceAddress returns it as cached. Otherwise it
 * reads the address from the application settings, may swap in the port recorded in Connection.ini
 * beside the program, and tests reachability with a TCP connect. SplitServiceConnectionToParts
 * breaks an address into host, port and service name, and CheckConnection attempts the socket
 * connection. A failed test clears the cache to empty, so the next read runs the whole search
 * again.
 */
using System;
using System.IO;

namespace LibRCGatewayShared
{
    public static class GatewayServices
    {
        public const string c_GatewayTest = "GatewayTest";
        public const string c_GetOnlineRadioDatabases = "GetOnlineRadioDatabases";
        public const string c_GetAvailableQueryFields = "GetAvailableQueryFields";


        public const string c_QueryRadioObjects = "QueryRadioObjects";
        public const string c_QueryRadios = "QueryRadios";
        public const string c_QueryQuickRadioObjects = "QueryQuickRadioObjects";

        public const string c_QueryAndRankInterferors = "QueryAndRankInterferors";

        public const string c_GetUserArea = "GetUserArea";
        
        public const string c_GetContourTable = "GetContourTable";

        /// <summary>
        /// Each read may probe the network until a working address has been cached.
        /// </summary>
        public static string GatewayServiceAddress
        {
            get
            {
                return GetGatewayServiceAddress();
            }
        }

        #region Connection arrays
        private const string c_GatewayServiceAddress_MainSettings = "tcp://gateway.example:22166/RCGatewayService";
        /// <summary>
        /// Empty or null means not resolved yet; once set, GetGatewayServiceAddress returns it
        /// without checking it again.
        /// </summary>
        private static string m_WorkingGatewayConnection;



        private static bool SplitServiceConnectionToParts(string a_ServiceConection, out string a_HostName, out int a_Port, out string a_ServiceName)
        {
            a_HostName = string.Empty;
            a_Port = 0;
            a_ServiceName = string.Empty;

            int endOfFunctionName = a_ServiceConection.LastIndexOf('/');
            int endOfProtocolEnd = a_ServiceConection.LastIndexOf("//");
            if (endOfFunctionName > 0)
            {
                //set name
                a_ServiceName = a_ServiceConection.Substring(endOfFunctionName + 1);

                // Searching backward from the last '/' finds the port colon. Without a port it
                // finds the colon in "tcp:", which lies before "//", so the test fails and the
                // no-port branch runs.
                int colon = a_ServiceConection.LastIndexOf(':', endOfFunctionName);
                if (colon > endOfProtocolEnd)
                {
                    //with port
                    a_HostName = a_ServiceConection.Substring(0, colon);

                    colon = colon + 1;
                    string porString = a_ServiceConection.Substring(colon, endOfFunctionName - colon);

                    try
                    {
                        // A non-numeric port makes Convert throw; the catch turns that into a
                        // false return, with host and service already filled in.
                        a_Port = Convert.ToInt32(porString);
                        return true;
                    }
                    catch
                    {
                    }

                    return false;
                }
                else
                {
                    //without port
                    a_HostName = a_ServiceConection.Substring(0, endOfFunctionName);
                    // An address with no port defaults to port 80.
                    a_Port = 80;
                    return true;
                }
            }

            return false;
        }

        private static bool CheckConnection(string a_HostName, int a_Port)
        {
            try
            {
                System.Net.Sockets.TcpClient testConection = new System.Net.Sockets.TcpClient();

                if (a_HostName.StartsWith("tcp://"))
                    a_HostName = a_HostName.Substring(6);

                testConection.Connect(a_HostName, a_Port);
                testConection.Close();

                return true;
            }
            catch
            {
            }

            return false;
        }

        private static string GetGatewayServiceAddress()
        {
            string HostName;
            int Port;
            string ServiceName;

            try
            {
                if (!string.IsNullOrEmpty(m_WorkingGatewayConnection))
                    return m_WorkingGatewayConnection;

                XMLSettings.SettingsKey gatewayConfiguratoinSettings = LibCore.AppSettings.MainSettings["GatewayServiceAddress"];

                m_WorkingGatewayConnection = gatewayConfiguratoinSettings.GetSetting("Address", c_GatewayServiceAddress_MainSettings, true);

                if (string.IsNullOrEmpty(m_WorkingGatewayConnection))
                    gatewayConfiguratoinSettings.StoreSetting("Address", "tcp://gateway.example:80/RCGatewayService");

                // Addresses containing "localhost" skip both the Connection.ini override and the
                // reachability test.
                if (m_WorkingGatewayConnection.Contains("localhost"))
                    return m_WorkingGatewayConnection;

                string iniFile = Path.Combine(LibCore.Helpers.FileHelper.GetProgramPath(), "Connection.ini");

                if (File.Exists(iniFile))
                {
                    string iniFileBuffer = File.ReadAllText(iniFile);
                    if (!string.IsNullOrEmpty(iniFileBuffer))
                    {
                        int port = LibCore.Helpers.StringHelper.GetKeyValue_Int32(iniFileBuffer, "LastUsedPort", "=", "\r\n");

                        // Only a positive LastUsedPort value from the file replaces the configured
                        // port.
                        if (port > 0)
                        {
                            if (SplitServiceConnectionToParts(m_WorkingGatewayConnection, out HostName, out Port, out ServiceName))
                            {

                                if (CheckConnection(HostName, port))
                                {
                                    m_WorkingGatewayConnection = string.Format("{0}:{1}/{2}", HostName, port, ServiceName);

                                    string msg = "Gateway connection string: " + m_WorkingGatewayConnection;

                                    LibCore.Log.Info(msg);

                                    // Saved back to the settings so that later runs start from the
                                    // port that worked.
                                    gatewayConfiguratoinSettings.StoreSetting("Address", m_WorkingGatewayConnection);

                                    return m_WorkingGatewayConnection;
                                }
                                else
                                {
                                    LibCore.Log.Error("Cannot connect to SolraLia Gateway: " + HostName + " Port: " + port);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = "Reading Connection.ini failed" + ex.ToString();
                LibCore.Log.Info(msg);
            }

            // Reached when the ini file is absent or unusable, when its port did not connect, or
            // after an exception; in these cases the settings address itself is tested.
            if (!string.IsNullOrEmpty(m_WorkingGatewayConnection))
            {
                if (SplitServiceConnectionToParts(m_WorkingGatewayConnection, out HostName, out Port, out ServiceName))
                {
                    if (!CheckConnection(HostName, Port))
                    {
                        // Clearing the cache means the caller gets an empty string and the next
                        // read retries from the settings.
                        m_WorkingGatewayConnection = string.Empty;
                        LibCore.Log.Error("Cannot connect to SolraLia Gateway: " + HostName + " Port: " + Port);
                    }
                    else
                        m_WorkingGatewayConnection = string.Format("{0}:{1}/{2}", HostName, Port, ServiceName);
                }
            }

            return m_WorkingGatewayConnection;
        }

        #endregion

    }
}
