using System.Collections.Generic;

namespace SolraLia
{
    /// <summary>
    /// Titles for the document panels the main form opens.
    /// </summary>
    public static class MainFormHelper
    {
        private static Dictionary<string, int> m_TitleCounts = new Dictionary<string, int>();

        /// <summary>
        /// Numbers the panels of one type in the order they are opened: "Terrain Map #1",
        /// "Terrain Map #2", and so on.
        /// </summary>
        public static string GetTitleForType(string a_Type)
        {
            lock (m_TitleCounts)
            {
                int l_Count;
                m_TitleCounts.TryGetValue(a_Type, out l_Count);
                l_Count++;
                m_TitleCounts[a_Type] = l_Count;
                return a_Type + " #" + l_Count.ToString("#0");
            }
        }
    }
}
