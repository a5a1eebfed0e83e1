/*
 * Compares floating-point and decimal values for equality within a fixed absolute tolerance of
 * 1e-12, taken from FundamentalConstants.
 */
using System;
using LibCore.Units;

namespace LibCore.Helpers
{
	public class ComparisonHelper
	{
		public const float FloatEqualityTolerance = FundamentalConstants.FloatEqualityTolerance;		// 0.000000000001F
		public const double DoubleEqualityTolerance = FundamentalConstants.DoubleEqualityTolerance;		// 0.000000000001D
		public const decimal DecimalEqualityTolerance = FundamentalConstants.DecimalEqualityTolerance;	// 0.000000000001M
		
		/// <summary>
		/// Private so the class only serves its static methods.
		/// </summary>
		private ComparisonHelper()
		{
		}

		public static bool Equal(float a_LHS, float a_RHS)
		{
			// Near 1.0, adjacent float values are about 1.2e-7 apart, so this tolerance only
			// absorbs differences close to zero. NaN on either side always gives false.
			return (Math.Abs(a_LHS - a_RHS) <= FloatEqualityTolerance);
		}


		public static bool Equal(double a_LHS, double a_RHS)
		{
			// Absolute, not relative: 1.0 and 1.0000000000001 are equal, 1.0 and 1.000001 are not.
			return (Math.Abs(a_LHS - a_RHS) <= DoubleEqualityTolerance);
		}


		public static bool Equal(decimal a_LHS, decimal a_RHS)
		{
			return (Math.Abs(a_LHS - a_RHS) <= DecimalEqualityTolerance);
		}
	}
}
