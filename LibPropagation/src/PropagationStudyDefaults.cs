using System;
using System.Text;
using System.ComponentModel;
using System.Runtime.Serialization;

using LibCore;
using LibCore.Units;
using LibCore.Helpers;
using LibCore.Data;

using LibPointCollections;
using LibPointCollections.Geo;

using LibRasterEngine;


using LibRadioDatabases;

using LibRadioEngineering;
using LibRadioEngineering.Antenna;

using LibRadioEngineering;
using LibRadioEngineering.Interfaces;
using LibRadioEngineering.Helpers;

namespace LibPropagation {

    /// <summary>
    /// Provides a set of defaults to use for propagation
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertyGridSorter))]
    public class PropagationStudyDefaults : ISerializable {
        /// <summary>
        /// Class version for serialization identification.
        /// </summary>
        public const int c_ClassVersion = 2;

        /// <summary>
        /// Field that indicates the name of the Settings file
        /// </summary>
        string m_Name = "Propagation Study Defaults";

        /// <summary>
        /// Band for these settings
        /// </summary>
        Band m_Band = (Band)(string)null;
        [Description("Default Band for the Propagation Study")]
        [Browsable(true)]
        [TypeConverter(typeof(BandUIList))]
        [DisplayName("Band")]
        [Category("1. Information")]
        public Band Band {
            get {
                return m_Band;
            }
            set {
                // The band setter also replaces the default radio, but only when the band actually
                // changes.
                SetBandAndCreateDefaultRadioForBand(value);
            }
        }

        /// <summary>
        /// Gets the name
        /// </summary>
        [Browsable(false)]
        public string Name {
            get {
                return m_Name;
            }
        }

        /// <summary>
        /// The default model for contour estimation
        /// </summary>
        string m_DefaultModelString = "FCC";

        /// <summary>
        /// The country for which the settings are
        /// </summary>
        string m_Country;

        /// <summary>
        /// Default radio, also set in the Propagation Study Settings Editor for default values
        /// </summary>
        IRadio m_NewRadio;

        /// <summary>
        /// Default radio, also set in the Propagation Study Settings Editor for default values
        /// </summary>
        [Browsable(false)]
        public IRadio NewRadio {
            get {
                return m_NewRadio;
            }
            set {
                m_NewRadio = value;
            }
        }

        /// <summary>
        /// Default Matrix Descriptions, also set in the Propagation Study Settings Editor for default values
        /// </summary>
        PropagationMatrixDescriptionCollection m_DefaultMatrixDescriptions;

        /// <summary>
        /// Default Matrix Descriptions, also set in the Propagation Study Settings Editor for default values
        /// </summary>
        [Browsable(false)]
        public PropagationMatrixDescriptionCollection DefaultMatrixDescriptions {
            get {
                return m_DefaultMatrixDescriptions;
            }
            set {
                m_DefaultMatrixDescriptions = value;
            }
        }

        /// <summary>
        /// Default Field Strength Matrix Descriptor with initial values and model. This is also the default matrix
        /// whenever a new matrix is to be calculated. The descriptor is also used in the Propagation Study Settings Editor
        /// to set only the defaults settings.
        /// </summary>
        [Browsable(false)]
        public PropagationMatrixDescriptor DefaultFSMatrixDescriptor {
            get {
                // The getter and setter rely on SetupDefaults producing exactly this name, because
                // the descriptors are stored under their Name.
                return m_DefaultMatrixDescriptions.Get("Field Strength") as PropagationMatrixDescriptor;
            }
            set {
                // The name is reset from the descriptor type before storing, so the descriptor
                // lands under the key the getter reads.
                value.SetNameBasedOnPropagationDescriptorType(PropagationDescriptorTypeEnum.FS);
                m_DefaultMatrixDescriptions.Set("Field Strength", value);
            }
        }

        /// <summary>
        /// Default Field Strength Matrix Descriptor with initial values and model for Receiving IX. This is also the default matrix
        /// whenever a new matrix is to be calculated. The descriptor is also used in the Propagation Study Settings Editor
        /// to set only the defaults settings.
        /// </summary>
        [Browsable(false)]
        public PropagationMatrixDescriptor DefaultFSMatrixDescriptor_ReceivingIX {
            get {
                return m_DefaultMatrixDescriptions.Get("Field Strength (Receiving Ix)") as PropagationMatrixDescriptor;
            }
            set {
                value.SetNameBasedOnPropagationDescriptorType(PropagationDescriptorTypeEnum.FS_IxReceived);
                m_DefaultMatrixDescriptions.Set("Field Strength (Receiving Ix)", value);
            }
        }

        /// <summary>
        /// Default Field Strength Matrix Descriptor with initial values and model for Causing IX. This is also the default matrix
        /// whenever a new matrix is to be calculated. The descriptor is also used in the Propagation Study Settings Editor
        /// to set only the defaults settings.
        /// </summary>
        [Browsable(false)]
        public PropagationMatrixDescriptor DefaultFSMatrixDescriptor_CauseIX {
            get {
                return m_DefaultMatrixDescriptions.Get("Field Strength (Causing Ix)") as PropagationMatrixDescriptor;
            }
            set {
                value.SetNameBasedOnPropagationDescriptorType(PropagationDescriptorTypeEnum.FS_IxCaused);
                m_DefaultMatrixDescriptions.Set("Field Strength (Causing Ix)", value);
            }
        }

        /// <summary>
        /// Contour Descriptor that is set based on the country and radio product class
        /// </summary>
        PropagationContourDescriptionCollection m_DefaultContourDescriptions;

        /// <summary>
        /// Contour Descriptor that is set based on the country and radio product class
        /// </summary>
        [Browsable(false)]
        public PropagationContourDescriptionCollection DefaultContourDescriptions {
            get {
                return m_DefaultContourDescriptions;
            }
            set {
                m_DefaultContourDescriptions = value;
            }
        }

        /// <summary>
        /// Default Interference Settings used by default when an interference study is to be run
        /// </summary>
        IInterferenceSettings m_DefaultInterferenceSettings;

        /// <summary>
        /// Default Interference Settings used by default when an interference study is to be run
        /// </summary>
        [Browsable(false)]
        public IInterferenceSettings DefaultInterferenceSettings {
            get {
                return m_DefaultInterferenceSettings;
            }
            set {
                m_DefaultInterferenceSettings = value;
            }
        }

        /// <summary>
        /// PropagationGeneralSettings used by default when a propagation study is to be run
        /// </summary>
        IPropagationGeneralSettings m_PropagationGeneralSettings;

        /// <summary>
        /// Default PropagationGeneralSettings used by default when an propagation study is to be run
        /// </summary>
        [Browsable(false)]
        public IPropagationGeneralSettings PropagationGeneralSettings {
            get {
                return m_PropagationGeneralSettings;
            }
            set {
                m_PropagationGeneralSettings = value;
            }
        }

        #region Constructor / Serialization

        /// <summary>
        /// Constructor
        /// </summary>
        public PropagationStudyDefaults(
            string a_Country,
            string a_BandName) {

            m_Country = a_Country;
            m_Band = (Band)(string)a_BandName;

            // The shared manager takes the band first, before the radio, descriptors and settings
            // below are created from it.
            DefaultPropagationObjectsManager.Instance.m_Band = m_Band;

            m_NewRadio = LibRadioEngineering.Helpers.RadioHelper.CreateDefaultRadioForBand(m_Band);

            //Matrix Descriptions
            m_DefaultMatrixDescriptions = new PropagationMatrixDescriptionCollection();
            // The collections are created just before they are filled. The getters above assume
            // they are not null.
            SetupDefaultMatrixDescriptors();

            //Default Contour Descriptions
            m_DefaultContourDescriptions = new PropagationContourDescriptionCollection();
            SetupDefaultContourDescriptors();

            //Interference Settings
            SetupDefaultInterferenceSettings();

            //PropagationGeneralSettings
            SetupPropagationGeneralSettings();
        }

        /// <summary>
        /// Only the Constructor is well defined at this point.
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        public PropagationStudyDefaults(SerializationInfo info, StreamingContext context) {

            int l_classVersionOfDataInSerializationStream = info.GetInt32("c_ClassVersion");

            // Country, default model string and general settings are not in the stream. After
            // deserialization the country and general settings are null and the model string is
            // "FCC".
            m_Name = info.GetString("m_Name");
            m_Band = (Band)info.GetValue("m_Band", typeof(Band));
            m_NewRadio = info.GetValue("m_NewRadio", typeof(IRadio)) as IRadio;
            m_DefaultMatrixDescriptions = info.GetValue("m_DefaultMatrixDescriptions", typeof(PropagationMatrixDescriptionCollection)) as PropagationMatrixDescriptionCollection;
            m_DefaultContourDescriptions = info.GetValue("m_DefaultContourDescriptions", typeof(PropagationContourDescriptionCollection)) as PropagationContourDescriptionCollection;
            m_DefaultInterferenceSettings = info.GetValue("m_DefaultInterferenceSettings", typeof(IInterferenceSettings)) as IInterferenceSettings;
        }

        /// <summary>
        /// This function is called during serialization.
        /// </summary>
        /// <remarks><p>When the object is deserialized, the serialization constructor is called.</p></remarks>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            // The key names must match those read by the serialization constructor.
            info.AddValue("c_ClassVersion", c_ClassVersion);

            info.AddValue("m_Name", m_Name);
            info.AddValue("m_Band", m_Band);
            info.AddValue("m_NewRadio", m_NewRadio);
            info.AddValue("m_DefaultMatrixDescriptions", m_DefaultMatrixDescriptions);
            info.AddValue("m_DefaultContourDescriptions", m_DefaultContourDescriptions);
            info.AddValue("m_DefaultInterferenceSettings", m_DefaultInterferenceSettings);
        }

        /// <summary>
        /// Sets up the default matrix descriptors
        /// </summary>
        void SetupDefaultMatrixDescriptors() {
            PropagationMatrixDescriptor l_PropagationMatrixDescriptor;

            //Field strength
            l_PropagationMatrixDescriptor = new PropagationMatrixDescriptor();
            l_PropagationMatrixDescriptor.SetupDefaults(PropagationDescriptorTypeEnum.FS, m_Country, m_Band);
            // Each descriptor is stored under its own Name, so the three types need distinct names
            // or later ones overwrite earlier ones.
            m_DefaultMatrixDescriptions.Set(l_PropagationMatrixDescriptor.Name, l_PropagationMatrixDescriptor);

            //Field Strength Receiving Ix
            l_PropagationMatrixDescriptor = new PropagationMatrixDescriptor();
            l_PropagationMatrixDescriptor.SetupDefaults(PropagationDescriptorTypeEnum.FS_IxReceived, m_Country, m_Band);
            m_DefaultMatrixDescriptions.Set(l_PropagationMatrixDescriptor.Name, l_PropagationMatrixDescriptor);

            //Field strength Cause Ix
            l_PropagationMatrixDescriptor = new PropagationMatrixDescriptor();
            l_PropagationMatrixDescriptor.SetupDefaults(PropagationDescriptorTypeEnum.FS_IxCaused, m_Country, m_Band);
            m_DefaultMatrixDescriptions.Set(l_PropagationMatrixDescriptor.Name, l_PropagationMatrixDescriptor);
        }

        /// <summary>
        /// Sets up the default contour descriptors
        /// </summary>
        void SetupDefaultContourDescriptors() {
              PropagationContourDescriptor l_PropagationContourDescriptor = new PropagationContourDescriptor(m_Country, m_Band);
            // If the country and band give no named descriptor, one is built from the band's
            // default dB level and the default model.
            if (l_PropagationContourDescriptor == null || l_PropagationContourDescriptor.Name == null) {
                l_PropagationContourDescriptor = new PropagationContourDescriptor((dBµ)m_Band.DefDB, m_DefaultModelString);
            }
            m_DefaultContourDescriptions.Set(l_PropagationContourDescriptor.Name, l_PropagationContourDescriptor);
        }

        /// <summary>
        /// Sets up the default interference settings
        /// </summary>
        void SetupDefaultInterferenceSettings() {
            m_DefaultInterferenceSettings = DefaultPropagationObjectsManager.Instance.GetDefaultInterferenceSettings(true);
        }

        /// <summary>
        /// Sets up the default propagation general settings
        /// </summary>
        void SetupPropagationGeneralSettings() {
            m_PropagationGeneralSettings = DefaultPropagationObjectsManager.Instance.GetPropagationGeneralSettings(true);
        }

        #endregion

        #region Methods

        public IRadio CreateNewDefaultRadio() {
            // A deep copy is returned, so new radios never share state with the template or with
            // each other.
            return LibCore.Helpers.ObjectHelper.DeepCopyClone(m_NewRadio) as IRadio;
        }

        public void SetBandAndCreateDefaultRadioForBand(Band a_NewBand) {
            // Bands are compared by their string form, and an unchanged band keeps the existing
            // radio.
            if ((string)a_NewBand == (string)m_Band)
                return;

            m_Band = a_NewBand;

            m_NewRadio = LibRadioEngineering.Helpers.RadioHelper.CreateDefaultRadioForBand(m_Band);
        }

        /// <summary>
        /// Creates a new Default Contour Descriptor which is using the same estimation model as the default models
        /// </summary>
        /// <param name="a_DefaultModelString">The default model to be used for the new contour descriptor</param>
        public void CreateNewDefaultContourDescriptor(string a_DefaultModelString) {
            // The model string is stored, so later default descriptors reuse it as well.
            m_DefaultModelString = a_DefaultModelString;
            CreateNewDefaultContourDescriptor();
        }

        public void CreateNewDefaultContourDescriptor() {
            PropagationContourDescriptor l_PropagationContourDescriptor = new PropagationContourDescriptor(m_Country, m_Band);
            if (l_PropagationContourDescriptor == null || l_PropagationContourDescriptor.Name == null) {
                if (l_PropagationContourDescriptor.Name == null) {
                    l_PropagationContourDescriptor = new PropagationContourDescriptor(l_PropagationContourDescriptor.CountourLevel, m_DefaultModelString);
                }
                Log.Error("PropagationContourDescriptor == Default");
            }

            // Set the model AND the dbU based on the band
            l_PropagationContourDescriptor.SetupDefaults(m_Band);
            // Automatic level is turned off so the level adjustments below stay in effect.
            l_PropagationContourDescriptor.AutoContourLevel = false;

            int l_PropagationContourDescriptorCnt = 1;
            int l_NewPropagationContourLevelIncrementerDb = 5;
            string l_OriginalPropagationContourName = l_PropagationContourDescriptor.Name;
            // Until the name is unique, a number is appended and the level drops by the step.
            // Example: "X" at 40 dBµ becomes "X #2" at 35 dBµ. At 5 dBµ or lower the level
            // restarts at 100 and the step grows by 2.
            while (m_DefaultContourDescriptions.ContainsKey(l_PropagationContourDescriptor.Name)) {
                l_PropagationContourDescriptorCnt++;
                l_PropagationContourDescriptor.Name =
                    l_OriginalPropagationContourName + " #" + l_PropagationContourDescriptorCnt.ToString();
                l_PropagationContourDescriptor.CountourLevel -= (dBµ)l_NewPropagationContourLevelIncrementerDb;

                if (l_PropagationContourDescriptor.CountourLevel <= (dBµ)5.0) {
                    l_PropagationContourDescriptor.CountourLevel = (dBµ)100.0;
                    l_NewPropagationContourLevelIncrementerDb += 2;
                }
            }

            m_DefaultContourDescriptions.Set(l_PropagationContourDescriptor.Name, l_PropagationContourDescriptor);
        }

        #endregion
    }
}
