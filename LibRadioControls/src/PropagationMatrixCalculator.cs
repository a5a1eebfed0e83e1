/*
 * A user control that lets the user pick radios in an embedded grid browser and run propagation
 * matrix and contour calculations for them as background tasks in one named task group.
 * CalculateMatrix and CalculateContours both follow the same path. Each reads the browser's
 * permanently selected radios and introduces them into the analyzed study. It then queues one task
 * item per calculation, with the radio as the task's Tag, and starts the group with completed,
 * progress and cancelled handlers. Those handlers re-enter on the UI thread through Invoke, update
 * per-radio and overall progress, and on completion refresh the analyzer control and raise
 * ContourCalculationCompletedEvent. A custom cell painter replaces the Progress column with a
 * count of each radio's valid matrices and contours, and MacroPropagationStudy must be assigned
 * before any calculation or map request.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using LibPropagation;
using LibCore;
using LibCore.Data;
using LibRadioEngineering;
using LibRadioEngineering.Interfaces;
using LibControls;
using LibControls.Maps;
using LibSharedHelpers;
using LibPluginInterfaces.Layer;
using LibRadioControls.Propagation;

#endregion

namespace LibRadioControls
{
    /// <summary>
    /// Hosts the radio browser, a calculate/cancel panel with an overall progress bar, and a status
    /// bar for messages. The only per-run state is m_TaskGroupUniqueName, which is replaced when a
    /// run starts and is what the Cancel button targets.
    /// </summary>
    public class PropagationMatrixCalculator : DevExpress.XtraEditors.XtraUserControl
    {
        #region Private data

        private static Image m_FSTalkOutMatrixImage = null;

        /// <summary>
        /// Static, so one font is shared by every instance; used only to draw the summary text in
        /// Progress cells.
        /// </summary>
        private static Font m_CalculatedObjectFont = new Font("Tahoma", 7.25F, FontStyle.Bold);
        /// <summary>
        /// Created lazily on the first summary draw and reused afterwards by all instances.
        /// </summary>
        private static StringFormat m_CalculatedObjectStringFormat = null;

        /// <summary>
        /// Supplies the per-radio propagations. CalculateMatrix, CalculateContours,
        /// OnCustomDrawCell and CreateCompositeMap dereference it without a null check, so it must
        /// be assigned before any of them runs.
        /// </summary>
        private MacroPropagationStudy m_MacroPropagationStudy = null;

        /// <summary>
        /// Holds the list last given to SelectedRadios; the calculations read the browser's
        /// permanently selected radios instead of this list.
        /// </summary>
        private List<SingleRadioPropagation> m_SelectedRadios;
        private RadioBrowser m_RadioBrowser = null;
        /// <summary>
        /// Reserved in Initialize and replaced at the start of each run, so a cancel always
        /// addresses the most recently started group.
        /// </summary>
        private String m_TaskGroupUniqueName;
        private Form m_ParentForm = null;
        private UInt64 m_AvailableMemoryBeforeCalculations;
        private Int32 m_IterationCount = 0;
        /// <summary>
        /// Created on the first CreateCompositeMap call and reused; later calls only redraw its
        /// main layer.
        /// </summary>
        private MapControl2D m_MapControl2D = null;
        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first because Initialize adds the browser into
        /// m_RadioBrowserPanel, which the designer code creates.
        /// </summary>
        public PropagationMatrixCalculator()
        {
            InitializeComponent();
            Initialize();
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Raised from OnTaskGroupCompletedEvent on the UI thread, after the progress UI has been
        /// returned to its idle state.
        /// </summary>
        public event EventHandler ContourCalculationCompletedEvent;

        /// <summary>
        /// Raised with this control as sender and null event args by
        /// FireContourCalculationProgessEvent.
        /// </summary>
        public event EventHandler ContourCalculationProgessEvent;

        /// <summary>
        /// Does nothing when there is no subscriber; otherwise raises the event with null args.
        /// </summary>
        public void FireContourCalculationProgessEvent()
        {
            if (ContourCalculationProgessEvent != null)
            {
                ContourCalculationProgessEvent(this, null);
            }
        }

        /// <summary>
        /// Does nothing when there is no subscriber; otherwise raises the event with null args,
        /// after the group's results have been shown.
        /// </summary>
        public void FireContourCalculationCompletedEvent()
        {
            if (ContourCalculationCompletedEvent != null)
            {
                ContourCalculationCompletedEvent(this, null);
            }
        }
        #endregion

        #region Public properties

        public Form ParentForm
        {
            get { return m_ParentForm; }
            set { m_ParentForm = value; }
        }

        public RadioBrowser RadioBrowser
        {
            get { return m_RadioBrowser; }
            set { m_RadioBrowser = value; }
        }

        /// <summary>
        /// Besides storing the study, the setter copies the band type of the study defaults into
        /// the browser's default query band. This only happens when both the browser and the new
        /// study are non-null, so assigning null leaves the band unchanged.
        /// </summary>
        public MacroPropagationStudy MacroPropagationStudy
        {
            get { return m_MacroPropagationStudy; }
            set 
            { 
                m_MacroPropagationStudy = value;

                // Connect the MacroPropagationStudy
                if (m_RadioBrowser != null && m_MacroPropagationStudy != null)
                {
                    m_RadioBrowser.DefaultQueryBand = m_MacroPropagationStudy.PropagationStudyDefaults.Band.BandType;
                }
            }
        }

        /// <summary>
        /// Filled by a lookup through m_ControlHelpersControl after each run is scheduled.
        /// ShowResult reads it through the property when the group completes.
        /// </summary>
        PropagationAnalyzerControl m_PropagationAnalyzerControl;
        public PropagationAnalyzerControl PropagationAnalyzerControl
        {
            get { return m_PropagationAnalyzerControl; }
            set { m_PropagationAnalyzerControl = value; }
        }

        /// <summary>
        /// The panel starts hidden (Visible = false in the designer code), so the host must show it
        /// to expose the Calculate button.
        /// </summary>
        public DevExpress.XtraEditors.PanelControl MatrixCalculateButtonPanel
        {
            get { return m_MatrixCalculateButtonPanel; }
        }

        /// <summary>
        /// The setter collects each propagation's Radio into a new list. It then builds a fresh
        /// HeteroDataStorage synchronized to that list and hands both to the browser. Assigning
        /// null stores null and leaves the browser's data as it was.
        /// </summary>
        public List<SingleRadioPropagation> SelectedRadios
        {
            get { return m_SelectedRadios; }
            set 
            { 
                m_SelectedRadios = value;

                // Befor exiting, make sure that the radio list and whatever is present in the
                // PropagationStudyBase.RadioList is synchronized
                if (m_SelectedRadios != null)
                {
                    List<IRadio> RadioList = new System.Collections.Generic.List<LibRadioEngineering.Interfaces.IRadio>();

                    // Connect the radios
                    foreach (SingleRadioPropagation Propagation in this.m_SelectedRadios)
                    {
                        RadioList.Add(Propagation.Radio);
                    }

                    // Initialize
                    HeteroDataStorage HeteroDataStorage = new HeteroDataStorage();
                    // The storage is synchronized to the same list that is passed with it, so the
                    // browser receives matching radios and row data.
                    HeteroDataStorage.Synchronyze<IRadio>(RadioList);

                    m_RadioBrowser.IntroduceExternalData(RadioList, HeteroDataStorage);
                }
            }
        }

        /// <summary>
        /// The overall progress bar; OnTaskGroupProgressEvent writes the group's percent into it,
        /// and each run resets it to 0.
        /// </summary>
        public DevExpress.XtraEditors.ProgressBarControl ProgressBarControl
        {
            get { return m_ProgressBar; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Builds the radio browser in code rather than in the designer code and docks it to fill
        /// its panel. It hooks the grid's CustomDrawCell so OnCustomDrawCell paints the Progress
        /// column, and reserves a first task group name.
        /// </summary>
        private void Initialize()
        {
            m_RadioBrowser = new RadioBrowser(RadioBrowserViewType.Grid_Propagation, true, true, true, false);
            // Layout is suspended while the properties are set and resumed with false, so no
            // immediate layout pass is forced.
            m_RadioBrowser.SuspendLayout();
            m_RadioBrowser.Location = new Point(0, 0);
            m_RadioBrowser.Name = "m_RadioBrowser";
            m_RadioBrowser.Size = new Size(215, 422);
            m_RadioBrowser.TabIndex = 0;
            m_RadioBrowser.ShowProgress = true;
            m_RadioBrowser.Dock = DockStyle.Fill;
            m_RadioBrowser.ActiveGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(OnCustomDrawCell);
            m_RadioBrowserPanel.Controls.Add(m_RadioBrowser);
            m_RadioBrowser.ResumeLayout(false);

            // Reserving a name here gives OnCancelCalculationButtonClick a group name even before
            // the first run.
            m_TaskGroupUniqueName = TaskManager.Instance.GetUniqueTaskGroupName("Propagation Calculations");

            m_CalculateButton.Visible = true;
        }

        /// <summary>
        /// Loads the analyzed study's radio list and hetero data into the browser. Unlike
        /// IntroduceDataFromStudy it does not check the study for null.
        /// </summary>
        public void GetDataFromStudy()
        {
            m_RadioBrowser.
                IntroduceExternalData(this.m_MacroPropagationStudy.PropagationStudy_Analyzed.RadioList, 
                                        this.m_MacroPropagationStudy.PropagationStudy_Analyzed.HeteroDataCollection);
        }

        /// <summary>
        /// With true, it disables Calculate, shows the cancel/progress panel and puts the browser
        /// in progress mode. With false, it reverses all three. The completed and cancelled
        /// handlers are the only callers that pass false.
        /// </summary>
        private void ShowHideCalculationProgress(Boolean a_Show)
        {
            m_CalculateButton.Enabled = !a_Show;
            m_CancelCalculationsPanel.Visible = a_Show;

            m_RadioBrowser.InProgress = a_Show;
        }

        /// <summary>
        /// Schedules matrix and/or contour tasks for every permanently selected radio, depending on
        /// the study's IsStudyWithMatrices and IsStudyWithContours flags, and then starts the group
        /// without waiting for it.
        /// </summary>
        private void CalculateMatrix()
        {
            m_RadioBrowser.ClearProgressToAll();
            m_ProgressBar.EditValue = 0;

            // The extended row data is resynchronized with the browser's current object array
            // before the selection is read, so the rows match the objects.
            m_RadioBrowser.ExtendedRowData.Synchronyze<IRadio>(m_RadioBrowser.ObjectArray);

            // We *must* use this one: It may have changed
            List<IRadio> RadioList = m_RadioBrowser.GetPermanentlySelectedRadios();

            // With no selection, progress is already cleared but the UI stays idle and no group is
            // created or started.
            if (RadioList == null || RadioList.Count == 0) return;

            // From here the UI stays in progress mode until the completed or cancelled handler
            // switches it back.
            ShowHideCalculationProgress(true);

            // Add the selected radios to the study
            m_MacroPropagationStudy.PropagationStudy_Analyzed.SynchronizeAndIntroduceNewSelectedRadios(m_RadioBrowser.ObjectArray, RadioList);

            // Perform everything in the context of the current user.
            UserLoginData.Apply(true, false);

            // Each run gets a fresh name, so tasks from this run never join a previous group and
            // Cancel affects only this run.
            m_TaskGroupUniqueName = TaskManager.Instance.GetUniqueTaskGroupName("Propagation Calculations");

            SingleRadioPropagation Propagation;
            // The counters only make task names distinct within the group. Primary and talk-back
            // matrices share MatrixTaskCount. For example, radio A with both matrices and radio B
            // with a primary matrix produce suffixes 0, 1 and 2.
            Int32 MatrixTaskCount = 0;
            Int32 ContourTaskCount = 0;
            foreach (IRadio Radio in RadioList)
            {
                // A radio with no analyzed propagation is skipped without any message.
                Propagation = this.m_MacroPropagationStudy.GetSingleRadioPropagation_Analyzed(Radio);

                if (Propagation != null)
                {

                    // When the radio's antenna height is NaN, the code below sets 30.0 for
                    // BAND_450, BAND_900 and BAND_14 and 2.0 for any other band. A height that is
                    // already set is kept.
                    if (this.m_MacroPropagationStudy.IsStudyWithMatrices)
                    {
                        // NEW NEW - for the extensions.
                        // Must perform some checks: If it is a study with matrices, the radio must 
                        // have an antenna height. If not, we must set default levels
                        if (Radio.AntennaHeightAGL.IsNaN() == true)
                            if ((Radio.Band.BandIndex == LibCore.Data.BandIndex.BAND_450) ||
                                (Radio.Band.BandIndex == LibCore.Data.BandIndex.BAND_900) ||
                                (Radio.Band.BandIndex == LibCore.Data.BandIndex.BAND_14))
                                Radio.AntennaHeightAGL = 30.0;
                            else
                                Radio.AntennaHeightAGL = 2.0;

                        // When the collection is null, neither the primary nor the talk-back
                        // matrix is scheduled for this radio.
                        if (Propagation.PropagationMatricesCollection != null)
                        {
                            // We cannot handle more than *one*
                            PropagationMatrix PropagationMatrix = Propagation.PropagationMatricesCollection.GetFirtsObject();
                            if (PropagationMatrix != null)
                            {
                                PropagationMatrixDescriptor PropagationMatrixDescriptor = PropagationMatrix.PropagationMatrixDescriptor;
                                if (PropagationMatrixDescriptor == null)
                                {
                                    LibCore.Log.Error("Missing Propagation Matrix Descriptor for " + Radio.Name);
                                    // The continue skips everything else for this radio, including
                                    // its talk-back matrix and contour task.
                                    continue;
                                }

                                // The radio is bound to the descriptor before the extent is
                                // initialized, because Initialize receives the whole descriptor.
                                PropagationMatrixDescriptor.Radio = Radio;

                                // Must initialize the descriptor extents
                                IPropagationAreaExtent Extent = PropagationMatrixDescriptor.AreaExtent;
                                Extent.Initialize(PropagationMatrixDescriptor);

                                // The delegate is bound to this matrix instance, so the task
                                // computes into this radio's own matrix.
                                TaskItemDelegate Delegate1 = new TaskItemDelegate(PropagationMatrix.CalculateMatrix);
                                TaskItem TaskItem1 = new TaskItem(m_TaskGroupUniqueName,
                                                                    PropagationMatrix.TaskName + MatrixTaskCount.ToString(),
                                                                    PropagationMatrix.TaskDescription,
                                                                    0,
                                                                    WorkItemPriority.Normal,
                                                                    true,
                                                                    Delegate1,
                                                                    this,
                                                                    null);
                                // The Tag carries the radio so OnTaskProgressEvent can route this
                                // task's progress to the radio's row in the browser.
                                TaskItem1.Tag = Radio;
                                TaskItem1.TaskProgressEvent += new TaskItemEventHandler(OnTaskProgressEvent);

                                // Queued into the named group; the group is started by
                                // ExecuteGroup after the loop.
                                TaskManager.Instance.AddTaskItem(TaskItem1);
                                MatrixTaskCount++;
                            }

                            // Now handle the FS TalkBack Matrix if enabled
                            TalkBackMatrix PropagationTalkBackMatrix = Propagation.GetFSMatrix_TalkBack();
                            // Checked even when the primary matrix was null; an absent or disabled
                            // talk-back matrix is skipped.
                            if (PropagationTalkBackMatrix != null && PropagationTalkBackMatrix.Enabled == true)
                            {
                                PropagationMatrixDescriptor PropagationMatrixDescriptor = PropagationTalkBackMatrix.PropagationMatrixDescriptor;
                                if (PropagationMatrixDescriptor == null)
                                {
                                    LibCore.Log.Error("Missing Propagation Matrix Descriptor for " + Radio.Name);
                                    // Here the continue drops this radio's contour task, even
                                    // though its primary matrix task may already be queued.
                                    continue;
                                }

                                PropagationMatrixDescriptor.Radio = Radio;

                                // Must initialize the descriptor extents
                                IPropagationAreaExtent Extent = PropagationMatrixDescriptor.AreaExtent;
                                Extent.Initialize(PropagationMatrixDescriptor);

                                TaskItemDelegate Delegate2 = new TaskItemDelegate(PropagationTalkBackMatrix.CalculateMatrix);
                                TaskItem TaskItem2 = new TaskItem(m_TaskGroupUniqueName,
                                                                    PropagationTalkBackMatrix.TaskName + MatrixTaskCount.ToString(),
                                                                    PropagationTalkBackMatrix.TaskDescription,
                                                                    0,
                                                                    WorkItemPriority.Normal,
                                                                    true,
                                                                    Delegate2,
                                                                    this,
                                                                    null);
                                // Tagged with the radio like the primary task, so both report
                                // progress to the same row.
                                TaskItem2.Tag = Radio;
                                TaskItem2.TaskProgressEvent += new TaskItemEventHandler(OnTaskProgressEvent);

                                TaskManager.Instance.AddTaskItem(TaskItem2);
                                MatrixTaskCount++;
                            }
                        }
                    }

                    // Evaluated independently of the matrix flag, so one radio can get matrix
                    // tasks and a contour task in the same group.
                    if (this.m_MacroPropagationStudy.IsStudyWithContours)
                    {
                        // NEW NEW - for the extensions
                        // Do *not* clear the contours in case we are computing a composite matrix
                        // There is an option in the corresponding panel to do so!

                        String Description = "Contour calculations for " + Radio.Name;

                        // Bound to this radio's propagation, which computes its contours into its
                        // own collection.
                        TaskItemDelegate Delegate3 = new TaskItemDelegate(Propagation.CalculateContours);
                        TaskItem TaskItem3 = new TaskItem(m_TaskGroupUniqueName,
                                                                    Description + ContourTaskCount.ToString(),
                                                                    Description,
                                                                    0,
                                                                    WorkItemPriority.Normal,
                                                                    true,
                                                                    Delegate3,
                                                                    this,
                                                                    null);
                        TaskItem3.Tag = Radio;
                        TaskItem3.TaskProgressEvent += new TaskItemEventHandler(OnTaskProgressEvent);

                        TaskManager.Instance.AddTaskItem(TaskItem3);
                        ContourTaskCount++;
                    }
                }
            }

            // All three handlers marshal themselves onto the UI thread, because the task manager
            // may raise them from worker threads.
            TaskGroupEventHandler TaskCompletedEvent = new TaskGroupEventHandler(OnTaskGroupCompletedEvent);
            TaskGroupEventHandler TaskProgressEvent = new TaskGroupEventHandler(OnTaskGroupProgressEvent);
            TaskGroupEventHandler TaskCancelledEvent = new TaskGroupEventHandler(OnTaskGroupCancelledEvent);

            // Starts the group and returns; results arrive later through the handlers above.
            TaskManager.Instance.ExecuteGroup(m_TaskGroupUniqueName, TaskCompletedEvent, TaskProgressEvent, TaskCancelledEvent);

            // Looked up after scheduling so that ShowResult, which runs from the completed
            // handler, can reach the analyzer control.
            m_PropagationAnalyzerControl = m_ControlHelpersControl.FindControlEx(typeof(PropagationAnalyzerControl)) as PropagationAnalyzerControl;
        }

        /// <summary>
        /// The gate uses the highlighted radio count, while CalculateMatrix reads the permanently
        /// selected radios. If the highlighted count is positive but the permanent selection is
        /// empty, nothing runs and no message appears.
        /// </summary>
        private void m_CalculateButton_Click(object sender, EventArgs e)
        {
            Int32 Count = this.RadioBrowser.GetHighlightedRadioCount;
            if (Count > 0)
            {
                // An empty message hides the status bar, clearing any earlier warning.
                DisplayUserMessage(String.Empty);
                CalculateMatrix();
            }
            else
            {
                DisplayUserMessage("You must define at least one radio to calculate a propagation matrix.");
            }

            // Pumps pending window messages so the button and panel changes repaint at once.
            Application.DoEvents();
        }

        /// <summary>
        /// Returns the UI to idle, stops the browser's progress timer and clears per-row progress.
        /// It neither refreshes the analyzer nor raises the completed event.
        /// </summary>
        private void OnTaskGroupCancelledEvent(TaskGroup sender, EventArgs a_Args)
        {
            if (sender == null) return;

            // Invoke re-enters this same method on the UI thread and blocks the caller until it
            // finishes; the early return keeps the worker thread from touching controls.
            if (InvokeRequired == true)
            {
                this.Invoke(new TaskGroupEventHandler(OnTaskGroupCancelledEvent), new object[] { sender, a_Args });
                return;
            }

            ShowHideCalculationProgress(false);

            m_RadioBrowser.StopProgressTimer();
            m_RadioBrowser.ClearProgressToAll();
        }

        /// <summary>
        /// This is an event handler, which as a result of the calculations in TaskManager
        /// has been registered as the complete event for a group of calculations.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="a_Args"></param>
        public void OnTaskGroupCompletedEvent(TaskGroup sender, EventArgs a_Args)
        {
            if (sender == null) return;

            if (InvokeRequired == true)
            {
                // Any exception from the marshalled call is discarded and the handler simply
                // returns.
                try
                {
                    this.Invoke(new TaskGroupEventHandler(OnTaskGroupCompletedEvent), new object[] { sender, a_Args });

                }
                catch (Exception)
                {
                }
                return;
            }

            // The analyzer is refreshed before ShowResult asks it to update, and both happen
            // before the progress UI is hidden.
            UpdatePropagationAnalyzerControls();
            ShowResult();

            ShowHideCalculationProgress(false);

            m_RadioBrowser.StopProgressTimer();
            m_RadioBrowser.ClearProgressToAll();

            FireContourCalculationCompletedEvent();

            Application.DoEvents();
        }

        /// <summary>
        /// Copies the group's overall percent into the bottom progress bar on the UI thread; a null
        /// sender is ignored.
        /// </summary>
        public void OnTaskGroupProgressEvent(TaskGroup sender, EventArgs a_Args)
        {
            if (sender == null) return;

            if (InvokeRequired == true)
            {
                this.Invoke(new TaskGroupEventHandler(OnTaskGroupProgressEvent), new object[] { sender, a_Args });
                return;
            }

            // Update the complete progress bar
            m_ProgressBar.EditValue = sender.ProgressPercent;
        }

        /// <summary>
        /// Routes one task's progress to the browser row of the radio stored in its Tag.
        /// ProgressPercent is cast to Int32 before it is passed on.
        /// </summary>
        private void OnTaskProgressEvent(TaskItem a_TaskItemSender, EventArgs a_EventArgs)
        {
            if (a_TaskItemSender == null) return;

            if (InvokeRequired == true)
            {
                this.Invoke(new TaskItemEventHandler(OnTaskProgressEvent), new object[] { a_TaskItemSender, a_EventArgs });
                return;
            }

            IRadio Radio = a_TaskItemSender.Tag as IRadio;
            // Tasks whose Tag is not an IRadio are ignored.
            if (Radio == null) return;

            m_RadioBrowser.SetRadioObjectProgress(Radio, (Int32)a_TaskItemSender.ProgressPercent);
        }

        /// <summary>
        /// When the analyzer control is found, it recalculates the composite map. If the contour
        /// designer is visible it is hidden; otherwise the matrix calculator designer is hidden. In
        /// both cases the object selector is shown and the group caption is reset. Nothing happens
        /// when no analyzer is found.
        /// </summary>
        public void UpdatePropagationAnalyzerControls()
        {
            // Try to update the analyzer if possible
            PropagationAnalyzerControl analyzerControl = m_ControlHelpersControl.FindControlEx(typeof(PropagationAnalyzerControl)) as PropagationAnalyzerControl;

            if (analyzerControl != null)
            {
                analyzerControl.RecalculateCompositeMap();

                if (analyzerControl.PropagationContourDesigner.Visible == true)
                {
                    analyzerControl.PropagationContourDesigner.Hide();
                    analyzerControl.PropagationObjectSelector.Show();
                }
                else
                {
                    analyzerControl.PropagationMatrixCalculatorDesigner.Hide();
                    analyzerControl.PropagationObjectSelector.Show();
                }

                analyzerControl.GroupControlText = "Analyzed Radios";
            }
        }

        #region Composite map

        /// <summary>
        /// Builds a fixed table in dBu with eight levels: 0 white, 10 gray, 30 blue, 40 cyan, 50
        /// green, 60 yellow, 70 red and 128 white.
        /// </summary>
        private ColorTable GetFSColorTable()
        {
            ColorTable ColorTable = new ColorTable();
            ColorTable.Unit = "dBu";

            ColorTable.AddLevel(new ColorLevel(0, Color.FromArgb(255, 255, 255), true));
            ColorTable.AddLevel(new ColorLevel(10, Color.FromArgb(128, 128, 128), true));
            ColorTable.AddLevel(new ColorLevel(30, Color.FromArgb(0, 0, 255), true));
            ColorTable.AddLevel(new ColorLevel(40, Color.FromArgb(0, 255, 255), true));
            ColorTable.AddLevel(new ColorLevel(50, Color.FromArgb(0, 255, 0), true));
            ColorTable.AddLevel(new ColorLevel(60, Color.FromArgb(255, 255, 0), true));
            ColorTable.AddLevel(new ColorLevel(70, Color.FromArgb(255, 0, 0), true));
            ColorTable.AddLevel(new ColorLevel(128, Color.FromArgb(255, 255, 255), true));

            return ColorTable;
        }

        /// <summary>
        /// The first call creates the map. It adds the composite matrix layer fed with the analyzed
        /// study and the FS color table, then the road layer and a point-area layer, and opens the
        /// map as a document panel. Later calls only redraw, so SetupLayerData is not repeated for
        /// a study changed after creation.
        /// </summary>
        private void CreateCompositeMap()
        {
            if (m_MapControl2D != null)
            {
                m_MapControl2D.MainLayer.Redraw();
                return;
            }

            if (m_MapControl2D == null)
            {
                m_MapControl2D = new MapControl2D();
            }

            // Make sure that everything is in place
            m_MacroPropagationStudy.PropagationStudy_Analyzed.SynchronizeRadioObjects();

            // Kept hidden while it is parented to this control and its layers are added, until the
            // document panel takes it.
            m_MapControl2D.Visible = false;
            m_MapControl2D.Parent = this;

            // Created only so that FindLayerNode can look up the road layer's node.
            MapLayersControl MapLayersControl = new MapLayersControl();

            m_MapControl2D.AddLayer("LibLayerPlugins.CompositeMatrixLayer");

            // Connect the data to the Composite Matrix Layer
            ILayerPlugin Layer = m_MapControl2D.MainLayer["Composite Matrix Layer"];
            if (Layer != null)
            {
                Dictionary<String, Object> Parameters = new Dictionary<string, object>();

                // The layer receives its data source and colors through these two named
                // parameters.
                Parameters.Add("CompositeMatrixDataSource", this.m_MacroPropagationStudy.PropagationStudy_Analyzed);
                Parameters.Add("ColorTable", this.GetFSColorTable());

                Layer.SetupLayerData(Parameters);
            }

            TreeListNode Node = MapLayersControl.FindLayerNode("Road Layer");
            // The road layer is added from the object[] stored in the found node's Tag.
            m_MapControl2D.AddLayer((Node.Tag) as object[]);
            m_MapControl2D.AddLayer("LibLayerPlugins.PointAreaLayer");

            MainFormDocumentViewRef.Reference.CreateDocumentPanel(m_MapControl2D, "Composite FS Map #1", "Composite FS Map", new Size(10, 10), true);

            Application.DoEvents();
        }

        private void m_ShowMap_Click(object sender, EventArgs e)
        {
            CreateCompositeMap();
        }

        /// <summary>
        /// Reads the PropagationAnalyzerControl property, which the scheduling methods filled
        /// before the group was started.
        /// </summary>
        private void ShowResult()
        {
            PropagationAnalyzerControl.UpdateAfterCalculationsAreDone();
        }
        #endregion

        /// <summary>
        /// Cancels whatever group name is current; before any run this is the name reserved in
        /// Initialize.
        /// </summary>
        private void OnCancelCalculationButtonClick(object sender, EventArgs e)
        {
            TaskManager.Instance.CancelTaskGroup(m_TaskGroupUniqueName);
        }

        /// <summary>
        /// Paints only the Progress column. A null value paints nothing. A value of 0 or 100 paints
        /// a summary of the radio's valid matrices and contours; any other value, or a row with no
        /// radio, falls through to default painting. For example, one non-empty matrix and two
        /// valid contours draw "M1,C2" in navy.
        /// </summary>
        private void OnCustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs a_EventArgs)
        {
            if (String.Compare(a_EventArgs.Column.Name, "Progress") == 0 )
            {
                if (a_EventArgs.CellValue == null)
                {
                    a_EventArgs.Handled = true;
                    return;
                }

                // The cell value is unboxed as Int32, so the column is expected to hold integers.
                Int32 Progress = (Int32)a_EventArgs.CellValue;
                if ( Progress == 0 || Progress == 100)
                {
                    IRadio Radio = m_RadioBrowser.GetRadioByRowHandle(a_EventArgs.RowHandle);
                    if ( Radio != null )
                    {
                        if (m_CalculatedObjectStringFormat == null)
                        {
                            // NoClip lets text extend past the cell rectangle; Center aligns it
                            // horizontally.
                            m_CalculatedObjectStringFormat = new StringFormat(StringFormatFlags.NoClip);
                            m_CalculatedObjectStringFormat.Alignment = StringAlignment.Center;
                        }
                        SingleRadioPropagation PropagationCollection = m_MacroPropagationStudy.GetSingleRadioPropagation_Analyzed(Radio);
                        if ( PropagationCollection != null)
                        {
                            Int32 MatrixCount = 0;
                            if ( PropagationCollection.PropagationMatricesCollection != null )
                            {
                                 // Must determine if these have ANY valid data
                                List<PropagationMatrix> MatrixList = PropagationCollection.PropagationMatricesCollection.CollectionList;
                                if ( MatrixList != null )
                                {
                                    // A matrix counts only when both its Matrix object exists and
                                    // IsEmpty is false, so a calculated but empty grid shows as
                                    // zero.
                                    LibPointCollections.Geo.GeoMatrixF Matrix = null;
                                    foreach (PropagationMatrix PropagationMatrix in MatrixList)
                                    {
                                        if (PropagationMatrix != null)
                                        {
                                            Matrix = PropagationMatrix.Matrix;
                                            if (Matrix != null && Matrix.IsEmpty == false)
                                            {
                                                MatrixCount++;
                                            }
                                        }
                                    }
                                }
                            }
                            {
                                Int32 ContourCount = 0;
                                if (PropagationCollection.PropagationContoursCollection != null)
                                {
                                    // Must determine if these have ANY valid data
                                    List<ContourBase> ContourList = PropagationCollection.PropagationContoursCollection.CollectionList;
                                    if (ContourList != null)
                                    {
                                        foreach (ContourBase Contour in ContourList)
                                        {
                                            // A contour counts only when IsValidContour reports
                                            // true; null entries are skipped.
                                            if (Contour != null && Contour.IsValidContour())
                                            {
                                                ContourCount++;
                                            }
                                        }
                                    }
                                }
                                {
                                    String Text;
                                    Brush Brush;
                                    if ( MatrixCount == 0 && ContourCount == 0 )
                                    {
                                        // The format string has no placeholder, so the text is
                                        // always "x"; gray marks a radio with nothing calculated.
                                        Text = String.Format("x", MatrixCount.ToString());
                                        Brush = Brushes.Gray;
                                    }
                                    else
                                    {
                                        Text = String.Format("M{0},C{1}", MatrixCount.ToString(), ContourCount.ToString());
                                        Brush Brush1 = Brushes.Navy;
                                        Brush = Brush1;
                                    }
                                    {
                                        Graphics Graphics = a_EventArgs.Graphics;

                                        Rectangle Rectangle1 = a_EventArgs.Bounds;
                                        // The text rectangle starts 3 pixels below the cell top
                                        // and is 3 pixels shorter, with the same width.
                                        Rectangle Rectangle2 = new Rectangle(Rectangle1.Left, Rectangle1.Top + 3, Rectangle1.Width, Rectangle1.Height - 3);

                                        Graphics.DrawString(Text, m_CalculatedObjectFont,
                                            Brush, Rectangle2, m_CalculatedObjectStringFormat);

                                        // Returning here skips the blank-cell handling below.
                                        a_EventArgs.Handled = true;
                                        return;
                                    }
                                }
                            }
                        }

                        // Reached only when the radio has no analyzed propagation, leaving the
                        // cell blank.
                        a_EventArgs.Handled = true;
                    }
                }
            }
        }

        #region Contour handling
        /// <summary>
        /// A null-safe counterpart of GetDataFromStudy; it does nothing until a study is assigned.
        /// </summary>
        public void IntroduceDataFromStudy()
        {
            if (m_MacroPropagationStudy != null)
            {
                m_RadioBrowser.
                IntroduceExternalData(this.m_MacroPropagationStudy.PropagationStudy_Analyzed.RadioList,
                                        this.m_MacroPropagationStudy.PropagationStudy_Analyzed.HeteroDataCollection);
            }
        }
        #endregion

        #region Contour calculations
        private void m_ContourButton_Click(object sender, EventArgs e)
        {
            CalculateContours();
        }

        /// <summary>
        /// Follows CalculateMatrix, but queues only contour tasks under a "Contour Calculations"
        /// group and applies no antenna height defaults. It returns at once when the browser is
        /// null. If the study has no contours, an empty group is still started.
        /// </summary>
        public void CalculateContours()
        {
            if ( m_RadioBrowser == null )
            {
                return;
            }

            m_RadioBrowser.ClearProgressToAll();
            m_ProgressBar.EditValue = 0;

            m_RadioBrowser.ExtendedRowData.Synchronyze<IRadio>(m_RadioBrowser.ObjectArray);

            // We *must* use this one: It may have changed
            List<IRadio> RadioList = m_RadioBrowser.GetPermanentlySelectedRadios();

            // As in CalculateMatrix, an empty selection leaves the UI idle and starts no group.
            if (RadioList == null || RadioList.Count == 0) return;

            ShowHideCalculationProgress(true);

            // Add the selected radios to the study
            m_MacroPropagationStudy.PropagationStudy_Analyzed.SynchronizeAndIntroduceNewSelectedRadios(m_RadioBrowser.ObjectArray, RadioList);

            // Perform everything in the context of the current user.
            UserLoginData.Apply(true, false);

            // A fresh group name replaces the current one, so Cancel now targets this contour run.
            m_TaskGroupUniqueName = TaskManager.Instance.GetUniqueTaskGroupName("Contour Calculations");

            SingleRadioPropagation Propagation;
            Int32 ContourTaskCount = 0;
            foreach (IRadio Radio in RadioList)
            {
                Propagation = this.m_MacroPropagationStudy.GetSingleRadioPropagation_Analyzed(Radio);

                if (Propagation != null)
                {
                    if (this.m_MacroPropagationStudy.IsStudyWithContours)
                    {
                        // NEW NEW - for the extensions
                        // Do *not* clear the contours in case we are computing a composite matrix
                        // There is an option in the corresponding panel to do so!

                        String Description = "Contour calculations for " + Radio.Name;

                        TaskItemDelegate Delegate3 = new TaskItemDelegate(Propagation.CalculateContours);
                        TaskItem TaskItem3 = new TaskItem(m_TaskGroupUniqueName,
                                                                    Description + ContourTaskCount.ToString(),
                                                                    Description,
                                                                    0,
                                                                    WorkItemPriority.Normal,
                                                                    true,
                                                                    Delegate3,
                                                                    this,
                                                                    null);
                        // The radio in the Tag lets OnTaskProgressEvent update this radio's row.
                        TaskItem3.Tag = Radio;
                        TaskItem3.TaskProgressEvent += new TaskItemEventHandler(OnTaskProgressEvent);

                        TaskManager.Instance.AddTaskItem(TaskItem3);
                        ContourTaskCount++;
                    }
                }
            }

            TaskGroupEventHandler TaskCompletedEvent = new TaskGroupEventHandler(OnTaskGroupCompletedEvent);
            TaskGroupEventHandler TaskProgressEvent = new TaskGroupEventHandler(OnTaskGroupProgressEvent);
            TaskGroupEventHandler TaskCancelledEvent = new TaskGroupEventHandler(OnTaskGroupCancelledEvent);

            // The same three handlers as in CalculateMatrix, so completion also refreshes the
            // analyzer and raises ContourCalculationCompletedEvent.
            TaskManager.Instance.ExecuteGroup(m_TaskGroupUniqueName, TaskCompletedEvent, TaskProgressEvent, TaskCancelledEvent);

            m_PropagationAnalyzerControl = m_ControlHelpersControl.FindControlEx(typeof(PropagationAnalyzerControl)) as PropagationAnalyzerControl;

        }
        #endregion

        /// <summary>
        /// A non-empty message shows the status bar with the message item; null or empty hides both
        /// and clears the caption.
        /// </summary>
        public void DisplayUserMessage(String a_Message)
        {
            if (a_Message != null && a_Message.Length > 0)
            {
                m_MenuBarBottom.Visible = true;
                m_MessageStaticText.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                m_MessageStaticText.Caption = a_Message;
                return;
            }

            m_MenuBarBottom.Visible = false;
            m_MessageStaticText.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            m_MessageStaticText.Caption = null;
        }

        /// <summary>
        /// Wired to the Leave event of both the browser panel and the button panel, so moving focus
        /// out clears any warning.
        /// </summary>
        private void m_RadioBrowserPanel_Leave(object sender, EventArgs e)
        {
            DisplayUserMessage(String.Empty);
        }
        #endregion

        #region Windows designer code

        /// <summary>
        /// Only components in the designer container are disposed here before the base class
        /// cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the button panel docked at the bottom and hidden, the browser panel filling the
        /// rest, and a cancel panel with the progress bar inside the button panel. It also sets up
        /// a bar manager whose tool and main bars stay hidden and whose status bar carries
        /// messages.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_MatrixCalculateButtonPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_CalculateButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_CancelCalculationsPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_ProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.m_CancelCalculationButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_RadioBrowserPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_ControlHelpersControl = new ControlHelpersControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.m_MenuBarBottom = new DevExpress.XtraBars.Bar();
            this.m_MessageStaticText = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_MatrixCalculateButtonPanel)).BeginInit();
            this.m_MatrixCalculateButtonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_CancelCalculationsPanel)).BeginInit();
            this.m_CancelCalculationsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ProgressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RadioBrowserPanel)).BeginInit();
            this.m_RadioBrowserPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // m_MatrixCalculateButtonPanel
            // 
            this.m_MatrixCalculateButtonPanel.Controls.Add(this.m_CalculateButton);
            this.m_MatrixCalculateButtonPanel.Controls.Add(this.m_CancelCalculationsPanel);
            this.m_MatrixCalculateButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_MatrixCalculateButtonPanel.Location = new System.Drawing.Point(0, 376);
            this.m_MatrixCalculateButtonPanel.Name = "m_MatrixCalculateButtonPanel";
            this.m_MatrixCalculateButtonPanel.Size = new System.Drawing.Size(446, 70);
            this.m_MatrixCalculateButtonPanel.TabIndex = 0;
            this.m_MatrixCalculateButtonPanel.Visible = false;
            this.m_MatrixCalculateButtonPanel.Leave += new System.EventHandler(this.m_RadioBrowserPanel_Leave);
            // 
            // m_CalculateButton
            // 
            this.m_CalculateButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CalculateButton.Appearance.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_CalculateButton.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.m_CalculateButton.Appearance.Options.UseFont = true;
            this.m_CalculateButton.Appearance.Options.UseForeColor = true;
            this.m_CalculateButton.Image = global::LibRadioControls.Properties.Resources.Start16x16;
            this.m_CalculateButton.ImageAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.m_CalculateButton.ImageIndex = 0;
            this.m_CalculateButton.Location = new System.Drawing.Point(319, 17);
            this.m_CalculateButton.Name = "m_CalculateButton";
            this.m_CalculateButton.Size = new System.Drawing.Size(97, 34);
            this.m_CalculateButton.TabIndex = 0;
            this.m_CalculateButton.Text = "Calculate";
            this.m_CalculateButton.Click += new System.EventHandler(this.m_CalculateButton_Click);
            // 
            // m_CancelCalculationsPanel
            // 
            this.m_CancelCalculationsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_CancelCalculationsPanel.Controls.Add(this.m_ProgressBar);
            this.m_CancelCalculationsPanel.Controls.Add(this.m_CancelCalculationButton);
            this.m_CancelCalculationsPanel.Location = new System.Drawing.Point(14, 6);
            this.m_CancelCalculationsPanel.Name = "m_CancelCalculationsPanel";
            this.m_CancelCalculationsPanel.Padding = new System.Windows.Forms.Padding(4);
            this.m_CancelCalculationsPanel.Size = new System.Drawing.Size(246, 55);
            this.m_CancelCalculationsPanel.TabIndex = 1;
            this.m_CancelCalculationsPanel.Visible = false;
            // 
            // m_ProgressBar
            // 
            this.m_ProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ProgressBar.Location = new System.Drawing.Point(95, 16);
            this.m_ProgressBar.Name = "m_ProgressBar";
            this.m_ProgressBar.Size = new System.Drawing.Size(142, 22);
            this.m_ProgressBar.TabIndex = 2;
            // 
            // m_CancelCalculationButton
            // 
            this.m_CancelCalculationButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CancelCalculationButton.Appearance.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_CancelCalculationButton.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.m_CancelCalculationButton.Appearance.Options.UseFont = true;
            this.m_CancelCalculationButton.Appearance.Options.UseForeColor = true;
            this.m_CancelCalculationButton.Image = global::LibRadioControls.Properties.Resources.VerySmallRedCross16x16;
            this.m_CancelCalculationButton.ImageIndex = 1;
            this.m_CancelCalculationButton.Location = new System.Drawing.Point(7, 11);
            this.m_CancelCalculationButton.Name = "m_CancelCalculationButton";
            this.m_CancelCalculationButton.Size = new System.Drawing.Size(79, 34);
            this.m_CancelCalculationButton.TabIndex = 1;
            this.m_CancelCalculationButton.Text = "Cancel";
            this.m_CancelCalculationButton.Click += new System.EventHandler(this.OnCancelCalculationButtonClick);
            // 
            // m_RadioBrowserPanel
            // 
            this.m_RadioBrowserPanel.Controls.Add(this.m_ControlHelpersControl);
            this.m_RadioBrowserPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_RadioBrowserPanel.Location = new System.Drawing.Point(0, 49);
            this.m_RadioBrowserPanel.Name = "m_RadioBrowserPanel";
            this.m_RadioBrowserPanel.Size = new System.Drawing.Size(446, 327);
            this.m_RadioBrowserPanel.TabIndex = 1;
            this.m_RadioBrowserPanel.Leave += new System.EventHandler(this.m_RadioBrowserPanel_Leave);
            // 
            // m_ControlHelpersControl
            // 
            this.m_ControlHelpersControl.Enabled = false;
            this.m_ControlHelpersControl.Location = new System.Drawing.Point(105, 3);
            this.m_ControlHelpersControl.Name = "m_ControlHelpersControl";
            this.m_ControlHelpersControl.Size = new System.Drawing.Size(332, 31);
            this.m_ControlHelpersControl.TabIndex = 0;
            this.m_ControlHelpersControl.Visible = false;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2,
            this.m_MenuBarBottom});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_MessageStaticText});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 2;
            this.barManager1.StatusBar = this.m_MenuBarBottom;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 1;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.Text = "Tools";
            this.bar1.Visible = false;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            this.bar2.Visible = false;
            // 
            // m_MenuBarBottom
            // 
            this.m_MenuBarBottom.BarName = "Statusbar";
            this.m_MenuBarBottom.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.m_MenuBarBottom.DockCol = 0;
            this.m_MenuBarBottom.DockRow = 0;
            this.m_MenuBarBottom.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.m_MenuBarBottom.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_MessageStaticText, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.m_MenuBarBottom.OptionsBar.AllowQuickCustomization = false;
            this.m_MenuBarBottom.OptionsBar.DrawDragBorder = false;
            this.m_MenuBarBottom.OptionsBar.UseWholeRow = true;
            this.m_MenuBarBottom.Text = "Status bar";
            this.m_MenuBarBottom.Visible = false;
            // 
            // m_MessageStaticText
            // 
            this.m_MessageStaticText.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_MessageStaticText.Glyph = global::LibRadioControls.Properties.Resources.RedCrossInRedCircle16x16;
            this.m_MessageStaticText.Id = 1;
            this.m_MessageStaticText.Name = "m_MessageStaticText";
            this.m_MessageStaticText.TextAlignment = System.Drawing.StringAlignment.Near;
            this.m_MessageStaticText.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // PropagationMatrixCalculator
            // 
            this.Controls.Add(this.m_RadioBrowserPanel);
            this.Controls.Add(this.m_MatrixCalculateButtonPanel);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PropagationMatrixCalculator";
            this.Size = new System.Drawing.Size(446, 469);
            ((System.ComponentModel.ISupportInitialize)(this.m_MatrixCalculateButtonPanel)).EndInit();
            this.m_MatrixCalculateButtonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_CancelCalculationsPanel)).EndInit();
            this.m_CancelCalculationsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ProgressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RadioBrowserPanel)).EndInit();
            this.m_RadioBrowserPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl m_MatrixCalculateButtonPanel;
        private DevExpress.XtraEditors.PanelControl m_RadioBrowserPanel;
        private DevExpress.XtraEditors.PanelControl m_CancelCalculationsPanel;
        private DevExpress.XtraEditors.ProgressBarControl m_ProgressBar;
        /// <summary>
        /// Disabled and hidden; used only to find the PropagationAnalyzerControl through
        /// FindControlEx.
        /// </summary>
        private ControlHelpersControl m_ControlHelpersControl;
        private DevExpress.XtraEditors.SimpleButton m_CalculateButton;
        private DevExpress.XtraEditors.SimpleButton m_CancelCalculationButton;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar2;
        /// <summary>
        /// Hidden at start and shown only by DisplayUserMessage while a message is present.
        /// </summary>
        private DevExpress.XtraBars.Bar m_MenuBarBottom;
        /// <summary>
        /// Shows the message caption next to a red-cross glyph; its visibility is switched together
        /// with the status bar.
        /// </summary>
        private DevExpress.XtraBars.BarStaticItem m_MessageStaticText;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        #endregion
    }
}
