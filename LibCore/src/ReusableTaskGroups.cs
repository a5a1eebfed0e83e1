/*
 * Keeps one process-wide registry of named TaskGroup objects, so callers can submit work to a
 * group by name and the group is created on first use. Instance creates the singleton lazily with
 * double-checked locking on m_SyncRoot. AddAndExecuteTaskItem looks up or adds the group under a
 * lock on the dictionary, then hands the item to the group after the lock is released.
 * RemoveTaskGroup can cancel a group, waits for it to go idle, then drops it.
 */
using System;
using System.Collections.Generic;

namespace LibCore
{
    public class ReusableTaskGroups
    {
        public static ReusableTaskGroups Instance
        {
            get
            {
                if (m_SingletonInstance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_SingletonInstance == null)
                        {
                            m_SingletonInstance = new ReusableTaskGroups();
                        }
                    }
                }

                return m_SingletonInstance;
            }
        }

        public List<TaskGroup> TaskGroups
        {
            get
            {
                // Returns null, not an empty list, when no group exists; otherwise it returns a
                // new list, so later changes to the registry do not affect it.
                if (m_ReusableTaskGroups.Count == 0)
                    return null;

                List<TaskGroup> l_ReturnedValue = new List<TaskGroup>(m_ReusableTaskGroups.Count);

                foreach (TaskGroup l_TaskGr in m_ReusableTaskGroups.Values)
                {
                    l_ReturnedValue.Add(l_TaskGr);
                }

                return l_ReturnedValue;
            }
        }

        public IWorkItemResult AddAndExecuteTaskItem(string a_TaskGroup, TaskItem a_TaskItem)
        {
            TaskGroup l_TaskGroup = null;

            // The lock covers only the lookup and insertion, so two callers that pass the same new
            // name get the same group.
            lock (m_ReusableTaskGroups)
            {
                if (m_ReusableTaskGroups.ContainsKey(a_TaskGroup))
                {
                    l_TaskGroup = m_ReusableTaskGroups[a_TaskGroup];
                }
                else
                {
                    l_TaskGroup = new TaskGroup(a_TaskGroup);
                    if (l_TaskGroup != null)
                        m_ReusableTaskGroups[a_TaskGroup] = l_TaskGroup;
                }
            }

            if (l_TaskGroup == null)
            {
                Log.Error("Cannot Create Task Group");
                return null;
            }

            return l_TaskGroup.AddAndExecuteTaskItem(a_TaskItem);
        }

        public void RemoveTaskGroup(string a_TaskGroup, bool a_CancelAllTasks)
        {
            if (m_ReusableTaskGroups.ContainsKey(a_TaskGroup))
            {
                TaskGroup l_TaskGr = m_ReusableTaskGroups[a_TaskGroup];
                if (a_CancelAllTasks)
                    l_TaskGr.CancelGroup();
                // The group leaves the registry only after WaitForIdle returns.
                l_TaskGr.WaitForIdle();

                m_ReusableTaskGroups.Remove(a_TaskGroup);
            }
        }

        private Dictionary<string, TaskGroup> m_ReusableTaskGroups = new Dictionary<string, TaskGroup>();

        /// <summary>
        /// The volatile field means the unlocked first check in Instance sees either null or the
        /// assigned instance.
        /// </summary>
        private static volatile ReusableTaskGroups m_SingletonInstance = null;
        private static volatile object m_SyncRoot = new object();
    }
}
