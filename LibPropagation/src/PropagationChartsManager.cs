using System;
using System.Collections.Generic;

using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Units;

namespace LibPropagation
{
  /// <summary>
  /// Singleton implementation for accessing Propagation Charts Repository.
  /// </summary>
  public class PropagationChartsManager : FileManager
  {
    /// <summary>
    /// Volatile so the unlocked null check in Instance never sees a partly built object from
    /// another thread.
    /// </summary>
    private static volatile PropagationChartsManager m_SingletonInstance = null;
    private static volatile Object m_SyncRoot = new Object();
    /// <summary>
    /// "Hide" constructor
    /// </summary>
    private PropagationChartsManager()
    {
    }
    /// <summary>
    /// Singleton implementation
    /// </summary>
    public static PropagationChartsManager Instance
    {
      get
      {
        // Double-checked locking: the outer check skips the lock once the instance exists, the
        // inner one stops two threads that both saw null from each building an instance.
        if (m_SingletonInstance == null)
        {
          lock (m_SyncRoot)
          {
            if (m_SingletonInstance == null)
              m_SingletonInstance = new PropagationChartsManager();
          }
        }
        return m_SingletonInstance;
      }
    }    

    /// <summary>
    /// Fixed relative path, so the repository is found relative to the process working directory,
    /// not the assembly folder.
    /// </summary>
    public override string ReadRepositoryFolderFromSettings()
    {
      return ".\\PropagationCharts";
    }

    public override string ReadRepositoryFileFilterFromSettings()
    {
      return "*.dat";
    }

    /// <summary>
    /// Returns a list of Propagation Charts groups in the Propagation Charts Repository
    /// </summary>
    /// <returns></returns>
    public List<string> GetPropagationChartGroups()
    {
      return GetLevel1Folders();
    }

    /// <summary>
    /// This function shows what's available in the 2nd level
    /// </summary>
    /// <param name="a_ChartGroup"></param>
    /// <returns></returns>
    public List<string> GetPropagationCharts(string a_ChartGroup)
    {
      return GetLevel2FileNames(a_ChartGroup);
    }

    /// <summary>
    /// This function is used to get the actual PropagationChart Object.
    /// </summary>
    public PropagationChart GetPropagationChart(string a_ChartGroup, string a_ChartName)
    {
      return GetRepositoryObject<PropagationChart>(a_ChartGroup, a_ChartName);
    }
    /// <summary>
    /// The chart name has parameters embedded in it. This function will extract the parameters from the
    /// chart name so they can be used for auto selection of a chart.
    /// </summary>
    /// <param name="l_ChartName">The original chart name</param>
    /// <param name="o_FileBands">The band string</param>
    /// <param name="o_FileLocationVariability">LV100</param>
    /// <param name="o_FileTimeVariability">TV10</param>
    /// <param name="o_FileChartSubTypes"></param>
    /// <returns></returns>
    public bool ExtractChartParametersFromName(string l_ChartName, out string o_FileBands, out double o_FileLocationVariability,
                                               out double o_FileTimeVariability, out string o_FileChartSubTypes)
    {
      // Outputs are reset first so every early false return leaves null bands, zero variabilities
      // and null subtypes.
      o_FileBands = null;
      o_FileLocationVariability = 0;
      o_FileTimeVariability = 0;
      o_FileChartSubTypes = null;
      int l_OpenParenthesis = l_ChartName.IndexOf('(');
      if (l_OpenParenthesis < 0)
        return false;

      // Step past '(' so the search for ')' starts inside the brackets.
      l_OpenParenthesis++;
      int l_CloseParenthesis = l_ChartName.IndexOf(')', l_OpenParenthesis);
      if (l_CloseParenthesis < 1)
        return false;

      // The close index is moved back onto the last parameter character, so the length below is
      // inclusive. For "X(50,10,[VHF])" the open index is 2, the close index 11, and the length 11
      // - 2 + 1 = 10 gives "50,10,[VHF]".
      l_CloseParenthesis--;
      string l_ParamString = l_ChartName.Substring(l_OpenParenthesis, l_CloseParenthesis - l_OpenParenthesis + 1);
      if (string.IsNullOrEmpty(l_ParamString))
        return false;

      int l_StartIndex = 0;
      int l_Comma = l_ParamString.IndexOf(',');
      if (l_Comma < 0)
        return false;

      string l_LocVarInStr = l_ParamString.Substring(l_StartIndex, l_Comma);
      o_FileLocationVariability = Convert.ToDouble(l_LocVarInStr);

      l_StartIndex = l_Comma + 1;
      l_Comma = l_ParamString.IndexOf(',', l_StartIndex);
      if (l_Comma < 0)
        return false;

      string l_TimeVarInStr = l_ParamString.Substring(l_StartIndex, l_Comma - l_StartIndex);
      o_FileTimeVariability = Convert.ToDouble(l_TimeVarInStr);

      // Bands must be in square brackets after the second comma; without them the method returns
      // false even though both variabilities were already set.
      l_StartIndex = l_ParamString.IndexOf('[', l_Comma + 1);
      if (l_StartIndex < 0)
        return false;
      
      l_StartIndex++;
      l_Comma = l_ParamString.IndexOf(']', l_StartIndex);
      if (l_Comma < 0)
        return false;

      o_FileBands = l_ParamString.Substring(l_StartIndex, l_Comma - l_StartIndex);

      // A subtype list is optional: with no comma after ']' the name is still valid and the
      // subtypes stay null.
      l_StartIndex = l_ParamString.IndexOf(',', l_Comma + 1);
      if (l_StartIndex < 0)
        return true;

      l_StartIndex++;
      o_FileChartSubTypes = l_ParamString.Substring(l_StartIndex);

      return true;
    }

    /// <summary>
    /// This function will try to auto select a propagation chart used for the Plot Engine.
    /// This has side effects, in that the frequency of the radio can be changed to match the 
    /// chart's band.
    /// </summary>
    /// <param name="a_ChartGroup"></param>
    /// <param name="a_Radio">radio's info is used to determine which chart to load.  Such as,
    /// frequency and date.
    /// </param>
    /// <param name="l_ExpectedLocationVariability">LV</param>
    /// <param name="l_ExpectedTimeVariability">TV</param>
    /// <param name="l_ExpectedSubType"></param>
    /// <returns></returns>
    public PropagationChart AutoSelectPropagationChart(string a_ChartGroup, LibRadioEngineering.Interfaces.IRadio a_Radio,
                                                       double l_ExpectedLocationVariability,                                                                                                              
                                                       double l_ExpectedTimeVariability, string l_ExpectedSubType)
    {
      if (a_Radio == null)
      {
        Log.Error("Cannot select a Propagation chart. Radio Object is required");
        return null;
      }

      Band l_Band = a_Radio.Band;
      // An "all" band takes the radio's frequency, so it can resolve to a concrete band before the
      // checks below.
      if (l_Band.IsAll)
        l_Band.Frequency = a_Radio.Frequency;

      if (l_Band.IsNone)
      {
        Log.Error("Cannot select a Propagation chart. Band is required");
        return null;
      }

      // FM, TV 2-13 and AM are remapped to bands that have charts. The 88 MHz cut splits TV into
      // low and high VHF.
      if (l_Band == BandType.BAND_FM)
      {
        Log.Info("The VHF-LO charts are used for FM.");
        l_Band = new Band(BandType.BAND_VHFLO);
      }

      if (l_Band == BandType.BAND_TV)
      {
        if (a_Radio.Frequency <= (Megahertz)88.0)
        {
          Log.Info("The VHF-LO charts are used for TV 2-6.");
          l_Band = new Band(BandType.BAND_VHFLO);
        }
        else
        {
          Log.Info("The VHF-HI charts are used for TV 7-13.");
          l_Band = new Band(BandType.BAND_VHFHI);
        }
      }

      if (l_Band == BandType.BAND_AM)
      {
        Log.Error("Cannot select a Propagation chart. The AM functionality is not implemented yet. The VHF-LO charts will be used instead.");
        l_Band = new Band(BandType.BAND_VHFLO);
      }

      /// Now, lets get a list of chart names for the specified group, this is the first criteria
      List<string> l_ListOfChartNames = GetPropagationCharts(a_ChartGroup);
      if (l_ListOfChartNames == null || l_ListOfChartNames.Count == 0)
      {
        Log.Error("No charts are available for the selected group " + a_ChartGroup +
                  ".");
        return null;
      }

      string l_BandName = l_Band.BandName;
      if (string.IsNullOrEmpty(l_BandName))
      {
        Log.Error("Cannot select propagation chart. Missing Band Name.");
        return null;
      }
      string l_FileBands = null;
      double l_FileLocationVariability = 0;
      double l_FileTimeVariability = 0;
      string l_FileChartSubTypes = null;

      /// Each time, we'll try a little more relaxed on one of the three criterias.
      /// 
      /// 1)  first, try to load the chart that with the exact match to LocationVariability, TimeVariability and BandName.
      string l_MatchedChartName = null;
      foreach (string l_ChartName in l_ListOfChartNames)
      {
        // Names are upper-cased before parsing, so band matching below compares against the
        // upper-cased band name. A false return is not checked, so the outputs are then the reset
        // values: null bands, zero LV and TV.
        ExtractChartParametersFromName(l_ChartName.ToUpper(), out l_FileBands, out l_FileLocationVariability, out l_FileTimeVariability, out l_FileChartSubTypes);
        if (l_FileLocationVariability == l_ExpectedLocationVariability &&
            l_FileTimeVariability == l_ExpectedTimeVariability)
        {
          // Pass 1 needs an exact LV and TV match. A chart with no band list (null) counts as
          // fitting any band, and an empty expected subtype matches any chart.
          if (l_FileBands == null || 
              l_FileBands.Contains(l_BandName.ToUpper()))
          {
            if (string.IsNullOrEmpty(l_ExpectedSubType) ||
                !string.IsNullOrEmpty(l_FileChartSubTypes) &&
                l_FileChartSubTypes.Contains(l_ExpectedSubType))
            {
              l_MatchedChartName = l_ChartName;
              return GetPropagationChart(a_ChartGroup, l_MatchedChartName);
            }
          }
        }
      }//foreach            

      /// Seems we cannot find a match on the above criteria, lets manipulate the need to match exactly on the band
      /// We'll use the band name to get a list of charts that match the band name regardless of the other two criterias
      List<string> l_ListOfBandSpecificChartNames = new List<string>(32);
      foreach (string l_ChartName in l_ListOfChartNames)
      {
        ExtractChartParametersFromName(l_ChartName.ToUpper(), out l_FileBands, out l_FileLocationVariability, out l_FileTimeVariability, out l_FileChartSubTypes);
        // Pass 2 keeps every chart whose band list contains the band, whatever its LV and TV. Here
        // a null band list does not match.
        if (l_FileBands != null &&
            l_FileBands.Contains(l_BandName.ToUpper()))
        {
          l_ListOfBandSpecificChartNames.Add(l_ChartName);
        }
      }//foreach

      /// No charts that match the given band name was found, then lets select the closest band
      /// Alernatively, we need to change the band and look for another Location Variability and Time Variability, these are equally
      /// important right now. So instead of having the LV or TV exactly match the value to what the radio has, lets look for
      /// something close. We'll change one at a time with which one we select the closer to.
      /// ie) If radio has LV=80, and TV=65, and there's no match for top preference items - lets look for LV as close as
      /// possible to 80 (say its 85) and TV=65 while pick a band that closely resemble what the user wants.
      /// So LV=85 is given higher priority, if we can't seem to find right LV=85 with TV=65, then lets select 
      /// LV=80 and TV=48.  I'll admit, it may not be the best solution, but at least we found something to show to 
      /// the user.
      if (l_ListOfBandSpecificChartNames.Count == 0)
      {
        /// Find the closest band to what the caller wants...
        Band l_ClosestBand = Band.Empty;
        // -1 means "nothing found yet", which is safe because an absolute difference is never
        // negative.
        double l_FrequencyDiff = -1;
        foreach (string l_ChartName in l_ListOfChartNames)
        {
          ExtractChartParametersFromName(l_ChartName.ToUpper(), out l_FileBands, out l_FileLocationVariability, out l_FileTimeVariability, out l_FileChartSubTypes);
          if (!string.IsNullOrEmpty(l_FileBands))
          {
            // The whole bracket text is passed to Band, so a chart listing several bands is placed
            // by how Band reads that text.
            Band l_FileBand = new Band(l_FileBands);
            double l_DiffAbs = Math.Abs((double)(l_Band.Frequency - l_FileBand.Frequency));

            if (l_FrequencyDiff == -1 || l_DiffAbs < l_FrequencyDiff)
            {
              l_FrequencyDiff = l_DiffAbs;
              l_ClosestBand = l_FileBand;
            }
          }
        }//foreach

        // If no chart had a band list, l_ClosestBand stays Band.Empty and the lookup below finds
        // nothing, ending in the error return.
        l_BandName = l_ClosestBand.BandName;
        foreach (string l_ChartName in l_ListOfChartNames)
        {
          ExtractChartParametersFromName(l_ChartName.ToUpper(), out l_FileBands, out l_FileLocationVariability, out l_FileTimeVariability, out l_FileChartSubTypes);
          if (!string.IsNullOrEmpty(l_FileBands) && l_FileBands.Contains(l_BandName.ToUpper()))
          {
            l_ListOfBandSpecificChartNames.Add(l_ChartName);
          }
        }//foreach

        if (l_ListOfBandSpecificChartNames.Count == 0)
        {
          Log.Error("Cannot find appropriate Propagation chart from the specified group " + a_ChartGroup);
          return null;
        }
      }//if (l_ListOfBandSpecificChartNames.Count == 0)

      
      /// 2)  We should have all the charts for the selected (or closests) band name, now, lets try to find the chart line name that has
      /// LV that more or less matches  what was passed in, the idea here is that we provided a list to caller so the proper items can be 
      /// shown, if call wants something that is more or less matching to what the radio originally has.
      /// So, first lets collect the chart names for the specified LocationVariability, then from them we can find the one that's closest to
      /// TimeVariability...
      double l_FirstDiff = -1;
      // LV is chosen first, on its own. Example: wanted LV 80 and TV 65 with charts (85,65) and
      // (80,48) gives LV 80, because |80-80| = 0 < 5, then TV 48 even though (85,65) has the exact
      // TV.
      double l_LocationVariability = 0;
      foreach (string l_ChartName in l_ListOfBandSpecificChartNames)
      {
        ExtractChartParametersFromName(l_ChartName.ToUpper(), out l_FileBands, out l_FileLocationVariability, out l_FileTimeVariability, out l_FileChartSubTypes);

        double l_FileDiff = Math.Abs(l_FileLocationVariability - l_ExpectedLocationVariability);

        if (l_FirstDiff == -1 || l_FileDiff < l_FirstDiff)
        {
          l_FirstDiff = l_FileDiff;
          l_LocationVariability = l_FileLocationVariability;
        }
      }

      double l_SecondDiff = -1;
      string l_FinalLineName = null;
      foreach (string l_ChartName in l_ListOfBandSpecificChartNames)
      {
        ExtractChartParametersFromName(l_ChartName.ToUpper(), out l_FileBands, out l_FileLocationVariability, out l_FileTimeVariability, out l_FileChartSubTypes);
        // Only charts with the chosen LV compete on TV. On ties the first chart in list order wins
        // because the test is strict <.
        if (l_FileLocationVariability == l_LocationVariability)
        {
          double l_DiffAbs = Math.Abs(l_FileTimeVariability - l_ExpectedTimeVariability);
          if (l_SecondDiff == -1 || l_DiffAbs < l_SecondDiff)
          {
            l_SecondDiff = l_DiffAbs;
            l_FinalLineName = l_ChartName;
          }
        }
      }

      if (!string.IsNullOrEmpty(l_FinalLineName))
      {
        PropagationChart l_ReturnChart = GetPropagationChart(a_ChartGroup, l_FinalLineName);
        return l_ReturnChart;
      }
      else
      {
        Log.Error("Cannot find appropriate Propagation chart from the specified group " + a_ChartGroup);
        return null;
      }
    }    
  }
}
