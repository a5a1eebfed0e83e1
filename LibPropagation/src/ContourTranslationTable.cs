using System;
using System.Collections.Generic;

using LibCore;

namespace LibPropagation
{
    /// <summary>
    /// The contour translation rows (one ContourTranslation per line), loaded from the gateway's
    /// online table or from the offline table in the ConTransTableOL resource.
    /// </summary>
    public static class ContourTranslationTable
    {
        private static List<ContourTranslation> m_Rows = new List<ContourTranslation>();

        /// <summary>
        /// True once a table with at least one row has been loaded.
        /// </summary>
        public static bool Enabled
        {
            get { return m_Rows.Count > 0; }
        }

        public static void SetupContourTranslationTable(string a_Table)
        {
            List<ContourTranslation> l_Rows = new List<ContourTranslation>();
            if (!string.IsNullOrEmpty(a_Table))
            {
                foreach (string l_Line in a_Table.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (l_Line.Trim().Length == 0)
                    {
                        continue;
                    }
                    l_Rows.Add(new ContourTranslation(l_Line));
                }
            }
            m_Rows = l_Rows;
            Log.Info("Contour translation table holds " + m_Rows.Count + " rows.");
        }

        public static void SetupContourTranslationTableOffLine()
        {
            SetupContourTranslationTable(ConTransTableOL.ContourTranslationTableOL);
        }

        private static ContourTranslation GetContourTranslation(int a_ContourId)
        {
            foreach (ContourTranslation l_Row in m_Rows)
            {
                if (l_Row.Id == a_ContourId)
                {
                    return l_Row;
                }
            }
            return null;
        }

        /// <summary>
        /// The contour level in dBµ; NaN for an unknown contour.
        /// </summary>
        public static double GetContourLevel(int a_ContourId)
        {
            ContourTranslation l_Row = GetContourTranslation(a_ContourId);
            return (l_Row != null) ? l_Row.LevelDbu : double.NaN;
        }

        public static string GetContourChartsGroup(int a_ContourId)
        {
            ContourTranslation l_Row = GetContourTranslation(a_ContourId);
            return (l_Row != null) ? l_Row.ContourChartsGroup : null;
        }

        public static int GetContourTimePercent(int a_ContourId)
        {
            ContourTranslation l_Row = GetContourTranslation(a_ContourId);
            if (l_Row == null)
            {
                throw new ArgumentException("Unknown contour " + a_ContourId);
            }
            return (int)l_Row.TimePercent;
        }

        /// <summary>
        /// The first row of the radio country and band; null when there is none.
        /// </summary>
        public static ContourTranslation GetContourTranslation(string a_Country, int a_BandIndex)
        {
            foreach (ContourTranslation l_Row in m_Rows)
            {
                if (string.Compare(l_Row.CountryRadio, a_Country, true) == 0 && l_Row.Band.BandIndex == a_BandIndex)
                {
                    return l_Row;
                }
            }
            return null;
        }
    }
}
