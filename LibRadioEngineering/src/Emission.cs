/*
 * Holds an emission designation as a plain string that can be read and replaced through a
 * property, with no parsing or checking.
 */
using System;

namespace LibRadioEngineering
{
    [Serializable]
    public class Emission
    {
        private string m_Emission;
        public string EmissionString
        {
            get { return m_Emission; }
            set { m_Emission = value; }
        }

        public Emission(string a_Emission)
        {
            m_Emission = a_Emission;
        }
    }
}
