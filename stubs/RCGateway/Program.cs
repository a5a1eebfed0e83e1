// Stands in for the RC Gateway server: serves IGatewayCommand over a TCP remoting channel on 127.0.0.1.
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;

namespace RCGateway
{
    public static class Program
    {
        public const int c_DefaultPort = 22166;
        public const string c_ObjectUri = "RCGatewayService";

        /// <summary>
        /// RCGateway.exe [port]; answers from RCGatewayData.txt beside the exe and runs until killed (Ctrl+C).
        /// </summary>
        public static int Main(string[] a_Args)
        {
            int l_Port = (a_Args.Length > 0) ? int.Parse(a_Args[0]) : c_DefaultPort;
            // GatewayCompression leaves its buffer dump (c:\RCGatewayBuffer.bin) in the working folder: keep it beside the exe
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            GatewayData.Load();

            IDictionary l_Properties = new Hashtable();
            l_Properties["name"] = "RCGateway";
            l_Properties["port"] = l_Port;
            l_Properties["bindTo"] = "127.0.0.1";
            ChannelServices.RegisterChannel(new TcpServerChannel(l_Properties, null), false);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(RCGatewayService), c_ObjectUri, WellKnownObjectMode.Singleton);

            Console.WriteLine("RC Gateway stand-in listening on tcp://127.0.0.1:{0}/{1}", l_Port, c_ObjectUri);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
