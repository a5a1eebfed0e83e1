/*
 * Signature for a function that computes a double Y from a given X.
 */
namespace LibCore.Delegates
{
	public delegate double EvaluateYDelegate ( double a_XCenterOrigin );
}
