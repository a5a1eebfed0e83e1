/*
 * Holds a map area's north-west and south-east corners, its resolution and a photo or topo type,
 * and turns them into a key-value string and back. ToString writes the keys T, R, NLat, WLon, SLat
 * and ELon, each followed by '=' and its value and ended by '_'. FromString looks up the same key
 * names through StringHelper.GetKeyValue.
 */
using System;

namespace LibTerraMap
{
    using LibCore;
    using LibCore.Helpers;
    using LibCore.Geo;

    using LibPointCollections;
    using LibPointCollections.CoordinateSystems;

    public class TerraAreaInfo
    {
        public LatLon NWLatLon;
        public LatLon SELatLon;
        public int ResolutionInMeters;
        public ImageTypeEnum ImageType;

        public enum ImageTypeEnum
        {
            Photo = 0,
            Topo = 1
        }

        public TerraAreaInfo()
        {
        }

        public TerraAreaInfo(string a_InputString)
        {
            this.FromString(a_InputString);
        }

        public TerraAreaInfo(LatLon a_NWLatLon, LatLon a_SELatLon, int a_ResolutionInMeters, ImageTypeEnum a_ImageType)
        {
            NWLatLon = a_NWLatLon;
            SELatLon = a_SELatLon;
            ResolutionInMeters = a_ResolutionInMeters;
            ImageType = a_ImageType;
        }

        public override string ToString()
        {
            // The type is written as the first letter of its enum name, so Photo gives P and Topo
            // gives T. The resolution is padded to at least four digits, so 50 becomes 0050.
            return String.Format(
                          "SatelliteImageryCache_@T={0:D1}_@R={1:D4}_" +
                          "@NLat={2}_WLon={3}_@SLat={4}_ELon={5}_",
                          ImageType.ToString()[0], ResolutionInMeters,
                          NWLatLon.Lat.ToString(), NWLatLon.Lon.ToString(),
                          SELatLon.Lat.ToString(), SELatLon.Lon.ToString());
        }

        /// <summary>
        /// Reads the area information back from a string made by ToString().
        /// </summary>
        /// <param name="a_InputString"></param>
        public void FromString(string a_InputString)
        {
            // Information items.
            string value;

            // Image Type
            value = StringHelper.GetKeyValue(a_InputString, "T", "=", "_");
            // Photo is the default, so a missing T value, or any first letter other than the one
            // Topo starts with, yields Photo.
            ImageType = TerraAreaInfo.ImageTypeEnum.Photo;
            if ((value != null) && (value[0] == ImageTypeEnum.Topo.ToString()[0]))
            {
                ImageType = TerraAreaInfo.ImageTypeEnum.Topo;
            }

            // Image Resolution
            value = StringHelper.GetKeyValue(a_InputString, "R", "=", "_");
            if (value != null)
            {
                // Convert.ToUInt16 reads padded text such as 0050 as 50. A missing R value leaves
                // the resolution at 0.
                ResolutionInMeters = System.Convert.ToUInt16(value);
            }
            else
            {
                ResolutionInMeters = 0;
            }

            string latS;
            string lonS;
            // NWLat
            latS = StringHelper.GetKeyValue(a_InputString, "NLat", "=", "_");

            // NWLon
            lonS = StringHelper.GetKeyValue(a_InputString, "WLon", "=", "_");

            // Each corner is rebuilt from its latitude and longitude text, which is null when its
            // key is absent.
            NWLatLon = new LatLon(latS, lonS);

            // SELat
            latS = StringHelper.GetKeyValue(a_InputString, "SLat", "=", "_");

            // SELon
            lonS = StringHelper.GetKeyValue(a_InputString, "ELon", "=", "_");

            SELatLon = new LatLon(latS, lonS);
        }
    }
}
