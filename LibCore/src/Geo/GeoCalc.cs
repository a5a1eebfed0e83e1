using System;
using System.Linq;
using System.Runtime.InteropServices;
using LibCore_CYRETIX;
using LibCore.Units;

namespace LibCore.Geo
{
	/// <summary>
	/// Static helpers for spherical distance, bearing, path points, grid conversion, map resolution
	/// and horizon range. Distance and bearing go through GeoCalcCYRETIX, and grid conversion goes
	/// through LibCore_CPP.dll.
	/// </summary>
	public class GeoCalc
	{
		//-------------------- CONSTANTS ----------------------//

		// 1/298.26 ~ 0.3%,  https://en.wikipedia.org/wiki/Earth
		// Earth's Polar Radius: 6,356.752 km
		// mid-point of Earth's radius is 6371.0088
		// Radius of Earth 6,370.143852km
		private const double g_CONST_EARTH_RADIUS_IN_KM = 6370.143852;

		// 180.0f/PI
		private const double g_C_CONVERT_RAD_TO_DEG = 57.29577951308232;

		// PI/180.0f
		private const double g_C_CONVERT_DEG_TO_RAD = 0.017453292519943295;

		//-------------------- DLL IMPORTS -------------------//
		[DllImport("LibCore_CPP.dll", EntryPoint = "GeoNOP", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
		public static extern void GeoNOP();

		/// <summary>
		/// These imports use Cdecl with ExactSpelling, so each EntryPoint must match the exported
		/// name exactly. Pointer arguments must refer to stack locals or pinned memory for the
		/// length of the call.
		/// </summary>
		[DllImport("LibCore_CPP.dll", EntryPoint = "GetLatLonFromBearing", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
		unsafe extern private static void GetLatLonFromBearing(void* a_LonLatPointA, double a_DistanceInKm, double a_BearingInDeg, uint a_GeoCalcMethodEnum, void* a_pToCalcLatInDeg, void* a_pToCalcLonInDeg);

		[DllImport("LibCore_CPP.dll", EntryPoint = "GetDistance", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
		unsafe extern private static double GetDistance(void* a_LonLatPointA, void* a_LonLatPointB, uint a_GeoCalcMethodEnum);

		[DllImport("LibCore_CPP.dll", EntryPoint = "GetBearing", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
		unsafe extern private static double GetBearing(void* a_LonLatPointA, void* a_LonLatPointB, uint a_GeoCalcMethodEnum);

		[DllImport("LibCore_CPP.dll", EntryPoint = "GetBearingAndDistance", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
		unsafe extern private static void GetBearingAndDistance(void* a_LonLatPointA, void* a_LonLatPointB, uint a_GeoCalcMethodEnum, double* out_a_Bearing, double* out_a_Distance);

		[DllImport("LibCore_CPP.dll", EntryPoint = "GetGCProfileCoordinates", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
		unsafe extern private static void GetGCProfileCoordinates(double* a_LonLatPointA, double* a_LonLatPointB, uint a_NumPoints, double* out_a_LonLatArray, uint a_GeoCalcMethodEnum);

		[DllImport("LibCore_CPP.dll", EntryPoint = "ConvertLatLonArray_CenterToTopLeftOrigin", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
		unsafe extern private static void ConvertLatLonArray_CenterToTopLeftOrigin(uint a_NumPoints, double* a_LonLatArray);

		//-------------------- DLL IMPORTS -------------------//
		[DllImport("LibCore_CPP.dll", EntryPoint = "LatLonToUTM", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
		unsafe extern private static void LatLonToUTM(int ReferenceEllipsoid, double Lat, double Lon, double* UTMNorthing, double* UTMEasting, int* UTMZoneNumber, char* UTMCode);

		[DllImport("LibCore_CPP.dll", EntryPoint = "UTMToLatLon", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
		unsafe extern private static void UTMToLatLon(int ReferenceEllipsoid, double UTMNorthing, double UTMEasting, int UTMZoneNumber, char UTMZoneCode, double* pOut_Lat, double* pOut_Lon);



		//------------ STATIC PUBLIC MEMBER FUNCTIONS --------------//

		/// <summary>
		/// Calculates the Latitude and Longitude of a destination Lat/Lon point from a point given a distance and bearing.
		/// </summary>
		/// <param name="a_LonLatPointA">Lat/Lon point that we are starting from.</param>
		/// <param name="a_DistanceInKm">Distance along the surface from point A.</param>
		/// <param name="a_BearingInDeg">The bearing at Point A.</param>
		/// <param name="a_GeoCalcMethodEnum">The Geocentric calculation method to work with.</param>
		/// <returns>A Lat/Lon point</returns>
		unsafe static public LatLon GetLatLonFromBearing( LatLon a_LonLatPointA, Kilometer a_DistanceInKm, Degree a_BearingInDeg, GeoCalcMethodEnum a_GeoCalcMethodEnum )
		{

			// The result starts as Empty so it has an address on the stack that the native routine
			// can write the destination point into.
			LatLon h_LonLatPointB = LatLon.Empty;

			// The arguments go as Lat and then Lon, with the distance in km and the bearing in
			// degrees. Keep this order if the call is changed.
			GeoCalcCYRETIX.GetLatLonFromBearing( a_LonLatPointA.Lat, a_LonLatPointA.Lon, a_DistanceInKm.Value, a_BearingInDeg.Value, &h_LonLatPointB );

			return (h_LonLatPointB);

		}//end GetLatLonFromBearing()


		/// <summary>
		/// Calculates the Distance between two Lat/Lon types assuming that that there is no local relief (obstructions).
		/// </summary>
		/// <param name="a_LonLatPointA">Lat/Lon which we are effectively starting from.</param>
		/// <param name="a_LonLatPointB">Lat/Lon which we are effectively ending at.</param>
		/// <returns>Distance between the two lat/lon types on the earth's surface.</returns>
		static public Kilometer GetDistance( LatLon a_LonLatPointA, LatLon a_LonLatPointB, GeoCalcMethodEnum a_GeoCalcMethodEnum )
		{

			Kilometer h_DistanceInKm = (Kilometer)GeoCalcCYRETIX.GetDistance( a_LonLatPointA.Lat, a_LonLatPointA.Lon, a_LonLatPointB.Lat, a_LonLatPointB.Lon );

			return h_DistanceInKm;
		}//end GetDistance()


		//--------------------------------------------------------------------------
		static private double intenalGetDistance(double a_Lat1InDeg, double a_Lon1InDeg, double a_Lat2InDeg, double a_Lon2InDeg )
		{
			// Convert degrees to radians
			double lat1 = (a_Lat1InDeg) * g_C_CONVERT_DEG_TO_RAD;
			double lon1 =	(a_Lon1InDeg) * g_C_CONVERT_DEG_TO_RAD;
			double lat2 = (a_Lat2InDeg) * g_C_CONVERT_DEG_TO_RAD;
			double lon2 =	(a_Lon2InDeg) * g_C_CONVERT_DEG_TO_RAD;
	 
			// Spherical law of cosines gives the cosine of the central angle. Example: two points
			// on the equator 1 degree of longitude apart give acos(cos 1°) = 0.017453 rad, times
			// 6370.14 km, about 111.2 km.
			double acosArg =  System.Math.Sin(lat1)*System.Math.Sin(lat2) + 
												System.Math.Cos(lat1)*System.Math.Cos(lat2) * System.Math.Cos(lon1-lon2);
			// Rounding can push the argument just past -1 or 1, where Acos would return NaN. These
			// branches return fixed values instead.
			if( acosArg < -1.00)
			{
				return 90.0;
			}
			else if( acosArg > 1.00)
			{
				return 0.0;

			}//end if( acosArg < -1.00)

			return System.Math.Acos(acosArg ) * g_CONST_EARTH_RADIUS_IN_KM;
		}//end intenalGetDistance()


		//--------------------------------------------------------------------------
		static public Degree GetBearing( LatLon a_LonLatPointA, LatLon a_LonLatPointB, GeoCalcMethodEnum a_GeoCalcMethodEnum )
		{
			Degree h_BearingInDeg = (Degree)GeoCalcCYRETIX.GetBearing( a_LonLatPointA.Lat, a_LonLatPointA.Lon, a_LonLatPointB.Lat, a_LonLatPointB.Lon );

			return ( h_BearingInDeg );

		}//end GetBearing()

		//--------------------------------------------------------------------------
		static public void GetBearingAndDistance( LatLon a_LonLatPointA, LatLon a_LonLatPointB, GeoCalcMethodEnum a_GeoCalcMethodEnum, 
			out Degree a_Out_Bearing, out Kilometer a_Out_Distance )
		{

			// Distance and bearing are two separate calls, and both take their arguments in the
			// order lat A, lon A, lat B, lon B.
			double h_DistanceInKm = GeoCalcCYRETIX.GetDistance( a_LonLatPointA.Lat, a_LonLatPointA.Lon, a_LonLatPointB.Lat, a_LonLatPointB.Lon );

			double h_BearingInDeg = GeoCalcCYRETIX.GetBearing( a_LonLatPointA.Lat, a_LonLatPointA.Lon, a_LonLatPointB.Lat, a_LonLatPointB.Lon );

			a_Out_Bearing = (Degree)h_BearingInDeg;
			a_Out_Distance = (Kilometer)h_DistanceInKm;

		}//end GetBearingAndDistance()

		//--------------------------------------------------------------------------
		static public LatLon[] GetGCProfileCoordinates( LatLon a_LonLatPointA, LatLon a_LonLatPointB, GeoCalcMethodEnum a_GeoCalcMethodEnum, 
			int a_NumPoints )
		{
			// A count below two is raised to two, so the result always holds at least both
			// endpoints.
			if( a_NumPoints < 2 )
			{
				a_NumPoints = 2;

			}//end if


			LatLon[] h_Out_ArrayOfLatLon = new LatLon[ a_NumPoints ];

			// The index of the last element equals the number of intervals.
			int h_NumIntervalsLess1 = a_NumPoints - 1;

			h_Out_ArrayOfLatLon[ 0 ] = a_LonLatPointA; 
			h_Out_ArrayOfLatLon[ h_NumIntervalsLess1 ] = a_LonLatPointB;

			// No more processing needed
			if( a_NumPoints < 3 )
			{
				return ( h_Out_ArrayOfLatLon );
			}

			Degree h_Out_Bearing;
			Kilometer h_Out_Distance;
			
			// The bearing is taken once, at A. Every interior point is found by travelling from A
			// along that one bearing, not by stepping on from the previous point. Sphere is always
			// used here, whatever method is passed in.
			GetBearingAndDistance( a_LonLatPointA, a_LonLatPointB, GeoCalcMethodEnum.Sphere, out h_Out_Bearing, out h_Out_Distance );

			// Example: 100 km with 5 points gives 4 intervals of 25 km, so the interior points are
			// placed at 25, 50 and 75 km from A.
			Kilometer h_KmPerInterval = h_Out_Distance / (Kilometer)((double)h_NumIntervalsLess1);

			for (int t_Index = 1; t_Index < h_NumIntervalsLess1; t_Index++)
			{
				Kilometer h_DistanceToUseInKm = (Kilometer)( (double)( t_Index * h_KmPerInterval.Value) );

				h_Out_ArrayOfLatLon[t_Index ] = GetLatLonFromBearing( a_LonLatPointA, h_DistanceToUseInKm, h_Out_Bearing, GeoCalcMethodEnum.Sphere );

			}//end for ( t_Index -- )


			return ( h_Out_ArrayOfLatLon );

		}//end GetGCProfileCoordinates()


		//--------------------------------------------------------------------------
		unsafe static public void SetGCProfileCoordinates( LatLon a_LonLatPointA, LatLon a_LonLatPointB, GeoCalcMethodEnum a_GeoCalcMethodEnum, 
			int a_OffsetIndex, int a_NumPoints, LatLon[] a_LatLonArray )
		{
			// On bad input this logs and returns without writing anything to the array.
			if( a_NumPoints < 2 )
			{
				Log.Error( "Incorrect Number of Points in SetGCProfileCoordinates");
				return;

			}//end if

			// The caller owns and allocates the array. Points are written from a_OffsetIndex to
			// a_OffsetIndex + a_NumPoints - 1.
			if( (a_LatLonArray == null) || (a_LatLonArray.Length < a_NumPoints) )
			{
				Log.Error( "The LatLonArray must be allocated in SetGCProfileCoordinates");
				return;

			}//end if


			int h_NumIntervalsLess1 = a_NumPoints - 1;

			// Both endpoints are stored first, so a two-point request needs no further work.
			a_LatLonArray[ a_OffsetIndex ] = a_LonLatPointA; 
			a_LatLonArray[ h_NumIntervalsLess1 + a_OffsetIndex ] = a_LonLatPointB;

			if( a_NumPoints == 2 )
			{
				return;

			}//end if


			double h_Lat, h_Lon;
			double h_StartLat, h_StartLon;
			double h_DeltaLat = a_LonLatPointB.Lat - a_LonLatPointA.Lat;

			// When both points share a latitude, longitude is stepped evenly. Example: lon 10 to
			// 14 with 5 points gives a step of 1 degree.
			if( Math.Abs( h_DeltaLat ) < Double.Epsilon ) 
			{
				h_StartLon = a_LonLatPointA.Lon;

				double h_DeltaLon1 = ( a_LonLatPointB.Lon - h_StartLon ) / h_NumIntervalsLess1 ;

				h_Lat = a_LonLatPointA.Lat;

				for (int t_Index = 1; t_Index < h_NumIntervalsLess1; t_Index++)
				{
					h_Lon = h_StartLon + (t_Index * h_DeltaLon1);

					a_LatLonArray[ t_Index + a_OffsetIndex ] = new LatLon( h_Lat, h_Lon );

				}//end for ( t_Index -- )

				return;

			}//end if( fDeltaLat < g_CONST_Epsilon ) 


			double h_DeltaLon = a_LonLatPointB.Lon - a_LonLatPointA.Lon;

			// When both points share a longitude, the path runs along a meridian and latitude is
			// stepped evenly.
			if( Math.Abs( h_DeltaLon ) < Double.Epsilon ) 
			{
				h_StartLat = a_LonLatPointA.Lat;

				double h_DeltaLat2 = ( a_LonLatPointB.Lat - h_StartLat ) / h_NumIntervalsLess1 ;

				h_Lon = a_LonLatPointA.Lon;

				for (int t_Index = 1; t_Index < h_NumIntervalsLess1; t_Index++)
				{
					h_Lat = h_StartLat + ( t_Index * h_DeltaLat2 );

					a_LatLonArray[ t_Index + a_OffsetIndex ] = new LatLon( h_Lat, h_Lon );

				}//end for ( t_Index -- )

				return;

			}//end if( fDeltaLon < g_CONST_Epsilon ) 

			double Out_Slope, Out_Intercept;

			// This fits lat = intercept + slope * lon in degree space. Interior points then lie on
			// a straight line on a lat/lon plot, with longitude stepped evenly.
			Out_Slope = MathCYRETIX.GetLinearInterpolationParameters( a_LonLatPointA.Lon, a_LonLatPointA.Lat, a_LonLatPointB.Lon, a_LonLatPointB.Lat, &Out_Intercept );


			h_StartLon = a_LonLatPointA.Lon;

			double h_DeltaLon2 = ( a_LonLatPointB.Lon - h_StartLon ) / h_NumIntervalsLess1 ;

			Degree h_Out_Bearing;
			Kilometer h_Out_Distance;

			GetBearingAndDistance( a_LonLatPointA, a_LonLatPointB, a_GeoCalcMethodEnum, out h_Out_Bearing, out h_Out_Distance );

			Kilometer h_KmPerInterval = h_Out_Distance / (Kilometer)(double)h_NumIntervalsLess1;

			for (int t_Index = 1; t_Index < h_NumIntervalsLess1; t_Index++)
			{
				h_Lon = h_StartLon + ( t_Index * h_DeltaLon2 );

				h_Lat = Out_Intercept + ( Out_Slope * h_Lon );

				Kilometer h_DistanceToUseInKm = (Kilometer)( (double)( (double)t_Index * h_KmPerInterval.Value) );

				LatLon t_TestLatLon = GetLatLonFromBearing( a_LonLatPointA, h_DistanceToUseInKm, h_Out_Bearing, GeoCalcMethodEnum.Sphere);

				Kilometer t_DistanceToCheckInKm = GetDistance( t_TestLatLon, a_LatLonArray[ t_Index + a_OffsetIndex ], GeoCalcMethodEnum.Sphere ) ;

				if( t_DistanceToCheckInKm > (Kilometer)0.2 ) 
				{
					Nop.Line();
				}//end if( t_DistanceToCheckInKm > 0.2 )

				// The value stored is the point on that fitted line.
				a_LatLonArray[ t_Index + a_OffsetIndex ] = new LatLon( h_Lat, h_Lon );

				t_DistanceToCheckInKm = GetDistance( t_TestLatLon, a_LatLonArray[ t_Index + a_OffsetIndex ], GeoCalcMethodEnum.Sphere ) ;

				t_DistanceToCheckInKm = GetDistance( t_TestLatLon, a_LatLonArray[ t_Index + a_OffsetIndex ], GeoCalcMethodEnum.Sphere ) ;

				h_DeltaLat = a_LatLonArray[ t_Index + a_OffsetIndex ].Lat - t_TestLatLon.Lat;
				h_DeltaLon = a_LatLonArray[ t_Index + a_OffsetIndex ].Lon - t_TestLatLon.Lon;

			}//end for ( t_Index -- )



		}//end SetGCProfileCoordinates()


		//--------------------------------------------------------------------------
		/// <summary>
		/// Converts a Lat/Lon point to UTM using the WGS84 reference ellipsoid.
		/// </summary>
		unsafe static public UTM LatLonToUTM( LatLon a_LonLatPoint)
		{
			// This code is passed to the native routine as the WGS84 ellipsoid. UTMToLatLon uses
			// the same value, so a round trip goes through the same ellipsoid.
			const int WGS84ReferenceEllipsoid = 23;
			double LocalUTM_Northing = 0.0;
			double LocalUTM_Easting = 0.0;
			int LocalUTMZoneNumber = 0;
			char LocalUTMCode;

			LatLonToUTM( WGS84ReferenceEllipsoid, a_LonLatPoint.Lat, a_LonLatPoint.Lon, &LocalUTM_Northing, &LocalUTM_Easting, &LocalUTMZoneNumber, &LocalUTMCode );

			return new UTM( LocalUTMCode, LocalUTMZoneNumber, LocalUTM_Northing, LocalUTM_Easting );
		}


		//--------------------------------------------------------------------------
		/// <summary>
		/// Converts a UTM point to Lat/Lon using the WGS84 reference ellipsoid.
		/// </summary>
		unsafe static public LatLon UTMToLatLon( UTM a_UTMPoint)
		{
			const int WGS84ReferenceEllipsoid = 23;
			double Lat = 0.0;
			double Lon = 0.0;

			UTMToLatLon( WGS84ReferenceEllipsoid, (double)a_UTMPoint.Northing, (double)a_UTMPoint.Easting, (int)a_UTMPoint.ZoneNumber, a_UTMPoint.ZoneCode, &Lat, &Lon );

			return new LatLon( Lat, Lon );
		}


		/// <summary>
		/// Gets the latitude resolution(degrees) from meters.
		/// </summary>
		/// <param name="a_ResolutionInMeters">Resolution in meters.</param>
		/// <param name="a_GeoCalcMethodEnum">The Geocentric calculation method to work with.</param>
		/// <returns>The resolution in degrees.</returns>
		static public Degree GetLatResolution( Meter a_ResolutionInMeters, GeoCalcMethodEnum a_GeoCalcMethodEnum )
		{

			switch ( a_GeoCalcMethodEnum )
			{
				case ( GeoCalcMethodEnum.Sphere ):
				{   
					// Arc length s = r * theta, so theta = meters / (radius in km * 1000).
					// Example: 1000 m on a 6371 km radius is 1.5696e-4 rad, about 0.009 degrees.
					return (Degree)(Radian)( a_ResolutionInMeters.Value / ( FundamentalConstants.EarthRadius.Value * 1000.0 ) );
				}
				case ( GeoCalcMethodEnum.Ellipsoid ):
				{
					// For the ellipsoid, latitude uses the polar radius and longitude uses the
					// equatorial radius.
					return (Degree)(Radian)( a_ResolutionInMeters.Value / ( FundamentalConstants.EarthPolarRadius.Value * 1000.0 ) );
				}
				default:
				{
					System.NotImplementedException t_ExceptionToThrow = new System.NotImplementedException( "GetLonResolution not implemented for this GeoCalcMethod" );
					Log.Error("Throwing NotImplementedException in GetLatResolution().", t_ExceptionToThrow);
					throw t_ExceptionToThrow;
				}

			}//end switch

		}//end GetLatResolution()



		/// <summary>
		/// Gets the longitude resolution(degrees) from meters.
		/// </summary>
		/// <param name="a_ResolutionInMeters">Resolution in meters.</param>
		/// <param name="a_GeoCalcMethodEnum">The Geocentric calculation method to work with.</param>
		/// <returns>The resolution in degrees.</returns>
		static public Degree GetLonResolution( Meter a_ResolutionInMeters, GeoCalcMethodEnum a_GeoCalcMethodEnum )
		{

			switch ( a_GeoCalcMethodEnum )
			{
				case ( GeoCalcMethodEnum.Sphere ):
				{   
					return (Degree)(Radian)( a_ResolutionInMeters.Value / ( FundamentalConstants.EarthRadius.Value * 1000.0 ) );
				}
				case ( GeoCalcMethodEnum.Ellipsoid ):
				{
					return (Degree)(Radian)( a_ResolutionInMeters.Value / ( FundamentalConstants.EarthEquatorialRadius.Value * 1000.0 ) );
				}
				default:
				{
					System.NotImplementedException t_ExceptionToThrow = new System.NotImplementedException( "GetLonResolution not implemented for this GeoCalcMethod" );
					Log.Error("Throwing NotImplementedException in GetLonResolution().", t_ExceptionToThrow);
					throw t_ExceptionToThrow;
				}

			}//end switch

		}//end GetLonResolution()


		/// <summary>
		/// Same arc-length relation as above, with the mean Earth radius and the distance in km.
		/// </summary>
		static public Degree ConvertDistanceToAngle( Kilometer a_DistanceInKm )
		{
			Radian a_AngularDistance = (Radian)(double)( a_DistanceInKm.Value / FundamentalConstants.EarthRadius.Value );

			Degree h_AngularDistancePointInDeg = (Degree)a_AngularDistance;

			return ( h_AngularDistancePointInDeg );

		}//end ConvertDistanceToAngle();


		//--------------------------------------------------------------------------
		/// <summary>
		/// Gets the resolution(degrees) from meters.
		/// </summary>
		/// <param name="a_ResolutionInMeters">Resolution in meters.</param>
		/// <param name="a_GeoCalcMethodEnum">The Geocentric calculation method to work with.</param>
		/// <returns>The resolution in degrees.</returns>
		static public Degree GetResolution( Meter a_ResolutionInMeters, GeoCalcMethodEnum a_GeoCalcMethodEnum )
		{

			Degree h_Miminum_LatResolution = GetLatResolution( a_ResolutionInMeters, a_GeoCalcMethodEnum );

			Degree h_Miminum_LonResolution = GetLonResolution( a_ResolutionInMeters, a_GeoCalcMethodEnum );

			// The smaller of the two angles is used, so one degree step meets the requested
			// resolution along both axes.
			Degree h_ResolutionToReturn = (Degree)( Math.Min( h_Miminum_LatResolution.Value, h_Miminum_LonResolution.Value ) );

			return (Degree)h_ResolutionToReturn;

		}//end GetResolution()


		/// <summary>
		/// Returns the distance to radio horizon in kilometers, with respect to the radius of the earth.
		/// </summary>
		/// <param name="a_Height">Height of the object in meters, with respect to sea level</param>
		/// <returns>Distance to the radio horizon, in kilometers.</returns>
		static public Kilometer DistanceToHorizon( Meter a_Height )
		{
			double h_a = a_Height.Value;//in meters
			// Geometric horizon d = sqrt((2R + h) * h), with R in meters. Example: h = 100 m and R
			// = 6378137 m give sqrt(1.2756e9), about 35.7 km.
			double h_b = ( 2 * FundamentalConstants.EarthEquatorialRadius.Value * 1000 + h_a ) * h_a;

			// A negative product, from heights between -2R and 0, gives 0 km instead of the NaN
			// that Sqrt would return.
			if ( h_b < 0)
				return ( (Kilometer)( 0.0 ) );

			double h_DistanceToHorizonInMeters = System.Math.Sqrt( h_b );

			return ( (Kilometer)(double)( h_DistanceToHorizonInMeters / 1000 ) );//in km
		}//end DistanceToHorizon()


		/// <summary>
		/// Returns the distance to radio horizon in kilometers, with respect to the radius of the earth.
		/// </summary>
		/// <param name="a_HeightA">Height of the transmitter/receiver in meters, with respect to sea level</param>
		/// <param name="a_HeightB">Height of the transmitter/receiver in meters, with respect to sea level</param>
		/// <returns>Distance to the radio horizon, in kilometers.</returns>
		static public Kilometer DistanceToHorizon(  Meter a_HeightA, Meter a_HeightB  )
		{
			// The horizon range between two stations is the sum of each station's own horizon
			// distance.
			return ( DistanceToHorizon( a_HeightA ) + DistanceToHorizon( a_HeightB ) );//in km
		}//end DistanceToHorizon()


		/// <summary>
		/// Returns the Radio Horizon in Kilometers.
		/// </summary>
		/// <param name="a_HeightA">Height of the object in meters, with respect to sea level</param>
		/// <param name="a_HeightB">Height of the object in meters, with respect to sea level</param>
		/// <param name="a_kFactor">Standard Atmospehric Refraction model.</param>
		public static Kilometer DistanceToRadioHorizon( Meter a_HeightA, Meter a_HeightB, double a_kFactor ) 
		{
			double dist = GeoCalc.DistanceToHorizon( a_HeightA ).Value + GeoCalc.DistanceToHorizon( a_HeightB ).Value;

			// Refraction scales the range by sqrt(k). For example, k = 4/3 multiplies it by about
			// 1.155. A k of 0.1 or less leaves the plain geometric sum.
			if ( a_kFactor > 0.1 ) 
			{
				return ( (Kilometer)(double)( dist * System.Math.Sqrt( a_kFactor ) ) );
			}

			return ( (Kilometer)dist );

		}//end DistanceToRadioHorizon()



	}//end class GeoCalc

}//end namespace LibCore.Geo
