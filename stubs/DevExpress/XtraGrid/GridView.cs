// Stands in for DevExpress.XtraGrid.Views.Grid: the grid view, its option sets, appearances and events.
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.Drawing;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus }
    public enum GroupDrawMode { Default, Standard, Office2003 }
    public enum NewItemRowPosition { None, Bottom }

    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        public RowIndicatorCustomDrawEventArgs(int a_RowHandle, IndicatorObjectInfoArgs a_Info)
        {
            RowHandle = a_RowHandle;
            Info = a_Info;
        }

        public int RowHandle { get; }
        public IndicatorObjectInfoArgs Info { get; }
    }

    public class InitNewRowEventArgs : EventArgs
    {
        public InitNewRowEventArgs(int a_RowHandle) { RowHandle = a_RowHandle; }
        public int RowHandle { get; }
    }

    public class GridViewAppearances : BaseViewAppearanceCollection
    {
        public AppearanceObject Row { get { return Get("Row"); } }
        public AppearanceObject EvenRow { get { return Get("EvenRow"); } }
        public AppearanceObject OddRow { get { return Get("OddRow"); } }
        public AppearanceObject FocusedRow { get { return Get("FocusedRow"); } }
        public AppearanceObject SelectedRow { get { return Get("SelectedRow"); } }
        public AppearanceObject HideSelectionRow { get { return Get("HideSelectionRow"); } }
        public AppearanceObject HeaderPanel { get { return Get("HeaderPanel"); } }
    }

    public class GridOptionsView
    {
        /// <summary>
        /// Nothing in this view draws a group panel or groups rows, so this setting changes nothing
        /// here, unlike the library, where true shows the group panel above the column headers.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowPreviewLines { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public GroupDrawMode GroupDrawMode { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowRowSizing { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
    }

    public class GridOptionsBehavior
    {
        public bool AutoPopulateColumns { get; set; } = true;
        public bool Editable { get; set; } = true;
        public bool AutoUpdateTotalSummary { get; set; } = true;
        public EditorShowMode EditorShowMode { get; set; }
    }

    public class GridOptionsNavigation
    {
        public bool EnterMoveNextColumn { get; set; }
        public bool AutoFocusNewRow { get; set; }
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
    }

    /// <summary>The row-and-column view of a grid control.</summary>
    public class GridView : ColumnView
    {
        private int m_IndicatorWidth = -1;
        private int m_RowHeight = -1;

        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event InitNewRowEventHandler InitNewRow;

        public new GridViewAppearances Appearance { get { return (GridViewAppearances)base.Appearance; } }
        /// <summary>
        /// The option objects only hold values and notify nothing: a change reaches the
        /// DataGridView at the next ApplyOptions (a set of IndicatorWidth, a column rebuild or
        /// RefreshData), unlike the library, where changing an option updates the view at once.
        /// </summary>
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public ScrollVisibility HorzScrollVisibility { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
        public string NewItemRowText { get; set; } = "";

        /// <summary>The view this one was copied from; none for a view of its own.</summary>
        public BaseView SourceView { get { return null; } }

        /// <summary>Width of the row indicator; -1 for the default.</summary>
        public int IndicatorWidth
        {
            get { return m_IndicatorWidth; }
            set
            {
                m_IndicatorWidth = value;
                if (Grid != null)
                    ApplyOptions(Grid);
            }
        }

        public int RowHeight
        {
            get { return m_RowHeight; }
            set
            {
                m_RowHeight = value;
                if (Grid != null && value > 0)
                {
                    Grid.RowTemplate.Height = value;
                    foreach (DataGridViewRow l_Row in Grid.Rows)
                        l_Row.Height = value;
                }
            }
        }

        /// <summary>Takes the column places and widths of another view of the same columns.</summary>
        public void SynchronizeVisual(BaseView a_View)
        {
            GridView l_Source = a_View as GridView;
            if (l_Source == null || l_Source == this)
                return;
            BeginUpdate();
            foreach (GridColumn l_Column in l_Source.Columns)
            {
                GridColumn l_Own = Columns.ColumnByName(l_Column.Name);
                if (l_Own != null)
                {
                    l_Own.VisibleIndex = l_Column.VisibleIndex;
                    l_Own.Width = l_Column.Width;
                }
            }
            EndUpdate();
        }

        internal override BaseViewAppearanceCollection CreateAppearance() { return new GridViewAppearances(); }

        internal override bool ColumnAutoWidth { get { return OptionsView.ColumnAutoWidth; } }
        internal override bool AllowColumnResizing { get { return OptionsCustomization.AllowColumnResizing; } }
        internal override bool Editable { get { return OptionsBehavior.Editable; } }
        internal override bool AutoPopulateColumns { get { return OptionsBehavior.AutoPopulateColumns; } }
        internal override bool MultiSelect { get { return OptionsSelection.MultiSelect; } }
        internal override bool ShowNewItemRow { get { return OptionsView.NewItemRowPosition != NewItemRowPosition.None && OptionsBehavior.Editable; } }
        internal override string NewItemText { get { return NewItemRowText; } }

        internal override void ApplyOptions(DataGridView a_Grid)
        {
            a_Grid.RowHeadersVisible = OptionsView.ShowIndicator;
            a_Grid.RowHeadersWidth = Math.Max(4, m_IndicatorWidth > 0 ? m_IndicatorWidth : 24);
            a_Grid.MultiSelect = OptionsSelection.MultiSelect;
            a_Grid.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            a_Grid.AllowUserToResizeRows = OptionsCustomization.AllowRowSizing;
            a_Grid.ReadOnly = !OptionsBehavior.Editable;
            bool l_Horizontal = HorzScrollVisibility != ScrollVisibility.Never;
            bool l_Vertical = VertScrollVisibility != ScrollVisibility.Never;
            a_Grid.ScrollBars = l_Horizontal && l_Vertical ? ScrollBars.Both : l_Horizontal ? ScrollBars.Horizontal :
                l_Vertical ? ScrollBars.Vertical : ScrollBars.None;
            if (m_RowHeight > 0)
                a_Grid.RowTemplate.Height = m_RowHeight;
            ApplyAppearance(Appearance.Row, a_Grid.DefaultCellStyle);
            if (OptionsView.EnableAppearanceOddRow)
                ApplyAppearance(Appearance.OddRow, a_Grid.RowsDefaultCellStyle);
            if (OptionsView.EnableAppearanceEvenRow)
                ApplyAppearance(Appearance.EvenRow, a_Grid.AlternatingRowsDefaultCellStyle);
            ApplySelection(Appearance.SelectedRow, a_Grid.DefaultCellStyle);
            ApplySelection(Appearance.FocusedRow, a_Grid.DefaultCellStyle);
            ApplyAppearance(Appearance.HeaderPanel, a_Grid.ColumnHeadersDefaultCellStyle);
        }

        private static void ApplySelection(AppearanceObject a_Appearance, DataGridViewCellStyle a_Style)
        {
            if (a_Appearance.Options.UseBackColor && !a_Appearance.BackColor.IsEmpty)
                a_Style.SelectionBackColor = a_Appearance.BackColor;
            if (a_Appearance.Options.UseForeColor && !a_Appearance.ForeColor.IsEmpty)
                a_Style.SelectionForeColor = a_Appearance.ForeColor;
        }

        internal override bool RaiseCustomDrawRowIndicator(int a_RowHandle, IndicatorObjectInfoArgs a_Info)
        {
            if (CustomDrawRowIndicator == null)
                return false;
            CustomDrawRowIndicator(this, new RowIndicatorCustomDrawEventArgs(a_RowHandle, a_Info));
            return true;
        }

        internal override void RaiseInitNewRow(int a_RowHandle)
        {
            InitNewRow?.Invoke(this, new InitNewRowEventArgs(a_RowHandle));
        }
    }
}
