using System;
using System.ComponentModel;
using System.Globalization;

namespace LibPropagation
{
  /// <summary>
  /// Definition used to help display a pull down list of allowed number of radials
  /// to use to generate Propagation KSeries.
  /// </summary>
  public class NumberOfRadialsPullDownList : StringConverter
  {
    /// <summary>
    /// GetStandardValuesSupported
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    /// <summary>
    /// GetStandardValuesExclusive
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
      // Exclusive, so the property grid offers only these values as a drop-down list.
      return true;
    }

    /// <summary>
    /// List of Standard Values for Num Radials
    /// </summary>
    public static int[] StandardNumRadials
    {
      get
      {
        // A new array on each call, so callers may change the result without affecting later
        // calls.
        int[] l_NumRadials = new int[] { 8, 36, 72, 180, 360, 720 };
        return l_NumRadials;
      }
    }

    /// <summary>
    /// GetStandardValues
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      return new StandardValuesCollection(StandardNumRadials);
    }

    /// <summary>
    /// ConvertFrom
    /// </summary>
    /// <param name="context"></param>
    /// <param name="culture"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      if (value is string)
      {
        object l_ReturnValue;
        try
        {
          l_ReturnValue = Convert.ToInt32((string)value);          
        }
        catch
        {
          // Any text that is not an integer becomes 360 instead of raising an error. Numbers
          // outside the standard list are still accepted.
          l_ReturnValue = 360;
        }

        return l_ReturnValue;
      }
      return base.ConvertFrom(context, culture, value);
    }
  }
}
