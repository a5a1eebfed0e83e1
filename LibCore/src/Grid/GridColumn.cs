/*
 * Holds the settings of one grid column as a serializable property bag: its identity, column kind,
 * data source, type and formatting, header texts, editability, visibility and sizing. Every
 * property reads and writes its backing field directly with no checks, so any value is stored as
 * given, including null or negative widths. Three constructors fill the fields: the empty one
 * leaves the defaults, one copies a full set of data-column values, and one presets a boolean
 * checkbox selector column.
 */
using System;
using System.Collections;

using LibCore.Lists;

namespace LibCore.Grid
{
	/// <summary>
	/// A column visible in a generic grid.
	/// </summary>
	[Serializable]
	public class GridColumn
	{
		#region Fields

		private string m_ColumnID;
		private GridColumnTypeEnum m_GridColumnType;
		private SelectorLevelEnum m_SelectorLevel;
		private string m_ObjectPath;
		private string m_DataFieldName;
		private string m_DataParameters;
		private string m_DataTypeFullName;
		private string m_DefaultUnit;
		private string m_FormatString;
		private string m_HeaderName;
		private string m_Abbreviation;
		private string m_Description;
		private bool m_ReadOnly;
		private string m_ColumnClassTypeName;
		/// <summary>
		/// Visible is the one field given a non-default start value, so a column built with the
		/// parameterless constructor is shown unless it is turned off.
		/// </summary>
		private bool m_Visible = true;
		private int m_Width;
		private int m_WidthInPercent;
		private int m_MinWidth;
		/// <summary>
		/// Because this is a field of a serializable class, any keys and values placed in this
		/// table must themselves be serializable for the column to serialize.
		/// </summary>
		private Hashtable m_EnumHashTable;

		#endregion Fields

		#region Properties

		public string ColumnID
		{
			get { return m_ColumnID; }
			set { m_ColumnID = value; }
		}

		public GridColumnTypeEnum GridColumnType
		{
			get { return m_GridColumnType; }
			set { m_GridColumnType = value; }
		}

		public SelectorLevelEnum SelectorLevel
		{
			get { return m_SelectorLevel; }
			set { m_SelectorLevel = value; }
		}

		public string ObjectPath
		{
			get { return m_ObjectPath; }
			set { m_ObjectPath = value; }
		}

		public string DataFieldName
		{
			get { return m_DataFieldName; }
			set { m_DataFieldName = value; }
		}

		public string DataParameters
		{
			get { return m_DataParameters; }
			set { m_DataParameters = value; }
		}

		public string DataTypeFullName
		{
			get { return m_DataTypeFullName;}
			set { m_DataTypeFullName = value;}
		}

		public string DefaultUnit
		{
			get { return m_DefaultUnit; }
			set {m_DefaultUnit = value;}
		}

		public string FormatString
		{
			get { return m_FormatString; }
			set { m_FormatString = value; }
		}

		public string HeaderName
		{
			get { return m_HeaderName; }
			set { m_HeaderName = value; }
		}

		public string Abbreviation
		{
			get { return m_Abbreviation; }
			set { m_Abbreviation = value; }
		}
		
		public string Description
		{
			get { return m_Description; }
			set { m_Description = value; }
		}

		public bool ReadOnly
		{
			get { return m_ReadOnly; }
			set { m_ReadOnly = value; }
		}

		public bool Visible
		{
			get { return m_Visible; }
			set { m_Visible = value; }
		}

		public string ColumnClassTypeName
		{
			get { return m_ColumnClassTypeName; }
			set { m_ColumnClassTypeName = value; }
		}

		public int Width
		{
			get { return m_Width; }
			set { m_Width = value; }
		}

		public int WidthInPercent
		{
			get { return m_WidthInPercent; }
			set { m_WidthInPercent = value; }
		}

		public int MinWidth
		{
			get { return m_MinWidth; }
			set { m_MinWidth = value; }
		}

		public Hashtable EnumHashTable
		{
			get { return m_EnumHashTable; }
			set { m_EnumHashTable = value; }
		}
		#endregion Properties

		/// <summary>
		/// Default Construction.
		/// </summary>
		public GridColumn()
		{
		}

		/// <summary>
		/// Construction for a column of type GridDataColumn.
		/// </summary>
		public GridColumn(string a_ColumnID, GridColumnTypeEnum a_GridColumnType, string a_ObjectPath, string a_DataFieldName, string a_DataParameters,
			string a_DataTypeFullName, string a_DefaultUnit, string a_FormatString, string a_HeaderName, string a_Abbreviation,
			string a_Description, bool a_ReadOnly, string a_ColumnClassTypeName, int a_MinWidth, int a_Width, int a_WidthInPercent,
			Hashtable a_EnumHashTable, bool a_Visible)
		{
			// Copies every argument into its field except the selector level, which keeps its zero
			// value. The parameter list puts a_MinWidth before a_Width, so positional callers must
			// not swap them.
			m_ColumnID = a_ColumnID;

			m_GridColumnType = a_GridColumnType;
			m_ObjectPath = a_ObjectPath;
			m_DataFieldName = a_DataFieldName;
			m_DataParameters = a_DataParameters;
			m_DataTypeFullName = a_DataTypeFullName;
			m_DefaultUnit = a_DefaultUnit;

			m_FormatString = a_FormatString;
			m_HeaderName = a_HeaderName;
			m_Abbreviation = a_Abbreviation;
			m_Description = a_Description;
			m_ReadOnly = a_ReadOnly;
			m_ColumnClassTypeName = a_ColumnClassTypeName;
			m_Width = a_Width;
			m_WidthInPercent = a_WidthInPercent;
			m_MinWidth = a_MinWidth;
			m_EnumHashTable = a_EnumHashTable;
			m_Visible = a_Visible;
		}

		/// <summary>
		/// Construction for a column of type CheckBoxField.
		/// </summary>
		public GridColumn(string a_ColumnID, SelectorLevelEnum a_SelectorLevel, string a_HeaderName, string a_Abbreviation,
			string a_Description, bool a_ReadOnly, int a_MinWidth, int a_Width, bool a_Visible)
		{
			m_ColumnID = a_ColumnID;

			// The column kind is fixed to Selector here instead of being taken from the caller,
			// which matches the checkbox class set below.
			m_GridColumnType = GridColumnTypeEnum.Selector;
			m_SelectorLevel = a_SelectorLevel;
			// This assignment goes through the property setter, which writes m_DataFieldName, so
			// it has the same effect as assigning the field.
			DataFieldName = "";
			// FullName gives the namespace-qualified name, so the stored type name is
			// "System.Boolean".
			m_DataTypeFullName = typeof(bool).FullName;

			m_HeaderName = a_HeaderName;
			m_Abbreviation = a_Abbreviation;
			m_Description = a_Description;
			m_ReadOnly = a_ReadOnly;
			m_ColumnClassTypeName = typeof(System.Web.UI.WebControls.CheckBoxField).FullName;
			m_Width = a_Width;
			// The percentage width is forced to zero and the enum table to null, while ObjectPath,
			// DataParameters, DefaultUnit and FormatString stay null.
			m_WidthInPercent = 0;
			m_MinWidth = a_MinWidth;
			m_Visible = a_Visible;
			m_EnumHashTable = null;
		}
	}
}
