/*
 * Where a value lies relative to a range; each case has its own bit (1, 2, 4), and None is 0.
 */
namespace LibCore
{
	public enum RangeContainsValueEnum { None = 0x0000, BeforeStart = 0x0001, Inside = 0x0002, AfterEnd = 0x0004 }
}
