using System;
using System.Collections.Generic;
using System.IO;
using LibCore.Helpers;

namespace LibCore
{
	/// <summary>
	/// One process-wide manager that holds task groups keyed by group name and hands out task ids.
	/// Only RemoveTaskGroup and GetUniqueTaskGroupName take a lock, so adding, looking up and
	/// executing groups is expected to run on one thread.
	/// </summary>
	public class TaskManager
	{
		#region Statics
		//Double lock Thread safe Singleton
		static private volatile TaskManager m_SingletonInstance = null;
		static private volatile object m_SyncRoot	= new object();

		/// <summary>
		/// The first null check skips the lock once the instance exists. The second check, inside
		/// the lock, stops two threads that both saw null from each building a manager.
		/// </summary>
		public static TaskManager Instance 
		{
			get
			{
				if(m_SingletonInstance == null)
				{
					lock(m_SyncRoot)
					{
						if(m_SingletonInstance == null)
						{
							m_SingletonInstance = new TaskManager();
						}
					}
				}

				return m_SingletonInstance;
			}
		}
		#endregion Statics

		#region Properties
		
		///<summary>
		///	Collection of TaskGroups
		///</summary>
		private Dictionary<string, TaskGroup>	m_TasksGroupsCollection = new Dictionary<string, TaskGroup>();

		///<summary>
		///	Collection of Task Groups used for Display Purposes only
		///</summary>
		public List<TaskGroup>	TaskGroups
		{
			get
			{
				// An empty manager returns null rather than an empty list, so callers such as
				// FindTaskItem must test for null.
				int				CollectionCount = m_TasksGroupsCollection.Count;
				if(CollectionCount == 0)
				{
					return null;
				}
				// The result is a new list, so adding or removing groups later does not change a
				// list already handed out.
				List<TaskGroup>	GroupsCollection= new List<TaskGroup>(CollectionCount);

				foreach(TaskGroup TaskGroup in m_TasksGroupsCollection.Values)
				{
					GroupsCollection.Add(TaskGroup);
				}

				return GroupsCollection;
			}
		} 

		/// <summary>
		/// Returns a snapshot of the group's items, or null when no group has that name.
		/// </summary>
		public List<TaskItem> GetTaskGroupItems(string a_GroupName)
		{
			TaskGroup TGroup = GetTaskGroup(a_GroupName);

			if(TGroup == null)
			{
				return null;
			}

			List<TaskItem>	TaskItemsCollection= new List<TaskItem>(TGroup.Count);

			foreach (TaskItem TaskItem in TGroup.Values)
			{
				TaskItemsCollection.Add(TaskItem);
			}

			return TaskItemsCollection;
		}

		///<summary>
		///	Number of CPUs for this Host
		///</summary>
		private static int	m_NumberOfCPUs = 1;
		public static int NumCPUs
		{ 
			get
			{ 
				return m_NumberOfCPUs; 
			} 
		}

		///<summary>
		///	Var to generate uniwue TaskIDs
		///</summary>
		static private	int m_TaskID = 0;

		/// <summary>
		///occurs when a New TaskItem is added
		/// </summary>
		[IODescription("Occurs when a New TaskItem is added")]
		public event GenericEventHandler<object, GenericEventArgs>  NewTaskItemAddedEvent;

		/// <summary>
		///occurs when the list of task groups changes
		/// </summary>
		public event EventHandler TaskListChangedEvent;

		
		#endregion Properties

		#region Private
		/// <summary>
		/// The constructor is private so that the only way to get a manager is through Instance.
		/// </summary>
		private TaskManager()
		{
			SetupNumberOfCPUs();
		}


		///<summary>
		///		Sets the NumberOfCPUs variable that is used by the TaskManager when creating TaskGroups and TaskItems.
		///		The value is read from the settings; if it is missing it is detected and saved.
		///</summary>
		private void SetupNumberOfCPUs()
		{
			int TmpNumPhysicalProcessors=0, TmpNumLogicalProcessors=0;
			// A stored setting below 1 counts as missing. It is then detected once and saved, so
			// later runs skip the detection.
			TmpNumLogicalProcessors = AppSettings.Get("HardwareInfo.NumProcessors", 0);
			if(TmpNumLogicalProcessors < 1)
			{
				CPUHelper.GetNumberOfCPUs(out TmpNumPhysicalProcessors, out TmpNumLogicalProcessors);
				// If detection also gives less than 1, the count falls back to 1, so NumCPUs is
				// never below 1.
				if(TmpNumLogicalProcessors < 1)
				{
					TmpNumLogicalProcessors=1;
				}
				AppSettings.Set(AppSettingsTypeEnum.User, "HardwareInfo.NumProcessors", TmpNumLogicalProcessors);
			}

			m_NumberOfCPUs = TmpNumLogicalProcessors;
		}

		#endregion Private

		#region Public
		/// <summary>
		///	Add a new TaskItem.
		///		Can be a new Task or execute an existing Group
		///</summary>
		/// <LastDate>10/02/06</LastDate>
		public void AddTaskItem(TaskItem a_TaskItem)
		{
			///Must have a valid TaskItem
			if(a_TaskItem == null)
			{
				// A null item is ignored without any log entry.
				return;
			}

			///Group name is necessary.
			if(string.IsNullOrEmpty(a_TaskItem.GroupName))
			{
				Log.Error("Error: Cannot create TaskGroup. A valid group Name is expected.");
				return;
			}

			///A TaskGroup had been loaded or is new
			TaskGroup TaskGroup = GetTaskGroup(a_TaskItem.GroupName);

			if(TaskGroup == null)
			{
				///Is a New TaskGroup
				TaskGroup = new TaskGroup(a_TaskItem.GroupName);
				// The group is registered before the item is added. A group created here stays
				// registered even if the item is rejected as a duplicate name.
				m_TasksGroupsCollection.Add(a_TaskItem.GroupName, TaskGroup);
			}

			// The id is consumed before the add can fail, so a rejected duplicate still uses up a
			// number. The ++ is not atomic and is not locked.
			a_TaskItem.TaskID = m_TaskID++;

			if(!TaskGroup.AddTaskItem(a_TaskItem))
			{
				Log.Error("Error: Cannot add task " + a_TaskItem.Name + " to TaskGroup " + a_TaskItem.GroupName + " Task with the same Name already exists."); 
			}
			else
			{
				// The event fires only when the group accepted the item.
				FireNewTaskItemAddedEvent(new GenericEventArgs(a_TaskItem));
			}
		}

		#region Fire Events
		/// <summary>
		/// The event field is read twice, so a handler removed by another thread between the check
		/// and the call would leave a null delegate to invoke.
		/// </summary>
		public void FireTaskListChanged(EventArgs a_EventArgs)
		{
			if(TaskListChangedEvent != null)
			{
				TaskListChangedEvent(this, a_EventArgs);
			}
		}

		public void FireNewTaskItemAddedEvent(GenericEventArgs a_EventArgs)
		{
			if(NewTaskItemAddedEvent != null)
			{
				NewTaskItemAddedEvent(this, a_EventArgs);
			}
		}
		#endregion Fire Events

		/// <summary>
		/// Appends " 1", " 2" and so on until the name is free. For example, with "Backup" and
		/// "Backup 1" registered, "Backup" gives "Backup 2". The name is not reserved, so a later
		/// add under it can still collide.
		/// </summary>
		public string GetUniqueTaskGroupName(string a_TaskGroupName)
		{
			string k = a_TaskGroupName;
			lock(this)
			{
				int    n = 0;
				while(m_TasksGroupsCollection.ContainsKey(k))
				{
					n++;
					k = a_TaskGroupName + " " + n;
				}
			}
			return(k);
		}

		/// <summary>
		///	Get the TaskGroup
		///</summary>
		/// <LastDate>02/14/06</LastDate>
		public TaskGroup GetTaskGroup(string a_TaskGroupName)
		{
			// Returns null both for an unknown name and for a null name.
			if(m_TasksGroupsCollection.ContainsKey(a_TaskGroupName))
			{
				return m_TasksGroupsCollection[a_TaskGroupName];
			}

			return null;
		}

		/// <summary>
		/// Searches the groups in dictionary order and returns the first item with that id, or null
		/// when there are no groups or no match.
		/// </summary>
		public TaskItem FindTaskItem(int a_TaskID)
		{
			List<TaskGroup> TaskGroupsCollection = TaskGroups;
			if(TaskGroupsCollection == null)
			{
				return null;
			}

			TaskItem TItem = null;

			foreach (TaskGroup TaskGroup in TaskGroupsCollection)
			{
				
				TItem = TaskGroup.FindTaskItem(a_TaskID);
				if(TItem != null)
				{
					return TItem;
				}
			}

			return null;
		}

		/// <summary>
		///	Execute a task group.  Use this method if your event handlers are already in place or you dont care
		///		about the execution progress.
		/// </summary>
		/// <param name="a_TaskGroupName"></param>
		/// <returns></returns>
		public IWorkItemsGroup ExecuteGroup(string a_TaskGroupName)
		{
			if (string.IsNullOrEmpty(a_TaskGroupName))
			{
				Log.Error("Cannot execute TaskGroup. The TasGroup name is not registered.");
				return null;
			}

			if (m_TasksGroupsCollection.ContainsKey(a_TaskGroupName))
			{
				// Listeners are told before the group starts, so they can refresh while execution
				// begins.
				FireTaskListChanged(EventArgs.Empty);
				return m_TasksGroupsCollection[a_TaskGroupName].ExecuteGroup();
			}
			else
			{
				Log.Error("Cannot execute TaskGroup. The TaskGroup name is not registered");
				return null;
			}
		}

		/// <summary>
		///	Execute a task group with handlers for completion, progress and cancellation.
		/// </summary>
		/// <param name="a_TaskGroupName"></param>
		/// <param name="a_OnGroupCompletion"></param>
		/// <param name="a_OnGroupProgress"></param>
		/// <param name="a_OnGroupCencelled"></param>
		/// <returns></returns>
		public IWorkItemsGroup ExecuteGroup(string a_TaskGroupName, TaskGroupEventHandler a_OnGroupCompletion, TaskGroupEventHandler a_OnGroupProgress, TaskGroupEventHandler a_OnGroupCencelled)
		{
			// This overload passes the completion, progress and cancel handlers to the group. The
			// other overload runs the group without them.
			if (string.IsNullOrEmpty(a_TaskGroupName))
			{
				Log.Error("Cannot execute TaskGroup. The TaskGroup name must be specified.");
				return null;
			}

			if (m_TasksGroupsCollection.ContainsKey(a_TaskGroupName))
			{
				FireTaskListChanged(EventArgs.Empty);
				return m_TasksGroupsCollection[a_TaskGroupName].ExecuteGroup(a_OnGroupCompletion, a_OnGroupProgress, a_OnGroupCencelled);
			}
			else
			{
				Log.Error("Cannot execute TaskGroup. The TaskGroup name " + a_TaskGroupName + " is not registered");
				return null;
			}
		}

		/// <summary>
		/// An unknown name is ignored without any log entry, unlike the empty-name case.
		/// </summary>
		public void  CloseGroup (string a_TaskGroupName)
		{
			if (string.IsNullOrEmpty(a_TaskGroupName))
			{
				Log.Error("Cannot close TaskGroup. The TaskGroup name is not registered.");
				return;
			}

			if (m_TasksGroupsCollection.ContainsKey(a_TaskGroupName))
			{
				FireTaskListChanged(EventArgs.Empty);
				m_TasksGroupsCollection[a_TaskGroupName].Close();
			}
		}

		public void RemoveTaskGroup(string a_TaskGroupName)
		{
			if (string.IsNullOrEmpty(a_TaskGroupName))
			{
				Log.Error("Cannot Remove a TaskGroup. Invalid TaskGroup Name.");
				return;
			}

			if (m_TasksGroupsCollection.ContainsKey(a_TaskGroupName) == false)
			{
				Log.Error("Cannot Remove TaskGroup " + a_TaskGroupName + ". The TaskGroup name is not registered");
				return;
			}

			///Clean up first.  
			TaskGroup TempGroup;
			// The group is cleared and removed in one locked step, so GetUniqueTaskGroupName,
			// which takes the same lock, cannot see a half-removed group.
			lock(this)
			{
				TempGroup = m_TasksGroupsCollection[a_TaskGroupName];
				TempGroup.Clear();

				///Remove it now.
				m_TasksGroupsCollection.Remove(a_TaskGroupName);
			}

			///This resets the Ids so that when there are no tasks they starts from zero.   This means that as long as there
			/// is one task current the Ids continue increminting from the last run.
			if(m_TasksGroupsCollection.Count == 0)
			{
				// Ids restart at 0 only when the last group is removed. While any group remains,
				// ids keep counting up from where they were.
				m_TaskID = 0;
			}

			// This passes GenericEventArgs with a null object, where the other callers pass
			// EventArgs.Empty.
			FireTaskListChanged(new GenericEventArgs(null));
		}

		/// <summary>
		///	Canels any pending tasks in this group.  Any tasks that are processing will continue 
		///	until done.
		/// </summary>
		/// <param name="a_TaskGroupName"></param>
		public void StopTaskGroup(string a_TaskGroupName)
		{
			if (string.IsNullOrEmpty(a_TaskGroupName))
			{
				Log.Error("Cannot Stop the execution of TaskGroup. The TaskGroup name is not registered.");
				return;
			}
			
			if (m_TasksGroupsCollection.ContainsKey(a_TaskGroupName) == false)
			{
				Log.Error("Cannot Stop the execution of TaskGroup " + a_TaskGroupName + ". The Task Group Name is not registered");
				return;
			}

			// Only the group's cancel is called. The group stays registered and can still be
			// found.
			m_TasksGroupsCollection[a_TaskGroupName].CancelGroup();
		}

		/// <summary>
		///	Cancels any pending tasks in this group.  Any tasks that are processing will continue 
		///	until done.
		/// The task group is then deleted from the task manager and removes from UI.
		/// </summary>
		/// <param name="a_TaskGroupName"></param>
		public void CancelTaskGroup(string a_TaskGroupName)
		{
			if (string.IsNullOrEmpty(a_TaskGroupName))
			{
				Log.Error("Cannot Cancel the execution of TaskGroup. The TaskGroup name is not registered.");
				return;
			}
			
			if (m_TasksGroupsCollection.ContainsKey(a_TaskGroupName) == false)
			{
				Log.Error("Cannot Cancel the execution of TaskGroup " + a_TaskGroupName + ". The Task Group Name is not registered");
				return;
			}

			// The group is cancelled before it is removed, so its pending work is stopped before
			// Clear runs inside RemoveTaskGroup.
			m_TasksGroupsCollection[a_TaskGroupName].CancelGroup();

			///Remove it from the UI
			RemoveTaskGroup(a_TaskGroupName);
		}

		/// <summary>
		///	Cancels a TaskItem
		/// </summary>
		/// <param name="a_TaskID"></param>
		public void CancelTaskItem(int a_TaskID)
		{
			// An unknown id is ignored.
			TaskItem TI = FindTaskItem(a_TaskID);
			if(TI != null)
			{
				TI.Cancel();
			}
		}
		#endregion

		#region Top Level FormClosing
		/// <summary>
		/// True when the application is closing
		/// </summary>
		static private bool m_ApplicationClosing = false;
		/// <summary>
		/// A static flag that callers set and read. Nothing in this class reads it.
		/// </summary>
		static public bool ApplicationClosing
		{
			get{return(m_ApplicationClosing);}
			set
			{
				m_ApplicationClosing = value;
			}
		}
		#endregion
	}
}
