/*
 * Draws labels from the shared LabelEngine over the base layer by running three layout passes,
 * High, Medium then Low priority, into one LabelLayout kept across frames. Labels from the last
 * layout are cleared before every draw and whenever the extent, step or coordinate system changes,
 * so stale positions do not block new ones. A LabelAdded event from the engine triggers Redraw.
 */
using System;
using System.Drawing;

using LibCore;
using LibGraphics;
using LibMapPoint;
using LibLabelEngine;
using LibControls;
using LibControls.Maps;
using System.Windows.Forms;
using LibPointCollections.CoordinateSystems;

namespace LibLayerPlugins
{
    [Serializable]
    [MapLayerDisplayable(false)]
    public class LabelLayer : Layer
    {
        #region Fields

        /// <summary>
        /// Not serialized, so a deserialized layer holds null here; every use is null-checked, and
        /// it is passed by ref so LayoutLabels may replace it.
        /// </summary>
        [NonSerialized]
        protected LabelLayout m_LabelLayout;

        #endregion

        #region Constructors

        public LabelLayer() 
            : this("Label Layer")
        {
        }

        /// <summary>
        /// The copy shares the source's LabelLayout object and, unlike the named constructor, does
        /// not subscribe to LabelAdded.
        /// </summary>
        public LabelLayer(LabelLayer a_SourceLayer) 
            : base(a_SourceLayer)
        {
            m_LabelLayout = a_SourceLayer.m_LabelLayout;
        }


        public LabelLayer(string a_Name) 
            : base(a_Name)
        {
            LabelEngine.Instance.LabelAdded += new EventHandler(this.LabelEngine_LabelAdded);
        }
        #endregion


        protected override void OnAreaExtentChanged(BoundingBox a_OldAreaExtent)
        {
            if (m_LabelLayout != null)
            {
                m_LabelLayout.ClearPreviousLabels();
            }
            
            base.OnAreaExtentChanged(a_OldAreaExtent);
        }

        protected override void OnAreaExtentAndStepChanged(BoundingBox a_OldAreaExtent, double a_OldXStep, double a_OldYStep)
        {
            if (m_LabelLayout != null)
            {
                m_LabelLayout.ClearPreviousLabels();
            }
            
            base.OnAreaExtentAndStepChanged(a_OldAreaExtent, a_OldXStep, a_OldYStep);
        }

        public override CoordinateSystem CoordinateSystem
        {
            set
            {
                if (m_LabelLayout != null)
                {
                    m_LabelLayout.ClearPreviousLabels();
                }

                base.CoordinateSystem = value;
            }
        }

        public override void Draw(Graphics a_Graphics)
        {
            base.Draw(a_Graphics);

            // The static switch skips labeling for every label layer, after the base layer has
            // already drawn.
            if (Layer.m_DisplayLabels == false)
                return;

            PerfTimer drawTimer = new PerfTimer();
            drawTimer.Start();

            if (m_LabelLayout != null)
            {
                m_LabelLayout.ClearPreviousLabels();
            }

            // Called in this order so all High labels are laid out before Medium and Low ones, all
            // into the same layout.
            LabelEngine.Instance.LayoutLabels(LabelPriority.High, this.m_CoordinateSystem, a_Graphics, ref m_LabelLayout);
            LabelEngine.Instance.LayoutLabels(LabelPriority.Medium, this.m_CoordinateSystem, a_Graphics, ref m_LabelLayout);
            LabelEngine.Instance.LayoutLabels(LabelPriority.Low, this.m_CoordinateSystem, a_Graphics, ref m_LabelLayout);
                      
            Log.Debug("Label Layer Draw() took " + drawTimer.Stop() + " ms.");
        }

        private void LabelEngine_LabelAdded(object sender, EventArgs e)
        {
            this.Redraw();
        }

        #region Cloning

        /// <summary>
        /// It creates a shallow copy of this layer object.
        /// </summary>
        public override object Clone()
        {
            return new LabelLayer(this);
        }
        #endregion

    }
}
