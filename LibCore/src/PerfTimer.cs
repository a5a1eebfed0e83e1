using System;
using System.Runtime.InteropServices;

namespace LibCore
{
    //--------------------------------------------------------------------------------
    /// <summary>
    /// High resolution timer measuring elapsed and CPU time in milliseconds.
    /// </summary>
    //--------------------------------------------------------------------------------
    public class PerfTimer
    {
        //---------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------- 
        [DllImport("KERNEL32")]
        public static extern bool QueryPerformanceCounter(ref long lpPerformanceCount);
        //---------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------- 
        [DllImport("KERNEL32")]
        public static extern bool QueryPerformanceFrequency(ref long lpFrequency);
        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
        protected enum TimerStateEnum
        {
            NotInitialized = 0,
            Initialized = 1,
            Ticking = 2,
            Stopped = 3
        }//---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
        protected TimerStateEnum m_TimerState;
        /// <summary>
        /// Counter ticks per second, read once in the constructor and used to turn counter
        /// differences into milliseconds.
        /// </summary>
        protected long m_Frequency;                     // ticks per second
        protected long m_StartCounterValue;             // value of high resolution counter when starting
        protected double m_ElapsedTime_ms;              // in milliseconds
        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
        protected uint m_StartTimeCPU;        // CPU time at start
        /// <summary>
        /// This is wall clock time from TickCount, not processor time, despite the CPU name.
        /// </summary>
        protected uint m_ElapsedTimeCPU_ms;  // in milliseconds

        //---------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------- 
        protected void Setup()
        {
            // TickCount wraps after about 49.7 days; because the value is held as uint, the
            // subtraction in CalculateElapsedTime still gives the right difference across one
            // wrap.
            m_StartTimeCPU = (uint)System.Environment.TickCount; // return milliseconds since System started
            QueryPerformanceCounter(ref m_StartCounterValue);
        }
        //---------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------- 
        protected void CalculateElapsedTime(out double a_ElapsedTime, out uint a_ElapsedTimeCPU)
        {
            long l_TimedConterValue = 0;
            uint l_TimeCPU = 0;

            l_TimeCPU = (uint)System.Environment.TickCount; // return milliseconds since System started
            QueryPerformanceCounter(ref l_TimedConterValue);

            // Example: at 10,000,000 ticks per second, 25,000 ticks since Setup add 2.5 ms to the
            // time kept from earlier runs.
            a_ElapsedTime = m_ElapsedTime_ms + (((l_TimedConterValue - m_StartCounterValue) * 1000.0) / (double)(m_Frequency));
            // Unsigned subtraction gives the correct difference across a TickCount wrap, as long
            // as less than about 49.7 days have passed.
            a_ElapsedTimeCPU = m_ElapsedTimeCPU_ms + (l_TimeCPU - m_StartTimeCPU);
        }

        //---------------------------------------------------------------------------------
        /// <summary>
        /// Constructs and starts the timer.
        /// </summary>
        //---------------------------------------------------------------------------------
        public PerfTimer()
        {
            // The frequency must be set before Start, because every elapsed time is divided by it.
            QueryPerformanceFrequency(ref m_Frequency);

            m_ElapsedTime_ms = 0;
            m_ElapsedTimeCPU_ms = 0;

            m_TimerState = TimerStateEnum.Initialized;
            Start();
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Returns the elapsed time (in milliseconds) between calling Start and
        /// calling this function. If the timer is stopped, returns the time elapsed
        /// between Start and Stop.
        /// </summary>
        //---------------------------------------------------------------------------------
        public double ElapsedTime()
        {
            // While ticking, the time is worked out on each call; once stopped, the stored total
            // is returned.
            if (m_TimerState == TimerStateEnum.Ticking)
            {
                double l_ElapsedTimeFromStart;
                uint l_ElapsedCPUTimeFromStart;

                CalculateElapsedTime(out l_ElapsedTimeFromStart, out l_ElapsedCPUTimeFromStart);
                return l_ElapsedTimeFromStart;
            }
            else
                return m_ElapsedTime_ms;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Returns the CPU time (in milliseconds) between calling Start and
        /// calling this function. If the timer is stopped, returns the time elapsed
        /// between Start and Stop.
        /// </summary>
        //---------------------------------------------------------------------------------
        public double ElapsedTime_CPU()
        {
            if (m_TimerState == TimerStateEnum.Ticking)
            {
                double l_ElapsedTimeFromStart;
                uint l_ElapsedCPUTimeFromStart;

                CalculateElapsedTime(out l_ElapsedTimeFromStart, out l_ElapsedCPUTimeFromStart);
                return l_ElapsedCPUTimeFromStart;
            }
            else
                return m_ElapsedTimeCPU_ms;
        }

        //---------------------------------------------------------------------------------
        /// <summary>
        /// Starts the timer
        /// </summary>
        //---------------------------------------------------------------------------------
        public void Start()
        {
            // Start discards any time already gathered; use Resume to keep adding to it.
            m_ElapsedTime_ms = 0; // reset timer
            m_ElapsedTimeCPU_ms = 0;

            m_TimerState = TimerStateEnum.Ticking;
            Setup();
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Stops the timer and returns the elapsed time
        /// </summary>
        //---------------------------------------------------------------------------------
        public double Stop()
        {
            // Only a ticking timer adds the time since the last Setup, so a second call
            // returns the same total.
            if (m_TimerState == TimerStateEnum.Ticking)
                CalculateElapsedTime(out m_ElapsedTime_ms, out m_ElapsedTimeCPU_ms);
            m_TimerState = TimerStateEnum.Stopped;
            return m_ElapsedTime_ms;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Stops the timer and returns the elapsed CPU time
        /// </summary>
        //---------------------------------------------------------------------------------
        public double Stop_CPU()
        {
            // The CPU total is only current after Stop has updated it.
            Stop();
            return m_ElapsedTimeCPU_ms;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Resumes a stopped counter. The time elapsed is added to the previous time
        /// measured from start till stop
        /// </summary>
        //---------------------------------------------------------------------------------
        public void Resume()
        {
            if (m_TimerState != TimerStateEnum.Stopped)
            {
                InvalidOperationException l_TimerNotStoppedException = new InvalidOperationException("Cannot Resume. The PerfTimer is not in Stopped State");
                throw (l_TimerNotStoppedException);
            }
            m_TimerState = TimerStateEnum.Ticking;
            // Setup takes a new start point, so time spent stopped is not counted; earlier totals
            // stay in the stored fields.
            Setup();
        }

    }

}
