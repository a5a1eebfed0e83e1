/*
 * Serializable holder for a raster source name, its lat/lon coordinate system and a load callback,
 * each exposed through a plain get/set property.
 */
using System;

using LibPointCollections.CoordinateSystems;

namespace LibRasterEngine
{
    [Serializable()]
    public class RasterInfo
    {
        protected string m_RasterSourceName = string.Empty;

        protected LatLonCoordinateSystem m_LatLonCoordinateSystem;

        /// <summary>
        /// Excluded from serialization, so a deserialized instance has a null callback until the
        /// caller assigns one again.
        /// </summary>
        [NonSerialized()]
        protected RasterLoadedCallback m_RasterLoadedCallback = null;

        public RasterInfo() { }

        #region Properties
        
        public string RasterSourceName
        {
            get { return m_RasterSourceName; }
            set { m_RasterSourceName = value; }
        }

        public LatLonCoordinateSystem LatLonCoordinateSystem
        {
            get { return m_LatLonCoordinateSystem; }
            set { m_LatLonCoordinateSystem = value; }
        }

        public RasterLoadedCallback RasterLoadedCallback
        {
            get { return m_RasterLoadedCallback; }
            set { m_RasterLoadedCallback = value; }
        }

        #endregion Properties

    }
}
