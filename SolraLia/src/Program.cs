/*
 * Starts the application: it logs the start, runs the main form singleton on an STA thread, and if
 * the run throws, appends an exception report to a log file. A separate static helper initializes
 * the default propagation objects either on the calling thread or on a thread-pool thread.
 */
using System;
using System.Windows.Forms;

using LibCore;
using LibPropagation;

namespace SolraLia
	{
	public static class SolraLiaDefaultObjects
		{
		//--------------------------------------------------------------------------
		
		public static void Initialize( )
			{
			// Services creation
            DefaultPropagationObjectsManager.Instance.Initialize();
			}
	
		//--------------------------------------------------------------------------

		private static void InitializeInSeparateThread( object a_Object )
			{
			// The state argument is ignored; this method only adapts Initialize to the
			// WaitCallback signature.
			Initialize();
			}

		//--------------------------------------------------------------------------

		public static void LoadInInIndependentThread()
		    {
			// Returns at once; initialization runs later on a pool thread, and an exception from
			// it is not caught here.
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(InitializeInSeparateThread));
			}
	
		//--------------------------------------------------------------------------

		}

	static class Program
		{
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
            {
			try
				{
			    // A logging failure is swallowed so that it cannot stop the application from
			    // starting.
			    Log.Info("SolraLia started");				
				}
			catch
				{
				}
	      
			try
				{
			    Application.Run(MainForm.Instance);
				}
			catch(Exception runException )
				{
				try
					{
					System.Text.StringBuilder logText = new System.Text.StringBuilder(2048);

					logText.AppendLine("");

					logText.AppendLine("================================");
					logText.AppendLine("SolraLia Program exception.");
					logText.AppendLine("================================");
					
					logText.AppendLine(runException.Message);
					
					logText.AppendLine("================================");
					logText.AppendLine(runException.ToString());
					logText.AppendLine("================================");
					
					if(runException.InnerException != null)
						{
						logText.AppendLine(runException.InnerException.ToString());
						logText.AppendLine("================================");
						}

					logText.AppendLine("");

					// GetFileName keeps only the executable's file name, so the log is written in
					// the current working directory; the writer appends to an existing file.
					string logFilePath = System.IO.Path.GetFileName( System.Windows.Forms.Application.ExecutablePath)  + ".log";
					
					System.IO.TextWriter log = new System.IO.StreamWriter(logFilePath, true);
					log.Write(logText.ToString());
					log.Close();

					// --------------------------------------------
					// With a debugger attached write it out
					// --------------------------------------------
					if( System.Diagnostics.Debugger.IsAttached )
						{
						// Failures while building or writing the report are swallowed by the
						// surrounding catch, so the process still ends quietly.
						System.Console.WriteLine(logText.ToString());
						}
					}
				catch
					{
					}
				}
			}
		}
	}
