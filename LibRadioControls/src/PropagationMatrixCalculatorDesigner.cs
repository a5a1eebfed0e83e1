/*
 * Puts the matrix calculator in the top panel and the descriptor editor in the bottom panel of a
 * vertical split, and connects both to a study through two entry points. Setup passes the study,
 * its country and its band to the calculator only. SetupRadioObjects binds the editor to the
 * default FS matrix descriptor, passes the selected radios to the calculator, and then refreshes
 * both controls. SetupRadioObjects reads the stored study without a check, so Setup or the
 * two-argument constructor must first store a study that has defaults.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using System.Collections.Generic;
using LibPropagation;

namespace LibRadioControls
	{
	/// <summary>
	/// Stacks the matrix calculator above the editor for the study's default matrix settings and
	/// feeds both from one propagation study.
	/// </summary>
	public class PropagationMatrixCalculatorDesigner : XtraUserControl
		{
		IContainer components;
		private SplitContainerControl m_SplitContainerControl;
		private PropagationMatrixDescriptorEditor m_PropagationMatrixDescriptorEditor;
		private PropagationMatrixCalculator m_PropagationMatrixCalculator;
		private MacroPropagationStudy m_MacroPropagationStudy;
		private List<SingleRadioPropagation> m_SelectedRadios;
		protected override void Dispose(bool disposing)
			{
			if (disposing && (components != null))
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}
		void InitializeComponent()
			{
			this.m_SplitContainerControl = new SplitContainerControl();
			this.m_PropagationMatrixCalculator = new PropagationMatrixCalculator();
			this.m_PropagationMatrixDescriptorEditor = new PropagationMatrixDescriptorEditor();
			((System.ComponentModel.ISupportInitialize)(this.m_SplitContainerControl)).BeginInit();
			this.m_SplitContainerControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_SplitContainerControl
			// 
			this.m_SplitContainerControl.AutoSize = true;
			this.m_SplitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_SplitContainerControl.Horizontal = false;
			this.m_SplitContainerControl.Location = new System.Drawing.Point(0, 0);
			this.m_SplitContainerControl.Name = "m_SplitContainerControl";
			// 
			// m_SplitContainerControl.Panel1
			// 
			this.m_SplitContainerControl.Panel1.Controls.Add(this.m_PropagationMatrixCalculator);
			this.m_SplitContainerControl.Panel1.Text = "Panel1";
			// 
			// m_SplitContainerControl.Panel2
			// 
			this.m_SplitContainerControl.Panel2.Controls.Add(this.m_PropagationMatrixDescriptorEditor);
			this.m_SplitContainerControl.Panel2.Text = "Panel2";
			this.m_SplitContainerControl.Size = new System.Drawing.Size(531, 517);
			this.m_SplitContainerControl.SplitterPosition = 264;
			this.m_SplitContainerControl.TabIndex = 5;
			this.m_SplitContainerControl.Text = "splitContainerControl1";
			// 
			// m_PropagationMatrixCalculator
			// 
			this.m_PropagationMatrixCalculator.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_PropagationMatrixCalculator.Location = new System.Drawing.Point(0, 0);
			this.m_PropagationMatrixCalculator.MacroPropagationStudy = null;
			this.m_PropagationMatrixCalculator.Name = "m_PropagationMatrixCalculator";
			this.m_PropagationMatrixCalculator.PropagationAnalyzerControl = null;
			this.m_PropagationMatrixCalculator.SelectedRadios = null;
			this.m_PropagationMatrixCalculator.Size = new System.Drawing.Size(527, 260);
			this.m_PropagationMatrixCalculator.TabIndex = 0;
			// 
			// m_PropagationMatrixDescriptorEditor
			// 
			this.m_PropagationMatrixDescriptorEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_PropagationMatrixDescriptorEditor.EditObject = null;
			this.m_PropagationMatrixDescriptorEditor.Location = new System.Drawing.Point(0, 0);
			this.m_PropagationMatrixDescriptorEditor.Name = "m_PropagationMatrixDescriptorEditor";
			this.m_PropagationMatrixDescriptorEditor.Size = new System.Drawing.Size(527, 243);
			this.m_PropagationMatrixDescriptorEditor.TabIndex = 5;
			// 
			// PropagationMatrixCalculatorDesigner
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_SplitContainerControl);
			this.Name = "PropagationMatrixCalculatorDesigner";
			this.Size = new System.Drawing.Size(531, 517);
			((System.ComponentModel.ISupportInitialize)(this.m_SplitContainerControl)).EndInit();
			this.m_SplitContainerControl.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

			}
		public PropagationMatrixDescriptorEditor PropagationMatrixDescriptorEditor
			{
			get { return m_PropagationMatrixDescriptorEditor; }
			}
		public SplitContainerControl SplitContainerControl
			{
			get { return m_SplitContainerControl; }
			}
		/// <summary>
		/// Leaves the study null, so calling SetupRadioObjects before Setup throws.
		/// </summary>
		public PropagationMatrixCalculatorDesigner()
			{
			InitializeComponent();
			}
		/// <summary>
		/// Only stores the study. The child controls receive it later, through Setup or
		/// SetupRadioObjects.
		/// </summary>
		public PropagationMatrixCalculatorDesigner(string a_Title, MacroPropagationStudy a_MacroPropagationStudy)
			{
			InitializeComponent();
			m_MacroPropagationStudy = a_MacroPropagationStudy;
			Initialize();
			}
		void Initialize()
			{
			}
		public void Setup(MacroPropagationStudy a_MacroPropagationStudy, bool a_HorizontalSplitControlOrientation)
			{
			m_MacroPropagationStudy = a_MacroPropagationStudy;
			// The study field is replaced even when setup stops early, so a later call sees the
			// new value.
			if (m_MacroPropagationStudy == null)
				{
				return;
				}
			// When this returns early, the calculator keeps whatever study and browser settings it
			// had before.
			if (m_MacroPropagationStudy.PropagationStudyDefaults == null)
				{
				return;
				}
			// Country and band go to the radio browser before the study data is introduced.
			m_PropagationMatrixCalculator.RadioBrowser.Country = m_MacroPropagationStudy.Country;
			m_PropagationMatrixCalculator.RadioBrowser.Band = m_MacroPropagationStudy.Band;
			m_PropagationMatrixCalculator.MacroPropagationStudy = m_MacroPropagationStudy;
			m_PropagationMatrixCalculator.IntroduceDataFromStudy();
			}
		public PropagationMatrixCalculator PropagationMatrixCalculator
			{
			get { return m_PropagationMatrixCalculator; }
			}
		public void SetupRadioObjects()
			{
			// Passes null, so the calculator gets no selected radios.
			SetupRadioObjects(null);
			}
		/// <summary>
		/// Needs a study with PropagationStudyDefaults already assigned, since both are read here
		/// without a null check.
		/// </summary>
		public void SetupRadioObjects(List<SingleRadioPropagation> a_SelectedRadios)
			{
			PropagationMatrixDescriptor l_PropagationMatrixDescriptor = m_MacroPropagationStudy.PropagationStudyDefaults.DefaultFSMatrixDescriptor;
			// When the descriptor is null, the editor is not rebound and keeps its previous
			// binding.
			if (l_PropagationMatrixDescriptor != null)
				{
				// The editor is bound by property name on the defaults object, so this string must
				// match that property exactly.
				m_PropagationMatrixDescriptorEditor.IntroduceThroughParentObject(m_MacroPropagationStudy.PropagationStudyDefaults,
					"DefaultFSMatrixDescriptor");
				}
			// Study and radios are assigned before IntroduceDataFromStudy so that it reads the
			// current values.
			m_PropagationMatrixCalculator.MacroPropagationStudy = m_MacroPropagationStudy;
			m_PropagationMatrixCalculator.SelectedRadios = a_SelectedRadios;
			m_PropagationMatrixCalculator.IntroduceDataFromStudy();
			RefreshDesigner();
			}
		/// <summary>
		/// Refreshes the editor first and the calculator second. SetupRadioObjects calls this last,
		/// so both controls redraw after being rebound.
		/// </summary>
		public void RefreshDesigner()
			{
			m_PropagationMatrixDescriptorEditor.Refresh();
			m_PropagationMatrixCalculator.Refresh();
			}
		}
	}
