/*
 * Static front for one process-wide Logger; every method forwards to it. The Logger is built on
 * first use of Log with a file named after the program plus ".log". LogList returns the live list,
 * so readers share it with the logging threads.
 */
using System;
using System.Collections.Generic;
using LibCore.Helpers;

namespace LibCore {
    /**********************************************************************/
    public class Log {
        static private Logger m_Logger
                = new Logger(FileHelper.GetProgramFileNameWithoutExtension() + ".log");

        private Log() {
        }

        static public void Error(string a_ErrorString) {
            m_Logger.Error(a_ErrorString);
        }

        static public void Error(string a_ErrorString, Exception a_Exception) {
            m_Logger.Error(a_ErrorString, a_Exception);
        }

        static public void Warn(string a_WarningString) {
            m_Logger.Warn(a_WarningString);
        }

        static public void Info(string a_InfoString) {
            m_Logger.Info(a_InfoString);
        }

        static public void Debug(string a_DebugString) {
            m_Logger.Debug(a_DebugString);
        }

        static public Exception Exception(string a_ExceptionString) {
            return m_Logger.Exception(a_ExceptionString);
        }

        /// <summary>
        /// Returns the Logger's own list, not a copy; it changes as other threads log.
        /// </summary>
        static public List<LogRec> LogList { get { return m_Logger.LogList; } }

        /// <summary>
        /// Handlers run on the thread that logged, after the list lock has been released.
        /// </summary>
        static public void SubscribeForLogListChangedEvent(EventHandler a_EventHandler) {
            m_Logger.LogListChanged += a_EventHandler;
        }
    }
}
