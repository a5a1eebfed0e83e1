/*
 * Holds the catalogue of query fields a client can filter radios by, and a plain holder for one
 * user's query criteria. The QueryFields getter fills the shared static list on its first read by
 * calling PopulateAvailableQueryFields, then returns that same list on every later read, so all
 * callers share one instance and see each other's changes to it. Each entry pairs one of the c_
 * name strings with a QueryFieldTypeEnum that says what kind of value the field takes.
 * UserQueryDefinition only stores strings, flags and dates behind get/set properties, and nothing
 * here reads or checks them.
 */
using System;
using System.Collections.Generic;

namespace LibRCGatewayShared
{
    public static class AvailableQueryFields
    {
        /// <summary>
        /// Built lazily: a null m_QueryFields makes this read build the default list, and any
        /// non-null list is returned as it stands.
        /// </summary>
        public static List<QueryField> QueryFields
        {
            get
            {
                if (m_QueryFields == null)
                    PopulateAvailableQueryFields();

                return m_QueryFields;
            }
        }

        /// <summary>
        /// These are public static fields, not constants, so assigning one later does not rename an
        /// entry already added to m_QueryFields.
        /// </summary>
        public static string c_RadioType = "Radio Type";
        public static string c_ExcludeFixedMobile = "IsMobile";        
        public static string c_Callsign = "Callsign";
        public static string c_UniversalID = "Universal ID";
        public static string c_Licensee = "Licensee";
        public static string c_Location = "Location";
        public static string c_City = "City";
        public static string c_County = "County";
        public static string c_State = "State";
        public static string c_Area = "Area";
        public static string c_Facility = "Facility";
        public static string c_Market = "Market";
        public static string c_Frequency = "Frequency";
        public static string c_Channel = "Channel";
        public static string c_Band = "Band";
        public static string c_ERP = "ERP";
        public static string c_DateAccepted = "Date Accepted";
        public static string c_ExpirationDate = "Expiration Date";
        public static string c_ExpDateFrom = "ExpiresDateFrom";
        public static string c_ExpDateTo = "ExpiresDateTo";

        /// <summary>
        /// Public and settable, so callers can replace the list; setting it back to null makes the
        /// next QueryFields read rebuild the default catalogue.
        /// </summary>
        public static List<QueryField> m_QueryFields = null;

        /// <summary>
        /// Always assigns a new list rather than appending, so calling it again resets the
        /// catalogue to these entries and drops any changes made to the old list. The order of the
        /// Add calls is the order callers see.
        /// </summary>
        public static void PopulateAvailableQueryFields()
        {
            // The capacity of 19 matches the number of Add calls below; adding more fields just
            // lets the list grow past it.
            m_QueryFields = new List<QueryField>(19);

            m_QueryFields.Add(new QueryField(c_Callsign, false, QueryFieldTypeEnum.String));
            m_QueryFields.Add(new QueryField(c_Licensee, false, QueryFieldTypeEnum.String));
            m_QueryFields.Add(new QueryField(c_UniversalID, false, QueryFieldTypeEnum.String));
            // Location is a single field of type LatLonRadius, while UserQueryDefinition keeps
            // latitude, longitude and radius as three separate strings.
            m_QueryFields.Add(new QueryField(c_Location, false, QueryFieldTypeEnum.LatLonRadius));
            m_QueryFields.Add(new QueryField(c_City, false, QueryFieldTypeEnum.String));
            m_QueryFields.Add(new QueryField(c_County, false, QueryFieldTypeEnum.String));
            m_QueryFields.Add(new QueryField(c_State, false, QueryFieldTypeEnum.String));
            m_QueryFields.Add(new QueryField(c_Area, false, QueryFieldTypeEnum.LocationArea));
            // Facility and Market both use the Cluster type.
            m_QueryFields.Add(new QueryField(c_Facility, false, QueryFieldTypeEnum.Cluster));
            m_QueryFields.Add(new QueryField(c_Market, false, QueryFieldTypeEnum.Cluster));
            m_QueryFields.Add(new QueryField(c_Frequency, false, QueryFieldTypeEnum.Frequency));
            m_QueryFields.Add(new QueryField(c_Channel, false, QueryFieldTypeEnum.String));
            m_QueryFields.Add(new QueryField(c_Band, false, QueryFieldTypeEnum.Value));
            m_QueryFields.Add(new QueryField(c_ERP, false, QueryFieldTypeEnum.Value));
            // This Boolean field is listed under the name held in c_ExcludeFixedMobile, which is
            // "IsMobile".
            m_QueryFields.Add(new QueryField(c_ExcludeFixedMobile, false, QueryFieldTypeEnum.Boolean));
            // The two ExpiresDate entries are separate Date fields, listed next to the single
            // Expiration Date field.
            m_QueryFields.Add(new QueryField(c_ExpDateFrom, false, QueryFieldTypeEnum.Date));
            m_QueryFields.Add(new QueryField(c_ExpDateTo, false, QueryFieldTypeEnum.Date));
            m_QueryFields.Add(new QueryField(c_DateAccepted, false, QueryFieldTypeEnum.Date));
            m_QueryFields.Add(new QueryField(c_ExpirationDate, false, QueryFieldTypeEnum.Date));
        }
    }



    /// <summary>
    /// Each property reads and writes its backing field directly, with no checks.
    /// </summary>
    public class UserQueryDefinition
    {
        QueryRequest m_QueryRequest;

        public UserQueryDefinition() { }

        /// <summary>
        /// Both flags start false and are independent of each other, so a query can set both.
        /// </summary>
        bool m_FixedRadios = false;
        bool m_MobileRadios = false;

        string m_Callsign;
        string m_Licensee;
        /// <summary>
        /// Coordinates and radius are kept as text and are not parsed anywhere in this class.
        /// </summary>
        string m_LocationLat;
        string m_LocationLon;
        string m_LocationRadius;
        string m_LocationXref;
        string m_LocationMarket;
        string m_City;
        string m_County;
        string m_State;
        string m_Frequency;

        /// <summary>
        /// One flag per band; all start false as default bool fields.
        /// </summary>
        bool m_FMBand;
        bool m_TVBand;
        bool m_LMBand;
        bool m_VHFLowBand;
        bool m_VHFHighBand;
        bool m_UHFBand;
        bool m_800Band;
        bool m_MWBand;

        /// <summary>
        /// Both dates stay at DateTime.MinValue unless set, and no property exposes them.
        /// </summary>
        DateTime m_DateAccepted;
        DateTime m_ExpirationDate;


        #region properties
         public bool FixedRadios
        {
            get { return m_FixedRadios; }
            set { m_FixedRadios = value; }
        }

        public bool MobileRadios
        {
            get { return m_MobileRadios; }
            set { m_MobileRadios = value; }
        }


        public string Callsign
        {
            get { return m_Callsign; }
            set { m_Callsign = value; }
        }

        public string Licensee
        {
            get { return m_Licensee; }
            set { m_Licensee = value; }
        }


        public string LocationLat
        {
            get { return m_LocationLat; }
            set { m_LocationLat = value; }
        }

        public string LocationLon
        {
            get { return m_LocationLon; }
            set { m_LocationLon = value; }
        }

        public string LocationRadius
        {
            get { return m_LocationRadius; }
            set { m_LocationRadius = value; }
        }

        public string LocationXref
        {
            get { return m_LocationXref; }
            set { m_LocationXref = value; }
        }


        public string LocationMarket
        {
            get { return m_LocationMarket; }
            set { m_LocationMarket = value; }
        }


        public string City
        {
            get { return m_City; }
            set { m_City = value; }
        }

        public string County
        {
            get { return m_County; }
            set { m_County = value; }
        }

        public string State
        {
            get { return m_State; }
            set { m_State = value; }
        }

        public string Frequency
        {
            get { return m_Frequency; }
            set { m_Frequency = value; }
        }



        public bool FMBand
        {
            get { return m_FMBand; }
            set { m_FMBand = value; }
        }

        public bool TVBand
        {
            get { return m_TVBand; }
            set { m_TVBand = value; }
        }

        public bool LMBand
        {
            get { return m_LMBand; }
            set { m_LMBand = value; }
        }

        public bool VHFLowBand
        {
            get { return m_VHFLowBand; }
            set { m_VHFLowBand = value; }
        }

        public bool VHFHighBand
        {
            get { return m_VHFHighBand; }
            set { m_VHFHighBand = value; }
        }

        public bool UHFBand
        {
            get { return m_UHFBand; }
            set { m_UHFBand = value; }
        }

        public bool M_800Band
        {
            get { return m_800Band; }
            set { m_800Band = value; }
        }

        
        public bool MWBand
        {
            get { return m_MWBand; }
            set { m_MWBand = value; }
        }

        #endregion properties
    }


}
