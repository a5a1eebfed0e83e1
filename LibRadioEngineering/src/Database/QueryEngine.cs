/*
 * Turns named query nodes, each holding a database path and text criteria, into one DevExpress XPO
 * criteria tree, and hands it to a subclass that fetches radios. Callers add nodes through Add,
 * then call Execute. Execute first asks the subclass to translate the nodes into native query
 * paths. It then parses each node's criteria strings into IN, NOT IN, equality, prefix LIKE,
 * BETWEEN and bounding-box operators. Every query starts from the criteria in DefaultList, and the
 * subclass runs the combined query with an optional record limit.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Text.RegularExpressions;

using DevExpress.Xpo;
using DevExpress.Data.Filtering;

using LibCore;
using LibCore.Geo;
using LibCore.Helpers;
using LibRadioEngineering.Interfaces;
using LibCore.Units;

namespace LibRadioEngineering.Database
{
    /// <summary>
    /// Query Engine Abstract Class
    /// </summary>
    public abstract class QueryEngine
    {
        /// <summary>
        /// protected data member used to keep a list of default query criteria
        /// </summary>
        protected List<CriteriaOperator> DefaultList;

        /// <summary>
        /// QueryNodes property implemention
        /// </summary>
        public List<QueryNode> Nodes
        {
            // Returns the live list, so changes made through it affect the next Execute.
            get { return m_Nodes; }
        }   
        /// <summary>
        /// protected data memeber used to hold all query nodes
        /// </summary>
        protected List<QueryNode> m_Nodes = new List<QueryNode>();

        /// <summary>
        /// Matches a whole string made only of digits, with no sign, decimal point or spaces.
        /// </summary>
        private static Regex _isNumber = new Regex(@"^\d+$");

        /// <summary>
        /// Gives every engine an empty default criteria list that subclasses can add to; Execute
        /// starts each query from a copy of it.
        /// </summary>
        public QueryEngine()
        {
            if (DefaultList == null)
            {
                DefaultList = new List<CriteriaOperator>();
            }
        }
        /// <summary>
        /// Add method implementation for List
        /// </summary>
        /// <param name="a_NodeName">a <see cref="String"/> representing the 
        /// name of the query node which will be added and it's clause
        /// used to get a subset of queried items from the database
        /// </param>

        public QueryNode Add(String a_NodeName)
        {
            // The new node starts with an empty path and no criteria. The caller fills Criteria on
            // the returned node, and the subclass sets Path during translation.
            QueryNode l_QueryNode = new QueryNode(a_NodeName);
            m_Nodes.Add(l_QueryNode);
            return l_QueryNode;
        }   

        public void Add(List<QueryNode> l_List)
        {
            // Appends the given node objects themselves, so later edits to them show in this
            // engine.
            m_Nodes.AddRange(l_List);
        }
        /// <summary>
        /// Execute methos overload implementation, calls Execute(Int MaxRecords)
        /// with limit set to -1 to get all records
        /// </summary>
        /// <returns>A <see cref="List{T}"/> of radios</returns>
        public List<IRadio> Execute(Session a_Session)
        {
            return Execute(-1, a_Session);
        }   // Execute mthod overload 

        /// <summary>
        /// Execute method implementation, builds the criteria from the query nodes
        /// and returns at most a_MaxRecords records
        /// </summary>
        public List<IRadio> Execute(Int32 a_MaxRecords, Session a_Session)
        {
			List<IRadio> l_RadioList = new List<IRadio>();

            // Copying keeps the criteria added during this call out of DefaultList, so repeated
            // Execute calls do not pile up criteria.
            List<CriteriaOperator> l_QueryList = new List<CriteriaOperator>(DefaultList);
            
            // Must run before the loop, because the loop reads each node's Path, which the
            // subclass fills in here.
            TranslateQueryNodesToNativeQueryPaths();

            foreach(QueryNode l_QueryNode in m_Nodes)
            {
                String l_Path = l_QueryNode.Path;
                // A path may carry a special name between two percent signs. For example,
                // "ParentLocation.%LatLon%" gives the name "LatLon" and the prefix
                // "ParentLocation.", which is used to build the real field names. If there is no
                // first '%', the second search starts at index 0 and also finds none.
                int l_PathSpecialCharacterPosition1 = l_Path.IndexOf('%');
                int l_PathSpecialCharacterPosition2 = l_Path.IndexOf('%', l_PathSpecialCharacterPosition1 + 1);
                if (l_PathSpecialCharacterPosition1 != -1 && l_PathSpecialCharacterPosition2 != -1)
                {
                    String l_SpecialString = l_Path.Substring(
                        l_PathSpecialCharacterPosition1,
                        l_PathSpecialCharacterPosition2 - l_PathSpecialCharacterPosition1).TrimStart('%');
                    // Only LatLon is handled; a node with any other special name adds no criteria.
                    switch (l_SpecialString)
                    {
                        case "LatLon":
                            foreach (String l_LatLonQueryString in l_QueryNode.Criteria)
                            {
                                // Each criterion string of the node yields its own bounding box;
                                // strings that LatLonFunction rejects return null and are skipped.
                                CriteriaOperator l_CriteriaOperator = LatLonFunction(l_Path.Substring(0, l_PathSpecialCharacterPosition1), l_LatLonQueryString);
                                if (l_CriteriaOperator != null)
                                {
                                    l_QueryList.Add(l_CriteriaOperator);
                                }
                            }
                            break;
                    }
                }
                else
                {
                    foreach (String l_Criterion in l_QueryNode.Criteria)
                    {
                        bool bIsNumeric = false;
                        // A node name containing Frequency makes '-' a range separator; for any
                        // other node, a value containing '-' is matched as written.
                        if (l_QueryNode.NodeName.Contains("Frequency"))
                        {
                            bIsNumeric = true;
                        }

                        // Comma-separated values split into plain values and, for numeric nodes
                        // only, ranges. For example, the Frequency criterion "88.1,!90-92,100-102"
                        // gives the plain value "88.1" and the ranges "!90-92" and "100-102".
                        String[] l_CriterionArray = (l_Criterion.Split(new Char[] { ',' }));
                        List<String> l_MatchArray = new List<String>(Array.FindAll(l_CriterionArray, s => (!s.Contains("-") || !bIsNumeric)));
                        List<String> l_GreaterorLessMatchArray = new List<String>(Array.FindAll(l_CriterionArray, s => (s.Contains("-") && bIsNumeric)));

                        if (l_MatchArray.Count > 0)
                        {
                            List<String> l_NotMatchArray = new List<String>();
                            List<String> l_AcceptableMatchArray = new List<String>();
                            foreach (String l_MatchString in l_MatchArray)
                            {
                                // A value containing '!' is an exclusion and its first character
                                // is dropped, so "!KABC" excludes "KABC".
                                if (l_MatchString.Contains("!"))
                                {
                                    l_NotMatchArray.Add(l_MatchString.Substring(1));
                                }
                                else
                                {
                                    l_AcceptableMatchArray.Add(l_MatchString);
                                }
                            }

                            CriteriaOperator l_CriteriaOperator = null;

                            if (l_NotMatchArray.Count > 0)
                            {
                                // All excluded values of one criterion go into a single NOT IN
                                // operator.
                                l_CriteriaOperator = new NotOperator(new InOperator(l_QueryNode.Path, l_NotMatchArray));
                                l_QueryList.Add(l_CriteriaOperator);
                            }
                            if (l_AcceptableMatchArray.Count > 0)
                            {
                                // A single value for CallSign or Licensee, or for City or County
                                // under ParentAntenna.ParentLocation, becomes a prefix search, so
                                // "WA" matches any value beginning with WA.
                                if (l_AcceptableMatchArray.Count == 1 && l_QueryNode.NodeName.Contains("CallSign"))
                                {
                                    String l_Statement = l_QueryNode.Path + " LIKE ?";
                                    l_CriteriaOperator = CriteriaOperator.Parse(l_Statement, l_AcceptableMatchArray[0] + "%");
                                    l_QueryList.Add(l_CriteriaOperator);
                                }
                                else if (l_AcceptableMatchArray.Count == 1 && l_QueryNode.NodeName.Contains("City") &&
                                    l_QueryNode.Path.Contains("ParentAntenna.ParentLocation"))
                                {
                                    String l_Statement = l_QueryNode.Path + " LIKE ?";
                                    l_CriteriaOperator = CriteriaOperator.Parse(l_Statement, l_AcceptableMatchArray[0] + "%");
                                    l_QueryList.Add(l_CriteriaOperator);
                                }
                                else if (l_AcceptableMatchArray.Count == 1 && l_QueryNode.NodeName.Contains("County") &&
                                    l_QueryNode.Path.Contains("ParentAntenna.ParentLocation"))
                                {
                                    String l_Statement = l_QueryNode.Path + " LIKE ?";
                                    l_CriteriaOperator = CriteriaOperator.Parse(l_Statement, l_AcceptableMatchArray[0] + "%");
                                    l_QueryList.Add(l_CriteriaOperator);
                                }
                                else if (l_AcceptableMatchArray.Count == 1 && l_QueryNode.NodeName.Contains("Licensee"))
                                {
                                    String l_Statement = l_QueryNode.Path + " LIKE ?";
                                    l_CriteriaOperator = CriteriaOperator.Parse(l_Statement, l_AcceptableMatchArray[0] + "%");
                                    l_QueryList.Add(l_CriteriaOperator);
                                }
                                else if (l_AcceptableMatchArray.Count == 1)
                                {
                                    // Any other single value must match exactly.
                                    String l_Statement = l_QueryNode.Path + " = ?";
                                    l_CriteriaOperator = CriteriaOperator.Parse(l_Statement, l_AcceptableMatchArray[0]);
                                    l_QueryList.Add(l_CriteriaOperator);
                                }
                                else
                                {
                                    // Two or more values become one IN operator that matches any
                                    // of them.
                                    l_CriteriaOperator = new InOperator(l_QueryNode.Path, l_AcceptableMatchArray);
                                    l_QueryList.Add(l_CriteriaOperator);
                                }
                            }
                        }
                        List<CriteriaOperator> l_InLineOrcriteriaOperatorList = new List<CriteriaOperator>();
                        List<CriteriaOperator> l_InLineAndcriteriaOperatorList = new List<CriteriaOperator>();
                        foreach (String l_string in l_GreaterorLessMatchArray)
                        {
                            // Only a value that splits into exactly two parts becomes a range;
                            // "1-2-3" adds nothing.
                            List<String> l_Array = new List<String>(l_string.Split(new Char[] { '-' }));

                            if (l_Array.Count == 2)
                            {
                                String l_LowerValueString = l_Array[0];
                                String l_UpperValueString = l_Array[1];

                                CriteriaOperator l_CriteriaOperator1 = null;

                                // A leading '!' turns the range into an exclusion, so "!90-92"
                                // becomes NOT BETWEEN 90 AND 92.
                                if (l_LowerValueString.StartsWith("!"))
                                {
                                    l_LowerValueString = l_LowerValueString.Substring(1);
                                    l_CriteriaOperator1 = new NotOperator(new BetweenOperator(l_QueryNode.Path, l_LowerValueString, l_UpperValueString));
                                    l_InLineOrcriteriaOperatorList.Add(l_CriteriaOperator1);
                                }
                                else
                                {
                                    // Bounds are passed on as the original strings, so "100-102"
                                    // becomes BETWEEN 100 AND 102.
                                    l_CriteriaOperator1 = new BetweenOperator(l_QueryNode.Path, l_LowerValueString, l_UpperValueString);
                                    l_InLineAndcriteriaOperatorList.Add(l_CriteriaOperator1);
                                }
                            }
                        }
                        // Included ranges are combined with OR, so a record may fall in any of
                        // them.
                        if (l_InLineAndcriteriaOperatorList.Count > 0)
                        {
                            l_QueryList.Add(new GroupOperator(GroupOperatorType.Or, l_InLineAndcriteriaOperatorList.ToArray()));
                        }
                        // Excluded ranges are combined with AND.
                        if (l_InLineOrcriteriaOperatorList.Count > 0)
                        {
                            l_QueryList.Add(new GroupOperator(GroupOperatorType.And, l_InLineOrcriteriaOperatorList.ToArray()));
                        }
                    }
                }
            }   //node in nodes

            // combine all where clauses
            GroupOperator l_CriteriaOperator2 = new GroupOperator(l_QueryList.ToArray());

            // A GroupOperator built from an array defaults to AND, so the defaults and every
            // node's criteria must all hold. The subclass applies the record limit, and
            // Execute(Session) passes -1 for it.
            l_RadioList.AddRange(ExecuteXpoQuery(l_CriteriaOperator2, a_MaxRecords, a_Session));

            return l_RadioList;
		}   // Execute method implementation
        /// <summary>
        /// Uses the shared static pattern: "123" returns true, while "-5", "1.5" and an empty
        /// string return false.
        /// </summary>
        public static bool IsInteger(String theValue)
        {
            Match m = _isNumber.Match(theValue);
            return m.Success;
        }

        /// <summary>
        /// Subclasses set each node's Path to the field path their persistent classes use; Execute
        /// relies on this before it reads any path.
        /// </summary>
        public abstract void TranslateQueryNodesToNativeQueryPaths();

        /// <summary>
        /// Subclasses run the combined criteria against the session and return the matching radios;
        /// maxRecords is -1 when all records are wanted.
        /// </summary>
        public abstract List<IRadio> ExecuteXpoQuery(CriteriaOperator groupOperator, int maxRecords, Session session);

        /// <summary>
        /// Parses "lat,lon" or "lat,lon,radius" into a square bounding box on path + m_LatitudeInt
        /// and path + m_LongitudeInt. A missing or blank latitude or longitude is logged and
        /// returns null. With exactly two parts, or more than three, no box is added and an empty
        /// group is returned.
        /// </summary>
        public virtual CriteriaOperator LatLonFunction(
            String path, 
            String a_LatLonQueryString)
        {
            List<CriteriaOperator> l_QueryOperators = new List<CriteriaOperator>();
            String l_LatLonString = a_LatLonQueryString;
            List<String> l_LatLonArray = new List<string>(l_LatLonString.Split(','));

            if (l_LatLonArray.Count < 2)
            {
                Log.Exception("Invalid Query parameters: " + a_LatLonQueryString);
                return null;
            }

            String l_Lat = l_LatLonArray[0].Trim();
            if (String.IsNullOrEmpty(l_Lat))
            {
                Log.Exception("Invalid Latitude value: " + a_LatLonQueryString);
                return null;
            }

            String l_Lon = l_LatLonArray[1].Trim();
            if (String.IsNullOrEmpty(l_Lon))
            {
                Log.Exception("Invalid Longitude value: " + a_LatLonQueryString);
                return null;
            }

            if (l_LatLonArray.Count == 3)
            {
                //if a radius is specified
                String l_RadiusString = StringHelper.GetKeyValue(l_LatLonArray[2], "Radius", "=", ";, \r\n");
                // The radius may be written as "Radius=5" or as a bare "5"; both are read as
                // kilometres.
                if (String.IsNullOrEmpty(l_RadiusString))
                {
                    l_RadiusString = l_LatLonArray[2];
                }
                Kilometer l_Radius = Kilometer.Parse(l_RadiusString);

                if (l_Radius.IsNaN())
                {
                    Log.Exception("Invalid Radius value " + l_RadiusString);
                    return null;
                }
                // The corners of a square with half-width r lie r√2 from its centre, at bearings
                // 315 and 135 degrees. For example, a 10 km radius puts the corners 14.14 km
                // northwest and southeast, giving a box that reaches about 10 km each way.
                Kilometer l_HalfSide = Math.Sqrt(2) * l_Radius.Value;
                LatLon l_LatLon = new LatLon(l_Lat, l_Lon);
                LatLon l_LatLonUpperLeft = GeoCalc.GetLatLonFromBearing(l_LatLon, l_HalfSide, 315, GeoCalcMethodEnum.Sphere);
                LatLon l_LatLonLowerRight = GeoCalc.GetLatLonFromBearing(l_LatLon, l_HalfSide, 135, GeoCalcMethodEnum.Sphere);

                // Min and Max put the lower bound first whatever the hemisphere or the signs of
                // the coordinates.
                l_QueryOperators.Add(
                    new BetweenOperator(
                        path + "m_LatitudeInt",
                        Math.Min(l_LatLonUpperLeft.LatInSec1000, l_LatLonLowerRight.LatInSec1000),
                        Math.Max(l_LatLonUpperLeft.LatInSec1000, l_LatLonLowerRight.LatInSec1000)));
                l_QueryOperators.Add(
                    new BetweenOperator(
                        path + "m_LongitudeInt",
                        Math.Min(l_LatLonUpperLeft.LonInSec1000, l_LatLonLowerRight.LonInSec1000),
                        Math.Max(l_LatLonUpperLeft.LonInSec1000, l_LatLonLowerRight.LonInSec1000)));
            }
            return new GroupOperator(l_QueryOperators.ToArray());
        }
        private void GenericExecute(List<IRadio> radios, string FieldName, string value, Session a_Session)
        {
        }
    }
}
