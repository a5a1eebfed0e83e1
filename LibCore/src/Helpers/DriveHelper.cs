/*
 * Queries Windows about drives: classifies drive letters through the kernel32 GetDriveType call,
 * lists removable drives and those holding a DCIM folder, and maps a drive letter to its physical
 * disk through WMI to read manufacturer and serial number. The serial-number methods depend on the
 * WMI walk in GetPhysicalDriveInfoForLogicalDisk. They turn its nulls and exceptions into a null
 * result.
 */
using System;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Management;

namespace LibCore.Helpers
{	
	public class DriveHelper
	{
		#region -- Public Mathods --

		public enum DriveTypeEnum
		{
			/// <summary>
			/// Values 0 to 6 match the codes returned by GetDriveType; Floppy is only produced by
			/// the A/B check in DriveType.
			/// </summary>
			Unknown = 0, 
			InvalidRootPath = 1,
			Removable = 2,
			Fixed = 3,
			Network = 4,
			CDROM = 5,
			RAM = 6,
			Floppy = 130,
		}


		public static DriveTypeEnum DriveType(string a_Drive)
		{
			// Drive paths beginning with an uppercase A or B report Floppy without querying
			// Windows.
			if (a_Drive.StartsWith("A") ||
				a_Drive.StartsWith("B"))
			{
				return DriveTypeEnum.Floppy;
			}

			return (DriveTypeEnum)GetDriveType(a_Drive);
		}

		public static string[] GetRemovableDrives()
		{
			ArrayList removableDrives = new ArrayList();
			string[] logicalDrives = Directory.GetLogicalDrives();

			foreach (string drive in logicalDrives)
			{
				if (DriveType(drive) == DriveTypeEnum.Removable)
				{
					removableDrives.Add(drive);
				}
			}

			// Returns an empty array when no removable drive exists.
			return removableDrives.ToArray(typeof(string)) as string[];
		}

		public static string[] GetDigitalCameraCards()
		{
			ArrayList cameraCardDrives = new ArrayList();
			string[] removableDrives = GetRemovableDrives();

			foreach (string removableDrive in removableDrives)
			{
				if (StringHelper.IsNonEmptyString(removableDrive))
				{
					// Logical drive roots end in a backslash, so "E:\" becomes "E:\DCIM\".
					DirectoryInfo directory = new DirectoryInfo(removableDrive + @"DCIM\");
					if (directory.Exists)
					{
						cameraCardDrives.Add(removableDrive);
					}
				}				
			}

			return cameraCardDrives.ToArray(typeof(string)) as string[];
		}

		public static PhysicalDriveInfo GetPhysicalDriveInfoForLogicalDisk(
			string a_LogicalDisk,
			DriveTypeEnum a_DriveType)
		{
			if (String.IsNullOrEmpty(a_LogicalDisk)) return null;

			// Only the drive letter is kept, e.g. "e:\" becomes "e"; it is matched against WMI
			// logical disk names ignoring case.
			a_LogicalDisk = a_LogicalDisk.Substring(0, 1);

			string extraSQL = null;

			switch (a_DriveType)
			{
				case DriveTypeEnum.Removable:
					extraSQL = " WHERE InterfaceType='USB' or InterfaceType='1394'";
					break;
				case DriveTypeEnum.Fixed:
					extraSQL = " WHERE InterfaceType='IDE' OR InterfaceType='SCSI'";
					break;
			}

			string sql = "select * from Win32_DiskDrive";
			if (extraSQL != null) sql += extraSQL;

			ManagementObjectSearcher drives = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");

			if (drives == null) return null;

			// Walks disk drive → partitions → logical disks using WMI association queries, and
			// returns a PhysicalDriveInfo for the disk drive that owns the first matching logical
			// disk.
			foreach (ManagementObject drive in drives.Get())
			{
				Console.WriteLine("Drive=" + drive["Name"]);
				Console.WriteLine("DeviceID=" + drive["DeviceID"]);

				//  now find the partition
				string partQuery = string.Format("ASSOCIATORS OF {{Win32_DiskDrive.DeviceID='{0}'}} WHERE AssocClass = Win32_DiskDriveToDiskPartition", drive["DeviceID"]);

				ManagementObjectSearcher partitions = new ManagementObjectSearcher(partQuery);
				foreach (ManagementObject partition in partitions.Get())
				{
					Console.WriteLine("Partition=" + partition["Name"]);
					Console.WriteLine("PartitionDeviceID=" + partition["DeviceID"]);

					//  now find the instance it maps to
					string ldQuery = string.Format("ASSOCIATORS OF {{Win32_DiskPartition.DeviceID='{0}'}} WHERE AssocClass = Win32_LogicalDiskToPartition", partition["DeviceID"]);
					ManagementObjectSearcher logicalDrives = new ManagementObjectSearcher(ldQuery);
					foreach (ManagementObject logicalDrive in logicalDrives.Get())
					{
						string logicalName = logicalDrive["Name"] as String;

						if (logicalName.StartsWith(a_LogicalDisk, true, System.Globalization.CultureInfo.CurrentCulture))
						{
							// This loop only writes physical media properties to the console; it
							// does not affect the returned value.
							ManagementObjectSearcher pmedia = new ManagementObjectSearcher("Select * from Win32_PhysicalMedia");

							foreach (ManagementObject instance in pmedia.Get())
							{
								if (instance != null)
								{
									PropertyDataCollection properyCollection = instance.Properties;

									foreach (PropertyData property in properyCollection)
									{
										Console.WriteLine(property.Name);
									}
									Console.WriteLine(instance["SerialNumber"].ToString());
									Console.WriteLine(instance["Tag"].ToString());
								}
							}

							return new PhysicalDriveInfo(drive);
						}
					}
				}
			}

			// Reached when the letter maps to no logical disk on any enumerated drive.
			return null;
		}

		/// <summary>
		/// Returns a string identifying the drives hard disk serial number of the 
		/// specified drive.
		/// </summary>
		public static string GetDiskSerialNumber(
			string a_DriveLetter,
			DriveTypeEnum a_DriveType)
		{
			string serialNumber = null;
			try
			{
				PhysicalDriveInfo driveInfo = GetPhysicalDriveInfoForLogicalDisk(a_DriveLetter, a_DriveType);

				if (driveInfo != null)
				{
					// Any exception from the WMI walk is swallowed, so callers get null both for
					// failures and for unknown drives.
					serialNumber = driveInfo.GetInfo("DD_SerialNumber");
				}
			}
			catch
			{

			}

			return serialNumber;
		}


		/// <summary>
		/// Returns a string made of the manufacturer and the hard disk serial number
		/// of the specified drive.
		/// </summary>
		public static string GetDiskModelAndSerialNumber(
			string a_DriveLetter,
			DriveTypeEnum a_DriveType)
		{
			string modelAndSerial = null;
			try
			{
				PhysicalDriveInfo driveInfo = GetPhysicalDriveInfoForLogicalDisk(a_DriveLetter, a_DriveType);

				if (driveInfo != null)
				{
					string sManufacturer = driveInfo.GetInfo("DD_Manufacturer");
					string serialNumber = driveInfo.GetInfo("DD_SerialNumber");

					StringBuilder sb = new StringBuilder();

					// The two parts are joined with no separator, e.g. "X" and "123" give "X123".
					// When the drive is found but both parts are empty, the result is an empty
					// string rather than null.
					if (!String.IsNullOrEmpty(sManufacturer)) sb.Append(sManufacturer);
					if (!String.IsNullOrEmpty(serialNumber)) sb.Append(serialNumber);

					modelAndSerial = sb.ToString();
				}
			}
			catch
			{
			}

			return modelAndSerial;
		}

		#endregion
		

		#region -- Private Methods --

		private DriveHelper()
		{
		}

		/// <summary>
		/// Takes a root path such as "C:\" and returns one of the codes 0 to 6 listed in
		/// DriveTypeEnum.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		static extern int GetDriveType(string drive);

		#endregion
	}
}
