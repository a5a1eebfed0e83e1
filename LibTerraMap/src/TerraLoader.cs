using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace LibTerraMap
{
    using LibCore;
    using LibCore.Geo;
    using LibCore.Units;
    using LibPointCollections;
    using LibPointCollections.CoordinateSystems;

    /// <summary>
    /// Downloads Terraserver image tiles into cache file.
    /// Caution: Do not used this class for downloading other than personal or free or United States Government content!
    /// Very IMPORTANT:  Usage of the USGS website, including all data retrieval and 
    /// delivery systems such as the WMS Server, EROS Data Ceneter Automated Delivery, and interactive map viewer activities, is subject to the USGS Privacy Statement.
    /// </summary>
    public class TerraLoader
    {
        private TerraLoader()
        {
            // Hide the default constructor to restrict instancing of this object.
            // All the methods are static.
        }

        private const int m_SubImageMaxSizeInPixelsWidth = 7000;
        private const int m_SubImageMaxSizeInPixelsHeight = 14000;

        /// <summary>
        /// Downloads and stores into Cache all tiles from a Zone of specified Theme and Scale.
        /// </summary>
        /// <param name="a_ZoneNumber">UTM Zone Number</param>
        /// <param name="a_Theme">Map Theme (Imagery, Topo, Relief)</param>
        /// <param name="a_Scale">Pixel size resolution (1Meter, 2Meter ... 8Kilometer)</param>
        public static void DownloadZone(int a_ZoneNumber, TerraTheme a_Theme, TerraScale a_Scale, DirectoryInfo a_CacheDirectory, ThreadOperationState a_OperationState)
        {
            // SclaleToMeters returns 1..512 only for enum values 10..19 and 0 otherwise; a 0 here
            // makes every later division by (200 * resolution) throw DivideByZeroException, which
            // is left to reach the caller.
            int resolution = TileResolution.SclaleToMeters((int)a_Scale); // If Exception, let it rethrow. Do not catch.

            // Each tile covers 200 pixels, so one northing index step is 200 * resolution meters;
            // at 4 m per pixel, 5120000 / 800 gives index 6400 and 2457600 / 800 gives 3072.
            int northingIndexTop = m_USAMap_YTop / (200 * resolution);
            int northingIndexBottom = m_USAMap_YBottom / (200 * resolution);
            // One index of padding is added on each side of the zone's easting span; at 1 m per
            // pixel, 166021.45 / 200 truncates to 830, so the loop starts at 829.
            int eastingIndexLeft = ((int)(float)(m_EquatorialZone_West / (Meter)(200 * resolution))) - 1;
            int eastingIndexRight = ((int)(float)(m_EquatorialZone_East / (Meter)(200 * resolution))) + 1;
            int imageCount = 0;

            // Total Numer of Images in this Zone.
            int totalImageCount = (northingIndexTop - northingIndexBottom) * (eastingIndexRight - eastingIndexLeft);

            // Hard-Code this for as much as we will never have more than one Zone.
            TerraEngine.Instance.CacheDirectory = a_CacheDirectory;

            // Define what the Tile should be by default.
            TileCoordinate tileID = TileCoordinate.Empty;
            // Only the northern hemisphere is requested; the zone letter is always 'N'.
            tileID.TileTypeEnum = (byte)(a_Theme);
            tileID.TileResolutionEnum = (byte)(a_Scale);
            tileID.TileZoneLetter = (int)'N';
            tileID.TileZoneNumber = (byte)a_ZoneNumber;

            // Download and save tiles.
            TerraTile terraTile = new TerraTile();

            // The null check only covers StartOperation; the loop reads Cancelled and calls
            // UpdateProgress without one, so a null state still ends in NullReferenceException at
            // the first tile.
            if (a_OperationState != null)
            {
                a_OperationState.StartOperation("Downloading Zone " + a_ZoneNumber, 0, totalImageCount);
            }

            // Rows run bottom to top here, and tiles are only fetched for the cache, so the order
            // has no effect on any image.
            for (int northingIndex = northingIndexBottom; northingIndex <= northingIndexTop; northingIndex++)
            {
                tileID.TileOffsetNorthing = (ushort)northingIndex;

                for (int eastingIndex = eastingIndexLeft; eastingIndex <= eastingIndexRight; eastingIndex++)
                {
                    tileID.TileOffsetEasting = (ushort)eastingIndex;

                    // For cancel request, we stop first.
                    if (a_OperationState.Cancelled)
                    {
                        a_OperationState.AcknowledgeCancel();
                        return;
                    }

                    // The second argument is false here and true in the stitching methods, which
                    // need the image to draw.
                    terraTile = TerraEngine.Instance.GetTile(tileID, false);
                    imageCount++;

                    // Update progress after this tile is aquired.
                    a_OperationState.UpdateProgress(imageCount);

                    // Since we are downloading by scripting, we destroy image as soon as possible.
                    if ((terraTile != null) && (terraTile.TileImage != null))
                    {
                        // Each tile image is disposed as soon as it is fetched, so GDI+ memory
                        // stays flat over the thousands of tiles in a zone.
                        terraTile.TileImage.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Downloads and stores into Cache all tiles from a UTM Rectangle Area of specified Theme, Scale, and Storage FileFormat.
        /// </summary>
        /// <param name="a_MapExtent">UTM Rectangle Area</param>
        /// <param name="a_Theme">Map Theme (Imagery, Topo, Relief)</param>
        /// <param name="a_Scale">Pixel size resolution (1Meter, 2Meter ... 8Kilometer)</param>
        /// <param name="a_StorageImageFormat">The Storage Image Format (GIF, TIF, JPG, PNG, BMP, etc.)</param>
        public static void DownloadArea(
            LatLonBoundingBox a_MapExtent,  // The latitude and longitude.
            TerraTheme a_Theme,             // The theme type (aerial photo, map, etc).
            TerraScale a_Scale,             // The pixel scale.
            DirectoryInfo a_CacheDirectory,
            string a_CacheFileName,      // The name fo the file in which to save the cache.
            ImageFormat a_StorageImageFormat,  // The storage format eg. "JPEG" or "BMP"
            ThreadOperationState a_OperationState)
        {
            // Any failure, including a scale outside the meter range, is logged and reported
            // through OperationFailed instead of being thrown to the caller.
            try
            {
                int resolution = TileResolution.SclaleToMeters((int)a_Scale); // If Exception, let it rethrow. Do not catch.

                Meter pixelSizeInMetersX = (Meter)(float)(a_MapExtent.WidthInKm);
                Meter pixelSizeInMetersY = (Meter)(float)(a_MapExtent.HeightInKm);

                UTM NWPointUTM = new UTM();
                NWPointUTM = (UTM)(a_MapExtent.NWPoint);
                UTM SEPointUTM = new UTM();
                SEPointUTM = (UTM)(a_MapExtent.SEPoint);
                int NWzoneNumber = NWPointUTM.ZoneNumber;
                int SEzoneNumber = SEPointUTM.ZoneNumber;
                // The top and bottom indices are widened by one tile so that the rows straddling
                // the box edges are fetched too.
                int northingIndexTop = (int)(NWPointUTM.Northing.Value / (200 * resolution)) + 1;
                int northingIndexBottom = (int)(SEPointUTM.Northing.Value / (200 * resolution)) - 1;
                // These are the first and last tile columns of a full zone; the Max indices are
                // the padded columns of the box corners, used only in the first and last zone.
                int eastingIndexLeft = (int)((float)(m_EquatorialZone_West / (Meter)(200 * resolution)));
                int eastingIndexRight = (int)((float)(m_EquatorialZone_East / (Meter)(200 * resolution)));
                int eastingIndexMaxLeft = ((int)(NWPointUTM.Easting.Value / (200 * resolution))) - 1;
                int eastingIndexMaxRight = ((int)(SEPointUTM.Easting.Value / (200 * resolution))) + 1;
                int imageCount = 0;
                int eastingIndexLeftInZone, eastingIndexRightInZone;
                long tilesPerRow;
                int totalImageCount = 0; // Total Numer of Images in this Area.

                int northingIndexMoved = (northingIndexTop - northingIndexBottom);
                // The count starts with the columns from the NW corner to the east edge of its
                // zone; tiles spanning more zones add the columns of the last zone and of each
                // full zone between.
                int eastingIndexMoved = (eastingIndexRight - eastingIndexMaxLeft + 1);
                if (SEzoneNumber > NWzoneNumber)
                {
                    eastingIndexMoved += (eastingIndexMaxRight - eastingIndexLeft);
                    if (SEzoneNumber > NWzoneNumber + 1)
                        eastingIndexMoved += (((SEzoneNumber - NWzoneNumber - 2) + 1) * (eastingIndexRight - eastingIndexLeft));
                }
                totalImageCount = (northingIndexMoved) * (eastingIndexMoved);

                if (a_OperationState != null)
                {
                    a_OperationState.StartOperation("Downloading Area " + a_MapExtent.ToString(), 0, totalImageCount);
                }

                // Hard-Code this for as much as we will never have more than one Zone.
                TerraEngine.Instance.CacheDirectory = a_CacheDirectory;
                TerraEngine.Instance.CacheName = a_CacheFileName;

                // Define what the Tile should be by default.
                TileCoordinate tileID = TileCoordinate.Empty;
                tileID.TileTypeEnum = (byte)(a_Theme);
                tileID.TileResolutionEnum = (byte)(a_Scale);
                tileID.TileZoneLetter = (int)'N';

                // Download and save tiles.
                TerraTile terraTile = new TerraTile();

                for (int northingIndex = northingIndexTop; northingIndex >= northingIndexBottom; northingIndex--)
                {
                    tileID.TileOffsetNorthing = (ushort)northingIndex;
                    tilesPerRow = 0;
                    for (int zoneNumberIndex = NWzoneNumber; zoneNumberIndex <= SEzoneNumber; zoneNumberIndex++)
                    {
                        // The zone number changes inside the row loop, so a box crossing zone
                        // boundaries gets each zone's part of a row in west to east order.
                        tileID.TileZoneNumber = (byte)zoneNumberIndex;

                        eastingIndexLeftInZone = eastingIndexLeft;
                        eastingIndexRightInZone = eastingIndexRight;

                        if (zoneNumberIndex == NWzoneNumber)
                        {
                            eastingIndexLeftInZone = eastingIndexMaxLeft;
                        }
                        if (zoneNumberIndex == SEzoneNumber)
                        {
                            eastingIndexRightInZone = eastingIndexMaxRight;
                        }

                        for (int eastingIndex = eastingIndexLeftInZone; eastingIndex <= eastingIndexRightInZone; eastingIndex++)
                        {
                            tileID.TileOffsetEasting = (ushort)eastingIndex;

                            // For cancel request, we stop first.
                            if (a_OperationState.Cancelled)
                            {
                                a_OperationState.AcknowledgeCancel();
                                return;
                            }

                            // A failed tile is counted and skipped, so one unreachable tile does
                            // not stop the whole area download.
                            try
                            {
                                terraTile = TerraEngine.Instance.GetTile(tileID, false);
                            }
                            catch
                            {
                                terraTile = null;
                            }
                            imageCount++;

                            if ((terraTile != null) && (terraTile.TileImage != null))
                            {
                                terraTile.TileImage.Dispose();
                                // The reference is cleared after disposing so that the next round
                                // never touches a disposed image through terraTile.
                                terraTile.TileImage = null;
                            }

                            // Update progress after this tile is aquired.
                            a_OperationState.UpdateProgress(imageCount);

                            tilesPerRow++;
                        }
                    } // zoneNumberIndex
                }
            }
            catch (Exception ex)
            {
                Log.Error("Caught Exception in DownloadArea().", ex);
                a_OperationState.OperationFailed(ex);
            }
        }

        /// <summary>
        /// A simple method to do nothing more but guarantee array values to -1.
        /// </summary>
        /// <param name="a_Array"></param>
        private static void ClearArrayArray(int[] a_Array)
        {
            // Fills every slot with -1, the marker that the column has no drawn tile above it.
            for (int i = 0; i < a_Array.Length; i++)
            {
                a_Array[i] = -1;
            }
        }

        /// <summary>
        /// Northing limits in meters for the tile rows walked over; both are whole multiples of 200
        /// * 512, so the division gives an exact index at every supported resolution.
        /// </summary>
        private static readonly int m_USAMap_YTop = 5120000;
        private static readonly int m_USAMap_YBottom = 2457600;
        /// <summary>
        /// Easting limits of one UTM zone at the equator, the widest it gets; East minus West
        /// equals the Width value below.
        /// </summary>
        private static readonly Meter m_EquatorialZone_West = (Meter)(166021.45470417757);
        private static readonly Meter m_EquatorialZone_East = (Meter)(833978.5452958224);
        private static readonly Meter m_EquatorialZone_Width = (Meter)(667957.0905916449);

        /// <summary>
        /// Does the Actual drawing and tiling layout calcs.
        /// </summary>
        private static void RenderTerraMap(
            Graphics a_Graphics,
            CoordinateSystem a_CoordinateSystem,
            int a_iZoneBegin,
            int a_iZoneEnd,
            int a_iYTop,
            int a_iYBottom,
            int a_iXLeft_FullZone,
            int a_iXRight_FullZone,
            int a_iXLeft_LeftZone,
            int a_iXRight_RightZone,
            TerraTheme a_Theme,
            TerraScale a_Scale,
            ThreadOperationState a_ThreadOperation)
        {
            int iCurXBegin;
            int iCurXEnd;

            int iNumZone = a_iZoneEnd - a_iZoneBegin + 1;
            int iNumImgPerRow = a_iXRight_FullZone - a_iXLeft_FullZone + 1;

            int iDrawX = -1;
            int iDrawY = -1;

            // One slot per column over all zones; the extra slot lets the lookup at index + 1 stay
            // in range for the last column.
            int numAllColumns = (iNumImgPerRow * iNumZone) + 1;
            // A new int array starts at 0, so it is set to -1 first and the first row of tiles is
            // drawn at its own top edge.
            int[] imgYMaxBottomArray = new int[numAllColumns];
            ClearArrayArray(imgYMaxBottomArray);

            TileCoordinate tileID = TileCoordinate.Empty;
            tileID.TileTypeEnum = (byte)(a_Theme);
            tileID.TileResolutionEnum = (byte)(a_Scale);
            tileID.TileZoneLetter = (int)'N';

            TerraTile terraTile = new TerraTile();
            Image img = null;
            Rectangle rect = Rectangle.Empty;
            // Northing indices go down from the top row so that each row is drawn under the one
            // above it.
            for (int iRow = a_iYTop; iRow >= a_iYBottom; iRow--)
            {
                tileID.TileOffsetNorthing = (ushort)iRow;
                iDrawX = -1;

                int iAllArrIdx = 0;
                for (int iZone = a_iZoneBegin; iZone <= a_iZoneEnd; iZone++)
                {
                    tileID.TileZoneNumber = (byte)iZone;
                    iCurXBegin = a_iXLeft_FullZone;
                    iCurXEnd = a_iXRight_FullZone;

                    if (iZone == a_iZoneBegin)
                    {
                        iCurXBegin = a_iXLeft_LeftZone;
                    }

                    if (iZone == a_iZoneEnd)
                    {
                        iCurXEnd = a_iXRight_RightZone;
                    }

                    for (int iCol = iCurXBegin; iCol <= iCurXEnd; iCol++)
                    {
                        // Image drawing loop, one at a time, folowing the top to bottom
                        // and left to right

                        tileID.TileOffsetEasting = (ushort)iCol;
                        // Only used for the timing log line below.
                        int i = Environment.TickCount;
                        terraTile = TerraEngine.Instance.GetTile(tileID, true);
                        if ((terraTile != null) && (terraTile.TileImage != null))
                        {
                            img = terraTile.TileImage;

                            rect = terraTile.TileInfo.GetTileExtendOnLayer(a_CoordinateSystem);

                            // Keep top-bottom order
                            // horizontal ajustment
                            if (iDrawX > -1)
                            {
                                // Stretches the tile left to one pixel before the previous tile's
                                // right edge, so neighbours overlap by a pixel and no blank seam
                                // is left.
                                rect.Width = rect.Right - iDrawX + 1 + 1;
                                rect.X = iDrawX - 1;
                            }
                            iDrawX = rect.Right;

                            // vertical ajustment
                            if (imgYMaxBottomArray[iAllArrIdx] != -1)
                            {
                                // When the column to the right also has a bottom recorded, the
                                // higher of the two edges is used, so a tile that spans both
                                // columns leaves no gap under either.
                                if ((iAllArrIdx < (numAllColumns - 1)) && (imgYMaxBottomArray[iAllArrIdx + 1] != -1))
                                {
                                    iDrawY = Math.Min(imgYMaxBottomArray[iAllArrIdx], imgYMaxBottomArray[iAllArrIdx + 1]);
                                }
                                else
                                {
                                    iDrawY = imgYMaxBottomArray[iAllArrIdx];
                                }
                                rect.Height = rect.Bottom - iDrawY + 1;
                                rect.Y = iDrawY;
                            }
                            // The bottom edge is kept per column so the tile in the next row down
                            // can start where this one ends.
                            imgYMaxBottomArray[iAllArrIdx] = rect.Bottom;

                            a_Graphics.DrawImage(img, rect, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel);

                            Log.Info("GetTile and DrawTile in " + (Environment.TickCount - i) + " ms");
                            // The tile image comes from GetTile and is not used again, so it is
                            // disposed here to free GDI+ memory right away.
                            img.Dispose();
                            img = null;
                        }
                        else
                        {
                            // Setting these to an illegal value until it gets a legal value.
                            iDrawX = -1;
                            imgYMaxBottomArray[iAllArrIdx] = -1;
                        }
                        // The index moves on for missing tiles too, so slots stay lined up with
                        // the same column in every row.
                        iAllArrIdx++;
                    } // col
                } // zone
            } // row
        }

        /// <summary>
        /// Using the provided input parameters, this method returns a bitmap of size determined by the provided coordinate system.  The input LatLonBoundingBox is represented by the CoordinateSystem, the input MapImageTypeEnum is part of the TerraServer-USA API.
        /// </summary>
        public static Image GenerateTerraImage(
            CoordinateSystem a_CoordinateSystem,
            MapImageTypeEnum a_ImageType,
            ThreadOperationState a_ThreadOperation)
        {
            // Returns null when the requested pixel size, rounded down to whole meters, is outside
            // 1..512 meters. The caller owns the returned bitmap and must dispose it.
            LatLonBoundingBox boundingBox = (LatLonBoundingBox)(a_CoordinateSystem.AsBoundingBox);
            Size pixelSize = new Size(a_CoordinateSystem.NumXPoints, a_CoordinateSystem.NumYPoints);
            Meter mapWidthInKM = (Meter)(boundingBox.WidthInKm);
            Meter mapHeightInKM = (Meter)(boundingBox.HeightInKm);

            double resolutionX = (double)mapWidthInKM / pixelSize.Width;
            double resolutionY = (double)mapHeightInKM / pixelSize.Height;
            // The smaller of the two resolutions is taken, so the tiles are at least as fine as
            // the output in both directions. Casting to int rounds down, so 0.7 m per pixel gives
            // 0 and the method returns null.
            int pixelSizeInMeters = (int)Math.Min(resolutionX, resolutionY);

            int scaleInMeter = TileResolution.MetersToScale(pixelSizeInMeters);
            if (scaleInMeter == 0)
            {
                return null;
            }

            // Converts the rounded scale back to meters, so a 3 m request is served with 4 m tiles
            // (log2 3 rounds to 2).
            pixelSizeInMeters = TileResolution.SclaleToMeters(scaleInMeter);

            UTM NWPointUTM = new UTM();
            NWPointUTM = (UTM)(boundingBox.NWPoint);
            UTM SEPointUTM = new UTM();
            SEPointUTM = (UTM)(boundingBox.SEPoint);
            int NWzoneNumber = NWPointUTM.ZoneNumber;
            int SEzoneNumber = SEPointUTM.ZoneNumber;

            int northingIndexTop = (int)(NWPointUTM.Northing.Value / (200 * pixelSizeInMeters)) + 1;
            int northingIndexBottom = (int)(SEPointUTM.Northing.Value / (200 * pixelSizeInMeters)) - 1;
            int eastingIndexLeft = (int)((float)(m_EquatorialZone_West / (Meter)(200 * pixelSizeInMeters)));
            int eastingIndexRight = (int)((float)(m_EquatorialZone_East / (Meter)(200 * pixelSizeInMeters)));
            int eastingIndexMaxLeft = ((int)(NWPointUTM.Easting.Value / (200 * pixelSizeInMeters))) - 1;
            int eastingIndexMaxRight = ((int)(SEPointUTM.Easting.Value / (200 * pixelSizeInMeters))) + 1;

            // The bitmap has the pixel size of the coordinate system rather than the tile scale,
            // and the tiles are scaled into it as they are drawn.
            Bitmap img = new Bitmap(a_CoordinateSystem.NumXPoints, a_CoordinateSystem.NumYPoints);
            Graphics g = Graphics.FromImage(img);
            g.Clear(Color.White);
            RenderTerraMap(
                g,
                a_CoordinateSystem,
                NWzoneNumber,
                SEzoneNumber,
                northingIndexTop,
                northingIndexBottom,
                eastingIndexLeft,
                eastingIndexRight,
                eastingIndexMaxLeft,
                eastingIndexMaxRight,
                (TerraTheme)a_ImageType,
                (TerraScale)scaleInMeter,
                a_ThreadOperation);
            g.Dispose();

            return (Image)img;
        }

        /// <summary>
        /// Mostly used outside TerraLoader to fetch the bitmap area.  Down side is that it does not do much size verification.
        /// </summary>
        public static Image GenerateTerraBitmap(
                LatLonBoundingBox a_MapExtent,  // The latitude and longitude.
                TerraTheme a_Theme,             // The theme type (aerial photo, map, etc).
                TerraScale a_Scale,             // The pixel scale.
                DirectoryInfo a_CacheDirectory, // Tiles cache directory.
                FileInfo a_OutputFile,          // The name of the file in which to save the stitching result.
                ImageFormat a_OutputImageFormat) // The storage format eg. "JPEG" or "BMP"
        {
            // Prepare the bitmap.
            int scaleInMeters = TileResolution.SclaleToMeters((int)a_Scale);

            // When the east longitude is a whole degree it is moved a little west. The change is
            // written into a_MapExtent, so the caller's box changes too.
            if (a_MapExtent.SEPoint.Lon == (int)(a_MapExtent.SEPoint.Lon)){
                a_MapExtent.SEPoint.Lon -= (double).0000001;
            }
            // One pixel per scale step plus one, so the box edge always falls inside the bitmap;
            // for example, 10 km at 8 m per pixel gives 1250 + 1 = 1251 columns.
            int realWidth = (int)((float)((Meter)a_MapExtent.WidthInKm / (Meter)scaleInMeters)) + 1;
            int realHeight = (int)((float)((Meter)a_MapExtent.HeightInKm / (Meter)scaleInMeters)) + 1;

            LatLonCoordinateSystem coordinateSystem =
                new LatLonCoordinateSystem(
                    a_MapExtent,
                    new Size(realWidth, realHeight),
                    false);

            UTM NWPointUTM = new UTM();
            NWPointUTM = (UTM)(a_MapExtent.NWPoint);
            UTM SEPointUTM = new UTM();
            SEPointUTM = (UTM)(a_MapExtent.SEPoint);
            int zoneCount = SEPointUTM.ZoneNumber - NWPointUTM.ZoneNumber + 1;

            // Unlike the other methods, no padding row is added here, and every zone is walked
            // over its full easting range, not only the part inside the box.
            int northingIndexTop = (int)NWPointUTM.Northing.Value / (200 * scaleInMeters);
            int northingIndexBottom = (int)SEPointUTM.Northing.Value / (200 * scaleInMeters);
            int eastingIndexLeft = (int)((float)(m_EquatorialZone_West / (Meter)(200 * scaleInMeters)));
            int eastingIndexRight = (int)((float)(m_EquatorialZone_East / (Meter)(200 * scaleInMeters)));
            int imagePerRow = eastingIndexRight - eastingIndexLeft + 1;

            // Hard-Code this for as much as we will never have more than one Zone.
            TerraEngine.Instance.CacheDirectory = a_CacheDirectory;

            // Define what the Tile should be by default.
            TileCoordinate tileID = TileCoordinate.Empty;
            tileID.TileTypeEnum = (byte)(a_Theme);
            tileID.TileResolutionEnum = (byte)(a_Scale);
            tileID.TileZoneLetter = (int)'N';

            TerraTile terraTile = new TerraTile();
            Image img = null;
            int iDrawX;
            int iDrawY = -1;

            // The extra slot keeps the lookup at index + 1 in range for the last column.
            int numAllColumns = imagePerRow * zoneCount + 1;
            int[] imgYMaxBottomArray = new int[numAllColumns];
            ClearArrayArray(imgYMaxBottomArray);
            // Setting the bound rectanglar of images and initializes the storage of max bottom y of pre-vertical row in each zone.
            // Note: the initial value is -1, which means the related col is empty.
            Rectangle rect = Rectangle.Empty;
            Rectangle rectResult = new Rectangle(0, 0, realWidth, realHeight);
            // The result is 24-bit RGB with no alpha; the white Clear below shows through wherever
            // a tile is missing.
            Bitmap imgResult = new Bitmap(realWidth, realHeight, PixelFormat.Format24bppRgb);
            Graphics g = Graphics.FromImage(imgResult);
            g.Clear(Color.White);

            // Download and save tiles.
            for (int y = northingIndexTop; y >= northingIndexBottom; y--)
            {
                tileID.TileOffsetNorthing = (ushort)y;

                iDrawX = -1;

                int iAllArrIdx = 0;
                for (int iZone = NWPointUTM.ZoneNumber; iZone <= SEPointUTM.ZoneNumber; iZone++)
                {
                    tileID.TileZoneNumber = (byte)iZone;
                    for (int x = eastingIndexLeft; x <= eastingIndexRight; x++)
                    {
                        tileID.TileOffsetEasting = (ushort)x;

                        // Get the image.
                        terraTile = TerraEngine.Instance.GetTile(tileID, true);
                        if ((terraTile != null) && (terraTile.TileImage != null))
                        {
                            img = terraTile.TileImage;
                            // Find out where we ought to draw the image within our own bitmap space.
                            rect = terraTile.TileInfo.GetTileExtendOnLayer(coordinateSystem);

                            // Keep top-bottom order
                            // horizontal ajustment
                            if (iDrawX > -1)
                            {
                                rect.Width = rect.Right - iDrawX + 1 + 1;
                                rect.X = iDrawX - 1;
                            }
                            iDrawX = rect.Right;

                            // vertical ajustment
                            if (imgYMaxBottomArray[iAllArrIdx] != -1)
                            {
                                if ((iAllArrIdx < (numAllColumns - 1)) && (imgYMaxBottomArray[iAllArrIdx + 1] != -1))
                                {
                                    iDrawY = Math.Min(imgYMaxBottomArray[iAllArrIdx], imgYMaxBottomArray[iAllArrIdx + 1]);
                                }
                                else
                                {
                                    iDrawY = imgYMaxBottomArray[iAllArrIdx];
                                }
                                rect.Height = rect.Bottom - iDrawY + 1;
                                rect.Y = iDrawY;
                            }
                            imgYMaxBottomArray[iAllArrIdx] = rect.Bottom;

                            g.DrawImage(img, rect, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel);
                            img.Dispose();
                            img = null;
                        }
                        else
                        {
                            // Setting these to an illegal value until it gets a legal value.
                            iDrawX = -1;
                            imgYMaxBottomArray[iAllArrIdx] = -1;
                        }
                        iAllArrIdx++;
                    } // x
                } // zone

                // A full collection after each row frees the disposed tile images before the next
                // row is loaded, which keeps memory low for large areas.
                System.GC.Collect();

            } // y

            if (a_OutputFile != null)
            {
                // The bitmap is returned whether or not it was saved, and the caller must dispose
                // it.
                imgResult.Save(a_OutputFile.FullName, a_OutputImageFormat);
            }
            return imgResult;
        }

        /// <summary>
        /// Gives the width and height in degrees of sub-images no larger than 7000 x 14000 pixels,
        /// rounded down to 1/40 of a degree. The number of pieces is rounded up, so an image
        /// smaller than the limit gives one piece.
        /// </summary>
        public static void CalcualteSubImagesWidthAndHeight(string a_NWLat, string a_NWLon, string a_SELat, string a_SELon, Meter a_PixelSizeInMeters, out double a_SubImageWidthInDegree, out double a_SubImageHeightInDegree)
        {
            LatLonBoundingBox boundingBox = new LatLonBoundingBox(new LatLon(a_NWLat, a_NWLon), new LatLon(a_SELat, a_SELon));
            LatLonCoordinateSystem l_ExpectedImageCoordinateSystem =
                new LatLonCoordinateSystem(
                    boundingBox,
                    a_PixelSizeInMeters,
                    GeoCalcMethodEnum.Ellipsoid);

            int l_TotalImageSizeInPixelsWidth = l_ExpectedImageCoordinateSystem.NumXPoints;
            int l_TotalImageSizeInPixelsHeight = l_ExpectedImageCoordinateSystem.NumYPoints;
            int l_SubImageNumberWidth = (l_TotalImageSizeInPixelsWidth + m_SubImageMaxSizeInPixelsWidth - 1) / m_SubImageMaxSizeInPixelsWidth;
            int l_SubImageNumberHeight = (l_TotalImageSizeInPixelsHeight + m_SubImageMaxSizeInPixelsHeight - 1) / m_SubImageMaxSizeInPixelsHeight;

            double subW = (l_ExpectedImageCoordinateSystem.AsBoundingBox.Width / (double)l_SubImageNumberWidth);
            double subH = (l_ExpectedImageCoordinateSystem.AsBoundingBox.Height / (double)l_SubImageNumberHeight);
            // For example, 0.83 degrees times 40 is 33.2, which floors to 33 and gives 0.825
            // degrees.
            a_SubImageWidthInDegree = Math.Floor(subW * 40) / 40; // Round down to 1/40th of a degree.
            a_SubImageHeightInDegree = Math.Floor(subH * 40) / 40; // Round down to 1/40th of a degree.
        }
    }
}
