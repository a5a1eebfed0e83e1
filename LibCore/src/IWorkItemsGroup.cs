namespace LibCore
{
	/// <summary>
	/// A group of work items of a ThreadPoolPlus that runs at most Concurrency of them at once.
	/// </summary>
	public interface IWorkItemsGroup
	{
		/// <summary>
		/// Raised when the last queued item of the group has finished.
		/// </summary>
		event WorkItemsGroupIdleHandler OnIdle;

		int Concurrency { get; }

		IWorkItemResult QueueWorkItem(WorkItemCallback a_Callback, object a_State, WorkItemPriority a_Priority);

		/// <summary>
		/// Blocks until every queued item of the group has finished.
		/// </summary>
		void WaitForIdle();

		/// <summary>
		/// Cancels the items of the group that have not started.
		/// </summary>
		void Cancel();
	}
}
