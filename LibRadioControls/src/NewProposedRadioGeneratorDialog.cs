/*
 * Shows a modal dialog that hosts a NewProposedRadioGeneratorControl built from a
 * MacroPropagationStudy, with a hidden help panel and OK/Cancel buttons. The static show method
 * builds the dialog, shows it modally, and returns the control's NewProposedRadioProperties only
 * when the dialog closes with OK, otherwise null. OK closes the dialog only after the control's
 * ValidateUserInput passes.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using LibPropagation;

namespace LibRadioControls
{
	/// <summary>
	/// Summary description for NewProposedRadioGeneratorDialog.
	/// </summary>
	public class NewProposedRadioGeneratorDialog : XtraForm
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.PanelControl m_ButtonPanel;
		private DevExpress.XtraEditors.PanelControl m_HolderPanel;
		private DevExpress.XtraEditors.SimpleButton m_Cancel;
		private DevExpress.XtraEditors.SimpleButton m_GenerateNewRadios;
		private LibControls.Misc.CollapsibleSplitter m_CollapsibleSplitter;
		private DevExpress.XtraEditors.PanelControl m_ContentPanel;
		private DevExpress.XtraEditors.PanelControl m_InfoPanel;
		private LibControls.Editors.HTMLEditor m_HTMLHelpControl;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_ButtonPanel = new DevExpress.XtraEditors.PanelControl();
			this.m_Cancel = new DevExpress.XtraEditors.SimpleButton();
			this.m_GenerateNewRadios = new DevExpress.XtraEditors.SimpleButton();
			this.m_HolderPanel = new DevExpress.XtraEditors.PanelControl();
			this.m_CollapsibleSplitter = new LibControls.Misc.CollapsibleSplitter();
			this.m_InfoPanel = new DevExpress.XtraEditors.PanelControl();
			this.m_HTMLHelpControl = new LibControls.Editors.HTMLEditor();
			this.m_ContentPanel = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.m_ButtonPanel)).BeginInit();
			this.m_ButtonPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_HolderPanel)).BeginInit();
			this.m_HolderPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_InfoPanel)).BeginInit();
			this.m_InfoPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ContentPanel)).BeginInit();
			this.SuspendLayout();
			// 
			// m_ButtonPanel
			// 
			this.m_ButtonPanel.Controls.Add(this.m_Cancel);
			this.m_ButtonPanel.Controls.Add(this.m_GenerateNewRadios);
			this.m_ButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_ButtonPanel.Location = new System.Drawing.Point(0, 504);
			this.m_ButtonPanel.Name = "m_ButtonPanel";
			this.m_ButtonPanel.Size = new System.Drawing.Size(381, 45);
			this.m_ButtonPanel.TabIndex = 0;
			// 
			// m_Cancel
			// 
			this.m_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.m_Cancel.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_Cancel.Appearance.Options.UseFont = true;
			this.m_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_Cancel.Image = global::LibRadioControls.Properties.Resources.VerySmallRedCross16x16;
			this.m_Cancel.Location = new System.Drawing.Point(296, 10);
			this.m_Cancel.Name = "m_Cancel";
			this.m_Cancel.Size = new System.Drawing.Size(75, 27);
			this.m_Cancel.TabIndex = 1;
			this.m_Cancel.Text = "Cancel  ";
			this.m_Cancel.Click += new System.EventHandler(this.m_Cancel_Click);
			// 
			// m_GenerateNewRadios
			// 
			this.m_GenerateNewRadios.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.m_GenerateNewRadios.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_GenerateNewRadios.Appearance.Options.UseFont = true;
			this.m_GenerateNewRadios.Image = global::LibRadioControls.Properties.Resources.Start16x16;
			this.m_GenerateNewRadios.Location = new System.Drawing.Point(221, 10);
			this.m_GenerateNewRadios.Name = "m_GenerateNewRadios";
			this.m_GenerateNewRadios.Size = new System.Drawing.Size(69, 27);
			this.m_GenerateNewRadios.TabIndex = 0;
			this.m_GenerateNewRadios.Text = "OK  ";
			this.m_GenerateNewRadios.Click += new System.EventHandler(this.m_OK_Click);
			// 
			// m_HolderPanel
			// 
			this.m_HolderPanel.Controls.Add(this.m_CollapsibleSplitter);
			this.m_HolderPanel.Controls.Add(this.m_ContentPanel);
			this.m_HolderPanel.Controls.Add(this.m_InfoPanel);
			this.m_HolderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_HolderPanel.Location = new System.Drawing.Point(0, 0);
			this.m_HolderPanel.Name = "m_HolderPanel";
			this.m_HolderPanel.Size = new System.Drawing.Size(381, 504);
			this.m_HolderPanel.TabIndex = 1;
			// 
			// m_CollapsibleSplitter
			// 
			this.m_CollapsibleSplitter.AnimationDelay = 20;
			this.m_CollapsibleSplitter.AnimationStep = 20;
			this.m_CollapsibleSplitter.BorderStyle3D = System.Windows.Forms.Border3DStyle.RaisedInner;
			this.m_CollapsibleSplitter.ControlToHide = this.m_InfoPanel;
			this.m_CollapsibleSplitter.ExpandParentForm = true;
			this.m_CollapsibleSplitter.Location = new System.Drawing.Point(267, 2);
			this.m_CollapsibleSplitter.Name = "m_CollapsibleSplitter";
			this.m_CollapsibleSplitter.TabIndex = 2;
			this.m_CollapsibleSplitter.TabStop = false;
			this.m_CollapsibleSplitter.UseAnimations = false;
			this.m_CollapsibleSplitter.Visible = false;
			this.m_CollapsibleSplitter.VisualStyle = LibControls.Misc.VisualStyles.Mozilla;
			// 
			// m_InfoPanel
			// 
			this.m_InfoPanel.Controls.Add(this.m_HTMLHelpControl);
			this.m_InfoPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_InfoPanel.Location = new System.Drawing.Point(2, 2);
			this.m_InfoPanel.Name = "m_InfoPanel";
			this.m_InfoPanel.Size = new System.Drawing.Size(265, 500);
			this.m_InfoPanel.TabIndex = 0;
			this.m_InfoPanel.Visible = false;
			// 
			// m_HTMLHelpControl
			// 
			this.m_HTMLHelpControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_HTMLHelpControl.IsReadOnly = true;
			this.m_HTMLHelpControl.Location = new System.Drawing.Point(2, 2);
			this.m_HTMLHelpControl.Name = "m_HTMLHelpControl";
			this.m_HTMLHelpControl.ScrollBarsEnabled = false;
			this.m_HTMLHelpControl.Size = new System.Drawing.Size(261, 496);
			this.m_HTMLHelpControl.TabIndex = 1;
			this.m_HTMLHelpControl.Visible = false;
			// 
			// m_ContentPanel
			// 
			this.m_ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ContentPanel.Location = new System.Drawing.Point(267, 2);
			this.m_ContentPanel.Name = "m_ContentPanel";
			this.m_ContentPanel.Size = new System.Drawing.Size(112, 500);
			this.m_ContentPanel.TabIndex = 1;
			// 
			// NewProposedRadioGeneratorDialog
			// 
			this.AcceptButton = this.m_GenerateNewRadios;
			this.CancelButton = this.m_Cancel;
			this.ClientSize = new System.Drawing.Size(381, 549);
			this.Controls.Add(this.m_HolderPanel);
			this.Controls.Add(this.m_ButtonPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "NewProposedRadioGeneratorDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Define Proposed Radio";
			this.ShowIcon = false;


			((System.ComponentModel.ISupportInitialize)(this.m_ButtonPanel)).EndInit();
			this.m_ButtonPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_HolderPanel)).EndInit();
			this.m_HolderPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_InfoPanel)).EndInit();
			this.m_InfoPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_ContentPanel)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		//get the control
		private MacroPropagationStudy m_MacroPropagationStudy = null;
		private NewProposedRadioGeneratorControl m_NewProposedRadioGeneratorControl = null;
		public NewProposedRadioGeneratorControl NewProposedRadioGeneratorControl
		{
			get { return m_NewProposedRadioGeneratorControl; }
		}

		#region Constructors

		public NewProposedRadioGeneratorDialog(MacroPropagationStudy a_MacroPropagationStudy)
		{
			//set
			m_MacroPropagationStudy = a_MacroPropagationStudy;

			//init
			InitializeComponent();

			// Must run after InitializeComponent, because it adds to m_ContentPanel and reads
			// m_HolderPanel's height.
			Initialize();
		}

		#endregion

		#region Initialize

		private void Initialize()
		{
			//hold on
			string l_HelpFilename;

			// The help page goes into the read-only HTML editor, even though that editor, its
			// panel and the splitter all start hidden.
			l_HelpFilename=LibCore.Helpers.FileHelper.GetFullFileNameInApplicationFolder(@"Help\DialogPage_Ix_NewProposedRadioGenerator_Help.htm");

			m_HTMLHelpControl.LoadHTMLFile(l_HelpFilename);

			m_NewProposedRadioGeneratorControl = new NewProposedRadioGeneratorControl(m_MacroPropagationStudy);

			m_NewProposedRadioGeneratorControl.Dock = System.Windows.Forms.DockStyle.Fill;

			m_ContentPanel.Controls.Add(m_NewProposedRadioGeneratorControl);

			// Keeps the space outside the holder panel and resizes the holder to the control's
			// height. For example, with form height 549, holder 504 and control 300, the result is
			// 300 + 549 - 504 = 345.
			this.Height = m_NewProposedRadioGeneratorControl.Height + this.Height - this.m_HolderPanel.Height;
		}

		#endregion

		//catch the event and do the job
		private void m_Cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		private void m_OK_Click(object sender, System.EventArgs e)
		{
			//check
			if(m_NewProposedRadioGeneratorControl.ValidateUserInput())
			{
				// Setting DialogResult closes the modal dialog. If validation fails, it stays
				// open. Enter also comes here, since this button is the AcceptButton.
				DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}

		//show this dialog
		public static ProposedRadioProperties ShowNewProposedRadioGeneratorDialog(MacroPropagationStudy a_MacroPropagationStudy)
		{
			NewProposedRadioGeneratorDialog l_NewProposedRadioGeneratorDialog = new LibRadioControls.NewProposedRadioGeneratorDialog(a_MacroPropagationStudy);
			
			//show
			if (l_NewProposedRadioGeneratorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				//return
				return l_NewProposedRadioGeneratorDialog.NewProposedRadioGeneratorControl.NewProposedRadioProperties;
			}
			else
			{
				//return
				return null;
			}
		}
	}
}
