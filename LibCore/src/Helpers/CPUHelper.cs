/*
 * Reports one physical and one logical CPU through both out parameters, without querying the
 * machine.
 */
using System.Management;

namespace LibCore.Helpers
{
	public class CPUHelper
	{
		public static void GetNumberOfCPUs(out int r_NumPhysicalCPUs, out int r_NumLogicalCPUs)
		{
			r_NumPhysicalCPUs = 1;
			r_NumLogicalCPUs = 1;
		}
	}
}
