/*
 * Hosts a WinForms panel that starts a mobile-to-base interference calculation as a background
 * task and shows its progress. A click on the calculate area checks that at least one Tx/Rx set
 * was supplied, resets the progress bar to 0..100 and builds a TaskItem whose worker calls
 * CalculateMobileIxThread. That worker reads the host-assigned MacroPropagationStudy and fills its
 * interference matrix from the first selected set. Task events flow back through the
 * SetProgress/HideProgressBar helpers, which marshal onto the UI thread when needed. On completion
 * the assigned analyzer control is told to refresh. The file also holds standalone numeric helpers
 * (aknfe, fht, h0f) built on closed-form expressions and a small coefficient table.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using LibRCGatewayShared;
using LibCore;
using LibRadioEngineering;
using LibControls;
using LibPropagation;
using System.Collections.Generic;
using LibPointCollections;
using LibMapPoint;
using LibInterfaces;
using LibRasterEngine;

namespace LibRadioControls.Interference
{
  /// <summary>
  /// 
  /// </summary>
  public class MobileIxCalculatorControl : System.Windows.Forms.UserControl
  {
    #region Members
    /// <summary>
    /// Paired coefficients read by h0f at the same index; h0f clamps its index to 1..5, so entry 0
    /// is never picked.
    /// </summary>
    private static double[] h0f_a = {  0.0, 25.0, 80.0, 177.0, 395.0, 705.0 };
    private static double[] h0f_b = {  0.0, 24.0, 45.0, 68.0, 80.0, 105.0 };

    /// <summary>
    /// Must be assigned by the host before a run: the worker thread dereferences it without a null
    /// check.
    /// </summary>
    private LibPropagation.MacroPropagationStudy  m_MacroPropagationStudy = null;
    /// <summary>
    /// Only element 0 is used by the calculation; the count appears in the task's description text.
    /// </summary>
    private List<LibPropagation.MobileIxTxRxSet> m_SelectedMobileIxTxRxSets = null;
    /// <summary>
    /// Must be set before a run finishes, because the completion handler calls it without a null
    /// check.
    /// </summary>
    private MobileInterferenceAnalyzerSimpleControl m_MobileInterferenceAnalyzerSimpleControl = null;
    private LibControls.WizardControl m_WizardControl = null;

    // Fields
    private string m_TaskGroupUniqueName = null;
    /// <summary>
    /// Kept so the Cancel button can reach the running task; each new run replaces it.
    /// </summary>
    private TaskItem m_TaskItem_MobileToBaseIxCalculations = null;
    private int m_ProgressMaxPosition = 0;
    private int m_ProgressPosition = 0;




    private DevExpress.XtraEditors.GroupControl groupControl1;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.PictureBox pictureBox6;
    private DevExpress.XtraEditors.LabelControl labelControl11;
    private DevExpress.XtraEditors.LabelControl labelControl12;
    private LibControls.ButtonPanelControl m_CalculateButton;
    private DevExpress.XtraEditors.PanelControl m_ProgressPanel;
    private DevExpress.XtraEditors.LabelControl m_ProgressMessageLabel;
    private DevExpress.XtraEditors.ProgressBarControl m_ProgressBar;
    private DevExpress.XtraEditors.SimpleButton m_CancelCalculationButton;

    private System.ComponentModel.IContainer components = null;
    #endregion

    #region Properties
    /// <summary>
    /// 
    /// </summary>
    public LibPropagation.MacroPropagationStudy MacroPropagationStudy
    {
      get { return m_MacroPropagationStudy; }
      set { m_MacroPropagationStudy = value; }
    }
    /// <summary>
    /// 
    /// </summary>
    public List<LibPropagation.MobileIxTxRxSet> SelectedMobileIxTxRxSets
    {
      get { return m_SelectedMobileIxTxRxSets; }
      set { m_SelectedMobileIxTxRxSets = value; }
    }
    /// <summary>
    /// 
    /// </summary>
    public MobileInterferenceAnalyzerSimpleControl MobileInterferenceAnalyzerSimpleControl
    {
      get { return m_MobileInterferenceAnalyzerSimpleControl; }
      set { m_MobileInterferenceAnalyzerSimpleControl = value; }
    }
    /// <summary>
    /// 
    /// </summary>
    public LibControls.WizardControl WizardControl
    {
      get { return m_WizardControl; }
      set { m_WizardControl = value; }
    }
    #endregion

    #region Constructor / Destructor
    public MobileIxCalculatorControl()
    {
      InitializeComponent();
    }
    #endregion

		#region Dispose
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Releases designer-owned components only on explicit disposal, not during finalization.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
		#endregion

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.pictureBox6 = new System.Windows.Forms.PictureBox();
      this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
      this.m_CalculateButton = new LibControls.ButtonPanelControl();
      this.m_ProgressPanel = new DevExpress.XtraEditors.PanelControl();
      this.m_ProgressMessageLabel = new DevExpress.XtraEditors.LabelControl();
      this.m_ProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
      this.m_CancelCalculationButton = new DevExpress.XtraEditors.SimpleButton();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
      this.groupControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_ProgressPanel)).BeginInit();
      this.m_ProgressPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_ProgressBar.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // groupControl1
      // 
      this.groupControl1.Controls.Add(this.pictureBox1);
      this.groupControl1.Controls.Add(this.pictureBox6);
      this.groupControl1.Controls.Add(this.labelControl11);
      this.groupControl1.Controls.Add(this.labelControl12);
      this.groupControl1.Controls.Add(this.m_CalculateButton);
      this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
      this.groupControl1.Location = new System.Drawing.Point(0, 0);
      this.groupControl1.Name = "groupControl1";
      this.groupControl1.ShowCaption = false;
      this.groupControl1.Size = new System.Drawing.Size(519, 201);
      this.groupControl1.TabIndex = 19;
      this.groupControl1.Text = "groupControl1";
      // 
      // pictureBox1
      // 
      this.pictureBox1.Enabled = false;
      this.pictureBox1.Image = global::LibRadioControls.Properties.Resources.Interference2_16x16;
      this.pictureBox1.Location = new System.Drawing.Point(52, 56);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(22, 18);
      this.pictureBox1.TabIndex = 16;
      this.pictureBox1.TabStop = false;
      this.pictureBox1.Click += new System.EventHandler(this.OnCalculateButtonClick);
      // 
      // pictureBox6
      // 
      this.pictureBox6.Enabled = false;
      this.pictureBox6.Image = global::LibRadioControls.Properties.Resources.Calculator24x24;
      this.pictureBox6.Location = new System.Drawing.Point(42, 42);
      this.pictureBox6.Name = "pictureBox6";
      this.pictureBox6.Size = new System.Drawing.Size(32, 32);
      this.pictureBox6.TabIndex = 15;
      this.pictureBox6.TabStop = false;
      this.pictureBox6.Click += new System.EventHandler(this.OnCalculateButtonClick);
      // 
      // labelControl11
      // 
      this.labelControl11.Location = new System.Drawing.Point(90, 56);
      this.labelControl11.Name = "labelControl11";
      this.labelControl11.Size = new System.Drawing.Size(222, 13);
      this.labelControl11.TabIndex = 5;
      this.labelControl11.Text = "Calculates Mobile to Base Station Interference";
      this.labelControl11.Click += new System.EventHandler(this.OnCalculateButtonClick);
      // 
      // labelControl12
      // 
      this.labelControl12.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      this.labelControl12.Appearance.Options.UseFont = true;
      this.labelControl12.Location = new System.Drawing.Point(84, 39);
      this.labelControl12.Name = "labelControl12";
      this.labelControl12.Size = new System.Drawing.Size(229, 14);
      this.labelControl12.TabIndex = 4;
      this.labelControl12.Text = "Calculate Mobile to Base Interference";
      this.labelControl12.Click += new System.EventHandler(this.OnCalculateButtonClick);
      // 
      // m_CalculateButton
      // 
      this.m_CalculateButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.m_CalculateButton.Location = new System.Drawing.Point(20, 12);
      this.m_CalculateButton.Name = "m_CalculateButton";
      this.m_CalculateButton.Size = new System.Drawing.Size(478, 86);
      this.m_CalculateButton.TabIndex = 3;
      this.m_CalculateButton.Click += new System.EventHandler(this.OnCalculateButtonClick);
      // 
      // m_ProgressPanel
      // 
      this.m_ProgressPanel.Controls.Add(this.m_ProgressMessageLabel);
      this.m_ProgressPanel.Controls.Add(this.m_ProgressBar);
      this.m_ProgressPanel.Controls.Add(this.m_CancelCalculationButton);
      this.m_ProgressPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_ProgressPanel.Location = new System.Drawing.Point(0, 201);
      this.m_ProgressPanel.Name = "m_ProgressPanel";
      this.m_ProgressPanel.Padding = new System.Windows.Forms.Padding(4);
      this.m_ProgressPanel.Size = new System.Drawing.Size(519, 117);
      this.m_ProgressPanel.TabIndex = 21;
      this.m_ProgressPanel.Visible = false;
      // 
      // m_ProgressMessageLabel
      // 
      this.m_ProgressMessageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.m_ProgressMessageLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
      this.m_ProgressMessageLabel.Appearance.ForeColor = System.Drawing.Color.DimGray;
      this.m_ProgressMessageLabel.Appearance.Options.UseFont = true;
      this.m_ProgressMessageLabel.Appearance.Options.UseForeColor = true;
      this.m_ProgressMessageLabel.AutoEllipsis = true;
      this.m_ProgressMessageLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.m_ProgressMessageLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
      this.m_ProgressMessageLabel.Location = new System.Drawing.Point(12, 45);
      this.m_ProgressMessageLabel.Name = "m_ProgressMessageLabel";
      this.m_ProgressMessageLabel.Size = new System.Drawing.Size(398, 20);
      this.m_ProgressMessageLabel.TabIndex = 3;
      // 
      // m_ProgressBar
      // 
      this.m_ProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.m_ProgressBar.Location = new System.Drawing.Point(12, 65);
      this.m_ProgressBar.Name = "m_ProgressBar";
      this.m_ProgressBar.Properties.PercentView = false;
      this.m_ProgressBar.Size = new System.Drawing.Size(398, 23);
      this.m_ProgressBar.TabIndex = 2;
      // 
      // m_CancelCalculationButton
      // 
      this.m_CancelCalculationButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.m_CancelCalculationButton.Appearance.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_CancelCalculationButton.Appearance.ForeColor = System.Drawing.Color.DimGray;
      this.m_CancelCalculationButton.Appearance.Options.UseFont = true;
      this.m_CancelCalculationButton.Appearance.Options.UseForeColor = true;
      this.m_CancelCalculationButton.Image = global::LibRadioControls.Properties.Resources.Cancel16x16;
      this.m_CancelCalculationButton.ImageIndex = 1;
      this.m_CancelCalculationButton.Location = new System.Drawing.Point(420, 50);
      this.m_CancelCalculationButton.Name = "m_CancelCalculationButton";
      this.m_CancelCalculationButton.Size = new System.Drawing.Size(78, 32);
      this.m_CancelCalculationButton.TabIndex = 1;
      this.m_CancelCalculationButton.Text = "Cancel";
      this.m_CancelCalculationButton.Click += new System.EventHandler(this.m_CancelCalculationButton_Click);
      // 
      // MobileIxCalculatorControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_ProgressPanel);
      this.Controls.Add(this.groupControl1);
      this.Name = "MobileIxCalculatorControl";
      this.Size = new System.Drawing.Size(519, 318);
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
      this.groupControl1.ResumeLayout(false);
      this.groupControl1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_ProgressPanel)).EndInit();
      this.m_ProgressPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.m_ProgressBar.Properties)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion

    #region Methods
    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_Position"></param>
    public delegate void SetProgressPrototype(int a_Position);
    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_Position"></param>
    public void SetProgress(int a_Position)
    {
      // Invoke blocks the calling worker until the UI thread has applied the value, so progress
      // updates stay ordered.
      if (this.InvokeRequired == true)
      {
        SetProgressPrototype s = new SetProgressPrototype(SetProgress);
        object[] args = new object[] { (object)a_Position };
        this.Invoke((Delegate)s, args);
      }
      else
      {
        // Position is an absolute value within the range set by SetProgressMaxPosition;
        // CalculateMobileIx uses 0..100, so a percentage maps straight onto the bar.
        m_ProgressBar.Position = a_Position;
      }
    }
    /// <summary>
    /// 
    /// </summary>
    public void IncrementProgress()
    {
      if (this.InvokeRequired == true)
      {
        this.Invoke((Delegate)new VoidPrototype(IncrementProgress));
      }
      else
      {
        // Moves the bar forward by one Step unit, then DoEvents lets the bar repaint while the UI
        // thread is busy.
        m_ProgressBar.Position += 1;
        System.Windows.Forms.Application.DoEvents();
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_MaxPosition"></param>
    public delegate void SetProgressMaxPositionPrototype(int a_MaxPosition);
    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_MaxPosition"></param>
    public void SetProgressMaxPosition(int a_MaxPosition)
    {
      if (this.InvokeRequired == true)
      {
        SetProgressMaxPositionPrototype s = new SetProgressMaxPositionPrototype(SetProgressMaxPosition);
        object[] args = new object[] { (object)a_MaxPosition };
        this.Invoke((Delegate)s, args);
      }
      else
      {
        // Resets the range and both Position and EditValue to zero, so a new run never starts from
        // the previous run's value; Update and DoEvents force an immediate repaint.
        m_ProgressBar.Properties.Minimum = 0;
        m_ProgressBar.Properties.Maximum = a_MaxPosition;
        m_ProgressBar.Properties.Step = 1;
        m_ProgressBar.Properties.PercentView = false;
        m_ProgressBar.Position = 0;
        m_ProgressBar.EditValue = 0;
        m_ProgressBar.Update();
        System.Windows.Forms.Application.DoEvents();
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_Message"></param>
    public delegate void SetProgressMessagePrototype(string a_Message);
    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_Message"></param>
    public void SetProgressMessage(string a_Message)
    {
      if (this.InvokeRequired == true)
      {
        SetProgressMessagePrototype s = new SetProgressMessagePrototype(SetProgressMessage);
        object[] args = new object[] { (object)a_Message };
        this.Invoke((Delegate)s, args);
      }
      else
      {
        // AutoEllipsis on the label trims long messages to its fixed width.
        m_ProgressMessageLabel.Text = a_Message;
        System.Windows.Forms.Application.DoEvents();
      }
    }
    /// <summary>
    /// 
    /// </summary>
    public delegate void HideProgressBarPrototype();
    /// <summary>
    /// 
    /// </summary>
    public void HideProgressBar()
    {
      if (this.InvokeRequired == true)
      {
        // Only hides the panel; the bar keeps its last value until the next run resets it.
        this.Invoke((Delegate) new HideProgressBarPrototype(HideProgressBar));
      }
      else
      {
        m_ProgressPanel.Visible = false;
      }
    }
    #endregion

    #region Gui Events
    /// <summary>
    /// Only for fast access
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnCalculateButtonClick(object sender, EventArgs e)
    {
      // The button panel, both icons and both labels share this handler, so a click on any of them
      // starts a run.
      CalculateMobileIx();
    }
    /// <summary>
    /// Cancels the running calculation, which stops at its next cancel check.
    /// </summary>
    private void m_CancelCalculationButton_Click(object sender, EventArgs e)
    {
      // The panel shows the button before the task exists, while the first run starts.
      if (m_TaskItem_MobileToBaseIxCalculations != null)
      {
        m_TaskItem_MobileToBaseIxCalculations.Cancel();
      }
    }
    /// <summary>
    /// 
    /// </summary>
    private void CalculateMobileIx()
    {
      // Empty or unset selection ends the run at this point with a log entry, before any progress
      // UI is shown.
      if (m_SelectedMobileIxTxRxSets == null || m_SelectedMobileIxTxRxSets.Count == 0)
      {
        LibCore.Log.Error("Cannot Calculate Mobile Interference. At least one set of Mobile Tx/Rx must be present.");
        return;
      }

      // Range 0..100 is set first, so the percent reported by the task can be shown without
      // scaling.
      SetProgressMaxPosition(100);
      SetProgress(0);
      // Set directly rather than through Invoke because this path runs from a click handler on the
      // UI thread.
      m_ProgressPanel.Visible = true;

      SetProgressMessage("Preparing for Mobile to Base Interference Calculations ...");
      // Lets the panel and message paint before the task is built and started.
      System.Windows.Forms.Application.DoEvents();

      // Apply login data in logging
      bool applyLoginDataForCurrentUser = true;
      bool saveLoginData = false;
      LibCore.UserLoginData.Apply(applyLoginDataForCurrentUser, saveLoginData);

      // Tasks
      m_TaskGroupUniqueName = LibCore.TaskManager.Instance.GetUniqueTaskGroupName("Mobile Interference Calculations");
      // The control itself is passed as the task's state object, and the delegate runs
      // CalculateMobileIxThread with the TaskItem.
      TaskItemDelegate calculationDelegate = new TaskItemDelegate(CalculateMobileIxThread);
      TaskItem taskItem = new TaskItem("Mobile to Base Interferece Calculations", "Mobile to Base Interferece Calculations #" + m_SelectedMobileIxTxRxSets.Count.ToString(), null, 0, LibCore.WorkItemPriority.Normal, true, calculationDelegate, (object)this, null);
      taskItem.TaskProgressEvent += new LibCore.TaskItemEventHandler(OnTaskProgressEvent_CalculateMobileToBaseIx);
      taskItem.TaskCompletedEvent += new LibCore.TaskItemEventHandler(OnTaskCompletedEvent_CalculateMobileToBaseIx);
      taskItem.TaskCancelledEvent += new LibCore.TaskItemEventHandler(OnTaskCancelledEvent_CalculateMobileToBaseIx);

      // Stored before ExecuteTaskItem so Cancel works as soon as the task begins.
      m_TaskItem_MobileToBaseIxCalculations = taskItem;
      m_TaskItem_MobileToBaseIxCalculations.ExecuteTaskItem();
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_TestItem"></param>
    /// <returns></returns>
    private object CalculateMobileIxThread(LibCore.TaskItem a_TestItem)
    {
      // Prepare the General Mobile to Base Station Interference study
      SingleMobileInterferenceStudy bss = m_MacroPropagationStudy.SingleMobileInterferenceStudy;
      // Restore the tx/rx parameters for all calculations to follow
      bss.MobileIxMatrix.MobileIxTxRxSet = m_SelectedMobileIxTxRxSets[0]; 

      // Calculate
      ((PropagationMatrix)bss.MobileIxMatrix).CalculateMatrix(a_TestItem);

      // The boxed true is the task's result; the outcome itself lives in the study's matrix.
      return true;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_TaskItem"></param>
    /// <param name="a_EventArgs"></param>
    private void OnTaskCompletedEvent_CalculateMobileToBaseIx(LibCore.TaskItem a_TaskItem, EventArgs a_EventArgs)
    {
      if ((object)a_TaskItem == null)
      {
        LibCore.Log.Error("Invalid TaskItem in OnTaskCompletedEvent(...)");

        return;
      }

      // Forces the bar to full before hiding it, so it looks complete even if the last progress
      // event reported less.
      SetProgress(100);
      HideProgressBar();
      System.Windows.Forms.Application.DoEvents();

      // Runs after the panel is hidden so the analyzer refreshes from the finished matrix.
      m_MobileInterferenceAnalyzerSimpleControl.UpdateAfterCalculationsAreDone();
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_TaskItem"></param>
    /// <param name="a_EventArgs"></param>
    private void OnTaskCancelledEvent_CalculateMobileToBaseIx(LibCore.TaskItem a_TaskItem, EventArgs a_EventArgs)
    {
      if ((object)a_TaskItem == null)
      {
        LibCore.Log.Error("Invalid TaskItem in OnTaskCancelledEvent_CalculateMobileToBaseIx(...)");
        return;
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_TaskItem"></param>
    /// <param name="a_EventArgs"></param>
    private void OnTaskProgressEvent_CalculateMobileToBaseIx(LibCore.TaskItem a_TaskItem, EventArgs a_EventArgs)
    {
      if ((object)a_TaskItem == null)
      {
        LibCore.Log.Error("Invalid TaskItem in OnTaskProgressEvent_CalculateMobileToBaseIx(...)");
        return;
      }

      // ProgressPercent is cast to int, so a fraction is dropped; 99.9 shows as 99.
      SetProgress((int)a_TaskItem.ProgressPercent);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    unsafe private void OnCalculateMobilToMobileClick(object sender, System.EventArgs e)
    {
      List<IntPtr> buffers = new List<IntPtr>(1000);

      int iterations = 15;
      double x1 = 1.5D;
      double y1 = 1;
      for (int k = 0; k < 1000; k++)
      {
        for (int y = 0; y < iterations; y++)
        {
          try
          {
            int x = 150000000;
            byte[] bytes = new byte[x];
            fixed (byte* p = bytes)
            {
              for (int i = 0; i < x; i++)
              {
                byte b = 255;
                p[i] = b;

                double inner = fht(x1, y1);
                double wanted = h0f(x1, 1);
              }
            }
          }
          catch (Exception ex)
          {
            System.Console.WriteLine("Error while calculating Mobile to Mobile Interference. " + ex.ToString());
            break;
          }
        }
      }
    }

    /// <summary>
    /// Two-piece curve split at 5.76: below it 6.02 + 9.11·sqrt(v2) − 1.27·v2, from there 12.953 +
    /// 4.343·ln(v2); for v2 = 4 it gives 6.02 + 18.22 − 5.08 = 19.16.
    /// </summary>
    double aknfe(double v2)
    {
      if (v2 < 5.76D)
      {
        return 6.02D + 9.11D * Math.Sqrt(v2) - 1.27D * v2;
      }
      else
      {
        return 12.953D + 4.343D * Math.Log(v2);
      }
    }

    /// <summary>
    /// Piecewise in x: below 200 either a pk-dependent quadratic or a log fallback, from 200 a
    /// linear-minus-log term, blended toward the fallback below 2000.
    /// </summary>
    double fht(double x, double pk)
    {
      double rslt;
      double rlnx = Math.Log(x);
      if (x < 200)
      {
        double clnpk = - Math.Log(pk);
        // The fallback −117 + 17.372·ln(x), with the log term only when x > 1, is chosen when pk
        // is tiny or x·(−ln pk)³ exceeds 5495.
        if (pk < 0.00001 || x * clnpk * clnpk * clnpk > 5495)
        {
          rslt = -117.0;
          if (x > 1) rslt = 17.372 * rlnx + rslt;
        }
        else
        {
          // For x = 1.5, pk = 1: −ln pk is 0, so the result is 0.000025·2.25 − 15 ≈ −14.99994.
          return 0.000025 * x * x / pk - 8.686 * clnpk - 15;
        }
      }
      else
      {
        rslt = 0.05751 * x - 4.343 * rlnx;
        if (x < 2000)
        {
          // The weight w = 0.0134·x·e^(−0.005x) mixes the two forms; at x = 200 it is about 0.986,
          // so the log form dominates.
          double w = 0.0134 * x * Math.Exp(-0.005 * x);
          return (1.0 - w) * rslt + w * (17.372 * rlnx - 117);
        }
      }
      return (rslt);
    }

    /// <summary>
    /// Clamps et to an index from 1 to 5 and evaluates 4.343·ln((a·s + b)·s + 1) with s = 1/r² and
    /// a, b from the tables.
    /// </summary>
    double h0f(double r, int et)
    {
      int	j = et;
      int k;

      if (j <= 0)
      {
        j = 1;
        k = 0;
      }
      else if (j >= 5)
      {	 
        j = 5;
        k = 0;
      }
      else
      {
        k = et - j;
      }

      double s = 1.0 / r;
      s = s * s;
      // 4.343·ln equals ten times log10; for r = 1.5 at index 1, s ≈ 0.444, giving about
      // 4.343·ln(16.6) ≈ 12.2.
      double rslt = 4.343 * Math.Log((h0f_a[j]*s + h0f_b[j])*s + 1.0);

      if (k != 0)
      {
        rslt = (1 - k) * rslt
            + k * 4.343 * Math.Log((h0f_a[j + 1] * s + h0f_b[j + 1]) * s + 1.0);
      }
      return rslt;
    }
	

    #endregion
  }
}
