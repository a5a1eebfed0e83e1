/*
 * Runs interference analysis over a list of single-radio propagations and shows per-radio progress
 * in a small tool window. AnalyzeInterferingRadios stores the analyzer control and the list, sizes
 * the progress bar to the list, and runs the extraction loop on the calling thread with no task.
 * It then calls AnalysisFinished, which refreshes the analyzer control and hides the window.
 * SetProgress and AnalysisFinished use Invoke to run themselves on the UI thread when called from
 * another thread. The extraction loop also accepts a TaskItem for cancellation and completion, and
 * skips those steps when it is null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using LibCore;
using LibPropagation;

namespace LibRadioControls
{
    /// <summary>
    /// Summary description for AnalyzeInterferingProgressForm.
    /// </summary>
    public class AnalyzeInterferingProgressForm : DevExpress.XtraEditors.XtraForm
    {   // This Delegate sets the progress value from another thread
        // If necessary, it uses Invoke() to communicate the new value to the UI
        // thread and set it there.
        public delegate void SetProgressPrototype(string a_ProgressMessage, int a_Progress);
        /// <summary>
        /// Lets AnalysisFinished call itself again on the UI thread through Invoke.
        /// </summary>
        public delegate void AnalysisFinishedPrototype();
        private DevExpress.XtraEditors.SimpleButton m_CancelButton;
        private DevExpress.XtraEditors.ProgressBarControl m_ProgressbarControl;
        private System.ComponentModel.IContainer components = null;

        private TaskItem m_TaskItem;
        private DevExpress.XtraEditors.LabelControl m_ProgressMessageLabel;
        private InterferenceAnalyzerControl m_InterferenceAnalyzerControl;
        /// <summary>
        /// Set by AnalyzeInterferingRadios and read by the extraction loop, so it must be assigned
        /// before that loop runs.
        /// </summary>
        private List<SingleRadioPropagation> m_AnalyzedSingleRadioList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_ProgressMessageLabel = new DevExpress.XtraEditors.LabelControl();
            this.m_ProgressbarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.m_CancelButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_ProgressbarControl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ProgressMessageLabel
            // 
            this.m_ProgressMessageLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_ProgressMessageLabel.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.m_ProgressMessageLabel.Appearance.Options.UseFont = true;
            this.m_ProgressMessageLabel.Appearance.Options.UseForeColor = true;
            this.m_ProgressMessageLabel.AutoEllipsis = true;
            this.m_ProgressMessageLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_ProgressMessageLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_ProgressMessageLabel.Location = new System.Drawing.Point(12, 12);
            this.m_ProgressMessageLabel.Name = "m_ProgressMessageLabel";
            this.m_ProgressMessageLabel.Size = new System.Drawing.Size(308, 20);
            this.m_ProgressMessageLabel.TabIndex = 4;
            // 
            // m_ProgressbarControl
            // 
            this.m_ProgressbarControl.Location = new System.Drawing.Point(12, 38);
            this.m_ProgressbarControl.Name = "m_ProgressbarControl";
            this.m_ProgressbarControl.Properties.PercentView = false;
            this.m_ProgressbarControl.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            this.m_ProgressbarControl.Size = new System.Drawing.Size(308, 18);
            this.m_ProgressbarControl.TabIndex = 5;
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Image = LibRadioControls.Properties.Resources.Cancel16x16;
            this.m_CancelButton.Location = new System.Drawing.Point(129, 60);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 26);
            this.m_CancelButton.TabIndex = 2;
            this.m_CancelButton.Text = "Cancel";
            this.m_CancelButton.Click += new System.EventHandler(this.m_CancelButton_Click);
            // 
            // AnalyzeInterferingProgressForm
            // 
            this.ClientSize = new System.Drawing.Size(333, 94);
            this.Controls.Add(this.m_ProgressbarControl);
            this.Controls.Add(this.m_ProgressMessageLabel);
            this.Controls.Add(this.m_CancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AnalyzeInterferingProgressForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Analyze Interfering Progress";
            ((System.ComponentModel.ISupportInitialize)(this.m_ProgressbarControl.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        public AnalyzeInterferingProgressForm()
        {            
            InitializeComponent();
            // Owning the window by the main form keeps it above that form, and CenterParent places
            // it over the main form.
            this.Owner = MainFormReference.MainForm;
        }
        /// <summary>
        /// Sets the number of steps and rewinds the bar to zero; AnalyzeInterferingRadios sets
        /// Maximum itself and does not reset the position.
        /// </summary>
        public void InitializeProgressBar(int a_MaxNumSteps)
        {
            m_ProgressbarControl.Properties.Maximum = a_MaxNumSteps;
            m_ProgressbarControl.Position = 0;
        }

        // This Delegate sets the progress value from another thread
        // If necessary, it uses Invoke() to communicate the new value to the UI
        // thread and set it there.
        public void SetProgress(string a_ProgressMessage, int a_Progress)
        {
            // From a worker thread, Invoke blocks until the UI thread has run SetProgress with the
            // same arguments, which then takes the else branch.
            if (this.InvokeRequired)
            {
                SetProgressPrototype d = new SetProgressPrototype(this.SetProgress);

                object[] args = new object[2];
                args[0] = a_ProgressMessage;
                args[1] = a_Progress;

                this.Invoke(d, args);
            }
            else
            {
                m_ProgressMessageLabel.Text = a_ProgressMessage;
                m_ProgressbarControl.Position = a_Progress;
                // The analysis runs on the UI thread when started by AnalyzeInterferingRadios, so
                // pumping messages here lets the label and bar repaint between radios.
                Application.DoEvents();
            }
        }
        public void AnalysisFinished()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new AnalysisFinishedPrototype(this.AnalysisFinished));
            }
            else
            {
                // Depends on AnalyzeInterferingRadios having stored the control; Hide keeps the
                // form instance rather than disposing it.
                m_InterferenceAnalyzerControl.UpdateAfterCalculationsAreDone();
                this.Hide();                
            }
        }
        public void AnalyzeInterferingRadios(InterferenceAnalyzerControl a_InterferenceAnalyzerControl,List<SingleRadioPropagation> a_AnalyzedSingleRadioList)
        {
            m_InterferenceAnalyzerControl = a_InterferenceAnalyzerControl;
            m_AnalyzedSingleRadioList = a_AnalyzedSingleRadioList;
            // Positions run from 0 to Count-1; with 4 radios the bar shows 0, 1, 2, 3 as each
            // radio starts.
            m_ProgressbarControl.Properties.Maximum = m_AnalyzedSingleRadioList.Count;
            // A null task skips every cancellation and task-progress step, and AnalysisFinished
            // runs only after the whole loop returns.
            ExtractInterferingRadiosThread(null);
            AnalysisFinished();
        }
        #region ExtractInterferingRadios
        /// <summary>
        /// Returns false when the task is cancelled or a list entry is null, and true after every
        /// entry has been processed.
        /// </summary>
        private object ExtractInterferingRadiosThread(TaskItem a_Task)
        {
            if (a_Task != null && a_Task.Cancelled == true)
            {
                a_Task.AcknowledgeCancel();
                return false;
            }
            if (a_Task != null)
            {
                a_Task.InitializeTask();
                a_Task.InitializeTaskProgress(0.0, m_AnalyzedSingleRadioList.Count, 1.0);
                a_Task.ProgressValue = 1.0;
            }
            MacroPropagationStudy l_MacroPropagationStudy = m_InterferenceAnalyzerControl.MacroPropagationStudy;
            int l_ModelNumber = 0;
            foreach (SingleRadioPropagation l_SingleRadioPropagation in m_AnalyzedSingleRadioList)
            {
                // A null entry stops the whole run; radios earlier in the list stay analyzed, and
                // any task is cancelled and acknowledged.
                if (l_SingleRadioPropagation == null)
                {
                    Log.Error("TaskItem is missing a valid reference to SingleRadioPropagation for which Interfering radios to be extracted.");
                    if (a_Task != null)
                    {
                        a_Task.CancelAndAcknowledge();
                    }
                    return false;
                }
                if (a_Task != null && a_Task.Cancelled == true)
                {
                    a_Task.AcknowledgeCancel();
                    return false;
                }
                // l_ModelNumber counts the radios handled before this one, so the bar shows
                // finished entries rather than the current one.
                SetProgress("Analyzing Proposed Radio " + l_SingleRadioPropagation.Radio.Name, l_ModelNumber);
                Application.DoEvents();
                // An exception from one radio's analysis is discarded, and the counter still
                // advances to the next radio.
                try
                {
                    l_MacroPropagationStudy.AnalyzeInterferingRadiosAndRankThem(l_SingleRadioPropagation);
                }
                catch
                {
                }
                l_ModelNumber++;
            }
            if (a_Task != null)
            {
                a_Task.Completed();
            }
            return true;
        }
        private void OnTaskProgressEvent_ExtractInterferingRadios(TaskItem a_TaskItemSender, EventArgs a_EventArgs)
        {
        }
        private void OnTaskCompletedEvent_ExtractInterferingRadios(TaskItem a_TaskItem, EventArgs a_EventArgs)
        {
            if (a_TaskItem == null)
            {
                Log.Error("Invalid TaskItem in OnTaskCompletedEvent");
                return;
            }
            // Clears the message and sets the bar position to 100, whatever Maximum holds.
            SetProgress(string.Empty, 100);
        }
        private void OnTaskCancelledEvent_ExtractInterferingRadios(TaskItem a_TaskItem, EventArgs a_EventArgs)
        {
            if (a_TaskItem == null)
            {
                Log.Error("Invalid TaskItem in OnTaskCancelledEvent");
                return;
            }
        }
        #endregion
        private void m_CancelButton_Click(object sender, System.EventArgs e)
        {
        }
    }
}
