#region NameSpaces

using System;
using System.ComponentModel;
using System.Threading;
using LibCore.Data;

#endregion

namespace LibCore
{
    /// <summary>
    /// This class encapsulates all the information needed to keep track of an 
    /// asynchronous execution of a delegate using the tasks manager.
    /// Use this class to manipulate and to ask for async information of a 
    /// specific function being executed using the task manager.
    /// </summary>
    public class TaskItem
    {
        #region ------------------------------------------ Private attributes
        private int m_TaskID = 0;                                                           // Id of the task.
        private string m_GroupName;                                                         // Task Group the current task item belongs to.
        private string m_Name;                                                              // Task Name : Priorities inside a group.
        private string m_Description;                                                       // Task Description.
        private int m_Level;                                                                // Priority Level of the task.
        private WorkItemPriority m_ThreadPriority = WorkItemPriority.Normal;                // Priority of the task thread; default priority.
        private bool m_CanCancel = true;                                                    // Flag Indicating if a task can cancel.
        private TaskItemDelegate m_ExecutionMethodDelegate = null;                          // Delegate to be executed.
        private object m_Tag = null;                                                        // User free tag.
        private object m_Result = null;                                                     // Object holding the result returned by the delegate.
        private string m_ResultMessages = String.Empty;                                     // Messages holding the result messages returned by the execution using the task manager.
        private HeteroData m_Parameters = null;                                             // Holds a propoerty Bag
        private volatile bool m_Running = false;                                            // Flag indicated if the task item delegate is running an async execution.
        private volatile bool m_Cancelled = false;                                          // Flag indicating if the task, pending execution, has been cancelled.
        private volatile bool m_Failed = false;                                             // Flag indicating an async task has failed.
        private volatile bool m_Completed = false;                                          // Flag indicating if the task has been executed successfully and normally. 
                                                                                            // (Not canceled, but a successfull finish)
        private volatile bool m_CancelAcknowledged = false;                                 // Flag indicating if the task has been cancelled and acknowledged.
        private static object m_SyncObject = new object();                                  // Private object for lock synchronization, against race condition
        private ISynchronizeInvoke m_SynchronizedTarget = null;                             // Synchronized target, used to Invoke GUI delegates 

        private volatile bool m_IsInfinitProgress = false;                                  // Flag indicated whether the progress to be displayed is infint or percentage based.
        private double m_ProgressPercent = 0;                                               // Percent of Completion for async executions.

        private double m_ProgressValue = 0;                                                 // Current value of progress.

        private double m_ProgressMinIndicator = 0;                                          // Minimum (From) value indicator of the operation.
        private double m_ProgressPercentResolution = 1;                                     // Resolution in which progress can be reported: defaults to 1%
        private double m_PrevProgressPercent = -1;                                          // Previous progress percent to throttle progress events.

        private double m_ProgressMaxIndicator = 100;                                        // Maximum (To) value indicator of the operation.
        private double m_ProgressDeltaMaxMinIndicator = 100;                                // Progress Max - Min
        private volatile string m_ProgressText = String.Empty;                              // Text indicator of progress, used when indeterminate progress is used: total count is not known.

        #endregion

        #region ------------------------------------------ Public delegates

        // Event delegates needed to fire events on the outside world.
        public event TaskItemEventHandler TaskStartedEvent;
        public event TaskItemEventHandler TaskCompletedEvent;
        public event TaskItemEventHandler TaskCancelledEvent;
        public event TaskItemEventHandler TaskProgressEvent;

        #endregion

        #region ------------------------------------------ Public properties/methods

        /// <summary>
        /// Constructor for the TaskItem class.
        /// </summary>
        public TaskItem()
        {
            // Every item captures the main form when it is constructed, for later marshalling back
            // to the GUI thread.
            m_SynchronizedTarget = MainFormReference.MainForm;
        }

        /// <summary>
        /// Constructor for the TaskItem class.
        /// </summary>
        /// <param name="a_GroupName">
        /// Task group name the current task item belongs to.
        /// </param>
        /// <param name="a_Name">
        /// Name of the Task Item.
        /// </param>
        /// <param name="a_Description">
        /// Task Item Description.
        /// </param>
        /// <param name="a_Level">
        /// Task Item Level used to prioritize the queuing of task items (Most important can be started before others)
        /// </param>
        /// <param name="a_ThreadPriority">
        /// Processor thread level priority for the queued thread.        
        /// </param>
        /// <param name="a_CanCancel">
        /// Flag marking whether a task for a certain priority group be able to cancel the next queued item.
        /// </param>
        /// <param name="a_ExecutionMethodDelegate">
        /// Delegate to be exectuted by the task manager.
        /// </param>
        /// <param name="a_ExecutionObject">
        /// Object to be passed to the execution delegate upon AyncExecutiuon call.
        /// </param>
        /// <param name="a_TaskCompletedEventHandler">
        /// Handler to be called once the task has completed.
        /// </param>
        public TaskItem(string a_GroupName, string a_Name, string a_Description, 
            int a_Level, WorkItemPriority a_ThreadPriority, 
            bool a_CanCancel, TaskItemDelegate a_ExecutionMethodDelegate, 
            object a_ExecutionObject, TaskItemEventHandler a_TaskCompletedEventHandler) : this()
        {
            m_GroupName = a_GroupName;
            m_Name = a_Name;
            m_Description = a_Description;
            m_Level = a_Level;
            m_ThreadPriority = a_ThreadPriority;
            m_ExecutionMethodDelegate = a_ExecutionMethodDelegate;
            // Only the completion handler can be attached here. The can-cancel argument and the
            // execution object are not stored, so CanCancel keeps its default of true.
            TaskCompletedEvent += a_TaskCompletedEventHandler;
        }

        /// <summary>
        /// TaskID for the task item.
        /// </summary>
        public int TaskID
        {
            get { return m_TaskID; }
            set { m_TaskID = value; }
        }

        /// <summary>
        /// Task Group the current task item belongs to.
        /// </summary>
        public string GroupName
        {
            get { return m_GroupName; }
            set { m_GroupName = value; }
        }

        /// <summary>
        /// Task Name in a certain group.
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Task Current status.
        /// </summary>
        public string Status
        {
            get
            {
                // The checks run in order, so a cancelled task reports "Cancelled" even if it is
                // also marked completed. An empty string means the task is not started or has
                // failed.
                if (Cancelled)
                    return "Cancelled";
                if( IsCompleted )
                    return "Completed";
                if (IsRunning)
                    return "In Progress";

                return String.Empty;
            }
        }

        /// <summary>
        /// Task Level, within a certasin group.
        /// </summary>
        public int Level
        {
            get { return m_Level; }
            set { m_Level = value; }
        }

        /// <summary>
        /// Flag indicating if this task can cancel
        /// the execution of the next queued task item.
        /// </summary>
        public bool CanCancel
        {
            get { return m_CanCancel; }
            set { m_CanCancel = value; }
        }

        /// <summary>
        /// Priority thread at which the task would run.
        /// </summary>
        public WorkItemPriority ThreadPriority
        {
            get { return m_ThreadPriority; }
            set { m_ThreadPriority = value; }
        }

        /// <summary>
        /// Delegate that would be executed.
        /// </summary>
        public TaskItemDelegate ExecutionMethodDelegate
        {
            get { return m_ExecutionMethodDelegate; }
            set { m_ExecutionMethodDelegate = value; }
        }

        /// <summary>
        /// True if currently the task manager is executing the task item delegate.
        /// False otherwise.
        /// </summary>
        public bool IsRunning
        {
            get { return m_Running; }
        }

        /// <summary>
        /// Get a reference to the Synchronized Target associated with the Task Item.
        /// </summary>
        protected ISynchronizeInvoke SynchronizedTarget
        {
            get { return m_SynchronizedTarget; }
        }

        /// <summary>
        /// General Purpose Tag.
        /// </summary>
        public object Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }

        /// <summary>
        /// True/False, flags marking whether the task ID associated with a Task Item is done.
        /// </summary>
        public bool IsDone
        {
            // Done covers all three ways of finishing: success, acknowledged cancellation, or
            // failure. A cancel that has not yet been acknowledged is not done.
            get { return m_Completed || m_CancelAcknowledged || m_Failed; }
        }

        /// <summary>
        /// True if the Task Item has been cancelled, false otherwise.
        /// </summary>
        public bool Cancelled
        {
            get { return m_Cancelled; }
        }

        /// <summary>
        ///  True if the Task Item has been completed noramlly, with success, False otherwise.
        /// </summary>
        public bool IsCompleted
        {
            get { return m_Completed; }
        }

        /// <summary>
        /// True if the Task Item has Failed for some reason
        /// </summary>
        public bool IsFailed
        {
            get { return m_Failed; }
            set { m_Failed = value; }
        }

        /// <summary>
        /// Executes the Task item based on it's delegate.
        /// </summary>
        /// <param name="a_Object">
        /// Object provided when calling the ExecuteAsync method.
        /// </param>
        /// <returns>
        /// An object containing the return result of the function invokation.
        /// </returns>
        public object Execute(object a_Object)
        {
            // The argument is ignored, and the delegate always receives this item.
            return m_ExecutionMethodDelegate(this);
        }

        /// <summary>
        /// Request the execution of the current task item.
        /// </summary>
        public void Execute()
        {
            m_ExecutionMethodDelegate(this);
        }

        /// <summary>
        /// Current ProgressValue This is particularly used for manually controled tasks
        /// This prop along ProgressMinIndicator and ProgressMaxIndicator can be used to
        /// trigger ProgressPercent Prop.
        /// </summary>
        public double ProgressValue
        {
            get { return m_ProgressValue; }
            set
            {
                m_ProgressValue = value;
                // Maps the raw value onto 0-100 using the current range. For example, with min 50
                // and max 250 (delta 200), a value of 150 gives (150 - 50) / 200 * 100 = 50%. If
                // min equals max, the delta is zero and the double division yields NaN or infinity
                // instead of throwing.
                ProgressPercent = ((m_ProgressValue - m_ProgressMinIndicator) / m_ProgressDeltaMaxMinIndicator) * 100;
            }
        }

        /// <summary>
        /// Resolution in which progress event can be reported: defaults to 1%
        /// This allows for throttling progress event reporting to the resolution specified.
        /// </summary>
        public double ProgressPercentResolution
        {
            get { return m_ProgressPercentResolution; }
            set { m_ProgressPercentResolution = value; }
        }

        /// <summary>
        /// Current percent completion, useful for progress display.
        /// </summary>
        public double ProgressPercent
        {
            get { return m_ProgressPercent; }
            set
            {
                if (m_PrevProgressPercent < 0)
                {
                    // The first report is raised to at least one resolution step, so with the
                    // default resolution of 1 a first value of 0 is reported as 1%. It therefore
                    // always fires, and it sets the baseline that later changes are measured
                    // against.
                    m_ProgressPercent = Math.Max(value, m_ProgressPercentResolution);
                }
                else
                {
                    m_ProgressPercent = value;
                }

                // A progress event fires only once the percent has moved at least one resolution
                // step past the last reported value. With a resolution of 1 and a last report of
                // 40, a value of 40.6 updates the percent silently, and 41.2 fires and becomes the
                // new baseline. A lower value never fires, because the difference is negative.
                if (m_PrevProgressPercent < 0 || m_ProgressPercent - m_PrevProgressPercent >= m_ProgressPercentResolution)
                {
                    FireTaskProgressEvent();
                    m_PrevProgressPercent = m_ProgressPercent;
                }
            }
        }

        /// <summary>
        /// HeteroData Collection of Parameters/Data Used for execution.
        /// </summary>
        public HeteroData Parameters
        {
            get
            {
                if (m_Parameters == null)
                    m_Parameters = new HeteroData();
                return m_Parameters;
            }
            set
            {
                m_Parameters = value;
            }
        }

        /// <summary>
        /// Method used for Queuing the task item. This method uses the .NET ThreadPool
        /// for manually created threads.
        /// </summary>
        public void ExecuteTaskItem()
        {
            // State and progress must be reset before queuing. Otherwise a re-run item would still
            // report done or completed, and its progress throttle would compare against the
            // previous run's last value.
            InitializeTask();

            // Passes this same item as the state, so the single-argument overload runs the
            // delegate on a pool thread. It returns to the caller at once, without waiting.
            ThreadPool.QueueUserWorkItem(ExecuteTaskItem, this);
            return;
        }

        /// <summary>
        /// Internal method used for Queuing the task item. This method uses the .NET ThreadPool
        /// for manually created threads.
        /// </summary>
        /// <param name="a_TaskItem">
        /// Task Item currently being run.
        /// </param>
        public void ExecuteTaskItem(object a_TaskItem)
        {
            // A state object that is not a TaskItem is ignored silently.
            TaskItem taskItem = a_TaskItem as TaskItem;
            if (taskItem != null)
            {
                taskItem.m_Running = true;
                try
                {
                    taskItem.Execute();
                }
                catch (Exception l_Exception)
                {
                    Log.Error("Task " + taskItem.Name + " failed.", l_Exception);
                    taskItem.m_Failed = true;
                    taskItem.m_Running = false;
                    taskItem.FireTaskCompletedEvent();
                }
                taskItem.m_Running = false;
            }
        }

        /// <summary>
        /// Cancels a task if it is not executing. If the task has started it's execution
        /// cancelling has no effect.
        /// </summary>
        public virtual void Cancel()
        {
            lock (this)
            {
                // This only sets a flag, and the running delegate is never interrupted. The
                // delegate has to check Cancelled itself and then call AcknowledgeCancel.
                m_Cancelled = true;
            }
        }

        /// <summary>
        /// Allowes a task to finish canceling itself.
        /// </summary>
        public void AcknowledgeCancel()
        {
            lock (this)
            {
                // Acknowledging is what makes IsDone true for a cancelled task. Setting the
                // Cancelled flag alone does not.
                m_CancelAcknowledged = true;
                m_Running = false;
                // Wakes one thread that is waiting on this instance's monitor for the cancel to be
                // acknowledged.
                Monitor.Pulse(this);
                // The cancelled event is raised while the instance lock is still held.
                if (TaskCancelledEvent != null)
                    TaskCancelledEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Cancels the currently running task item and acknowledges the cancelation.
        /// </summary>
        public void CancelAndAcknowledge()
        {
            // The flag is set first so that listeners of the cancelled event already see Cancelled
            // as true.
            Cancel();
            AcknowledgeCancel();
        }

        /// <summary>
        /// Will mark a task item, already completed successfully, if there is need
        /// to execute the task locally.
        /// </summary>
        public void Completed()
        {
            // This is a static lock shared by every TaskItem instance, unlike Cancel and
            // AcknowledgeCancel, which lock on the instance itself.
            lock (m_SyncObject)
            {
                m_Cancelled = false;
                m_Completed = true;
                m_Running = false;
                // Forces a final 100% report. Setting ProgressPercent may already fire an event,
                // and the explicit fire afterwards reports it again, so listeners can see 100%
                // twice.
                if (ProgressPercent != 100)
                {
                    m_ProgressValue = m_ProgressMaxIndicator;
                    ProgressPercent = 100;
                    FireTaskProgressEvent();
                }
                // The completion event is raised inside the lock, so handlers run while the shared
                // static lock is held.
                FireTaskCompletedEvent();
            }
        }

        /// <summary>
        /// Initializes all task properties.
        /// </summary>
        public void InitializeTask()
        {
            m_Cancelled = false;
            m_Completed = false;
            m_CancelAcknowledged = false;
            m_Failed = false;
            // A previous percent of -1 marks that nothing has been reported yet, so the next
            // ProgressPercent assignment always fires and seeds the throttle.
            m_PrevProgressPercent = -1;
            m_ProgressPercent = 0;
            m_ProgressPercentResolution = 1;
            m_ProgressValue = 0;
            m_ProgressMinIndicator = 0;
            m_ProgressMaxIndicator = 100;
            m_ProgressDeltaMaxMinIndicator = 100;
            if (TaskStartedEvent != null)
                TaskStartedEvent(this, new GenericEventArgs(this));
        }

        /// <summary>
        /// Initializes the task progress percent, using the min and the max indicators and 
        /// sets the is infinity to false which cancels the infinit marquee style progress.
        /// </summary>
        /// <param name="a_Min">
        /// Minimum value indicator. This value is the From ( From "0 To Max" )
        /// </param>
        /// <param name="a_Max">
        /// Maximum value indicator. This value is The To ( From "Min To Max" )
        /// </param>
        public void InitializeTaskProgress(double a_Min, double a_Max)
        {
            m_ProgressMinIndicator = a_Min;
            m_ProgressMaxIndicator = a_Max;
            // The delta is cached here for ProgressValue. Setting min equal to max leads to
            // division by zero in later percent calculations.
            m_ProgressDeltaMaxMinIndicator = a_Max - a_Min;
            m_IsInfinitProgress = false;
        }

        /// <summary>
        /// Initializes the task progress percent, using the min and the max indicators and
        /// sets the is infinity to false which cancels the infinit marquee style progress.
        /// </summary>
        /// <param name="a_Min">
        /// Minimum value indicator. This value is the From ( From "0 To Max" )
        /// </param>
        /// <param name="a_Max">
        /// Maximum value indicator. This value is The To ( From "Min To Max" )
        /// </param>
        /// <param name="a_ProgressPercentResolution">
        /// Minimum percent change to be considered for progress event reporting.
        /// </param>
        public void InitializeTaskProgress(double a_Min, double a_Max, double a_ProgressPercentResolution)
        {
            m_ProgressMinIndicator = a_Min;
            m_ProgressMaxIndicator = a_Max;
            m_ProgressDeltaMaxMinIndicator = a_Max - a_Min;
            m_IsInfinitProgress = false;
            m_ProgressPercentResolution = a_ProgressPercentResolution;
        }

        /// <summary>
        /// Initializes the task progress percent, using one of two ways :
        /// 1- InfinitProgress : which allows for the display of an streaming marquee style flow.
        /// 2- ProgressPercent with a custom text : Useful for showing percent + custom info,
        /// like "N rows found out of 10000 rows".
        /// </summary>
        /// <param name="a_IsInfinitProgress">
        /// True/False to setup the task progress handling as a streaming marquee style flow.
        /// </param>
        public void InitializeTaskProgress(bool a_IsInfinitProgress)
        {
            m_IsInfinitProgress = a_IsInfinitProgress;
        }

        /// <summary>
        /// Initializes the task progress percent, using one of two ways :
        /// 1- InfinitProgress : which allows for the display of an streaming marquee style flow.
        /// 2- ProgressPercent with a custom text : Useful for showing percent + custom info,
        /// like "N rows found out of 10000 rows".
        /// </summary>
        /// <param name="a_ProgressText">
        /// The text describing the operation, to use in showing progress descriptive info to the user.
        /// </param>
        /// <param name="a_IsInfinitProgress">
        /// True/False to setup the task progress handling as a streaming marquee style flow.
        /// </param>
        public void InitializeTaskProgress(string a_ProgressText, bool a_IsInfinitProgress)
        {
            // Both indicators are set to -1, but the delta keeps its previous value, and the
            // progress text argument is not stored.
            m_ProgressMinIndicator = -1;
            m_ProgressMaxIndicator = -1;
            m_IsInfinitProgress = a_IsInfinitProgress;
        }

        #endregion

        #region ------------------------------------------ Protected Methods

        /// <summary>
        /// Fires the Task Progress event.
        /// </summary>
        protected void FireTaskProgressEvent()
        {
            if (TaskProgressEvent != null)
                TaskProgressEvent(this, null);
        }

        /// <summary>
        /// Fires the Task Completed event.
        /// </summary>
        protected void FireTaskCompletedEvent()
        {
            if (TaskCompletedEvent != null)
                TaskCompletedEvent(this, null);
        }


        /// <summary>
        /// Used to invoke an event delegate, unless the application is closing.
        /// </summary>
        /// <param name="a_Delegate">
        /// Delegate method to invoke.
        /// </param>
        /// <param name="a_DelegateParameterList">
        /// Delegate parameter list.
        /// </param>
        protected void FireAsyncEvent(Delegate a_Delegate, params object[] a_DelegateParameterList)
        {
            // Do not fire any events once the application is closing.
            if (TaskManager.ApplicationClosing == true)
                return;

            if( a_Delegate == null )
                return;

            // DynamicInvoke runs the delegate on the calling thread with late binding. Any
            // exception comes back wrapped in a TargetInvocationException.
            a_Delegate.DynamicInvoke(a_DelegateParameterList);
        }

        #endregion
    }
}
