// Stands in for LibOpenGL's OpenGLControl, the 3-D renderer: holds the settings and graphic objects it is given and
// paints a plain top view (background, each object's texture in its outline) with GDI+; no OpenGL.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LibOpenGL
{
    public class OpenGLControl : Control
    {
        public enum BackgroundTypeEnum { BlackSolid }
        public enum ProjectionTypeEnum { Orthographic }
        public enum ShadingTypeEnum { FlatWireframe }
        public enum ShadowTypeEnum { Disable }

        private readonly List<object> m_GraphicObjects = new List<object>();

        public OpenGLControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public float[] AmbientLight { get; set; }
        public float[] MainLightDiffuse { get; set; }
        public float[] SideLightDiffuse { get; set; }
        public bool BackFaceCulling { get; set; }
        public BackgroundTypeEnum BackgroundMode { get; set; }
        public float ChordalErr { get; set; }
        public float EdgeWeight { get; set; }
        public float FieldOfView { get; set; }
        public bool PanButtonDown { get; set; }
        public float PointSize { get; set; }
        public ProjectionTypeEnum ProjectionMode { get; set; }
        public bool RotateButtonDown { get; set; }
        public ShadingTypeEnum ShadingMode { get; set; }
        public ShadowTypeEnum ShadowMode { get; set; }
        public bool ShowBoundingBox { get; set; }
        public bool ShowLabels { get; set; }
        public bool ShowLegend { get; set; }
        public bool ShowLights { get; set; }
        public bool ShowNodes { get; set; }
        public bool ShowNormals { get; set; }
        public bool ShowOrigin { get; set; }
        public bool ShowProgress { get; set; }
        public bool ShowUCSIcon { get; set; }
        public float WireframeWeight { get; set; }
        public bool ZoomButtonDown { get; set; }
        public bool ZoomWindowButtonDown { get; set; }

        public List<object> GraphicObjects
        {
            get { return m_GraphicObjects; }
        }

        public void SetRotateCursor()
        {
            Cursor = Cursors.SizeAll;
        }

        /// <summary>
        /// There is no rendering context; painting is done with GDI+.
        /// </summary>
        public void MakeRenderingContextCurrent()
        {
        }

        /// <summary>
        /// The scene is painted in OnPaint, before the Paint handlers that call this.
        /// </summary>
        public void DrawScene(float a_Scale)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Color.Black);

            // Fit the x/y extent of all objects into the client area, y up.
            RectangleF extent = RectangleF.Empty;
            foreach (object graphicObject in m_GraphicObjects)
            {
                RectangleF bounds = Bounds2D(graphicObject);
                extent = extent.IsEmpty ? bounds : RectangleF.Union(extent, bounds);
            }
            if (extent.Width > 0 && extent.Height > 0)
            {
                float scale = Math.Min((ClientSize.Width - 20) / extent.Width, (ClientSize.Height - 20) / extent.Height);
                using (Pen pen = new Pen(Color.Gray, WireframeWeight > 0 ? WireframeWeight : 1))
                {
                    foreach (object graphicObject in m_GraphicObjects)
                    {
                        RectangleF bounds = Bounds2D(graphicObject);
                        RectangleF rect = new RectangleF(
                            (ClientSize.Width - extent.Width * scale) / 2 + (bounds.Left - extent.Left) * scale,
                            (ClientSize.Height - extent.Height * scale) / 2 + (extent.Bottom - bounds.Bottom) * scale,
                            bounds.Width * scale, bounds.Height * scale);
                        OpenGLTexture2D texture = graphicObject is G3QuadWithTexture ? ((G3QuadWithTexture)graphicObject).Texture
                            : graphicObject is G3Surface ? ((G3Surface)graphicObject).Texture : null;
                        if (texture != null && texture.Image != null)
                        {
                            e.Graphics.DrawImage(texture.Image, rect);
                        }
                        e.Graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                    }
                }
            }
            base.OnPaint(e);
        }

        private static RectangleF Bounds2D(object a_GraphicObject)
        {
            G3QuadWithTexture quad = a_GraphicObject as G3QuadWithTexture;
            if (quad != null)
            {
                float left = float.MaxValue, bottom = float.MaxValue, right = float.MinValue, top = float.MinValue;
                foreach (float[] corner in quad.Corners)
                {
                    left = Math.Min(left, corner[0]);
                    right = Math.Max(right, corner[0]);
                    bottom = Math.Min(bottom, corner[1]);
                    top = Math.Max(top, corner[1]);
                }
                return RectangleF.FromLTRB(left, bottom, right, top);
            }
            G3Surface surface = a_GraphicObject as G3Surface;
            if (surface != null)
            {
                return new RectangleF(0, 0, surface.NumX * surface.DeltaX, surface.NumY * surface.DeltaY);
            }
            return RectangleF.Empty;
        }
    }
}
