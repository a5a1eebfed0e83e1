using System.Threading;

namespace LibCore
{
	/// <summary>
	/// Settings for a ThreadPoolPlus, built on the work item group settings it inherits. The
	/// setters store values without range checks.
	/// </summary>
	public class STPStartInfo : WorkItemGroupStartInfo
	{
		private int m_IdleTimeout;
		private int m_MinWorkerThreads;
		private int m_MaxWorkerThreads;
		private ThreadPriority m_ThreadPriority;
		private string m_PCInstanceName;


		/// <summary>
		/// Idle timeout in milliseconds.
		/// If a thread stays idle for IdleTimeout milliseconds then it may quit.
		/// </summary>
		public int IdleTimeout
		{
			get { return m_IdleTimeout; }
			set { m_IdleTimeout = value; }
		}

		/// <summary>
		/// A threshold value to decide how many active threads must be so
		/// the thread pool will create more threads if needed.
		/// </summary>
		public int MinWorkerThreads
		{
			get { return m_MinWorkerThreads; }
			set { m_MinWorkerThreads = value; }
		}

		/// <summary>
		/// Maximal number of worker threads in the thread pool.
		/// </summary>
		public int MaxWorkerThreads
		{
			get { return m_MaxWorkerThreads; }
			set { m_MaxWorkerThreads = value; }
		}

		/// <summary>
		/// The scheduling priority of the threads in the pool.
		/// </summary>
		public ThreadPriority ThreadPriority
		{
			get { return m_ThreadPriority; }
			set { m_ThreadPriority = value; }
        }
        
        /// <summary>
		/// Performance Counters instance name.
		/// </summary>
		public string PerformanceCounterInstanceName
		{
			get { return m_PCInstanceName; }
			set { m_PCInstanceName = value; }
		}
        
        /// <summary>
        /// Constructor
        /// </summary>
        public STPStartInfo()
        {
            // 90000 ms gives idle threads 90 seconds before they may quit.
            m_IdleTimeout = 90000;
            m_MinWorkerThreads = 0;
            // The pool starts with no required minimum and at most 15 worker threads.
            m_MaxWorkerThreads = 15;
            m_ThreadPriority = ThreadPriority.Normal;
            m_PCInstanceName = ThreadPoolPlus.DefaultPerformanceCounterInstanceName;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public STPStartInfo(STPStartInfo a_STPStartInfo) :
            base(a_STPStartInfo)
        {
            // The inherited group settings are handled by the base constructor, so only the
            // pool-specific fields are copied here.
            m_IdleTimeout = a_STPStartInfo.m_IdleTimeout;
            m_MinWorkerThreads = a_STPStartInfo.m_MinWorkerThreads;
            m_MaxWorkerThreads = a_STPStartInfo.m_MaxWorkerThreads;
            m_ThreadPriority = a_STPStartInfo.m_ThreadPriority;
            m_PCInstanceName = a_STPStartInfo.m_PCInstanceName;
        }

    }
}
