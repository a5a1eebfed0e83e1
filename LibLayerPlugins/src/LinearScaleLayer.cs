/*
 * Draws a scale bar in one corner of the map control. Draw turns a fixed pixel length into a
 * ground distance with the coordinate system's resolution, snaps it to the next value in a table
 * of round distances, turns that back into pixels, and draws eight segments: five fine ones that
 * together span one unit, then three full units labelled with their running distance. Drawing
 * reads the global DefaultUnits setting on every call, so switching between metric and English
 * takes effect at the next redraw. Only the corner setting is browsable; the other style setters
 * also call Redraw.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using LibCore;
using LibGraphics;
using LibPointCollections;
using System.ComponentModel;
using LibControls.Maps;
using LibControls;
using LibPointCollections.CoordinateSystems;

namespace LibLayerPlugins
{
    [MapLayerDisplayable(true, "Linear Scale Layer", false)]
    public class LinearScaleLayer : Layer
    {

        #region Fields
        /// <summary>
        /// Must stay sorted ascending: ChooseOptimumUnit returns the first entry not below the
        /// suggested distance, in km for metric and in miles for English.
        /// </summary>
        private readonly List<double> m_UnitDistances = new List<double>()
        {
            0.0001, 0.0005, 0.001, 0.005, 
            0.01, 0.05, 0.1, 0.25, 
            0.5, 1, 2, 5, 
            8, 10, 15, 20, 
            50, 100, 200, 500,
            1000, 2000, 5000, 10000,
            20000, 50000, 100000, 200000,
            500000
        };

        private Color m_BackgroundColor = Color.FromArgb(130, 10, 10, 10);
        
        private Font m_Font = new Font("Tahoma", 8);
        /// <summary>
        /// Bold font used for the segment labels; the copy constructor does not copy it, so a clone
        /// always has this default.
        /// </summary>
        private Font m_Font2 = new Font("Tahoma", 8, FontStyle.Bold);
        private Color m_FontForegroundColor = Color.FromArgb(220, 220, 220);
        private Color m_FontBackgroundColor = Color.Black;
        
        private LinearScaleLocationEnum m_LinearScaleLocation = LinearScaleLocationEnum.BottomLeftCorner;

        private Color m_DarkPenColor = Color.Black;
        private Color m_LightPenColor = Color.Black;

        #endregion


        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public LinearScaleLayer()
            : base("Linear Scale Layer")
        {
        }


        /// <summary>
        /// Copy constructor.
        /// </summary>
        public LinearScaleLayer(LinearScaleLayer rhs)
            : base(rhs)
        {
            m_BackgroundColor = rhs.m_BackgroundColor;
            m_Font = rhs.m_Font;
            m_FontForegroundColor = rhs.m_FontForegroundColor;
            m_FontBackgroundColor = rhs.m_FontBackgroundColor;
            m_LinearScaleLocation = rhs.m_LinearScaleLocation;
            m_DarkPenColor = rhs.m_DarkPenColor;
            m_LightPenColor = rhs.m_LightPenColor;
        }

        public LinearScaleLayer(string a_Name) 
            : base(a_Name)
        {
        }
        
        public LinearScaleLayer(string a_Name, byte a_Alpha, bool a_Visible)
            : base(a_Name, a_Alpha, a_Visible)
        {
        }

        #endregion

        /// <summary>
        /// Vraca opimalnu distancu za prikaz na linearnoj skali
        /// </summary>
        private double ChooseOptimumUnit(double a_SugestedUnit)
        {
            // Values outside the table clamp to its ends, e.g. 0.00001 gives 0.0001 and 900000
            // gives 500000; otherwise the smallest entry at least as large is returned, e.g. 1.5
            // gives 2 and 0.3 gives 0.5.
            int location = m_UnitDistances.Count - 1;

            if (a_SugestedUnit <= m_UnitDistances[0])
            {
                return m_UnitDistances[0];
            }

            if (a_SugestedUnit >= m_UnitDistances[location])
            {
                return m_UnitDistances[location];
            }

            for (int i = 1; i <= location; i++)
            {
                if (a_SugestedUnit <= m_UnitDistances[i])
                {
                    return m_UnitDistances[i];
                }
            }

            int expUnit = (int)Math.Log10(a_SugestedUnit);
            double optUnit = Math.Pow(10, expUnit);

            return optUnit;
        }


        /// <summary>
        /// Returns a custom label based on the current units
        /// </summary>
        private string GetDistanceLabel(double l_Distance)
        {
            string result = string.Empty;

            // Metric distances are in km and shown as metres below 1, e.g. 0.5 becomes "500 m"
            // while 2 stays "2 km"; English distances are miles. Any other unit yields an empty
            // string, and up to four decimals are kept.
            switch (DefaultUnits.DefaultUnit)
            {
                case DefaultUnitEnum.Metric:
                    result = l_Distance.ToString("0.#### km");
                    if (l_Distance >= 1.0)
                    {
                        result = l_Distance.ToString("0.#### km");
                    }
                    else
                    {
                        result = (l_Distance * 1000.0).ToString("0.#### m");
                    }
                    break;
                case DefaultUnitEnum.English:
                    result = l_Distance.ToString("0.#### mi");
                    break;
            }

            return result;
        }

        private void DrawUnitWith2Lines(Graphics a_Graphics, float x, float y, float w, float h, bool a_IsDarkColorFirst, double l_Distance, bool a_DrawLabel)
        {
            // When a_IsDarkColorFirst is true the first branch uses firstPen, and when false the
            // second branch uses secondPen, so both resolve to m_DarkPenColor; the flag only picks
            // the line's height, y or y + 4.
            Color firstPen = a_IsDarkColorFirst ? m_DarkPenColor : m_LightPenColor;
            Color secondPen = a_IsDarkColorFirst ? m_LightPenColor : m_DarkPenColor;
            
            if (a_IsDarkColorFirst == true)
            {
                using (Pen pen = new Pen(firstPen, Convert.ToSingle(3)))
                {
                    a_Graphics.DrawLine(pen, x, y, x + w, y);
                }
            }
            else
            {
                using (Pen pen = new Pen(secondPen, Convert.ToSingle(3)))
                {
                    a_Graphics.DrawLine(pen, x, y + 4, x + w, y + 4);
                }
            }

            // Labels use the bold font and the font background color, placed 8 px right of and 14
            // px above the segment start, so each marks the distance reached at that point.
            if (a_DrawLabel == true)
            {
                using (Brush brush = new SolidBrush(m_FontBackgroundColor))
                {
                    string label = GetDistanceLabel(l_Distance);
                    a_Graphics.DrawString(label, this.m_Font2, brush, x + 8, y - 14);
                }
            }
        }

        public override void Draw(Graphics a_Graphics)
        {   
            // Without a MapControl2D host nothing is drawn, since its offset and size place the
            // bar.
            MapControl2D mapControl = this.MapControl2D as MapControl2D;
            if (mapControl != null)
            {
                // Fallback position, used if the location matches none of the cases below.
                int x = 10;
                int y = (int) mapControl.Offset + 10;

                switch (m_LinearScaleLocation)
                {
                    case LinearScaleLocationEnum.BottomLeftCorner:
                        x = 10;
                        // Bottom left is measured from the coordinate system's height, bottom
                        // right from the control's height.
                        y = this.CoordinateSystem.NumYPoints - (int)mapControl.Offset - 12;
                        break;
                    case LinearScaleLocationEnum.BottomRightCorner:
                        // Right corners start 20 px from the right edge; the start is moved left
                        // by the bar width once that is known.
                        x = mapControl.Width - 20;
                        y = mapControl.Height - (int)mapControl.Offset - 12;
                        break;
                    case LinearScaleLocationEnum.TopLeftCorner:
                        x = 10;
                        y = (int)mapControl.Offset + 4;
                        break;
                    case LinearScaleLocationEnum.TopRightCorner:
                        x = mapControl.Width - 20;
                        y = (int)mapControl.Offset + 4;
                        break;
                }


                DefaultUnitEnum defUnit = DefaultUnits.DefaultUnit;
                // Target length of one unit in pixels before snapping.
                int unitPix = defUnit == DefaultUnitEnum.Metric ? 50 : 60;

                // Treats Resolution as metres per pixel and yields km, e.g. 50 px at 30 m/px is
                // 1.5 km.
                double unitDistanceAprox = unitPix * this.CoordinateSystem.Resolution.Value / 1000;

                // English converts km to miles with the factor 0.621237 so snapping picks round
                // mile values.
                double unitDistanceParsed = defUnit == DefaultUnitEnum.Metric ? unitDistanceAprox : unitDistanceAprox * 0.621237;

                unitDistanceParsed = ChooseOptimumUnit(unitDistanceParsed);

                // Converts the snapped unit back to km and then to pixels: metric 1.5 km snaps to
                // 2 km, which at 30 m/px is 66.67 px; English 60 px at 30 m/px is 1.8 km or 1.118
                // mi, snapping to 2 mi, 3.219 km and 107.3 px.
                double unitDistanceKm = defUnit == DefaultUnitEnum.Metric ? unitDistanceParsed : unitDistanceParsed / 0.621237;
                double unitPixParsed = (unitDistanceKm * 1000) / this.CoordinateSystem.Resolution.Value;
                
                int h = 16;

                switch (m_LinearScaleLocation)
                {
                    case LinearScaleLocationEnum.TopRightCorner:
                    case LinearScaleLocationEnum.BottomRightCorner:
                        // The bar is one unit of fine segments plus three full units, four units
                        // in all, so shifting by that width makes it end where x started.
                        x = x - (int)(unitPixParsed * 4);
                        break;
                }

                string metricLabel = GetDistanceLabel(unitDistanceParsed);

                // Fine segments are a fifth of a unit, e.g. 13.33 px for a 66.67 px unit.
                float w = (float)unitPixParsed / 5;
                float xImage = x;
                // Starts false, so segments alternate y + 4, y, y + 4 and so on; the full units at
                // i = 5, 6 and 7 sit at y, y + 4 and y.
                bool isDarkColorFirst = false;
                double distanceTooltip = unitDistanceParsed;
                bool treb = false;

                // At i = 5 the width becomes a whole unit and labels turn on; the first label
                // shows one unit and i = 6 and 7 add one unit each, e.g. 2, 4 and 6 km.
                for (int i = 0; i < 8; i++)
                {
                    if (i == 5)
                    {
                        w = (float)unitPixParsed;
                        treb = true;
                    }

                    if (i > 5)
                    {
                        distanceTooltip = distanceTooltip + unitDistanceParsed;
                    }

                    DrawUnitWith2Lines(a_Graphics, xImage, y, w, h, isDarkColorFirst, distanceTooltip, treb);
                    
                    xImage = xImage + w;           
                    isDarkColorFirst = !isDarkColorFirst;
                }
                
            }
        }

        #region Cloning

        /// <summary>
        /// It creates a shallow copy of this layer object.
        /// </summary>
        public override object Clone()
        {
            return new LinearScaleLayer(this);
        }
        #endregion

        #region Properties

        [Category("Scale Properties")]
        [DisplayName("Background Color")]
        [System.ComponentModel.Browsable(false)]
        public Color BackgroundColor
        {
            get
            {
                return m_BackgroundColor;
            }

            set
            {
                m_BackgroundColor = value;
                Redraw();
            }
        }

        [System.ComponentModel.Browsable(false)]
        [DisplayName("Font")]
        [Category("Scale Properties")]
        public Font Font
        {
            get { return m_Font; }
            set { m_Font = value; Redraw(); }
        }

        [Category("Scale Properties")]
        [DisplayName("Font Foreground Color")]
        [System.ComponentModel.Browsable(false)]
        public Color FontForegroundColor
        {
            get
            {
                return m_FontForegroundColor;
            }

            set
            {
                m_FontForegroundColor = value;
                Redraw();
            }
        }

        [Category("Scale Properties")]
        [System.ComponentModel.Browsable(false)]
        [DisplayName("Font Background Color")]
        public Color FontBackgroundColor
        {
            get 
            { 
                return m_FontBackgroundColor; 
            }

            set 
            { 
                m_FontBackgroundColor = value; 
                Redraw(); 
            }
        }


        [System.ComponentModel.Browsable(true)]
        [Category("Scale Properties")]
        [DisplayName("Linear Scale Location")]
        public LinearScaleLocationEnum LinearScaleLocation
        {
            get
            {
                return this.m_LinearScaleLocation;
            }

            set
            {
                this.m_LinearScaleLocation = value;
                Redraw();
            }
        }



        #endregion

        /// <summary>
        /// Only forwards the value to the base setter.
        /// </summary>
        public override CoordinateSystem CoordinateSystem
        {
            set
            {
                base.CoordinateSystem = value;
            }
        }
    }
}
