/*
 * Shows an image built by TerraLoader for the current coordinate system, stretched over the whole
 * view and faded by the layer alpha. A changed extent, step or image type drops the current image
 * and starts a background build through BeginLoading; the completion handler swaps the result in
 * under lock(this) and calls Redraw. If Draw finds no image, it builds one synchronously on the
 * drawing thread instead. m_TerraImage is the state shared between these paths, and an image being
 * dropped or replaced is disposed first.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing;
using System.ComponentModel;

using LibPointCollections.CoordinateSystems;
using LibCore;
using LibCore.Geo;
using LibCore.Geometry;
using LibCore.Data;
using LibCore.Helpers;
using LibPointCollections;
using LibGeotools;
using LibTerraMap;
using LibControls.Maps;
using LibControls;

namespace LibLayerPlugins
{
    [MapLayerDisplayable(true, "TerraMapLayer", false)]
    public class TerraMapLayer : Layer
    {
        #region Fields

        protected TerraMap                               m_TerraMap;
        protected Image                                  m_TerraImage;

        /// <summary>
        /// State of the current background build; reused between builds unless a build is still
        /// running.
        /// </summary>
        protected ThreadOperationState                   m_OperationState;
        protected GenerateTerraImageDelegate             m_GenerateTerraImageDelegate;
        /// <summary>
        /// Handle of the latest BeginInvoke, needed by EndInvoke in the completion handler.
        /// </summary>
        protected IAsyncResult                           m_AsyncDownloadResult;

        protected MapImageTypeEnum                       m_MapImageType;

        #endregion

        #region Properties

        public override CoordinateSystem CoordinateSystem
        {
            set
            {
                base.CoordinateSystem = value;
            }
        }


        [Category("Layer properties")]
        [Description("Type of the Images")]
        [Browsable(true)]
        public MapImageTypeEnum MapImageType
        {
            get
            {
                return m_MapImageType;
            }
            set
            {
                // Only a real change reloads; the new type is stored before BeginLoading so the
                // build uses it, and unlike the extent handlers this loads even while the layer is
                // hidden.
                if (m_MapImageType != value)
                {
                    InvalidateTerraImage();

                    m_MapImageType = value;

                    BeginLoading();
                }
            }
        }
          
        #endregion

        public TerraMapLayer()
            : base("TerraMapLayer")
        {
            // Only this constructor starts the layer at alpha 70.
            m_Alpha = 70;
            
            m_TerraMap = new TerraMap();
        }

        public TerraMapLayer(string a_Name) 
            : base(a_Name)
        {
            m_TerraMap = new TerraMap();
        }

        public TerraMapLayer(string a_Name, byte a_Alpha, bool a_Visible)
            : base(a_Name, a_Alpha, a_Visible)
        {
            m_TerraMap = new TerraMap();
        }

        public override bool Initialize()
        {
            // Sets the cache directory on the shared TerraEngine instance, so it applies beyond
            // this layer.
            TerraEngine.Instance.CacheDirectory = new System.IO.DirectoryInfo(@"C:\TerraCache\");

            return true;
        }

        protected void InvalidateTerraImage()
        {
            if (m_TerraImage != null)
            {
                m_TerraImage.Dispose();
                m_TerraImage = null;

                // A running build is cancelled only when an image existed; with no image the build
                // keeps going.
                if ((m_OperationState != null) && (m_OperationState.IsRunning == true))
                {
                    m_OperationState.Cancel();
                }
            }
        }

        /// <summary>
        /// A hidden layer discards its image and applies the base handling, but starts no
        /// background load until it is visible.
        /// </summary>
        protected override void OnAreaExtentChanged(BoundingBox a_OldAreaExtent)
        {
            InvalidateTerraImage();

            base.OnAreaExtentChanged(a_OldAreaExtent);

            if (this.Visible)
            {
                BeginLoading();
            }
        }

        protected override void OnAreaExtentAndStepChanged(BoundingBox a_OldAreaExtent, double a_OldXStep, double a_OldYStep)
        {
            InvalidateTerraImage();

            base.OnAreaExtentAndStepChanged(a_OldAreaExtent, a_OldXStep, a_OldYStep);

            if (this.Visible)
            {
                BeginLoading();
            }
        }

        public override void Draw(Graphics a_Graphics)
        {
            if (this.Visible == false)
                return;

            // A cached image is reused until an extent or type change drops it.
            if (m_TerraImage != null)
            {
                this.DrawTerraImage(a_Graphics);
                return;
            }

            lock (this)
            {
                // With no image yet, one is built synchronously inside the lock with no operation
                // state, so this draw waits for it; a background build finishing later replaces
                // it.
                m_TerraImage = TerraLoader.GenerateTerraImage(base.CoordinateSystem, m_MapImageType, null);

                ColorMatrix myOpacity = new ColorMatrix();
                myOpacity.Matrix00 = 1f;
                myOpacity.Matrix11 = 1f;
                myOpacity.Matrix22 = 1f;
                // Matrix33 scales each pixel's alpha by NormalizedAlpha; the other diagonal
                // entries leave the colors unchanged.
                myOpacity.Matrix33 = this.NormalizedAlpha;
                myOpacity.Matrix44 = 1f;

                ImageAttributes imageAtt = new ImageAttributes();
                imageAtt.SetColorMatrix(myOpacity);


                if (m_TerraImage != null)
                {
                    Rectangle resultRect = new Rectangle(
                        0,
                        0, base.CoordinateSystem.NumXPoints, base.CoordinateSystem.NumYPoints);

                    // The whole source image is stretched to NumXPoints by NumYPoints, whatever
                    // size it came back at.
                    a_Graphics.DrawImage(m_TerraImage, resultRect, 
                        0f, 0f, m_TerraImage.Width, 
                        m_TerraImage.Height, 
                        GraphicsUnit.Pixel, 
                        imageAtt);
                }
            }
        }

        public void DrawTerraImage(Graphics a_Graphics)
        {
            lock (this)
            {
                ColorMatrix myOpacity = new ColorMatrix();
                myOpacity.Matrix00 = 1f;
                myOpacity.Matrix11 = 1f;
                myOpacity.Matrix22 = 1f;
                myOpacity.Matrix33 = this.NormalizedAlpha;
                myOpacity.Matrix44 = 1f;

                ImageAttributes imageAtt = new ImageAttributes();
                imageAtt.SetColorMatrix(myOpacity);

                if (m_TerraImage != null)
                {
                    Rectangle resultRect = new Rectangle(
                        0,
                        0, base.CoordinateSystem.NumXPoints, base.CoordinateSystem.NumYPoints);

                    a_Graphics.DrawImage(m_TerraImage, resultRect, 
                        0f, 0f, m_TerraImage.Width, 
                        m_TerraImage.Height, 
                        GraphicsUnit.Pixel, 
                        imageAtt);
                }
            }
        }

        #region Events

        protected void OnOperationStartedEvent(object a_Sender, EventArgs a_EventArgs)
        {
        }

        protected void OnOperationProgressEvent(object a_Sender, EventArgs a_EventArgs)
        {
        }

        protected void BeginLoading()
        {
            // A build still running is cancelled and its state dropped, so a new state is made; a
            // finished state is reused together with its delegate.
            if ((m_OperationState != null) && (m_OperationState.IsRunning == true))
            {
                m_OperationState.Cancel();
                m_OperationState = null;
            }

            if (m_OperationState == null)
            {
                m_OperationState = new ThreadOperationState();
                m_GenerateTerraImageDelegate = TerraLoader.GenerateTerraImage;

                EventHelper.RegisterEventHandlers(m_OperationState, this);
            }

            Log.Info("BeginLoading...");
            // Runs GenerateTerraImage on a thread-pool thread with the current coordinate system
            // and type; the state's OperationCompletedCallback is called when it ends.
            m_AsyncDownloadResult = m_GenerateTerraImageDelegate.BeginInvoke(
                   base.CoordinateSystem,
                   m_MapImageType,
                   m_OperationState,
                   m_OperationState.OperationCompletedCallback,
                   m_OperationState
                );
        }

        protected void OnOperationCompletedEvent(object a_Sender, EventArgs a_EventArgs)
        {
            // EndInvoke blocks until the call behind m_AsyncDownloadResult ends and rethrows any
            // exception it raised; that handle belongs to the latest BeginLoading call.
            Image loadedImage = m_GenerateTerraImageDelegate.EndInvoke(m_AsyncDownloadResult);
            lock (this)
            {
                // The old image is disposed and replaced inside the lock so DrawTerraImage, which
                // takes the same lock, cannot paint it mid-swap; Redraw runs after the lock is
                // released.
                if (m_TerraImage != null)
                {
                    m_TerraImage.Dispose();
                }
                m_TerraImage = loadedImage;
            }
            this.Redraw();

            Nop.Line();
        }

        protected void OnOperationCancelledEvent(object a_Sender, EventArgs a_EventArgs)
        {
            // Only logs; no image is restored here.
            Log.Info("TerraMapLayer OnOperationCancelledEvent");            
        }



        #endregion
    }
}
