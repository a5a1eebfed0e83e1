using System;
using System.Collections;
using LibCore.Helpers;
using LibCore.Lists;

namespace LibCore.Grid
{
	/// <summary>
	///	Holds the data the grid uses to populate itself.  Holds both a list of objects that
	///		are to be applied to the grid rows, a list of columes that determine what properties
	///		of the objects are associated with each Row.
	/// </summary>
	
	[Serializable]
	public class GridData
	{
		#region Properties
		/// <summary>
		/// The row objects. Row index n in this list matches entry n in m_ObjectSelectorList.
		/// </summary>
		private IList			m_DataList;
		/// <summary>
		/// Associates on a row by row basis the selectors.  Although it appears that some selectors
		/// *may* occur in certain columns only by associating them to the row they apply to all
		/// columns.
		/// </summary>
		private SelectorList	m_ObjectSelectorList;

		/// <summary>
		///	Stores all the possible grid layouts for this Entity as defined by the developer.
		/// </summary>
		private GridLayoutCollection m_GridLayoutCollection;

		/// <summary>
		///	Unique name to indentify this GridLayout from another
		/// </summary>
		private string		m_ActiveGridLayoutName;

		/// <summary>
		/// Returns the data objects being stored
		/// </summary>
		public IList DataList
		{
			get{return(m_DataList);}
			// Setting the data list always resizes or rebuilds the selector list, or sets it to
			// null, in the same step.
			set
			{
				SetDataAndSelectorLists(value);
			}
		}

		/// <summary>
		/// Sets or returns the name of the active grid layout
		/// </summary>
		public string ActiveGridLayoutName
		{
			get{return(m_ActiveGridLayoutName);}
			set{m_ActiveGridLayoutName = value;}
		}

		/// <summary>
		/// Returns the active GridLayout
		/// </summary>
		public GridLayout GridLayout
		{
			get
			{
				if(m_GridLayoutCollection == null)
				{
					return(null);
				}

				return m_GridLayoutCollection.GetGridLayout(m_ActiveGridLayoutName);
			}
		}
		

		/// <summary>
		/// Returns the ObjectSelectorList
		/// </summary>
		public SelectorList ObjectSelectorList
		{
			get
			{
				///Need to call this if the ObjectSelectorList has lagged the DataList.
				///This typically arises if the underlying data in DataList changes and
				///never executes the synchronization logic.
				if(m_ObjectSelectorList != null && m_DataList != null && m_ObjectSelectorList.Count != m_DataList.Count)
				{
					SynchronizeObjectSelectorList();
				}

				///Object Selector list has to be kept synchronized with the Data list.
				///The ObjectSelectorList should have the one to one match with the DataList.
				return(m_ObjectSelectorList);
			}
		}

		/// <summary>
		/// Returns the selector grid columns of the active grid layout
		/// </summary>
		public SelectorGridColumns SelectorGridColumns
		{
			get
			{
				GridLayout GridLayout = this.GridLayout;

				if(GridLayout != null)
				{
					return GridLayout.SelectorGridColumns;
				}

				return null;
			}
		}
		#endregion

		#region CTOR
		public GridData()
		{
		}

		/// <summary>
		/// CTOR
		/// </summary>
		/// <param name="a_DataList">
		/// Data Objects to use as the source for grid parts such as columns, rows etc
		/// </param>
		/// <param name="a_GridLayoutCollection">
		/// Collection of GridLayouts that define the grid column layout
		/// </param>
		/// <param name="a_ActiveGridLayoutName">
		/// Name of the active grid layout
		/// </param>
		public GridData (IList a_DataList, GridLayoutCollection a_GridLayoutCollection, string a_ActiveGridLayoutName)
		{
			// The data list is set before the layout fields. A null list leaves the selector list
			// null, and the selector methods then return false or do nothing.
			SetDataAndSelectorLists(a_DataList);

			///If a_DataList is null the SetDataAndSelectorLists sets ObjectSelectorList to null

			m_GridLayoutCollection		= a_GridLayoutCollection;
			m_ActiveGridLayoutName	= a_ActiveGridLayoutName;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Sets the DataList and the associating selector list.  Also sets
		/// the selectors in the selector list
		/// </summary>
		/// <param name="a_DataList">Data and associating Selector lists</param>
		protected void SetDataAndSelectorLists(IList a_DataList)
		{
			m_DataList = a_DataList;
			SynchronizeObjectSelectorList();
		}
		
		/// <summary>
		/// Keeps the selector list the same size as the data list
		/// </summary>
		protected void SynchronizeObjectSelectorList()
		{
			///Support the null case
			if(m_DataList == null)
			{
				m_ObjectSelectorList = null;
				return;
			}

			if(m_ObjectSelectorList == null)
			{
				// A new list is built for the current row count and returned right away. There is
				// nothing existing to resize.
				m_ObjectSelectorList = new SelectorList(m_DataList.Count);
				return;
			}

			// An existing list is resized to the row count, so selections on rows that remain are
			// kept.
			m_ObjectSelectorList.SynchronyzeCount(m_DataList.Count);
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Get the database object associated with the coordinates passed.
		/// </summary>
		/// <param name="a_ObjectIndex">Object index - row index</param>
		/// <returns>
		/// The database object
		/// </returns>
		public object GetObjectByIndex (int a_ObjectIndex)
		{
			if(m_DataList == null)
			{
				return null;
			}

			// An index outside 0..Count-1 returns null rather than throwing.
			if (a_ObjectIndex < 0 || a_ObjectIndex >= m_DataList.Count)
			{
				return null;
			}

			return m_DataList[a_ObjectIndex];
		}

		/// <summary>
		/// Returns the GridColumn Object for this index.
		/// </summary>
		/// <param name="a_GridColumnIndex"></param>
		/// <returns></returns>
		public GridColumn GetGridColumnByIndex(int a_GridColumnIndex)
		{
			if(m_GridLayoutCollection == null)
			{
				return null;
			}

			GridLayout GridLayout = m_GridLayoutCollection.GetGridLayout(m_ActiveGridLayoutName);

			if(GridLayout == null)
			{
				return null;
			}
			
			// A column index outside the active layout's range returns null.
			if (a_GridColumnIndex < 0 || a_GridColumnIndex >= GridLayout.GridColumns.Count)
			{
				return null;
			}

			return (GridLayout.GridColumns[a_GridColumnIndex] as GridColumn);
		}

		#region Selector
		/// <summary>
		///	Get the selector flag of this object for a specific
		/// selector level.
		/// Selectors typically are the way the 
		/// CellClickedChanged, CellSelectionChanged are associated with
		/// cell objects.
		/// </summary>
		/// <param name="a_ObjectIndex">The selectors object index - Also know as row index</param>
		/// <param name="a_SelectorLevel">
		/// The column selector level.  This is an Enumeration (SelectorLevelEnum).  @see SelectorLevelEnum
		/// as the type of selector.
		/// </param>
		/// <returns>True if the selector is set for this index</returns>
		public bool GetSelector (int a_ObjectIndex, SelectorLevelEnum a_SelectorLevel)
		{
			// This goes through the property, not the field, so the selector list is brought to
			// the row count before the flag is read.
			SelectorList ObjectSelectorList = this.ObjectSelectorList;

			if (ObjectSelectorList == null)
			{
				return false;
			}

			return ObjectSelectorList.GetSelectorFlag(a_ObjectIndex, a_SelectorLevel);
		}

		/// <summary>
		/// Set the specific selector
		/// </summary>
		/// <param name="a_IsOn">True if to turn the selector on, false if to turn it off</param>
		/// <param name="a_ObjectIndex">The selectors object index - Also know as row index</param>
		/// <param name="a_SelectorLevel">
		/// The column selector level.  This is an Enumeration (SelectorLevelEnum).  @see SelectorLevelEnum
		/// as the type of selector.
		/// </param>
		public void SetSelector(bool a_IsOn, int a_ObjectIndex, SelectorLevelEnum a_SelectorLevel)
		{
			SelectorList ObjectSelectorList = this.ObjectSelectorList;

			if (ObjectSelectorList == null)
			{
				return;
			}
						
			ObjectSelectorList.SetSelectorFlag(a_IsOn, a_ObjectIndex, a_SelectorLevel);
		}

		/// <summary>
		///	Takes a selection level and returns all objects that are refered to
		///	by that selection level.
		///</summary>
		///<param name="a_SelectorLevel">The selector level to look for</param>
		/// <returns>An ArrayList of the data objects that refer to the selection specified, or null if there are none.</returns>
		public ArrayList GetSelectedObjects(SelectorLevelEnum a_SelectorLevel)
		{
			// This throws when there is no data list, because the property returns null and Count
			// is then read on it.
			int Count = ObjectSelectorList.Count;
			ArrayList	List = new ArrayList(Count);

			// A result with no matching rows returns null, not an empty list.
			for(int idx=0; idx < m_ObjectSelectorList.Count; idx++)
			{
				if(GetSelector(idx, a_SelectorLevel) == true)
				{
					List.Add(m_DataList[idx]);
				}
			}

			if (List.Count > 0)
			{
				return List;
			}
			else
			{
				return null;
			}
		}
		#endregion Selector
		#endregion

		#region Data List Manipulation
		/// <summary>
		/// Adds the Data object and adds a Selector node in the list of selectors
		/// </summary>
		public void Add(object a_Object)
		{
			// This requires a data list. It resizes the selectors afterwards, so the new row gets
			// a selector entry.
			m_DataList.Add(a_Object);
			SynchronizeObjectSelectorList();
		}

		/// <summary>
		/// Clear the collections and associating selector lists
		/// </summary>
		public void ClearAll()
		{
			// Both lists must be non-null, or this throws.
			m_DataList.Clear();
			m_ObjectSelectorList.Clear();
		}
		#endregion
	}
}
