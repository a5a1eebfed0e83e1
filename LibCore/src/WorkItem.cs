/*
 * Declares the exceptions that a work item's result accessors throw, and WorkItem, which a pool
 * runs once on one of its threads through Execute. Execute checks cancellation under m_Lock, then
 * runs the callback and stores its result or the exception it threw. Complete then marks the item
 * done, runs the optional post-execute callback, releases waiters on m_Done and raises the
 * completed event. Cancel succeeds only before Execute starts the item, and a canceled item still
 * goes through Complete so that its waiters wake. GetResult blocks on m_Done and turns a timeout,
 * a cancellation or a callback failure into the matching exception.
 */
using System;

namespace LibCore
{
	#region Exceptions
	///<summary>
	/// WorkItemCancelException is thrown when a work item was canceled.
	///</summary>
    [Serializable]
    public sealed class WorkItemCancelException : ApplicationException 
	{ 
        public WorkItemCancelException() { }
		
        public WorkItemCancelException(String message ) : base( message ) { }
		
		public WorkItemCancelException(String message , Exception e) : base (message, e)  { }
		
		/// <summary>
		/// Restores the exception from serialized data.
		/// </summary>
		public WorkItemCancelException(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext sc) : base (si, sc)  { }
    }
	


	///<summary>
	/// WorkItemTimeoutException is thrown when a work item has timed out.
	///</summary>
    [Serializable]
    public sealed class WorkItemTimeoutException : ApplicationException 
	{ 
		public WorkItemTimeoutException() { }
		
		public WorkItemTimeoutException(String message ) : base( message ) { }
		
		public WorkItemTimeoutException(String message , Exception e) : base (message, e)  { }
		
		public WorkItemTimeoutException(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext sc) : base (si, sc)  { }
    } 
	


	///<summary>
	/// WorkItemResultException is thrown when a work item's result is requested again after a WorkItemCancelException or WorkItemTimeoutException was thrown
	///</summary>
    [Serializable]
    public sealed class WorkItemResultException : ApplicationException 
	{ 
		/// <summary>
		/// GetResult in WorkItem throws this type, with the callback's exception as its inner
		/// exception.
		/// </summary>
		public WorkItemResultException() { }
		
		public WorkItemResultException(String message ) : base( message ) { }
		
		public WorkItemResultException(String message , Exception e) : base (message, e)  { }
		
		public WorkItemResultException(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext sc) : base (si, sc)  { }
    } 
	#endregion
}

namespace LibCore
{
	using System.Threading;

	/// <summary>
	/// One queued call of a ThreadPoolPlus: runs the callback with its state on a pool thread and
	/// holds the result or the exception it threw.
	/// </summary>
	public class WorkItem : IWorkItemResult, IInternalWorkItemResult
	{
		private readonly WorkItemCallback m_Callback;
		private readonly object m_State;
		private readonly WorkItemPriority m_Priority;
		private readonly WorkItemGroupStartInfo m_StartInfo;
		/// <summary>
		/// The group may be shared with other items, so canceling the group stops every item in it
		/// that has not started yet.
		/// </summary>
		private readonly CanceledWorkItemsGroup m_CanceledGroup;
		/// <summary>
		/// Manual reset, so once it is set every current and later wait passes at once.
		/// </summary>
		private readonly ManualResetEvent m_Done = new ManualResetEvent(false);
		private readonly object m_Lock = new object();
		/// <summary>
		/// These three flags are read and written under m_Lock, which keeps Cancel and Execute from
		/// both winning.
		/// </summary>
		private bool m_Started;
		private bool m_Completed;
		private bool m_Canceled;
		private object m_Result;
		private Exception m_Exception;

		internal event WorkItemStateCallback OnWorkItemStarted;
		internal event WorkItemStateCallback OnWorkItemCompleted;

		event WorkItemStateCallback IInternalWorkItemResult.OnWorkItemStarted
		{
			add { OnWorkItemStarted += value; }
			remove { OnWorkItemStarted -= value; }
		}

		event WorkItemStateCallback IInternalWorkItemResult.OnWorkItemCompleted
		{
			add { OnWorkItemCompleted += value; }
			remove { OnWorkItemCompleted -= value; }
		}

		internal WorkItem(WorkItemCallback a_Callback, object a_State, WorkItemPriority a_Priority,
			WorkItemGroupStartInfo a_StartInfo, CanceledWorkItemsGroup a_CanceledGroup)
		{
			m_Callback = a_Callback;
			m_State = a_State;
			m_Priority = a_Priority;
			m_StartInfo = a_StartInfo;
			// A null group is replaced by a group that is never canceled, so Execute can read
			// IsCanceled without a null check.
			m_CanceledGroup = a_CanceledGroup ?? CanceledWorkItemsGroup.NotCanceledWorkItemsGroup;
		}

		/// <summary>
		/// Runs the callback on the calling (pool) thread unless the item or its group was canceled.
		/// </summary>
		internal void Execute()
		{
			lock (m_Lock)
			{
				// A canceled group is copied into m_Canceled, so IsCanceled and PostExecute report
				// it the same way as a direct Cancel.
				if (m_Canceled || m_CanceledGroup.IsCanceled) m_Canceled = true;
				else m_Started = true;
			}
			if (m_Started)
			{
				if (OnWorkItemStarted != null) OnWorkItemStarted(this);
				try
				{
					m_Result = m_Callback(m_State);
				}
				catch (Exception ex)
				{
					// The exception is stored rather than rethrown, so the pool thread survives
					// and GetResult can hand the exception to the caller.
					m_Exception = ex;
					Log.Error("Work item threw an exception", ex);
				}
			}
			// This runs on the canceled path too, so anyone waiting in GetResult is released and
			// then sees the cancellation.
			Complete();
		}

		private void Complete()
		{
			lock (m_Lock)
			{
				m_Completed = true;
			}
			PostExecute();
			// The handle is set after PostExecute, so a waiter only sees the result once the
			// post-execute callback has returned.
			m_Done.Set();
			if (OnWorkItemCompleted != null) OnWorkItemCompleted(this);
		}

		private void PostExecute()
		{
			if (m_StartInfo == null || m_StartInfo.PostExecuteWorkItemCallback == null) return;
			CallToPostExecute when = m_Canceled ? CallToPostExecute.WhenWorkItemCanceled : CallToPostExecute.WhenWorkItemNotCanceled;
			// A flags test: the post-execute callback runs only if the start info selects the
			// current case, canceled or not canceled.
			if ((m_StartInfo.CallToPostExecute & when) == 0) return;
			try
			{
				m_StartInfo.PostExecuteWorkItemCallback(this);
			}
			catch (Exception ex)
			{
				// A failing post-execute callback is logged and swallowed, so Complete still sets
				// m_Done and raises the completed event.
				Log.Error("Post execute callback threw an exception", ex);
			}
		}

		#region IWorkItemResult

		public bool Cancel()
		{
			lock (m_Lock)
			{
				// Once Execute has set m_Started, the callback is already running, so cancellation
				// is refused.
				if (m_Started || m_Completed) return false;
				m_Canceled = true;
				return true;
			}
		}

		public bool IsCompleted { get { lock (m_Lock) return m_Completed; } }
		public bool IsCanceled { get { lock (m_Lock) return m_Canceled; } }
		public WorkItemPriority WorkItemPriority { get { return m_Priority; } }
		public object Result { get { return GetResult(); } }
		public object Exception { get { return m_Exception; } }
		public object State { get { return m_State; } }

		public object GetResult() { return GetResult(Timeout.Infinite, true, null); }
		public object GetResult(int millisecondsTimeout, bool exitContext) { return GetResult(millisecondsTimeout, exitContext, null); }
		/// <summary>
		/// The int cast truncates fractional milliseconds; for example, 2.7 ms waits 2 ms.
		/// </summary>
		public object GetResult(TimeSpan timeout, bool exitContext) { return GetResult((int)timeout.TotalMilliseconds, exitContext, null); }
		public object GetResult(TimeSpan timeout, bool exitContext, WaitHandle cancelWaitHandle) { return GetResult((int)timeout.TotalMilliseconds, exitContext, cancelWaitHandle); }

		/// <summary>
		/// Waits for the item; throws WorkItemTimeoutException on timeout (or when cancelWaitHandle is set), WorkItemCancelException when canceled,
		/// and WorkItemResultException holding the exception the callback threw.
		/// </summary>
		public object GetResult(int millisecondsTimeout, bool exitContext, WaitHandle cancelWaitHandle)
		{
			Exception e;
			object result = GetResult(millisecondsTimeout, exitContext, cancelWaitHandle, out e);
			// A callback failure comes out wrapped; the out overloads below return it without
			// throwing.
			if (e != null) throw new WorkItemResultException("The work item threw an exception", e);
			return result;
		}

		public object GetResult(out Exception e) { return GetResult(Timeout.Infinite, true, null, out e); }
		public object GetResult(int millisecondsTimeout, bool exitContext, out Exception e) { return GetResult(millisecondsTimeout, exitContext, null, out e); }
		public object GetResult(TimeSpan timeout, bool exitContext, out Exception e) { return GetResult((int)timeout.TotalMilliseconds, exitContext, null, out e); }
		public object GetResult(TimeSpan timeout, bool exitContext, WaitHandle cancelWaitHandle, out Exception e) { return GetResult((int)timeout.TotalMilliseconds, exitContext, cancelWaitHandle, out e); }

		public object GetResult(int millisecondsTimeout, bool exitContext, WaitHandle cancelWaitHandle, out Exception e)
		{
			bool done;
			// WaitAny returns index 0 only when m_Done fires first, so a signaled cancelWaitHandle
			// (index 1) is reported as a timeout.
			if (cancelWaitHandle == null) done = m_Done.WaitOne(millisecondsTimeout, exitContext);
			else done = WaitHandle.WaitAny(new WaitHandle[] { m_Done, cancelWaitHandle }, millisecondsTimeout, exitContext) == 0;
			if (!done) throw new WorkItemTimeoutException("The work item did not finish in time");
			// The cancellation check comes after the wait, because a canceled item also sets
			// m_Done when its Execute completes.
			if (IsCanceled) throw new WorkItemCancelException("The work item was canceled");
			e = m_Exception;
			return m_Result;
		}

		#endregion
	}
}
