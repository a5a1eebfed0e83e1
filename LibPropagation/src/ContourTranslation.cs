using System;
using LibCore.Data;
using LibRCGatewayShared;

namespace LibPropagation
{
    /// <summary>
    /// One contour definition record, parsed from a delimited string: id, name, method, level, time
    /// percent, station class, band, TV subtype, frequency range and two country fields.
    /// </summary>
    public class ContourTranslation
    {
        #region Properties
        
        int m_Id;
        public LibCore.Data.Band Band
        {
            get { return m_Band; }
            set { m_Band = value; }
        }
        public double FrequencyLow
        {
            get { return m_FrequencyLow; }
            set { m_FrequencyLow = value; }
        }
        public double FrequencyHigh
        {
            get { return m_FrequencyHigh; }
            set { m_FrequencyHigh = value; }
        }
        public string CountryRadio
        {
            get { return m_CountryRadio; }
            set { m_CountryRadio = value; }
        }
        public string CountryDatabase
        {
            get { return m_CountryDatabase; }
            set { m_CountryDatabase = value; }
        }
        

        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        string m_Name;
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        string m_MethodName;
        // the 3 first letter from the methodName represent the contour chart Group
        public string MethodName
        {
            get { return m_MethodName; }
            set { m_MethodName = value; }
        }

        /// <summary>
        /// Propagation Methods Family
        /// The first 3 chars r 'PT1' 'PT2' 'INU' 'EXU' 'VT1' etc.
        /// Eg. 'PT1' is for PathTracer 1, 'VLIN' is for VHF Low Band but w/ Lat,long increasing northward, etc..
        /// Because the PathTracer methods are much more complicated and not the same as the graded methods, 
        /// they have been put in their own groups to themselves.  Which, reduced the total number of groups needed.
        /// After the first three letters, the methodname is a discriptive name.
        /// </summary>
        public string ContourChartsGroup
        {
            // the 3 first letter from the methodName represent the contour chart Family Group
            get 
            {
                try
                {
                    return m_MethodName.Substring(0, 3);
                }
                catch
                {

                }

                // This group is used when the method name is null or shorter than 3 characters,
                // because Substring then throws.
                return "FCC"; 
            }
        }

        double m_LevelDbu;
        public double LevelDbu
        {
            get { return m_LevelDbu; }
            set { m_LevelDbu = value; }
        }

        double m_TimePercent;
        public double TimePercent
        {
            get { return m_TimePercent; }
            set { m_TimePercent = value; }
        }

        #endregion
        string m_StationClass;
        /// <summary>
        /// This function return constour base on the string, which constructed from a string(single data row) in the pathtracer dll.
        /// </summary>
        /// <param name="a_InputString">A string from the call function pathracer dll</param>
        public ContourTranslation(string a_InputString)
        {
             

            // The record must have at least 12 fields in the fixed order read below. Fewer fields
            // throw IndexOutOfRangeException, and a non-numeric value in a numeric field throws
            // FormatException.
            string[] l_Line = a_InputString.Split(Constants.c_Delimiter);
            m_Id = Convert.ToInt32(l_Line[0]);
            m_Name = l_Line[1];
            m_MethodName = l_Line[2];
            m_LevelDbu = Convert.ToDouble(l_Line[3]);
            m_TimePercent = Convert.ToDouble(l_Line[4]);
            m_StationClass = l_Line[5];


            m_Band = new Band(Convert.ToInt32(l_Line[6]));
            // The TV subtype is set after the Band is built from the band code in field 6.
            m_Band.BandSubTypeTV = Convert.ToInt32(l_Line[7]); 
            m_FrequencyLow= Convert.ToDouble(l_Line[8]);
            m_FrequencyHigh = Convert.ToDouble(l_Line[9]);
            // Only the two country fields are trimmed; the other text fields keep any surrounding
            // spaces.
            m_CountryRadio = l_Line[10].Trim();
            m_CountryDatabase = l_Line[11].Trim();
        }
        Band m_Band;
        double m_FrequencyLow;
        double m_FrequencyHigh;

        string m_CountryRadio;
        string m_CountryDatabase;
    }

}
