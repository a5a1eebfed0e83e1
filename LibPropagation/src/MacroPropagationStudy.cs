/*
 * Holds one propagation study as the root of an object graph. The graph is its defaults, contour
 * settings, the analyzed radios' propagation study, a mobile interference study and a path profile
 * study, and BinaryFormatter writes it whole to a file or the clipboard. The public constructors
 * build every child with a back-reference to this object; after loading, OnDeserialized restores
 * those references and recreates any child that came back null. Interference work runs in order:
 * AnalyzeInterferingRadiosAndRankThem fills a fresh InterferingStudy and ranks the analyzed radio,
 * then PrepareForInterferenceCalculations builds the matrices, running that analysis first when it
 * is missing. The last opened and saved paths live in static caches shared by every instance and
 * mirrored in user app settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using LibCore;
using LibCore.Data;
using LibCore.Helpers;
using LibPointCollections.CoordinateSystems;
using LibRadioEngineering.Interfaces;
using LibPropagation.Helpers;

namespace LibPropagation
{
    /// <summary>
    /// The whole study a user works on: its defaults, the analyzed radios' propagations, the
    /// mobile interference and path profile parts. Saved as an .rcstudy file or to the clipboard;
    /// the children's back-pointers to this study are not serialized and are set again on load.
    /// </summary>
    [Serializable]
    public class MacroPropagationStudy : ISerializable
    {
        /// <summary>
        /// Keys under which the last opened and last saved paths are kept in the user app settings;
        /// the two static properties below read and write them.
        /// </summary>
        public const string c_LastOpenedFullFileName = "MacroPropagationStudy.LastOpenedFullFileName";
        public const string c_LastSavedFullFileName = "MacroPropagationStudy.LastSavedFullFileName";
        /// <summary>
        /// Stored without a dot; every use adds it, so "*." plus this value gives the pattern
        /// "*.rcstudy" used for defaults and the dialog filter.
        /// </summary>
        public const string c_StudyFileExtension = "rcstudy";
        /// <summary>
        /// SaveToClipboard writes and LoadFromClipboard reads the serialized bytes under this one
        /// format, so both always agree on it.
        /// </summary>
        public static readonly string c_ClipboardFormat = DataFormats.Serializable;

        /// <summary>
        /// Written into every saved study under the key "c_ClassVersion"; the deserialization
        /// constructor reads it back but does not branch on it.
        /// </summary>
        public const int c_ClassVersion = 1;

        /// <summary>
        /// Static, so they belong to the process rather than to any study and are never written by
        /// GetObjectData; the properties below fill them lazily.
        /// </summary>
        [NonSerialized] static string m_LastOpenedStudyFullFileName;
        [NonSerialized] static string m_LastSavedStudyFullFileName;

        /// <summary>
        /// The file this study was loaded from or last saved to; Save writes there.
        /// </summary>
        [NonSerialized] string m_StudyFullFileName;

        /// <summary>
        /// Every field from here down is written by GetObjectData and read back by the
        /// deserialization constructor under its own name, so a new field needs both places
        /// changed.
        /// </summary>
        private PropagationStudyTypeEnum m_PropagationStudyType = PropagationStudyTypeEnum.None;
        private string m_Country;
        private Band m_Band;
        private PropagationStudyDefaults m_PropagationStudyDefaults;
        private ContourStudySettings m_ContourStudySettings;
        private PropagationStudy m_PropagationStudy_Analyzed;
        private SingleMobileInterferenceStudy m_SingleMobileInterferenceStudy;
        private PathProfileStudy m_PathProfileStudy;
        private LatLonCoordinateSystem m_MapCoordinateSystem;
        private string m_AssociatedUIEditorFullClassName;
        /// <summary>
        /// True for a new study; a loaded study overwrites this initializer with the stored value.
        /// </summary>
        private bool m_IsStudyAdvanced = true;
        private bool m_IsStudyWithContours;
        private bool m_IsStudyWithMatrices;
        private bool m_Is800VacatedSpectrumStudy;
        private bool m_ShowVacatedRadios;

        #region Constructors

        /// <summary>
        /// Chains with a null country and Band.DefaultBand, so the defaults and contour settings
        /// are built for those values.
        /// </summary>
        public MacroPropagationStudy(PropagationStudyTypeEnum a_PropagationStudyType)
            : this(a_PropagationStudyType, null, Band.DefaultBand)
        {
        }

        public MacroPropagationStudy(PropagationStudyTypeEnum a_PropagationStudyType, string a_Country, Band a_Band)
        {
            m_PropagationStudyType = a_PropagationStudyType;
            m_Country = a_Country;
            m_Band = a_Band;

            // a_Band is dereferenced here, so a null band throws; the defaults receive only the
            // band's name while the contour settings receive the whole Band.
            m_PropagationStudyDefaults = new PropagationStudyDefaults(a_Country, a_Band.BandName);
            m_ContourStudySettings = new ContourStudySettings(a_Country, a_Band);
            // Each child is given this object as owner at creation; OnDeserialized sets the same
            // back-references again after a load.
            m_PropagationStudy_Analyzed = new PropagationStudy(this);
            m_SingleMobileInterferenceStudy = new SingleMobileInterferenceStudy(this);
            m_PathProfileStudy = new PathProfileStudy(this);

            // Both flags come from app settings and default to true when no setting is stored;
            // they are independent of the study type.
            m_IsStudyWithMatrices = AppSettings.Get("MacroPropagationStudy.IsStudyContainingMatrices", true);
            m_IsStudyWithContours = AppSettings.Get("MacroPropagationStudy.IsStudyContainingContours", true);
        }

        #endregion

        #region Properties

        public PropagationStudyTypeEnum PropagationStudyType
        {
            get { return m_PropagationStudyType; }
        }

        public string Country
        {
            get { return m_Country; }
        }

        public Band Band
        {
            get { return m_Band; }
        }

        public PropagationStudyDefaults PropagationStudyDefaults
        {
            get { return m_PropagationStudyDefaults; }
        }

        public ContourStudySettings ContourStudySettings
        {
            get { return m_ContourStudySettings; }
        }

        public PropagationStudy PropagationStudy_Analyzed
        {
            get { return m_PropagationStudy_Analyzed; }
        }

        public SingleMobileInterferenceStudy SingleMobileInterferenceStudy
        {
            get { return m_SingleMobileInterferenceStudy; }
        }

        public PathProfileStudy PathProfileStudy
        {
            get { return m_PathProfileStudy; }
            // A new path profile study is handed this object as owner; null is stored without
            // further action.
            set
            {
                m_PathProfileStudy = value;
                if (m_PathProfileStudy != null)
                {
                    m_PathProfileStudy.MyMacroPropagationStudy = this;
                }
            }
        }

        /// <summary>
        /// The FS matrix descriptor new radios of this study are calculated with.
        /// </summary>
        public PropagationMatrixDescriptor DefaultPropagationMatrixDescriptor
        {
            // Null when the defaults are missing, which can happen after loading, because
            // OnDeserialized does not recreate the defaults.
            get { return (m_PropagationStudyDefaults != null) ? m_PropagationStudyDefaults.DefaultFSMatrixDescriptor : null; }
        }

        /// <summary>
        /// The map view kept with the study, so it opens where it was left.
        /// </summary>
        public LatLonCoordinateSystem MapCoordinateSystem
        {
            get { return m_MapCoordinateSystem; }
            set { m_MapCoordinateSystem = value; }
        }

        /// <summary>
        /// Kept as a plain string and serialized with the study; nothing in this class reads it.
        /// </summary>
        public string AssociatedUIEditorFullClassName
        {
            get { return m_AssociatedUIEditorFullClassName; }
            set { m_AssociatedUIEditorFullClassName = value; }
        }

        public bool IsStudyAdvanced
        {
            get { return m_IsStudyAdvanced; }
            set { m_IsStudyAdvanced = value; }
        }

        public bool IsStudyWithContours
        {
            get { return m_IsStudyWithContours; }
            set { m_IsStudyWithContours = value; }
        }

        public bool IsStudyWithMatrices
        {
            get { return m_IsStudyWithMatrices; }
            set { m_IsStudyWithMatrices = value; }
        }

        /// <summary>
        /// When true, AnalyzeInterferingRadiosAndRankThem copies it onto the analyzed radio and
        /// runs the vacated spectrum steps.
        /// </summary>
        public bool Is800VacatedSpectrumStudy
        {
            get { return m_Is800VacatedSpectrumStudy; }
            set { m_Is800VacatedSpectrumStudy = value; }
        }

        /// <summary>
        /// Stored and serialized only; nothing in this class reads it.
        /// </summary>
        public bool ShowVacatedRadios
        {
            get { return m_ShowVacatedRadios; }
            set { m_ShowVacatedRadios = value; }
        }

        public static string LastOpenedStudyFullFileName
        {
            get
            {
                // Fallback chain: the cached value, then the user setting, then a "*.rcstudy"
                // pattern in a My Documents subfolder; the fallback pattern is cached but not
                // persisted until the setter runs.
                if (string.IsNullOrEmpty(m_LastOpenedStudyFullFileName))
                {
                    m_LastOpenedStudyFullFileName = AppSettings.Get(c_LastOpenedFullFileName, null);
                    if (string.IsNullOrEmpty(m_LastOpenedStudyFullFileName))
                    {
                        string folder = FileHelper.GetMyDocumentsSubFolder("SolraLia");
                        m_LastOpenedStudyFullFileName = FileHelper.FullFileName(folder, "*." + c_StudyFileExtension);
                    }
                }
                return m_LastOpenedStudyFullFileName;
            }
            set
            {
                // Writes through to the user settings so the path survives a restart; setting null
                // or empty makes the next get run the fallback chain again.
                m_LastOpenedStudyFullFileName = value;
                AppSettings.Set(AppSettingsTypeEnum.User, c_LastOpenedFullFileName, m_LastOpenedStudyFullFileName);
            }
        }

        public static string LastSavedStudyFullFileName
        {
            get
            {
                // Same chain as LastOpenedStudyFullFileName with its own cache and key; SaveStudy
                // reads it for the dialog default and sets it after each successful save.
                if (string.IsNullOrEmpty(m_LastSavedStudyFullFileName))
                {
                    m_LastSavedStudyFullFileName = AppSettings.Get(c_LastSavedFullFileName, null);
                    if (string.IsNullOrEmpty(m_LastSavedStudyFullFileName))
                    {
                        string folder = FileHelper.GetMyDocumentsSubFolder("SolraLia");
                        m_LastSavedStudyFullFileName = FileHelper.FullFileName(folder, "*." + c_StudyFileExtension);
                    }
                }
                return m_LastSavedStudyFullFileName;
            }
            set
            {
                m_LastSavedStudyFullFileName = value;
                AppSettings.Set(AppSettingsTypeEnum.User, c_LastSavedFullFileName, m_LastSavedStudyFullFileName);
            }
        }

        #endregion

        #region Analyzed radios

        public SingleRadioPropagation GetSingleRadioPropagation_Analyzed(IRadio a_Radio)
        {
            // Null when the radio is null or no analyzed study exists; otherwise the lookup is
            // left to PropagationStudy.
            if (m_PropagationStudy_Analyzed == null || a_Radio == null)
            {
                return null;
            }
            return m_PropagationStudy_Analyzed.GetSingleRadioPropagation(a_Radio);
        }

        /// <summary>
        /// Adds the radio to the analyzed study with the default propagation objects of this study.
        /// </summary>
        public SingleRadioPropagation CreateDefaultSingleRadioPropagation_Analyzed(IRadio a_Radio)
        {
            // Same null guard as the getter above; the new propagation comes from
            // IntroduceNewRadio.
            if (m_PropagationStudy_Analyzed == null || a_Radio == null)
            {
                return null;
            }
            return m_PropagationStudy_Analyzed.IntroduceNewRadio(a_Radio);
        }

        public void SyznchronyzeRadioObjects_Analyzed(List<IRadio> a_RadioList)
        {
            // Does nothing when there is no analyzed study; the list is passed unchanged to
            // SynchronizeRadioObjects.
            if (m_PropagationStudy_Analyzed != null)
            {
                m_PropagationStudy_Analyzed.SynchronizeRadioObjects(a_RadioList);
            }
        }

        #endregion

        #region Interference

        /// <summary>
        /// Queries the study's databases for the radios that may interfere with the analyzed one,
        /// introduces them into its interfering study (which ranks each) and ranks the analyzed radio.
        /// </summary>
        public void AnalyzeInterferingRadiosAndRankThem(SingleRadioPropagation a_SingleRadioPropagation_Analyzed)
        {
            // Logs and returns instead of throwing, so the caller cannot tell from the call itself
            // that nothing was ranked.
            if (a_SingleRadioPropagation_Analyzed == null || a_SingleRadioPropagation_Analyzed.Radio == null)
            {
                Log.Error("Cannot analyze interfering radios: missing analyzed radio.");
                return;
            }
            IRadio l_AnalyzedRadio = a_SingleRadioPropagation_Analyzed.Radio;
            // The study-wide vacated spectrum flag is copied onto the radio here, so it reflects
            // the study as it is at the time of this call.
            a_SingleRadioPropagation_Analyzed.Is800VacatedSpectrum = m_Is800VacatedSpectrumStudy;

            // Kept apart from l_Found so that a null result from ExtractInterferors leaves an
            // empty list and the count logged at the end stays valid.
            List<IRadio> l_Interferors = new List<IRadio>();
            List<string> l_Databases = (m_ContourStudySettings != null) ? m_ContourStudySettings.DatabasesToQuery : null;
            // ExtractInterferors picks the Granted and ULS 800 databases itself and only needs a name
            // that is not empty: the first one a contour study selected, else Granted.
            string l_DatabaseName = (l_Databases != null && l_Databases.Count > 0) ? l_Databases[0] : "Granted";
            List<IRadio> l_Found = InterferenceHelper.ExtractInterferors(l_AnalyzedRadio, l_DatabaseName);
            if (l_Found != null)
            {
                l_Interferors.AddRange(l_Found);
            }

            // A new InterferingStudy replaces any earlier one on every call, so repeated calls
            // discard the interferors introduced before instead of adding to them.
            InterferingStudy l_InterferingStudy = new InterferingStudy(a_SingleRadioPropagation_Analyzed);
            // Owner and link are set before the radios are appended, so the interfering study is
            // already attached when AppendRadioList runs.
            l_InterferingStudy.MyMacroPropagationStudy = this;
            a_SingleRadioPropagation_Analyzed.InterferingStudy = l_InterferingStudy;
            l_InterferingStudy.AppendRadioList(l_Interferors);

            // The vacated spectrum steps run after the interferors are appended and before the
            // rank, in the order contour, footprint test, BEA resolution.
            if (m_Is800VacatedSpectrumStudy)
            {
                // FootprintTest compares the vacated stations with the radio's own 22 dBu contour.
                VacatedSpectrum.Set22dBuContour(a_SingleRadioPropagation_Analyzed);
                VacatedSpectrum.FootprintTest(a_SingleRadioPropagation_Analyzed);
                new BEACalculator().Resolve(a_SingleRadioPropagation_Analyzed);
            }

            // Runs last so the rank sees the appended interferors and, for a vacated spectrum
            // study, the footprint and BEA results set above.
            a_SingleRadioPropagation_Analyzed.CalculateReceiveInterferenceRank();
            Log.Info(l_Interferors.Count + " interfering radios ranked for " + l_AnalyzedRadio.Name);
        }

        /// <summary>
        /// Sets up the field strength and interference matrices the interference calculation reads:
        /// the proposed radio's receiving matrix and its FromMany matrix, and on each checked
        /// interfering radio its own receiving matrix, the two causing matrices (interfering over
        /// the proposed radio's area, proposed over the interfering radio's area) and its
        /// FromOne/ToOne matrices. A radio not ranked yet is ranked first.
        /// </summary>
        public bool PrepareForInterferenceCalculations(SingleRadioPropagation a_SingleRadioPropagation)
        {
            // Without defaults there is no matrix descriptor to build with, so preparation fails
            // at once.
            if (a_SingleRadioPropagation == null || m_PropagationStudyDefaults == null)
            {
                return false;
            }
            try
            {
                // A radio never analyzed is analyzed and ranked here; one that already has an
                // interfering study is not queried again.
                if (a_SingleRadioPropagation.InterferingStudy == null)
                {
                    AnalyzeInterferingRadiosAndRankThem(a_SingleRadioPropagation);
                }
                // The proposed radio's receiving matrix must exist before FromMany is set up and
                // before the loop reads back its area extent.
                a_SingleRadioPropagation.CreateFSMatrix_ReceivingIxAtProposed(m_PropagationStudyDefaults.DefaultFSMatrixDescriptor_ReceivingIX);
                if (!a_SingleRadioPropagation.SetupSingleRadioInterferenceMatrix_FromMany(m_PropagationStudyDefaults))
                {
                    return false;
                }
                // Read back because the loop needs its area; when it is null, no
                // interfering-causing matrix is built at the proposed site.
                PropagationMatrix l_ReceivingIxAtProposed = a_SingleRadioPropagation.GetFSMatrix_ReceivingIxAtProposed();
                PropagationMatrixDescriptor l_CauseIxDescriptor = m_PropagationStudyDefaults.DefaultFSMatrixDescriptor_CauseIX;

                // Only the radios returned for true are prepared; any others get no matrices.
                foreach (SingleRadioPropagation l_Interfering in a_SingleRadioPropagation.InterferingStudy.GetSingleRadioPropagationList(true))
                {
                    l_Interfering.CreateFSMatrix_ReceivingIxAtInterfering(m_PropagationStudyDefaults.DefaultFSMatrixDescriptor_ReceivingIX);
                    PropagationMatrix l_ReceivingIxAtInterfering = l_Interfering.GetFSMatrix_ReceivingIxAtInterfering();
                    // Each causing matrix covers the area of the radio it reaches.
                    if (l_ReceivingIxAtProposed != null)
                    {
                        // Example: with proposed radio A and interferor B, B's signal at A is
                        // computed over A's receiving area, and A's signal at B over B's receiving
                        // area; both use the CauseIX descriptor.
                        l_Interfering.CreateFSMatrix_InterferingCausingIxAtProposed(l_CauseIxDescriptor, l_Interfering.Radio, l_ReceivingIxAtProposed.PropagationMatrixDescriptor.AreaExtent);
                    }
                    if (l_ReceivingIxAtInterfering != null)
                    {
                        l_Interfering.CreateFSMatrix_ProposedCausingIxAtInterfering(l_CauseIxDescriptor, a_SingleRadioPropagation.Radio, l_ReceivingIxAtInterfering.PropagationMatrixDescriptor.AreaExtent);
                    }
                    // The || stops early, so ToOne is not set up when FromOne fails; the first
                    // radio that fails ends the method with false and keeps the matrices already
                    // built on earlier radios.
                    if (!l_Interfering.SetupSingleRadioInterferenceMatrix_FromOne(m_PropagationStudyDefaults)
                        || !l_Interfering.SetupSingleRadioInterferenceMatrix_ToOne(m_PropagationStudyDefaults))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from ranking or matrix creation is logged and turned into false,
                // not rethrown.
                Log.Error("Cannot prepare interference calculations", ex);
                return false;
            }
        }

        #endregion

        #region Save / Load

        /// <summary>
        /// Saves to the file the study came from, or asks for one.
        /// </summary>
        public void Save()
        {
            // A study that was never saved or loaded has no file name, so the save dialog is shown
            // instead.
            if (string.IsNullOrEmpty(m_StudyFullFileName))
            {
                SaveStudy(null);
            }
            else
            {
                SaveToFile(m_StudyFullFileName);
            }
        }

        /// <summary>
        /// A full path is written directly; a title is offered as the file name in the save dialog.
        /// </summary>
        public void SaveStudy(string a_StudyTitle)
        {
            string l_FullFileName = a_StudyTitle;
            // Example: "North" is not rooted, so the dialog opens with North.rcstudy in the last
            // saved folder; "C:\Studies\North.rcstudy" is rooted and is written without a dialog.
            if (string.IsNullOrEmpty(l_FullFileName) || !Path.IsPathRooted(l_FullFileName))
            {
                string l_Default = LastSavedStudyFullFileName;
                if (!string.IsNullOrEmpty(a_StudyTitle))
                {
                    // The directory of the last saved path is reused; with the fallback pattern it
                    // is the folder that holds the "*.rcstudy" pattern.
                    l_Default = FileHelper.FullFileName(Path.GetDirectoryName(l_Default), a_StudyTitle + "." + c_StudyFileExtension);
                }
                l_FullFileName = FileHelper.SelectFileName_Save(l_Default, "Save Study ...", c_StudyFileExtension,
                    "(" + c_StudyFileExtension + " Files *." + c_StudyFileExtension + ")|*." + c_StudyFileExtension + "|(All Files *.*)|*.*");
                // An empty name from the dialog ends the save without writing anything.
                if (string.IsNullOrEmpty(l_FullFileName))
                {
                    return;
                }
            }
            if (SaveToFile(l_FullFileName))
            {
                // The remembered path changes only after the write succeeded.
                LastSavedStudyFullFileName = l_FullFileName;
            }
        }

        private bool SaveToFile(string a_FullFileName)
        {
            try
            {
                // FileMode.Create replaces any existing file at that path.
                using (FileStream l_Stream = new FileStream(a_FullFileName, FileMode.Create))
                {
                    new BinaryFormatter().Serialize(l_Stream, this);
                }
                // The name is stored only after serialization finished, so a failed save leaves
                // Save pointing at the previous file.
                m_StudyFullFileName = a_FullFileName;
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("Exception thrown while saving Study " + a_FullFileName, ex);
                return false;
            }
        }

        /// <summary>
        /// Serializes into memory and puts the bytes on the clipboard; passing true to
        /// SetDataObject keeps the data there after the application exits. Failures are only
        /// logged.
        /// </summary>
        public void SaveToClipboard()
        {
            try
            {
                using (MemoryStream l_Stream = new MemoryStream())
                {
                    new BinaryFormatter().Serialize(l_Stream, this);
                    DataObject l_DataObject = new DataObject();
                    l_DataObject.SetData(c_ClipboardFormat, l_Stream.ToArray());
                    Clipboard.SetDataObject(l_DataObject, true);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception thrown while saving Study to the Clipboard", ex);
            }
        }

        /// <summary>
        /// Null when the file is missing or holds no study.
        /// </summary>
        public static MacroPropagationStudy Load(string a_FullFileName)
        {
            // A null, empty or missing path is logged and gives null without opening a stream.
            if (string.IsNullOrEmpty(a_FullFileName) || !FileHelper.IsExisting(a_FullFileName))
            {
                Log.Error("Cannot find Study " + a_FullFileName);
                return null;
            }
            MacroPropagationStudy l_Study = null;
            try
            {
                using (FileStream l_Stream = new FileStream(a_FullFileName, FileMode.Open, FileAccess.Read))
                {
                    // The as cast turns a file that holds some other serialized type into null,
                    // which is handled below.
                    l_Study = new BinaryFormatter().Deserialize(l_Stream) as MacroPropagationStudy;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception thrown while loading Study " + a_FullFileName, ex);
                return null;
            }
            if (l_Study == null)
            {
                Log.Error("The File " + a_FullFileName + " does not have a valid Study");
                return null;
            }
            // Set here because the field is not serialized; a later Save writes back to this same
            // file.
            l_Study.m_StudyFullFileName = a_FullFileName;
            return l_Study;
        }

        /// <summary>
        /// Null when the clipboard holds no byte array in this format or the bytes cannot be read;
        /// unlike Load, the result has no file name, so its first Save shows the dialog.
        /// </summary>
        public static MacroPropagationStudy LoadFromClipboard()
        {
            try
            {
                IDataObject l_DataObject = Clipboard.GetDataObject();
                byte[] l_Buffer = (l_DataObject != null) ? l_DataObject.GetData(c_ClipboardFormat) as byte[] : null;
                if (l_Buffer == null)
                {
                    return null;
                }
                using (MemoryStream l_Stream = new MemoryStream(l_Buffer))
                {
                    return new BinaryFormatter().Deserialize(l_Stream) as MacroPropagationStudy;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception thrown while loading Study from the Clipboard", ex);
                return null;
            }
        }

        #endregion

        public void Destroy()
        {
            // Releases the analyzed and path profile studies; the mobile interference study,
            // defaults and settings are left as they are.
            if (m_PropagationStudy_Analyzed != null)
            {
                m_PropagationStudy_Analyzed.Destroy();
            }
            if (m_PathProfileStudy != null)
            {
                m_PathProfileStudy.Destroy();
            }
        }

        #region ISerializable

        /// <summary>
        /// Reads each field under the name GetObjectData wrote; children arrive without their
        /// owner, which OnDeserialized sets once the whole graph is built.
        /// </summary>
        public MacroPropagationStudy(SerializationInfo info, StreamingContext context)
        {
            SerializationData l_Data = new SerializationData(info);
            int l_ClassVersion = l_Data.GetInt32("c_ClassVersion");
            m_PropagationStudyType = (PropagationStudyTypeEnum)l_Data.GetInt32("m_PropagationStudyType");
            m_Country = l_Data.GetString("m_Country");
            // The band is read straight from info with its type rather than through
            // SerializationData.
            m_Band = (Band)info.GetValue("m_Band", typeof(Band));
            m_PropagationStudyDefaults = l_Data.Get("m_PropagationStudyDefaults") as PropagationStudyDefaults;
            m_ContourStudySettings = l_Data.Get("m_ContourStudySettings") as ContourStudySettings;
            m_PropagationStudy_Analyzed = l_Data.Get("m_PropagationStudy_Analyzed") as PropagationStudy;
            m_SingleMobileInterferenceStudy = l_Data.Get("m_SingleMobileInterferenceStudy") as SingleMobileInterferenceStudy;
            m_PathProfileStudy = l_Data.Get("m_PathProfileStudy") as PathProfileStudy;
            m_MapCoordinateSystem = l_Data.Get("m_MapCoordinateSystem") as LatLonCoordinateSystem;
            m_AssociatedUIEditorFullClassName = l_Data.GetString("m_AssociatedUIEditorFullClassName");
            m_IsStudyAdvanced = l_Data.GetBool("m_IsStudyAdvanced");
            m_IsStudyWithContours = l_Data.GetBool("m_IsStudyWithContours");
            m_IsStudyWithMatrices = l_Data.GetBool("m_IsStudyWithMatrices");
            m_Is800VacatedSpectrumStudy = l_Data.GetBool("m_Is800VacatedSpectrumStudy");
            m_ShowVacatedRadios = l_Data.GetBool("m_ShowVacatedRadios");
        }

        /// <summary>
        /// The children keep no serialized pointer to this study; it is given back to them here.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // A child stored as null, or one that failed the as cast in the constructor, is
            // replaced by a new empty one, so all three child studies are set right after loading.
            if (m_PropagationStudy_Analyzed == null)
            {
                m_PropagationStudy_Analyzed = new PropagationStudy(this);
            }
            m_PropagationStudy_Analyzed.MyMacroPropagationStudy = this;
            if (m_SingleMobileInterferenceStudy == null)
            {
                m_SingleMobileInterferenceStudy = new SingleMobileInterferenceStudy(this);
            }
            m_SingleMobileInterferenceStudy.MacroPropagationStudy = this;
            if (m_PathProfileStudy == null)
            {
                m_PathProfileStudy = new PathProfileStudy(this);
            }
            m_PathProfileStudy.MyMacroPropagationStudy = this;
        }

        /// <summary>
        /// Must stay in step with the deserialization constructor: every key written here is read
        /// there, and the study type enum is stored as its int value.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("c_ClassVersion", c_ClassVersion);
            info.AddValue("m_PropagationStudyType", (int)m_PropagationStudyType);
            info.AddValue("m_Country", m_Country);
            info.AddValue("m_Band", m_Band);
            info.AddValue("m_PropagationStudyDefaults", m_PropagationStudyDefaults);
            info.AddValue("m_ContourStudySettings", m_ContourStudySettings);
            info.AddValue("m_PropagationStudy_Analyzed", m_PropagationStudy_Analyzed);
            info.AddValue("m_SingleMobileInterferenceStudy", m_SingleMobileInterferenceStudy);
            info.AddValue("m_PathProfileStudy", m_PathProfileStudy);
            info.AddValue("m_MapCoordinateSystem", m_MapCoordinateSystem);
            info.AddValue("m_AssociatedUIEditorFullClassName", m_AssociatedUIEditorFullClassName);
            info.AddValue("m_IsStudyAdvanced", m_IsStudyAdvanced);
            info.AddValue("m_IsStudyWithContours", m_IsStudyWithContours);
            info.AddValue("m_IsStudyWithMatrices", m_IsStudyWithMatrices);
            info.AddValue("m_Is800VacatedSpectrumStudy", m_Is800VacatedSpectrumStudy);
            info.AddValue("m_ShowVacatedRadios", m_ShowVacatedRadios);
        }

        #endregion
    }
}
