/*
 * Shows each entry of a LibCore collection as an editor row in a DevExpress vertical grid and
 * writes user edits back to that entry. IntroduceCollection builds the rows between BeginInit and
 * EndInit, stores each entry's holder in its row's Tag, and subscribes to CellValueChanged.
 * OnGridCellValueChanged then uses that Tag to find the holder to update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid;
using DevExpress.Utils;

namespace LibControls.Grids
{
    public class VerticalGridDataProvider : Component
    {
        private object m_DataSource;
        private LibCore.Data.Collection m_Collection;
        private VGridControl m_GridControl;

        private IContainer components;

        [Browsable(true)]
        public object DataSource
        {
            get { return m_DataSource; }
            set { m_DataSource = value; }
        }

        public VerticalGridDataProvider()
        {
            InitializeComponent();
        }

        public VerticalGridDataProvider(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        public VerticalGridDataProvider(LibCore.Data.Collection a_Collection,
            VGridControl a_GridControl)
        {
            // This constructor skips InitializeComponent, so components stays null and Dispose
            // only calls the base.
            IntroduceCollection(a_Collection, a_GridControl);
        }

        public void IntroduceCollection(LibCore.Data.Collection a_Collection,
            VGridControl a_GridControl)
        {
            a_GridControl.BeginInit();

            // Each call appends one row per pair and adds another CellValueChanged subscription to
            // the grid.
            foreach (KeyValuePair<string, LibCore.Data.CollectionDataHolder> pair in a_Collection)
            {
                LibCore.Data.CollectionDataHolder d = pair.Value;

                EditorRow eRow = new EditorRow();
                a_GridControl.Rows.Add(eRow);

                string s = d.Name;

                // Falls back to the dictionary key when the holder has no name, so an empty Name
                // under key "Speed" gives the caption "Speed".
                if (string.IsNullOrEmpty(s))
                {
                    s = pair.Key;
                }

                eRow.Properties.Caption = s;
                // A custom format type lets each entry's "FormatString" property control how its
                // value is shown.
                eRow.Properties.Format.FormatType = FormatType.Custom;
                eRow.Properties.Format.FormatString = d.GetProperty_String("FormatString");
                eRow.Properties.Value = d.Object;

                // The Tag links the row back to its holder so the change handler can write the
                // edit to it.
                eRow.Tag = d;
            }

            // redirect callbacks
            a_GridControl.CellValueChanged += new CellValueChangedEventHandler(OnGridCellValueChanged);

            a_GridControl.EndInit();

            m_Collection = a_Collection;
            m_GridControl = a_GridControl;
        }

        private void OnGridCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            LibCore.Data.CollectionDataHolder d = e.Row.Tag as LibCore.Data.CollectionDataHolder;

            // Rows that carry no holder in their Tag are logged and ignored.
            if (d == null)
            {
                LibCore.Log.Exception("Invalid CollectionDataHolder object");
                return;
            }

            // The edited value replaces the holder's object directly, with no conversion here.
            d.Object = e.Value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
