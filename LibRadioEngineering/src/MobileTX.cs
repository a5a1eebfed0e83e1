/*
 * Describes a mobile transmitter as an IFundamentalTransmitter with band, frequency, ERP, antenna
 * height, gain and modulation, editable in a property grid. The band uses the BandUIList converter
 * and modulation opens a modal editor, while gain is hidden from the grid.
 */
using System;
using System.ComponentModel;

using System.Drawing.Design;
using LibRadioEngineering.Antenna;
using LibControls;
using LibCore;
using LibCore.Data;
using LibRadioEngineering.Interfaces;
using LibCore.Units;

namespace LibRadioEngineering
{
    [Serializable()]
    [TypeConverter(typeof(PropertyGridSorter))]
    public class MobileTX : IFundamentalTransmitter
    {
        private Megahertz m_Frequency;
        private Band m_Band;
        private Watt m_ERP;
        private Meter m_AntennaHeightAGL;
        private dBd m_AntennaGain;
        private String m_Modulation;
        
        public Megahertz Frequency
        {
            get { return m_Frequency; }
            set { m_Frequency = value; }
        }
        [TypeConverter(typeof(BandUIList))]
        public Band Band
        {
            get { return m_Band; }
            set { m_Band = value; }
        }
        public Watt ERP
        {
            get { return m_ERP; }
            set { m_ERP = value; }
        }
        public Meter AntennaHeightAGL
        {
            get { return m_AntennaHeightAGL; }
            set { m_AntennaHeightAGL = value; }
        }
        [DisplayName("Antenna Gain")]
        [Browsable(false)]
        public dBd AntennaGain
        {
            get { return m_AntennaGain; }
            set { m_AntennaGain = value; }
        }
        public Meter RadiationCenterAMSL
        {
            // Reads always return 0 and writes always throw, so code working through the interface
            // must not set this on a mobile transmitter.
            get { return 0; }
            set { throw new Exception("Set RadiationCenterAMSL is not suppoerted for mobile transmitters."); }
        }
        [UIEditor("LibRadioControls.ModulationEditor", "Modulation Editor", true)]
        [Editor(typeof(UIModalEditor), typeof(UITypeEditor))]
        public String Modulation
        {
            get { return m_Modulation; }
            set { m_Modulation = value; }
        }

        public MobileTX()
        {
            // Frequency is taken from the default band's medium frequency, so the band and
            // frequency start out consistent; ERP and antenna height default to 10.
            m_Band = Band.DefaultBand;
            m_Frequency = m_Band.MediumFrequency;
            m_ERP = 10;
            m_AntennaHeightAGL = 10;
        }

        public MobileTX(Band a_Band, Megahertz a_Frequency, Watt a_ERP, Meter a_AntennaHeight)
        {
            m_Band = a_Band;
            m_Frequency = a_Frequency;
            m_ERP = a_ERP;
            m_AntennaHeightAGL = a_AntennaHeight;
        }

        public override string ToString()
        {
            // Returns an empty string instead of the default type name.
            return String.Empty;
        }
    }
}
