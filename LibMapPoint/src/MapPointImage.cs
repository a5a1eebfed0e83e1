using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using LibCore;
using LibCore.Units;
using LibCore.Geo;

namespace LibMapPoint
{
    /// <summary>
    /// Values are cast straight to MapPoint.GeoMapStyle, so the order must match that enum's
    /// numbering from 0.
    /// </summary>
    public enum MapStyleEnum
    {
        Road = 0,
        RoadData,
        Data,
        RoadTerrain,
        PoliticalData,
    }

    /// <summary>
    /// Process-wide singleton owning a hidden MapPoint control that renders map pictures; every
    /// render holds m_SyncRoot.
    /// </summary>
    public sealed class MapPointImage
    {
        #region Member Variables

        /// <summary>
        /// Set while the singleton is built; stays false when the ActiveX control cannot be
        /// created, and every image request then returns null.
        /// </summary>
        private static bool m_IsMapPointAvailable = false;
        private static MapPointImage m_MapPointImageInstance = null;
        private static Object m_SyncRoot = new Object();

        private AxMapPoint.AxMappointControl m_MapPointControl;
        private MapPoint.Map m_MapRegion = null;

        public static readonly MapPoint.GeoMapStyle DefaultMapStyle = MapPoint.GeoMapStyle.geoMapStyleRoadData;
        public static readonly MapPoint.GeoMapFont DefaultMapFont = MapPoint.GeoMapFont.geoMapFontMedium;
        public static readonly MapPoint.GeoMapProjection DefaultMapProjection = MapPoint.GeoMapProjection.geoMapProjectionMercator;
        private static System.Drawing.Brush m_EraseBrush = new SolidBrush(Color.FromArgb(206, 203, 189));
        private static System.Drawing.Pen m_ErasePen = new System.Drawing.Pen(m_EraseBrush, 1);

        /// <summary>
        /// The map is saved under the executable's base name in the current working directory, e.g.
        /// App.exe gives App.ptm.
        /// </summary>
        private static string m_MapPointSaveFileExtension = ".ptm";

        #endregion

        #region Public Properties/Indexers/Events

        /// <summary>
        /// Double-checked lock: the instance is built once even with concurrent first callers, and
        /// the outer check avoids locking afterwards.
        /// </summary>
        private static MapPointImage Instance
        {
            get
            {
                if (m_MapPointImageInstance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_MapPointImageInstance == null)
                        {
                            m_MapPointImageInstance = new MapPointImage();
                        }
                    }
                }
                return m_MapPointImageInstance;
            }
        }

        /// <summary>
        /// Builds the singleton on first access; null when MapPoint is unavailable or no map could
        /// be created.
        /// </summary>
        public static MapPoint.Map MapPointMap
        {
            get { return Instance.m_MapRegion; }
        }

        public AxMapPoint.AxMappointControl MapPointControl
        {
            get { return m_MapPointControl; }
        }

        /// <summary>
        /// Only valid when the control was created; the field is null when MapPoint is unavailable.
        /// </summary>
        public string MapPointVersion
        {
            get { return m_MapPointControl.Version; }
        }

        #endregion

        #region Constructor(s)/Destructor(s)

        private MapPointImage()
        {
            InitializeMapPoint();
        }

        #endregion

        #region Methods

        private void InitializeMapPoint()
        {
            // hook application exit events
            Application.ApplicationExit += new EventHandler(OnApplicationExit);

            // create a dummy form to initialize the MapPoint Control
            Form dummyForm = new Form();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MapPointImage));

            // Creation throws when MapPoint is not registered; that is treated as "unavailable",
            // not as an error.
            try
            {
                m_MapPointControl = new AxMapPoint.AxMappointControl();
            }
            catch
            {
                m_MapPointControl = null;
            }

            if (m_MapPointControl == null)
            {
                m_IsMapPointAvailable = false;
                return;
            }

            m_IsMapPointAvailable = true;
            ((System.ComponentModel.ISupportInitialize)(this.m_MapPointControl)).BeginInit();
            this.m_MapPointControl.Enabled = true;
            this.m_MapPointControl.Location = new System.Drawing.Point(0, 0);
            this.m_MapPointControl.Name = "m_MapPointControl";
            this.m_MapPointControl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("m_MapPointControl.OcxState")));
            this.m_MapPointControl.Size = new System.Drawing.Size(664, 664);
            this.m_MapPointControl.TabIndex = 0;
            dummyForm.Controls.Add(this.m_MapPointControl);
            ((System.ComponentModel.ISupportInitialize)(this.m_MapPointControl)).EndInit();

            // let MapPoint know what units we want
            m_MapPointControl.Units = MapPoint.GeoUnits.geoKm;

            m_MapRegion = MapPointHelper.CreateRegionalMap(m_MapPointControl);
            if (m_MapRegion != null)
            {
                m_MapRegion.MapStyle = MapPointImage.DefaultMapStyle;
                m_MapRegion.MapFont = MapPointImage.DefaultMapFont;

                // set to the mercator projection, this gives us a flat two-dimensional projection of the world
                m_MapRegion.Projection = MapPointImage.DefaultMapProjection;
            }
        }

        /// <summary>
        /// Saves the map and disposes the control at exit; any failure is ignored because the
        /// process is ending.
        /// </summary>
        private void OnApplicationExit(Object a_Sender, EventArgs a_EventArgs)
        {
           if (m_MapPointControl != null)
           {
                if (!m_MapPointControl.Disposing)
                {
                    try
                    {
                        string filename = Path.GetFileNameWithoutExtension(Application.ExecutablePath) + m_MapPointSaveFileExtension;
                        m_MapPointControl.SaveMapAs(filename);
                        m_MapPointControl.Dispose();
                    }
                    catch { }
                }
            }
        }


        /// <summary>
        /// Used to retrieve a MapPoint image representing the specified coordinate system.
        /// </summary>
        /// <param name="a_CoordinateSystem">
        /// Contains the coordinates that describe the location on the road map to image.
        /// </param>
        /// <param name="a_ImageExtent">
        /// Contains an extent that will be populated with the size of the Image in 
        /// terms of pixels.  This is useful for resizing the image to the embedded control.
        /// </param>
        /// <returns>The Image instance representing the specified location; otherwise null.</returns>
        public static Image GetMapPointImage(LibPointCollections.CoordinateSystems.CoordinateSystem a_CoordinateSystem, ref Rectangle a_ImageExtent)
        {
            return GetMapPointImage(a_CoordinateSystem, DefaultMapStyle, DefaultMapFont, ref a_ImageExtent);
        }

        /// <summary>
        /// Used to retrieve a MapPoint image representing the specified coordinate system.
        /// </summary>
        /// <param name="a_CoordinateSystem">
        /// Contains the coordinates that describe the location on the road map to image.
        /// </param>
        /// <param name="a_MapStyleEnum">
        /// Contains the style of the map to image.
        /// </param>
        /// <param name="a_ImageExtent">
        /// Contains an extent that will be populated with the size of the Image in 
        /// terms of pixels.  This is useful for resizing the image to the embedded control.
        /// </param>
        /// <returns>The Image instance representing the specified location; otherwise null.</returns>
        public static Image GetMapPointImage(LibPointCollections.CoordinateSystems.CoordinateSystem a_CoordinateSystem, MapStyleEnum a_MapStyleEnum, ref Rectangle a_ImageExtent)
        {
            return GetMapPointImage(a_CoordinateSystem, (MapPoint.GeoMapStyle)a_MapStyleEnum, DefaultMapFont, ref a_ImageExtent);
        }

        /// <summary>
        /// Used to retrieve a MapPoint image representing the specified coordinate system.
        /// </summary>
        /// <param name="a_CoordinateSystem">
        /// Contains the coordinates that describe the location on the road map to image.
        /// </param>
        /// <param name="a_MapFont">
        /// Contains the font with which to show labels and names.
        /// </param>
        /// <param name="a_ImageExtent">
        /// Contains an extent that will be populated with the size of the Image in 
        /// terms of pixels.  This is useful for resizing the image to the embedded control.
        /// </param>
        /// <returns>The Image instance representing the specified location; otherwise null.</returns>
        static private Image GetMapPointImage(LibPointCollections.CoordinateSystems.CoordinateSystem a_CoordinateSystem, MapPoint.GeoMapFont a_MapFont, ref Rectangle a_ImageExtent)
        {
            return GetMapPointImage(a_CoordinateSystem, DefaultMapStyle, a_MapFont, ref a_ImageExtent);
        }

        /// <summary>
        /// Used to retrieve a MapPoint image representing the specified coordinate system.
        /// </summary>
        /// <param name="a_CoordinateSystem">
        /// Contains the coordinates that describe the location on the road map to image.
        /// </param>
        /// <param name="a_MapStyle">
        /// Contains the style of the map to image.
        /// </param>
        /// <param name="a_MapFont">
        /// Contains the font with which to show labels and names.
        /// </param>
        /// <param name="a_ImageExtent">
        /// Contains an extent that will be populated with the size of the Image in 
        /// terms of pixels.  This is useful for resizing the image to the embedded control.
        /// </param>
        /// <returns>The Image instance representing the specified location; otherwise null.</returns>
        static private Image GetMapPointImage(LibPointCollections.CoordinateSystems.CoordinateSystem a_CoordinateSystem, MapPoint.GeoMapStyle a_MapStyle, MapPoint.GeoMapFont a_MapFont, ref Rectangle a_ImageExtent)
        {
            // there is a remote chance that an exception could occur if
            // something isn't installed correctly on the system
            try
            {
                // Reading Instance first forces construction, which sets m_IsMapPointAvailable;
                // testing the flag first would see false on the very first call.
                MapPointImage instance = Instance;
                if (!m_IsMapPointAvailable)
                {
                    return null;
                }

                // The control, its size and the clipboard are shared, so only one image is
                // produced at a time.
                lock (m_SyncRoot)
                {
                    // modify the RoadMap to the desired location
                    LibPointCollections.CoordinateSystems.LatLonBoundingBox latLonCoordinateSystem = (LibPointCollections.CoordinateSystems.LatLonBoundingBox)a_CoordinateSystem.AsBoundingBox;

                    // Pixel margin added around the requested grid, with an altitude factor that
                    // grows as the grid shrinks. E.g. 250 columns gives 250 + 180 = 430 px and
                    // factor 1.2; 400 gives 520 px and 1.15; 600 gives 660 px and 1.1.
                    int extra = 60;
                    int extraAdjustment = 60;

                    float adjustment = 1.1f;

                    if (a_CoordinateSystem.NumXPoints < 300)
                    {
                        extra += 120;
                        extraAdjustment += 120;
                        adjustment = 1.2f;
                    }
                    else if (a_CoordinateSystem.NumXPoints < 500)
                    {
                        extra += 60;
                        extraAdjustment += 60;
                        adjustment = 1.15f;
                    }

                    Size controlSize = new System.Drawing.Size(a_CoordinateSystem.NumXPoints + extra, a_CoordinateSystem.NumYPoints + extraAdjustment);
                    // Resized only when different, so repeated requests of one size do not
                    // re-layout the control.
                    if (instance.m_MapPointControl.Size != controlSize)
                        instance.m_MapPointControl.Size = controlSize;

                    MapPoint.Map mapObject = null;
                    if (instance.m_MapRegion == null)
                    {
                        return null;
                    }
                    mapObject = instance.m_MapRegion;
                    mapObject.MapStyle = a_MapStyle;
                    mapObject.MapFont = a_MapFont;

                    // Ground width and height of the current view at the current altitude. The
                    // visible extent scales with altitude, so the ratio to the target box gives
                    // the new altitude.
                    MapPoint.Location topLeftLocation = mapObject.XYToLocation(0, 0);

                    Meter originalAltitude = (Meter)(double)mapObject.Altitude;

                    Kilometer mapWidth = (Kilometer)(double)topLeftLocation.DistanceTo(mapObject.XYToLocation(mapObject.Width, 0));
                    Kilometer mapHeight = (Kilometer)(double)topLeftLocation.DistanceTo(mapObject.XYToLocation(0, mapObject.Height));

                    Kilometer latLonWidth = latLonCoordinateSystem.WidthInKm;
                    Kilometer latLonHeight = latLonCoordinateSystem.HeightInKm;

                    // Uses the larger ratio so both dimensions fit. E.g. a view 100 km by 80 km at
                    // 50,000 m with a 40 by 30 km box gives max(0.4, 0.375) * 50,000 = 20,000 m,
                    // and with factor 1.1 it gives 22,000 m.
                    Meter newAltitude = (Meter)(Math.Max(
                        (double)(latLonWidth / mapWidth * (Kilometer)(double)originalAltitude.Value),
                        (double)(latLonHeight / mapHeight * (Kilometer)(double)originalAltitude.Value)));

                    newAltitude = (Meter)(newAltitude.Value * adjustment);

                    LatLon center = latLonCoordinateSystem.CenterLocation;
                    mapObject.GoToLatLong(center.Lat, center.Lon, (double)(double)newAltitude);

                    // Re-measured after the move; only the larger side is used, for the position
                    // correction below.
                    MapPoint.Location newTopLeftLocation = mapObject.XYToLocation(0, 0);

                    Kilometer newMapWidth = (Kilometer)(double)newTopLeftLocation.DistanceTo(mapObject.XYToLocation(mapObject.Width, 0));
                    Kilometer newMapHeight = (Kilometer)(double)newTopLeftLocation.DistanceTo(mapObject.XYToLocation(0, mapObject.Height));

                    // Pixel positions of the requested corners in the re-framed view; the caller
                    // crops the copied picture to this rectangle.
                    MapPoint.Location spotTopLeft = mapObject.GetLocation(a_CoordinateSystem.Top, a_CoordinateSystem.Left, mapObject.Altitude);
                    MapPoint.Location spotBottomRight = mapObject.GetLocation(a_CoordinateSystem.Bottom, a_CoordinateSystem.Right, mapObject.Altitude);

                    int x1 = mapObject.LocationToX(spotTopLeft);
                    int y1 = mapObject.LocationToY(spotTopLeft);

                    int x2 = mapObject.LocationToX(spotBottomRight);
                    int y2 = mapObject.LocationToY(spotBottomRight);

                    a_ImageExtent.X = x1;
                    a_ImageExtent.Y = y1;
                    a_ImageExtent.Width = x2 - x1;
                    a_ImageExtent.Height = y2 - y1;

                    double mapSize = Math.Max(newMapWidth.Value, newMapHeight.Value);
                    // Empirical left shift applied only when the larger view side is between 80
                    // and 400 km. E.g. 200 km gives 200 * 0.023 + 4.274 = 8.874, and X moves left
                    // by 8 px after truncation.
                    if (mapSize > 80 && mapSize < 400)
                    {
                        // extra hack for correct position
                        double extraLeft = (mapSize * 0.023) + 4.274;
                        a_ImageExtent.X -= (int)extraLeft;
                    }

                    // Retrieve all data from the clipboard.
                    IDataObject iData = Clipboard.GetDataObject();

                    String[] formats = Clipboard.GetDataObject().GetFormats();
                    DataObject dataObject = new DataObject();

                    foreach (String format in formats)
                    {
                        if (iData.GetDataPresent(format))
                            dataObject.SetData(format, iData.GetData(format));
                    }

                    mapObject.CopyMap();
                    Image mapImage = null;
                    // The result stays null when the copy left no bitmap format on the clipboard.
                    if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Bitmap))
                    {
                        mapImage =
                            (Image)Clipboard.GetDataObject().GetData(DataFormats.Bitmap);
                    }

                    // restore the clipboard all the way back to were was found
                    if (dataObject.GetFormats().Length > 0)
                    {
                        try
                        {
                            Clipboard.SetDataObject(dataObject, true, 5, 100);
                        }
                        catch { }
                    }

                    return mapImage;
                }
            }
            catch (Exception ee)
            {
                // Any failure, such as a broken install, a busy clipboard or a coordinate system
                // that is not a LatLonBoundingBox, yields null and a log entry.
                Log.Error("Caught Exception while getting RaodMap image, returning null image.", ee);
                return null;
            }


        }

        /// <summary>
        /// Scales every pixel's alpha by a_Alpha / 255 (128 gives about 0.502) and, on request,
        /// also applies the color remap table below.
        /// </summary>
        public static ImageAttributes GetImageAttributes(byte a_Alpha, bool a_ShowWater, bool a_UseTransparentColorMap)
        {
            ColorMatrix colorMatrix = new ColorMatrix();
            colorMatrix.Matrix00 = 1.0f;
            colorMatrix.Matrix11 = 1.0f;
            colorMatrix.Matrix22 = 1.0f;
            colorMatrix.Matrix33 = a_Alpha / 255.0f;
            colorMatrix.Matrix44 = 1.0f;

            ImageAttributes returnImageAttributes = new ImageAttributes();
            returnImageAttributes.SetColorMatrix(colorMatrix);
            if (a_UseTransparentColorMap)
                returnImageAttributes.SetRemapTable(GetTransparentColorMap(a_Alpha, a_ShowWater));
            return returnImageAttributes;

        }

        /// <summary>
        /// Replaces exact map colors with the same or other colors at a chosen alpha; alpha 0 makes
        /// them fully transparent. The entries that use alphaToUse become invisible when
        /// a_ShowWater is false.
        /// </summary>
        public static ColorMap[] GetTransparentColorMap(byte a_Alpha, bool a_ShowWater)
        {
            int alphaToUse = a_ShowWater ? 255 : 0;
            ColorMap backGroundCM = new ColorMap();
            backGroundCM.OldColor = Color.FromArgb(206, 203, 189);
            backGroundCM.NewColor = Color.FromArgb(0, 206, 203, 189);

            ColorMap backGroundCM1 = new ColorMap();
            backGroundCM1.OldColor = Color.FromArgb(200, 200, 187);
            backGroundCM1.NewColor = Color.FromArgb(0, 200, 200, 187);

            ColorMap backGroundCM2 = new ColorMap();
            backGroundCM2.OldColor = Color.FromArgb(242, 236, 223);
            backGroundCM2.NewColor = Color.FromArgb(0, 200, 200, 187);

            ColorMap backGroundCM3 = new ColorMap();
            backGroundCM3.OldColor = Color.FromArgb(198, 228, 250);
            backGroundCM3.NewColor = Color.FromArgb(alphaToUse, 0, 128, 255);

            ColorMap backGroundCM4 = new ColorMap();
            backGroundCM4.OldColor = Color.FromArgb(198, 228, 251);
            backGroundCM4.NewColor = Color.FromArgb(alphaToUse, 0, 128, 255);

            ColorMap backGroundCM5 = new ColorMap();
            backGroundCM5.OldColor = Color.FromArgb(206, 235, 255);
            backGroundCM5.NewColor = Color.FromArgb(a_Alpha, 255, 128, 255);

            ColorMap backGroundCM6 = new ColorMap();
            backGroundCM6.OldColor = Color.FromArgb(198, 228, 250);
            backGroundCM6.NewColor = Color.FromArgb(a_Alpha, 255, 128, 255);

            ColorMap backGroundCM7 = new ColorMap();
            backGroundCM7.OldColor = Color.FromArgb(179, 198, 212);
            backGroundCM7.NewColor = Color.FromArgb(255, 255, 0, 0);

            ColorMap backGroundCM8 = new ColorMap();
            backGroundCM8.OldColor = Color.FromArgb(179, 198, 213);
            backGroundCM8.NewColor = Color.FromArgb(255, 255, 0, 0);

            ColorMap backGroundCM9 = new ColorMap();
            backGroundCM9.OldColor = Color.FromArgb(220, 224, 204);
            backGroundCM9.NewColor = Color.FromArgb(0, 220, 224, 204);

            ColorMap backGroundCM10 = new ColorMap();
            backGroundCM10.OldColor = Color.FromArgb(205, 210, 187);
            backGroundCM10.NewColor = Color.FromArgb(0, 205, 210, 187);

            ColorMap backGroundCM11 = new ColorMap();
            backGroundCM11.OldColor = Color.FromArgb(0, 128, 255);
            backGroundCM11.NewColor = Color.FromArgb(0, 0, 128, 255);

            ColorMap backGroundCM12 = new ColorMap();
            backGroundCM12.OldColor = Color.FromArgb(130, 193, 255);
            backGroundCM12.NewColor = Color.FromArgb(0, 130, 193, 255);

            // Only the entries in this array take effect; any color not listed here keeps its
            // value.
            ColorMap[] colorMap = { backGroundCM, backGroundCM1, backGroundCM2, backGroundCM3, backGroundCM4,
                                      backGroundCM11, backGroundCM12 };

            return colorMap;
        }
        #endregion
    }
}
