/*
 * Keeps named, accumulating stopwatches in one static dictionary, reached through a lazily created
 * singleton. Start creates a timer on first use and resumes it after that. Stop and Reset act only
 * on names already started. ToString reports the elapsed milliseconds of every timer.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace LibCore
{
    public class TimerLog
    {
        #region Static Data Member

        /// <summary>
        /// The dictionary is static, so every instance shares it.
        /// </summary>
        private static Dictionary<string, Stopwatch> m_TimerLogs = new Dictionary<string, Stopwatch>( 1000 );
        private static volatile TimerLog m_Instance = null;

        #endregion

        #region Static Accesssors

        public static TimerLog Instance
        {
            get
            {
                // The instance is created on first access only.
                if ( m_Instance == null )
                {
                    m_Instance = new TimerLog();
                }

                return m_Instance;
            }
        }

        #endregion

        #region Public methods

        public void Start( string a_TimerName )
        {
            Stopwatch stopwatch = null;
            if ( !m_TimerLogs.TryGetValue( a_TimerName, out stopwatch ) )
            {
                stopwatch = new Stopwatch();

                m_TimerLogs[a_TimerName] = stopwatch;
            }

            // Stopwatch.Start adds to the time already elapsed, so a Start/Stop pair repeated
            // twice totals both intervals.
            stopwatch.Start();
        }

        public void Stop( string a_TimerName )
        {
            Stopwatch stopwatch = null;
            // Unknown names are ignored silently.
            if ( m_TimerLogs.TryGetValue( a_TimerName, out stopwatch ) )
            {
                stopwatch.Stop();
            }
        }

        public void Reset( string a_TimerName )
        {
            Stopwatch stopwatch = null;
            if ( m_TimerLogs.TryGetValue( a_TimerName, out stopwatch ) )
            {
                // Stopwatch.Reset stops the timer and sets its elapsed time to zero; the entry
                // stays in the dictionary.
                stopwatch.Reset();
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder( 1000 );

            foreach ( KeyValuePair<string, Stopwatch> kvp in m_TimerLogs )
            {
                // Produces text such as "load=120; save=35; ".
                sb.Append( kvp.Key + "=" + kvp.Value.ElapsedMilliseconds.ToString() + "; " );
            }

            return sb.ToString();
        }

        #endregion

        #region Constructors & Destructors (private)

        private TimerLog() { }

        #endregion
    }
}
