// Stands in for DevExpress.XtraVerticalGrid: a property list (caption | value) over a DataGridView; category rows
// show their child rows beneath them, and an edited value raises CellValueChanged.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    /// <summary>
    /// Shows a property list as a two-column WinForms DataGridView, with read-only captions on the
    /// left and values on the right. The view is rebuilt in full from the row tree whenever
    /// top-level rows are added, removed or cleared, and when initialization ends; rebuilds are
    /// skipped between BeginInit and EndInit. Category rows are bold and read-only, and their child
    /// rows are listed beneath them, indented three spaces per level, only while the category is
    /// expanded. Typed text is converted to the type of the row's current value. A changed value
    /// cell is stored back into the row and raised as CellValueChanged, except while the view is
    /// being filled.
    /// </summary>
    public enum LayoutViewStyle { BandsView, SingleRecordView, MultiRecordView }

    public class VGridOptionsBehavior
    {
        public bool ResizeRowHeaders { get; set; } = true;
        public bool ResizeRowValues { get; set; } = true;
        public bool UseEnterAsTab { get; set; }
    }

    public class VGridControl : Control, ISupportInitialize
    {
        private readonly DataGridView m_View = new DataGridView();
        private int m_InitCount;
        private bool m_Filling;

        public VGridControl()
        {
            Rows = new VGridRows(this);
            m_View.Dock = DockStyle.Fill;
            m_View.AllowUserToAddRows = false;
            m_View.AllowUserToDeleteRows = false;
            m_View.RowHeadersVisible = false;
            m_View.ColumnHeadersVisible = false;
            m_View.SelectionMode = DataGridViewSelectionMode.CellSelect;
            m_View.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            m_View.Columns.Add("Caption", "");
            m_View.Columns.Add("Value", "");
            m_View.Columns[0].ReadOnly = true;
            m_View.Columns[0].DefaultCellStyle.BackColor = SystemColors.Control;
            m_View.CellValueChanged += OnViewCellValueChanged;
            m_View.CellParsing += OnViewCellParsing;
            Controls.Add(m_View);
        }

        public event CellValueChangedEventHandler CellValueChanged;

        public VGridRows Rows { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public VGridOptionsBehavior OptionsBehavior { get; } = new VGridOptionsBehavior();
        public LayoutViewStyle LayoutStyle { get; set; }
        public int RecordsInterval { get; set; }
        public int RecordWidth { get; set; } = 100;

        public int RowHeaderWidth
        {
            get { return m_View.Columns[0].Width; }
            set { m_View.Columns[0].FillWeight = Math.Max(1, value); }
        }

        public void BeginInit() { m_InitCount++; }

        public void EndInit()
        {
            if (m_InitCount > 0)
                m_InitCount--;
            RefreshRows();
        }

        /// <summary>Shows the rows again: categories followed by their expanded child rows.</summary>
        internal void RefreshRows()
        {
            if (m_InitCount > 0)
                return;
            m_Filling = true;
            m_View.Rows.Clear();
            AddRows(Rows, 0);
            m_Filling = false;
        }

        private void AddRows(VGridRows a_Rows, int a_Level)
        {
            foreach (BaseRow l_Row in a_Rows)
            {
                string l_Indent = new string(' ', a_Level * 3);
                int l_Index = m_View.Rows.Add(l_Indent + l_Row.Properties.Caption, l_Row is CategoryRow ? null : l_Row.Properties.Value);
                DataGridViewRow l_ViewRow = m_View.Rows[l_Index];
                l_ViewRow.Tag = l_Row;
                if (l_Row is CategoryRow l_Category)
                {
                    l_ViewRow.ReadOnly = true;
                    l_ViewRow.DefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
                    l_ViewRow.DefaultCellStyle.BackColor = SystemColors.ControlLight;
                    if (!l_Category.Expanded)
                        continue;
                }
                else
                {
                    l_ViewRow.Cells[1].Style.Format = l_Row.Properties.Format.FormatType == FormatType.None ? "" : l_Row.Properties.Format.FormatString;
                }
                AddRows(l_Row.ChildRows, a_Level + 1);
            }
        }

        /// <summary>Typed text becomes a value of the row's current value type; text the converter can't read
        /// (it throws or gives null) leaves the old value and shows the error on the cell.</summary>
        private void OnViewCellParsing(object a_Sender, DataGridViewCellParsingEventArgs a_Args)
        {
            BaseRow l_Row = m_View.Rows[a_Args.RowIndex].Tag as BaseRow;
            object l_Old = l_Row?.Properties.Value;
            if (l_Old == null || l_Old is string || !(a_Args.Value is string l_Text))
                return;
            DataGridViewCell l_Cell = m_View.Rows[a_Args.RowIndex].Cells[a_Args.ColumnIndex];
            object l_Value = null;
            try
            {
                l_Value = TypeDescriptor.GetConverter(l_Old.GetType()).ConvertFromString(l_Text);
            }
            catch (Exception)
            {
            }
            l_Cell.ErrorText = l_Value == null ? "Invalid value: " + l_Text : "";
            a_Args.Value = l_Value ?? l_Old;
            a_Args.ParsingApplied = true;
        }

        private void OnViewCellValueChanged(object a_Sender, DataGridViewCellEventArgs a_Args)
        {
            if (m_Filling || a_Args.RowIndex < 0 || a_Args.ColumnIndex != 1)
                return;
            BaseRow l_Row = m_View.Rows[a_Args.RowIndex].Tag as BaseRow;
            if (l_Row == null)
                return;
            object l_Value = m_View.Rows[a_Args.RowIndex].Cells[1].Value;
            l_Row.Properties.Value = l_Value;
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(l_Row, l_Value));
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(BaseRow a_Row, object a_Value)
        {
            Row = a_Row;
            Value = a_Value;
        }

        public BaseRow Row { get; }
        public object Value { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        public string Caption { get; set; } = "";
        public object Value { get; set; }
        public FormatInfo Format { get; } = new FormatInfo();
    }

    public class BaseRow
    {
        public BaseRow()
        {
            ChildRows = new VGridRows(null);
        }

        public object Tag { get; set; }
        public RowProperties Properties { get; } = new RowProperties();
        public VGridRows ChildRows { get; }
    }

    public class EditorRow : BaseRow { }

    public class CategoryRow : BaseRow
    {
        public CategoryRow() { }

        public CategoryRow(string a_Caption)
        {
            Properties.Caption = a_Caption;
        }

        public bool Expanded { get; set; } = true;
    }

    public class VGridRows : CollectionBase
    {
        private readonly VGridControl m_Grid;

        internal VGridRows(VGridControl a_Grid)
        {
            m_Grid = a_Grid;
        }

        public BaseRow this[int a_Index] { get { return (BaseRow)List[a_Index]; } }

        public int Add(BaseRow a_Row) { return List.Add(a_Row); }

        protected override void OnInsertComplete(int a_Index, object a_Value) { m_Grid?.RefreshRows(); }
        protected override void OnRemoveComplete(int a_Index, object a_Value) { m_Grid?.RefreshRows(); }
        protected override void OnClearComplete() { m_Grid?.RefreshRows(); }
    }
}
