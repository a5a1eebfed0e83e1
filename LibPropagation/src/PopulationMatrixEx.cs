/*
 * Pairs a population matrix with a test made of a comparison operator and a float threshold. The
 * class only stores the three parts and does not apply the test itself. The name is kept on the
 * matrix object rather than here. The operator can be set either as the enum or as a display
 * symbol, and both paths write the same field.
 */
using System;

using LibCore;

using LibPointCollections;
using LibPointCollections.Geo;

namespace LibPropagation
{
    /// <summary>
    /// Extends Population Matrix Class in MacroPropagationStudy
    /// </summary>
    [Serializable]
    public class PopulationMatrixEx
    {
        /// <summary>
        /// PopulationMatrix
        /// </summary>
        GeoMatrixF m_Matrix;
        /// <summary>
        /// A value for the population (corresponding to the comparison operator)
        /// </summary>
        float m_Value;

        /// <summary>
        /// Gets/Sets the name of the Population Matrix
        /// </summary>
        public string Name {
            // The name lives on the matrix itself, so with no matrix attached this reads null.
            get {
                if (m_Matrix == null) {
                    return null;
                }
                else {
                    return m_Matrix.Name;
                }
            }
            set {
                // With no matrix attached the assigned name is discarded. Otherwise it renames the
                // matrix object, which is seen by every holder of that reference.
                if (m_Matrix != null) {
                    m_Matrix.Name = value;
                }
            }        
        }
        
        /// <summary>
        /// Gets or sets the Population Matrix
        /// </summary>
        public GeoMatrixF Matrix {
            get {
                return m_Matrix;
            }
            set {
                m_Matrix = value;
            }
        }

        /// <summary>
        /// Defaults to GreaterOrEqual, so a new instance reads back "≥" until changed.
        /// </summary>
        ComparisonOperatorEnum m_ComparisonOperator = ComparisonOperatorEnum.GreaterOrEqual;
        /// <summary>
        /// Gets/Sets the Comparison Operator as a string, such as "=" or "≥"
        /// </summary>
        public string ComparisonOperatorAsString {
            get {
                // None and any undefined enum value both map to an empty string.
                switch (m_ComparisonOperator) { 
                    case ComparisonOperatorEnum.None:
                        return string.Empty; 
                    case ComparisonOperatorEnum.Equal:
                        return "=";
                    case ComparisonOperatorEnum.Greater:
                        return ">";
                    case ComparisonOperatorEnum.GreaterOrEqual:
                        return "≥"; 
                    case ComparisonOperatorEnum.Less:
                        return "<"; 
                    case ComparisonOperatorEnum.LessOrEqual:
                        return "≤";
                    default:
                        return string.Empty;
                }
            }
            set {
                // Only the five exact symbols are recognized, using the Unicode characters ≥ and
                // ≤. Any other text, including ">=", "<=", an empty string or null, falls to
                // default and sets None. For example, assigning ">=" and reading back returns "".
                switch (value) { 
                    case "=":
                        m_ComparisonOperator = ComparisonOperatorEnum.Equal;
                        break;
                    case ">":
                        m_ComparisonOperator = ComparisonOperatorEnum.Greater;
                        break;
                    case "≥":
                        m_ComparisonOperator = ComparisonOperatorEnum.GreaterOrEqual;
                        break;
                    case "<":
                        m_ComparisonOperator = ComparisonOperatorEnum.Less;
                        break;
                    case "≤":
                        m_ComparisonOperator = ComparisonOperatorEnum.LessOrEqual;
                        break;
                    default:
                        m_ComparisonOperator = ComparisonOperatorEnum.None;
                        break;                
                }
            }
        }

        /// <summary>
        /// Gets/Sets the ComparisonOperatorEnum
        /// </summary>
        public ComparisonOperatorEnum ComparisonOperator {
            get {
               return m_ComparisonOperator;
            }
            set {
               m_ComparisonOperator = value;
            }
        }

        /// <summary>
        /// Gets/Sets the Value against which to test
        /// </summary>
        public float Value {
            // Defaults to 0, and no range or unit check is made here.
            get {
                return m_Value;
            }
            set {
                m_Value = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PopulationMatrixEx(GeoMatrixF a_Matrix) {
            // A null matrix is accepted; Name then reads null and ignores writes.
            m_Matrix = a_Matrix;
        }
    }
}
