using System.Windows.Forms;

namespace LibControls
{
	//##################################################################################################################
	/// <summary>
	/// A page of a wizard: its descriptor and the control shown in the wizard's content panel.
	/// </summary>
	public class WizardPage
	{
		public WizardPage(WizardPageDescriptor a_WizardPageDescriptor)
		{
			m_WizardPageDescriptor = a_WizardPageDescriptor;
		}
		//-------------------------------------------------------------------------------------------------------------
		public WizardPageDescriptor WizardPageDescriptor
		{
			get { return m_WizardPageDescriptor; }
			set { m_WizardPageDescriptor = value; }
		}
		//-------------------------------------------------------------------------------------------------------------
		public UserControl WizardContentControl
		{
			get { return m_WizardContentControl; }
			set { m_WizardContentControl = value; }
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// The page's key in the navigator's page collection.
		/// </summary>
		public string Name
		{
			get { return m_WizardPageDescriptor != null ? m_WizardPageDescriptor.Name : null; }
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// "Group$Name" for a page in a group (the wizard's page tree groups by the text before "$").
		/// </summary>
		public string FullName
		{
			get
			{
				if (m_WizardPageDescriptor == null)
					return null;
				if (string.IsNullOrEmpty(m_WizardPageDescriptor.GroupName))
					return m_WizardPageDescriptor.Name;
				return m_WizardPageDescriptor.GroupName + "$" + m_WizardPageDescriptor.Name;
			}
		}
		//-------------------------------------------------------------------------------------------------------------
		private WizardPageDescriptor m_WizardPageDescriptor;
		private UserControl m_WizardContentControl;
	}
	//##################################################################################################################
}
