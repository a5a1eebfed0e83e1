using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using LibCore;
using LibCore.Helpers;
using LibCore.Units;

namespace LibPropagation.TSB88
{
    /// <summary>
    /// This class calculates the Equivalent interference power that results when the power spectral
    /// densities from more than one undesired radio system are combined at the receiver input.
    /// The procedure followed is taken from Appendix 2 of the monograph, "The Use of the TIREM/SEAMCAT
    /// Propagation Model and Monte-Carlo simulation to compute Interference Probability Distribution Functions".
    /// The analysis derives closed-form parametric expressions for the calculation of equivalent interference.
    /// The equivalent interferer power depends only on the total power and on the standard deviation of the interfering FSs.
    /// Standard deviation, 1.3 to 5 dB is assumed in this class. 
    /// Default value for standard deviation is taken as 5.7 dB recommended by Report 679 CCIR.
    /// </summary>
    public class EquivalentInterference  
    {
        /// <summary>
        /// 10*log10(e) (about 4.343) converts a natural log of power into dB, because the result
        /// below is formed with Math.Log, not Math.Log10.
        /// </summary>
        private static readonly double c_10LogE = 10 * Math.Log10(Math.E);
        
        private double m_Sigma = c_DafaultSigma;
        private const double c_DafaultSigma = 5.7;
        
        private double m_mu_ExpTerm;
        private double m_D2_ExpTerm;

        public EquivalentInterference()
        {
            Sigma = c_DafaultSigma;
        }

        public EquivalentInterference(double a_Sigma)
        {
            Sigma = a_Sigma;
        }

        public double Sigma
        {
            get
            {
                return m_Sigma;
            }
            set
            {
                m_Sigma = value;
                // Both terms are fixed by Sigma alone, so they are computed once here instead of
                // on every call. With the default 5.7 dB, 10^(5.7/20) is about 1.93.
                m_mu_ExpTerm = Math.Pow(10, (value / 20));
                // This is the variance factor, 10^(sigma/5) - 10^(sigma/10). For 5.7 dB it is
                // about 13.8 - 3.7 = 10.1, and for sigma = 0 it is 1 - 1 = 0.
                m_D2_ExpTerm = Math.Pow(10, (value / 5)) - Math.Pow(10, (value / 10));
            }
        }
        
        /// <summary>
        /// Calculates the equivalent interference power due the received interferences from several interfering FSs
        /// </summary>
        /// <param name="a_InterfereingFSs_dBm">The array contains the desired signal or single non-interferer level dBm at the victim FS</param>
        /// <param name="a_NumInterfereingFSs">number of items in array --> including single non-interferer level</param>
        /// <returns></returns>
        public double CalculateEquivalentInterference(float[] a_InterfereingFSs_dBm, int a_NumInterfereingFSs)
        {
            // A null array or a count below 1 gives NaN instead of throwing. Only the first
            // a_NumInterfereingFSs entries are read, so the count must not exceed the array
            // length.
            if (a_InterfereingFSs_dBm == null || a_NumInterfereingFSs < 1) return double.NaN;

            // in case of single-interferer input
            if (a_NumInterfereingFSs == 1) return a_InterfereingFSs_dBm[0];

            double a_Iprime;

            double mu = 0;
            double mu_prime2 = 0;

            int i;
            for (i = 0; i < a_NumInterfereingFSs; i++)
            {
                // dBm is converted to linear milliwatts. For example, -102 dBm becomes about
                // 6.3e-11 mW. The sum and the sum of squares are both needed for the mean/variance
                // match below.
                a_Iprime = Math.Pow(10, (a_InterfereingFSs_dBm[i] / 10));
                mu += a_Iprime;
                mu_prime2 += (a_Iprime * a_Iprime);
            }

            // This only triggers if every level underflows to zero, as with extremely low dBm
            // values, which would otherwise make the log below fail.
            if (Math.Abs(mu) < double.Epsilon) return double.NaN;

            mu *= m_mu_ExpTerm;
            mu_prime2 *= m_D2_ExpTerm;

            // This is a moment match of the summed powers to one lognormal. w is the log-domain
            // variance, ln(D2/mu^2 + 1), and the equivalent mean is ln(mu) - w/2.
            double w = Math.Log((mu_prime2 / (mu * mu)) + 1);
            double Beq_prime = Math.Log(mu) - (w / 2);
            return Beq_prime * c_10LogE;
        }

        public bool Test()
        {
            float[] a_InterfereingFSs_dBm = new float[] { -102, -108, -111 };
            double result = 0.0;

            Stopwatch stopWatch = Stopwatch.StartNew();
            // The loop repeats the same call one million times so the elapsed time printed below
            // reflects the per-call cost. Only the last result is checked.
            for (int i = 0; i < 1000000; i++)
            {
                result = CalculateEquivalentInterference(a_InterfereingFSs_dBm, a_InterfereingFSs_dBm.Length);
            }
            stopWatch.Stop();
            Console.WriteLine(stopWatch.ElapsedMilliseconds.ToString());

            // This is an exact equality test on a double, so it holds only if the computation
            // rounds to exactly -99.6.
            if (result == -99.6) return true;
            else return false;
        }
    }

    /// <summary>
    /// Reads one measured transmitter spectrum file: a header of key/value fields, optional
    /// DAQ/C-to-I pairs, and a table of power per bin between -START- and -END-. It then derives
    /// adjacent-channel protection ratios against a victim receiver bandwidth.
    /// </summary>
    public class ACPRCalculator
    {
        public enum FilterEnum
        {
            ACPR = 1,
            /// <summary>
            /// Each Butterworth member fixes a pole count and a cascade count. The dispatch below
            /// passes 4/3, 5/4 and 10/4 respectively to ACPRButterworth.
            /// </summary>
            ButterworthFilter_10_4 = 2, // ( N = 10 and Cascaded-2) or (N = 5 and Cascaded-1),
            ButterworthFilter_4_3  = 3, // ( N = 4 and Cascaded-3)
            ButterworthFilter_5_4 = 4, // ( N = 5 and Cascaded-4)
            RRCFilter = 5
        }

        public enum OffsetTypeEnum
        {
            Below = 1,
            Above = 2
        }

        string m_ModulationName;

        string m_Description;

        Megahertz m_CarrierFrequency;

        Kilohertz m_ENBW;

        Kilohertz m_StartFrequencyOffset;

        Kilohertz m_EndFrequencyOffset;

        int m_NumberOfPoints;

        Kilohertz m_BinSize;

        Watt m_SignalPower;

        /// <summary>
        /// Key is the DAQ value and the value is the C/I returned by GetDesiredCI. Load adds to
        /// this map without clearing it, and Dictionary.Add throws on a DAQ key that repeats within
        /// a file or across repeated Load calls.
        /// </summary>
        private Dictionary<double, double> m_DAQ_CPC_Collection = new Dictionary<double, double>();

        private FilterEnum m_Filter = FilterEnum.ButterworthFilter_4_3;

        bool m_IsAnalog;

        bool m_IsDigital;

        String m_BandwidthType;

        /// <summary>
        /// There is one linear power value per bin, sized to NumberOfPoints. Bin i sits at
        /// StartFrequencyOffset + i*BinSize kHz.
        /// </summary>
        double[] m_MeasuredPowerPerBinInWatts;

        public String ModulationName
        {
            get { return m_ModulationName; }
            set { m_ModulationName = value; }
        }

        public String Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public Megahertz CarrierFrequency
        {
            get { return m_CarrierFrequency; }
            set { m_CarrierFrequency = value; }
        }

        public Kilohertz ENBW
        {
            get { return m_ENBW; }
            set { m_ENBW = value; }
        }

        public Kilohertz StartFrequencyOffset
        {
            get { return m_StartFrequencyOffset; }
            set { m_StartFrequencyOffset = value; }
        }

        public Kilohertz EndFrequencyOffset
        {
            get { return m_EndFrequencyOffset; }
            set { m_EndFrequencyOffset = value; }
        }

        public Kilohertz BinSize
        {
            get { return m_BinSize; }
            set { m_BinSize = value; }
        }

        public Watt SignalPower
        {
            get { return m_SignalPower; }
            set { m_SignalPower = value; }
        }

        public FilterEnum Filter
        {
            get { return m_Filter; }
            set { m_Filter = value; }
        }

        public bool IsAnalog
        {
            get { return m_IsAnalog; }
            set { m_IsAnalog = value; }
        }

        public bool IsDigital
        {
            get { return m_IsDigital; }
            set { m_IsDigital = value; }
        }

        public String BandwidthType
        {
            get { return m_BandwidthType; }
            set { m_BandwidthType = value; }
        }

        public ACPRCalculator(string a_ACPFullFileName)
        {
            Load(a_ACPFullFileName);
        }

        /// <summary>
        /// Returns false and logs when a required field is missing or invalid. Fields read before
        /// the failure point have already been overwritten by then.
        /// </summary>
        public bool Load(string a_ACPFullFileName)
        {
            if (!FileHelper.IsExisting(a_ACPFullFileName))
            {
                Log.Error("Cannot Load Adjacent Channel Power file: " + a_ACPFullFileName);
                return false;
            }

            StreamReader sr = new StreamReader(a_ACPFullFileName);
            string strLine = sr.ReadToEnd();
            sr.Close();


            // Read Header Block
            m_ModulationName = StringHelper.GetKeyValue(strLine, "ModulationName", "=:", "\r\n\t");
            if (String.IsNullOrEmpty(m_ModulationName))
            {
                Log.Error("Name field is missing in " + a_ACPFullFileName);
                return false;
            }

            m_Description = StringHelper.GetKeyValue(strLine, "Description", "=:", "\r\n\t");

            string str_value = StringHelper.GetKeyValue(strLine, "CarrierFrequency", "=:", "\r\n\t");
            m_CarrierFrequency = Megahertz.Parse(str_value);

            str_value = StringHelper.GetKeyValue(strLine, "ENBW", "=:", "\r\n\t");
            m_ENBW = Kilohertz.Parse(str_value);

            // A missing or zero ENBW falls back to 6.25 kHz, so later arithmetic never divides by
            // or halves a zero bandwidth.
            if (m_ENBW.IsNaN() || (m_ENBW == 0)) m_ENBW = 6.25; //Before it was 5.00 in some of ACP files

            m_BandwidthType = StringHelper.GetKeyValue(strLine, "BandwidthType", "=:", "\r\n\t");

            m_IsAnalog = StringHelper.GetKeyValue_Bool(strLine, "IsAnalog", "=:", "\r\n\t");
            m_IsDigital = StringHelper.GetKeyValue_Bool(strLine, "IsDigital", "=:", "\r\n\t");

            // If the Filter key is absent or does not name a known type, the 4-pole/3-cascade
            // Butterworth is used.
            m_Filter = FilterEnum.ButterworthFilter_4_3;
            str_value = StringHelper.GetKeyValue(strLine, "Filter", "=", "\r\n\t");
            if (!String.IsNullOrEmpty(str_value)) 
            {

             
                if (str_value.Contains("Butterworth")) 
                {
                    int cascades = StringHelper.GetKeyValue_Int32(str_value, "cascades", ":", "- \r\n\t");
                    int poles = StringHelper.GetKeyValue_Int32(str_value, "poles", ":", "- \r\n\t");
  
                    // The switch is on the parsed "poles" number; "cascades" is read but not used
                    // to pick the filter. Any value other than 4, 5 or 10 falls back to the
                    // default.
                    switch (poles)
                    {
                        case (4):
                            m_Filter = FilterEnum.ButterworthFilter_4_3;
                            break;
                        case (5):
                            m_Filter = FilterEnum.ButterworthFilter_5_4;
                            break;
                        case (10):
                            m_Filter = FilterEnum.ButterworthFilter_10_4;
                            break;
                        default:
                            m_Filter = FilterEnum.ButterworthFilter_4_3;
                            break;
                    }
                }
                else if (str_value.Contains("RRC")) 
                {
                    m_Filter = FilterEnum.RRCFilter;
                }
                else if (str_value.Contains("ACPR"))
                {
                    m_Filter = FilterEnum.ACPR;
                }
            }



            // read DAQ - CPC pairs
            str_value = StringHelper.GetKeyValue(strLine, "DAQ_CPC", "=", "\r\n\t");
            // Pairs are separated by ';'. Empty entries, such as a trailing ';', are dropped
            // before parsing.
            string[] ListOfDAQ_CPCpairs = str_value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (ListOfDAQ_CPCpairs != null && ListOfDAQ_CPCpairs.Length > 0)
            {
                KeyValuePair<double, double> pair;
                foreach (string DAQ_CPC_pair in ListOfDAQ_CPCpairs)
                {
                    pair = StringHelper.GetKeyValuePair_Double(DAQ_CPC_pair);
                    m_DAQ_CPC_Collection.Add(pair.Key, pair.Value);
                }
            }


            //Read MeasurementFrequencyOffsetArray Block
            str_value = StringHelper.GetKeyValue(strLine, "StartFrequencyOffset", "=:", "\r\n\t");
            if (String.IsNullOrEmpty(str_value))
            {
                Log.Error("StartFrequencyOffset field is missing in "+ a_ACPFullFileName);
                return false;
            }
            m_StartFrequencyOffset = Kilohertz.Parse(str_value);

            str_value = StringHelper.GetKeyValue(strLine, "EndFrequencyOffset", "=:", "\r\n\t");
            if (String.IsNullOrEmpty(str_value))
            {
                Log.Error("EndFrequencyOffset field is missing in " + a_ACPFullFileName);
                return false;
            }
            m_EndFrequencyOffset = Kilohertz.Parse(str_value);


            str_value = StringHelper.GetKeyValue(strLine, "NumberOfPoints", "=:", " \r\n\t");
            if (String.IsNullOrEmpty(str_value))
            {
                Log.Error("NumberOfPoints field is missing in " + a_ACPFullFileName);
                return false;
            }
            m_NumberOfPoints = Convert.ToInt32(str_value);

            // Three or more points are required for the measured table.
            if (m_NumberOfPoints <= 2)
            {
                Log.Error("NumberOfPoints must be greater than 2! Error in " + a_ACPFullFileName);
                return false;
            }
            str_value = StringHelper.GetKeyValue(strLine, "BinSize", "=:", "\r\n\t");
            if (String.IsNullOrEmpty(str_value))
            {
                Log.Error("BinSize field is missing in "+ a_ACPFullFileName);
                return false;
            }
            m_BinSize = Kilohertz.Parse(str_value);

            // A bin width under 0.001 kHz is rejected because the offset-to-index conversion
            // divides by BinSize.
            if (m_BinSize < 0.001)
            {
                 Log.Error("Incorrect BinSize field in " + a_ACPFullFileName);
                return false;
            }


            //Read Measured Power (START - END) Block
            int start_pos = strLine.IndexOf("-START-");
            // A check of < 1 also rejects a marker found at position 0, so the header must come
            // before -START-.
            if (start_pos < 1)
            {
                Log.Error("Missing -START- line in "+ a_ACPFullFileName);
                return false;
            }

            int end_pos = strLine.IndexOf("-END-");
            if (end_pos < 1)
            {
                Log.Error("Missing -END- line in "+ a_ACPFullFileName);
                return false;
            }

            m_MeasuredPowerPerBinInWatts = new double[m_NumberOfPoints];
            string measuredPowerTable = strLine.Substring(start_pos, end_pos - start_pos);
            String[] measuredLines = measuredPowerTable.Split(new String[] { "\r\n" }, m_NumberOfPoints + 1, StringSplitOptions.RemoveEmptyEntries);
            int i = 0;
            // start from 1, skip 1st line(-start-)
            double val;
            double PowerInWatt = 0;
            // j starts at 1 to skip the -START- line itself. If the table has fewer lines than
            // declared, the remaining bins stay at 0.
            for (int j = 1; j < measuredLines.Length; j++)
            {
                val = Convert.ToDouble(measuredLines[j].ToLower());
                PowerInWatt += val;
                m_MeasuredPowerPerBinInWatts[i] = val;
                i++;
            }
            // Total signal power is the sum of all measured bins. It is the numerator of every
            // ratio computed below.
            m_SignalPower = PowerInWatt;

            return true;
        }

        /// <summary>
        /// This function CAN NOT handle at .this boundaries. 
        /// -For example, if offset is 0, we may pass this boundary.
        /// -In addition, if the offset is too big, we may exceed .this
        /// limits
        /// </summary>
        /// <param name="a_StartOffsetIndex">index of the first bin</param>
        /// <param name="a_EndOffsetIndex">index of the last bin</param>
        /// <returns></returns>
        private double ACPR(int a_StartOffsetIndex, int a_EndOffsetIndex)
        {
            // Indices must lie within 0..NumberOfPoints-1; otherwise the result is NaN and an
            // error is logged, not an exception.
            if (a_StartOffsetIndex < 0 || a_StartOffsetIndex >= m_NumberOfPoints)
            {
                Log.Error("Incorrect Start Offset Index in while calculating Adjacent channel Protection Ratio");
                return double.NaN; 
            }

            if (a_EndOffsetIndex < 0 || a_EndOffsetIndex >= m_NumberOfPoints)
            {
                Log.Error("Incorrect End Offset Index in while calculating Adjacent channel Protection Ratio");
                return double.NaN;
            }

            int tmp;
            // The indices are swapped so the summation always runs from the lower bin to the
            // higher, whichever order the caller passes them in.
            if (a_EndOffsetIndex < a_StartOffsetIndex)
            {
                tmp = a_StartOffsetIndex;
                a_StartOffsetIndex = a_EndOffsetIndex;
                a_EndOffsetIndex = tmp;
            }

            double sigmaPowerInWatts = 0;
            for (int i = a_StartOffsetIndex; i <= a_EndOffsetIndex; ++i)
            {
                sigmaPowerInWatts += m_MeasuredPowerPerBinInWatts[i];
            }

            // The ratio is total power over in-band power, in dB. If the selected bins sum to
            // zero, this gives +infinity.
            return 10 * Math.Log10(m_SignalPower.Value / sigmaPowerInWatts);//in dB
        }

        /// <summary>
        /// Calculates Adjacent Channel Power applying a rectangular bandwidth filter
        /// </summary>
        /// <param name="a_VictimENBW">Victim ENBW in kHz</param>
        /// <param name="a_SignAdjustedOffsetFrequency">positive for above, negative for below</param>
        /// <returns></returns>
        public double ACPR(Kilohertz a_SignAdjustedOffsetFrequency, Kilohertz a_VictimENBW)
        {
            Kilohertz StartFreqOffset;
            Kilohertz EndFreqOffset;

            // The victim band is centred on the signed offset. For offset -9.375 with ENBW 6.25,
            // it spans -12.5 to -6.25 kHz.
            Kilohertz HalfVictimEnbw = a_VictimENBW / 2;

            StartFreqOffset = (a_SignAdjustedOffsetFrequency - HalfVictimEnbw);
            EndFreqOffset = (a_SignAdjustedOffsetFrequency + HalfVictimEnbw);

            // The frequency is converted to a bin index by truncation toward zero. For example,
            // with Start = -12.5, BinSize = 0.1 and an edge at -12.5, the index is 0. Edges beyond
            // the measured range produce out-of-range indices, which give NaN.
            int aStartOffset = (int)((StartFreqOffset.Value - m_StartFrequencyOffset.Value) / m_BinSize.Value);
            int aEndOffset = (int)((EndFreqOffset.Value - m_StartFrequencyOffset.Value) / m_BinSize.Value);

            return ACPR(aStartOffset, aEndOffset);
        }


        private double ACPRButterworth(Kilohertz a_VictimENBW, Kilohertz a_SignAdjustedOffsetFrequency
            , int a_NumPoles, int a_NumCascades)
        {
            // f0 is the filter corner frequency scaled from the victim ENBW using a per-pole-count
            // fit. For 4 poles and 6.25 kHz, f0 is about 3.71 kHz.
            double f0;
            switch (a_NumPoles)
            {
                case 4:
                    f0 = -0.000000078037 + (0.594 * a_VictimENBW.Value);
                    break;
                case 5:
                    f0 = +0.00000033012 + (0.595060 * a_VictimENBW.Value);
                    break;
                case 10:
                    f0 = +0.000000518077 + (0.546710 * a_VictimENBW.Value);
                    break;
                default:
                    Log.Error("Invalid Number of poles in ACPRButterworth");
                    return double.NaN;
            }

            double nf;
            double fun;
            double ystar;
            double sigmaPowerInWatts = 0;

            double fstar = a_SignAdjustedOffsetFrequency.Value;
            double NN = a_NumPoles * 2;

            for (int i = 0; i < m_NumberOfPoints; ++i)
            {
                double freq_i = m_StartFrequencyOffset.Value + (i * m_BinSize.Value);
                // This is the attenuation in dB at bin i: cascades * 10*log10(1 + ((f -
                // f*)/f0)^(2N)). At f = f* it is 0 dB, and at one f0 away it is cascades * 3.01
                // dB.
                nf = a_NumCascades * 10 * Math.Log10(1 + (Math.Pow((((freq_i - fstar)) / (double)f0), NN)));
                // Each bin is weighted by the filter response in linear terms instead of being cut
                // at band edges, so every bin contributes to the sum.
                ystar = m_MeasuredPowerPerBinInWatts[i] * Math.Pow(10, -nf / 10.0);

                //add value
                sigmaPowerInWatts = sigmaPowerInWatts + ystar;
            }

            return 10 * Math.Log10(m_SignalPower.Value / sigmaPowerInWatts);
        }


        /// <summary>
        /// Victim ENBW depends on interferer ENBW, therefore this value shall be passed!
        /// </summary>
        /// <param name="a_OffsetFrequency">Abs of offset frequency in kHz</param>
        /// <param name="a_OffsetTypeEnum">above or below</param>
        /// <param name="a_LowestACPR">True to measure from the lowest to maximum ENBW</param>
        /// <param name="a_VictimENBW">Victim's ENBW</param>
        /// <returns>ACPR in dB</returns>
        public double ACPR(Kilohertz a_VictimENBW, Kilohertz a_OffsetFrequency, OffsetTypeEnum a_OffsetTypeEnum, bool a_LowestACPR)
        {
            Kilohertz SignAdjustedOffsetFrequency = a_OffsetFrequency;
            // Below offsets are made negative to match the sign convention of the measured bin
            // axis, where negative offsets lie below the carrier.
            if (a_OffsetTypeEnum == OffsetTypeEnum.Below) SignAdjustedOffsetFrequency = -a_OffsetFrequency;

            return ACPR(SignAdjustedOffsetFrequency, a_VictimENBW);
        }

        /// <summary>
        /// Victim ENBW depends on interferer ENBW, therefore this value shall be passed!
        /// </summary>
        /// <param name="a_OffsetFrequency">Abs of offset frequency in kHz</param>
        /// <param name="a_OffsetTypeEnum">Above or Below</param>
        /// <param name="a_VictimENBW">Victim's ENBW</param>
        /// <param name="a_CalculationalMethod">Calculational Method</param>
        /// <returns>ACPR in dB</returns>
        public double ACPR(Kilohertz a_VictimENBW, Kilohertz a_OffsetFrequency
            , OffsetTypeEnum a_OffsetTypeEnum, FilterEnum a_CalculationalMethod)
        {
            Kilohertz SignAdjustedOffsetFrequency = a_OffsetFrequency;
            if (a_OffsetTypeEnum == OffsetTypeEnum.Below) SignAdjustedOffsetFrequency = -a_OffsetFrequency;

            switch (a_CalculationalMethod)
            {
                case FilterEnum.ACPR:
                    return ACPR(SignAdjustedOffsetFrequency, a_VictimENBW);

                case FilterEnum.ButterworthFilter_4_3:
                    return ACPRButterworth(a_VictimENBW, SignAdjustedOffsetFrequency, 4, 3);

                case FilterEnum.ButterworthFilter_5_4:
                    return ACPRButterworth(a_VictimENBW, SignAdjustedOffsetFrequency, 5, 4);

                case FilterEnum.ButterworthFilter_10_4:
                    return ACPRButterworth(a_VictimENBW, SignAdjustedOffsetFrequency, 10, 4);          

                // FilterEnum.RRCFilter has no case of its own and falls through to the rectangular
                // ACPR.
                default:
                    return ACPR(SignAdjustedOffsetFrequency, a_VictimENBW);
            }
        }

        // Offset frequency in KHz, Victim ENBW in KHz, i.e. 10-3 dB bandwitdh
        public double ACPR(Kilohertz a_OffsetFrequency, double a_VictimENBWInKHz)
        {
            // The offset is always treated as Below, and the filter comes from the loaded file.
            // The double argument converts implicitly to Kilohertz for the victim ENBW.
            return ACPR(a_VictimENBWInKHz, a_OffsetFrequency, OffsetTypeEnum.Below, m_Filter);
        }

        public double GetDesiredCI(double a_DAQ)
        {
            // The lookup uses exact double equality on the DAQ key, so 3.4 and 3.40001 do not
            // match. Any unmatched value returns 17.0.
            if (m_DAQ_CPC_Collection.ContainsKey(a_DAQ))
            {
                return m_DAQ_CPC_Collection[a_DAQ];
            }

            return 17.0;
        }

        public bool Test()
        {
            ACPR(6.25, 9.375, OffsetTypeEnum.Below, FilterEnum.ButterworthFilter_4_3);

            return true;
        }
    }
}
