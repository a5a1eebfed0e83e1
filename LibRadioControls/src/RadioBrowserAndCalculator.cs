/*
 * Hosts a radio grid above a button bar and turns the grid's selected radios into background
 * propagation tasks for the current macro propagation study. Clicking Calculate syncs grid edits
 * and the selection into the study, queues one task group of matrix and contour tasks, and hands
 * it to the shared task manager. Progress, completion and cancel callbacks return from worker
 * threads, switch to the UI thread, then update per-row progress, the bottom bar and the button
 * state. On completion the control advances its wizard. The grid's Progress column is drawn as
 * counts of filled matrices and valid contours, and a composite field-strength map can be opened
 * in a document panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Blending;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraNavBar;

using LibCore;
using LibControls;
using LibGeotools;
using LibPointCollections.Geo;
using LibRadioEngineering;
using LibRadioEngineering.Interfaces;
using LibMapPoint;
using LibPropagation;
using LibPluginInterfaces.Layer;
using LibControls.Maps;


namespace LibRadioControls
{
#region RadioBrowserAndCalculator Class
    /// <summary>
    /// Summary description for RadioBrowserAndCalculator.
    /// </summary>
    public class RadioBrowserAndCalculator : DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary>
		/// Owns the ImageList, which is built with this container, so disposing it releases the
		/// button images.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private PanelControl m_ButtonPanel;
        private SimpleButton m_CalculateButton;
        private PanelControl m_RadioBrowserPanel;
        private ImageList m_ImageList;

        private PanelControl m_CancelCalculationsPanel;
        private DevExpress.XtraEditors.ProgressBarControl m_ProgressBar;
        private SimpleButton m_CancelCalculationButton;

        /// <summary>
        /// Must be set before Calculate, the map action or GetDataFromStudy run, because those read
        /// it without a null check.
        /// </summary>
        private MacroPropagationStudy m_MacroPropagationStudy = null;
        private RadioBrowser m_RadioBrowser;
        /// <summary>
        /// Holds the name of the latest task group so Cancel targets that group; each Calculate
        /// click replaces it.
        /// </summary>
        private string m_TaskGroupUniqueName = null;
        private bool m_ButtonShowState;
        private MapControl2D m_MapControl2D = null;

        private static Image m_FSTalkOutMatrixImage = null;


        /// <summary>
        /// Static and shared by every instance, so Dispose does not release it.
        /// </summary>
        private static Font m_CalculatedObjectFont = new Font("Tahoma", 7.25f, FontStyle.Bold);
        private static StringFormat m_CalculatedObjectStringFormat = null;


        /// <summary>
        /// Only the designer container is disposed here; the static font and string format outlive
        /// any one control.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if(disposing)
				if(components != null)
					components.Dispose();
			base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Image index 0 is the Calculate icon and index 1 the Cancel icon; the cancel panel starts
        /// hidden and is shown only while a group runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RadioBrowserAndCalculator));
            this.m_ButtonPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_CancelCalculationsPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_ProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.m_CancelCalculationButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_CalculateButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_RadioBrowserPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_ButtonPanel)).BeginInit();
            this.m_ButtonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_CancelCalculationsPanel)).BeginInit();
            this.m_CancelCalculationsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ProgressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RadioBrowserPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ButtonPanel
            // 
            this.m_ButtonPanel.Controls.Add(this.m_CancelCalculationsPanel);
            this.m_ButtonPanel.Controls.Add(this.m_CalculateButton);
            this.m_ButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_ButtonPanel.Location = new System.Drawing.Point(0, 416);
            this.m_ButtonPanel.Name = "m_ButtonPanel";
            this.m_ButtonPanel.Size = new System.Drawing.Size(740, 53);
            this.m_ButtonPanel.TabIndex = 0;
            // 
            // m_CancelCalculationsPanel
            // 
            this.m_CancelCalculationsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_CancelCalculationsPanel.Controls.Add(this.m_ProgressBar);
            this.m_CancelCalculationsPanel.Controls.Add(this.m_CancelCalculationButton);
            this.m_CancelCalculationsPanel.Location = new System.Drawing.Point(5, 6);
            this.m_CancelCalculationsPanel.Name = "m_CancelCalculationsPanel";
            this.m_CancelCalculationsPanel.Padding = new System.Windows.Forms.Padding(4);
            this.m_CancelCalculationsPanel.Size = new System.Drawing.Size(363, 40);
            this.m_CancelCalculationsPanel.TabIndex = 1;
            this.m_CancelCalculationsPanel.Visible = false;
            // 
            // m_ProgressBar
            // 
            this.m_ProgressBar.Location = new System.Drawing.Point(166, 9);
            this.m_ProgressBar.Name = "m_ProgressBar";
            this.m_ProgressBar.Size = new System.Drawing.Size(190, 23);
            this.m_ProgressBar.TabIndex = 2;
            // 
            // m_CancelCalculationButton
            // 
            this.m_CancelCalculationButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_CancelCalculationButton.Appearance.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_CancelCalculationButton.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.m_CancelCalculationButton.Appearance.Options.UseFont = true;
            this.m_CancelCalculationButton.Appearance.Options.UseForeColor = true;
            this.m_CancelCalculationButton.ImageIndex = 1;
            this.m_CancelCalculationButton.ImageList = this.m_ImageList;
            this.m_CancelCalculationButton.Location = new System.Drawing.Point(6, 4);
            this.m_CancelCalculationButton.Name = "m_CancelCalculationButton";
            this.m_CancelCalculationButton.Size = new System.Drawing.Size(154, 32);
            this.m_CancelCalculationButton.TabIndex = 1;
            this.m_CancelCalculationButton.Text = "Cancel Calculations";
            this.m_CancelCalculationButton.Click += new System.EventHandler(this.OnCancelCalculationButtonClick);
            // 
            // m_ImageList
            // 
            this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
            this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ImageList.Images.SetKeyName(0, "");
            this.m_ImageList.Images.SetKeyName(1, "Cancel16x16.png");
            // 
            // m_CalculateButton
            // 
            this.m_CalculateButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_CalculateButton.Appearance.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_CalculateButton.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.m_CalculateButton.Appearance.Options.UseFont = true;
            this.m_CalculateButton.Appearance.Options.UseForeColor = true;
            this.m_CalculateButton.ImageAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.m_CalculateButton.ImageIndex = 0;
            this.m_CalculateButton.ImageList = this.m_ImageList;
            this.m_CalculateButton.Location = new System.Drawing.Point(628, 11);
            this.m_CalculateButton.Name = "m_CalculateButton";
            this.m_CalculateButton.Size = new System.Drawing.Size(95, 32);
            this.m_CalculateButton.TabIndex = 0;
            this.m_CalculateButton.Text = "Calculate";
            this.m_CalculateButton.Click += new System.EventHandler(this.m_CalculateButton_Click);
            // 
            // m_RadioBrowserPanel
            // 
            this.m_RadioBrowserPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_RadioBrowserPanel.Location = new System.Drawing.Point(0, 0);
            this.m_RadioBrowserPanel.Name = "m_RadioBrowserPanel";
            this.m_RadioBrowserPanel.Size = new System.Drawing.Size(740, 416);
            this.m_RadioBrowserPanel.TabIndex = 1;
            // 
            // RadioBrowserAndCalculator
            // 
            this.Controls.Add(this.m_RadioBrowserPanel);
            this.Controls.Add(this.m_ButtonPanel);
            this.Name = "RadioBrowserAndCalculator";
            this.Size = new System.Drawing.Size(740, 469);
            ((System.ComponentModel.ISupportInitialize)(this.m_ButtonPanel)).EndInit();
            this.m_ButtonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_CancelCalculationsPanel)).EndInit();
            this.m_CancelCalculationsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ProgressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RadioBrowserPanel)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Construction
        public RadioBrowserAndCalculator()
		{
			// Must run before Initialize, which places the radio browser inside
			// m_RadioBrowserPanel created here.
			InitializeComponent();
            Initialize();
        }
        #endregion

        #region Public interface

        /// <summary>
        /// The setter only swaps the reference; it does not host the new browser in the panel or
        /// attach the cell-draw handler.
        /// </summary>
        public RadioBrowser RadioBrowser
        {
            get { return m_RadioBrowser; }
            set { m_RadioBrowser = value; }
        }


        public MacroPropagationStudy MacroPropagationStudy
        {
            get { return m_MacroPropagationStudy; }
            set
            {
                // When both the browser and the study exist, the browser's default query band
                // follows the study's default band.
                m_MacroPropagationStudy = value;

                if ((m_RadioBrowser != null) && (m_MacroPropagationStudy != null))
                    m_RadioBrowser.DefaultQueryBand = m_MacroPropagationStudy.PropagationStudyDefaults.Band.BandType;
            }
        }

        #endregion

        #region Private methodss

        private void Initialize()
        {
            // The browser is created with the propagation grid view, and this control adds it to
            // its own panel.
            m_RadioBrowser = new RadioBrowser( RadioBrowserViewType.Grid_Propagation, true, true, true, false );
            m_RadioBrowser.SuspendLayout();

            m_RadioBrowser.Location = new System.Drawing.Point(0, 0);
            m_RadioBrowser.Name = "m_RadioBrowser";
            m_RadioBrowser.Size = new System.Drawing.Size(215, 422);
            m_RadioBrowser.TabIndex = 0;
            m_RadioBrowser.ShowProgress = true;

            m_RadioBrowser.Dock = DockStyle.Fill;

            // Hooks the Progress column drawing to OnCustomDrawCell on the view that is active at
            // creation time.
            m_RadioBrowser.ActiveGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(OnCustomDrawCell);

            m_RadioBrowserPanel.Controls.Add(m_RadioBrowser);
            m_RadioBrowser.ResumeLayout(false);
        }


        /// <summary>
        /// Loads the analyzed study's radios and extra data into the grid; the study must already
        /// be set.
        /// </summary>
        public void GetDataFromStudy()
        {
            m_RadioBrowser.IntroduceExternalData(m_MacroPropagationStudy.PropagationStudy_Analyzed.RadioList,
                m_MacroPropagationStudy.PropagationStudy_Analyzed.HeteroDataCollection);
        }


        /// <summary>
        /// One switch for the busy state: Calculate is disabled exactly while the cancel panel and
        /// browser progress are shown.
        /// </summary>
        private void ShowHideCalculationProgress(bool a_Show)
        {
            m_CalculateButton.Enabled = ! a_Show;
            m_CancelCalculationsPanel.Visible = a_Show;
            m_RadioBrowser.InProgress = a_Show;
        }


        /// <summary>
        /// Order matters: grid edits are synced into the object array before reading the selection,
        /// and the study is re-synced before any task captures a radio.
        /// </summary>
        private void m_CalculateButton_Click(object sender, System.EventArgs e)
        {
            // Clear progress tracking
            m_RadioBrowser.ClearProgressToAll();
            // Resets the group-level bar to 0 before a new run starts reporting.
            m_ProgressBar.EditValue = 0;

            // Synchronyze grid data to custom object array
            m_RadioBrowser.ExtendedRowData.Synchronyze<IRadio>(m_RadioBrowser.ObjectArray);

            // Obtain set of selected Radios that are current
            List<IRadio> l_SelectedRadios = m_RadioBrowser.GetPermanentlySelectedRadios();

            // With nothing selected the method returns before the progress panel is shown, so the
            // Calculate button never gets stuck disabled.
            if ((l_SelectedRadios == null) || (l_SelectedRadios.Count == 0))
                return;

            // From here the busy state stays on until the completed or cancelled callback turns it
            // off.
            ShowHideCalculationProgress(true);

            // The study receives the synced object array and the selection before any task binds
            // to a radio.
            m_MacroPropagationStudy.PropagationStudy_Analyzed.SynchronizeAndIntroduceNewSelectedRadios(m_RadioBrowser.ObjectArray,
                l_SelectedRadios);

            UserLoginData.Apply(true, false);

            // Create task executor
            m_TaskGroupUniqueName = TaskManager.Instance.GetUniqueTaskGroupName("Propagation Calculations");

            // These locals are reused for every radio in the loop.
            SingleRadioPropagation l_SingleRadioPropagation;
            PropagationMatrix l_SingleMatrix;
            PropagationMatrixDescriptor l_PropagationMatrixDescriptor;
            IPropagationAreaExtent l_PropagationAreaExtent;

            // Matrix and contour counters are separate; radio A with a matrix and a talk-back
            // matrix uses suffixes 0 and 1, and radio B's matrix then gets 2, while the first
            // contour task still gets 0.
            int l_TaskNumberMatrix = 0;
            int l_TaskNumberContour = 0;

            // Create tasks
            foreach (IRadio l_Radio in l_SelectedRadios)
            {
                // Radios with no analyzed propagation entry are skipped silently.
                l_SingleRadioPropagation = m_MacroPropagationStudy.GetSingleRadioPropagation_Analyzed(l_Radio);

                if (l_SingleRadioPropagation == null)
                    continue;

                if (m_MacroPropagationStudy.IsStudyWithMatrices)
                {
                    // A missing antenna height gets a default before the matrix tasks run: 30 for
                    // band indexes 1, 2 and 4, otherwise 2.
                    if (l_Radio.AntennaHeightAGL.IsNaN())
                    {
                        // The default is written into the radio object itself, so band index 4
                        // becomes 30.0 and band index 3 becomes 2.0; heights that are already set
                        // are kept.
                        if ((l_Radio.Band.BandIndex == 1) || (l_Radio.Band.BandIndex == 2) || (l_Radio.Band.BandIndex == 4))
                            l_Radio.AntennaHeightAGL = 30.0;
                        else
                            l_Radio.AntennaHeightAGL = 2.0;
                    }

                    if (l_SingleRadioPropagation.PropagationMatricesCollection != null)
                    {
                        // Only the first matrix in the collection is queued here; the talk-back
                        // matrix is handled separately below.
                        l_SingleMatrix = l_SingleRadioPropagation.PropagationMatricesCollection.GetFirtsObject();

                        // Check matrix descriptor - should have been created during the dialog close event
                        if (l_SingleMatrix != null)
                        {
                            // The descriptor's Radio is set before the extent is initialized from
                            // the descriptor, so the extent sees the current radio.
                            l_PropagationMatrixDescriptor = l_SingleMatrix.PropagationMatrixDescriptor;

                            if (l_PropagationMatrixDescriptor == null)
                            {
                                LibCore.Log.Error("Missing Propagation Matrix Descriptor for " + l_Radio.Name);
                                // A matrix without a descriptor is logged and the whole radio is
                                // skipped, including its contour task, because continue leaves the
                                // radio loop.
                                continue;
                            }

                            // Added Raggeded fix on 5.17.2012
                            l_PropagationMatrixDescriptor.Radio = l_Radio;

                            // Create matrix descriptor and its extents
                            l_PropagationAreaExtent = l_PropagationMatrixDescriptor.AreaExtent;
                            l_PropagationAreaExtent.Initialize(l_PropagationMatrixDescriptor);

                            // The delegate is bound to this matrix instance, so the task runs that
                            // matrix's CalculateMatrix.
                            TaskItemDelegate l_TaskDelegate_Matrix = new TaskItemDelegate(l_SingleMatrix.CalculateMatrix);
                            // The running matrix counter is appended to the task name so names
                            // stay distinct within the group; the contour counter does the same
                            // for contour tasks.
                            TaskItem l_TaskItem_Matrix = new TaskItem(m_TaskGroupUniqueName, l_SingleMatrix.TaskName + l_TaskNumberMatrix.ToString(),
                                l_SingleMatrix.TaskDescription, 0, WorkItemPriority.Normal, true, l_TaskDelegate_Matrix, this, null);

                            // Make a link to Radio object
                            l_TaskItem_Matrix.Tag = l_Radio;
                            // Per-task progress goes to the grid row of the radio stored in Tag.
                            l_TaskItem_Matrix.TaskProgressEvent += OnTaskProgressEvent;

                            // Adding a task does not start it; nothing runs until ExecuteGroup
                            // below.
                            TaskManager.Instance.AddTaskItem(l_TaskItem_Matrix);
                            l_TaskNumberMatrix++;
                        }

                        //Added On 10.27.2012
                        TalkBackMatrix l_TalkBackMatrix = l_SingleRadioPropagation.GetFSMatrix_TalkBack();
                        
                        // A talk-back matrix is only queued when present and enabled, and it
                        // shares the matrix counter with the first matrix.
                        if ((l_TalkBackMatrix != null) && l_TalkBackMatrix.Enabled)
                        {
                            // Reuses the descriptor variable, now for the talk-back matrix.
                            l_PropagationMatrixDescriptor = l_TalkBackMatrix.PropagationMatrixDescriptor;

                            if (l_PropagationMatrixDescriptor == null)
                            {
                                LibCore.Log.Error("Missing Propagation Matrix Descriptor for " + l_Radio.Name);
                                // This also leaves the radio loop, so no contour task is queued
                                // for the radio, while a first-matrix task already added for it
                                // stays in the group.
                                continue;
                            }

                            // Added Raggeded fix on 5.17.2012
                            l_PropagationMatrixDescriptor.Radio = l_Radio;

                            // Create matrix descriptor and its extents
                            l_PropagationAreaExtent = l_PropagationMatrixDescriptor.AreaExtent;
                            l_PropagationAreaExtent.Initialize(l_PropagationMatrixDescriptor);

                            TaskItemDelegate l_TaskDelegate_Matrix = new TaskItemDelegate(l_TalkBackMatrix.CalculateMatrix);
                            TaskItem l_TaskItem_Matrix = new TaskItem(m_TaskGroupUniqueName, l_TalkBackMatrix.TaskName + l_TaskNumberMatrix.ToString(),
                                l_TalkBackMatrix.TaskDescription, 0, WorkItemPriority.Normal, true, l_TaskDelegate_Matrix, this, null);

                            // Make a link to Radio object
                            l_TaskItem_Matrix.Tag = l_Radio;
                            l_TaskItem_Matrix.TaskProgressEvent += OnTaskProgressEvent;

                            TaskManager.Instance.AddTaskItem(l_TaskItem_Matrix);
                            l_TaskNumberMatrix++;
                        }


                    }
                }

                // Checked separately from matrices, so one radio can get matrix tasks and a
                // contour task.
                if (m_MacroPropagationStudy.IsStudyWithContours)
                {
                    // A radio named R1 with counter 0 gets the task name "Contour calculations for
                    // R10"; the description keeps the name without the counter.
                    string l_TaskName = "Contour calculations for " + l_Radio.Name;

                    TaskItemDelegate l_TaskDelegate_Contour = new TaskItemDelegate(l_SingleRadioPropagation.CalculateContours);
                    TaskItem l_TaskItem_Contour = new TaskItem(m_TaskGroupUniqueName, l_TaskName + l_TaskNumberContour.ToString(),
                        l_TaskName, 0, WorkItemPriority.Normal, true, l_TaskDelegate_Contour, this, null);

                    // Make a link to Radio object
                    l_TaskItem_Contour.Tag = l_Radio;
                    l_TaskItem_Contour.TaskProgressEvent += OnTaskProgressEvent;

                    TaskManager.Instance.AddTaskItem(l_TaskItem_Contour);
                    l_TaskNumberContour++;
                }
            }

            // The group starts only after every task is added; all three callbacks may arrive on a
            // worker thread and marshal themselves to the UI thread.
            TaskGroupEventHandler l_TaskGroupCompleteEvent = OnTaskGroupCompletedEvent;
            // The same three handlers are passed for every run; each one checks InvokeRequired
            // itself.
            TaskGroupEventHandler l_TaskGroupProgressEvent = OnTaskGroupProgressEvent;
            TaskGroupEventHandler l_TaskGroupCanceledEvent = OnTaskGroupCancelledEvent;

            // Executes task group asinchronyusly
            TaskManager.Instance.ExecuteGroup( m_TaskGroupUniqueName, l_TaskGroupCompleteEvent,
                l_TaskGroupProgressEvent, l_TaskGroupCanceledEvent);
        }


        /// <summary>
        /// A null group is ignored, so no UI state changes for it.
        /// </summary>
        private void OnTaskGroupCancelledEvent(TaskGroup sender, EventArgs a_Args)
        {
            if (sender == null)
                return;

            // Task callbacks come from worker threads; the handler re-enters itself through Invoke
            // so the controls are only touched on the UI thread.
            if (InvokeRequired == true)
            {
                TaskGroupEventHandler l_TaskGroupEventHandler = new TaskGroupEventHandler(this.OnTaskGroupCancelledEvent);
                Invoke(l_TaskGroupEventHandler, new object[] { sender, a_Args });
                return;
            }

            // Clears the busy state first, then stops the browser's progress timer and wipes
            // per-row progress.
            ShowHideCalculationProgress(false);
            m_RadioBrowser.StopProgressTimer();
            m_RadioBrowser.ClearProgressToAll();
        }

        /// <summary>
        /// Completion writes the timer log at debug level before leaving the page.
        /// </summary>
        private void OnTaskGroupCompletedEvent(TaskGroup sender, EventArgs a_Args)
        {
            if (sender == null)
                return;

            // Errors while marshaling, for example after the control is disposed, are swallowed so
            // the worker thread does not fail on completion.
            if (InvokeRequired == true)
            {
                try
                {
                    TaskGroupEventHandler l_TaskGroupEventHandler = new TaskGroupEventHandler(this.OnTaskGroupCompletedEvent);
                    Invoke(l_TaskGroupEventHandler, new object[] { sender, a_Args });
                }
                catch (Exception)
                {
                }
                return;
            }

            // Debug marker line before the collected timing report.
            LibCore.Log.Debug("^^^^^^^^^^^^^^^ TimerLog ^^^^^");
            LibCore.Log.Debug(TimerLog.Instance.ToString());

            try
            {
                // Advancing the page comes first; if it throws, the progress panel stays visible,
                // because both calls share one try block.
                ShowNextPage();
                ShowHideCalculationProgress(false);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Runs for each group progress report and only sets the bottom bar.
        /// </summary>
        private void OnTaskGroupProgressEvent(TaskGroup sender, EventArgs a_Args)
        {
            if (sender == null)
                return;

            if (InvokeRequired == true)
            {
                TaskGroupEventHandler l_TaskGroupEventHandler = new TaskGroupEventHandler(this.OnTaskGroupProgressEvent);
                Invoke(l_TaskGroupEventHandler, new object[] { sender, a_Args });
                return;
            }

            // Group-level percentage feeds the bottom bar; per-radio percentages go to the grid
            // through OnTaskProgressEvent.
            m_ProgressBar.EditValue = sender.ProgressPercent;
        }

        /// <summary>
        /// Per-task progress handler, subscribed on every matrix and contour task.
        /// </summary>
        private void OnTaskProgressEvent(TaskItem a_TaskItemSender, EventArgs a_EventArgs)
        {
            if (a_TaskItemSender == null)
                return;

            if (InvokeRequired == true)
            {
                TaskItemEventHandler l_TaskItemEventHandler = new TaskItemEventHandler(this.OnTaskProgressEvent);
                Invoke(l_TaskItemEventHandler, new object[] { a_TaskItemSender, a_EventArgs });
                return;
            }

            // Tag was set to the radio when the task was created; any other tag is ignored.
            IRadio l_Radio = a_TaskItemSender.Tag as IRadio;

            if (l_Radio == null)
                return;

            // A fractional percentage loses its fraction in the cast, so 99.7 would show as 99.
            m_RadioBrowser.SetRadioObjectProgress(l_Radio, (int)a_TaskItemSender.ProgressPercent);
        }


        /// <summary>
        /// Field-strength scale in dBu, from 0 white through gray, blue, cyan, green and yellow to
        /// 70 red, with white again at the 128 top.
        /// </summary>
        private ColorTable GetFSColorTable()
        {
            // Levels are added in ascending order of value.
            ColorTable l_ColorTable = new ColorTable();
            l_ColorTable.Unit = "dBu";
            l_ColorTable.AddLevel(new ColorLevel(0.0f, Color.FromArgb(255, 255, 255), true));
            l_ColorTable.AddLevel(new ColorLevel(10.0f, Color.FromArgb(128, 128, 128), true));
            l_ColorTable.AddLevel(new ColorLevel(30.0f, Color.FromArgb(0, 0, 255), true));
            l_ColorTable.AddLevel(new ColorLevel(40.0f, Color.FromArgb(0, 255, 255), true));
            l_ColorTable.AddLevel(new ColorLevel(50.0f, Color.FromArgb(0, 255, 0), true));
            l_ColorTable.AddLevel(new ColorLevel(60.0f, Color.FromArgb(255, 255, 0), true));
            l_ColorTable.AddLevel(new ColorLevel(70.0f, Color.FromArgb(255, 0, 0), true));
            l_ColorTable.AddLevel(new ColorLevel(128.0f, Color.FromArgb(255, 255, 255), true));

            return l_ColorTable;
        }

        //---------------------------
        // Context menu actions
        //---------------------------
        #region Context menu actions

        private void CreateCompositeMap()
        {
            // The map is created once and reused; later calls only redraw it.
            if (m_MapControl2D != null)
            {
                // Later calls only redraw; the study is not resynced and no layers are added
                // again.
                m_MapControl2D.MainLayer.Redraw();
                return;
            }

            if (m_MapControl2D == null)
            {
                m_MapControl2D = new MapControl2D();
            }

            // Syncs the study's radio objects before the composite layer receives the study as its
            // data source.
            m_MacroPropagationStudy.PropagationStudy_Analyzed.SynchronizeRadioObjects();

            // The map stays hidden and parented to this control until the document panel takes it
            // over.
            m_MapControl2D.Visible = false;
            m_MapControl2D.Parent = this;

            // Used only to look up the road layer node, whose Tag holds the arguments for
            // AddLayer.
            MapLayersControl l_MapLayersControl = new MapLayersControl();

            // The layer is added by type name but looked up below by its display name.
            m_MapControl2D.AddLayer("LibLayerPlugins.CompositeMatrixLayer");

			// If no layer has this display name, the layer gets no data source or color table.
			ILayerPlugin l_Plugin = m_MapControl2D.MainLayer["Composite Matrix Layer"];
            if(l_Plugin != null){
                Dictionary<string, Object> l_PluginProperies = new Dictionary<string, Object>();
                // The data source is the analyzed study, and a new field-strength color table is
                // built on each map creation.
                l_PluginProperies.Add("CompositeMatrixDataSource", m_MacroPropagationStudy.PropagationStudy_Analyzed);
                l_PluginProperies.Add("ColorTable", GetFSColorTable());
                l_Plugin.SetupLayerData(l_PluginProperies);
            }

            // The "Road Layer" node is expected to exist, since its Tag is read without a null
            // check.
            DevExpress.XtraTreeList.Nodes.TreeListNode l_RoadLayerMapProvider = l_MapLayersControl.FindLayerNode("Road Layer");
            m_MapControl2D.AddLayer(l_RoadLayerMapProvider.Tag as object[]);

            // The point area layer is added after the composite and road layers.
            m_MapControl2D.AddLayer("LibLayerPlugins.PointAreaLayer");

            // Hands the map control to the main form as a 600 by 600 document panel.
            MainFormDocumentViewRef.Reference.CreateDocumentPanel(m_MapControl2D, "Composite FS Map #1",
                "Composite FS Map", new Size(600, 600), true);

            // Lets pending window messages run so the new panel can display.
            Application.DoEvents();
        }

        private void m_ShowMap_Click(object sender, EventArgs e)
        {
            // Opens the composite map, or redraws it if it already exists.
            CreateCompositeMap();
        }

        #endregion


        private void ShowNextPage()
        {
            // Inside a wizard the next page is shown; otherwise the global wizard is refreshed and
            // this control's parent is hidden.
            WizardControl l_WizardControl = WizardControl.LookupParentWizardControl(this);

            if (l_WizardControl != null)
            {
                l_WizardControl.DisplayNextPage();
                return;
            }

            // Falls back to the global wizard when this control is not inside one.
            l_WizardControl = WizardControl.GetWizardControl;

            if (l_WizardControl != null)
            {
                // Refreshes the global wizard and hides this control's parent instead of advancing
                // a page.
                l_WizardControl.Refresh();
                Control l_Control = Parent;
                l_Control.Hide();
                return;
            }
        }



        /// <summary>
        /// The group name is the one saved by the last Calculate click.
        /// </summary>
        private void OnCancelCalculationButtonClick(object sender, EventArgs e)
        {
            // Cancelling reaches the UI through OnTaskGroupCancelledEvent, which resets the
            // buttons and per-row progress.
            TaskManager.Instance.CancelTaskGroup(m_TaskGroupUniqueName);
        }


        private void OnCustomDrawCell(object sender, RowCellCustomDrawEventArgs a_EventArgs)
        {
            // Only the Progress column is custom drawn; other cells keep the default rendering.
            if (string.Compare(a_EventArgs.Column.Name, "Progress") != 0)
            {
                return;
            }
            
            // A null value is marked handled, so nothing is drawn in the cell.
            if (a_EventArgs.CellValue == null)
            {
                a_EventArgs.Handled = true;
                return;
            }

            // The cell value is expected to be a boxed int.
            int l_CellValue = (int)a_EventArgs.CellValue;

            // Is only applicable when progress is (and was) completed - value is either 100 or 0
            if ((l_CellValue != 100) && (l_CellValue != 0))
            {
                // Values from 1 to 99 keep the default drawing.
                return;
            }

            // A row with no radio falls back to default drawing.
            IRadio l_Radio = m_RadioBrowser.GetRadioByRowHandle(a_EventArgs.RowHandle);

            if (l_Radio == null)
            {
                return;
            }

            // The format is built lazily once and shared by all instances, as it is static.
            if (m_CalculatedObjectStringFormat == null)
            {
                // NoClip lets the text run past the cell bounds; centered alignment puts it in the
                // middle of the column.
                m_CalculatedObjectStringFormat = new StringFormat(StringFormatFlags.NoClip);
                m_CalculatedObjectStringFormat.Alignment = StringAlignment.Center;
            }

            // A radio with no analyzed propagation gets an empty, handled cell.
            SingleRadioPropagation l_SingleRadioPropagation = m_MacroPropagationStudy.GetSingleRadioPropagation_Analyzed(l_Radio);
            
            if (l_SingleRadioPropagation == null)
            {
                a_EventArgs.Handled = true;
                return;
            }

            // Counts matrices holding data; empty or null ones are not counted.
            int l_N = 0;

            // Null collections or lists leave the count at 0 rather than failing.
            if (l_SingleRadioPropagation.PropagationMatricesCollection != null)
            {
                List<PropagationMatrix> l_MatrixList = l_SingleRadioPropagation.PropagationMatricesCollection.CollectionList;
                if (l_MatrixList != null)
                {
                    GeoMatrixF l_Matrix = null;

                    foreach (PropagationMatrix l_SingleMatrix in l_MatrixList)
                    {
                        if (l_SingleMatrix == null)
                            continue;

                        // A matrix entry holding no GeoMatrixF, or an empty one, is not counted.
                        l_Matrix = l_SingleMatrix.Matrix;

                        if ((l_Matrix != null) && ! l_Matrix.IsEmpty)
                        {
                            l_N++;
                        }
                    }
                }
            }


            // Counts contours that report themselves valid.
            int l_C = 0;

            if (l_SingleRadioPropagation.PropagationContoursCollection != null)
            {
                List<ContourBase> l_ContourList = l_SingleRadioPropagation.PropagationContoursCollection.CollectionList;
                if (l_ContourList != null)
                {
                    foreach (ContourBase l_SingleContour in l_ContourList)
                    {
                        // Null contour entries are skipped before IsValidContour is called.
                        if ((l_SingleContour != null) && l_SingleContour.IsValidContour())
                        {
                            l_C++;
                        }
                    }
                }
            }

            string l_ProgressStatus;
            Brush l_TextBrush;

            if ((l_N == 0) && (l_C == 0))
            {
                // The format string has no placeholder, so the result is always "x" when nothing
                // has been calculated.
                l_ProgressStatus = string.Format("x", l_N.ToString());
                l_TextBrush = Brushes.Gray;
            }
            else
            {
                // For example, two filled matrices and one valid contour draw "M2,C1".
                l_ProgressStatus = string.Format("M{0},C{1}", l_N.ToString(), l_C.ToString());
                l_TextBrush = Brushes.Navy;
            }

            // Draws on the grid's own Graphics for this cell.
            Graphics G = a_EventArgs.Graphics;
            Rectangle l_BoundsDest = a_EventArgs.Bounds;

            // The text box is moved 3 pixels down and shortened by the same amount so the text
            // sits lower in the cell.
            Rectangle l_Bounds = new Rectangle(l_BoundsDest.Left, l_BoundsDest.Top + 3, l_BoundsDest.Width, l_BoundsDest.Height - 3);
            // Handled is set after drawing so the grid does not paint its own value over the text.
            G.DrawString(l_ProgressStatus, m_CalculatedObjectFont, l_TextBrush, l_Bounds, m_CalculatedObjectStringFormat);
            a_EventArgs.Handled = true;
        }

        /// <summary>
        /// Does the same as GetDataFromStudy, but does nothing when no study is set.
        /// </summary>
        public void IntroduceDataFromStudy()
        {
            // Without a study this leaves the grid unchanged.
            if (m_MacroPropagationStudy != null)
            {
                m_RadioBrowser.IntroduceExternalData(m_MacroPropagationStudy.PropagationStudy_Analyzed.RadioList,
                    m_MacroPropagationStudy.PropagationStudy_Analyzed.HeteroDataCollection);
            }
        }
        #endregion
    }
    #endregion
}
