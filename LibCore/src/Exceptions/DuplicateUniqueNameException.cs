using System;

namespace LibCore.Exceptions
{
	/// <summary>
	/// Summary description for DuplicateUniqueNameException.
	/// </summary>
	public class DuplicateUniqueNameException : Exception
	{
		/// <summary>
		/// Only a message constructor exists, so no inner exception can be attached.
		/// </summary>
		public DuplicateUniqueNameException(string a_Message):base(a_Message)
		{
		}
	}
}
