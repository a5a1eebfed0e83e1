/*
 * Lets the component model, for example a property grid, turn text into a LatLon and a LatLon back
 * into text, while the ExpandableObjectConverter base shows its parts as nested properties.
 * Conversions between other types are passed to the base class.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace LibCore.Geo
{
    class LatLonConverter : ExpandableObjectConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context,
           Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context,
           CultureInfo culture, object value)
        {
            if (value is string)
            {
                try
                {
                    // The LatLon string constructor does the parsing; any exception it throws is
                    // swallowed and replaced by an ArgumentException that quotes the input.
                    return new LatLon((string)value);
                }
                catch { }
                throw new ArgumentException(
                    "Can not convert '" + (string)value + "' to type LatLon.");
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context,
              Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context,
           CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // This relies on the value being a LatLon, so any other object fails the cast.
                return ((LatLon)value).ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
