/*
 * Holds a two-ended radio path (start and end locations, antenna heights, optional radios, terrain
 * and propagation-model settings) and recomputes its terrain profile when an edited value changes.
 * Most property setters end in SetModified, which marks the profile modified, raises
 * PathProfileChangedEvent and calls CalculateProfile. CalculateProfile runs a TaskItem whose
 * delegate extracts terrain between the two points, scans obstruction points and runs the
 * field-strength step; the task's completion handler clears the modified flag and raises
 * PathProfileCalculatedEvent. Antenna heights are held either above ground or as radiation-centre
 * height above mean sea level, converted through the elevations at the profile's first and last
 * points. Profiles persist through a versioned ISerializable layout, written by Save and read back
 * by Load.
 */
using System;

using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Helpers;
using LibCore.Units;
using LibRasterEngine;

using LibRadioEngineering;
using LibRadioEngineering.Interfaces;
using LibRadioEngineering.Antenna;

using LibPointCollections.Geo;
using LibGeotools;
using LibRadioDatabases;
using System.Drawing.Imaging;

namespace LibPropagation
{
    /// <summary>
    /// Persistence is custom: the runtime uses GetObjectData and the (SerializationInfo,
    /// StreamingContext) constructor instead of field-by-field serialization, so only the keys
    /// written there survive a Save and Load.
    /// </summary>
    [Serializable]
    public class PathProfile : ISerializable
    {
        /// <summary>
        /// Raised by SetModified on every accepted edit, before the recalculation task is started.
        /// </summary>
        public event EventHandler PathProfileChangedEvent;
        public void FirePathProfileChangedEvent()
        {
            // The check skips raising when no handler is attached; the event arguments are always
            // null.
            if (PathProfileChangedEvent != null)
                PathProfileChangedEvent(this, null);
        }

        public event TaskItemEventHandler PathProfileProgressEvent;
        /// <summary>
        /// Forwards task progress to listeners, passing the TaskItem itself as the sender instead
        /// of this profile.
        /// </summary>
        public void FirePathProfileProgressEvent(TaskItem a_TaskItem)
        {
            if (PathProfileProgressEvent != null)
                PathProfileProgressEvent(a_TaskItem, null);
        }

        /// <summary>
        /// Raised from inside the task delegate when terrain extraction throws, so handlers run
        /// wherever that delegate runs.
        /// </summary>
        public event EventHandler PathProfileFailedEvent;
        public void FirePathProfileFailedEvent()
        {
            if (PathProfileFailedEvent != null)
                PathProfileFailedEvent(this, null);
        }

        #region const

        /// <summary>
        /// Written first by GetObjectData; the deserialization constructor reads it to decide which
        /// keys exist. Version 1 streams carry no m_Name, so a new key needs a higher version and a
        /// guarded read.
        /// </summary>
        public const int c_ClassVersion = 2;

        #endregion

        #region event

        /// <summary>
        /// Raised by the task completion handler once a calculation has finished and m_Modified has
        /// been cleared.
        /// </summary>
        public event EventHandler PathProfileCalculatedEvent;
        public void FirePathProfileCalculatedEvent() 
        {
            if (PathProfileCalculatedEvent != null)
                PathProfileCalculatedEvent(this, null);
        }

        #endregion // event

        #region Serializable fields

        private string m_Name = "Profile";
        /// <summary>
        /// Read and written by the Enabled property, which does not trigger a recalculation.
        /// </summary>
        private bool m_Enabled = true;
        /// <summary>
        /// GetObjectData writes this flag and the deserialization constructor reads it back; under
        /// ISerializable this marker does not keep it out of the stream.
        /// </summary>
        [NonSerialized]
        private bool m_Modified = false;
        private string m_StartLocationName = "TX";
        private LatLon m_StartLocationLatLon = LatLon.Empty;
        /// <summary>
        /// Start antenna height above ground, used when m_AntennaHeightType is AntennaHeight; the
        /// start radio setter overwrites it with the radio's AGL height.
        /// </summary>
        private Meter m_StartAntennaHeigh = (Meter)70;
        /// <summary>
        /// Start radiation-centre height above mean sea level; NaN until set directly or derived
        /// from the ground elevation. It is not among the serialized keys, so a loaded profile
        /// starts with NaN here.
        /// </summary>
        private Meter m_StartAntennaRCAMSL = (Meter)Double.NaN;
        /// <summary>
        /// Chooses which of the AGL and RC-AMSL heights is stored as given; the other is derived
        /// from the terrain profile's end elevations.
        /// </summary>
        private HeightTypeEnum m_AntennaHeightType = HeightTypeEnum.AntennaHeight;
        private IRadio m_StartRadio = null;
        private string m_EndLocationName = "RX";
        private LatLon m_EndLocationLatLon = LatLon.Empty;
        private Meter m_EndAntennaHeigh = (Meter)2.0;
        private Meter m_EndAntennaRCAMSL = (Meter)Double.NaN;
        private IRadio m_EndRadio = null;
        /// <summary>
        /// Cached by RecalculateLengthAndBearing; the Bearing setter uses it to place the end
        /// point. The Length getter does not read it and computes the distance afresh.
        /// </summary>
        private Kilometer m_Length = (Kilometer)Double.NaN;
        private Degree m_Bearing = (Degree)Double.NaN;
        /// <summary>
        /// Sample spacing handed to ExtractTerrainProfile and, through a cast to Kilometer, to the
        /// terrain descriptor used by CalculateFS.
        /// </summary>
        private Meter m_PointSpacing = (Meter)100;
        /// <summary>
        /// Passed to the TerrainProfile when it is built, to each extraction and to the terrain
        /// descriptor; the kFactor setter keeps the profile's own KFactor in step.
        /// </summary>
        private double m_kFactor = 1.333;
        private bool m_Apply_kFactor = true;
        private bool m_UseTerrainInterpolation = false;
        /// <summary>
        /// Terrain raster group name. CalculateProfile reads this field directly and stops while it
        /// is null or empty; the TerrainDataSource getter fills it with the default group on first
        /// read.
        /// </summary>
        private string m_TerrainDataSource = null;
        private Megahertz m_Frequency = (Megahertz)Double.NaN;
        private int m_FresnelZoneNumber = 1;
        private double m_FresnelClearanceRatio = 0.6;

        /// <summary>
        /// Shared by reference in CopyFrom, so two profiles may point at the same settings object.
        /// </summary>
        private PathProfileSettings m_PathProfilePropagationSettings = null;
        private TerrainProfile m_TerrainProfile = null;
        private IPropagationModelProperties m_PropagationModelProperties = null;
        private PropagationTerrainDescriptor m_PropagationTerrainDescriptor = null;

        /// <summary>
        /// Created on the first calculation and reused after that; it is not among the serialized
        /// keys, so a loaded profile has none until it is recalculated.
        /// </summary>
        private PathObstructionPoints m_ObstructionPoints = null;

        #endregion // Serializable fields

        #region non-Serializable fields

        /// <summary>
        /// Holds the task started by the most recent CalculateProfile call; each call replaces the
        /// reference.
        /// </summary>
        [NonSerialized]
        private TaskItem m_CalculateProfileTaskItem = null;

        #endregion // non-Serializable fields

        #region Customized Display

        /// <summary>
        /// Display strings mapped to and from HeightTypeEnum by AntennaHeightTypeString; the setter
        /// matches them exactly, so a changed text also changes what the setter accepts.
        /// </summary>
        private const string c_AntennaAGLString = "Antenna AGL";
        private const string c_AntennaRCAMSLString = "Antenna RC-AMSL";
        #endregion // customized display

        #region enums

        public enum HeightTypeEnum
        {
            AntennaHeight,
            RadiationCenterHeight,
        }

        #endregion

        /// <summary>
        /// Builds the terrain profile with the current k-factor, so the profile exists before any
        /// extraction and the height getters can test NumPoints on it.
        /// </summary>
        public PathProfile()
        {
            m_TerrainProfile = new TerrainProfile(2048, 10, true, GeoCalcMethodEnum.Ellipsoid, m_kFactor);
        }

        /// <summary>
        /// Chains to the default constructor for the terrain profile and sets the two endpoints
        /// without calling SetModified, so nothing is calculated until a later edit.
        /// </summary>
        public PathProfile(LatLon a_StartLatLon, LatLon a_EndLatLon) : this()
        {
            m_StartLocationLatLon = a_StartLatLon;
            m_EndLocationLatLon = a_EndLatLon;
        }

        public PathProfile(PathProfile rhs)
        {

        }


        #region ISerializable

        /// <summary>
        /// Field initializers still run before this body, so every value not read here keeps its
        /// initializer (antenna height type AGL, RC-AMSL heights NaN, no obstruction points).
        /// m_Name keeps "Profile" when the stream's version is 1.
        /// </summary>
        public PathProfile(SerializationInfo info, StreamingContext context)
        {
            // Reading the version first lets later keys be read conditionally.
            int version = info.GetInt32("c_ClassVersion");
            if (version > 1)
            {
                m_Name = info.GetString("m_Name");
            }
            m_Enabled = info.GetBoolean("m_Enabled");
            m_Modified = info.GetBoolean("m_Modified");
            m_StartLocationName = info.GetString("m_StartLocationName");
            m_StartLocationLatLon = (LatLon)info.GetValue("m_StartLocationLatLon", typeof(LatLon));
            // Unit values travel as plain doubles and are cast back to their unit types here.
            m_StartAntennaHeigh = (Meter)info.GetDouble("m_StartAntennaHeigh");
            // The radios are read as objects and cast with as, so a missing or mismatched value
            // becomes null instead of throwing.
            m_StartRadio = (info.GetValue("m_StartRadio", typeof(IRadio)) as IRadio);
            m_EndLocationName = info.GetString("m_EndLocationName");
            m_EndLocationLatLon = (LatLon)info.GetValue("m_EndLocationLatLon", typeof(LatLon));
            m_EndAntennaHeigh = (Meter)info.GetDouble("m_EndAntennaHeigh");
            m_EndRadio = (info.GetValue("m_EndRadio", typeof(IRadio)) as IRadio);
            m_Length = (Kilometer)info.GetDouble("m_Length");
            m_Bearing = (Degree)info.GetDouble("m_Bearing");
            m_PointSpacing = (Meter)info.GetDouble("m_PointSpacing");
            m_kFactor = info.GetDouble("m_kFactor");
            m_Apply_kFactor = info.GetBoolean("m_Apply_kFactor");
            m_TerrainDataSource = info.GetString("m_TerrainDataSource");
            m_Frequency = (Megahertz)info.GetDouble("m_Frequency");
            m_FresnelZoneNumber = info.GetInt32("m_FresnelZoneNumber");
            m_FresnelClearanceRatio = info.GetDouble("m_FresnelClearanceRatio");

            // The nested objects are stored whole, so their types must themselves be serializable
            // and resolvable on load.
            m_PathProfilePropagationSettings = (info.GetValue("m_PathProfilePropagationSettings", typeof(PathProfileSettings)) as PathProfileSettings);
            m_TerrainProfile = (info.GetValue("m_TerrainProfile", typeof(TerrainProfile)) as TerrainProfile);

            m_PropagationModelProperties = (info.GetValue("m_PropagationModelProperties", typeof(IPropagationModelProperties)) as IPropagationModelProperties);

            m_PropagationTerrainDescriptor = (info.GetValue("m_PropagationTerrainDescriptor", typeof(PropagationTerrainDescriptor)) as PropagationTerrainDescriptor);
        }

        /// <summary>
        /// Writes the key set the deserialization constructor expects; adding a key here needs a
        /// matching read there and a raised c_ClassVersion.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("c_ClassVersion", c_ClassVersion);
            info.AddValue("m_Name", m_Name);
            info.AddValue("m_Enabled", m_Enabled);
            info.AddValue("m_Modified", m_Modified);
            info.AddValue("m_StartLocationName", m_StartLocationName);
            info.AddValue("m_StartLocationLatLon", m_StartLocationLatLon);
            info.AddValue("m_StartAntennaHeigh", (double)m_StartAntennaHeigh);
            info.AddValue("m_StartRadio", m_StartRadio);
            info.AddValue("m_EndLocationName", m_EndLocationName);
            info.AddValue("m_EndLocationLatLon", m_EndLocationLatLon);
            info.AddValue("m_EndAntennaHeigh", (double)m_EndAntennaHeigh);
            info.AddValue("m_EndRadio", m_EndRadio);
            info.AddValue("m_Length", (double)m_Length);
            // Bearing is written through .Value while the other unit fields use a cast to double;
            // both store a plain double.
            info.AddValue("m_Bearing", m_Bearing.Value);
            info.AddValue("m_PointSpacing", (double)m_PointSpacing);
            info.AddValue("m_kFactor", m_kFactor);
            info.AddValue("m_Apply_kFactor", m_Apply_kFactor);
            info.AddValue("m_TerrainDataSource", m_TerrainDataSource);
            info.AddValue("m_Frequency", (double)m_Frequency);
            info.AddValue("m_FresnelZoneNumber", m_FresnelZoneNumber);
            info.AddValue("m_FresnelClearanceRatio", m_FresnelClearanceRatio);

            info.AddValue("m_PathProfilePropagationSettings", m_PathProfilePropagationSettings);
            info.AddValue("m_TerrainProfile", m_TerrainProfile);

            info.AddValue("m_PropagationModelProperties", m_PropagationModelProperties);

            info.AddValue("m_PropagationTerrainDescriptor", m_PropagationTerrainDescriptor);
        }

        #endregion // ISerializable

        #region methods

        /// <summary>
        /// Central change hook reached by most setters, CopyFrom and Clear. The changed event fires
        /// before the calculation is queued, and CalculateProfile may return at once when the
        /// locations or the terrain source do not qualify.
        /// </summary>
        private void SetModified()
        {
            // Each setter returns before this when its value is unchanged (an unset NaN unit value
            // too): the editor writes every bound value back, also while its form closes, and each
            // call starts a calculation.
            m_Modified = true;
            FirePathProfileChangedEvent();
            CalculateProfile();
        }

        /// <summary>
        /// Copies name, location, AGL height and frequency from the start radio, then refreshes the
        /// cached length and bearing. A null radio leaves all these fields as they were.
        /// </summary>
        private void PopulateStartRadioRelatedFileds() 
        { 
            if (m_StartRadio != null)
            {
                m_StartLocationName = m_StartRadio.Name;
                m_StartLocationLatLon = m_StartRadio.LocationLatLon;
                m_StartAntennaHeigh = m_StartRadio.AntennaHeightAGL;
                m_Frequency = m_StartRadio.Frequency;

                RecalculateLengthAndBearing();
            }
        }

        /// <summary>
        /// Like the start radio copy, but it leaves the frequency unchanged, so the profile
        /// frequency follows the start radio only.
        /// </summary>
        private void PopulateEndRadioRelatedFileds()
        {
            if (m_EndRadio != null)
            {
                m_EndLocationName = m_EndRadio.Name;
                m_EndLocationLatLon = m_EndRadio.LocationLatLon;
                m_EndAntennaHeigh = m_EndRadio.AntennaHeightAGL;

                RecalculateLengthAndBearing();
            }
        }

        /// <summary>
        /// Fills m_Bearing and m_Length through out parameters using the ellipsoid method; if
        /// either endpoint is empty both become NaN.
        /// </summary>
        private void RecalculateLengthAndBearing()
        {
            if (!m_EndLocationLatLon.IsEmpty && !m_StartLocationLatLon.IsEmpty)
            {
                GeoCalc.GetBearingAndDistance(m_StartLocationLatLon, m_EndLocationLatLon, GeoCalcMethodEnum.Ellipsoid, out m_Bearing, out m_Length);
            }
            else
            {
                m_Bearing = Degree.NaN;
                m_Length = Kilometer.NaN;
            }
        }

        /// <summary>
        /// A location counts as valid only when both endpoints are set, none of the four
        /// coordinates is exactly zero, and their distance is at least 0.001 km and below 8000 km.
        /// A point on the equator or the prime meridian therefore fails, and an exception while
        /// measuring yields false.
        /// </summary>
        private bool IsValidStartEndLocation()
        {
            if (!m_EndLocationLatLon.IsEmpty && !m_StartLocationLatLon.IsEmpty &&
                m_EndLocationLatLon.Lat != 0 && m_EndLocationLatLon.Lon != 0 &&
                m_StartLocationLatLon.Lat != 0 && m_StartLocationLatLon.Lon != 0)
            {
                try
                {
                    // Subtracting two LatLon values gives the distance between them in kilometres.
                    Kilometer checkLength = m_EndLocationLatLon - m_StartLocationLatLon;
                    if (checkLength >= (Kilometer)0.001 && checkLength < (Kilometer)8000)
                    { 
                        return true;
                    }
                }
                catch
                {
                }
            }
            return false;
        }

        /// <summary>
        /// Returns without a task when the endpoints fail IsValidStartEndLocation or no terrain
        /// group is set, so edits made before both points exist only raise the changed event.
        /// </summary>
        private void CalculateProfile()
        {
            if (IsValidStartEndLocation() == false)
            { 
                return;
            }

            if (String.IsNullOrEmpty(m_TerrainDataSource))
            {
                return;
            }

            // threaded
            TaskItemDelegate taskItemDelegate = new TaskItemDelegate(this.CalculateProfileThread);
            // The task runs CalculateProfileThread with this profile as its state; its completed,
            // cancelled and progress events are routed to the handlers below.
            TaskItem newTaskItem = new TaskItem("Calculate Path Profile", "Calculate Path Profile",
                null, 0, WorkItemPriority.Normal, true, taskItemDelegate, this, null);
            m_CalculateProfileTaskItem = newTaskItem;
            newTaskItem.Tag = this;
            newTaskItem.TaskCompletedEvent += new LibCore.TaskItemEventHandler(this.OnTaskCompletedEvent_CalculateProfile);
            newTaskItem.TaskCancelledEvent += new LibCore.TaskItemEventHandler(this.OnTaskCancelledEvent_CalculateProfile);
            newTaskItem.TaskProgressEvent += new LibCore.TaskItemEventHandler(this.OnTaskProgressEvent_CalculateProfile);
            newTaskItem.ExecuteTaskItem();
        }

        /// <summary>
        /// Task body run by the TaskItem. It sets progress over 0..2, extracts the terrain profile
        /// between the two points, then scans obstruction points, runs the Fresnel step and runs
        /// CalculateFS, in that order, and finally marks the task completed.
        /// </summary>
        private object CalculateProfileThread(TaskItem a_Task)
        {
            // A task cancelled before it starts is acknowledged and the body ends with false.
            if (a_Task != null && a_Task.Cancelled)
            {
                a_Task.AcknowledgeCancel();
                return false;
            }

            if (a_Task != null)
            {
                // InitializeTask clears the cancel flag so the later checks in CalculateFS see
                // only new cancellations.
                a_Task.InitializeTask(); // clear cancel flag
                a_Task.InitializeTaskProgress(0, 2, 1);
            }
            a_Task.ProgressValue = 1;

            
            try
            {
                // Terrain is sampled every m_PointSpacing along the ellipsoid path using the
                // current k-factor; the obstruction and field-strength steps below work on this
                // extracted profile.
                m_TerrainProfile.ExtractTerrainProfile(m_StartLocationLatLon, m_EndLocationLatLon, m_PointSpacing,
                    m_kFactor, true, m_TerrainDataSource, GeoCalcMethodEnum.Ellipsoid);
            }
            catch (Exception)
            {
                // On failure the task is flagged as failed and then cancelled, and the failed
                // event is raised before the body returns false; the later steps do not run.
                a_Task.IsFailed = true;
                a_Task.Cancel();
                FirePathProfileFailedEvent();
                return false;
            }

            CalculateObstructionPoints(a_Task);

            CalculateFresnelZones(a_Task);

            CalculateFS(a_Task);

            if (a_Task != null)
            {
                a_Task.Completed();
            }

            return true;
        }

        /// <summary>
        /// Creates the obstruction point set once, bound to this profile, and rescans it on every
        /// calculation so it follows the newly extracted terrain.
        /// </summary>
        private object CalculateObstructionPoints(TaskItem a_Task)
        {
            if (m_ObstructionPoints == null)
            {
                m_ObstructionPoints = new PathObstructionPoints(this);
            }
            m_ObstructionPoints.Scan();
            return true;
        }

        private object CalculateFresnelZones(TaskItem a_Task)
        {
            LibCore.Nop.Line();
            return true;
        }

        /// <summary>
        /// Field-strength step. It resolves model settings, builds a propagation calculator,
        /// initializes and pre-calculates it for the start radio and the profile's terrain
        /// settings, then walks 360 radials. Each failure path cancels and acknowledges the task,
        /// logs, and returns false.
        /// </summary>
        public object CalculateFS(TaskItem a_Task)
        {
            HeteroData calculationData = new HeteroData(16);

            // When no model settings are set, the manager's default settings are stored in the
            // field, so later calls reuse the same object.
            if (m_PropagationModelProperties == null)
            {
                m_PropagationModelProperties = DefaultPropagationObjectsManager.Instance.GetDefaultPropagationModelProperties(true);
            }

            // The calculator type follows the model settings; a null result means no calculator
            // could be made for them.
            IPropagationCalculator propagationCalculator = PropagationCalculatorHelper.CreatePropagationCalculator(m_PropagationModelProperties);
            if (propagationCalculator == null)
            {
                if (a_Task != null)
                {
                    a_Task.CancelAndAcknowledge();
                }
                Log.Error("Cannot Instantiate Propagation Calculator");
                return false;
            }

            // The descriptor builds a new terrain descriptor from the current terrain source,
            // spacing and k-factor; the m_PropagationTerrainDescriptor field is not used here.
            PropagationMatrixDescriptor matrixDescriptor = new PropagationMatrixDescriptor();
            matrixDescriptor.Radio = m_StartRadio;
            matrixDescriptor.PropagationTerrainDescriptor = new PropagationTerrainDescriptor(m_TerrainDataSource, (Kilometer)m_PointSpacing, m_kFactor);

            try
            {
                propagationCalculator.Initialize(matrixDescriptor);
                // PreCalculate fills calculationData; the radial loop depends on the
                // "HAATPolarList" entry it leaves there.
                propagationCalculator.PreCalculate(matrixDescriptor, calculationData);
            }
            catch (Exception e)
            {
                if (a_Task != null)
                {
                    a_Task.CancelAndAcknowledge();
                }
                Log.Error("Cannot Instantiate Propagation calculator in CalculateFS", e);
                return false;
            }

            IRadio radio = m_StartRadio;
            if (radio == null)
            {
                if (a_Task != null)
                {
                    a_Task.CancelAndAcknowledge();
                }
                Log.Error("Missing Start Radio in CalculateFS");
                return false;
            }
            AntennaPattern antennaPattern = radio.AntennaPattern;
            Megahertz frequency = radio.Frequency;
            Watt erp = radio.ERP;

            // One radial per degree: 360 radials give a step of 360 / 360 = 1 degree, so radial 45
            // is azimuth 45.
            int numRadials = 360;
            double radialStep = 360.0 / numRadials;

            // The as cast yields null when PreCalculate left no entry under this key or left one
            // of another type, and either case ends the step.
            PolarPointList2D haatList = calculationData.GetData("HAATPolarList") as PolarPointList2D;
            if (haatList == null)
            {
                if (a_Task != null)
                {
                    a_Task.CancelAndAcknowledge();
                }
                Log.Error("Error during Contour Calculations");
                return false;
            }

            for (int radial = 0; radial < numRadials; radial++)
            {
                if (a_Task != null)
                {
                    // Cancellation is polled once per radial, so a cancel request stops the loop
                    // at the next degree.
                    if (a_Task.Cancelled)
                    {
                        a_Task.AcknowledgeCancel();
                        return false;
                    }
                    // Progress advances on radials 0, 8, 16, … 352, which is 45 increments over
                    // the whole sweep.
                    if (radial % 8 == 0)
                    {
                        a_Task.ProgressValue = a_Task.ProgressValue + 1;
                    }
                }

                Degree azimuth = (Degree)(radialStep * radial);
                if (antennaPattern != null && antennaPattern.IsDirectionalPattern)
                {
                    double relativeField = antennaPattern.GetAntennaField(azimuth.Value, 0);
                    Watt radialErp = erp * (Watt)Math.Pow(relativeField, 2);
                    dBµ.Convert(radialErp, frequency);
                }

                haatList.GetValue(azimuth.Value);

                double extentDistance = BestFitAreaExtent.BestFitDistance((Watt)(radio.ERP.Value * 2), radio.AntennaHeightAGL, (dBµ)0);
                extentDistance = extentDistance * 3 + 100;
            }

            return true;
        }
        #endregion // methods

        #region Events

        /// <summary>
        /// Subscribed to the task's completion event. It clears m_Modified before raising
        /// PathProfileCalculatedEvent, so handlers see the profile as up to date.
        /// </summary>
        private void OnTaskCompletedEvent_CalculateProfile(TaskItem a_TaskItem, EventArgs a_EventArgs)
        {
            if (a_TaskItem == null)
            {
                Log.Error("Invalid TaskItem in OnTaskCompletedEvent");
                return;
            }

            m_Modified = false;
            FirePathProfileCalculatedEvent();
            
        }

        /// <summary>
        /// Subscribed to the task's progress event and relays it to PathProfileProgressEvent.
        /// </summary>
        private void OnTaskProgressEvent_CalculateProfile(TaskItem a_TaskItem, EventArgs a_EventArgs)
        {
            if (a_TaskItem == null)
            {
                Log.Error("Invalid TaskItem in OnTaskCompletedEvent");
                return;
            }

            FirePathProfileProgressEvent(a_TaskItem);
        }

        /// <summary>
        /// Subscribed to the task's cancel event; a non-null task needs no further handling here.
        /// </summary>
        private void OnTaskCancelledEvent_CalculateProfile(TaskItem a_TaskItem, EventArgs a_EventArgs)
        {
            if (a_TaskItem == null)
            {
                Log.Error("Invalid TaskItem in OnTaskCancelledEvent");
            }
        }
        #endregion // Events

        #region file manipulation

        /// <summary>
        /// Writes this profile through GetObjectData into a file that is created or overwritten.
        /// Errors are logged, not thrown, so the caller gets no failure signal.
        /// </summary>
        public void Save(string a_FullFileName)
        {
             if (String.IsNullOrEmpty(a_FullFileName))
             {
                 Log.Error("Missing FileName. Cannot Save PathProfile");
                 return;
             }
             try
             {
                 FileStream fs = new FileStream(a_FullFileName, FileMode.Create);
                 BinaryFormatter bf = new BinaryFormatter();
                 bf.Serialize(fs, (object)this);
                 fs.Flush();
                 fs.Close();
             }
             catch (Exception e)
             {
                Log.Error("Exception thrown while Saving Pathprofile " + a_FullFileName, e);
             }
        }

        /// <summary>
        /// Returns null for an empty name, a missing file, a read error or a file holding another
        /// type. For a missing file both the not-found and the invalid-object messages are logged,
        /// since o stays null.
        /// </summary>
        public static PathProfile Load(string a_FullFileName)
        {
            Object o = null;
            if (String.IsNullOrEmpty(a_FullFileName))
            {
                return null;
            }

            try
            {
                if (FileHelper.IsExisting(a_FullFileName))
                {
                    FileStream fs = new FileStream(a_FullFileName, FileMode.Open);
                    BinaryFormatter bf = new BinaryFormatter();
                    // Type names stored in the stream are resolved through
                    // SerializationTypesBinder during deserialization.
                    bf.Binder = new SerializationTypesBinder();
                    o = bf.Deserialize(fs);
                    fs.Close();
                }
                else
                {
                    Log.Error("Cannot find Path Profile " + a_FullFileName);
                }
            }
            catch (Exception e)
            {
                Log.Error("Exception thrown while Loading PathProfile " + a_FullFileName, e);
                return null;
            }

            if (o is PathProfile)
            {
                return o as PathProfile;
            }
            else
            {
                Log.Error("The File " + a_FullFileName + " does not have a valid PathProfile object");
                return null;
            }
        }

        #endregion // file manipulation

        /// <summary>
        /// Copies values from rhs and shares its reference fields: the radios, settings and
        /// TerrainProfile objects become the same instances in both profiles, so a later extraction
        /// on one rewrites the terrain seen by the other. It ends with SetModified, which can start
        /// a recalculation.
        /// </summary>
        public void CopyFrom(PathProfile rhs)
        {
            m_Enabled = rhs.m_Enabled;
            m_Modified = rhs.m_Modified;
            m_StartLocationName = rhs.m_StartLocationName;
            m_StartLocationLatLon = rhs.m_StartLocationLatLon;
            m_StartAntennaHeigh = rhs.m_StartAntennaHeigh;
            m_StartRadio = rhs.m_StartRadio;
            m_EndLocationName = rhs.m_EndLocationName;
            m_EndLocationLatLon = rhs.m_EndLocationLatLon;
            m_EndAntennaHeigh = rhs.m_EndAntennaHeigh;
            m_EndRadio = rhs.m_EndRadio;
            m_Length = rhs.m_Length;
            m_Bearing = rhs.m_Bearing;
            m_PointSpacing = rhs.m_PointSpacing;
            m_kFactor = rhs.m_kFactor;
            m_TerrainDataSource = rhs.m_TerrainDataSource;
            m_Frequency = rhs.m_Frequency;
            m_FresnelClearanceRatio = rhs.m_FresnelClearanceRatio;
            m_PathProfilePropagationSettings = rhs.m_PathProfilePropagationSettings;
            m_TerrainProfile = rhs.m_TerrainProfile;
            m_PropagationModelProperties = rhs.m_PropagationModelProperties;
            m_PropagationTerrainDescriptor = rhs.m_PropagationTerrainDescriptor;

            SetModified();
        }

        /// <summary>
        /// Resets this profile to start and end defaults and builds a fresh TerrainProfile. Because
        /// both locations become empty, the SetModified call raises the changed event but starts no
        /// calculation.
        /// </summary>
        public void Clear()
        {
            m_Name = "Profile";
            m_Enabled = true;
            m_Modified = false;
            m_StartLocationName = "TX";
            m_StartLocationLatLon = LatLon.Empty;
            m_StartAntennaHeigh = (Meter)70;
            m_StartRadio = null;
            m_EndLocationName = "RX";
            m_EndLocationLatLon = LatLon.Empty;
            m_EndAntennaHeigh = (Meter)2;
            m_EndRadio = null;
            m_Length = Kilometer.NaN;
            m_Bearing = Degree.NaN;
            m_PointSpacing = (Meter)100;
            m_kFactor = 1.333;
            m_TerrainDataSource = null;
            m_Frequency = Megahertz.NaN;
            m_FresnelClearanceRatio = 0.5;

            m_PathProfilePropagationSettings = null;
            m_TerrainProfile = new TerrainProfile(2048, 10, true, GeoCalcMethodEnum.Ellipsoid, m_kFactor);
            m_PropagationModelProperties = null;
            m_PropagationTerrainDescriptor = null;
            SetModified();
        }


        public string Name
        {
            get { return m_Name; }
            // Equal values return early, so rebinding the same text neither raises events nor
            // recalculates.
            set {
                if (value == m_Name) return;
                m_Name = value;
                SetModified();
            }
        }

        /// <summary>
        /// Changing Enabled does not call SetModified, so it neither raises the changed event nor
        /// recalculates.
        /// </summary>
        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public string StartLocationName
        {
            get { return m_StartLocationName; }
            set {
                if (value == m_StartLocationName) return;
                m_StartLocationName = value;
                SetModified();
            }
        }


        [Browsable(false)]
        public LatLon StartLocationLatLon
        {
            get { return m_StartLocationLatLon; }
            // This setter has no equality check: every assignment, including the same point,
            // raises the changed event and may start a calculation. It also leaves the cached
            // m_Length and m_Bearing as they were.
            set {
                m_StartLocationLatLon = value;
                SetModified();
            }
        }

        [Category("Start Location")]
        [Browsable(true)]
        [Description("Latitude")]
        [DisplayName("Latitude")]
        public String StartLocationLatitude
        {
            get { return (m_StartLocationLatLon.ToStringLat()); }
            set
            {
                // Compared as formatted text, so an input that parses to the current latitude but
                // is written differently still counts as a change.
                if (value == StartLocationLatitude) return;
                // Only the latitude of the stored point changes; the longitude stays.
                m_StartLocationLatLon.Lat = LatLon.GetLatFromString(value);
                SetModified();
            }
        }

        [Category("Start Location")]
        [Browsable(true)]
        [Description("Longitude")]
        [DisplayName("Longitude")]
        public String StartLocationLongitude
        {
            get { return (m_StartLocationLatLon.ToStringLon()); }
            set
            {
                if (value == StartLocationLongitude) return;
                m_StartLocationLatLon.Lon = LatLon.GetLonFromString(value);
                SetModified();
            }
        }


        
        [Category("Antenna")]
        [Browsable(true)]
        [Description("Start Antenna Height Type")]
        [DisplayName("Start Antenna Height Type")]
        public HeightTypeEnum AntennaHeightType
        {
            get { return m_AntennaHeightType; }
            // Switching the type does not call SetModified and converts no stored value; the
            // height getters simply start deriving from the other field.
            set
            {
                m_AntennaHeightType = value;
            }
        }

        [Category("Antenna")]
        [Browsable(true)]
        [Description("Start Antenna Height Type String")]
        [DisplayName("Start Antenna Height Type String")]
        public String AntennaHeightTypeString
        {
            get
            {
                switch (m_AntennaHeightType)
                {
                    case HeightTypeEnum.AntennaHeight:
                        return c_AntennaAGLString;
                    case HeightTypeEnum.RadiationCenterHeight:
                        return c_AntennaRCAMSLString;
                }
                return null;
            }
            // A string matching neither display constant leaves the type unchanged.
            set
            {
                switch (value)
                {
                    case c_AntennaAGLString:
                        m_AntennaHeightType = HeightTypeEnum.AntennaHeight;
                        break;

                    case c_AntennaRCAMSLString:
                        m_AntennaHeightType = HeightTypeEnum.RadiationCenterHeight;
                        break;
                }
            }
        }


        /// <summary>
        /// Always yields the height above ground. In RC-AMSL mode it is derived as RC-AMSL minus
        /// the first point's elevation: 350 m RC-AMSL over 300 m ground gives 50 m. Before any
        /// terrain points exist that mode gives NaN.
        /// </summary>
        public Meter StartAntennaHeigh
        {
            get
            {
                if (m_AntennaHeightType == HeightTypeEnum.AntennaHeight)
                {
                    return m_StartAntennaHeigh;
                }
                else if (m_TerrainProfile != null && m_TerrainProfile.NumPoints > 0)
                {
                    return m_StartAntennaRCAMSL - m_TerrainProfile.FirstPointElevation;
                }
                return Meter.NaN;
            }
            // In RC-AMSL mode the setter stores the AGL value and also recomputes RC-AMSL from the
            // first point's elevation, e.g. 300 m ground plus 50 m gives 350 m.
            set { 
                if (m_AntennaHeightType == HeightTypeEnum.AntennaHeight) 
                {
                    m_StartAntennaHeigh = value;
                }
                else
                {
                    m_StartAntennaHeigh = value;
                    m_StartAntennaRCAMSL  = m_TerrainProfile.FirstPointElevation + value;
                }
                SetModified();
            }
        }

        /// <summary>
        /// Always yields the height above mean sea level. In AGL mode it is the first point's
        /// elevation plus the AGL height: 300 m ground plus the default 70 m gives 370 m.
        /// </summary>
        public Meter StartRCAMSL
        {
            get
            {
                if (m_AntennaHeightType == HeightTypeEnum.RadiationCenterHeight)
                {
                    return m_StartAntennaRCAMSL;
                }
                else if (m_TerrainProfile != null && m_TerrainProfile.NumPoints > 0)
                {
                    return m_TerrainProfile.FirstPointElevation + m_StartAntennaHeigh;
                }
                return Meter.NaN;
            }
            // In AGL mode with terrain present, both fields are set, e.g. 370 m over 300 m ground
            // stores an AGL height of 70 m. In AGL mode without terrain nothing is stored, but
            // SetModified still runs.
            set
            {
                if (m_AntennaHeightType == HeightTypeEnum.RadiationCenterHeight)
                {
                    m_StartAntennaRCAMSL = value;
                }
                else if (m_TerrainProfile != null && m_TerrainProfile.NumPoints > 0)
                {
                    m_StartAntennaRCAMSL = value;
                    m_StartAntennaHeigh = value - m_TerrainProfile.FirstPointElevation;
                }
                SetModified();
            }
        }


        /// <summary>
        /// Reads or writes the stored field for the current type directly, with no terrain
        /// conversion, so it works before any terrain has been extracted.
        /// </summary>
        public Meter StartAntennaHeightOfSelectedType
        {
            get
            {
                switch (m_AntennaHeightType)
                {
                    case HeightTypeEnum.AntennaHeight:
                        return m_StartAntennaHeigh;
                        
                    case HeightTypeEnum.RadiationCenterHeight:
                        return m_StartAntennaRCAMSL;
                }
                return Meter.NaN;
            }
            set
            {
                // double.Equals treats NaN as equal to NaN, unlike ==, so writing NaN over an
                // unset NaN height is ignored.
                if (value.Value.Equals(StartAntennaHeightOfSelectedType.Value)) return;
                switch (m_AntennaHeightType)
                {
                    case HeightTypeEnum.AntennaHeight:
                        m_StartAntennaHeigh = value;
                        break;
                    case HeightTypeEnum.RadiationCenterHeight:
                        m_StartAntennaRCAMSL = value;
                        break;
                }
                SetModified();
            }
        }

        public IRadio StartRadio
        {
            get { return m_StartRadio; }
            // Assigning a radio first copies its name, location, height and frequency into the
            // profile, then raises the change. Setting null keeps the previously copied values.
            set {
                m_StartRadio = value; 
                PopulateStartRadioRelatedFileds();
                SetModified();
            }
        }

        public string EndLocationName
        {
            get { return m_EndLocationName; }
            set {
                if (value == m_EndLocationName) return;
                m_EndLocationName = value;
                SetModified();
            }
        }

        public LatLon EndLocationLatLon
        {
            get { return m_EndLocationLatLon; }
            set {
                m_EndLocationLatLon = value;
                SetModified();
            }
        }

        [Category("End Location")]
        [Browsable(true)]
        [Description("Latitude")]
        [DisplayName("Latitude")]
        public String EndLocationLatitude
        {
            get { return (m_EndLocationLatLon.ToStringLat()); }
            set
            {
                // Compared as formatted text, like the start latitude; only the end point's
                // latitude is replaced.
                if (value == EndLocationLatitude) return;
                m_EndLocationLatLon.Lat = LatLon.GetLatFromString(value);
                SetModified();
            }
        }

        [Category("End Location")]
        [Browsable(true)]
        [Description("Latitude")]
        [DisplayName("Latitude")]
        public String EndLocationLongitude
        {
            get { return (m_EndLocationLatLon.ToStringLon()); }
            set
            {
                if (value == EndLocationLongitude) return;
                m_EndLocationLatLon.Lon = LatLon.GetLonFromString(value);
                SetModified();
            }
        }

        /// <summary>
        /// AGL view of the end antenna, mirroring StartAntennaHeigh but using the last point's
        /// elevation as the ground under the end.
        /// </summary>
        public Meter EndAntennaHeigh
        {
            get
            {
                if (m_AntennaHeightType == HeightTypeEnum.AntennaHeight)
                {
                    return m_EndAntennaHeigh;
                }
                else if (m_TerrainProfile != null && m_TerrainProfile.NumPoints > 0)
                {
                    return m_EndAntennaRCAMSL - m_TerrainProfile.LastPointElevation;
                }
                return Meter.NaN;
            }
            set
            {
                if (m_AntennaHeightType == HeightTypeEnum.AntennaHeight)
                {
                    m_EndAntennaHeigh = value;
                }
                else
                {
                    m_EndAntennaHeigh = value;
                    m_EndAntennaRCAMSL = m_TerrainProfile.LastPointElevation + value;
                }
                SetModified();
            }
        }

        /// <summary>
        /// RC-AMSL view of the end antenna: in AGL mode it is the last point's elevation plus the
        /// stored AGL height.
        /// </summary>
        public Meter EndRCAMSL
        {
            get
            {
                if (m_AntennaHeightType == HeightTypeEnum.RadiationCenterHeight)
                {
                    return m_EndAntennaRCAMSL;
                }
                else if (m_TerrainProfile != null && m_TerrainProfile.NumPoints > 0)
                {
                    return m_TerrainProfile.LastPointElevation + m_EndAntennaHeigh;
                }
                return Meter.NaN;
            }
            // In AGL mode without terrain points nothing is stored, yet SetModified still runs.
            set
            {
                if (m_AntennaHeightType == HeightTypeEnum.RadiationCenterHeight)
                {
                    m_EndAntennaRCAMSL = value;
                }
                else if (m_TerrainProfile != null && m_TerrainProfile.NumPoints > 0)
                {
                    m_EndAntennaRCAMSL = value;
                    m_EndAntennaHeigh = value - m_TerrainProfile.LastPointElevation;
                }
                SetModified();
            }
        }


        public Meter EndAntennaHeightOfSelectedType
        {
            get
            {
                switch (m_AntennaHeightType)
                {
                    case HeightTypeEnum.AntennaHeight:
                        return m_EndAntennaHeigh;

                    case HeightTypeEnum.RadiationCenterHeight:
                        return m_EndAntennaRCAMSL;
                }
                return Meter.NaN;
            }
            set
            {
                if (value.Value.Equals(EndAntennaHeightOfSelectedType.Value)) return;
                switch (m_AntennaHeightType)
                {
                    case HeightTypeEnum.AntennaHeight:
                        m_EndAntennaHeigh = value;
                        break;
                    case HeightTypeEnum.RadiationCenterHeight:
                        m_EndAntennaRCAMSL = value;
                        break;
                }
                SetModified();
            }
        }

        public IRadio EndRadio
        {
            get { return m_EndRadio; }
            set
            {
                // Assigning a radio copies its name, location and AGL height into the end fields;
                // the profile frequency is not taken from the end radio.
                m_EndRadio = value;
                PopulateEndRadioRelatedFileds();
                SetModified();
            }
        }

        public Kilometer Length
        {
            // Computed from the current endpoints each time it is read, NaN when they fail
            // IsValidStartEndLocation; it does not read the cached m_Length.
            get {

                if (IsValidStartEndLocation() == true)
                {
                    return m_EndLocationLatLon - m_StartLocationLatLon;
                }
                return Kilometer.NaN;
            }
            set {
                if (value.Value.Equals(Length.Value)) return;
                SetModified();
            }
        }

        public Degree Bearing
        {
            // With valid endpoints it returns the live ellipsoid bearing from start to end;
            // otherwise it falls back to the cached m_Bearing.
            get {

                if (IsValidStartEndLocation() == true)
                {
                    return GeoCalc.GetBearing(m_StartLocationLatLon, m_EndLocationLatLon, GeoCalcMethodEnum.Ellipsoid);
                }
                return m_Bearing; 
            }
            // Setting a bearing moves the end point: with a start point and a cached length of 10
            // km, a bearing of 90 places the end 10 km east of the start. With no start or a NaN
            // cached length, only m_Bearing changes.
            set { 
                if (value.Value.Equals(Bearing.Value)) return;
                m_Bearing = value;
                if (m_StartLocationLatLon.IsEmpty == false && !m_Length.IsNaN())
                {
                    m_EndLocationLatLon = GeoCalc.GetLatLonFromBearing(m_StartLocationLatLon, m_Length, m_Bearing, GeoCalcMethodEnum.Ellipsoid);
                }
                SetModified();
            }
        }

        public Meter PointSpacing
        {
            get { return m_PointSpacing; }
            // The spacing takes effect at the next extraction, which the SetModified call starts.
            set {
                if (value.Value.Equals(m_PointSpacing.Value)) return;
                m_PointSpacing = value;
                SetModified();
            }
        }

        public double kFactor
        {
            get { return m_kFactor; }
            set {
                if (value == m_kFactor) return;
                m_kFactor = value;
                // The terrain profile keeps its own k-factor, so it is updated here along with the
                // field; extraction also receives m_kFactor.
                m_TerrainProfile.KFactor = m_kFactor;
                SetModified();
            }
        }

        public bool Apply_kFactor
        {
            get { return m_Apply_kFactor; }
            set {
                // Every assignment raises the change and may recalculate, even when the value is
                // unchanged.
                m_Apply_kFactor = value;
                SetModified();
            }
        }

        public String TerrainDataSource
        {
            // Reading this can write the field: an empty source is replaced by the terrain's
            // default group without SetModified, after which CalculateProfile no longer stops for
            // lack of a source.
            get { 
                if (String.IsNullOrEmpty(m_TerrainDataSource))
                {
                    m_TerrainDataSource = RasterTerrain.Instance.GetDefaultGroup();
                }
                return m_TerrainDataSource; 
            }
            set {
                if (value == m_TerrainDataSource) return;
                m_TerrainDataSource = value;
                SetModified();
            }
        }

        /// <summary>
        /// Filled in place by each extraction, so callers holding this object see new samples after
        /// every calculation.
        /// </summary>
        public TerrainProfile TerrainProfile
        {
            get { return m_TerrainProfile; }
        }

        /// <summary>
        /// Null until the first calculation has run.
        /// </summary>
        public PathObstructionPoints ObstructionPoints
        {
            get { return m_ObstructionPoints; }
        }


        public Megahertz Frequency
        {
            // Also set when a start radio is assigned, from that radio's frequency.
            get { return m_Frequency; }
            set {
                if (value.Value.Equals(m_Frequency.Value)) return;
                m_Frequency = value;
                SetModified();
            }
        }

        public int FresnelZoneNumber
        {
            get { return m_FresnelZoneNumber; }
            // The value is clamped to 1..10 before the equality check: 0 becomes 1 and 12 becomes
            // 10, so assigning 12 when the number is already 10 changes nothing.
            set {
                if (value < 1)
                {
                    value = 1;
                }
                else if (value > 10)
                {
                    value = 10;
                }
                if (value == m_FresnelZoneNumber) return;
                m_FresnelZoneNumber = value;
                SetModified();
            }
        }

        public double FresnelClearanceRatio
        {
            get { return m_FresnelClearanceRatio; }
            // Clamped to 0.1..1.0 before comparing: 0.05 is stored as 0.1 and 1.5 as 1.0.
            set {
                if (value < 0.1)
                {
                    value = 0.1;
                }
                else if (value > 1.0)
                {
                    value = 1.0;
                }
                if (value == m_FresnelClearanceRatio) return;
                m_FresnelClearanceRatio = value;
                SetModified();
            }
        }
    }
}
