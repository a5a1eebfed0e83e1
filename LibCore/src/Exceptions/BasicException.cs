/*
 * Base exception that carries an optional numeric string key beside the usual message and inner
 * exception, can log its message while being built, and keeps a serialization constructor for
 * derived types to chain to.
 */
using System;
using System.Runtime.Serialization;

namespace LibCore.Exceptions
{
    /// <summary>
    /// BasicException
    /// 
    /// Our APP's Base Exception Class.
    /// Create all custom exceptions by inheriting from this 
    /// class.
    /// </summary>
    [Serializable]
	public class BasicException : ApplicationException
	{
        /// <summary>
        /// Stays 0 unless one of the two key-taking constructors sets it.
        /// </summary>
        protected uint m_ExceptionStringKey = 0;

        #region Constructors
        public BasicException() 
            : base()
        {
        }

        public BasicException(uint a_ExceptionStringKey) 
            : base()
        {
            m_ExceptionStringKey = a_ExceptionStringKey;
        }

        /// <summary>
        /// Reuses the inner exception's message, so the inner exception must not be null.
        /// </summary>
        public BasicException(Exception a_InnerException) 
            : base(a_InnerException.Message, a_InnerException)
        {
        }

        public BasicException(uint a_ExceptionStringKey,
                              Exception a_InnerException)
            : base(a_InnerException.Message, a_InnerException)
        {
            m_ExceptionStringKey = a_ExceptionStringKey;
        }

        public BasicException(string a_Message) 
            : base( a_Message )
        {
        }

        /// <summary>
        /// With a_LogThisException set, the message is also written to the log as an error.
        /// </summary>
        public BasicException(string a_Message, bool a_LogThisException)
            : base(a_Message)
        {
            // Logs at construction, so the error is recorded even if the exception is caught or
            // never thrown.
            if (a_LogThisException)
            {
                LibCore.Log.Error(a_Message);
            }
        }

        public BasicException(string a_Message, 
                              Exception a_InnerExcpetion) 
            : base(a_Message, a_InnerExcpetion)
        {
        }
 
        /// <summary>
        /// The runtime calls this when deserializing, and derived exceptions chain to it.
        /// </summary>
        protected BasicException(SerializationInfo a_SerializationInfo, 
                                 StreamingContext  a_StreamingContext) 
            : base(a_SerializationInfo, a_StreamingContext)
        {
        }
        #endregion
    }
}
