/*
 * Keeps a lazily built, process-wide map from radio-country codes to country names, taken from
 * each radio database's display name, and looks it up in both directions. Both lookups build the
 * map on first use. A collection assigned to m_RadioDatabasesCollection beforehand is used instead
 * of a new one.
 */
using System;
using System.Collections.Generic;

namespace LibRCGatewayShared
{
    public static class CountryCodes
    {
        public static Dictionary<string, string> m_TranslationDict;
        public static RadioDatabasesCollection m_RadioDatabasesCollection;
        public static bool m_offline;

        public static void Initialize()
        {
            if (m_TranslationDict == null)
            {
                if (m_RadioDatabasesCollection == null)
                {
                    m_RadioDatabasesCollection = new RadioDatabasesCollection(true, "");
                }

                m_TranslationDict = new Dictionary<string, string>();

                string[] countryArray;
                foreach (RadioDatabase rd in m_RadioDatabasesCollection.RadioDatabases)
                {
                    // The name is the text before the first colon, untrimmed, with leading colons
                    // skipped. Example: "Utopia: FM" gives "Utopia".
                    countryArray = rd.DisplayName.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries );
                    // The first database wins for each code, and a name already taken by another
                    // code is dropped, so each code and each name appear at most once.
                    if (!m_TranslationDict.ContainsKey(rd.RadioCountry) && !m_TranslationDict.ContainsValue(countryArray[0]))
                    {
                        m_TranslationDict.Add(rd.RadioCountry, countryArray[0]);
                    }
                }
            } //if not null
        }

        public static string GetCountryName(string a_CountryCode)
        {
            if (m_TranslationDict == null)
            {
                Initialize();
            }
            
            string value;
            if (m_TranslationDict.TryGetValue(a_CountryCode, out value))
            {
                return value;
            }

            // An unknown code gives an empty string rather than null.
            return string.Empty;
        }

        public static string GetCountryCode(string a_CountryName)
        {
            if (m_TranslationDict == null)
            {
                Initialize();
            }
            
            foreach (KeyValuePair<string, string> kvp in m_TranslationDict)
            {
                // Case-insensitive linear scan; names are unique, so at most one entry matches.
                if (String.Compare(kvp.Value, a_CountryName, true) == 0)
                {
                    return kvp.Key;
                }

            }
            return string.Empty;
        }
    }
}
