/*
 * Offers the twelve band names as a closed list of choices when a value is edited as text through
 * a TypeConverter, such as in a property grid.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace LibCore.Data
{
	public class BandConverter : StringConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// Exclusive means only names from the list are accepted.
			return true;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// A fresh copy is built on each call.
			List<string> _Values = Band.GetAllBandNames();
			if (_Values == null) { _Values = new List<string>(); }

			return new TypeConverter.StandardValuesCollection(_Values);
		}
	}

}
