// Stands in for LibOpenGL's scene objects (texture, textured quad, height surface): they hold what they are given
// for OpenGLControl's plain painting.
using System.Drawing;

namespace LibOpenGL
{
    public class OpenGLTexture2D
    {
        /// <summary>
        /// A copy, as the texture upload would take; callers dispose their bitmap right after.
        /// </summary>
        public OpenGLTexture2D(Bitmap a_Bitmap)
        {
            Image = new Bitmap(a_Bitmap);
        }

        internal Image Image { get; private set; }
    }

    public class G3QuadWithTexture
    {
        internal readonly float[][] Corners;
        internal readonly float[][] TextureCorners;
        internal readonly OpenGLTexture2D Texture;

        public G3QuadWithTexture(float[] a_Corner1, float[] a_Corner2, float[] a_Corner3, float[] a_Corner4, OpenGLTexture2D a_Texture,
            float[] a_TexCorner1, float[] a_TexCorner2, float[] a_TexCorner3, float[] a_TexCorner4)
        {
            Corners = new float[][] { a_Corner1, a_Corner2, a_Corner3, a_Corner4 };
            TextureCorners = new float[][] { a_TexCorner1, a_TexCorner2, a_TexCorner3, a_TexCorner4 };
            Texture = a_Texture;
        }
    }

    /// <summary>
    /// A grid of NumX by NumY heights, DeltaX and DeltaY apart, with a texture over it.
    /// </summary>
    public class G3Surface
    {
        internal int NumX;
        internal int NumY;
        internal float DeltaX;
        internal float DeltaY;
        internal float[] Heights;
        internal OpenGLTexture2D Texture;
        internal bool Flag;

        public void SetupSurface(int a_NumX, int a_NumY, float a_DeltaX, float a_DeltaY, float[] a_Heights, OpenGLTexture2D a_Texture, bool a_Flag)
        {
            NumX = a_NumX;
            NumY = a_NumY;
            DeltaX = a_DeltaX;
            DeltaY = a_DeltaY;
            Heights = a_Heights;
            Texture = a_Texture;
            Flag = a_Flag;
        }
    }
}
