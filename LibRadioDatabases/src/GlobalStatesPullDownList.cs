/*
 * Supplies the state-code choices for a property-grid field that uses this class as its type
 * converter. The list follows the static StatesListMode, which is shared by every use in the
 * process, so switching it changes the list offered to all such fields at once. Standard values
 * are supported but not exclusive, so typed codes outside the list are still accepted.
 */
using System;
using System.ComponentModel;

namespace LibRadioDatabases
{
    /// <summary>
    /// Pull-down list of the state codes of the country chosen in StatesListMode (set by
    /// BaseRadio.Country); like LibCore.CountryPullDownList, free text stays allowed.
    /// </summary>
    public class GlobalStatesPullDownList : StringConverter
    {
        public enum StatesListType
        {
            None,
            UnitedStates,
            Canada,
            Brazil,
        }

        /// <summary>
        /// Starts as None, which offers an empty list until a country is chosen.
        /// </summary>
        private static StatesListType m_StatesListMode = StatesListType.None;

        /// <summary>
        /// After the 50 states come DC and the territories AS, GU, MP, PR and VI. Codes repeat
        /// across countries (AL, MA, PA and others appear in both the US and Brazil lists), so a
        /// code alone does not identify the country.
        /// </summary>
        private static readonly string[] m_UnitedStates = new string[] {
            "AL", "AK", "AZ", "AR", "CA", "CO", "CT", "DE", "DC", "FL", "GA", "HI", "ID", "IL", "IN", "IA",
            "KS", "KY", "LA", "ME", "MD", "MA", "MI", "MN", "MS", "MO", "MT", "NE", "NV", "NH", "NJ", "NM",
            "NY", "NC", "ND", "OH", "OK", "OR", "PA", "RI", "SC", "SD", "TN", "TX", "UT", "VT", "VA", "WA",
            "WV", "WI", "WY", "AS", "GU", "MP", "PR", "VI" };

        private static readonly string[] m_Canada = new string[] {
            "AB", "BC", "MB", "NB", "NL", "NS", "NT", "NU", "ON", "PE", "QC", "SK", "YT" };

        private static readonly string[] m_Brazil = new string[] {
            "AC", "AL", "AP", "AM", "BA", "CE", "DF", "ES", "GO", "MA", "MT", "MS", "MG", "PA", "PB", "PR",
            "PE", "PI", "RJ", "RN", "RS", "RO", "RR", "SC", "SP", "SE", "TO" };

        public static StatesListType StatesListMode
        {
            get { return m_StatesListMode; }
            set { m_StatesListMode = value; }
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Returning false keeps the drop-down editable, so a value not in the list is kept as
            // typed.
            return false;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            switch (m_StatesListMode)
            {
                case StatesListType.UnitedStates:
                    return new TypeConverter.StandardValuesCollection(m_UnitedStates);
                case StatesListType.Canada:
                    return new TypeConverter.StandardValuesCollection(m_Canada);
                case StatesListType.Brazil:
                    return new TypeConverter.StandardValuesCollection(m_Brazil);
                default:
                    // None, and any mode without a list, give an empty collection rather than
                    // null.
                    return new TypeConverter.StandardValuesCollection(new string[0]);
            }
        }
    }
}
