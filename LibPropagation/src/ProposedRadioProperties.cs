/*
 * Holds the editable settings of a proposed radio (administrative, location, antenna, frequency
 * and power values) for a property grid, and converts them to and from an IRadio. CreateRadio
 * copies the fields onto a default radio obtained for the current band, and FromRadio fills the
 * fields back from an existing radio. Assigning FrequencyLine parses comma- or line-separated
 * frequencies, or the text of a file when the value contains a backslash, into FrequencyList. Each
 * parsed frequency is checked against the band. Because that parsing reads m_Band, the band should
 * be set before FrequencyLine for the check to use it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing.Design;
using LibRadioEngineering;
using LibRadioEngineering.Antenna;
using LibRadioEngineering.Interfaces;
using LibControls;
using LibCore;
using LibCore.Units;
using LibCore.Data;
using LibCore.Geo;
using LibPropagation.FrequencyTables;

namespace LibPropagation
{
	[Serializable]
	[TypeConverter(typeof(PropertyGridSorter))]
    public class ProposedRadioProperties : ICloneable
	{
        private string m_Name = "Proposed";
		[DisplayName("Name")]
		[PropertyGridOrder(0)]
        [Description("Name")]
		[Browsable(true)]
        [Category("1. Administrative")]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
		
		private string m_Licensee;
        [DisplayName("Licensee")]
        [Description("Licensee")]
		[PropertyGridOrder(1)]
		[Category("1. Administrative")]
		[Browsable(true)]
        public string Licensee
        {
            get { return m_Licensee; }
            set { m_Licensee = value; }
        }
		


        /// <summary>
        /// Latitude and Longitude below are string views over this single value rather than
        /// separate fields.
        /// </summary>
        private LatLon m_LocationLatLon = LatLon.Empty;
		[Browsable(false)]
        public LatLon LocationLatLon
        {
            get { return m_LocationLatLon; }
            set { m_LocationLatLon = value; }
        }

		[Category("2. Location")]
		[Description("Latitude of the Radio")]
		[PropertyGridOrder(2)]
		[Browsable(true)]
		[DisplayName("Latitude")]
		public string Latitude
		{
			get
			{
				return m_LocationLatLon.ToStringLat();
			}
			set
			{
				// The value is rebuilt from the new latitude text plus the current longitude text,
				// so the longitude survives an edit of the latitude alone; the Longitude setter
				// mirrors this.
				m_LocationLatLon = new LatLon(value, m_LocationLatLon.ToStringLon());
			}
		}

		[DisplayName("Longitude")]
		[Browsable(true)]
		[Description("Longitude of the Radio")]
		[Category("2. Location")]
		[PropertyGridOrder(3)]
		public string Longitude
		{
			get
			{
                return m_LocationLatLon.ToStringLon();
			}
			set
			{
                m_LocationLatLon = new LatLon(m_LocationLatLon.ToStringLat(), value);
			}
		}

        private string m_City = string.Empty;
		[DisplayName("City")]
		[Browsable(true)]
        [Description("City")]
        [Category("2. Location")]
        [PropertyGridOrder(4)]
        public string City
        {
            get { return m_City; }
            set { m_City = value; }
        }

        private string m_State = string.Empty;
        [DisplayName("State")]
        [Description("State")]
        [PropertyGridOrder(5)]
        [Category("2. Location")]
        [Browsable(true)]
        public string State
        {
            get { return m_State; }
            set { m_State = value; }
        }

        private string m_Country = string.Empty;
		[Category("2. Location")]
		[Description("Country")]
		[PropertyGridOrder(6)]
		[Browsable(true)]
		[DisplayName("Country")]
        public string Country
        {
            get { return m_Country; }
            set { m_Country = value; }
        }
		
        /// <summary>
        /// Default of 30 m; FromRadio keeps the current value when the source radio's height is
        /// zero or negative.
        /// </summary>
        private Meter m_AntennaHeight = (Meter)30;
		[Browsable(true)]
        [PropertyGridOrder(5)]
        [Category("3. Antenna")]
        [DisplayName("Antenna Height")]
        [Description("Antenna Height Above Ground Level (AGL)")]
        public Meter AntennaHeight
        {
            get { return m_AntennaHeight; }
            set { m_AntennaHeight = value; }
        }

        private AntennaPattern m_AntennaPattern;
        [Description("Antenna Pattern")]
		[Browsable(true)]
		[Category("3. Antenna")]
		[DisplayName("Antenna Pattern")]
        [Editor(typeof(UIModalEditor), typeof(UITypeEditor))]
        [UIEditor("LibRadioControls.Editors.AntennaPatternEditor", "Antenna Pattern Editor", true)]
        [PropertyGridOrder(6)]
        public AntennaPattern AntennaPattern
        {
            get { return m_AntennaPattern; }
            set { m_AntennaPattern = value; }
        }

        /// <summary>
        /// Null here turns off band checking in SetFrequencyLine, and makes FromRadio adopt the
        /// source radio's band.
        /// </summary>
        private Band m_Band = (Band)null;
        [Category("4. Frequency")]
        [Browsable(true)]
        [PropertyGridOrder(7)]
        [DisplayName("Band")]
		[Description("Band to which the new proposed radios belongs")]
		[TypeConverter(typeof(BandUIList))]
		public Band Band
		{
			get
			{
				return m_Band;
			}
			set
			{
				m_Band = value;
			}
		}

		private string m_FrequencyLine;
		[PropertyGridOrder(8)]
		[Browsable(true)]
        [Category("4. Frequency")]
        [DisplayName("Frequencies")]
		[Description("Proposed Frequency(ies) separated by ,")]
        public string FrequencyLine
        {
			get
			{
				return m_FrequencyLine;
			}
			set
			{
				// Routing through SetFrequencyLine rebuilds FrequencyList on every assignment;
				// writing m_FrequencyList directly, as the copy constructor does, skips that
				// parse.
				SetFrequencyLine(value);
			}
		}

		/// <summary>
		/// Rebuilt by SetFrequencyLine; 32 is only the starting capacity, not a limit.
		/// </summary>
		List<Megahertz> m_FrequencyList = new List<Megahertz>(32);
		[Category("4. Frequency")]
		[PropertyGridOrder(9)]
		[DisplayName("FrequencyList")]
		[Description("FrequencyList")]
		[Browsable(false)]
		public List<Megahertz> FrequencyList
		{
			get
			{
				return m_FrequencyList;
			}
			set
			{
				m_FrequencyList = value;
			}
		}

		private string m_Modulation;
		[Browsable(true)]
		[Category("4. Frequency")]
		[DisplayName("Modulation")]
		[Description("Modulation")]
		[Editor(typeof(UIModalEditor), typeof(UITypeEditor))]
		[UIEditor("LibRadioControls.ModulationEditor", "Modulation Editor", true)]
		[PropertyGridOrder(10)]
		public string Modulation
        {
			get
			{
				return m_Modulation;
			}
			set
			{
				m_Modulation = value;
			}
		}
		
		/// <summary>
		/// Default of 250 W; FromRadio keeps the current value when the source radio's ERP is zero
		/// or negative.
		/// </summary>
		private Watt m_ERP = (Watt)250;
		[DisplayName("ERP")]
		[Description("ERP")]
		[PropertyGridOrder(10)]
        [Category("4. Frequency")]
        [Browsable(true)]
        public Watt ERP
        {
            get { return m_ERP; }
            set { m_ERP = value; }
        }

		/// <summary>
		/// Not copied by the copy constructor, so a clone starts with this list null.
		/// </summary>
		List<FrequencyItem> m_SelectedFrequencyItemList;
		[Browsable(false)]
		public List<FrequencyItem> SelectedFrequencyItemList
		{
			get { return m_SelectedFrequencyItemList; }
			set { m_SelectedFrequencyItemList = value; }
		}
		
		public ProposedRadioProperties()
			: base()
        {

        }

		/// <summary>
		/// a_Band must be non-null because its Frequency is read. The IRadio returned by
		/// CreateRadio is not kept here; the call still sets the shared manager's band.
		/// </summary>
		public ProposedRadioProperties(Band a_Band)
			: this()
		{
			m_Band = a_Band;
			CreateRadio(m_Band.Frequency);
		}
		
		/// <summary>
		/// The antenna pattern is copied through its own constructor, while the band is shared by
		/// reference. Frequencies are assigned to the fields directly, so no file is read and no
		/// band check is repeated.
		/// </summary>
		public ProposedRadioProperties(ProposedRadioProperties rhs)
			: base()
		{
			m_Name = rhs.m_Name;
			
			m_Licensee = rhs.m_Licensee;
			m_LocationLatLon = rhs.m_LocationLatLon;
			m_City = rhs.m_City;
			m_State = rhs.m_State;
			m_Country = rhs.m_Country;
			
			m_AntennaHeight = rhs.m_AntennaHeight;
			if (rhs.m_AntennaPattern != null)
				m_AntennaPattern = new AntennaPattern(rhs.m_AntennaPattern);

            m_Band = rhs.m_Band;
            m_FrequencyLine = rhs.FrequencyLine;
			m_FrequencyList.AddRange(rhs.m_FrequencyList);
			m_ERP = rhs.m_ERP;
            m_Modulation = rhs.m_Modulation;
        }

		public object Clone()
		{
			return new ProposedRadioProperties(this);
		}
			
        public IRadio CreateRadio(Megahertz a_Frequency)
        {
			// The singleton's band is set before the default radio is requested, which changes
			// state seen by every other user of that manager.
			DefaultPropagationObjectsManager.Instance.m_Band = m_Band;
			IRadio l_NewRadio = DefaultPropagationObjectsManager.Instance.GetDefaultNewRadio(m_Band, true);

			l_NewRadio.Name = m_Name;
			l_NewRadio.Licensee = m_Licensee;
			l_NewRadio.LocationLatLon = m_LocationLatLon;
			l_NewRadio.City = m_City;
			l_NewRadio.State = m_State;
			l_NewRadio.Country = m_Country;
			l_NewRadio.AntennaHeightAGL = m_AntennaHeight;
			l_NewRadio.AntennaPattern = m_AntennaPattern;
			// The frequency comes from the argument, not from FrequencyList, so a caller makes one
			// radio per frequency it passes in.
			l_NewRadio.Frequency = a_Frequency;
			l_NewRadio.ERP = m_ERP;
			l_NewRadio.Modulation = m_Modulation;
            
			return l_NewRadio;
        }
		
		public void FromRadio(IRadio a_Radio)
		{
			if (a_Radio == null)
			{
				Log.Error("A valid Radio Object is required in ProposedRadioProperties.FromRadio(...).");
				return;
			}

			// The name is always reset to "Proposed" rather than taken from the source radio.
			m_Name = "Proposed";

			m_Licensee = a_Radio.Licensee;
			m_LocationLatLon = a_Radio.LocationLatLon;
			m_City = a_Radio.City;
			m_State = a_Radio.State;
			m_Country = a_Radio.Country;

			if(a_Radio.AntennaHeightAGL > (Meter)0)
				m_AntennaHeight = a_Radio.AntennaHeightAGL;
			m_AntennaPattern = a_Radio.AntennaPattern;
			
			// With no specific band (null, All or None) the radio's band is taken. Otherwise the
			// current band is kept unless its BandType differs, which also requires a_Radio.Band
			// to be non-null.
			if (m_Band == null || m_Band.IsAll || m_Band.IsNone)
			{
				m_Band = a_Radio.Band;
			}
			else
			{
				if (m_Band.BandType != a_Radio.Band.BandType)
					m_Band = a_Radio.Band;
			}
			// This goes through the property so the list is rebuilt and checked against the band
			// chosen just above; that is why the band is settled first.
			FrequencyLine = a_Radio.Frequency.ToString();
			if (a_Radio.ERP > (Watt)0)
				m_ERP = a_Radio.ERP;
			m_Modulation = a_Radio.Modulation;
		}

		private void SetFrequencyLine(string a_FrequencyLine)
		{
			// Band checking is skipped when there is no band, or when it is AM or None.
			bool l_ValidateFrequency = (m_Band != null && m_Band.BandType != BandType.BAND_AM && m_Band.BandType != BandType.None);
			m_FrequencyLine = a_FrequencyLine;
			m_FrequencyList.Clear();
			if (string.IsNullOrEmpty(a_FrequencyLine))
				return;
			string l_FrequencyText = null;
			// A value containing a backslash is treated as a file path, and the file's text is
			// parsed in its place.
			if (a_FrequencyLine.Contains(@"\"))
			{
				l_FrequencyText = LibCore.Helpers.FileHelper.ReadText(a_FrequencyLine);
				if (string.IsNullOrEmpty(l_FrequencyText))
				{
					Log.Error("Cannot load Proposed Frequencies from the file " + a_FrequencyLine);
					return;
				}
			}
			else
				l_FrequencyText = a_FrequencyLine;
			// Splitting on comma, CR and LF separately means a CRLF ending yields empty pieces.
			// For example, "146.52, 147.0\r\n" gives "146.52", " 147.0", "", "" and results in two
			// frequencies.
			string[] l_Frequencies = l_FrequencyText.Split(new char[] { ',', '\r', '\n' });
			if (l_Frequencies == null || l_Frequencies.Length == 0)
				return;
			string l_Text;
			Megahertz l_Megahertz;
			int l_Index = 0;
			foreach (string l_Frequency in l_Frequencies)
			{
				// Every piece is counted, empty ones included, so reported positions follow the
				// split pieces. For example, "146.52,,abc" reports position 3 for "abc".
				l_Index++;
				l_Text = l_Frequency.Trim();
				if (!string.IsNullOrEmpty(l_Text))
				{
					l_Megahertz = Megahertz.Parse(l_Text);
					if (l_Megahertz.IsNaN())
					{
						Log.Error("Invalid Frequency at position " + l_Index.ToString());
					}
					else
					{
						// A frequency outside the band is only logged; it is still added to the
						// list below.
						if (l_ValidateFrequency && !m_Band.BelongsToBand(l_Megahertz))
							Log.Error("The Frequency " + l_Text + " at position " + l_Index.ToString() + " does not belong to " + m_Band.ToString() + " band.");
						m_FrequencyList.Add(l_Megahertz);
					}
				}
			}
		}
	}
}
