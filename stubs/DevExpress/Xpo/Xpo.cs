// Stands in for DevExpress.Xpo and DevExpress.Data.Filtering (plain, compile-only): criteria objects that hold
// their operands and print themselves, and a session shell over a data store. Nothing in the program calls it.
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using DevExpress.Xpo.DB;

namespace DevExpress.Data.Filtering
{
    public enum GroupOperatorType { And, Or }

    public abstract class CriteriaOperator
    {
        /// <summary>A criterion given as text with '?' placeholders for the parameters.</summary>
        public static CriteriaOperator Parse(string a_Criteria, params object[] a_Parameters)
        {
            return new ParsedOperator(a_Criteria, a_Parameters);
        }

        protected static string Quote(object a_Value)
        {
            return a_Value is string l_Text ? "'" + l_Text.Replace("'", "''") + "'" : Convert.ToString(a_Value, System.Globalization.CultureInfo.InvariantCulture);
        }

        private sealed class ParsedOperator : CriteriaOperator
        {
            private readonly string m_Criteria;
            private readonly object[] m_Parameters;

            public ParsedOperator(string a_Criteria, object[] a_Parameters)
            {
                m_Criteria = a_Criteria;
                m_Parameters = a_Parameters ?? new object[0];
            }

            public override string ToString()
            {
                string[] l_Parts = m_Criteria.Split('?');
                string l_Text = l_Parts[0];
                for (int l_Index = 1; l_Index < l_Parts.Length; l_Index++)
                    l_Text += (l_Index - 1 < m_Parameters.Length ? Quote(m_Parameters[l_Index - 1]) : "?") + l_Parts[l_Index];
                return l_Text;
            }
        }
    }

    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator(params CriteriaOperator[] a_Operands) : this(GroupOperatorType.And, a_Operands) { }

        public GroupOperator(GroupOperatorType a_Type, params CriteriaOperator[] a_Operands)
        {
            OperatorType = a_Type;
            Operands = a_Operands ?? new CriteriaOperator[0];
        }

        public GroupOperatorType OperatorType { get; }
        public CriteriaOperator[] Operands { get; }

        public override string ToString()
        {
            return "(" + string.Join(OperatorType == GroupOperatorType.And ? " And " : " Or ", Operands.Where(o => o != null).Select(o => o.ToString())) + ")";
        }
    }

    public class BetweenOperator : CriteriaOperator
    {
        public BetweenOperator(string a_Property, object a_Begin, object a_End)
        {
            Property = a_Property;
            Begin = a_Begin;
            End = a_End;
        }

        public string Property { get; }
        public object Begin { get; }
        public object End { get; }

        public override string ToString() { return "[" + Property + "] Between(" + Quote(Begin) + ", " + Quote(End) + ")"; }
    }

    public class InOperator : CriteriaOperator
    {
        public InOperator(string a_Property, IEnumerable a_Values)
        {
            Property = a_Property;
            Values = a_Values.Cast<object>().ToArray();
        }

        public string Property { get; }
        public object[] Values { get; }

        public override string ToString() { return "[" + Property + "] In (" + string.Join(", ", Values.Select(Quote)) + ")"; }
    }

    public class NotOperator : CriteriaOperator
    {
        public NotOperator(CriteriaOperator a_Operand)
        {
            Operand = a_Operand;
        }

        public CriteriaOperator Operand { get; }

        public override string ToString() { return "Not " + Operand; }
    }
}

namespace DevExpress.Xpo.DB
{
    /// <summary>A store the data layer reads from (reached over remoting by the program).</summary>
    public interface IDataStore { }

    public class DataCacheRoot
    {
        public DataCacheRoot(IDataStore a_Store)
        {
            Store = a_Store;
        }

        public IDataStore Store { get; }
    }

    public class DataCacheNode
    {
        public DataCacheNode(DataCacheRoot a_Root)
        {
            Root = a_Root;
        }

        public DataCacheRoot Root { get; }
    }
}

namespace DevExpress.Xpo
{
    public class SimpleDataLayer
    {
        public SimpleDataLayer(DataCacheNode a_Node)
        {
            Node = a_Node;
        }

        public DataCacheNode Node { get; }
    }

    /// <summary>
    /// Here a Session only holds its data layer, whereas the DevExpress Session also loads and
    /// saves objects through it.
    /// </summary>
    public class Session : Component
    {
        public Session(SimpleDataLayer a_DataLayer)
        {
            DataLayer = a_DataLayer;
        }

        public SimpleDataLayer DataLayer { get; }
    }
}
