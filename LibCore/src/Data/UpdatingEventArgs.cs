using System;

namespace LibCore.Data
{
	/// <summary>
	/// Arguments of UpdatingEventHandler; it carries no data.
	/// </summary>
	public class UpdatingEventArgs : EventArgs
	{
	}
}
