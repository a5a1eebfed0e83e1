using System.Windows.Forms;

namespace LibControls.DocumentView
{
	/// <summary>
	/// The scrolling canvas of the document view that holds the document panels and the cursor.
	/// </summary>
	public class ScrollControl : Panel
	{
		public ScrollControl()
		{
			AutoScroll = true;
		}
	}
}
