using System;
using System.Drawing;

namespace LibRadioDatabases
{
    /// <summary>
    /// One font shared by every radio (BaseRadio.Font reads and writes it here).
    /// </summary>
    public sealed class AdvancedFontProperties
    {
        private static readonly AdvancedFontProperties m_Instance = new AdvancedFontProperties();

        private Font m_Font = new Font("Arial", 12f);

        private AdvancedFontProperties()
        {
        }

        public static AdvancedFontProperties Instance
        {
            get { return m_Instance; }
        }

        public Font Font
        {
            get { return m_Font; }
            set { m_Font = value; }
        }
    }
}
