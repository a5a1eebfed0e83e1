using System;
using System.Collections.Generic;

namespace LibRadioEngineering.Interfaces
{
    /// <summary>
    /// class implementing query node holding all query criteria
    /// </summary>

    public class QueryNode
    {
        /// <summary>
        /// name of query node
        /// </summary>
        private String m_nodeName;
        /// <summary>
        /// NodeName property implementation
        /// </summary>
        public String NodeName
        {
            get { return m_nodeName; }
            set { m_nodeName = value; }
        }   // NodeName property implementation

        /// <summary>
        /// Path starts empty with the name-only constructor and is expected to be set before the
        /// engine executes.
        /// </summary>
        private String m_path;

        public String Path
        { get { return m_path; } 
            set { m_path = value; } 
        }

        /// <summary>
        /// list of criteria supplied for the current query node
        /// </summary>
        public List<String> Criteria
        {
            get { return m_Criteria; }
        }   // Criteria property implementation

        /// <summary>
        /// Backing data member for the list of criteria for the current query node
        /// </summary>
        private List<String> m_Criteria = new List<String>();

        //***********************************************************************************************
        // constructors
        //***********************************************************************************************

        /// <summary>
        /// QueryNode overload accepting node name
        /// </summary>
        /// <param name="nodeName">a <see cref="String"/> specifying a query node name</param>
        public QueryNode(String nodeName)
        {
            // Criteria start empty; a node with no criteria adds no filter.
            m_nodeName = nodeName;
            m_path = String.Empty;
        }   // QueryNode overload accepting node name

        /// <summary>
        /// QueryNode constructor
        /// </summary>
        /// <param name="a_NodeName">a <see cref="String"/> specifying a query node name</param>
        /// <param name="a_Path">a <see cref="String"/> specifying the query path</param>
        /// <param name="a_QueryCriterion">a <see cref="String"/> specifying the first query criterion</param>
        public QueryNode(String a_NodeName, String a_Path, String a_QueryCriterion)
        {
            m_nodeName = a_NodeName;
            m_path = a_Path;
            // The criterion is stored as given, so a null criterion is also added to the list.
            m_Criteria.Add(a_QueryCriterion);
        }   // QueryNode overload accepting node name, path and query criterion
    }
}
