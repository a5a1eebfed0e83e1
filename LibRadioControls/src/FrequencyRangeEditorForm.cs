/*
 * A modal dialog collects a frequency range as start and end in megahertz, plus either a step in
 * kilohertz or a count of frequencies, and turns it into a list of Megahertz values. The step and
 * count boxes are kept consistent. Typing into one recalculates the other, and editing start or
 * end recalculates whichever of the two was not typed last, as recorded in m_IsUserStepOrNumSteps.
 * The four box handlers, the public setters and ClearNumSteps share
 * m_DisableEditValueChangingEvent as a guard, so text written by a recalculation does not start
 * another one. Box texts and the remembered choice are loaded from AppSettings in the constructor.
 * ShowFrequencyRangeEditorForm saves them when the dialog closes with OK and then builds the list
 * with GenerateRangeFrequencyList.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using LibCore;
using LibCore.Units;

namespace LibRadioControls
{
    public class FrequencyRangeEditorForm : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit m_txtNumSteps;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit m_txtStep;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit m_txtEndFrequency;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit m_txtStartFrequency;
        private DevExpress.XtraEditors.SimpleButton m_OK;
        private DevExpress.XtraEditors.SimpleButton m_Cancel;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl4;

        /// <summary>
        /// Records whether the step or the count was typed last. Only the step and count box
        /// handlers change it, and UpdateStepOrNumSteps reads it to decide what a start or end edit
        /// recalculates; the public setters leave it as it is.
        /// </summary>
        private IsUserStepOrNumStepsEnum m_IsUserStepOrNumSteps;
        /// <summary>
        /// Guard shared by the box handlers, the setters and ClearNumSteps. Each of them returns at
        /// once while it is true and sets it around its own writes, so text it assigns to other
        /// boxes triggers no further recalculation.
        /// </summary>
        private bool m_DisableEditValueChangingEvent;

        /// <summary>
        /// None means neither step nor count has been typed yet; it is also the default when no
        /// choice has been saved.
        /// </summary>
        private enum IsUserStepOrNumStepsEnum
        { 
            None,
            UserStep,
            NumSteps
        }

        #region Windows Forms Designer generated code
        /// <summary>
        /// InitializeComponent never assigns components, so here only the base disposal does any
        /// work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two panels: the buttons docked at the bottom and the labelled boxes filling the
        /// rest. Each box's EditValueChanging is wired to its handler, and AcceptButton and
        /// CancelButton map Enter to OK and Escape to Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.m_OK = new DevExpress.XtraEditors.SimpleButton();
            this.m_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.m_txtNumSteps = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.m_txtStep = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.m_txtEndFrequency = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.m_txtStartFrequency = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1.BeginInit();
            this.panelControl1.SuspendLayout();
            this.panelControl2.BeginInit();
            this.panelControl2.SuspendLayout();
            this.m_txtNumSteps.Properties.BeginInit();
            this.m_txtStep.Properties.BeginInit();
            this.m_txtEndFrequency.Properties.BeginInit();
            this.m_txtStartFrequency.Properties.BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.m_OK);
            this.panelControl1.Controls.Add(this.m_Cancel);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 142);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(266, 32);
            this.panelControl1.TabIndex = 0;
            this.panelControl1.Text = "panelControl1";
            // 
            // m_OK
            // 
            this.m_OK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_OK.Image = ((System.Drawing.Image)(LibRadioControls.Properties.Resources.GreenOKMark16x16));
            this.m_OK.Location = new System.Drawing.Point(137, 5);
            this.m_OK.Name = "m_OK";
            this.m_OK.Size = new System.Drawing.Size(53, 23);
            this.m_OK.TabIndex = 4;
            this.m_OK.Text = " OK   ";
            this.m_OK.Click += new System.EventHandler(this.m_OK_Click);
            // 
            // m_Cancel
            // 
            this.m_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_Cancel.Image = ((System.Drawing.Image)(LibRadioControls.Properties.Resources.VerySmallRedCross16x16));
            this.m_Cancel.Location = new System.Drawing.Point(193, 4);
            this.m_Cancel.Name = "m_Cancel";
            this.m_Cancel.Size = new System.Drawing.Size(68, 23);
            this.m_Cancel.TabIndex = 3;
            this.m_Cancel.Text = "Cancel ";
            this.m_Cancel.Click += new System.EventHandler(this.m_Cancel_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.labelControl7);
            this.panelControl2.Controls.Add(this.labelControl6);
            this.panelControl2.Controls.Add(this.labelControl4);
            this.panelControl2.Controls.Add(this.m_txtNumSteps);
            this.panelControl2.Controls.Add(this.labelControl5);
            this.panelControl2.Controls.Add(this.m_txtStep);
            this.panelControl2.Controls.Add(this.labelControl3);
            this.panelControl2.Controls.Add(this.m_txtEndFrequency);
            this.panelControl2.Controls.Add(this.labelControl2);
            this.panelControl2.Controls.Add(this.m_txtStartFrequency);
            this.panelControl2.Controls.Add(this.labelControl1);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(266, 142);
            this.panelControl2.TabIndex = 1;
            this.panelControl2.Text = "panelControl2";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(232, 21);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(20, 13);
            this.labelControl7.TabIndex = 11;
            this.labelControl7.Text = "MHz";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(232, 47);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(20, 13);
            this.labelControl6.TabIndex = 10;
            this.labelControl6.Text = "MHz";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(232, 73);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(17, 13);
            this.labelControl4.TabIndex = 9;
            this.labelControl4.Text = "kHz";
            // 
            // m_txtNumSteps
            // 
            this.m_txtNumSteps.Location = new System.Drawing.Point(117, 96);
            this.m_txtNumSteps.Name = "m_txtNumSteps";
            this.m_txtNumSteps.Size = new System.Drawing.Size(109, 20);
            this.m_txtNumSteps.TabIndex = 8;
            this.m_txtNumSteps.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.m_txtNumSteps_EditValueChanging);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(24, 101);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(78, 13);
            this.labelControl5.TabIndex = 7;
            this.labelControl5.Text = "# of Increments";
            // 
            // m_txtStep
            // 
            this.m_txtStep.Location = new System.Drawing.Point(117, 70);
            this.m_txtStep.Name = "m_txtStep";
            this.m_txtStep.Size = new System.Drawing.Size(109, 20);
            this.m_txtStep.TabIndex = 5;
            this.m_txtStep.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.m_txtSetp_EditValueChanging);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(24, 73);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(49, 13);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "Increment";
            // 
            // m_txtEndFrequency
            // 
            this.m_txtEndFrequency.Location = new System.Drawing.Point(117, 44);
            this.m_txtEndFrequency.Name = "m_txtEndFrequency";
            this.m_txtEndFrequency.Size = new System.Drawing.Size(109, 20);
            this.m_txtEndFrequency.TabIndex = 3;
            this.m_txtEndFrequency.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.m_txtEndFrequency_EditValueChanging);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(24, 47);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(72, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "End Frequency";
            // 
            // m_txtStartFrequency
            // 
            this.m_txtStartFrequency.Location = new System.Drawing.Point(117, 18);
            this.m_txtStartFrequency.Name = "m_txtStartFrequency";
            this.m_txtStartFrequency.Size = new System.Drawing.Size(109, 20);
            this.m_txtStartFrequency.TabIndex = 1;
            this.m_txtStartFrequency.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.m_txtStartFrequency_EditValueChanging);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(24, 21);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(78, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Start Frequency";
            // 
            // FrequencyRangeEditorForm
            // 
            this.AcceptButton = this.m_OK;
            this.CancelButton = this.m_Cancel;
            this.ClientSize = new System.Drawing.Size(266, 174);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrequencyRangeEditorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " Define Frequency Range";
            this.panelControl1.EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl2.EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            this.m_txtNumSteps.Properties.EndInit();
            this.m_txtStep.Properties.EndInit();
            this.m_txtEndFrequency.Properties.EndInit();
            this.m_txtStartFrequency.Properties.EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties

        /// <summary>
        /// The getter parses the box text on every call, so an unparsable entry throws from
        /// Megahertz.Parse wherever the value is read, including inside the recalculations.
        /// </summary>
        public Megahertz StartFrequencyInMHz
        {
            get
            {
                // An empty box reads as NaN, which the calculations and GenerateRangeFrequencyList
                // treat as missing input.
                if (String.IsNullOrEmpty(m_txtStartFrequency.Text))
                    return Double.NaN;

                return Megahertz.Parse(m_txtStartFrequency.Text);
            }
            set
            {
                // Setters return silently while an update is already running, so an assignment
                // made from a handler is dropped.
                if (m_DisableEditValueChangingEvent) return;

                m_DisableEditValueChangingEvent = true;
                // Zero, negative and NaN values clear the box instead of showing them.
                if (!value.IsNaN() && value > 0)
                {
                    m_txtStartFrequency.Text = value.ToString();
                }
                else
                {
                    m_txtStartFrequency.Text = null;
                }
                // The flag is already set here, so the start box handler stays silent and the
                // dependent field is recalculated exactly once, by this call.
                UpdateStepOrNumSteps();
                m_DisableEditValueChangingEvent = false;
            }
        }

        /// <summary>
        /// Same pattern as the start property, for the upper bound of the range.
        /// </summary>
        public Megahertz EndFrequencyInMHz
        {
            get
            {
                if (String.IsNullOrEmpty(m_txtEndFrequency.Text))
                    return Double.NaN;

                return Megahertz.Parse(m_txtEndFrequency.Text);
            }
            set
            {
                if (m_DisableEditValueChangingEvent) return;

                m_DisableEditValueChangingEvent = true;

                if (!value.IsNaN() && value > 0)
                {
                    m_txtEndFrequency.Text = value.ToString();
                }
                else
                {
                    m_txtEndFrequency.Text = null;
                }
                UpdateStepOrNumSteps();

                m_DisableEditValueChangingEvent = false;
            }
        }

        /// <summary>
        /// The setter recalculates the count just as a typed step does, but without switching the
        /// remembered choice to UserStep.
        /// </summary>
        public Kilohertz StepInkHz
        {
            get
            {
                if (String.IsNullOrEmpty(m_txtStep.Text))
                    return Double.NaN;

                return Kilohertz.Parse(m_txtStep.Text);
            }
            set
            {
                if (m_DisableEditValueChangingEvent) return;

                m_DisableEditValueChangingEvent = true;

                if (!value.IsNaN() && value > 0)
                {
                    m_txtStep.Text = value.ToString();
                }
                else
                {
                    m_txtStep.Text = null;
                }

                UpdateNumSteps();

                m_DisableEditValueChangingEvent = false;
            }
        }

        /// <summary>
        /// The setter recalculates the step from the new count, mirroring the count box handler but
        /// leaving the remembered choice untouched.
        /// </summary>
        public int NumSteps
        {
            get
            {
                // An empty box reads as 0; non-numeric text throws from Convert.ToInt32.
                if (String.IsNullOrEmpty(m_txtNumSteps.Text))
                    return 0;

                return Convert.ToInt32(m_txtNumSteps.Text);
            }
            set
            {
                if (m_DisableEditValueChangingEvent) return;

                m_DisableEditValueChangingEvent = true;
                // Zero and negative counts clear the box, so the getter reads them back as 0.
                if (value > 0)
                {
                    m_txtNumSteps.Text = value.ToString();
                }
                else
                {
                    m_txtNumSteps.Text = null;
                }

                UpdateStep();

                m_DisableEditValueChangingEvent = false;
            }
        }

        private IsUserStepOrNumStepsEnum IsUserStepOrNumSteps
        {
            get { return m_IsUserStepOrNumSteps; }
        }

        #endregion 

        #region Construction

        public FrequencyRangeEditorForm()
        {
            // InitializeComponent must run first, because Initialize writes into the boxes it
            // creates.
            InitializeComponent();

            Initialize();
        }


        private void Initialize()
        {
            // Setting Owner gives the CenterParent start position a form to center the dialog
            // over.
            Owner = MainFormReference.MainForm;

            // The saved texts are restored with handlers suppressed, so loading does not
            // recalculate and overwrite the remembered step or count.
            m_DisableEditValueChangingEvent= true;
            m_txtStartFrequency.Text = AppSettings.Get("FrequencyRangeEditorForm.StartFrequencyInMHz", String.Empty);
            m_txtEndFrequency.Text = AppSettings.Get("FrequencyRangeEditorForm.EndFrequencyInMHz", String.Empty);
            m_txtStep.Text = AppSettings.Get("FrequencyRangeEditorForm.StepInkHz", String.Empty);
            m_txtNumSteps.Text = AppSettings.Get("FrequencyRangeEditorForm.NumSteps", String.Empty);
            // The remembered choice is restored too, so the first edit of start or end derives the
            // same field as last time.
            m_IsUserStepOrNumSteps = AppSettings.GetEnum("FrequencyRangeEditorForm.IsUserStepOrNumSteps", IsUserStepOrNumStepsEnum.None);

            // The flag is cleared only after all four texts are in place, so from here on user
            // edits trigger recalculation.
            m_DisableEditValueChangingEvent = false;
        }


        public void StoreLastUserSettings()
        {
            // Texts are stored raw, exactly as they appear in the boxes, and read back unchanged
            // by Initialize.
            AppSettings.Set(AppSettingsTypeEnum.User, "FrequencyRangeEditorForm.StartFrequencyInMHz", m_txtStartFrequency.Text);
            AppSettings.Set(AppSettingsTypeEnum.User, "FrequencyRangeEditorForm.EndFrequencyInMHz", m_txtEndFrequency.Text);
            AppSettings.Set(AppSettingsTypeEnum.User, "FrequencyRangeEditorForm.StepInkHz", m_txtStep.Text);
            AppSettings.Set(AppSettingsTypeEnum.User, "FrequencyRangeEditorForm.NumSteps", m_txtNumSteps.Text);
            // The choice is saved as its enum name through ToString, under the same key that
            // Initialize reads with GetEnum.
            AppSettings.Set(AppSettingsTypeEnum.User, "FrequencyRangeEditorForm.IsUserStepOrNumSteps", m_IsUserStepOrNumSteps.ToString());
        }

        #endregion

        #region Controls Handling

        /// <summary>
        /// Every handler sets the flag for the duration of its update, so writing to another box
        /// from inside does not re-enter a handler and recalculate in a loop.
        /// </summary>
        private void m_txtStartFrequency_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (m_DisableEditValueChangingEvent) return;

            m_DisableEditValueChangingEvent = true;
            try
            {
                // A start change recalculates whichever of step or count was not typed last, as
                // chosen in UpdateStepOrNumSteps.
                UpdateStepOrNumSteps();
            }
            finally
            {
                // The finally clears the flag even when parsing a box throws, so later edits are
                // not locked out.
                m_DisableEditValueChangingEvent = false;
            }
        }

        private void m_txtEndFrequency_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (m_DisableEditValueChangingEvent) return;

            m_DisableEditValueChangingEvent = true;
            try
            {
                // Same recalculation as for the start box, since either bound changes the span.
                UpdateStepOrNumSteps();
            }
            finally
            {
                m_DisableEditValueChangingEvent = false;
            }
        }

        /// <summary>
        /// Typing a step recalculates the count from start, end and the new step.
        /// </summary>
        private void m_txtSetp_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (m_DisableEditValueChangingEvent) return;

            m_DisableEditValueChangingEvent = true;

            // Remembering which field was typed last decides which of step and count is derived
            // when start or end changes.
            m_IsUserStepOrNumSteps = IsUserStepOrNumStepsEnum.UserStep;
            try
            {
                // Example: 100 to 101 MHz with a typed step of 250 kHz writes 5 into the count
                // box.
                UpdateNumSteps();
            }
            finally
            {
                m_DisableEditValueChangingEvent = false;
            }
        }

        private void m_txtNumSteps_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (m_DisableEditValueChangingEvent) return;

            m_DisableEditValueChangingEvent = true;

            // Typing a count makes the step the derived field for later start or end edits.
            m_IsUserStepOrNumSteps = IsUserStepOrNumStepsEnum.NumSteps;
            try
            {
                // Example: 100 to 101 MHz with a typed count of 5 gives a step of 0.25 MHz,
                // written to the step box in kilohertz.
                UpdateStep();
            }
            finally
            {
                m_DisableEditValueChangingEvent = false;
            }
        }

        /// <summary>
        /// Empties the count box with the flag set, so its handler does not run. If the flag is
        /// already set, the method returns without clearing anything.
        /// </summary>
        private void ClearNumSteps()
        {
            if (m_DisableEditValueChangingEvent) return;

            m_DisableEditValueChangingEvent = true;

            m_txtNumSteps.Text = "";

            m_DisableEditValueChangingEvent = false;
        }
        
        #endregion

        #region Calculations

        /// <summary>
        /// Returns the spacing between neighbouring frequencies in megahertz, or NaN when the count
        /// or either bound is not positive. A count of 1 divides by 1 through Math.Max, so 100 to
        /// 101 MHz with 1 gives a 1 MHz step.
        /// </summary>
        private Megahertz CalculateStep(Megahertz a_StartFrequency, Megahertz a_EndFrequency, int a_NumSteps)
        {
            if(a_NumSteps <= 0) return Double.NaN;
            if (a_StartFrequency.Value <= 0) return Double.NaN;
            if (a_EndFrequency.Value <= 0) return Double.NaN;

            // Here the entered count is treated as points, as in CalculateNumSteps: 100 to 101 MHz
            // with 5 gives 0.25 MHz, and CalculateNumSteps turns that same step back into 5.
            return (Megahertz)(((a_EndFrequency.Value - a_StartFrequency.Value) / Math.Max(a_NumSteps - 1, 1)));
        }


        private int CalculateNumSteps(Megahertz a_StartFrequency, Megahertz a_EndFrequency, Megahertz a_StepInMHz)
        {
            if (a_StepInMHz.Value <= 0) return 0;
            if (a_StartFrequency.Value <= 0) return 0;
            // A reversed range gives a negative quotient: 101 to 100 MHz at 0.25 MHz is (int)(-4)
            // + 1 = -3, which UpdateNumSteps treats as no count.
            if (a_EndFrequency.Value <= 0) return 0;
            // Equal start and end give a single frequency, regardless of step.
            if (a_EndFrequency.Value == a_StartFrequency.Value) return 1;

            // The count includes both end points, so it is one more than the number of intervals;
            // the cast truncates, so a step that does not divide the span evenly drops the last
            // partial interval.
            return (int)((a_EndFrequency.Value - a_StartFrequency.Value) / a_StepInMHz.Value) + 1;
        }


        /// <summary>
        /// Callers hold the flag, so writing the count box here does not run its handler. That
        /// handler would otherwise switch the remembered choice to NumSteps and recompute the step
        /// in turn.
        /// </summary>
        private void UpdateNumSteps()
        {
            // The step box holds kilohertz while start and end are megahertz; the value goes
            // through the Kilohertz-to-Megahertz conversion here, so CalculateNumSteps works in
            // one unit. Example: 100 to 101 MHz with 250 kHz gives (1 / 0.25) + 1 = 5.
            int numSteps = CalculateNumSteps(StartFrequencyInMHz, EndFrequencyInMHz, StepInkHz);
            // Zero or negative results, such as from a reversed range or a non-positive bound,
            // empty the count box instead of showing a number.
            if (numSteps > 0)
            {
                m_txtNumSteps.Text = numSteps.ToString();
            }
            else
            {
                m_txtNumSteps.Text = String.Empty;
            }
        }


        /// <summary>
        /// Like UpdateNumSteps, this relies on the caller holding the flag, so the write to the
        /// step box does not re-enter the step handler.
        /// </summary>
        private void UpdateStep()
        {
            Kilohertz step = CalculateStep(StartFrequencyInMHz, EndFrequencyInMHz, NumSteps);
            // A reversed range gives a negative step and equal bounds give zero. Both fail this
            // test and empty the step box, as NaN from CalculateStep does.
            if (step.Value > 0)
            {
                // The step is written with at most two decimals in kilohertz, so a computed step
                // like 333.333 kHz is stored and reused as 333.33.
                m_txtStep.Text = step.ToString("#.##");
            }
            else
            {
                m_txtStep.Text = String.Empty;
            }
        }


        /// <summary>
        /// Called from the start and end handlers and setters. It recalculates only the field the
        /// user did not type last.
        /// </summary>
        private void UpdateStepOrNumSteps()
        { 
            // With no remembered choice (None) a change to start or end recalculates nothing.
            if(IsUserStepOrNumSteps == IsUserStepOrNumStepsEnum.NumSteps)
            {
                // Without a positive count there is nothing to derive the step from, so the
                // current step text is kept.
                if (NumSteps <= 0) return;

                UpdateStep();
            }
            else if (IsUserStepOrNumSteps == IsUserStepOrNumStepsEnum.UserStep)
            {
                // StepInkHz returns NaN for an empty box; an unparsable one throws from
                // Kilohertz.Parse.
                if (StepInkHz.IsNaN() || StepInkHz.Value <= 0) return;

                // Example: with a typed step of 250 kHz, changing the end from 101 to 102 MHz
                // turns the count from 5 into 2 / 0.25 + 1 = 9.
                UpdateNumSteps();
            }
        }


        private void SetStartFrequency(String a_StartFrequency)
        {
            Megahertz.Parse(a_StartFrequency);
            if (String.IsNullOrEmpty(a_StartFrequency))
            {
                ClearNumSteps();
            }
            else
            {
                Megahertz startFrequency = Megahertz.Parse(a_StartFrequency);
                if (startFrequency > EndFrequencyInMHz)
                {
                    if (IsUserStepOrNumSteps == IsUserStepOrNumStepsEnum.UserStep && StepInkHz.Value > 0)
                    {
                        int numSteps = CalculateNumSteps(startFrequency, EndFrequencyInMHz, StepInkHz);
                        if (numSteps > 0)
                        {
                            NumSteps = numSteps;
                        }
                        else
                        {
                            ClearNumSteps();
                        }
                    }
                    else 
                    {
                        if (NumSteps <= 0) return;
                    }
                }
            }
        }


        /// <summary>
        /// Swaps through ref parameters, so the caller's locals end up with the lower value first.
        /// </summary>
        private void OrderStartEndFrequencies(ref Megahertz a_StartFrequency, ref Megahertz a_EndFrequency)
        {
            // Values are compared directly; a NaN on either side leaves the order unchanged.
            if (a_EndFrequency.Value < a_StartFrequency.Value)
            {
                Megahertz buf = a_StartFrequency;
                a_StartFrequency = a_EndFrequency;
                a_EndFrequency = buf;
            }
        }


        /// <summary>
        /// Reads all four boxes as they stand. It logs and returns null when a bound is missing or
        /// the count is out of range, and otherwise returns one value per counted frequency.
        /// </summary>
        public List<Megahertz> GenerateRangeFrequencyList()
        {
            Megahertz startFrequency = StartFrequencyInMHz;
            Megahertz endFrequency = EndFrequencyInMHz;
            // The kilohertz step is converted to megahertz here so it can be added directly to the
            // start frequency.
            Megahertz stepInMHz = StepInkHz;

            // Swapping first means a range entered high-to-low still produces ascending values;
            // the NaN checks below run on the swapped pair.
            OrderStartEndFrequencies(ref startFrequency, ref endFrequency);
            
            if (startFrequency.IsNaN())
            {
                Log.Error("Invalid Start range Frequency");
                return null;
            }

            if (endFrequency.IsNaN())
            {
                Log.Error("Invalid End range Frequency");
                return null;
            }

            int numSteps = NumSteps;
            // Zero passes this check and yields an empty list, not null; the upper bound caps the
            // list size.
            if(numSteps < 0 || numSteps > 1000000)
            {
                Log.Error("Invalid Number of Steps in the Frequency Range");
                return null;
            }

            List<Megahertz> rangeList = new List<Megahertz>();
            // The list length comes from the count box as it stands, so the last value is start +
            // (count - 1) * step and may fall short of or past the end frequency when the count
            // was typed by the user.
            for (int i = 0; i < numSteps; i++)
            {
                // Each value is computed from the start by multiplication rather than repeated
                // addition, so rounding does not build up over many steps. Example: 100 to 101
                // MHz, 250 kHz, count 5 gives 100, 100.25, 100.5, 100.75 and 101.
                rangeList.Add(startFrequency.Value + i * stepInMHz.Value);
            }

            return rangeList;
        }

        #endregion 

        #region Buttons Handling

        private void m_OK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult ends the modal ShowDialog call. OK is the only result that
            // leads to saving the settings and building the list.
            DialogResult = DialogResult.OK;
        }

        private void m_Cancel_Click(object sender, EventArgs e)
        {
            // Escape also reaches this button through CancelButton, and both end the dialog
            // without saving anything.
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region Static Members

        public static List<Megahertz> ShowFrequencyRangeEditorForm()
        {
            // A fresh dialog is created on every call, so its constructor reloads the last saved
            // entries before it is shown.
            FrequencyRangeEditorForm form = new FrequencyRangeEditorForm();
            // A null result means either Cancel or invalid input.
            if(form.ShowDialog() == DialogResult.OK)
            {
                // Settings are saved only on OK, before the list is generated, so they are kept
                // even when generation returns null.
                form.StoreLastUserSettings();
                return form.GenerateRangeFrequencyList();
            }
            else
            {
                return null;
            }
        }

        #endregion 
    }
}
