/*
 * Holds an antenna's radiation pattern: horizontal and vertical cuts as polar point lists,
 * off-axis radials in a 3D list, and gain, frequency and make/model text. A pattern can come from
 * a .PT2 file through Load and Parse_PT2, from a pipe-separated string through FromString, or
 * through serialization, and each of these paths ends by deciding whether the cuts are
 * omnidirectional. Setting HPatternRotation or VPatternRotation rebuilds a rotated copy of the raw
 * cut. HPatternFinal and VPatternFinal return that copy, or the raw cut while no rotation has been
 * applied. GetAntennaField reads a field factor from the rotated horizontal cut.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Permissions;
using LibRadioEngineering.Helpers;
using LibCore;
using LibRadioEngineering.Interfaces;
using LibCore.Data;
using LibCore.Units;
using LibCore.Helpers;
using PolarPoint2D = LibCore.Data.PolarPoint2D;
using PolarPointList2D =LibCore.Data.PolarPointList2D;
using PolarPointList3D = LibCore.Data.PolarPointList3D;

namespace LibRadioEngineering.Antenna
{
    [Serializable]
    public class AntennaPattern : ICloneable, ISerializable
    {
        /// <summary>
        /// Written under the "Version" key by GetObjectData.
        /// </summary>
        public const int ClassVersion = 1;



        private string m_Make;
        private string m_Model;


        /// <summary>
        /// Rotation that turns m_HPattern into m_HPatternFinal; it changes only through
        /// RecalculateHPattern, so the angle and the rotated points stay in step.
        /// </summary>
        private Degree m_HPatternRotation;
        private Degree m_VPatternRotation;
        /// <summary>
        /// Only stored and serialized; setting it rebuilds no pattern.
        /// </summary>
        private Degree m_MPatternRotation;

        /// <summary>
        /// Rotated cuts. They stay null until the matching rotation is first set or the object is
        /// deserialized, and the Final properties read null as "use the raw cut".
        /// </summary>
        private PolarPointList2D m_HPatternFinal;
        private PolarPointList2D m_VPatternFinal;

        private double m_ElectricalDowntilt;
        private double m_MechanicalDowntilt;
        
        private IRadio m_Radio;

        //Radiation characteristics
        private dB m_Gain= (dB)double.NaN;
        /// <summary>
        /// As with m_Gain, NaN means no value was given; Parse_PT2 puts NaN back when the FREQ key
        /// is missing.
        /// </summary>
        private Megahertz m_Frequency = (Megahertz)double.NaN;   

        /// <summary>
        /// True until a loaded cut has a point below 1.0; empty cuts also count as omnidirectional,
        /// so a fresh instance reports no direction.
        /// </summary>
        private bool m_IsHPatternOmniDirectional = true;
        private bool m_IsVPatternOmniDirectional = true;

        /// <summary>
        /// Raw horizontal cut, with angles in degrees from 0 up to 360. Both the omnidirectional
        /// check and the default field factor treat 1.0 as full field.
        /// </summary>
        private PolarPointList2D m_HPattern = new PolarPointList2D();
        /// <summary>
        /// Raw vertical cut; Parse_PT2 stores its angles in the range -180 to 180.
        /// </summary>
        private PolarPointList2D m_VPattern = new PolarPointList2D();
        /// <summary>
        /// Radials whose horizontal and vertical angles are both non-zero, stored with the vertical
        /// angle first.
        /// </summary>
        private PolarPointList3D m_3DPattern = new PolarPointList3D();

        private Degree m_Azimuth = (Degree)0.0;

        /// <summary>
        /// All lists are empty, both cuts count as omnidirectional, and gain and frequency are NaN.
        /// </summary>
        public AntennaPattern()
        {   
        }

        public AntennaPattern(string a_FullFileName)
        {
            // The success flag of Load is dropped, so a missing or unparsable file leaves empty
            // cuts and a logged error.
            Load(a_FullFileName);
        }

        /// <summary>
        /// Builds flat cuts of evenly spaced points, each at 1.0. With 4 horizontal points the step
        /// is 360/4 = 90, which gives 0, 90, 180 and 270, so the last point stops one step short of
        /// 360. The vertical cut uses the same 0 to 360 spacing. A count of zero or less leaves
        /// that cut empty, and the omni flags keep their default of true.
        /// </summary>
        public AntennaPattern(int a_NumberOfPointsHorizontal, int a_NumberOfPointsVertical)
        {
            //Horizontal
            m_HPattern = new PolarPointList2D();
            if (a_NumberOfPointsHorizontal > 0)
            {
                Double angle = 360.0/(double)a_NumberOfPointsHorizontal;
                Double value;
                for (int ind = 0; ind < a_NumberOfPointsHorizontal; ind++)
                {     
                    value = angle*ind;
                    m_HPattern.PolarPointsList.Add(new LibCore.Data.PolarPoint2D(value, 1.0));
                }
            }

            //Vertical
            m_VPattern = new PolarPointList2D();

            if (a_NumberOfPointsVertical > 0)
            {
                Double angle = 360.0 / (double)a_NumberOfPointsVertical;
                Double value;
                for (int ind = 0; ind < a_NumberOfPointsVertical; ind++)
                {
                    value = angle * ind;
                    m_VPattern.PolarPointsList.Add(new LibCore.Data.PolarPoint2D(value, 1.0));
                }
            }
        }

        /// <summary>
        /// Copies the references to the raw point lists and the radio, not the lists themselves, so a
        /// clone and its source share raw pattern data. Changing points through one changes the other.
        /// The rotated lists are copied, so each instance keeps its own rotated points.
        /// </summary>
        public AntennaPattern(AntennaPattern rhs)
        {
            m_Make = rhs.m_Make;
            m_Model = rhs.m_Model;
            m_Gain = rhs.m_Gain;
            m_Frequency = rhs.m_Frequency;
            m_IsHPatternOmniDirectional = rhs.m_IsHPatternOmniDirectional;
            m_IsVPatternOmniDirectional = rhs.m_IsVPatternOmniDirectional;
            m_Azimuth = rhs.m_Azimuth;
            m_ElectricalDowntilt = rhs.m_ElectricalDowntilt;
            m_MechanicalDowntilt = rhs.m_MechanicalDowntilt;
            m_MPatternRotation = rhs.m_MPatternRotation;
            m_HPatternRotation = rhs.m_HPatternRotation;
            m_VPatternRotation = rhs.m_VPatternRotation;
            m_HPattern = rhs.m_HPattern;
            m_VPattern = rhs.m_VPattern;
            m_3DPattern = rhs.m_3DPattern;
            // Each instance keeps its own rotated points because RecalculateHPattern and
            // RecalculateVPattern clear and refill the existing list in place.
            m_HPatternFinal = CopyPointList(rhs.m_HPatternFinal);
            m_VPatternFinal = CopyPointList(rhs.m_VPatternFinal);
            m_Radio = rhs.m_Radio;
        }

        /// <summary>
        /// Makes a new list that holds the same point entries. Null stays null, so a source with no
        /// rotation gives a clone with no rotation.
        /// </summary>
        private static PolarPointList2D CopyPointList(PolarPointList2D a_List)
        {
            if (a_List == null)
            {
                return null;
            }

            PolarPointList2D copy = new PolarPointList2D();
            foreach (PolarPoint2D point in a_List.PolarPointsList)
            {
                copy.PolarPointsList.Add(point);
            }
            return copy;
        }

        #region ICloneable Members
        object ICloneable.Clone()
        {
            // Routes ICloneable to the typed Clone, so both follow the copy constructor's rules on
            // shared data.
            return Clone();
        }

        public AntennaPattern Clone()
        {
            return new AntennaPattern(this);
        }
        #endregion  

        public string Make
        {
            get { return m_Make; }
            set { m_Make = value; }
        }

        public string Model
        {
            get { return m_Model; }
            set { m_Model = value; }
        }

        public PolarPointList2D HPattern
        {
            get
            {
                return m_HPattern;
            }
        }

        public PolarPointList2D VPattern
        {
            get            
            {
                return m_VPattern;
            }
        }

        public PolarPointList3D Pattern3D
        {
            get { return m_3DPattern; }
        }

        public PolarPointList2D HPatternFinal
        {
            get
            {
                if (m_HPatternFinal == null)
                {
                    return m_HPattern;
                }

                return m_HPatternFinal;
            }
        }

        public PolarPointList2D VPatternFinal
        {
            get {

                if (m_VPatternFinal == null)
                {
                    return m_VPattern;
                }

                return m_VPatternFinal;
            
            }
        }

        public IRadio Radio
        {
            get { return m_Radio; }
            set { m_Radio = value; }
        }

        public Degree HPatternRotation
        {
            get { return m_HPatternRotation; }
            // Each set rebuilds m_HPatternFinal from the raw cut, even when the value is
            // unchanged.
            set { RecalculateHPattern(value); }
        }

        public Degree VPatternRotation
        {
            get { return m_VPatternRotation; }
            // Each set rebuilds m_VPatternFinal; RecalculateVPattern gives the sign and the angle
            // range.
            set {RecalculateVPattern(value); }
        }

        public Degree MPatternRotation
        {
            get { return m_MPatternRotation; }
            set { m_MPatternRotation = value; }
        }

        public bool IsHPatternOmniDirectional
        {
            get { return m_IsHPatternOmniDirectional; }
            set { m_IsHPatternOmniDirectional = value; }
        }

        /// <summary>
        /// Read-only; the value changes only when a pattern is parsed, read from a string or
        /// deserialized.
        /// </summary>
        public bool IsVPatternOmniDirectional
        {
            get { return m_IsVPatternOmniDirectional; }            
        }

        public bool IsDirectionalPattern
        {
            // True as soon as either cut has a point below 1.0.
            get { return !m_IsHPatternOmniDirectional || !m_IsVPatternOmniDirectional; }
        }

        public Degree Azimuth
        {
            get { return m_Azimuth; }
            set { m_Azimuth = value; }
        }

        public Megahertz Frequency
        {
            get { return m_Frequency; }
            set { m_Frequency = value; }
        }

        public dB Gain
        {
            get { return m_Gain; }
            set { m_Gain = value; }
        }

        /// <summary>
        /// Reads the header keys MODEL, GAIN and FREQ, then one radial per line after the "RADIAL
        /// VALUES" line. Points go into the existing lists through SetPoint, not into fresh lists.
        /// The method returns false only when the marker is absent; bad radials are logged and
        /// skipped. Errors thrown by Convert or Parse are not caught here.
        /// </summary>
        public bool Parse_PT2(string a_AntennaPatternText)
        {

            m_Model = StringHelper.GetKeyValue(a_AntennaPatternText, "MODEL", "=:", "\r\n");
            string stringValue = StringHelper.GetKeyValue(a_AntennaPatternText, "GAIN", "=:", "\r\n");
            
            if (string.IsNullOrEmpty(stringValue))
            {
                m_Gain = (dB)double.NaN;
            }
            else
            {
                // The en-US culture makes a '.' decimal separator parse whatever the machine
                // culture is.
                m_Gain = dB.Parse(stringValue, CultureInfo.CreateSpecificCulture("En-Us")); //En-Us
            }

            stringValue = StringHelper.GetKeyValue(a_AntennaPatternText, "FREQ", "=:", "\r\n");

            if(string.IsNullOrEmpty(stringValue))
            {
                m_Frequency = (Megahertz)double.NaN;
            }
            else
            {
                m_Frequency = Megahertz.Parse(stringValue, CultureInfo.CreateSpecificCulture("En-Us"));
            }

            stringValue = StringHelper.GetKeyValue(a_AntennaPatternText, "RADIALS", "=:", "\r\n");

            if(!string.IsNullOrEmpty(stringValue))
            {
                int num_radials = Convert.ToInt32(stringValue);
            }

            
            // The marker must come after at least one character, because position 0 is treated the
            // same as a missing marker.
            int pos = a_AntennaPatternText.IndexOf("RADIAL VALUES");

            if(pos < 1)
            {
                Log.Error("Missing 'RADIAL VALUES' line");
                return false;
            }


            string subString = a_AntennaPatternText.Substring(pos);

            // Blank lines drop out in the split. lines[0] is the marker line itself, so the loop
            // starts at 1.
            string[] lines = subString.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            PolarPoint2D point2d = PolarPoint2D.Empty;

            for (int ind = 1; ind < lines.Length; ind++)
            {
                string line = lines[ind];

                if (string.IsNullOrEmpty(line))
                {
                    continue;
                }

                int horz = -1;

                // HORZ and VERT are in hundredths of a degree. Any value outside 0 to 36000
                // becomes -1, which means absent.
                stringValue = StringHelper.GetKeyValue(line, "HORZ", ":", "V");

                if (!string.IsNullOrEmpty(stringValue))
                {
                    horz = Convert.ToInt32(stringValue);

                    if (horz < 0)
                    {
                        horz = -1;
                    }
                    if (horz > 36000)
                    {
                        horz = -1;
                    }
                }

                int vert = -1;

                stringValue = StringHelper.GetKeyValue(line, "VERT", ":", "F");

                if (!string.IsNullOrEmpty(stringValue))
                {
                    vert = Convert.ToInt32(stringValue);

                    if (vert < 0)
                    {
                        vert = -1;
                    }
                    if (vert > 36000)
                    {
                        vert = -1;
                    }
                }

                double value = -1;

                stringValue = StringHelper.GetKeyValue(line, "FIELD", ":", "\r\n");

                if (!string.IsNullOrEmpty(stringValue))
                {
                    // FIELD is in thousandths, so 750 becomes 0.75; a negative result is treated
                    // as absent.
                    value = Convert.ToDouble(stringValue)/1000;

                    if(value < 0)
                    {
                        value = -1;
                    }                  
                }


                // A radial needs a field value and at least one angle; otherwise it is logged with
                // its index in the table and skipped.
                if ((horz == -1 && vert == -1) || value == -1)
                {
                    Log.Error("Error in Antenna Radial #" + ind.ToString());
                    continue;
                }

                // The radial at 0/0 belongs to both cuts and is stored at angle 0 in each.
                if( horz == 0 &&  vert == 0)
                {
                    point2d.Angle = 0.0;
                    point2d.Value = value;
                    m_HPattern.SetPoint(point2d);
                    m_VPattern.SetPoint(point2d);
                    continue;
                }

                // Vertical angles above 180 fold to negatives: VERT:35500 gives 355.00, then 355 -
                // 360 = -5.
                double vert_angle = (double)vert/100.0;

                if (vert_angle > 180)
                {
                    vert_angle -= 360.0;
                }

                // A radial with HORZ 0 goes only to the vertical cut, at the folded angle.
                if(vert > 0 && horz == 0)
                {
                    point2d.Angle = vert_angle;
                    point2d.Value = value;
                    m_VPattern.SetPoint(point2d);
                    continue;
                }

                // A radial with VERT 0 goes only to the horizontal cut: HORZ:9000 VERT:0 FIELD:500
                // puts 0.5 at 90 degrees.
                if (vert == 0 && horz > 0)
                {
                    point2d.Angle = (double)horz / 100.0;
                    point2d.Value = value;
                    m_HPattern.SetPoint(point2d);
                    continue;
                }

                // All remaining radials go to the 3D list, vertical angle first.
                m_3DPattern.SetPoint(vert_angle, (double)horz/100.0, value);

            }
                     
            // The flags are recomputed from the finished cuts. Rotated cuts are not rebuilt here,
            // so an earlier rotation keeps its old points until it is set again.
            m_IsHPatternOmniDirectional = AnalizeIfOmniDirectionalPattern(m_HPattern);
            m_IsVPatternOmniDirectional = AnalizeIfOmniDirectionalPattern(m_VPattern);


            return true;
        }

        /// <summary>
        /// Parses only a .PT2 extension, compared without regard to case. Any other extension, a
        /// null text from StringHelper.ReadFromFile, or a failed parse logs one error and returns
        /// false.
        /// </summary>
        public bool Load(string a_AntennaPatternFullFileName)
        {
            bool result = false;

            string text = StringHelper.ReadFromFile(a_AntennaPatternFullFileName);

            if (text != null)
            {
                string extension = System.IO.Path.GetExtension(a_AntennaPatternFullFileName);
                if (string.Compare(extension, ".PT2", true) == 0)
                {
                    result = Parse_PT2(text);
                }
            }


            if (!result)
            {
                Log.Error("Cannot Load Antenna Pattern file: " + a_AntennaPatternFullFileName);
                return false;
            }

            return result;
        }

        /// <summary>
        /// Compares both names ignoring case; two nulls match each other.
        /// </summary>
        public bool IsSameMakeModel(string a_Make, string a_Model)
        {
            if (string.Compare(a_Make, m_Make, true) != 0)
            {
                return false;
            }

            if (string.Compare(a_Model, m_Model, true) != 0)
            {
                return false;
            }

            return true;
        }

        #region ISerializable Members

        /// <summary>
        /// A missing or non-Degree rotation or azimuth entry falls back to 0. The stored omni flags
        /// are read and then overwritten by a fresh analysis of the loaded cuts. The rotated cuts
        /// are rebuilt from the stored rotations because they are not serialized. A null cut counts
        /// as omnidirectional and gets no rotated list, and m_Radio is not restored.
        /// </summary>
        protected AntennaPattern(SerializationInfo info, StreamingContext context)
        {
            SerializationData data = new SerializationData(info);
            int classVersion = data.GetInt32("c_ClassVersion");
            int version = data.GetInt32("Version");

            m_Make = data.GetString("m_Make");
            m_Model = data.GetString("m_Model");

            m_Gain = (dB)data.Get("m_Gain");
            // GetObjectData stores the frequency as a plain double, so it is read back with
            // GetDouble and then cast.
            m_Frequency = (Megahertz)data.GetDouble("m_Frequency");
            m_IsHPatternOmniDirectional = data.GetBool("m_IsHPatternOmniDirectional");
            m_IsVPatternOmniDirectional = data.GetBool("m_IsVPatternOmniDirectional");
            

            m_HPattern = data.Get("m_HPattern") as PolarPointList2D;
            m_VPattern = data.Get("m_VPattern") as PolarPointList2D;
            m_3DPattern = data.Get("m_3DPattern") as PolarPointList3D;

            object obj = data.Get("m_HPatternRotation");

            if(obj is Degree)
            {
                m_HPatternRotation = (Degree)obj;
            }
            else
            {
                m_HPatternRotation = (Degree)0.0;
            }

            obj = data.Get("m_VPatternRotation");

            if (obj is Degree)
            {
                m_VPatternRotation = (Degree)obj;
            }
            else
            {
                m_VPatternRotation = (Degree)0.0;
            }

            obj = data.Get("m_MPatternRotation");

            if (obj is Degree)
            {
                m_MPatternRotation = (Degree)obj;
            }
            else
            {
                m_MPatternRotation = (Degree)0.0;
            }



            obj = data.Get("m_Azimuth");
            
            if (obj is Degree)
            {
                m_Azimuth = (Degree)obj;
            }
            else
            {
                m_Azimuth = (Degree)0.0;
            }

            m_ElectricalDowntilt = data.GetDouble("m_ElectricalDowntilt");
            m_MechanicalDowntilt = data.GetDouble("m_MechanicalDowntilt");
                      

            if(m_HPattern != null)
            {
                m_IsHPatternOmniDirectional = AnalizeIfOmniDirectionalPattern(m_HPattern);
                RecalculateHPattern(m_HPatternRotation);
            }
            else
            {
                m_IsHPatternOmniDirectional = true;
            }

            if(m_VPattern != null)
            {
                m_IsVPatternOmniDirectional = AnalizeIfOmniDirectionalPattern(m_VPattern);
                RecalculateVPattern(m_VPatternRotation);
            }
            else
            {
                m_IsVPatternOmniDirectional = true;
            }
        }

        /// <summary>
        /// Writes the raw cuts and the rotations, but not the rotated cuts or the radio.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Version", ClassVersion);

            info.AddValue("m_Make", m_Make);
            info.AddValue("m_Model", m_Model);


            info.AddValue("m_Gain", m_Gain);
            info.AddValue("m_Frequency", (double)m_Frequency);

            info.AddValue("m_IsHPatternOmniDirectional", m_IsHPatternOmniDirectional);
            info.AddValue("m_IsVPatternOmniDirectional", m_IsVPatternOmniDirectional);
            
            info.AddValue("m_Azimuth", m_Azimuth);
            info.AddValue("m_MechanicalDowntilt", m_MechanicalDowntilt);
            info.AddValue("m_ElectricalDowntilt", m_ElectricalDowntilt);

            info.AddValue("m_HPattern", m_HPattern);
            info.AddValue("m_VPattern", m_VPattern);
            info.AddValue("m_3DPattern", m_3DPattern);

            info.AddValue("m_HPatternRotation", m_HPatternRotation);
            info.AddValue("m_VPatternRotation", m_VPatternRotation);
            info.AddValue("m_MPatternRotation", m_MPatternRotation);
        }

        #endregion
      
        /// <summary>
        /// Make and model win when both are set. Otherwise the text follows the omni flags, so a
        /// pattern with only one directional cut reads "Directional".
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(m_Make) && !string.IsNullOrEmpty(m_Model))
            {
                return AntennaMakeModelHelper.CombineMakeModel(m_Make, m_Model);
            }
            if (IsHPatternOmniDirectional && IsVPatternOmniDirectional)
            {
                return "Omnidirectional";
            }

            return "Directional";
        }

        /// <summary>
        /// Lists only make, model, gain and frequency, not the point data.
        /// </summary>
        public string AntennaInfo()
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder(1024);

            str.AppendLine("Make:\t" + m_Make);
            str.AppendLine("Model:\t" + m_Model);
            str.AppendLine("-----------------------");
            str.AppendLine("Gain:\t\t" + m_Gain);
            str.AppendLine("Frequency:\t" + m_Frequency);

            return str.ToString();
        }

        /// <summary>
        /// Builds m_HPatternFinal by adding the rotation to every raw angle and wrapping the result
        /// into 0 to 360. A point at 300 rotated by 90 lands at 390 % 360 = 30, and a point at 10
        /// rotated by -30 lands at -20 + 360 = 340. The list is sorted afterwards because the
        /// wrapped angles no longer follow the raw order.
        /// </summary>
        private void RecalculateHPattern(Degree a_Rotation)
        {
            double rotation = a_Rotation.Value;
            m_HPatternRotation = a_Rotation;
            // An existing list is cleared and refilled, so callers already holding HPatternFinal
            // see the new points.
            if (m_HPatternFinal == null)
            {
                m_HPatternFinal = new PolarPointList2D();                
            }
            else
            {
                m_HPatternFinal.PolarPointsList.Clear();
            }

            double angle ;

            foreach (PolarPoint2D polarPoint in m_HPattern.PolarPointsList)
            {
                angle = polarPoint.Angle + rotation;
                if (angle >= 360.0)
                {
                    angle %= 360.0;
                }
                else if (angle < 0)
                {
                    angle += 360.0;
                }
                m_HPatternFinal.SetPoint(angle, polarPoint.Value);
            }
            m_HPatternFinal.Sort();
        }

        /// <summary>
        /// Vertical rotation subtracts the rotation and wraps the result into (-180, 180]. A point
        /// at -5 with rotation 10 becomes -15, and a point at 175 with rotation -10 becomes 185 -
        /// 360 = -175. Sorting restores angle order after the wrap.
        /// </summary>
        private void RecalculateVPattern(Degree a_Rotation)
        {
            double rotation = a_Rotation.Value;
            m_VPatternRotation = a_Rotation;

            if (m_VPatternFinal == null)
            {
                m_VPatternFinal = new PolarPointList2D();
            }
            else
            {
                m_VPatternFinal.PolarPointsList.Clear();
            }

            double angle ;

            foreach (PolarPoint2D polarPoint in m_VPattern.PolarPointsList)
            {
                angle = polarPoint.Angle - rotation; 

                if(angle > 180)
                {
                    angle -= 360;
                }
                else if(angle <= -180)
                {
                    angle += 360;
                }

                m_VPatternFinal.SetPoint(angle, polarPoint.Value);
            }

            m_VPatternFinal.Sort();
        }



        /// <summary>
        /// Returns 1.0 for an omnidirectional horizontal cut. Otherwise it returns the factor at
        /// the horizontal angle from HPatternFinal, or 1.0 when the lookup gives NaN. The result
        /// depends on the horizontal angle alone.
        /// </summary>
        public double GetAntennaField(double a_HAngle, double a_VAngle)
        {
            double factor = 1.0;

            if(!IsHPatternOmniDirectional)
            {     

                if (a_HAngle < 0 || a_HAngle > 360)
                {
                    // Angles are wrapped into 0 to 360, so -90 becomes 270.
                    a_HAngle = ((a_HAngle % 360) + 360) % 360;
                }
                factor = this.HPatternFinal.GetValue(a_HAngle);

                if(double.IsNaN(factor))
                {
                    factor = 1.0;
                }
            }
            return factor;
        }
       
        /// <summary>
        /// One point below 1.0 makes a cut directional, while null, missing or empty lists count as
        /// omnidirectional. A cut of all 1.0 values, like the one the point-count constructor
        /// builds, stays omnidirectional.
        /// </summary>
        private static bool AnalizeIfOmniDirectionalPattern(PolarPointList2D a_PolarPointList2D)
        {
            if (a_PolarPointList2D == null || a_PolarPointList2D.PolarPointsList == null || a_PolarPointList2D.PolarPointsList.Count == 0)
            {
                return true;
            }

            foreach (PolarPoint2D  polarPoint2D in a_PolarPointList2D.PolarPointsList)
            {
                if (polarPoint2D.Value < 1.0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reads "type|angle|value|angle|value...", and only type "0" is loaded, into the
        /// horizontal cut. The string needs an odd token count above 9:
        /// "0|0|1|72|0.5|144|0.3|216|0.3|288|0.5" has 11 tokens and gives (11 - 1) / 2 = 5 points.
        /// Null or empty input returns null; any other input returns a pattern, which is empty when
        /// the shape or type does not match.
        /// </summary>
        public static AntennaPattern FromString(string a_AntennaPetternString)
        {
            if (string.IsNullOrEmpty(a_AntennaPetternString))
            {
                return null;
            }

            AntennaPattern antenna = new AntennaPattern();

            // A bad number ends parsing with a logged error. The points added so far are kept, and
            // both flags keep their default of true.
            try
            {
                double angle;
                double value;

                string[] splittedAntennaString = a_AntennaPetternString.Split('|');
                    
                if (splittedAntennaString != null && splittedAntennaString.Length > 9 && (splittedAntennaString.Length - 1) % 2 == 0)
                {

                    int numOfDataPoints = (splittedAntennaString.Length - 1) / 2;

                    if (splittedAntennaString[0] == "0")
                    {
                        int ind = 1;
                        for (int j = 0; j < numOfDataPoints; j++)
                        {
                            angle = Convert.ToDouble(splittedAntennaString[ind++]);
                            value = Convert.ToDouble(splittedAntennaString[ind++]);
                            antenna.m_HPattern.SetPoint(new PolarPoint2D(angle, value));
                        }
                        antenna.m_IsHPatternOmniDirectional = AnalizeIfOmniDirectionalPattern(antenna.m_HPattern);
                    }
                }
                else
                {
                    antenna.m_IsHPatternOmniDirectional = true;
                }

                antenna.m_IsVPatternOmniDirectional = true;

            }
            catch (Exception e)
            {
                Log.Error("Exception thrown while parsing Antenna Pattern string " + a_AntennaPetternString, e);
            }

            return antenna;
        }

    }
}
