/*
 * Bit flags that combine with OR; the values 1, 2 and 4 each take one bit.
 */
using System;

namespace LibCore
{
	[Flags] public enum SLGP_FLAGS
	{
		SLGP_SHORTPATH = 1,
		SLGP_UNCPRIORITY = 2,
		SLGP_RAWPATH = 4
	}
}
