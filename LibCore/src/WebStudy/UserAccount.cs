using System;
using System.Web.SessionState;

namespace LibCore.WebStudy
{
	/// <summary>
	/// The account of the user of a web session, kept in the session under "Session_UserAccount".
	/// </summary>
	[Serializable]
	public class UserAccount
	{
		private const string c_Session_UserAccount = "Session_UserAccount";
		private const string c_DeveloperUserName = "Developer";

		private readonly string m_UserName;
		private readonly bool m_IsLoggedIn;

		public UserAccount(string a_UserName, bool a_IsLoggedIn)
		{
			m_UserName = a_UserName;
			m_IsLoggedIn = a_IsLoggedIn;
		}

		public bool IsLoggedIn
		{
			get { return m_IsLoggedIn; }
		}

		/// <summary>
		/// Name of the user's own folder (the user name).
		/// </summary>
		public string UserFolder
		{
			get { return m_UserName; }
		}

		/// <summary>
		/// The logged in developer account used for automatic developer logins.
		/// </summary>
		public static UserAccount CreateDeveloperAccount()
		{
			return new UserAccount(c_DeveloperUserName, true);
		}

		/// <summary>
		/// The account stored in the session; null when there is none.
		/// </summary>
		public static UserAccount GetUserAccountFromSession(HttpSessionState a_Session)
		{
			return a_Session == null ? null : a_Session[c_Session_UserAccount] as UserAccount;
		}
	}
}
