namespace LibCore
{
	/// <summary>
	/// A shell shortcut (.lnk) file, named by its full path.
	/// </summary>
	public class ShellShortcut
	{
		private readonly string m_Path;

		public ShellShortcut(string a_LinkPath)
		{
			m_Path = a_LinkPath;
		}

		/// <summary>
		/// Full path of the .lnk file.
		/// </summary>
		public string Path
		{
			get { return m_Path; }
		}
	}
}
