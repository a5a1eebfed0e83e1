using System;

namespace LibCore.Data
{
	/// <summary>
	/// Arguments of UpdatedEventHandler; it carries no data.
	/// </summary>
	public class UpdatedEventArgs : EventArgs
	{
	}
}
