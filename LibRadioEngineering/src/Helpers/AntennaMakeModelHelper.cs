/*
 * Reads and writes a combined antenna make and model string of the form "make : model", split at
 * the first colon. The getters return an empty string when there is no colon or the colon is the
 * first character, and trim the part they return.
 */
using System;
using LibCore.Helpers;

namespace LibRadioEngineering.Helpers
{
  public class AntennaMakeModelHelper
  {
    public static string GetMake(string a_MakeModel)
    {
      int l_Index = a_MakeModel.IndexOf(':');
      if (l_Index <= 0)
      {
        return string.Empty;
      }

      string l_Make = a_MakeModel.Substring(0, l_Index);
      return StringHelper.TrimOutside(l_Make, StringHelper.TrimOutsideTypeEnum.FrontBack);
    }

    public static string GetModel(string a_MakeModel)
    {
      int l_Index = a_MakeModel.IndexOf(':');
      if (l_Index <= 0)
      {
        return string.Empty;
      }

      // For "Ab : C1" the colon is at index 3, so the model is " C1" before trimming and "C1"
      // after.
      string l_Model = a_MakeModel.Substring(l_Index + 1);
      return StringHelper.TrimOutside(l_Model, StringHelper.TrimOutsideTypeEnum.FrontBack);
    }

    public static void SetMake(string a_NewMake, ref string a_MakeModel)
    {
      // Replaces the whole string, dropping any model already in it.
      a_MakeModel = a_NewMake + " : ";
    }

    public static void SetModel(string a_NewModel, ref string a_MakeModel)
    {
      a_NewModel = StringHelper.TrimOutside(a_NewModel, StringHelper.TrimOutsideTypeEnum.FrontBack);
      if (string.IsNullOrEmpty(a_NewModel))
      {
        a_NewModel = string.Empty;
      }

      string l_Make = GetMake(a_MakeModel);
      // Without a make, the model is discarded and the combined string is cleared.
      if (string.IsNullOrEmpty(l_Make))
      {
        a_MakeModel = string.Empty;
        return;
      }

      a_MakeModel = l_Make + " : " + a_NewModel;
    }

    public static string CombineMakeModel(string a_Make, string a_Model)
    {
      string l_Make = StringHelper.TrimOutside(a_Make, StringHelper.TrimOutsideTypeEnum.FrontBack);
      string l_Model = StringHelper.TrimOutside(a_Model, StringHelper.TrimOutsideTypeEnum.FrontBack);

      return l_Make + " : " + l_Model;
    }
  }
}
