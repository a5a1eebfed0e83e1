// Stands in for DevExpress.XtraGrid.Columns: grid columns, their options and collections.
using System;
using System.Collections;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }

    public class OptionsColumn
    {
        public bool FixedWidth { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowMerge { get; set; } = DefaultBoolean.Default;
    }

    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
    }

    /// <summary>A column of a grid view: the field it shows and how.</summary>
    public class GridColumn : Component
    {
        private string m_FieldName = "";
        private string m_Caption = "";
        private int m_VisibleIndex = -1;
        private int m_Width = 75;
        private FixedStyle m_Fixed;
        private RepositoryItem m_ColumnEdit;

        public GridColumn()
        {
            AppearanceCell.Changed += (s, e) => OnChanged();
            AppearanceHeader.Changed += (s, e) => OnChanged();
        }

        public ColumnView View { get; internal set; }
        public string Name { get; set; } = "";
        public object Tag { get; set; }
        public string ToolTip { get; set; } = "";
        public int MinWidth { get; set; } = 20;
        public UnboundColumnType UnboundType { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public string ColumnEditName { get; set; } = "";
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();

        public string FieldName { get { return m_FieldName; } set { m_FieldName = value ?? ""; OnChanged(); } }
        public string Caption { get { return m_Caption; } set { m_Caption = value ?? ""; OnChanged(); } }
        public int Width { get { return m_Width; } set { m_Width = Math.Max(value, 1); OnChanged(); } }
        public FixedStyle Fixed { get { return m_Fixed; } set { m_Fixed = value; OnChanged(); } }
        public RepositoryItem ColumnEdit { get { return m_ColumnEdit; } set { m_ColumnEdit = value; OnChanged(); } }

        /// <summary>Place among the shown columns; -1 when hidden.</summary>
        public int VisibleIndex
        {
            get { return m_VisibleIndex; }
            set { m_VisibleIndex = value < 0 ? -1 : value; OnChanged(); }
        }

        public bool Visible
        {
            get { return m_VisibleIndex >= 0; }
            set
            {
                if (value == Visible)
                    return;
                VisibleIndex = value ? (View == null ? 0 : View.VisibleColumnCount) : -1;
            }
        }

        /// <summary>Position in the view's column collection.</summary>
        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }

        /// <summary>Header text: the caption, or the field name when there is none.</summary>
        public string GetCaption() { return m_Caption.Length > 0 ? m_Caption : m_FieldName; }

        internal bool IsUnbound { get { return UnboundType != UnboundColumnType.Bound; } }

        /// <summary>Takes a place and width the person gave the column, without rebuilding the view.</summary>
        internal void SetLayout(int a_VisibleIndex, int a_Width)
        {
            m_VisibleIndex = a_VisibleIndex;
            m_Width = Math.Max(a_Width, 1);
        }

        private void OnChanged() { View?.OnColumnsChanged(); }
    }

    public class GridColumnCollection : CollectionBase
    {
        private readonly ColumnView m_View;

        internal GridColumnCollection(ColumnView a_View) { m_View = a_View; }

        public GridColumn this[int a_Index] { get { return (GridColumn)List[a_Index]; } }

        /// <summary>The column of a field, or null.</summary>
        internal GridColumn this[string a_FieldName]
        {
            get
            {
                foreach (GridColumn l_Column in List)
                    if (l_Column.FieldName == a_FieldName)
                        return l_Column;
                return null;
            }
        }

        public GridColumn Add()
        {
            GridColumn l_Column = new GridColumn();
            Add(l_Column);
            return l_Column;
        }

        public int Add(GridColumn a_Column) { return List.Add(a_Column); }

        public void AddRange(GridColumn[] a_Columns)
        {
            foreach (GridColumn l_Column in a_Columns)
                List.Add(l_Column);
        }

        /// <summary>A new shown column for a field.</summary>
        public GridColumn AddField(string a_FieldName)
        {
            GridColumn l_Column = new GridColumn();
            l_Column.FieldName = a_FieldName;
            l_Column.Name = "col" + a_FieldName;
            Add(l_Column);
            return l_Column;
        }

        /// <summary>The column of that name, or null.</summary>
        public GridColumn ColumnByName(string a_Name)
        {
            foreach (GridColumn l_Column in List)
                if (l_Column.Name == a_Name)
                    return l_Column;
            return null;
        }

        internal int IndexOf(GridColumn a_Column) { return List.IndexOf(a_Column); }

        public void Remove(GridColumn a_Column) { List.Remove(a_Column); }

        protected override void OnInsertComplete(int a_Index, object a_Value)
        {
            ((GridColumn)a_Value).View = m_View;
            m_View.OnColumnsChanged();
        }

        protected override void OnRemoveComplete(int a_Index, object a_Value)
        {
            ((GridColumn)a_Value).View = null;
            m_View.OnColumnsChanged();
        }

        protected override void OnClearComplete()
        {
            m_View.OnColumnsChanged();
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn a_Column, ColumnSortOrder a_SortOrder)
        {
            Column = a_Column;
            SortOrder = a_SortOrder;
        }

        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    public class GridColumnSortInfoCollection : CollectionBase
    {
        private readonly ColumnView m_View;

        internal GridColumnSortInfoCollection(ColumnView a_View) { m_View = a_View; }

        internal GridColumnSortInfo this[int a_Index] { get { return (GridColumnSortInfo)List[a_Index]; } }

        public void AddRange(GridColumnSortInfo[] a_Infos)
        {
            foreach (GridColumnSortInfo l_Info in a_Infos)
                List.Add(l_Info);
            m_View.RefreshData();
        }

        /// <summary>Sorts by one column only.</summary>
        internal void Set(GridColumn a_Column, ColumnSortOrder a_Order)
        {
            List.Clear();
            if (a_Order != ColumnSortOrder.None)
                List.Add(new GridColumnSortInfo(a_Column, a_Order));
            m_View.RefreshData();
        }
    }
}
