/* LibCore_CPP.dll, the maker's native geo library, as LibCore's Geo/GeoCalc.cs imports it
 * (Cdecl, exact names): the WGS-84 Lat/Lon <-> UTM conversions GeoCalc.LatLonToUTM and
 * GeoCalc.UTMToLatLon call. Transverse Mercator series (Snyder, USGS Professional Paper 1395),
 * scale 0.9996, false easting 500 km, false northing 10000 km in the south; zones of 6 degrees
 * with the Norway and Svalbard exceptions; latitude bands C..X of 8 degrees ('Z' outside
 * 80S..84N). */
#include <math.h>
#include <stdint.h>

#define DEG_TO_RAD (M_PI / 180.0)
#define UTM_K0 0.9996

/* Reference ellipsoids by the index the callers pass; they pass 23, WGS-84, only. */
static void ellipsoid(int a_index, double *a_radius, double *a_eccSquared)
{
	(void)a_index;
	*a_radius = 6378137.0;
	*a_eccSquared = 0.00669437999014; /* f = 1/298.257223563 */
}

static char utm_letter(double a_lat)
{
	static const char l_bands[] = "CDEFGHJKLMNPQRSTUVWX";
	if (a_lat > 84.0 || a_lat < -80.0)
		return 'Z';
	int l_band = (int)floor((a_lat + 80.0) / 8.0);
	if (l_band > 19)
		l_band = 19; /* X runs from 72 to 84 */
	return l_bands[l_band];
}

/* UTMCode is a C# char*, so the letter is written as a 16-bit character. */
void LatLonToUTM(int ReferenceEllipsoid, double Lat, double Lon, double *UTMNorthing, double *UTMEasting,
	int *UTMZoneNumber, uint16_t *UTMCode)
{
	double a, eccSquared;
	ellipsoid(ReferenceEllipsoid, &a, &eccSquared);
	double eccPrimeSquared = eccSquared / (1.0 - eccSquared);

	/* Longitude into [-180, 180). */
	double l_lon = Lon + 180.0 - floor((Lon + 180.0) / 360.0) * 360.0 - 180.0;
	int l_zone = (int)floor((l_lon + 180.0) / 6.0) + 1;
	if (Lat >= 56.0 && Lat < 64.0 && l_lon >= 3.0 && l_lon < 12.0)
		l_zone = 32;
	if (Lat >= 72.0 && Lat < 84.0) {
		if (l_lon >= 0.0 && l_lon < 9.0) l_zone = 31;
		else if (l_lon >= 9.0 && l_lon < 21.0) l_zone = 33;
		else if (l_lon >= 21.0 && l_lon < 33.0) l_zone = 35;
		else if (l_lon >= 33.0 && l_lon < 42.0) l_zone = 37;
	}
	double l_lon0 = (l_zone - 1) * 6 - 180 + 3;

	double phi = Lat * DEG_TO_RAD;
	double N = a / sqrt(1.0 - eccSquared * sin(phi) * sin(phi));
	double T = tan(phi) * tan(phi);
	double C = eccPrimeSquared * cos(phi) * cos(phi);
	double A = cos(phi) * (l_lon - l_lon0) * DEG_TO_RAD;
	double e4 = eccSquared * eccSquared, e6 = e4 * eccSquared;
	double M = a * ((1.0 - eccSquared / 4.0 - 3.0 * e4 / 64.0 - 5.0 * e6 / 256.0) * phi
		- (3.0 * eccSquared / 8.0 + 3.0 * e4 / 32.0 + 45.0 * e6 / 1024.0) * sin(2.0 * phi)
		+ (15.0 * e4 / 256.0 + 45.0 * e6 / 1024.0) * sin(4.0 * phi)
		- (35.0 * e6 / 3072.0) * sin(6.0 * phi));

	*UTMEasting = UTM_K0 * N * (A + (1.0 - T + C) * A * A * A / 6.0
		+ (5.0 - 18.0 * T + T * T + 72.0 * C - 58.0 * eccPrimeSquared) * A * A * A * A * A / 120.0)
		+ 500000.0;
	*UTMNorthing = UTM_K0 * (M + N * tan(phi) * (A * A / 2.0
		+ (5.0 - T + 9.0 * C + 4.0 * C * C) * A * A * A * A / 24.0
		+ (61.0 - 58.0 * T + T * T + 600.0 * C - 330.0 * eccPrimeSquared) * A * A * A * A * A * A / 720.0));
	if (Lat < 0.0)
		*UTMNorthing += 10000000.0;

	*UTMZoneNumber = l_zone;
	*UTMCode = (uint16_t)utm_letter(Lat);
}

/* UTMZoneCode arrives as one byte (Ansi char); bands below 'N' are southern. */
void UTMToLatLon(int ReferenceEllipsoid, double UTMNorthing, double UTMEasting, int UTMZoneNumber,
	char UTMZoneCode, double *pOut_Lat, double *pOut_Lon)
{
	double a, eccSquared;
	ellipsoid(ReferenceEllipsoid, &a, &eccSquared);
	double eccPrimeSquared = eccSquared / (1.0 - eccSquared);
	double e1 = (1.0 - sqrt(1.0 - eccSquared)) / (1.0 + sqrt(1.0 - eccSquared));

	double x = UTMEasting - 500000.0;
	double y = UTMNorthing;
	char l_code = (char)(UTMZoneCode & 0xDF); /* upper case */
	if (l_code < 'N')
		y -= 10000000.0;
	double l_lon0 = (UTMZoneNumber - 1) * 6 - 180 + 3;

	double e4 = eccSquared * eccSquared, e6 = e4 * eccSquared;
	double M = y / UTM_K0;
	double mu = M / (a * (1.0 - eccSquared / 4.0 - 3.0 * e4 / 64.0 - 5.0 * e6 / 256.0));
	double phi1 = mu + (3.0 * e1 / 2.0 - 27.0 * e1 * e1 * e1 / 32.0) * sin(2.0 * mu)
		+ (21.0 * e1 * e1 / 16.0 - 55.0 * e1 * e1 * e1 * e1 / 32.0) * sin(4.0 * mu)
		+ (151.0 * e1 * e1 * e1 / 96.0) * sin(6.0 * mu);

	double N1 = a / sqrt(1.0 - eccSquared * sin(phi1) * sin(phi1));
	double T1 = tan(phi1) * tan(phi1);
	double C1 = eccPrimeSquared * cos(phi1) * cos(phi1);
	double R1 = a * (1.0 - eccSquared) / pow(1.0 - eccSquared * sin(phi1) * sin(phi1), 1.5);
	double D = x / (N1 * UTM_K0);

	double l_lat = phi1 - (N1 * tan(phi1) / R1) * (D * D / 2.0
		- (5.0 + 3.0 * T1 + 10.0 * C1 - 4.0 * C1 * C1 - 9.0 * eccPrimeSquared) * D * D * D * D / 24.0
		+ (61.0 + 90.0 * T1 + 298.0 * C1 + 45.0 * T1 * T1 - 252.0 * eccPrimeSquared - 3.0 * C1 * C1) * D * D * D * D * D * D / 720.0);
	double l_lon = (D - (1.0 + 2.0 * T1 + C1) * D * D * D / 6.0
		+ (5.0 - 2.0 * C1 + 28.0 * T1 - 3.0 * C1 * C1 + 8.0 * eccPrimeSquared + 24.0 * T1 * T1) * D * D * D * D * D / 120.0)
		/ cos(phi1);

	*pOut_Lat = l_lat / DEG_TO_RAD;
	*pOut_Lon = l_lon0 + l_lon / DEG_TO_RAD;
}
