using System;
using System.Management;

namespace LibCore.Helpers
{
	/// <summary>
	/// The WMI Win32_DiskDrive record of a physical drive. GetInfo("DD_Name") reads the drive's
	/// property Name ("DD_" marks a disk drive property).
	/// </summary>
	public class PhysicalDriveInfo
	{
		private const string c_DiskDrivePrefix = "DD_";
		private readonly ManagementObject m_DiskDrive;

		public PhysicalDriveInfo(ManagementObject a_DiskDrive)
		{
			m_DiskDrive = a_DiskDrive;
		}

		/// <summary>
		/// The property as trimmed text; null when the drive does not have it.
		/// </summary>
		public string GetInfo(string a_InfoName)
		{
			if (m_DiskDrive == null || string.IsNullOrEmpty(a_InfoName)) return null;
			string name = a_InfoName.StartsWith(c_DiskDrivePrefix) ? a_InfoName.Substring(c_DiskDrivePrefix.Length) : a_InfoName;
			try
			{
				object value = m_DiskDrive[name];
				return value == null ? null : value.ToString().Trim();
			}
			catch (ManagementException)
			{
				return null;
			}
		}
	}
}
