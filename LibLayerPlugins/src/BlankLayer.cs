/*
 * Paints a flat background over the whole view and writes the fixed caption "Blank Layer" at the
 * pixel of the view's center. The font, font color and background color setters each call Redraw
 * so a change shows at once, while CenterLocation only stores its value and is never read by Draw.
 * Draw takes every size and position from the current CoordinateSystem at call time, so nothing
 * has to be recomputed when the view changes.
 */
using System.Drawing;
using System.Windows.Forms;
using LibPointCollections;
using System.ComponentModel;
using LibCore;
using LibCore.Geo;
using LibControls.Maps;
using LibPointCollections.CoordinateSystems;
using LibCore.Geometry;

namespace LibLayerPlugins
{
    [MapLayerDisplayable(true, "Blank Layer", false)]
    public class BlankLayer : Layer
    {
        #region Fields

        private Color           m_FontColor             = Color.Red;
        private Font            m_Font                  = new Font("Tahoma", 10);

        private LatLon          m_CenterPoint;
        /// <summary>
        /// Starts as default(Color); Draw keeps only its RGB, so until it is set the background is
        /// black at the layer's alpha.
        /// </summary>
        private Color           m_BackgroundColor;

        #endregion

        #region Constructors

        public BlankLayer()
            : base("Blank Layer")
        {
        }

        public BlankLayer(string a_Name) 
            : base(a_Name)
        {
        }

        public BlankLayer(string a_Name, byte a_Alpha, bool a_Visible)
            : base(a_Name, a_Alpha, a_Visible)
        {
        }
        #endregion

        #region Properties

        [Description("Center Point.")]
        [Category("Position")]
        [System.ComponentModel.Browsable(true)]
        public LatLon CenterLocation
        {
            get { return m_CenterPoint; }
            // No Redraw here, unlike the appearance setters; the value is kept, but Draw places
            // the caption from the bounding box center instead.
            set { m_CenterPoint = value; }
        }

        [Description("Font Color.")]
        [Browsable(true)]
        [Category("Appearence")]
        public Color FontColor
        {
            get { return m_FontColor; }
            set 
            { 
                m_FontColor = value;
                this.Redraw(); 
            }
        }

        [Browsable(true)]
        [Category("Appearence")]
        [Description("Background Color.")]
        public Color BackgroundColor
        {
            get { return m_BackgroundColor; }
            set 
            { 
                m_BackgroundColor = value;
                this.Redraw();
            }
        }

        [Description("Font.")]
        [Category("Appearence")]
        [Browsable(true)]
        public Font Font 
        { 
            get { return m_Font; } 
            set 
            { 
                m_Font = value;
                this.Redraw();
            }
        }

        public override CoordinateSystem CoordinateSystem
        {
            set
            {
                base.CoordinateSystem = value;
            }
        }

        #endregion

        public override void Draw(System.Drawing.Graphics a_Graphics)
        {
            // FromArgb(Alpha, color) replaces the background color's own alpha with the layer
            // alpha, e.g. Alpha 128 over red gives half-transparent red.
            using (SolidBrush backgroundBrush = new SolidBrush(Color.FromArgb(base.Alpha, m_BackgroundColor)))
            {
                a_Graphics.FillRectangle(backgroundBrush, new Rectangle(0, 0, this.CoordinateSystem.NumXPoints, this.CoordinateSystem.NumYPoints));
            }

            // The cast throws InvalidCastException when the coordinate system's box is not a
            // LatLonBoundingBox.
            LatLonBoundingBox llBBox = (LatLonBoundingBox)this.CoordinateSystem.AsBoundingBox;
            {
                LatLon centerPoint = llBBox.CenterLocation;
                {
                    // The caption's top-left corner sits at this pixel, so the text starts at the
                    // center rather than being centered on it.
                    Point pixCord = CoordinateSystem.GetIndex(centerPoint);

                    using  (SolidBrush textBrush = new SolidBrush(m_FontColor))
                    {
                        a_Graphics.DrawString("Blank Layer", 
                            m_Font, textBrush, 
                            pixCord.X,  pixCord.Y);
                    }
                }
            }
        }
    }
}
