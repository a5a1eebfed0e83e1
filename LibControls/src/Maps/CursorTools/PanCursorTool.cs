/*
 * Sets up a map tool that puts the map control in pan mode and loads hand and grab cursors from
 * cursors embedded in the assembly.
 */
using System.Windows.Forms;

namespace LibControls.Maps.CursorTools
{
	/// <summary>
	/// Cursor tool for panning the map, with hand and grab cursors.
	/// </summary>
	public class PanCursorTool:CursorTool
	{
		/// <summary>
		/// The tool's active cursor is always the hand cursor; nothing here switches it to the grab
		/// cursor.
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				return m_HandCursor;
			}
		}
		public System.Windows.Forms.Cursor HandCursor
		{
			get
			{
				return m_HandCursor;
			}
		}
		public System.Windows.Forms.Cursor GrabCursor
		{
			get
			{
				return m_GrabCursor;
			}
		}

		/// <summary>
		/// Default cursors apply only until the constructor replaces them.
		/// </summary>
		protected System.Windows.Forms.Cursor	m_HandCursor = System.Windows.Forms.Cursors.Default;
		protected System.Windows.Forms.Cursor	m_GrabCursor = System.Windows.Forms.Cursors.Default;
		
		
		public PanCursorTool()
		
		{
			m_CursorToolMapMode=MapControl2D.MapModes.Pan;
			// Resource names must match the embedded manifest names exactly.
			m_HandCursor	=new System.Windows.Forms.Cursor(GetType().Module.Assembly.GetManifestResourceStream("LibControls.Cursors.Hand.cur"));
			m_GrabCursor	=new System.Windows.Forms.Cursor(GetType().Module.Assembly.GetManifestResourceStream("LibControls.Cursors.Grab.cur"));
		}
	}
}
