/*
 * Holds an ordered list of grid column descriptors. Each is found through reflection from a
 * "Namespace.Class.Property" name, by the GridColumnBinding attribute on that property.
 * AppendToGridView and SynchronyzeGridViewWithLayout push the enabled descriptors into a GridView
 * as columns. SynchronyzeLayoutWithGridView pulls back widths, left fixing and order after the
 * user changed them. Both directions identify a layout column by the name "GridColumn_" plus the
 * property name, so columns the view has under other names are neither read nor removed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using LibControls.Grids;
using LibCore;
using LibCore.Helpers;

namespace LibControls
{
	//##################################################################################################################
	/// <summary>
	/// The columns of a grid view, as a list of column descriptors taken from the
	/// GridColumnBinding attributes of the data fields ("Namespace.Class.Property"). Kept as a
	/// default object; puts its columns into a grid view and reads widths/order back from it.
	/// </summary>
	[Serializable]
	public class GridViewLayout
	{
		#region Constructors --------------------------------------------------------------------------------------------
		public GridViewLayout(string[] a_FullDataFieldNames, bool a_IsSystemLayout)
		{
			m_IsSystemLayout = a_IsSystemLayout;
			// Names that do not resolve are logged and skipped, so the list can be shorter than
			// the input; otherwise it keeps the input order.
			foreach (string fullFieldName in a_FullDataFieldNames)
			{
				GridColumnDescriptor descriptor = GetDescriptor(fullFieldName);
				if (descriptor != null)
					m_GridColumnDescriptorsList.Add(descriptor);
				else
					Log.Error("No GridColumnBinding for " + fullFieldName);
			}
		}

		#endregion

		#region Properties ----------------------------------------------------------------------------------------------
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}
		//-------------------------------------------------------------------------------------------------------------
		public List<GridColumnDescriptor> GridColumnDescriptorsList
		{
			get { return m_GridColumnDescriptorsList; }
		}

		#endregion

		#region Public Methods ------------------------------------------------------------------------------------------
		/// <summary>
		/// Adds a column for every enabled descriptor, in list order, after the view's columns.
		/// </summary>
		public void AppendToGridView(GridView a_GridView)
		{
			// Numbering starts after the columns already in the view. Example: with 3 existing
			// columns and descriptors enabled, disabled, enabled, the new columns get visible
			// indices 3 and 4; the disabled descriptor uses no index.
			int visibleIndex = a_GridView.Columns.Count;
			foreach (GridColumnDescriptor descriptor in m_GridColumnDescriptorsList)
			{
				if (!descriptor.Enabled)
					continue;
				GridColumn column = descriptor.CreateGridColumn();
				a_GridView.Columns.Add(column);
				column.VisibleIndex = visibleIndex++;
			}
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Takes the widths, fixing and order the user gave the layout's columns in the view.
		/// </summary>
		public void SynchronyzeLayoutWithGridView(GridView a_GridView)
		{
			foreach (GridColumnDescriptor descriptor in m_GridColumnDescriptorsList)
			{
				GridColumn column = a_GridView.Columns.ColumnByName(ColumnName(descriptor));
				// Descriptors with no column in the view keep their stored width and fixing.
				if (column == null)
					continue;
				descriptor.DefaultWidth = column.Width;
				descriptor.IsLeftFixed = column.Fixed == FixedStyle.Left;
			}
			// Sorted by where the user placed each column. Descriptors whose column is missing or
			// hidden (VisibleIndex below 0) sort as int.MaxValue, after all visible ones.
			m_GridColumnDescriptorsList.Sort(delegate(GridColumnDescriptor a_Left, GridColumnDescriptor a_Right)
			{
				return VisibleIndex(a_GridView, a_Left).CompareTo(VisibleIndex(a_GridView, a_Right));
			});
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Replaces the view's layout columns by the layout's current ones.
		/// </summary>
		public void SynchronyzeGridViewWithLayout(GridView a_GridView)
		{
			// BeginUpdate and EndUpdate make the removal and the re-adding a single layout pass of
			// the view.
			a_GridView.BeginUpdate();
			// Walks backwards so that removing a column does not shift the indices still to be
			// visited.
			for (int i = a_GridView.Columns.Count - 1; i >= 0; i--)
			{
				GridColumn column = a_GridView.Columns[i];
				if (column.Name.StartsWith(c_ColumnNamePrefix))
					a_GridView.Columns.Remove(column);
			}
			AppendToGridView(a_GridView);
			a_GridView.EndUpdate();
		}

		#endregion

		#region Implementation ------------------------------------------------------------------------------------------
		private const string c_ColumnNamePrefix = "GridColumn_";
		//-------------------------------------------------------------------------------------------------------------
		private static string ColumnName(GridColumnDescriptor a_Descriptor)
		{
			// Only the property part of DataField is used, so descriptors for same-named
			// properties of different classes get the same column name.
			return c_ColumnNamePrefix + TypeHelper.GetFieldNameFromFullFieldName(a_Descriptor.DataField);
		}
		//-------------------------------------------------------------------------------------------------------------
		private static int VisibleIndex(GridView a_GridView, GridColumnDescriptor a_Descriptor)
		{
			GridColumn column = a_GridView.Columns.ColumnByName(ColumnName(a_Descriptor));
			return (column == null || column.VisibleIndex < 0) ? int.MaxValue : column.VisibleIndex;
		}
		//-------------------------------------------------------------------------------------------------------------
		private static GridColumnDescriptor GetDescriptor(string a_FullDataFieldName)
		{
			Type type = TypeHelper.GetClassTypeFromFullMethodName(a_FullDataFieldName);
			if (type == null)
				return null;
			PropertyInfo property = type.GetProperty(TypeHelper.GetFieldNameFromFullFieldName(a_FullDataFieldName));
			if (property == null)
				return null;
			// Exactly one GridColumnBinding attribute is required, inherited ones included. None
			// or several give null, and the constructor then logs the name.
			object[] attributes = property.GetCustomAttributes(typeof(GridColumnBindingAttribute), true);
			if (attributes.Length != 1)
				return null;
			GridColumnDescriptor descriptor = ((GridColumnBindingAttribute)attributes[0]).GridColumnDescriptor;
			// DataField gets the full name given; ColumnName later shortens it to the property
			// part.
			descriptor.DataField = a_FullDataFieldName;
			return descriptor;
		}

		#endregion

		#region Data members --------------------------------------------------------------------------------------------
		private string m_Name;
		private bool m_IsSystemLayout;
		private List<GridColumnDescriptor> m_GridColumnDescriptorsList = new List<GridColumnDescriptor>();

		#endregion
	}
	//##################################################################################################################
}
