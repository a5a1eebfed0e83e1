/*
 * Holds one query condition as three strings (a field name, a criteria string and a value), each
 * readable and writable after construction.
 */
namespace LibRadioControls
{
    class QueryElement
    {
        string m_fieldName = null;
        string m_criteria = null;
        string m_value = null;

        public string FieldName
        {
            get
            {
                return m_fieldName;
            }
            set
            {
                m_fieldName = value;
            }
        }

        public string Criteria
        {
            get
            {
                return m_criteria;
            }
            set
            {
                m_criteria = value;
            }
        }

        public string Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }

        /// <summary>
        /// Stores the arguments without checking them, so any of them may be null or empty.
        /// </summary>
        public QueryElement(string fieldName, string criteria, string value)
        {
            m_fieldName = fieldName;
            m_criteria = criteria;
            m_value = value;
        }

    }
}
