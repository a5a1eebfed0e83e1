using System;
using System.Collections.Generic;

namespace LibCore.Grid
{
	/// <summary>
	/// The grid layouts of an entity, found by name.
	/// </summary>
	[Serializable]
	public class GridLayoutCollection : List<GridLayout>
	{
		/// <summary>
		/// The layout with the given name; null when there is none.
		/// </summary>
		public GridLayout GetGridLayout(string a_Name)
		{
			return Find(delegate(GridLayout a_Layout) { return a_Layout.Name == a_Name; });
		}
	}
}
