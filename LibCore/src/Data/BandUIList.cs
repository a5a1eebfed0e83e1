/*
 * Supplies a fixed drop-down of band names for string-based property editing and turns a chosen
 * string back into a Band.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace LibCore.Data
{
    public class BandUIList : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive means the editor offers only the listed names and no free-text entry.
            return true;
        }
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(Band.BandNames);
        }
        public override Object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value)
        {
            if (value is string)
            {
                // Any string, listed or not, goes to the Band constructor; other input types fall
                // through to the base StringConverter.
                return new Band((string)value);
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
