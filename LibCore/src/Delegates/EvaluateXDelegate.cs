/*
 * Signature for a function that computes a double X from a given Y.
 */
namespace LibCore.Delegates
{
	public delegate double EvaluateXDelegate ( double a_YCenterOrigin );
}
