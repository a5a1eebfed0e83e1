using System;

namespace LibCore.Data
{
	/// <summary>
	/// The application's one <see cref="DefaultObjectsManagerBase"/>; its user objects are kept in a
	/// file beside the program, named after the program and the user.
	/// </summary>
	public class DefaultObjectsManager : DefaultObjectsManagerBase
	{
		private static readonly object s_SyncRoot = new object();
		private static volatile DefaultObjectsManager s_Instance;

		private DefaultObjectsManager()
		{
		}

		public static DefaultObjectsManager Instance
		{
			get
			{
				if (s_Instance == null)
				{
					lock (s_SyncRoot)
					{
						if (s_Instance == null) s_Instance = new DefaultObjectsManager();
					}
				}
				return s_Instance;
			}
		}

		/// <summary>
		/// File holding the user's default objects.
		/// </summary>
		public static string DefaultFullFileName
		{
			get { return LibCore.Helpers.FileHelper.GetProgramUserFileName() + ".defaults"; }
		}

		public static void Load()
		{
			Instance.Load(DefaultFullFileName);
		}

		public static void Save()
		{
			Instance.Save(DefaultFullFileName);
		}
	}
}
