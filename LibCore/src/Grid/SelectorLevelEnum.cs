using System;

namespace LibCore.Grid
{
	/// <summary>
	/// Selector levels of a grid row; a row may carry several at once.
	/// </summary>
	[Flags]
	public enum SelectorLevelEnum { None = 0, Selected = 1, Clicked = 2 }
}
