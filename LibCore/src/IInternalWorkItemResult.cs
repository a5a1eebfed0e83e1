/*
 * Declares internal start and completion events typed WorkItemStateCallback.
 */
namespace LibCore
{
    interface IInternalWorkItemResult
    {
        event WorkItemStateCallback OnWorkItemStarted;

        event WorkItemStateCallback OnWorkItemCompleted;
    }
}
