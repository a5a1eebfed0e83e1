/*
 * Describes one radio database on offer: its names, display text, country, source host and port,
 * menu visibility, and the frequency bands it covers. It controls its own binary serialization
 * through ISerializable: GetObjectData writes eleven named values plus a class version, and the
 * serialization constructor reads them back. The bands are stored as a comma-separated string and
 * turned into Band objects on first use by Frequency_Band_Types, which BandIsAvailable searches.
 * sort_prefix builds a sort key that puts enabled databases ahead of disabled ones.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;

namespace LibRCGatewayShared
{
    [Serializable]
    public class RadioDatabase : ISerializable
    {
        /// <summary>
        /// Written under the name "c_ClassVersion" in GetObjectData. The reading constructor loads
        /// it into a local but does not branch on it, so every stored version must carry all the
        /// fields read there.
        /// </summary>
        public const int c_ClassVersion = 1; //This is serialized

        private bool m_Enabled;
        private string m_DatabaseName;
        private string m_DisplayName;
        private string m_DisplayHint;
        private string m_RadioCountry;
        private string m_SourceDataBase;
        private string m_SourceIPAddress;
        private int m_SourcePort;
        private bool m_Display_On_Menu;
        private string m_Frequency_Bands;
        private string m_sort_prefix;

        /// <summary>
        /// Field initializers run for every constructor, including the deserializing one, so this
        /// cache always starts as a fresh empty list and is filled on first read.
        /// </summary>
        private List<LibCore.Data.Band> m_Frequency_Band_Types=new List<LibCore.Data.Band>();

        /// <summary>
        /// Parses only while the cache is empty. The first read splits m_Frequency_Bands on commas,
        /// drops empty pieces, and keeps each Band whose BandType is not None. Changing
        /// Frequency_Bands later does not refresh a filled cache, and if no piece parses, the split
        /// runs again on every read.
        /// </summary>
        public List<LibCore.Data.Band> Frequency_Band_Types
        {
            get
            {
                if (m_Frequency_Band_Types.Count == 0)
                {
                    string[] strs = m_Frequency_Bands.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                    if (strs != null && strs.Length > 0)
                    {
                        foreach (string s in strs)
                        {
                            LibCore.Data.Band b = new LibCore.Data.Band(s);
                            if (b.BandType != LibCore.Data.BandType.None)
                            {
                                m_Frequency_Band_Types.Add(b);
                            }
                        }
                    }
                }
                return m_Frequency_Band_Types;
            }
            set
            {
            }
        }

        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public string DatabaseName
        {
            get { return m_DatabaseName; }
            set { m_DatabaseName = value; }
        }

        public string DisplayName
        {
            get { return m_DisplayName; }
            set { m_DisplayName = value; }
        }

        public string DisplayHint
        {
            get { return m_DisplayHint; }
            set { m_DisplayHint = value; }
        }

        public string SourceDataBase
        {
            get { return m_SourceDataBase; }
            set { m_SourceDataBase = value; }
        }

        public string RadioCountry
        {
            get { return m_RadioCountry; }
            set { m_RadioCountry = value; }
        }

        public string SourceIPAddress
        {
            get { return m_SourceIPAddress; }
            set { m_SourceIPAddress = value; }
        }

        public int SourcePort
        {
            get { return m_SourcePort; }
            set { m_SourcePort = value; }
        }

        public bool Display_On_Menu
        {
            get { return m_Display_On_Menu; }
            set { m_Display_On_Menu = value; }
        }
        public string Frequency_Bands
        {
            get { return m_Frequency_Bands; }
            set { m_Frequency_Bands = value; }
        }

        /// <summary>
        /// The getter returns "0" for enabled or "1" for disabled, then the stored prefix, then the
        /// database name, so sorting on it lists enabled databases first. For example, enabled with
        /// prefix "A" and name "X" gives "0AX". The setter stores only the middle part.
        /// </summary>
        public string sort_prefix
        {
            get 
            {
                string out_value;

                if (m_Enabled != false)
                {
                    out_value = "0";
                }
                else
                {
                    out_value = "1";
                }

                out_value = out_value + m_sort_prefix + m_DatabaseName;

                return out_value;
            }
            set
            {
                m_sort_prefix = value;
            }
        }

        /// <summary>
        /// Defaults: the display name equals the database name, country is US, source is EXTERNAL,
        /// port is 5432, the database is shown on the menu, and no bands are set.
        /// </summary>
        public RadioDatabase(bool a_Enabled, string a_DatabaseName)
        {
            this.m_Enabled = a_Enabled;
            this.m_DatabaseName = a_DatabaseName;

            //set defaults
            this.m_DisplayHint = "";
            this.m_DisplayName = a_DatabaseName;
            this.m_RadioCountry = "US";
            this.m_SourceDataBase = "EXTERNAL";
            this.m_SourceIPAddress = "";
            this.m_SourcePort = 5432;
            this.m_Display_On_Menu = true;
            this.m_Frequency_Bands = "";
            this.m_sort_prefix = "";


        }

        /// <summary>
        /// Empty strings and a non-positive port fall back to the same defaults as the short
        /// constructor. The display name, country, source, IP address and band string must not be
        /// null, since .Length is read on each; the hint and sort prefix are stored as given.
        /// </summary>
        public RadioDatabase(bool a_Enabled, string a_DatabaseName, string a_DisplayName, string a_DisplayHint, string a_RadioCountry, string a_SourceDataBase, string a_SourceIPAddress, int a_SourcePort, bool a_Display_On_Menu, string a_Frequency_Bands, string a_sort_prefix)
        {
            this.m_Enabled = a_Enabled;
            this.m_DatabaseName = a_DatabaseName;
            this.m_DisplayHint = a_DisplayHint;
            this.m_Display_On_Menu = a_Display_On_Menu;

            if (a_DisplayName.Length > 0) { this.m_DisplayName = a_DisplayName; }
            else { this.m_DisplayName = a_DatabaseName; }

            if (a_RadioCountry.Length > 0) { this.m_RadioCountry = a_RadioCountry; }
            else { this.m_RadioCountry = "US"; }

            if (a_SourceDataBase.Length > 0) { this.m_SourceDataBase = a_SourceDataBase; }
            else { this.m_SourceDataBase = "EXTERNAL"; }

            if (a_SourceIPAddress.Length > 0) { this.m_SourceIPAddress = a_SourceIPAddress; }
            else { this.m_SourceIPAddress = ""; }

            if (a_SourcePort > 0) { this.m_SourcePort = a_SourcePort; }
            else { this.m_SourcePort = 5432; }

            if (a_Frequency_Bands.Length > 0) { this.m_Frequency_Bands = a_Frequency_Bands; }
            else { this.m_Frequency_Bands = ""; }

            this.m_sort_prefix = a_sort_prefix;
        }

        /// <summary>
        /// Compares only BandType and BandSubTypeTV. Reading Frequency_Band_Types here triggers the
        /// band parse if it has not run yet.
        /// </summary>
        public bool BandIsAvailable(LibCore.Data.Band a_band)
        {
            foreach (LibCore.Data.Band b in this.Frequency_Band_Types)
            {
                if (b.BandType == a_band.BandType && b.BandSubTypeTV == a_band.BandSubTypeTV)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads each value by the name GetObjectData wrote it under. SerializationInfo throws on a
        /// missing name, so any new field has to be written and read in both places.
        /// </summary>
        public RadioDatabase(SerializationInfo info, StreamingContext context)
        {
            int ClassVersion = info.GetInt32("c_ClassVersion");
            this.m_Enabled = info.GetBoolean("m_Enabled");
            this.m_DatabaseName = info.GetString("m_DatabaseName");
            this.m_DisplayName = info.GetString("m_DisplayName");
            this.m_DisplayHint = info.GetString("m_DisplayHint");
            this.m_RadioCountry = info.GetString("m_RadioCountry");
            this.m_SourceDataBase = info.GetString("m_SourceDataBase");
            this.m_SourceIPAddress = info.GetString("m_SourceIPAddress");
            this.m_SourcePort = info.GetInt32("m_SourcePort");
            this.m_Display_On_Menu = info.GetBoolean("m_Display_On_Menu");
            this.m_Frequency_Bands = info.GetString("m_Frequency_Bands");
            this.m_sort_prefix = info.GetString("m_sort_prefix");
        }

        /// <summary>
        /// The Band list is not written, only the m_Frequency_Bands string, and the list is rebuilt
        /// from that string after loading.
        /// </summary>
        public void GetObjectData(SerializationInfo info,StreamingContext context)
        {
            info.AddValue("c_ClassVersion", c_ClassVersion);
            info.AddValue("m_Enabled", this.m_Enabled);
            info.AddValue("m_DatabaseName", this.m_DatabaseName);
            info.AddValue("m_DisplayName", this.m_DisplayName);
            info.AddValue("m_DisplayHint", this.m_DisplayHint);
            info.AddValue("m_RadioCountry", this.m_RadioCountry);
            info.AddValue("m_SourceDataBase", this.m_SourceDataBase);
            info.AddValue("m_SourceIPAddress", this.m_SourceIPAddress);
            info.AddValue("m_SourcePort", this.m_SourcePort);
            info.AddValue("m_Display_On_Menu", this.m_Display_On_Menu);
            info.AddValue("m_Frequency_Bands", this.m_Frequency_Bands);
            info.AddValue("m_sort_prefix", this.m_sort_prefix);
        }


    }
}
