/*
 * Bundles colors, a brush, a font, a pen, an image and point and sieving numbers into one drawing
 * style, and shows them as properties in a property grid ordered by PropertyGridSorter. Every
 * property setter raises Changed after storing the value. Each constructor fills only the parts it
 * is given, and the other parts keep their field defaults; the pen stays null unless a constructor
 * or the Pen property supplies one. SaveToSettings writes the values that are set to a SettingsKey
 * under fixed names, and RestoreFromSettings reads the same names back, passing existing values as
 * defaults.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing.Design;
using LibCore;
using XMLSettings;

namespace LibCore.Graphics
{
    /// <summary>
    /// Color, brush, pen, font and image settings used for drawing.
    /// </summary>
    [TypeConverter(typeof(PropertyGridSorter))]
    public class DrawingStyle
    {
        #region Constructors

        /// <summary>
        /// Leaves every field at its default: red color, blue brush, 12-point Arial font, null pen
        /// and image, and Int32.MinValue for point diameter and sieve threshold.
        /// </summary>
        public DrawingStyle()
        {
        }

        /// <summary>
        /// Sets only the general color, so the pen stays null and the Pen-backed properties cannot
        /// be used until Pen is assigned.
        /// </summary>
        public DrawingStyle(Color a_DrawingColor)
        {
            m_DrawingColor = a_DrawingColor;
        }

        public DrawingStyle(SolidBrush a_DrawingBrush)
        {
            m_DrawingBrush = a_DrawingBrush;
        }

        public DrawingStyle(Pen a_DrawingPen)
        {
            m_DrawingPen = a_DrawingPen;
        }

        public DrawingStyle(Font a_DrawingFont)
        {
            m_DrawingFont = a_DrawingFont;
        }

        public DrawingStyle(SolidBrush a_DrawingBrush, Font a_DrawingFont)
        {
            m_DrawingBrush = a_DrawingBrush;
            m_DrawingFont = a_DrawingFont;
        }

        /// <summary>
        /// The only constructors that set the point diameter and sieve threshold are this one and
        /// the six-argument one below; the others keep the Int32.MinValue "not set" marker.
        /// </summary>
        public DrawingStyle(Pen a_DrawingPen, Boolean a_FillPolygons, Int32 a_PointDiameter, Int32 a_PixelSieveThreshold)
        {
            m_DrawingPen = a_DrawingPen;
            m_FillPolygons = a_FillPolygons;
            m_PointDiameter = a_PointDiameter;
            m_PixelSieveThreshold = a_PixelSieveThreshold;
        }

        public DrawingStyle(SolidBrush a_DrawingBrush, Font a_DrawingFont, Pen a_DrawingPen, Boolean a_FillPolygons, Int32 a_PointDiameter, Int32 a_PixelSieveThreshold)
        {
            m_DrawingBrush = a_DrawingBrush;
            m_DrawingFont = a_DrawingFont;
            m_DrawingPen = a_DrawingPen;
            m_FillPolygons = a_FillPolygons;
            m_PointDiameter = a_PointDiameter;
            m_PixelSieveThreshold = a_PixelSieveThreshold;
        }

        public DrawingStyle(Image a_DrawingImage)
        {
            m_DrawingImage = a_DrawingImage;
        }

        #endregion

        #region Events
        
        /// <summary>
        /// Raised with EventArgs.Empty by each property setter, but not by the constructors or by
        /// RestoreFromSettings, which assign the fields directly.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// The null check covers the case with no subscribers, where the delegate is null; an
        /// override should call this base method or Changed will stop firing.
        /// </summary>
        protected virtual void OnChanged(EventArgs a_EventArgs)
        {
            if (Changed != null)
            {
                Changed(this, a_EventArgs);
            }
        }

        #endregion

        #region Protected Fields
        
        /// <summary>
        /// The general color is separate from the brush color and the pen color, and only the Color
        /// property and the settings methods use it.
        /// </summary>
        protected Color m_DrawingColor = Color.Red;

        //brush data
        protected Color m_BrushDrawingColor = Color.Blue;
        /// <summary>
        /// The brush starts out blue, but its own color does not stay in charge, because the
        /// DrawingBrush getter overwrites it with m_BrushDrawingColor on every read.
        /// </summary>
        protected SolidBrush m_DrawingBrush = new SolidBrush(Color.Blue);

        //font data
        protected Font m_DrawingFont = new Font("Arial", 12);

        //pen data
        protected Pen m_DrawingPen;

        //image data
        protected Image m_DrawingImage;
        /// <summary>
        /// Stays false unless a constructor or the FillPolygons property sets it.
        /// </summary>
        protected Boolean m_FillPolygons = false;

        //point data
        protected Int32 m_PointDiameter = Int32.MinValue;

        //dynamic pixel sieving 
        protected Int32 m_PixelSieveThreshold = Int32.MinValue;

        #endregion

        #region Public Properties

        [Description("Color used for drawing.")]
        [Category("General Color")]
        [Browsable(true)]
        public Color Color
        {
            get
            {
                return m_DrawingColor;
            }
            set
            {
                m_DrawingColor = value;
                OnChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Replacing the pen is the way to give the pen-detail properties below an object to act on
        /// when the style was built without one.
        /// </summary>
        [Browsable(false)]
        public Pen Pen
        {
            get
            {
                return m_DrawingPen;
            }
            set
            {
                m_DrawingPen = value;
                OnChanged(EventArgs.Empty);
            }
        }

        
        #region DrawingPen
        
        /// <summary>
        /// This property and each pen property after it read or write m_DrawingPen directly, so a
        /// null pen makes them throw a NullReferenceException.
        /// </summary>
        [Category("Drawing Pen")]
        [Browsable(true)]
        [Description("Pen Color.")]
        public PenAlignment PenAlignment
        {
            get
            {
                return m_DrawingPen.Alignment;
            }
            set
            {
                m_DrawingPen.Alignment = value;
                OnChanged(EventArgs.Empty);
            }
        }
        
        [Browsable(true)]
        [Category("Drawing Pen")]
        [Description("Pen Color.")]
        public Color PenColor
        {
            get
            {
                return m_DrawingPen.Color;
            }
            set
            {
                m_DrawingPen.Color = value;
                OnChanged(EventArgs.Empty);
            }
        }
        
        [Browsable(true)]
        [Description("Pen Dash Style.")]
        [Category("Drawing Pen")]
        public DashStyle PenDashStyle
        {
            get
            {
                return m_DrawingPen.DashStyle;
            }
            set
            {
                m_DrawingPen.DashStyle = value;
                OnChanged(EventArgs.Empty);
            }
        }
        
        [Category("Drawing Pen")]
        [Description("Offset of first Pen Dash.")]
        [Browsable(true)]
        public Single PenDashOffset
        {
            get
            {
                return m_DrawingPen.DashOffset;
            }
            set
            {
                m_DrawingPen.DashOffset = value;
                OnChanged(EventArgs.Empty);
            }
        }
        
        [Browsable(false)]
        [Category("Drawing Pen")]
        [Description("Pen Dash Pattern.")]
        public Single[] PenDashPattern
        {
            get
            {
                return m_DrawingPen.DashPattern;
            }
            set
            {
                m_DrawingPen.DashPattern = value;
                OnChanged(EventArgs.Empty);
            }
        }
        
        [Description("Pen Dash Cap.")]
        [Browsable(true)]
        [Category("Drawing Pen")]
        public DashCap PenDashCap
        {
            get
            {
                return m_DrawingPen.DashCap;
            }
            set
            {
                m_DrawingPen.DashCap = value;
                OnChanged(EventArgs.Empty);
            }
        }
        
        [Category("Drawing Pen")]
        [Description("Pen End Cap.")]
        [Browsable(true)]
        public LineCap PenEndCap
        {
            get
            {
                return m_DrawingPen.EndCap;
            }
            set
            {
                m_DrawingPen.EndCap = value;
                OnChanged(EventArgs.Empty);
            }
        }

        [Browsable(true)]
        [Category("Drawing Pen")]
        [Description("Pen Start Cap.")]
        public LineCap PenStartCap
        {
            get
            {
                return m_DrawingPen.StartCap;
            }
            set
            {
                m_DrawingPen.StartCap = value;
                OnChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// This is the pen's width and not a separate field, so a new Pen assignment replaces it.
        /// </summary>
        [Category("Drawing Pen")]
        [Description("Pen Width.")]
        [Browsable(true)]
        public Single Width
        {
            get
            {
                return m_DrawingPen.Width;
            }
            set
            {
                m_DrawingPen.Width = value;
                OnChanged(EventArgs.Empty);
            }
        }

        #endregion

        #region DrawingBrush

        /// <summary>
        /// Hidden from the grid; the grid edits the brush only through BrushDrawingColor.
        /// </summary>
        [Browsable(false)]
        public SolidBrush DrawingBrush
        {
            get
            {
                // Stamping the stored brush color on each read keeps the returned brush in step
                // with BrushDrawingColor. For example, after BrushDrawingColor is set to Green,
                // the next read returns the brush recolored green.
                m_DrawingBrush.Color = m_BrushDrawingColor;
                return m_DrawingBrush;
            }
            set
            {
                // The color is stamped on the brush being replaced, and the new brush takes
                // m_BrushDrawingColor only on its next read through the getter.
                m_DrawingBrush.Color = m_BrushDrawingColor;
                m_DrawingBrush = value;
                OnChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// This is shown under the Font category as "Font Brush Color". Setting it changes only the
        /// field, and the brush itself is recolored the next time DrawingBrush is read.
        /// </summary>
        [Browsable(true)]
        [Description("Color brush used for drawing.")]
        [Category("Font")]
        [DisplayName("Font Brush Color")]
        public Color BrushDrawingColor
        {
            get
            {
                return m_BrushDrawingColor;
            }
            set
            {
                m_BrushDrawingColor = value;
                OnChanged(EventArgs.Empty);
            }
        }

        #endregion

        #region DrawingFont

        /// <summary>
        /// PropertyGridSorter sorts by this order value first, and unmarked properties count as 0,
        /// so Font, with order 1, is listed after every other property of this class.
        /// </summary>
        [Browsable(true)]
        [Category("Font")]
        [DisplayName("Font")]
        [PropertyGridOrder(1)]
        [Description("Font used for drawing.")]
        public Font Font
        {
            get
            {
                return m_DrawingFont;
            }
            set
            {
                m_DrawingFont = value;
                OnChanged(EventArgs.Empty);
            }
        }

        #endregion

        #region DrawingImage

        [Category("Drawing Image")]
        [Browsable(true)]
        [Description("Image used for drawing.")]
        public Image Image
        {
            get
            {
                return m_DrawingImage;
            }
            set
            {
                m_DrawingImage = value;
                OnChanged(EventArgs.Empty);
            }
        }

        [Category()]
        [Browsable(true)]
        [Description("Flag indicating if polygons should be filled while drawing.")]
        public Boolean FillPolygons
        {
            get
            {
                return m_FillPolygons;
            }
            set
            {
                m_FillPolygons = value;
                OnChanged(EventArgs.Empty);
            }
        }

        #endregion

        #region DrawingPoint

        /// <summary>
        /// Int32.MinValue means the diameter is not set, and SaveToSettings then leaves it out.
        /// </summary>
        [Description("Diameter in pixels of a Point used when drawing a single point.")]
        [Category()]
        [Browsable(true)]
        public Int32 PointDiameter
        {
            get
            {
                return m_PointDiameter;
            }
            set
            {
                m_PointDiameter = value;
                OnChanged(EventArgs.Empty);
            }
        }

        #endregion
        
        #region DrawingPixelSieving

        [Category()]
        [Browsable(true)]
        [Description("Threshold of the number of pixels between geometries points when sieving geometries for drawing.")]
        public Int32 PixelSieveThreshold
        {
            get
            {
                return m_PixelSieveThreshold;
            }
            set
            {
                m_PixelSieveThreshold = value;
                OnChanged(EventArgs.Empty);
            }
        }

        #endregion

        #endregion

        #region Public Methods

        #region Settings Methods

        /// <summary>
        /// Saves the DrawingStyle settings to the given Settings Key.
        /// </summary>
        public void SaveToSettings(SettingsKey a_SettingsKey)
        {
            // The null check comes first; a null key is logged and rethrown as
            // ArgumentNullException, and nothing is written.
            if (a_SettingsKey != null)
            {
                // Color.IsEmpty is true only for Color.Empty, so the red and blue defaults are
                // written, and an empty color is skipped.
                if (!m_DrawingColor.IsEmpty)
                {
                    a_SettingsKey.StoreColor("Color", m_DrawingColor);
                }

                if (!m_BrushDrawingColor.IsEmpty)
                {
                    a_SettingsKey.StoreColor("BrushDrawingColor", m_BrushDrawingColor);
                }

                // A style without a pen writes no "Pen" entry, so a later restore keeps whatever
                // pen the restoring object already has.
                if (m_DrawingPen != null)
                {
                    a_SettingsKey.StorePen("Pen", m_DrawingPen);
                }

                if (m_DrawingBrush != null)
                {
                    a_SettingsKey.StoreBrush("Brush", m_DrawingBrush);
                }

                if (m_DrawingFont != null)
                {
                    a_SettingsKey.StoreFont("Font", m_DrawingFont);
                }

                // FillPolygons is always written: polygons are filled with the brush, not the image.
                a_SettingsKey.StoreSetting("FillPolygons", m_FillPolygons);

                // The Int32.MinValue sentinel marks an unset value. For example, a style made by
                // the Color constructor saves neither PointDiameter nor PixelSieveThreshold.
                if (m_PointDiameter != Int32.MinValue)
                {
                    a_SettingsKey.StoreSetting("PointDiameter", m_PointDiameter);
                }

                if (m_PixelSieveThreshold != Int32.MinValue)
                {
                    a_SettingsKey.StoreSetting("PixelSieveThreshold", m_PixelSieveThreshold);
                }
            }
            else
            {
                ArgumentNullException e = new ArgumentNullException("a_SettingsKey", "Specified Settings Key can not be null.");
                LibCore.Log.Error("Throwing Argument Null Exception in SaveToSettings().", e);
                throw e;
            }

        }

        /// <summary>
        /// Restores the DrawingStyle settings from the given Settings Key.
        /// </summary>
        public void RestoreFromSettings(SettingsKey a_SettingsKey)
        {
            if (a_SettingsKey != null)
            {
                // Each Get call receives a default to use when the named entry is absent, and the
                // current field is passed as that default for most entries.
                m_DrawingColor = a_SettingsKey.GetColor("Color", m_DrawingColor);
                m_BrushDrawingColor = a_SettingsKey.GetColor("BrushDrawingColor", m_DrawingColor);

                m_DrawingPen = a_SettingsKey.GetPen("Pen", m_DrawingPen);
                // The cast requires that GetBrush return a SolidBrush; any other brush type throws
                // an InvalidCastException here.
                m_DrawingBrush = (SolidBrush)a_SettingsKey.GetBrush("Brush", m_DrawingBrush);
                m_DrawingFont = a_SettingsKey.GetFont("Font", m_DrawingFont);

                // These are plain field assignments, so restoring does not raise Changed, and
                // listeners must refresh on their own after a restore.
                m_FillPolygons = a_SettingsKey.GetSetting("FillPolygons", m_FillPolygons);

                m_PointDiameter = a_SettingsKey.GetSetting("PointDiameter", m_PointDiameter);

                m_PixelSieveThreshold = a_SettingsKey.GetSetting("PixelSieveThreshold", m_PixelSieveThreshold);

            }
            else
            {
                ArgumentNullException e = new ArgumentNullException("a_SettingsKey", "Specified Settings Key can not be null.");
                LibCore.Log.Error("Throwing Argument Null Exception in SaveToSettings().", e);
                throw e;
            }
        }

        #endregion

        #endregion

    }//end of DrawingStyle class

}//end of LibCore.Graphics namespace
