/*
 * Loads adjacent channel protection ratio (ACPR) calculators from *.acp files and answers ACPR,
 * ENBW, desired C/I and D/U queries by modulation name. A single shared instance, reached through
 * Instance, is filled on a thread-pool thread by PopulateACPRManagerInSeparateThread. That thread
 * scans two fixed folders and adds one ACPRCalculator per file, keyed by the calculator's
 * modulation name. Until loading has finished, lookups find nothing and return NaN or fixed
 * defaults, so callers can check IsDataAvailable first. Each query finds the calculator by name
 * and hands the work to it, with special routes for names containing "ICOM" and a fixed D/U table
 * for transmitter and receiver pairs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using LibCore;
using LibCore.Units;

namespace LibPropagation.TSB88
{
    /// <summary>
    /// The constructor is public, so other instances can be created, but the loader thread only
    /// ever fills the one returned by Instance.
    /// </summary>
    public class ACPRManager
    {

        #region Singleton

        private static volatile ACPRManager m_SingletonInstance = null;
        private static volatile object m_SyncRoot = new Object();

        public static ACPRManager Instance
        {
            get
            {
                // Double-checked locking: the lock is taken only while no instance exists, and the
                // second null check stops two threads that both passed the first check from
                // creating two instances.
                if (m_SingletonInstance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_SingletonInstance == null)
                            m_SingletonInstance = new ACPRManager();
                    }
                }
                return m_SingletonInstance;
            }
        }
        #endregion Singleton

        /// <summary>
        /// Only files matching this pattern are loaded from each folder.
        /// </summary>
        private const string c_ACPRFilesFilter = "*.acp";
        private string m_FileRepositoryFolder = null;

        public string FileRepositoryFolder
        {
            get
            {
                if (m_FileRepositoryFolder == null)
                {
                    // The settings lookup is made once; after that the cached string is returned
                    // until it is set again.
                    m_FileRepositoryFolder = ReadRepositoryFolderFromSettings();
                    if (string.IsNullOrEmpty(m_FileRepositoryFolder))
                    {
                        // An empty or null setting falls back to a TSB88 folder relative to the
                        // process's working directory.
                        m_FileRepositoryFolder = ".\\TSB88";
                    }
                }
                return m_FileRepositoryFolder;
            }
            set
            {
                m_FileRepositoryFolder = value;
            }
        }

        public List<ACPRCalculator> ACPRCalculatorsList
        {
            get
            {
                // A new list is built on every call, so callers may change it without touching the
                // loaded data.
                return new List<ACPRCalculator>(m_ACPRCalculators.Values);
            }
        }

        public Dictionary<string, ACPRCalculator> ACPRCalculatorsDictionary
        {
            get
            {
                // Returns the live dictionary; if loading continues, the reference is swapped, and
                // a caller holding this one will not see calculators added later.
                return m_ACPRCalculators;
            }
        }

        public string DefaultModulation
        {
            get
            {
                // The first calculator in the dictionary's enumeration order is used as the
                // default; with no data loaded the loop never runs and null is returned.
                foreach (ACPRCalculator l_Calculator in m_ACPRCalculators.Values)
                {
                    return l_Calculator.ModulationName;
                }
                return null;
            }
        }

        /// <summary>
        /// The dictionary is never changed in place once published: Populate adds to a copy and
        /// then swaps the reference, so readers never enumerate a dictionary while it is being
        /// changed.
        /// </summary>
        private volatile Dictionary<string, ACPRCalculator> m_ACPRCalculators = new Dictionary<string, ACPRCalculator>(32);

        /// <summary>
        /// Constructor.
        /// </summary>
        public ACPRManager()
        {
        }

        private void Initialize()
        {
        }

        /// <summary>
        /// False until the loader has added at least one calculator, which also covers the time
        /// while loading is still running on its thread.
        /// </summary>
        public bool IsDataAvailable()
        {
            return m_ACPRCalculators.Count > 0;
        }

        private string ReadRepositoryFolderFromSettings()
        {
            return ".\\TSB88";
        }

        /// <summary>
        /// Both folders are relative to the working directory and are loaded in this order; a
        /// failure to find one folder is logged and does not stop the other.
        /// </summary>
        private void Populate()
        {
            Populate(".\\TSB88");
            Populate(".\\NXDN");
        }

        /// <summary>
        /// Each early return below logs the reason and leaves the calculators already loaded in
        /// place.
        /// </summary>
        private void Populate(string l_RepositoryFolder)
        {
            if (string.IsNullOrEmpty(l_RepositoryFolder))
            {
                Log.Error("Missing ACPR Data Folder.");
                return;
            }
            DirectoryInfo l_RepositoryDIR = new DirectoryInfo(l_RepositoryFolder);
            if (l_RepositoryDIR == null || !l_RepositoryDIR.Exists)
            {
                Log.Error("Cannot find Adjacent Channel Protection Ratio (ACPR) files folder: " + l_RepositoryFolder);
                return;
            }
            // Only the top folder is searched, not subfolders.
            FileInfo[] l_ACPRFiles = l_RepositoryDIR.GetFiles(c_ACPRFilesFilter);
            if (l_ACPRFiles == null || l_ACPRFiles.Length == 0)
            {
                Log.Error("No Adjacent Channel Protection Ratio (ACPR) files found in " + l_RepositoryFolder);
                return;
            }
            ACPRCalculator l_ACPR = null;
            foreach (FileInfo l_ACPRFile in l_ACPRFiles)
            {
                if (l_ACPRFile != null)
                {
                    // The modulation name used as the key comes from the calculator built from the
                    // file's contents, not from the file name.
                    l_ACPR = new ACPRCalculator(l_ACPRFile.FullName);
                    if (l_ACPR != null)
                    {
                       // The dictionary is copied, the new entry is added, and the reference is
                       // swapped. A second file with the same modulation name makes Add throw,
                       // which ends this load, skips the remaining files, and is logged by the
                       // thread wrapper.
                       Dictionary<string, ACPRCalculator> l_Calculators = new Dictionary<string, ACPRCalculator>(m_ACPRCalculators);
                       l_Calculators.Add(l_ACPR.ModulationName, l_ACPR);
                       m_ACPRCalculators = l_Calculators;
                    }
                }
            }
        }

        ///
        /// <summary>
        /// Returns the the median adjacent channel protection ratio specified modltion type.
        /// </summary>
        /// <param name="a_ModulationName">Name of the modulation type.</param>
        /// <param name="a_VictimENBW">victim receiver ENBW.</param>
        /// <param name="a_OffsetFrequency">offset frequency.</param>
        /// <param name="a_OffsetTypeEnum">Offset type. used to control the switch betweek Direct and Adjacent offset.</param>
        /// <param name="a_CalculationlMethodEnum">Calcilation Method.</param>
        /// <returns></returns>
        public double ACPR(string a_ModulationName, Kilohertz a_VictimENBW, Kilohertz a_OffsetFrequency, ACPRCalculator.OffsetTypeEnum a_OffsetTypeEnum, ACPRCalculator.FilterEnum a_CalculationlMethodEnum)
        {
            // The name must not be null, because ContainsKey throws on a null key.
            if (m_ACPRCalculators.ContainsKey(a_ModulationName))
            {
                ACPRCalculator l_Calculator = m_ACPRCalculators[a_ModulationName];
                if (l_Calculator != null)
                {
                    return l_Calculator.ACPR(a_VictimENBW, a_OffsetFrequency, a_OffsetTypeEnum, a_CalculationlMethodEnum);
                }
            }
            // An unknown name, or a null calculator under the name, is logged and gives NaN, so
            // callers must check the result with double.IsNaN.
            Log.Error("Cannot find ACPR data for " + a_ModulationName + " Modulation type.");
            return Double.NaN;
        }

        /// <summary>
        /// This overload takes the offset before the ENBW, the reverse of the overload above, and
        /// forwards them in that order.
        /// </summary>
        public double ACPR(string a_ModulationName, Kilohertz a_OffsetFrequency, Kilohertz a_VictimENBW)
        {
            if (!String.IsNullOrEmpty(a_ModulationName))
            {
                // Any name containing "ICOM" skips the ACPR files and returns a D/U value from the
                // NXDN table, with the receiver taken as "NXDN Digital".
                if (a_ModulationName.Contains("ICOM")) 
                {
                    // Goes through Instance, so the singleton's calculators are used even when
                    // this method is called on another instance.
                    return Instance.GetDesiredDU_NDXN(a_ModulationName, "NXDN Digital", a_OffsetFrequency);
                }
                if (m_ACPRCalculators.ContainsKey(a_ModulationName))
                {
                    ACPRCalculator l_Calculator = m_ACPRCalculators[a_ModulationName];
                    if (l_Calculator != null)
                    {
                        // A known name hands the work to its own calculator; an unknown non-empty
                        // name falls through to the error and NaN below.
                        return l_Calculator.ACPR(a_OffsetFrequency, a_VictimENBW);
                    }
                }
            }
            else
            {
                // A null or empty name uses DefaultModulation; when nothing is loaded the default
                // is null and NaN is returned.
                Log.Warn("Incorrect modulation type: " + a_ModulationName + ". The default Modulation " + DefaultModulation + " is used instaed.");
                ACPRCalculator l_Calculator = DefaultModulation != null ? m_ACPRCalculators[DefaultModulation] : null;
                if (l_Calculator != null)
                {
                    return l_Calculator.ACPR( a_OffsetFrequency,a_VictimENBW);
                }
            }
            Log.Error("Cannot find ACPR data for " + a_ModulationName + " Modulation type.");
            return Double.NaN;
        }

        /// <summary>
        /// Returns the ENBW of the named calculator, or of the default one when the name is empty
        /// or unknown.
        /// </summary>
        public Kilohertz GetENBW(string a_ModulationName)
        {
            if (!String.IsNullOrEmpty(a_ModulationName) && a_ModulationName.Contains("ICOM"))
            {
                // ICOM names get a fixed 6 kHz, matching the special routing in the ACPR overload
                // above.
                return 6;
            }

           ACPRCalculator l_Calculator;
           if (!String.IsNullOrEmpty(a_ModulationName) && m_ACPRCalculators.ContainsKey(a_ModulationName))
            {
                l_Calculator = m_ACPRCalculators[a_ModulationName];
            }
            else
            {
                Log.Warn("Incorrect modulation type: " + a_ModulationName + ". The default Modulation " + DefaultModulation + " is used instaed.");
                // Unknown names fall back to the default calculator; with no data loaded, the null
                // default leads to the NaN return.
                l_Calculator = DefaultModulation != null ? m_ACPRCalculators[DefaultModulation] : null;
            }
            if (l_Calculator != null)
            {
                return l_Calculator.ENBW;
            }

            Log.Error("Cannot find ACPR data for " + a_ModulationName + " Modulation type.");
            // NaN is returned through the Kilohertz return type, so callers must test its value
            // for NaN.
            return Double.NaN;
        }

        /// <summary>
        /// Runs on a thread-pool thread, where an exception that is not caught would end the
        /// process, so every failure is logged here instead.
        /// </summary>
        private static void PopulateACPRManagerSeparateThread(object l_Object)
        {
            try
            {
                Instance.Populate();
            }
            catch (Exception l_Exception)
            {
                Log.Error("Failed to load Adjacent Channel Protection Ratio (ACPR) files: " + l_Exception.Message);
            }
        }
        /// <summary>
        /// Loads the ACPR data on a thread pool thread.
        /// </summary>
        public static void PopulateACPRManagerInSeparateThread()
        {
            // Returns at once; the calculators appear in the singleton as the loader thread adds
            // them.
            ThreadPool.QueueUserWorkItem(PopulateACPRManagerSeparateThread);
        }

        /// <summary>
        /// Each call returns a new list of the names loaded so far.
        /// </summary>
        public List<string> GetModulationTypes()
        {
            return new List<string>(m_ACPRCalculators.Keys);
        }

        /// <summary>
        /// Returns the desired C/I in dB.
        /// </summary>
        /// <param name="a_ModulationName">Name of the modulation.</param>
        /// <param name="a_DAQ">The PDFA.</param>
        /// <returns>the Desired C/I</returns>
        public  double GetDesiredCI(string a_ModulationName, double a_DAQ)
        {
            // With no name given, a fixed 17 dB is returned and a warning is logged.
            if (string.IsNullOrEmpty(a_ModulationName))
            {
                Log.Warn("Modulation Name is not provided. Desired C/I is set to 17 dB by default.");
                return 17;
            }
            if (m_ACPRCalculators.ContainsKey(a_ModulationName))
            {
                ACPRCalculator l_Calculator = m_ACPRCalculators[a_ModulationName];
                if (l_Calculator != null)
                {
                    // The calculator finds the C/I for the given value of a_DAQ.
                    return l_Calculator.GetDesiredCI(a_DAQ);
                }
            }
            // An unknown name also gives 17 dB, but with no log entry.
            return 17;
        }

        /// <summary>
        /// Static and filled on the first call, so every instance shares one table.
        /// </summary>
        private static Dictionary<string, double> m_DUTable = null;
        /// <summary>
        /// Looks up a D/U ratio from a key of the form "Tx|Rx|offset", where Tx and Rx are
        /// "Digital", "AnalogWide" or "AnalogNarrow" and the offset is one of three bins. For
        /// example, a digital transmitter, an analog narrow receiver and a -6.25 kHz offset give
        /// "Digital|AnalogNarrow|6.25", which maps to 24.0.
        /// </summary>
        public  double GetDesiredDU_NDXN(string a_TxModulationTypeName, string a_RxModulationTypeName, Kilohertz a_FrequencyOffset)
        {
            // The table has 27 entries, one for each pairing of three transmitter types, three
            // receiver types and three offset bins.
            if (m_DUTable == null)
            {
                m_DUTable = new Dictionary<string, double>(64);
                m_DUTable.Add("AnalogWide|AnalogWide|6.25", 10.0);
                m_DUTable.Add("AnalogNarrow|AnalogWide|6.25", 16.0);
                m_DUTable.Add("AnalogWide|AnalogNarrow|6.25", 29.0);
                m_DUTable.Add("AnalogNarrow|AnalogNarrow|6.25", 42.0);
                m_DUTable.Add("AnalogWide|Digital|6.25", 50.0);
                m_DUTable.Add("AnalogNarrow|Digital|6.25", 55.0);
                m_DUTable.Add("Digital|AnalogWide|6.25", 10.0);
                m_DUTable.Add("Digital|AnalogNarrow|6.25", 24.0);
                m_DUTable.Add("Digital|Digital|6.25", 47.0);
                m_DUTable.Add("AnalogWide|AnalogWide|7.5", 27.0);
                m_DUTable.Add("AnalogNarrow|AnalogWide|7.5", 36.0);
                m_DUTable.Add("AnalogWide|AnalogNarrow|7.5", 53.0);
                m_DUTable.Add("AnalogNarrow|AnalogNarrow|7.5", 63.0);
                m_DUTable.Add("AnalogWide|Digital|7.5", 55.0);
                m_DUTable.Add("AnalogNarrow|Digital|7.5", 57.0);
                m_DUTable.Add("Digital|AnalogWide|7.5", 22.0);
                m_DUTable.Add("Digital|AnalogNarrow|7.5", 42.0);
                m_DUTable.Add("Digital|Digital|7.5", 54.0);
                m_DUTable.Add("AnalogWide|AnalogWide|0", 2.0);
                m_DUTable.Add("AnalogNarrow|AnalogWide|0", 2.0);
                m_DUTable.Add("AnalogWide|AnalogNarrow|0", 0.0);
                m_DUTable.Add("AnalogNarrow|AnalogNarrow|0", 0.0);
                m_DUTable.Add("AnalogWide|Digital|0", -8.0);
                m_DUTable.Add("AnalogNarrow|Digital|0", -7.0);
                m_DUTable.Add("Digital|AnalogWide|0", 2.0);
                m_DUTable.Add("Digital|AnalogNarrow|0", 0.0);
                m_DUTable.Add("Digital|Digital|0", -8.0);
            }
            // Empty names give NaN before any lookup, because they could not form a key.
            if (string.IsNullOrEmpty(a_TxModulationTypeName)) return Double.NaN;
            if (string.IsNullOrEmpty(a_RxModulationTypeName)) return Double.NaN;
            Megahertz l_FrequencyOffsetInMHz = a_FrequencyOffset;
            l_FrequencyOffsetInMHz = Math.Abs(l_FrequencyOffsetInMHz.Value);
            // An unknown transmitter name gives no key and falls through to NaN.
            if (m_ACPRCalculators.ContainsKey(a_TxModulationTypeName))
            {
                string l_DesiredDUKey;
                ACPRCalculator l_TransmitterCalculator = m_ACPRCalculators[a_TxModulationTypeName];
                if (l_TransmitterCalculator != null)
                {
                    if (l_TransmitterCalculator.IsDigital)
                    {
                        l_DesiredDUKey = "Digital";
                    }
                    else
                    {
                        // An analog transmitter's key part joins "Analog" and the BandwidthType
                        // text, so the table matches only if that text is exactly "Wide" or
                        // "Narrow".
                        l_DesiredDUKey = "Analog" + l_TransmitterCalculator.BandwidthType; // "Wide" or "Narrow"
                    }
                    l_DesiredDUKey += "|";
                    // The receiver half of the key is built from the receiver's calculator, the
                    // one indexed by a_RxModulationTypeName.
                    ACPRCalculator l_ReceiverCalculator = m_ACPRCalculators.ContainsKey(a_RxModulationTypeName) ? m_ACPRCalculators[a_RxModulationTypeName] : null;
                    // If the receiver name is not loaded, the receiver part is left empty (for
                    // example "Digital||6.25"); no table key has that form, so the result is NaN.
                    if (l_ReceiverCalculator != null)
                    {
                        if  (l_ReceiverCalculator.IsDigital)
                        {
                            l_DesiredDUKey += "Digital";
                        }
                        else
                        {
                            l_DesiredDUKey += "Analog" + l_ReceiverCalculator.BandwidthType; // "Wide" or "Narrow"
                        }
                    }
                    // Now get the right number
                    string l_OffsetString = string.Empty;
                    // The sign of the offset is dropped, so the same bin is used above and below
                    // the carrier.
                    a_FrequencyOffset = Math.Abs(a_FrequencyOffset.Value);
                    // Offsets are put into bins: below 3.125 kHz becomes "0", from 3.125 up to
                    // just under 7.5 kHz becomes "6.25", and 7.5 kHz or more becomes "7.5". For
                    // example, 5 kHz becomes "6.25" and 12.5 kHz becomes "7.5".
                    if (a_FrequencyOffset < 3.125)
                    {
                        l_OffsetString = "0";
                    }
                    else if (a_FrequencyOffset < 7.5)
                    {
                        l_OffsetString = "6.25";
                    }
                    else
                    {
                        l_OffsetString = "7.5";
                    }
                    l_DesiredDUKey += "|" + l_OffsetString;
                    // A key that is not in the table, for example because of an unexpected
                    // BandwidthType, gives NaN below.
                    if (m_DUTable.ContainsKey(l_DesiredDUKey))
                    {
                        return m_DUTable[l_DesiredDUKey];
                    }
                }
            }
            // Every failed step in this method ends here without a log entry, unlike the ACPR
            // lookups, which log the error.
            return Double.NaN;
        }
    }
}
