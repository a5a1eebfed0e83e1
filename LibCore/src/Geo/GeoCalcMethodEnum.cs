/*
 * Picks a calculation method; Canada shares Ellipsoid's value 2, so the two cannot be told apart
 * at run time.
 */
namespace LibCore.Geo
{
	public enum GeoCalcMethodEnum { Sphere = 1, Ellipsoid = 2, FCC = 3, Canada = Ellipsoid }
}
