/*
 * Wraps a QueryRequest and exposes each of its named query fields as a string value plus an
 * Enabled flag, for binding to a radio query form. Value setters route through SetQueryField,
 * which turns a field on when it goes from empty to non-empty and off when it goes back to empty.
 * Some fields hold comma-separated code lists (bands) or key=value lists (location), which helper
 * methods edit token by token. Cross-field rules keep frequency and channel exclusive, tie area to
 * facility and market, and merge the expiry from/to dates into one ExpirationDate field. Custom
 * serialization stores the version, name and request, and rebuilds the expiry flag on load.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LibCore;
using LibCore.Data;
using LibCore.Helpers;
using LibRCGatewayShared;

namespace LibPropagation
{
    /// <summary>
    /// Because the class implements ISerializable, the formatter calls GetObjectData and the
    /// (SerializationInfo, StreamingContext) constructor instead of copying fields one by one.
    /// </summary>
    [Serializable()]
    public class RadioQueryDefinition : ISerializable
    {
        /// <summary>
        /// Written under the key "c_ClassVersion" and read back first by the deserializing
        /// constructor.
        /// </summary>
        public const int c_ClassVersion = 1;

        private string m_Name = "Empty Radio Query";
        /// <summary>
        /// Tracks whether an expiry date range is set. It is never serialized, so after loading it
        /// is worked out from the stored ExpirationDate field.
        /// </summary>
        private bool m_expired_range = false;
        /// <summary>
        /// Every field value and enabled flag lives in this request, and no properties cache them,
        /// so swapping the request through the QueryRequest setter changes what all of them read.
        /// </summary>
        private QueryRequest m_QueryRequest;

        public RadioQueryDefinition()
        {
            m_QueryRequest = new QueryRequest();
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public QueryRequest QueryRequest
        {
            get { return m_QueryRequest; }
            set { m_QueryRequest = value; }
        }

        public RadioDatabasesCollection DatabasesToQuery
        {
            get { return m_QueryRequest.DatabasesToQuery; }
            set { m_QueryRequest.DatabasesToQuery = value; }
        }

        public List<QueryField> QueryFields
        {
            get { return m_QueryRequest.QueryFields; }
            set { m_QueryRequest.QueryFields = value; }
        }

        /// <summary>
        /// Returns whatever the request returns, which may be null for a name it does not hold.
        /// </summary>
        private QueryField GetQueryField(string a_Name)
        {
            return m_QueryRequest.GetQueryField(a_Name);
        }

        /// <summary>
        /// A field missing from the request reads as disabled, not as an error.
        /// </summary>
        private bool GetQueryFieldEnabled(string a_Name)
        {
            QueryField queryField = m_QueryRequest.GetQueryField(a_Name);
            if (queryField != null)
            {
                return queryField.Enabled;
            }
            return false;
        }

        /// <summary>
        /// Example: "" to "ABC" turns the field on, "ABC" to "" turns it off, and "ABC" to "XYZ"
        /// leaves Enabled as it was; an unknown name changes nothing.
        /// </summary>
        private void SetQueryField(string a_Name, string a_Value)
        {
            QueryField queryField = m_QueryRequest.GetQueryField(a_Name);
            if (queryField != null)
            {
                bool wasNullOrEmpty = string.IsNullOrEmpty(queryField.Value);
                bool nowNullOrEmpty = string.IsNullOrEmpty(a_Value);

                queryField.Value = a_Value;

                if (!nowNullOrEmpty)
                {
                    if (wasNullOrEmpty)
                    {
                        queryField.Enabled = true;
                    }
                }
                if (!wasNullOrEmpty)
                {
                    if (nowNullOrEmpty)
                    {
                        queryField.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Unknown names are ignored silently.
        /// </summary>
        private void SetQueryFieldEnabled(string a_Name, bool a_Enabled)
        {
            QueryField queryField = m_QueryRequest.GetQueryField(a_Name);
            if (queryField != null)
            {
                queryField.Enabled = a_Enabled;
            }
        }

        /// <summary>
        /// This is a plain substring test on the whole Band value, unlike GetBooleanQueryFlag,
        /// which matches whole comma-separated tokens.
        /// </summary>
        private bool GetQueryBand(string a_BandTypeName)
        {
            QueryField f = m_QueryRequest.GetQueryField(AvailableQueryFields.c_Band);
            if (f != null)
            {
                if (string.IsNullOrEmpty(f.Value) == false)
                {
                    if (f.Value.Contains(a_BandTypeName))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Appends the name after a comma when it is not already present, and enables the field;
        /// when the name is already present, nothing changes.
        /// </summary>
        private void SetQueryBand(string a_BandTypeName, bool a_Value)
        {
            QueryField f = m_QueryRequest.GetQueryField(AvailableQueryFields.c_Band);
            if (f != null)
            {
                if (f.Value.Contains(a_BandTypeName) == false)
                {
                    if (string.IsNullOrEmpty(f.Value) == false)
                    {
                        f.Value += ",";
                    }
                    f.Value += a_BandTypeName;
                    // always make it enabled when set a Band type
                    f.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Splits on commas, drops empty pieces and compares each token case-insensitively, so with
        /// "3,17" the code "17" matches but "7" does not.
        /// </summary>
        private bool GetBooleanQueryFlag(string a_FieldName, string a_BooleanFieldCode)
        {
            QueryField f = m_QueryRequest.GetQueryField(a_FieldName);
            if (f != null)
            {
                if (string.IsNullOrEmpty(f.Value) == false)
                {
                    string[] types = f.Value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (types != null && types.Length > 0)
                    {
                        foreach (string type in types)
                        {
                            if (string.Compare(type, a_BooleanFieldCode, true) == 0)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Setting appends the code, so "3" plus "5" becomes "3,5", and enables the field. Clearing
        /// rebuilds the list without the code, so "3,5" minus "5" gives "3", still enabled, and
        /// removing the last code gives "", disabled. Clearing a code that is absent leaves the
        /// field untouched.
        /// </summary>
        private void SetBooleanQueryFlag(string a_FieldName, string a_BooleanFieldCode, bool a_Value)
        {
            QueryField f = m_QueryRequest.GetQueryField(a_FieldName);
            if (f != null)
            {
                if (a_Value)
                {
                    if (GetBooleanQueryFlag(a_FieldName, a_BooleanFieldCode))
                    {
                        // already set, so just make sure it is enabled
                        f.Enabled = true;
                        return;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(f.Value) == false)
                        {
                            f.Value += ",";
                        }
                        f.Value += a_BooleanFieldCode;
                        f.Enabled = true;
                    }
                }
                else
                {
                    // did not want it but it has been set
                    if (GetBooleanQueryFlag(a_FieldName, a_BooleanFieldCode))
                    {
                        List<string> types = new List<string>(f.Value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                        types.RemoveAll(type => string.Compare(type, a_BooleanFieldCode, true) == 0);
                        f.Value = string.Join(",", types);

                        // have some types still
                        f.Enabled = !string.IsNullOrEmpty(f.Value);
                    }
                }
            }
        }

        private bool GetBandQueryFlag(string a_FieldName, BandType a_BandType)
        {
            // The enum's numeric value becomes the stored token, so a member whose value is 4 is
            // stored and matched as "4".
            int intBandType = (int)a_BandType;
            string BandType = intBandType.ToString();
            return GetBooleanQueryFlag(a_FieldName, BandType);
        }

        private void SetBandQueryFlag(string a_FieldName, BandType a_BandType, bool a_Value)
        {
            int intBandType = (int)a_BandType;
            string BandType = intBandType.ToString();
           SetBooleanQueryFlag(a_FieldName, BandType, a_Value);
        }

        /// <summary>
        /// Empties the band list but leaves the Band field's Enabled flag as it was.
        /// </summary>
        public void ClearBandQueryFlags()
        {
            QueryField f = m_QueryRequest.GetQueryField(AvailableQueryFields.c_Band);
            if (f != null)
            {
                f.Value = string.Empty;
            }
        }

        public bool CallsignEnabled
        {
            get { return GetQueryFieldEnabled(AvailableQueryFields.c_Callsign); }
            set { SetQueryFieldEnabled(AvailableQueryFields.c_Callsign, value); }
        }

        public string Callsign
        {
            // The value getters use the looked-up field directly, so the request must contain a
            // field of this name or the read throws.
            get { return GetQueryField(AvailableQueryFields.c_Callsign).Value; }
            set { SetQueryField(AvailableQueryFields.c_Callsign, value); }
        }

        public bool LicenseeEnabled
        {
            get { return GetQueryFieldEnabled(AvailableQueryFields.c_Licensee); }
            set { SetQueryFieldEnabled(AvailableQueryFields.c_Licensee, value); }
        }

        public string Licensee
        {
            get { return GetQueryField(AvailableQueryFields.c_Licensee).Value; }
            set { SetQueryField(AvailableQueryFields.c_Licensee, value); }
        }

        /// <summary>
        /// Switching frequency on first switches channel off; switching it off leaves channel
        /// alone.
        /// </summary>
        public bool FrequencyEnabled
        {
            get { return GetQueryFieldEnabled(AvailableQueryFields.c_Frequency); }
            set
            {
                if (value && ChannelEnabled)
                {
                    // frequency and channel are mutually exclusive, only one can be enabled at a time
                    ChannelEnabled = false;
                }
                SetQueryFieldEnabled(AvailableQueryFields.c_Frequency, value);
            }
        }

        public string Frequency
        {
            get { return GetQueryField(AvailableQueryFields.c_Frequency).Value; }
            // The value can switch frequency on through SetQueryField; whenever frequency ends up
            // enabled, channel is forced off to keep the two exclusive.
            set
            {
                SetQueryField(AvailableQueryFields.c_Frequency, value);
                if (FrequencyEnabled)
                {
                    // frequency and channel are mutually exclusive, only one can be enabled at a time
                    ChannelEnabled = false;
                }
            }
        }

        public bool ChannelEnabled
        {
            get { return GetQueryFieldEnabled(AvailableQueryFields.c_Channel); }
            // The mirror of FrequencyEnabled. The nested FrequencyEnabled = false call does not
            // touch channel, because only a true value reaches the other property, so there is no
            // recursion.
            set
            {
                if (value && FrequencyEnabled)
                {
                    // frequency and channel are mutually exclusive, only one can be enabled at a time
                    FrequencyEnabled = false;
                }

                SetQueryFieldEnabled(AvailableQueryFields.c_Channel, value);
            }
        }

        public string Channel
        {
            get { return GetQueryField(AvailableQueryFields.c_Channel).Value; }
            set
            {
                SetQueryField(AvailableQueryFields.c_Channel, value);

                if (ChannelEnabled)
                {
                    // frequency and channel are mutually exclusive, only one can be enabled at a time
                    FrequencyEnabled = false;
                }            
            }
        }

        /// <summary>
        /// This flag is separate from the band codes; adding a code through SetBooleanQueryFlag
        /// also switches it on.
        /// </summary>
        public bool BandEnabled
        {
            get { return GetQueryFieldEnabled(AvailableQueryFields.c_Band); }
            set { SetQueryFieldEnabled(AvailableQueryFields.c_Band, value); }
        }

        public bool IsFM
        {
            // Each IsXxx property reads or writes one numeric code token in the Band field's comma
            // list.
            get
            {
                bool queryField = GetBandQueryFlag(AvailableQueryFields.c_Band, BandType.BAND_FM);
                return queryField;
            }
            set { SetBandQueryFlag(AvailableQueryFields.c_Band, BandType.BAND_FM, value); }
        }

        public bool IsTV
        {
            get
            {
                return GetBandQueryFlag(AvailableQueryFields.c_Band, BandType.BAND_TV);
            }
            set { SetBandQueryFlag(AvailableQueryFields.c_Band, BandType.BAND_TV, value); }
        }

        public bool IsVHFLo
        {
            get
            {
                return GetBandQueryFlag(AvailableQueryFields.c_Band, BandType.BAND_VHFLO);
            }
            set { SetBandQueryFlag(AvailableQueryFields.c_Band, BandType.BAND_VHFLO, value); }
        }

        public bool IsVHFHi
        {
            get
            {
                BandType vhfHi = BandType.BAND_VHFHI;
                return GetBandQueryFlag(AvailableQueryFields.c_Band, vhfHi);
            }
            set { SetBandQueryFlag(AvailableQueryFields.c_Band, BandType.BAND_VHFHI, value); }
        }

        public bool IsUHF
        {
            get
            {
                BandType uhf = BandType.BAND_UHF;
                bool queryField = GetBandQueryFlag(AvailableQueryFields.c_Band, uhf);
                return queryField;
            }
            set { SetBandQueryFlag(AvailableQueryFields.c_Band, BandType.BAND_UHF, value); }
        }

        public bool Is800
        {
            get
            {
                return GetBandQueryFlag(AvailableQueryFields.c_Band, BandType.BAND_800);
            }
            set { SetBandQueryFlag(AvailableQueryFields.c_Band, BandType.BAND_800, value); }
        }

        public bool IsMW
        {
            get
            {
                return GetBandQueryFlag(AvailableQueryFields.c_Band, BandType.BAND_MW);
            }
            set { SetBandQueryFlag(AvailableQueryFields.c_Band, BandType.BAND_MW, value); }
        }

        public bool IsPLO
        {
            get
            {
                return GetBandQueryFlag(AvailableQueryFields.c_Band, BandType.BAND_PAGLO);
            }
            set { SetBandQueryFlag(AvailableQueryFields.c_Band, BandType.BAND_PAGLO, value); }
        }

        public bool IsPPB
        {
            get
            {
                return GetBandQueryFlag(AvailableQueryFields.c_Band, BandType.BAND_PAGPB);
            }
            set { SetBandQueryFlag(AvailableQueryFields.c_Band, BandType.BAND_PAGPB, value); }
        }

        public bool ERPEnabled
        {
            get { return GetQueryFieldEnabled(AvailableQueryFields.c_ERP); }
            set { SetQueryFieldEnabled(AvailableQueryFields.c_ERP, value); }
        }

        public string ERP
        {
            get { return GetQueryField(AvailableQueryFields.c_ERP).Value; }
            set { SetQueryField(AvailableQueryFields.c_ERP, value); }
        }

        public bool LocationEnabled
        {
            get { return GetQueryFieldEnabled(AvailableQueryFields.c_Location); }
            set { SetQueryFieldEnabled(AvailableQueryFields.c_Location, value); }
        }

        // Field value has the form Lat=<lat>,Lon=<lon>,Radius=<radius>
        public string Location
        {
            get { return GetQueryField(AvailableQueryFields.c_Location).Value; }
            set { SetQueryField(AvailableQueryFields.c_Location, value); }
        }

        // When set this get's triggered.  Use this to check if a field value changed to 0 triggering a disable
        public bool LocationChanged
        {
            // The getter just reports LocationEnabled, and the setter ignores its value and
            // re-derives the flag: any part null means disabled, all three empty means disabled,
            // all three non-empty means enabled. A partial set, such as Lat and Lon filled with
            // Radius empty, leaves the flag as it was.
            get { return LocationEnabled; }
            set
            {
                if (LocationLat == null || LocationLon == null || LocationRadius == null)
                {
                    LocationEnabled = false;
                }
                else if (LocationLat.Length == 0 && LocationLon.Length == 0 && LocationRadius.Length == 0)
                {
                    LocationEnabled = false;
                }
                else if (LocationLat.Length > 0 && LocationLon.Length > 0 && LocationRadius.Length > 0)
                {
                    LocationEnabled = true;
                }
            }
        }

        // LocationChanged needs to get it's value whenever these values change
        public string LocationLat
        {
            get
            {
                // Pulls the text after "Lat=" up to the next comma out of the Location string.
                string value = StringHelper.GetKeyValue(Location, "Lat", "=", ",");
                return value;
            }
            set
            {
                // The Location write goes first because LocationChanged reads the three parts
                // back; its re-check then overrides the empty-to-non-empty enabling that
                // SetQueryField applied.
                Location = StringHelper.SetKeyValue(value, Location, "Lat", "=", ",");
                LocationChanged = true;
            }
        }

        // LocationChanged needs to get it's value whenever these values change
        public string LocationLon
        {
            get
            {
                string value = StringHelper.GetKeyValue(Location, "Lon", "=", ",");
                return value;
            }
            set
            {
                Location = StringHelper.SetKeyValue(value, Location, "Lon", "=", ",");
                LocationChanged = true;
            }
        }

        // LocationChanged needs to get it's value whenever these values change
        public string LocationRadius
        {
            get
            {
                string value = StringHelper.GetKeyValue(Location, "Radius", "=", ",");
                return value;
            }
            set
            {
                Location = StringHelper.SetKeyValue(value, Location, "Radius", "=", ",");
                LocationChanged = true;
            }
        }

        public bool CityEnabled
        {
            get { return GetQueryFieldEnabled(AvailableQueryFields.c_City); }
            set { SetQueryFieldEnabled(AvailableQueryFields.c_City, value); }
        }

        public string City
        {
            get { return GetQueryField(AvailableQueryFields.c_City).Value; }
            set { SetQueryField(AvailableQueryFields.c_City, value); }
        }

        public bool CountyEnabled
        {
            get { return GetQueryFieldEnabled(AvailableQueryFields.c_County); }
            set { SetQueryFieldEnabled(AvailableQueryFields.c_County, value); }
        }

        public string County
        {
            get { return GetQueryField(AvailableQueryFields.c_County).Value; }
            set { SetQueryField(AvailableQueryFields.c_County, value); }
        }

        public bool StateEnabled
        {
            get { return GetQueryFieldEnabled(AvailableQueryFields.c_State); }
            set { SetQueryFieldEnabled(AvailableQueryFields.c_State, value); }
        }

        public string State
        {
            get { return GetQueryField(AvailableQueryFields.c_State).Value; }
            set { SetQueryField(AvailableQueryFields.c_State, value); }
        }

        /// <summary>
        /// The RadioType enabled properties all read the one ExcludeFixedMobile field, so they
        /// always agree.
        /// </summary>
        public bool RadioTypeEnabled
        {
            get { return GetQueryFieldEnabled(AvailableQueryFields.c_ExcludeFixedMobile); }
            set { SetQueryFieldEnabled(AvailableQueryFields.c_ExcludeFixedMobile, value); }
        }

        public bool RadioTypeExcludeMobileEnabled
        {
            get { return GetQueryFieldEnabled(AvailableQueryFields.c_ExcludeFixedMobile); }
            set { SetQueryFieldEnabled(AvailableQueryFields.c_ExcludeFixedMobile, value); }
        }

        public string RadioTypeExcludeMobile
        {
            get 
            {
                // The stored value is inverted for display: a stored "False" returns "True", and
                // anything else, including "True", null or other text, returns "False". The
                // comparison is case-sensitive.
                string value = GetQueryField(AvailableQueryFields.c_ExcludeFixedMobile).Value;
                // if it's not FALSE it includes mobiles
                if (value == bool.FalseString) 
                {
                    // user is saying enabled include mobiles
                    return bool.TrueString;
                }

                // user is saying exclude mobiles
                return bool.FalseString;
            }
            // Any non-null value enables the field. Setting "False" stores "True" and any other
            // value stores "False", so a value read back through the getter equals the value set,
            // for example "False" stored as "True" reads as "False".
            set
            {
                // check for non null so user can only toggle the corresponding check box
                if (value != null) RadioTypeExcludeMobileEnabled = true;
                if (value == bool.FalseString)
                {
                    // if enabled for exclude mobiles the parameter to gateway is exculde_fixed_mobile=TRUE
                    SetQueryField(AvailableQueryFields.c_ExcludeFixedMobile, bool.TrueString);
                }
                else
                {
                    SetQueryField(AvailableQueryFields.c_ExcludeFixedMobile, bool.FalseString);
                }
            }
        }

        public bool RadioTypeExcludeFixedEnabled
        {
            get { return GetQueryFieldEnabled(AvailableQueryFields.c_ExcludeFixedMobile); }
            // Writes are ignored; the flag changes only through the mobile and fixed setters,
            // which share the field.
            set { }
        }

        public string RadioTypeExcludeFixed
        {
            get { return GetQueryField(AvailableQueryFields.c_ExcludeFixedMobile).Value; }

            // Unlike RadioTypeExcludeMobile, this stores the value uninverted. Both setters write
            // the same field, so whichever runs last decides it.
            set
            {
                // check for non null so user can only toggle the corresponding check box
                if (value != null)
                {
                    RadioTypeExcludeMobileEnabled = true;
                    SetQueryField(AvailableQueryFields.c_ExcludeFixedMobile, value);
                }
                else
                {
                    // A null value stores "False"; because that text is non-empty, SetQueryField
                    // switches the field on if it was empty before.
                    SetQueryField(AvailableQueryFields.c_ExcludeFixedMobile, bool.FalseString);
                }
            }
        }

        // this sets the level of the facility and market as well because they should be implicit when area is checked

        // area has no value so no need to check
        public bool LocationAreaEnabled
        {
            get { return GetQueryFieldEnabled(AvailableQueryFields.c_Area); }
            // Enabling area also enables facility and market, but only those that hold a value.
            // Disabling area always disables both. The area flag is written last.
            set
            {
                if (value)
                {
                    // enabling area check to see if facility or market is
                    string facilityValue = GetQueryField(AvailableQueryFields.c_Facility).Value;
                    if (facilityValue.Length > 0)
                    {
                        // facility has value so it should be enabled when area is enabled
                        SetQueryFieldEnabled(AvailableQueryFields.c_Facility, true);
                    }

                    string marketValue = GetQueryField(AvailableQueryFields.c_Market).Value;
                    if (marketValue.Length > 0)
                    {
                        // market has value so it should be enabled when area is enabled
                        SetQueryFieldEnabled(AvailableQueryFields.c_Market, true);
                    }
                }
                else
                {
                    // must disable facility and market too if area is disabled
                    SetQueryFieldEnabled(AvailableQueryFields.c_Facility, false);
                    SetQueryFieldEnabled(AvailableQueryFields.c_Market, false);
                }
                SetQueryFieldEnabled(AvailableQueryFields.c_Area, value);
            }
        }

        public string LocationArea
        {
            // Always reads as "" and ignores writes; area is carried only by its enabled flag.
            get { return ""; }
            set { }
        }

        // facility turns on area too because they are linked
        public bool LocationFacilityEnabled
        {
            get { return GetQueryFieldEnabled(AvailableQueryFields.c_Facility); }
            set { SetQueryFieldEnabled(AvailableQueryFields.c_Facility, value); }
        }

        public string LocationFacility
        {
            get { return GetQueryField(AvailableQueryFields.c_Facility).Value; }
            set
            {
                // The value is stored first, so the flag checks below see the new state.
                SetQueryField(AvailableQueryFields.c_Facility, value);
                // have to check some nested conditions to also show facility always corresponds to area
                if (value.Length > 0)
                {
                    // If area is off, switching it on also enables facility, now that it has a
                    // value; if area is already on, facility is enabled directly.
                    if (LocationAreaEnabled == false)
                    {
                        LocationAreaEnabled = true;
                    }
                    else
                    {
                        LocationFacilityEnabled = true;
                    }
                }
                else
                {
                    // no facility value so don't change the area value unless market isn't set
                    if (LocationMarketEnabled == false) 
                    {
                        LocationAreaEnabled = false;
                    }
                    else
                    {
                        LocationFacilityEnabled = false;
                    }
                }
            }
        }

        public bool LocationMarketEnabled
        {
            get { return GetQueryFieldEnabled(AvailableQueryFields.c_Market); }
            set { SetQueryFieldEnabled(AvailableQueryFields.c_Market, value); }
        }

        public string LocationMarket
        {
            get { return GetQueryField(AvailableQueryFields.c_Market).Value; }
            set
            {
                // Null or empty clears the stored market, and SetQueryField then disables it.
                SetQueryField(AvailableQueryFields.c_Market, value);
                // A non-empty market is always enabled, even when it changes from one non-empty
                // value to another, where SetQueryField alone would leave the flag as it was; area
                // is not touched.
                if (string.IsNullOrEmpty(value) == false)
                {
                    LocationMarketEnabled = true;
                }
            }
        }

        public bool IsExpDateEnabled
        {
            // The getter reports whether an expiry range is held. The setter ignores its value:
            // with no range it clears every expiry field through ExpiresDateFrom, and with a range
            // it does nothing.
            get { return m_expired_range; }
            set
            {
                if (m_expired_range == false)
                {
                    ExpiresDateFrom = null;
                }
            }
        }

        public bool ExpirationDateEnabled
        {
            get { return GetQueryFieldEnabled(AvailableQueryFields.c_ExpirationDate); }
            set { SetQueryFieldEnabled(AvailableQueryFields.c_ExpirationDate, value); }
        }

        public string ExpiresDateFrom
        {
            get { return GetQueryField(AvailableQueryFields.c_ExpDateFrom).Value; }
            set
            {
                // An empty value clears from, to and the combined ExpirationDate, and
                // SetQueryField switches each one off.
                if (String.IsNullOrEmpty(value))
                {
                    m_expired_range = false;
                    SetQueryField(AvailableQueryFields.c_ExpDateFrom, null);
                    SetQueryField(AvailableQueryFields.c_ExpDateTo, null);
                    SetQueryField(AvailableQueryFields.c_ExpirationDate, null);

                }
                else
                {
                    m_expired_range = true;
                    string d = value;
                    
                    // Text from the first space onward is dropped, so "a b" is stored as "a"; a
                    // value that starts with a space has index 0 and is kept whole.
                    int index = d.IndexOf(" ");
                    if (index > 0)
                    {
                        d = value.Substring(0, index);
                    }
                    
                    SetQueryField(AvailableQueryFields.c_ExpDateFrom, d);
                    // The from field itself is kept disabled; only the combined ExpirationDate
                    // field is left to be switched on by SetQueryField.
                    SetQueryFieldEnabled(AvailableQueryFields.c_ExpDateFrom, false);

                    if (!String.IsNullOrEmpty(ExpiresDateTo))
                    {
                        // With a to date present, the combined value is "from,to"; otherwise it is
                        // the from date alone.
                        d = ExpiresDateFrom + @"," + ExpiresDateTo;
                        
                    }

                    SetQueryField(AvailableQueryFields.c_ExpirationDate, d);
                    QueryField queryField = m_QueryRequest.GetQueryField(AvailableQueryFields.c_ExpDateFrom);
                    queryField.Enabled = false;
                    
                }

            }
        }

        public string ExpiresDateTo
        {
            get { return GetQueryField(AvailableQueryFields.c_ExpDateTo).Value; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    // Clearing the to date leaves the combined value as the from date alone, which
                    // is null and so disabled when from is also empty; the range flag is left
                    // unchanged here.
                    SetQueryField(AvailableQueryFields.c_ExpDateTo, null);
                    SetQueryField(AvailableQueryFields.c_ExpirationDate, ExpiresDateFrom);
                }
                else
                {
                    m_expired_range = true;

                    string d = value;

                    // Truncated at the first space exactly like the from date.
                    int index = d.IndexOf(" ");
                    if (index > 0)
                    {
                        d = value.Substring(0, index);
                    }
                    
                    SetQueryField(AvailableQueryFields.c_ExpDateTo, d);

                    // With a from date present, the combined value is "from,to"; otherwise the to
                    // date alone goes into ExpirationDate.
                    if (!String.IsNullOrEmpty(ExpiresDateFrom))
                    {
                        d = ExpiresDateFrom + @"," + ExpiresDateTo;
                        
                    }
                    
                    SetQueryField(AvailableQueryFields.c_ExpirationDate, d);

                    QueryField queryField = m_QueryRequest.GetQueryField(AvailableQueryFields.c_ExpDateTo);
                    // The to field stays disabled, like the from field, so only the combined
                    // ExpirationDate field carries the enabled state.
                    queryField.Enabled = false;
                }
            }
        }

        public string ValidateQueryRequest()
        {
            // Validation is done entirely by the request; its string result is passed back
            // unchanged.
            return m_QueryRequest.ValidateQueryRequest();
        }

        #region Serialization

        public RadioQueryDefinition(SerializationInfo info, StreamingContext context)
        {
            // serialize in version format
            int versionID = info.GetInt32("c_ClassVersion");

            m_Name = info.GetString("m_Name");
            m_QueryRequest = info.GetValue("m_QueryRequest", typeof(QueryRequest)) as QueryRequest;
            // The range flag is not stored, so it is rebuilt here: true exactly when the request
            // holds a non-empty ExpirationDate field.
            QueryField expDate = m_QueryRequest.GetQueryField(AvailableQueryFields.c_ExpirationDate);
            m_expired_range = expDate != null && !string.IsNullOrEmpty(expDate.Value);
        }

        /// <summary>
        /// The three key names must match those read in the deserializing constructor; renaming one
        /// breaks loading of data already saved.
        /// </summary>
        public void GetObjectData(SerializationInfo info,StreamingContext context)
        {
            info.AddValue("c_ClassVersion", c_ClassVersion);
            info.AddValue("m_Name", m_Name);
            info.AddValue("m_QueryRequest", m_QueryRequest);
        }


        #endregion

        public bool FilterDatabasesForCountryAndBand(string a_Country, Band a_Band)
        {
            // Delegates to the database collection of the wrapped request and returns its result
            // unchanged.
            return m_QueryRequest.DatabasesToQuery.FilterDatabasesForCountryAndBand(a_Country, a_Band);
        }
    }
}
