/*
 * Searches the grid's own child controls when it is built, to find its tool strip and the first
 * two labels, which are taken as the help area's title and description, and exposes them so forms
 * can restyle them. When a search finds nothing, new unattached controls are used instead, so the
 * properties never return null. In that case the help area's parent is unknown, so DocCommentImage
 * only stores the image.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LibControls
{
	//##################################################################################################################
	/// <summary>
	/// A property grid that exposes its tool strip and the title and description labels of its
	/// help (doc comment) area, so forms can restyle them.
	/// </summary>
	public class PropertyGridPlus : PropertyGrid
	{
		#region Constructors --------------------------------------------------------------------------------------------
		public PropertyGridPlus()
		{
			oToolStrip = FindChild<ToolStrip>(this);
			if (oToolStrip == null)
				oToolStrip = new ToolStrip();

			// The help area holds a title label and a description label, in that order.
			Label[] labels = new Label[2];
			int found = 0;
			FindLabels(this, labels, ref found);
			// With fewer than two labels found, oDocComment stays null.
			if (found == 2)
			{
				oDocCommentTitle = labels[0];
				oDocCommentDescription = labels[1];
				// The title label's parent is taken as the help area whose background
				// DocCommentImage sets.
				oDocComment = oDocCommentTitle.Parent;
			}
			else
			{
				oDocCommentTitle = new Label();
				oDocCommentDescription = new Label();
			}
			oRichTextBox = new RichTextBox();
		}

		#endregion

		#region Properties ----------------------------------------------------------------------------------------------
		[Browsable(false)]
		public ToolStrip ToolStrip
		{
			get { return oToolStrip; }
		}
		//-------------------------------------------------------------------------------------------------------------
		[Browsable(false)]
		public Label DocCommentTitle
		{
			get { return oDocCommentTitle; }
		}
		//-------------------------------------------------------------------------------------------------------------
		[Browsable(false)]
		public Label DocCommentDescription
		{
			get { return oDocCommentDescription; }
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Background image of the help area.
		/// </summary>
		[Browsable(true), DefaultValue(null)]
		public Image DocCommentImage
		{
			get { return m_DocCommentImage; }
			set
			{
				m_DocCommentImage = value;
				if (oDocComment != null)
					oDocComment.BackgroundImage = value;
			}
		}

		#endregion

		#region Implementation ------------------------------------------------------------------------------------------
		private static T FindChild<T>(Control a_Parent) where T : Control
		{
			foreach (Control child in a_Parent.Controls)
			{
				// The search is depth-first: a child's whole subtree is searched before its next
				// sibling, and the first match found wins.
				T match = child as T ?? FindChild<T>(child);
				if (match != null)
					return match;
			}
			return null;
		}
		//-------------------------------------------------------------------------------------------------------------
		private static void FindLabels(Control a_Parent, Label[] a_Labels, ref int a_Found)
		{
			foreach (Control child in a_Parent.Controls)
			{
				// Stops as soon as the array is full; labels are taken in the same depth-first
				// order, so the first one found becomes the title.
				if (a_Found == a_Labels.Length)
					return;
				if (child is Label)
					a_Labels[a_Found++] = (Label)child;
				else
					FindLabels(child, a_Labels, ref a_Found);
			}
		}

		#endregion

		#region Data members --------------------------------------------------------------------------------------------
		protected ToolStrip oToolStrip;
		protected Control oDocComment;
		protected Label oDocCommentTitle;
		protected Label oDocCommentDescription;
		protected RichTextBox oRichTextBox;
		private Image m_DocCommentImage;

		#endregion
	}
	//##################################################################################################################
}
