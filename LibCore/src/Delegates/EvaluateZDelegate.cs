/*
 * Signature for a function that computes a double Z from given X and Y.
 */
namespace LibCore.Delegates
{
	public delegate double EvaluateZDelegate ( double a_XCenterOrigin, double a_YCenterOrigin );
}
