/*
 * Holds the inputs for a mobile interference case as two mirrored halves, a new system and an
 * existing one, each with a circular area (center point plus radius), a mobile transmitter and a
 * mobile receiver. The radio and location objects are kept whole in private fields, and flat
 * properties unpack them for a property grid, each setter writing straight into the held object.
 * Each area also has a lazily built UserPointAndRadiusAreaExtent that is refreshed from the center
 * and radius on every read and, when assigned, pushes its own point and radius back into those
 * fields.
 */
using System;

using System.ComponentModel;
using System.Drawing.Design;

using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Units;
using LibRadioEngineering;
using LibControls;

namespace LibPropagation
{
    /// <summary>
    /// The "New" and "Existing" members are exact mirrors of each other, so a change to one half
    /// usually has to be made to the other half as well.
    /// </summary>
    [Serializable()]
    public class MobileIxTxRxSet
    {
        //Defines a new area and data for base and mobile radio systems that are sttaped into it.
        #region Private data

        private LatLon m_CenterLocationNew;
        /// <summary>
        /// Neither constructor assigns the radius, so it keeps its field default until it is set
        /// through AreaRadiusNew or AreaExtentNew.
        /// </summary>
        private Kilometer m_AreaRadiusNew;
        /// <summary>
        /// Typed as object but only ever holds a UserPointAndRadiusAreaExtent; it stays null until
        /// the first read of AreaExtentNew or until a value is assigned.
        /// </summary>
        private object m_AreaExtentNew;
        private MobileTX m_MobileTxNew;
        private MobileRX m_MobileRxNew;

        /// <summary>
        /// Same roles as the "New" fields above, for the existing system's area and radios.
        /// </summary>
        private LatLon m_CenterLocationExisting;
        private Kilometer m_AreaRadiusExisting;
        private object m_AreaExtentExisting;
        private MobileTX m_MobileTxExisting;
        private MobileRX m_MobileRxExisting;

        #endregion Private data

        #region New Data

        /// <summary>
        /// The numeric prefixes in Category and DisplayName exist so that the grid's alphabetical
        /// sort shows the groups and rows in this order.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
            [System.ComponentModel.Category("1. New Area")]
            [System.ComponentModel.DisplayName("1. Area Center Latitude")]
            [System.ComponentModel.Description("Area Center Latitude")]
            public string LatString_CenterLocationNew
        {
            // The latitude is shown in the text form produced by LatLon, and that form is what the
            // setter below reads back.
            get { return m_CenterLocationNew.ToStringLat(); }
            // A LatLon is rebuilt from the new latitude text and the current longitude text, so
            // the longitude survives only in its string form.
            set { m_CenterLocationNew = new LatLon(value, m_CenterLocationNew.ToStringLon()); }
        }

        [System.ComponentModel.Browsable(true)]
            [System.ComponentModel.Category("1. New Area")]
            [System.ComponentModel.DisplayName("2. Area Center Longitude")]
            [System.ComponentModel.Description("Area Center Longitude")]
            public string LonString_CenterLocationNew
        {
            get { return m_CenterLocationNew.ToStringLon(); }
            // Mirror of the latitude setter: the current latitude is carried over as text and only
            // the longitude is replaced.
            set { m_CenterLocationNew = new LatLon(m_CenterLocationNew.ToStringLat(), value); }
        }

        /// <summary>
        /// Hidden from the grid; the two string properties above are the editable form of this
        /// value.
        /// </summary>
        [Browsable(false)]
        public LatLon CenterLocationNew
        {
            get { return m_CenterLocationNew; }
            set { m_CenterLocationNew = value; }
        }

        [System.ComponentModel.Browsable(true)]
            [System.ComponentModel.Category("1. New Area")]
            [System.ComponentModel.DisplayName("3. Area Radius")]
            [System.ComponentModel.Description("Radius around the center")]
            public Kilometer AreaRadiusNew
        {
            get { return m_AreaRadiusNew; }
            set { m_AreaRadiusNew = value; }
        }

        [Browsable(false)]
        public object AreaExtentNew
        {
            // Reading the extent first copies the current center and radius into it, so callers
            // never see stale geometry.
            get
            {
                SetupAreaExtentNew();
                return m_AreaExtentNew;
            }
            set
            {
                // The caller's object is stored itself, so later reads of this property will
                // overwrite that same object's point and radius.
                m_AreaExtentNew = value;
                // The value must be a UserPointAndRadiusAreaExtent; any other type makes the cast
                // throw, and a null value fails on the member access.
                m_CenterLocationNew = ((UserPointAndRadiusAreaExtent)value).PointLocation;
                m_AreaRadiusNew = ((UserPointAndRadiusAreaExtent)value).Radius;
            }
        }

        [System.ComponentModel.Browsable(false)]
            [System.ComponentModel.Category("1. New Radio")]
            [System.ComponentModel.DisplayName("4. Mobile TX")]
            [System.ComponentModel.Description("Mobile TX Data")]
            public MobileTX MobileTxNew
        {
            get { return m_MobileTxNew; }
            set { m_MobileTxNew = value; }
        }

        /// <summary>
        /// Band and the four properties below read and write members of the held MobileTX, so
        /// replacing MobileTxNew switches all of them to the new object.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
            [System.ComponentModel.Category("2. New Mobile TX")]
            [System.ComponentModel.DisplayName("1. Band")]
            [System.ComponentModel.Description("")]
            [System.ComponentModel.TypeConverter(typeof(BandUIList))]
            public Band Band_NewTX
        {
            get { return m_MobileTxNew.Band; }
            set { m_MobileTxNew.Band = value; }
        }


        [System.ComponentModel.Browsable(true)]
            [System.ComponentModel.Category("2. New Mobile TX")]
            [System.ComponentModel.DisplayName("2. Frequency")]
            [System.ComponentModel.Description("")]
            public Megahertz Frequency_NewTX
        {
            get { return m_MobileTxNew.Frequency; }
            set { m_MobileTxNew.Frequency = value; }
        }

        [System.ComponentModel.Browsable(true)]
            [System.ComponentModel.Category("2. New Mobile TX")]
            [System.ComponentModel.DisplayName("3. ERP")]
            [System.ComponentModel.Description("")]
            public Watt ERP_NewTX
        {
            get { return m_MobileTxNew.ERP; }
            set { m_MobileTxNew.ERP = value; }
        }

        /// <summary>
        /// Edited through a modal editor whose class is named as a string in the UIEditor
        /// attribute.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
            [System.ComponentModel.Category("2. New Mobile TX")]
            [System.ComponentModel.DisplayName("4. Modulation")]
            [System.ComponentModel.Description("")]
            [System.ComponentModel.Editor(typeof(UIModalEditor), typeof(UITypeEditor))]
            [LibCore.UIEditor("LibRadioControls.ModulationEditor", "Modulation Editor", true)]
            public string Modulation_NewTX
        {
            get { return m_MobileTxNew.Modulation; }
            set { m_MobileTxNew.Modulation = value; }
        }

        [System.ComponentModel.Browsable(true)]
            [System.ComponentModel.Category("2. New Mobile TX")]
            [System.ComponentModel.DisplayName("5. Mobile Antenna AGL")]
            [System.ComponentModel.Description("")]
            public Meter AntennaHeightAGL_NewTX
        {
            get { return m_MobileTxNew.AntennaHeightAGL; }
            set { m_MobileTxNew.AntennaHeightAGL = value; }
        }

        #endregion Tx New Data

        #region Rx New Data

        /// <summary>
        /// No flat properties are declared for this receiver, so it can only be set as a whole
        /// object.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
            public MobileRX MobileRxNew
        {
            get { return m_MobileRxNew; }
            set { m_MobileRxNew = value; }
        }

        #endregion Rx New Data

        #region Existing Data

        /// <summary>
        /// Same string round-trip as the new area: each setter rebuilds the LatLon from one new and
        /// one carried-over coordinate.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
            [System.ComponentModel.Category("3. Existing Area")]
            [System.ComponentModel.DisplayName("1. Area Center Latitude")]
            public string LatString_CenterLocationExisting
        {
            get { return m_CenterLocationExisting.ToStringLat(); }
            set { m_CenterLocationExisting = new LatLon(value, m_CenterLocationExisting.ToStringLon()); }
        }

        [System.ComponentModel.Browsable(true)]
            [System.ComponentModel.Category("3. Existing Area")]
            [System.ComponentModel.DisplayName("2. Area Center Longitude")]
            public string LonString_CenterLocationExisting
        {
            get { return m_CenterLocationExisting.ToStringLon(); }
            set { m_CenterLocationExisting = new LatLon(m_CenterLocationExisting.ToStringLat(), value); }
        }

        [System.ComponentModel.Browsable(false)]
            public LatLon CenterLocationExisting
        {
            get { return m_CenterLocationExisting; }
            set { m_CenterLocationExisting = value; }
        }

        [System.ComponentModel.Browsable(true)]
            [System.ComponentModel.Category("3. Existing Area")]
            [System.ComponentModel.DisplayName("3. Area Radius")]
            [System.ComponentModel.Description("Radius around the center")]
            public Kilometer AreaRadiusExisting
        {
            get { return m_AreaRadiusExisting; }
            set { m_AreaRadiusExisting = value; }
        }

        [System.ComponentModel.Browsable(false)]
            public object AreaExtentExisting
        {
            // Refreshes the extent object from the existing center and radius before returning it.
            get
            {
                SetupAreaExtentExisting();
                return m_AreaExtentExisting;
            }
            set
            {
                // Same rules as AreaExtentNew: the object must be a UserPointAndRadiusAreaExtent
                // and is kept by reference.
                m_AreaExtentExisting = value;
                m_CenterLocationExisting = ((UserPointAndRadiusAreaExtent)value).PointLocation;
                m_AreaRadiusExisting = ((UserPointAndRadiusAreaExtent)value).Radius;
            }
        }

        [System.ComponentModel.Browsable(false)]
            [System.ComponentModel.Category("2. Existing")]
            [System.ComponentModel.DisplayName("4. Mobile TX")]
            [System.ComponentModel.Description("Mobile TX Data")]
            public MobileTX MobileTxExisting
        {
            get { return m_MobileTxExisting; }
            set { m_MobileTxExisting = value; }
        }

        [System.ComponentModel.Browsable(false)]
            [System.ComponentModel.Category("2. Existing")]
            [System.ComponentModel.DisplayName("5. Mobile RX")]
            [System.ComponentModel.Description("Mobile RX Data")]
            public MobileRX MobileRxExisting
        {
            get { return m_MobileRxExisting; }
            set { m_MobileRxExisting = value; }
        }
        #endregion

        #region Tx Existing Data

        /// <summary>
        /// These five properties write through to the held existing MobileTX, in the same way as
        /// the new transmitter's properties.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
            [System.ComponentModel.Category("4. Existing Mobile TX")]
            [System.ComponentModel.DisplayName("1. Band")]
            [System.ComponentModel.Description("")]
            [System.ComponentModel.TypeConverter(typeof(BandUIList))]
            public Band Band_ExistingTX
        {
            get { return m_MobileTxExisting.Band; }
            set { m_MobileTxExisting.Band = value; }
        }


        [System.ComponentModel.Browsable(true)]
            [System.ComponentModel.Category("4. Existing Mobile TX")]
            [System.ComponentModel.DisplayName("2. Frequency")]
            [System.ComponentModel.Description("")]
            public Megahertz Frequency_ExistingTX
        {
            get { return m_MobileTxExisting.Frequency; }
            set { m_MobileTxExisting.Frequency = value; }
        }

        [System.ComponentModel.Browsable(true)]
            [System.ComponentModel.Category("4. Existing Mobile TX")]
            [System.ComponentModel.DisplayName("3. ERP")]
            [System.ComponentModel.Description("")]
            public Watt ERP_ExistingTX
        {
            get { return m_MobileTxExisting.ERP; }
            set { m_MobileTxExisting.ERP = value; }
        }

        [System.ComponentModel.Browsable(true)]
            [System.ComponentModel.Category("4. Existing Mobile TX")]
            [System.ComponentModel.DisplayName("4. Modulation")]
            [System.ComponentModel.Description("")]
            [System.ComponentModel.Editor(typeof(UIModalEditor), typeof(UITypeEditor))]
            [LibCore.UIEditor("LibRadioControls.ModulationEditor", "Modulation Editor", true)]
            public string Modulation_ExistingTX
        {
            get { return m_MobileTxExisting.Modulation; }
            set { m_MobileTxExisting.Modulation = value; }
        }

        [System.ComponentModel.Browsable(true)]
            [System.ComponentModel.Category("4. Existing Mobile TX")]
            [System.ComponentModel.DisplayName("5. Mobile Antenna AGL")]
            [System.ComponentModel.Description("")]
            public Meter AntennaHeightAGL_ExistingTX
        {
            get { return m_MobileTxExisting.AntennaHeightAGL; }
            set { m_MobileTxExisting.AntennaHeightAGL = value; }
        }

#endregion Tx Existing Data

        #region Rx Existing Data

        /// <summary>
        /// This row reads and writes AntennaHeight on the existing MobileRX object, even though its
        /// grid category is the base receiver.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
            [System.ComponentModel.Category("5. Base Rx")]
            [System.ComponentModel.DisplayName("1. Rx Antenna Height AGL")]
            [System.ComponentModel.Description("")]
            public Meter AntennaHeight_BaseRx
        {
            get { return m_MobileRxExisting.AntennaHeight; }
            set { m_MobileRxExisting.AntennaHeight = value; }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Creates all four radio objects so the flat properties never dereference null, and starts
        /// both centers at LatLon.Empty.
        /// </summary>
        public MobileIxTxRxSet()
        {
            m_CenterLocationNew = LatLon.Empty;
            // The extents start as null and are created on the first read of AreaExtentNew or
            // AreaExtentExisting.
            m_AreaExtentNew = null;
            m_MobileTxNew = new MobileTX();
            m_MobileRxNew = new MobileRX();

            m_CenterLocationExisting = LatLon.Empty;
            m_AreaExtentExisting = null;
            m_MobileTxExisting = new MobileTX();
            m_MobileRxExisting = new MobileRX();   
        }

        /// <summary>
        /// Builds the radio objects from the given values; the centers and extents are not assigned
        /// here and keep their field defaults instead of LatLon.Empty.
        /// </summary>
        public MobileIxTxRxSet(
            Band a_TxBand_New, Megahertz a_TxFrequency_New, Watt a_TxPower_New, Meter a_TxAntennaHeight_New, Meter a_RxAntennaHeight_New,
            Band a_TxBand_Existing, Megahertz a_TxFrequency_Existing, Watt a_TxPower_Existing, Meter a_TxAntennaHeight_Existing, Meter a_RxAntennaHeight_Existing)
        {
            // Band, frequency, ERP and antenna height go to the transmitter; each receiver takes
            // only its antenna height.
            m_MobileTxNew = new MobileTX(a_TxBand_New, a_TxFrequency_New, a_TxPower_New, a_TxAntennaHeight_New);
            m_MobileRxNew = new MobileRX(a_RxAntennaHeight_New);

            m_MobileTxExisting = new MobileTX(a_TxBand_Existing, a_TxFrequency_Existing, a_TxPower_Existing, a_TxAntennaHeight_Existing);
            m_MobileRxExisting = new MobileRX(a_RxAntennaHeight_Existing);
        }

        #endregion Constructor
        #region Private methods

        /// <summary>
        /// Creates the extent on first use and then copies the center and radius into it on every
        /// call, overwriting whatever the object held before.
        /// </summary>
        public void SetupAreaExtentNew()
        {
            if (m_AreaExtentNew == null)
            {
                m_AreaExtentNew = new UserPointAndRadiusAreaExtent();
            }
            ((UserPointAndRadiusAreaExtent)m_AreaExtentNew).PointLocation = m_CenterLocationNew;
            ((UserPointAndRadiusAreaExtent)m_AreaExtentNew).Radius = m_AreaRadiusNew;
        }

        /// <summary>
        /// Same steps as SetupAreaExtentNew, applied to the existing area.
        /// </summary>
        public void SetupAreaExtentExisting()
        {
            if (m_AreaExtentExisting == null)
            {
                m_AreaExtentExisting = new UserPointAndRadiusAreaExtent();
            }
            ((UserPointAndRadiusAreaExtent)m_AreaExtentExisting).PointLocation = m_CenterLocationExisting;
            ((UserPointAndRadiusAreaExtent)m_AreaExtentExisting).Radius = m_AreaRadiusExisting;
        }
        #endregion Private methods
    }
}
