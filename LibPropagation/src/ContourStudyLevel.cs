/*
 * Holds the settings of one contour study level: enabled and display flags, a propagation model
 * name, a frequency offset in kilohertz, a field-strength level in dBµ and a drawing color.
 * Instances are built empty, from all six values, as a copy of another level, or from
 * serialization data. GetObjectData writes the same keys the deserializing constructor reads, and
 * stores the two unit values as plain doubles.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using LibCore;
using LibCore.Units;

namespace LibPropagation
{
    [Serializable]
    public class ContourStudyLevel
    {
        /// <summary>
        /// Written under the key "c_ClassVersion". The reading constructor reads it back but does
        /// not act on it, so any stored version is accepted.
        /// </summary>
        public const int c_ClassVersion = 1;

        private bool m_Enabled;
        private bool m_Display;
        private string m_PropagationModel;
        private Kilohertz m_DeltaFrequency;
        private dBµ m_Level;
        private Color m_Color;

        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public bool Display
        {
            get { return m_Display; }
            set { m_Display = value; }
        }

        public string PropagationModel
        {
            get { return m_PropagationModel; }
            set { m_PropagationModel = value; }
        }

        public Kilohertz DeltaFrequency
        {
            get { return m_DeltaFrequency; }
            set { m_DeltaFrequency = value; }
        }

        public dBµ Level
        {
            get { return m_Level; }
            set { m_Level = value; }
        }

        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        /// <summary>
        /// Leaves both flags false, the model name null and the other fields at their type
        /// defaults.
        /// </summary>
        public ContourStudyLevel()
        {
        }

        public ContourStudyLevel(bool a_Enabled, bool a_Display, string a_PropagationModel, Kilohertz a_DeltaFrequency, dBµ a_Level, Color a_Color)
        {
            m_Enabled = a_Enabled;
            m_Display = a_Display;
            m_PropagationModel = a_PropagationModel;
            m_DeltaFrequency = a_DeltaFrequency;
            m_Level = a_Level;
            m_Color = a_Color;
        }

        /// <summary>
        /// Copies each field of rhs one by one; rhs must not be null.
        /// </summary>
        public ContourStudyLevel(ContourStudyLevel rhs)
        {
            m_Enabled = rhs.m_Enabled;
            m_Display = rhs.m_Display;
            m_PropagationModel = rhs.m_PropagationModel;
            m_DeltaFrequency = rhs.m_DeltaFrequency;
            m_Level = rhs.m_Level;
            m_Color = rhs.m_Color;
        }

        /// <summary>
        /// Any exception while reading is logged and swallowed. Fields after the one that failed
        /// keep their defaults, and a partly filled level is still constructed.
        /// </summary>
        public ContourStudyLevel(SerializationInfo info, StreamingContext context)
        {
            try
            {
                SerializationData data = new SerializationData(info);
                data.GetInt32("c_ClassVersion");
                m_Enabled = data.GetBool("m_Enabled");
                m_Display = data.GetBool("m_Display");
                m_PropagationModel = data.GetString("m_PropagationModel");
                // The unit values were written as doubles through their Value property and are
                // rebuilt here by explicit cast.
                m_DeltaFrequency = (Kilohertz)data.GetDouble("m_DeltaFrequency");
                m_Level = (dBµ)data.GetDouble("m_Level");
                m_Color = data.GetColor("m_Color");
            }
            catch (Exception ex)
            {
                Log.Error("Exception thrown while deserializing ContourStudyLevel", ex);
            }
        }

        /// <summary>
        /// Key names must match those read by the deserializing constructor; renaming one on either
        /// side breaks the round trip.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("c_ClassVersion", c_ClassVersion);
            info.AddValue("m_Enabled", m_Enabled);
            info.AddValue("m_Display", m_Display);
            info.AddValue("m_PropagationModel", m_PropagationModel);
            info.AddValue("m_DeltaFrequency", m_DeltaFrequency.Value);
            info.AddValue("m_Level", m_Level.Value);
            info.AddValue("m_Color", m_Color);
        }
    }
}
