/*
 * Draws a distance scale of concentric rings around the centre of the layer's lat/lon bounding
 * box, one ring per radius step, each labelled with its radius in kilometres. Draw measures each
 * ring geodetically with GeoCalc and converts the points to screen indices through the layer's
 * coordinate system, so a ring becomes an ellipse when the projection stretches one axis. With
 * AutoNumberOfCircles on, the ring count follows from the box size and the step; otherwise the
 * stored count is kept. Most setters call Redraw so edits in the property grid show at once.
 */
using System;

using System.Drawing;

using LibControls.Maps;
using LibCore;
using LibCore.Geo;
using LibCore.Geometry;
using LibCore.Units;

namespace LibLayerPlugins
{
    #region RadialScaleLayer

    /// <summary>
    /// Represents a Radius scale that can be drawn on a layer
    /// </summary>
    [MapLayerDisplayable(true, "Radial Scale Layer", false)]
    public class RadialScaleLayer : Layer
    {


        #region Private variables

        private LatLon m_CenterPoint;
        /// <summary>
        /// Distance between rings, 50 km by default. Ring i is drawn at (i + 1) times this value.
        /// </summary>
        private Kilometer m_RadiusStep = (Kilometer)50d;
        private Kilometer m_CircleDistance;
        /// <summary>
        /// Ring count used when AutoNumberOfCircles is off. Draw overwrites it while the flag is
        /// on, so switching the flag off keeps the last computed count.
        /// </summary>
        private int m_NumberOfCircles = 10;
        private bool m_AutoCenter = true;
        private bool m_AutoNumberOfCircles = true;
        /// <summary>
        /// Replaced on every Draw by a pen built from m_PenColor and m_PenWidth.
        /// </summary>
        private Pen m_PenForCircles = new Pen(Color.Red, 2.0F);

        private Pen m_PenSpikes;
        private Pen m_PenAxes;
        private Color m_PenColor = Color.Red;
        private int m_PenWidth = 1;

        private Font m_FontForLabels = new Font("Tahoma", 10);
        private Brush m_FontBrushForLabels = new SolidBrush(Color.Black);
        /// <summary>
        /// Bearing along which labels are placed, 90 degrees by default.
        /// </summary>
        private Degree m_LabelBearing = (Degree)90d;

        #endregion


        #region Public properties
        [System.ComponentModel.Category("Radius Scale")]
        [System.ComponentModel.Description("Center Point.")]
        [System.ComponentModel.Browsable(true)]
        public LatLon CenterLocation
        {
            get { return m_CenterPoint; }
            // Does not redraw. Draw takes its centre from the bounding box.
            set { m_CenterPoint = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Center Point.")]
        [System.ComponentModel.Category("Radius Scale")]
        public double RadiusStepInKm
        {
            get { return m_RadiusStep.Value; }
            // The value is taken as kilometres.
            set { m_RadiusStep = (Kilometer)value; Redraw(); }
        }

        [System.ComponentModel.Category("Radius Scale")]
        [System.ComponentModel.Description("Pen for Drawing Concentric Circles.")]
        [System.ComponentModel.Browsable(true)]
        public Pen PenForCircles
        {
            get { return m_PenForCircles; }
            // Does not redraw, and Draw replaces this pen with one built from PenColor and
            // PenWidth.
            set { m_PenForCircles = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Pen for Drawing Concentric Circles.")]
        [System.ComponentModel.Category("Radius Scale")]
        public Color PenColor
        {
            get { return m_PenColor; }
            set { m_PenColor = value; Redraw(); }
        }
                
        [System.ComponentModel.Category("Radius Scale")]
        [System.ComponentModel.Description("Pen for Drawing Concentric Circles.")]
        [System.ComponentModel.Browsable(true)]
        public Font LabelFont
        {
            get { return m_FontForLabels; }
            set { m_FontForLabels = value; Redraw(); }
        }

        [System.ComponentModel.Category("Radius Scale")]
        [System.ComponentModel.Description("Pen for Drawing Concentric Circles.")]
        [System.ComponentModel.Browsable(true)]
        public double LabelBearing
        {
            get { return (double)m_LabelBearing; }
            set { m_LabelBearing = (Degree)value; Redraw(); }
        }



        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Radius Scale")]
        [System.ComponentModel.Description("Pen for Drawing Concentric Circles.")]
        public int PenWidth
        {
            get { return m_PenWidth; }
            set { m_PenWidth = value; Redraw(); }
        }

        [System.ComponentModel.Description("Pen for Drawing Concentric Circles.")]
        [System.ComponentModel.Category("Radius Scale")]
        [System.ComponentModel.Browsable(true)]
        public bool AutoNumberOfCircles
        {
            get { return m_AutoNumberOfCircles; }
            set { m_AutoNumberOfCircles = value; Redraw(); }
        }

        #endregion


        #region public override CoordinateSystem CoordinateSystem

        /// <summary>
        /// Sets the coordinate system of the layer.
        /// </summary>
        public override LibPointCollections.CoordinateSystems.CoordinateSystem CoordinateSystem
        {
            set
            {
                base.CoordinateSystem = value;
            }
        }
        #endregion

        #region public RadialScaleLayer()

        /// <summary>
        /// Layer builder that initializes some member variables.
        /// </summary>
        public RadialScaleLayer()
            : base("Radial Scale Layer")
        {
        }
        #endregion

        #region public RadialScaleLayer(RadialScaleLayer a_SourceLayer)

        /// <summary>
        /// Layer copy constructor.
        /// </summary>
        /// <param name="a_SourceLayer">Layer to be copied.</param>
        public RadialScaleLayer(RadialScaleLayer a_SourceLayer)
            : base(a_SourceLayer)
        {
            // Copies every field. The pens, font and brush are System.Drawing objects, so they are
            // shared with the source rather than duplicated.
            m_CenterPoint = a_SourceLayer.m_CenterPoint;
            m_RadiusStep = a_SourceLayer.m_RadiusStep;
            m_CircleDistance = a_SourceLayer.m_CircleDistance;
            m_NumberOfCircles = a_SourceLayer.m_NumberOfCircles;
            m_AutoCenter = a_SourceLayer.m_AutoCenter;
            m_AutoNumberOfCircles = a_SourceLayer.m_AutoNumberOfCircles;
            m_PenForCircles = a_SourceLayer.m_PenForCircles;
            m_PenSpikes = a_SourceLayer.m_PenSpikes;
            m_PenAxes = a_SourceLayer.m_PenAxes;
            m_PenColor = a_SourceLayer.m_PenColor;
            m_PenWidth = a_SourceLayer.m_PenWidth;
            m_FontForLabels = a_SourceLayer.m_FontForLabels;
            m_FontBrushForLabels = a_SourceLayer.m_FontBrushForLabels;
            m_LabelBearing = a_SourceLayer.m_LabelBearing;

        }
        #endregion


        #region public RadialScaleLayer(string a_Name)

        public RadialScaleLayer( string a_Name )
            : base(a_Name)
        {
        }
        #endregion

        #region public RadialScaleLayer(string a_Name, byte a_Alpha, bool a_Visible)

        public RadialScaleLayer( string a_Name, byte a_Alpha, bool a_Visible )
            : base(a_Name, a_Alpha, a_Visible)
        {
        }
        #endregion

        #region public override void Draw(Graphics a_Graphics)

        /// <summary>  
        /// Draws the current graphics layer on the Grid-ed area.  
        /// </summary>  
        /// <param name="a_Graphics">
        /// Global Graphics object that will be used to carry out the drawing 
        /// operations of the layer onto the current screen. 
        /// </param> 
        public override void Draw( Graphics a_Graphics )
        {

            // A new pen on each draw makes PenColor and PenWidth changes take effect.
            this.m_PenForCircles = new System.Drawing.Pen(this.m_PenColor, m_PenWidth);

            // The cast requires the layer's coordinate system to yield a LatLonBoundingBox.
            LibPointCollections.CoordinateSystems.LatLonBoundingBox boundingBox = (LibPointCollections.CoordinateSystems.LatLonBoundingBox)this.CoordinateSystem.AsBoundingBox;
            LatLon centerPoint = boundingBox.CenterLocation;
            Kilometer width = boundingBox.WidthInKm;
            Kilometer height = boundingBox.HeightInKm;

            if (this.m_AutoNumberOfCircles)
            {
                // Ring count is the longer side divided by the step, truncated. A box 120 km wide
                // and 80 km high with a 50 km step gives 2.4, so 2 rings are drawn, at 50 and 100
                // km.
                this.m_NumberOfCircles = (int)(Math.Max((double)width, (double)height) / (double)m_RadiusStep);
            }
            // Nothing is drawn when the box is shorter than one step on both sides or the stored
            // count is zero.
            if (this.m_NumberOfCircles == 0)
            {
                return;
            }

            // Screen position of the centre, shared by every ring.
            Point centerIndex = this.CoordinateSystem.GetIndex((PointD)centerPoint);
            
            
            // The first ring sits one step out from the centre, not at it.
            double distance = m_RadiusStep.Value;

            for (int i = 0; i < this.m_NumberOfCircles; i++)
            {
                LatLon top;
                LatLon right;

                // The bounding rectangle of each ring is centred on the centre point; the ring's
                // points at 0 and 90 degrees give half its height and half its width.
                top = GeoCalc.GetLatLonFromBearing(centerPoint, (Kilometer)distance, (Degree)0d, GeoCalcMethodEnum.Ellipsoid);
                right = GeoCalc.GetLatLonFromBearing(centerPoint, (Kilometer)distance, (Degree)90d, GeoCalcMethodEnum.Ellipsoid);


                Point topPoint = this.CoordinateSystem.GetIndex((PointD)top);
                Point rightPoint = this.CoordinateSystem.GetIndex((PointD)right);


                // Math.Abs keeps both half sizes positive whichever way the screen axes run.
                int halfWidth = Math.Abs(rightPoint.X - centerIndex.X);
                int halfHeight = Math.Abs(topPoint.Y - centerIndex.Y);
                // With the centre at (100, 100), the right point at (130, 100) and the top at
                // (100, 75), the rectangle is (70, 75, 60, 50).
                a_Graphics.DrawEllipse(this.m_PenForCircles,
                    centerIndex.X - halfWidth, centerIndex.Y - halfHeight,
                    2 * halfWidth, 2 * halfHeight);

                // The label point lies on the ring along the label bearing.
                LatLon labelPoint = GeoCalc.GetLatLonFromBearing(centerPoint, (Kilometer)distance, this.m_LabelBearing, GeoCalcMethodEnum.Ellipsoid);
                Point p = this.CoordinateSystem.GetIndex((PointD)labelPoint);

                // The text is the radius in kilometres from distance.ToString(), drawn with its
                // left edge 30 pixels left of the ring point and its top at the point's height.
                a_Graphics.DrawString(distance.ToString(),
                        this.m_FontForLabels,
                        this.m_FontBrushForLabels,
                        p.X - 30,
                        p.Y);

                // Advance to the next ring's radius.
                distance += m_RadiusStep.Value;
            }

        }
        #endregion

        #region public override object Clone()

        /// <summary>  
        /// Create a complete copy of the layer. 
        /// </summary>  
        /// <returns>
        /// A complete duplicate of the layer, unless the area could 
        /// not be copied, in which case this function has failed. 
        /// </returns> 
        public override object Clone()
        {
            // Built by the copy constructor, so the clone shares its pens, font and brush with
            // this layer.
            return new RadialScaleLayer( this );
        }
        #endregion
    }
    #endregion
}
