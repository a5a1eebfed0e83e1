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
        /// <summary>
        /// The standard exception constructors, so callers can attach a message and an inner
        /// exception.
        /// </summary>
        public WorkItemCancelException() { }
		
        public WorkItemCancelException(String message ) : base( message ) { }
		
		public WorkItemCancelException(String message , Exception e) : base (message, e)  { }
		
		/// <summary>
		/// This deserialization constructor lets the [Serializable] exception be rebuilt after
		/// crossing an application domain or remoting boundary.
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
		
		/// <summary>
		/// Needed for deserialization, as with the other work item exceptions.
		/// </summary>
		public WorkItemTimeoutException(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext sc) : base (si, sc)  { }
    } 
	


	///<summary>
	/// WorkItemResultException is thrown when a work item's result is requested again after a WorkItemCancelException or WorkItemTimeoutException was thrown
	///</summary>
    [Serializable]
    public sealed class WorkItemResultException : ApplicationException 
	{ 
		/// <summary>
		/// This type is distinct from the cancel and timeout exceptions, so a repeated result
		/// request can be told apart from the original failure.
		/// </summary>
		public WorkItemResultException() { }
		
		public WorkItemResultException(String message ) : base( message ) { }
		
		public WorkItemResultException(String message , Exception e) : base (message, e)  { }
		
		/// <summary>
		/// Needed for deserialization, as with the other work item exceptions.
		/// </summary>
		public WorkItemResultException(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext sc) : base (si, sc)  { }
    } 
	#endregion
}
