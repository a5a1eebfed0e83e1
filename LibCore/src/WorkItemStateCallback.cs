/*
 * Internal callback signature taking a WorkItem, usable only within this assembly.
 */
namespace LibCore
{
	internal delegate void WorkItemStateCallback ( WorkItem workItem );
}
