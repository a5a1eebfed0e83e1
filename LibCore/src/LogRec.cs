/*
 * One log entry with a type, a message and a description, stamped with its construction time. It
 * can be compared with another entry and formatted as a single text line.
 */
using System;

using LibCore;

namespace LibCore
{
	public class LogRec
	{
		public LogRecTypeEnum	            LogRecType {  set {m_LogRecType = value;    }   get { return m_LogRecType;   }}        
		public string	                    LogRecTypeString {              get { return m_LogRecType.ToString();  }}
        
		private LogRecTypeEnum m_LogRecType;
        
		public System.DateTime  Time {  set {m_Time = value;    }   get { return m_Time;   }}
		public string           Message { set { m_Message = value;} get { return m_Message; }}
		public string           Description { set { m_Description = value;} get { return m_Description; }}
		
        private System.DateTime m_Time=System.DateTime.Now;
		private string m_Message=string.Empty;
		private string m_Description=string.Empty;


		public LogRec(LogRecTypeEnum a_LogRecType, string a_Message, string a_Description)
		{
			LogRecType = a_LogRecType;
			Message = a_Message;
			Description = a_Description;;

			if (Description == null)
			{
				Description = string.Empty;
			}			
		}

		/// <summary>
		/// Time is not compared, so two records of the same type and text raised at different
		/// moments count as identical. A null a_LogRec throws.
		/// </summary>
		public bool IsIdentical(LogRec a_LogRec)
		{
			if (LogRecType != a_LogRec.LogRecType)
				return false;

			if (Message != a_LogRec.Message)
				return false;

			if (Description != a_LogRec.Description)
				return false;

			return true;
		}


		public string GetLogRecString()
		{
			if (Description == null)
			{
				Description = string.Empty;
			}

			// {1,-12} pads the type name on the right to 12 characters so the columns line up. A
			// null Message formats as empty.
			return string.Format("Log {0:yyyy-MM-dd|HH:mm:ss}|{1,-12}|{2}|{3}", Time, LogRecType.ToString(), Message, Description);
		}
	}
}
