/*
 * Builds one bitmap for a coordinate system's area from TerraServer tiles. GetMapImage turns the
 * area's size per pixel into a scale index from a 25-entry table. It then asks the service proxy
 * made by the constructor for the tiles that cover the two corners. Each tile is fetched through
 * the shared TerraEngine instance and drawn into a white bitmap of the requested pixel size, at
 * the tile's own extent on the coordinate system, shifted so that tiles in a row abut.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.IO;

namespace LibTerraMap
{
    using LibCore;
    using LibCore.Geo;
    using LibCore.Units;

    using LibPointCollections.CoordinateSystems;

    using LibTerraMap.com.terraserver_usa;

    /// <summary>
    /// The aeiral imagery map.
    /// </summary>
    public class TerraMap
    {
        /// <summary>
        /// This is set only by the constructor and is used by GetMapImage to resolve the tile
        /// range.
        /// </summary>
        protected TerraService m_TerraService = null;
        protected string m_TileFileExtension = ".jpg";
        protected string m_TileInfoFileExtension = ".inf";

        /// <summary>
        /// A failure creating the proxy is logged and the exception is thrown again, so no instance
        /// is returned without a proxy.
        /// </summary>
        public TerraMap()
        {
            try
            {
                m_TerraService = new LibTerraMap.com.terraserver_usa.TerraService();
            }
            catch (Exception ex)
            {
                Log.Error("Caught Exception in Constructor, rethrowing.", ex);
                throw ex;
            }
        }

        /// <param name="a_CoordinateSystem">Input Image Density</param>
        /// <returns>Image with given a_CoordinateSystem</returns>
        public Image GetMapImage(CoordinateSystem a_CoordinateSystem, MapImageTypeEnum a_ImageType)
        {
            LatLonBoundingBox boundingBox = (LatLonBoundingBox)(a_CoordinateSystem.AsBoundingBox);
            Size pixelSize = new Size(a_CoordinateSystem.NumXPoints, a_CoordinateSystem.NumYPoints);
            Millimeter mapWidthInMillimiter = (Millimeter)(boundingBox.WidthInKm);
            Millimeter mapHeightInMillimiter = (Millimeter)(boundingBox.HeightInKm);

            double resolutionX = (double)mapWidthInMillimiter / pixelSize.Width;
            double resolutionY = (double)mapHeightInMillimiter / pixelSize.Height;
            int pixelSizeInMillimeter = (int)Math.Min(resolutionX, resolutionY);

            int[] m_TerraScaleInMillimiters = new int[25] { 1, 2, 4, 8, 16, 32, 63, 125, 250, 500, 1000, 2000, 4000, 8000, 16000,
                                  32000, 64000, 128000, 256000, 512000, 1000000, 2000000, 4000000, 8000000, 16000000 };
            int scaleInMeter;
            // Sizes below entry 10 clamp to index 10, and sizes above entry 19 clamp to index 19,
            // so the index always ends between 10 and 19.
            if (pixelSizeInMillimeter < m_TerraScaleInMillimiters[10])
            {
                scaleInMeter = 10;
            }
            else if (pixelSizeInMillimeter > m_TerraScaleInMillimiters[19])
            {
                scaleInMeter = 19;
            }
            else
            {
                // An exact hit returns its index. Otherwise ~ gives the first larger entry, and
                // the decrement steps back to the largest entry not above the size. For example,
                // 3000 is not in the table: ~ gives 12 (4000), and the decrement gives 11 (2000).
                scaleInMeter = Array.BinarySearch(m_TerraScaleInMillimiters, pixelSizeInMillimeter);
                if (scaleInMeter < 0)
                {
                    scaleInMeter = ~scaleInMeter;
                    if (scaleInMeter > 0)
                    {
                        scaleInMeter--;
                    }
                }
            }

            // The service call takes its own LonLatPt type, so the corner coordinates are copied
            // field by field.
            LonLatPt NWPoint = new LonLatPt();
            LonLatPt SEPoint = new LonLatPt();
            NWPoint.Lat = boundingBox.NWPoint.Lat;
            NWPoint.Lon = boundingBox.NWPoint.Lon;
            SEPoint.Lat = boundingBox.SEPoint.Lat;
            SEPoint.Lon = boundingBox.SEPoint.Lon;

            // The area is requested at the scale found above.
            AreaBoundingBox result = m_TerraService.GetAreaFromRect(NWPoint, SEPoint, (Theme)a_ImageType, (Scale)scaleInMeter);

            // The Tile folder is relative to the process's current directory and is created when
            // missing.
            DirectoryInfo directory = new DirectoryInfo("Tile");
            if (!directory.Exists)
            {
                directory.Create();
            }

            // Y counts down from the north-west tile's row to the south-east tile's row, and X
            // counts up across the columns between them.
            int NWtileIDx = result.NorthWest.TileMeta.Id.X;
            int NWtileIDy = result.NorthWest.TileMeta.Id.Y;
            int SEtileIDx = result.SouthEast.TileMeta.Id.X;
            int SEtileIDy = result.SouthEast.TileMeta.Id.Y;

            Bitmap bmpResult = new Bitmap(pixelSize.Width, pixelSize.Height);
            Graphics graphics = Graphics.FromImage(bmpResult);
            // Clearing to white leaves white wherever a tile is missing.
            graphics.Clear(Color.White);

            Image img = null;
            int iDrawX = -1;
            Rectangle rect = Rectangle.Empty;

            TerraTile terraTile = null;
            terraTile = new TerraTile();

            try
            {
                for (int tileY = NWtileIDy; tileY >= SEtileIDy; tileY--)
                {
                    iDrawX = -1;
                    for (int tileX = NWtileIDx; tileX <= SEtileIDx; tileX++)
                    {
                        TileId tileID = result.NorthWest.TileMeta.Id;
                        tileID.X = tileX;
                        tileID.Y = tileY;
                        TileCoordinate coordinate;
                        // Calls to GetTile on one TerraMap are made one at a time while this
                        // instance's lock is held. The continue inside the block still releases
                        // the lock.
                        lock (this)
                        {
                            coordinate = new TileCoordinate(tileID);
                            terraTile = TerraEngine.Instance.GetTile(coordinate, true);
                            if (terraTile == null)
                            {
                                // A missing tile is skipped without resetting iDrawX, so the next
                                // tile in the row is still pulled against the last drawn right
                                // edge.
                                continue;
                            }
                        }

                        img = terraTile.TileImage;


                        // Find out where we ought to draw the image within our own bitmap space.
                        rect = terraTile.TileInfo.GetTileExtendOnLayer(a_CoordinateSystem);
                        
                        if (img != null)
                        {
                            // Keep top-bottom order
                            // horizontal ajustment
                            if (iDrawX > -1)
                            {
                                // The rectangle is moved to start at the previous right edge, and
                                // its right edge moves one pixel further. For example, a previous
                                // Right of 200 and a rect with X 199 and Width 100 give X 200,
                                // Width 100 and Right 300.
                                rect.Width = rect.Right - iDrawX + 1;
                                rect.X = iDrawX;
                            }
                            iDrawX = rect.Right;

                            // Rectangle rect = the part(space) in the final bitmap.
                            graphics.DrawImage(img, rect, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel);
                            // The tile's image is disposed once drawn; only the composed bitmap is
                            // returned.
                            img.Dispose();
                            img = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors while fetching or drawing are logged and thrown again.
                Log.Error("Caught Exception in GetMapImage(), rethrowing.", ex);
                throw ex;
            }

            return ((Image)bmpResult);
        }
    }
}
