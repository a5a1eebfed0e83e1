using System;
using System.Security.Permissions;
using System.Resources;

namespace LibCore.Exceptions
{
    /// <summary>
    /// General Value not set exception.
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
    public partial class ValueNotSetException : BasicException
    {

        /// <summary>
        /// ValueNotSetException constructor.
        /// </summary>
        public ValueNotSetException(String a_Message) : base(a_Message)
        {

        }

        /// <summary>
        /// ValueNotSetException constructor, that logs an Error.
        /// </summary>
        public ValueNotSetException(String a_Message, Boolean a_LogThisException) : base(a_Message, a_LogThisException)
        {

        }

    }//end of ValueNotSetException class

}//end of namespace LibCore.Exceptions
