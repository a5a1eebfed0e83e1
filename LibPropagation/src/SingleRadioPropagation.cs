/*
 * Holds everything one radio needs for a propagation study: named propagation matrices, contours
 * and interference matrices kept in keyed collections, an interfering-radio study, and a set of
 * per-radio height, distance and rank values that start as NaN until something assigns them. The
 * usual path is CreateDefault, which builds talk-out and talk-back matrices from study-default
 * descriptors of the requested type and contours from every enabled default contour descriptor;
 * CalculateMatrices and CalculateContours then run them. CalculateReceiveInterferenceRank derives
 * IxRank from the ranks already held by the interfering radios' own SingleRadioPropagation
 * objects. Every collection is keyed by each object's Name, and the getters look entries up by the
 * fixed name constants. Clones get their own copies of the three collections but share the radio,
 * vacated-radio list and parent reference, and serialization writes and reads the fields under
 * fixed string keys that must match on both sides.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Forms;

using LibCore;
using LibCore.Helpers;
using LibCore.Units;


using LibPointCollections.CoordinateSystems;

using LibRadioEngineering.Interfaces;

namespace LibPropagation
{
    /// <summary>
    /// The TypeConverter attribute routes designer and property-grid conversion of this type
    /// through PropertyGridSorter; the Serializable attribute lets the runtime serializer handle
    /// it, with m_TaskItem_ExtarctingInterferingRadios excluded by its NonSerialized attribute.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertyGridSorter))]
    public class SingleRadioPropagation : ICloneable
    {

        #region enums

        #endregion

        #region local matrix type names

        /// <summary>
        /// Names used as keys in m_Matrices: each CreateFSMatrix_... method stores its matrix under
        /// one of these, and the matching GetFSMatrix_... method looks it up by the same string, so
        /// editing a value makes matrices already stored under the old text unreachable through
        /// those getters.
        /// </summary>
        public const string c_FSMatrix_ReceivingIxAtProposed = "FS Matrix RecIx@P (Receiving Ix @ Proposed)";
        public const string c_FSMatrix_ReceivingIxAtInterfering = "FS Matrix RecIx@I (Receiving Ix @ Interfering)";
        public const string c_FSMatrix_InterferingCausingIxAtProp = "FS Matrix ICsIx@P (Interfering Causing Ix @ Proposed)";
        public const string c_FSMatrix_ProposedCausingIxAtIntefering = "FS Matrix PCsIx@I (Proposed Causing Ix @ Interfering)";
        public const string c_FSMatrix_MobileOfPorosedCausingIxAtIntefering = "FS Matrix MPCsIx@I (Mobiles Of Proposed Causing Ix @ Interfering)";
        /// <summary>
        /// Key read by GetFSMatrix_MobileToBaseInterferingCausingIxAtProposed.
        /// </summary>
        public const string c_FSMatrix_MobileOfInterferingCausingIxAtProposed = "FS Matrix MIxCsIx@P (Mobiles Of Interfering Causing Ix @ Proposed)";
        /// <summary>
        /// Key written by CreateFSMatrix_InterferenceFree and read by GetFSMatrix_InterferenceFree.
        /// </summary>
        public const string c_FSMatrix_InterferenceFree = "FS Matrix (Interference Free)";

        /// <summary>
        /// Keys in m_IxMatrices; the SetInterferenceMatrix_FromMany, _FromOne and _ToOne methods
        /// overwrite the incoming matrix's Name with one of these before storing it, and the
        /// matching getters read it back by the same key.
        /// </summary>
        public const string c_InterferenceMatixFromMany = "Ix Matix (Proposed Receiving Ix from Many Interfering)"; 
        public const string c_InterferenceMatixFromOne = "Ix Matix (Proposed Receiving Ix from Current)"; 
        public const string c_InterferenceMatixToOne = "Ix Matix (Proposed Causing Ix @ Current)";
        #endregion

        #region Class const
        /// <summary>
        /// Written under the key "c_ClassVersion" by GetObjectData; the deserializing constructor
        /// reads it back but does not branch on it, so every version is currently read with the
        /// same key set.
        /// </summary>
        public const int c_ClassVersion = 1;
        #endregion

        #region Class members

        #region Private Class Members

        //Class definition
        private LibRadioEngineering.Interfaces.IRadio m_Radio;      //A pointer to the Radio.
        /// <summary>
        /// Only stored, copied and serialized here; none of the calculation methods in this class
        /// read it.
        /// </summary>
        private bool m_Enabled = true;                              //OnOff flag for the object

        /// <summary>
        /// Created lazily, with this object as its owner, by the InterferingRadioList setter and
        /// SetInterferingRadios; the copy constructor does not copy it, so a clone starts with no
        /// interfering study.
        /// </summary>
        private InterferingStudy m_InterferingStudy;                //Everything necessary for determining Interference between one radio and the rest

        //Data Definition : Objects required by a specific radio
        private PropagationMatrixCollection m_Matrices = new PropagationMatrixCollection();         //Propagation matrices needed by this radio
        /// <summary>
        /// This and m_Matrices start as empty collections, but the property setters and the
        /// deserializing constructor can leave them null, which is why SetMatrix, SetContour and
        /// SetInterferenceMatrix recreate them on demand.
        /// </summary>
        private PropagationContourCollection m_Contours = new PropagationContourCollection();       //Propagation countours needed by this radio
        private InterferenceMatrixCollection m_IxMatrices = new InterferenceMatrixCollection();     //Interference Matrices

        /// <summary>
        /// NaN marks a radio not yet ranked; CalculateReceiveInterferenceRank overwrites it, and
        /// other SingleRadioPropagation objects read it through IxRank when ranking their own
        /// radio.
        /// </summary>
        private Percent m_IxRank = double.NaN; //Ix Rank of this StudyRadio

        private bool m_Is800VacatedSpectrum = false;
        /// <summary>
        /// These height and distance values all start as NaN and are only stored, copied and
        /// serialized in this class, so a NaN means nothing has assigned the value yet.
        /// </summary>
        private Meter m_DHAATProposedToExisting = double.NaN;
        private Meter m_DHAATExistingToProposed = double.NaN;
        private Kilometer m_DHAATClearance = double.NaN;
        private Kilometer m_DHAATSeparation = double.NaN;

        /// <summary>
        /// Like the DHAAT values, these distances are filled in from outside through their
        /// properties; DistanceSmallestProposedAndCausing is not derived from the other two
        /// anywhere in this class.
        /// </summary>
        private Kilometer m_DistanceProposedCausingToExisting = double.NaN;
        private Kilometer m_DistanceExistingCausingToProposed = double.NaN;
        private Kilometer m_DistanceSmallestProposedAndCausing = double.NaN;

        /// <summary>
        /// Not initialized, so it holds the enum's zero value until FootprintTest is set; the same
        /// holds for m_BEAStatus.
        /// </summary>
        private FootprintTestEnum m_FootprintTest;

        //TV_800
        private List<SingleRadioPropagation> m_VacatedRadios = null;
        private BEAStatusEnum m_BEAStatus;
        /// <summary>
        /// The copy constructor copies this reference, so a clone and its source point at the same
        /// parent object.
        /// </summary>
        private SingleRadioPropagation m_ParentSingleRadioPropagation;
        #endregion

        #region Public Data Members

        /// <summary>
        /// The LibRadioEngineering.Interfaces.IRadio of this SingleRadioPropagation
        /// </summary>
        public LibRadioEngineering.Interfaces.IRadio Radio
        {
            get { return m_Radio; }
            set { m_Radio = value; }
        }

        /// <summary>
        /// Gets or sets the On/Off flag for calculations
        /// </summary>
        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        /// <summary>
        /// Gets or sets the PropagationMatrices object required for this Radio.
        /// </summary>
        public PropagationMatrixCollection PropagationMatricesCollection
        {
            // The setter accepts null; SetMatrix recreates an empty collection in that case, but
            // GetFSMatrix_TalkOut, GetFSMatrix_TalkBack and the copy constructor use the
            // collection without a null check.
            get { return m_Matrices; }
            set { m_Matrices = value; }
        }

        public PropagationContourCollection PropagationContoursCollection
        {
            get { return m_Contours; }
            set { m_Contours = value; }
        }

        public InterferenceMatrixCollection InterferenceMatrixCollection
        {
            get { return m_IxMatrices; }
            set { m_IxMatrices = value; }
        }

        /// <summary>
        /// Gets or sets the PropagationStudyInterfering object loaded whit all the data required to perform Interference calculations betwen this and "other radios"
        /// </summary>
        public InterferingStudy InterferingStudy
        {
            get { return m_InterferingStudy; }
            set { m_InterferingStudy = value; }
        }

        /// <summary>
        /// [Kilometer] Distance between Proposed Causing and Existing Receiving
        /// </summary>
        public Kilometer DistanceProposedCausingToExisting
        {
            get { return m_DistanceProposedCausingToExisting; }
            set { m_DistanceProposedCausingToExisting = value; }
        }

        /// <summary>
        /// [Kilometer] Distance between Existing causing and Proposed receiving
        /// </summary>
        public Kilometer DistanceExistingCausingToProposed
        {
            get { return m_DistanceExistingCausingToProposed; }
            set { m_DistanceExistingCausingToProposed = value; }
        }

        /// <summary>
        /// [Kilometer] Distance smallest between Proposed Radiating to Existing Receiving and Existing Radiating to Proposed Receiving
        /// </summary>
        public Kilometer DistanceSmallestProposedAndCausing
        {
            get { return m_DistanceSmallestProposedAndCausing; }
            set { m_DistanceSmallestProposedAndCausing = value; }
        }

        /// <summary>
        /// Returns the interfering study's RadioList, or null when no study exists yet.
        /// </summary>
        public List<IRadio> InterferingRadioList
        {
            get
            {
                if (m_InterferingStudy != null)
                {
                    return m_InterferingStudy.RadioList;
                }

                return null;
            }
            // Assigning creates the study if needed and passes the list to the one-argument
            // AppendRadioList; SetInterferingRadios uses the same method with true as a second
            // argument.
            set
            {
                if (m_InterferingStudy == null)
                {
                    m_InterferingStudy = new InterferingStudy(this);
                }
                m_InterferingStudy.AppendRadioList(value);
            }
        }

        /// <summary>
        /// Excluded from serialization and not copied by the copy constructor, so every clone and
        /// every deserialized instance starts with this task item null.
        /// </summary>
        [NonSerializedAttribute]
        private TaskItem m_TaskItem_ExtarctingInterferingRadios;//Task corresponding that does the scanning and discovery
        public TaskItem TaskItem_ExtarctingInterferingRadios
        {
            get { return m_TaskItem_ExtarctingInterferingRadios; }
            set { m_TaskItem_ExtarctingInterferingRadios = value; }
        }

        /// <summary>
        /// [%] Ranking of this study radio compared whit interfering 
        /// </summary>
        public Percent IxRank
        {
            get { return m_IxRank; }
            set { m_IxRank = value; }
        }

        /// <summary>
        /// Gets or sets if the radio in 800MHz study is vacated 
        /// Can be true only in 800MHz study 
        /// </summary>
        /// <value>True when vacated</value>
        public bool Is800VacatedSpectrum
        {
            get { return m_Is800VacatedSpectrum; }
            set { m_Is800VacatedSpectrum = value; }
        }

        /// <summary>
        /// Get or Set the height in meter
        /// </summary>
        public Meter DHAATProposedToExisting
        {
            get { return m_DHAATProposedToExisting; }
            set { m_DHAATProposedToExisting = value; }
        }

        /// <summary>
        /// Get or Set the height in meter
        /// </summary>
        public Meter DHAATExistingToProposed
        {
            get { return m_DHAATExistingToProposed; }
            set { m_DHAATExistingToProposed = value; }
        }

        /// <summary>
        /// Get or Set the distance in kilometer
        /// </summary>
        public Kilometer DHAATClearance
        {
            get { return m_DHAATClearance; }
            set { m_DHAATClearance = value; }
        }

        /// <summary>
        /// Get or Set the distance in kilometer
        /// </summary>
        public Kilometer DHAATSeparation
        {
            get { return m_DHAATSeparation; }
            set { m_DHAATSeparation = value; }
        }

        /// <summary>
        /// Footprint test status - Only valid for AWS
        /// </summary>
        public FootprintTestEnum FootprintTest
        {
            get { return m_FootprintTest; }
            set { m_FootprintTest = value; }
        }

        /// <summary>
        /// Current radio can vacate 600MHz or 700MHz. BEA potential entity.
        /// </summary>
        public BEAStatusEnum BEAStatus
        {
            get { return m_BEAStatus; }
            set { m_BEAStatus = value; }
        }

        /// <summary>
        /// Vacated TVBroadcast radios
        /// </summary>
        public List<SingleRadioPropagation> VacatedRadios
        {
            get { return m_VacatedRadios; }
            set { m_VacatedRadios = value; }
        }

        /// <summary>
        /// Parent Single Radio in case current is a transitioning radio part of a Merger
        /// </summary>
        public SingleRadioPropagation ParentSingleRadioPropagation
        {
            get { return m_ParentSingleRadioPropagation; }
            set { m_ParentSingleRadioPropagation = value; }
        }

        #endregion

        #endregion //End of class members


        //Constructors and Destructors
        #region Constructors and Destructors

        /// <summary>
        /// Class initialization
        /// </summary>
        public SingleRadioPropagation()
        {
        }

        /// <summary>
        /// Only the radio is set; the three collections come from the field initializers as empty
        /// collections, and the interfering study stays null until interfering radios are supplied.
        /// </summary>
        public SingleRadioPropagation(IRadio a_Radio)
        {
            m_Radio = a_Radio;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public SingleRadioPropagation(SingleRadioPropagation rhs)
        {
            #region Clone members
            // rhs must have non-null m_Matrices, m_Contours and m_IxMatrices, since Clone is
            // called on each without a check; if a Clone result is not of the expected type, the
            // as cast leaves the copy's field null.
            m_Enabled = rhs.m_Enabled;
            // The radio is shared by reference, while the three collections below get their own
            // copies through Clone.
            m_Radio = rhs.m_Radio;
            m_Matrices = rhs.m_Matrices.Clone() as PropagationMatrixCollection;
            m_Contours = rhs.m_Contours.Clone() as PropagationContourCollection;
            m_IxMatrices = rhs.m_IxMatrices.Clone() as InterferenceMatrixCollection;
            m_IxRank = rhs.IxRank;
            m_Is800VacatedSpectrum = rhs.m_Is800VacatedSpectrum;
            m_DHAATProposedToExisting = rhs.m_DHAATProposedToExisting;
            m_DHAATExistingToProposed = rhs.m_DHAATExistingToProposed;
            m_DHAATClearance = rhs.m_DHAATClearance;
            m_DHAATSeparation = rhs.m_DHAATSeparation;
            m_FootprintTest = rhs.m_FootprintTest;
            // The vacated-radio list is shared, so adding to or removing from it through a clone
            // changes the source's list as well.
            m_VacatedRadios = rhs.m_VacatedRadios;
            m_BEAStatus = rhs.m_BEAStatus;

            m_DistanceProposedCausingToExisting = rhs.m_DistanceProposedCausingToExisting;
            m_DistanceExistingCausingToProposed = rhs.m_DistanceExistingCausingToProposed;
            m_DistanceSmallestProposedAndCausing = rhs.m_DistanceSmallestProposedAndCausing;

            m_ParentSingleRadioPropagation = rhs.m_ParentSingleRadioPropagation;

            #endregion
        }

        #region ICloneable Members

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns></returns>
        object ICloneable.Clone()
        {
            // Both Clone forms go through the copy constructor, so they copy exactly the fields it
            // lists; m_InterferingStudy and the task item are left at their defaults.
            return new SingleRadioPropagation(this);
        }

        /// <summary>
        /// Create a full copy of this object
        /// </summary>
        public SingleRadioPropagation Clone()
        {
            return new SingleRadioPropagation(this);
        }
        #endregion

        /// <summary>
        /// Releases only the propagation matrices and contours, skipping either collection when it
        /// is null; m_IxMatrices, the interfering study and the vacated radios are left untouched.
        /// </summary>
        public virtual void Destroy()
        {
            if (m_Matrices != null)
            {
                m_Matrices.Destroy();
            }

            if (m_Contours != null)
            {
                m_Contours.Destroy();
            }
        }

        #endregion ////End of constructors and destructors

        #region ISerializable Members

        /// <summary>
        /// Rebuilds the object from the keys written by GetObjectData; every key here must match
        /// the string used there exactly, field by field. The interfering study is stored under
        /// "m_PropagationStudy_Interfering", not under its field name.
        /// </summary>
        public SingleRadioPropagation(SerializationInfo info, StreamingContext context)
        {
            SerializationData serializationData = new SerializationData(info);

            //Class version
            int l_ClassVersion = serializationData.GetInt32("c_ClassVersion"); //just for demonstration, not used here

            //Class definition
            m_Enabled = serializationData.GetBool("m_Enabled");

            //Data Definition
            m_Radio = serializationData.Get("m_Radio") as IRadio;

            // These as casts leave a field null when the stored object is absent or of another
            // type; the Set methods recreate null collections later.
            m_Matrices = serializationData.Get("m_Matrices") as PropagationMatrixCollection;
            m_Contours = serializationData.Get("m_Contours") as PropagationContourCollection;
            m_IxMatrices = serializationData.Get("m_IxMatrices") as InterferenceMatrixCollection;

            m_InterferingStudy = serializationData.Get("m_PropagationStudy_Interfering") as InterferingStudy;

            // The value is unboxed as a double, which matches GetObjectData storing m_IxRank cast
            // to double rather than as a Percent.
            m_IxRank = (double)serializationData.Get("m_IxRank");

            m_Is800VacatedSpectrum = serializationData.GetBool("m_Is800VacatedSpectrum");
            // The Meter and Kilometer values are cast back from the objects GetObjectData stored
            // directly as those unit types.
            m_DHAATProposedToExisting = (Meter)serializationData.Get("m_DHAATProposedToExisting");
            m_DHAATExistingToProposed = (Meter)serializationData.Get("m_DHAATExistingToProposed");
            m_DHAATClearance = (Kilometer)serializationData.Get("m_DHAATClearance");
            m_DHAATSeparation = (Kilometer)serializationData.Get("m_DHAATSeparation");
            // Both enums are read back as integers and cast to their enum types.
            m_FootprintTest = (FootprintTestEnum)serializationData.GetInt32("m_FootprintTest");
            m_VacatedRadios = serializationData.Get("m_VacatedRadios") as List<SingleRadioPropagation>;
            m_BEAStatus = (BEAStatusEnum)serializationData.GetInt32("m_BEAStatus");

            m_DistanceProposedCausingToExisting = (Kilometer)serializationData.Get("m_DistanceProposedCausingToExisting");
            m_DistanceExistingCausingToProposed = (Kilometer)serializationData.Get("m_DistanceExistingCausingToProposed");
            m_DistanceSmallestProposedAndCausing = (Kilometer)serializationData.Get("m_DistanceSmallestProposedAndCausing");
            m_ParentSingleRadioPropagation = serializationData.Get("m_ParentSingleRadioPropagation") as SingleRadioPropagation;
        }

        /// <summary>
        /// Provides a method for populating a System.Runtime.Serialization.SerializationInfo object with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Each AddValue key pairs with a read in the deserializing constructor, so a new field
            // needs an entry on both sides under the same string.
            info.AddValue("c_ClassVersion", c_ClassVersion);

            //Class definition
            info.AddValue("m_Enabled", m_Enabled);

            //Data Definition
            info.AddValue("m_Radio", m_Radio);

            info.AddValue("m_Matrices", m_Matrices);
            info.AddValue("m_Contours", m_Contours);
            info.AddValue("m_IxMatrices", m_IxMatrices);

            info.AddValue("m_PropagationStudy_Interfering", m_InterferingStudy);

            // Cast to double so that the deserializing constructor can unbox it as a double; a
            // rank that is still NaN is written as NaN.
            info.AddValue("m_IxRank", (double)m_IxRank);

            info.AddValue("m_Is800VacatedSpectrum", m_Is800VacatedSpectrum);
            info.AddValue("m_DHAATProposedToExisting", m_DHAATProposedToExisting);
            info.AddValue("m_DHAATExistingToProposed", m_DHAATExistingToProposed);
            info.AddValue("m_DHAATClearance", m_DHAATClearance);
            info.AddValue("m_DHAATSeparation", m_DHAATSeparation);
            info.AddValue("m_FootprintTest", m_FootprintTest);

            info.AddValue("m_VacatedRadios", m_VacatedRadios);
            info.AddValue("m_BEAStatus", m_BEAStatus);

            info.AddValue("m_DistanceProposedCausingToExisting", m_DistanceProposedCausingToExisting);
            info.AddValue("m_DistanceExistingCausingToProposed", m_DistanceExistingCausingToProposed);
            info.AddValue("m_DistanceSmallestProposedAndCausing", m_DistanceSmallestProposedAndCausing);

            info.AddValue("m_ParentSingleRadioPropagation", m_ParentSingleRadioPropagation);
        }

        #endregion //ISerializable members

        #region set contour / matrices

        /// <summary>
        /// Null input is ignored silently, and an unnamed matrix is logged and ignored; otherwise
        /// the matrix is stored under its own Name, so that name alone decides which getter,
        /// GetFSMatrix_TalkBack or one of the GetFSMatrix_... methods, will find it.
        /// </summary>
        public void SetMatrix(PropagationMatrix a_Matrix)
        {
            if (a_Matrix == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(a_Matrix.Name))
            {
                Log.Error("Invalid matrix Name");
                return;
            }
            if (m_Matrices == null)
            {
                m_Matrices = new PropagationMatrixCollection();
            }
            m_Matrices.Set(a_Matrix.Name, a_Matrix);
        }

        /// <summary>
        /// Same rules as SetMatrix, applied to contours: null is ignored, an empty Name is logged
        /// and ignored, and otherwise the contour is stored in m_Contours under its Name.
        /// </summary>
        public void SetContour(ContourBase a_Contour)
        {
            if (a_Contour == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(a_Contour.Name))
            {
                Log.Error("Invalid Contour Name");
                return;
            }
            if (m_Contours == null)
            {
                m_Contours = new PropagationContourCollection();
            }
            m_Contours.Set(a_Contour.Name, a_Contour);
        }

        /// <summary>
        /// Returns null for a null or empty name; unlike SetContour, it does not recreate
        /// m_Contours, so that collection must be non-null when a name is given.
        /// </summary>
        public ContourBase GetContour(string a_ContourName)
        {
            if (string.IsNullOrEmpty(a_ContourName))
            {
                return null;
            }
            return m_Contours.Get(a_ContourName);
        }
        #endregion

        #region CreateMatrix/CreateContour
        /// <summary>
        /// Gets the maximum Lat/Lon Box that includes all required propagation areas 
        /// for this SingleRadioPropagation object.
        /// </summary>
        /// <returns>The Maximum Lat/Lon Bounding Box</returns>
        public LatLonBoundingBox GetMaxBoundingBox()
        {
            // The box is built only from the radio's location and the fixed value 50, not from the
            // extents of the matrices or contours held here; m_Radio must be set.
            return new LatLonBoundingBox(m_Radio.LocationLatLon, 50);
        }

        /// <summary>
        /// Create a propagation matrix
        /// </summary>
        /// <param name="a_Radio">that uses the matrix</param>
        /// <param name="a_MatrixDescriptor">Descriptor of matrix to create</param>
        public static PropagationMatrix CreateMatrix(IRadio a_Radio, PropagationMatrixDescriptor a_MatrixDescriptor)
        {
            if (a_MatrixDescriptor == null)
            {
                Log.Error("Invalid matrix Descriptor in CreateMatrix");
                return null;
            }

            PropagationMatrix l_Matrix = null;
            if (a_MatrixDescriptor.PropagationMatrixSettings.TalkOutMatrix)
            {
                l_Matrix = new PropagationMatrix(a_Radio, a_MatrixDescriptor);
            }
            
            
            
            return l_Matrix;
        }


        /// <summary>
        /// Builds a TalkBackMatrix in which a mobile transmitter modelled on the radio's
        /// MobileRadio is received by a receiver modelled on the radio's FixedRadioRX. Returns null
        /// for a null descriptor (logged) or when the TalkBackMatrix setting is off; a_Radio, its
        /// FixedRadioRX and its MobileRadio must be non-null.
        /// </summary>
        public static TalkBackMatrix CreateTalkBackMatrix(IRadio a_Radio, PropagationMatrixDescriptor a_MatrixDescriptor)
        {
            if (a_MatrixDescriptor == null)
            {
                Log.Error("Invalid matrix Descriptor in CreateMatrix");
                return null;
            }

            TalkBackMatrix l_Matrix = null;
            if (a_MatrixDescriptor.PropagationMatrixSettings.TalkBackMatrix)
            {
                // Create a MobileRX using the stations antenna height
                Meter l_AntennaHeight = 2;
                LongleyRiceProperties l_LongleyRiceProperties;
                if (a_MatrixDescriptor.PropagationModelProperties is LongleyRiceProperties)
                {
                    l_LongleyRiceProperties = a_MatrixDescriptor.PropagationModelProperties as LongleyRiceProperties;
                    if (l_LongleyRiceProperties != null)
                    {
                        l_AntennaHeight = l_LongleyRiceProperties.ReceiverHeight;
                    }
                }

                // The height given to MobileRX, and then set on it again, is the fixed receiver's
                // antenna height; the pattern, total gain and modulation also come from
                // FixedRadioRX.
                l_AntennaHeight = a_Radio.FixedRadioRX.AntennaHeight;
                LibRadioEngineering.MobileRX l_Receiver = new LibRadioEngineering.MobileRX(l_AntennaHeight);
                l_Receiver.AntennaHeight = a_Radio.FixedRadioRX.AntennaHeight;
                l_Receiver.AntennaPattern = a_Radio.FixedRadioRX.AntennaPattern;
                l_Receiver.AntennaGain = a_Radio.FixedRadioRX.TotalGain.Value;
                l_Receiver.Modulation = a_Radio.FixedRadioRX.Modulation;

                // Create default MobileTX
                LibRadioEngineering.MobileTX l_MobileTX = new LibRadioEngineering.MobileTX();
                // The mobile transmitter copies height, gain, frequency and ERP from MobileRadio
                // and the band from the radio itself, then patches two unset values below.
                l_MobileTX.AntennaHeightAGL = a_Radio.MobileRadio.AntennaHeightAGL;
                l_MobileTX.AntennaGain = a_Radio.MobileRadio.AntennaGain; ;
                l_MobileTX.Frequency = a_Radio.MobileRadio.Frequency;
                l_MobileTX.ERP = a_Radio.MobileRadio.ERP;
                l_MobileTX.Band = a_Radio.Band;
                // A mobile frequency that is NaN or below 1 falls back to the radio's own
                // frequency; for example, a MobileRadio frequency of 0 is replaced by
                // a_Radio.Frequency.
                if (Double.IsNaN(l_MobileTX.Frequency.Value) || l_MobileTX.Frequency < 1)
                {
                    l_MobileTX.Frequency = a_Radio.Frequency;
                }
                // A NaN or zero mobile antenna height becomes 2, so the matrix never gets a zero
                // or NaN transmitter height.
                if (Double.IsNaN(l_MobileTX.AntennaHeightAGL.Value) || l_MobileTX.AntennaHeightAGL == 0)
                {
                    l_MobileTX.AntennaHeightAGL = 2;
                }

                // Create a Talk Back Matrix with default mobile
                l_Matrix = new TalkBackMatrix(a_Radio.LocationLatLon, a_MatrixDescriptor.AreaExtent, l_Receiver, l_MobileTX, a_MatrixDescriptor.AreaExtent, a_MatrixDescriptor);
                return l_Matrix;
            }

            return l_Matrix;
        }

        /// <summary>
        /// Create a contour
        /// </summary>
        /// <param name="a_Radio">that uses the contour</param>
        /// <param name="a_ContourDescriptor">Descriptor of the contour</param>
        public static ContourBase CreateContour(IRadio a_Radio, IContourDescriptor a_ContourDescriptor)
        {
            if (a_ContourDescriptor == null)
            {
                Log.Error("Invalid Contour Descriptor in CreateContour");
                return null;
            }

            Type l_ContourType = a_ContourDescriptor.ContourClassType;
            ContourBase l_Contour = ObjectHelper.CreateObjectOfType(l_ContourType.FullName) as ContourBase;
            if (l_Contour != null)
            {
                l_Contour.ContourDescriptor = a_ContourDescriptor;
                l_Contour.Name = a_ContourDescriptor.Name;
                ObjectHelper.SetPropertyValue(l_Contour, "Radio", a_Radio);
            }

            return l_Contour;
        }

        /// <summary>
        /// Create SingleRadioPropagation default settings based on PropagationStudy default settings
        /// </summary>
        public static SingleRadioPropagation CreateDefault(LibRadioEngineering.Interfaces.IRadio a_Radio, PropagationStudyDefaults a_PropagationStudyDefaults, PropagationStudyTypeEnum a_PropagationStudyType)
        {
            PropagationDescriptorTypeEnum l_PropagationDescriptorType = PropagationDescriptorTypeEnum.None;
            if (a_PropagationStudyType == PropagationStudyTypeEnum.FieldStrength)
            {
                l_PropagationDescriptorType = PropagationDescriptorTypeEnum.FS;
            }

            return CreateDefault(a_Radio, a_PropagationStudyDefaults, l_PropagationDescriptorType);
        }

        /// <summary>
        /// Creates the object, then its matrices, then its contours; the boolean results of both
        /// steps are ignored, so null defaults still return a SingleRadioPropagation with empty
        /// collections.
        /// </summary>
        public static SingleRadioPropagation CreateDefault(LibRadioEngineering.Interfaces.IRadio a_Radio, PropagationStudyDefaults a_PropagationStudyDefaults, PropagationDescriptorTypeEnum a_PropagationDescriptorType)
        {
            SingleRadioPropagation l_SingleRadioPropagation = new SingleRadioPropagation(a_Radio);
            l_SingleRadioPropagation.CreatePropagationMatrix(a_PropagationStudyDefaults, a_PropagationDescriptorType);
            l_SingleRadioPropagation.SetupSingleRadioPropagationContours(a_PropagationStudyDefaults, a_PropagationDescriptorType);

            return l_SingleRadioPropagation;
        }

        /// <summary>
        /// Create a matrix in this SingleRadioPropagation based on supplied Default PropagationMatrixDescriptor
        /// </summary>
        /// <param name="a_DefaultPropagationMatrixDescriptor">The default PropagationMatrixDescriptor settings for this matrix</param>
        public bool CreatePropagationMatrix(PropagationMatrixDescriptor a_DefaultPropagationMatrixDescriptor)
        {
            if (a_DefaultPropagationMatrixDescriptor == null)
            {
               
                return false;
            }

            IRadio l_Radio = this.Radio;
            if (l_Radio == null)
            {
                Log.Error("Missing radio in SingleRadioPropagation");
                return false;
            }

            // Works on a clone so that setting Radio does not alter the shared default descriptor.
            PropagationMatrixDescriptor l_PropagationMatrixDescriptorToUse = a_DefaultPropagationMatrixDescriptor.Clone();
            l_PropagationMatrixDescriptorToUse.Radio = l_Radio;

            PropagationMatrix l_Matrix = CreateMatrix(l_Radio, l_PropagationMatrixDescriptorToUse);
            SetMatrix(l_Matrix);

            return true;
        }

        /// <summary>
        /// Create a propagation matrix in this SingleRadioPropagation based on supplied Default Default PropagationMatrixDescriptors
        /// </summary>
        /// <param name="a_PropagationStudyDefaults">The study defaults holding the Default Matrix Descriptors</param>
        /// <param name="a_PropagationDescriptorType">The descriptor type of the matrices to create</param>
        public bool CreatePropagationMatrix(PropagationStudyDefaults a_PropagationStudyDefaults, PropagationDescriptorTypeEnum a_PropagationDescriptorType)
        {
            if (a_PropagationStudyDefaults == null)
            {
                
                return false;
            }

            IRadio l_Radio = this.Radio;
            if (l_Radio == null)
            {
                Log.Error("Missing radio in SingleRadioPropagation");
                return false;
            }

            PropagationMatrixDescriptor l_PropagationMatrixDescriptorToUse;
            List<PropagationMatrixDescriptor> l_PropagationMatrixDescriptorToCreate = a_PropagationStudyDefaults.DefaultMatrixDescriptions.CollectionList;
            if (l_PropagationMatrixDescriptorToCreate != null && l_PropagationMatrixDescriptorToCreate.Count > 0)
            {

                foreach (PropagationMatrixDescriptor l_PropagationMatrixDescriptor in l_PropagationMatrixDescriptorToCreate)
                {
                    // For example, with descriptors of types FS, FS (disabled) and None and a
                    // requested type of FS, only the first descriptor produces matrices.
                    if (l_PropagationMatrixDescriptor != null && ObjectHelper.GetIsObjectEnabled(l_PropagationMatrixDescriptor) && l_PropagationMatrixDescriptor.PropagationDescriptorType == a_PropagationDescriptorType)
                    {
                        if(l_PropagationMatrixDescriptor.PropagationMatrixSettings.TalkOutMatrix)
                        {
                            l_PropagationMatrixDescriptorToUse = l_PropagationMatrixDescriptor.Clone();
                            PropagationMatrix talkOutMatrix = CreateMatrix(l_Radio, l_PropagationMatrixDescriptorToUse);
                            SetMatrix(talkOutMatrix);
                        }
                        if (l_PropagationMatrixDescriptor.PropagationMatrixSettings.TalkBackMatrix)
                        {
                            l_PropagationMatrixDescriptorToUse = l_PropagationMatrixDescriptor.Clone();
                            TalkBackMatrix l_TalkBackMatrix = CreateTalkBackMatrix(l_Radio, l_PropagationMatrixDescriptorToUse);
                            SetMatrix(l_TalkBackMatrix);
                        }
                        
                    }
                }
            }

            return true;
        }
        
        /// <summary>
        /// Create a propagation matrix in this SingleRadioPropagation based on supplied Default PropagationMatrixDescriptor and Name
        /// </summary>
        /// <param name="a_DefaultPropagationMatrixDescriptor">The default PropagationMatrixDescriptor settings for this matrix</param>
        /// <param name="a_MatrixName">The name of this matrix</param>
        protected void CreatePropagationMatrix(PropagationMatrixDescriptor a_DefaultPropagationMatrixDescriptor, string a_MatrixName)
        {
            if (a_DefaultPropagationMatrixDescriptor == null)
            {
                Log.Error("Missing PropagationMatrixDescriptor in CreatePropagationMatrix(...)");
                return;
            }

            PropagationMatrixDescriptor l_PropagationMatrixDescriptorToUse = a_DefaultPropagationMatrixDescriptor.Clone();
            if (!l_PropagationMatrixDescriptorToUse.Enabled)
            {
                //Does not need to be created
                return;
            }
            // The name is set on the descriptor before creation and again on the matrix
            // afterwards, so the matrix is stored under a_MatrixName wherever its Name comes from.
            if (!string.IsNullOrEmpty(a_MatrixName))
            {
                l_PropagationMatrixDescriptorToUse.Name = a_MatrixName;
            }
            l_PropagationMatrixDescriptorToUse.Radio = Radio;


            // Radios from 470 MHz up to, but not including, 512 MHz get a ContourAreaExtent with
            // MaximumRadius 32. A 490 MHz radio has any other extent type replaced and its radius
            // set, while a radio at exactly 512 MHz keeps its descriptor's extent.
            if (Radio.Frequency >= (Megahertz)470d && Radio.Frequency < (Megahertz)512d)
            {
                if (!(l_PropagationMatrixDescriptorToUse.AreaExtent is ContourAreaExtent))
                {
                    l_PropagationMatrixDescriptorToUse.AreaExtent = new ContourAreaExtent();
                }
                ((ContourAreaExtent)l_PropagationMatrixDescriptorToUse.AreaExtent).MaximumRadius = 32;
            }
            //Initialize the matrix
            l_PropagationMatrixDescriptorToUse.AreaExtent.Initialize(l_PropagationMatrixDescriptorToUse);

            //Create the propagation matrix
            PropagationMatrix l_Matrix = CreateMatrix(Radio, l_PropagationMatrixDescriptorToUse);
            // CreateMatrix returns null when TalkOutMatrix is off, and then no rename is done.
            if (l_Matrix != null && !string.IsNullOrEmpty(a_MatrixName))
            {
                l_Matrix.Name = a_MatrixName;
            }

            SetMatrix(l_Matrix);
        }


        /// <summary>
        /// Create a propagation matrix in this SingleRadioPropagation based on supplied Default PropagationMatrixDescriptor, Radio and Name
        /// </summary>
        /// <param name="a_DefaultPropagationMatrixDescriptor">The default PropagationMatrixDescriptor settings for this matrix</param>
        /// <param name="a_ExternalRadio">The Radio for the calculating matrix</param>
        /// <param name="a_MatrixName">The name of this matrix</param>
        protected void CreatePropagationMatrix(PropagationMatrixDescriptor a_DefaultPropagationMatrixDescriptor, IRadio a_ExternalRadio, IPropagationAreaExtent a_ExternalAreaExtent, string a_MatrixName)
        {
            if (a_DefaultPropagationMatrixDescriptor == null)
            {
                Log.Error("Missing PropagationMatrixDescriptor in CreatePropagationMatrix(...)");
                return;
            }

            if (a_ExternalRadio == null)
            {
                Log.Error("Invalid Radio in  in CreatePropagationMatrix(...)");
                return;
            }

            PropagationMatrixDescriptor l_PropagationMatrixDescriptorToUse = a_DefaultPropagationMatrixDescriptor.Clone();
            if (!string.IsNullOrEmpty(a_MatrixName))
            {
                l_PropagationMatrixDescriptorToUse.Name = a_MatrixName;
            }
            l_PropagationMatrixDescriptorToUse.Radio = a_ExternalRadio;
            l_PropagationMatrixDescriptorToUse.AreaExtent = a_ExternalAreaExtent;

            //Create the propagation matrix
            PropagationMatrix l_MatrixRequired = CreateMatrix(a_ExternalRadio, l_PropagationMatrixDescriptorToUse);
            if (l_MatrixRequired != null && !string.IsNullOrEmpty(a_MatrixName))
            {
                l_MatrixRequired.Name = a_MatrixName;
            }

            SetMatrix(l_MatrixRequired);
        }

        /// <summary>
        /// Create a FSMatrix_ReceivingIxAtProposed based on a supplied default PropagationMatrixDescriptor
        /// </summary>
        /// <param name="a_PropagationMatrixDescriptor"></param>
        public void CreateFSMatrix_ReceivingIxAtProposed(PropagationMatrixDescriptor a_DefaultPropagationMatrixDescriptor)
        {
            // Stores under c_FSMatrix_ReceivingIxAtProposed the matrix that the protected named
            // overload builds for this object's own radio.
            CreatePropagationMatrix(a_DefaultPropagationMatrixDescriptor, c_FSMatrix_ReceivingIxAtProposed);
        }

        /// <summary>
        /// Get or create the FSMatrix_ReceivingIxAtProposed."
        /// </summary>
        /// <returns></returns>
        public PropagationMatrix GetFSMatrix_ReceivingIxAtProposed()
        {
            // Returns null when m_Matrices is null; otherwise the result is whatever the
            // collection's Get returns for the key.
            if (m_Matrices == null)
            {
                return null;
            }
            return m_Matrices.Get(c_FSMatrix_ReceivingIxAtProposed);
        }

        /// <summary>
        /// Create a FSMatrix for Interfering paths to Proposed Stations
        /// </summary>
        /// <param name="a_PropagationMatrixDescriptor"></param>
        public void CreateFSMatrix_ReceivingIxAtInterfering(PropagationMatrixDescriptor a_DefaultPropagationMatrixDescriptor)
        {
            // Same path as the ReceivingIxAtProposed form but stored under
            // c_FSMatrix_ReceivingIxAtInterfering; both use this object's radio, so only the name
            // tells them apart.
            CreatePropagationMatrix(a_DefaultPropagationMatrixDescriptor, c_FSMatrix_ReceivingIxAtInterfering);
        }

        /// <summary>
        /// Returns the FSMatrix_ReceivingIxAtInterfering from the propagation Matrices, null if not exists
        /// </summary>
        /// <returns></returns>
        public PropagationMatrix GetFSMatrix_ReceivingIxAtInterfering()
        {
            if (m_Matrices == null)
            {
                return null;
            }
            return m_Matrices.Get(c_FSMatrix_ReceivingIxAtInterfering);
        }



        public void CreateFSMatrix_ProposedCausingIxAtInterfering(PropagationMatrixDescriptor a_DefaultPropagationMatrixDescriptor, IRadio a_Radio, IPropagationAreaExtent a_AreaExtent)
        {
            // Builds the matrix for a_Radio over a_AreaExtent through the external-radio overload
            // and stores it here under c_FSMatrix_ProposedCausingIxAtIntefering.
            CreatePropagationMatrix(a_DefaultPropagationMatrixDescriptor, a_Radio, a_AreaExtent, c_FSMatrix_ProposedCausingIxAtIntefering);
        }

        public PropagationMatrix GetFSMatrix_ProposedCausingIxAtInterfering()
        {
            if (m_Matrices == null)
            {
                return null;
            }
            return m_Matrices.Get(c_FSMatrix_ProposedCausingIxAtIntefering);
        }

        public void CreateFSMatrix_InterferingCausingIxAtProposed(PropagationMatrixDescriptor a_DefaultPropagationMatrixDescriptor, IRadio a_Radio, IPropagationAreaExtent a_AreaExtent)
        {
            // Same external-radio path, stored under c_FSMatrix_InterferingCausingIxAtProp
            // instead.
            CreatePropagationMatrix(a_DefaultPropagationMatrixDescriptor, a_Radio, a_AreaExtent, c_FSMatrix_InterferingCausingIxAtProp);
        }

        public PropagationMatrix GetFSMatrix_InterferingCausingIxAtProposed()
        {
            if (m_Matrices == null)
            {
                return null;
            }
            return m_Matrices.Get(c_FSMatrix_InterferingCausingIxAtProp);
        }

        public bool CreateFSMatrix_MobileToBaseInterferingCausingIxAtProposed(IReceiver a_ReceiverRadio, PropagationMatrixDescriptor a_DefaultPropagationMatrixDescriptor_BaseOfMobiles)
        {
            if (a_DefaultPropagationMatrixDescriptor_BaseOfMobiles == null)
            {
                Log.Error("A valid object a_DefaultPropagationMatrixDescriptor_BaseOfMobiles is required.");
                return false;
            }
            IRadio l_Radio = this.Radio;
            if (l_Radio == null)
            {
                Log.Error("Missing radio in SingleRadioPropagation");
                return false;
            }

            PropagationMatrixDescriptor l_PropagationMatrixDescriptorToUse_BaseOfMobiles = a_DefaultPropagationMatrixDescriptor_BaseOfMobiles.Clone();
            l_PropagationMatrixDescriptorToUse_BaseOfMobiles.Radio = l_Radio;

            throw new Exception("Not Implemented yet");
        }

        /// <summary>
        /// Reads the key c_FSMatrix_MobileOfInterferingCausingIxAtProposed and returns null when
        /// m_Matrices is null.
        /// </summary>
        public PropagationMatrix GetFSMatrix_MobileToBaseInterferingCausingIxAtProposed()
        {
            if (m_Matrices == null)
            {
                return null;
            }
            return m_Matrices.Get(c_FSMatrix_MobileOfInterferingCausingIxAtProposed);
        }

        public void CreateFSMatrix_InterferenceFree(PropagationMatrixDescriptor a_DefaultPropagationMatrixDescriptor)
        {
            // Uses the own-radio overload, so the 470–512 MHz extent rule and the Enabled check
            // apply here too.
            CreatePropagationMatrix(a_DefaultPropagationMatrixDescriptor, c_FSMatrix_InterferenceFree);
        }

        public PropagationMatrix GetFSMatrix_InterferenceFree()
        {
            if (m_Matrices == null)
            {
                return null;
            }
            return m_Matrices.Get(c_FSMatrix_InterferenceFree);
        }

        /// <summary>
        /// Create InterferenceMatrix settings based on PropagationStudy default settings
        /// </summary>
        public bool SetupSingleRadioInterferenceMatrix_FromMany(PropagationStudyDefaults a_PropagationStudyDefaults)
        {
            // Each call builds a fresh InterferenceMatrix from the study's
            // DefaultInterferenceSettings and stores it under c_InterferenceMatixFromMany, so
            // repeated calls pass a new object to Set under the same key. Returns false only for
            // null defaults.
            if (a_PropagationStudyDefaults == null)
            {
                return false;
            }

            InterferenceMatrix l_InterferenceMatrix = new InterferenceMatrix(a_PropagationStudyDefaults.DefaultInterferenceSettings);
            SetInterferenceMatrix_FromMany(l_InterferenceMatrix);

            return true;
        }

        public bool SetupSingleRadioInterferenceMatrix_FromOne(PropagationStudyDefaults a_PropagationStudyDefaults)
        {
            // As in the FromMany form, a fresh matrix built from DefaultInterferenceSettings is
            // stored, here under c_InterferenceMatixFromOne.
            if (a_PropagationStudyDefaults == null)
            {
                return false;
            }

            InterferenceMatrix l_InterferenceMatrix = new InterferenceMatrix(a_PropagationStudyDefaults.DefaultInterferenceSettings);
            SetInterferenceMatrix_FromOne(l_InterferenceMatrix);

            return true;
        }

        public bool SetupSingleRadioInterferenceMatrix_ToOne(PropagationStudyDefaults a_PropagationStudyDefaults)
        {
            // As in the FromMany form, a fresh matrix built from DefaultInterferenceSettings is
            // stored, here under c_InterferenceMatixToOne.
            if (a_PropagationStudyDefaults == null)
            {
                return false;
            }

            InterferenceMatrix l_InterferenceMatrix = new InterferenceMatrix(a_PropagationStudyDefaults.DefaultInterferenceSettings);
            SetInterferenceMatrix_ToOne(l_InterferenceMatrix);

            return true;
        }

        #endregion

        /// <summary>
        /// Creates a contour for every non-null, enabled default contour descriptor; contour
        /// descriptors are filtered only on those two checks. Returns false for null defaults or a
        /// missing radio, and true otherwise, even if nothing was created.
        /// </summary>
        public bool SetupSingleRadioPropagationContours(PropagationStudyDefaults a_PropagationStudyDefaults, PropagationDescriptorTypeEnum a_PropagationDescriptorType)
        {
            if (a_PropagationStudyDefaults == null)
            {
                return false;
            }

            IRadio l_Radio = this.Radio;
            if (l_Radio == null)
            {
                Log.Error("Missing radio in SingleRadioPropagation");
                return false;
            }

            IContourDescriptor l_ContourDescriptorToUse;
            List<IContourDescriptor> l_ContourDescriptorToCreate = a_PropagationStudyDefaults.DefaultContourDescriptions.CollectionList;
            if (l_ContourDescriptorToCreate != null && l_ContourDescriptorToCreate.Count > 0)
            {
                ContourBase l_Contour;
                foreach (IContourDescriptor l_ContourDescriptor in l_ContourDescriptorToCreate)
                {
                    if (l_ContourDescriptor != null && ObjectHelper.GetIsObjectEnabled(l_ContourDescriptor))
                    {
                        // The clone is handed to CreateContour and kept by the new contour as its
                        // descriptor, so each contour has its own copy rather than sharing the
                        // default.
                        l_ContourDescriptorToUse = l_ContourDescriptor.Clone() as IContourDescriptor;
                        l_Contour = CreateContour(l_Radio, l_ContourDescriptorToUse);
                        SetContour(l_Contour);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Task for calculating all Contours in this SingleRadioPropagationResult
        /// </summary>
        /// <param name="a_Task">Task to monitor this process, may be null</param>
        public object CalculateContours(TaskItem a_Task)
        {
            if (m_Contours == null)
            {
                if (a_Task != null)
                {
                    a_Task.CancelAndAcknowledge();
                }
                return false;
            }

            if (a_Task != null)
            {
                if (a_Task.Cancelled)
                {
                    a_Task.AcknowledgeCancel();
                    return false;
                }

                a_Task.InitializeTask();
                // The progress range is the contour count times 8, counting disabled contours too;
                // for 3 contours it runs from 0 to 24.
                a_Task.InitializeTaskProgress(0, m_Contours.Count * 8);
            }

            foreach (ContourBase contour in m_Contours.CollectionList)
            {
                if (contour != null)
                {
                    if (contour.Enabled)
                    {
                        try
                        {
                            contour.Calculate(a_Task);
                        }
                        catch (Exception ex)
                        {
                            Log.Error("Error during contour calculations", ex);
                        }
                    }
                }
            }

            if (a_Task != null)
            {
                a_Task.Completed();
            }

            return true;
        }

        /// <summary>
        /// Creates the interfering study if needed and passes the list with true as the second
        /// AppendRadioList argument, unlike the InterferingRadioList setter.
        /// </summary>
        public void SetInterferingRadios(List<IRadio> a_InterferingRadioList)
        {
            if (m_InterferingStudy == null)
            {
                m_InterferingStudy = new InterferingStudy(this);
            }
            m_InterferingStudy.AppendRadioList(a_InterferingRadioList, true);

        }

        /// <summary>
        /// Same storage rules as SetMatrix: null is ignored, an empty Name is logged and ignored,
        /// and otherwise the matrix is stored in m_IxMatrices under its Name.
        /// </summary>
        public void SetInterferenceMatrix(InterferenceMatrix a_InterferenceMatrix)
        {
            if (a_InterferenceMatrix == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(a_InterferenceMatrix.Name))
            {
                Log.Error("Invalid Interference Matrix Name");
                return;
            }
            if (m_IxMatrices == null)
            {
                m_IxMatrices = new InterferenceMatrixCollection();
            }
            m_IxMatrices.Set(a_InterferenceMatrix.Name, a_InterferenceMatrix);
        }

        public void SetInterferenceMatrix_FromMany(InterferenceMatrix a_InterferenceMatrix)
        {
            if (a_InterferenceMatrix == null)
                return;
            // Renames the caller's matrix object itself before storing it, so the passed instance
            // keeps the name c_InterferenceMatixFromMany afterwards; the FromOne and ToOne setters
            // below do the same with their own keys.
            a_InterferenceMatrix.Name = c_InterferenceMatixFromMany;
            SetInterferenceMatrix(a_InterferenceMatrix);
        }

        public InterferenceMatrix GetInterferenceMatrix_FromMany()
        {
            if (m_IxMatrices == null)
            {
                return null;
            }
            return m_IxMatrices.Get(c_InterferenceMatixFromMany);
        }

        public void SetInterferenceMatrix_FromOne(InterferenceMatrix a_InterferenceMatrix)
        {
            if (a_InterferenceMatrix == null)
                return;
            a_InterferenceMatrix.Name = c_InterferenceMatixFromOne;
            SetInterferenceMatrix(a_InterferenceMatrix);
        }

        public InterferenceMatrix GetInterferenceMatrix_FromOne()
        {
            if (m_IxMatrices == null)
            {
                return null;
            }
            return m_IxMatrices.Get(c_InterferenceMatixFromOne);
        }

        public void SetInterferenceMatrix_ToOne(InterferenceMatrix a_InterferenceMatrix)
        {
            if (a_InterferenceMatrix == null)
                return;
            a_InterferenceMatrix.Name = c_InterferenceMatixToOne;
            SetInterferenceMatrix(a_InterferenceMatrix);
        }

        public InterferenceMatrix GetInterferenceMatrix_ToOne()
        {
            if (m_IxMatrices == null)
            {
                return null;
            }
            return m_IxMatrices.Get(c_InterferenceMatixToOne);
        }

        /// <summary>
        /// Sets IxRank to the lowest non-NaN IxRank among the interfering radios'
        /// SingleRadioPropagation objects. For ranks 40, NaN and 25 the result is 25; if every rank
        /// is NaN the result is NaN; an empty or null list gives 0; with no interfering study or no
        /// radio the rank is reset to NaN.
        /// </summary>
        public void CalculateReceiveInterferenceRank()
        {
            IRadio l_CurrentRadio = this.Radio;
            Percent l_CurrentRadioIxRank = double.NaN;
            Percent l_InterferingRadioIxRank = double.NaN;
            double l_TmpPercentFalseValue = double.NaN;

            InterferingStudy l_InterferingStudy = this.InterferingStudy;
            if (l_InterferingStudy != null && l_CurrentRadio != null)
            {
                List<SingleRadioPropagation> l_InterferingRadiosSRP = l_InterferingStudy.GetSingleRadioPropagationList(true);
                if (l_InterferingRadiosSRP != null && l_InterferingRadiosSRP.Count > 0)
                {
                    foreach (SingleRadioPropagation l_InterferingRadioSRP in l_InterferingRadiosSRP)
                    {
                        l_InterferingRadioIxRank = l_InterferingRadioSRP.IxRank;
                        if (!l_InterferingRadioIxRank.IsNaN())
                        {
                            // The first non-NaN rank seeds the minimum, and later ones replace it
                            // only when they are smaller.
                            if (double.IsNaN(l_TmpPercentFalseValue))
                            {
                                l_TmpPercentFalseValue = l_InterferingRadioIxRank.Value;
                            }
                            else
                            {
                                if (l_InterferingRadioIxRank.Value < l_TmpPercentFalseValue)
                                {
                                    l_TmpPercentFalseValue = l_InterferingRadioIxRank.Value;
                                }
                            }
                        }
                    }
                    l_CurrentRadioIxRank = l_TmpPercentFalseValue;
                }
                else
                {
                    l_CurrentRadioIxRank = 0;
                }
            }

            // Written in every case, so an earlier rank is overwritten even when the new result is
            // NaN.
            m_IxRank = l_CurrentRadioIxRank;
        }

        public bool IsInterferingRadiosAvailable()
        {
            // False when no interfering study has been created yet; otherwise the study decides.
            if (m_InterferingStudy == null)
            {
                return false;
            }
            return m_InterferingStudy.IsInterferingRadiosAvailable();
        }

        /// <summary>
        /// The fs matrix for this study
        /// </summary>
        public PropagationMatrix GetFSMatrix_TalkOut()
        {
            // Returns whichever matrix GetFirtsObject yields from the collection rather than
            // looking one up by name; the collection must be non-null.
            PropagationMatrix l_Matrix = PropagationMatricesCollection.GetFirtsObject();
            return l_Matrix;
        }

        /// <summary>
        /// The talk back matrix for this study, null if not present
        /// </summary>
        public TalkBackMatrix GetFSMatrix_TalkBack()
        {
            // Found only under the literal key "Talk Back Matrix", so a talk-back matrix stored
            // under any other Name is not returned; an object under that key that is not a
            // TalkBackMatrix comes back null from the as cast.
            if (!PropagationMatricesCollection.ContainsKey("Talk Back Matrix"))
            {
                return null;
            }
            TalkBackMatrix l_Matrix = PropagationMatricesCollection.Get("Talk Back Matrix") as TalkBackMatrix;
            return l_Matrix;
        }

        /// <summary>
        /// Calculates the talk-out matrix first and then the talk-back matrix, each after pointing
        /// its descriptor at this object's radio and initializing the area extent from that
        /// descriptor. A matrix without a descriptor logs an error and returns false at once,
        /// skipping any later calculation. The same task item is passed to both calculations, and
        /// each area extent must be non-null.
        /// </summary>
        public object CalculateMatrices(TaskItem a_TaskItem)
        {
            
            PropagationMatrix talkOutMatrix = GetFSMatrix_TalkOut();
            if (talkOutMatrix != null)
            {
                PropagationMatrixDescriptor l_PropagationMatrixDescriptorToUse = talkOutMatrix.PropagationMatrixDescriptor;
                if (l_PropagationMatrixDescriptorToUse == null)
                {
                    Log.Error("Missing Propagation Matrix Descriptor for " + Radio.Name);
                    return false;
                }
                // The radio is reassigned before Initialize so that the extent is computed for
                // this object's current radio, even if the descriptor was cloned or deserialized
                // holding another.
                l_PropagationMatrixDescriptorToUse.Radio = this.Radio;
                IPropagationAreaExtent l_AreaExtent = l_PropagationMatrixDescriptorToUse.AreaExtent;
                l_AreaExtent.Initialize(l_PropagationMatrixDescriptorToUse);
                talkOutMatrix.CalculateMatrix(a_TaskItem);
            }
            TalkBackMatrix talkBackMatrix = GetFSMatrix_TalkBack();
            if (talkBackMatrix != null)
            {
                PropagationMatrixDescriptor l_PropagationMatrixDescriptorToUse = talkBackMatrix.PropagationMatrixDescriptor;
                if (l_PropagationMatrixDescriptorToUse == null)
                {
                    Log.Error("Missing Propagation Matrix Descriptor for " + Radio.Name);
                    return false;
                }
                l_PropagationMatrixDescriptorToUse.Radio = this.Radio;
                IPropagationAreaExtent l_AreaExtent = l_PropagationMatrixDescriptorToUse.AreaExtent;
                l_AreaExtent.Initialize(l_PropagationMatrixDescriptorToUse);
                talkBackMatrix.CalculateMatrix(a_TaskItem);
            }
            return true;
        }
    }
}
