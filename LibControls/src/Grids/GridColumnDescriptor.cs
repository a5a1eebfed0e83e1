/*
 * Describes one grid column's settings in a serializable object and builds a configured DevExpress
 * GridColumn from them in CreateGridColumn. The constructor fills every setting except DataField
 * and DataFieldIndex, so DataField has to be assigned before a column is built. CreateGridColumn
 * maps position, alignment and sort settings onto the column's options. It clamps the width to the
 * minimum and chooses between the full name and the abbreviation for the caption. The new column
 * keeps a reference back to this descriptor in its Tag.
 */
using System;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LibCore.Helpers;

namespace LibControls.Grids
{
    [Serializable]
    public class GridColumnDescriptor
    {
        private bool m_Enabled;
        private bool m_DisplayByDefault;
        private GridColumnPosition m_GridColumnPosition;
        private string m_Class;
        private string m_Group;
        private string m_ColumnName;
        private string m_ColumnAbbreviation;
        private string m_ColumnDescription;
        private string m_DataField;
        private string m_DisplayFormat;
        private GridColumnAlignment m_GridColumnAlignment;
        private string m_EditorFullTypeName;
            
        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }
            
        public bool DisplayByDefault
        {
            get { return m_DisplayByDefault; }
            set { m_DisplayByDefault = value; }
        }

        /// <summary>
        /// Sorting stays on unless the constructor passes false, and CreateGridColumn turns this
        /// flag into DefaultBoolean.True or DefaultBoolean.False.
        /// </summary>
        private bool m_AllowSort = true;

        public bool AllowSort
        {
            get { return m_AllowSort; }
            set { m_AllowSort = value; }
        }

        public GridColumnPosition GridColumnPosition
        {
            get { return m_GridColumnPosition; }
            set { m_GridColumnPosition = value; }
        }
            
        public string Class
        {
            get { return m_Class; }
            set { m_Class = value; }
        }
            
        public string Group
        {
            get { return m_Group; }
            set { m_Group = value; }
        }            

        /// <summary>
        /// Starts at -1 and is overwritten by the constructor, and CreateGridColumn never reads it.
        /// </summary>
        private int m_GroupIndex = -1;

        public int GroupIndex
        {
            get { return m_GroupIndex; }
            set { m_GroupIndex = value; }
        }
            
        public string ColumnName
        {
            get { return m_ColumnName; }
            set { m_ColumnName = value; }
        }
            
        public string ColumnAbbreviation
        {
            get { return m_ColumnAbbreviation; }
            set { m_ColumnAbbreviation = value; }
        }

        public string ColumnDescription
        {
            get { return m_ColumnDescription; }
            set { m_ColumnDescription = value; }
        }

        /// <summary>
        /// The 32 and 64 defaults are replaced by the constructor arguments, and CreateGridColumn
        /// raises a DefaultWidth that is below MinWidth up to MinWidth.
        /// </summary>
        private int m_MinWidth = 32;

        public int MinWidth
        {
            get { return m_MinWidth; }
            set { m_MinWidth = value; }
        }

        private int m_DefaultWidth = 64;

        public int DefaultWidth
        {
            get { return m_DefaultWidth; }
            set { m_DefaultWidth = value; }
        }

        /// <summary>
        /// The constructor does not set this, so it stays null until assigned, and CreateGridColumn
        /// derives the column's FieldName and Name from it.
        /// </summary>
        public string DataField
        {
            get { return m_DataField; }
            set { m_DataField = value; }
        }

        /// <summary>
        /// The constructor does not set this, so it keeps -1 until it is assigned directly.
        /// </summary>
        private int m_DataFieldIndex = -1;

        public int DataFieldIndex
        {
            get { return m_DataFieldIndex; }
            set { m_DataFieldIndex = value; }
        }
            
        public string DisplayFormat
        {
            get { return m_DisplayFormat; }
            set { m_DisplayFormat = value; }
        }

        public GridColumnAlignment GridColumnAlignment
        {
            get { return m_GridColumnAlignment; }
            set { m_GridColumnAlignment = value; }
        }
            
        public string EditorFullTypeName
        {
            get { return m_EditorFullTypeName; }
            set { m_EditorFullTypeName = value; }
        }

        /// <summary>
        /// The getter reports false for FixedRight, and setting false makes the column Scrollable
        /// even if it was FixedRight.
        /// </summary>
        public bool IsLeftFixed
        {
            get
            {
                return (m_GridColumnPosition == GridColumnPosition.FixedLeft);
            }
            set
            {
                if (value)
                {
                    m_GridColumnPosition = GridColumnPosition.FixedLeft;
                }
                else
                {
                    m_GridColumnPosition = GridColumnPosition.Scrollable;
                }
            }
        }

        /// <summary>
        /// Copies each argument into its field, leaving DataField null and DataFieldIndex at -1.
        /// </summary>
        public GridColumnDescriptor(bool a_Enabled, bool a_DisplayByDefault, bool a_AllowSort, GridColumnPosition a_GridColumnPosition, string a_Class, string a_Group, int a_GroupIndex, string a_ColumnName, string a_ColumnAbbreviation, string a_ColumnDescription, int a_MinWidth, int a_DefaultWidth, string a_DisplayFormat, GridColumnAlignment a_GridColumnAlignment, string a_EditorFullTypeName)
        {
            m_Enabled = a_Enabled;
            m_DisplayByDefault = a_DisplayByDefault;
            m_AllowSort = a_AllowSort;
            m_GridColumnPosition = a_GridColumnPosition;
            m_Class = a_Class;
            m_Group = a_Group;
            m_GroupIndex = a_GroupIndex;
            m_ColumnName = a_ColumnName;
            m_ColumnAbbreviation = a_ColumnAbbreviation;
            m_ColumnDescription = a_ColumnDescription;
            m_MinWidth = a_MinWidth;
            m_DefaultWidth = a_DefaultWidth;
            m_DisplayFormat = a_DisplayFormat;
            m_GridColumnAlignment = a_GridColumnAlignment;
            m_EditorFullTypeName = a_EditorFullTypeName;
        }

        /// <summary>
        /// Builds a new visible column on each call, and it needs a non-null ColumnName because the
        /// caption check reads its Length.
        /// </summary>
        public GridColumn CreateGridColumn()
        {
            // The same derived name is used both as the bound field and, with a prefix, as the
            // column's Name.
            string fieldName = TypeHelper.GetFieldNameFromFullFieldName(this.DataField);
            GridColumn gridColumn = new GridColumn();
            gridColumn.FieldName = fieldName;
            gridColumn.Name = "GridColumn_" + fieldName;
            gridColumn.ToolTip = ColumnDescription;
            gridColumn.Visible = true;
            switch (this.GridColumnPosition)
            {
                case GridColumnPosition.FixedLeft:
                    gridColumn.Fixed = FixedStyle.Left;
                    break;
                case GridColumnPosition.FixedRight:
                    gridColumn.Fixed = FixedStyle.Right;
                    break;
                default:
                    gridColumn.Fixed = FixedStyle.None;
                    break;
            }
            gridColumn.MinWidth = this.MinWidth;
            gridColumn.Width = this.DefaultWidth;
                
            // A DefaultWidth below MinWidth is clamped, for example MinWidth 32 with DefaultWidth
            // 20 gives a width of 32.
            if (gridColumn.Width < gridColumn.MinWidth)
            {
                gridColumn.Width = gridColumn.MinWidth;
            }
            // A width equal to the minimum locks the column, so the clamped 32-pixel column can't
            // be resized, while a 64-pixel column with a 32 minimum can.
            if (gridColumn.Width == gridColumn.MinWidth)
            {
                gridColumn.OptionsColumn.FixedWidth = true;
                gridColumn.OptionsColumn.AllowSize = false;
            }
            else
            {
                gridColumn.OptionsColumn.FixedWidth = false;
                gridColumn.OptionsColumn.AllowSize = true;
            }
            // Reordering is switched off for every column built here, whatever the descriptor
            // says.
            gridColumn.OptionsColumn.AllowMove = false;

            gridColumn.OptionsColumn.AllowSort = (AllowSort ? DefaultBoolean.True : DefaultBoolean.False);
            // With None alignment, UseTextOptions is left untouched, so the view's own cell
            // appearance decides the alignment.
            if (this.GridColumnAlignment != GridColumnAlignment.None)
            {
                gridColumn.AppearanceCell.Options.UseTextOptions = true;
                switch (this.GridColumnAlignment)
                {
                    case GridColumnAlignment.Left:
                        gridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                        break;
                    case GridColumnAlignment.Center:
                        gridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                        break;
                    case GridColumnAlignment.Right:
                        gridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        break;
                    default:
                        gridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Default;
                        break;
                }
            }
                
            // The caption width is estimated at 10 pixels per character, so "Description" (11
            // characters, 110 pixels) on a 64-pixel column shows ColumnAbbreviation instead.
            var caption = ColumnName;
            var approxWidth = (10 * caption.Length);
            if (approxWidth > gridColumn.Width)
            {
                caption = ColumnAbbreviation;
            }
            gridColumn.Caption = caption;
                
            // A non-empty DisplayFormat is applied as a custom format string, and an empty one
            // leaves the column's default formatting.
            if (!String.IsNullOrEmpty(DisplayFormat))
            {
                gridColumn.DisplayFormat.FormatType = FormatType.Custom;
                gridColumn.DisplayFormat.FormatString = DisplayFormat;
            }
            if (!String.IsNullOrEmpty(EditorFullTypeName))
            {
                gridColumn.ColumnEditName = EditorFullTypeName;
            }
            // Storing the descriptor in Tag lets code that holds only the GridColumn get back to
            // these settings.
            gridColumn.Tag = this;
            return gridColumn;
        }
    }
}
