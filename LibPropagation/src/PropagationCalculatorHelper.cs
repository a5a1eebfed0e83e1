/*
 * Goes from properties type to attribute to calculator type name to instance; whichever stage
 * comes up empty ends the chain with null.
 */
using System;

using LibCore;
using LibCore.Helpers;

namespace LibPropagation
{
    public static class PropagationCalculatorHelper
    {
        /// <summary>
        /// Finds the calculator class through the PropagationModelAttribute on the model-properties
        /// type, then builds it by reflection. Returns null on any failure and logs the reason. The
        /// calculator type must have a public parameterless constructor.
        /// </summary>
        public static IPropagationCalculator CreatePropagationCalculator(IPropagationModelProperties a_PropagationModelProperties)
        {
            IPropagationModelProperties modelProps = a_PropagationModelProperties;

            if (modelProps == null)
            {
                Log.Error("Missing Propagation Model Properties. Cannot create propagation calculator.");
                return null;
            }

            Type provPropType = modelProps.GetType();
            // Because inherit is true, an attribute on a base properties class also counts; when
            // several are present, only the first is used.
            object[] propAtts = provPropType.GetCustomAttributes(typeof(PropagationModelAttribute), true);

            if (propAtts == null || propAtts.Length == 0)
            {
                Log.Error("The Propagation Property class " + provPropType.FullName + " does not have PropagationModelAttribute attached.");
                return null;
            }

            PropagationModelAttribute propAttrib = propAtts[0] as PropagationModelAttribute;
            if (propAttrib == null)
            {
                Log.Error("The Propagation Property class " + provPropType.FullName + " does not have PropagationModelAttribute attached.");
                return null;
            }

            // The calculator is found by a name string, so renaming or moving its class breaks
            // this lookup without a compile error.
            Type propCalcType = TypeHelper.FindType(propAttrib.PropagationModelCalculatorFullTypeName);
            if (propCalcType == null)
            {
                Log.Error("Cannot find Propagation Calculator class " + propAttrib.PropagationModelCalculatorFullTypeName);
                return null;
            }

            // The as cast yields null, with no log entry, when the found type does not implement
            // IPropagationCalculator.
            IPropagationCalculator propCalc = Activator.CreateInstance(propCalcType) as IPropagationCalculator;

            return propCalc;
        }
    }
}
