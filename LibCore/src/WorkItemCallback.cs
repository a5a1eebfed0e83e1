/*
 * Signature for a work item function that takes a state object and returns an object.
 */
namespace LibCore
{
	public delegate object WorkItemCallback ( object state );
}
