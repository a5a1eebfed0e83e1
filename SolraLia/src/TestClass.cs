/*
 * Implements ITestClass with a name, an int, a double and a color, each kept in a backing field
 * with a preset default. Every getter and setter reads or writes its field directly, with no
 * validation or change notification.
 */
using LibCore;

namespace SolraLia
{
    public class TestClass : ITestClass
    {
        private string m_Name = "Name Test";

        private int m_Value1 = 2;
        /// <summary>
        /// Set from the int literal 3, which converts implicitly to 3.0.
        /// </summary>
        private double m_Value2 = 3;
        private System.Drawing.Color m_Color = System.Drawing.Color.Red;

        public TestClass()
        { }
        #region ITestClass Members

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        public int Value1
        {
            get
            {
                return m_Value1;
            }
            set
            {
                m_Value1 = value;
            }
        }

        public double Value2
        {
            get
            {
                return m_Value2;
            }
            set
            {
                m_Value2 = value;
            }
        }

        public System.Drawing.Color Color
        {
            get
            {
                return m_Color;
            }
            set
            {
                m_Color = value;
            }
        }
        #endregion
    }
}
