/*
 * A plain data holder for a wizard page, with no logic or validation. The name is fixed at
 * construction, and every other value is a settable property that is stored and returned exactly
 * as given.
 */
namespace LibControls
{
	//##################################################################################################################
	/// <summary>
	/// What the wizard frame shows for a page: its name and group in the page tree, the tree icons,
	/// first/last flags for Back/Next, and the HTML title, help and detailed-help files.
	/// </summary>
	public class WizardPageDescriptor
	{
		/// <summary>
		/// The name is the only value that cannot change later, since it has no setter. Null or
		/// empty names are accepted as they are.
		/// </summary>
		public WizardPageDescriptor(string a_Name)
		{
			m_Name = a_Name;
		}
		//-------------------------------------------------------------------------------------------------------------
		public string Name
		{
			get { return m_Name; }
		}
		//-------------------------------------------------------------------------------------------------------------
		public string GroupName
		{
			get { return m_GroupName; }
			set { m_GroupName = value; }
		}
		//-------------------------------------------------------------------------------------------------------------
		public bool IsFirstPage
		{
			get { return m_IsFirstPage; }
			set { m_IsFirstPage = value; }
		}
		//-------------------------------------------------------------------------------------------------------------
		public bool IsLastPage
		{
			get { return m_IsLastPage; }
			set { m_IsLastPage = value; }
		}
		//-------------------------------------------------------------------------------------------------------------
		public int NameNodeImageIndex
		{
			get { return m_NameNodeImageIndex; }
			set { m_NameNodeImageIndex = value; }
		}
		//-------------------------------------------------------------------------------------------------------------
		public int GroupNameNodeImageIndex
		{
			get { return m_GroupNameNodeImageIndex; }
			set { m_GroupNameNodeImageIndex = value; }
		}
		//-------------------------------------------------------------------------------------------------------------
		public string PageTitleHTMLFileName
		{
			get { return m_PageTitleHTMLFileName; }
			set { m_PageTitleHTMLFileName = value; }
		}
		//-------------------------------------------------------------------------------------------------------------
		public string PageHelpHTMLFileName
		{
			get { return m_PageHelpHTMLFileName; }
			set { m_PageHelpHTMLFileName = value; }
		}
		//-------------------------------------------------------------------------------------------------------------
		public string PageDetailedHelpHTMLFileName
		{
			get { return m_PageDetailedHelpHTMLFileName; }
			set { m_PageDetailedHelpHTMLFileName = value; }
		}
		//-------------------------------------------------------------------------------------------------------------
		private string m_Name;
		private string m_GroupName;
		/// <summary>
		/// Both flags start false, so a page is neither first nor last until a caller marks it.
		/// </summary>
		private bool m_IsFirstPage;
		private bool m_IsLastPage;
		/// <summary>
		/// Here -1 means no image. Both image indices start at -1, while the other fields start at
		/// null or false.
		/// </summary>
		private int m_NameNodeImageIndex = -1;
		private int m_GroupNameNodeImageIndex = -1;
		/// <summary>
		/// The three HTML file names start null, and nothing here checks that the files exist.
		/// </summary>
		private string m_PageTitleHTMLFileName;
		private string m_PageHelpHTMLFileName;
		private string m_PageDetailedHelpHTMLFileName;
	}
	//##################################################################################################################
}
