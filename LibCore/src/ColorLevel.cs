/*
 * Stores one contour level: a numeric level, the color drawn for it, and flags and labels that go
 * with it. The text form of the level comes from the float: through the DefaultUnits conversion
 * when the unit is "dBu", and as plain two-decimal text otherwise. Constructors and SetLevel fill
 * every field, and GetObjectData and the deserializing constructor exchange the same keys.
 * CompareTo and ColorLevelComparator order levels by the float alone, the second against a bare
 * float value.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;
using LibCore.Units;

namespace LibCore
{
    /// <summary>
    /// ColorLevel is a value measured on a color scale usually used for contours
    /// </summary>
    [Serializable()]
	public class ColorLevel : IComparable, ISerializable
	{
        /// <summary>
        /// Written on serialization; read back but not yet acted on when deserializing.
        /// </summary>
        public const int c_ClassVersion = 1000;

		#region class members
		private float m_fLevel;
		private Color m_Color;
		private bool m_Enabled;
		private bool m_Gradient;
		private uint m_LevelType;
		private string m_LevelName;
		/// <summary>
		/// Last text accepted by the setter or built by SetLevel; the getter rebuilds its text from
		/// the level instead, so this copy is only carried through copying and serialization.
		/// </summary>
		private string m_LevelString;
        private string m_Unit;
		#endregion

		#region public properties
		public float Level{
			get {
				return m_fLevel;
			}
			set {
				m_fLevel = value;
			}
		}

		public string LevelString{
			get {
                if (m_Unit == "dBu")
                {
                    return DefaultUnits.Convert((dBµ)m_fLevel);
                }
                else
                {
                    // Example: 3.14159 gives "3.14"; because "#" digits are optional, 0 gives an
                    // empty string.
                    return (m_fLevel.ToString("#.##"));
                }
			}
			set {
				// Text that fails to parse or convert is dropped silently, leaving both the level
				// and the stored string unchanged.
				try
				{
                    if (m_Unit == "dBu")
                    {
                        m_fLevel = (float)DefaultUnits.ConvertTodBu(value);
                        m_LevelString = value;
                    }
                    else
                    {
                        m_fLevel = float.Parse(value);
                        m_LevelString = value;
                    }
				} 
				catch
				{
				}
			}
		}

        public string Unit{
			get {
				return m_Unit;
			}
			set {
				m_Unit = value;
			}
		}

        public Color Color
        {
			get {
				return m_Color;
			}
			set {
				m_Color = value;
			}
		}

        public bool Enabled
        {
			get {
				return m_Enabled;
			}
			set {
				m_Enabled = value;
			}
		}

        public bool Gradient
        {
			get {
				return m_Gradient;
			}
			set {
				m_Gradient = value;
			}
		}

        public uint LevelType
        {
			get {
				return m_LevelType;
			}
			set {
				m_LevelType = value;
			}
		}

        public string LevelName
        {
			get {
				return m_LevelName;
			}
			set {
				m_LevelName = value;
			}
		}

        public byte RedComponent
        {
            get { return this.m_Color.R; }
        }

        public byte GreenComponent
        {
            get { return this.m_Color.G; }
        }

        public byte BlueComponent
        {
            get { return this.m_Color.B; }
        }

		#endregion

		#region public methods
        public byte GetColorComponent(ColorComponentEnum a_ColorComponentEnum)
        {
            switch (a_ColorComponentEnum)
            {
                case ColorComponentEnum.Red:
                    return m_Color.R;

                case ColorComponentEnum.Green:
                    return m_Color.G;

                case ColorComponentEnum.Blue:
                    return m_Color.B;

                default:
                    // Reached only for enum values other than the three handled components; the
                    // error is logged before it propagates.
                    ArgumentException v_Exception = new ArgumentException("Incorrect Color Component", "a_ColorComponentEnum");
                    Log.Error("Throwing ArgumentException in GetColorComponent().", v_Exception);
                    throw v_Exception;
            }
        }

		// Copy Constructor
		public ColorLevel(ColorLevel a_SourceColorLevel)
		{
			// Copies every field, so the new instance is independent: Color is a value type and
			// strings are immutable.
			m_fLevel = a_SourceColorLevel.m_fLevel;
			m_Color = a_SourceColorLevel.m_Color;
			m_Enabled = a_SourceColorLevel.m_Enabled;
			m_Gradient = a_SourceColorLevel.m_Gradient;
			m_LevelType = a_SourceColorLevel.m_LevelType;
			m_LevelName = a_SourceColorLevel.m_LevelName;
            m_Unit = a_SourceColorLevel.m_Unit;
            m_LevelString = a_SourceColorLevel.m_LevelString;
		}

		// ctors with parameters
		public ColorLevel(float l_fLevel)
		{
			// A bare level gets black and no gradient; SetLevel still enables it.
			SetLevel(l_fLevel, Color.Black, false);
		}

        public ColorLevel(float l_fLevel, Color l_Color, bool l_Gradient)
		{
			SetLevel(l_fLevel,  l_Color, l_Gradient);
		}

        public ColorLevel(float l_fLevel, Color l_Color, bool l_Gradient, uint l_LevelType, string l_LevelName)
		{
			SetLevel(l_fLevel, l_Color, l_Gradient, l_LevelType, l_LevelName);
		}

        public ColorLevel(SerializationInfo info, StreamingContext context)
		{
			try
			{
				SerializationData v_Data = new SerializationData(info);

                // The version must still be read to keep the pattern symmetric with GetObjectData.
                v_Data.GetInt32("c_ClassVersion"); // Do nothing with this right now.

				m_fLevel = v_Data.GetFloat("m_fLevel");
				m_Color = v_Data.GetColor("m_Color");
				m_Enabled = v_Data.GetBool("m_Enabled");
				m_Gradient = v_Data.GetBool("m_Gradient");
				m_LevelType = v_Data.GetUInt32("m_LevelType");
				m_LevelName = v_Data.GetString("m_LevelName");
                m_Unit = v_Data.GetString("m_Unit");
                m_LevelString = v_Data.GetString("m_LevelString");
            }
            catch (Exception v_Exception)
            {
                Log.Error("Exception thrown while deserializing ColorLevel", v_Exception);
            }

		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Key names here must match those read in the deserializing constructor exactly.
            info.AddValue("c_ClassVersion", c_ClassVersion);
            info.AddValue("m_fLevel", m_fLevel);
            info.AddValue("m_Color", m_Color);
            info.AddValue("m_Enabled", m_Enabled);
            info.AddValue("m_Gradient", m_Gradient);
            info.AddValue("m_LevelType", m_LevelType);
            info.AddValue("m_LevelName", m_LevelName);
            info.AddValue("m_Unit", m_Unit);
            info.AddValue("m_LevelString", m_LevelString);
        }

		public void SetLevel(float l_fLevel, Color l_Color, bool l_Gradient)
		{
			this.m_fLevel = l_fLevel;
			this.m_Color = l_Color;
			this.m_Gradient = l_Gradient;
            //levels created above and below should also be used, even if gradient is off
			this.m_Enabled = true;
			m_LevelType = 0;
			m_LevelName = "";
            // The string is always built through the dBµ conversion here, regardless of m_Unit.
            m_LevelString = DefaultUnits.Convert((dBµ)this.m_fLevel);
		}

        public void SetLevel(float l_fLevel, Color l_Color, bool l_Gradient, uint l_LevelType, string l_LevelName)
		{
			this.m_fLevel = l_fLevel;
			this.m_Color = l_Color;
			this.m_Gradient = l_Gradient;
			this.m_Enabled = true;
			this.m_LevelType = l_LevelType;
			this.m_LevelName = l_LevelName;
			m_LevelString = DefaultUnits.Convert((dBµ)this.m_fLevel);
		}

		/// <summary>
		/// Throws InvalidCastException if obj is not a ColorLevel. Example: level 3 against 5
		/// returns -1; a NaN level on either side fails both tests and returns 0.
		/// </summary>
		public int CompareTo(object obj) 
		{ 
            if (m_fLevel < ((ColorLevel)obj).Level)
            {
                return -1;
            }
            else
            {
                if (m_fLevel > ((ColorLevel)obj).Level)
                {
                    return 1;
                }
                else // m_fLevel == ((ColorLevel)obj).Level
                {
                    return 0;
                }
            }
        }
		#endregion
	}

	/// <summary>
	/// Mixed-type comparer: the first argument is a ColorLevel and the second a boxed float, so a
	/// float key can be compared directly with stored levels.
	/// </summary>
	public class ColorLevelComparator: IComparer 
	{
		#region public methods
		// Compares the level of a ColorLevel with a float value.
		public int Compare( object a_First, object a_Second )
		{
            // The second argument must box exactly a float; a boxed double or int throws
            // InvalidCastException on unboxing.
            if (((ColorLevel)a_First).Level < (float)a_Second)
            {
                return -1;
            }
            else if (((ColorLevel)a_First).Level > (float)a_Second)
            {
                return 1;
            }
            else // ((ColorLevel)a_First).Level == (float)a_Second
            {
                return 0;
            }
		}
		#endregion
	}
}
