/*
 * A lightweight radio record holding only an ID, location, antenna height above ground, frequency
 * and ERP, with plain get/set properties and no validation or change events.
 */
using System;

using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Units;
using LibRadioEngineering;
using LibRadioEngineering.Antenna;
using LibRadioEngineering.Interfaces;

namespace LibRadioEngineering.Radio
{
    public class QuickRadio
    {
        private Int64 m_ID;
        private LatLon m_LocationLatLon;
        private Meter m_AntennaHeight ; // AGL
        private Megahertz m_Frequency;
        private Watt m_ERP;

        public Int64 ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public LatLon LocationLatLon
        {
            get { return m_LocationLatLon; }
            set { m_LocationLatLon = value; }
        }

        public Meter AntennaHeight
        {
            get { return m_AntennaHeight; }
            set { m_AntennaHeight = value; }
        }

        public Megahertz Frequency
        {
            get { return m_Frequency; }
            set { m_Frequency = value; }
        }

        public Watt ERP
        {
            get { return m_ERP; }
            set { m_ERP = value; }
        }

        /// <summary>
        /// Leaves every field at its type's default, for callers that fill in the properties one by
        /// one.
        /// </summary>
        public QuickRadio()
        {
        }

        public QuickRadio(
            Int64     a_ID,
			LatLon   a_LocationLatLon,
            Meter    a_AntennaHeight,
            Megahertz a_Frequency,
            Watt a_ERP)
        {
            // The full constructor stores each argument unchanged.
            m_ID = a_ID;
            m_LocationLatLon = a_LocationLatLon;
            m_AntennaHeight = a_AntennaHeight;
            m_Frequency = a_Frequency;
            m_ERP = a_ERP;
        }

    }
}
