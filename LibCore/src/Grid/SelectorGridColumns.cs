using System;
using System.Collections.Generic;

namespace LibCore.Grid
{
	/// <summary>
	/// The selector columns of a grid layout.
	/// </summary>
	[Serializable]
	public class SelectorGridColumns : List<GridColumn>
	{
	}
}
