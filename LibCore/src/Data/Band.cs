/*
 * Describes a radio frequency band as a band type plus an optional TV sub-type, and maps it to
 * names, frequency limits, default dB levels and time-variability percentages held in static
 * tables. Each per-band lookup first turns the BandType into a position with GetBandIndex and then
 * reads the parallel arrays at that position, so the arrays and that switch must stay in the same
 * order. The TV sub-type is a separate index into the thirteen-entry sub-type tables, and four
 * sub-band tables drive conversion between TV channel numbers and frequencies. A band can be built
 * from a type, an int, a frequency or a name; it is persisted through ISerializable, and a default
 * band is read from and written to application settings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LibCore.Helpers;
using LibCore;
using LibCore.Units;

namespace LibCore.Data
{
	/// <summary>
	/// Struct definition for frequency bands.
	/// Usage Example: string myName = Band.BandNames   [7]
	/// </summary>

	[Serializable]
	public struct Band : ISerializable
	{
		#region Band Definition Constants
		/// <summary>
		/// Limits and defaults in MHz for each band; the PPB, 800, UHF, VHFHI, FM, PLO and VHFLO
		/// limits also drive GetBandTypeByFrequency, so changing them moves the classification
		/// boundaries.
		/// </summary>
		private const double c_NONE_MinFreq    =  500.0;
		private const double c_NONE_DefFreq    =  500.0;
		private const double c_NONE_MaxFreq    =  500.0;

		private const double c_AM_MinFreq      =    0.5;
		private const double c_AM_DefFreq      =    1.0;
		private const double c_AM_MaxFreq      =    1.5;

		private const double c_TV_MinFreq      =   54.0;
		private const double c_TV_DefFreq      =  453.0;
		private const double c_TV_MaxFreq      =  806.0;

		private const double c_VHFLO_MinFreq   =   30.0;
		private const double c_VHFLO_DefFreq   =   40.0;
		private const double c_VHFLO_MaxFreq   =   71.0;

		private const double c_PLO_MinFreq     =   72.0;
		private const double c_PLO_DefFreq     =   75.0;
		private const double c_PLO_MaxFreq     =   78.0;

		private const double c_FM_MinFreq      =   80.0;
		private const double c_FM_DefFreq      =   90.0;
		private const double c_FM_MaxFreq      =  110.0;

		private const double c_VHFHI_MinFreq   =  150.0;
		private const double c_VHFHI_DefFreq   =  153.0;
		private const double c_VHFHI_MaxFreq   =  222.0;

		private const double c_UHF_MinFreq     =  406.0;
		private const double c_UHF_DefFreq     =  453.0;
		private const double c_UHF_MaxFreq     =  512.0;

		private const double c_800_MinFreq     =  806.0;
		private const double c_800_DefFreq     =  900.0;
		private const double c_800_MaxFreq     = 5000.0;

		private const double c_MW_MinFreq      = 10000.0;
		private const double c_MW_DefFreq      = 20000.0;
		private const double c_MW_MaxFreq      = 20000.0;


		private const double c_ALL_MinFreq     =    0.5;
		private const double c_ALL_DefFreq     = 1000.0;
		private const double c_ALL_MaxFreq     = 20000.0;

		private const double c_PPB_MinFreq      = 1427.0;
		private const double c_PPB_DefFreq      = 1430.0;
		private const double c_PPB_MaxFreq     = 1432.0;

		//************** Static variables ******************
		// This array MUST correspond in position to the BandType enum
		private static string[] m_BandNames = new string[]{ 	"None", 
																"AM", 
																"FM", 
																"TV", "VHFLo", "VHFHi", "UHF", "800",
																"MW", "All", "PAGLo", "PAGPB" };

		/// <summary>
		/// Minimum, median and maximum frequencies are read, like m_BandNames, at the position
		/// GetBandIndex returns: None, AM, FM, TV, VHFLo, VHFHi, UHF, 800, MW, All, PAGLo, PAGPB.
		/// Adding a band needs an entry in every one of these arrays and a case in GetBandIndex.
		/// </summary>
		private static double[] m_MinFrequencyForEachBand = new double[]{	c_NONE_MinFreq,   
																		c_AM_MinFreq,     
																		c_FM_MinFreq,     
																		c_TV_MinFreq,   
																		c_VHFLO_MinFreq,
																		c_VHFHI_MinFreq,
																		c_UHF_MinFreq,  
																		c_800_MinFreq,    
																		c_MW_MinFreq, 
																		c_ALL_MinFreq,
																		c_PLO_MinFreq, 
																		c_PPB_MinFreq};

		private static double[] m_MedianFrequencyForEachBand = new double[]{	c_NONE_DefFreq, 
																		c_AM_DefFreq,   
																		c_FM_DefFreq,   
																		c_TV_DefFreq, 
																		c_VHFLO_DefFreq, 
																		c_VHFHI_DefFreq, 
																		c_UHF_DefFreq,
																		c_800_DefFreq,   
																		c_MW_DefFreq,
																		c_ALL_DefFreq,
																		 c_PLO_DefFreq,
																		 c_PPB_DefFreq};

		private static double[] m_MaxFrequencyForEachBand = new double[]{	c_NONE_MaxFreq, 
																		c_AM_MaxFreq,   
																		c_FM_MaxFreq,       
																		c_TV_MaxFreq,  
																		c_VHFLO_MaxFreq, 
																		c_VHFHI_MaxFreq, 
																		c_UHF_MaxFreq,  
																		c_800_MaxFreq,   
																		c_MW_MaxFreq,
																		c_ALL_MaxFreq,
																		c_PLO_MaxFreq,
																		c_PPB_MaxFreq };

		/// <summary>
		/// Default dB per band in the same twelve-position order; a positive TV sub-type bypasses
		/// this table in GetBandDefDB.
		/// </summary>
		private static double[] m_DefDBForEachBand = new double[]{37.0, 1.0, 60.0, 64.0, 31.0, 37.0, 39.0, 40.0, 40.0, 37.0, 31.0, 40.0};

		/// <summary>
		/// TV sub-type names; the position of a name is the sub-type value kept in m_BandSubTypeTV,
		/// with 0 meaning no sub-type, and GetFrequencyByChannel treats names starting with "A"
		/// differently.
		/// </summary>
		private static string[] m_BandSubTV = new string[]{ "None", "AFLo", "AFHi", "AFUHF", "ALLo", "ALHi", "ALUHF", "DFLo", "DFHi", "DFUHF", "DLLo", "DLHi", "DLUHF" };

		/// <summary>
		/// Default time-variability percentages and dB levels per TV sub-type, thirteen entries
		/// each to match m_BandSubTV; both are indexed directly by the sub-type, so it must stay
		/// between 0 and 12.
		/// </summary>
		private static double[] m_DefPctTimeVarBandSubTV = new double[]{ 50.0, 50.0, 50.0, 50.0, 90.0, 50.0, 50.0, 50.0, 90.0, 90.0, 90.0, 90.0, 90.0 };
		private static double[] m_DefDBBandSubTV         = new double[]{ 64.0, 47.0, 56.0, 64.0, 57.0, 66.0, 74.0, 28.0, 36.0, 41.0, 37.0, 46.0, 51.0 };

		// This array aligns, in index order, with the MinFrequencyTV array to translate screen min max values 
		private static double[] m_MinFrequencyBandSubTV = new double[]{  54.0, 76.0, 174.0, 470.0  };
		/// <summary>
		/// Each of the four positions is one TV sub-band: a frequency window in MHz, a channel
		/// window, and the linear rule frequency = channel * multiplier + constant that converts
		/// between them.
		/// </summary>
		private static double[] m_MaxFrequencyBandSubTV = new double[]{  70.0, 82.0, 210.0, 806.0  };
		private static double[] m_MinChannelBandSubTV   = new double[]{   2.0,  5.0,   7.0,  14.0  };
		private static double[] m_MaxChannelBandSubTV   = new double[]{   4.0,  6.0,  13.0,  70.0  };
		private static double[] m_ConstantChannelBandSubTV = new double[]{ 42.0, 46.0, 132.0, 386.0};
		private static double[] m_MultiplierChannelBandSubTV = new double[]{ 6.0, 6.0, 6.0, 6.0 };
		// This one lines up style wise with the others but reveals the badness of the method
		private static double[] m_AnalogAdditiveChannelBandSubTV = new double[]{ 0.25, 0.25, 0.25, 0.25 };

		/// <remarks>
		/// Partial list of current channels in use
		///           MIN              MAX
		/// UHF       470 - 22 = 448     806    
		/// VHFHI     174 - 7  = 167     210
		/// VHFLO      54 - 2  =  52      70
		/// FM         76 - 5  =  71      82
		/// </remarks>
		#endregion
		public const int c_ClassVersion = 1;

		private BandType m_BandType;

		/// <summary>
		/// Position in m_BandSubTV; 0 keeps the band-level defaults, and any positive value
		/// switches DefDB and DefTV to the sub-type tables.
		/// </summary>
		public int m_BandSubTypeTV;

		/// <summary>
		/// Default struct value: the zero value of BandType with sub-type 0.
		/// </summary>
		public static readonly Band Empty;

		#region Properties
		/// <summary>
		/// Gets or sets the BandType type of this object
		/// </summary>
		public BandType BandType
		{
			get { return m_BandType; }
			set { m_BandType = value; }
		}

		/// <summary>
		/// Gets or sets the TV SubType type of this object
		/// </summary>
		public int BandSubTypeTV
		{
			get { return m_BandSubTypeTV; }
			set { m_BandSubTypeTV = value;}
		}
		/// <summary>
		/// Gets the lookup index of this object.
		/// </summary>
		public int BandIndex
		{
			get { return GetBandIndex(m_BandType); }
		}

		/// <summary>
		/// Gets or sets the name of this object.
		/// Assigns the same Name if the name is unknown
		/// </summary>
		public string BandName
		{
			get { return GetBandName(m_BandType); }
			// Setting a name re-parses it by its first letter and leaves the TV sub-type
			// unchanged.
			set { m_BandType = GetBandTypeByName(value); }
		}

		/// <summary>
		/// Gets or sets the frequency of this object.
		/// Changes the Name if the new frequency
		/// does not match a predefined type.
		/// </summary>
		public Megahertz Frequency
		{
			// Reading returns the band's median, not the value last set; writing 100 MHz selects
			// FM and reads back 90.
			get { return GetBandMedianFrequency(m_BandType); }
			set { m_BandType = GetBandTypeByFrequency(value); }
		}

		public Megahertz MinFrequency
		{
			get { return GetBandMinFrequency(m_BandType); }
		}

		public Megahertz MediumFrequency
		{
			get { return GetBandMedianFrequency(m_BandType); }
		}

		public Megahertz MaxFrequency
		{
			get { return GetBandMaxFrequency(m_BandType); }
		}

		public dBµ  DefDB
		{
			get { return GetBandDefDB(m_BandType, m_BandSubTypeTV); }
		}

		public double DefTV
		{
			get { return GetBandDefChartTimeVar(); }
		}

		public bool IsNone
		{
			get { return BandType == BandType.None; }
		}

		public bool IsAll
		{
			get { return BandType == BandType.All; }
		}
		#endregion

		#region Constructors
		public Band(BandType a_BandType)
		{
			m_BandType = a_BandType;
			m_BandSubTypeTV = 0;
		}

		public Band(BandType a_BandType, int a_BandSubType)
		{
			m_BandType = a_BandType;
			m_BandSubTypeTV = a_BandSubType;
		}

		public Band(int a_BandTypeValue)
		{
			try
			{
				// Any int is stored; values that GetBandIndex does not map are looked up at
				// position 0 by every table getter.
				m_BandType = (BandType)a_BandTypeValue;
				m_BandSubTypeTV = 0;
			}
			catch
			{
				m_BandType = BandType.None;
				m_BandSubTypeTV = 0;
			}
		}

		public Band(Megahertz a_Frequency)
		{
			// The sub-type is reset to 0, and since classification never returns BAND_TV, no
			// sub-type can apply here.
			m_BandType = GetBandTypeByFrequency(a_Frequency);
			m_BandSubTypeTV = 0;
		}

		public Band(string a_BandName)
		{
			m_BandType = GetBandTypeByName(a_BandName);
			m_BandSubTypeTV = 0;
			// Only the exact, case-sensitive name "TVD" gets sub-type 1, which is "AFLo" in
			// m_BandSubTV; GetBandTypeByName has already mapped it to BAND_TV by its first letter.
			if (a_BandName == "TVD") { m_BandSubTypeTV = 1; }
		}
		#endregion

		#region ISerializable Members
		public Band(SerializationInfo info, StreamingContext context)
		{
			// The version entry must be present, since GetInt32 throws for a missing entry, but
			// its value does not change how the rest is read.
			int _versionInfo = info.GetInt32("c_ClassVersion");
			// The stored sub type is read back with the band type.
			m_BandSubTypeTV = info.GetInt32("m_BandSubTypeTV");
			object _Value = info.GetValue("m_BandType", typeof(BandType));
			// A stored value that is not a BandType falls back to None and keeps the sub-type
			// already read.
			if (_Value is BandType)
			{
				m_BandType = (BandType)_Value;
				return;
			}

			m_BandType = BandType.None;
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// These key names are the ones the serialization constructor reads, so both must
			// change together.
			info.AddValue("c_ClassVersion", c_ClassVersion);
			info.AddValue("m_BandType", m_BandType);
			info.AddValue("m_BandSubTypeTV", m_BandSubTypeTV);
		}
		#endregion

		#region Operator Overloads
		public override string ToString() { return BandName; }
		public static implicit operator Band(string a_BandName) { return new Band(a_BandName); }
		public static implicit operator string(Band a_Band) { return a_Band.BandName; }
		public static bool operator ==(Band a_LHS, BandType a_RHS) { return a_LHS.BandType == a_RHS;; }
		public static bool operator !=(Band a_LHS, BandType a_RHS) { return a_LHS.BandType != a_RHS; }
		#endregion



		#region Static Functions
		/// <summary>
		/// Tests the PAGPB window first and then descending upper limits, so each band runs from
		/// just above the next lower band's maximum up to its own: 1430 gives BAND_PAGPB, 1500
		/// gives BAND_800, 300 gives BAND_UHF, 71 and 75 give BAND_PAGLO, 50 gives BAND_VHFLO and
		/// anything below 30 gives None. BAND_AM, BAND_TV and All are never returned.
		/// </summary>
		public static BandType GetBandTypeByFrequency(Megahertz a_Frequency)
		{
			double _Frequency = a_Frequency.Value;
			// The PAGPB window lies inside the 800 range, so it has to be tested before the
			// upper-limit chain.
			if ((_Frequency >= c_PPB_MinFreq) && (_Frequency <= c_PPB_MaxFreq))
				return BandType.BAND_PAGPB;
			if (_Frequency > c_800_MaxFreq)
				return BandType.BAND_MW;
			if (_Frequency > c_UHF_MaxFreq)
				return BandType.BAND_800;
			if (_Frequency > c_VHFHI_MaxFreq)
				return BandType.BAND_UHF;
			if (_Frequency > c_FM_MaxFreq)
				return BandType.BAND_VHFHI;
			if (_Frequency > c_PLO_MaxFreq)
				return BandType.BAND_FM;
			if (_Frequency >= c_VHFLO_MaxFreq)
				return BandType.BAND_PAGLO;
			if (_Frequency >= c_VHFLO_MinFreq)
				return BandType.BAND_VHFLO;

			return BandType.None;
		}

		/// <summary>
		/// Only the TV band yields a channel; other bands, and frequencies outside every sub-band
		/// window, return 0.
		/// </summary>
		public static int GetChannelByFrequency(Megahertz a_Frequency, BandType a_BandType)
		{
			int Channel = 0;
			if (a_BandType == BandType.BAND_TV)
			{
				int i = 0;
				int BSindex = -1;
				// The frequency is truncated to whole MHz before matching, so 70.9 falls in the 54
				// to 70 window.
				int _Frequency = (int)a_Frequency.Value;
				do	 // Known BSTV
				{
					// The loop stops at the first window that contains the frequency.
					if ( (m_MinFrequencyBandSubTV[i] <= _Frequency) && 
						 (m_MaxFrequencyBandSubTV[i] >= _Frequency))
						BSindex = i;
					i++;
				}
				while ((i < m_MinFrequencyBandSubTV.Length) && (BSindex == -1));

				if ((BSindex >= 0) && (m_MultiplierChannelBandSubTV[BSindex] != 0d))	  // do the math
				{
					double X = _Frequency;
					// Channel = (frequency - constant) / 6, truncated: 500 MHz falls in the 470 to
					// 806 window and gives (500 - 386) / 6 = 19, and 60 MHz gives (60 - 42) / 6 =
					// 3.
					Channel = (int)((X - m_ConstantChannelBandSubTV[BSindex]) /  m_MultiplierChannelBandSubTV[BSindex]);
				}
			}
			return( Channel );
		}

		/// <summary>
		/// Inverse of GetChannelByFrequency for TV: the first channel window that contains
		/// a_Channel picks the sub-band, and other bands or unmatched channels return 0 MHz.
		/// </summary>
		public static Megahertz GetFrequencyByChannel(double a_Channel, BandType a_BandType, int a_BandSubTypeTV)
		{
			int i = 0;
			int BSindex = -1;
			Megahertz Frequency = 0.0;

			if (a_BandType == BandType.BAND_TV)
			{  // test for known vhfHi
				do
				{
					if( (m_MinChannelBandSubTV[i] <= a_Channel) && (m_MaxChannelBandSubTV[i] >= a_Channel))
						BSindex = i;
					i++;
				}
				while ((i < m_MinChannelBandSubTV.Length) && (BSindex == -1));
			}
			if (BSindex >= 0)
			{
				double X = a_Channel;
				Frequency = X * m_MultiplierChannelBandSubTV[BSindex] + m_ConstantChannelBandSubTV[BSindex];
				// The sub-type indexes m_BandSubTV, so it must lie between 0 and 12; for names
				// starting with "A" the analog offset is added, turning channel 19 from 19 * 6 +
				// 386 = 500 into 500.25, while sub-type 0 ("None") keeps 500.
				if (m_BandSubTV[a_BandSubTypeTV].Substring(0, 1) == "A")
					Frequency.Value = Frequency.Value + m_AnalogAdditiveChannelBandSubTV[BSindex];
			}

			return (Frequency);
		}

		// Static Property Helper Functions
		public static int GetBandIndex(BandType a_BandType)
		{
			// Fixes the table position of each band type; unmapped values share position 0 with
			// None.
			switch (a_BandType)
			{
				case BandType.None: return 0;
				case BandType.BAND_AM: return 1;
				case BandType.BAND_FM: return 2;
				case BandType.BAND_TV: return 3;
				case BandType.BAND_VHFLO: return 4;
				case BandType.BAND_VHFHI: return 5;
				case BandType.BAND_UHF: return 6;
				case BandType.BAND_800: return 7;
				case BandType.BAND_MW: return 8;
				case BandType.All: return 9;
				case BandType.BAND_PAGLO: return 10;
				case BandType.BAND_PAGPB: return 11;
				default: return 0;
			}

		}

		/// <summary>
		/// Returns the position of a sub-type name in m_BandSubTV, compared case-insensitively, so
		/// "dfhi" gives 8; unknown names and "None" both give 0, and a null name throws on ToUpper.
		/// </summary>
		public static  int SetBandSubTVIndex(string a_BandSubType)
		{
			int i = 0;
			int BSindex = 0;

			do	 // Known BSTV
			{
				if (a_BandSubType.ToUpper() == m_BandSubTV[i].ToUpper())
					BSindex = i;
				i++;
			}
			while ((i < m_BandSubTV.Length) && (BSindex == 0));
			return( BSindex );
			
		}


		/// <summary>
		/// Dispatches on the first letter of the trimmed, upper-cased name and uses substring tests
		/// to split A, V and P. Each entry of m_BandNames maps back to its own type: "VHFHi" has no
		/// L and becomes BAND_VHFHI, and "PAGPB" becomes BAND_PAGPB.
		/// </summary>
		public static BandType GetBandTypeByName(string a_BandName)
		{
			a_BandName = StringHelper.TrimOutside(a_BandName, StringHelper.TrimOutsideTypeEnum.FrontBack);

			// An empty name returns None before a_BandName[0] is read.
			if (string.IsNullOrEmpty(a_BandName)) { return BandType.None; }

			a_BandName = a_BandName.ToUpper();

			switch (a_BandName[0])
			{
				case 'A':
					if (a_BandName.Contains("AM")) { return BandType.BAND_AM; }
					if (a_BandName.Contains("ALL")) { return BandType.All; }
					return BandType.None;
				case 'F': return BandType.BAND_FM;
				case 'T': return BandType.BAND_TV;
				case 'V':
					if (a_BandName.Contains("L")) { return BandType.BAND_VHFLO; }
					if (a_BandName.Contains("H")) { return BandType.BAND_VHFHI; }
					// A V name with neither L nor H defaults to VHFLo.
					return BandType.BAND_VHFLO;
				case 'U': return BandType.BAND_UHF;
				case '8': return BandType.BAND_800;
				case 'M': return BandType.BAND_MW;
				case 'P':
					if (a_BandName.Contains("L")) { return BandType.BAND_PAGLO; }
					if (a_BandName.Contains("PB")) { return BandType.BAND_PAGPB; }
					return BandType.None;
				default: return BandType.None;
			}
		}

		public static string GetBandName(BandType a_BandType)
		{
			int _Index = GetBandIndex(a_BandType);
			if ((_Index < 0) || (_Index >= m_BandNames.Length)) { _Index = 0; }
			return m_BandNames[_Index];
		}

		public static Megahertz GetBandMinFrequency(BandType a_BandType)
		{
			int _Index = GetBandIndex(a_BandType);
			if ((_Index < 0) || (_Index >= m_BandNames.Length)) { _Index = 0; }
			return m_MinFrequencyForEachBand[_Index];
		}

		public static Megahertz GetBandMedianFrequency(BandType a_BandType)
		{
			int _Index = GetBandIndex(a_BandType);
			if ((_Index < 0) || (_Index >= m_BandNames.Length)) { _Index = 0; }
			return m_MedianFrequencyForEachBand[_Index];
		}

		public static Megahertz GetBandMaxFrequency(BandType a_BandType)
		{
			int _Index = GetBandIndex(a_BandType);
			if ((_Index < 0) || (_Index >= m_BandNames.Length)) { _Index = m_BandNames.Length - 1; }
			return m_MaxFrequencyForEachBand[_Index];
		}

		public static dBµ GetBandDefDB(BandType a_BandType, int a_BandSubTypeTV)
		{
			// A positive sub-type takes precedence over the band, so sub-type 2 ("AFHi") gives 56
			// whatever the band type.
			if (a_BandSubTypeTV > 0)
				return m_DefDBBandSubTV[a_BandSubTypeTV];

			int _Index = GetBandIndex(a_BandType);
			if ((_Index < 0) || (_Index >= m_BandNames.Length)) { _Index = 0; }
			return m_DefDBForEachBand[_Index];
		}

		public double GetBandDefChartTimeVar()
		{
			// Without a positive sub-type the percentage is a fixed 50; sub-type 4 ("ALLo") gives
			// 90.
			if (m_BandSubTypeTV > 0)
				return m_DefPctTimeVarBandSubTV[m_BandSubTypeTV];  // custom TV

			return 50.0;
		}

		public static string[] BandNames
		{
			// Returns the shared array itself, so writing to it changes every name lookup.
			get { return m_BandNames; }
		}

		public static Band DefaultBand
		{
			// Return the bent way as the default value will be "" when used in Object Browser
			get
			{
				// Reads the "Propagation.Band" setting with "UHF" as the fallback and parses it by
				// name, so a stored "TVD" also restores sub-type 1.
				string _Value = AppSettings.Get("Propagation.Band", "UHF");
				return new Band(_Value);
			}
			set
			{
				// Stores only BandName, which never includes a sub-type, so the sub-type is lost
				// when the band is read back.
				if (value != null)
					AppSettings.Set(AppSettingsTypeEnum.User, "Propagation.Band", value.BandName);
			}
		}

		#endregion

		internal static List<string> GetAllBandNames()
		{
			// Fills a new list from m_BandNames, so callers can change it without touching the
			// shared table.
			List<string> _BandNames = new List<string>(16);
			_BandNames.AddRange(m_BandNames);
			return _BandNames;
		}

		public bool BelongsToBand(Megahertz a_Frequency)
		{
			// Both ends are inclusive against this band's table limits, so 512 MHz belongs to UHF,
			// and 806 belongs to both TV and 800.
			return ( (a_Frequency >= MinFrequency) && 
					 (a_Frequency <= MaxFrequency) );
		}
	}
}
