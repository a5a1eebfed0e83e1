namespace LibCore
{
	/// <summary>
	/// Settings shared by the work items of a pool or group: which post-execute callback runs
	/// after each item and when.
	/// </summary>
	public class WorkItemGroupStartInfo
	{
		private CallToPostExecute m_CallToPostExecute;
		private PostExecuteWorkItemCallback m_PostExecuteWorkItemCallback;

		public WorkItemGroupStartInfo()
		{
			m_CallToPostExecute = CallToPostExecute.Always;
			m_PostExecuteWorkItemCallback = null;
		}

		public WorkItemGroupStartInfo(WorkItemGroupStartInfo a_WorkItemGroupStartInfo)
		{
			m_CallToPostExecute = a_WorkItemGroupStartInfo.m_CallToPostExecute;
			m_PostExecuteWorkItemCallback = a_WorkItemGroupStartInfo.m_PostExecuteWorkItemCallback;
		}

		public CallToPostExecute CallToPostExecute
		{
			get { return m_CallToPostExecute; }
			set { m_CallToPostExecute = value; }
		}

		/// <summary>
		/// Called with the result after a work item ran (or was canceled), as CallToPostExecute says.
		/// </summary>
		public PostExecuteWorkItemCallback PostExecuteWorkItemCallback
		{
			get { return m_PostExecuteWorkItemCallback; }
			set { m_PostExecuteWorkItemCallback = value; }
		}
	}
}
