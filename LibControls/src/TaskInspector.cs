/*
 * Shows the task manager's groups and items as a virtual tree with ID, name, status, progress and
 * cancel columns, and hosts one shared instance in a dock panel. The tree's data source is a
 * placeholder root object, and the tree asks for children and cell values through two handlers
 * that read TaskManager's groups and each node's properties. Initialize subscribes to TaskManager,
 * so list changes refresh the whole tree and each newly added task item gets a progress handler
 * that writes the item's percent into its row on the UI thread. SetupTaskInspector must run with
 * the main form's dock manager before the static visibility helper has a panel to act on.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Controls;

using LibCore;
using LibCore.Helpers;
using LibControls.Helpers;

namespace LibControls
{
  public partial class TaskInspector : XtraUserControl
  {

    #region Members
    /// <summary>
    /// Placeholder given to the tree as its data source; the child-node handler recognizes it by
    /// reference to supply the top-level task groups.
    /// </summary>
    private object m_RootObject = new object();
    #endregion


    #region Property Accessor Members
    /// <summary>
    /// Set by SetupTaskInspector; while it is null, SetTaskBrowserVisibility does nothing and setup
    /// goes on to find or build the panel.
    /// </summary>
    private static DockPanel m_ParentDockingPanel = null;
    #endregion


    #region Singleton Members
    /// <summary>
    /// Volatile so that the unlocked first null check in Instance sees a fully published instance.
    /// </summary>
    private static volatile TaskInspector m_SingletonInstance = null;
    private static volatile object m_SyncRoot = new Object();
    #endregion



    #region Singleton Instance Accessor
    public static TaskInspector Instance {
      get {
        // implement double-check idiom for performance reasons
        if (m_SingletonInstance == null) {
          System.Threading.Monitor.Enter(m_SyncRoot);
          try {
            // The second check under the lock stops two threads that both saw null from each
            // creating an instance.
            if (m_SingletonInstance == null) {
              m_SingletonInstance = new TaskInspector();
            }
          }
          finally {
            System.Threading.Monitor.Exit(m_SyncRoot);
          }
        }
        return m_SingletonInstance;
      }
    }
    #endregion



    #region Public Accessors
    public static DockPanel ParentDockingPanel {
      get { return m_ParentDockingPanel; }
      set { m_ParentDockingPanel = value; }
    }

    #endregion


    #region Constructor

    public TaskInspector() {
      InitializeComponent();
      this.Initialize();
    }
    #endregion


    #region Initialize

    private void Initialize() {
      TaskManager.Instance.TaskListChangedEvent += new EventHandler(this.OnTaskListChangedEvent);
      TaskManager.Instance.NewTaskItemAddedEvent += new GenericEventHandler<object, GenericEventArgs>(this.OnNewTaskItemAddedEvent);

      // Reset View
      m_TaskBrowserTreeList.DataSource = m_RootObject;
    }
    #endregion



    #region Virtual data display event handlers
    private void m_TaskBrowserTreeList_VirtualTreeGetChildNodes(object sender, VirtualTreeGetChildNodesInfo e) {
      if (e.Node == m_RootObject) {
        // A missing or empty group list gives the root no children, so the tree shows no rows.
        if (TaskManager.Instance.TaskGroups == null || TaskManager.Instance.TaskGroups.Count == 0) {
          e.Children = null;
        }
        else {
          e.Children = TaskManager.Instance.TaskGroups;
        }
      }
      else {
        string groupName = null;
        if (e.Node is TaskGroup) {
          // Group nodes resolve their children by group name, and item nodes have no children.
          // Any node whose type is neither gets no children assigned.
          groupName = ObjectHelper.GetPropertyValue(e.Node, "Name") as string;
        }
        else if (e.Node is TaskItem) {
          e.Children = null;
        }

        // Only a group with a non-empty name asks TaskManager for its items; a group whose name is
        // null or empty is left with no children set.
        if (string.IsNullOrEmpty(groupName) == false) {
          e.Children = TaskManager.Instance.GetTaskGroupItems(groupName);
        }
      }
    }
    #endregion


    #region Event Handler Overrides
    private void OnTaskListChangedEvent(object a_Sender, EventArgs a_Args) {
      m_TaskBrowserTreeList.RefreshDataSource();
    }

    private void OnNewTaskItemAddedEvent(object a_Sender, GenericEventArgs a_Args) {
      // Objects that are not a TaskItem are ignored, so only subscribed items ever reach
      // OnTaskProgressEvent.
      TaskItem taskItem = a_Args.Object as TaskItem;
      if (taskItem != null) {
        taskItem.TaskProgressEvent += new TaskItemEventHandler(this.OnTaskProgressEvent);
      }
    }

    void OnTaskProgressEvent(TaskItem a_TaskItemSender, EventArgs a_EventArgs) {
      if (a_TaskItemSender == null) return;

      // Stays 0 when the item's group is not found, so the total passed on is then 0.
      double totalProgressValue = 0;

      TaskGroup taskGroup = TaskManager.Instance.GetTaskGroup(a_TaskItemSender.GroupName);
      if (taskGroup != null) {
        totalProgressValue = taskGroup.ProgressPercent;

        // The cast truncates, e.g. 42.7 percent becomes 42.
        this.RedrawGroupProgress(taskGroup.Name, (int) totalProgressValue);
      }

      this.RedrawProgress(a_TaskItemSender.TaskID, (int)a_TaskItemSender.ProgressPercent, (int)totalProgressValue);
    }

    #region Virtual data source event handlers
    private void m_TaskBrowserTreeList_VirtualTreeGetCellValue(object sender, VirtualTreeGetCellValueInfo e) {
      if (e.Column == m_TreeListColumn_ID) {
        e.CellData = ObjectHelper.GetPropertyValue(e.Node, "TaskID");
      }
      else if (e.Column == m_TreeListColumn_Name) {
        e.CellData = ObjectHelper.GetPropertyValue(e.Node, "Name");

      }
      else if (e.Column == m_TreeListColumn_Progress) {
        // A true Cancelled property replaces the percentage with the text; a null result falls
        // through to ProgressPercent.
        object cancelled = ObjectHelper.GetPropertyValue(e.Node, "Cancelled");
        if (cancelled != null && (bool)cancelled == true) {
          e.CellData = "Cancelled";
        }
        else {
          e.CellData = ObjectHelper.GetPropertyValue(e.Node, "ProgressPercent");
        }
      }
      else if (e.Column == m_TreeListColumn_Status) {
        e.CellData = ObjectHelper.GetPropertyValue(e.Node, "Status");
      }
      else if (e.Column == m_TreeListColumn_Cancel) {
        // Group nodes supply their Group property to the cancel column, and every other node
        // supplies its Item property.
        if (e.Node is TaskGroup) {
          e.CellData = ObjectHelper.GetPropertyValue(e.Node, "Group");
        }
        else {
          e.CellData = ObjectHelper.GetPropertyValue(e.Node, "Item");
        }
      }
    }
    #endregion


    private void RedrawGroupProgress(string a_GroupName, int a_TotalProgressValue)
    {
    }

    public delegate void RedrawProgressMethod(int a_TaskID, int a_ProgressValue, int a_TotalProgressValue);

    private void RedrawProgress(int a_TaskID, int a_ProgressValue, int a_TotalProgressValue)
    {
      // Progress events may arrive on a worker thread; Invoke re-enters this method on the tree's
      // UI thread with the same arguments and blocks until it finishes.
      if (m_TaskBrowserTreeList.InvokeRequired == true) {
        m_TaskBrowserTreeList.Invoke(new RedrawProgressMethod(this.RedrawProgress), a_TaskID, a_ProgressValue, a_TotalProgressValue);
      }
      else {
        // Searches the tree for the row whose TaskID field equals the id; when no row matches,
        // nothing is drawn.
        TreeListNode currentNode = m_TaskBrowserTreeList.FindNodeByFieldValue("TaskID", a_TaskID);
        if (currentNode != null) {
          // Values below 1 are raised to 1, e.g. 0 is shown as 1, and the value goes into column
          // 3, the Progress column in the designer's column order.
          if (a_ProgressValue < 1) a_ProgressValue = 1;
          currentNode.SetValue(3, a_ProgressValue); // Value
        }
      }
    }

    #endregion
    #region Event Handlers


    // Handles the 'Cancel' button click
    private void m_RepositoryItemCancelButton_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
      TreeListNode focusedNode = this.m_TaskBrowserTreeList.FocusedNode;
      if (focusedNode == null) return;

      // The record of the focused row is expected to be a list with at least three entries; any
      // other record leaves the click with no effect.
      var dataRow = this.m_TaskBrowserTreeList.GetDataRecordByNode(focusedNode) as IList;
      if (dataRow == null || dataRow.Count < 3) return;

      // A null first entry marks a group row, which is cancelled by the name in the second entry;
      // otherwise the first entry is taken as the task id.
      if (dataRow[0] == null) {
        // Group name is at index 1
        TaskManager.Instance.CancelTaskGroup(dataRow[1] as string);
      }
      else {
        // Task id is at index 0
        TaskManager.Instance.CancelTaskItem((int)dataRow[0]);
      }

      // Repaints the tree so the cancelled state is drawn.
      this.m_TaskBrowserTreeList.Refresh();
    }

    #endregion


    #region Static Utility Functions
    public static void SetTaskBrowserVisibility(bool a_IsVisible) {
      if (ParentDockingPanel != null) {
        // Only switches between AutoHide and Visible; a panel in any other state, or already in
        // the requested one, is left as it is.
        if (ParentDockingPanel.Visibility == DockVisibility.AutoHide && a_IsVisible == true) {
          ParentDockingPanel.Visibility = DockVisibility.Visible;
        }
        else if (ParentDockingPanel.Visibility == DockVisibility.Visible && a_IsVisible == false) {
          ParentDockingPanel.Visibility = DockVisibility.AutoHide;
        }
      }
    }

    public static void SetupTaskInspector(Form a_MainForm, DockManager a_DockManager, BarCheckItem a_MenuBarItem) {
      // A repeated call just makes the existing panel visible and leaves the menu item's check
      // state untouched.
      if (ParentDockingPanel != null) {
        if (ParentDockingPanel.Visibility != DockVisibility.Visible) {
          ParentDockingPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
        }
        return;
      }

      TaskInspector taskInspectorInstance = TaskInspector.Instance;
      taskInspectorInstance.Dock = DockStyle.Fill;

      // Reuses a panel named Task Inspector if the dock manager already has one, so no second
      // panel is added.
      DockPanel taskInspectorDockPanel = DockingHelper.FindDockPanel(a_DockManager, "Task Inspector");
      if (taskInspectorDockPanel == null) {
        taskInspectorDockPanel = a_DockManager.AddPanel(DevExpress.XtraBars.Docking.DockingStyle.Right);
        taskInspectorDockPanel.SuspendLayout();

        taskInspectorDockPanel.Name = "Task Inspector";
        taskInspectorDockPanel.Text = "Task Inspector";
        // A new panel docks on the right at a third of the form width, e.g. a 1200 pixel form
        // gives a 400 pixel panel.
        taskInspectorDockPanel.Width = a_MainForm.Width / 3;
        taskInspectorDockPanel.Options.ShowMaximizeButton = false;
        taskInspectorDockPanel.Options.ShowAutoHideButton = false;

        ParentDockingPanel = taskInspectorDockPanel;
        taskInspectorDockPanel.Controls.Add(taskInspectorInstance);
        taskInspectorDockPanel.ResumeLayout();
      }
      else {
        ParentDockingPanel = taskInspectorDockPanel;
        taskInspectorDockPanel.Controls.Add(taskInspectorInstance);
      }

      // The menu check mirrors whether the panel is shown rather than auto-hidden.
      a_MenuBarItem.Checked = (taskInspectorDockPanel.Visibility != DockVisibility.AutoHide);
    }

    #endregion
  }
}
