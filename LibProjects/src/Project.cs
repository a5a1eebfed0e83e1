using System;

namespace LibProjects
{
    /// <summary>
    /// The project the user works in. Only the settings the propagation code reads are kept.
    /// </summary>
    [Serializable]
    public class Project
    {
        private static Project m_CurrentProject;

        private string m_Name = "Default";
        private double m_ElevationClutterExtraInKilometers = 0;

        /// <summary>
        /// The open project; a default one is made when none has been set.
        /// </summary>
        public static Project CurrentProject
        {
            get
            {
                if (m_CurrentProject == null)
                {
                    m_CurrentProject = new Project();
                }
                return m_CurrentProject;
            }
            set { m_CurrentProject = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Extra margin, in km, added around an area before its elevation and clutter data is loaded.
        /// </summary>
        public double ElevationClutterExtraInKilometers
        {
            get { return m_ElevationClutterExtraInKilometers; }
            set { m_ElevationClutterExtraInKilometers = value; }
        }
    }
}
