using System;
using System.Threading;

namespace LibCore
{
	/// <summary>
	/// Exception handler object used for generic thread operations that executes whichever method is 
	/// necessary upon the failure of a thread.
	/// </summary>
	public class ThreadOperationExceptionHandler
	{
		#region Fields

		private ThreadOperationState m_ThreadOperationState;

		#endregion

		#region Constructor

		/// <summary>
		/// Holds the state object so a thread failure can be reported to it; every failure goes to
		/// this one state.
		/// </summary>
		public ThreadOperationExceptionHandler( ThreadOperationState a_ThreadOperationState )
		{
			m_ThreadOperationState = a_ThreadOperationState;
		}

		#endregion

		#region Delegates

		/// <summary>
		/// Signature matches ThreadExceptionEventHandler, so this method can be attached to a
		/// thread exception event.
		/// </summary>
		public void OnThreadException( object sender, ThreadExceptionEventArgs t )
		{
			m_ThreadOperationState.OperationFailed( t.Exception );
		}

		#endregion
	}
}
