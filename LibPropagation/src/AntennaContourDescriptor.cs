/*
 * Describes a contour whose extent is a fixed radius around the antenna rather than a computed
 * field-strength level. Enabled, Radius, the radial count and the drawing properties are shown in
 * a property grid, ordered by PropertyGridSorter. The other IContourDescriptor members are hidden
 * from the grid. Limit reads and writes the same radius, and the contour level is fixed. Copies
 * are made through the copy constructor, which both Clone methods call.
 */
using System;
using System.ComponentModel;
using LibCore;

using System.Drawing.Drawing2D;
using System.Drawing;

using LibControls;
using LibCore.Units;
using LibCore.Geo;

namespace LibPropagation
{
    /// <summary>
    /// This is a simple antenna contour which uses the Radius value to identify the contour extent.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertyGridSorter))]
    public class AntennaContourDescriptor : IContourDescriptor, ICloneable
    {
        #region Constructors

        /// <summary>
        /// Name comes from Initialize. The remaining fields keep their initializer values: enabled,
        /// a 1.0 km radius, 360 radials and a new PolyLineDrawingProperties.
        /// </summary>
        public AntennaContourDescriptor()
        {
            // Initialize Some Values
            Initialize();
        }

        /// <summary>
        /// Radius is assigned after Initialize, so the name default and the given radius both
        /// apply.
        /// </summary>
        public AntennaContourDescriptor(Kilometer a_Radius)
        {
            // Initialize Some Values
            Initialize();
            m_Radius = a_Radius;
        }

        /// <summary>
        /// Copies name, enabled flag, radius, radial count and drawing properties.
        /// locationVariability and timeVariability are not copied and stay at 0 in the new
        /// instance.
        /// </summary>
        public AntennaContourDescriptor(AntennaContourDescriptor rhs)
        {
            m_Name = rhs.m_Name;
            m_Enabled = rhs.m_Enabled;
            m_Radius = rhs.m_Radius;
            m_NumContourRadialsEnum = rhs.m_NumContourRadialsEnum;
            m_ContourDrawingProperties = rhs.m_ContourDrawingProperties;
        }
        /// <summary>
        /// Sets the default display name shared by the two non-copy constructors.
        /// </summary>
        private void Initialize()
        {
            m_Name = "Antenna Contour";
        }

        #endregion

        #region IContourDescriptor Members

        /// <summary>
        /// Hidden from the grid; only code sets it after construction.
        /// </summary>
        private string m_Name;

        [Browsable(false)]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        private bool m_Enabled = true;

        [Description("Is the Contour Enabled")]
        [Browsable(true)]
        [Category("Contour")]
        [DisplayName("Enabled")]
        [PropertyGridOrder(0)]
        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        /// <summary>
        /// The double 1.0 is converted to Kilometer on assignment, so a new descriptor has a 1 km
        /// radius until changed.
        /// </summary>
        private Kilometer m_Radius = 1.0;

        [Category("Contour")]
        [Browsable(true)]
        [Description("Radius at Maximum Gain")]
        [DisplayName("Radius")]
        [PropertyGridOrder(2)]
        public Kilometer Radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }

        /// <summary>
        /// A plain int count, 360 by default. In the grid it is edited through the
        /// NumberOfRadialsPullDownList converter instead of free entry.
        /// </summary>
        private int m_NumContourRadialsEnum = 360;

        [Description("Number of Radials to be calculated")]
        [Browsable(true)]
        [Category("Contour")]
        [DisplayName("Number of Radials")]
        [PropertyGridOrder(3)]
        [TypeConverter(typeof(NumberOfRadialsPullDownList))]
        public int NumContourRadialsEnum
        {
            get { return m_NumContourRadialsEnum; }
            set { m_NumContourRadialsEnum = value; }
        }

        private PolyLineDrawingProperties m_ContourDrawingProperties = new PolyLineDrawingProperties();

        [Browsable(true)]
        [Description("Drawing Properties for the contour:\r\n" +
            " - Line color, width and type\r\n" +
            " - Fill Brush color and style\r\n" +
            " - Label Font")]
        [DisplayName("Drawing Properties")]
        [PropertyGridOrder(6)]
        [Category("Graphics")]
        public PolyLineDrawingProperties ContourDrawingProperties
        {
            get { return m_ContourDrawingProperties; }
            set { m_ContourDrawingProperties = value; }
        }

        /// <summary>
        /// Stored and returned unchanged; nothing in this class reads it.
        /// </summary>
        [Browsable(false)]
        public double LocationVariability
        {
            get
            {
                return locationVariability;
            }
            set
            {
                locationVariability = value;
            }
        }

        private double locationVariability;

        [Browsable(false)]
        public double TimeVariability
        {
            get
            {
                return timeVariability;
            }
            set
            {
                timeVariability = value;
            }
        }

        private double timeVariability;

        /// <summary>
        /// Forwards to the drawing properties' InnerPenColor. If those properties are null, the
        /// getter returns White and the setter does nothing.
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Color InnerColor
        {
            get
            {
                if (this.m_ContourDrawingProperties == null)
                {
                    return System.Drawing.Color.White;
                }

                return this.m_ContourDrawingProperties.InnerPenColor;
            }
            set
            {
                if (this.m_ContourDrawingProperties != null)
                {
                    this.m_ContourDrawingProperties.InnerPenColor = value;
                }
            }
        }

        /// <summary>
        /// Same forwarding as InnerColor, but for OuterPenColor, with White when there are no
        /// drawing properties.
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Color OuterColor
        {
            get
            {
                if (this.m_ContourDrawingProperties == null)
                {
                    return System.Drawing.Color.White;
                }

                return this.m_ContourDrawingProperties.OuterPenColor;
            }
            set
            {
                if (this.m_ContourDrawingProperties != null)
                {
                    this.m_ContourDrawingProperties.OuterPenColor = value;
                }
            }
        }

        /// <summary>
        /// Names the contour class built from this descriptor, always AntennaContour.
        /// </summary>
        [Browsable(false)]
        public Type ContourClassType
        {
            get { return typeof(AntennaContour); }
        }

        /// <summary>
        /// This contour has no field-strength level. Reads give dBµ.Empty and writes are discarded.
        /// </summary>
        [Browsable(false)]
        public dBµ CountourLevel
        {
            get
            {
                // Not Supported
                return dBµ.Empty;
            }
            set
            {
                // Not Supported
            }
        }

        /// <summary>
        /// Always reports true, and assignments are ignored.
        /// </summary>
        [Browsable(false)]
        public bool DrawContourLevel
        {
            get { return true; }
            set { } // Not Supported
        }

        /// <summary>
        /// An alias for Radius: setting Limit changes the radius shown in the grid, and the
        /// reverse.
        /// </summary>
        [Browsable(false)]
        public Kilometer Limit
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Explicit ICloneable form, returning the same copy as the typed Clone.
        /// </summary>
        object ICloneable.Clone()
        {
            return new AntennaContourDescriptor(this);
        }

        public AntennaContourDescriptor Clone()
        {
            return new AntennaContourDescriptor(this);
        }

        #endregion

        /// <summary>
        /// Intentionally empty; defaults come from field initializers and Initialize.
        /// </summary>
        public void SetupDefaults()
        {
        }
    }
}
