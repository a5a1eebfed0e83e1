/*
 * Static helpers for local network details and Windows Management Instrumentation (WMI) access.
 * One picks a local IP address by text prefix from the host's DNS entries. One opens a
 * credentialed WMI scope on another machine. One queries local IP-enabled adapters and maps each
 * MAC address to its IP addresses. The methods share no state, and the private constructor keeps
 * the class from being instantiated.
 */
using System;
using System.Net;

namespace LibCore.Helpers
{
	/// <summary>
	/// Summary description for NetworkHelper.
	/// </summary>
	public class NetworkHelper
	{
		private NetworkHelper()
		{
		}

		public static string GetLocalNetworkAddress( string a_StartsWith )
		{
			string l_HostName = Dns.GetHostName();

			// this returns both IPV4 and IPV6 versions of the IP address
			IPAddress[] l_AddressList = Dns.GetHostAddresses( l_HostName );

			// loop through one or more local network adapter address (up to you to figure out the correct one)
			foreach ( IPAddress _Address in l_AddressList )
			{
				string l_Address = _Address.ToString();

				if ( a_StartsWith != null )
				{
					if ( l_Address.StartsWith( a_StartsWith ) )
						return l_Address;
				}
				else
				{
					if ( l_Address.StartsWith( "192.168." ) )
						return l_Address;
				}
				
				
			}

			return null;
		}

		public static System.Management.ManagementScope ConnectToRemoteComputer( string l_RemoteComputerAddress, string a_UserName, string a_Password )
		{
			System.Management.ConnectionOptions o = new System.Management.ConnectionOptions();
			o.Username = a_UserName;
			o.Password = a_Password;

			// The address is used as the WMI scope path, with the given user name and password.
			System.Management.ManagementScope subScope = new System.Management.ManagementScope(l_RemoteComputerAddress, o); 

			// The scope is connected before it is returned, so connection failures surface here
			// rather than at the caller's first query.
			subScope.Connect();

			return subScope;
		}

		public static System.Collections.Hashtable GetMACAddresses()
		{
			System.Collections.Hashtable l_MACAddresses = new System.Collections.Hashtable();

			System.Management.ConnectionOptions l_ConnectionOptions = new System.Management.ConnectionOptions();

			System.Management.ManagementScope l_ManagementScope = new System.Management.ManagementScope("\\\\localhost\\root\\cimv2",l_ConnectionOptions);

			l_ManagementScope.Connect();
			System.Management.ObjectQuery l_ObjectQuery = new System.Management.ObjectQuery("Select MacAddress,IPAddress from Win32_NetworkAdapterConfiguration where IPEnabled=TRUE");

			System.Management.ManagementObjectSearcher l_ManagementObjectSearcher = new System.Management.ManagementObjectSearcher(l_ManagementScope,l_ObjectQuery);
			System.Management.ManagementObjectCollection l_ManagementObjectCollection = l_ManagementObjectSearcher.Get();
			foreach (System.Management.ManagementObject obj in l_ManagementObjectCollection)
			{
				// Adapters lacking either value are skipped. Each value is stored as WMI returns
				// it, keyed by MAC, and a repeated MAC overwrites the earlier entry.
				if( obj["MacAddress"] != null && obj["IPAddress"] != null )
					l_MACAddresses[obj["MacAddress"]] = obj["IPAddress"];
			}

			return l_MACAddresses;
		}
	}
}
