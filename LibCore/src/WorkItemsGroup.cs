using System;
using System.Collections.Generic;
using System.Threading;

namespace LibCore
{
	/// <summary>
	/// Work items of one ThreadPoolPlus that run at most Concurrency at a time; the rest wait here
	/// by priority until one of the group's running items completes.
	/// </summary>
	internal class WorkItemsGroup : IWorkItemsGroup
	{
		private readonly ThreadPoolPlus m_ThreadPool;
		private readonly int m_Concurrency;
		private readonly WorkItemGroupStartInfo m_StartInfo;
		private readonly List<WorkItem> m_Waiting = new List<WorkItem>();
		private readonly object m_Lock = new object();
		private readonly ManualResetEvent m_Idle = new ManualResetEvent(true);
		private CanceledWorkItemsGroup m_CanceledGroup = new CanceledWorkItemsGroup();
		private int m_Running;

		public event WorkItemsGroupIdleHandler OnIdle;

		internal WorkItemsGroup(ThreadPoolPlus a_ThreadPool, int a_Concurrency, WorkItemGroupStartInfo a_StartInfo)
		{
			m_ThreadPool = a_ThreadPool;
			m_Concurrency = Math.Max(1, a_Concurrency);
			m_StartInfo = new WorkItemGroupStartInfo(a_StartInfo);
		}

		public int Concurrency
		{
			get { return m_Concurrency; }
		}

		public IWorkItemResult QueueWorkItem(WorkItemCallback a_Callback, object a_State, WorkItemPriority a_Priority)
		{
			WorkItem workItem;
			lock (m_Lock)
			{
				workItem = new WorkItem(a_Callback, a_State, a_Priority, m_StartInfo, m_CanceledGroup);
				workItem.OnWorkItemCompleted += OnWorkItemCompleted;
				m_Idle.Reset();
				if (m_Running >= m_Concurrency)
				{
					// Kept in priority order, highest first, first come first within a priority.
					int i = m_Waiting.FindIndex(delegate(WorkItem a_Other) { return a_Other.WorkItemPriority < a_Priority; });
					m_Waiting.Insert(i < 0 ? m_Waiting.Count : i, workItem);
					return workItem;
				}
				m_Running++;
			}
			m_ThreadPool.Enqueue(workItem);
			return workItem;
		}

		public void WaitForIdle()
		{
			m_Idle.WaitOne();
		}

		/// <summary>
		/// Items not yet started are skipped (they complete as canceled); later items run normally.
		/// </summary>
		public void Cancel()
		{
			lock (m_Lock)
			{
				m_CanceledGroup.IsCanceled = true;
				m_CanceledGroup = new CanceledWorkItemsGroup();
			}
		}

		private void OnWorkItemCompleted(WorkItem a_WorkItem)
		{
			WorkItem next = null;
			bool idle = false;
			lock (m_Lock)
			{
				if (m_Waiting.Count > 0)
				{
					next = m_Waiting[0];
					m_Waiting.RemoveAt(0);
				}
				else
				{
					m_Running--;
					idle = m_Running == 0;
					if (idle) m_Idle.Set();
				}
			}
			if (next != null)
			{
				m_ThreadPool.Enqueue(next);
				return;
			}
			if (idle)
			{
				WorkItemsGroupIdleHandler handler = OnIdle;
				if (handler != null) handler(this);
			}
		}
	}
}
