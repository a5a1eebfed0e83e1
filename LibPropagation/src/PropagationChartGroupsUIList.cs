/*
 * Supplies the standard values for a string property as a closed list, so only the propagation
 * chart group names from PropagationChartsManager can be chosen.
 */
using System.Drawing.Design;
using System.ComponentModel;
using System.Collections.Generic;

namespace LibPropagation
{
	public class PropagationChartGroupsUIList : StringConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			List<string> strs = PropagationChartsManager.Instance.GetPropagationChartGroups();
			// A null group list gives an empty list of choices instead of a failure.
			if (strs == null)
			{
				strs = new List<string>();
			}
			return new TypeConverter.StandardValuesCollection(strs);
		}
	}
}
