using System;
using System.Resources;

namespace LibCore.Exceptions
{
    /// <summary>
    /// General plugin not found exception.
    /// </summary>
    public class PluginNotFoundException : BasicException
    {
        /// <summary>
        /// Only the message is passed on; no inner exception is kept.
        /// </summary>
        public PluginNotFoundException(String a_Message)
            : base(a_Message)
        {
        }
    }//end of PluginNotFoundException class

}//end of namespace LibCore.Exceptions
