/*
 * Supplies three country names as the drop-down values of a string type converter.
 * GetStandardValues reads Country, and each read of Country rebuilds the shared static array.
 * GetStandardValuesExclusive returns false, so text outside the list is still accepted.
 * CountryList returns that same array and stays null until Country has been read once.
 */
using System.ComponentModel;

namespace LibCore
{
    public class CountryPullDownList : StringConverter
    {
        private static string[] m_Country;
        public static string[] CountryList
        {
            get
            {
                return m_Country;
            }
        }
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }

        public static string[] Country
        {
            get
            {

                m_Country = new string[3];
                m_Country[0] = "United States";
                m_Country[1] = "Brazil";
                m_Country[2] = "Canada";
                return m_Country; ;
            }
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
           return new TypeConverter.StandardValuesCollection(Country);   
        }


    }
}
