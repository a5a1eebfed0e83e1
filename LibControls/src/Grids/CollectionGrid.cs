/*
 * Shows one Collection in a vertical grid, with the rows built by a VerticalGridDataProvider that
 * this grid owns.
 */
using DevExpress.XtraVerticalGrid;
using LibCore.Data;

namespace LibControls.Grids
{
	//##################################################################################################################
	/// <summary>
	/// A vertical grid showing a Collection, one row per entry; edits go back into the entries
	/// (VerticalGridDataProvider).
	/// </summary>
	public class CollectionGrid : VGridControl
	{
		public Collection DataCollection
		{
			get { return m_DataCollection; }
			set
			{
				// Clear removes the old rows and nulls m_DataCollection, so it must run before the
				// new collection is stored. Assigning null just leaves the grid empty.
				Clear();
				m_DataCollection = value;
				if (value != null)
					m_DataProvider.IntroduceCollection(value, this);
			}
		}
		//-------------------------------------------------------------------------------------------------------------
		public void Clear()
		{
			Rows.Clear();
			m_DataCollection = null;
		}
		//-------------------------------------------------------------------------------------------------------------
		private Collection m_DataCollection;
		/// <summary>
		/// One provider per grid, reused for every collection assigned.
		/// </summary>
		private VerticalGridDataProvider m_DataProvider = new VerticalGridDataProvider();
	}
	//##################################################################################################################
}
