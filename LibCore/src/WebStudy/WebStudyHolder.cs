/*
 * Keeps each web session's study holder in ASP.NET session state, alongside application-wide
 * settings held in static fields. The static constructor reads ServiceFolder and StudyClassName
 * from appSettings once. GetStudyHolder returns the holder already in session, or builds one
 * through CreateStudyHolder. That path needs a user account in session, or the developer
 * auto-login flag, and then calls LoadOrCreateStudyHolder, which creates the holder, instantiates
 * the configured study class and stores the holder in session. IntroduceUserConnection must run
 * before LocalCacheFolderFullName is first read, because that path is computed once from the
 * physical application path.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Configuration;
using System.Web.SessionState;
using System.Collections;

using LibCore;
using LibCore.User;
using LibCore.Helpers;

namespace LibCore.WebStudy
{
	public class WebStudyHolder
	{
		/// <summary>
		/// Session key under which the holder is both stored and looked up.
		/// </summary>
		public const string c_Session_WebStudyHolder           = "Session_WebStudyHolder";
		/// <summary>
		/// Session key whose value must be exactly "Enabled" for CreateStudyHolder to make a
		/// developer account when none is in session.
		/// </summary>
		public const string c_Session_DeveloperAutoLogin       = "DeveloperAutoLogin";
		public const string c_Session_ActiveStudyName          = "Session_ActiveStudyName";

		public const string c_DefaultStudy			              = "DefaultStudy";
		private string m_ActiveStudyName;
		private bool m_LoadLastUsedStudy;

		private HttpSessionState m_Session;
		private bool m_Modified = false;
		private UserAccount m_UserAccount = null;
		private UserStudy m_ActiveStudy = null;

		private ArrayList m_UserStudiesNameList = new ArrayList(32);

		/// <summary>
		/// Static fields are shared by every session in the application domain, so port and path
		/// reflect the latest request passed to IntroduceUserConnection.
		/// </summary>
		static private string m_PhysicalApplicationPath;
		static private int m_Port;

		static private System.Type m_StudyClassType;
		static private string m_ServiceFolderFullName;
		static private string m_LocalCacheFolderFullName;
		/// <summary>
		/// Set only after both settings are read, so a throw during loading leaves it false and the
		/// next call tries again.
		/// </summary>
		static private bool m_IsStaticVariablesInitialized;

		public UserStudy ActiveStudy 
		{
			get 
			{ 
				return m_ActiveStudy; 
			}
		}
		public UserAccount UserAccount 
		{
			get 
			{ 
				return m_UserAccount; 
			}
			set 
			{ 
				m_UserAccount = value;
			}
		}
		public string PhysicalApplicationPath 
		{
			get 
			{ 
				return m_PhysicalApplicationPath; 
			}
		}

		public int Port 
		{
			get 
			{ 
				return m_Port; 
			}
		}

		public bool IsLoggedIn 
		{
			get 
			{ 
				// Any exception from the account is swallowed and reported as not logged in.
				try 
				{
					if (m_UserAccount != null)
					{
						return m_UserAccount.IsLoggedIn;
					}
				}
				catch
				{
				}
				return false; 
			}
		}

		public static string ServiceFolderFullName 
		{
			get 
			{ 
				return m_ServiceFolderFullName; 
			}
		}

		public static string LocalCacheFolderFullName 
		{
			get 
			{ 
				// Built from whatever m_PhysicalApplicationPath holds on first read and never
				// recomputed afterwards.
				if (m_LocalCacheFolderFullName == null)
				{
					WebStudyHolder.SetupLocalCacheFolderFullName();
				}
				return m_LocalCacheFolderFullName; 
			}
		}
		public static System.Type StudyClassType 
		{
			get 
			{ 
				return m_StudyClassType; 
			}
		}
		public string CacheFolderFullName 
		{
			get 
			{ 
				string CacheFolderName = FileHelper.FullPath(m_ServiceFolderFullName, @"Cache\");
				// The Cache folder under the service folder is created on every read if it is
				// missing.
				FileHelper.CreateFolderIfMissing(CacheFolderName);
				return CacheFolderName;
			}
		}
		public static string UserStudiesFolderFullName 
		{
			get 
			{ 
				string folder = FileHelper.FullPath(LibCore.WebStudy.WebStudyHolder.ServiceFolderFullName, @"UserStudies\");
				FileHelper.CreateFolderIfMissing(folder);
				return folder;
			}
		}

	    //==============================General Methods======================

		static WebStudyHolder()
		{
			// An exception here makes the whole type unusable for the rest of the application
			// domain, because static constructors run only once.
			LoadConfigurationParamaters();
		}
		public WebStudyHolder(HttpSessionState Session, UserAccount ua)
		{
			m_Session = Session;
			m_UserAccount = ua;
		}

		public static void IntroduceUserConnection(HttpRequest request)
		{
			m_Port = request.Url.Port;
			m_PhysicalApplicationPath = request.PhysicalApplicationPath;
		}

		static public void LoadConfigurationParamaters()
		{
			if (m_IsStaticVariablesInitialized)
			{
				return;
			}

			//////////////////////////////////////////////////////////////////////
			// Initialize static variables
			//
			System.Configuration.AppSettingsReader settings = new System.Configuration.AppSettingsReader();
			if (settings != null)
			{
				string ServiceFolder = settings.GetValue("ServiceFolder", typeof(System.String)) as string;
				// Both settings are mandatory; a missing value throws rather than leaving the
				// static fields unset.
				if (StringHelper.IsEmptyString(ServiceFolder))
				{
					throw new System.Exception("Missing Service Folder. Specify the Service Folder in the Web.config file");
				}
				FileHelper.CreateFolderIfMissing(ServiceFolder);

				m_ServiceFolderFullName = ServiceFolder;

				string StudyClassName = settings.GetValue("StudyClassName", typeof(System.String)) as string;
				if (StringHelper.IsEmptyString(StudyClassName))
				{
					throw new System.Exception("Missing Study Class Name. Specify the Study Class Name in the Web.config file");
				}
				// This type is later instantiated by CreateNewStudy through
				// Activator.CreateInstance.
				m_StudyClassType = TypeHelper.FindType(StudyClassName);

                m_IsStaticVariablesInitialized = true;
            }
		}


		static public WebStudyHolder CreateStudyHolder(HttpSessionState Session)
		{
			// The same session key that LoginAsDeveloper writes.
			UserAccount ua = Session["Session_UserAccount"] as UserAccount;

			if (ua == null)
			{
				string devValue = Session[c_Session_DeveloperAutoLogin] as string;
				if (devValue != null)
				{
					if (devValue == "Enabled")
					{
						ua = UserAccount.CreateDeveloperAccount();
					}
				}
			}
			// With no account, no holder is created or stored.
			if (ua == null)
			{
				return null;
			}

			WebStudyHolder appStudy = Session[c_Session_WebStudyHolder] as WebStudyHolder;
			if (appStudy == null)
			{
				LoadOrCreateStudyHolder(Session);

				// Re-read from session because LoadOrCreateStudyHolder stores its result there
				// rather than returning it.
				return Session[c_Session_WebStudyHolder] as WebStudyHolder;
			}
			else
			{
				return appStudy;
			}
		}

		static public WebStudyHolder GetStudyHolder(HttpSessionState Session)
		{
			WebStudyHolder appStudy = Session[c_Session_WebStudyHolder] as WebStudyHolder;
			if (appStudy == null)
			{
				appStudy = WebStudyHolder.CreateStudyHolder(Session);
			}
			return appStudy;
		}

		public virtual void Store()
		{
		}

		public static string GetUserFolderFullName(string userFolder)
		{
			string folderFullName = FileHelper.FullPath(UserStudiesFolderFullName, userFolder);
			FileHelper.CreateFolderIfMissing(folderFullName);

			return folderFullName;
		}

		static public string GetUserWebStudyHolderFileName(string userName)
		{
			if (userName == null)
			{
				return null;
			}

			// Called with the user folder, not a name; for example "u01" gives
			// "_WebStudyHolder_u01.xml".
			return "_WebStudyHolder_" + userName + ".xml";
		}

		static public bool LoadOrCreateStudyHolder(HttpSessionState Session)
		{
			UserAccount ua = UserAccount.GetUserAccountFromSession(Session);
			if (ua == null)
			{
				return false;
			}

			string userFolder = ua.UserFolder;
			if (userFolder == null)
			{
				return false;
			}

			// Path is UserStudiesFolderFullName plus the user folder, and the folder is created if
			// missing.
			string userFolderFullName = WebStudyHolder.GetUserFolderFullName(userFolder);
			string fileName = WebStudyHolder.GetUserWebStudyHolderFileName(userFolder);
			string fullWebStudyHolderFileName = FileHelper.FullFileName(userFolderFullName, fileName);

			WebStudyHolder appStudy = null;
			if (FileHelper.IsExisting(fullWebStudyHolderFileName))
			{
				appStudy = null;
			}
			else
			{
				appStudy = new WebStudyHolder(Session, ua);
			}

			if (appStudy != null)
			{
				appStudy.CreateNewStudy();
			}

			Session.Add(c_Session_WebStudyHolder, appStudy);

			return (appStudy != null);
		}

        internal void CreateNewStudy()
        {
            // The "as" cast yields null when the configured type is not a UserStudy, and the
            // holder is then left unchanged.
            UserStudy userStudy = System.Activator.CreateInstance(m_StudyClassType) as LibCore.User.UserStudy;
            if (userStudy != null)
            {
                // Initialize receives this holder before the study becomes active.
                userStudy.Initialize(this);
                m_ActiveStudy = userStudy;
                m_ActiveStudyName = "New Study";
            }
        }

		static public void LoginAsDeveloper(HttpSessionState Session, HttpRequest request)
		{
			WebStudyHolder appStudy = Session[c_Session_WebStudyHolder] as WebStudyHolder;
			if (appStudy != null)
			{
				// A holder that already has an account is left alone.
				if (appStudy.m_UserAccount != null)
				{
					return;
				}
			}

			Hashtable ipHostAddressList = new Hashtable(10);
			ipHostAddressList.Add("127.0.0.1", "");

			Hashtable machineNameList = new Hashtable(10);
			machineNameList.Add("devmachine.example\\Administrator", "");

			string IpAddr = request.ServerVariables["REMOTE_ADDR"];
			string UscAcc = request.ServerVariables["REMOTE_USER"];
			string MachineName = request.ServerVariables["SERVER_NAME"];

			// Accepts the request when the remote address is the local loopback or the remote user
			// is in the listed accounts.
			bool isKnownHost = (IpAddr != null && ipHostAddressList.ContainsKey(IpAddr))
				|| (UscAcc != null && machineNameList.ContainsKey(UscAcc));
			if (!isKnownHost)
			{
				return;
			}

			// Remember Session Login
			UserAccount ua = UserAccount.CreateDeveloperAccount();
			// Stored under the key CreateStudyHolder reads, so the next GetStudyHolder call builds
			// a holder for this account.
			Session["Session_UserAccount"] = ua;
		}

		public void DisposeActiveStudy()
		{
			m_ActiveStudy = null;
		}

		static public void ResetActiveStudy(HttpSessionState Session)
		{
			WebStudyHolder appStudy = Session[c_Session_WebStudyHolder] as WebStudyHolder;
			if (appStudy == null)
			{
				return;
			}

			// The old study is cleared first, then LoadOrCreateStudyHolder replaces the session
			// entry with a new holder.
			appStudy.DisposeActiveStudy();

			LoadOrCreateStudyHolder(Session);
		}

		static private void SetupLocalCacheFolderFullName()
		{
			// Also reached from the LocalCacheFolderFullName getter, which calls it only while the
			// field is still null.
			m_LocalCacheFolderFullName = FileHelper.FullPath(m_PhysicalApplicationPath, @"Cache\");
			FileHelper.CreateFolderIfMissing(m_LocalCacheFolderFullName);
		}
    }
}
