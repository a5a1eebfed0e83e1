using System;
using System.Collections.Generic;
using System.ComponentModel;

using LibRasterEngine;

namespace LibPropagation
{
  /// <summary>
  /// Pull down list of the matrix resolutions: the automatic ones, a few fixed arc-second
  /// steps and the best resolution of the default terrain group.
  /// </summary>
  public class RasterResolutionsPullDownList : StringConverter
  {
    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
      // Not exclusive: any number of arc-seconds may be typed in.
      return false;
    }

    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      List<string> l_Values = new List<string>();
      l_Values.Add(PropagationMatrixResolution.c_ResolutionString_Auto);
      l_Values.Add(PropagationMatrixResolution.c_ResolutionString_Hi);
      l_Values.Add(PropagationMatrixResolution.c_ResolutionString_Lo);
      foreach (int l_Seconds in new int[] { 3, 10, 30, 60 })
      {
        l_Values.Add(l_Seconds + " \"");
      }
      try
      {
        string l_Group = RasterTerrain.Instance.GetDefaultGroup();
        if (!string.IsNullOrEmpty(l_Group))
        {
          string l_Best = Math.Round(RasterTerrain.Instance.GetBestGroupResolutionInSec(l_Group), 2) + " \"";
          if (!l_Values.Contains(l_Best))
          {
            l_Values.Add(l_Best);
          }
        }
      }
      catch (Exception)
      {
        // Without terrain data only the fixed steps are offered.
      }
      return new StandardValuesCollection(l_Values);
    }
  }
}
