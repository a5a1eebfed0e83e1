/*
 * Carries one text message, fixed at construction and read-only afterwards, to event handlers.
 */
using System;

namespace LibCore
{
    public class MessageEventArgs : EventArgs
    {
        #region members

        private string m_Message;

        #endregion

        #region properties

        public string Message
        {
            get { return m_Message; }
        }

        #endregion

        public MessageEventArgs(string a_Message)
        {
            this.m_Message = a_Message;
        }
    }
}
