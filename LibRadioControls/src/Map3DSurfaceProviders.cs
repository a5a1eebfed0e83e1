/*
 * Builds a 3D terrain surface from the map control's terrain layer. It reads the elevation matrix
 * by reflection and turns each sample into a scaled height. It then hands the height grid and a
 * 512 by 512 texture of the current map image to the surface. If the layer, its AreaMatrix or the
 * matrix data is missing, it returns false before the surface is touched.
 */
using System.Drawing;
using System.Drawing.Imaging;

using LibCore.Helpers;
using LibPluginInterfaces.Layer;

using LibOpenGL;

using LibPointCollections.Geo;

using LibMapPoint;
using LibControls.Maps;

namespace LibRadioControls
{
    public static class Map3DSurfaceProviders
    {
        public static bool Provide3DMapTerrainSurface(MapControl2D a_MapControl2D, G3Surface a_MapSurface)
        {
            //Recreate Grid surface
            ILayerPlugin a_Plugin = a_MapControl2D.MainLayer["Terrain 3 sec"];
            
            if (a_Plugin == null)
            {
                return false;
            }

            // The matrix is read by property name, so a layer without an AreaMatrix property of
            // type GeoMatrixF yields null here and the method returns false.
            GeoMatrixF a_AreaMatrix = ObjectHelper.GetPropertyValue(a_Plugin, "AreaMatrix") as GeoMatrixF;

            if (a_AreaMatrix == null)
            {
                return false;
            }

            float[,] Matrix = a_AreaMatrix.Matrix;

            if (Matrix == null)
            {
                return false;
            }

            //Setting Grid Heights
            Bitmap m_Image = new Bitmap(a_MapControl2D.MapImage, 512, 512);
            OpenGLTexture2D m_Texture2D = new OpenGLTexture2D(m_Image);
            m_Image.Dispose();

            int m_NumLonPoints = a_AreaMatrix.NumLonPoints;
            int m_NumLatPoints = a_AreaMatrix.NumLatPoints;

            float m_Min = a_AreaMatrix.Min;
            float m_Max = a_AreaMatrix.Max;
            // Zero when the terrain is flat; it is then taken as one so the heights stay finite.
            float m_Range = m_Max - m_Min;
            if (m_Range == 0f)
            {
                m_Range = 1f;
            }

            float m_Value;

            float[] Heights    = new float[m_NumLatPoints * m_NumLonPoints];
            float[] Colors     = new float[m_NumLatPoints * m_NumLonPoints * 3];

            for (int m_LatIndex = 0; m_LatIndex < m_NumLatPoints; m_LatIndex++)
            {
                for (int m_LonIndex = 0; m_LonIndex < m_NumLonPoints; m_LonIndex++)
                {
                    m_Value = Matrix[m_LatIndex, m_LonIndex];
                    // Heights run from 0 at the lowest sample down to -15 at the highest; for
                    // example min 100, max 300 and value 200 give (100 - 200) / 200 * 15 = -7.5.
                    // The flat index is row-major with latitude as the row.
                    Heights[m_LatIndex * m_NumLonPoints + m_LonIndex]      = (m_Min - m_Value) / m_Range * 15f;
                    Colors[(m_LatIndex * m_NumLonPoints + m_LonIndex) * 3]     = 0.0f;
                    Colors[(m_LatIndex * m_NumLonPoints + m_LonIndex) * 3 + 1] = 0.0f;
                    Colors[(m_LatIndex * m_NumLonPoints + m_LonIndex) * 3 + 2] = 0.0f;
                }
            }


            // A spacing of 100 divided by the point count makes the grid span 100 units along each
            // axis whatever its resolution; for example 200 longitude points give a spacing of
            // 0.5.
            a_MapSurface.SetupSurface(m_NumLonPoints, m_NumLatPoints, 100f / m_NumLonPoints, 100f / m_NumLatPoints, Heights, m_Texture2D, false);
            return true;
        }
    }
}
