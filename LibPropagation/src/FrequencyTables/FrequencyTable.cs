/*
 * Holds a frequency table's title, classes, service types, exception notes and frequency items,
 * and attaches exception text to each item. AssignExceptions indexes the long and short exception
 * strings by the number before their first ']'. Then, for each FrequencyItem, it concatenates the
 * entries whose numbers appear in the item's ExceptionsList into its Exceptions and
 * ShortExceptions text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LibCore.Geo;
using System.Windows.Forms;
using LibCore.Data;

namespace LibPropagation.FrequencyTables
{
  public class FrequencyTable
  {
    #region Data

    private string m_Title;
    private List<FrequencyClassItem> m_Classes;
    private List<string> m_ServiceTypes;
    /// <summary>
    /// Each entry is expected to start with a number followed by ']', which AssignExceptions uses
    /// as its key.
    /// </summary>
    private List<string> m_Exceptions;
    private List<string> m_ShortExceptions;
    private List<FrequencyItem> m_FrequencyItems;

    #endregion // Data

    #region Properties

    public List<FrequencyItem> FrequencyItems
    {
      get { return m_FrequencyItems; }
      set { m_FrequencyItems = value; }
    }

    public string Title
    {
      get { return m_Title; }
      set { m_Title = value; }
    }

    public List<FrequencyClassItem> Classes
    {
      get { return m_Classes; }
      set { m_Classes = value; }
    }

    public List<string> ServiceTypes
    {
      get { return m_ServiceTypes; }
      set { m_ServiceTypes = value; }
    }

    public List<string> Exceptions
    {
      get { return m_Exceptions; }
      set { m_Exceptions = value; }
    }

    public List<string> ShortExceptions
    {
      get { return m_ShortExceptions; }
      set { m_ShortExceptions = value; }
    }


    #endregion // Properties	

    #region Methods

    private void ParseTable()
    { }

    #endregion // Methods


    public void AssignExceptions()
    {
      Dictionary<int, string> exceptions = new Dictionary<int, string>(200);
      Dictionary<int, string> shortExceptions = new Dictionary<int, string>(200);

      // split all exceptions
      string sException;
      int iIndex;
      string sDigitNum;
      int iDigitNum;
      if (m_Exceptions != null)
      {
        foreach (string sItem in m_Exceptions)
        {
          // Entries with no ']', or with ']' as the first character, are skipped. A prefix that is
          // not an integer makes int.Parse throw, and the empty catch drops the entry. A repeated
          // number makes Add throw, so the first entry with that number is kept.
          iIndex = sItem.IndexOf(']');
          if (iIndex > 0)
          {
            try
            {
              sDigitNum = sItem.Substring(0, iIndex);
              sDigitNum = sDigitNum.Trim();
              iDigitNum = int.Parse(sDigitNum);

              // Only CR and LF are trimmed, so the stored text still begins with its number; for
              // example, "12] text\r\n" is stored under 12 as "12] text".
              sException = sItem.Trim(new char[] { '\r', '\n' });
              exceptions.Add(iDigitNum, sException);
            }
            catch { }
          }
        }
      }

      if (m_ShortExceptions != null)
      {
        foreach (string sItem in m_ShortExceptions)
        {
          iIndex = sItem.IndexOf(']');
          if (iIndex > 0)
          {
            try
            {
              sDigitNum = sItem.Substring(0, iIndex);
              sDigitNum = sDigitNum.Trim();
              iDigitNum = int.Parse(sDigitNum);

              sException = sItem.Trim(new char[] { '\r', '\n' });
              shortExceptions.Add(iDigitNum, sException);
            }
            catch { }
          }
        }
      }


      // now go thru FrequencyItems and get appropriate exceptions 
      StringBuilder sbExceptions;
      StringBuilder sbShortExceptions;
      string sFreqItemException;
      string sFreqItemShortException;
      foreach (FrequencyItem freqItem in this.FrequencyItems)
      {
        sbExceptions = new StringBuilder();
        sbShortExceptions = new StringBuilder();
        // Non-numeric and negative references are skipped, as are numbers with no matching entry.
        // For each match, the leading '[' restores the bracket, giving "[12] text" followed by a
        // line break.
        foreach (string sItemException in freqItem.ExceptionsList)
        {
          try
          {
            iDigitNum = int.Parse(sItemException);
            if (iDigitNum >= 0)
            {
              // take long exceptions 
              if (exceptions.TryGetValue(iDigitNum, out sFreqItemException))
              {
                sbExceptions.Append("[");
                sbExceptions.AppendLine(sFreqItemException);
              }
              
              // take short form exceptions
              if (shortExceptions.TryGetValue(iDigitNum, out sFreqItemShortException))
              {
                sbShortExceptions.Append("[");
                sbShortExceptions.AppendLine(sFreqItemShortException);
              }
            }
          }
          catch { }
        }

        // Both strings are replaced on every item, so an item with no matches gets empty text.
        freqItem.ShortExceptions = sbShortExceptions.ToString();
        freqItem.Exceptions = sbExceptions.ToString();
      }
    }
  }
}
