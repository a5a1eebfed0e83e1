/*
 * Keeps one radio record: its administrative, location, antenna and frequency values, plus a
 * mobile radio and a fixed receiver that several setters keep in step. Attributes on the
 * properties drive property-grid and data-grid display. A record can be filled from one delimited
 * text line (ParseFromString, and ImportListOfRadios for many lines), from binary serialization
 * (SerializeRadio and DeserializeRadio) or from XML (ReadXml and WriteXml through reflection), and
 * it can be copied with Clone. After parsing, ValidateRadioData fills gaps such as ground
 * elevation, antenna height and band, and collects caution messages; SetDefaultMobileInfo then
 * copies defaults into both receivers. The constructors create the two receivers before either of
 * those runs, because SetDefaultMobileInfo uses both without a null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using LibCore;
using LibCore.Attributes;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Helpers;
using LibCore.Units;

using LibControls;
using LibControls.Grids;

using LibPointCollections.CoordinateSystems;

using LibRadioEngineering;
using LibRasterEngine;
using LibRadioEngineering.Antenna;
using LibRadioEngineering.Helpers;
using LibRadioEngineering.Interfaces;

using LibRCGatewayShared;

namespace LibRadioDatabases
{
    /// <summary>
    /// Base Radio Class
    /// </summary>
    [Serializable]
    public class BaseRadio : IXmlSerializable, ISerializable, IRadio, ICloneable
    {
        /// <summary>
        /// Unique System Identifer
        /// </summary>
        [RadioBrowseableAttribute(false, "ParentAntenna.ParentLocation.m_UniqueSystemIdentifier", "Unique System Identifer")]
        [Queryable(false)]
        [Browsable(false)]
        public string UniqueSystemIdentifier
        {
            // The getter ignores every field of the radio; its RadioBrowseableAttribute is false,
            // so the XML read and write loops skip this property.
            get
            {
                // Every radio returns this same fixed literal.
                return "N/A for the momenet. May be ULS code";
            }
        }
        #region Class Member Declarations

       
        /// <summary>
        /// c_ClassBaseRadio
        /// </summary>
        private const string c_ClassBaseRadio = "BaseRadio";
        /// <summary>
        /// c_GroupAdministrative
        /// </summary>
        private const string c_GroupAdministrative = "Administrative";
        /// <summary>
        /// c_GroupAdministrativeIndex
        /// </summary>
        private const int c_GroupAdministrativeIndex = 2;
        /// <summary>
        /// c_GroupLocation
        /// </summary>
        private const string c_GroupLocation = "Location";
        /// <summary>
        /// c_GroupLocationIndex
        /// </summary>
        private const int c_GroupLocationIndex = 2;
        /// <summary>
        /// c_GroupAntenna
        /// </summary>
        private const string c_GroupAntenna = "Antenna";
        /// <summary>
        /// c_GroupAntennaIndex
        /// </summary>
        private const int c_GroupAntennaIndex = 3;
        /// <summary>
        /// c_GroupFrequency
        /// </summary>
        private const string c_GroupFrequency = "Frequency";
        /// <summary>
        /// c_GroupFrequencyIndex
        /// </summary>
        private const int c_GroupFrequencyIndex = 4;

        /// <summary>
        /// ind_object_type
        /// </summary>
        private const int ind_object_type = 0;
        /// <summary>
        /// ind_radio_id
        /// </summary>
        private const int ind_radio_id = 1;
        /// <summary>
        /// ind_radio_id_external
        /// </summary>
        private const int ind_radio_id_external = 2;
        /// <summary>
        /// ind_radio_database
        /// </summary>
        private const int ind_radio_database = 3;
        /// <summary>
        /// ind_radio_status
        /// </summary>
        private const int ind_radio_status = 4;
        /// <summary>
        /// ind_radio_rsstatus
        /// </summary>
        private const int ind_radio_rsstatus = 5;
        /// <summary>
        /// ind_radio_type
        /// </summary>
        private const int ind_radio_type = 6;
        /// <summary>
        /// ind_radio_callsign
        /// </summary>
        private const int ind_radio_callsign = 7;
        /// <summary>
        /// ind_radio_licensee
        /// </summary>
        private const int ind_radio_licensee = 8;
        /// <summary>
        /// ind_radio_accepted_date
        /// </summary>
        private const int ind_radio_accepted_date = 9;
        /// <summary>
        /// ind_radio_expiration_date
        /// </summary>
        private const int ind_radio_expiration_date = 10;
        /// <summary>
        /// ind_frequency_band_type
        /// </summary>
        private const int ind_frequency_band_type = 11;
        /// <summary>
        /// ind_frequency_mhz
        /// </summary>
        private const int ind_frequency_mhz = 12;
        /// <summary>
        /// ind_frequency_channel
        /// </summary>
        private const int ind_frequency_channel = 13;
        /// <summary>
        /// ind_frequency_powererp_watt
        /// </summary>
        private const int ind_frequency_powererp_watt = 14;
        /// <summary>
        /// ind_frequency_station_class
        /// </summary>
        private const int ind_frequency_station_class = 15;
        /// <summary>
        /// ind_radio_modulation
        /// </summary>
        private const int ind_radio_modulation = 16;
        /// <summary>
        /// ind_radio_emissions
        /// </summary>
        private const int ind_radio_emissions = 17;
        /// <summary>
        /// ind_antenna_make
        /// </summary>
        private const int ind_antenna_make = 18;
        /// <summary>
        /// ind_antenna_model
        /// </summary>
        private const int ind_antenna_model = 19;
        /// <summary>
        /// ind_antenna_pattern_string
        /// </summary>
        private const int ind_antenna_pattern_string = 20;
        /// <summary>
        /// ind_antenna_Polarization
        /// </summary>
        private const int ind_antenna_Polarization = 21;
        /// <summary>
        /// ind_antenna_rotation_deg
        /// </summary>
        private const int ind_antenna_rotation_deg = 22;
        /// <summary>
        /// ind_antenna_tilt_deg
        /// </summary>
        private const int ind_antenna_tilt_deg = 23;
        /// <summary>
        /// ind_antenna_beam_width_deg
        /// </summary>
        private const int ind_antenna_beam_width_deg = 24;
        /// <summary>
        /// ind_antenna_gain_dbd
        /// </summary>
        private const int ind_antenna_gain_dbd = 25;
        /// <summary>
        /// ind_antenna_height_agl_mtr
        /// </summary>
        private const int ind_antenna_height_agl_mtr = 26;
        /// <summary>
        /// ind_antenna_height_amsl_mtr
        /// </summary>
        private const int ind_antenna_height_amsl_mtr = 27;
        /// <summary>
        /// ind_antenna_height_aat_mtr
        /// </summary>
        private const int ind_antenna_height_aat_mtr = 28;
        /// <summary>
        /// ind_location_lat
        /// </summary>
        private const int ind_location_lat = 29;
        /// <summary>
        /// ind_location_lon
        /// </summary>
        private const int ind_location_lon = 30;
        /// <summary>
        /// ind_location_city
        /// </summary>
        private const int ind_location_city = 31;
        /// <summary>
        /// ind_location_county
        /// </summary>
        private const int ind_location_county = 32;
        /// <summary>
        /// ind_location_state
        /// </summary>
        private const int ind_location_state = 33;
        /// <summary>
        /// ind_location_country
        /// </summary>
        private const int ind_location_country = 34;
        /// <summary>
        /// ind_location_elevation_amsl_mtr
        /// </summary>
        private const int ind_location_elevation_amsl_mtr = 35;
        /// <summary>
        /// ind_location_area_operation_code
        /// </summary>
        private const int ind_location_area_operation_code = 36;
        /// <summary>
        /// ind_location_area_operation
        /// </summary>
        private const int ind_location_area_operation = 37;
        /// <summary>
        /// ind_contour_id
        /// </summary>
        private const int ind_contour_id = 38;

        /// <summary>
        /// ind_location_xref
        /// </summary>
        private const int ind_location_xref = 39;

        /// <summary>
        /// ind_location_market
        /// </summary>
        private const int ind_location_market = 40;

        /// <summary>
        /// c_ExpectedNumberOfFields
        /// </summary>
        private const int c_ExpectedNumberOfFields = 41;

        /// <summary>
        /// Object is stored as serialization with version numbering for compatability.
        /// Serialization format upgrades are contingent on the version here,
        /// </summary>
        public const int c_BaseRadioClassVersion = 1;

        /// <summary>
        /// m_NewRadioIndex
        /// </summary>
        private static long m_NewRadioIndex;

        /// <summary>
        /// m_RadioType
        /// </summary>
        private RadioTypeEnum m_RadioType;

        /// <summary>
        /// m_DateAccepted
        /// </summary>
        private DateTime m_DateAccepted;
        /// <summary>
        /// m_DateExpiration
        /// </summary>
        private DateTime m_DateExpiration;

        /// <summary>
        /// m_LocationLatLon
        /// </summary>
        private LatLon m_LocationLatLon;
        /// <summary>
        /// m_DatabaseGroundElevation
        /// </summary>
        private Meter m_DatabaseGroundElevation;
        /// <summary>
        /// m_TerrainGroundElevation
        /// </summary>
        private Meter m_TerrainGroundElevation = new Meter();
        /// <summary>
        /// m_GroundElevation
        /// </summary>
        private Meter m_GroundElevation = new Meter();

        /// <summary>
        /// m_LocationXref
        /// </summary>
        private string m_LocationXref;

        /// <summary>
        /// m_LocationMarket
        /// </summary>
        private string m_LocationMarket;

        /// <summary>
        /// m_AntennaHeight
        /// </summary>
        private Meter m_AntennaHeight;
        /// <summary>
        /// m_RCAMSL
        /// </summary>
        private Meter m_RCAMSL;
        /// <summary>
        /// m_DatabaseHAAT
        /// </summary>
        private Meter m_DatabaseHAAT;
        /// <summary>
        /// m_TerrainHAAT
        /// </summary>
        private Meter m_TerrainHAAT;
        /// <summary>
        /// m_HAAT
        /// </summary>
        private Meter m_HAAT;
        /// <summary>
        /// m_AntennaAzimuth
        /// </summary>
        private Degree m_AntennaAzimuth;
        /// <summary>
        /// m_AntennaTilt
        /// </summary>
        private Degree m_AntennaTilt;
        /// <summary>
        /// m_AntennaBeamwidth
        /// </summary>
        private Degree m_AntennaBeamwidth;
        /// <summary>
        /// m_AntennaGain
        /// </summary>
        private dBd m_AntennaGain;
        /// <summary>
        /// m_AntennaPolarization
        /// </summary>
        private AntennaPolarizationEnum m_AntennaPolarization;

        /// <summary>
        /// m_AntennaPattern
        /// </summary>
        private AntennaPattern m_AntennaPattern;

        /// <summary>
        /// m_Frequency
        /// </summary>
        private Megahertz m_Frequency;
        /// <summary>
        /// m_ERP
        /// </summary>
        private Watt m_ERP;

        /// <summary>
        /// m_ContourID
        /// </summary>
        private int m_ContourID;

        /// <summary>
        /// m_MessageTypeEnum
        /// </summary>
        private MessageTypeEnum m_MessageTypeEnum;

        /// <summary>
        /// m_MobileRadio
        /// </summary>
        private MobileRadio m_MobileRadio;
        /// <summary>
        /// m_FixedRadioRX
        /// </summary>
        private FixedRadioRX m_FixedRadioRX;
        /// <summary>
        /// m_ShortExceptions
        /// </summary>
        private string m_ShortExceptions;

        /// <summary>
        /// m_Exceptions
        /// </summary>
        private string m_Exceptions;

        /// <summary>
        /// m_RadioGUID
        /// </summary>
        private Guid m_RadioGUID = Guid.NewGuid();
        /// <summary>
        /// m_Color
        /// </summary>
        private Color m_Color = RadioColors.GetSequentialColor();
        /// <summary>
        /// m_LorbeBexObjectID
        /// </summary>
        private string m_LorbeBexObjectID = string.Empty;
        /// <summary>
        /// m_Name
        /// </summary>
        private string m_Name = string.Empty;
        /// <summary>
        /// m_CallSign
        /// </summary>
        private string m_CallSign = string.Empty;
        /// <summary>
        /// m_Licensee
        /// </summary>
        private string m_Licensee = string.Empty;
        /// <summary>
        /// m_ExternalID
        /// </summary>
        private string m_ExternalID = string.Empty;
        /// <summary>
        /// m_DatabaseName
        /// </summary>
        private string m_DatabaseName = string.Empty;
        /// <summary>
        /// m_Status
        /// </summary>
        private string m_Status = string.Empty;
        /// <summary>
        /// m_LorbeBexStatus
        /// </summary>
        private string m_LorbeBexStatus = string.Empty;
        /// <summary>
        /// m_LocationAddress
        /// </summary>
        private string m_LocationAddress = string.Empty;
        /// <summary>
        /// m_LocationCity
        /// </summary>
        private string m_LocationCity = string.Empty;
        /// <summary>
        /// m_LocationCounty
        /// </summary>
        private string m_LocationCounty = string.Empty;
        /// <summary>
        /// m_LocationState
        /// </summary>
        private string m_LocationState = string.Empty;
        /// <summary>
        /// m_LocationCountry
        /// </summary>
        private string m_LocationCountry = string.Empty;
        /// <summary>
        /// m_LocationAreaOfOperationCode
        /// </summary>
        private string m_LocationAreaOfOperationCode = string.Empty;
        /// <summary>
        /// m_LocationAreaOfOperation
        /// </summary>
        private string m_LocationAreaOfOperation = string.Empty;
        /// <summary>
        /// m_AntennaMake
        /// </summary>
        private string m_AntennaMake = string.Empty;
        /// <summary>
        /// m_AntennaModel
        /// </summary>
        private string m_AntennaModel = string.Empty;
        /// <summary>
        /// m_Channel
        /// </summary>
        private string m_Channel = string.Empty;
        /// <summary>
        /// m_Band
        /// </summary>
        private Band m_Band = Band.Empty;
        /// <summary>
        /// m_StationClassCode
        /// </summary>
        private string m_StationClassCode = string.Empty;
        /// <summary>
        /// m_Emissions
        /// </summary>
        private string m_Emissions = string.Empty;
        /// <summary>
        /// m_Modulation
        /// </summary>
        private string m_Modulation = string.Empty;
        /// <summary>
        /// m_Messages
        /// </summary>
        private string m_Messages = string.Empty;
        /// <summary>
        /// m_Font
        /// </summary>
        protected System.Drawing.Font m_Font = new System.Drawing.Font("Arial", 12f);
        /// <summary>
        /// m_AdvancedFontProperties
        /// </summary>
        private AdvancedFontProperties m_AdvancedFontProperties = AdvancedFontProperties.Instance;
        /// <summary>
        /// l_EditedValues
        /// </summary>
        [NonSerialized]
        private Dictionary<string, object> l_EditedValues = new Dictionary<string, object>();
        #endregion

        #region Property Accessors

        /// <summary>
        /// Gets the radio GUID.
        /// </summary>
        /// <value>The radio GUID.</value>
        [DisplayName("Radio GUID")]
        [Category("1. Administrative")]
        [Browsable(false)]
        [Description("Global Unique Identifier")]
        public Guid RadioGUID
        {
            // Each new radio gets a fresh value from the Guid.NewGuid() field initializer.
            // SetRadioGUID, CloneRadio and DeserializeRadio are the only places that replace it,
            // so a clone shares its source's GUID.
            get
            {
                return m_RadioGUID;
            }
        }

        /// <summary>
        /// Sets the radio GUID.
        /// </summary>
        /// <param name="a_GUID">The a_ GUID.</param>
        public void SetRadioGUID(Guid a_GUID)
        {
            // No check is made against other radios; the caller decides whether the value it
            // passes is unique.
            m_RadioGUID = a_GUID;
        }

        /// <summary>
        /// Gets or sets the LorbeBexObjectID.
        /// </summary>
        /// <value>The LorbeBexObjectID.</value>
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupAdministrative, c_GroupAdministrativeIndex, "Radio ID", "Radio ID", "Radio ID", 64, 64, null,
            GridColumnAlignment.Right, null)]
        [DisplayName("RadioUserID")]
        [Description("RadioUserID")]
        [Browsable(false)]
        [Category("1. Administrative")]
        public string RadioUserID
        {
            // Backed by m_LorbeBexObjectID, which ParseFromString fills from field 1
            // (ind_radio_id) and which serialization stores under that field's name, not under
            // RadioUserID.
            get
            {
                return m_LorbeBexObjectID;
            }
            // Stored as given, with no trimming and no null handling, unlike CallSign or Licensee.
            set
            {
                m_LorbeBexObjectID = value;
            }
        }

        /// <summary>
        /// Gets or sets the call sign.
        /// </summary>
        /// <value>The call sign.</value>
        [Description("CallSign")]
        [Category("1. Administrative")]
        [RadioBrowseableAttribute(true, "ParentAntenna.ParentLocation.ParentHeader.m_CallSign", "Call Sign")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
    c_ClassBaseRadio, c_GroupAdministrative, c_GroupAdministrativeIndex, "Call Sign", "Call Sign", "Call Sign", 40, 70, null, GridColumnAlignment.Left, null)]
        [DisplayName(" 2. Call Sign")]
        [Queryable]
        [Browsable(true)]
        public string CallSign
        {
            // Can return null, because the setter stores null as it is, even though the field
            // starts as an empty string.
            get
            {
                return m_CallSign;
            }
            // Surrounding spaces are removed, so "  ABC1 " is stored as "ABC1". ParseFromString
            // writes m_CallSign directly and so skips this trimming.
            set
            {
                if (value != null)
                    m_CallSign = value.Trim();
                else
                    m_CallSign = null;
            }
        }

        /// <summary>
        /// Gets or sets the font
        /// </summary>
        /// <value>The font.</value>
        [Category("1. Administrative")]
        [Browsable(true)]
        [DisplayName("Font Properties")]
        [Description("Drawing Style.")]
        public System.Drawing.Font Font
        {
            // Both accessors go through m_AdvancedFontProperties, set from
            // AdvancedFontProperties.Instance in the field initializer; the protected m_Font field
            // plays no part in this property.
            get { return this.m_AdvancedFontProperties.Font; }
            set { this.m_AdvancedFontProperties.Font = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [DisplayName(" 1. Name")]
        [GridColumnBinding(true, true, true, GridColumnPosition.FixedLeft,
            "BaseRadio", c_GroupAdministrative, c_GroupAdministrativeIndex, "Name", "Name", "Name", 60, 120, null,
            GridColumnAlignment.Left, null)]
        [Description("Name: Provide a short, descriptive name to easily identify these radio settings")]
        [Browsable(true)]
        [Category("1. Administrative")]
        [RadioBrowseableAttribute(true, "m_Name", "Name", true)]
        public string Name
        {
            // An explicitly set name wins. Otherwise the name is built as call sign (or "New")
            // plus a space plus the frequency. For example, call sign "ABC1" at 154.6 MHz gives
            // "ABC1 154.6".
            get
            {
                if (!string.IsNullOrEmpty(m_Name))
                    return m_Name;

                string l_CallSign;
                string l_Frequency;

                // IsNullOrEmpty covers both the null that the CallSign setter can store and the
                // initial empty string.
                if (!string.IsNullOrEmpty(m_CallSign))
                    l_CallSign = m_CallSign;
                else
                    l_CallSign = "New";

                // The "0.#####" format keeps at most five decimals and drops trailing zeros, so
                // 154.600 shows as 154.6 and 460.0125 as 460.0125.
                if (!m_Frequency.IsNaN())
                    l_Frequency = m_Frequency.ToString("0.#####");
                else
                    l_Frequency = string.Empty;
                
                // When the frequency is NaN the result keeps a trailing space: "ABC1 ", or "New "
                // when the call sign is also empty.
                return l_CallSign + " " + l_Frequency;
            }
            set
            {
                // Storing null or an empty string makes the getter fall back to the built name
                // again. The value is not trimmed.
                m_Name = value;
            }
        }

        /// <summary>
        /// Gets or sets the licensee.
        /// </summary>
        /// <value>The licensee.</value>
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            "BaseRadio", c_GroupAdministrative, c_GroupAdministrativeIndex, "Licensee", "Licensee", "Licensee", 36, 64, null,
            GridColumnAlignment.Left, null)]
        [RadioBrowseableAttribute(true, "ParentAntenna.ParentLocation.ParentHeader.Entities.m_Name", "Licensee", true)]
        [Queryable]
        [Browsable(true)]
        [Category("1. Administrative")]
        [DisplayName(" 3. Licensee")]
        [Description("Licensee")]
        public string Licensee
        {
            get
            {
                return m_Licensee;
            }
            // Trims like CallSign; null is kept as null.
            set
            {
                if (value != null)
                    m_Licensee = value.Trim();
                else
                    m_Licensee = null;
            }
        }

        /// <summary>
        /// Gets or sets the external ID.
        /// </summary>
        /// <value>The external ID.</value>
        [DisplayName(" 4. External ID")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            "BaseRadio", c_GroupAdministrative, c_GroupAdministrativeIndex, "External ID", "External ID", "External ID", 36, 64, null,
            GridColumnAlignment.Left, null)]
        [Category("1. Administrative")]
        [Description("External ID")]
        [Browsable(true)]
        public string ExternalID
        {
            get
            {
                return m_ExternalID;
            }
            // Trims and keeps null. Note that CloneRadio copies this field by reference, while
            // most strings there go through StringHelper.Clone.
            set
            {
                if (value != null)
                    m_ExternalID = value.Trim();
                else
                    m_ExternalID = null;
            }
        }

        /// <summary>
        /// Gets or sets the name of the database.
        /// </summary>
        /// <value>The name of the database.</value>
        [Browsable(true)]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            "BaseRadio", c_GroupAdministrative, c_GroupAdministrativeIndex, "Database Name", "Database Name", "Database Name", 36, 64, null,
            GridColumnAlignment.Left, null)]
        [Category("1. Administrative")]
        [DisplayName(" 5. Database")]
        [Description("Database source")]
        public string DatabaseName
        {
            get
            {
                return m_DatabaseName;
            }
            // Stored without trimming. ParseFromString fills it from field 3 (ind_radio_database).
            set
            {
                m_DatabaseName = value;
            }
        }

        /// <summary>
        /// Gets or sets the radio color.
        /// </summary>
        /// <value>The color.</value>
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupAdministrative, c_GroupAdministrativeIndex, "Color", "Color", "Color", 36, 36, null,
            GridColumnAlignment.Left, null)]
        [RadioBrowseableAttribute(false, "m_Color", "Color", true)]
        [Category("1. Administrative")]
        [DisplayName(" 6. Color")]
        [Description("Color: Designate a color to associate with this radio")]
        public Color Color
        {
            get
            {
                return m_Color;
            }
            // The initial color comes from RadioColors.GetSequentialColor() in the field
            // initializer. Clone and deserialization then overwrite it with the source's color.
            set
            {
                m_Color = value;
            }
        }


        /// <summary>
        /// Gets or sets the license expiration date.
        /// </summary>
        /// <value>The license expiration date.</value>
        [Description("License Expiration Date")]
        [Category("1. Administrative")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupAdministrative, c_GroupAdministrativeIndex, "Expiration Date", "Expiration Date", "Expiration Date", 36, 64, null,
            GridColumnAlignment.Left, null)]
        [DisplayName(" 7. Expiration Date")]
        [Browsable(true)]
        public string DateExpiration
        {
            // ToShortDateString uses the current culture. A radio whose expiration field was never
            // parsed holds DateTime.MinValue and shows that value's short date.
            get
            {
                string l_String = m_DateExpiration.ToShortDateString();
                return l_String;
            }
            set
            {
                // DateTime.Parse uses the current culture and keeps any time part. A null value
                // throws ArgumentNullException and unparsable text throws FormatException.
                // ParseFromString, by contrast, requires the fixed "MMddyyyy" form.
                m_DateExpiration = DateTime.Parse(value);
            }
        }

        /// <summary>
        /// Gets or sets the date accepted.
        /// </summary>
        /// <value>The date accepted.</value>
        [Browsable(false)]
        public string DateAccepted
        {
            get
            {
                // Shown in the current culture's short date form, the same way as DateExpiration.
                string l_String = m_DateAccepted.ToShortDateString();
                return l_String;
            }
            set
            {
                // Parsed with the current culture, like the DateExpiration setter; the same
                // exceptions apply to null or unparsable text.
                m_DateAccepted = DateTime.Parse(value);
            }
        }

        /// <summary>
        /// Gets or sets the radio status.
        /// </summary>
        /// <value>The radio status.</value>
        [Description("Current License Status")]
        [Category("1. Administrative")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupAdministrative, c_GroupAdministrativeIndex, "Status", "Status", "Status", 36, 64, null,
            GridColumnAlignment.Left, null)]
        [DisplayName(" 8. Status")]
        [Browsable(true)]
        public string RadioStatus
        {
            get
            {
                return m_Status;
            }
            set
            {
                // Trimmed. Unlike the other text setters, a null value becomes an empty string
                // rather than null.
                if (value != null)
                    m_Status = value.Trim();
                else
                    m_Status = "";
            }
        }


        /// <summary>
        /// Gets the warnings and errors.
        /// </summary>
        /// <value>The warnings and errors.</value>
        [Category("1. Administrative")]
        [DisplayName(" 9. Warnings/Errors")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupAdministrative, c_GroupAdministrativeIndex, "Warnings/Errors", "Warnings/Errors", "Warnings/Errors", 36, 64, null,
            GridColumnAlignment.Left, null)]
        [Browsable(true)]
        [Description("Warnings and Errors")]
        public string WarningsAndErrors
        {
            get
            {
                // m_Messages is rebuilt in full by each ValidateRadioData call, one "CAUTION:"
                // line per problem found, and is empty when nothing was flagged.
                return m_Messages;
            }
        }

        /// <summary>
        /// Gets the message type.
        /// </summary>
        /// <value>The message type.</value>
        [DisplayName("10. Message Type")]
        [Browsable(true)]
        [Description("Message Type")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupAdministrative, c_GroupAdministrativeIndex, "Message Type", "Message Type", "Message Type", 36, 64, null,
            GridColumnAlignment.Left, null)]
        [Category("1. Administrative")]
        public MessageTypeEnum MessageType
        {
            get
            {
                // Within this class the value is set only by CloneRadio and DeserializeRadio; a
                // newly constructed or parsed radio keeps the enum's default.
                return m_MessageTypeEnum;
            }
        }

        /// <summary>
        /// Gets or sets the location lat lon.
        /// </summary>
        /// <value>The location lat lon.</value>
        [Browsable(false)]
        [RadioBrowseableAttribute(true, "ParentAntenna.ParentLocation.%LatLon%", "Location Lat & Lon")]
        [Queryable]
        public LatLon LocationLatLon
        {
            get
            {
                return m_LocationLatLon;
            }
            // Each assignment triggers a terrain lookup. That means a raster load, and it happens
            // on every set, including each set made through Latitude and Longitude.
            set
            {
                m_LocationLatLon = value;
                // Only m_TerrainGroundElevation is refreshed here. m_GroundElevation, which
                // GroundElevation and validation use, keeps its previous value.
                m_TerrainGroundElevation = LookupGroundElevation();
            }

        }

        /// <summary>
        /// Gets or sets the latitude.
        /// </summary>
        /// <value>The latitude.</value>
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupLocation, c_GroupLocationIndex, "Latitude", "Lat", "Latitude", 74, 74, null,
            GridColumnAlignment.Right, null)]
        [RadioBrowseableAttribute(true, "ParentAntenna.ParentLocation.m_LatitudeInt", "Latitude", true)]
        [Browsable(true)]
        [Category("2. Location")]
        [DisplayName(" 1. Latitude")]
        [Description("Latitude of the Radio")]
        public string Latitude
        {
            get
            {
                // The string form comes from LatLon.ToStringLat, the same form the setter below
                // passes back into the LatLon constructor.
                return m_LocationLatLon.ToStringLat();
            }
            set
            {
                // A new LatLon is built from the new latitude text and the current longitude text,
                // then assigned through LocationLatLon so the elevation lookup runs. Setting
                // Latitude and then Longitude causes two lookups, and the first uses the old
                // longitude.
                LocationLatLon = new LatLon(value, m_LocationLatLon.ToStringLon());
            }
        }

        /// <summary>
        /// Gets or sets the longitude.
        /// </summary>
        /// <value>The longitude.</value>
        [Category("2. Location")]
        [RadioBrowseableAttribute(true, "ParentAntenna.ParentLocation.m_LongitudeInt", "Longitude", true)]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupLocation, c_GroupLocationIndex, "Longitude", "Lon", "Longitude", 84, 84, null,
            GridColumnAlignment.Right, null)]
        [Browsable(true)]
        [Description("Longitude of the Radio")]
        [DisplayName(" 2. Longitude")]
        public string Longitude
        {
            get
            {
                return m_LocationLatLon.ToStringLon();
            }
            set
            {
                // Mirrors the Latitude setter: the new longitude is paired with the current
                // latitude text, and one elevation lookup follows.
                LocationLatLon = new LatLon(m_LocationLatLon.ToStringLat(), value);
            }
        }

        /// <summary>
        /// Gets or sets the lookup ground elevation.
        /// </summary>
        /// <value>The lookup ground elevation.</value>
        [Browsable(false)]
        public Meter GroundElevation
        {
            // A stored value of exactly zero is treated as "not known". The getter then returns a
            // live terrain lookup without storing it, so each such read loads raster data again.
            get
            {
                // This usually solves the issue with database not fully populated
                if (m_GroundElevation == 0.0)
                    return LookupGroundElevation();

                return m_GroundElevation;
            }
            set
            {
                // Storing zero brings back the lookup-on-read behaviour of the getter. Storing any
                // other value, NaN included, is returned as it is.
                m_GroundElevation = value;
            }
        }

        /// <summary>
        /// Gets or sets the ground elevation.
        /// </summary>
        /// <value>The ground elevation.</value>
        [Category("2. Location")]
        [Description("Ground Elevation Above Mean Sea Level (AMSL) of the Antenna Site")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupLocation, c_GroupLocationIndex, "Ground - AMSL", "GAMSL", "GAMSL Ground Height Above Mean Sea Level", 55, 55, "0.00",
            GridColumnAlignment.Right, null)]
        [Browsable(true)]
        [RadioBrowseableAttribute(true, "ParentAntenna.ParentLocation.m_GroundElevation", "Ground Elevation")]
        [DisplayName(" 3. Ground Elevation AMSL")]
        public string GroundElevationString
        {
            get
            {
                // Reads through GroundElevation, so a radio whose stored elevation is zero
                // displays the looked-up terrain value rather than zero.
                return DefaultUnits.Convert(GroundElevation);
            }
            set
            {
                // Meter.Parse throws for text it cannot read, and that exception reaches the grid
                // or the XML reader that called the setter.
                GroundElevation = Meter.Parse(value);
            }
        }

        /// <summary>
        /// Gets or sets the county.
        /// </summary>
        /// <value>The county.</value>
        [Description("County of the Radio")]
        [Browsable(true)]
        [Category("2. Location")]
        [DisplayName(" 4. County")]
        [RadioBrowseableAttribute(true, "ParentAntenna.ParentLocation.m_County", "County")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupLocation, c_GroupLocationIndex, "County", "County", "County", 50, 96, null,
            GridColumnAlignment.Left, null)]
        [Queryable]
        public string County
        {
            get
            {
                return m_LocationCounty;
            }
            // Trimmed, and null stays null. ParseFromString writes m_LocationCounty directly
            // without trimming.
            set
            {
                if (value != null)
                    m_LocationCounty = value.Trim();
                else
                    m_LocationCounty = null;
            }
        }

        /// <summary>
        /// Gets or sets the city.
        /// </summary>
        /// <value>The city.</value>
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupLocation, c_GroupLocationIndex, "City", "City", "City", 40, 96, null,
            GridColumnAlignment.Left, null)]
        [RadioBrowseableAttribute(true, "ParentAntenna.ParentLocation.m_City", "City")]
        [Queryable]
        [Browsable(true)]
        [Category("2. Location")]
        [DisplayName(" 5. City")]
        [Description("City of the Radio")]
        public string City
        {
            get
            {
                return m_LocationCity;
            }
            set
            {
                // Unlike County, the city text is stored untrimmed.
                if (value != null)
                    m_LocationCity = value;
                else
                    m_LocationCity = null;
            }
        }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>The state.</value>
        [RadioBrowseableAttribute(true, "ParentAntenna.ParentLocation.m_State", "State")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
    c_ClassBaseRadio, c_GroupLocation, c_GroupLocationIndex, "State", "ST", "State", 56, 56, null,
            GridColumnAlignment.Center, null)]
        [Queryable]
        [Browsable(true)]
        [Category("2. Location")]
        [DisplayName(" 6. State")]
        [Description("State of the Radio")]
        [TypeConverter(typeof(GlobalStatesPullDownList))]
        public string State
        {
            get
            {
                return m_LocationState;
            }
            set
            {
                // Stored untrimmed. The pull-down that offers choices depends on the static list
                // mode that the Country setter selects.
                if (value != null)
                    m_LocationState = value;
                else
                    m_LocationState = null;
            }
        }


        /// <summary>
        /// Gets or sets the country.
        /// </summary>
        /// <value>The country.</value>
        [Browsable(true)]
        [Category("2. Location")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
    c_ClassBaseRadio, c_GroupLocation, c_GroupLocationIndex, "Country", "CY", "Country", 56, 56, null,
            GridColumnAlignment.Center, null)]
        [Queryable]
        [RadioBrowseableAttribute(true, "ParentAntenna.ParentLocation.m_Country", "Country")]
        [DisplayName(" 7. Country")]
        [Description("Country of the Radio")]
        [TypeConverter(typeof(CountryPullDownList))]
        public string Country
        {
            get
            {
                return m_LocationCountry;
            }
            set
            {
                // The value is stored before the switch, so the list mode always follows the
                // latest assignment.
                m_LocationCountry = value;

                // The codes are matched exactly and case-sensitively: "US", "BR" and "CA" pick
                // their state lists, and anything else, "us" or null included, picks None.
                // StatesListMode is static, so the last Country assigned on any radio decides the
                // State list for every radio. ParseFromString bypasses this switch by writing the
                // field directly.
                if (m_LocationCountry == "US")
                    GlobalStatesPullDownList.StatesListMode = GlobalStatesPullDownList.StatesListType.UnitedStates;
                else if (m_LocationCountry == "BR")
                    GlobalStatesPullDownList.StatesListMode = GlobalStatesPullDownList.StatesListType.Brazil;
                else if (m_LocationCountry == "CA")
                    GlobalStatesPullDownList.StatesListMode = GlobalStatesPullDownList.StatesListType.Canada;
                else
                    GlobalStatesPullDownList.StatesListMode = GlobalStatesPullDownList.StatesListType.None;
            }
        }

        /// <summary>
        /// Gets or sets the location xref.
        /// </summary>
        /// <value>The location xref.</value>
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
    c_ClassBaseRadio, c_GroupLocation, c_GroupLocationIndex, "Facility", "Facility", "Facility", 56, 56, null,
            GridColumnAlignment.Left, null)]
        [Description("Location/Facility Id")]
        [RadioBrowseableAttribute(true, "ParentAntenna.ParentLocation.m_LocationXref", "Location Id")]
        [Queryable]
        [Browsable(true)]
        [Category("2. Location")]
        [DisplayName(" 8. Facility Id")]
        public string LocationXref
        {
            get
            {
                return m_LocationXref;
            }
            set
            {
                // Stored as given. ParseFromString fills it from field 39 (ind_location_xref).
                m_LocationXref = value;
            }
        }


        /// <summary>
        /// Gets or sets the location market.
        /// </summary>
        /// <value>The location market.</value>
        [Queryable]
        [Browsable(true)]
        [RadioBrowseableAttribute(true)]
        [Category("2. Location")]
        [DisplayName(" 9. Market")]
        [Description("Economic Market")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
        c_ClassBaseRadio, c_GroupLocation, c_GroupLocationIndex, "Market Area", "Mkt", "Market Area", 56, 56, null,
            GridColumnAlignment.Left, null)]

        public string LocationMarket
        {
            get
            {
                return m_LocationMarket;
            }
            set
            {
                // Stored as given. ParseFromString fills it from field 40 (ind_location_market).
                m_LocationMarket = value;
            }
        }

        /// <summary>
        /// Gets or sets the antenna pattern.
        /// </summary>
        /// <value>
        /// The antenna pattern.
        /// </value>
        [Editor(typeof(UIModalEditor), typeof(UITypeEditor))]
        [UIEditor("LibRadioControls.Editors.AntennaPatternEditor", 
        "Antenna Pattern Editor", 
        true)]
        [Browsable(true)]
        [Category("3. Antenna")]
        [DisplayName(" 1. Antenna Pattern")]
        [Description("Antenna Pattern: Click the down arrow to configure antenna information")]
        public AntennaPattern AntennaPattern
        {
            get
            {

                // The pattern is built on first read and then cached. It is rebuilt only after the
                // field has been set back to null, and changing AntennaMake or AntennaModel does
                // not clear it.
                if (m_AntennaPattern == null)
                {
                    // The pattern is chosen by the current make and model strings, so those must
                    // be set before the first read of this property.
                    m_AntennaPattern = AntennaPatternManager.Instance.GetAntennaPattern(AntennaMake, AntennaModel);
                    // The back reference lets the pattern reach its owning radio; the setter below
                    // and ParseFromString set it in the same way.
                    m_AntennaPattern.Radio = this;
                    m_AntennaPattern.Frequency = Frequency;
                    m_AntennaPattern.Azimuth = AntennaAzimuth;
                    // The dBd value is handed over through a dB cast, and the setter below
                    // converts back through double.
                    m_AntennaPattern.Gain = (dB)AntennaGain;
                    // Tilt is copied into MPatternRotation here, whereas ParseFromString sets
                    // HPatternRotation from the azimuth instead.
                    m_AntennaPattern.MPatternRotation = AntennaTilt;
                }

                return m_AntennaPattern;
            }
            set
            {
                // Assigning null only clears the cache; the antenna fields keep their values, and
                // the next get builds a new pattern from make and model.
                m_AntennaPattern = value;

                if (m_AntennaPattern != null)
                {
                    // Make and model are copied back so that a later rebuild from
                    // AntennaPatternManager finds the same pattern.
                    AntennaMake = m_AntennaPattern.Make;
                    AntennaModel = m_AntennaPattern.Model;
                    // Goes through the Frequency property, so the fixed receiver always takes the
                    // pattern's frequency, and the mobile radio takes it only when its own
                    // frequency is NaN or zero.
                    Frequency = m_AntennaPattern.Frequency;
                    AntennaAzimuth = m_AntennaPattern.Azimuth;
                    // Goes through the AntennaGain setter, so the fixed receiver's gain is updated
                    // as well.
                    AntennaGain = (dBd)(double)m_AntennaPattern.Gain;
                    AntennaTilt = m_AntennaPattern.MPatternRotation;
                    // The assigned pattern is tied back to this radio, as the lazy getter does for
                    // the patterns it builds.
                    m_AntennaPattern.Radio = this;
                }

            }
        }

        #region Make Model

        /// <summary>
        /// Gets or sets the antenna make.
        /// </summary>
        /// <value>The antenna make.</value>
        [RadioBrowseable(false)]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupAntenna, c_GroupAntennaIndex, "Make", "AMake", "AMake - Antenna Make", 32, 64, null,
            GridColumnAlignment.Left, null)]
        [Browsable(true)]
        [Category("3. Antenna")]
        [DisplayName(" 2. Antenna Make")]
        [Description("Antenna Make")]
        public string AntennaMake
        {
            get
            {
                return m_AntennaMake;
            }
            set
            {
                // Only the text changes. An already cached AntennaPattern keeps its old make.
                m_AntennaMake = value;
            }
        }

        /// <summary>
        /// Gets or sets the antenna model.
        /// </summary>
        /// <value>The antenna model.</value>
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
    c_ClassBaseRadio, c_GroupAntenna, c_GroupAntennaIndex, "Model", "AModel", "AModel - Antenna Model" , 32, 64, null,
            GridColumnAlignment.Left, null)]
        [RadioBrowseable(false)]
        [Browsable(true)]
        [Category("3. Antenna")]
        [DisplayName(" 3. Antenna Model")]
        [Description("Antenna Model")]
        public string AntennaModel
        {
            get
            {
                return m_AntennaModel;
            }
            set
            {
                // Only the text changes; a cached AntennaPattern is not rebuilt.
                m_AntennaModel = value;
            }
        }


        /// <summary>
        /// Gets or sets the antenna make model.
        /// </summary>
        /// <value>The antenna make model.</value>
        [Description("Antenna Make and Model")]
        [Editor(typeof(UIModalEditor), typeof(UITypeEditor))]
        [UIEditor("LibRadioControls.Editors.AntennaMakeModelEditor", "Antenna Make and Model Selector", true)]
        [Browsable(false)]
        [Category("3. Antenna")]
        [DisplayName("xx. Antenna Make:Model")]
        [RadioBrowseable(false)]
        public string AntennaMakeModel
        {
            get
            {
                // Combines the two halves through AntennaMakeModelHelper, which also splits them
                // again in the setter below.
                return AntennaMakeModelHelper.CombineMakeModel(this.AntennaMake, this.AntennaModel);
            }
            set
            {
                // Both halves are overwritten from the combined text. The cached pattern, as with
                // the separate setters, is left as it was.
                AntennaMake = AntennaMakeModelHelper.GetMake(value);
                AntennaModel = AntennaMakeModelHelper.GetModel(value);
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets the antenna gain.
        /// </summary>
        /// <value>The antenna gain.</value>
        [RadioBrowseableAttribute(false, "ParentAntenna.m_Gain", "Gain")]
        [Browsable(true)]
        [Category("3. Antenna")]
        [DisplayName(" 4. Antenna Gain")]
        [Description("Antenna Gain")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupAntenna, c_GroupAntennaIndex, "Gain", "AGain", "AGain - Antenna Gain", 60, 60, "0.00",
            GridColumnAlignment.Right, null)]
        public dBd AntennaGain
        {
            get
            {
                return m_AntennaGain;
            }
            set
            {
                // Only the fixed receiver is updated from here; the mobile radio's gain is set by
                // SetDefaultMobileInfo alone.
                m_AntennaGain = value;
                // Receives the same numeric value, typed as dB. SetDefaultMobileInfo later
                // replaces it with 6 dB when the frequency is at least 88 MHz.
                if (m_FixedRadioRX != null)
                    m_FixedRadioRX.AntennaGain = (dB)value.Value;
                
            }
        }

        /// <summary>
        /// Gets or sets the antenna azimuth.
        /// </summary>
        /// <value>The antenna azimuth.</value>
        [Description("Antenna Azimuth")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupAntenna, c_GroupAntennaIndex, "Azimuth", "Aθ", "Aθ - Antenna Azimuth", 60, 60, "0.00",
            GridColumnAlignment.Right, null)]
        [RadioBrowseableAttribute(false, "ParentAntenna.m_Azimuth", "Azimuth")]
        [Browsable(true)]
        [Category("3. Antenna")]
        [DisplayName(" 5. Azimuth")]
        public Degree AntennaAzimuth
        {
            get
            {
                return m_AntennaAzimuth;
            }
            set
            {
                // Stored only. A cached AntennaPattern keeps its previous Azimuth until
                // AntennaPattern is set again.
                m_AntennaAzimuth = value;
            }
        }

        /// <summary>
        /// Gets or sets the antenna tilt.
        /// </summary>
        /// <value>The antenna tilt.</value>
        [Description("Antenna Tilt in Degrees")]
        [RadioBrowseableAttribute(false, "ParentAntenna.m_Tilt", "Tilt")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupAntenna, c_GroupAntennaIndex, "Tilt", "ATilt", "ATilt - Antenna Tilt", 60, 60, "0.00",
            GridColumnAlignment.Right, null)]
        [Browsable(true)]
        [Category("3. Antenna")]
        [DisplayName(" 6. Antenna Tilt")]
        public Degree AntennaTilt
        {
            get
            {
                return m_AntennaTilt;
            }
            set
            {
                // Stored only. A cached pattern's MPatternRotation is not updated.
                m_AntennaTilt = value;
            }
        }

        /// <summary>
        /// Gets or sets the height of the antenna.
        /// </summary>
        /// <value>The height of the antenna.</value>
        [Browsable(false)]
        public Meter AntennaHeightAGL
        {
            get
            {
                return m_AntennaHeight;
            }
            set
            {
                // The fixed receiver, when present, gets the same height in metres above ground.
                m_AntennaHeight = value;
                if (m_FixedRadioRX != null)
                    m_FixedRadioRX.AntennaHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets the antenna height AGL string.
        /// </summary>
        /// <value>The antenna height AGL string.</value>
        [Description("Antenna Height Above Ground Level (AGL)")]
        [Category("3. Antenna")]
        [Browsable(true)]
        [DisplayName(" 7. Antenna Height")]
        [RadioBrowseableAttribute(true, "ParentAntenna.ParentLocation.m_HeightToTip", "Antenna Height")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupAntenna, c_GroupAntennaIndex, "Height Above Ground", "AAGL", "AAGL - Antenna Height Above Ground Level", 50, 50, "0.00",
            GridColumnAlignment.Right, null)]
        public string AntennaHeightAGLString
        {
            get
            {
                // The grid text is formatted by DefaultUnits.Convert from the stored metres.
                return DefaultUnits.Convert(AntennaHeightAGL);
            }
            set
            {
                // Parsed with Meter.Parse and sent through AntennaHeightAGL, so the fixed receiver
                // is updated too.
                AntennaHeightAGL = Meter.Parse(value);
            }
        }

        /// <summary>
        /// Gets or sets the radiation center AMSL.
        /// </summary>
        /// <value>The radiation center AMSL.</value>
        [Browsable(false)]
        public Meter RadiationCenterAMSL
        {
            get
            {
                return m_RCAMSL;
            }
            set
            {
                // m_AntennaHeight is not changed here, so AntennaHeightAGL and the fixed
                // receiver's height can end up holding different values.
                m_RCAMSL = value;
                // The fixed receiver's height is derived as the centre elevation minus ground
                // elevation: a centre at 350 m over ground at 300 m gives 50 m. GroundElevation
                // may run a terrain lookup when the stored ground value is zero.
                if (m_FixedRadioRX != null)
                    m_FixedRadioRX.AntennaHeight = value - GroundElevation;
            }
        }
        /// <summary>
        /// Gets or sets the radiation center AMSL string.
        /// </summary>
        /// <value>The radiation center AMSL string.</value>
        [Category("3. Antenna")]
        [Browsable(true)]
        [DisplayName(" 8. Radiation Center AMSL")]
        [Description("Absolute elevation of the Radiation Center (AMSL)")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupAntenna, c_GroupAntennaIndex, "Height Above Sea Level", "AAMSL", "AAMSL - Radiation Center Above Mean See Level", 50, 50, "0.00",
            GridColumnAlignment.Right, null)]
        [RadioBrowseableAttribute(false, "ParentAntenna.m_HeightToCenterRAAT", "RC-AMSL")]
        public string RadiationCenterAMSLString
        {
            get
            {
                // Formatted from the stored centre elevation by DefaultUnits.Convert.
                return DefaultUnits.Convert(RadiationCenterAMSL);
            }
            set
            {
                // Sent through RadiationCenterAMSL, so the fixed receiver height is recomputed
                // from this value.
                RadiationCenterAMSL = Meter.Parse(value);
            }
        }


        /// <summary>
        /// Gets or sets the height above average terrain.
        /// </summary>
        /// <value>The height above average terrain.</value>
        [Browsable(false)]
        public Meter HeightAboveAvgTerrain
        {
            get
            {
                return m_HAAT;
            }
            set
            {
                // Sets only m_HAAT. m_DatabaseHAAT, which ParseFromString copies from the parsed
                // value, keeps the original figure.
                m_HAAT = value;
            }
        }

        /// <summary>
        /// Gets or sets the height above average terrain string.
        /// </summary>
        /// <value>The height above average terrain string.</value>
        [RadioBrowseableAttribute(false, "ParentAntenna.m_HeightAboveAvgTerrain", "HAAT")]
        [Browsable(true)]
        [Category("3. Antenna")]
        [DisplayName(" 9. HAAT")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupAntenna, c_GroupAntennaIndex, "Height Above Ave Terrain", "AHAAT", "AHHAT - Antenna Hight Above Average Terrain", 50, 50, "0.00",
            GridColumnAlignment.Right, null)]
        [Description("Height Above Average terrain")]
        public string HeightAboveAvgTerrainString
        {
            get
            {
                return DefaultUnits.Convert(HeightAboveAvgTerrain);
            }
            set
            {
                // Parsed with Meter.Parse; no other height is adjusted.
                HeightAboveAvgTerrain = Meter.Parse(value);
            }
        }


        /// <summary>
        /// Gets or sets the antenna beam width.
        /// </summary>
        /// <value>The antenna beam width.</value>
        [DisplayName("10. Antenna Beam Width")]
        [Browsable(true)]
        [Category("3. Antenna")]
        [RadioBrowseableAttribute(false, "ParentAntenna.m_Beamwidth", "BeamWidth")]
        [Description("Antenna Beam Width")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupAntenna, c_GroupAntennaIndex, "Beam Width", "ABeam", "ABeam - Antenna Beam Width", 60, 60, "0.00",
            GridColumnAlignment.Right, null)]
        public Degree AntennaBeamWidth
        {
            get
            {
                return m_AntennaBeamwidth;
            }
            set
            {
                // Stored only; nothing else in this class reads the beam width.
                m_AntennaBeamwidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the antenna polarization.
        /// </summary>
        /// <value>The antenna polarization.</value>
        [RadioBrowseableAttribute(true, "ParentAntenna.m_PolarizationCode", "Polarization")]
        [Browsable(true)]
        [Category("3. Antenna")]
        [DisplayName("11. Antenna Polarization")]
        [Description("Antenna Polarization")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupAntenna, c_GroupAntennaIndex, "Polarization", "APolar", "APolar - Antenna Polarization", 48, 64, null,
            GridColumnAlignment.Right, null)]
        public AntennaPolarizationEnum AntennaPolarization
        {
            get
            {
                return m_AntennaPolarization;
            }
            set
            {
                // Stored only. Because the type is an enum, the XML read and write loops skip it.
                m_AntennaPolarization = value;
            }
        }

        #region Frequency

        /// <summary>
        /// Band contains the primary band. e.g.  UHF_470, VHF_Low, UHF_900
        /// </summary>
        [TypeConverter(typeof(BandUIList))]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupFrequency, c_GroupFrequencyIndex, "Band", "Band", "Band", 64, 64, null,
            GridColumnAlignment.Left, null)]
        [Browsable(true)]
        [Category("4. Frequency")]
        [DisplayName(" 1. Band")]
        [Description("Band to which the Radio belongs")]
        [RadioBrowseableAttribute(false, "m_Band", "Band")]
        public Band Band
        {
            get
            {
                // ValidateRadioData fills this from the frequency when the band reports IsNone.
                return m_Band;
            }
            set
            {
                // Stored as given. ParseFromString builds the band from the integer in field 11
                // instead.
                m_Band = value;
            }
        }

        /// <summary>
        /// Gets or sets the frequency.
        /// </summary>
        /// <value>The frequency.</value>
        [RadioBrowseableAttribute(true, "m_FrequencyAssigned", "Frequency")]
        [Description("Frequency of the Radio")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupFrequency, c_GroupFrequencyIndex, "Frequency", "Frequency", "Frequency (MHz)", 72, 72, "0.00000",
            GridColumnAlignment.Right, null)]
        [Queryable]
        [Browsable(true)]
        [Category("4. Frequency")]
        [DisplayName(" 2. Frequency")]
        public Megahertz Frequency
        {
            get
            {
                return m_Frequency;
            }
            set
            {
                // The field is written before the receivers are updated, so any code reached from
                // them already sees the new value.
                m_Frequency = value;
                // The fixed receiver always follows the radio's frequency.
                if (m_FixedRadioRX != null)
                    m_FixedRadioRX.Frequency = value;
                if (m_MobileRadio != null)
                {
                    // The mobile radio takes the new frequency only when it has none yet (NaN or
                    // exactly zero). A mobile radio already at 460 MHz keeps 460 when the radio is
                    // set to 150 MHz.
                    if (double.IsNaN(m_MobileRadio.Frequency.Value) || m_MobileRadio.Frequency.Value == 0)
                        m_MobileRadio.Frequency = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the channel.
        /// </summary>
        /// <value>The channel.</value>
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupFrequency, c_GroupFrequencyIndex, "Channel", "Ch #", "Channel", 40, 40, "0",
            GridColumnAlignment.Right, null)]
        [Description("Radio Channel Number")]
        [RadioBrowseableAttribute(false, "m_Channel", "Channel")]
        [Queryable]
        [Browsable(false)]
        [Category("4. Frequency")]
        [DisplayName(" 3. Channel")]
        public string Channel
        {
            get
            {
                return m_Channel;
            }
            set
            {
                // The channel is text, stored as parsed from field 13 (ind_frequency_channel).
                m_Channel = value;
            }
        }

        /// <summary>
        /// Gets or sets the ERP.
        /// </summary>
        /// <value>The ERP.</value>
        [Category("4. Frequency")]
        [Description("Effective Radiated Power (ERP):  Transmitter wattage + gains - losses expressed in MHz")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupFrequency, c_GroupFrequencyIndex, "ERP", "ERP", "ERP - Effective Radiated Power", 64, 64, "0.00",
            GridColumnAlignment.Right, null)]
        [Queryable]
        [Browsable(true)]
        [RadioBrowseableAttribute(true, "m_ERP", "ERP")]
        [DisplayName(" 4. ERP")]
        public Watt ERP
        {
            get
            {
                return m_ERP;
            }
            set
            {
                // Stored only. ValidateRadioData flags values at or below 0.0000001 W.
                m_ERP = value;
            }
        }

        /// <summary>
        /// Gets or sets the power.
        /// </summary>
        /// <value>The power.</value>
        [Category("4. Frequency")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupFrequency, c_GroupFrequencyIndex, "Power", "Power", "Power (MHz)", 50, 50, "0.00",
            GridColumnAlignment.Right, null)]
        [Browsable(false)]
        [RadioBrowseableAttribute(false, "m_Power", "Power")]
        [DisplayName(" x. Power")]
        [Description("Power")]
        public Watt Power
        {
            // Reads always give NaN and writes are ignored, so this column shows no value for any
            // radio.
            get { return (Watt)double.NaN; }
            set { }
        }

        /// <summary>
        /// Gets or sets the station class code.
        /// </summary>
        /// <value>The station class code.</value>
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupFrequency, c_GroupFrequencyIndex, "Station Class", "Class", "StationClass", 40, 40, null,
            GridColumnAlignment.Center, null)]
        [Browsable(true)]
        [RadioBrowseableAttribute(false, "m_StationClassCode", "Station Class")]
        [Category("4. Frequency")]
        [DisplayName(" 5. Station Class")]
        [Description("Station Class Code")]
        public string StationClassCode
        {
            get
            {
                return m_StationClassCode;
            }
            set
            {
                // Stored as given, from field 15 (ind_frequency_station_class) when parsed.
                m_StationClassCode = value;
            }
        }

        /// <summary>
        /// Element name 22
        /// Element description FREQ_CODS80
        /// Field size 10
        /// Constraint(s) N/A
        /// Data Type Alpha-numeric with special characters
        /// The current operating mode of the dedicated transmitter, using one code per emission designator.  In cases where there is no emission designator for the combination of class of station, modulation, classification, and status of emission, a new emission designator can be identified in the record.
        /// When an authorization is for multiple, transmitter output powers (e.g., CP/1-CP/7-88) the code(s) in the applicant’s application are used unless the description in the application requires further clarification.
        /// Order of Display = 22
        /// Programming Note    (Required by                        One of these three (excluding $) relating to
        /// © for reporting assignment/institution)           transmitter operating mode must be present.
        /// © for reporting change of modulation and/or emission   If present, only one of these two (excluding $)
        ///                                                             may be filled.
        /// </summary>
        [Description("Emissions: World Administrative Radio Conference (WARC 79) standard")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupFrequency, c_GroupFrequencyIndex, "Emissions", "Emissions", "Emissions", 32, 64, null,
            GridColumnAlignment.Left, null)]
        [Category("4. Frequency")]
        [DisplayName(" 6. Emissions")]
        [Browsable(true)]
        public string Emissions
        {
            get
            {
                return m_Emissions;
            }
            set
            {
                // Stored as given; the receivers are not updated.
                m_Emissions = value;
            }
        }

        /// <summary>
        /// Gets or sets the modulation.
        /// </summary>
        /// <value>The modulation.</value>
        [DisplayName(" 7. Modulation")]
        [Category("4. Frequency")]
        [Description("Modulation ")]
        [GridColumnBinding(true, true, true, GridColumnPosition.Scrollable,
            c_ClassBaseRadio, c_GroupFrequency, c_GroupFrequencyIndex, "Modulation", "Modulation", "Modulation", 36, 86, null,
            GridColumnAlignment.Left, null)]
        [Editor(typeof(UIModalEditor), typeof(UITypeEditor))]
        [UIEditor("LibRadioControls.ModulationEditor", 
            "Modulation Editor", 
            true)]
        [Browsable(true)]
        public string Modulation
        {
            get
            {
                return m_Modulation;
            }
            set
            {
                // The radio's own value is stored first, then copied to both receivers.
                m_Modulation = value;

                // Unlike SetDefaultMobileInfo, which fills only empty values, this overwrites the
                // receivers' modulation every time.
                if (m_FixedRadioRX != null)
                    m_FixedRadioRX.Modulation = value;

                if (m_MobileRadio != null)
                    m_MobileRadio.Modulation = value;
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets the contour ID.
        /// </summary>
        /// <value>The contour ID.</value>
        [Browsable(false)]
        public int ContourID
        {
            get
            {
                return m_ContourID;
            }
            set
            {
                // Stored as given. ParseFromString fills it with Convert.ToInt32 of field 38.
                m_ContourID = value;
            }
        }

        /// <summary>
        /// Gets or sets the mobile radio.
        /// </summary>
        /// <value>The mobile radio.</value>
        [Category("5. Receivers")]
        [DisplayName("1. Mobile Radio")]
        [Description(" ")]
        [Browsable(true)]
        public MobileRadio MobileRadio
        {
            get
            {
                return m_MobileRadio;
            }
            set
            {
                // The new mobile radio is not linked back to this radio here. SetDefaultMobileInfo
                // uses this field without a null check, so null here makes a later InitializeRadio
                // or ParseFromString throw NullReferenceException.
                m_MobileRadio = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the fixed RX.
        /// </summary>
        /// <value>The fixed RX.</value>
        [Description(" ")]
        [DisplayName("2. Fixed RX")]
        [Browsable(true)]
        [Category("5. Receivers")]
        public FixedRadioRX FixedRadioRX
        {
            get
            {
                return m_FixedRadioRX;
            }
            set
            {
                // The setters above check for null before pushing values to the fixed receiver,
                // but SetDefaultMobileInfo does not.
                m_FixedRadioRX = value;
            }
        }

        #endregion
        
        #region Helpers

        /// <summary>
        /// Writes &lt;a_Name&gt;value&lt;/a_Name&gt;. WriteString escapes markup characters, and a
        /// null or empty value gives an empty element.
        /// </summary>
        private void AddValue(XmlWriter info, string a_Name, string value)
        {
            info.WriteStartElement(a_Name);
            info.WriteString(value);
            info.WriteEndElement();
        }

        private void AddValue(XmlWriter info, string a_Name, double value)
        {
            info.WriteStartElement(a_Name);
            info.WriteValue(value);
            info.WriteEndElement();
        }

        /// <summary>
        /// Reads a text element that must be the next node; an empty element, as AddValue writes
        /// for an empty or null string, gives an empty string. A different element name throws
        /// XmlException.
        /// </summary>
        private void GetValue(XmlReader info, string a_Name, ref string value)
        {
            // ReadElementString checks the element name against a_Name, so reading depends on the
            // elements coming in the order WriteXml wrote them.
            value = info.ReadElementString(a_Name);
        }

        /// <summary>
        /// Reads a number written by the double AddValue overload. The element must be the next
        /// node and carry text.
        /// </summary>
        private void GetValue(XmlReader info, string a_Name, ref double value)
        {
            info.ReadStartElement(a_Name);
            value = XmlConvert.ToDouble(info.ReadString());
            info.ReadEndElement();
        }

        #endregion

        #region Serializable

        void IXmlSerializable.ReadXml(System.Xml.XmlReader info)
        {
            // The property list comes from the CDBS_Radio type, not from the runtime type of this
            // object. WriteXml uses the same type, so both walk the same list.
            Type l_Type = typeof(CDBS_Radio);

            // Reading depends on GetProperties returning the properties in the same order as when
            // the XML was written, because each element is matched by position.
            PropertyInfo[] l_Properties = l_Type.GetProperties();

            // The reader stands on the radio's own element, which wraps the elements WriteXml wrote.
            info.ReadStartElement();

            foreach (PropertyInfo l_Property in l_Properties)
            {
                // Only properties that carry RadioBrowseableAttribute take part in XML.
                object[] objs = l_Property.GetCustomAttributes(typeof(RadioBrowseableAttribute), false);

                if (objs.Length == 0)
                    continue;

                // A property takes part only if every RadioBrowseableAttribute on it is browsable.
                // The 'as' cast cannot give null, because the list holds only that attribute type.
                bool BrowsableField = Array.TrueForAll(objs, delegate(object a_Object)
                 {
                     RadioBrowseableAttribute l_RadioBrowseableAttribute = a_Object as RadioBrowseableAttribute;

                     return l_RadioBrowseableAttribute.Browsable;
                 }
                    );

                if (!BrowsableField)
                    continue;

                // Dispatch is on the lower-cased type name, so String becomes "string", LatLon
                // "latlon" and Meter "meter". Any other type, such as Watt, Degree, Band, Color or
                // an enum, is skipped on both read and write, which keeps the two sides in step.
                switch (l_Property.PropertyType.Name.ToLower())
                {
                    case "string":
                        string l_StringData = string.Empty;
                        GetValue(info, l_Property.Name, ref l_StringData);
                        // SetValue runs the property's setter, so its side effects happen during
                        // reading: trimming, a Country list-mode change, or an elevation lookup
                        // for Latitude and Longitude.
                        l_Property.SetValue(this, l_StringData, null);
                        break;
                    case "double":
                        double l_DoubleData = double.NaN;
                        GetValue(info, l_Property.Name, ref l_DoubleData);
                        // The double is boxed and passed to the setter.
                        l_Property.SetValue(this, l_DoubleData, null);
                        break;
                    case "latlon":
                        string l_Lat = string.Empty;
                        string l_Lon = string.Empty;
                        // LatLon properties use the fixed element names "Latitude" then
                        // "Longitude", whatever the property is called, matching what WriteXml
                        // writes.
                        GetValue(info, "Latitude", ref l_Lat);
                        GetValue(info, "Longitude", ref l_Lon);
                        LatLon l_LatLon = new LatLon(l_Lat, l_Lon);
                        // Assigned through the property setter, so a LocationLatLon read also
                        // refreshes the terrain elevation.
                        l_Property.SetValue(this, l_LatLon, null);
                        break;
                    case "meter":
                        double l_MeterUnit = double.NaN;
                        GetValue(info, l_Property.Name, ref l_MeterUnit);
                        Meter l_Meter = new Meter();
                        // The element holds the plain number of metres; no unit text is stored.
                        l_Meter.Value = l_MeterUnit;
                        l_Property.SetValue(this, l_Meter, null);
                        break;
                    case "megahertz":
                        double l_MHzUnit = double.NaN;
                        GetValue(info, l_Property.Name, ref l_MHzUnit);
                        Megahertz l_Megahertz = new Megahertz();
                        l_Megahertz.Value = l_MHzUnit;
                        // For Frequency this goes through the setter, which passes the value on to
                        // the receivers.
                        l_Property.SetValue(this, l_Megahertz, null);
                        break;
                    default:
                        // Types not listed above read nothing, just as WriteXml writes nothing for
                        // them.
                        break;
                }
            }

            // Closes the radio's wrapping element. Any element left unread makes this call throw,
            // because the reader is not on the end tag.
            info.ReadEndElement();
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            // Returning null is the usual IXmlSerializable answer; the schema is not described
            // here.
            return null;
        }

        void IXmlSerializable.WriteXml(System.Xml.XmlWriter info)
        {
            // Uses the same type and the same filtering as ReadXml, so each element written here
            // has a matching read.
            Type l_Type = typeof(CDBS_Radio);

            // Elements are written in GetProperties order, the same order ReadXml expects.
            PropertyInfo[] l_Properties = l_Type.GetProperties();

            foreach (PropertyInfo l_Property in l_Properties)
            {
                object[] objs = l_Property.GetCustomAttributes(typeof(RadioBrowseableAttribute), false);

                if (objs.Length == 0)
                    continue;

                bool BrowsableField = Array.TrueForAll(objs, delegate(object a_Object)
                    {
                        RadioBrowseableAttribute l_RadioBrowseableAttribute = a_Object as RadioBrowseableAttribute;

                        return l_RadioBrowseableAttribute.Browsable;
                    }
                    );

                if (!BrowsableField)
                    continue;


                // The same lower-cased type-name switch as ReadXml; properties of other types are
                // not written.
                switch (l_Property.PropertyType.Name.ToLower())
                {
                    case "string":
                        // A null string gives an empty element, which ReadXml reads back as an
                        // empty string rather than null.
                        string l_StringData = l_Property.GetValue(this, null) as string;
                        AddValue(info, l_Property.Name, l_StringData);
                        break;
                    case "double":
                        // An unboxing cast, which needs the property's value to be a boxed double.
                        double l_DoubleData = (double)l_Property.GetValue(this, null);
                        AddValue(info, l_Property.Name, l_DoubleData);
                        break;
                    case "latlon":
                        LatLon l_LatLon = (LatLon)l_Property.GetValue(this, null);
                        // Text forms from ToStringLat and ToStringLon are written, and ReadXml
                        // passes them back into the LatLon constructor.
                        AddValue(info, "Latitude", l_LatLon.ToStringLat());
                        AddValue(info, "Longitude", l_LatLon.ToStringLon());
                        break;
                    case "meter":
                        Meter l_Meter = (Meter)l_Property.GetValue(this, null);
                        // Only the numeric value in metres is written, for example 30.5 for a 30.5
                        // m height.
                        AddValue(info, l_Property.Name, l_Meter.Value);
                        break;
                    case "megahertz":
                        Megahertz l_Megahertz = (Megahertz)l_Property.GetValue(this, null);
                        // Only the numeric value in megahertz is written.
                        AddValue(info, l_Property.Name, l_Megahertz.Value);
                        break;
                    default:
                        break;
                }
            }


        }

        #endregion

        #region Edit Functions

        /// <summary>
        /// Shorts the exceptions.
        /// </summary>
        /// <value>The short exceptions.</value>
        [Browsable(true)]
        public string ShortExceptions
        {
            get
            {
                // Plain storage. Neither SerializeRadio nor CloneRadio includes it, so copies and
                // deserialized radios start with null.
                return m_ShortExceptions;
            }
            set
            {
                m_ShortExceptions = value;
            }
        }


        /// <summary>
        /// Exceptions
        /// </summary>
        /// <value>The exceptions.</value>
        [Browsable(true)]
        public string Exceptions
        {
            get
            {
                // Plain storage, likewise left out of serialization and cloning.
                return m_Exceptions;
            }
            set
            {
                m_Exceptions = value;
            }
        }

        /// <summary>
        /// Gets the edit value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private object GetEditValue(object value)
        {
            // Frame 0 is this method and frame 1 is its caller, so the key comes from the calling
            // method's name.
            StackTrace l_StackTrace = new StackTrace();
            StackFrame l_StackFrame = l_StackTrace.GetFrame(1);
            // The first four characters are dropped, which strips a property accessor's "get_" or
            // "set_" prefix, so get_Name and set_Name share the key "Name". A caller name shorter
            // than four characters makes Substring throw.
            String l_Name = l_StackFrame.GetMethod().Name.Substring(4);

            // Without an edited value, the default the caller passed in is returned unchanged.
            if (!l_EditedValues.ContainsKey(l_Name))
                return value;

            return l_EditedValues[l_Name];
        }

        /// <summary>
        /// Sets the edit value.
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetEditValue(object value)
        {
            // Same caller-name lookup as GetEditValue, so the value set from an accessor is found
            // under the same key by its partner accessor.
            StackTrace l_StackTrace = new StackTrace();
            StackFrame l_StackFrame = l_StackTrace.GetFrame(1);
            String l_Name = l_StackFrame.GetMethod().Name.Substring(4);

            // An existing key is overwritten, so only the latest edit per property is kept.
            // l_EditedValues is non-serialized and not cloned.
            if (l_EditedValues.ContainsKey(l_Name))
                l_EditedValues[l_Name] = value;
            else
                l_EditedValues.Add(l_Name, value);
        }

        #endregion

        #region Operations
        /// <summary>
        /// Determines whether the specified radio is a match.
        /// </summary>
        /// <param name="a_OtherRadio">The other radio.</param>
        /// <returns>
        /// 	<c>true</c> if the specified radio is a match; otherwise, <c>false</c>.
        /// </returns>
        public bool IsIdentical(IRadio a_OtherRadio)
        {
            // Only location, frequency, ERP and antenna height above ground are compared. GUID,
            // name, call sign and the other fields do not affect the result.
            IRadio l_OtherRadio = a_OtherRadio;

            // A null radio never matches.
            if (l_OtherRadio == null)
                return false;

            // Uses the != operators of the unit and location types, so the comparison follows
            // their rules rather than reference identity.
            if (this.LocationLatLon != l_OtherRadio.LocationLatLon)
                return false;

            if (this.Frequency != l_OtherRadio.Frequency)
                return false;

            if (this.ERP != l_OtherRadio.ERP)
                return false;

            if (this.AntennaHeightAGL != l_OtherRadio.AntennaHeightAGL)
                return false;

            // Reached only when all four values are equal.
            return true;
        }

        /// <summary>
        /// Looks up ground elevation.
        /// </summary>
        /// <returns></returns>
        public Meter LookupGroundElevation()
        {
            try
            {

                // An empty location returns NaN, not zero, so callers can tell "no location" apart
                // from a failed lookup, which returns zero.
                if (this.LocationLatLon == LatLon.Empty)
                    return double.NaN;



                // A box 0.1 km around the point limits the raster load to the cells around the
                // radio.
                LatLonBoundingBox l_BoundingBox =
                    new LatLonBoundingBox(LocationLatLon, (Kilometer)0.1);

                // The "3 sec" terrain group is used when present; otherwise "US 3 Second" is used.
                string l_TerrainGroup = "3 sec";
                if (!RasterTerrain.Instance.ContainsGroup(l_TerrainGroup))
                    l_TerrainGroup = "US 3 Second";

                // The coordinate system is built on the bounding box with a value of 3, and the
                // matrix is loaded through RasterCompatibilityHelper. LookupTerrainGroundElevation
                // uses RasterEngine.LoadRasterMatrix instead.
                RasterMatrix l_RasterMatrix =
                    RasterCompatibilityHelper.LoadMatrix(l_TerrainGroup,
                    new LatLonCoordinateSystem(l_BoundingBox, 3));

                float[,] l_ElevationMatrix = l_RasterMatrix.Matrix;

                // The elevation is read at the radio's own point within the loaded matrix.
                float l_Elevation = l_RasterMatrix.GetValue(this.LocationLatLon, false);

                return (Meter)l_Elevation;
            }
            catch
            {
            }

            // Any failure while loading or reading terrain is swallowed and gives 0 m. Since 0 is
            // also what GroundElevation treats as "unknown", callers may look up again later.
            return (Meter)0.0;
        }


        /// <summary>
        /// Parses from string.
        /// </summary>
        /// <param name="a_DelimitedString">The a_ delimited string.</param>
        public bool ParseFromString(string a_DelimitedString)
        {
            // Null or empty input returns false before anything is changed, and in that case
            // SetDefaultMobileInfo does not run.
            if (string.IsNullOrEmpty(a_DelimitedString))
                return false;

            string l_String;

            int l_Int;

            System.Globalization.CultureInfo l_CultureInfo = System.Globalization.CultureInfo.CurrentCulture;

            string l_CurrentDecimalSeparator = l_CultureInfo.NumberFormat.NumberDecimalSeparator;

            // Every "." in the line, text fields included, becomes the current culture's decimal
            // separator, so "145.5" reads as "145,5" under a comma culture before the Parse calls
            // see it.
            a_DelimitedString = a_DelimitedString.Replace(".", l_CurrentDecimalSeparator);

            // The line is cut on the shared delimiter constant. The indexes below reach field 40,
            // so a line with fewer than 41 fields throws IndexOutOfRangeException.
            string[] l_Fields = a_DelimitedString.Split(LibRCGatewayShared.Constants.c_Delimiter);

			if (l_Fields == null)
                return false;

            // Fields are assigned directly, bypassing the property setters, so no trimming,
            // receiver updates, Country list switching or elevation lookup happens while parsing.
            m_ExternalID = l_Fields[ind_radio_id_external];
            m_DatabaseName = l_Fields[ind_radio_database];
            m_Status = l_Fields[ind_radio_status];
            m_LorbeBexStatus = l_Fields[ind_radio_rsstatus];

            string l_ObjectTypeID = l_Fields[ind_object_type];

            m_LorbeBexObjectID = l_Fields[ind_radio_id];

            string l_RadioTypeString = l_Fields[ind_radio_type];

            // Only the first character decides the type: "F..." is Fixed, "M..." is Mobile,
            // anything else is None. An empty type field throws IndexOutOfRangeException.
            switch (l_RadioTypeString[0])
            {
                case 'F':
                    m_RadioType = RadioTypeEnum.Fixed;
                    break;
                case 'M':
                    m_RadioType = RadioTypeEnum.Mobile;
                    break;
                default:
                    m_RadioType = RadioTypeEnum.None;
                    break;
            }

            m_CallSign = l_Fields[ind_radio_callsign];

            m_Licensee = l_Fields[ind_radio_licensee];

            l_String = l_Fields[ind_radio_accepted_date];
            if (!string.IsNullOrEmpty(l_String))
            {
                // The text must be exactly two-digit month, two-digit day and four-digit year, for
                // example 8 digits with no separators; other text throws FormatException. An empty
                // field leaves the previous date.
                m_DateAccepted = DateTime.ParseExact(l_String, "MMddyyyy", null);
            }

            l_String = l_Fields[ind_radio_expiration_date];
            if (!string.IsNullOrEmpty(l_String))
            {
                m_DateExpiration = DateTime.ParseExact(l_String, "MMddyyyy", null);
            }

            // Convert.ToInt32 throws FormatException on an empty field, so the band type code must
            // be present.
            m_Band = new Band(Convert.ToInt32(l_Fields[ind_frequency_band_type]));

            // Parsed after the separator replacement above, so a value such as "460.0125" follows
            // the current culture.
            m_Frequency = Megahertz.Parse(l_Fields[ind_frequency_mhz]);

            m_Channel = l_Fields[ind_frequency_channel];

            m_ERP = Watt.Parse(l_Fields[ind_frequency_powererp_watt]);

            m_StationClassCode = l_Fields[ind_frequency_station_class];

            m_Modulation = l_Fields[ind_radio_modulation];

            m_Emissions = l_Fields[ind_radio_emissions];
            
            m_AntennaMake = l_Fields[ind_antenna_make];

            m_AntennaModel = l_Fields[ind_antenna_model];

            // FromString may give no pattern; the null check further down allows for that.
            m_AntennaPattern = AntennaPattern.FromString(l_Fields[ind_antenna_pattern_string]);

            l_Int = Convert.ToInt32(l_Fields[ind_antenna_Polarization]);
            // Any integer is cast, including one with no named enum value.
            m_AntennaPolarization = (AntennaPolarizationEnum)(l_Int);

            m_AntennaAzimuth = Degree.Parse(l_Fields[ind_antenna_rotation_deg]);

            m_AntennaTilt = Degree.Parse(l_Fields[ind_antenna_tilt_deg]);

            m_AntennaBeamwidth = Degree.Parse(l_Fields[ind_antenna_beam_width_deg]);

            m_AntennaGain = dBd.Parse(l_Fields[ind_antenna_gain_dbd]);

            m_AntennaHeight = Meter.Parse(l_Fields[ind_antenna_height_agl_mtr]);
            // m_DatabaseGroundElevation receives the parsed antenna height value here.
            m_DatabaseGroundElevation = m_AntennaHeight;

            m_RCAMSL = Meter.Parse(l_Fields[ind_antenna_height_amsl_mtr]);

            m_HAAT = Meter.Parse(l_Fields[ind_antenna_height_aat_mtr]);
            // The parsed HAAT is kept in m_DatabaseHAAT, so later changes to HeightAboveAvgTerrain
            // leave the parsed figure available.
            m_DatabaseHAAT = m_HAAT;

            // Assigned to the field, not the property, so no terrain lookup runs here;
            // ValidateRadioData looks one up when the ground elevation is zero.
            m_LocationLatLon = new LatLon(l_Fields[ind_location_lat], l_Fields[ind_location_lon]);

            m_LocationCity = l_Fields[ind_location_city];

            m_LocationCounty = l_Fields[ind_location_county];

            m_LocationState = l_Fields[ind_location_state];

            m_LocationCountry = l_Fields[ind_location_country];

            // A zero value here makes ValidateRadioData replace it with a terrain lookup.
            m_GroundElevation = Meter.Parse(l_Fields[ind_location_elevation_amsl_mtr]);

            m_LocationAreaOfOperationCode = l_Fields[ind_location_area_operation_code];

            m_LocationAreaOfOperation = l_Fields[ind_location_area_operation];

            // Throws FormatException on an empty field, like the band type.
            m_ContourID = Convert.ToInt32(l_Fields[ind_contour_id]);

            m_LocationXref = l_Fields[ind_location_xref];

            m_LocationMarket = l_Fields[ind_location_market];
            
            // The parsed pattern is tied to this radio and given the parsed gain, frequency and
            // azimuth. Azimuth also feeds HPatternRotation here, whereas the lazy AntennaPattern
            // getter sets MPatternRotation from the tilt.
            if (m_AntennaPattern != null)
            {
                m_AntennaPattern.Gain = (dB)m_AntennaGain.Value;
                m_AntennaPattern.Frequency = m_Frequency;
                m_AntennaPattern.Azimuth = m_AntennaAzimuth;
                m_AntennaPattern.Radio = this;
                m_AntennaPattern.HPatternRotation = m_AntennaAzimuth;
            }
                

            // Validation must run before the receiver defaults, because it can fill ground
            // elevation and recompute m_AntennaHeight, which SetDefaultMobileInfo then copies to
            // the fixed receiver.
            ValidateRadioData();

            // Requires both receivers to exist; the string constructor creates them before calling
            // ParseFromString.
            SetDefaultMobileInfo();

            // True means the line was consumed; problems in the data appear only as messages in
            // WarningsAndErrors.
            return true;
        }

        /// <summary>
        /// Sets the default mobile info.
        /// </summary>
        private void SetDefaultMobileInfo()
        {
            // A fixed receiver height that is NaN or exactly zero is treated as unset and takes
            // the radio's height above ground.
            if (double.IsNaN(m_FixedRadioRX.AntennaHeight.Value) || m_FixedRadioRX.AntennaHeight.Value == 0)
                m_FixedRadioRX.AntennaHeight = m_AntennaHeight;

            // Any mobile frequency under 1 MHz counts as unset here, a wider test than the
            // exactly-zero check in the Frequency setter.
            if (double.IsNaN(m_MobileRadio.Frequency.Value) || m_MobileRadio.Frequency.Value < 1)
                m_MobileRadio.Frequency = m_Frequency;

            // The fixed receiver uses the same under-1 MHz test.
            if (double.IsNaN(m_FixedRadioRX.Frequency.Value) || m_FixedRadioRX.Frequency.Value < 1)
                m_FixedRadioRX.Frequency = m_Frequency;

            // Modulation is filled only when empty, unlike the Modulation setter, which always
            // overwrites.
            if (string.IsNullOrEmpty(m_FixedRadioRX.Modulation))
                m_FixedRadioRX.Modulation = m_Modulation;

            if (string.IsNullOrEmpty(m_MobileRadio.Modulation))
                m_MobileRadio.Modulation = m_Modulation;

            // At 300 MHz and above, the mobile gain is forced to 3 dBd whatever it was before.
            if (m_Frequency >= 300)
                m_MobileRadio.AntennaGain = (dBd)3.0;

            // At 88 MHz and above, the fixed receiver gain is forced to 6 dB. For example, 450 MHz
            // sets both gains, 150 MHz sets only the fixed one, and 50 MHz sets neither.
            if (m_Frequency >= 88)
                m_FixedRadioRX.AntennaGain = (dB)6.0;

        }

        /// <summary>
        /// Validates the radio data.
        /// </summary>
        public void ValidateRadioData()
        {
            // The messages are built fresh on each call, so messages from earlier calls are not
            // kept.
            StringBuilder l_ValidationString = new StringBuilder(512);

            // An empty location and a location LatLon reports as invalid give the same caution.
            if (this.m_LocationLatLon.IsEmpty || !this.m_LocationLatLon.IsValid)
                l_ValidationString.AppendLine("CAUTION: Missing or invalid Location");


            // A zero ground elevation is replaced by a terrain lookup, and the lookup result is
            // kept both as the terrain value and as the working ground elevation.
            if (this.m_GroundElevation == 0)
            {
                m_TerrainGroundElevation = LookupGroundElevation();
                this.m_GroundElevation = m_TerrainGroundElevation;
                // The caution appears only when the lookup also gives zero, which is what a failed
                // raster load returns.
                if (this.m_GroundElevation == 0)
                {
                    l_ValidationString.Append("CAUTION: Missing database Ground Elevation.");
                    l_ValidationString.AppendLine(" The Terrain Ground Elevation is " + m_TerrainGroundElevation.ToString());
                }
            }

            // A height of zero or less is flagged first, and is recomputed only when a positive
            // radiation centre elevation is known.
            if (this.m_AntennaHeight <= 0)
            {
                l_ValidationString.AppendLine("CAUTION: Missing Antenna Height");
                if (this.m_RCAMSL > 0)
                {
                    // The height is derived as centre elevation minus ground elevation: with
                    // RC-AMSL 350 m and ground 300 m, the height becomes 50 m.
                    m_AntennaHeight = m_RCAMSL - m_GroundElevation;
                    l_ValidationString.AppendLine("CAUTION: The Antenna Height of " + m_AntennaHeight.ToString() + " is recalculated based on the existing RC-AMSL and GroundElevation");
                }
            }

            // This runs after the height step, so when both are missing the height stays as it is
            // and RC-AMSL is filled from it.
            if (m_RCAMSL == 0)
            {
                l_ValidationString.AppendLine("CAUTION: The RC-AMSL is not provided");
                // The centre is derived as ground plus height: 300 m ground and 50 m height give
                // 350 m.
                m_RCAMSL = m_GroundElevation + m_AntennaHeight;
            }

            // The three heights must agree within 100 m. For example, RC-AMSL 500 m with ground
            // 300 m and height 50 m leaves a 150 m gap and is flagged.
            if (Math.Abs((m_RCAMSL - (m_GroundElevation + m_AntennaHeight)).Value) > 100)
                l_ValidationString.AppendLine("CAUTION: Significant difference in RC-AMSL, Ground Elevation and Antenna height");
                   
            // Any ERP at or below 0.0000001 W counts as missing.
            if (this.m_ERP <= 0.0000001 || this.m_ERP == 0)
                l_ValidationString.AppendLine("CAUTION: Missing or invalid ERP in Watts");

            if (this.m_Band.IsNone)
            {
                if (m_Frequency > 0)
                {
                    // The band is derived from the frequency only when it reports IsNone and the
                    // frequency is above zero; the message then names the band that was chosen.
                    m_Band.BandType = Band.GetBandTypeByFrequency(m_Frequency);
                    l_ValidationString.AppendLine("CAUTION: Missing Band. " + m_Band.ToString() +" is assigned automatically based on the existing frequency");
                }
                else
                { 
                    l_ValidationString.AppendLine("CAUTION: Missing Band and Frequency");
                }
            }

            // Frequencies of 50 MHz or less get a caution, even when a band was just assigned from
            // them.
            if (this.m_Frequency <= 50)
                l_ValidationString.AppendLine("CAUTION: Missing or invalid Frequency in Megahertz");

            // Replaces whatever WarningsAndErrors held before.
            m_Messages = l_ValidationString.ToString();
        }

        /// <summary>
        /// Lookups the ground elevation.
        /// </summary>
        /// <returns></returns>
        public Meter LookupTerrainGroundElevation()
        {
            try
            {
                // && binds tighter than ||, so the lookup runs when both coordinates are non-zero,
                // or when the ground elevation is NaN or zero. Reading GroundElevation here can
                // itself trigger a raster lookup when the stored value is zero.
                if (LocationLatLon.Lat != 0 && LocationLatLon.Lon != 0 || (double.IsNaN(GroundElevation.Value) || GroundElevation == 0))
                {
                    LatLonBoundingBox l_BoundingBox =
                        new LatLonBoundingBox(LocationLatLon, (Kilometer)0.1);

                    // Same terrain group choice as LookupGroundElevation.
                    string l_TerrainGroup = "3 sec";
                    if (!RasterTerrain.Instance.ContainsGroup(l_TerrainGroup))
                        l_TerrainGroup = "US 3 Second"; 

                    // The raster is loaded through RasterEngine with a resolution argument of 3
                    // and a zero-kilometre value for the last argument.
                    RasterMatrix l_RasterMatrix =
                        RasterEngine.LoadRasterMatrix(l_BoundingBox, l_TerrainGroup, 3, (Kilometer)0.0);

                    float[,] l_ElevationMatrix = l_RasterMatrix.Matrix;

                    // The elevation is read at the radio's point, as in LookupGroundElevation.
                    float l_Elevation = l_RasterMatrix.GetValue(this.LocationLatLon, false);

                    return (Meter)l_Elevation;
                }
            }
            catch
            {
            }

            // Reached both when the condition above is false and when loading fails; either way
            // the result is 0 m.
            return 0;
        }


        /// <summary>
        /// Imports the list of radios.
        /// </summary>
        /// <param name="a_PipiDelimitedRadioData">The a_ pipi delimited radio data.</param>
        /// <param name="a_ListOfRadios">The a_ list of radios.</param>
        /// <returns></returns>
        public static bool ImportListOfRadios(string a_PipiDelimitedRadioData, List<IRadio> a_ListOfRadios)
        {
            // Each non-empty line becomes one radio, and CR and LF are both treated as separators.
            // A null input string throws NullReferenceException before the loop.
            string[] l_RadioStrings = a_PipiDelimitedRadioData.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            if (l_RadioStrings == null || l_RadioStrings.Length == 0)
                return false;

            foreach (string l_RadioString in l_RadioStrings)
            {
                try
                {
                    // A line that fails to parse throws from the CDBS_Radio constructor and is
                    // skipped by the empty catch, so one bad line does not stop the rest.
                    CDBS_Radio l_CDBSRadio = new CDBS_Radio(l_RadioString);
                    a_ListOfRadios.Add(l_CDBSRadio);
                }
                catch (Exception)
                {
                }
            }

            // True only means there was at least one non-empty line. Lines that failed are dropped
            // silently, so callers compare the list count to learn how many were imported.
            return true;
        }

        #region Serialization

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Delegates to the virtual SerializeRadio so derived classes can add their own values.
            SerializeRadio(info, context);
        }

        /// <summary>
        /// Serializes the specified info.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected virtual void SerializeRadio(SerializationInfo info, StreamingContext context)
        {
            // The class version is written first. Every key is the field name as a string, and
            // DeserializeRadio reads the same strings, so renaming a key makes older stored data
            // unreadable.
            info.AddValue("c_BaseRadioClassVersion", c_BaseRadioClassVersion);
            info.AddValue("m_RadioGUID", m_RadioGUID);
            info.AddValue("m_Color", m_Color);
           
            info.AddValue("m_LorbeBexObjectID", m_LorbeBexObjectID);
            info.AddValue("m_RadioType", m_RadioType);
            info.AddValue("m_Name", m_Name);
            info.AddValue("m_CallSign", m_CallSign);
            info.AddValue("m_Licensee", m_Licensee);
            info.AddValue("m_ExternalID", m_ExternalID);
            info.AddValue("m_DatabaseName", m_DatabaseName);
            info.AddValue("m_Status", m_Status);
            info.AddValue("m_LorbeBexStatus", m_LorbeBexStatus);
            info.AddValue("m_DateAccepted", m_DateAccepted);
            info.AddValue("m_DateExpiration", m_DateExpiration);
           
            info.AddValue("m_LocationLatLon", m_LocationLatLon);
            info.AddValue("m_DatabaseGroundElevation", m_DatabaseGroundElevation);
            info.AddValue("m_TerrainGroundElevation", m_TerrainGroundElevation);
            info.AddValue("m_GroundElevation", m_GroundElevation);

            info.AddValue("m_LocationAddress", m_LocationAddress);
            info.AddValue("m_LocationCounty", m_LocationCounty);
            info.AddValue("m_LocationCity", m_LocationCity);
            info.AddValue("m_LocationState", m_LocationState);
            info.AddValue("m_LocationCountry", m_LocationCountry);
            info.AddValue("m_LocationAreaOfOperationCode", m_LocationAreaOfOperationCode);
            info.AddValue("m_LocationAreaOfOperation", m_LocationAreaOfOperation);

            info.AddValue("m_LocationXref", m_LocationXref);
            info.AddValue("m_LocationMarket", m_LocationMarket);

            info.AddValue("m_AntennaHeight", m_AntennaHeight);
            info.AddValue("m_RCAMSL", m_RCAMSL);
            info.AddValue("m_DatabaseHAAT", m_DatabaseHAAT);
            info.AddValue("m_TerrainHAAT", m_TerrainHAAT);
            info.AddValue("m_HAAT", m_HAAT);
            info.AddValue("m_AntennaAzimuth", m_AntennaAzimuth);
            info.AddValue("m_AntennaTilt", m_AntennaTilt);
            info.AddValue("m_AntennaBeamwidth", m_AntennaBeamwidth);
            info.AddValue("m_AntennaGain", m_AntennaGain);
            info.AddValue("m_AntennaPolarization", m_AntennaPolarization);
            info.AddValue("m_AntennaMake", m_AntennaMake);
            info.AddValue("m_AntennaModel", m_AntennaModel);
            info.AddValue("m_AntennaPattern", m_AntennaPattern);



            // Frequency is stored as a plain double. DeserializeRadio accepts either a double or a
            // Megahertz under this key.
            info.AddValue("m_Frequency", (double)m_Frequency);
            info.AddValue("m_Channel", m_Channel);
            info.AddValue("m_Band", m_Band);
            info.AddValue("m_ERP", m_ERP);
            info.AddValue("m_ContourID", m_ContourID);
            info.AddValue("m_StationClassCode", m_StationClassCode);
            info.AddValue("m_Emissions", m_Emissions);
            info.AddValue("m_Modulation", m_Modulation);
           
            info.AddValue("m_Messages", m_Messages);
            info.AddValue("m_MessageTypeEnum", m_MessageTypeEnum);

            // The receivers are stored as whole objects; DeserializeRadio reads them back with
            // 'as' casts.
            info.AddValue("m_MobileRadio", m_MobileRadio);
            info.AddValue("m_FixedRadioRX", m_FixedRadioRX);
        }

        /// <summary>
        /// Deserializes the specified info.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected virtual void DeserializeRadio(SerializationInfo info, StreamingContext context)
        {
            // SerializationData wraps the info; values are fetched by the same key strings that
            // SerializeRadio writes.
            SerializationData l_SerializationData = new SerializationData(info);
            int l_ClassVersion = l_SerializationData.GetInt32("c_BaseRadioClassVersion");
            // Restores the stored GUID, replacing the new one from the field initializer, so a
            // deserialized radio keeps its identity.
            m_RadioGUID = (Guid)l_SerializationData.Get("m_RadioGUID");
            m_Color = (Color)l_SerializationData.Get("m_Color");
            m_LorbeBexObjectID = l_SerializationData.GetString("m_LorbeBexObjectID");
            m_RadioType = (RadioTypeEnum)l_SerializationData.Get("m_RadioType");
            m_Name = l_SerializationData.GetString("m_Name");
            m_CallSign = l_SerializationData.GetString("m_CallSign");
            m_Licensee = l_SerializationData.GetString("m_Licensee");
            m_ExternalID = l_SerializationData.GetString("m_ExternalID");
            m_DatabaseName = l_SerializationData.GetString("m_DatabaseName");
            m_Status = l_SerializationData.GetString("m_Status");
            m_LorbeBexStatus = l_SerializationData.GetString("m_LorbeBexStatus");
            m_DateAccepted = (DateTime)l_SerializationData.Get("m_DateAccepted");
            m_DateExpiration = (DateTime)l_SerializationData.Get("m_DateExpiration");

            // Assigned to the field directly, so no terrain lookup runs while deserializing.
            m_LocationLatLon = (LatLon)l_SerializationData.Get("m_LocationLatLon");
            m_DatabaseGroundElevation = (Meter)l_SerializationData.Get("m_DatabaseGroundElevation");
            m_TerrainGroundElevation = (Meter)l_SerializationData.Get("m_TerrainGroundElevation");
            m_GroundElevation = (Meter)l_SerializationData.Get("m_GroundElevation");

            m_LocationAddress = l_SerializationData.GetString("m_LocationAddress");
            m_LocationCounty = l_SerializationData.GetString("m_LocationCounty");
            m_LocationCity = l_SerializationData.GetString("m_LocationCity");
            m_LocationState = l_SerializationData.GetString("m_LocationState");
            m_LocationCountry = l_SerializationData.GetString("m_LocationCountry");
            m_LocationAreaOfOperationCode = l_SerializationData.GetString("m_LocationAreaOfOperationCode");
            m_LocationAreaOfOperation = l_SerializationData.GetString("m_LocationAreaOfOperation");

            m_LocationXref = l_SerializationData.GetString("m_LocationXref");
            m_LocationMarket = l_SerializationData.GetString("m_LocationMarket");


            m_AntennaHeight = (Meter)l_SerializationData.Get("m_AntennaHeight");
            m_RCAMSL = (Meter)l_SerializationData.Get("m_RCAMSL");
            m_DatabaseHAAT = (Meter)l_SerializationData.Get("m_DatabaseHAAT");

            m_TerrainHAAT = (Meter)l_SerializationData.Get("m_TerrainHAAT");
            m_HAAT = (Meter)l_SerializationData.Get("m_HAAT");
            m_AntennaAzimuth = (Degree)l_SerializationData.Get("m_AntennaAzimuth");
            m_AntennaTilt = (Degree)l_SerializationData.Get("m_AntennaTilt");
            m_AntennaBeamwidth = (Degree)l_SerializationData.Get("m_AntennaBeamwidth");
            m_AntennaGain = (dBd)l_SerializationData.Get("m_AntennaGain");
            m_AntennaPolarization = (AntennaPolarizationEnum)l_SerializationData.Get("m_AntennaPolarization");
            m_AntennaMake = l_SerializationData.GetString("m_AntennaMake");
            m_AntennaModel = l_SerializationData.GetString("m_AntennaModel");
            m_AntennaPattern = (AntennaPattern)l_SerializationData.Get("m_AntennaPattern");
            


            // The frequency is read as a plain object so that both stored forms can be handled.
            object l_GenericObject = l_SerializationData.Get("m_Frequency");

            if (l_GenericObject != null)
            {
                // A Megahertz is taken as it is, and a double is converted. Any other value, or
                // null, leaves m_Frequency at its default.
                if (l_GenericObject is Megahertz)
                    m_Frequency = (Megahertz)l_GenericObject;
                else if (l_GenericObject is double)
                    m_Frequency = (Megahertz)(double)l_GenericObject;


            }

            m_Channel = l_SerializationData.GetString("m_Channel");
            m_Band = (Band)l_SerializationData.Get("m_Band");
            m_ERP = (Watt)l_SerializationData.Get("m_ERP");
            m_ContourID = l_SerializationData.GetInt32("m_ContourID");

            m_StationClassCode = l_SerializationData.GetString("m_StationClassCode");
            m_Emissions = l_SerializationData.GetString("m_Emissions");

            m_Modulation = l_SerializationData.GetString("m_Modulation");
            m_Messages = l_SerializationData.GetString("m_Messages");
            m_MessageTypeEnum = (MessageTypeEnum)l_SerializationData.Get("m_MessageTypeEnum");

            // The 'as' casts give null when a receiver is absent or of another type.
            // InitializeRadio is not called on this path, so the receivers are not created or
            // filled with defaults here.
            m_MobileRadio = l_SerializationData.Get("m_MobileRadio") as MobileRadio;
            m_FixedRadioRX = l_SerializationData.Get("m_FixedRadioRX") as FixedRadioRX;
        }

        #endregion Serialization
        #endregion Operations

        #region ICloneable Members

        /// <summary>
        /// Clones the radio.
        /// </summary>
        /// <param name="rhs">The RHS.</param>
        protected void CloneRadio(BaseRadio rhs)
        {
			// Scalars and strings are copied, and the antenna pattern and the receivers are cloned,
			// so edits made to either radio leave the other as it was.
			m_RadioGUID = rhs.m_RadioGUID;
			// The color is copied, so the clone shows in the same color as its source rather than
			// the next sequential color.
			m_Color = rhs.m_Color;

			m_LorbeBexObjectID = rhs.m_LorbeBexObjectID;
            m_RadioType = rhs.m_RadioType;
            m_Name = StringHelper.Clone(rhs.m_Name);
            m_CallSign = StringHelper.Clone(rhs.m_CallSign);
            m_Licensee = StringHelper.Clone(rhs.m_Licensee);
            // A plain reference copy is enough here, since .NET strings are immutable.
            m_ExternalID = rhs.m_ExternalID;
            m_DatabaseName = StringHelper.Clone(rhs.m_DatabaseName);
            m_Status = StringHelper.Clone(rhs.m_Status);
            m_LorbeBexStatus = StringHelper.Clone(rhs.m_LorbeBexStatus);

            // DateTime values are structs and are copied by assignment.
            m_DateAccepted = rhs.m_DateAccepted;
            m_DateExpiration = rhs.m_DateExpiration;

            m_LocationLatLon= rhs.m_LocationLatLon;
            m_DatabaseGroundElevation = rhs.m_DatabaseGroundElevation;
            m_TerrainGroundElevation = rhs.m_TerrainGroundElevation;
            m_GroundElevation = rhs.m_GroundElevation;

            m_LocationAddress = StringHelper.Clone(rhs.m_LocationAddress);
            m_LocationCounty = StringHelper.Clone(rhs.m_LocationCounty);
            m_LocationCity = StringHelper.Clone(rhs.m_LocationCity);
            m_LocationState = StringHelper.Clone(rhs.m_LocationState);
            m_LocationCountry = StringHelper.Clone(rhs.m_LocationCountry);
            m_LocationAreaOfOperationCode = StringHelper.Clone(rhs.m_LocationAreaOfOperationCode);
            m_LocationAreaOfOperation = StringHelper.Clone(rhs.m_LocationAreaOfOperation);

            m_LocationXref = StringHelper.Clone(rhs.m_LocationXref);
            m_LocationMarket = StringHelper.Clone(rhs.m_LocationMarket);

            m_AntennaHeight = rhs.m_AntennaHeight;
            m_RCAMSL = rhs.m_RCAMSL;
            m_DatabaseHAAT = rhs.m_DatabaseHAAT;
            m_TerrainHAAT = rhs.m_TerrainHAAT;
            m_HAAT = rhs.m_HAAT;
            m_AntennaAzimuth = rhs.m_AntennaAzimuth;
            m_AntennaTilt = rhs.m_AntennaTilt;
            m_AntennaBeamwidth = rhs.m_AntennaBeamwidth;
            m_AntennaGain = rhs.m_AntennaGain;
            m_AntennaPolarization = rhs.m_AntennaPolarization;
            m_AntennaMake = StringHelper.Clone(rhs.m_AntennaMake);
            m_AntennaModel = StringHelper.Clone(rhs.m_AntennaModel);
            // When the source has no pattern, this radio's own field is left as it was, which is
            // null for a radio made by the copy constructor.
            if (rhs.m_AntennaPattern != null)
                m_AntennaPattern = rhs.m_AntennaPattern.Clone();

            m_Frequency = rhs.m_Frequency;
            m_Channel = StringHelper.Clone(rhs.m_Channel);
            m_Band = rhs.m_Band;
            m_ERP = rhs.m_ERP;
            m_StationClassCode = StringHelper.Clone(rhs.m_StationClassCode);
            m_Emissions = StringHelper.Clone(rhs.m_Emissions);
            m_Modulation = StringHelper.Clone(rhs.m_Modulation);

            m_Messages = StringHelper.Clone(rhs.m_Messages);
            // m_ContourID, m_ShortExceptions and m_Exceptions are not copied here, so the clone
            // keeps their defaults.
            m_MessageTypeEnum = rhs.m_MessageTypeEnum;

            // The copied mobile radio points back at this radio. Missing receivers stay null.
            if (rhs.m_MobileRadio != null)
                m_MobileRadio = rhs.m_MobileRadio.Clone(this);
            // The fixed receiver is copied through ObjectHelper.DeepCopyClone, whereas the mobile
            // radio uses its own Clone with this radio as the owner.
            if (rhs.m_FixedRadioRX != null)
                m_FixedRadioRX = ObjectHelper.DeepCopyClone(rhs.m_FixedRadioRX) as FixedRadioRX;
        }

        /// <summary>
        /// Initializes the radio.
        /// </summary>
        public virtual void InitializeRadio()
        {
            // Derived classes can override this; it runs from the default and band constructors
            // after both receivers exist.
            SetDefaultMobileInfo();
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="BaseRadio"/> class.
        /// </summary>
        public BaseRadio()
        {
            // The mobile radio is given this radio as its owner, and both receivers must exist
            // before InitializeRadio, which uses them without null checks.
            m_MobileRadio = new MobileRadio(this);
            m_FixedRadioRX = new FixedRadioRX();

            // InitializeRadio is virtual, so a derived override runs here, before the derived
            // constructor's own body.
            InitializeRadio();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseRadio"/> class.
        /// </summary>
        /// <param name="a_Band">The a_ band.</param>
        public BaseRadio(Band a_Band)
        {
            m_MobileRadio = new MobileRadio(this);
            m_FixedRadioRX = new FixedRadioRX();

			// The band is set before InitializeRadio, so an override can already see it.
			m_Band = a_Band;

            InitializeRadio();
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="BaseRadio"/> class.
        /// </summary>
        /// <param name="a_DelimitedString">The delimited string.</param>
        public BaseRadio(string a_DelimitedString)
        {
            m_MobileRadio = new MobileRadio(this);
            m_FixedRadioRX = new FixedRadioRX();

            // ParseFromString ends with SetDefaultMobileInfo, so InitializeRadio is not called
            // again. Any parse exception escapes the constructor, which is how ImportListOfRadios
            // skips bad lines.
            ParseFromString(a_DelimitedString);
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="BaseRadio"/> class.
        /// </summary>
        /// <param name="rhs">The RHS.</param>
        protected BaseRadio(BaseRadio rhs)
        {
            // No receivers are created here. The clone takes copies of the source radio's
            // receivers.
            CloneRadio(rhs);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseRadio"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected BaseRadio(SerializationInfo info, StreamingContext context)
        {
            // Field initializers have already run, giving a new GUID and a sequential color, and
            // DeserializeRadio then overwrites both.
            DeserializeRadio(info, context);
        }

        /// <summary>
        /// When implemented by a class, creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public virtual object Clone()
        {
            // Derived radios override this so that the copy keeps the derived type; this version
            // always creates a BaseRadio.
            return new BaseRadio(this);
        }

        #endregion
    }
}
