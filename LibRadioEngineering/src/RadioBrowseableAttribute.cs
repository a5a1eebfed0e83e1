/*
 * An attribute carrying display metadata for properties, fields or structs: whether the item is
 * shown, a path, column name, format, editor name, default and minimum widths, and a display-only
 * flag. Each constructor sets a different subset of these. Anything it does not set keeps its
 * initializer: empty strings, widths 96 and 48, and false. The editor name stays null unless
 * assigned through its property.
 */
using System;

namespace LibRadioEngineering
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Struct)]
    public class RadioBrowseableAttribute : Attribute
    {
        #region members

        private bool m_browsable;
        private string m_path = string.Empty;
        private string m_columnName = string.Empty;
        private string m_displayFormat = string.Empty;
        /// <summary>
        /// These widths are kept by every constructor except the one that takes explicit widths.
        /// </summary>
        private int m_DefaultWidth = 96;
		private int m_MinWidth = 48;
        /// <summary>
        /// No initializer or constructor sets this, so it reads null until a named argument or the
        /// setter assigns it.
        /// </summary>
        private string m_editorName;
		private bool m_displayOnly;

        #endregion    // members

        #region properties

        public bool Browsable
        {
            get { return m_browsable; }
            set { m_browsable = value; }
        }

        public string Path
        {
            get { return m_path; }
            set { m_path = value; }
        }

        public string ColumnName
        {
            get { return m_columnName; }
            set { m_columnName = value; }
        }

        public string DisplayFormat
        {
            get { return m_displayFormat; }
            set { m_displayFormat = value; }
        }

        public string EditorName
        {
            get { return m_editorName; }
            set { m_editorName = value; }
        }

        public int DefaultWidth
        {
            get { return m_DefaultWidth; }
            set { m_DefaultWidth = value; }
        }

		public bool DisplayOnly
		{
			get { return m_displayOnly; }
			set { m_displayOnly = value; }
		}

		public int MinWidth
		{
			get { return m_MinWidth; }
			set { m_MinWidth = value; }
		}

        #endregion    // properties

        #region conctructors

        public RadioBrowseableAttribute(bool browsable)
        {
            m_browsable = browsable;
            m_path = string.Empty;
        }

        public RadioBrowseableAttribute(bool browsable, string path)
        {
            m_browsable = browsable;
            m_path = path;
            m_columnName = string.Empty;
            m_displayFormat = string.Empty;
        }

        /// <summary>
        /// The only constructor that replaces the 96 and 48 width defaults.
        /// </summary>
        public RadioBrowseableAttribute(bool browsable, string path, int a_DefaultWidth, int a_MinWidth)
        {
            m_browsable = browsable;
            m_path = path;
            m_columnName = string.Empty;
            m_displayFormat = string.Empty;
			m_DefaultWidth = a_DefaultWidth;
			m_MinWidth = a_MinWidth;
		}

        /// <summary>
        /// Passing null for columnName or displayFormat stores null in place of the empty-string
        /// initializers.
        /// </summary>
        public RadioBrowseableAttribute(bool browsable, string path, string columnName, string displayFormat)
        {
            m_browsable = browsable;
            m_path = path;
            m_columnName = columnName;
            m_displayFormat = displayFormat;
        }

        public RadioBrowseableAttribute(bool browsable, string path, string columnName)
        {
            m_browsable = browsable;
            m_path = path;
            m_columnName = columnName;
        }

		/// <summary>
		/// The only constructor that sets DisplayOnly. All others leave it false.
		/// </summary>
		public RadioBrowseableAttribute(bool browsable, string path, string columnName,bool displayOnly)
		{
			m_browsable = browsable;
			m_path = path;
			m_columnName = columnName;
			m_displayOnly = displayOnly;
		}
        #endregion    // constructors
    }
}
