/*
 * Parses one fixed-column text line of a frequency table into a frequency, a list of class codes
 * and a list of exception codes, and exposes both lists joined back into comma-separated strings.
 * Only the constructor fills the item. It reads just the first string of its input and takes each
 * field from fixed character positions, clamping the end of each slice to the line's length so
 * shorter lines still parse. Any exception thrown while parsing is swallowed, so whatever was
 * filled before the failure stays in the item.
 */
using System;
using System.Collections.Generic;
using System.Text;

using LibCore.Units;

namespace LibPropagation.FrequencyTables
{
  /// <summary>
  /// Defines a single line item of the FrequencyTable for a given service
  /// </summary>
  public class FrequencyItem
  {
    bool m_Selected;

    public bool Selected
    {
      get
      {
        return m_Selected;
      }
      set
      {
        m_Selected = value;
      }
    }

    Megahertz m_Frequency;

    public Megahertz Frequency
    {
      get
      {
        return m_Frequency;
      }
      set
      {
        m_Frequency = value;
      }
    }

    /// <summary>
    /// Starts as an empty list so the constructor can append to it without a null check. A caller
    /// can replace it through the setter.
    /// </summary>
    List<string> m_ServiceTypes = new List<string>();
    public List<string> ServiceTypes
    {
      get
      {
        return m_ServiceTypes;
      }
      set
      {
        m_ServiceTypes = value;
      }
    }

    List<string> m_ClassCodeList = new List<string>();
    [System.ComponentModel.Browsable(false)]
    public List<string> ClassCodeList
    {
      get 
      {
        return m_ClassCodeList;
      }
      set
      {
        m_ClassCodeList = value;
      }
    }
    /// <summary>
    /// Gets the ClassCodes as a single string. These are the status codes.
    /// </summary>
    public string ClassCodes
    {
      get
      {
        // Joins the codes with bare commas and no spaces, so ["A","B"] gives "A,B". An empty list
        // gives an empty string.
        StringBuilder l_NonCongByBFAStr = new StringBuilder();
        int l_Index = 0;
        foreach (string l_Str in m_ClassCodeList)
        {
          if (l_Index > 0)
            l_NonCongByBFAStr.Append(",");

          l_NonCongByBFAStr.Append(l_Str);
          l_Index++;
        }
        return l_NonCongByBFAStr.ToString();
      }
    }
    string m_ShortExceptions;

    public string ShortExceptions
    {
      get
      {
        return m_ShortExceptions;
      }
      set
      {
        m_ShortExceptions = value;
      }
    }

    string m_Exceptions;

    public string Exceptions
    {
      get
      {
        return m_Exceptions;
      }
      set
      {
        m_Exceptions = value;
      }
    }

    /// <summary>
    /// Returns the smaller of the two values. The constructor uses it to keep slice ends inside the
    /// line.
    /// </summary>
    int Min(int a, int b)
    {
      if (a > b)
        return b;

      return a;
    }

    /// <summary>
    /// Starts empty, and the constructor appends the tokens it finds in columns 47 to 60.
    /// </summary>
    List<string> m_ExceptionsList = new List<string>();
    [System.ComponentModel.Browsable(false)]
    public List<string> ExceptionsList
    {
      get
      {
        return m_ExceptionsList;
      }
      set
      {
        m_ExceptionsList = value;
      }
    }

    /// <summary>
    /// Gets the exception codes as a single string.
    /// </summary>
    public string ExceptionCodes
    {
      get
      {
        StringBuilder l_SB = new StringBuilder();
        int l_Index = 0;
        // Reads through the property rather than the field, so a list assigned through the setter
        // is the one joined here.
        foreach (string l_Str in ExceptionsList)
        {
          if (l_Index > 0)
            l_SB.Append(",");

          l_SB.Append(l_Str);
          l_Index++;
        }
        return l_SB.ToString();
      }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="a_InputStrings"></param>
    public FrequencyItem(List<string> a_InputStrings)
    {
      // An early return leaves Frequency at its default and both lists empty.
      if (a_InputStrings == null || a_InputStrings.Count == 0)
        return;

      string l_Line = a_InputStrings[0];
      if (string.IsNullOrEmpty(l_Line))
        return;

      int l_Start;
      int l_End;
      int l_StringLength = l_Line.Length;
      try
      {
        /// get the frequency.
        l_End = l_Line.IndexOf("..");
        // A result of zero or less covers both a missing ".." (-1) and a line that starts with
        // "..", so there is no frequency text to parse.
        if (l_End <= 0)
          return;

        string l_FrequencyStr = l_Line.Substring(0, l_End);
        // This runs before either list is filled, so a parse failure here leaves both lists empty.
        this.m_Frequency = Megahertz.Parse(l_FrequencyStr);

        ///  get the United States allocated
        l_Start = 61;
        // The class codes run from column 61 to the end of the line and are split on commas and
        // spaces.
        if (l_Start > 58 && l_Start < l_StringLength)
        {
          string l_ClassStr = l_Line.Substring(l_Start);
          if (!string.IsNullOrEmpty(l_ClassStr))
          {
            l_ClassStr = l_ClassStr.Trim();
            this.m_ClassCodeList.AddRange(l_ClassStr.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries));
          }
        }       

        /// get the United States footnote stations.
        l_Start = 47;
        if (l_Start < l_Line.Length)
        {
          /// must be able to do this even when string is not exact.
          l_End = Min(60, l_Line.Length - 1);
          if (l_End > l_Start)
          {
            string l_ExceptionStr = l_Line.Substring(l_Start, l_End - l_Start + 1);
            if (!string.IsNullOrEmpty(l_ExceptionStr))
            {
              // Periods are also separators here, so padding dots between codes do not become
              // tokens.
              this.m_ExceptionsList.AddRange(l_ExceptionStr.Split(new char[] { ',', ' ', '.' }, 
                                                                           StringSplitOptions.RemoveEmptyEntries));
            }
          }          
        }

        /// the Short Exceptions....
        l_Start = 31;
        if (l_Start < l_Line.Length)
        {
          // Uses the same clamping as the exceptions slice and covers columns 31 to 47 inclusive.
          l_End = Min(47, l_Line.Length - 1);
          if (l_End > l_Start)
          {
            string l_ExceptionStr = l_Line.Substring(l_Start, l_End - l_Start + 1);
          }          
        }        
      }
      catch (System.Exception)
      {
        /// ignore the error...
      }
    }
  }
}
