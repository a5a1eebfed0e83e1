/*
 * Handler signature that receives the IWorkItemsGroup which has become idle.
 */
namespace LibCore
{
	public delegate void WorkItemsGroupIdleHandler ( IWorkItemsGroup workItemsGroup );
}
