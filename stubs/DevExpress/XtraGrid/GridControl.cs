// Stands in for DevExpress.XtraGrid.GridControl (a DataGridView shown through its main view) and
// DevExpress.XtraGrid.Blending.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class GridControlNavigator
    {
        public string Name { get; set; } = "";
    }

    public class ViewRepositoryCollection : CollectionBase
    {
        public void AddRange(BaseView[] a_Views)
        {
            foreach (BaseView l_View in a_Views)
                List.Add(l_View);
        }
    }

    /// <summary>Shows the rows of its DataSource in a DataGridView configured by its main view.</summary>
    public class GridControl : Control, ISupportInitialize
    {
        internal readonly DataGridView m_Grid;
        private BaseView m_MainView;
        private BaseView m_InitView;
        private object m_DataSource;
        private string m_DataMember = "";

        public GridControl()
        {
            m_Grid = new DataGridView();
            m_Grid.Dock = DockStyle.Fill;
            m_Grid.VirtualMode = true;
            m_Grid.AutoGenerateColumns = false;
            m_Grid.AllowUserToAddRows = false;
            m_Grid.AllowUserToDeleteRows = false;
            m_Grid.AllowUserToResizeRows = false;
            m_Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            m_Grid.BackgroundColor = SystemColors.Window;
            m_Grid.BorderStyle = BorderStyle.None;
            // Rows come from the view: a binding context of its own keeps the DataGridView from re-binding (dropping
            // its current cell, then taking row 0) when a parent's changes; the real grid keeps its focused row.
            m_Grid.BindingContext = new BindingContext();
            m_Grid.MouseDown += (s, e) => OnMouseDown(e);
            m_Grid.MouseUp += (s, e) => OnMouseUp(e);
            m_Grid.MouseMove += (s, e) => OnMouseMove(e);
            m_Grid.MouseClick += (s, e) => OnMouseClick(e);
            m_Grid.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            m_Grid.DoubleClick += (s, e) => OnDoubleClick(e);
            m_Grid.KeyDown += (s, e) => { ProcessGridKey?.Invoke(this, e); if (!e.Handled) OnKeyDown(e); };
            m_Grid.KeyUp += (s, e) => OnKeyUp(e);
            m_Grid.DragEnter += (s, e) => OnDragEnter(e);
            m_Grid.DragOver += (s, e) => OnDragOver(e);
            m_Grid.DragDrop += (s, e) => OnDragDrop(e);
            m_Grid.DragLeave += (s, e) => OnDragLeave(e);
            Controls.Add(m_Grid);
        }

        /// <summary>Raised for keys pressed in the grid, before it handles them.</summary>
        public event KeyEventHandler ProcessGridKey;

        public GridControlNavigator EmbeddedNavigator { get; } = new GridControlNavigator();
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public BaseView MainView
        {
            get { return m_MainView; }
            set
            {
                if (m_MainView == value)
                    return;
                m_MainView = value;
                if (value != null)
                {
                    value.GridControl = this;
                    value.Attach();
                }
            }
        }

        public BaseView DefaultView { get { return m_MainView; } }

        public object DataSource
        {
            get { return m_DataSource; }
            set { m_DataSource = value; m_MainView?.OnDataSourceChanged(); }
        }

        public string DataMember
        {
            get { return m_DataMember; }
            set { m_DataMember = value ?? ""; m_MainView?.OnDataSourceChanged(); }
        }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = value; m_Grid.AllowDrop = value; }
        }

        /// <summary>Reads the data source again and shows its rows.</summary>
        public void RefreshDataSource() { m_MainView?.OnDataSourceChanged(); }

        /// <summary>The main view reads the data source once the grid has a handle.</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            m_MainView?.OnDataSourceChanged();
        }

        public void BeginUpdate() { m_MainView?.BeginUpdate(); }
        public void EndUpdate() { m_MainView?.EndUpdate(); }

        public void BeginInit()
        {
            m_InitView = m_MainView;
            m_InitView?.BeginUpdate();
        }

        public void EndInit()
        {
            m_InitView?.EndUpdate();
            m_InitView = null;
        }

        public void ExportToHtml(string a_FileName) { (m_MainView as ColumnView)?.ExportToHtml(a_FileName); }
        public void ExportToXls(string a_FileName) { (m_MainView as ColumnView)?.ExportToXls(a_FileName); }
    }
}

namespace DevExpress.XtraGrid.Blending
{
    /// <summary>Alpha values for the named grid elements.</summary>
    public class GridAlphaStyles
    {
        private readonly Dictionary<string, int> m_Alphas = new Dictionary<string, int>();

        public void AddReplace(string a_Element, int a_Alpha) { m_Alphas[a_Element] = a_Alpha; }
    }

    /// <summary>Translucent drawing of a grid's elements (kept as settings; the grid draws opaque).</summary>
    public class XtraGridBlending : Component
    {
        public GridAlphaStyles AlphaStyles { get; } = new GridAlphaStyles();
        public GridControl GridControl { get; set; }
    }
}
