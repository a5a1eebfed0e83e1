/*
 * Runs the interference calculation for the selected proposed radios as a chain of stages, and
 * shows a count-based progress bar with a Cancel button while it runs. A click calls
 * PrepareForInterferenceCalculations, which may turn a single radio into one radio per selected
 * frequency, shows the panel and starts one preparation task. That task hands each radio to the
 * study, then queues the receiving FS group, whose UI-thread completion queues the causing FS
 * group with a filter built from each proposed radio's receiving matrix. Completion of that group,
 * or a causing stage with no tasks, leads to OnAllFSMatricesAvailable, which builds three kinds of
 * interference matrices per proposed radio, hides the panel and refreshes the analyzer. The stages
 * share the selected radio list, the current group name that Cancel targets, and the cancelled
 * flag, while every helper that touches a control re-posts itself to the UI thread with Invoke
 * when called from a task thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using DevExpress.XtraEditors;

using DevExpress.XtraEditors.Repository;

using DevExpress.XtraReports.UI;
using DevExpress.Utils;

using LibCore;
using LibRCGatewayShared ;
using LibOpenGL;
using LibGeotools;
using LibMapPoint;
using LibPointCollections;
using LibPropagation;
using LibRadioEngineering;
using LibRadioDatabases;

namespace LibRadioControls.Interference
{
    /// <summary>
    /// Wizard page that runs the interference calculation as a chain of background task groups. The
    /// chain is: preparation, FS matrices for proposed radios receiving interference, FS matrices
    /// for causing interference, then the interference matrices on the UI thread. Each stage starts
    /// the next one from its completion callback.
    /// </summary>
    public class InterferenceCalculatorControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Each delegate type matches the signature of one progress helper below, which wraps
        /// itself in it to re-post the call to the UI thread when it runs on a task thread. Helpers
        /// without arguments use VoidPrototype instead, except HideProgressBar, which has its own
        /// type.
        /// </summary>
        public delegate void HideProgressBarPrototype();
        public delegate void SetProgressMaxPositionPrototype(int a_MaxPosition);
        public delegate void SetProgressMessagePrototype(string a_Message);
        public delegate void SetProgressPrototype(int a_Position);

        /// <summary>
        /// Designer container. Dispose releases it only when it has been assigned, so a null value
        /// is skipped.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.PictureBox pictureBox6;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        /// <summary>
        /// Both its ButtonClickedEvent and its Click are wired to start a calculation, as are the
        /// caption labels and icon drawn over it, so every path ends in OnCalculateButtonClick.
        /// </summary>
        private LibControls.ButtonPanelControl m_CalculateButton;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Starts hidden. It is shown when a run begins and is hidden again by HideProgressBar,
        /// either on cancel or once the interference matrices are done. Its labels list the stages
        /// for the user.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl m_ProgressPanel;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl m_ProgressMessageLabel;
        /// <summary>
        /// Counts finished FS matrices rather than percent. SetProgressMaxPosition sets its maximum
        /// once per run, and each completed task adds one.
        /// </summary>
        private DevExpress.XtraEditors.ProgressBarControl m_ProgressBar;
        /// <summary>
        /// Its click sets the cancelled flag and cancels whichever task group was named last.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton m_CancelCalculationButton;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        
        /// <summary>
        /// Set by the hosting page before Calculate is pressed. The preparation step and the FS
        /// tasks read it.
        /// </summary>
        private MacroPropagationStudy m_MacroPropagationStudy = null;
        /// <summary>
        /// This is the caller's list, not a copy. The frequency multiplication below appends cloned
        /// radios to it, so the caller sees the extra radios too.
        /// </summary>
        private List<SingleRadioPropagation> m_SelectedRadioList = null;
        /// <summary>
        /// Must be set before a run starts, because preparation, the final step and the sorting
        /// helpers call into its AnalyzedRadioBrowser directly.
        /// </summary>
        private InterferenceAnalyzerControl m_InterferenceAnalyzerControl = null;
        private LibControls.WizardControl m_WizardControl = null;
        /// <summary>
        /// Holds the name of the group that is currently running. Each stage overwrites it, so
        /// Cancel always targets the latest stage started.
        /// </summary>
        private string m_TaskGroupUniqueName = null;
        /// <summary>
        /// Set by Cancel. A stage group that ends after a cancel starts no further stage.
        /// </summary>
        private bool m_CalculationCancelled = false;
        /// <summary>
        /// Keeps the preparation task of the latest run. It is replaced on each click, and it is
        /// the object registered with the task manager and then executed.
        /// </summary>
        private TaskItem m_TaskItem_PrepareForInterferenceCalculations = null;
        private int m_ProgressMaxPosition;
        private int m_ProgressPosition;
        /// <summary>
        /// When true, the wizard moves to its next page automatically after the results are shown.
        /// When false, the user stays on this page.
        /// </summary>
        private bool m_IsPageOfEasyInterface;
        private LibRadioControls.Editors.NewProposedFrequenciesEditor m_NewProposedFrequenciesEditor;
         
        //---------------------------------------------------------------------
        //----Public properties
        public MacroPropagationStudy MacroPropagationStudy
        {
            set
            {
                m_MacroPropagationStudy = value;
            }
            get
            {
                return m_MacroPropagationStudy;
            }
        }
        public List<SingleRadioPropagation> SelectedRadioList
        {
            set
            {
                m_SelectedRadioList = value;
            }
            get
            {
                return m_SelectedRadioList;
            }
        }
        public InterferenceAnalyzerControl InterferenceAnalyzerControl
        {
            set
            {
                m_InterferenceAnalyzerControl = value;
            }
            get
            {
                return m_InterferenceAnalyzerControl;
            }
        }
        public LibControls.WizardControl WizardControl
        {
            set
            {
                m_WizardControl = value;
            }
            get
            {
                return m_WizardControl;
            }
        }
        public bool IsPageOfEasyInterface
        {
            set
            {
                m_IsPageOfEasyInterface = value;
            }
            get
            {
                return m_IsPageOfEasyInterface;
            }
        }

        /// <summary>
        /// Optional. When it and its edit object are set and exactly one radio is selected, its
        /// selected frequencies turn that radio into one radio per frequency before the run starts.
        /// </summary>
        public LibRadioControls.Editors.NewProposedFrequenciesEditor NewProposedFrequenciesEditor
        {
            set
            {
                m_NewProposedFrequenciesEditor = value;
            }
            get
            {
                return m_NewProposedFrequenciesEditor;
            }
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Besides placing the controls, it wires the click events that start a
        /// calculation and the Cancel button's click, and it sets the progress bar to show counts
        /// rather than percent.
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
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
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
            this.groupControl1.Size = new System.Drawing.Size(446, 120);
            this.groupControl1.TabIndex = 1;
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
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(90, 56);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(304, 13);
            this.labelControl11.TabIndex = 5;
            this.labelControl11.Text = "Calculates Interference between Proposed and checked Radios";
            this.labelControl11.Click += new System.EventHandler(this.OnCalculateButtonClick);
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl12.Appearance.Options.UseFont = true;
            this.labelControl12.Location = new System.Drawing.Point(84, 39);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(135, 14);
            this.labelControl12.TabIndex = 4;
            this.labelControl12.Text = "Calculate Interference";
            this.labelControl12.Click += new System.EventHandler(this.OnCalculateButtonClick);
            // 
            // m_CalculateButton
            // 
            this.m_CalculateButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CalculateButton.Location = new System.Drawing.Point(20, 12);
            this.m_CalculateButton.Name = "m_CalculateButton";
            this.m_CalculateButton.Size = new System.Drawing.Size(405, 86);
            this.m_CalculateButton.TabIndex = 3;
            this.m_CalculateButton.ButtonClickedEvent += new System.EventHandler(this.OnCalculateButtonClick);
            this.m_CalculateButton.Click += new System.EventHandler(this.m_CalculateButton_Click);
            // 
            // m_ProgressPanel
            // 
            this.m_ProgressPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ProgressPanel.Controls.Add(this.labelControl17);
            this.m_ProgressPanel.Controls.Add(this.labelControl16);
            this.m_ProgressPanel.Controls.Add(this.labelControl15);
            this.m_ProgressPanel.Controls.Add(this.labelControl14);
            this.m_ProgressPanel.Controls.Add(this.labelControl13);
            this.m_ProgressPanel.Controls.Add(this.labelControl10);
            this.m_ProgressPanel.Controls.Add(this.labelControl2);
            this.m_ProgressPanel.Controls.Add(this.labelControl5);
            this.m_ProgressPanel.Controls.Add(this.labelControl8);
            this.m_ProgressPanel.Controls.Add(this.labelControl9);
            this.m_ProgressPanel.Controls.Add(this.labelControl7);
            this.m_ProgressPanel.Controls.Add(this.labelControl6);
            this.m_ProgressPanel.Controls.Add(this.labelControl4);
            this.m_ProgressPanel.Controls.Add(this.labelControl3);
            this.m_ProgressPanel.Controls.Add(this.labelControl1);
            this.m_ProgressPanel.Controls.Add(this.m_ProgressMessageLabel);
            this.m_ProgressPanel.Controls.Add(this.m_ProgressBar);
            this.m_ProgressPanel.Controls.Add(this.m_CancelCalculationButton);
            this.m_ProgressPanel.Location = new System.Drawing.Point(0, 122);
            this.m_ProgressPanel.Name = "m_ProgressPanel";
            this.m_ProgressPanel.Padding = new System.Windows.Forms.Padding(4);
            this.m_ProgressPanel.Size = new System.Drawing.Size(446, 311);
            this.m_ProgressPanel.TabIndex = 18;
            this.m_ProgressPanel.Visible = false;
            // 
            // labelControl17
            // 
            this.labelControl17.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelControl17.Appearance.Options.UseForeColor = true;
            this.labelControl17.Location = new System.Drawing.Point(45, 199);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(64, 13);
            this.labelControl17.TabIndex = 21;
            this.labelControl17.Text = "This includes:";
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.ForeColor = System.Drawing.Color.RosyBrown;
            this.labelControl16.Appearance.Options.UseForeColor = true;
            this.labelControl16.Location = new System.Drawing.Point(45, 129);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(64, 13);
            this.labelControl16.TabIndex = 20;
            this.labelControl16.Text = "This includes:";
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.ForeColor = System.Drawing.Color.OliveDrab;
            this.labelControl15.Appearance.Options.UseForeColor = true;
            this.labelControl15.Location = new System.Drawing.Point(44, 56);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(64, 13);
            this.labelControl15.TabIndex = 19;
            this.labelControl15.Text = "This includes:";
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelControl14.Appearance.Options.UseForeColor = true;
            this.labelControl14.Location = new System.Drawing.Point(45, 229);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(349, 13);
            this.labelControl14.TabIndex = 18;
            this.labelControl14.Text = "- Interference casued to the Proposed Radio from the Interfering Radios";
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelControl13.Appearance.Options.UseForeColor = true;
            this.labelControl13.Location = new System.Drawing.Point(45, 213);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(365, 13);
            this.labelControl13.TabIndex = 17;
            this.labelControl13.Text = "- Interference received by each Proposed Radio from the Interfering Radios";
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelControl10.Appearance.Options.UseForeColor = true;
            this.labelControl10.Location = new System.Drawing.Point(34, 183);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(172, 13);
            this.labelControl10.TabIndex = 16;
            this.labelControl10.Text = "3. Calculating Interference matrices";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.RosyBrown;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Location = new System.Drawing.Point(45, 159);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(278, 13);
            this.labelControl2.TabIndex = 15;
            this.labelControl2.Text = "- All Checked Interfering Radios for every Proposed Radio";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.RosyBrown;
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Appearance.Options.UseForeColor = true;
            this.labelControl5.Location = new System.Drawing.Point(225, 113);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(119, 13);
            this.labelControl5.TabIndex = 14;
            this.labelControl5.Text = "Causing Interference";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.ForeColor = System.Drawing.Color.RosyBrown;
            this.labelControl8.Appearance.Options.UseForeColor = true;
            this.labelControl8.Location = new System.Drawing.Point(45, 143);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(98, 13);
            this.labelControl8.TabIndex = 13;
            this.labelControl8.Text = "- All Proposed radios";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.RosyBrown;
            this.labelControl9.Appearance.Options.UseForeColor = true;
            this.labelControl9.Location = new System.Drawing.Point(34, 113);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(189, 13);
            this.labelControl9.TabIndex = 12;
            this.labelControl9.Text = "2. Calculating FS Matrix for each  Radio";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.ForeColor = System.Drawing.Color.OliveDrab;
            this.labelControl7.Appearance.Options.UseForeColor = true;
            this.labelControl7.Location = new System.Drawing.Point(45, 87);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(278, 13);
            this.labelControl7.TabIndex = 11;
            this.labelControl7.Text = "- All Checked Interfering Radios for every Proposed Radio";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl6.Appearance.ForeColor = System.Drawing.Color.OliveDrab;
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Appearance.Options.UseForeColor = true;
            this.labelControl6.Location = new System.Drawing.Point(225, 40);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(130, 13);
            this.labelControl6.TabIndex = 10;
            this.labelControl6.Text = "Receiving Interference";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.OliveDrab;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.labelControl4.Location = new System.Drawing.Point(45, 72);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(98, 13);
            this.labelControl4.TabIndex = 8;
            this.labelControl4.Text = "- All Proposed radios";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.Location = new System.Drawing.Point(13, 11);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(387, 14);
            this.labelControl3.TabIndex = 7;
            this.labelControl3.Text = "The following steps take place in the Interference Calculations:";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.OliveDrab;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(34, 40);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(189, 13);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "1. Calculating FS Matrix for each  Radio";
            // 
            // m_ProgressMessageLabel
            // 
            this.m_ProgressMessageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ProgressMessageLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_ProgressMessageLabel.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.m_ProgressMessageLabel.Appearance.Options.UseFont = true;
            this.m_ProgressMessageLabel.Appearance.Options.UseForeColor = true;
            this.m_ProgressMessageLabel.AutoEllipsis = true;
            this.m_ProgressMessageLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_ProgressMessageLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.m_ProgressMessageLabel.Location = new System.Drawing.Point(12, 259);
            this.m_ProgressMessageLabel.Name = "m_ProgressMessageLabel";
            this.m_ProgressMessageLabel.Size = new System.Drawing.Size(342, 20);
            this.m_ProgressMessageLabel.TabIndex = 3;
            // 
            // m_ProgressBar
            // 
            this.m_ProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ProgressBar.Location = new System.Drawing.Point(12, 279);
            this.m_ProgressBar.Name = "m_ProgressBar";
            this.m_ProgressBar.Properties.PercentView = false;
            this.m_ProgressBar.Size = new System.Drawing.Size(342, 23);
            this.m_ProgressBar.TabIndex = 2;
            // 
            // m_CancelCalculationButton
            // 
            this.m_CancelCalculationButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CancelCalculationButton.Appearance.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_CancelCalculationButton.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.m_CancelCalculationButton.Appearance.Options.UseFont = true;
            this.m_CancelCalculationButton.Appearance.Options.UseForeColor = true;
            this.m_CancelCalculationButton.Image = global::LibRadioControls.Properties.Resources.Cancel16x16;
            this.m_CancelCalculationButton.ImageIndex = 1;
            this.m_CancelCalculationButton.Location = new System.Drawing.Point(359, 264);
            this.m_CancelCalculationButton.Name = "m_CancelCalculationButton";
            this.m_CancelCalculationButton.Size = new System.Drawing.Size(78, 32);
            this.m_CancelCalculationButton.TabIndex = 1;
            this.m_CancelCalculationButton.Text = "Cancel";
            this.m_CancelCalculationButton.Click += new System.EventHandler(this.m_CancelCalculationButton_Click);
            // 
            // InterferenceCalculatorControl
            // 
            this.Controls.Add(this.m_ProgressPanel);
            this.Controls.Add(this.groupControl1);
            this.Name = "InterferenceCalculatorControl";
            this.Size = new System.Drawing.Size(446, 460);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ProgressPanel)).EndInit();
            this.m_ProgressPanel.ResumeLayout(false);
            this.m_ProgressPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ProgressBar.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        
        //---------------------------------------------------------------------
        //----
        public InterferenceCalculatorControl()
        {
            // Only builds the layout. The study, radio list and analyzer control are assigned
            // later through the properties, and must be in place before Calculate is pressed.
            InitializeComponent();
        }
        
        //---------------------------------------------------------------------
        //----
        private void OnCalculateButtonClick(object sender, EventArgs e)
        {
            // Entry point of every run. Only the first stage is started here. The later stages are
            // started from task and group callbacks, not from this handler.
            PrepareForInterferenceCalculations();
        }


        //---------------------------------------------------------------------
        //----
        public void UpdateUserInterfaceControls()
        {
            if (InvokeRequired)
            {
                // Runs on the task thread at the end of preparation. The tree list must be updated
                // on the UI thread, so the call is re-posted there.
                Invoke(new VoidPrototype(UpdateUserInterfaceControls));
                return;
            }
            // Refreshes the browser's tree once every selected radio has been prepared. This runs
            // before AfterPreparationPhase recomputes the ranks and restores sorting.
            m_InterferenceAnalyzerControl.AnalyzedRadioBrowser.UpdateTreeList();
        }


        //---------------------------------------------------------------------
        //----
        private int GetMaxNumMatricesToCalculate()
        {
            // Each selected radio counts one for its own receiving matrix, and each checked
            // interfering radio counts three: its receiving matrix in the first FS stage, plus the
            // two causing matrices in the second. Example: two radios, the first with 4 checked
            // interferers and the second with none available, give 1 + 4 × 3 + 1 = 14. The count
            // assumes every matrix getter returns a matrix. A null getter queues no task, so the
            // bar can end below its maximum.
            int l_MaxNumMatricesToCalculate = 0;
            foreach (SingleRadioPropagation x in m_SelectedRadioList)
            {
                l_MaxNumMatricesToCalculate++;
                // The count tests IsInterferingRadiosAvailable, while both FS stages test
                // InterferingStudy for null. If the two tests are changed apart, the maximum can
                // differ from the number of tasks queued.
                if (x.IsInterferingRadiosAvailable())
                {
                    List<SingleRadioPropagation> l_InterferingSRPList = x.InterferingStudy.GetSingleRadioPropagationList(true);
                    // A null list adds nothing. The radio still counts 1 for its own matrix.
                    if (l_InterferingSRPList != null)
                    {
                        l_MaxNumMatricesToCalculate += (l_InterferingSRPList.Count * 3);
                    }
                }
            }
            // Zero only for an empty list, because each radio counts at least one.
            return l_MaxNumMatricesToCalculate;
        }


        //---------------------------------------------------------------------
        //----
        public void SetProgress(int a_Position)
        {
            // Off the UI thread the call is re-posted with Invoke, which blocks the task thread
            // until the position is set. The integer travels boxed in a one-element argument
            // array.
            if (InvokeRequired)
            {
                SetProgressPrototype l_SetProgressFunctionPointer = new SetProgressPrototype(SetProgress);
                object[] x = new object[1];
                x[0] = a_Position;
                Invoke(l_SetProgressFunctionPointer, x);
                return;
            }
            // Callers pass 0 at the start of a run and 100 on a cancelled preparation, whatever
            // maximum is set for the run.
            m_ProgressBar.Position = a_Position;
        }

        //---------------------------------------------------------------------
        //----
        public void IncrementProgress()
        {
            if (InvokeRequired)
            {
                // Invoke waits for the UI thread, so completions arriving from several task
                // threads are stepped one at a time there. No step is lost to two threads updating
                // the position at once.
                Invoke(new VoidPrototype(IncrementProgress));
                return;
            }
            // Steps the bar by one per finished FS task. DoEvents repaints the bar while the UI
            // thread is busy.
            m_ProgressBar.Position += 1;
            Application.DoEvents();
        }

        //---------------------------------------------------------------------
        //----
        public void SetProgressMaxPosition(int a_MaxPosition)
        {
            if (InvokeRequired)
            {
                // As in SetProgress, the maximum is boxed into the argument array that Invoke
                // passes to the re-posted call.
                SetProgressMaxPositionPrototype l_SetProgressMaxPositionFunctionPointer = new SetProgressMaxPositionPrototype(SetProgressMaxPosition);
                object[] x = new object[1];
                x[0] = a_MaxPosition;
                Invoke(l_SetProgressMaxPositionFunctionPointer, x);
                return;
            }
            // Resets the bar to 0 with unit steps. Positions then count finished matrices rather
            // than percent, and PercentView is kept off so the count is shown.
            m_ProgressBar.Properties.Minimum = 0;
            m_ProgressBar.Properties.Maximum = a_MaxPosition;
            m_ProgressBar.Properties.Step = 1;
            m_ProgressBar.Properties.PercentView = false;
            m_ProgressBar.Position = 0;
            m_ProgressBar.EditValue = 0;
            // Update repaints the bar at once and DoEvents handles pending messages. The reset
            // therefore shows even when this runs inside a longer UI-thread step.
            m_ProgressBar.Update();
            Application.DoEvents();
        }

        //---------------------------------------------------------------------
        //----
        public void SetProgressMessage(string a_Message)
        {
            if (InvokeRequired)
            {
                SetProgressMessagePrototype l_SetProgressMessageFunctionPointer = new SetProgressMessagePrototype(SetProgressMessage);
                object[] x = new object[1];
                x[0] = a_Message;
                Invoke(l_SetProgressMessageFunctionPointer, x);
                return;
            }
            // Long messages are cut with an ellipsis, because the label has AutoEllipsis on and a
            // fixed size.
            m_ProgressMessageLabel.Text = a_Message;
            // DoEvents processes queued messages here, including clicks. A Cancel click can
            // therefore be handled between stage changes.
            Application.DoEvents();
        }


        //---------------------------------------------------------------------
        //----
        public void HideProgressBar()
        {
            if (InvokeRequired)
            {
                Invoke(new HideProgressBarPrototype(HideProgressBar));
                return;
            }
            // Only the panel is hidden. The bar and the message keep their values until the next
            // run resets them with SetProgress(0) and a new message.
            m_ProgressPanel.Visible = false;
        }

        //---------------------------------------------------------------------
        //----
        private void PrepareForInterferenceCalculations()
        {
            // A null or empty selection stops before any UI change. The progress panel stays
            // hidden.
            if (m_SelectedRadioList == null || m_SelectedRadioList.Count == 0)
            {
                Log.Error("Cannot Calculate Interference. At least one New Proposed Radio must be present.");
                return;
            }

            // --- if just one radio selected, try to multiply it from frequency list
            if (m_SelectedRadioList.Count == 1 && m_NewProposedFrequenciesEditor != null && m_NewProposedFrequenciesEditor.EditObject != null) 
            {
                // The editor decides which frequencies are selected. A null or empty result leaves
                // the single radio as it is.
                List<LibCore.Units.Megahertz> l_FrequencyList = m_NewProposedFrequenciesEditor.GetSelectedFrequencies();
                if (l_FrequencyList != null && l_FrequencyList.Count > 0)
                {
                    // Index into the frequency list of the first frequency that still needs a
                    // clone.
                    int l_CurrentFrequencyIndex = 0;
                    int l_FrequencyNumber = l_FrequencyList.Count;
                    // The original keeps its SingleRadioPropagation and its place at index 0. The
                    // clones are made from this radio after its frequency may have been filled in.
                    LibRadioEngineering.Interfaces.IRadio original_radio = m_SelectedRadioList[0].Radio;
                    // A radio with no frequency takes the first selected frequency itself, and
                    // clones are made only for the rest. Example: frequencies a, b, c with a NaN
                    // frequency gives the original on a plus clones on b and c, 3 radios. With a
                    // frequency already set, all three are cloned, giving 4 radios.
                    if (original_radio.Frequency.IsNaN())
                    {
                        original_radio.Frequency = l_FrequencyList[0];
                        l_CurrentFrequencyIndex += 1; //-- skip first frequency
                    }
                    //-- multiply
                    for (; l_CurrentFrequencyIndex < l_FrequencyNumber; l_CurrentFrequencyIndex++)
                    {
                        // Each clone gets its own SingleRadioPropagation and is enabled. This puts
                        // it in the same calculation as the original.
                        LibRadioEngineering.Interfaces.IRadio new_radio = original_radio.Clone() as LibRadioEngineering.Interfaces.IRadio;
                        new_radio.Frequency = l_FrequencyList[l_CurrentFrequencyIndex];
                        SingleRadioPropagation radio = new SingleRadioPropagation(new_radio);
                        radio.Enabled = true;
                        // The list grows here, before any task starts, so no loop is walking it
                        // while it changes. A second run on the same list sees more than one radio
                        // and does not multiply again.
                        m_SelectedRadioList.Add(radio);
                    }
                }
            }

            // The panel is shown and its message set before the task starts. This way the user
            // sees feedback while the preparation runs off the UI thread.
            SetProgress(0);
            m_ProgressPanel.Visible = true;
            SetProgressMessage("Preparing for Interference Calculations ...");
            Application.DoEvents();
            // Disables sorting in the analyzed radio browser while radios are being prepared.
            BeforePreparationPhase(); 
            // Cleared at the start of each run, before the new group is named, so a cancel from an
            // earlier run does not stop this one.
            m_CalculationCancelled = false;
            LibCore.UserLoginData.Apply(true, false);
            // The name is made unique by the task manager, so repeated runs do not collide with an
            // earlier group.
            m_TaskGroupUniqueName = TaskManager.Instance.GetUniqueTaskGroupName("Interference Calculations");
            TaskItemDelegate l_TaskItemPrepareForInterferenceCalculations = new TaskItemDelegate(PrepareForInterferenceCalculationsThread);
            // Highest priority is given only to this one task. The FS tasks queued later use
            // Normal.
            TaskItem l_TaskItem = new TaskItem(m_TaskGroupUniqueName, "Prepare For Interferece Calculations #" + m_SelectedRadioList.ToString(), null, 0, WorkItemPriority.Highest, true, l_TaskItemPrepareForInterferenceCalculations, this, null);
            // The progress handler is empty. The bar moves only on task completions and on cancel.
            l_TaskItem.TaskProgressEvent += new TaskItemEventHandler(OnTaskProgressEvent_PrepareForInterferenceCalculations);
            l_TaskItem.TaskCompletedEvent += new TaskItemEventHandler(OnTaskCompletedEvent_PrepareForInterferenceCalculations);
            // On cancel, the handler drives the bar and hides the panel. The thread has returned
            // early by then, so no FS stage was queued.
            l_TaskItem.TaskCancelledEvent += new TaskItemEventHandler(OnTaskCancelledEvent_PrepareForInterferenceCalculations);
            m_TaskItem_PrepareForInterferenceCalculations = l_TaskItem;
            // Registered in the group Cancel targets while preparation runs. Only the preparation
            // runs as this single task. The FS stages are started from inside its thread delegate.
            TaskManager.Instance.AddTaskItem(m_TaskItem_PrepareForInterferenceCalculations);
            m_TaskItem_PrepareForInterferenceCalculations.ExecuteTaskItem();
        }


        //---------------------------------------------------------------------
        //----
        private object PrepareForInterferenceCalculationsThread(TaskItem a_Task)
        {
            // A cancel that arrives before the task starts is acknowledged without touching any
            // radio.
            if (a_Task != null && a_Task.Cancelled == true)
            {
                a_Task.AcknowledgeCancel();
                return false;
            }
            if (a_Task != null)
            {
                // Task setup and progress reporting happen only when a task is supplied. With a
                // null task the loop runs without progress reports or cancel checks.
                a_Task.InitializeTask();
                // The progress range is one unit per selected radio. The value reported is the
                // index of the radio about to be prepared.
                a_Task.InitializeTaskProgress(0.0, m_SelectedRadioList.Count, 1);
            }
            // Counts the radios handed to the study, and is reported as the task's progress value.
            int l_Index = 0;
            foreach (SingleRadioPropagation l_SingleRadioPropagation in m_SelectedRadioList)
            {
                if (a_Task != null)
                {
                    // Cancel is checked between radios and after the last one, so a radio already
                    // being prepared finishes first.
                    if (a_Task.Cancelled == true)
                    {
                        a_Task.AcknowledgeCancel();
                        return false;
                    }
                    a_Task.ProgressValue = l_Index;
                    l_Index++;
                }
                // A failed preparation stops the whole run. The remaining radios are not prepared
                // and no FS matrices are queued.
                if (m_MacroPropagationStudy.PrepareForInterferenceCalculations(l_SingleRadioPropagation) == false)
                {
                    {
                        a_Task.CancelAndAcknowledge();
                        return false;
                    }
                }
            }
            if (a_Task != null && a_Task.Cancelled == true)
            {
                a_Task.AcknowledgeCancel();
                return false;
            }
            // Both calls re-post themselves to the UI thread with Invoke and wait. The browser is
            // therefore refreshed and sorting restored before any FS task is queued.
            UpdateUserInterfaceControls();
            AfterPreparationPhase();

            // This only queues the receiving stage and starts its group. It does not wait, so
            // Completed below is reported before any FS matrix is done.
            CalculateReceivingIxMatricesAnContours();

            if (a_Task != null)
            {
                a_Task.Completed();
            }
            // False marks each early stop. True is returned after
            // CalculateReceivingIxMatricesAnContours has come back.
            return true;
        }


        //---------------------------------------------------------------------
        //----
        private void OnTaskProgressEvent_PrepareForInterferenceCalculations(TaskItem a_TaskItemSender, EventArgs a_EventArgs)
        {
        }


        //---------------------------------------------------------------------
        //----
        private void OnTaskCompletedEvent_PrepareForInterferenceCalculations(TaskItem a_TaskItemSender, EventArgs a_EventArgs)
        {
            if (a_TaskItemSender == null)
            {
                LibCore.Log.Error("Invalid TaskItem in OnTaskCompletedEvent");
                return;
            }
            // Preparation completion also steps the bar by one. It fires before the FS stage
            // finishes, which matters if the bar count is changed.
            IncrementProgress();
        }


        //---------------------------------------------------------------------
        //----
        private void OnTaskCancelledEvent_PrepareForInterferenceCalculations(TaskItem a_TaskItemSender, EventArgs a_EventArgs)
        {
            if (a_TaskItemSender == null)
            {
                LibCore.Log.Error("Invalid TaskItem in OnTaskCancelledEvent");
                return;
            }
            // On cancel the bar is driven to 100 and the panel hidden. No stage after preparation
            // is started.
            SetProgress(100);
            HideProgressBar();
            Application.DoEvents();
        }


        //---------------------------------------------------------------------
        //----
        private void CalculateReceivingIxMatricesAnContours()
        {
            // Called on the preparation task thread, where the progress calls below re-post
            // themselves to the UI thread. l_ActiveTaskCount numbers the tasks queued in this
            // group.
            int l_ActiveTaskCount = 0;
            int l_MaxNumMatricesToCalculate = GetMaxNumMatricesToCalculate();
            // No group is started on this branch, so no later stage runs.
            if (l_MaxNumMatricesToCalculate == 0)
            {
                LibControls.MessageDialog.Show("Empty Interfering study", "Cannot calculate Interference");
                return;
            }
            // The maximum is set here, once, for both FS stages. The causing stage keeps counting
            // on the same bar without resetting it.
            SetProgressMessage("Calculating FS Matrices Receiving Interference ...");
            SetProgressMaxPosition(l_MaxNumMatricesToCalculate);

            PropagationMatrix l_PropagationMatrix = null;
            // Overwriting the group name moves Cancel from the preparation group to this one.
            m_TaskGroupUniqueName = TaskManager.Instance.GetUniqueTaskGroupName("FS Calculations (Receiving Ix)");
            foreach (SingleRadioPropagation l_SingleRadioPropagation_Proposed in m_SelectedRadioList)
            {
                // The proposed radio's own receiving matrix comes first. A null result queues
                // nothing, and the loop moves on to the radio's interferers.
                l_PropagationMatrix = l_SingleRadioPropagation_Proposed.GetFSMatrix_ReceivingIxAtProposed();
                if (l_PropagationMatrix != null)
                {
                    // The task runs the matrix's own CalculateMatrix, so each matrix is computed
                    // on a task thread rather than on the UI thread.
                    TaskItemDelegate l_FSCalculationThreadDelegate = new TaskItemDelegate(l_PropagationMatrix.CalculateMatrix);
                    // The running count is appended to the task name. This keeps task names
                    // distinct inside the group when several matrices report the same TaskName.
                    TaskItem l_TaskItem_CalculateFS = new TaskItem(m_TaskGroupUniqueName, l_PropagationMatrix.TaskName + l_ActiveTaskCount,
                        l_PropagationMatrix.TaskDescription, 0, WorkItemPriority.Normal, true, l_FSCalculationThreadDelegate, this, null);
                    // The Tag carries the radio the matrix belongs to, for handlers that read the
                    // task.
                    l_TaskItem_CalculateFS.Tag = l_SingleRadioPropagation_Proposed;
                    // The progress handler only re-posts itself. The completion handler adds one
                    // step to the bar.
                    l_TaskItem_CalculateFS.TaskProgressEvent += new TaskItemEventHandler(OnTaskProgressEvent_CalculateFS_ReceivingIx);
                    l_TaskItem_CalculateFS.TaskCompletedEvent += new TaskItemEventHandler(OnTaskCompletedEvent_CalculateFS_ReceivingIx);
                    TaskManager.Instance.AddTaskItem(l_TaskItem_CalculateFS);
                    l_ActiveTaskCount++;
                }

                // As in the causing stage, a radio without an interfering study adds no tasks here.
                List<SingleRadioPropagation> l_InterferingRadioList = l_SingleRadioPropagation_Proposed.InterferingStudy?.GetSingleRadioPropagationList(true);
                if (l_InterferingRadioList != null)
                {
                    foreach (SingleRadioPropagation l_SingleRadioPropagation_Interfering in l_InterferingRadioList)
                    {
                        // Receiving matrix at each interferer's own site.
                        // CalculateIxMatrixFromProposedToEachInterfering reads it later as its
                        // receiving input.
                        l_PropagationMatrix = l_SingleRadioPropagation_Interfering.GetFSMatrix_ReceivingIxAtInterfering();
                        if (l_PropagationMatrix != null)
                        {
                            TaskItemDelegate l_FSCalculationThreadDelegate = new TaskItemDelegate(l_PropagationMatrix.CalculateMatrix);
                            TaskItem l_TaskItem_CalculateFS = new TaskItem(m_TaskGroupUniqueName, l_PropagationMatrix.TaskName + l_ActiveTaskCount, l_PropagationMatrix.TaskDescription, 0, WorkItemPriority.Normal, true, l_FSCalculationThreadDelegate, this, null);
                            // For these tasks the Tag holds the interfering radio, not the
                            // proposed one.
                            l_TaskItem_CalculateFS.Tag = l_SingleRadioPropagation_Interfering;
                            l_TaskItem_CalculateFS.TaskProgressEvent += new TaskItemEventHandler(OnTaskProgressEvent_CalculateFS_ReceivingIx);
                            l_TaskItem_CalculateFS.TaskCompletedEvent += new TaskItemEventHandler(OnTaskCompletedEvent_CalculateFS_ReceivingIx);
                            TaskManager.Instance.AddTaskItem(l_TaskItem_CalculateFS);
                            l_ActiveTaskCount++;
                        }
                    }
                }

            }
            // The completed, progress and cancelled handlers are given for the whole group when it
            // is executed, after every task has been added.
            TaskGroupEventHandler l_TaskGroupCalculateFSCompletedDelegate = new TaskGroupEventHandler(OnTaskGroupCompletedEvent_CalculateFS_ReceivingIx);
            TaskGroupEventHandler l_TaskGroupCalculateFSProgressDelegate = new TaskGroupEventHandler(OnTaskGroupProgressEvent_CalculateFS_ReceivingIx);
            TaskGroupEventHandler l_TaskGroupCalculateFSCancelledDelegate = new TaskGroupEventHandler(OnTaskGroupCancelledEvent_CalculateFS_ReceivingIx);
            
            // The group runs its tasks in the background. Completion comes back through the
            // handler that starts the causing stage.
            TaskManager.Instance.ExecuteGroup(m_TaskGroupUniqueName, l_TaskGroupCalculateFSCompletedDelegate, l_TaskGroupCalculateFSProgressDelegate, l_TaskGroupCalculateFSCancelledDelegate); 
        }

        //---------------------------------------------------------------------
        //----
        private void OnTaskGroupCancelledEvent_CalculateFS_ReceivingIx(TaskGroup sender, EventArgs a_Args)
        {
            if (sender == null)
            {
                return;
            }

            // Cancel of the receiving group is only re-posted to the UI thread. It does not hide
            // the panel or start the next stage.
            if (InvokeRequired)
            {
                // The re-posted call finds InvokeRequired false and falls through with nothing
                // more to do.
                Invoke(new TaskGroupEventHandler(OnTaskGroupCancelledEvent_CalculateFS_ReceivingIx), sender, a_Args);
            }
        }

        //---------------------------------------------------------------------
        //----
        private void OnTaskGroupCompletedEvent_CalculateFS_ReceivingIx(TaskGroup sender, EventArgs a_Args)
        {
            if (sender == null)
            {
                return;
            }
            // Invoke can throw when the control is no longer available. Such exceptions are
            // swallowed so the group's completion callback on the task thread does not fail.
            if (InvokeRequired)
            {
                try
                {
                    // Invoke waits, so the causing stage is queued on the UI thread before this
                    // callback returns to the task thread.
                    Invoke(new TaskGroupEventHandler(OnTaskGroupCompletedEvent_CalculateFS_ReceivingIx), sender, a_Args);
                }
                catch (Exception)
                {
                }
                return;
            }
            // A cancelled group also ends here once its tasks have stopped. The panel is then
            // hidden and the causing stage is not started.
            if (m_CalculationCancelled)
            {
                HideProgressBar();
                return;
            }
            // Runs on the UI thread. The causing stage is started only after every receiving
            // matrix is done, because its filter reads each proposed radio's receiving matrix.
            CalculateCausingIxMatricesAnContours();
        }

        //---------------------------------------------------------------------
        //----
        private void OnTaskGroupProgressEvent_CalculateFS_ReceivingIx(TaskGroup sender, EventArgs a_Args)
        {
            if (sender == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                // On the UI thread the re-posted call does nothing more. Group progress is not
                // shown anywhere.
                Invoke(new TaskGroupEventHandler(OnTaskGroupProgressEvent_CalculateFS_ReceivingIx), sender, a_Args);
            }
        }

        //---------------------------------------------------------------------
        //----
        private void OnTaskProgressEvent_CalculateFS_ReceivingIx(TaskItem a_TaskItemSender, EventArgs a_EventArgs)
        {
            if (a_TaskItemSender == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                // Like the group handler, the re-posted call ends without changing the bar.
                Invoke(new TaskItemEventHandler(OnTaskProgressEvent_CalculateFS_ReceivingIx), a_TaskItemSender, a_EventArgs);
            }
        }


        //---------------------------------------------------------------------
        //----
        private void OnTaskCompletedEvent_CalculateFS_ReceivingIx(TaskItem a_TaskItemSender, EventArgs a_EventArgs)
        {
            if (a_TaskItemSender == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                // The return after Invoke keeps the bar from being stepped twice, once on the UI
                // thread and once here.
                Invoke(new TaskItemEventHandler(OnTaskCompletedEvent_CalculateFS_ReceivingIx), a_TaskItemSender, a_EventArgs);
                return;
            }
            // One step per finished receiving FS matrix.
            IncrementProgress();
        }


        //---------------------------------------------------------------------
        //----
        private void CalculateCausingIxMatricesAnContours()
        {
            // Runs on the UI thread from the receiving group's completion handler. It queues tasks
            // and returns without waiting for them.
            int l_ActiveTaskCount = 0;
            SetProgressMessage("Calculating FS Matrices Causing Interference ...");

            PropagationMatrix l_PropagationMatrix = null;
            // Cancel now targets this group.
            m_TaskGroupUniqueName = TaskManager.Instance.GetUniqueTaskGroupName("FS Calculations (Causing Ix)");
            foreach (SingleRadioPropagation l_SingleRadioPropagation_Proposed in m_SelectedRadioList)
            {
                // Proposed radios without an interfering study add no tasks to this stage.
                if (l_SingleRadioPropagation_Proposed.InterferingStudy != null)
                {
                    List<SingleRadioPropagation> l_InterferingRadioList = l_SingleRadioPropagation_Proposed.InterferingStudy.GetSingleRadioPropagationList(true);

                    if (l_InterferingRadioList != null)
                    {
                        PropagationMatrixFilter l_PropagationMatrixFilter = null;
                        // The proposed radio's receiving matrix from the first stage is the base
                        // of the filter for every interferer of this radio.
                        PropagationMatrix l_FSMatrix_ReceivingIxAtProposed = l_SingleRadioPropagation_Proposed.GetFSMatrix_ReceivingIxAtProposed();
                        if (l_FSMatrix_ReceivingIxAtProposed != null)
                        {
                            // 37.0 is used only when the proposed radio has no FromMany
                            // interference matrix. Otherwise the service FS considered in that
                            // matrix's settings is used.
                            float l_FSConsidered = 37.0f;
                            InterferenceMatrix l_InterferenceMatrix_FromMany = l_SingleRadioPropagation_Proposed.GetInterferenceMatrix_FromMany();
                            if (l_InterferenceMatrix_FromMany != null)
                            {
                                // Example: settings holding a service FS of 40 give a filter value
                                // of 40. Without a FromMany matrix the value stays 37.
                                l_FSConsidered = (float)l_InterferenceMatrix_FromMany.InterferenceSettings.ServiceFSConsidered.Value;
                            }
                            // The filter wraps the receiving matrix computed in the first stage.
                            // It stays null when that matrix is missing, and a null filter is then
                            // assigned below.
                            l_PropagationMatrixFilter = new PropagationMatrixFilter(l_FSMatrix_ReceivingIxAtProposed, l_FSConsidered);
                        }
                        

                        foreach (SingleRadioPropagation l_SingleRadioPropagation_Interfering in l_InterferingRadioList)
                        {
                            l_PropagationMatrix = l_SingleRadioPropagation_Interfering.GetFSMatrix_InterferingCausingIxAtProposed();
                            if (l_PropagationMatrix != null)
                            {
                                // The filter must be set before the task is queued, because
                                // CalculateMatrix reads the descriptor when it runs. Only the
                                // interfering-causing-at-proposed matrix gets the filter. The
                                // proposed-causing-at-interfering matrix below does not.
                                l_PropagationMatrix.PropagationMatrixDescriptor.PropagationFilter = l_PropagationMatrixFilter;

                                TaskItemDelegate l_FSCalculationThreadDelegate = new TaskItemDelegate(l_PropagationMatrix.CalculateMatrix);
                                TaskItem l_TaskItem_CalculateFS = new TaskItem(
                                    m_TaskGroupUniqueName,
                                    l_PropagationMatrix.TaskName + l_ActiveTaskCount,
                                    l_PropagationMatrix.TaskDescription,
                                    0, 
                                    WorkItemPriority.Normal,
                                     true,
                                    l_FSCalculationThreadDelegate, 
                                    this,
                                    null);
                                // Tag holds the interfering radio.
                                l_TaskItem_CalculateFS.Tag = l_SingleRadioPropagation_Interfering;
                                l_TaskItem_CalculateFS.TaskProgressEvent += new TaskItemEventHandler(OnTaskProgressEvent_CalculateFS_CausingIx);
                                l_TaskItem_CalculateFS.TaskCompletedEvent += new TaskItemEventHandler(OnTaskCompletedEvent_CalculateFS_CausingIx);
                                TaskManager.Instance.AddTaskItem(l_TaskItem_CalculateFS);
                                l_ActiveTaskCount++;
                            }

                            // The opposite direction, the proposed radio causing interference at
                            // the interfering site, is queued in the same group. Both directions
                            // therefore finish before the final step.
                            l_PropagationMatrix = l_SingleRadioPropagation_Interfering.GetFSMatrix_ProposedCausingIxAtInterfering();
                            if (l_PropagationMatrix != null)
                            {
                                TaskItemDelegate l_FSCalculationThreadDelegate = new TaskItemDelegate(l_PropagationMatrix.CalculateMatrix);
                                TaskItem l_TaskItem_CalculateFS = new TaskItem(
                                    m_TaskGroupUniqueName,
                                    l_PropagationMatrix.TaskName + l_ActiveTaskCount,
                                    l_PropagationMatrix.TaskDescription,
                                    0, 
                                    WorkItemPriority.Normal,
                                     true, 
                                    l_FSCalculationThreadDelegate, 
                                    this,
                                    null);
                                l_TaskItem_CalculateFS.Tag = l_SingleRadioPropagation_Interfering;
                                l_TaskItem_CalculateFS.TaskProgressEvent += new TaskItemEventHandler(OnTaskProgressEvent_CalculateFS_CausingIx);
                                l_TaskItem_CalculateFS.TaskCompletedEvent += new TaskItemEventHandler(OnTaskCompletedEvent_CalculateFS_CausingIx);
                                TaskManager.Instance.AddTaskItem(l_TaskItem_CalculateFS);
                                l_ActiveTaskCount++;
                            }
                        }
                    }
                }
            }
            // When no causing matrix exists the group is never started. The interference matrices
            // are built directly so the wizard still moves on.
            if (l_ActiveTaskCount > 0)
            {
                TaskGroupEventHandler l_TaskGroupCalculateFSCompletedDelegate = new TaskGroupEventHandler(OnTaskGroupCompletedEvent_CalculateFS_CausingIx);
                TaskGroupEventHandler l_TaskGroupCalculateFSProgressDelegate = new TaskGroupEventHandler(OnTaskGroupProgressEvent_CalculateFS_CausingIx);
                TaskGroupEventHandler l_TaskGroupCalculateFSCancelledDelegate = new TaskGroupEventHandler(OnTaskGroupCancelledEvent_CalculateFS_CausingIx);
                
                TaskManager.Instance.ExecuteGroup(m_TaskGroupUniqueName, l_TaskGroupCalculateFSCompletedDelegate, l_TaskGroupCalculateFSProgressDelegate, l_TaskGroupCalculateFSCancelledDelegate); 
            }
            else
            {
                // Called on the UI thread, so the interference matrices are built inside this
                // call.
                OnAllFSMatricesAvailable();
            }
        }

        //---------------------------------------------------------------------
        //----
        private void OnTaskGroupCompletedEvent_CalculateFS_CausingIx(TaskGroup sender, EventArgs a_Args)
        {
            if (sender == null)
            {
                return;
            }
            // Not marshalled here. OnAllFSMatricesAvailable moves itself to the UI thread.
            OnAllFSMatricesAvailable();
        }

        //---------------------------------------------------------------------
        //----
        private void OnTaskGroupProgressEvent_CalculateFS_CausingIx(TaskGroup sender, EventArgs a_Args)
        {
            if (sender == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                // The re-posted call ends here with nothing more to do.
                Invoke(new TaskGroupEventHandler(OnTaskGroupProgressEvent_CalculateFS_CausingIx), sender, a_Args);
            }
        }

        //---------------------------------------------------------------------
        //----
        private void OnTaskProgressEvent_CalculateFS_CausingIx(TaskItem a_TaskItemSender, EventArgs a_EventArgs)
        {
            if (a_TaskItemSender == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                // No per-task progress is shown. The re-posted call only returns.
                Invoke(new TaskItemEventHandler(OnTaskProgressEvent_CalculateFS_CausingIx), a_TaskItemSender, a_EventArgs);
            }
        }


        //---------------------------------------------------------------------
        //----
        private void OnTaskCompletedEvent_CalculateFS_CausingIx(TaskItem a_TaskItemSender, EventArgs a_EventArgs)
        {
            if (a_TaskItemSender == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                // The same return-after-Invoke rule as in the receiving stage applies, so each
                // causing task steps the bar once.
                Invoke(new TaskItemEventHandler(OnTaskCompletedEvent_CalculateFS_CausingIx), a_TaskItemSender, a_EventArgs);
                return;
            }
            // The bar keeps counting from where the receiving stage left it.
            IncrementProgress();
        }

        //---------------------------------------------------------------------
        //----
        private void OnTaskGroupCancelledEvent_CalculateFS_CausingIx(TaskGroup sender, EventArgs a_Args)
        {
            if (sender == null)
            {
                return;
            }

            if (InvokeRequired)
            {
                // Only re-posts itself. OnAllFSMatricesAvailable checks m_CalculationCancelled,
                // set by the Cancel button, before building any interference matrix.
                Invoke(new TaskGroupEventHandler(OnTaskGroupCancelledEvent_CalculateFS_CausingIx), sender, a_Args);
            }
        }

        //---------------------------------------------------------------------
        //----
        private void CalculateMobileToBaseCausingIxMatricesAnContours()
        {
            // Queues one task per interfering radio for its mobile-to-base causing matrix, in a
            // group of its own and with no filter. It then ends in OnAllFSMatricesAvailable, as
            // the causing stage does.
            int l_ActiveTaskCount = 0;
            // The bar maximum is not changed here, so these tasks count against whatever maximum
            // is already set.
            SetProgressMessage("Calculating FS Matrices for Mobile to Base Causing Interference ...");

            PropagationMatrix l_PropagationMatrix = null;
            // Naming this group makes Cancel target it.
            m_TaskGroupUniqueName = TaskManager.Instance.GetUniqueTaskGroupName("FS Calculations (Mobile to Base Causing Ix)");
            foreach (SingleRadioPropagation l_SingleRadioPropagation_Proposed in m_SelectedRadioList)
            {
                if (l_SingleRadioPropagation_Proposed.InterferingStudy != null)
                {
                    List<SingleRadioPropagation> l_InterferingRadioList = l_SingleRadioPropagation_Proposed.InterferingStudy.GetSingleRadioPropagationList(true);

                    if (l_InterferingRadioList != null)
                    {

                        foreach (SingleRadioPropagation l_SingleRadioPropagation_Interfering in l_InterferingRadioList)
                        {
                            l_PropagationMatrix = l_SingleRadioPropagation_Interfering.GetFSMatrix_MobileToBaseInterferingCausingIxAtProposed();
                            if (l_PropagationMatrix != null)
                            {
                                TaskItemDelegate l_FSCalculationThreadDelegate = new TaskItemDelegate(l_PropagationMatrix.CalculateMatrix);
                                TaskItem l_TaskItem_CalculateFS = new TaskItem(
                                    m_TaskGroupUniqueName,
                                    l_PropagationMatrix.TaskName + l_ActiveTaskCount,
                                    l_PropagationMatrix.TaskDescription,
                                    0, 
                                    WorkItemPriority.Normal,
                                     true,
                                    l_FSCalculationThreadDelegate, 
                                    this,
                                    null);
                                // Tag holds the interfering radio.
                                l_TaskItem_CalculateFS.Tag = l_SingleRadioPropagation_Interfering;
                                l_TaskItem_CalculateFS.TaskProgressEvent += new TaskItemEventHandler(OnTaskProgressEvent_CalculateFS_MobileToBaseCausingIx);
                                l_TaskItem_CalculateFS.TaskCompletedEvent += new TaskItemEventHandler(OnTaskCompletedEvent_CalculateFS_MobileToBaseCausingIx);
                                TaskManager.Instance.AddTaskItem(l_TaskItem_CalculateFS);
                                l_ActiveTaskCount++;
                            }
                        }
                    }
                }
            }
            if (l_ActiveTaskCount > 0)
            {
                TaskGroupEventHandler l_TaskGroupCalculateFSCompletedDelegate = new TaskGroupEventHandler(OnTaskGroupCompletedEvent_CalculateFS_MobileToBaseCausingIx);
                TaskGroupEventHandler l_TaskGroupCalculateFSProgressDelegate = new TaskGroupEventHandler(OnTaskGroupProgressEvent_CalculateFS_MobileToBaseCausingIx);
                TaskGroupEventHandler l_TaskGroupCalculateFSCancelledDelegate = new TaskGroupEventHandler(OnTaskGroupCancelledEvent_CalculateFS_MobileToBaseCausingIx);
                
                TaskManager.Instance.ExecuteGroup(m_TaskGroupUniqueName, l_TaskGroupCalculateFSCompletedDelegate, l_TaskGroupCalculateFSProgressDelegate, l_TaskGroupCalculateFSCancelledDelegate); 
            }
            else
            {
                // With no tasks, the final step runs at once, as in the causing stage.
                OnAllFSMatricesAvailable();
            }
        }

        //---------------------------------------------------------------------
        //----
        private void OnTaskGroupCompletedEvent_CalculateFS_MobileToBaseCausingIx(TaskGroup sender, EventArgs a_Args)
        {
            if (sender == null)
            {
                return;
            }
            // Passes straight to OnAllFSMatricesAvailable, which re-posts itself to the UI thread.
            OnAllFSMatricesAvailable();
        }

        //---------------------------------------------------------------------
        //----
        private void OnTaskGroupProgressEvent_CalculateFS_MobileToBaseCausingIx(TaskGroup sender, EventArgs a_Args)
        {
            if (sender == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                // The re-posted call ends here with nothing more to do.
                Invoke(new TaskGroupEventHandler(OnTaskGroupProgressEvent_CalculateFS_MobileToBaseCausingIx), sender, a_Args);
            }
        }

        //---------------------------------------------------------------------
        //----
        private void OnTaskProgressEvent_CalculateFS_MobileToBaseCausingIx(TaskItem a_TaskItemSender, EventArgs a_EventArgs)
        {
            if (a_TaskItemSender == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                // No per-task progress is shown. The re-posted call only returns.
                Invoke(new TaskItemEventHandler(OnTaskProgressEvent_CalculateFS_MobileToBaseCausingIx), a_TaskItemSender, a_EventArgs);
            }
        }


        //---------------------------------------------------------------------
        //----
        private void OnTaskCompletedEvent_CalculateFS_MobileToBaseCausingIx(TaskItem a_TaskItemSender, EventArgs a_EventArgs)
        {
            if (a_TaskItemSender == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                // The return after Invoke keeps each task's step from being counted twice.
                Invoke(new TaskItemEventHandler(OnTaskCompletedEvent_CalculateFS_MobileToBaseCausingIx), a_TaskItemSender, a_EventArgs);
                return;
            }
            IncrementProgress();
        }

        //---------------------------------------------------------------------
        //----
        private void OnTaskGroupCancelledEvent_CalculateFS_MobileToBaseCausingIx(TaskGroup sender, EventArgs a_Args)
        {
            if (sender == null)
            {
                return;
            }

            if (InvokeRequired)
            {
                // Only re-posts itself, as in the other stages.
                Invoke(new TaskGroupEventHandler(OnTaskGroupCancelledEvent_CalculateFS_MobileToBaseCausingIx), sender, a_Args);
            }
        }
        
        //---------------------------------------------------------------------
        //----
        private void OnAllFSMatricesAvailable()
        {
            if (InvokeRequired)
            {
                // A call from a task thread is re-posted here and waits until the whole final step
                // has run on the UI thread.
                Invoke(new VoidPrototype(OnAllFSMatricesAvailable));
                return;
            }
            // After a cancel no interference matrix is built from the unfinished FS matrices.
            if (m_CalculationCancelled)
            {
                HideProgressBar();
                return;
            }

            // The interference matrices are built synchronously on the UI thread. The UI does not
            // respond until all selected radios are done.
            CalculateInterferenceMatriices();
            // The finished message is set just before the panel is hidden, so it shows only until
            // then.
            SetProgressMessage("Calculations Finished.");
            HideProgressBar();

            // The analyzer is refreshed once the build loop is done, whether or not every radio's
            // matrices could be built.
            m_InterferenceAnalyzerControl.UpdateAfterCalculationsAreDone();
            // Only the easy-interface page moves the wizard on automatically after the results are
            // shown.
            if (m_IsPageOfEasyInterface)
            {
                ShowNextPage();
            }
        }

        //---------------------------------------------------------------------
        //----
        public void CalculateIxMatrixFromAllInterfering(SingleRadioPropagation a_SingleRadioPropagation_Proposed)
        {
            // Builds the proposed radio's FromMany matrix from its own receiving matrix and the
            // causing matrices of all its interferers. Each missing input logs an error and
            // returns, so CalculateInterferenceMatriices still moves on to the next radio.
            if (a_SingleRadioPropagation_Proposed == null)
            {
                Log.Error("Cannot calculate Interference matrix. SingleRadioPropagation for the proposed radio must be a valid reference.");
                return;
            }
            LibRadioEngineering.Interfaces.IRadio l_Radio = a_SingleRadioPropagation_Proposed.Radio;
            if (l_Radio == null)
            {
                Log.Error("Cannot calculate Interference matrix. A valid Radio is required");
                return;
            }
            PropagationMatrix l_PropMatrix_ReceivingIx = a_SingleRadioPropagation_Proposed.GetFSMatrix_ReceivingIxAtProposed();
            if (l_PropMatrix_ReceivingIx == null)
            {
                Log.Error("Cannot calculate Interference matrix. A valid FS matrix is required for the proposed Radio receiving interference.");
                return;
            }
            // A radio without an interfering study gets no list, as one with no interferors extracted.
            List<SingleRadioPropagation> l_CausingIxInterferingSRPList = a_SingleRadioPropagation_Proposed.InterferingStudy?.GetSingleRadioPropagationList(true);
            if (l_CausingIxInterferingSRPList == null)
            {
                Log.Error("Cannot calculate Interference matrix. No interferors were extracted for " + l_Radio.Name);
                return;
            }
            // The FromMany matrix belongs to the proposed radio. Its settings also supplied the
            // filter value in the causing stage.
            InterferenceMatrix l_InterferenceMatrix_FromMany = a_SingleRadioPropagation_Proposed.GetInterferenceMatrix_FromMany();
            if (l_InterferenceMatrix_FromMany == null)
            {
                Log.Error("Cannot calculate Interference matrix. No Interference matrix is created");
                return;
            }
            if (l_InterferenceMatrix_FromMany.InterferenceSettings == null)
            {
                Log.Error("Cannot calculate Interference matrix. Valid Interference Settings are required");
                return;
            }
            // Interfering radios without a causing matrix are left out, so the list can be shorter
            // than the interferer list or empty.
            List<PropagationMatrix> l_PropMatrixCausingIx_FromManyList = new List<PropagationMatrix>(l_CausingIxInterferingSRPList.Count);
            foreach (SingleRadioPropagation l_SingleRadioPropagation in l_CausingIxInterferingSRPList)
            {
                PropagationMatrix l_FSMatrix_CausingIxAtProposed = l_SingleRadioPropagation.GetFSMatrix_InterferingCausingIxAtProposed();
                if (l_FSMatrix_CausingIxAtProposed != null)
                {
                    // Example: three interferers, one of them without a causing matrix, give a
                    // list of two.
                    l_PropMatrixCausingIx_FromManyList.Add(l_FSMatrix_CausingIxAtProposed);
                }
            }
            // Inputs are assigned immediately before CalculateMatrix, which uses them.
            l_InterferenceMatrix_FromMany.PropagationMatrixReceivingIx = l_PropMatrix_ReceivingIx;
            l_InterferenceMatrix_FromMany.PropagationMatricesCausingIx = l_PropMatrixCausingIx_FromManyList;
            // The result stays in the FromMany matrix. Nothing is returned.
            l_InterferenceMatrix_FromMany.CalculateMatrix();
        }

        //---------------------------------------------------------------------
        //----
        public void CalculateIxMatrixFromEachInterfering(SingleRadioPropagation a_SingleRadioPropagation_Proposed)
        {
            // Builds one FromOne matrix per interferer. Each is owned by the interfering radio and
            // pairs the proposed radio's receiving matrix with that interferer's causing matrix at
            // the proposed site.
            if (a_SingleRadioPropagation_Proposed == null)
            {
                Log.Error("Cannot calculate Interference matrix. SingleRadioPropagationReceivingIx must be a valid reference");
                return;
            }
            LibRadioEngineering.Interfaces.IRadio l_Radio = a_SingleRadioPropagation_Proposed.Radio;
            if (l_Radio == null)
            {
                Log.Error("Cannot calculate Interference matrix. A valid Radio is required");
                return;
            }
            // The same receiving matrix is given to every FromOne matrix of this proposed radio.
            PropagationMatrix l_PropMatrix_ReceivingIx = a_SingleRadioPropagation_Proposed.GetFSMatrix_ReceivingIxAtProposed();
            if (l_PropMatrix_ReceivingIx == null)
            {
                Log.Error("Cannot calculate Interference matrix. A valid FS matrix is required for the receiving interference Radio");
                return;
            }
            List<SingleRadioPropagation> l_CausingIxInterferingSRPList = a_SingleRadioPropagation_Proposed.InterferingStudy?.GetSingleRadioPropagationList(true);
            if (l_CausingIxInterferingSRPList == null)
            {
                Log.Error("Cannot calculate Interference matrix. No interferors were extracted for " + l_Radio.Name);
                return;
            }
            // An empty interferer list is not an error and logs nothing.
            if (l_CausingIxInterferingSRPList.Count == 0)
            {
                return;
            }
            for (int i = 0; i < l_CausingIxInterferingSRPList.Count; i++)
            {
                SingleRadioPropagation l_InterferingSRP = l_CausingIxInterferingSRPList[i];
                InterferenceMatrix l_InterferenceMatrix_FromOne = l_InterferingSRP.GetInterferenceMatrix_FromOne();
                if (l_InterferenceMatrix_FromOne == null)
                {
                    Log.Error("Cannot calculate Interference matrix. No 'ToOne' Interference matrix is created");
                    // Skips only this interferer. The others are still computed.
                    continue;
                }
                if (l_InterferenceMatrix_FromOne.InterferenceSettings == null)
                {
                    Log.Error("Cannot calculate Interference matrix. Valid Interference Settings are required");
                    continue;
                }
                // The list holds at most one matrix. It is empty when the interferer has no
                // causing matrix, and CalculateMatrix is still called.
                List<PropagationMatrix> l_CausingIx_FromOne = new List<PropagationMatrix>(1);
                PropagationMatrix l_FSMatrix_CausingIxAtProposed = l_InterferingSRP.GetFSMatrix_InterferingCausingIxAtProposed();
                if (l_FSMatrix_CausingIxAtProposed != null)
                {
                    l_CausingIx_FromOne.Add(l_FSMatrix_CausingIxAtProposed);
                }
                // Both inputs are replaced on each call, so a matrix reused by a later proposed
                // radio takes that radio's receiving matrix.
                l_InterferenceMatrix_FromOne.PropagationMatrixReceivingIx = l_PropMatrix_ReceivingIx;
                l_InterferenceMatrix_FromOne.PropagationMatricesCausingIx = l_CausingIx_FromOne;
                l_InterferenceMatrix_FromOne.CalculateMatrix();
            }
        }

        //---------------------------------------------------------------------
        //----
        public void CalculateIxMatrixFromProposedToEachInterfering(SingleRadioPropagation a_SingleRadioPropagation_Proposed)
        {
            // Computes the reverse direction. For each interferer, its ToOne matrix pairs the
            // interferer's receiving matrix at its own site with the proposed radio's causing
            // matrix at that site, so the proposed radio's own receiving matrix is not needed
            // here.
            if (a_SingleRadioPropagation_Proposed == null)
            {
                Log.Error("Cannot calculate Interference matrix. SingleRadioPropagationReceivingIx must be a valid reference");
                return;
            }
            LibRadioEngineering.Interfaces.IRadio l_Radio = a_SingleRadioPropagation_Proposed.Radio;
            if (l_Radio == null)
            {
                Log.Error("Cannot calculate Interference matrix. A valid Radio is required");
                return;
            }
            List<SingleRadioPropagation> l_CausingIxInterferingSRPList = a_SingleRadioPropagation_Proposed.InterferingStudy?.GetSingleRadioPropagationList(true);
            if (l_CausingIxInterferingSRPList == null)
            {
                Log.Error("Cannot calculate Interference matrix. No interferors were extracted for " + l_Radio.Name);
                return;
            }
            if (l_CausingIxInterferingSRPList.Count == 0)
            {
                return;
            }
            for (int i = 0; i < l_CausingIxInterferingSRPList.Count; i++)
            {
                SingleRadioPropagation l_InterferingSRP = l_CausingIxInterferingSRPList[i];
                InterferenceMatrix l_InterferenceMatrix_ToOne = l_InterferingSRP.GetInterferenceMatrix_ToOne();
                if (l_InterferenceMatrix_ToOne == null)
                {
                    Log.Error("Cannot calculate Interference matrix. No 'FromOne' Interference matrix is created");
                    // Skips only this interferer. The rest are still computed.
                    continue;
                }
                if (l_InterferenceMatrix_ToOne.InterferenceSettings == null)
                {
                    Log.Error("Cannot calculate Interference matrix. Valid Interference Settings are required");
                    continue;
                }
                // The receiving matrix here is not null-checked before it is assigned.
                PropagationMatrix l_PropMatrix_ReceivingIx = l_InterferingSRP.GetFSMatrix_ReceivingIxAtInterfering();
                List<PropagationMatrix> l_CausingIx_ToOne = new List<PropagationMatrix>(1);
                PropagationMatrix l_FSMatrix_CausingIxAtInterfering = l_InterferingSRP.GetFSMatrix_ProposedCausingIxAtInterfering();
                if (l_FSMatrix_CausingIxAtInterfering != null)
                {
                    l_CausingIx_ToOne.Add(l_FSMatrix_CausingIxAtInterfering);
                }
                l_InterferenceMatrix_ToOne.PropagationMatrixReceivingIx = l_PropMatrix_ReceivingIx;
                l_InterferenceMatrix_ToOne.PropagationMatricesCausingIx = l_CausingIx_ToOne;
                // The result stays in the interferer's ToOne matrix.
                l_InterferenceMatrix_ToOne.CalculateMatrix();
            }
        }

        //---------------------------------------------------------------------
        //----
        private void CalculateInterferenceMatriices()
        {
            // A null list returns without setting the message.
            if (m_SelectedRadioList == null)
            {
                return;
            }
            SetProgressMessage("Calculating Interference Matrices ...");

            // Every radio in the list is processed, including clones added by the frequency
            // multiplication. The three builders run in this order, and each one logs and skips
            // the radio when its own inputs are missing.
            foreach (SingleRadioPropagation l_SingleRadioPropagation_Proposed in m_SelectedRadioList)
            {
                CalculateIxMatrixFromAllInterfering(l_SingleRadioPropagation_Proposed);
                CalculateIxMatrixFromEachInterfering(l_SingleRadioPropagation_Proposed);
                CalculateIxMatrixFromProposedToEachInterfering(l_SingleRadioPropagation_Proposed);
            }
        }

        //---------------------------------------------------------------------
        //----
        private void m_CancelCalculationButton_Click(object sender, EventArgs e)
        {
            // Cancels only the group named last. While preparation is still running, that is the
            // preparation group name.
            m_CalculationCancelled = true;
            // The flag is set first, so any handler that runs because of this cancel already sees
            // it set.
            TaskManager.Instance.CancelTaskGroup(m_TaskGroupUniqueName);
        }

        //---------------------------------------------------------------------
        //----
        private void ShowNextPage()
        {
            // The parent wizard is looked up from the control tree rather than from the
            // WizardControl property. Nothing happens when there is no parent wizard.
            LibControls.WizardControl l_WizardControl = LibControls.WizardControl.LookupParentWizardControl(this);
            // When no wizard is found, the page does not change.
            if (l_WizardControl != null)
            {
                l_WizardControl.DisplayNextPage();
            }
        }

        //---------------------------------------------------------------------
        //----
        private void BeforeCalculationsBegin()
        {
            // Meant to be matched by AfterCalculationsEnd, which resumes the browser's updates.
            m_InterferenceAnalyzerControl.AnalyzedRadioBrowser.BeginUpdate();
        }

        //---------------------------------------------------------------------
        //----
        private void AfterCalculationsEnd()
        {
            // Matches BeforeCalculationsBegin.
            m_InterferenceAnalyzerControl.AnalyzedRadioBrowser.EndUpdate();
        }

        //---------------------------------------------------------------------
        //----
        private void BeforePreparationPhase()
        {
            // Called before the preparation task starts, so the browser does not re-sort while
            // radios are being prepared.
            m_InterferenceAnalyzerControl.AnalyzedRadioBrowser.DisableSorting();
        }

        //---------------------------------------------------------------------
        //----
        private void AfterPreparationPhase()
        {
            if (InvokeRequired)
            {
                Invoke(new VoidPrototype(AfterPreparationPhase));
                return;
            }
            // The ranks are refreshed first and sorting is then turned back on, undoing
            // BeforePreparationPhase.
            m_InterferenceAnalyzerControl.AnalyzedRadioBrowser.UpdateReceiveInterferenceRank();
            m_InterferenceAnalyzerControl.AnalyzedRadioBrowser.EnableSorting();
        }

        //---------------------------------------------------------------------
        //----
        private void m_CalculateButton_Click(object sender, EventArgs e)
        {
            // The button's plain Click and its ButtonClickedEvent both start a calculation.
            OnCalculateButtonClick(sender, e);
        }
    }
}
