/*
 * Numbers reference ellipsoids consecutively from 1 to 23, with Placeholder as 0; any code that
 * stores or switches on these values relies on the numbers staying fixed.
 */
namespace LibCore.Geo
{
	public enum ReferenceEllipsoidEnum
	{
		Placeholder = 0,
		Airy = 1,
		AustralianNational = 2,
		Bessel1841 = 3,
		Bessel1841_Nambia = 4,
		Clarke1866 = 5,
		Clarke1880 = 6,
		Everest = 7,
		Fischer1960_Mercury = 8,
		Fischer1968 = 9,
		GRS1967 = 10,
		GRS1980 = 11,
		Helmert1906 = 12,
		Hough = 13,
		International = 14,
		Krassovsky = 15,
		ModifiedAiry = 16,
		ModifiedEverest = 17,
		ModifiedFischer1960 = 18,
		SouthAmerican1969 = 19,
		WGS_60 = 20,
		WGS_66 = 21,
		WGS_72 = 22,
		WGS_84 = 23
	}
}
