using System.Drawing;
using System.Windows.Forms;
using LibControls.Editors;

namespace LibControls
{
	//##################################################################################################################
	/// <summary>
	/// The one window showing the detailed help (an HTML file) of wizard pages; read only.
	/// </summary>
	public class HelpWindow : Form
	{
		#region Singleton -----------------------------------------------------------------------------------------------
		public static HelpWindow Instance
		{
			get
			{
				if (m_Instance == null || m_Instance.IsDisposed)
					m_Instance = new HelpWindow();
				return m_Instance;
			}
		}
		private static HelpWindow m_Instance;

		#endregion

		private HelpWindow()
		{
			Text = "Help";
			Size = new Size(500, 600);
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			m_HTMLEditor = new HTMLEditor(false);
			m_HTMLEditor.Dock = DockStyle.Fill;
			Controls.Add(m_HTMLEditor);
		}
		//-------------------------------------------------------------------------------------------------------------
		public bool IsVisible
		{
			get { return Visible; }
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Shows the HTML file and brings the window to the front.
		/// </summary>
		public void DisplayContent(string a_HTMLFullFileName)
		{
			m_HTMLEditor.LoadHTMLFile(a_HTMLFullFileName);
			if (!Visible)
				Show();
			BringToFront();
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Closing only hides the window, so the next page's help reuses it.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
			base.OnFormClosing(e);
		}
		//-------------------------------------------------------------------------------------------------------------
		private HTMLEditor m_HTMLEditor;
	}
	//##################################################################################################################
}
