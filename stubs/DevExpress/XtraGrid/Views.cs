// Stands in for DevExpress.XtraGrid.Views (Base, Grid, Card and helpers): a view configures the DataGridView
// inside its GridControl and answers row-handle, selection and cell-value calls from the shown rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Auto, Never }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>Asks for (IsGetData) or hands over (IsSetData) the value of an unbound cell.</summary>
    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn a_Column, int a_ListSourceRowIndex, object a_Value, bool a_IsGetData)
        {
            Column = a_Column;
            ListSourceRowIndex = a_ListSourceRowIndex;
            Value = a_Value;
            IsGetData = a_IsGetData;
        }

        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public object Value { get; set; }
        public bool IsGetData { get; }
        public bool IsSetData { get { return !IsGetData; } }
    }

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(Graphics a_Graphics, Rectangle a_Bounds, int a_RowHandle, GridColumn a_Column, object a_CellValue)
        {
            Graphics = a_Graphics;
            Bounds = a_Bounds;
            RowHandle = a_RowHandle;
            Column = a_Column;
            CellValue = a_CellValue;
        }

        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public bool Handled { get; set; }
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int a_FocusedRowHandle) { FocusedRowHandle = a_FocusedRowHandle; }

        public int FocusedRowHandle { get; }
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int a_RowHandle, GridColumn a_Column, object a_Value)
        {
            RowHandle = a_RowHandle;
            Column = a_Column;
            Value = a_Value;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }

    /// <summary>The named appearances of a view.</summary>
    public class BaseViewAppearanceCollection : BaseAppearanceCollection
    {
        public AppearanceObject GetAppearance(string a_Name) { return Get(a_Name); }
    }

    /// <summary>Base of the views of a grid control.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl m_GridControl;
        private int m_UpdateCount;

        public string Name { get; set; } = "";

        private BaseViewAppearanceCollection m_Appearance;

        public BaseViewAppearanceCollection Appearance { get { return m_Appearance ?? (m_Appearance = CreateAppearance()); } }

        internal virtual BaseViewAppearanceCollection CreateAppearance() { return new BaseViewAppearanceCollection(); }

        public GridControl GridControl
        {
            get { return m_GridControl; }
            set
            {
                if (m_GridControl == value)
                    return;
                m_GridControl = value;
                if (value != null && value.MainView == null)
                    value.MainView = this;
            }
        }

        internal bool IsUpdating { get { return m_UpdateCount > 0; } }

        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }
        public virtual void BeginUpdate() { m_UpdateCount++; }

        public virtual void EndUpdate()
        {
            if (--m_UpdateCount <= 0)
            {
                m_UpdateCount = 0;
                OnEndUpdate();
            }
        }

        protected virtual void OnEndUpdate() { }

        /// <summary>Re-reads the rows of the data source.</summary>
        public virtual void RefreshData() { }

        public virtual object GetRow(int a_RowHandle) { return null; }

        /// <summary>Called when the grid control's data source (or its content) changed.</summary>
        internal virtual void OnDataSourceChanged() { }

        /// <summary>Called when this view becomes the grid control's shown view.</summary>
        internal virtual void Attach() { }
    }

    /// <summary>A view of rows and columns over the DataGridView of its grid control.</summary>
    public class ColumnView : BaseView
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;

        private IList m_List;
        private PropertyDescriptorCollection m_Properties;
        private List<int> m_Rows = new List<int>();
        private bool m_ColumnsDirty = true;
        private bool m_Building;
        private int m_LastFocused = InvalidRowHandle;
        private BaseEdit m_Editor;
        private int m_EditorRow = InvalidRowHandle;
        private GridColumn m_EditorColumn;
        private object m_PendingNew;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
        }

        public GridColumnCollection Columns { get; }
        public GridColumnSortInfoCollection SortInfo { get; }

        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event EventHandler RowCountChanged;
        public event EventHandler ShownEditor;
        public event EventHandler Layout;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseUp;

        internal DataGridView Grid { get { return GridControl == null ? null : GridControl.m_Grid; } }

        /// <summary>Number of shown data rows.</summary>
        public int RowCount { get { return m_Rows.Count; } }

        /// <summary>The in-place editor open in a cell, or null.</summary>
        public BaseEdit ActiveEditor { get { return m_Editor; } }

        internal int VisibleColumnCount
        {
            get
            {
                int l_Count = 0;
                foreach (GridColumn l_Column in Columns)
                    if (l_Column.Visible)
                        l_Count++;
                return l_Count;
            }
        }

        #region Columns

        /// <summary>Rebuilds the columns and re-reads the rows, as a change of columns does.</summary>
        internal void OnColumnsChanged()
        {
            m_ColumnsDirty = true;
            if (!IsUpdating && !m_Building)
                RefreshData();
        }

        protected override void OnEndUpdate()
        {
            if (m_ColumnsDirty)
                BuildColumns();
            RefreshData();
        }

        internal override void Attach()
        {
            DataGridView l_Grid = Grid;
            if (l_Grid == null)
                return;
            l_Grid.CellValueNeeded += OnCellValueNeeded;
            l_Grid.CellValuePushed += OnCellValuePushed;
            l_Grid.CellFormatting += OnCellFormatting;
            l_Grid.CellPainting += OnCellPainting;
            l_Grid.RowPostPaint += OnRowPostPaint;
            l_Grid.CellBeginEdit += OnCellBeginEdit;
            l_Grid.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (l_Grid.IsCurrentCellDirty && l_Grid.CurrentCell is DataGridViewCheckBoxCell)
                    l_Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            l_Grid.CurrentCellChanged += (s, e) => { if (!m_Building) CheckFocusedRow(); };
            l_Grid.SelectionChanged += (s, e) =>
            {
                if (!m_Building)
                    SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, InvalidRowHandle));
            };
            l_Grid.ColumnHeaderMouseClick += OnColumnHeaderMouseClick;
            l_Grid.ColumnDisplayIndexChanged += (s, e) => { if (!m_Building) TakeUserOrder(); };
            l_Grid.ColumnWidthChanged += (s, e) =>
            {
                GridColumn l_Column = e.Column.Tag as GridColumn;
                if (!m_Building && !ColumnAutoWidth && l_Column != null)
                    l_Column.SetLayout(l_Column.VisibleIndex, e.Column.Width);
            };
            l_Grid.MouseDown += (s, e) => MouseDown?.Invoke(this, e);
            l_Grid.MouseMove += (s, e) => MouseMove?.Invoke(this, e);
            l_Grid.MouseUp += (s, e) => MouseUp?.Invoke(this, e);
            l_Grid.MouseDoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
            l_Grid.Scroll += (s, e) => CloseEditor();
            m_ColumnsDirty = true;
            if (!IsUpdating)
            {
                BuildColumns();
                OnDataSourceChanged();
            }
        }

        /// <summary>Makes the DataGridView's columns from the shown grid columns.</summary>
        private void BuildColumns()
        {
            DataGridView l_Grid = Grid;
            if (l_Grid == null)
                return;
            CloseEditor();
            m_Building = true;
            try
            {
                m_ColumnsDirty = false;
                ApplyOptions(l_Grid);
                List<GridColumn> l_Shown = new List<GridColumn>();
                foreach (GridColumn l_Column in Columns)
                    if (l_Column.Visible)
                        l_Shown.Add(l_Column);
                l_Shown.Sort((a, b) => a.Fixed != b.Fixed ? FixedOrder(a.Fixed).CompareTo(FixedOrder(b.Fixed)) :
                    a.VisibleIndex != b.VisibleIndex ? a.VisibleIndex.CompareTo(b.VisibleIndex) : a.AbsoluteIndex.CompareTo(b.AbsoluteIndex));
                // Clearing the columns drops the DataGridView's rows; the selection is given back after.
                List<int> l_Selected = new List<int>();
                foreach (DataGridViewRow l_Row in l_Grid.SelectedRows)
                    l_Selected.Add(l_Row.Index);
                int l_Current = l_Grid.CurrentCell == null ? -1 : l_Grid.CurrentCell.RowIndex;
                l_Grid.Columns.Clear();
                bool l_AutoWidth = ColumnAutoWidth;
                l_Grid.AutoSizeColumnsMode = l_AutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                foreach (GridColumn l_Column in l_Shown)
                {
                    DataGridViewColumn l_View = IsCheckColumn(l_Column) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    l_View.Tag = l_Column;
                    l_View.Name = l_Column.Name;
                    l_View.HeaderText = l_Column.GetCaption();
                    l_View.ToolTipText = l_Column.ToolTip;
                    l_View.MinimumWidth = Math.Max(2, Math.Min(l_Column.MinWidth, l_Column.Width));
                    l_View.Width = l_Column.Width;
                    if (l_AutoWidth)
                        l_View.FillWeight = l_Column.Width;
                    l_View.SortMode = DataGridViewColumnSortMode.Programmatic;
                    l_View.Frozen = l_Column.Fixed == FixedStyle.Left;
                    l_View.Resizable = l_Column.OptionsColumn.AllowSize && !l_Column.OptionsColumn.FixedWidth && AllowColumnResizing ?
                        DataGridViewTriState.True : DataGridViewTriState.False;
                    l_View.ReadOnly = !l_Column.OptionsColumn.AllowEdit || l_Column.OptionsColumn.ReadOnly;
                    ApplyAppearance(l_Column.AppearanceCell, l_View.DefaultCellStyle);
                    ApplyAppearance(l_Column.AppearanceHeader, l_View.HeaderCell.Style);
                    l_Grid.Columns.Add(l_View);
                }
                ShowSortGlyphs();
                ShowRows(l_Grid);
                int l_First = FirstShownColumn(l_Grid);
                if (l_Current >= 0 && l_Current < l_Grid.RowCount && l_First >= 0)
                    l_Grid.CurrentCell = l_Grid[l_First, l_Current];
                l_Grid.ClearSelection();
                foreach (int l_Index in l_Selected)
                    if (l_Index < l_Grid.RowCount)
                        l_Grid.Rows[l_Index].Selected = true;
            }
            finally
            {
                m_Building = false;
            }
        }

        /// <summary>A DataGridView row for each shown row and the new-item row; none while no column is shown.</summary>
        private void ShowRows(DataGridView a_Grid)
        {
            a_Grid.RowCount = a_Grid.ColumnCount == 0 ? 0 : m_Rows.Count + (ShowNewItemRow ? 1 : 0);
        }

        private static int FixedOrder(FixedStyle a_Fixed)
        {
            return a_Fixed == FixedStyle.Left ? 0 : a_Fixed == FixedStyle.None ? 1 : 2;
        }

        private static bool IsCheckColumn(GridColumn a_Column)
        {
            if (a_Column.ColumnEdit != null)
                return a_Column.ColumnEdit is RepositoryItemCheckEdit;
            // A bound column with no ColumnEdit gets a text column here even when its field holds
            // bool values, so the value is shown as text, while the library shows a check box for
            // Boolean fields.
            return a_Column.UnboundType == UnboundColumnType.Boolean;
        }

        /// <summary>Puts the view's options onto the DataGridView.</summary>
        internal virtual void ApplyOptions(DataGridView a_Grid) { }

        internal virtual bool ColumnAutoWidth { get { return false; } }
        internal virtual bool AllowColumnResizing { get { return true; } }
        internal virtual bool Editable { get { return true; } }
        internal virtual bool ShowNewItemRow { get { return false; } }
        internal virtual string NewItemText { get { return ""; } }

        internal static void ApplyAppearance(AppearanceObject a_Appearance, DataGridViewCellStyle a_Style)
        {
            if (a_Appearance.Options.UseBackColor && !a_Appearance.BackColor.IsEmpty)
                a_Style.BackColor = a_Appearance.BackColor;
            if (a_Appearance.Options.UseForeColor && !a_Appearance.ForeColor.IsEmpty)
                a_Style.ForeColor = a_Appearance.ForeColor;
            if (a_Appearance.Options.UseFont && a_Appearance.Font != null)
                a_Style.Font = a_Appearance.Font;
            if (a_Appearance.TextOptions.HAlignment != HorzAlignment.Default)
                a_Style.Alignment = a_Appearance.TextOptions.HAlignment == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter :
                    a_Appearance.TextOptions.HAlignment == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
        }

        /// <summary>Takes a column order the person changed back into the grid columns.</summary>
        private void TakeUserOrder()
        {
            foreach (DataGridViewColumn l_View in Grid.Columns)
            {
                GridColumn l_Column = l_View.Tag as GridColumn;
                if (l_Column != null)
                    l_Column.SetLayout(l_View.DisplayIndex, l_Column.Width);
            }
            Layout?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Rows

        /// <summary>Re-reads the data source list and its fields; before the grid has a handle the read waits for it.</summary>
        internal override void OnDataSourceChanged()
        {
            if (GridControl != null && !GridControl.IsHandleCreated)
                return;
            IBindingList l_Old = m_List as IBindingList;
            if (l_Old != null)
                l_Old.ListChanged -= OnListChanged;
            m_List = GridControl == null ? null : ResolveList(GridControl.DataSource, GridControl.DataMember);
            m_Properties = m_List == null ? null : ListBindingHelper.GetListItemProperties(m_List);
            IBindingList l_New = m_List as IBindingList;
            if (l_New != null)
                l_New.ListChanged += OnListChanged;
            if (Columns.Count == 0 && m_Properties != null && AutoPopulateColumns)
            {
                BeginUpdate();
                foreach (PropertyDescriptor l_Property in m_Properties)
                {
                    GridColumn l_Column = Columns.AddField(l_Property.Name);
                    l_Column.Caption = l_Property.DisplayName;
                    l_Column.VisibleIndex = Columns.Count - 1;
                }
                EndUpdate();
            }
            else if (!IsUpdating)
                RefreshData();
        }

        internal virtual bool AutoPopulateColumns { get { return true; } }

        private static IList ResolveList(object a_Source, string a_Member)
        {
            if (a_Source == null)
                return null;
            DataSet l_Set = a_Source as DataSet;
            if (l_Set != null && string.IsNullOrEmpty(a_Member))
                return l_Set.Tables.Count > 0 ? l_Set.Tables[0].DefaultView : null;
            object l_List = ListBindingHelper.GetList(a_Source, a_Member);
            if (l_List is IList)
                return (IList)l_List;
            ArrayList l_Copy = new ArrayList();
            if (l_List is IEnumerable)
                foreach (object l_Item in (IEnumerable)l_List)
                    l_Copy.Add(l_Item);
            return l_Copy;
        }

        private void OnListChanged(object a_Sender, ListChangedEventArgs a_Args)
        {
            if (a_Args.ListChangedType == ListChangedType.PropertyDescriptorAdded || a_Args.ListChangedType == ListChangedType.PropertyDescriptorDeleted)
                m_Properties = ListBindingHelper.GetListItemProperties(m_List);
            if (GridControl != null && GridControl.InvokeRequired)
                GridControl.BeginInvoke(new MethodInvoker(RefreshData));
            else
                RefreshData();
        }

        /// <summary>Re-reads the rows, sorts them and shows them.</summary>
        public override void RefreshData()
        {
            int l_OldCount = m_Rows.Count;
            List<int> l_Rows = new List<int>();
            int l_Count = m_List == null ? 0 : m_List.Count;
            for (int i = 0; i < l_Count; i++)
                l_Rows.Add(i);
            m_Rows = l_Rows;
            if (SortInfo.Count > 0)
                SortRows();
            DataGridView l_Grid = Grid;
            if (l_Grid != null && !l_Grid.IsDisposed && !IsUpdating)
            {
                if (m_ColumnsDirty)
                    BuildColumns();
                m_Building = true;
                try
                {
                    ApplyOptions(l_Grid);
                    ShowRows(l_Grid);
                    l_Grid.Invalidate();
                }
                finally
                {
                    m_Building = false;
                }
                CheckFocusedRow();
            }
            if (l_OldCount != m_Rows.Count)
                RowCountChanged?.Invoke(this, EventArgs.Empty);
        }

        private void SortRows()
        {
            List<KeyValuePair<int, int>> l_Keys = new List<KeyValuePair<int, int>>();
            for (int i = 0; i < m_Rows.Count; i++)
                l_Keys.Add(new KeyValuePair<int, int>(i, m_Rows[i]));
            l_Keys.Sort((a, b) =>
            {
                foreach (GridColumnSortInfo l_Info in SortInfo)
                {
                    if (l_Info.Column == null || l_Info.SortOrder == ColumnSortOrder.None)
                        continue;
                    int l_Result = Compare(GetListValue(a.Value, l_Info.Column), GetListValue(b.Value, l_Info.Column));
                    if (l_Result != 0)
                        return l_Info.SortOrder == ColumnSortOrder.Descending ? -l_Result : l_Result;
                }
                return a.Key.CompareTo(b.Key);
            });
            List<int> l_Sorted = new List<int>();
            foreach (KeyValuePair<int, int> l_Key in l_Keys)
                l_Sorted.Add(l_Key.Value);
            m_Rows = l_Sorted;
        }

        private static int Compare(object a_First, object a_Second)
        {
            bool l_FirstNull = a_First == null || a_First is DBNull;
            bool l_SecondNull = a_Second == null || a_Second is DBNull;
            if (l_FirstNull || l_SecondNull)
                return l_FirstNull == l_SecondNull ? 0 : l_FirstNull ? -1 : 1;
            if (a_First.GetType() == a_Second.GetType() && a_First is IComparable)
                return ((IComparable)a_First).CompareTo(a_Second);
            return string.Compare(a_First.ToString(), a_Second.ToString(), StringComparison.CurrentCulture);
        }

        private void ShowSortGlyphs()
        {
            foreach (DataGridViewColumn l_View in Grid.Columns)
            {
                SortOrder l_Order = SortOrder.None;
                foreach (GridColumnSortInfo l_Info in SortInfo)
                    if (l_Info.Column == l_View.Tag)
                        l_Order = l_Info.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.Ascending;
                l_View.HeaderCell.SortGlyphDirection = l_Order;
            }
        }

        private void OnColumnHeaderMouseClick(object a_Sender, DataGridViewCellMouseEventArgs a_Args)
        {
            GridColumn l_Column = Grid.Columns[a_Args.ColumnIndex].Tag as GridColumn;
            if (a_Args.Button != MouseButtons.Left || l_Column == null || l_Column.OptionsColumn.AllowSort == DefaultBoolean.False)
                return;
            // Modifier keys are not read: a click always leaves this column as the only sort
            // column, while in the library a Shift+click adds the column to the existing sort.
            ColumnSortOrder l_Order = ColumnSortOrder.Ascending;
            if (SortInfo.Count == 1 && SortInfo[0].Column == l_Column && SortInfo[0].SortOrder == ColumnSortOrder.Ascending)
                l_Order = ColumnSortOrder.Descending;
            SortInfo.Set(l_Column, l_Order);
            ShowSortGlyphs();
            Layout?.Invoke(this, EventArgs.Empty);
        }

        public override object GetRow(int a_RowHandle)
        {
            if (a_RowHandle < 0 || a_RowHandle >= m_Rows.Count || m_Rows[a_RowHandle] >= m_List.Count)
                return null;
            return m_List[m_Rows[a_RowHandle]];
        }

        public DataRow GetDataRow(int a_RowHandle)
        {
            DataRowView l_Row = GetRow(a_RowHandle) as DataRowView;
            return l_Row == null ? null : l_Row.Row;
        }

        public int GetDataSourceRowIndex(int a_RowHandle)
        {
            return a_RowHandle >= 0 && a_RowHandle < m_Rows.Count ? m_Rows[a_RowHandle] : InvalidRowHandle;
        }

        public int GetRowHandle(int a_DataSourceIndex)
        {
            int l_Handle = m_Rows.IndexOf(a_DataSourceIndex);
            return l_Handle < 0 ? InvalidRowHandle : l_Handle;
        }

        /// <summary>Value of a field for a list row, bound or unbound.</summary>
        private object GetListValue(int a_ListIndex, GridColumn a_Column)
        {
            if (a_Column.IsUnbound)
            {
                CustomColumnDataEventArgs l_Args = new CustomColumnDataEventArgs(a_Column, a_ListIndex, null, true);
                CustomUnboundColumnData?.Invoke(this, l_Args);
                return l_Args.Value;
            }
            // The list may have shrunk since the rows were last read.
            if (a_ListIndex >= m_List.Count)
                return null;
            object l_Row = m_List[a_ListIndex];
            PropertyDescriptor l_Property = GetProperty(l_Row, a_Column.FieldName);
            return l_Property == null ? null : l_Property.GetValue(l_Row);
        }

        private PropertyDescriptor GetProperty(object a_Row, string a_FieldName)
        {
            if (string.IsNullOrEmpty(a_FieldName) || a_Row == null)
                return null;
            PropertyDescriptor l_Property = m_Properties == null ? null : m_Properties.Find(a_FieldName, false);
            return l_Property ?? TypeDescriptor.GetProperties(a_Row).Find(a_FieldName, false);
        }

        internal object GetRowCellValue(int a_RowHandle, GridColumn a_Column)
        {
            if (a_RowHandle < 0 || a_RowHandle >= m_Rows.Count || a_Column == null)
                return null;
            return GetListValue(m_Rows[a_RowHandle], a_Column);
        }

        internal string GetRowCellDisplayText(int a_RowHandle, GridColumn a_Column)
        {
            return GetDisplayText(a_Column, GetRowCellValue(a_RowHandle, a_Column));
        }

        private static string GetDisplayText(GridColumn a_Column, object a_Value)
        {
            if (a_Column.ColumnEdit != null && !(a_Column.ColumnEdit is RepositoryItemCheckEdit))
                return a_Column.ColumnEdit.GetDisplayText(a_Value);
            return a_Column.DisplayFormat.GetDisplayText(a_Value);
        }

        /// <summary>Stores a cell value (in the row object or through the unbound event) and raises CellValueChanged.</summary>
        internal void SetRowCellValue(int a_RowHandle, GridColumn a_Column, object a_Value)
        {
            if (a_RowHandle < 0 || a_RowHandle >= m_Rows.Count || a_Column == null)
                return;
            int l_ListIndex = m_Rows[a_RowHandle];
            if (a_Column.IsUnbound)
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(a_Column, l_ListIndex, a_Value, false));
            else
            {
                object l_Row = m_List[l_ListIndex];
                PropertyDescriptor l_Property = GetProperty(l_Row, a_Column.FieldName);
                if (l_Property == null || l_Property.IsReadOnly)
                    return;
                l_Property.SetValue(l_Row, ConvertTo(a_Value, l_Property.PropertyType));
            }
            if (Grid != null && a_RowHandle < Grid.RowCount)
                Grid.InvalidateRow(a_RowHandle);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(a_RowHandle, a_Column, a_Value));
        }

        private static object ConvertTo(object a_Value, Type a_Type)
        {
            Type l_Type = Nullable.GetUnderlyingType(a_Type) ?? a_Type;
            if (a_Value == null || a_Value is DBNull || l_Type.IsInstanceOfType(a_Value))
                return a_Value;
            string l_Text = a_Value as string;
            if (l_Text != null)
            {
                if (l_Text.Length == 0 && !l_Type.IsValueType)
                    return null;
                TypeConverter l_Converter = TypeDescriptor.GetConverter(l_Type);
                if (l_Converter.CanConvertFrom(typeof(string)))
                    return l_Converter.ConvertFromString(null, CultureInfo.CurrentCulture, l_Text);
            }
            if (a_Value is IConvertible && typeof(IConvertible).IsAssignableFrom(l_Type))
                return Convert.ChangeType(a_Value, l_Type, CultureInfo.CurrentCulture);
            return a_Value;
        }

        #endregion

        #region Focus and selection

        public int FocusedRowHandle
        {
            get
            {
                DataGridView l_Grid = Grid;
                if (l_Grid == null || l_Grid.CurrentCell == null)
                    return InvalidRowHandle;
                int l_Row = l_Grid.CurrentCell.RowIndex;
                return l_Row < m_Rows.Count ? l_Row : NewItemRowHandle;
            }
            set
            {
                DataGridView l_Grid = Grid;
                // Every negative handle is ignored, NewItemRowHandle included, so code cannot
                // focus the new-item row through this setter; the library focuses the new-item row
                // when this property is set to NewItemRowHandle.
                if (l_Grid == null || value < 0 || value >= l_Grid.RowCount || l_Grid.Columns.Count == 0)
                    return;
                int l_Column = l_Grid.CurrentCell != null ? l_Grid.CurrentCell.ColumnIndex : FirstShownColumn(l_Grid);
                if (l_Column >= 0)
                    l_Grid.CurrentCell = l_Grid[l_Column, value];
            }
        }

        private static int FirstShownColumn(DataGridView a_Grid)
        {
            List<DataGridViewColumn> l_Columns = DisplayedColumns(a_Grid);
            return l_Columns.Count == 0 ? -1 : l_Columns[0].Index;
        }

        /// <summary>The visible DataGridView columns in display order.</summary>
        private static List<DataGridViewColumn> DisplayedColumns(DataGridView a_Grid)
        {
            List<DataGridViewColumn> l_Columns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn l_Column in a_Grid.Columns)
                if (l_Column.Visible)
                    l_Columns.Add(l_Column);
            l_Columns.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            return l_Columns;
        }

        public GridColumn FocusedColumn
        {
            get
            {
                DataGridView l_Grid = Grid;
                return l_Grid == null || l_Grid.CurrentCell == null ? null : l_Grid.Columns[l_Grid.CurrentCell.ColumnIndex].Tag as GridColumn;
            }
            set
            {
                DataGridView l_Grid = Grid;
                if (l_Grid == null || value == null)
                    return;
                foreach (DataGridViewColumn l_View in l_Grid.Columns)
                    if (l_View.Tag == value && l_Grid.RowCount > 0)
                        l_Grid.CurrentCell = l_Grid[l_View.Index, l_Grid.CurrentCell == null ? 0 : l_Grid.CurrentCell.RowIndex];
            }
        }

        /// <summary>Value of the focused cell.</summary>
        public object FocusedValue { get { return GetRowCellValue(FocusedRowHandle, FocusedColumn); } }

        private void CheckFocusedRow()
        {
            int l_Focused = FocusedRowHandle;
            if (l_Focused == m_LastFocused)
                return;
            m_LastFocused = l_Focused;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(l_Focused));
        }

        internal virtual bool MultiSelect { get { return false; } }

        /// <summary>Handles of the selected rows, in order; the focused row when nothing else is selected.</summary>
        public int[] GetSelectedRows()
        {
            List<int> l_Handles = new List<int>();
            DataGridView l_Grid = Grid;
            if (l_Grid != null)
            {
                foreach (DataGridViewRow l_Row in l_Grid.SelectedRows)
                    if (l_Row.Index < m_Rows.Count)
                        l_Handles.Add(l_Row.Index);
                if (l_Handles.Count == 0 && FocusedRowHandle >= 0)
                    l_Handles.Add(FocusedRowHandle);
            }
            l_Handles.Sort();
            return l_Handles.ToArray();
        }

        public void SelectRow(int a_RowHandle) { SetSelected(a_RowHandle, true); }
        public void UnselectRow(int a_RowHandle) { SetSelected(a_RowHandle, false); }
        public void InvertRowSelection(int a_RowHandle) { SetSelected(a_RowHandle, !IsRowSelected(a_RowHandle)); }

        public bool IsRowSelected(int a_RowHandle)
        {
            DataGridView l_Grid = Grid;
            return l_Grid != null && a_RowHandle >= 0 && a_RowHandle < m_Rows.Count && a_RowHandle < l_Grid.RowCount && l_Grid.Rows[a_RowHandle].Selected;
        }

        private void SetSelected(int a_RowHandle, bool a_Selected)
        {
            DataGridView l_Grid = Grid;
            if (l_Grid != null && a_RowHandle >= 0 && a_RowHandle < m_Rows.Count && a_RowHandle < l_Grid.RowCount)
                l_Grid.Rows[a_RowHandle].Selected = a_Selected;
        }

        /// <summary>Removes the selected rows from the data source.</summary>
        public void DeleteSelectedRows()
        {
            DeleteListRows(GetSelectedRows());
        }

        public void DeleteRow(int a_RowHandle)
        {
            DeleteListRows(new int[] { a_RowHandle });
        }

        private void DeleteListRows(int[] a_Handles)
        {
            if (m_List == null || m_List.IsReadOnly || m_List.IsFixedSize)
                return;
            List<int> l_Indices = new List<int>();
            foreach (int l_Handle in a_Handles)
                if (l_Handle >= 0 && l_Handle < m_Rows.Count)
                    l_Indices.Add(m_Rows[l_Handle]);
            l_Indices.Sort();
            IBindingList l_Bound = m_List as IBindingList;
            if (l_Bound != null)
                l_Bound.ListChanged -= OnListChanged;
            for (int i = l_Indices.Count - 1; i >= 0; i--)
                m_List.RemoveAt(l_Indices[i]);
            if (l_Bound != null)
                l_Bound.ListChanged += OnListChanged;
            Grid?.ClearSelection();
            RefreshData();
        }

        public int TopRowIndex
        {
            get { return Grid == null ? 0 : Math.Max(0, Grid.FirstDisplayedScrollingRowIndex); }
            set
            {
                if (Grid != null && value >= 0 && value < Grid.RowCount)
                    Grid.FirstDisplayedScrollingRowIndex = value;
            }
        }

        public void Focus() { Grid?.Focus(); }

        /// <summary>Hit information for a point of the grid control.</summary>
        public GridHitInfo CalcHitInfo(Point a_Point)
        {
            GridHitInfo l_Info = new GridHitInfo(a_Point);
            DataGridView l_Grid = Grid;
            if (l_Grid == null)
                return l_Info;
            DataGridView.HitTestInfo l_Hit = l_Grid.HitTest(a_Point.X, a_Point.Y);
            if (l_Hit.ColumnIndex >= 0)
                l_Info.Column = l_Grid.Columns[l_Hit.ColumnIndex].Tag as GridColumn;
            if (l_Hit.RowIndex >= 0)
            {
                l_Info.RowHandle = l_Hit.RowIndex < m_Rows.Count ? l_Hit.RowIndex : NewItemRowHandle;
                l_Info.InRow = l_Hit.Type == DataGridViewHitTestType.Cell || l_Hit.Type == DataGridViewHitTestType.RowHeader;
                l_Info.InRowCell = l_Hit.Type == DataGridViewHitTestType.Cell;
            }
            return l_Info;
        }

        #endregion

        #region Cells

        private GridColumn ColumnAt(int a_Index)
        {
            return a_Index >= 0 && a_Index < Grid.Columns.Count ? Grid.Columns[a_Index].Tag as GridColumn : null;
        }

        private void OnCellValueNeeded(object a_Sender, DataGridViewCellValueEventArgs a_Args)
        {
            GridColumn l_Column = ColumnAt(a_Args.ColumnIndex);
            if (l_Column == null)
                return;
            if (a_Args.RowIndex >= m_Rows.Count)
            {
                a_Args.Value = a_Args.ColumnIndex == FirstShownColumn(Grid) && !IsCheckColumn(l_Column) ? NewItemText : null;
                return;
            }
            object l_Value = GetRowCellValue(a_Args.RowIndex, l_Column);
            if (Grid.Columns[a_Args.ColumnIndex] is DataGridViewCheckBoxColumn)
            {
                RepositoryItemCheckEdit l_Check = l_Column.ColumnEdit as RepositoryItemCheckEdit;
                l_Value = l_Check != null ? Equals(l_Value, l_Check.ValueChecked) : l_Value is bool && (bool)l_Value;
            }
            a_Args.Value = l_Value;
        }

        private void OnCellValuePushed(object a_Sender, DataGridViewCellValueEventArgs a_Args)
        {
            GridColumn l_Column = ColumnAt(a_Args.ColumnIndex);
            if (l_Column == null || a_Args.RowIndex >= m_Rows.Count)
                return;
            object l_Value = a_Args.Value;
            RepositoryItemCheckEdit l_Check = l_Column.ColumnEdit as RepositoryItemCheckEdit;
            if (l_Check != null && l_Value is bool)
                l_Value = (bool)l_Value ? l_Check.ValueChecked : l_Check.ValueUnchecked;
            SetRowCellValue(a_Args.RowIndex, l_Column, l_Value);
        }

        private void OnCellFormatting(object a_Sender, DataGridViewCellFormattingEventArgs a_Args)
        {
            GridColumn l_Column = ColumnAt(a_Args.ColumnIndex);
            if (l_Column == null || Grid.Columns[a_Args.ColumnIndex] is DataGridViewCheckBoxColumn)
                return;
            if (a_Args.RowIndex >= m_Rows.Count)
            {
                a_Args.CellStyle.ForeColor = SystemColors.GrayText;
                return;
            }
            a_Args.Value = GetDisplayText(l_Column, a_Args.Value);
            a_Args.FormattingApplied = true;
        }

        private void OnCellPainting(object a_Sender, DataGridViewCellPaintingEventArgs a_Args)
        {
            if (a_Args.RowIndex < 0 || a_Args.RowIndex >= m_Rows.Count)
                return;
            GridColumn l_Column = ColumnAt(a_Args.ColumnIndex);
            if (l_Column == null)
                return;
            RepositoryItemProgressBar l_Progress = l_Column.ColumnEdit as RepositoryItemProgressBar;
            if (CustomDrawCell == null && l_Progress == null)
                return;
            a_Args.PaintBackground(a_Args.ClipBounds, true);
            // Mono paints no selection colour here, while the content is drawn in the selection's fore colour.
            if ((a_Args.State & DataGridViewElementStates.Selected) != 0)
                using (Brush l_Brush = new SolidBrush(a_Args.CellStyle.SelectionBackColor))
                    a_Args.Graphics.FillRectangle(l_Brush, a_Args.CellBounds.X, a_Args.CellBounds.Y, a_Args.CellBounds.Width - 1, a_Args.CellBounds.Height - 1);
            RowCellCustomDrawEventArgs l_Draw = new RowCellCustomDrawEventArgs(a_Args.Graphics, a_Args.CellBounds, a_Args.RowIndex, l_Column, a_Args.Value);
            CustomDrawCell?.Invoke(this, l_Draw);
            if (!l_Draw.Handled)
            {
                if (l_Progress != null)
                    DrawProgress(a_Args.Graphics, a_Args.CellBounds, l_Progress, a_Args.Value);
                else
                    a_Args.PaintContent(a_Args.ClipBounds);
            }
            a_Args.Handled = true;
        }

        private static void DrawProgress(Graphics a_Graphics, Rectangle a_Bounds, RepositoryItemProgressBar a_Bar, object a_Value)
        {
            double l_Value;
            if (a_Value == null || a_Value is DBNull || !double.TryParse(Convert.ToString(a_Value, CultureInfo.InvariantCulture),
                NumberStyles.Float, CultureInfo.InvariantCulture, out l_Value))
                return;
            double l_Range = Math.Max(1, a_Bar.Maximum - a_Bar.Minimum);
            double l_Part = Math.Max(0, Math.Min(1, (l_Value - a_Bar.Minimum) / l_Range));
            Rectangle l_Box = Rectangle.Inflate(a_Bounds, -2, -2);
            a_Graphics.DrawRectangle(SystemPens.ControlDark, l_Box);
            a_Graphics.FillRectangle(SystemBrushes.Highlight, l_Box.X + 1, l_Box.Y + 1, (int)((l_Box.Width - 1) * l_Part), l_Box.Height - 1);
            if (a_Bar.PercentView)
                TextRenderer.DrawText(a_Graphics, ((int)(l_Part * 100)).ToString(CultureInfo.InvariantCulture) + "%", Control.DefaultFont,
                    l_Box, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        /// <summary>Row indicator: lets the code set its text.</summary>
        private void OnRowPostPaint(object a_Sender, DataGridViewRowPostPaintEventArgs a_Args)
        {
            // The event is raised here only for data rows, not for the header or the new-item row,
            // and a handler can only set DisplayText, which is drawn over the row header after the
            // row paints; the library also raises it for those other indicator cells and lets the
            // handler draw them itself.
            if (!Grid.RowHeadersVisible || a_Args.RowIndex >= m_Rows.Count)
                return;
            IndicatorObjectInfoArgs l_Info = new IndicatorObjectInfoArgs(true);
            if (!RaiseCustomDrawRowIndicator(a_Args.RowIndex, l_Info) || string.IsNullOrEmpty(l_Info.DisplayText))
                return;
            Rectangle l_Bounds = new Rectangle(a_Args.RowBounds.Left, a_Args.RowBounds.Top, Grid.RowHeadersWidth, a_Args.RowBounds.Height);
            TextRenderer.DrawText(a_Args.Graphics, l_Info.DisplayText, Grid.RowHeadersDefaultCellStyle.Font ?? Grid.Font,
                Rectangle.Inflate(l_Bounds, -2, 0), Grid.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }

        internal virtual bool RaiseCustomDrawRowIndicator(int a_RowHandle, IndicatorObjectInfoArgs a_Info) { return false; }

        #endregion

        #region In-place editor

        /// <summary>Opens an editor made from the column's repository item over the cell instead of the DataGridView's own.</summary>
        private void OnCellBeginEdit(object a_Sender, DataGridViewCellCancelEventArgs a_Args)
        {
            if (Grid.Columns[a_Args.ColumnIndex] is DataGridViewCheckBoxColumn && a_Args.RowIndex < m_Rows.Count)
            {
                a_Args.Cancel = !Editable;
                return;
            }
            a_Args.Cancel = true;
            GridColumn l_Column = ColumnAt(a_Args.ColumnIndex);
            if (!Editable || l_Column == null || Grid.Columns[a_Args.ColumnIndex].ReadOnly)
                return;
            int l_Handle = a_Args.RowIndex;
            if (l_Handle >= m_Rows.Count && !AddNewRow(out l_Handle))
                return;
            ShowEditor(l_Handle, l_Column);
        }

        /// <summary>Adds a row to the data source for the new-item row and lets InitNewRow fill it.</summary>
        private bool AddNewRow(out int a_Handle)
        {
            a_Handle = InvalidRowHandle;
            IBindingList l_List = m_List as IBindingList;
            if (l_List == null || !l_List.AllowNew)
                return false;
            l_List.ListChanged -= OnListChanged;
            try
            {
                m_PendingNew = l_List.AddNew();
            }
            finally
            {
                l_List.ListChanged += OnListChanged;
            }
            RefreshData();
            a_Handle = GetRowHandle(m_List.IndexOf(m_PendingNew));
            if (a_Handle < 0)
                return false;
            RaiseInitNewRow(a_Handle);
            return true;
        }

        internal virtual void RaiseInitNewRow(int a_RowHandle) { }

        private void ShowEditor(int a_RowHandle, GridColumn a_Column)
        {
            CloseEditor();
            DataGridView l_Grid = Grid;
            int l_ColumnIndex = -1;
            foreach (DataGridViewColumn l_View in l_Grid.Columns)
                if (l_View.Tag == a_Column)
                    l_ColumnIndex = l_View.Index;
            if (a_RowHandle < 0 || l_ColumnIndex < 0)
                return;
            RepositoryItem l_Item = a_Column.ColumnEdit ?? new RepositoryItemTextEdit();
            BaseEdit l_Editor = l_Item.CreateEditor();
            l_Editor.EditValue = GetRowCellValue(a_RowHandle, a_Column);
            l_Editor.Bounds = l_Grid.GetCellDisplayRectangle(l_ColumnIndex, a_RowHandle, false);
            l_Editor.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) { CloseEditor(); Grid.Focus(); e.Handled = true; }
                else if (e.KeyCode == Keys.Escape) { HideEditor(); Grid.Focus(); e.Handled = true; }
            };
            l_Editor.Leave += (s, e) => CloseEditor();
            m_Editor = l_Editor;
            m_EditorRow = a_RowHandle;
            m_EditorColumn = a_Column;
            l_Grid.Controls.Add(l_Editor);
            l_Editor.Focus();
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Closes the open editor without keeping its value.</summary>
        private void HideEditor()
        {
            BaseEdit l_Editor = m_Editor;
            if (l_Editor == null)
                return;
            m_Editor = null;
            l_Editor.Parent = null;
            l_Editor.Dispose();
            FinishNewRow(false);
        }

        /// <summary>Closes the open editor and stores its value.</summary>
        public void CloseEditor()
        {
            BaseEdit l_Editor = m_Editor;
            if (l_Editor == null)
                return;
            m_Editor = null;
            object l_Value = l_Editor.EditValue;
            l_Editor.Parent = null;
            l_Editor.Dispose();
            if (!Equals(l_Value, GetRowCellValue(m_EditorRow, m_EditorColumn)))
                SetRowCellValue(m_EditorRow, m_EditorColumn, l_Value);
            FinishNewRow(true);
        }

        /// <summary>Commits any open edit.</summary>
        public void UpdateCurrentRow()
        {
            CloseEditor();
            Grid?.EndEdit();
        }

        private void FinishNewRow(bool a_Keep)
        {
            IEditableObject l_New = m_PendingNew as IEditableObject;
            m_PendingNew = null;
            if (l_New == null)
                return;
            try
            {
                if (a_Keep)
                    l_New.EndEdit();
                else
                    l_New.CancelEdit();
            }
            catch (Exception l_Exception)
            {
                l_New.CancelEdit();
                MessageBox.Show(l_Exception.Message);
            }
            RefreshData();
        }

        #endregion

        #region Layout

        /// <summary>Writes the columns' places, widths and sorting to an XML file.</summary>
        public void SaveLayoutToXml(string a_FileName)
        {
            // The file uses this stub's own GridLayout and Column elements, not the library's
            // layout XML, so RestoreLayoutFromStream here reads back only files written by this
            // method.
            XmlWriterSettings l_Settings = new XmlWriterSettings();
            l_Settings.Indent = true;
            using (XmlWriter l_Writer = XmlWriter.Create(a_FileName, l_Settings))
            {
                l_Writer.WriteStartElement("GridLayout");
                foreach (GridColumn l_Column in Columns)
                {
                    l_Writer.WriteStartElement("Column");
                    l_Writer.WriteAttributeString("Name", l_Column.Name);
                    l_Writer.WriteAttributeString("FieldName", l_Column.FieldName);
                    l_Writer.WriteAttributeString("Caption", l_Column.Caption);
                    l_Writer.WriteAttributeString("VisibleIndex", l_Column.VisibleIndex.ToString(CultureInfo.InvariantCulture));
                    l_Writer.WriteAttributeString("Width", l_Column.Width.ToString(CultureInfo.InvariantCulture));
                    l_Writer.WriteAttributeString("Fixed", l_Column.Fixed.ToString());
                    foreach (GridColumnSortInfo l_Info in SortInfo)
                        if (l_Info.Column == l_Column)
                            l_Writer.WriteAttributeString("SortOrder", l_Info.SortOrder.ToString());
                    l_Writer.WriteEndElement();
                }
                l_Writer.WriteEndElement();
            }
        }

        public void RestoreLayoutFromXml(string a_FileName)
        {
            using (Stream l_Stream = File.OpenRead(a_FileName))
                RestoreLayoutFromStream(l_Stream);
        }

        /// <summary>Applies a layout written by SaveLayoutToXml to the columns found by name (or field).</summary>
        public void RestoreLayoutFromStream(Stream a_Stream)
        {
            XmlDocument l_Document = new XmlDocument();
            l_Document.Load(a_Stream);
            BeginUpdate();
            try
            {
                GridColumn l_SortColumn = null;
                ColumnSortOrder l_SortOrder = ColumnSortOrder.None;
                foreach (XmlElement l_Element in l_Document.DocumentElement.SelectNodes("Column"))
                {
                    GridColumn l_Column = Columns.ColumnByName(l_Element.GetAttribute("Name")) ?? Columns[l_Element.GetAttribute("FieldName")];
                    if (l_Column == null)
                        continue;
                    int l_Number;
                    if (int.TryParse(l_Element.GetAttribute("VisibleIndex"), NumberStyles.Integer, CultureInfo.InvariantCulture, out l_Number))
                        l_Column.VisibleIndex = l_Number;
                    if (int.TryParse(l_Element.GetAttribute("Width"), NumberStyles.Integer, CultureInfo.InvariantCulture, out l_Number))
                        l_Column.Width = l_Number;
                    if (l_Element.HasAttribute("Caption"))
                        l_Column.Caption = l_Element.GetAttribute("Caption");
                    FixedStyle l_Fixed;
                    if (Enum.TryParse(l_Element.GetAttribute("Fixed"), out l_Fixed))
                        l_Column.Fixed = l_Fixed;
                    ColumnSortOrder l_Order;
                    if (Enum.TryParse(l_Element.GetAttribute("SortOrder"), out l_Order) && l_Order != ColumnSortOrder.None)
                    {
                        l_SortColumn = l_Column;
                        l_SortOrder = l_Order;
                    }
                }
                // Only the last column with a SortOrder attribute is kept, and it becomes the only
                // sort column, although SaveLayoutToXml writes the attribute for every sorted
                // column; the library restores every sort column of a layout.
                SortInfo.Set(l_SortColumn, l_SortOrder);
            }
            finally
            {
                EndUpdate();
            }
            Layout?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Export

        /// <summary>The shown columns in their order.</summary>
        private List<GridColumn> ShownColumns()
        {
            List<GridColumn> l_Columns = new List<GridColumn>();
            DataGridView l_Grid = Grid;
            if (l_Grid != null)
                foreach (DataGridViewColumn l_View in DisplayedColumns(l_Grid))
                    l_Columns.Add((GridColumn)l_View.Tag);
            return l_Columns;
        }

        /// <summary>Writes the shown rows and columns as an HTML table.</summary>
        internal void ExportToHtml(string a_FileName)
        {
            List<GridColumn> l_Columns = ShownColumns();
            using (StreamWriter l_Writer = new StreamWriter(a_FileName))
            {
                l_Writer.WriteLine("<html><body><table border=\"1\"><tr>");
                foreach (GridColumn l_Column in l_Columns)
                    l_Writer.Write("<th>" + System.Net.WebUtility.HtmlEncode(l_Column.GetCaption()) + "</th>");
                l_Writer.WriteLine("</tr>");
                for (int l_Row = 0; l_Row < m_Rows.Count; l_Row++)
                {
                    l_Writer.Write("<tr>");
                    foreach (GridColumn l_Column in l_Columns)
                        l_Writer.Write("<td>" + System.Net.WebUtility.HtmlEncode(GetRowCellDisplayText(l_Row, l_Column)) + "</td>");
                    l_Writer.WriteLine("</tr>");
                }
                l_Writer.WriteLine("</table></body></html>");
            }
        }

        /// <summary>Writes the shown rows and columns as an Excel (SpreadsheetML) workbook.</summary>
        internal void ExportToXls(string a_FileName)
        {
            // The file is SpreadsheetML XML whatever its name, while the library's ExportToXls
            // writes the binary XLS format.
            List<GridColumn> l_Columns = ShownColumns();
            const string c_Ns = "urn:schemas-microsoft-com:office:spreadsheet";
            XmlWriterSettings l_Settings = new XmlWriterSettings();
            l_Settings.Indent = true;
            using (XmlWriter l_Writer = XmlWriter.Create(a_FileName, l_Settings))
            {
                l_Writer.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                l_Writer.WriteStartElement("Workbook", c_Ns);
                l_Writer.WriteAttributeString("xmlns", "ss", null, c_Ns);
                l_Writer.WriteStartElement("Worksheet", c_Ns);
                l_Writer.WriteAttributeString("ss", "Name", c_Ns, "Sheet1");
                l_Writer.WriteStartElement("Table", c_Ns);
                WriteXlsRow(l_Writer, c_Ns, l_Columns.ConvertAll(c => (object)c.GetCaption()));
                for (int l_Row = 0; l_Row < m_Rows.Count; l_Row++)
                {
                    int l_Handle = l_Row;
                    WriteXlsRow(l_Writer, c_Ns, l_Columns.ConvertAll(c =>
                    {
                        object l_Value = GetRowCellValue(l_Handle, c);
                        return IsNumber(l_Value) ? l_Value : GetDisplayText(c, l_Value);
                    }));
                }
                l_Writer.WriteEndElement();
                l_Writer.WriteEndElement();
                l_Writer.WriteEndElement();
            }
        }

        private static bool IsNumber(object a_Value)
        {
            return a_Value is int || a_Value is long || a_Value is short || a_Value is double || a_Value is float || a_Value is decimal;
        }

        private static void WriteXlsRow(XmlWriter a_Writer, string a_Ns, List<object> a_Values)
        {
            a_Writer.WriteStartElement("Row", a_Ns);
            foreach (object l_Value in a_Values)
            {
                a_Writer.WriteStartElement("Cell", a_Ns);
                a_Writer.WriteStartElement("Data", a_Ns);
                a_Writer.WriteAttributeString("ss", "Type", a_Ns, IsNumber(l_Value) ? "Number" : "String");
                a_Writer.WriteString(IsNumber(l_Value) ? Convert.ToString(l_Value, CultureInfo.InvariantCulture) : (string)l_Value ?? "");
                a_Writer.WriteEndElement();
                a_Writer.WriteEndElement();
            }
            a_Writer.WriteEndElement();
        }

        #endregion
    }
}

namespace DevExpress.XtraGrid.Views.Card
{
    /// <summary>A view of cards; shown here like a grid view of its columns.</summary>
    public class CardView : DevExpress.XtraGrid.Views.Base.ColumnView
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid.Drawing
{
    public class IndicatorObjectInfoArgs
    {
        internal IndicatorObjectInfoArgs(bool a_IsRowIndicator) { IsRowIndicator = a_IsRowIndicator; }

        public bool IsRowIndicator { get; }
        public string DisplayText { get; set; }
        public int ImageIndex { get; set; } = -1;
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        internal GridHitInfo(Point a_HitPoint)
        {
            HitPoint = a_HitPoint;
            RowHandle = DevExpress.XtraGrid.Views.Base.ColumnView.InvalidRowHandle;
        }

        public Point HitPoint { get; }
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
        public bool InRow { get; internal set; }
        public bool InRowCell { get; internal set; }
    }
}
