// Stands in for DevExpress.Data: column sort/unbound kinds and the selection-changed event of grid views.
using System;
using System.ComponentModel;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    /// <summary>Rows selected or unselected: Action and the row handle (ControllerRow, negative for all rows).</summary>
    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(CollectionChangeAction a_Action, int a_ControllerRow)
        {
            Action = a_Action;
            ControllerRow = a_ControllerRow;
        }

        public CollectionChangeAction Action { get; }
        public int ControllerRow { get; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
