/*
 * Runs a set of task items, keyed by item name, on a pool of worker threads and reports the
 * group's progress and end. ExecuteGroup queues every item on one lazily created work-items group,
 * records each in m_ExecutingTaskItems by TaskID and listens for its completed and cancelled
 * events; the handler that removes the last entry raises TaskGroupCompletedEvent. Progress events
 * from items added with AddTaskItem recompute the averaged group percent, and
 * TaskGroupProgressEvent is raised only when that average changes. The instance itself is the lock
 * guarding the executing list and the pool, and Close shuts the pool so a later run builds a new
 * one.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace LibCore {
    /**********************************************************************/
    public class TaskGroup : Dictionary<string, TaskItem> {
        public event TaskGroupEventHandler TaskGroupCompletedEvent;
        public event TaskGroupEventHandler TaskGroupProgressEvent;
        public event TaskGroupEventHandler TaskGroupCencelledEvent;
        public string Name { get { return m_Name; } set { m_Name = value; } }
        /// <summary>
        /// Averages the items that are not cancelled and rounds with Math.Round's default
        /// round-to-even rule: 40 and 69 give 109 / 2 = 54.5, which becomes 54. An empty group, or
        /// one whose items are all cancelled, gives 0.
        /// </summary>
        public double ProgressPercent {
            get {
                double l_ProgressPercentAdd = 0;
                int l_CountToAdd = 0;

                foreach (var l_KeyAndValue in this.Values) {
                    if (l_KeyAndValue.Cancelled == false) {
                        l_ProgressPercentAdd += l_KeyAndValue.ProgressPercent;
                        ++l_CountToAdd;
                    }
                }

                if (l_CountToAdd > 0) {
                    // With one item the sum is that item's own value, returned unrounded, such as
                    // 33.3.
                    if (this.Values.Count == 1) {
                        // First leave as is for single item comparisons
                        // for unit testing purposes. 
                        return l_ProgressPercentAdd;
                    }
                    return Math.Round(l_ProgressPercentAdd / l_CountToAdd);
                }
                return 0;
            }
        }

        public string Status {
            get {
                // A cancelled item cancels the group; items that all agree give their status, and
                // items that differ leave the group in progress.
                string l_StatusLast = null;
                string l_Status = string.Empty;
                // Trace: Done, Done gives Done. Done, Running gives In Progress, and because In
                // Progress becomes the last status, every later item keeps the group In Progress
                // unless one is Cancelled. An empty group gives the empty string.
                foreach (var l_KeyAndValue in this.Values) {
                    l_Status = l_KeyAndValue.Status;
                    if (l_Status == "Cancelled") {
                        return "Cancelled";
                    } else if (l_StatusLast != null && l_Status != l_StatusLast) {
                        l_Status = "In Progress";
                    }
                    l_StatusLast = l_Status;
                }
                return l_Status;
            }
        }

        public TaskGroup() {
        }

        public TaskGroup(int a_Capacity)
            : base(a_Capacity) {
        }

        public TaskGroup(string a_Name) {
            m_Name = a_Name;
        }

        public TaskItem GetTaskItem(string a_TaskName) {
            if (this.ContainsKey(a_TaskName)) {
                return this[a_TaskName];
            }
            return null;
        }

        /// <summary>
        /// Only items added here feed group progress. The name is the key, so a second item with
        /// the same name makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public bool AddTaskItem(TaskItem a_TaskItem) {
            if (string.IsNullOrEmpty(a_TaskItem.Name)) {
                Log.Error("Cannot Add Task Item. A valid Task name is expected.");
                return false;
            }
            a_TaskItem.TaskProgressEvent += this.OnTaskItemProgressEvent;
            this.Add(a_TaskItem.Name, a_TaskItem);
            return true;
        }

        /// <summary>
        /// Queues the item on the same work-items group without adding it to the dictionary or to
        /// the executing list, so it counts toward neither group progress nor group completion.
        /// </summary>
        public IWorkItemResult AddAndExecuteTaskItem(TaskItem a_TaskItem) {
            return GetWorkItemsGroup().QueueWorkItem(this.ExecuteTaskItem, a_TaskItem, a_TaskItem.ThreadPriority);
        }

        public IWorkItemsGroup ExecuteGroup(TaskGroupEventHandler a_OnTaskGroupCompletedEvent
            , TaskGroupEventHandler a_OnTaskGroupProgressEvent
            , TaskGroupEventHandler a_OnTaskGroupCancelledEvent) {
            TaskGroupCompletedEvent += a_OnTaskGroupCompletedEvent;
            TaskGroupProgressEvent += a_OnTaskGroupProgressEvent;
            TaskGroupCencelledEvent += a_OnTaskGroupCancelledEvent;
            return ExecuteGroup();
        }

        public IWorkItemsGroup ExecuteGroup() {
            // Created once and kept across runs. Entries leave only through end events, so an item
            // whose TaskID is still present makes Add throw.
            if (m_ExecutingTaskItems == null) {
                m_ExecutingTaskItems = new Dictionary<int, TaskItem>(this.Count);
            }
            TaskItem l_TaskItem;
            // Held while queuing, so an item that ends at once waits and cannot empty the list early.
            lock (this) {
                foreach (KeyValuePair<string, TaskItem> l_KeyValuePair in this) {
                    l_TaskItem = l_KeyValuePair.Value;

                    // Registered before queuing, so the item's end event finds its own entry to
                    // remove.
                    m_ExecutingTaskItems.Add(l_TaskItem.TaskID, l_TaskItem);
                    l_TaskItem.TaskCompletedEvent += this.OnTaskCompletedEvent;
                    l_TaskItem.TaskCancelledEvent += this.OnTaskCancelledEvent;
                    // The group runs at most m_DefaultConcurrency items at once so we don't hog the CPUs.
                    GetWorkItemsGroup().QueueWorkItem(this.ExecuteTaskItem, l_TaskItem, l_TaskItem.ThreadPriority);
                }
            }
            // Can be null when nothing was ever queued, as with an empty group; then no completed
            // event is raised either.
            return m_WorkItemsGroup;
        }

        private IWorkItemsGroup GetWorkItemsGroup() {
            // Lazily builds the pool and its group. ExecuteGroup calls this while already holding
            // the same lock, which works because Monitor locks are reentrant on one thread.
            lock (this) {
                if (m_WorkItemsGroup == null) {
                    m_ThreadPool = new ThreadPoolPlus();
                    m_WorkItemsGroup = m_ThreadPool.CreateWorkItemsGroup(m_DefaultConcurrency);
                }
                return m_WorkItemsGroup;
            }
        }

        private object ExecuteTaskItem(object a_TaskItem) {
            TaskItem l_TaskItem = a_TaskItem as TaskItem;
            if (l_TaskItem != null) {
                l_TaskItem.Execute();
            }
            return null;
        }

        private void OnTaskItemProgressEvent(TaskItem a_TaskItemSender, EventArgs a_EventArgs) {
            double l_ProgressPercent = this.ProgressPercent;
            // Compares the recomputed average with the last one reported. Item updates that leave
            // the rounded group value unchanged, such as 54.2 and 54.4 both rounding to 54, raise
            // nothing.
            if ((l_ProgressPercent - m_GroupProgressPercent) != 0) {
                m_GroupProgressPercent = l_ProgressPercent;
                FireGroupProgressEvent();
            }
        }

        private void OnTaskCompletedEvent(TaskItem a_TaskItemSender, EventArgs a_EventArgs) {
            if (a_TaskItemSender == null) {
                Log.Error("Invalid TaskItem in OnTaskCompletedEvent");
                return;
            }

            // Checked outside the lock, so an end event arriving after the list emptied is logged
            // and ignored.
            if (m_ExecutingTaskItems == null || m_ExecutingTaskItems.Count == 0) {
                Log.Error("Invalid TaskItem List in OnTaskCompletedEvent");
                return;
            }
            // Items end on different pool threads; only the one that empties the list fires.
            bool l_GroupDone;
            lock (this) {
                m_ExecutingTaskItems.Remove(a_TaskItemSender.TaskID);
                l_GroupDone = (m_ExecutingTaskItems.Count == 0);
            }
            if (l_GroupDone) {
                FireTaskGroupCompletedEvent();
            }
        }

        /// <summary>
        /// A cancelled item ends its share of the run like a completed one: the group still raises
        /// TaskGroupCompletedEvent, not the cancelled event, once the last item ends.
        /// </summary>
        private void OnTaskCancelledEvent(TaskItem a_TaskItemSender, EventArgs a_EventArgs) {
            if (a_TaskItemSender == null) {
                Log.Error("Invalid TaskItem in OnTaskCancelledEvent");
                return;
            }

            if (m_ExecutingTaskItems == null || m_ExecutingTaskItems.Count == 0) {
                Log.Error("Invalid TaskItem List in OnTaskCancelledEvent");
                return;
            }
            // Items end on different pool threads; only the one that empties the list fires.
            bool l_GroupDone;
            lock (this) {
                m_ExecutingTaskItems.Remove(a_TaskItemSender.TaskID);
                l_GroupDone = (m_ExecutingTaskItems.Count == 0);
            }
            if (l_GroupDone) {
                FireTaskGroupCompletedEvent();
            }
        }

        private void OnWorkGroupIdle(IWorkItemsGroup a_WorkItemsGroup) {
            if (TaskGroupCompletedEvent != null) {
                TaskGroupCompletedEvent(this, null);
            }
        }

        /// <summary>
        /// Asks each item to cancel, then raises TaskGroupCencelledEvent at once on the calling
        /// thread, without waiting for running items to stop.
        /// </summary>
        public void CancelGroup() {
            TaskItem l_TaskItem;
            foreach (KeyValuePair<string, TaskItem> l_KeyValuePair in this) {
                l_TaskItem = l_KeyValuePair.Value;
                if (l_TaskItem != null) {
                    l_TaskItem.Cancel();
                }
            }
            if (TaskGroupCencelledEvent != null) {
                TaskGroupCencelledEvent(this, null);
            }
        }

        /// <summary>
        /// Returns at once when nothing was queued or after Close cleared the group.
        /// </summary>
        public void WaitForIdle() {
            if (m_WorkItemsGroup != null) {
                m_WorkItemsGroup.WaitForIdle();
            }
        }

        public void Close() {
            lock (this) {
                if (m_ThreadPool != null) {
                    // Clearing both fields lets a later ExecuteGroup or AddAndExecuteTaskItem
                    // create a fresh pool and group.
                    m_ThreadPool.Shutdown();
                    m_ThreadPool = null;
                    m_WorkItemsGroup = null;
                }
            }
        }

        /// <summary>
        /// Linear search by TaskID, unlike GetTaskItem, which looks up by name; returns null when
        /// no item matches.
        /// </summary>
        public TaskItem FindTaskItem(int a_TaskID) {
            ICollection<TaskItem> l_Collection = this.Values;
            if (l_Collection == null || l_Collection.Count == 0) {
                return null;
            }

            foreach (TaskItem l_TaskItem in l_Collection) {
                if (l_TaskItem != null) {
                    if (l_TaskItem.TaskID == a_TaskID) {
                        return l_TaskItem;
                    }
                }
            }
            return null;
        }

        private string m_Name;
        private ThreadPoolPlus m_ThreadPool;
        private IWorkItemsGroup m_WorkItemsGroup;
        private double m_GroupProgressPercent;
        private Dictionary<int, TaskItem> m_ExecutingTaskItems;
        /// <summary>
        /// Example: with NumCPUs of 4, the group runs at most 12 items at once. The value is read
        /// once, when the group is constructed.
        /// </summary>
        private int m_DefaultConcurrency = 3 * TaskManager.NumCPUs;

        /// <summary>
        /// The event argument is always null, so handlers read state such as Status and
        /// ProgressPercent from the sender.
        /// </summary>
        private void FireTaskGroupCompletedEvent() {
            if (TaskGroupCompletedEvent != null) {
                TaskGroupCompletedEvent(this, null);
            }
        }

        private void FireGroupProgressEvent() {
            if (TaskGroupProgressEvent != null) {
                TaskGroupProgressEvent(this, null);
            }
        }
    }
}
