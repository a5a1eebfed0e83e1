/*
 * Shows the radios of a propagation study in a tree list with frequency, exception,
 * interference-rank, percent-interference and BEA columns, and drives the interference analyzer
 * control when a row is chosen. Selecting a radio pushes its exceptions to the inspector, fills
 * the interfering-radio browser, and shows its received-interference matrix and contours on the
 * map. When a radio has no interfering list yet, a TaskItem runs the ranking analysis, and its
 * completed handler re-enters the list fill on the control's thread with extraction turned off.
 * The analyzer control property must be set before any selection, since the selection, task and
 * clear paths dereference it without a check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LibControls;
using LibCore;
using LibCore.Data;
using LibCore.Units;
using LibGeotools;
using LibOpenGL;
using LibPluginInterfaces;
using LibPointCollections.Geo;
using LibPropagation;
using LibRadioDatabases;
using LibRadioEngineering;
using LibRasterEngine;
using LibSharedHelpers;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace LibRadioControls
{
	public class AnalyzedRadioBrowser : TreeViewRadioBrowser
	{
		/// <summary>
		/// Matches PopulateInterfereingList so that method can hand itself to Control.Invoke when
		/// it is called from a thread other than the one that owns the control.
		/// </summary>
		public delegate void PopulateInterfereingListPrototype(
			SingleRadioPropagation a_AnalyzedSingleRadioPropagation, bool a_ExtractIfNotAvailable);

		/// <summary>
		/// Supplies the macro study, the interfering-radio browser and the map display; it stays
		/// null until the property is set.
		/// </summary>
		private InterferenceAnalyzerControl m_InterferenceAnalyzerControl;

		private System.ComponentModel.IContainer components = null;

		public InterferenceAnalyzerControl InterferenceAnalyzerControl
		{
			get
			{
				return m_InterferenceAnalyzerControl;
			}
			set
			{
				m_InterferenceAnalyzerControl = value;
			}
		}

		/// <summary>
		/// Each constant serves as caption, field name and column name at once, so
		/// GetTreeNodeColumnData can look up the caused column by name to learn whether the
		/// clearance columns exist yet.
		/// </summary>
		private const string c_Clearance_Caused = "Clr Caused";
		private const string c_Clearance_Received = "Clr Received";
		public const string c_Clearance_Smallest = "Contour Clr";

		/// <summary>
		/// Position of the Ix Rank column; it must equal the index of IxRank in the row array built
		/// by GetTreeNodeColumnData (check state 0, frequency 1, exceptions 2, rank 3), because
		/// UpdateReceiveInterferenceRank writes the rank cell through this number.
		/// </summary>
		int c_RandkColumnAbsoluteIndex = 3;

		public AnalyzedRadioBrowser()
		{
			InitializeComponent();
			// Columns are added once, here, after the form setup; the values for each row are
			// produced in GetTreeNodeColumnData in the same order.
			InitializeColumns();
		}

		public void InitializeColumns()
		{
			// The menu bar starts visible; PopulateTreeList hides it again whenever the study is
			// empty.
			MenuBarVisibility = true;

			// Frequency
			TreeListColumn frequencyColumn = m_TreeList.Columns.Add();
			frequencyColumn.Caption = "Frequency";
			frequencyColumn.FieldName = "Frequency";
			frequencyColumn.Name = "m_Frequency";
			frequencyColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
			// "#.####" shows up to four decimals and drops a leading zero, so 146.52 prints as
			// "146.52" and 0.5 as ".5".
			frequencyColumn.Format.FormatString = "#.####";
			frequencyColumn.OptionsColumn.AllowEdit = false;
			frequencyColumn.OptionsColumn.AllowMove = false;
			frequencyColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
			frequencyColumn.OptionsColumn.AllowSize = true;
			frequencyColumn.OptionsColumn.ReadOnly = true;
			frequencyColumn.OptionsColumn.ShowInCustomizationForm = false;
			frequencyColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
			frequencyColumn.VisibleIndex = 1;
			frequencyColumn.Width = 72;

			// Exceptions
			TreeListColumn exceptionsColumn = m_TreeList.Columns.Add();
			exceptionsColumn.Caption = "Exceptions";
			exceptionsColumn.FieldName = "ShortExceptions";
			exceptionsColumn.Name = "m_ShortExceptions";
			exceptionsColumn.OptionsColumn.AllowEdit = false;
			exceptionsColumn.OptionsColumn.AllowMove = false;
			exceptionsColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
			exceptionsColumn.OptionsColumn.AllowSize = true;
			exceptionsColumn.OptionsColumn.ReadOnly = true;
			exceptionsColumn.OptionsColumn.ShowInCustomizationForm = false;
			exceptionsColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.None;
			exceptionsColumn.VisibleIndex = 2;
			exceptionsColumn.Width = 72;
            
			// Ix Rank
			TreeListColumn ixRankColumn = m_TreeList.Columns.Add();
			ixRankColumn.Caption = "Ix Rank";
			ixRankColumn.FieldName = "IxRank";
			ixRankColumn.Name = "m_IxRank";
			ixRankColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
			// "0.0" keeps one decimal, so a rank of 12.345 shows as 12.3.
			ixRankColumn.Format.FormatString = "0.0";
			ixRankColumn.OptionsColumn.AllowEdit = false;
			ixRankColumn.OptionsColumn.AllowMove = false;
			ixRankColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
			ixRankColumn.OptionsColumn.AllowSize = true;
			ixRankColumn.OptionsColumn.AllowSort = true;
			ixRankColumn.OptionsColumn.ReadOnly = true;
			// Sorting the rank column descending puts the radios with the highest interference
			// rank at the top.
			ixRankColumn.SortOrder = System.Windows.Forms.SortOrder.Descending;
			ixRankColumn.OptionsColumn.ShowInCustomizationForm = false;
			frequencyColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
			ixRankColumn.VisibleIndex = 3;
			// Pinned to the shared index so UpdateReceiveInterferenceRank can address this cell by
			// number rather than by name.
			ixRankColumn.AbsoluteIndex = c_RandkColumnAbsoluteIndex;
			ixRankColumn.Width = 64;
            
			// Percentage of Interference Received
			TreeListColumn percentInterferenceColumn = m_TreeList.Columns.Add();
			percentInterferenceColumn.Caption = "% Ix Received";
			percentInterferenceColumn.FieldName = "PercentIxReceived";
			percentInterferenceColumn.Name = "m_PercentIxReceived";
			percentInterferenceColumn.OptionsColumn.AllowEdit = false;
			percentInterferenceColumn.OptionsColumn.AllowMove = false;
			percentInterferenceColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
			percentInterferenceColumn.OptionsColumn.AllowSize = true;
			percentInterferenceColumn.OptionsColumn.ReadOnly = true;
			percentInterferenceColumn.OptionsColumn.ShowInCustomizationForm = false;
			percentInterferenceColumn.VisibleIndex = 4;
			percentInterferenceColumn.AbsoluteIndex = 4;
			percentInterferenceColumn.Width = 70;
            
			// BEA
			TreeListColumn beaColumn = m_TreeList.Columns.Add();
			beaColumn.Caption = "BEA";
			beaColumn.FieldName = "BEA";
			beaColumn.Name = "m_BEA";
			beaColumn.OptionsColumn.AllowEdit = false;
			beaColumn.OptionsColumn.AllowMove = false;
			beaColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
			beaColumn.OptionsColumn.AllowSize = true;
			beaColumn.OptionsColumn.ReadOnly = true;
			beaColumn.OptionsColumn.ShowInCustomizationForm = false;
			beaColumn.VisibleIndex = 5;
			beaColumn.AbsoluteIndex = 5;
			beaColumn.Width = 70;
		}

		/// <summary>
		/// Populate the node tree with the content of the propagation study.
		/// </summary>
		protected override void PopulateTreeList()
		{
			base.PopulateTreeList();
			// Shown only when a study is loaded and holds at least one radio, so the menu is
			// offered only when there are rows to act on.
			MenuBarVisibility = m_PropagationStudy != null && m_PropagationStudy.Count > 0;
		}

		/// <summary>
		/// Populate the InterferingRadioBrowser with a list of InterferingRadio objects. Optionally, extract the InterferingRadio List.
		/// </summary>
		/// <param name="a_AnalyzedSingleRadioPropagation"></param>
		/// <param name="a_ExtractIfNotAvailable"></param>
		private void PopulateInterfereingList(
			SingleRadioPropagation a_AnalyzedSingleRadioPropagation, bool a_ExtractIfNotAvailable)
		{
			// The task completed handler is among the callers and may run off the control's
			// thread; in that case the method re-invokes itself synchronously through
			// Control.Invoke with the same arguments and returns, so the body below runs on the
			// control's thread.
			if (InvokeRequired == true)
			{
				PopulateInterfereingListPrototype m = PopulateInterfereingList;
				Invoke(m, new object[] { a_AnalyzedSingleRadioPropagation, a_ExtractIfNotAvailable });
				return;
			}

			MacroPropagationStudy macroPropagationStudy = m_InterferenceAnalyzerControl.MacroPropagationStudy;
			// Both references come from the analyzer control; if either is missing the error is
			// logged and the interfering browser is left as it was.
			if (macroPropagationStudy == null)
			{
				Log.Error("Missing MacroPropagationStudy. Cannot populate the Interfering List");
				return;
			}

			InterferingRadioBrowser interferingRadioBrowser = m_InterferenceAnalyzerControl.InterferingRadioBrowser;
			if (interferingRadioBrowser == null)
			{
				Log.Error("AnalyzedRadioBrowser is missing a valid reference to InterferingRadioBrowser");
				return;
			}

			// Lets pending window messages run before the interfering browser is cleared or
			// refilled.
			Application.DoEvents();

			// Just clear the node if the Interfering Radio List is not availalbe
			if (a_AnalyzedSingleRadioPropagation.InterferingRadioList == null)
			{
				// With no interfering list the browser is emptied first, so it does not keep
				// showing the radios of the previously selected row.
				interferingRadioBrowser.ClearNodes();
				// When extraction is requested the method returns here and the completed handler
				// later calls back with false to fill the browser; with false it falls through and
				// introduces whatever InterferingStudy the propagation currently holds.
				if (a_ExtractIfNotAvailable == true)
				{
					// One click selects the row through several events; one extraction runs at a time.
					TaskItem l_TaskItem = a_AnalyzedSingleRadioPropagation.TaskItem_ExtarctingInterferingRadios;
					// A new extraction starts only when none was ever started for this propagation
					// or the last one reports done, so repeated selection events for the same row
					// do not stack tasks.
					if (l_TaskItem == null || l_TaskItem.IsDone)
						ExtractInterferingRadiosInSeparateThread(a_AnalyzedSingleRadioPropagation);
					return;
				}
			}
			// Reached when a list exists, or when none exists and no extraction was asked for.
			interferingRadioBrowser.IntroducePropagationStudy(a_AnalyzedSingleRadioPropagation.InterferingStudy);
			m_InterferenceAnalyzerControl.DisplayRadioLabels(a_AnalyzedSingleRadioPropagation);
			Application.DoEvents();
		}

		/// <summary>
		/// Invoke a peoperly constructed TaskItem to extract Interfering Radio
		/// </summary>
		/// <param name="a_AnalyzedSingleRadioPropagation"></param>
		private void ExtractInterferingRadiosInSeparateThread(
			SingleRadioPropagation a_AnalyzedSingleRadioPropagation)
		{
			// Create the method to be executed
			TaskItemDelegate taskMethodDelegate = new TaskItemDelegate(ExtractInterferingRadiosThread);

			// Setup up the TaskItem
			TaskItem taskItem = new TaskItem(
				"Extract Interfering Radios",
				"Extract Interfering Radios for " + a_AnalyzedSingleRadioPropagation.Radio.Name,
				null, // No help keyword for this task
				0,
				WorkItemPriority.Normal,
				true, // Immediate execution, without waiting in the queue of WorkItemQueue
				taskMethodDelegate,
				this, // Pass this by reference
				null); // OnCompleted event handler

			// Assign the TaskItem to the AnalyzedSingleRadioPropagation, so we could reference it later
			// if task is cancelled
			a_AnalyzedSingleRadioPropagation.TaskItem_ExtarctingInterferingRadios = taskItem;

			// Assign the TaskItem.Tag as a reference to the AnalyzedSingleRadioPropagation
			taskItem.Tag = a_AnalyzedSingleRadioPropagation;

			// Register the Task Progress Event
			taskItem.TaskProgressEvent +=
				new TaskItemEventHandler(OnTaskProgressEvent_ExtractInterferingRadios);

			// Register the Task Completed Event
			taskItem.TaskCompletedEvent +=
				new TaskItemEventHandler(OnTaskCompletedEvent_ExtractInterferingRadios);

			// Register the Task Cancelled Event
			taskItem.TaskCancelledEvent +=
				new TaskItemEventHandler(OnTaskCancelledEvent_ExtractInterferingRadios);

			// Start the progress bar.
			// It will remain active till the task is completed or cancelled
			m_InterferenceAnalyzerControl.InterferingRadioBrowser.StartProgressBar("Analyzing interferors for " + a_AnalyzedSingleRadioPropagation.Radio.Name);

			// Invoke the task item, so it could do its way efficiently
			taskItem.ExecuteTaskItem();
		}

		/// <summary>
		/// The body of the thread that will be controlled by TaskItem, which is a helper class 
		/// that helps to standardize the Thread management.
		/// TaskItem can also work without threads (see OnTaskCompletedEvent_ExtractInterferingRadios)
		/// </summary>
		/// <param name="a_Task"></param>
		/// <returns></returns>
		private object ExtractInterferingRadiosThread(TaskItem a_Task)
		{
			// A task cancelled before it began acknowledges the cancel and returns false without
			// touching the study.
			if (a_Task != null && a_Task.Cancelled == true)
			{
				a_Task.AcknowledgeCancel();
				return false;
			}

			if (a_Task != null)
			{
				a_Task.InitializeTask();
				// Progress runs from 0 to 2 in steps of 1; setting the value to 1 next puts the
				// bar at the halfway mark while the single analysis call runs.
				a_Task.InitializeTaskProgress(0, 2, 1);
			}
			
			a_Task.ProgressValue = 1;

			// The TaskItem should have a reference to AnalyzedSingleRadioPropagation assigned to a_Task.Tag
			SingleRadioPropagation analyzedSingleRadioPropagation = a_Task.Tag as SingleRadioPropagation;
			// The Tag was set to the propagation when the task was built; without it the task is
			// cancelled and acknowledged and false is returned.
			if (analyzedSingleRadioPropagation == null)
			{
				Log.Error("TaskItem is missing a valid reference to SingleRadioPropagation for which Interfering radios to be extracted.");
				a_Task.CancelAndAcknowledge();
				return false;
			}

			try
			{
				// Builds and ranks the interfering radios for this propagation; once the task
				// completes, the completed handler refills the browser from the same propagation.
				m_InterferenceAnalyzerControl.MacroPropagationStudy.AnalyzeInterferingRadiosAndRankThem(
					analyzedSingleRadioPropagation);
			}
			catch
			{
			}

			if (a_Task != null)
			{
				a_Task.Completed();
			}
			return true;
		}

		/// <summary>
		/// Progress notification for the Interfering Radio Browser
		/// </summary>
		/// <param name="a_TaskItemSender"></param>
		/// <param name="a_EventArgs"></param>
		private void OnTaskProgressEvent_ExtractInterferingRadios(TaskItem a_TaskItemSender, EventArgs a_EventArgs)
		{
		}

		/// <summary>
		/// Upon task completion, initialize the Inerfering radio list. 
		/// This could be done quite efficiently, because the TaskItem supports asynchronized calls to be made from
		/// any thread to stop the progress bar and clear the progress.
		/// </summary>
		/// <param name="a_TaskItem"></param>
		/// <param name="a_EventArgs"></param>
		void OnTaskCompletedEvent_ExtractInterferingRadios(TaskItem a_TaskItem, EventArgs a_EventArgs)
		{
			// Without a task there is no Tag from which to recover the propagation.
			if (a_TaskItem == null)
			{
				Log.Error("Invalid TaskItem in OnTaskCompletedEvent");
				return;
			}

			// Finish the progress bar.
			m_InterferenceAnalyzerControl.InterferingRadioBrowser.StopProgressBar();

			// The TaskItem should have a reference to AnalyzedSingleRadioPropagation assigned to a_TaskItem.Tag
			SingleRadioPropagation  analyzedSingleRadioPropagation = a_TaskItem.Tag as SingleRadioPropagation;
			if (analyzedSingleRadioPropagation == null)
			{
				Log.Error("TaskItem is missing a valid reference to SingleRadioPropagation for which Interfering radios to be extracted.");
				a_TaskItem.CancelAndAcknowledge();
				return;
			}

			// Passing false keeps a still-missing list from starting another extraction, so an
			// analysis that produced nothing cannot restart itself in a loop.
			PopulateInterfereingList(analyzedSingleRadioPropagation, false);
		}

		/// <summary>
		/// If cancelled on user's demand, the hook is that the progress bar is finished immediately.
		/// </summary>
		/// <param name="a_TaskItem"></param>
		/// <param name="a_EventArgs"></param>
		private void OnTaskCancelledEvent_ExtractInterferingRadios(TaskItem a_TaskItem, EventArgs a_EventArgs)
		{
			if (a_TaskItem == null)
			{
				Log.Error("Invalid TaskItem in OnTaskCancelledEvent");
				return;
			}

			// Hide the progress bar and finish the subtask.
			m_InterferenceAnalyzerControl.InterferingRadioBrowser.StopProgressBar();

			// The TaskItem should have a reference to AnalyzedSingleRadioPropagation assigned to a_TaskItem.Tag
			SingleRadioPropagation analyzedSingleRadioPropagation = a_TaskItem.Tag as SingleRadioPropagation;
			// After this check the partial InterferingStudy is dropped, so nothing from the
			// cancelled run stays on the propagation for a later selection to show.
			if (analyzedSingleRadioPropagation == null)
			{
				Log.Error("TaskItem is missing a valid reference to SingleRadioPropagation for which Interfering radios to be extracted.");
				a_TaskItem.CancelAndAcknowledge();
				return;
			}

			// Clean up the totally cancelled InterferingStudy
			analyzedSingleRadioPropagation.InterferingStudy = null;

			Application.DoEvents();
		}

		/// <summary>
		/// Upon selecting the radio, update the color marks
		/// </summary>
		/// <param name="a_AnalyzedSingleRadioPropagation"></param>
		protected override void OnActiveRadioSelected(
			SingleRadioPropagation a_AnalyzedSingleRadioPropagation)
		{
			// Row selection coming from the base class goes through the same public path that
			// outside callers use.
			SetActiveRadio(a_AnalyzedSingleRadioPropagation);
		}

		#region General Radio Notification Methods

		/// <summary>
		/// Set the active analyzed radio propagation, display it in the interference matrix.
		/// </summary>
		/// <param name="a_AnalyzedSingleRadioPropagation"></param>
		public void SetActiveRadio(SingleRadioPropagation a_AnalyzedSingleRadioPropagation)
		{
			// Pushes this radio's exceptions to the shared inspector; the interfering-list fill
			// may start a background extraction and return before it ends, so the matrix and
			// contours below are shown without waiting for it.
			ExceptionInspector.SetException(a_AnalyzedSingleRadioPropagation.Radio.Exceptions);
			PopulateInterfereingList(a_AnalyzedSingleRadioPropagation, true);
			DisplayInterferenceReceivedMatrix(a_AnalyzedSingleRadioPropagation);
			m_InterferenceAnalyzerControl.SetupRadioContours(a_AnalyzedSingleRadioPropagation);
			SetActiveSingleRadioPropagation(a_AnalyzedSingleRadioPropagation);
		}

		protected override void OnActiveMatrixSelected(PropagationMatrix a_PropagationMatrix)
		{
			// A null selection is ignored and the current map display stays as it is.
			if (a_PropagationMatrix == null)
			{
				return;
			}
			// Field-strength matrices take the descriptor's FSColorTable, whereas interference
			// matrices take the settings' IxColorTable.
			ColorTable colorTable = a_PropagationMatrix.PropagationMatrixDescriptor.FSColorTable;

			m_InterferenceAnalyzerControl.DisplaySingleMatrix(a_PropagationMatrix.Matrix, colorTable, true);
			// The matrix carries only its radio, so the matching propagation is looked up in the
			// study to draw that radio's contours.
			SingleRadioPropagation singleRadioPropagation = m_PropagationStudy.GetSingleRadioPropagation(a_PropagationMatrix.Radio);
			m_InterferenceAnalyzerControl.SetupRadioContours(singleRadioPropagation);
		}

		protected override void OnActiveInterferenceMatrixSelected(InterferenceMatrix a_InterferenceMatrix)
		{
			if (a_InterferenceMatrix == null)
			{
				return;
			}
			ColorTable colorTable = a_InterferenceMatrix.InterferenceSettings.IxColorTable;

			m_InterferenceAnalyzerControl.DisplaySingleMatrix(a_InterferenceMatrix.Matrix, colorTable, true);
		}

		#endregion General Radio Notification Methods

		#region Compute Interference Matrix for Analyzed Single Radio Propagation

		public void CalculateInterferenceForActiveRadio()
		{
			// Does nothing when no row is active.
			SingleRadioPropagation l_SingleRadioPropagation = GetActiveSingleRadioPropagation();
			if (l_SingleRadioPropagation == null)
			{
				return;
			}

			CalculateInterference(l_SingleRadioPropagation);
		}

		public void CalculateInterference(SingleRadioPropagation l_SingleRadioPropagation)
		{
		}

		#endregion Compute Interference Matrix for Analyzed Single Radio Propagation

		#region overrides

		/// <summary>
		/// Adds the three clearance columns, each placed last in the visible order; only the
		/// smallest-clearance column is shown, while the caused and received columns are created
		/// hidden but still take their slot in the row values.
		/// </summary>
		private void AddContourClearanceColumns() 
		{
			// Smallest Contour Clearance
			TreeListColumn contourClearanceColumn = m_TreeList.Columns.Add();
			contourClearanceColumn.Caption = c_Clearance_Smallest;
			contourClearanceColumn.FieldName = c_Clearance_Smallest;
			contourClearanceColumn.Name = c_Clearance_Smallest;
			contourClearanceColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
			// "0.##" prints at most two decimals, so 3.456 shows as 3.46 and 2 as 2.
			contourClearanceColumn.Format.FormatString = "0.##";
			contourClearanceColumn.OptionsColumn.AllowEdit = false;
			contourClearanceColumn.OptionsColumn.AllowMove = false;
			contourClearanceColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
			contourClearanceColumn.OptionsColumn.AllowSize = true;
			contourClearanceColumn.OptionsColumn.ReadOnly = true;
			contourClearanceColumn.OptionsColumn.ShowInCustomizationForm = false;
			// Right after Add the new column is the last one, so Count-1 places it at the end.
			contourClearanceColumn.VisibleIndex = m_TreeList.Columns.Count-1;
			contourClearanceColumn.Width = 70;

			// Proposed Radio Contour Clearance Pene Existing
			TreeListColumn contourClearanceColumn_ProposedCausing = m_TreeList.Columns.Add();
			contourClearanceColumn_ProposedCausing.Caption = c_Clearance_Caused;
			contourClearanceColumn_ProposedCausing.FieldName = c_Clearance_Caused;
			contourClearanceColumn_ProposedCausing.Name = c_Clearance_Caused;
			contourClearanceColumn_ProposedCausing.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
			contourClearanceColumn_ProposedCausing.Format.FormatString = "0.##";
			contourClearanceColumn_ProposedCausing.OptionsColumn.AllowEdit = false;
			contourClearanceColumn_ProposedCausing.OptionsColumn.AllowMove = false;
			contourClearanceColumn_ProposedCausing.OptionsColumn.AllowMoveToCustomizationForm = false;
			contourClearanceColumn_ProposedCausing.OptionsColumn.AllowSize = true;
			contourClearanceColumn_ProposedCausing.OptionsColumn.ReadOnly = true;
			contourClearanceColumn_ProposedCausing.OptionsColumn.ShowInCustomizationForm = false;
			contourClearanceColumn_ProposedCausing.VisibleIndex = m_TreeList.Columns.Count-1;
			contourClearanceColumn_ProposedCausing.Width = 70;
            contourClearanceColumn_ProposedCausing.Visible = false;

			// Existing Radio Contour Clearance Pene Proposed
			TreeListColumn contourClearanceColumn_ReceivedProposed = m_TreeList.Columns.Add();
			contourClearanceColumn_ReceivedProposed.Caption = c_Clearance_Received;
			contourClearanceColumn_ReceivedProposed.FieldName = c_Clearance_Received;
			contourClearanceColumn_ReceivedProposed.Name = c_Clearance_Received;
			contourClearanceColumn_ReceivedProposed.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
			contourClearanceColumn_ReceivedProposed.Format.FormatString = "0.##";
			contourClearanceColumn_ReceivedProposed.OptionsColumn.AllowEdit = false;
			contourClearanceColumn_ReceivedProposed.OptionsColumn.AllowMove = false;
			contourClearanceColumn_ReceivedProposed.OptionsColumn.AllowMoveToCustomizationForm = false;
			contourClearanceColumn_ReceivedProposed.OptionsColumn.AllowSize = true;
			contourClearanceColumn_ReceivedProposed.OptionsColumn.ReadOnly = true;
			contourClearanceColumn_ReceivedProposed.OptionsColumn.ShowInCustomizationForm = false;
			contourClearanceColumn_ReceivedProposed.VisibleIndex = m_TreeList.Columns.Count-1;
			contourClearanceColumn_ReceivedProposed.Width = 70;
            contourClearanceColumn_ReceivedProposed.Visible = false;
		}

		protected override object[] GetTreeNodeColumnData(SingleRadioPropagation a_SingleRadioPropagation)
		{
			if (a_SingleRadioPropagation == null)
			{
				return base.GetTreeNodeColumnData(a_SingleRadioPropagation);
			}

			// NaN remains in the cell when the radio has no combined interference matrix.
			Percent percentInterference = (Percent)double.NaN;
			InterferenceMatrix interferenceMatrix = a_SingleRadioPropagation.GetInterferenceMatrix_FromMany();
			if (interferenceMatrix != null)
			{
				percentInterference = interferenceMatrix.PercentInterference;
			}
			
			bool checkState = m_PropagationStudy.GetCheckState(a_SingleRadioPropagation.Radio);

			// The order of values must follow the column order from InitializeColumns and
			// AddContourClearanceColumns; for example IxRank is the fourth value, index 3,
			// matching c_RandkColumnAbsoluteIndex.
			List<object> lst = new List<object>();

			// Checked Value
			lst.Add(checkState);
			// Frequency
			lst.Add(a_SingleRadioPropagation.Radio.Frequency);
			// ShortExceptions
			lst.Add(a_SingleRadioPropagation.Radio.ShortExceptions);
			// IxRank
			lst.Add(a_SingleRadioPropagation.IxRank);
			// Percentage of interference
			lst.Add(percentInterference);
			// BEA
			lst.Add(a_SingleRadioPropagation.BEAStatus);

            // Clearance values are appended only for radios whose existing-causing distance is a
            // number, in the column order smallest, caused, received; the first such radio creates
            // the columns, and later ones find the caused column by name and skip creation.
            if (!a_SingleRadioPropagation.DistanceExistingCausingToProposed.IsNaN())
            {
                TreeListColumn treeListColumn = m_TreeList.Columns.ColumnByName(c_Clearance_Caused);
                if (treeListColumn == null)
                {
                    AddContourClearanceColumns();
                }
                // Clearance_Smallest
                lst.Add(a_SingleRadioPropagation.DistanceSmallestProposedAndCausing);
                // Clearance_Proposed causing
                lst.Add(a_SingleRadioPropagation.DistanceProposedCausingToExisting);
                // Clearance_Existing causing
                lst.Add(
                    a_SingleRadioPropagation.DistanceExistingCausingToProposed);
            }

			return lst.ToArray();
		}

		public void SetActiveRadioAndInterferenceMatrix(
			SingleRadioPropagation a_SingleRadioPropagation)
		{
			if (a_SingleRadioPropagation == null)
			{
				return;
			}

			SetActiveSingleRadioPropagation(a_SingleRadioPropagation);
		}

		/// <summary>
		/// Refreshes only the rank cell of each top-level node from its tagged propagation, between
		/// BeginUpdate and EndUpdate so the tree repaints once; child nodes are not visited.
		/// </summary>
		public void UpdateReceiveInterferenceRank()
		{
			m_TreeList.BeginUpdate();

			for (int i = 0; i < m_TreeList.Nodes.Count; i++)
			{
				TreeListNode node = m_TreeList.Nodes[i];
				if (node == null)
				{
					continue;
				}

				SingleRadioPropagation singleRadioPropagation_Interfering = node.Tag as SingleRadioPropagation;
				if (singleRadioPropagation_Interfering != null)
				{
					node.SetValue(c_RandkColumnAbsoluteIndex, singleRadioPropagation_Interfering.IxRank);
				}
			}

			m_TreeList.EndUpdate();
		}

		private void DisplayInterferenceReceivedMatrix(SingleRadioPropagation a_SingleRadioPropagation)
		{
			// A null radio or a missing matrix leaves matrix and color table null, which ClearAll
			// relies on to blank the displayed matrix.
			InterferenceMatrix interferenceMatrix = null;
			GeoMatrixF geoMatrix = null;
			ColorTable colorTable = null;

			if (a_SingleRadioPropagation != null)
			{
				interferenceMatrix = a_SingleRadioPropagation.GetInterferenceMatrix_FromMany();
				if (interferenceMatrix != null)
				{
					geoMatrix = interferenceMatrix.Matrix;
					colorTable = interferenceMatrix.InterferenceSettings.IxColorTable;
				}
			}

			m_InterferenceAnalyzerControl.DisplaySingleMatrix(geoMatrix, colorTable, true);
			// The map is centred on the same radio, including the null passed by ClearAll.
			m_InterferenceAnalyzerControl.CenterMapOnRadio(a_SingleRadioPropagation, true);
		}
		
		public override void ClearAll()
		{
			// Rows are cleared first, then the analyzer control, then the displayed matrix.
			base.ClearAll();
			m_InterferenceAnalyzerControl.ClearAll();
			DisplayInterferenceReceivedMatrix(null);
		}

		/// <summary>
		/// Returns true only when the focused column is the exceptions column and the inspector
		/// form has been shown.
		/// </summary>
		protected override bool OnCustomDoubleClick()
		{
			// Show form for ShortException directly when double clicked.
			// The user does not have to click the exception cell and then
			// click the button that popups besides the exception.
			if (m_TreeList.FocusedColumn.FieldName == "ShortExceptions")
			{
				ExceptionInspector.Instance.ShowForm();
				return true;
			}
			return false;
		}

		#endregion overrides

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Enables drag-and-drop on the browser and sets its font scaling base.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "AnalyzedRadioBrowser";
			this.ResumeLayout(false);
		}
	}
}
