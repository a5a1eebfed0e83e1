/*
 * A serializable BasicException subclass with no added state, built with or without a message.
 */
using System;

namespace LibCore.Exceptions
{
    [Serializable]
    public class ShoulNotBeHereException : BasicException
    {
        public ShoulNotBeHereException()
		{
		}

        public ShoulNotBeHereException(string a_Message) : base(a_Message)
        {
        }
    }
}
