/*
 * Draws radio data on a map layer: a keyed collection of radio objects plus optional lists of
 * contours and labels, each painted through the layer's current coordinate system. Callers fill
 * the collection and the two lists through the public properties. Draw reads them on every repaint
 * and paints contours first, then collection objects, then labels, so later groups cover earlier
 * ones. The extent, coordinate system and initialization overrides only pass through to the base
 * layer. Cloning shares the object collection with the copy.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibControls;
using LibControls.Maps;
using LibGraphics;
using LibInterfaces;
using LibLabelEngine;
using LibMapPoint;
using LibPointCollections.CoordinateSystems;
using LibRadioEngineering;

namespace LibLayerPlugins
{
    [MapLayerDisplayable(true, "Radio Layer")]
    public class RadioLayer : Layer
    {
        #region Fields

        /// <summary>
        /// Created empty for new layers. The setter may replace it with null, in which case Draw
        /// paints nothing at all, contours and labels included.
        /// </summary>
        private LibCore.Data.Collection     m_RadioObjects = new LibCore.Data.Collection();
        /// <summary>
        /// Null until assigned. Draw treats null and empty alike and skips the labels.
        /// </summary>
        private List<MapLabel>              m_RadioLabels;
        /// <summary>
        /// Null until assigned through RadioContours. When present, these are drawn beneath every
        /// radio object.
        /// </summary>
        private List<IDrawableCanvas>       m_RadioContours;

        private AdvancedLabelProperties     m_CallsignLabelProperties;
        private LabelEngine                 m_LabelEngine = new LabelEngine();

        #endregion

        #region Constructors

        public RadioLayer()
            : this("Radio Layer")
        {
        }

        /// <summary>
        /// Shares the source's radio object collection by reference, so adding to one layer's
        /// collection shows in the clone too. Labels and contours are not carried over and start
        /// out null.
        /// </summary>
        public RadioLayer(RadioLayer a_SourceLayer)
            : base(a_SourceLayer)
        {
            m_RadioObjects = a_SourceLayer.m_RadioObjects;
        }

        /// <summary>
        /// Base name used by the parameterless constructor; it is also the name shown by the
        /// displayable attribute.
        /// </summary>
        public RadioLayer(string a_Name)
            : base(a_Name)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the live collection rather than a copy, so changes made through it appear on the
        /// next Draw. Neither accessor triggers a Redraw.
        /// </summary>
        public Collection RadioObjects
        {
            get { return m_RadioObjects; }
            set { m_RadioObjects = value; }
        }

        public List<MapLabel> RadioLabels
        {
            get { return m_RadioLabels; }
            set { m_RadioLabels = value; }
        }

        public List<IDrawableCanvas> RadioContours
        {
            get { return m_RadioContours; }
            set { m_RadioContours = value; }
        }

        #endregion

        /// <summary>
        /// Passes straight through, since this layer keeps no position-dependent cache and every
        /// object is projected anew on each Draw.
        /// </summary>
        protected override void OnAreaExtentAndStepChanged(BoundingBox a_OldAreaExtent, double a_OldXStep, double a_OldYStep)
        {
            base.OnAreaExtentAndStepChanged(a_OldAreaExtent, a_OldXStep, a_OldYStep);
        }

        protected override void OnAreaExtentChanged(BoundingBox a_OldAreaExtent)
        {
            base.OnAreaExtentChanged(a_OldAreaExtent);
        }

        public override CoordinateSystem CoordinateSystem
        {
            set
            {
                base.CoordinateSystem = value;
            }
        }

        private void DrawingStyle_Changed(object sender, EventArgs e)
        {
            this.Redraw();    
        }

        #region Static Methods

        protected static DataRepository internalGetAllLayerDataSources()
        {
            return null;
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Succeeds exactly when the base initialization does, with no further setup afterwards.
        /// </summary>
        public override bool Initialize()
        {
            if (base.Initialize() == false)
            {
                return false;
            }

            return true;
        }

        public override bool Initialize(params object[] a_InitParams)
        {
            if (base.Initialize(a_InitParams) == false)
            {
                return false;
            }

            return true;
        }

        #region Drawing

        /// <summary>
        /// Draw the layer.
        /// </summary>
        public override void Draw(Graphics a_Graphics)
        {
            // A null collection ends the draw before timing starts and before contours or labels
            // are drawn.
            if (m_RadioObjects == null)
            {
                return;
            }

            PerfTimer drawTimer = new PerfTimer();
            drawTimer.Start();

            // Contours come first so the radio objects and labels drawn afterwards stay visible
            // over them.
            if ((m_RadioContours != null) && (m_RadioContours.Count > 0))
            {
                foreach (IDrawableCanvas drawable in m_RadioContours)
                {
                    drawable.Draw(a_Graphics, CoordinateSystem);
                }
            }

            // Entries whose object does not implement IDrawableCanvas are skipped without notice.
            foreach (System.Collections.Generic.KeyValuePair<string, CollectionDataHolder> kvp in m_RadioObjects)
            {
                IDrawableCanvas drawable = kvp.Value.Object as IDrawableCanvas;
                if (drawable != null)
                {
                    drawable.Draw(a_Graphics, CoordinateSystem);
                }
            }

            // Labels are drawn last, so they sit on top of contours and radio objects.
            if ((m_RadioLabels != null) && (m_RadioLabels.Count > 0))
            {
                foreach (MapLabel ml in m_RadioLabels)
                {
                    ml.Draw(a_Graphics, CoordinateSystem);
                }
            }

            // The elapsed time is logged at debug level only; it does not affect drawing.
            Log.Debug(base.Name + " Layer Draw() took " + drawTimer.Stop() + " ms.");
        }

        private void DrawingStyleButton_ToolClick(object a_Sender, EventArgs a_EventArgs)
        {
        }

        #endregion

        #region Cloning

        /// <summary>
        /// It creates a shallow copy of this layer object.
        /// </summary>
        public override object Clone()
        {
            return new RadioLayer(this);
        }

        #endregion

        #endregion
    }
}
