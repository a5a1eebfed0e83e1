/*
 * Shows a topmost, centred wait window with a running marquee bar, a message and a Cancel button,
 * for a caller that runs a long calculation and checks IsCanceled between steps. Clicking Cancel
 * only sets the flag; the calculation itself must notice it and stop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LibControls
{
	//##################################################################################################################
	/// <summary>
	/// A small window shown during a long calculation: a message, a running bar and Cancel.
	/// The caller polls IsCanceled between its steps.
	/// </summary>
	public class ProgressForm : Form
	{
		public ProgressForm()
		{
			Text = "Please wait";
			ClientSize = new Size(360, 90);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			// Without a control box the window has no close button, so Cancel is the only way for
			// the user to act on it.
			ControlBox = false;
			ShowInTaskbar = false;
			TopMost = true;

			m_MessageLabel = new Label() { Location = new Point(10, 10), Size = new Size(340, 18), Text = "Calculating..." };
			m_ProgressBar = new ProgressBar() { Location = new Point(10, 32), Size = new Size(340, 16), Style = ProgressBarStyle.Marquee };
			m_CancelButton = new Button() { Text = "Cancel", Location = new Point(275, 56), Width = 75 };
			m_CancelButton.Click += new EventHandler(OnCancelClick);
			Controls.AddRange(new Control[] { m_MessageLabel, m_ProgressBar, m_CancelButton });
		}
		//-------------------------------------------------------------------------------------------------------------
		public bool IsCanceled
		{
			get { return m_IsCanceled; }
		}
		//-------------------------------------------------------------------------------------------------------------
		public string UserMessage
		{
			get { return m_MessageLabel.Text; }
			set
			{
				m_MessageLabel.Text = value;
				// Refresh repaints the label at once, so the new text shows even while the calling
				// code keeps the UI thread busy.
				m_MessageLabel.Refresh();
			}
		}
		//-------------------------------------------------------------------------------------------------------------
		private void OnCancelClick(object a_Sender, EventArgs a_EventArgs)
		{
			m_IsCanceled = true;
			// Disabling the button means the cancel happens only once; the flag is never reset, so
			// one form serves one calculation.
			m_CancelButton.Enabled = false;
			m_MessageLabel.Text = "Cancelling...";
		}
		//-------------------------------------------------------------------------------------------------------------
		private Label m_MessageLabel;
		private ProgressBar m_ProgressBar;
		private Button m_CancelButton;
		private bool m_IsCanceled;
	}
	//##################################################################################################################
}
