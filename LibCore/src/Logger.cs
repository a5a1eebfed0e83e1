/*
 * Collects log records, appending each to a text file and keeping an in-memory list that a viewer
 * watches through LogListChanged. The file opens lazily on the first write or when the name is
 * set, and one at or past the size threshold is first renamed aside with a timestamp. Error, Warn,
 * Info and Debug all funnel into AddLogRec; Exception also adds the assemblies and the caller's
 * source position.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using LibCore.Helpers;

namespace LibCore {
    /**********************************************************************/
    public class Logger {
        /// <summary>
        /// Size, as reported by FileHelper.FileSize, at which OpenLogFile rolls the file over.
        /// </summary>
        static readonly long LogFileThreshold = 100000;

        private string m_LogFullFileName;
        private StreamWriter m_StreamWriter;

        public string LogFullFileName {
            get {
                return this.m_LogFullFileName;
            }
            // A new name closes any open writer, then opens the new file at once.
            set {
                if (this.m_LogFullFileName != null) {
                    if (this.m_StreamWriter != null) {
                        this.CloseLogFile();
                    }
                }
                this.m_LogFullFileName = value;
                this.OpenLogFile();
            }
        }
        private List<LogRec> m_LogList = new List<LogRec>(256);
        public List<LogRec> LogList { get { return this.m_LogList; } }

        public event EventHandler LogListChanged;
        public void FireLogListChanged(EventArgs a_EventArgs) {
            if (this.LogListChanged != null) {
                this.LogListChanged(this, a_EventArgs);
            }
        }

        public Logger(string a_LogFullFileName) {
            this.m_LogFullFileName = a_LogFullFileName;
        }

        public void OpenLogFile() {
            if (this.m_StreamWriter == null) {
                if (this.m_LogFullFileName != null) {
                    // A file at or above the threshold is moved aside, so the writer starts a new,
                    // empty file of the same name.
                    if (FileHelper.FileSize(this.m_LogFullFileName) >= LogFileThreshold) {
                        this.SplitLogFile();
                    }
                    // Appends in ASCII, so characters outside it are written as '?'; AutoFlush
                    // pushes each line out at once.
                    this.m_StreamWriter
                        = new StreamWriter(this.m_LogFullFileName, true, System.Text.Encoding.ASCII, 2048);
                    this.m_StreamWriter.AutoFlush = true;
                }
            }
        }

        public void CloseLogFile() {
            if (this.m_StreamWriter != null) {
                this.m_StreamWriter.Flush();
                this.m_StreamWriter.Close();
                this.m_StreamWriter = null;
            }
        }

        public void SplitLogFile() {
            this.CloseLogFile();
            // The suffix has the form yyyyMMdd_HHmmss, so two splits within one second produce the
            // same name.
            string l_NewFullFileName
                    = this.m_LogFullFileName + "." + DateTime.Now.ToString("yyyyMMdd_HHmmss");
            try {
                // If the move fails, for example because the target exists, the writer reopens the
                // old file and keeps appending to it.
                File.Move(this.m_LogFullFileName, l_NewFullFileName);
            } catch {
            }
        }

        public void AddLogRec(LogRec a_LogRec) {
            // Threads log at once: the file and the list are written under the list's lock (the
            // one the message viewer takes to read it); the viewer is told after it is let go.
            lock (this.m_LogList) {
                // Every record reaches the file, even a repeat of the last one; the check below
                // only keeps repeats out of the list.
                this.AppendToLogFile(a_LogRec);
                if (this.m_LogList.Count > 0) {
                    int l_LogListLastIndex = this.m_LogList.Count - 1;
                    if (a_LogRec.IsIdentical(this.m_LogList[l_LogListLastIndex])) {
                        // Returning here also skips LogListChanged: two identical errors in a row
                        // give two file lines, one list entry and one event.
                        return;
                    }
                }
                this.m_LogList.Add(a_LogRec);
            }
            this.FireLogListChanged(new EventArgs());
        }
        private void AppendToLogFile(LogRec a_LogRec) {
            string l_FormattedLogRec = a_LogRec.GetLogRecString();
            // A record that formats to null or empty stays out of the file but still reaches the
            // list.
            if (string.IsNullOrEmpty(l_FormattedLogRec)) {
                return;
            }
            if (m_StreamWriter == null) {
                OpenLogFile();
            }
            m_StreamWriter.WriteLine(l_FormattedLogRec);
        }

        public void Error(string a_ErrorString) {
            LogRec l_LogRec = new LogRec(LogRecTypeEnum.Error, a_ErrorString, null);
            this.AddLogRec(l_LogRec);
        }

        public void Error(string a_ErrorString, Exception a_Exception) {
            // The exception's ToString text, which includes its stack trace, goes in as the
            // record's third argument.
            LogRec l_LogRec = new LogRec(LogRecTypeEnum.Exception, a_ErrorString, a_Exception.ToString());
            this.AddLogRec(l_LogRec);
        }

        public void Warn(string a_WarningString) {
            LogRec l_LogRec = new LogRec(LogRecTypeEnum.Warning, a_WarningString, null);
            this.AddLogRec(l_LogRec);
        }

        public void Info(string a_InfoString) {
            LogRec l_LogRec = new LogRec(LogRecTypeEnum.Info, a_InfoString, null);
            this.AddLogRec(l_LogRec);
        }

        public void Debug(string a_DebugString) {
            LogRec l_LogRec = new LogRec(LogRecTypeEnum.DebugInfo, a_DebugString, null);
            this.AddLogRec(l_LogRec);
        }
        
        public Exception Exception(string a_ExceptionString) {
            string l_EntryAssemblyName = System.Reflection.Assembly.GetEntryAssembly().GetName().Name;
            string l_EntryAssemblyVer = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
            string l_ExecutingAssemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            string l_ExecutingAssemblyVer = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            System.Diagnostics.StackTrace l_StackTrace = new System.Diagnostics.StackTrace(0, true);
            // Frame 1 is the Log.Exception wrapper; frame 2 is the code that called it.
            System.Diagnostics.StackFrame l_StackFrame = l_StackTrace.GetFrame(2);
            // Without debug symbols the name may be null and line and column 0; Path.GetFileName
            // passes null through and it prints as empty.
            string l_FileName = l_StackFrame.GetFileName();
            int l_FileLineNumber = l_StackFrame.GetFileLineNumber();
            int l_FileColumnNumber = l_StackFrame.GetFileColumnNumber();

            // Exception thrown in Resolver.exe[1.0.0.62]:FixUp_Field Channel.cs Line 1470:26
            StringBuilder l_ExceptionHeaderMessage = new StringBuilder(512);
            l_ExceptionHeaderMessage.AppendFormat("Exception thrown in {0}[{1}]", l_EntryAssemblyName, l_EntryAssemblyVer);
            if (l_EntryAssemblyName != l_ExecutingAssemblyName) {
                l_ExceptionHeaderMessage.AppendFormat(":{0}[{1}]", l_ExecutingAssemblyName, l_ExecutingAssemblyVer);
            }
            l_ExceptionHeaderMessage.AppendFormat(":{0} Line {1}:{2}"
                , Path.GetFileName(l_FileName)
                , l_FileLineNumber
                , l_FileColumnNumber);

            // The exception is logged but not thrown; it is returned so the caller can throw it.
            Exception l_Exception = new Exception(a_ExceptionString);
            this.Error(l_ExceptionHeaderMessage.ToString(), l_Exception);
            return l_Exception;
        }
    }
}
