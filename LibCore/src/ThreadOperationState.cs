using System;

namespace LibCore
{
	/// <summary>
	/// State of a long operation running on another thread: the worker reports start, progress,
	/// failure and acknowledges a cancel request; the owner asks to cancel and hears the events.
	/// </summary>
	public class ThreadOperationState
	{
		#region Fields

		private readonly object m_SyncRoot = new object();
		private volatile bool m_IsRunning;
		private volatile bool m_Cancelled;
		private string m_Description;
		private int m_Minimum;
		private int m_Maximum;
		private int m_Progress;
		private Exception m_Exception;

		#endregion

		#region Events

		public event EventHandler OperationStartedEvent;
		public event EventHandler OperationProgressEvent;
		public event EventHandler OperationCompletedEvent;
		public event EventHandler OperationCancelledEvent;

		#endregion

		#region Properties

		public bool IsRunning { get { return m_IsRunning; } }

		/// <summary>
		/// True once Cancel was asked; the worker checks it and calls AcknowledgeCancel.
		/// </summary>
		public bool Cancelled { get { return m_Cancelled; } }

		public string Description { get { return m_Description; } }
		public int Minimum { get { return m_Minimum; } }
		public int Maximum { get { return m_Maximum; } }
		public int Progress { get { return m_Progress; } }

		/// <summary>
		/// The exception the operation failed with; null while it has not failed.
		/// </summary>
		public Exception Exception { get { return m_Exception; } }

		/// <summary>
		/// Callback for the end of an asynchronous call running the operation: raises OperationCompletedEvent unless it was cancelled.
		/// </summary>
		public AsyncCallback OperationCompletedCallback
		{
			get { return new AsyncCallback(OnOperationCompleted); }
		}

		#endregion

		#region Methods

		public void StartOperation(string a_Description, int a_Minimum, int a_Maximum)
		{
			lock (m_SyncRoot)
			{
				m_Description = a_Description;
				m_Minimum = a_Minimum;
				m_Maximum = a_Maximum;
				m_Progress = a_Minimum;
				m_Exception = null;
				m_IsRunning = true;
			}
			Fire(OperationStartedEvent);
		}

		public void UpdateProgress(int a_Progress)
		{
			m_Progress = a_Progress;
			Fire(OperationProgressEvent);
		}

		/// <summary>
		/// Asks the worker to stop.
		/// </summary>
		public void Cancel()
		{
			m_Cancelled = true;
		}

		/// <summary>
		/// Called by the worker when it stops on a cancel request.
		/// </summary>
		public void AcknowledgeCancel()
		{
			m_IsRunning = false;
			Fire(OperationCancelledEvent);
		}

		public void OperationFailed(Exception a_Exception)
		{
			m_Exception = a_Exception;
			m_IsRunning = false;
			Log.Error("Thread operation failed: " + m_Description, a_Exception);
		}

		private void OnOperationCompleted(IAsyncResult a_AsyncResult)
		{
			m_IsRunning = false;
			if (!m_Cancelled) Fire(OperationCompletedEvent);
		}

		private void Fire(EventHandler a_Handler)
		{
			if (a_Handler != null) a_Handler(this, EventArgs.Empty);
		}

		#endregion
	}
}
