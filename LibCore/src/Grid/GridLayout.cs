using System;
using System.Collections;

namespace LibCore.Grid
{
	/// <summary>
	/// A named set of grid columns.
	/// </summary>
	[Serializable]
	public class GridLayout
	{
		private string m_Name;
		private ArrayList m_GridColumns = new ArrayList();

		public GridLayout(string a_Name)
		{
			m_Name = a_Name;
		}

		public string Name
		{
			get { return m_Name; }
		}

		/// <summary>
		/// The <see cref="GridColumn"/> objects in display order.
		/// </summary>
		public ArrayList GridColumns
		{
			get { return m_GridColumns; }
		}

		/// <summary>
		/// The columns of type Selector.
		/// </summary>
		public SelectorGridColumns SelectorGridColumns
		{
			get
			{
				SelectorGridColumns columns = new SelectorGridColumns();
				foreach (GridColumn column in m_GridColumns)
				{
					if (column.GridColumnType == GridColumnTypeEnum.Selector) columns.Add(column);
				}
				return columns;
			}
		}
	}
}
