/*
 * Keeps one shared tool window hosting an ObjectInspector, created on first access and again after
 * disposal. SetVisibility shows the window above the application's first open form or hides it. A
 * linked menu check item is updated in OnVisibleChanged, so every route that shows or hides the
 * window keeps the check mark in step. A close by the user only hides the window, so the same
 * instance and its inspector survive.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LibControls
{
	//##################################################################################################################
	/// <summary>
	/// A tool window with an object inspector; its visibility follows a menu check item.
	/// </summary>
	public class ObjectInspectorForm : Form
	{
		#region Singleton -----------------------------------------------------------------------------------------------
		public static ObjectInspectorForm Instance
		{
			get
			{
				// A disposed window cannot be shown again, so a new one replaces it; the private
				// constructor makes this property the only way to get one.
				if (m_Instance == null || m_Instance.IsDisposed)
					m_Instance = new ObjectInspectorForm();
				return m_Instance;
			}
		}
		private static ObjectInspectorForm m_Instance;

		#endregion

		private ObjectInspectorForm()
		{
			Text = "Object Inspector";
			Size = new Size(300, 450);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			m_ObjectInspector = new ObjectInspector();
			m_ObjectInspector.Dock = DockStyle.Fill;
			Controls.Add(m_ObjectInspector);
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Ties the window to a menu check item: the item shows the window's visibility.
		/// </summary>
		public void SetupObjectInspector(DevExpress.XtraBars.BarCheckItem a_MenuCheckItem)
		{
			m_MenuCheckItem = a_MenuCheckItem;
			// A null item unlinks the menu; otherwise the check is set now, since later updates
			// come only from visibility changes.
			if (m_MenuCheckItem != null)
				m_MenuCheckItem.Checked = Visible;
		}
		//-------------------------------------------------------------------------------------------------------------
		public void SetVisibility(bool a_Visible)
		{
			if (a_Visible)
			{
				// The first open form becomes the owner unless it is this window, so the tool
				// window stays above it and minimises with it; an owner set earlier is kept.
				if (Owner == null && Application.OpenForms.Count > 0 && Application.OpenForms[0] != this)
					Owner = Application.OpenForms[0];
				Show();
				BringToFront();
			}
			else
				Hide();
		}
		//-------------------------------------------------------------------------------------------------------------
		public void ToggleVisibility()
		{
			SetVisibility(!Visible);
		}
		//-------------------------------------------------------------------------------------------------------------
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (m_MenuCheckItem != null)
				m_MenuCheckItem.Checked = Visible;
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Closing only hides the window.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Only closes started by the user are turned into a hide; other reasons, such as
			// application shutdown, close the window normally.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
			base.OnFormClosing(e);
		}
		//-------------------------------------------------------------------------------------------------------------
		internal ObjectInspector Inspector
		{
			get { return m_ObjectInspector; }
		}
		//-------------------------------------------------------------------------------------------------------------
		private ObjectInspector m_ObjectInspector;
		private DevExpress.XtraBars.BarCheckItem m_MenuCheckItem;
	}
	//##################################################################################################################
}
