/*
 * Callback signature that receives an IWorkItemResult once a work item has run.
 */
namespace LibCore
{
	public delegate void PostExecuteWorkItemCallback ( IWorkItemResult wir );
}
