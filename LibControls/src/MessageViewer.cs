/*
 * A single shared user control shows LibCore.Log's log list in a read-only grid, newest entry
 * first, inside a ControlHoldingForm owned by the main form. SetupMessageViewer must run once,
 * with the main form, a status bar item and a menu check item, before SetVisibility has any
 * effect. That setup places the holding form near the lower right of the main form. Each log
 * change is handled on the control's UI thread: it refreshes the grid, scrolls to the top, copies
 * the newest message to the status bar and starts a sixty-second timer that clears it. Static
 * fields link the control's visibility to the menu check item.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using LibPluginInterfaces;
using LibCore;

namespace LibControls
{
    // MessageViewer
    public class MessageViewer : DevExpress.XtraEditors.XtraUserControl
    {
        #region Static Member(s)/Methods

        #region Constants/Fields/Members

        // singleton
        private static ControlHoldingForm m_ControlHoldingForm = null;

        /// <summary>
        /// Set by SetupMessageViewer and null until then. While it is null, the log handler and
        /// SetStatusBarMessage skip all caption work.
        /// </summary>
        private static DevExpress.XtraBars.BarStaticItem m_StatusBar = null;

        /// <summary>
        /// Null until setup. OnVisibleChanged sets its check state from the control's visibility.
        /// </summary>
        private static DevExpress.XtraBars.BarCheckItem m_MenuBarItem = null;

        /// <summary>
        /// Reset to false during setup and passed as the initial visibility when the control is
        /// introduced. It is updated afterwards on every visibility change.
        /// </summary>
        private static bool m_VisibleStatus = false;
        /// <summary>
        /// Marked volatile so a thread that reads it outside the lock sees a fully constructed
        /// instance.
        /// </summary>
        private static volatile MessageViewer m_SingletonInstance = null;
        /// <summary>
        /// Used only by Instance to serialise the first construction.
        /// </summary>
        private static volatile object m_SyncRoot = new Object();

        #endregion

        #region Constructor(s)

        // Instance
        public static MessageViewer Instance
        {
            get
            {
                // Double-checked lock: the outer test skips locking once created, the inner one
                // stops two threads both constructing.
                if (m_SingletonInstance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_SingletonInstance == null)
                        {
                            // The constructor binds the grid to the log list and subscribes to its
                            // change event. The first access therefore starts the listening.
                            m_SingletonInstance = new MessageViewer();
                        }
                    }
                }
                return m_SingletonInstance;
            }
        }

        #endregion

        #region Method(s)

        // SetVisibility
        public static void SetVisibility(Boolean a_IsVisible)
        {
            // Before SetupMessageViewer runs there is no holding form and the call does nothing.
            if (m_ControlHoldingForm != null)
            {
                if (a_IsVisible)
                {
                    m_ControlHoldingForm.ShowForm();
                }
                else
                {
                    m_ControlHoldingForm.HideForm();
                }
            }
        }

        // SetupMessageViewer
        public static void SetupMessageViewer(Form a_MainForm, BarStaticItem a_StatusBar, BarCheckItem a_MenuBarItem)
        {
            // Only the first call sets up the holding form; later calls with another main form or
            // menu items are ignored.
            if (m_ControlHoldingForm != null) return;

            // calculate message viewer size
            int MESSAGEVIEWER_WIDTH = (int)((float)a_MainForm.Width * 0.5f); // 50%
            // Width is half the main form clamped to 400..800, e.g. a 1200 wide form gives 600, a
            // 2000 wide form gives 800.
            if (MESSAGEVIEWER_WIDTH < 400) MESSAGEVIEWER_WIDTH = 400;
            if (MESSAGEVIEWER_WIDTH > 800) MESSAGEVIEWER_WIDTH = 800;
            // The height is fixed whatever the main form's size.
            int MESSAGEVIEWER_HEIGHT = 130;

            // potential empty dock areas
            int MESSAGEVIEWER_POSITION_X = a_MainForm.Width - 200 - MESSAGEVIEWER_WIDTH;
            // Leaves 200 pixels to the right. For example, a 1200 wide form with a 600 wide viewer
            // gives X = 400; narrow forms clamp to 10.
            if (MESSAGEVIEWER_POSITION_X < 10) MESSAGEVIEWER_POSITION_X = 10;
            // Leaves 36 pixels below. For example, a 700 high form gives 700 - 36 - 130 = 534.
            int MESSAGEVIEWER_POSITION_Y = a_MainForm.Height - 36 - MESSAGEVIEWER_HEIGHT;
            if (MESSAGEVIEWER_POSITION_Y < 10) MESSAGEVIEWER_POSITION_Y = 10;

            // create a new
            Rectangle ControlRectangle = new Rectangle(
                    MESSAGEVIEWER_POSITION_X,
                    MESSAGEVIEWER_POSITION_Y,
                    MESSAGEVIEWER_WIDTH,
                    MESSAGEVIEWER_HEIGHT);

            // default visibility
            m_VisibleStatus = false; // default

            // create 
            m_ControlHoldingForm = new ControlHoldingForm();
            // This may be the first access to Instance, which constructs the control here.
            m_ControlHoldingForm.IntroduceControl(MessageViewer.Instance, "Message Viewer", "MessageViewer", ControlRectangle, m_VisibleStatus);

            // references to status bar info
            m_MenuBarItem = a_MenuBarItem;
            m_StatusBar = a_StatusBar;

            // Must run after the control is introduced so the menu check reflects the form's
            // actual initial visibility.
            m_MenuBarItem.Checked = m_ControlHoldingForm.Visible;

            // Owning the holding form keeps it above the main form and minimizes it with it.
            m_ControlHoldingForm.Owner = a_MainForm;
        }
        #endregion

        #endregion

        #region Instance Member(s)/Methods

        #region Constants/Fields/Members

        // delegate signatures
        private delegate void EventHandlerSignature(object sender, EventArgs e);
        /// <summary>
        /// These match the signatures of the handler and the caption setter, so each can pass
        /// itself to Control.Invoke and re-run on the UI thread.
        /// </summary>
        private delegate void SetStatusBarMessageSignature(String a_StatusBarMessage);

        // book keeping
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraGrid.GridControl m_MessageViewerGridControl;

        private DevExpress.XtraGrid.Views.Grid.GridView m_MessageViewerGridView;
        /// <summary>
        /// These columns bind by field name to LogEntryTypeString, Time, Message and Description of
        /// the log entries. Those property names must stay in step with the FieldName values.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn m_GridColumn_LogEntryType;
        private DevExpress.XtraGrid.Columns.GridColumn m_GridColumn_LogDateTime;
        private DevExpress.XtraGrid.Columns.GridColumn m_GridColumn_Message;
        private DevExpress.XtraGrid.Columns.GridColumn m_GridColumn_Description;

        /// <summary>
        /// Shared by the Message and Description columns so long text is shown as multi-line memo
        /// cells.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit m_RepositoryItem_MemoEdit;
        /// <summary>
        /// Maps each LogEntryTypeString value to an image index in m_ImageList. "None" maps to -1,
        /// which shows no image.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox m_RepositoryItemImageComboBox;
        private System.Windows.Forms.ImageList m_ImageList;
        /// <summary>
        /// Its interval is 60000 ms. It is enabled by the log handler and disabled again by its own
        /// tick.
        /// </summary>
        private System.Windows.Forms.Timer m_Timer;

        #endregion

        #region Constructor(s)

        /// <summary>
        /// InitializeComponent must run first, because Initialize uses the grid and view it
        /// creates.
        /// </summary>
        public MessageViewer()
        {
            // for XtraUserControl
            this.InitializeComponent();

            // initialize
            this.Initialize();
        }

        #endregion

        #region Method(s)

        // Initialize
        private void Initialize()
        {
            // The grid is bound to the shared log list itself. New entries appear only after
            // RefreshDataSource runs in the change handler.
            this.m_MessageViewerGridControl.DataSource = LibCore.Log.LogList;
            this.m_MessageViewerGridView.TopRowIndex = 0;

            // subscribe for log list changed event
            LibCore.Log.SubscribeForLogListChangedEvent(new EventHandler(this.OnLogListChangedEvent));
        }

        // OnLogListChangedEvent
        private void OnLogListChangedEvent(object sender, EventArgs e)
        {
            // Log events may arrive on any thread; the grid and status bar must be touched only on
            // the thread that created this control.
            if (InvokeRequired)
            {
                EventHandlerSignature method = new EventHandlerSignature(OnLogListChangedEvent);
                // Invoke blocks the logging thread until the UI thread has finished the refresh
                // and caption update.
                Invoke(method, new object[] { sender, e });
                return;
            }

            // Locks on the shared log list so the grid does not re-read it while a writer that
            // locks the same object is adding entries.
            lock (this.m_MessageViewerGridControl.DataSource)
            {
                // refresh data
                this.m_MessageViewerGridControl.RefreshDataSource();
            }

            // The view sorts by time descending, so row zero is the newest entry; scrolling there
            // keeps it in view after each refresh.
            this.m_MessageViewerGridView.TopRowIndex = 0;

            // Without a status bar there is no caption to set or clear, so the timer is not
            // started either.
            if (m_StatusBar != null)
            {
                // update status bar
                try
                {
                    // The list is in insertion order, so the last element is the newest entry; an
                    // empty list or failing Message getter is swallowed and leaves the caption
                    // unchanged.
                    SetStatusBarMessage(LibCore.Log.LogList[LibCore.Log.LogList.Count - 1].Message);
                }
                catch
                {
                }
                // Re-enabling a running timer restarts nothing here, so the caption is cleared
                // sixty seconds after the timer was first started, not after the latest message.
                m_Timer.Enabled = true;
            }
        }

        private void m_Timer_Tick(object sender, EventArgs e)
        {
            // Fires on the UI thread; clears the caption and stops the timer so it runs once per
            // burst of messages.
            SetStatusBarMessage(String.Empty);
            m_Timer.Enabled = false;
        }

        // SetStatusBarMessage
        private void SetStatusBarMessage(String a_StatusBarMessage)
        {
            // Checked before marshalling, so no cross-thread call is made when no status bar was
            // supplied.
            if (m_StatusBar == null) return;

            // Calls from the handler and the timer tick already run on the UI thread. This check
            // lets any other thread call it as well.
            if (InvokeRequired)
            {
                SetStatusBarMessageSignature method = new SetStatusBarMessageSignature(SetStatusBarMessage);
                Invoke(method, new object[] { a_StatusBarMessage });
                return;
            }

            m_StatusBar.Caption = a_StatusBarMessage;
        }

        #endregion

        #region Event(s)

        private void OnVisibleChanged(object sender, EventArgs e)
        {
            // Keeps the menu check item in step however the viewer is shown or hidden, including
            // closing the holding form.
            m_VisibleStatus = this.Visible;
            if (m_MenuBarItem != null)
            {
                // Skipped before setup, when no menu item exists yet.
                m_MenuBarItem.Checked = m_VisibleStatus;
            }
        }

        #endregion

        #region for XtraUserControl

        /// <summary>
        /// Disposing the container also disposes the image list and timer, which were created with
        /// it in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid: a non-editable view sorted by Time descending, an image column for
        /// entry type, a formatted Time column and memo columns for the texts. It also creates the
        /// timer and hooks VisibleChanged. The BeginInit and EndInit pairs hold back grid
        /// initialisation until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageViewer));
            this.m_MessageViewerGridControl = new DevExpress.XtraGrid.GridControl();
            this.m_MessageViewerGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_GridColumn_LogEntryType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_RepositoryItemImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_GridColumn_LogDateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_GridColumn_Message = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_RepositoryItem_MemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.m_GridColumn_Description = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_MessageViewerGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_MessageViewerGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RepositoryItemImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RepositoryItem_MemoEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // m_MessageViewerGridControl
            // 
            this.m_MessageViewerGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_MessageViewerGridControl.EmbeddedNavigator
            // 
            this.m_MessageViewerGridControl.EmbeddedNavigator.Name = "";
            this.m_MessageViewerGridControl.Location = new System.Drawing.Point(6, 6);
            this.m_MessageViewerGridControl.MainView = this.m_MessageViewerGridView;
            this.m_MessageViewerGridControl.Name = "m_MessageViewerGridControl";
            this.m_MessageViewerGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_RepositoryItem_MemoEdit,
            this.m_RepositoryItemImageComboBox});
            this.m_MessageViewerGridControl.Size = new System.Drawing.Size(641, 109);
            this.m_MessageViewerGridControl.TabIndex = 0;
            this.m_MessageViewerGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_MessageViewerGridView});
            // 
            // m_MessageViewerGridView
            // 
            this.m_MessageViewerGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(250)))), ((int)(((byte)(249)))));
            this.m_MessageViewerGridView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.m_MessageViewerGridView.Appearance.EvenRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.m_MessageViewerGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.m_MessageViewerGridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.Lavender;
            this.m_MessageViewerGridView.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.White;
            this.m_MessageViewerGridView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.m_MessageViewerGridView.Appearance.FocusedRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.m_MessageViewerGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.m_MessageViewerGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.m_MessageViewerGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.Lavender;
            this.m_MessageViewerGridView.Appearance.HideSelectionRow.BackColor2 = System.Drawing.Color.White;
            this.m_MessageViewerGridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.m_MessageViewerGridView.Appearance.HideSelectionRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.m_MessageViewerGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.m_MessageViewerGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.m_MessageViewerGridView.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.m_MessageViewerGridView.Appearance.OddRow.Options.UseBackColor = true;
            this.m_MessageViewerGridView.Appearance.Row.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.m_MessageViewerGridView.Appearance.Row.Options.UseForeColor = true;
            this.m_MessageViewerGridView.Appearance.SelectedRow.BackColor = System.Drawing.Color.Lavender;
            this.m_MessageViewerGridView.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.White;
            this.m_MessageViewerGridView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.m_MessageViewerGridView.Appearance.SelectedRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.m_MessageViewerGridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.m_MessageViewerGridView.Appearance.SelectedRow.Options.UseForeColor = true;
            this.m_MessageViewerGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_GridColumn_LogEntryType,
            this.m_GridColumn_LogDateTime,
            this.m_GridColumn_Message,
            this.m_GridColumn_Description});
            this.m_MessageViewerGridView.GridControl = this.m_MessageViewerGridControl;
            this.m_MessageViewerGridView.Name = "m_MessageViewerGridView";
            this.m_MessageViewerGridView.OptionsBehavior.Editable = false;
            this.m_MessageViewerGridView.OptionsCustomization.AllowColumnMoving = false;
            this.m_MessageViewerGridView.OptionsNavigation.EnterMoveNextColumn = true;
            this.m_MessageViewerGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_MessageViewerGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.m_MessageViewerGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.m_MessageViewerGridView.OptionsView.EnableAppearanceOddRow = true;
            this.m_MessageViewerGridView.OptionsView.ShowGroupPanel = false;
            this.m_MessageViewerGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.m_GridColumn_LogDateTime, DevExpress.Data.ColumnSortOrder.Descending)});
            // 
            // m_GridColumn_LogEntryType
            // 
            this.m_GridColumn_LogEntryType.Caption = "LogEntryTypeString";
            this.m_GridColumn_LogEntryType.ColumnEdit = this.m_RepositoryItemImageComboBox;
            this.m_GridColumn_LogEntryType.FieldName = "LogEntryTypeString";
            this.m_GridColumn_LogEntryType.Name = "m_GridColumn_LogEntryType";
            this.m_GridColumn_LogEntryType.OptionsColumn.FixedWidth = true;
            this.m_GridColumn_LogEntryType.OptionsColumn.ReadOnly = true;
            this.m_GridColumn_LogEntryType.Visible = true;
            this.m_GridColumn_LogEntryType.VisibleIndex = 0;
            this.m_GridColumn_LogEntryType.Width = 20;
            // 
            // m_RepositoryItemImageComboBox
            // 
            this.m_RepositoryItemImageComboBox.AutoHeight = false;
            this.m_RepositoryItemImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_RepositoryItemImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("None", "None", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Info", "Info", 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("DebugInfo", "DebugInfo", 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Warning", "Warning", 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Error", "Error", 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Exception", "Exception", 4)});
            this.m_RepositoryItemImageComboBox.Name = "m_RepositoryItemImageComboBox";
            this.m_RepositoryItemImageComboBox.SmallImages = this.m_ImageList;
            // 
            // m_ImageList
            // 
            this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
            this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ImageList.Images.SetKeyName(0, "Info16x16.png");
            this.m_ImageList.Images.SetKeyName(1, "DebugDot16x16.png");
            this.m_ImageList.Images.SetKeyName(2, "Warning16x16.png");
            this.m_ImageList.Images.SetKeyName(3, "Error16x16.png");
            this.m_ImageList.Images.SetKeyName(4, "Exception16x16.png");
            // 
            // m_GridColumn_LogDateTime
            // 
            this.m_GridColumn_LogDateTime.Caption = "Time";
            this.m_GridColumn_LogDateTime.DisplayFormat.FormatString = "HH:mm:ss dd/MM/yy";
            this.m_GridColumn_LogDateTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.m_GridColumn_LogDateTime.FieldName = "Time";
            this.m_GridColumn_LogDateTime.Name = "m_GridColumn_LogDateTime";
            this.m_GridColumn_LogDateTime.OptionsColumn.FixedWidth = true;
            this.m_GridColumn_LogDateTime.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.m_GridColumn_LogDateTime.Visible = true;
            this.m_GridColumn_LogDateTime.VisibleIndex = 1;
            this.m_GridColumn_LogDateTime.Width = 120;
            // 
            // m_GridColumn_Message
            // 
            this.m_GridColumn_Message.Caption = "Message";
            this.m_GridColumn_Message.ColumnEdit = this.m_RepositoryItem_MemoEdit;
            this.m_GridColumn_Message.FieldName = "Message";
            this.m_GridColumn_Message.Name = "m_GridColumn_Message";
            this.m_GridColumn_Message.Visible = true;
            this.m_GridColumn_Message.VisibleIndex = 2;
            this.m_GridColumn_Message.Width = 238;
            // 
            // m_RepositoryItem_MemoEdit
            // 
            this.m_RepositoryItem_MemoEdit.Name = "m_RepositoryItem_MemoEdit";
            // 
            // m_GridColumn_Description
            // 
            this.m_GridColumn_Description.Caption = "Description";
            this.m_GridColumn_Description.ColumnEdit = this.m_RepositoryItem_MemoEdit;
            this.m_GridColumn_Description.FieldName = "Description";
            this.m_GridColumn_Description.Name = "m_GridColumn_Description";
            this.m_GridColumn_Description.Visible = true;
            this.m_GridColumn_Description.VisibleIndex = 3;
            this.m_GridColumn_Description.Width = 242;
            // 
            // m_Timer
            // 
            this.m_Timer.Interval = 60000;
            this.m_Timer.Tick += new System.EventHandler(this.m_Timer_Tick);
            // 
            // MessageViewer
            // 
            this.Controls.Add(this.m_MessageViewerGridControl);
            this.Name = "MessageViewer";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.Size = new System.Drawing.Size(653, 121);
            this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.m_MessageViewerGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_MessageViewerGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RepositoryItemImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RepositoryItem_MemoEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
