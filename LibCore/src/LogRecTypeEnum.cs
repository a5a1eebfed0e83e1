/*
 * Log record kinds, numbered implicitly from None = 0 through Exception = 5.
 */
using System;

namespace LibCore
{
	public enum LogRecTypeEnum	{ None = 0, Info, DebugInfo, Warning, Error, Exception }
}
