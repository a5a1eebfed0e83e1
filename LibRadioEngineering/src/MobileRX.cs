/*
 * Holds the editable receive settings of a mobile unit: antenna height, gain, pattern and
 * modulation. They are shown in a property grid through the PropertyGridSorter type converter, and
 * the pattern and modulation open modal editors named by type string.
 */
using System;
using System.ComponentModel;

using System.Drawing.Design;
using LibRadioEngineering.Antenna;
using LibControls;
using LibCore;
using LibRadioEngineering.Interfaces;
using LibCore.Units;

namespace LibRadioEngineering
{
    [Serializable()]
    [TypeConverter(typeof(PropertyGridSorter))]
    public class MobileRX
    {
        private Meter m_AntennaHeight;
        private dBd m_AntennaGain;
        private AntennaPattern m_AntennaPattern;
        private String m_Modulation;

        public Meter AntennaHeight
        {
            get { return m_AntennaHeight; }
            set { m_AntennaHeight = value; }
        }
        [DisplayName("Antenna Gain")]
        [Browsable(true)]
        public dBd AntennaGain
        {
            get { return m_AntennaGain; }
            set { m_AntennaGain = value; }
        }
        [DisplayName("Antenna Pattern")]
        [Editor(typeof(UIModalEditor), typeof(UITypeEditor))]
        [UIEditor("LibRadioControls.Editors.AntennaPatternEditor", "Antenna Pattern Editor", true)]
        [Browsable(true)]
        public AntennaPattern AntennaPattern
        {
            get
            {
                // Created on first read, so the getter never returns null, even after null has
                // been assigned.
                if (m_AntennaPattern == null)
                {
                    m_AntennaPattern = new AntennaPattern();
                }

                return m_AntennaPattern;
            }
            set { m_AntennaPattern = value; }
        }
        [Editor(typeof(UIModalEditor), typeof(UITypeEditor))]
        [UIEditor("LibRadioControls.ModulationEditor", "Modulation Editor", true)]
        public String Modulation
        {
            get { return m_Modulation; }
            set { m_Modulation = value; }
        }

        public MobileRX()
        {
            // The parameterless constructor defaults antenna height to 2 m; gain and modulation
            // keep their type defaults.
            m_AntennaHeight = 2;
        }

        public MobileRX(Meter a_AntennaHeight)
        {
            m_AntennaHeight = a_AntennaHeight;
        }

        public override string ToString()
        {
            // Returns an empty string instead of the default type name.
            return String.Empty;
        }
    }
}
