using System;
using System.Collections.Generic;
using System.Threading;

namespace LibCore
{
	/// <summary>
	/// A pool of worker threads running queued work items, highest priority first. Threads are
	/// started on demand up to MaxWorkerThreads and end after IdleTimeout without work (keeping
	/// MinWorkerThreads alive).
	/// </summary>
	public class ThreadPoolPlus : IDisposable
	{
		/// <summary>
		/// No performance counters are published by default.
		/// </summary>
		public static readonly string DefaultPerformanceCounterInstanceName = null;

		private readonly STPStartInfo m_StartInfo;
		private readonly Queue<WorkItem>[] m_Queues;
		private readonly object m_Lock = new object();
		private int m_Threads;
		private int m_IdleThreads;
		private int m_Pending;
		private bool m_Shutdown;

		public ThreadPoolPlus()
			: this(new STPStartInfo())
		{
		}

		public ThreadPoolPlus(STPStartInfo a_StartInfo)
		{
			m_StartInfo = new STPStartInfo(a_StartInfo);
			m_Queues = new Queue<WorkItem>[Enum.GetValues(typeof(WorkItemPriority)).Length];
			for (int i = 0; i < m_Queues.Length; i++) m_Queues[i] = new Queue<WorkItem>();
		}

		public IWorkItemResult QueueWorkItem(WorkItemCallback a_Callback, object a_State, WorkItemPriority a_Priority)
		{
			WorkItem workItem = new WorkItem(a_Callback, a_State, a_Priority, m_StartInfo, null);
			Enqueue(workItem);
			return workItem;
		}

		/// <summary>
		/// A group of this pool that runs at most a_Concurrency items at once.
		/// </summary>
		public IWorkItemsGroup CreateWorkItemsGroup(int a_Concurrency)
		{
			return new WorkItemsGroup(this, a_Concurrency, m_StartInfo);
		}

		/// <summary>
		/// Blocks until no work item is queued or running.
		/// </summary>
		public void WaitForIdle()
		{
			lock (m_Lock)
			{
				while (m_Pending > 0) Monitor.Wait(m_Lock);
			}
		}

		/// <summary>
		/// Lets the running items finish, drops the queued ones and ends the threads.
		/// </summary>
		public void Shutdown()
		{
			lock (m_Lock)
			{
				m_Shutdown = true;
				foreach (Queue<WorkItem> queue in m_Queues)
				{
					m_Pending -= queue.Count;
					queue.Clear();
				}
				Monitor.PulseAll(m_Lock);
			}
		}

		public void Dispose()
		{
			Shutdown();
		}

		internal void Enqueue(WorkItem a_WorkItem)
		{
			lock (m_Lock)
			{
				if (m_Shutdown) throw new InvalidOperationException("The thread pool has been shut down.");
				m_Queues[(int)a_WorkItem.WorkItemPriority].Enqueue(a_WorkItem);
				m_Pending++;
				if (m_IdleThreads > 0)
				{
					// PulseAll, because WaitForIdle callers wait on the same lock.
					Monitor.PulseAll(m_Lock);
				}
				else if (m_Threads < Math.Max(1, m_StartInfo.MaxWorkerThreads))
				{
					m_Threads++;
					Thread thread = new Thread(WorkerLoop);
					thread.IsBackground = true;
					thread.Priority = m_StartInfo.ThreadPriority;
					thread.Name = "ThreadPoolPlus worker";
					thread.Start();
				}
			}
		}

		private WorkItem Dequeue()
		{
			for (int i = m_Queues.Length - 1; i >= 0; i--)
			{
				if (m_Queues[i].Count > 0) return m_Queues[i].Dequeue();
			}
			return null;
		}

		private void WorkerLoop()
		{
			while (true)
			{
				WorkItem workItem;
				lock (m_Lock)
				{
					workItem = Dequeue();
					while (workItem == null)
					{
						if (m_Shutdown) { m_Threads--; return; }
						m_IdleThreads++;
						bool signalled = Monitor.Wait(m_Lock, m_StartInfo.IdleTimeout);
						m_IdleThreads--;
						workItem = Dequeue();
						if (workItem == null && !signalled && m_Threads > m_StartInfo.MinWorkerThreads)
						{
							m_Threads--;
							return;
						}
					}
				}
				try
				{
					workItem.Execute();
				}
				finally
				{
					lock (m_Lock)
					{
						m_Pending--;
						if (m_Pending == 0) Monitor.PulseAll(m_Lock);
					}
				}
			}
		}
	}
}
