/*
 * A type converter that gives a string-edited property a fixed drop-down of four time-variability
 * percentages and turns entered text back into a double.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Globalization;

using LibCore;
using LibCore.Units;
using LibCore.Data;
using LibRasterEngine;
using LibRadioEngineering.Interfaces;
using LibRadioEngineering;
using LibPopulationEngine;
using LibRadioDatabases;

namespace LibPropagation
{
	//----------------------------------------------------------------------
	public class TimeVariabilityPullDownList : StringConverter
	{
		//----------------------------------------------------------------------
		public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			// True makes the property grid show the drop-down list.
			return true;
		}
		//----------------------------------------------------------------------
		public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}
		//----------------------------------------------------------------------
		public static double[] StandardTimeVariabilities
		{
			get
			{
				// Offered time-variability percentages; the list is exclusive, so the grid accepts
				// nothing else.
				double[] timeVariabilities = {
                                5.0,
                                10.0,
                                50.0,
                                90.0
                            };
				// A new array is built on every call, so a caller that changes it cannot alter the
				// list others see.
				return timeVariabilities;
			}
		}
		//----------------------------------------------------------------------
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(StandardTimeVariabilities);
		}
		//----------------------------------------------------------------------
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// convert string to double
			if (value is string)
			{
				try
				{
					return Convert.ToDouble(value);
				}
				catch
				{
				}
				// Text that does not parse as a number falls back to 50 percent instead of raising
				// an error.
				return 50;
			}

			// Values that are not strings are left to StringConverter's own conversion.
			return base.ConvertFrom(context, culture, value);
		}
	}	
}
