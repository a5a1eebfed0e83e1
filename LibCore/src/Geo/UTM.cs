/*
 * Holds one UTM grid position as northing and easting in metres plus zone number and zone letter,
 * and converts from a latitude/longitude point through GeoCalc.
 */
using System;
using System.Xml.Serialization;

using LibCore.Helpers;
using LibCore.Units;

namespace LibCore.Geo
{
	/// <summary>
	/// The public parameterless constructor and public fields let serializers such as XmlSerializer
	/// create and fill instances.
	/// </summary>
	[System.Serializable]
	public class UTM
	{
		public Meter Northing;
		public Meter Easting;
		public byte ZoneNumber;
		public char ZoneCode;

		public UTM()
		{
		}

		public UTM(
			char a_UTMZoneCode,
			byte a_UTMZoneNumber,
			double a_Northing,
			double a_Easting)
		{
			Northing = a_Northing;
			Easting = a_Easting;
			ZoneCode = a_UTMZoneCode;
			ZoneNumber = (byte)a_UTMZoneNumber;
		}
		/// <summary>
		/// Same as the byte overload; the int zone number is cast to byte.
		/// </summary>
		public UTM(
			char a_UTMZoneCode,
			int a_UTMZoneNumber,
			double a_Northing,
			double a_Easting)
		{
			Northing = a_Northing;
			Easting = a_Easting;
			ZoneNumber = (byte)a_UTMZoneNumber;
			ZoneCode = a_UTMZoneCode;
		}

        /// <summary>
        /// Implicit, so a LatLon can be assigned or passed wherever a UTM is expected.
        /// </summary>
        public static implicit operator UTM(LatLon a_LatLon)
        {
            return GeoCalc.LatLonToUTM(a_LatLon);
        }
	}
}
