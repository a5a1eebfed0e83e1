/*
 * Work item priorities numbered implicitly from 0 (Lowest) to 4 (Highest), so a higher number
 * means a higher priority.
 */
namespace LibCore
{
	public enum WorkItemPriority { Lowest, BelowNormal, Normal, AboveNormal, Highest }
}
